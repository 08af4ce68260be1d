/*
 * Loads one device channel's GPS track from a MySQL table and draws it as a 3D line in a TeeChart,
 * with latitude on the bottom axis, height on the vertical axis and longitude on the depth axis,
 * coloured by speed. The constructor collects the channel's sensor list; when built from the
 * database, PrepareView hooks the draw events and GetData reads the rows. Positions go into series
 * 0 and speeds into series 1 at matching indexes. At every paint, BeforeDrawValues draws each
 * segment in a colour taken from the speed at its start point, and AfterDrawValues widens one axis
 * so that data units match on screen. GpsValues holds the column names, the row being built and
 * the speed range for all of these steps.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using Gurock.SmartInspect;
using DevComponents.DotNetBar;
using BranoNex.ProjectItems;
using SolsaFen.Device;
using SolsaFen.Database;
using LvLogger;
using SolsaFen.Export;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Styles;
using Devart.Data.MySql;
using Steema.TeeChart.Drawing;
using System.Runtime.InteropServices;

namespace BranoNex.Views
{
    public class ViewStaticGps : Form
    {
        /// <summary>
        /// Used only on Windows, to read the screen's physical size in millimetres.
        /// </summary>
        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int capindex);

        /// <summary>
        /// GDI capability indexes for the physical width (HORZSIZE) and height (VERTSIZE) of the
        /// display.
        /// </summary>
        static short HORZSIZE = 4;
        static short VERTSIZE = 6;
        #region "constructors / destructors"
        /// <summary>
        /// Static Gps Constructor
        /// </summary>
        public ViewStaticGps(StaticGps pLvGps, bool fromDb)
        {
            // Must run first: Chart, Elevation and Rotation are created here and are used below.
            InitializeComponent();

            StaticGps = pLvGps;

            // List with all sensor values for GPS
            SensorValues = new List<Sensor>();

            // min and max start at the opposite extremes, so the first speed read in GetData sets
            // both.
            GpsValues = new GpsData();
            GpsValues.SetNull();

            GpsValues.min = double.MaxValue;
            GpsValues.max = double.MinValue;

            // Fills SensorValues with the sensors of this device and channel; GetData takes the
            // GPS column names from this list.
            BranoNex.ProjectItems.Base.GetSensorValues(pLvGps.Project.ConnectionString, pLvGps.DeviceId, pLvGps.Channel, SensorValues);

            // When fromDb is false, the chart stays empty and no handlers are hooked, but the
            // sliders are still synced below.
            if (fromDb)
            {
                PrepareView();
                GetData();
            }
            // Copies the chart's aspect (rotation 348 from the designer) into the sliders so that
            // they show the current view.
            Elevation.Value = Chart.Aspect.Elevation;
            Rotation.Value = Chart.Aspect.Rotation;
        }
        #endregion
        #region "properties"
        /// <summary>
        /// ProjectItem Property
        /// </summary>
        public StaticGps StaticGps { get; set; }

        /// <summary>
        /// Lv Sensors
        /// </summary>
        public List<Sensor> SensorValues { get; set; }

        /// <summary>
        /// This Structure will hold all the points needed to plot the lat, long, height value
        /// </summary>
        GpsData GpsValues { get; set; }

        #endregion
        #region "overrides"
        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region "Chart functions"
        /// <summary>
        /// Initialize the chart and prepare the axes
        /// </summary>
        private void PrepareView()
        {
            // Series 0 is the track in the 3d view
            Chart.Series[0].Clear();

            // Set the style and set the calc of the color
            Chart.Series[0].Color = System.Drawing.Color.Blue;

            // Hook into the draw event afterwards
            Chart.Series[0].AfterDrawValues += new Steema.TeeChart.PaintChartEventHandler(this.ViewStaticGps_AfterDrawValues);
            // Called once from the constructor; calling PrepareView again would add each handler a
            // second time.
            Chart.Series[0].BeforeDrawValues += new Steema.TeeChart.PaintChartEventHandler(this.ViewStaticGps_BeforeDrawValues);

            // Series 1 has all speed Points
            Chart.Series[1].Clear();
        }

        public void ViewStaticGps_BeforeDrawValues(object sender, Steema.TeeChart.Drawing.Graphics3D g)
        {
            // Assumes series 0 is the Points3D series added first in InitializeComponent.
            Points3D points = (Points3D)Chart.Series[0];
            points.Pointer.Visible = false;
            // get color depended on speed

            Chart.Graphics3D.Pen.Width = 2;
            // The speed range is recomputed from series 1 on every paint, replacing the min and
            // max collected in GetData.
            GpsValues.max = Chart[1].MaxYValue();
            GpsValues.min = Chart[1].MinYValue();

            // Draws segment i from point i to point i+1, so 3 points give 2 segments and 0 or 1
            // points draw nothing; this relies on series 0 and 1 having the same count and order,
            // as GetData adds to both together.
            for (int iLoop = 0; iLoop < points.XValues.Count - 1; iLoop++)
            {
                // Each segment's pen colour comes from the speed at its start point, placed
                // between the current min and max on a blue-to-red scale.
                Chart.Graphics3D.Pen.Color = ColorHelper.GetColorFrom2ColorScale(Chart[1].YValues[iLoop],
                                                                                 GpsValues.min,
                                                                                 GpsValues.max,
                                                                                 System.Drawing.Color.Blue,
                                                                                 System.Drawing.Color.Red);
                Chart.Graphics3D.MoveTo(Chart[0].CalcXPos(iLoop), Chart[0].CalcYPos(iLoop),
                    points.CalcZPos(iLoop));

                Chart.Graphics3D.LineTo(Chart[0].CalcXPos(iLoop + 1), Chart[0].CalcYPos(iLoop + 1),
                    points.CalcZPos(iLoop + 1));
            }
        }

        public void ViewStaticGps_AfterDrawValues(object sender, Steema.TeeChart.Drawing.Graphics3D g)
        {
            // The bottom axis is passed as "vertical" and the depth axis as "horizontal"; this
            // runs after every paint.
            MakeIsometric(Chart.Axes.Bottom, Chart.Axes.Depth);
        }

        /// <summary>
        /// Compares data units per pixel on the two axes, corrects them for the physical pixel
        /// shape, then widens the finer axis about its centre until both match. Example: depth
        /// range 2, bottom range 1, chart 400×400, ratio 1: per pixel 0.005 against 0.0025, so
        /// delta = 0.5 × (1 × 2 − 1) = 0.5 and the bottom axis grows to a range of 2 (0.005 per
        /// pixel).
        /// </summary>
        private void MakeIsometric(Steema.TeeChart.Axis vertical, Steema.TeeChart.Axis horizontal)
        {
            // 3D ?
            if (vertical.Chart.Width > 0 && vertical.Chart.Height > 0)
            {
                // Both ranges are divided by the whole chart's width and height, not by the length
                // of each axis.
                double width = horizontal.Maximum - horizontal.Minimum;
                double height = vertical.Maximum - vertical.Minimum;
                double perPixelWidth = width / vertical.Chart.Width;
                double perPixelHeight = height / vertical.Chart.Height;

                System.Windows.Forms.Screen screen = Screen.FromControl(this);
                System.Drawing.Graphics g = Graphics.FromHwnd(Handle);
                // gdi32 exists only on Windows; elsewhere the same ratio is DpiY / DpiX (a pixel is
                // 25.4 / DpiX mm wide and 25.4 / DpiY mm tall), read before the device context is taken.
                double dpiRatio = g.DpiY / g.DpiX;
                IntPtr hdc = g.GetHdc();
                // On Windows the ratio is (HORZSIZE × pixel height) / (VERTSIZE × pixel width),
                // which is the millimetres per pixel horizontally over the millimetres per pixel
                // vertically.
                double display_pixel_ratio = Environment.OSVersion.Platform == PlatformID.Unix
                    ? dpiRatio
                    : ((double)(GetDeviceCaps(hdc, HORZSIZE) * screen.Bounds.Height)) /
                     (GetDeviceCaps(hdc, VERTSIZE) * screen.Bounds.Width);

                // The device context is released before the Graphics object that owns it is
                // disposed.
                g.ReleaseHdc(hdc);
                g.Dispose();

                perPixelHeight *= display_pixel_ratio;
                double delta = 0;
                if (perPixelWidth > perPixelHeight)
                {
                    // A zero range, such as every point having the same latitude, would make this
                    // a division by zero, so the axes are left unchanged; equal ratios also change
                    // nothing.
                    if (perPixelHeight != 0)
                    {
                        delta = ((0.5) * ((height * (perPixelWidth / perPixelHeight)) - height));
                        vertical.SetMinMax(vertical.Minimum - delta, vertical.Maximum + delta);
                    }
                }
                else if (perPixelWidth < perPixelHeight)
                {
                    if (perPixelWidth != 0)
                    {
                        delta = (0.5) * ((width * (perPixelHeight / perPixelWidth)) - width);
                        horizontal.SetMinMax(horizontal.Minimum - delta, horizontal.Maximum + delta);
                    }
                }
            }
        }
        #endregion
        #region "3D stuff"
        /// <summary>
        /// Turns repainting off, maps the sensor list to column names, queries the rows between the
        /// start and end IDs and fills series 0 and 1. Errors are shown in a message box and logged
        /// instead of being thrown.
        /// </summary>
        private void GetData()
        {
            MySqlConnection connection = null;
            MySqlDataReader reader = null;

            try
            {
                // try to store all details in this sub
                // to clear / open / close whatever
                Chart.AutoRepaint = false;

                // Only series 0 is cleared here; series 1 depends on PrepareView having cleared
                // it, which keeps the indexes of the two series aligned.
                Chart[0].Clear();
                Chart[0].BeginUpdate();

                try
                {
                    connection = new MySqlConnection(StaticGps.Project.ConnectionString);
                    connection.Open();

                    // If more than one Location sensor has the same detail type, the last one in
                    // the list wins.
                    foreach (Sensor item in SensorValues)
                    {
                        if (item.TypeBase == SensorTypesBase.Location)
                        {
                            switch (item.TypeDetail)
                            {
                                case SensorTypesDetail.Latitude: // Latitude
                                    GpsValues.LatColumn = item.Title;
                                    break;
                                case SensorTypesDetail.Longitude: // Lng
                                    GpsValues.LonColumn = item.Title;
                                    break;
                                case SensorTypesDetail.Altitude: // Height
                                    GpsValues.HeightColumn = item.Title;
                                    break;
                                case SensorTypesDetail.Speed: // Speed
                                    GpsValues.SpeedColumn = item.Title;
                                    break;
                            }
                        }
                    }
                    // All four columns are required. The inner finally still runs on this return
                    // and closes the reader and connection.
                    if (string.IsNullOrEmpty(GpsValues.LatColumn) || string.IsNullOrEmpty(GpsValues.LonColumn) ||
                        string.IsNullOrEmpty(GpsValues.HeightColumn) || string.IsNullOrEmpty(GpsValues.SpeedColumn))
                    {
                        MessageBox.Show("No GPS Columns found !");
                        connection.Close();
                        return;
                    }
                    int? eIndex = 0;

                    // -1 indicates End, so get the maximum available index
                    if (StaticGps.DataEndId == -1)
                    {
                        // For the -1 end marker, the table's maximum index is used; if it is null,
                        // no query runs and the chart stays empty.
                        eIndex = DbData.GetMaxIndex(StaticGps.Project.ConnectionString, StaticGps.DataTableName);
                    }
                    else
                    {
                        // Adding 1 makes DataEndId inclusive with the "ID <" test: start 10 and
                        // end 20 query IDs 10 to 20.
                        eIndex = StaticGps.DataEndId + 1;
                    }

                    if (eIndex != null)
                    {

                        // Backticks inside column names are doubled so that each name stays within
                        // its backtick quotes. The result ordinals are 1 latitude, 2 longitude, 3
                        // height and 4 speed ({6}), and rows with a NULL latitude are skipped.
                        string grabString = String.Format("SELECT ID,`{0}`,`{1}`,`{2}`,`{6}` FROM {3} WHERE ID >= '{4}' AND ID < '{5}' AND `{0}` IS NOT NULL;",
                              GpsValues.LatColumn.Replace("`", "``"), GpsValues.LonColumn.Replace("`", "``"), GpsValues.HeightColumn.Replace("`", "``"), StaticGps.DataTableName,
                              StaticGps.DataStartId, eIndex, GpsValues.SpeedColumn.Replace("`", "``"));

                        MySqlCommand command = new MySqlCommand(grabString, connection);
                        reader = command.ExecuteReader();
                        SiAuto.Main.LogDebug("Execute done done");

                        // Only non-NULL fields overwrite the stored values, and they are kept
                        // until a complete point is added, so one point can combine values from
                        // several rows when a column is NULL.
                        while (reader.Read())
                        {
                            if (!reader.IsDBNull(2))
                            {
                                GpsValues.Longintude = reader.GetDouble(2);
                            }
                            if (!reader.IsDBNull(1))
                            {
                                GpsValues.Latitude = reader.GetDouble(1);
                            }
                            if (!reader.IsDBNull(3))
                            {
                                GpsValues.Height = reader.GetDouble(3);
                            }
                            if (!reader.IsDBNull(4))
                            {
                                GpsValues.Speed = reader.GetDouble(4);
                            }

                            // add only if all data is available (NULL check before)
                            if (GpsValues.Latitude != null &&
                                GpsValues.Longintude != null &&
                                GpsValues.Height != null &&
                                GpsValues.Speed != null)
                            {
                                // Lat = x, Height = y, Long = z     
                                Points3D points = (Points3D)Chart[0];
                                // X = latitude, Y = height, Z = longitude, matching the axis
                                // titles set in InitializeComponent.
                                points.Add((double)GpsValues.Latitude, (double)GpsValues.Height, (double)GpsValues.Longintude);

                                // The speed goes into series 1 at the same index as the position;
                                // BeforeDrawValues uses it for the segment colour.
                                Chart[1].Add((double)GpsValues.Speed);
                                if (GpsValues.Speed > GpsValues.max)
                                {
                                    GpsValues.max = (double)GpsValues.Speed;
                                }
                                if (GpsValues.Speed < GpsValues.min)
                                {
                                    GpsValues.min = (double)GpsValues.Speed;
                                }
                                // The per-row values are cleared only after a point is added; the
                                // column names and the min and max are kept.
                                GpsValues.SetNull();
                            }
                        }
                    }
                }
                catch (MySqlException ex)
                {
                    // Database and other errors end the read but keep any points already added;
                    // EndUpdate and the repaint below still run.
                    MessageBox.Show(ex.ToString());
                    Logger.View.LogError(String.Format("MySQL Error: {0}", ex));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    Logger.View.LogError(String.Format("Error: {0}", ex));
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (connection != null)
                    {
                        connection.Close();
                    }
                }
                Chart[0].EndUpdate();

                // With auto repaint switched off during loading, the chart is drawn once, here,
                // after all points are in.
                Chart.AutoRepaint = true;
                Chart.Refresh();
                SiAuto.Main.LogDebug("Finished");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                Logger.View.LogError(String.Format("Error: {0}", ex));
            }
        }
        /// <summary>
        /// Rotation changed in aspect box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Rotation_ValueChanged(object sender, EventArgs e)
        {
            // Slider positions run from 0 to 359, as set in the designer.
            Chart.Aspect.Rotation = Rotation.Value;
        }
        /// <summary>
        /// Elevation changed in aspect box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Elevation_ValueChanged(object sender, EventArgs e)
        {
            Chart.Aspect.Elevation = Elevation.Value;
        }

        // open the editor
        private void buttonItem1_Click(object sender, EventArgs e)
        {
            // The editor is bound to this chart each time before it opens modally.
            editor1.Chart = Chart;
            editor1.ShowModal();
        }

        private void buttonItem3_Click(object sender, EventArgs e)
        {
            // disable auto repaint
            Chart.AutoRepaint = false;

            // restore automatic axis scaling
            Chart.Axes.Bottom.AutomaticMaximum = true;
            // SetMinMax in MakeIsometric fixes the axis limits, so turning automatic scaling back
            // on lets the next MakeIsometric start from the data range and not from a range that
            // was already widened.
            Chart.Axes.Bottom.AutomaticMinimum = true;
            Chart.Axes.Depth.AutomaticMaximum = true;
            Chart.Axes.Depth.AutomaticMinimum = true;

            // repaint the chart
            Chart.AutoRepaint = true;
            Chart.Refresh();
            // now make it isometric
            MakeIsometric(Chart.Axes.Bottom, Chart.Axes.Depth);
        }

        private void buttonItem2_Click(object sender, EventArgs e)
        {
            // Restores the designer's rotation of 348 and sets elevation to 345; setting the
            // sliders also raises their ValueChanged handlers, which write the same values back.
            Chart.Aspect.Elevation = 345;
            Chart.Aspect.Rotation = 348;
            Elevation.Value = 345;
            Rotation.Value = 348;
            // Undoes any zoom or scroll applied to the chart.
            Chart.Zoom.Undo();
        }
        #endregion
        #region "form closing"
        /// <summary>
        /// Do Form Closing
        /// </summary>
        public void DoFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // When the MDI parent is closing, this child's close is cancelled; otherwise the view
            // saves itself unless ViewDelete is set and then detaches from its StaticGps.
            if (e.CloseReason == CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
            }
            else
            {
                Logger.View.LogWarning("Closing Static Chart Form " + StaticGps.ViewGuid);
                if (!StaticGps.ViewDelete)
                {
                    StaticGps.Save(StaticGps.ViewCodeClose);
                }
                StaticGps.ViewForm = null;
                // After this, StaticGps is null, so nothing that runs later on this form may use
                // it.
                StaticGps = null;
            }
        }
        #endregion

        #region Designer
        private DevComponents.DotNetBar.RibbonBarMergeContainer MergeRibbon;
        private DevComponents.DotNetBar.RibbonBar ribbonBar1;
        /// <summary>
        /// Series 0 (points3D1) holds the positions and series 1 (fastLine1) the speeds; the code
        /// indexes them by these positions.
        /// </summary>
        public Steema.TeeChart.TChart Chart;
        public SliderItem Rotation;
        public SliderItem Elevation;
        private Steema.TeeChart.Styles.Points3D points3D1;
        private ButtonItem buttonItem1;
        private Steema.TeeChart.Editor editor1;
        private ButtonItem buttonItem2;
        private ButtonItem buttonItem3;
        private ItemContainer itemContainer1;
        private LabelItem labelItem1;
        private ItemContainer itemContainer2;
        private LabelItem labelItem2;
        /// <summary>
        /// Hidden series that stores only the speed values used for the segment colours.
        /// </summary>
        private Steema.TeeChart.Styles.FastLine fastLine1;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Series are added to Chart in the order points3D1, fastLine1, which gives them indexes 0
        /// and 1. The points3D1 line and pointers are hidden, so the coloured segments drawn in
        /// BeforeDrawValues are the only visible track.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MergeRibbon = new DevComponents.DotNetBar.RibbonBarMergeContainer();
            this.ribbonBar1 = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.Elevation = new DevComponents.DotNetBar.SliderItem();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.Rotation = new DevComponents.DotNetBar.SliderItem();
            this.buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.editor1 = new Steema.TeeChart.Editor(this.components);
            this.Chart = new Steema.TeeChart.TChart();
            this.points3D1 = new Steema.TeeChart.Styles.Points3D();
            this.fastLine1 = new Steema.TeeChart.Styles.FastLine();
            this.MergeRibbon.SuspendLayout();
            this.SuspendLayout();
            // 
            // MergeRibbon
            // 
            this.MergeRibbon.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.MergeRibbon.Controls.Add(this.ribbonBar1);
            this.MergeRibbon.Location = new System.Drawing.Point(128, 90);
            this.MergeRibbon.Name = "MergeRibbon";
            this.MergeRibbon.RibbonTabText = "GPS View";
            this.MergeRibbon.Size = new System.Drawing.Size(637, 100);
            // 
            // 
            // 
            this.MergeRibbon.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.MergeRibbon.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.MergeRibbon.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.MergeRibbon.TabIndex = 1;
            this.MergeRibbon.Visible = false;
            // 
            // ribbonBar1
            // 
            this.ribbonBar1.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar1.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.ContainerControlProcessDialogKey = true;
            this.ribbonBar1.DragDropSupport = true;
            this.ribbonBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1,
            this.itemContainer2,
            this.buttonItem3,
            this.buttonItem2,
            this.buttonItem1});
            this.ribbonBar1.LicenseKey = "00000000-0000-0000-0000-000000000000";
            this.ribbonBar1.Location = new System.Drawing.Point(0, 0);
            this.ribbonBar1.Name = "ribbonBar1";
            this.ribbonBar1.Size = new System.Drawing.Size(398, 100);
            this.ribbonBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonBar1.TabIndex = 0;
            this.ribbonBar1.Text = "GPS View Settings";
            // 
            // 
            // 
            this.ribbonBar1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer1
            // 
            // 
            // 
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1,
            this.Elevation});
            // 
            // 
            // 
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem1
            // 
            this.labelItem1.Image = global::BranoNex.Properties.Resources.Chart3DRotate;
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "Elevation";
            // 
            // Elevation
            // 
            this.Elevation.LabelVisible = false;
            this.Elevation.LabelWidth = 1;
            this.Elevation.Maximum = 359;
            this.Elevation.Name = "Elevation";
            this.Elevation.Value = 0;
            this.Elevation.ValueChanged += new System.EventHandler(this.Elevation_ValueChanged);
            // 
            // itemContainer2
            // 
            // 
            // 
            // 
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem2,
            this.Rotation});
            // 
            // 
            // 
            this.itemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem2
            // 
            this.labelItem2.Image = global::BranoNex.Properties.Resources.Chart3DElevate;
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.Text = "Rotation";
            // 
            // Rotation
            // 
            this.Rotation.LabelVisible = false;
            this.Rotation.LabelWidth = 1;
            this.Rotation.Maximum = 359;
            this.Rotation.Name = "Rotation";
            this.Rotation.Value = 0;
            this.Rotation.ValueChanged += new System.EventHandler(this.Rotation_ValueChanged);
            // 
            // buttonItem3
            // 
            this.buttonItem3.BeginGroup = true;
            this.buttonItem3.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem3.Image = global::BranoNex.Properties.Resources.Chart3DIsoAxes;
            this.buttonItem3.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem3.Name = "buttonItem3";
            this.buttonItem3.SubItemsExpandWidth = 14;
            this.buttonItem3.Text = "Iso Axes";
            this.buttonItem3.Click += new System.EventHandler(this.buttonItem3_Click);
            // 
            // buttonItem2
            // 
            this.buttonItem2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem2.Image = global::BranoNex.Properties.Resources.ChartReset;
            this.buttonItem2.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.SubItemsExpandWidth = 14;
            this.buttonItem2.Text = "Reset View";
            this.buttonItem2.Click += new System.EventHandler(this.buttonItem2_Click);
            // 
            // buttonItem1
            // 
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.SubItemsExpandWidth = 14;
            this.buttonItem1.Text = "Editor";
            this.buttonItem1.Click += new System.EventHandler(this.buttonItem1_Click);
            // 
            // editor1
            // 
            this.editor1.HighLightTabs = false;
            this.editor1.Location = new System.Drawing.Point(0, 0);
            this.editor1.Name = "editor1";
            this.editor1.Options = null;
            this.editor1.TabIndex = 0;
            // 
            // Chart
            // 
            // 
            // 
            // 
            this.Chart.Aspect.Chart3DPercent = 100;
            this.Chart.Aspect.HorizOffset = -1;
            this.Chart.Aspect.HorizOffsetFloat = -1;
            this.Chart.Aspect.Orthogonal = false;
            this.Chart.Aspect.Perspective = 100;
            this.Chart.Aspect.Rotation = 348;
            this.Chart.Aspect.RotationFloat = 348;
            this.Chart.Aspect.VertOffset = -42;
            this.Chart.Aspect.VertOffsetFloat = -42;
            this.Chart.Aspect.Zoom = 71;
            this.Chart.Aspect.ZoomFloat = 71;
            this.Chart.Axes.Bottom.Inverted = true;
            this.Chart.Axes.Bottom.Title.Caption = "Latitude [-S+N]";
            this.Chart.Axes.Bottom.Title.Lines = new string[] {
        "Latitude [-S+N]"};
            this.Chart.Axes.Depth.Labels.Separation = 30;
            this.Chart.Axes.Depth.Title.Angle = 90;
            this.Chart.Axes.Depth.Title.Caption = "Longitude [-W+E]";
            this.Chart.Axes.Depth.Title.Lines = new string[] {
        "Longitude [-W+E]"};
            this.Chart.Axes.Depth.Visible = true;
            this.Chart.Axes.DepthTop.Automatic = false;
            this.Chart.Axes.DepthTop.AutomaticMaximum = false;
            this.Chart.Axes.DepthTop.AutomaticMinimum = false;
            this.Chart.Axes.DepthTop.Increment = 10;
            this.Chart.Axes.DepthTop.Maximum = 95.03607139691528;
            this.Chart.Axes.DepthTop.Minimum = 1.0555227292028826;
            this.Chart.Axes.Left.Title.Caption = "Altitude [m]";
            this.Chart.Axes.Left.Title.Lines = new string[] {
        "Altitude [m]"};
            this.Chart.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.Chart.Header.Lines = new string[] {
        "GPS View"};
            // 
            // 
            // 
            this.Chart.Legend.Visible = false;
            this.Chart.Location = new System.Drawing.Point(0, 0);
            this.Chart.Name = "Chart";
            // 
            // 
            // 
            this.Chart.Panel.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Chart.Panel.Bevel.StringColorTwo = "FFC0C0C0";
            this.Chart.Panel.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Chart.Panel.Brush.Gradient.Visible = false;
            this.Chart.Series.Add(this.points3D1);
            this.Chart.Series.Add(this.fastLine1);
            this.Chart.Size = new System.Drawing.Size(882, 608);
            this.Chart.TabIndex = 0;
            // 
            // 
            // 
            this.Chart.Walls.Back.Visible = false;
            this.Chart.Walls.Bottom.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Chart.Walls.Left.Visible = false;
            // 
            // points3D1
            // 
            this.points3D1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.points3D1.ColorEach = false;
            // 
            // 
            // 
            this.points3D1.LinePen.Visible = false;
            // 
            // 
            // 
            this.points3D1.Pointer.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.points3D1.Pointer.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(156)))), ((int)(((byte)(53)))));
            this.points3D1.Pointer.Pen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(94)))), ((int)(((byte)(32)))));
            this.points3D1.Pointer.Visible = false;
            this.points3D1.Title = "point3D1";
            this.points3D1.XValues.DataMember = "X";
            this.points3D1.YValues.DataMember = "Y";
            this.points3D1.ZValues.DataMember = "Z";
            // 
            // fastLine1
            // 
            this.fastLine1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(102)))), ((int)(((byte)(163)))));
            this.fastLine1.ColorEach = false;
            // 
            // 
            // 
            this.fastLine1.LinePen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(102)))), ((int)(((byte)(163)))));
            this.fastLine1.Title = "fastLine1";
            this.fastLine1.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine1.Visible = false;
            this.fastLine1.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            // 
            // ViewStaticGps
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(882, 608);
            this.Controls.Add(this.MergeRibbon);
            this.Controls.Add(this.Chart);
            this.Name = "ViewStaticGps";
            this.Text = "Simple GPS View";
            this.MergeRibbon.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// This structure should only hold a set of Points
        /// </summary>
        private class GpsData
        {
            /// <summary>
            /// Set all Values to NULL
            /// </summary>
            public void SetNull()
            {
                // Clears only the four per-row values, which GetData uses to tell when a point is
                // complete.
                Latitude = null;
                Longintude = null;
                Height = null;
                Speed = null;
            }

            /// <summary>
            /// Latitude Value
            /// </summary>
            public double? Latitude { get; set; }
            /// <summary>
            /// Longitude Value
            /// </summary>
            public double? Longintude { get; set; }
            /// <summary>
            /// Height Value
            /// </summary>
            public double? Height { get; set; }
            /// <summary>
            /// Speed Value
            /// </summary>
            public double? Speed { get; set; }

            /// <summary>
            /// Speed range; GetData sets it while reading, and BeforeDrawValues replaces it with
            /// series 1's range on each paint.
            /// </summary>
            public double min { get; set; }
            public double max { get; set; }

            /// <summary>
            /// Latitude Column Name
            /// </summary>
            public string LatColumn { get; set; }
            /// <summary>
            /// Longitude Column Name
            /// </summary>
            public string LonColumn { get; set; }
            /// <summary>
            /// Height Column Name
            /// </summary>
            public string HeightColumn { get; set; }
            /// <summary>
            /// Speed Column Name
            /// </summary>
            public string SpeedColumn { get; set; }
        }
    }
}
