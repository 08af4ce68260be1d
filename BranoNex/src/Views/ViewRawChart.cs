/*
 * Displays sensor data stored in a MySQL table as time-based line series in a chart form, with
 * axis layouts, zoom and pan handling, and cursor measurements. The constructor loads the sensor
 * definitions. PrepareView builds one fast line and several hidden custom axes for each numeric
 * sensor, and stores the axis indices on the sensor so SetAxisStyle can assign axes by series
 * position. Active starts a background thread running GetData, which works out an ID range from
 * the chart node type, reads the rows, fills the lines and hands axis layout and caption updates
 * to the UI thread through Invoke. The measure ribbon drives cursor tools that MessenInit finds or
 * creates by tag, and CursorChange writes the results into the main form's measure text box.
 * SensorValues and DrawChart.Series must stay in the same order, because several methods index one
 * list by the position of the other.
 */
#region ************** Using **************

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using BranoNex.Dialogs;
using BranoNex.ProjectItems;
using LvLogger;
using SolsaFen;
using SolsaFen.Database;
using SolsaFen.Device;
using SolsaFen.Helper;
using SolsaFen.Support;
using Devart.Data.MySql;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

#endregion

namespace BranoNex.Views
{
  /// <summary>
  /// Chart view for one chart project item. The two ribbon merge containers are created hidden, and
  /// their bars hold the chart, update, axis, time, zoom, template and measure commands that are
  /// wired to the handlers in this class.
  /// </summary>
  public class ViewRawChart : Form
  {
    //############################### Class Defines ##################################

    #region ************** Class Defines **************

        public enum AxesViewType
        {
            /// <summary>
            /// LeftOnly puts every series on the standard left axis. Stack gives each series its
            /// own slice of the plot height. Logview gives each series a full-height axis placed
            /// side by side. The Compressed forms share one axis per OneAxisGroup instead of one
            /// axis per sensor.
            /// </summary>
            LeftOnly,
            Stack,
            StackCompressed,
            Logview,
            LogviewCompressed,
        }

        /// <summary>
        /// Chosen through the Tag strings "1" to "5" of the measure buttons in MeasureOnOff. None
        /// means no cursor tool is active.
        /// </summary>
        private enum MeasureTypes
        {
            None,
            Single,
            All,
            Difference,
            Slope,
            Avarage,
        }

        #endregion

    //############################### Class Components ##################################

    #region ************** Components **************

    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Modal chart editor opened by ChartOpenEditor; it is bound to DrawChart just before it is
    /// shown.
    /// </summary>
    private Steema.TeeChart.Editor ChartEditor;
    private CheckBoxItem CheckLegend;
    private CheckBoxItem CheckDraw3d;
    private CheckBoxItem CheckDrawAll;
    /// <summary>
    /// comboItem1 to comboItem7 fill ComboInterval (milliseconds between moving-chart reads) and
    /// comboItem8 to comboItem15 fill ComboXCount (rows per read); GetData parses the selected text
    /// as a number.
    /// </summary>
    private ComboItem comboItem15;
    private ComboItem comboItem14;
    private ComboItem comboItem13;
    private ComboItem comboItem12;
    private ComboItem comboItem11;
    private ComboItem comboItem10;
    private ComboItem comboItem9;
    private ComboItem comboItem8;
    private ComboItem comboItem7;
    private ComboItem comboItem6;
    private ComboItem comboItem5;
    private ComboItem comboItem4;
    private ComboItem comboItem3;
    private ComboItem comboItem2;
    private ComboItem comboItem1;
    private LabelItem labelItem1;
    private LabelItem labelItem3;
    private RibbonBar ChartRibbonChart;
    private ItemContainer itemContainer1;
    protected RibbonBar ChartRibbonUpdate;
    private ItemContainer itemContainer2;
    /// <summary>
    /// GetData reads the selected text with Convert.ToInt32 as the sleep time between two
    /// moving-chart reads.
    /// </summary>
    protected ComboBoxItem ComboInterval;
    /// <summary>
    /// GetData reads the selected text with int.TryParse as the number of newest rows to show.
    /// </summary>
    protected ComboBoxItem ComboXCount;
    private RibbonBar ChartRibbonAxis;
    public ButtonItem ChartLeftOnly;
    public ButtonItem ChartStack;
    public ButtonItem ChartStackCompressed;
    public ButtonItem ChartLogview;
    public ButtonItem ChartLogviewCompressed;
    protected RibbonBarMergeContainer MergeRibbon01;
    private RibbonBar ChartRibbonZoom;
    private ButtonItem buttonItem3;
    private RibbonBar ChartRibbonTime;
    private ButtonItem buttonItem2;
    private ButtonItem buttonItem1;
    public TChart DrawChart;
    private RibbonBarMergeContainer MergeRibbon02;
    private RibbonBar ribbonBar3;
    private RibbonBar ribbonBar6;
    private RibbonBar ribbonBar5;
    private RibbonBar ribbonBar4;
    private ItemContainer itemContainer4;
    private ButtonItem MeasureSingleCurve;
    private ButtonItem MeasureAllCurves;
    private ButtonItem MeasureDifferences;
    private ButtonItem MeasureSlope;
    private ItemContainer itemContainer3;
    private LabelItem labelItem2;
    /// <summary>
    /// Lists the titles of the active series; its selection sets MessSerie and the series the
    /// cursor tools follow.
    /// </summary>
    protected ComboBoxItem MeasureItemSelect;
    private ComboItem comboItem23;
    private ComboItem comboItem24;
    private ComboItem comboItem25;
    private ComboItem comboItem26;
    private ComboItem comboItem27;
    private ComboItem comboItem28;
    private ComboItem comboItem29;
    private ComboItem comboItem30;
    private StyleManager styleManager1;
    private ItemContainer itemContainer8;
    private LabelItem MeasureXLabel;
    private LabelItem labelItem5;
    private TextBoxItem MeasureXValue;
    private LabelItem labelItem6;
    private LabelItem labelItem7;
    private LabelItem MeasureYLabel;
    private TextBoxItem MeasureYValue;
    private ButtonItem MeasureCopyValues;
    private ItemContainer itemContainer6;
    private ButtonItem MeasureSnapOnCurve;
    private ButtonItem MeasureFollowMouse;
    private ButtonItem MeasureValuesAtCursor;
    private ItemContainer itemContainer7;
    private ButtonItem MeasureShowSlopeLine;
    private ButtonItem MeasureCenterCrosshair;
    private ItemContainer itemContainer5;
    private ButtonItem MeasureAvarage;
    /// <summary>
    /// Its Checked state marks the "start at 0" time labels, which ChartGetAxisLabels checks before
    /// it rewrites bottom-axis labels.
    /// </summary>
    public ButtonItem buttonItem4;
    private ButtonItem MeasureShowToolwindow;
    private RibbonBar ChartRibbonTemplate;
    private ItemContainer itemContainer9;
    private ButtonItem ChartTemplateSave;
    private ButtonItem ChartTemplateLoad;
    private ButtonItem ChartTemplateDelete;
    private ButtonItem buttonItem5;

    #endregion

    //############################### Class Properties ##################################
    //############################### Class Members #####################################
    //############################### Class Events / Delegates ##################################

    #region ************** Properties **************

    /// <summary>
    /// Get/Sets the current PiChart
    /// </summary>
    public BranoNex.ProjectItems.PiChart PiChart { get; set; }

    /// <summary>
    /// Shows the current chart Axis Design
    /// </summary>
    public AxesViewType CurrentAxisViewType { get; set; }

    /// <summary>
    /// Shows the current Sensor values
    /// </summary>
    public List<Sensor> SensorValues { get; set; }

    /// <summary>
    /// Title prefix; after each successful read, GetData sets the form text to this prefix plus the
    /// time span of the loaded rows.
    /// </summary>
    public string CaptionText { get; set; }

    #endregion

    #region ************** Members **************

    /// <summary>
    /// Stores the thread class to get new data from database
    /// </summary>
    private Thread dataHandler;

    /// <summary>
    /// Shows the active state of the datahandler
    /// </summary>
    private bool dataHandlerActive;

    /// <summary>
    /// Stores the last request start value
    /// </summary>
    private int lastStart { get; set; }
    
    /// <summary>
    /// Stores the last request end value
    /// </summary>
    private int lastEnd { get; set; }

    /// <summary>
    /// One millisecond, second, minute, hour and day expressed in days, the unit of the OLE
    /// automation dates that DateTime X values use; for example oneHourIncr = 1/24 ≈ 0.0416667.
    /// ChartGetAxisLabels splits label values with these steps.
    /// </summary>
    double oneMsIncr = new TimeSpan(0, 0, 0, 0, 1).TotalDays;
    double oneSecIncr = new TimeSpan(0, 0, 0, 1, 0).TotalDays;
    double oneMinIncr = new TimeSpan(0, 0, 1, 0, 0).TotalDays;
    double oneHourIncr = new TimeSpan(0, 1, 0, 0, 0).TotalDays;
    double oneDayIncr = new TimeSpan(1, 0, 0, 0, 0).TotalDays;

    #endregion

    #region ************** Constructor **************

    /// <summary>
    /// Inits a ChartView
    /// </summary>
    /// <param name="pCh">The Project Item Chart Class</param>
    /// <param name="fromDb">New or load of configuration</param>
    public ViewRawChart(BranoNex.ProjectItems.PiChart pCh, bool fromDb)
    {
      // Must run first, because every control and the chart used below are created there.
      InitializeComponent();

      this.SensorValues = new List<Sensor>();
      // Default layout; SetAxisStyle applies it once the series exist.
      this.CurrentAxisViewType = AxesViewType.LogviewCompressed;
      // Margins are in pixels; SetAxisStyle later widens the left and right margins to fit the
      // visible axes.
      this.DrawChart.Panel.MarginUnits = PanelMarginUnits.Pixels;
      this.DrawChart.Panel.MarginLeft = 10;
      this.DrawChart.Panel.MarginRight = 10;
      this.DrawChart.Panel.MarginTop = 10;
      this.DrawChart.Panel.MarginBottom = 10;
      this.PiChart = pCh;

      // Only moving charts show the live update ribbon, because only that node type reads the
      // interval and count combos in GetData.
      this.ChartRibbonUpdate.Visible = (pCh.NodeType == BranoNex.ProjectItems.NodeTypes.ChartMoving);

      // Index 3 of ComboInterval is comboItem4 ("1000" ms) and index 2 of ComboXCount is
      // comboItem10 ("1000" rows), so a moving chart shows the newest 1000 rows every second by
      // default.
      this.ComboInterval.SelectedIndex = 3;
      this.ComboXCount.SelectedIndex = 2;

      // Unpadded hours, minutes and seconds followed by one fractional digit after a comma.
      this.DrawChart.Axes.Bottom.Labels.DateTimeFormat = "H:m:s,f";

      // -1 never equals a computed range, so the first GetData pass always reads.
      lastStart = -1;
      lastEnd = -1;

      // Get the Settings from Database
      Base.GetSensorValues(pCh.Project.ConnectionString, pCh.DeviceId, pCh.Channel, this.SensorValues);

      // Resets the measure buttons and the option states; the cursor tools do not exist yet, so
      // its null checks skip them.
      MessSwitchOff();

      //new Chart init (dc-ac-fft)
      if (fromDb)
      {
        // Requires DataStartId to have a value, since .Value on an empty nullable throws. When
        // fromDb is false no series are built here; GetData or OnCheckedChanged builds them later
        // if SensorValues is still empty.
        Base.GetSensorReconfig(pCh.Project.ConnectionString, pCh.DataTableName, pCh.DataStartId.Value, this.SensorValues);
        this.PrepareView();
        this.SetAxisStyle(this.CurrentAxisViewType);
      }
    }
    #endregion

    #region ************** Preparing / Populating **************

    /// <summary>
    /// Prepares the TChartView for Sensor Display
    /// </summary>
    private void PrepareView()
    {
      // HighSpeed smoothing keeps redraws of large point counts fast.
      this.DrawChart.Aspect.SmoothingMode = SmoothingMode.HighSpeed;

      // Clear all Series Data
      this.DrawChart.Series.Clear();

      // With no sensors the chart stays empty and SetAxisStyle later has no series to place.
      if (this.SensorValues.Count == 0)
      {
        LvLogger.Logger.View.LogWarning("Moving Chart View - No Sensors found in DB");
        return;
      }

      // Add One serie for every Sensor in a list
      bool isLeftYAxis = false;
      // Iterates over a copy, because the else branch removes unsupported sensors from
      // SensorValues during the loop. Only series are cleared above; custom axes from an earlier
      // call remain and new ones are appended, which is why indices are taken with IndexOf after
      // each Add.
      foreach (Sensor sensor in this.SensorValues.ToList())
      {
        // TitleNew, when set, replaces Title for display only; GetData still builds the SQL column
        // list from Title.
        string sensorText = string.IsNullOrEmpty(sensor.TitleNew) ? sensor.Title : sensor.TitleNew;

        // Only Int32 and Double sensors get a line, matching the GetInt32 and GetDouble reads in
        // GetData.
        if (sensor.ValueType == typeof(Int32) || sensor.ValueType == typeof(Double))
        {
          FastLine fastLine = new FastLine();
          fastLine.Title = sensorText + " [" + sensor.ValueUnit + "]";
          fastLine.Visible = true;
          // CheckDrawAll_CheckedChanged later switches this flag for every series together.
          fastLine.DrawAllPoints = false;

          fastLine.LinePen = new Steema.TeeChart.Drawing.ChartPen();
          fastLine.LinePen.Width = sensor.DefaultWidth;
          // X values are DateTime values stored as OLE automation doubles; ChartTimeFromZero and
          // the cursor code depend on this.
          fastLine.XValues.DateTime = true;
          // Only a set color replaces the chart's default series color.
          if (sensor.DefaultColor != null && sensor.DefaultColor != Color.Empty)
          {
            fastLine.Color = (Color)sensor.DefaultColor;
            fastLine.Transparency = 0;
          }
          this.DrawChart.Series.Add(fastLine);
          // Links the sensor to its series; GetData fills the series through this reference and
          // GetSensorByName finds sensors by it.
          sensor.Line = fastLine;

          // Axis single for Stack ---------------------------------------------------
          Axis axisSensor = new Axis(false, true, this.DrawChart.Chart);
          // Created hidden; SetAxisStyle makes visible only the axes of active series in the
          // chosen layout.
          axisSensor.Visible = false;
          axisSensor.AxisPen.Color = fastLine.Color;
          axisSensor.Title.Visible = true;
          axisSensor.Title.Text = sensor.ValueSymbol + " [" + sensor.ValueUnit + "]";
          axisSensor.MaximumOffset = 1;
          this.DrawChart.Axes.Custom.Add(axisSensor);

          // Axis single for Logview -------------------------------------------------
          Axis logAxisSensor = new Axis(false, isLeftYAxis, this.DrawChart.Chart);
          // The second constructor argument alternates with isLeftYAxis for each numeric sensor
          // (false, true, false, ...), so the logview axes are split between both sides, which
          // SetAxisStyle reads through OtherSide.
          logAxisSensor.Visible = false;
          logAxisSensor.AxisPen.Color = fastLine.Color;
          logAxisSensor.Title.Text = sensorText + " [" + sensor.ValueUnit + "]";
          logAxisSensor.Title.Angle = 90;
          logAxisSensor.Title.Visible = true;
          logAxisSensor.Grid.Visible = false;
          logAxisSensor.MaximumOffset = 5;
          logAxisSensor.Labels.Separation = 10;
          this.DrawChart.Axes.Custom.Add(logAxisSensor);

          //Indexing
          sensor.AxisStackSingle = this.DrawChart.Axes.Custom.IndexOf(axisSensor);
          sensor.AxisLogviewSingle = this.DrawChart.Axes.Custom.IndexOf(logAxisSensor);

          // Init Group Settings
          if (sensor.OneAxisGroup == null)
          {
            // Without a group, the group indices equal the single ones, so the compressed layouts
            // behave like the uncompressed ones for this sensor.
            sensor.AxisStackGroup = sensor.AxisStackSingle;
            sensor.AxisLogviewGroup = sensor.AxisLogviewSingle;
          }

          // Axis group -------------------------------------------------------------
          if (sensor.OneAxisName != null && sensor.OneAxisGroup != -1)
          {
            // This block runs for every numeric sensor of a group, and each run reassigns all
            // members to the axis it has just added, so after the loop all members point at the
            // axes created for the group's last numeric sensor.
            Axis axis = new Axis(false, true, this.DrawChart.Chart);
            axis.Visible = false;
            axis.AxisPen.Color = Color.Black;
            axis.Title.Visible = true;
            axis.Title.Text = sensor.ValueSymbol + " [" + sensor.ValueUnit + "]";
            axis.MaximumOffset = 1;
            this.DrawChart.Axes.Custom.Add(axis);

            foreach (Sensor sensor2 in this.SensorValues)
            {
              if (sensor2.OneAxisGroup == sensor.OneAxisGroup)
              {
                sensor2.AxisStackGroup = this.DrawChart.Axes.Custom.IndexOf(axis);
              }
            }

            // Axis group -------------------------------------------------------------
            Axis axisGroup = new Axis(false, isLeftYAxis, this.DrawChart.Chart);
            // The shared logview axis takes its title from OneAxisName and the same alternating
            // side as the sensor that created it.
            axisGroup.Visible = false;
            axisGroup.Title.Text = sensor.OneAxisName;
            axisGroup.Title.Angle = 90;
            axisGroup.Title.Visible = true;
            axisGroup.AxisPen.Color = Color.Black;
            axisGroup.MaximumOffset = 5;
            axisGroup.Labels.Separation = 10;
            this.DrawChart.Axes.Custom.Add(axisGroup);

            foreach (Sensor sensor2 in this.SensorValues)
            {
              if (sensor2.OneAxisGroup == sensor.OneAxisGroup)
              {
                sensor2.AxisLogviewGroup = this.DrawChart.Axes.Custom.IndexOf(axisGroup);
              }
            }
          }
          // Toggled only for numeric sensors, so skipped sensors do not affect the side pattern.
          isLeftYAxis = !isLeftYAxis;
        }
        else
        {
          // The unsupported type is logged before the sensor is dropped.
          LvLogger.Logger.View.LogWarning("Unknown ValueType : {0}", sensor.ValueType.ToString());
          // A sensor without a line is left out, so sensors and series stay paired by position.
          this.SensorValues.Remove(sensor);
        }
      }
    }

    /// <summary>
    /// Called from Main - Activates the thread to get and show data
    /// </summary>
    /// <param name="run"></param>
    public void Active(bool run)
    {
      // Stopping only clears the flag; the GetData loop ends at its next check, after the current
      // pass and any sleep, and the thread is not joined.
      if (run == false)
      {
        this.dataHandlerActive = false;
      }
      else
      {
        // Activate Dataview
        this.dataHandlerActive = true;
        // Each call with true starts a new thread; OnCheckedChanged calls this only when the flag
        // is false.
        this.dataHandler = new Thread(this.GetData);
        // The apartment state must be set before Start, otherwise the thread class throws.
        this.dataHandler.SetApartmentState(ApartmentState.STA);
        this.dataHandler.Start();
      }
    }

    /// <summary>
    /// Background loop. Each pass determines the ID range, builds the series if none exist, reloads
    /// all lines when the range has changed, then ends (start/stop chart) or sleeps for the chosen
    /// interval (moving chart).
    /// </summary>
    private void GetData()
    {
      // Declared outside the loop so the finally block can close whichever connection and reader
      // the current pass opened.
      MySqlConnection mySqlConnection = null;
      MySqlDataReader mySqlDataReader = null;

      try
      {
        while (dataHandlerActive)
        {
          // Defaults for a pass; ltStart and ltStop collect the dates of the first and last row
          // read.
          int iStart = 0;
          int iStop = 0;
          int iCount = 1000;
          DateTime? ltStart = null;
          DateTime? ltStop = null;

          #region ********** Define Count / Start / Stop **************

          switch (this.PiChart.NodeType)
          {
            // Fixed range from DataStartId to DataEndId. An end of -1 means up to the newest row:
            // with start 101, end -1 and a maximum ID of 5000, the range is 101 to 5000.
            case BranoNex.ProjectItems.NodeTypes.ChartStartStop:
              {
                if (this.PiChart.DataStartId.HasValue)
                  iStart = this.PiChart.DataStartId.Value;

                if (this.PiChart.DataEndId.HasValue)
                  iStop = this.PiChart.DataEndId.Value;

                if (iStop == -1)
                {
                  int? maxId = DbData.GetMaxIndex(this.PiChart.Project.ConnectionString, this.PiChart.DataTableName);
                  if (maxId.HasValue)
                    iStop = maxId.Value;
                }

                // Inclusive count: 101 to 5000 gives 4900 rows.
                iCount = iStop - iStart + 1;

                break;
              }
            // Sliding window over the newest rows of the table.
            case BranoNex.ProjectItems.NodeTypes.ChartMoving:
              {
                string countText = "1000";
                // The combo belongs to the UI thread, so its text is read through Invoke, which
                // writes the captured local before returning.
                this.ComboXCount.Invoke(new MethodInvoker(() => countText = ((ComboItem)this.ComboXCount.SelectedItem).Text));
                // On a parse failure TryParse sets iCount to 0; then iStart becomes iStop + 1,
                // iCount ends at 0, and the read below is skipped.
                int.TryParse(countText, out iCount);

                int? maxId = DbData.GetMaxIndex(this.PiChart.Project.ConnectionString, this.PiChart.DataTableName);
                if (maxId.HasValue)
                  iStop = maxId.Value;

                // With a maximum ID of 5000 and count 1000, iStart is 4001; with a maximum of 300,
                // iStart -699 is clamped to 1 and the count becomes 300. Without a maximum, iStop
                // stays 0 and the count is 0.
                iStart = iStop - iCount + 1;
                if (iStart < 1)
                  iStart = 1;
                iCount = iStop - iStart + 1;
                break;
              }
          }

          #endregion

          #region ********** Define Series / Create View ************

          // Builds the series on the thread's first pass if the sensor list is still empty; this
          // also needs DataStartId to have a value.
          if (this.SensorValues.Count == 0)
          {
            //if not in chartview - sync data
            Base.GetSensorValues(this.PiChart.Project.ConnectionString, this.PiChart.DeviceId, this.PiChart.Channel, this.SensorValues);
            Base.GetSensorReconfig(this.PiChart.Project.ConnectionString, this.PiChart.DataTableName, this.PiChart.DataStartId.Value, this.SensorValues);
            // PrepareView and SetAxisStyle touch controls, so they run on the UI thread; Invoke
            // blocks this thread until they are done.
            this.Invoke(new MethodInvoker(() => {
              this.PrepareView();
              this.SetAxisStyle(this.CurrentAxisViewType);
            }));
          }

          #endregion

          #region ************ Use data from Database ************

          // Reads only for a valid range (start above 0, stop above 1, more than one row), only
          // when the range differs from the last one read, and only with sensors. A moving chart
          // without new rows keeps the same range and skips the query.
          if (iStart > 0 && iStop > 1 && iCount > 1 && (iStart != this.lastStart || iStop != this.lastEnd) && this.SensorValues.Count > 0)
          {
            // Repainting is switched off while the lines are cleared and refilled from this
            // thread, and switched back on after the read.
            this.DrawChart.AutoRepaint = false;

            // TempData nach Referenzkanal ! (time = x)
            foreach (Sensor sensor in this.SensorValues)
            {
              // Every read reloads the whole range instead of appending to the lines.
              sensor.Line.Clear();
            }

            try
            {
              mySqlConnection = new MySqlConnection(this.PiChart.Project.ConnectionString);
              mySqlConnection.Open();

              string fieldString = null;
              foreach (Sensor sensor in this.SensorValues)
              {
                // Doubling backticks keeps a title inside MySQL identifier quotes: a`b becomes
                // `a``b`.
                string quotedTitle = (sensor.Title ?? string.Empty).Replace("`", "``");
                // Builds the comma-separated column list; titles T1 and T2 give `T1`, `T2`.
                fieldString += fieldString == null ? "`" + quotedTitle + "`" : ", `" + quotedTitle + "`";
              }

              // Column 0 is ID, column 1 is Date, and each following column belongs to the sensor
              // at the same position in SensorValues. Both range ends are inclusive.
              string sqlCommand = string.Format("SELECT ID, Date, {0} FROM {1} WHERE ID >= '{2}' AND ID <= '{3}';",
                  fieldString, this.PiChart.DataTableName, iStart, iStop);

              MySqlCommand cmd = new MySqlCommand(sqlCommand, mySqlConnection);

              mySqlDataReader = cmd.ExecuteReader();

              // Keeps the date of the last row after the loop, which becomes ltStop.
              DateTime readDate = new DateTime();

              LvLogger.Logger.View.LogDebug("Start Point Reading / Adding");

              while (mySqlDataReader.Read())
              {
                int iCols = mySqlDataReader.FieldCount;

                readDate = mySqlDataReader.GetDateTime("Date");

                // The first row's date marks the start of the shown span.
                if (ltStart == null)
                  ltStart = readDate;

                // Column count maps to SensorValues[count - 2] because ID and Date come first.
                // NULL cells add no point, so that line gets a gap in time.
                for (int count = 2; count < iCols; count++)
                {
                  if (!mySqlDataReader.IsDBNull(count))
                  {
                    // Double sensors are read with GetDouble and all others with GetInt32,
                    // matching the two types PrepareView accepts.
                    this.SensorValues[count - 2].Line.Add(readDate, this.SensorValues[count - 2].ValueType == typeof(Double) ? mySqlDataReader.GetDouble(count) : mySqlDataReader.GetInt32(count));
                  }
                }
              }
              // ltStop is set only if at least one row was read, so the caption update below needs
              // both values.
              if (ltStart != null)
                ltStop = readDate;
              LvLogger.Logger.View.LogDebug("End Point Reading / Adding");
            }
            catch (MySqlException mex)
            {
              // Errors are logged and the loop continues; the lines stay as cleared or partly
              // filled.
              LvLogger.Logger.View.LogError(String.Format("MySQL Error: {0}", mex));
            }
            catch (Exception ex)
            {
              LvLogger.Logger.View.LogError(String.Format("Error: {0}", ex));
            }
            finally
            {
              // Closed in reverse order of opening, on every pass whether or not the read failed.
              if (mySqlDataReader != null)
              {
                mySqlDataReader.Close();
              }
              if (mySqlConnection != null)
              {
                mySqlConnection.Close();
              }
            }

            // Turned back on even after an error, so the chart does not stay frozen.
            this.DrawChart.AutoRepaint = true;
            // The layout and caption are updated only when rows were read.
            if (ltStart != null && ltStop != null)
            {
              // The axis layout uses the new data through AdjustMaxMin, so it is redone after
              // every load on the UI thread.
              this.Invoke(new MethodInvoker(() =>
              {
                this.SetAxisStyle(this.CurrentAxisViewType);

                this.DrawChart.Refresh();
                TimeSpan diffSpan = ltStop.Value.Subtract(ltStart.Value);
                // Only the TimeSpan components are shown, so days are dropped: a 26-hour span
                // shows 2 Hrs.
                this.Text = this.CaptionText + "  " + string.Format("({0} Hrs {1} Min {2} Sec {3} Milli)", diffSpan.Hours, diffSpan.Minutes, diffSpan.Seconds, diffSpan.Milliseconds);
              }));
            }
            // Stored even when the query failed, so an unchanged range is not read again on later
            // passes.
            this.lastStart = iStart;
            this.lastEnd = iStop;
          }
          #endregion

          #region ************** UpdateChart - From Database **************

          // A start/stop chart reads once and ends the loop; a moving chart sleeps for the chosen
          // interval, for example "1000" gives one second.
          switch (this.PiChart.NodeType)
          {
            case BranoNex.ProjectItems.NodeTypes.ChartStartStop:
              this.dataHandlerActive = false;
              break;

            case BranoNex.ProjectItems.NodeTypes.ChartMoving:
              int waittime = 2000;
              // The interval combo is read on the UI thread through Invoke on every pass, so a
              // changed selection applies to the next sleep.
              this.ComboInterval.Invoke(new MethodInvoker(() => waittime = Convert.ToInt32(((ComboItem)this.ComboInterval.SelectedItem).Text)));
              Thread.Sleep(waittime);
              break;
          }
          #endregion
        }
      }
      catch (Exception ex)
      {
        // Any error outside the inner try ends the thread; dataHandlerActive keeps its value, so
        // the next toggle in OnCheckedChanged only clears it.
        LvLogger.Logger.View.LogError(String.Format("Error: {0}", ex));
      }
    }

    #endregion

    #region ************** Form Size / Closing / Active **************

    /// <summary>
    /// Starts data handling - Callend from ribbonCheckBox
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void OnCheckedChanged(object sender, CheckBoxChangeEventArgs e)
    {
      // Toggles on the running flag, not on the checkbox state: a running loop is stopped,
      // otherwise it is started.
      if (this.dataHandlerActive)
      {
        Active(false);
      }
      else
      {
        // Loads the sensors and builds the series on first use; unlike the GetData path,
        // GetSensorReconfig is not called here.
        if (this.SensorValues.Count == 0)
        {
          Base.GetSensorValues(this.PiChart.Project.ConnectionString, this.PiChart.DeviceId, this.PiChart.Channel, this.SensorValues);
          this.PrepareView();
          this.SetAxisStyle(this.CurrentAxisViewType);
        }

        // Starts the loop only when there is at least one sensor to show.
        if (this.SensorValues.Count != 0)
        {
          Active(true);
        }
        else
        {
          // Only moving charts reset the checkbox. The handler is removed while CheckState changes
          // so this method is not re-entered, then added again.
          if (this.PiChart.NodeType == BranoNex.ProjectItems.NodeTypes.ChartMoving)
          {
            //ScrollView - no data -> uncheck - no hang up.
            ((CheckBoxItem)sender).CheckedChanged -= this.OnCheckedChanged;
            ((CheckBoxItem)sender).CheckState = CheckState.Unchecked;
            ((CheckBoxItem)sender).CheckedChanged += this.OnCheckedChanged;
          }
        }
      }
    }

    /// <summary>
    /// Set FormClosing Events
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void DoFormClosing(object sender, FormClosingEventArgs e)
    {
      // A close started by the MDI parent is cancelled, so the cleanup below runs only when this
      // form itself is closed.
      if (e.CloseReason == CloseReason.MdiFormClosing)
      {
        e.Cancel = true;
      }
      else
      {
        // Logs the closing view before its measure tools and project links are removed.
        LvLogger.Logger.View.LogWarning("Closing Static Chart Form " + this.PiChart.ViewGuid);
        // Measure tools are disposed first, while DrawChart and PiChart are still intact.
        MessRemove();

        // The view is saved unless it is being deleted.
        if (!this.PiChart.ViewDelete)
        {
          this.PiChart.Save(this.PiChart.ViewCodeClose);
        }
        // PiChart is cleared last because the calls before it still use it, and the project item's
        // link back to this form is cut as well.
        this.PiChart.Active(false);
        this.PiChart.CleanUpView();
        this.PiChart.ViewForm = null;
        this.PiChart = null;
      }
    }

    #endregion

    #region ************** Menu - Chart **************

    /// <summary>
    /// Sets Chart3d View on/off - Callend from ribbonCheckBox
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CheckDraw3d_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
    {
      // Flips the chart state instead of reading the checkbox, so it relies on both starting in
      // step: View3D false and unchecked.
      this.DrawChart.Aspect.View3D = !this.DrawChart.Aspect.View3D;
    }

    /// <summary>
    /// Sets Legend Visible on/off - Callend from ribbonCheckBox
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CheckLegend_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
    {
      // Flips like the 3D option; the designer starts the legend hidden to match the unchecked
      // box.
      this.DrawChart.Legend.Visible = !this.DrawChart.Legend.Visible;
    }

    /// <summary>
    /// Sets All points view on/off - Callend from ribbonCheckBox
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CheckDrawAll_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
    {
      // Casts every series to FastLine, which holds because PrepareView adds only FastLine series.
      foreach (FastLine series in this.DrawChart.Series)
      {
        series.DrawAllPoints = this.CheckDrawAll.Checked;
      }
      // Refresh redraws at once with the new point density.
      this.DrawChart.Refresh();
    }

    /// <summary>
    /// Opens the TeeChart Editor in a new Form
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ChartOpenEditor(object sender, EventArgs e)
    {
      // The editor opens only when the user confirms the warning with OK.
      if (MessageBoxEx.Show("<b>Use this at your own risk</b><br/><br/>Not all functions in the dialog will work correctly.<br/>Be sure that you know what you are doing here!",
          "Chart Dialog Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.OK)
      {
        // The editor is bound to the chart every time before it is shown modally.
        this.ChartEditor.Chart = this.DrawChart;
        this.ChartEditor.ShowModal();
      }
    }

    #endregion

    #region ************** Menu - Axis **************
    /// <summary>
    /// Lays out the vertical axes for the chosen style and records the style in
    /// CurrentAxisViewType. Series i is paired with SensorValues[i] to find its axis indices, so
    /// both lists must be in the same order.
    /// </summary>
    public void SetAxisStyle(AxesViewType axesView)
    {
      // Checks only the button of the chosen style; this also undoes the AutoCheckOnClick toggle
      // of the clicked button.
      this.ChartLeftOnly.Checked = axesView == AxesViewType.LeftOnly;
      this.ChartStack.Checked = axesView == AxesViewType.Stack;
      this.ChartStackCompressed.Checked = axesView == AxesViewType.StackCompressed;
      this.ChartLogview.Checked = axesView == AxesViewType.Logview;
      this.ChartLogviewCompressed.Checked = axesView == AxesViewType.LogviewCompressed;

      // Starts from a clean state: the left axis and every custom axis are hidden and set to
      // percent units, and each branch shows what it needs.
      this.DrawChart.Axes.Left.Visible = false;
      for (int count = 0; count < this.DrawChart.Axes.Custom.Count; count++)
      {
        this.DrawChart.Axes.Custom[count].Visible = false;
        this.DrawChart.Axes.Custom[count].PositionUnits = PositionUnits.Percent;
      }

      // Margins are reset to 10 px before each branch computes its own.
      this.DrawChart.Panel.MarginLeft = 10;
      this.DrawChart.Panel.MarginRight = 10;

      int activeSeries = 0;
      double relativeSize = 0, axisStart = 0, axisEnd = 0;
      int posYLeft = 0, posYRight = 0, posXLeft = 0, posXRight = 0;

      switch (axesView)
      {
        case AxesViewType.LeftOnly:
          {
            // LeftOnly moves every series that is on a custom axis back to the standard left axis
            // and hides that custom axis.
            this.DrawChart.Axes.Left.Visible = true;
            for (int count = 0; count < this.DrawChart.Series.Count; count++)
            {
              if (this.DrawChart.Series[count].VertAxis != VerticalAxis.Left)
              {
                if (this.DrawChart[count].CustomVertAxis != null)
                  this.DrawChart[count].CustomVertAxis.Visible = false;
                this.DrawChart[count].CustomVertAxis = null;
                this.DrawChart[count].VertAxis = VerticalAxis.Left;
              }
            }
            break;
          }
        case AxesViewType.Stack:
          {
            for (int count = 0; count < this.DrawChart.Series.Count; count++)
            {
              // Stack assigns each series its own stack axis, visible only while the series is
              // active.
              this.DrawChart[count].VertAxis = VerticalAxis.Custom;
              this.DrawChart[count].CustomVertAxis = this.DrawChart.Axes.Custom[this.SensorValues[count].AxisStackSingle];
              this.DrawChart[count].CustomVertAxis.Visible = this.DrawChart[count].Active;
              this.DrawChart[count].CustomVertAxis.Title.Visible = true;
              this.DrawChart[count].CustomVertAxis.OtherSide = false;
              this.DrawChart[count].CustomVertAxis.RelativePosition = 0;
            }

            // Only active series get a slice of the height.
            for (int count = 0; count < this.DrawChart.Series.Count; count++)
            {
              if (this.DrawChart[count].Active)
                activeSeries++;
            }

            const int interval = 1;
            // With 3 active series and a 1 % gap, each slice is (100 - 2) / 3 ≈ 32.667 %, giving 0
            // to 32.667, 33.667 to 66.333 and 67.333 to 100.
            relativeSize = (100 - ((activeSeries - 1) * interval)) / (double)activeSeries;
            axisStart = 0;
            axisEnd = relativeSize;

            for (int count = 0; count < this.DrawChart.Series.Count; count++)
            {
              if (this.DrawChart[count].Active)
              {
                this.DrawChart[count].CustomVertAxis.RelativePosition = 0;
                this.DrawChart[count].CustomVertAxis.OtherSide = false;
                this.DrawChart[count].CustomVertAxis.StartPosition = axisStart;
                this.DrawChart[count].CustomVertAxis.EndPosition = axisEnd;
                // AdjustMaxMin rescales the axis to the data of its series.
                this.DrawChart[count].CustomVertAxis.AdjustMaxMin();

                axisStart = axisEnd + interval;
                axisEnd = axisStart + relativeSize;
                // The clamp keeps rounding from pushing the last slice past 100 %.
                if (axisEnd > 100)
                  axisEnd = 100;
              }
            }

            // All stack axes sit at the left edge, so the left margin is 10 px plus the widest
            // labels, ticks and title among them.
            for (int count = 0; count < this.DrawChart.Series.Count; count++)
            {
              if (this.DrawChart[count].Active)
              {
                int max = this.DrawChart[count].CustomVertAxis.MaxLabelsWidth() +
                            this.DrawChart[count].CustomVertAxis.Ticks.Length +
                            this.DrawChart[count].CustomVertAxis.Title.Width;

                if (max > posXLeft)
                  posXLeft = max;
              }
            }
            this.DrawChart.Panel.MarginLeft = 10 + posXLeft;
            break;
          }
        case AxesViewType.StackCompressed:
          {
            for (int count = 0; count < this.DrawChart.Series.Count; count++)
            {
              this.DrawChart[count].VertAxis = VerticalAxis.Custom;
              // StackCompressed uses the group axis, so sensors of one group share a slice.
              this.DrawChart[count].CustomVertAxis = this.DrawChart.Axes.Custom[this.SensorValues[count].AxisStackGroup];
              this.DrawChart[count].CustomVertAxis.Visible = false;
              this.DrawChart[count].CustomVertAxis.OtherSide = false;
              this.DrawChart[count].CustomVertAxis.RelativePosition = 0;
            }

            // Collects each distinct axis of the active series once, in the order first met, and
            // shows only those.
            List<Axis> axes = new List<Axis>();
            for (int count = 0; count < this.DrawChart.Series.Count; count++)
            {
              if (this.DrawChart[count].Active)
              {
                if (!axes.Contains(this.DrawChart[count].CustomVertAxis))
                {
                  axes.Add(this.DrawChart[count].CustomVertAxis);
                  this.DrawChart[count].CustomVertAxis.Visible = true;
                }
              }
            }

            const int interval = 1;
            // The same slice arithmetic as Stack, but per distinct axis: 2 shared axes give (100 -
            // 1) / 2 = 49.5 % each.
            relativeSize = (100 - ((axes.Count - 1) * interval)) / (double)axes.Count;
            axisStart = 0;
            axisEnd = relativeSize;

            for (int count = 0; count < axes.Count; count++)
            {
              axes[count].RelativePosition = 0;
              axes[count].OtherSide = false;
              axes[count].StartPosition = axisStart;
              axes[count].EndPosition = axisEnd;
              axes[count].AdjustMaxMin();

              axisStart = axisEnd + interval;
              axisEnd = axisStart + relativeSize;
              if (axisEnd > 100)
                axisEnd = 100;
            }

            // The widest shared axis sets the left margin, as in Stack.
            for (int count = 0; count < axes.Count; count++)
            {
              int max = axes[count].MaxLabelsWidth() +
                          axes[count].Ticks.Length +
                          axes[count].Title.Width;

              if (max > posXLeft)
                posXLeft = max;
            }
            this.DrawChart.Panel.MarginLeft = 10 + posXLeft;
            break;
          }

        case AxesViewType.Logview:
          {
            for (int count = 0; count < this.DrawChart.Series.Count; count++)
            {
              this.DrawChart[count].VertAxis = VerticalAxis.Custom;
              // Logview assigns each series its own full-height axis, visible only while the
              // series is active.
              this.DrawChart[count].CustomVertAxis = this.DrawChart.Axes.Custom[this.SensorValues[count].AxisLogviewSingle];
              this.DrawChart[count].CustomVertAxis.Visible = this.DrawChart[count].Active;
            }

            for (int count = 0; count < this.DrawChart.Series.Count; count++)
            {
              // Logview axes are positioned in pixels, not percent.
              Axis vertAxis = this.DrawChart.Series[count].GetVertAxis;
              vertAxis.PositionUnits = PositionUnits.Pixels;

              if (this.DrawChart[count].Active && vertAxis != null && vertAxis.Visible)
              {
                vertAxis.StartPosition = 0;
                vertAxis.EndPosition = 100;
                vertAxis.AdjustMaxMin();

                // Title.Height is used because logview titles are turned 90 degrees.
                int max = vertAxis.MaxLabelsWidth() +
                            vertAxis.Ticks.Length +
                            vertAxis.Title.Height;

                // Very narrow axes (13 px or less) are given 20 px.
                if (max <= 13)
                  max = 20;

                // Axes on each side are placed outward one after another. Two left axes 30 and 40
                // px wide get positions 0 and -45, and posYRight sums to 45 + 55 = 100, which
                // becomes the left margin.
                if (vertAxis.OtherSide)
                {
                  vertAxis.RelativePosition = posXLeft;
                  vertAxis.OtherSide = true;
                  posXLeft = posXLeft - max - 15;
                  posXRight = posXRight + max + 15;
                }
                else
                {
                  vertAxis.RelativePosition = posYLeft;
                  vertAxis.OtherSide = false;
                  posYLeft = posYLeft - max - 15;
                  posYRight = posYRight + max + 15;
                }
              }
            }

            // Set new Margin left and right
            this.DrawChart.Panel.MarginLeft = posYRight == 0 ? 15 : posYRight;
            // A side without axes keeps a 15 px margin.
            this.DrawChart.Panel.MarginRight = posXRight == 0 ? 15 : posXRight;
            break;
          }
        case AxesViewType.LogviewCompressed:
          {
            for (int count = 0; count < this.DrawChart.Series.Count; count++)
            {
              this.DrawChart[count].VertAxis = VerticalAxis.Custom;
              // LogviewCompressed assigns group axes, all hidden until a distinct axis of an
              // active series is found below.
              this.DrawChart[count].CustomVertAxis = this.DrawChart.Axes.Custom[this.SensorValues[count].AxisLogviewGroup];
              this.DrawChart[count].CustomVertAxis.Visible = false;
            }

            List<Axis> axes = new List<Axis>();
            for (int count = 0; count < this.DrawChart.Series.Count; count++)
            {
              if (this.DrawChart[count].Active)
              {
                if (!axes.Contains(this.DrawChart[count].CustomVertAxis))
                {
                  axes.Add(this.DrawChart[count].CustomVertAxis);
                  this.DrawChart[count].CustomVertAxis.Visible = true;
                }
              }
            }

            // Distinct axes are placed outward per side with the same pixel arithmetic as Logview.
            for (int count = 0; count < axes.Count; count++)
            {
              Axis vertAxis = axes[count];
              vertAxis.PositionUnits = PositionUnits.Pixels;

              if (vertAxis.Visible)
              {
                vertAxis.StartPosition = 0;
                vertAxis.EndPosition = 100;
                vertAxis.AdjustMaxMin();

                int max = vertAxis.MaxLabelsWidth() +
                            vertAxis.Ticks.Length +
                            vertAxis.Title.Height;

                if (max <= 13)
                  max = 20;

                if (vertAxis.OtherSide)
                {
                  vertAxis.RelativePosition = posXLeft;
                  vertAxis.OtherSide = true;
                  posXLeft = posXLeft - max - 15;
                  posXRight = posXRight + max + 15;
                }
                else
                {
                  vertAxis.RelativePosition = posYLeft;
                  vertAxis.OtherSide = false;
                  posYLeft = posYLeft - max - 15;
                  posYRight = posYRight + max + 15;
                }
              }
            }

            // Set new Margin left and right
            this.DrawChart.Panel.MarginLeft = posYRight == 0 ? 15 : posYRight;
            // A side without shared axes keeps a 15 px margin.
            this.DrawChart.Panel.MarginRight = posXRight == 0 ? 15 : posXRight;
            break;
          }
        default:
          // An undefined value throws before CurrentAxisViewType changes.
          throw new ArgumentOutOfRangeException("axesView");
      }

      // Stored after the layout, because DrawChart_Zoomed and later reloads reapply this style.
      this.CurrentAxisViewType = axesView;
      // The bottom axis is rescaled after the vertical axes change.
      this.DrawChart.Axes.Bottom.AdjustMaxMin();
    }

    /// <summary>
    /// AxisLeft button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ChartAxesStyleLeft(object sender, EventArgs e)
    {
      // SetAxisStyle overwrites the check states, so only the chosen style's button stays checked.
      this.SetAxisStyle(AxesViewType.LeftOnly);
    }

    /// <summary>
    /// AxisStack button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ChartAxesStyleStack(object sender, EventArgs e)
    {
      this.SetAxisStyle(AxesViewType.Stack);
    }

    /// <summary>
    /// AxisLogview button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ChartAxesStyleLv(object sender, EventArgs e)
    {
      this.SetAxisStyle(AxesViewType.Logview);
    }

    /// <summary>
    /// AxisStackComp button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ChartAxesStyleStackComp(object sender, EventArgs e)
    {
      this.SetAxisStyle(AxesViewType.StackCompressed);
    }

    /// <summary>
    /// AxisLogviewComp button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ChartAxesStyleLvComp(object sender, EventArgs e)
    {
      this.SetAxisStyle(AxesViewType.LogviewCompressed);
    }

    #endregion

    #region *************** Zoom / Pan / Time *********************

    /// <summary>
    /// Un-Zooms the Chart - Axis and Zoom
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ChartZoomUndo(object sender, EventArgs e)
    {
      // Undoes the zoom and returns all axes to automatic scaling.
      this.ChartUnzoom();
    }

    /// <summary>
    /// Opens the Formatting Dialog
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ChartTimeFormatDialog(object sender, EventArgs e)
    {
      // The dialog starts with the current label format; the new one is applied only when the
      // dialog closes with OK.
      TimeFormatDialog timeFormatDialog = new TimeFormatDialog(this.DrawChart.Axes.Bottom.Labels.DateTimeFormat);
      timeFormatDialog.ShowDialog();

      if (timeFormatDialog.DialogResult == DialogResult.OK)
      {
        this.DrawChart.Axes.Bottom.Labels.DateTimeFormat = timeFormatDialog.TimeFormat;
      }
    }

    /// <summary>
    /// Changes the View - Set X Axis Starts at 0
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ChartTimeFromZero(object sender, EventArgs e)
    {
      // Toggles on the first series' bottom axis. Switching off DateTime keeps the same day-based
      // X values but shows them as plain numbers, which ChartGetAxisLabels rewrites relative to
      // the axis minimum.
      if (this.DrawChart[0].GetHorizAxis.IsDateTime)
      {
        buttonItem4.Checked = true;
        foreach (Series serie in this.DrawChart.Series)
        {
          serie.XValues.DateTime = false;
        }
        // Ten decimals of a day resolve about 8.64 microseconds, fine enough for the millisecond
        // split in ChartGetAxisLabels.
        this.DrawChart.Axes.Bottom.Labels.ValueFormat = "0.0000000000";
        this.DrawChart.Axes.Bottom.Labels.RoundFirstLabel = false;
      }
      else
      {
        // Switching back restores the DateTime labels on every series.
        buttonItem4.Checked = false;
        foreach (Series serie in this.DrawChart.Series)
        {
          serie.XValues.DateTime = true;
        }
      }
    }

    /// <summary>
    /// Format time lables to better reading
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ChartGetAxisLabels(object sender, GetAxisLabelEventArgs e)
    {
      // Labels are rewritten only in "start at 0" mode.
      if (!buttonItem4.Checked)
        return;

      // Only bottom-axis labels are changed; vertical axes keep their numbers.
      if (sender == this.DrawChart.Chart.Axes.Bottom)
      {
        // The reference is the axis minimum, rounded like the ten-decimal label text, so the first
        // label gives 0.
        double refLabelValue = Math.Round(this.DrawChart.Axes.Bottom.MinXValue, 10);
        double labelValue;

        // Both "." and "," are turned into the current culture's decimal separator before parsing.
        // On failure a warning is logged and labelValue is 0.
        if (double.TryParse(e.LabelText.
                    Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).
                    Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator),
                    out labelValue) == false)
          Logger.Gui.LogWarning("Wrong Format : " + e.LabelText);

        // Splits the day difference into units. For 1 h 2 min 3.5 s (0.04309606 days): 0 days, 1
        // hour with 123.5 s left, 2 minutes with 3.5 s left, 3 seconds and 500 ms, giving the
        // label "1:2:3.500ms".
        double difValue = labelValue - refLabelValue;

        int iDay = (int)(difValue);
        difValue -= iDay;

        int iHour = (int)(difValue / oneHourIncr);
          difValue %= oneHourIncr;

        int iMinute = (int)(difValue / oneMinIncr);
        difValue %= oneMinIncr;

        int iSecond = (int)(difValue / oneSecIncr);
        difValue %= oneSecIncr;

        int iMillSec = (int)(difValue / oneMsIncr);

        // The largest non-zero unit chooses how many parts the label shows; a zero difference
        // becomes "0".
        if (iDay > 0)
        {
          e.LabelText = string.Format("{0} {1}:{2}:{3}.{4}ms",
              iDay, iHour, iMinute, iSecond, iMillSec);
        }
        else if (iHour > 0)
        {
          e.LabelText = string.Format("{0}:{1}:{2}.{3}ms",
              iHour, iMinute, iSecond, iMillSec);
        }
        else if (iMinute > 0)
        {
          e.LabelText = string.Format("{0}:{1}.{2}ms",
              iMinute, iSecond, iMillSec);
        }
        else if (iSecond > 0)
        {
          e.LabelText = string.Format("{0}.{1}ms",
              iSecond, iMillSec);
        }
        else if (iMillSec > 0)
        {
          e.LabelText = string.Format("{0}ms",
              iMillSec);
        }
        else
          e.LabelText = "0";
      }
    }

    #endregion

    #region ************** Menu - Measure **************

    /// <summary>
    /// Stores the Series for Measuring
    /// </summary>
    private Series MessSerie { get; set; }

    /// <summary>
    /// Stores the Cursor for Point 1
    /// </summary>
    private CursorTool Cursor1 { get; set; }

    /// <summary>
    /// Stores the Cursor for Point 2
    /// </summary>
    private CursorTool Cursor2 { get; set; }

    /// <summary>
    /// Stores the Slope-Line for Measurement
    /// </summary>
    private DrawLine SlopeLine { get; set; }

    /// <summary>
    /// Stores the Cursor for Point 1 calculated Value
    /// </summary>
    private Annotation CursorValue { get; set; }

    /// <summary>
    /// Stores the measure type combination selected
    /// </summary>
    private MeasureTypes MeasureType { get; set; }

    /// <summary>
    /// Get Sensor by TChart Series Name
    /// </summary>
    /// <param name="serie">serie found</param>
    /// <returns>null if not existing</returns>
    private Sensor GetSensorByName(Series serie)
    {
      // Matches by series reference, not by title; returns null if no sensor owns the series.
      return this.SensorValues.FirstOrDefault(sensor => sensor.Line == serie);
    }

    /// <summary>
    /// Calculates the best serie value - for display detailed values
    /// </summary>
    /// <param name="serie">Marked Series</param>
    /// <param name="xvalue">Cursor X position</param>
    /// <returns></returns>
    private double InterpolateLineSeries(Series serie, double xvalue)
    {
      int iFound;
      // Only the displayed index range is searched; when nothing is displayed, both indices are -1
      // and the result is 0.
      int iFirstSerieX = serie.FirstDisplayedIndex();
      int iLastSerieX = serie.LastDisplayedIndex();
      if (iFirstSerieX == -1 && iLastSerieX == -1)
      {
        return 0;
      }
      else
      {
        // Finds the first displayed point whose X is greater than the cursor; if none, iFound ends
        // one past the last displayed index.
        for (iFound = iFirstSerieX; iFound < iLastSerieX + 1; iFound++)
        {
          if (serie.XValues.Value[iFound] > xvalue)
          {
            break;
          }
        }
        // Clamps iFound so that iFound - 1 and iFound are both valid point indices.
        if (iFound < 1)
        {
          iFound = 1;
        }
        else if (iFound >= serie.Count)
        {
          iFound = serie.Count - 1;
        }

        // Linear interpolation: between (10, 2) and (20, 6) at x = 12.5, the result is 4 × 2.5 /
        // 10 + 2 = 3.
        double xdelta = (serie.XValues.Value[iFound] - serie.XValues.Value[iFound - 1]);
        double ydelta = (serie.YValues.Value[iFound] - serie.YValues.Value[iFound - 1]);
        // Points with (almost) equal X return 0 instead of dividing by a near-zero distance.
        if (Math.Abs(xdelta) > 0.00000000001)
        {
          return ydelta * (xvalue - serie.XValues.Value[iFound - 1]) / xdelta +
                                    serie.YValues.Value[iFound - 1];
        }
        return 0;
      }
    }

    /// <summary>
    /// Calculates the Value average between the defined cursor positions
    /// </summary>
    /// <param name="serie"></param>
    /// <param name="xval1"></param>
    /// <param name="xval2"></param>
    /// <returns></returns>
    private double CalcAverage(Series serie, double xval1, double xval2)
    {
      // int.MinValue marks "not found yet" for both ends.
      int iStartPoint = int.MinValue;
      int iEndPoint = int.MinValue;

      int iFirstSerieX = serie.FirstDisplayedIndex();
      int iLastSerieX = serie.LastDisplayedIndex();
      if (iFirstSerieX == -1 && iLastSerieX == -1)
      {
        return 0;
      }
      else
      {

        // Search in X direction
        for (int iCount = iFirstSerieX; iCount < iLastSerieX + 1; iCount++)
        {
          // Each end is the first displayed point at or right of its cursor. If xval2 lies left of
          // xval1, the end index comes before the start, the sum loop runs no times, and the
          // result is 0 / 0 (NaN).
          if (serie.XValues.Value[iCount] >= xval1 &&
            iStartPoint == int.MinValue)
          {
            iStartPoint = iCount;
          }
          if (serie.XValues.Value[iCount] >= xval2 &&
            iEndPoint == int.MinValue)
          {
            iEndPoint = iCount;
          }
          if (iStartPoint != int.MinValue && iEndPoint != int.MinValue)
          {
            break;
          }
        }
        // Returns 0 if either cursor lies right of the last displayed point.
        if (iStartPoint == int.MinValue || iEndPoint == int.MinValue)
        {
          return 0;
        }
        else
        {
          int iValueCount = 0;
          double valueSum = 0;
          // Plain mean over the inclusive index range: Y values 2, 4 and 6 give 4.
          for (int iCount = iStartPoint; iCount < iEndPoint + 1; iCount++)
          {
            iValueCount++;
            valueSum += serie.YValues[iCount];
          }
          return valueSum / iValueCount;
        }
      }
    }

    /// <summary>
    /// Draws and calculate the measurement results
    /// </summary>
    private void CursorChange(object sender, CursorChangeEventArgs e)
    {
      // The measure text box lives on the main form, which is taken as the first open form of the
      // application.
      TextBoxX MeasureText = ((MainForm)Application.OpenForms[0]).MeasureText;
      if (this.DrawChart.Series.Count == 0)
      {
        MeasureText.Text = "No Lines in Chart !";
        return;
      }

      DateTime dt1;

      // Cursor X values are OLE automation dates and are turned into DateTime values for display.
      dt1 = DateTime.FromOADate(this.Cursor1.XValue);
      DateTime dt2 = DateTime.FromOADate(this.Cursor2.XValue);

      // Time from Cursor1 to Cursor2; negative when Cursor2 lies to the left.
      TimeSpan ts = dt2 - dt1;

      //Set Measure values at Cursor
      if (this.MeasureValuesAtCursor.Checked == true && this.MeasureType == MeasureTypes.Single)
      {
        // Places the value label at the pixel position of the changed cursor point, raised by its
        // own height so it sits above that point.
        this.CursorValue.Text = string.Format("{0:dd HH:mm:ss.fff} {1:0.000}", dt1, e.YValue);
        this.CursorValue.Shape.Left = this.DrawChart.Chart.Axes.Bottom.CalcXPosValue(e.XValue);
        this.CursorValue.Shape.Top = MessSerie.GetVertAxis.CalcYPosValue(e.YValue) - this.CursorValue.Height;
      }

      //Set Slopeline
      if (this.SlopeLine != null && this.MeasureShowSlopeLine.Checked && MeasureType == MeasureTypes.Slope)
      {
        // The slope line follows both cursor positions on every change.
        this.SlopeLine.Lines[0].StartPos = new Steema.TeeChart.Drawing.PointDouble(this.Cursor1.XValue, this.Cursor1.YValue);
        this.SlopeLine.Lines[0].EndPos = new Steema.TeeChart.Drawing.PointDouble(this.Cursor2.XValue, this.Cursor2.YValue);
      }

      switch (MeasureType)
      {
        case MeasureTypes.None:
          break;

        case MeasureTypes.Single:
          {
            // Single shows the time of Cursor1 and the Y value of the changed point, with the unit
            // of the sensor behind MessSerie.
            Sensor sensor = this.GetSensorByName(MessSerie);

            MeasureXValue.Text = string.Format("{0:dd HH:mm:ss.fff}", dt1);
            MeasureYValue.Text = string.Format("{0:0.000} {1}", e.YValue, sensor.ValueUnit);

            MeasureText.Text =
              "Time\r\n" + string.Format("{0:dd HH:mm:ss.fff}", dt1) + "\r\n\r\n" +
              "Value (" + this.MessSerie.Title + ")\r\n" +
              string.Format("{0:0.000} ", e.YValue) + sensor.ValueUnit;
            break;
          }

        // All lists every visible series, interpolated at the cursor X by InterpolateLineSeries.
        case MeasureTypes.All:
          {
            MeasureXValue.Text = string.Format("{0:dd HH:mm:ss.fff}", dt1);

            String seriesValues = "Time\r\n" + string.Format("{0:dd HH:mm:ss.fff}\r\n\r\n", dt1);
            foreach (Series serie in this.DrawChart.Series)
            {
              if (serie.Visible)
              {
                Sensor sensor = this.GetSensorByName(serie);
                seriesValues += serie.Title + " (" + sensor.ValueUnit + ") : " + string.Format("{0:0.000} \r\n", this.InterpolateLineSeries(serie, e.XValue));
              }
            }

            MeasureText.Text = seriesValues;
            break;
          }

        case MeasureTypes.Difference:
          {
            if (this.Cursor1 != null && this.Cursor2 != null)
            {
              // Only the hour, minute, second and millisecond parts are shown, so days are
              // dropped. The value difference is Cursor2 minus Cursor1.
              String tsShow = string.Format("{0}h {1}m {2}s {3}ms", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);
              MeasureXValue.Text = tsShow;
              MeasureYValue.Text = string.Format("{0:0.000}", this.Cursor2.YValue - this.Cursor1.YValue);
              MeasureText.Text = "Time Difference\r\n" + tsShow + "\r\n\r\n" +
                "Value Difference (" + this.MessSerie.Title + ")\r\n" +
                string.Format("{0:0.000} ", this.Cursor2.YValue - this.Cursor1.YValue);
            }
            break;
          }

        // Slope is in value units per second: going from 10 to 25 over 3 s shows 5.000. Equal Y or
        // X values show nothing, so a flat slope is never displayed.
        case MeasureTypes.Slope:
          {
            //No read if (-) zero time or yValue too!
            if (this.Cursor1 != null &&
                this.Cursor2 != null &&
                Math.Abs(this.Cursor2.YValue - this.Cursor1.YValue) > 0.0000000001 &&
                Math.Abs(this.Cursor2.XValue - this.Cursor1.XValue) > 0.0000000001)
            {
              String tsShow = string.Format("{0}h {1}m {2}s {3}ms", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);
              MeasureXValue.Text = tsShow;
              MeasureYValue.Text = string.Format("{0:0.000}", (this.Cursor2.YValue - this.Cursor1.YValue) / ts.TotalSeconds);
              MeasureText.Text = "Time Difference\r\n" + tsShow + "\r\n\r\n" +
                "Slope (" + this.MessSerie.Title + ")\r\n" +
                string.Format("{0:0.000}", (this.Cursor2.YValue - this.Cursor1.YValue) / ts.TotalSeconds);
            }
            break;
          }

        case MeasureTypes.Avarage:
          {
            // The average of MessSerie between both cursor X values, shown with the sensor unit.
            if (Cursor1 != null && Cursor2 != null)
            {
              Sensor sensor = this.GetSensorByName(MessSerie);
              double fAvg = this.CalcAverage(MessSerie, Cursor1.XValue, Cursor2.XValue);
              String tsShow = string.Format("{0}h {1}m {2}s {3}ms", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);
              MeasureXValue.Text = tsShow;
              MeasureYValue.Text = string.Format("{0:0.000} {1}", fAvg, sensor.ValueUnit);
              MeasureText.Text = "Time Difference\r\n" + tsShow + "\r\n\r\n" +
                "Value Average ø (" + this.MessSerie.Title + ")\r\n" +
                string.Format("{0:0.000} {1}", fAvg, sensor.ValueUnit);
            }
            break;
          }
        default:
          {
            // Any undefined MeasureType throws.
            throw new ArgumentOutOfRangeException();
          }
      }
    }

    /// <summary>
    /// Finds measure tools already on the chart by exact type and integer Tag (10000 to 10003) and
    /// creates any that are missing. The same tags let MessRemove find them again. Every tool of
    /// these three types on the chart must carry an int Tag, because the unboxing cast throws
    /// otherwise.
    /// </summary>
    private void MessenInit()
    {
      //Get / Test Tools from Special Tag
      foreach (Tool tool in this.DrawChart.Tools)
      {
        if (tool.GetType() == typeof(CursorTool))
        {
          if (((int)tool.Tag) == 10000)
          {
            this.Cursor1 = (CursorTool)tool;
          }
          if (((int)tool.Tag) == 10001)
          {
            this.Cursor2 = (CursorTool)tool;
          }
        }
        if (tool.GetType() == typeof(DrawLine))
        {
          if (((int)tool.Tag) == 10002)
          {
            this.SlopeLine = (DrawLine)tool;
          }
        }
        if (tool.GetType() == typeof(Annotation))
        {
          if (((int)tool.Tag) == 10003)
          {
            this.CursorValue = (Annotation)tool;
          }
        }
      }

      //If nothing found - we have to create one
      if (this.Cursor1 == null)
      {
        // Init or Reset Measure
        this.Cursor1 = new CursorTool();

        // Tagged so a later MessenInit or MessRemove recognises this tool.
        this.Cursor1.Tag = 10000;
        this.Cursor1.Chart = this.DrawChart.Chart;
        // Created inactive; MessSwitchOn decides which cursors become active.
        this.Cursor1.Active = false;
        this.Cursor1.Pen.Visible = true;
        this.Cursor1.Pen.Color = Color.Magenta;
        this.Cursor1.Pen.Style = DashStyle.Dash;
        this.Cursor1.Pen.Width = 1;
        this.Cursor1.SnapStyle = SnapStyle.All;
        // MessSerie may still be null here; MeasureItemSelectIndexChanged assigns the series
        // later.
        this.Cursor1.Series = this.MessSerie;
        this.Cursor1.OriginalCursor = null;

        //Event anmelden
        this.Cursor1.Change += this.CursorChange;
        // Change events of both cursors go to CursorChange, which recomputes the results.
        this.DrawChart.Tools.Add(Cursor1);
      }

      if (this.Cursor2 == null)
      {
        // Init or Reset Measure
        this.Cursor2 = new CursorTool();

        this.Cursor2.Tag = 10001;
        this.Cursor2.Chart = this.DrawChart.Chart;
        this.Cursor2.Active = false;
        this.Cursor2.Pen.Visible = true;
        this.Cursor2.Pen.Color = Color.LimeGreen;
        this.Cursor2.Pen.Style = DashStyle.Dash;
        this.Cursor2.Pen.Width = 1;
        this.Cursor2.SnapStyle = SnapStyle.All;
        this.Cursor2.Series = this.MessSerie;

        //Event anmelden
        this.Cursor2.Change += this.CursorChange;
        this.DrawChart.Tools.Add(Cursor2);
      }

      if (this.SlopeLine == null)
      {
        // Only Lines[0] is used. Drawing and selecting by mouse are disabled, so only code moves
        // the line.
        this.SlopeLine = new DrawLine();
        this.SlopeLine.Tag = 10002;
        this.SlopeLine.Chart = this.DrawChart.Chart;
        this.SlopeLine.Active = false;
        this.SlopeLine.Pen.Visible = true;
        this.SlopeLine.Series = this.MessSerie;
        this.SlopeLine.EnableDraw = false;
        this.SlopeLine.EnableSelect = false;
        this.SlopeLine.SelectNewLines = false;
        // Placeholder end points; CursorChange and MessEnableSettings replace them with the cursor
        // positions.
        this.SlopeLine.Lines.Add(new DrawLineItem
        {
          StartPos = new Steema.TeeChart.Drawing.PointDouble(0, 0),
          EndPos = new Steema.TeeChart.Drawing.PointDouble(10, 10)
        });

        this.DrawChart.Tools.Add(SlopeLine);
      }

      if (this.CursorValue == null)
      {
        // The value label uses custom pixel positions with a transparent, hidden shape;
        // CursorChange fills its text and position.
        this.CursorValue = new Annotation();
        this.CursorValue.Active = false;
        this.CursorValue.Tag = 10003;
        this.CursorValue.Chart = this.DrawChart.Chart;
        this.CursorValue.Text = string.Empty;

        this.CursorValue.Callout.Brush.Color = Color.Black;
        this.CursorValue.Callout.Arrow.Visible = false;
        this.CursorValue.Shape.CustomPosition = true;
        this.CursorValue.Shape.Visible = false;
        this.CursorValue.Shape.Left = 0;
        this.CursorValue.Shape.Shadow.Visible = false;
        this.CursorValue.Shape.Top = 0;
        this.CursorValue.Shape.Transparent = true;

        this.DrawChart.Tools.Add(CursorValue);
      }
    }

    /// <summary>
    /// Reset measure text window / sets the controle values for measure window
    /// </summary>
    private void MessViewSettings()
    {
      // Clears the value boxes, then sets the option buttons for the chosen type. Every type other
      // than None reads the cursor tools, so MessenInit must have run first.
      this.MeasureXValue.Text = string.Empty;
      this.MeasureYValue.Text = string.Empty;

      switch (MeasureType)
      {
        // None unchecks and disables every option so no tool setting can change.
        case MeasureTypes.None:
          this.MeasureSnapOnCurve.Checked = false;
          this.MeasureFollowMouse.Checked = false;
          this.MeasureValuesAtCursor.Checked = false;
          this.MeasureShowSlopeLine.Checked = false;

          this.MeasureSnapOnCurve.Enabled = false;
          this.MeasureFollowMouse.Enabled = false;
          this.MeasureValuesAtCursor.Enabled = false;
          this.MeasureShowSlopeLine.Enabled = false;

          this.MeasureCenterCrosshair.Enabled = false;

          this.MeasureXLabel.Text = "  X";
          this.MeasureYLabel.Text = "  Y";

          this.MeasureXValue.Enabled = false;
          this.MeasureYValue.Enabled = false;

          break;

        case MeasureTypes.Single:
          // Single takes snap, follow-mouse and value-label states from the existing tools, so
          // earlier choices survive a type change.
          this.MeasureSnapOnCurve.Checked = this.Cursor1.Snap;
          this.MeasureFollowMouse.Checked = this.Cursor1.FollowMouse;
          this.MeasureValuesAtCursor.Checked = this.CursorValue.Active;
          this.MeasureShowSlopeLine.Checked = false;

          this.MeasureSnapOnCurve.Enabled = true;
          this.MeasureFollowMouse.Enabled = true;
          this.MeasureValuesAtCursor.Enabled = true;
          this.MeasureShowSlopeLine.Enabled = false;

          this.MeasureCenterCrosshair.Enabled = true;

          this.MeasureXLabel.Text = "  X";
          this.MeasureYLabel.Text = "  Y";

          this.MeasureXValue.Enabled = true;
          this.MeasureYValue.Enabled = true;

          break;

        case MeasureTypes.All:
          // All shows only X, since each curve's value goes to the measure text box.
          this.MeasureSnapOnCurve.Checked = this.Cursor1.Snap;
          this.MeasureFollowMouse.Checked = this.Cursor1.FollowMouse;
          this.MeasureValuesAtCursor.Checked = false;
          this.MeasureShowSlopeLine.Checked = false;

          this.MeasureSnapOnCurve.Enabled = true;
          this.MeasureFollowMouse.Enabled = true;
          this.MeasureValuesAtCursor.Enabled = false;
          this.MeasureShowSlopeLine.Enabled = false;

          this.MeasureCenterCrosshair.Enabled = true;

          this.MeasureXLabel.Text = "  X";
          this.MeasureYLabel.Text = "  -";

          this.MeasureXValue.Enabled = true;
          this.MeasureYValue.Enabled = false;

          break;

        case MeasureTypes.Difference:
          // Two-cursor types turn off follow mouse and show differences in the labels.
          this.MeasureSnapOnCurve.Checked = this.Cursor1.Snap;
          this.MeasureFollowMouse.Checked = false;
          this.MeasureValuesAtCursor.Checked = false;
          this.MeasureShowSlopeLine.Checked = false;

          this.MeasureSnapOnCurve.Enabled = true;
          this.MeasureFollowMouse.Enabled = false;
          this.MeasureValuesAtCursor.Enabled = false;
          this.MeasureShowSlopeLine.Enabled = false;

          this.MeasureCenterCrosshair.Enabled = true;

          this.MeasureXLabel.Text = "  dX";
          this.MeasureYLabel.Text = "  dY";

          this.MeasureXValue.Enabled = true;
          this.MeasureYValue.Enabled = true;

          break;

        case MeasureTypes.Slope:
          this.MeasureSnapOnCurve.Checked = this.Cursor1.Snap;
          this.MeasureFollowMouse.Checked = false;
          this.MeasureValuesAtCursor.Checked = false;
          this.MeasureShowSlopeLine.Checked = this.SlopeLine.Active;

          this.MeasureSnapOnCurve.Enabled = true;
          this.MeasureFollowMouse.Enabled = false;
          this.MeasureValuesAtCursor.Enabled = false;
          this.MeasureShowSlopeLine.Enabled = true;

          this.MeasureCenterCrosshair.Enabled = true;

          this.MeasureXLabel.Text = "  dX";
          // Slope shows its formula as the Y label.
          this.MeasureYLabel.Text = "  m = (Y2-Y1) / (X2-X1)";

          this.MeasureXValue.Enabled = true;
          this.MeasureYValue.Enabled = true;

          break;

        case MeasureTypes.Avarage:
          this.MeasureSnapOnCurve.Checked = this.Cursor1.Snap;
          this.MeasureFollowMouse.Checked = false;
          this.MeasureValuesAtCursor.Checked = false;
          this.MeasureShowSlopeLine.Checked = false;

          this.MeasureSnapOnCurve.Enabled = true;
          this.MeasureFollowMouse.Enabled = false;
          this.MeasureValuesAtCursor.Enabled = false;
          this.MeasureShowSlopeLine.Enabled = false;

          this.MeasureCenterCrosshair.Enabled = true;

          this.MeasureXLabel.Text = "  dX";
          this.MeasureYLabel.Text = "  ø";

          this.MeasureXValue.Enabled = true;
          this.MeasureYValue.Enabled = true;

          break;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Sets the Cursor View enable settings
    /// </summary>
    private void MessEnableSettings()
    {
      // Pushes the option buttons into the tools; both cursors always share the snap and
      // follow-mouse settings.
      if (this.Cursor1 != null)
      {
        this.Cursor1.Snap = this.MeasureSnapOnCurve.Checked;
        this.Cursor1.FollowMouse = this.MeasureFollowMouse.Checked;
      }

      if (this.Cursor2 != null)
      {
        this.Cursor2.Snap = this.MeasureSnapOnCurve.Checked;
        this.Cursor2.FollowMouse = this.MeasureFollowMouse.Checked;
      }

      if (this.CursorValue != null)
      {
        this.CursorValue.Active = this.MeasureValuesAtCursor.Checked;
      }

      if (this.SlopeLine != null)
      {
        this.SlopeLine.Active = this.MeasureShowSlopeLine.Checked;
      }

      // Moves the slope line onto the current cursor positions as soon as it is shown.
      if (this.SlopeLine != null && Cursor1 != null && Cursor2 != null && this.MeasureShowSlopeLine.Checked)
      {
        this.SlopeLine.Lines[0].StartPos = new Steema.TeeChart.Drawing.PointDouble(this.Cursor1.XValue, this.Cursor1.YValue);
        this.SlopeLine.Lines[0].EndPos = new Steema.TeeChart.Drawing.PointDouble(this.Cursor2.XValue, this.Cursor2.YValue);
      }
    }

    /// <summary>
    /// Set the cursor position if out of area
    /// </summary>
    private void MessCheckPosition()
    {
      // Writing YValue up and back leaves it as it was, up to floating rounding, while running the
      // property setter twice.
      if (this.Cursor1 != null && this.Cursor1.Active)
      {
        this.Cursor1.YValue = Cursor1.YValue + 0.000001;
        this.Cursor1.YValue = Cursor1.YValue - 0.000001;

        // A cursor outside the axis range is moved to the middle: on an axis from 0 to 100 it goes
        // to 50.
        if (this.Cursor1.XValue < MessSerie.GetHorizAxis.Minimum || this.Cursor1.XValue > this.MessSerie.GetHorizAxis.Maximum)
        {
          this.Cursor1.XValue = (this.MessSerie.GetHorizAxis.Minimum + this.MessSerie.GetHorizAxis.Maximum) / 2;
        }

        if (this.Cursor1.YValue < MessSerie.GetVertAxis.Minimum || this.Cursor1.YValue > MessSerie.GetVertAxis.Maximum)
        {
          this.Cursor1.YValue = (this.MessSerie.GetVertAxis.Minimum + this.MessSerie.GetVertAxis.Maximum) / 2;
        }
      }

      if (this.Cursor2 != null && this.Cursor2.Active)
      {
        this.Cursor2.YValue = Cursor2.YValue + 0.000001;
        this.Cursor2.YValue = Cursor2.YValue - 0.000001;

        if (this.Cursor2.XValue < MessSerie.GetHorizAxis.Minimum || this.Cursor2.XValue > MessSerie.GetHorizAxis.Maximum)
        {
          this.Cursor2.XValue = (this.MessSerie.GetHorizAxis.Minimum + this.MessSerie.GetHorizAxis.Maximum) / 2;
        }

        if (this.Cursor2.YValue < MessSerie.GetVertAxis.Minimum || this.Cursor2.YValue > MessSerie.GetVertAxis.Maximum)
        {
          this.Cursor2.YValue = (this.MessSerie.GetVertAxis.Minimum + this.MessSerie.GetVertAxis.Maximum) / 2;
        }
      }

      //Ensure different positions
      if (this.Cursor1 != null && this.Cursor2 != null && this.Cursor1.Active && this.Cursor2.Active)
      {
        // Cursors at the same X are spread to the quarter points: on 0 to 100 they go to 25 and
        // 75.
        if (Math.Abs(this.Cursor1.XValue - this.Cursor2.XValue) < 0.000000001)
        {
          double xQuarter = (this.MessSerie.GetHorizAxis.Maximum - this.MessSerie.GetHorizAxis.Minimum) / 4;
          this.Cursor1.XValue = this.MessSerie.GetHorizAxis.Minimum + xQuarter;
          this.Cursor2.XValue = this.MessSerie.GetHorizAxis.Minimum + xQuarter * 3;
        }

        if (Math.Abs(this.Cursor1.YValue - this.Cursor2.YValue) < 0.000000001)
        {
          double yQuarter = (this.MessSerie.GetVertAxis.Maximum - this.MessSerie.GetVertAxis.Minimum) / 4;

          // For Difference, Cursor1 goes to the upper quarter and Cursor2 to the lower one; other
          // types get the reverse order.
          if (this.MeasureType == MeasureTypes.Difference)
          {
            this.Cursor1.YValue = this.MessSerie.GetVertAxis.Minimum + yQuarter * 3;
            this.Cursor2.YValue = this.MessSerie.GetVertAxis.Minimum + yQuarter;
          }
          else
          {
            this.Cursor1.YValue = this.MessSerie.GetVertAxis.Minimum + yQuarter;
            this.Cursor2.YValue = this.MessSerie.GetVertAxis.Minimum + yQuarter * 3;
          }          
        }
      }

      //force chart to update
      this.DrawChart.Update();
    }

    /// <summary>
    /// Prepare the view for measure type
    /// </summary>
    private void MessSwitchOn()
    {
      //Enabled
      this.Cursor1.Active = false;
      // Both cursors are deactivated first so each type starts clean; Cursor1 is always active and
      // Cursor2 only for two-cursor types.
      this.Cursor2.Active = false;
      this.Cursor1.Active = true;
      this.Cursor1.Pen.Visible = true;

      // Scope sizes are 0 except in Slope, which uses 20 px markers.
      this.Cursor1.VertSize = 0;
      this.Cursor1.HorizSize = 0;
      this.Cursor2.VertSize = 0;
      this.Cursor2.HorizSize = 0;

      switch (MeasureType)
      {
        case MeasureTypes.None:
          break;

        case MeasureTypes.Single:
          // Single uses a crosshair on Cursor1 only and hides Cursor2 and the slope line.
          this.Cursor1.Style = CursorToolStyles.Both;
          this.Cursor2.Pen.Visible = false;
          this.SlopeLine.Pen.Visible = false;
          break;

        case MeasureTypes.All:
          // All uses a vertical line and opens the measure tab on the main form, because the
          // per-curve results are written there.
          this.Cursor1.Style = CursorToolStyles.Vertical;
          this.Cursor2.Pen.Visible = false;
          this.SlopeLine.Pen.Visible = false;
          BarUtilities.SetDockContainerVisible(((MainForm)Application.OpenForms[0]).MeasureBarTab, true);
          GuiHelper.SetDockContainerFocus(((MainForm)Application.OpenForms[0]).MeasureBarTab);
          break;

        case MeasureTypes.Difference:
          // Difference uses two crosshairs.
          this.Cursor1.Style = CursorToolStyles.Both;
          this.Cursor2.Style = CursorToolStyles.Both;
          this.Cursor2.Active = true;
          this.Cursor2.Pen.Visible = true;
          this.SlopeLine.Pen.Visible = false;
          break;

        case MeasureTypes.Slope:
          // Slope uses scope markers only, with the slope line between them.
          this.Cursor1.Style = CursorToolStyles.ScopeOnly;
          Cursor1.VertSize = 20;
          Cursor1.HorizSize = 20;

          this.Cursor2.Style = CursorToolStyles.ScopeOnly;
          Cursor2.VertSize = 20;
          Cursor2.HorizSize = 20;

          this.Cursor2.Active = true;
          this.Cursor2.Pen.Visible = true;
          this.SlopeLine.Pen.Visible = true;
          break;

        case MeasureTypes.Avarage:
          // Avarage uses two vertical lines to mark the averaging interval.
          this.Cursor1.Style = CursorToolStyles.Vertical;
          this.Cursor2.Style = CursorToolStyles.Vertical;
          this.Cursor2.Active = true;
          this.Cursor2.Pen.Visible = true;
          this.SlopeLine.Pen.Visible = false;
          break;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Switch all off
    /// </summary>
    public void MessSwitchOff()
    {
      // Resets to no measurement. It runs in the constructor before the tools exist, so each tool
      // is guarded by a null check.
      this.MessSerie = null;
      this.MeasureType = MeasureTypes.None;
      this.MeasureSingleCurve.Checked = false;
      this.MeasureAllCurves.Checked = false;
      this.MeasureDifferences.Checked = false;
      this.MeasureSlope.Checked = false;
      this.MeasureAvarage.Checked = false;
      // With MeasureType None, MessViewSettings reads no tools.
      this.MessViewSettings();

      //Disable
      if (this.Cursor1 != null)
      {
        this.Cursor1.Active = false;
        this.Cursor1.Snap = false;
        this.Cursor1.FollowMouse = false;
      }
      if (this.Cursor2 != null)
      {
        this.Cursor2.Active = false;
        this.Cursor2.Snap = false;
        this.Cursor2.FollowMouse = false;
      }
      if (this.SlopeLine != null)
      {
        this.SlopeLine.Active = false;
      }
      if (this.CursorValue != null)
      {
        this.CursorValue.Active = false;
      }

      //Serie list
      this.MeasureItemSelect.Text = string.Empty;
      // Clearing the curve list makes MessenCheckSeries rebuild it the next time measuring starts.
      this.MeasureItemSelect.Items.Clear();
    }

    /// <summary>
    /// Switch on/off the user wanted value (radio buttons)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void MeasureOnOff(object sender, EventArgs e)
    {
      // Starts from None, so a button with an unknown Tag leaves measuring off.
      this.MeasureType = MeasureTypes.None;

      // Switch others off
      string tag = (string)((BaseItem)sender).Tag;
      // Tag strings "1" to "5" are set on the measure buttons in InitializeComponent; the other
      // type buttons are unchecked so they act as one group.
      switch (tag)
      {
        case "1":
          this.MeasureType = MeasureTypes.Single;

          this.MeasureAllCurves.Checked = false;
          this.MeasureDifferences.Checked = false;
          this.MeasureSlope.Checked = false;
          this.MeasureAvarage.Checked = false;
          break;

        case "2":
          this.MeasureType = MeasureTypes.All;

          this.MeasureSingleCurve.Checked = false;
          this.MeasureDifferences.Checked = false;
          this.MeasureSlope.Checked = false;
          this.MeasureAvarage.Checked = false;
          break;

        case "3":
          this.MeasureType = MeasureTypes.Difference;

          this.MeasureSingleCurve.Checked = false;
          this.MeasureAllCurves.Checked = false;
          this.MeasureSlope.Checked = false;
          this.MeasureAvarage.Checked = false;
          break;

        case "4":
          this.MeasureType = MeasureTypes.Slope;

          this.MeasureSingleCurve.Checked = false;
          this.MeasureAllCurves.Checked = false;
          this.MeasureDifferences.Checked = false;
          this.MeasureAvarage.Checked = false;
          break;

        case "5":
          this.MeasureType = MeasureTypes.Avarage;

          this.MeasureSingleCurve.Checked = false;
          this.MeasureAllCurves.Checked = false;
          this.MeasureDifferences.Checked = false;
          this.MeasureSlope.Checked = false;
          break;
      }

      //## Process for On
      if (((ButtonItem)sender).Checked)
      {
        // Tools must exist before the curve check and the settings calls that read them.
        this.MessenInit();

        // Order matters: the settings read the tool states into the buttons, the switch-on
        // activates the cursors, the enable step pushes the buttons back into the tools, and the
        // position check moves the cursors into view.
        if (this.MessenCheckSeries())
        {
          this.MessViewSettings();
          this.MessSwitchOn();
          this.MessEnableSettings();
          this.MessCheckPosition();
        }
        else
        {
          // Without an active series, measuring is switched off again and the user is told.
          this.MessSwitchOff();
          MessageBox.Show("No active Series in View !");
        }
      }
      else
      {
        this.MessSwitchOff();
      }
    }

    /// <summary>
    /// Executes changes when user want this
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void MeasureChangeSettings(object sender, EventArgs e)
    {
      // Applies the option buttons to the tools right after they are clicked.
      this.MessEnableSettings();
    }

    private void MeasureCenterCrosshairClick(object sender, EventArgs e)
    {
      // Nothing to place without a measured series.
      if (MessSerie == null)
        return;

      // Two-point types put the cursors on the quarter points, as in MessCheckPosition; the other
      // types put both cursors in the centre.
      if (this.MeasureType == MeasureTypes.Difference || this.MeasureType == MeasureTypes.Slope)
      {
        double xQuarter = (this.MessSerie.GetHorizAxis.Maximum - this.MessSerie.GetHorizAxis.Minimum) / 4;
        this.Cursor1.XValue = this.MessSerie.GetHorizAxis.Minimum + xQuarter;
        this.Cursor2.XValue = this.MessSerie.GetHorizAxis.Minimum + xQuarter * 3;

        double yQuarter = (this.MessSerie.GetVertAxis.Maximum - this.MessSerie.GetVertAxis.Minimum) / 4;
        if (this.MeasureType == MeasureTypes.Difference)
        {
          this.Cursor1.YValue = this.MessSerie.GetVertAxis.Minimum + yQuarter * 3;
          this.Cursor2.YValue = this.MessSerie.GetVertAxis.Minimum + yQuarter;
        }
        else
        {
          this.Cursor1.YValue = this.MessSerie.GetVertAxis.Minimum + yQuarter;
          this.Cursor2.YValue = this.MessSerie.GetVertAxis.Minimum + yQuarter * 3;
        }
      }
      else
      {
        this.Cursor1.XValue = (this.MessSerie.GetHorizAxis.Minimum + this.MessSerie.GetHorizAxis.Maximum) / 2;
        this.Cursor1.YValue = (this.MessSerie.GetVertAxis.Minimum + this.MessSerie.GetVertAxis.Maximum) / 2;
        this.Cursor2.XValue = (this.MessSerie.GetHorizAxis.Minimum + this.MessSerie.GetHorizAxis.Maximum) / 2;
        this.Cursor2.YValue = (this.MessSerie.GetVertAxis.Minimum + this.MessSerie.GetVertAxis.Maximum) / 2;
      }
    }

    /// <summary>
    /// Checkes and populate the series list
    /// </summary>
    /// <returns></returns>
    private bool MessenCheckSeries()
    {
      // Returns true when a curve is already selected, or when the list could be filled with at
      // least one active series.
      bool ok = false;
      string bestSerie = null;

      //Checks for useable series and prefer the visible
      if (string.IsNullOrEmpty((string)MeasureItemSelect.SelectedItem))
      {
        // Lists the titles of the active series and selects the first one.
        this.MeasureItemSelect.Items.Clear();

        if (this.DrawChart.Series.Count > 0)
        {
          for (int count = 0; count < this.DrawChart.Series.Count; count++)
          {
            if (this.DrawChart.Series[count].Active)
            {
              this.MeasureItemSelect.Items.Add(this.DrawChart.Series[count].Title);
              if (bestSerie == null)
                bestSerie = this.DrawChart.Series[count].Title;
            }
          }

          this.MeasureItemSelect.SelectedItem = bestSerie;
          // Without an active series the list stays empty and nothing can be measured.
          ok = bestSerie != null;
        }
      }
      else
      {
        // An existing selection is kept without rebuilding the list.
        ok = true;
      }

      return ok;
    }

    /// <summary>
    /// Change Value Cursor (serie)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void MeasureItemSelectIndexChanged(object sender, EventArgs e)
    {
      // Matches by title, so with duplicate titles the first series wins.
      foreach (Series serie in this.DrawChart.Series)
      {
        if ((string)this.MeasureItemSelect.SelectedItem == serie.Title)
        {
          // The chosen series is given to every tool that already exists; MessenInit then creates
          // the missing ones with the same series.
          this.MessSerie = serie;
          if (this.Cursor1 != null)
          {
            this.Cursor1.Series = this.MessSerie;
          }
          if (this.Cursor2 != null)
          {
            this.Cursor2.Series = this.MessSerie;
          }
          if (this.SlopeLine != null)
          {
            this.SlopeLine.Series = this.MessSerie;
          }

          this.MessenInit();
          // Choosing a curve while no type is selected starts Single measuring.
          if (!this.MeasureSingleCurve.Checked &&
              !this.MeasureAllCurves.Checked &&
              !this.MeasureDifferences.Checked &&
              !this.MeasureSlope.Checked &&
              !this.MeasureAvarage.Checked)
          {
            this.MeasureSingleCurve.Checked = true;
            this.MeasureType = MeasureTypes.Single;
          }
          // The same order as in MeasureOnOff: settings, switch-on, enable, position check.
          this.MessViewSettings();
          this.MessSwitchOn();
          this.MessEnableSettings();
          this.MessCheckPosition();
          break;
        }
      }
    }

    /// <summary>
    /// Called after selection change before dropdown appear !
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void MeasureItemSelectGotFocus(object sender, EventArgs e)
    {
      // Remembers the current text so the same curve can be selected again after the list is
      // rebuilt.
      string serie = this.MeasureItemSelect.Text;
      this.MeasureItemSelect.Items.Clear();

      if (this.DrawChart.Series.Count > 0)
      {
        foreach (Series tempSerie in this.DrawChart.Series)
        {
          if (tempSerie.Active)
          {
            this.MeasureItemSelect.Items.Add(tempSerie.Title);
          }
        }
      }

      // The selection is restored only if that curve is still active.
      foreach (string val in this.MeasureItemSelect.Items)
      {
        if (val == serie)
        {
          this.MeasureItemSelect.SelectedItem = val;
          break;
        }
      }

      // With no active series left, measuring is switched off.
      if (this.MeasureItemSelect.Items.Count == 0)
      {
        MessSwitchOff();
      }
    }

    /// <summary>
    /// Removes all tools from collection
    /// </summary>
    public void MessRemove()
    {
      //Clean up
      for (int count = this.DrawChart.Tools.Count - 1; count > -1; count--)
      {
        // Iterates from the end, so if a disposed tool leaves the collection the remaining indices
        // stay valid; continue skips the checks for other tool types.
        if (this.DrawChart.Tools[count].GetType() == typeof(CursorTool))
        {
          if (((int)this.DrawChart.Tools[count].Tag) == 10000)
          {
            this.DrawChart.Tools[count].Dispose();
            continue;
          }
          else if (((int)this.DrawChart.Tools[count].Tag) == 10001)
          {
            this.DrawChart.Tools[count].Dispose();
            continue;
          }
        }
        if (this.DrawChart.Tools[count].GetType() == typeof(DrawLine) &&
            ((int)this.DrawChart.Tools[count].Tag) == 10002)
        {
          this.DrawChart.Tools[count].Dispose();
        }
        else if (this.DrawChart.Tools[count].GetType() == typeof(Annotation) &&
            ((int)this.DrawChart.Tools[count].Tag) == 10003)
        {
          this.DrawChart.Tools[count].Dispose();
        }
      }
      // The disposed tools are forgotten, so MessenInit creates new ones for the next measure.
      this.Cursor1 = null;
      this.Cursor2 = null;
      this.SlopeLine = null;
      this.CursorValue = null;
    }

    /// <summary>
    /// Copies the measure values to the clipboard
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void MeasureCopyValues_Click(object sender, EventArgs e)
    {
      // Copies whatever the main form's measure text box shows.
      Clipboard.SetText(((MainForm)Application.OpenForms[0]).MeasureText.Text);
    }

    /// <summary>
    /// Opens the Measure window on demand
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void MeasureShowToolwindow_Click(object sender, EventArgs e)
    {
      // Shows and focuses the measure tab on the main form.
      BarUtilities.SetDockContainerVisible(((MainForm)Application.OpenForms[0]).MeasureBarTab, true);
      GuiHelper.SetDockContainerFocus(((MainForm)Application.OpenForms[0]).MeasureBarTab);
    }

    #endregion

    #region ************** Menu - Templates **************

    /// <summary>
    /// Saving the actual used Chart View Settings to a file
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ChartTemplateSaveClick(object sender, EventArgs e)
    {
      // Measuring is switched off first, so the cursor tools are inactive when the chart is
      // exported.
      MessSwitchOff();

      // The default name uses the day name, day, short month and year.
      string askFileName = "Chart Template " + string.Format("{0:ddd d MMM yyyy}", DateTime.Now);
      try
      {
        //Ask the File name with a prompt
        if (GuiHelper.InputBox("Chart Template Name", "Please enter a name for the Chart Template", ref askFileName) == DialogResult.Cancel)
        {
          return;
        }

        // A null name ends the save, like Cancel.
        if (askFileName == null)
        {
          //Return on Escape or Nothing
          return;
        }

        // Invalid file name characters become underscores: "a/b:c" turns into "a_b_c".
        askFileName = string.Join("_", askFileName.Split(Path.GetInvalidFileNameChars())); // <-- replace invalid chars !

        //Create the filename to save
        if (!Directory.Exists(SettingsGlobal.Basefolder + "\\ChartTemplate"))
        {
          Directory.CreateDirectory(SettingsGlobal.Basefolder + "\\ChartTemplate");
        }

        // Templates go to the ChartTemplate folder under the base folder; an existing file is
        // overwritten only after OK.
        string settingFile = SettingsGlobal.Basefolder + "\\ChartTemplate\\" + askFileName + ".lvs_ct";
        if (File.Exists(settingFile))
        {
          if (MessageBox.Show("The Template file exists:\r\n" + settingFile + "\r\n\r\nOK for override / Cancel for exit", "File Exists", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
          {
            return;
          }
        }

        // Only the chart layout is saved, without series points.
        this.DrawChart.Export.Template.IncludeData = false;

        this.DrawChart.Export.Template.Save(settingFile);
      }
      catch (Exception ex)
      {
        // Delte file (may full)
        if (File.Exists(SettingsGlobal.Basefolder + "\\ChartTemplate\\" + askFileName + ".lvs_ct"))
          File.Delete(SettingsGlobal.Basefolder + "\\ChartTemplate\\" + askFileName + ".lvs_ct");

        // A file left by a failed save is deleted above before the error is logged and collected.
        Logger.Device.LogException(ex);
        Collector logger = new Collector();
        logger.CollectData(ex, Collector.RunType.Device, Logger.LastLogs, false);
      }
    }

    /// <summary>
    /// Loads a Chart template and set's it to the actual chart
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ChartTemplateLoadClick(object sender, EventArgs e)
    {
      // Measuring is switched off first, so the loaded template meets inactive tools.
      MessSwitchOff();

      //Get Component for repaint if Load
      ChartTemplateDialog chartDialog = new ChartTemplateDialog();
      chartDialog.DeleteOnly(false);
      // The dialog gets the chart so it can apply the chosen template to it.
      chartDialog.RepaintChart = this.DrawChart;
      chartDialog.ShowDialog();

      //Re-Format Axis
      SetAxisStyle(this.CurrentAxisViewType);
    }

    /// <summary>
    /// Deletes a Chart Template - Display Dialog
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ChartTemplateDeleteClick(object sender, EventArgs e)
    {
      //Opens a Folder to select a file - collects data - return
      ChartTemplateDialog chartDialog = new ChartTemplateDialog();
      // The same dialog in delete-only mode, without a chart.
      chartDialog.DeleteOnly(true);
      chartDialog.ShowDialog();
    }

    #endregion

    #region ************** Expert Options fo TChart **************

    /// <summary>
    /// Un-zoom the Chart - by menu item or un-zoom history
    /// </summary>
    private void ChartUnzoom()
    {
      // Undo restores the zoom; the bottom axis and every custom axis are then set back to
      // automatic ranges.
      this.DrawChart.Zoom.Undo();
      this.DrawChart.Axes.Bottom.Automatic = true;

      //Reset Axis
      foreach (Axis axis in this.DrawChart.Axes.Custom)
      {
        axis.Automatic = true;
        axis.AutomaticMinimum = true;
        axis.AutomaticMaximum = true;
      }
    }

    /// <summary>
    /// Change Y-Axis for zoom in the zoomed value
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DrawChart_Zoomed(object sender, EventArgs e)
    {
      // Left-only and logview layouts: each custom vertical axis is set to the values at the zoom
      // rectangle's pixel rows, y1 giving the minimum and y0 the maximum.
      if (this.CurrentAxisViewType == AxesViewType.LeftOnly ||   //Left only
          this.CurrentAxisViewType == AxesViewType.Logview ||    //LV Style
          this.CurrentAxisViewType == AxesViewType.LogviewCompressed) //LV Style compressed)
      {
        if (DrawChart.Zoom.Direction == ZoomDirections.Both ||
            DrawChart.Zoom.Direction == ZoomDirections.Vertical)
        {
          for (int count = 0; count < DrawChart.Axes.Count; count++)
          {
            Axis axis = DrawChart.Axes[count];
            if (axis.Horizontal == false && axis.IsCustom())
            {
              //Lv Axis
              axis.SetMinMax(axis.CalcPosPoint(((ZoomScroll)((TChart)sender).Zoom).y1),
                axis.CalcPosPoint(((ZoomScroll)((TChart)sender).Zoom).y0));
            }
          }
        }
      }
      else if (CurrentAxisViewType == AxesViewType.Stack || //Stack Style
               CurrentAxisViewType == AxesViewType.StackCompressed) //Stack Style compressed
      {
        // Stack layouts scale each axis by the zoom height over the plot height: a 100 px zoom in
        // a 400 px plot gives 0.25, so an axis from 0 to 80 becomes 0 to 20. Axes that start below
        // the rectangle's bottom are left alone.
        if (this.DrawChart.Zoom.Direction == ZoomDirections.Both ||
            this.DrawChart.Zoom.Direction == ZoomDirections.Vertical)
        {
          Rectangle zoomRect = Utils.FromLTRB(((ZoomScroll)((TChart)sender).Zoom).x0, //Left
                                  ((ZoomScroll)((TChart)sender).Zoom).y0, //Top
                                  ((ZoomScroll)((TChart)sender).Zoom).x1, //Right
                                  ((ZoomScroll)((TChart)sender).Zoom).y1); //Bottom

          Rectangle recContent = DrawChart.Chart.ChartRect;
          double percentageFactor = 1.0 / (((double)recContent.Height / (double)zoomRect.Height));

          for (int count = 0; count < DrawChart.Axes.Count; count++)
          {
            Axis axis = DrawChart.Axes[count];
            if (axis.Horizontal == false && axis.IsCustom() && axis.IStartPos < zoomRect.Bottom) //Do not Repaint LV Axis !!
            {
              axis.Automatic = false;
              axis.Maximum = axis.Maximum * percentageFactor;
              axis.Minimum = axis.Minimum * percentageFactor;
            }
          }
        }
      }
    }

    /// <summary>
    /// Every vertical axis goes back to automatic scaling when a zoom is undone.
    /// </summary>
    private void DrawChart_UndoneZoom(object sender, EventArgs e)
    {
      for (int count = 0; count < this.DrawChart.Axes.Count; count++)
      {
        Axis axis = this.DrawChart.Axes[count];

        if (axis.Horizontal == false)
        {
          axis.Automatic = true;
        }
      }
    }

    /// <summary>
    /// Event Handler for pan or zoom when MouseDown
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DrawChart_MouseDown(object sender, MouseEventArgs e)
    {
      // Modifiers must match exactly; Shift and Ctrl together match none of the single-key
      // branches below.
      bool bShift = Control.ModifierKeys == Keys.Shift;
      bool bControl = Control.ModifierKeys == Keys.Control;
      bool bShiftControl = Control.ModifierKeys == (Keys.Shift | Keys.Control);

      //Chart clicked - prepare mouse zoom - zoom only here!
      int mwPosX = e.X;
      int mwPosY = e.Y;
      Rectangle contentRect = this.DrawChart.Chart.ChartRect;

      // Plain left drag zooms in both directions. Ctrl starts a horizontal zoom at the top of the
      // plot, and Shift starts a vertical zoom at its left edge.
      if (e.Button == MouseButtons.Left && !bControl && !bShift)
      {
        this.DrawChart.Zoom.Direction = ZoomDirections.Both;
      }
      if (e.Button == MouseButtons.Left && bControl)
      {
        this.DrawChart.Zoom.Direction = ZoomDirections.Horizontal;
        mwPosY = contentRect.Top;
        this.DrawChart.Zoom.Activate(mwPosX, mwPosY);
      }
      if (e.Button == MouseButtons.Left && bShift)
      {
        this.DrawChart.Zoom.Direction = ZoomDirections.Vertical;
        mwPosX = contentRect.Left;
        this.DrawChart.Zoom.Activate(mwPosX, mwPosY);
      }

      // The middle button pans; the mouse cursor shape shows the allowed direction until MouseUp
      // resets it.
      if (e.Button == MouseButtons.Middle && !bControl && !bShift)
      {
        this.DrawChart.Cursor = Cursors.SizeAll;
        this.DrawChart.Panning.Allow = ScrollModes.Both;
      }
      if (e.Button == MouseButtons.Middle && bControl)
      {
        this.DrawChart.Cursor = Cursors.SizeWE;
        this.DrawChart.Panning.Allow = ScrollModes.Horizontal;
      }
      if (e.Button == MouseButtons.Middle && bShift)
      {
        this.DrawChart.Cursor = Cursors.SizeNS;
        this.DrawChart.Panning.Allow = ScrollModes.Vertical;
      }
    }

    /// <summary>
    /// Mousup - ENDE Channel Panning / Shift and Time Scrolling
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DrawChart_MouseUp(object sender, MouseEventArgs e)
    {
      // Restores the cursor that MouseDown changed for panning.
      this.DrawChart.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Check Class for Mouse Position - not in Delphi-Like ?
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="rect"></param>
    /// <returns></returns>
    public static bool PtInRect(int x, int y, Rectangle rect)
    {
      // Edges count as inside: a rectangle at x 10 with width 100 contains x = 110.
      return (x >= rect.X && x <= rect.X + rect.Width &&
              y >= rect.Y && y <= rect.Y + rect.Height);
    }

    /// <summary>
    /// Callback From MouseWheel-Event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DrawChart_MouseWheel(object sender, MouseEventArgs e)
    {
      //lets check for some key modifiers
      bool bControl = Control.ModifierKeys == Keys.Control;
      bool bShift = Control.ModifierKeys == Keys.Shift;
      bool bAlt = Control.ModifierKeys == Keys.Alt;
      bool bShiftControl = Control.ModifierKeys == (Keys.Shift | Keys.Control);

      // With Alt held, the wheel does not zoom.
      if (bAlt)
      {
        //Alt pressed - no mouse wheel zoom
      }
      else if (PtInRect(e.X, e.Y, this.DrawChart.Chart.ChartRect))
      {
        Logger.Main.LogVerbose("InChart {0} {1} - {2}", e.X, e.Y, this.DrawChart.Chart.ChartRect);

        this.DrawChart.Zoom.Direction = ZoomDirections.Both;

        // One wheel notch of +120 gives 5.4 % and -120 gives -6 %. Negative values give negative
        // insets and a larger rectangle, which zooms out.
        double zoomPercent = (e.Delta > 0 ? 0.045 * e.Delta : 0.05 * e.Delta);

        // Insets grow with the mouse distance from each edge, so the point under the mouse stays
        // put. With a plot from 50 to 850 and the mouse at 450, +120 gives 400 × 5.4 / 100 = 21.6,
        // rounded to 22 px on both sides.
        int leftInset = Convert.ToInt32((e.X - this.DrawChart.Chart.ChartRect.Left) * zoomPercent / 100);
        int rightInset = Convert.ToInt32((this.DrawChart.Chart.ChartRect.Right - e.X) * zoomPercent / 100);
        int bottomInset = Convert.ToInt32((this.DrawChart.Chart.ChartRect.Bottom - e.Y) * zoomPercent / 100);
        int topInset = Convert.ToInt32((e.Y - this.DrawChart.Chart.ChartRect.Top) * zoomPercent / 100);
        int left, top, width, height;

        Rectangle zoomRect;

        //ZoomIN, Both Axes
        if (!bControl && !bShift && (e.Button == MouseButtons.None || e.Button == MouseButtons.Middle))
        {
          // No modifier: both axes zoom around the mouse point.
          left = this.DrawChart.Chart.ChartRect.Left + leftInset;
          top = this.DrawChart.Chart.ChartRect.Top + topInset;
          width = this.DrawChart.Chart.ChartRect.Right - rightInset - left;
          height = this.DrawChart.Chart.ChartRect.Bottom - bottomInset - top;
          zoomRect = new Rectangle(left, top, width, height);
          this.DrawChart.Zoom.ZoomRect(zoomRect);
        }

        //ZoomIN, Horizontal
        if (bControl && !bShift && (e.Button == MouseButtons.None || e.Button == MouseButtons.Middle))
        {
          // Ctrl: only the time axis zooms, over the full plot height.
          left = this.DrawChart.Chart.ChartRect.Left + leftInset;
          top = this.DrawChart.Chart.ChartRect.Top;
          width = this.DrawChart.Chart.ChartRect.Right - rightInset - left;
          height = this.DrawChart.Chart.ChartRect.Bottom - top;
          zoomRect = new Rectangle(left, top, width, height);
          this.DrawChart.Zoom.ZoomRect(zoomRect);
        }

        //ZoomIN, Vertical
        if (!bControl && bShift && (e.Button == MouseButtons.None || e.Button == MouseButtons.Middle))
        {
          // Shift: only the value axes zoom, over the full plot width.
          left = this.DrawChart.Chart.ChartRect.Left;
          top = this.DrawChart.Chart.ChartRect.Top + topInset;
          width = this.DrawChart.Chart.ChartRect.Right - left;
          height = this.DrawChart.Chart.ChartRect.Bottom - top - bottomInset;
          zoomRect = new Rectangle(left, top, width, height);
          this.DrawChart.Zoom.ZoomRect(zoomRect);
        }

        if (bShiftControl && (e.Button == MouseButtons.None || e.Button == MouseButtons.Middle))
        {
          int inflateX = Convert.ToInt32((this.DrawChart.Chart.ChartRect.Right - this.DrawChart.Chart.ChartRect.Left) * zoomPercent / 100) * -1;
          int inflateY = Convert.ToInt32((this.DrawChart.Chart.ChartRect.Bottom - this.DrawChart.Chart.ChartRect.Top) * zoomPercent / 100) * -1;
          this.DrawChart.Chart.ChartRect.Inflate(inflateX, inflateY);
          this.DrawChart.Zoom.ZoomRect(DrawChart.Chart.ChartRect);
        }
      }
    }

    /// <summary>
    /// Opens the help file.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void buttonItem5_Click(object sender, EventArgs e)
    {
      // The help file is looked for under the application folder first, then three folders above
      // it.
      string helpFile = null;
        if (File.Exists(MainForm.AppPath + "\\Documentation\\LogView Studio.chm"))
        {
            helpFile = MainForm.AppPath + "\\Documentation\\LogView Studio.chm";
        }
        else
        {
            if (File.Exists(MainForm.AppPath + "\\..\\..\\..\\Documentation\\LogView Studio.chm"))
            {
                helpFile = MainForm.AppPath + "\\..\\..\\..\\Documentation\\LogView Studio.chm";
            }
        }
        // Without a help file the user is told and nothing opens.
        if (helpFile == null)
      {
          MessageBox.Show("Help not found !");
          return;
      }
      // A temporary form serves as the owner of the help window and is disposed afterwards.
      using (Form frm = new Form())
      {
          Help.ShowHelp(frm, helpFile, "Zoom_und_Pan.htm");
      }
    }

    #endregion

    #region ************** Designer **************

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed</param>
    protected override void Dispose(bool disposing)
    {
      // Frees the components container, which holds the chart editor and the style manager.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the controls and wires the event handlers used above; the handlers read the measure
    /// buttons' Tag strings and the combo item texts.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.ChartEditor = new Steema.TeeChart.Editor(this.components);
      this.CheckLegend = new CheckBoxItem();
      this.CheckDraw3d = new CheckBoxItem();
      this.CheckDrawAll = new CheckBoxItem();
      this.comboItem15 = new ComboItem();
      this.comboItem14 = new ComboItem();
      this.comboItem13 = new ComboItem();
      this.comboItem12 = new ComboItem();
      this.comboItem11 = new ComboItem();
      this.comboItem10 = new ComboItem();
      this.comboItem9 = new ComboItem();
      this.comboItem8 = new ComboItem();
      this.comboItem7 = new ComboItem();
      this.comboItem6 = new ComboItem();
      this.comboItem5 = new ComboItem();
      this.comboItem4 = new ComboItem();
      this.comboItem3 = new ComboItem();
      this.comboItem2 = new ComboItem();
      this.comboItem1 = new ComboItem();
      this.labelItem1 = new LabelItem();
      this.labelItem3 = new LabelItem();
      this.ChartRibbonChart = new RibbonBar();
      this.itemContainer1 = new ItemContainer();
      this.buttonItem1 = new ButtonItem();
      this.ChartRibbonUpdate = new RibbonBar();
      this.itemContainer2 = new ItemContainer();
      this.ComboInterval = new ComboBoxItem();
      this.ComboXCount = new ComboBoxItem();
      this.ChartRibbonAxis = new RibbonBar();
      this.ChartLeftOnly = new ButtonItem();
      this.ChartStack = new ButtonItem();
      this.ChartStackCompressed = new ButtonItem();
      this.ChartLogview = new ButtonItem();
      this.ChartLogviewCompressed = new ButtonItem();
      this.MergeRibbon01 = new RibbonBarMergeContainer();
      this.ChartRibbonTemplate = new RibbonBar();
      this.itemContainer9 = new ItemContainer();
      this.ChartTemplateSave = new ButtonItem();
      this.ChartTemplateLoad = new ButtonItem();
      this.ChartTemplateDelete = new ButtonItem();
      this.ChartRibbonZoom = new RibbonBar();
      this.buttonItem3 = new ButtonItem();
      this.buttonItem5 = new ButtonItem();
      this.ChartRibbonTime = new RibbonBar();
      this.buttonItem2 = new ButtonItem();
      this.buttonItem4 = new ButtonItem();
      this.MergeRibbon02 = new RibbonBarMergeContainer();
      this.ribbonBar6 = new RibbonBar();
      this.itemContainer8 = new ItemContainer();
      this.MeasureXLabel = new LabelItem();
      this.labelItem5 = new LabelItem();
      this.MeasureXValue = new TextBoxItem();
      this.labelItem6 = new LabelItem();
      this.labelItem7 = new LabelItem();
      this.MeasureYLabel = new LabelItem();
      this.MeasureYValue = new TextBoxItem();
      this.MeasureCopyValues = new ButtonItem();
      this.ribbonBar5 = new RibbonBar();
      this.itemContainer6 = new ItemContainer();
      this.MeasureSnapOnCurve = new ButtonItem();
      this.MeasureFollowMouse = new ButtonItem();
      this.MeasureValuesAtCursor = new ButtonItem();
      this.itemContainer7 = new ItemContainer();
      this.MeasureShowSlopeLine = new ButtonItem();
      this.MeasureCenterCrosshair = new ButtonItem();
      this.MeasureShowToolwindow = new ButtonItem();
      this.ribbonBar4 = new RibbonBar();
      this.itemContainer4 = new ItemContainer();
      this.MeasureSingleCurve = new ButtonItem();
      this.MeasureAllCurves = new ButtonItem();
      this.MeasureDifferences = new ButtonItem();
      this.itemContainer5 = new ItemContainer();
      this.MeasureSlope = new ButtonItem();
      this.MeasureAvarage = new ButtonItem();
      this.ribbonBar3 = new RibbonBar();
      this.itemContainer3 = new ItemContainer();
      this.labelItem2 = new LabelItem();
      this.MeasureItemSelect = new ComboBoxItem();
      this.comboItem23 = new ComboItem();
      this.comboItem24 = new ComboItem();
      this.comboItem25 = new ComboItem();
      this.comboItem26 = new ComboItem();
      this.comboItem27 = new ComboItem();
      this.comboItem28 = new ComboItem();
      this.comboItem29 = new ComboItem();
      this.comboItem30 = new ComboItem();
      this.styleManager1 = new StyleManager(this.components);
      this.DrawChart = new TChart();
      this.MergeRibbon01.SuspendLayout();
      this.MergeRibbon02.SuspendLayout();
      this.SuspendLayout();
      // 
      // ChartEditor
      // 
      this.ChartEditor.HighLightTabs = false;
      this.ChartEditor.Location = new System.Drawing.Point(0, 0);
      this.ChartEditor.Name = "ChartEditor";
      this.ChartEditor.Options = null;
      this.ChartEditor.TabIndex = 0;
      // 
      // CheckLegend
      // 
      this.CheckLegend.Name = "CheckLegend";
      this.CheckLegend.Text = "Legend";
      this.CheckLegend.CheckedChanged += new CheckBoxChangeEventHandler(this.CheckLegend_CheckedChanged);
      // 
      // CheckDraw3d
      // 
      this.CheckDraw3d.Name = "CheckDraw3d";
      this.CheckDraw3d.Text = "3D";
      this.CheckDraw3d.CheckedChanged += new CheckBoxChangeEventHandler(this.CheckDraw3d_CheckedChanged);
      // 
      // CheckDrawAll
      // 
      this.CheckDrawAll.Name = "CheckDrawAll";
      this.CheckDrawAll.Text = "Draw All";
      this.CheckDrawAll.CheckedChanged += new CheckBoxChangeEventHandler(this.CheckDrawAll_CheckedChanged);
      // 
      // comboItem15 .. comboItem1
      // 
      this.comboItem15.Text = "50000";
      this.comboItem14.Text = "20000";
      this.comboItem13.Text = "10000";
      this.comboItem12.Text = "5000";
      this.comboItem11.Text = "2000";
      this.comboItem10.Text = "1000";
      this.comboItem9.Text = "500";
      this.comboItem8.Text = "100";
      this.comboItem7.Text = "10000";
      this.comboItem6.Text = "5000";
      this.comboItem5.Text = "2000";
      this.comboItem4.Text = "1000";
      this.comboItem3.Text = "500";
      this.comboItem2.Text = "250";
      this.comboItem1.Text = "100";
      // 
      // labelItem1
      // 
      this.labelItem1.Name = "labelItem1";
      this.labelItem1.Text = "X Value Count";
      // 
      // labelItem3
      // 
      this.labelItem3.Name = "labelItem3";
      this.labelItem3.Text = "Interval (ms)";
      // 
      // ChartRibbonChart
      // 
      this.ChartRibbonChart.AutoOverflowEnabled = true;
      this.ChartRibbonChart.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
      this.ChartRibbonChart.BackgroundStyle.CornerType = eCornerType.Square;
      this.ChartRibbonChart.ContainerControlProcessDialogKey = true;
      this.ChartRibbonChart.DragDropSupport = true;
      this.ChartRibbonChart.Items.AddRange(new BaseItem[] {
            this.itemContainer1,
            this.buttonItem1});
      this.ChartRibbonChart.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.ChartRibbonChart.Location = new System.Drawing.Point(82, 0);
      this.ChartRibbonChart.Name = "ChartRibbonChart";
      this.ChartRibbonChart.Size = new System.Drawing.Size(109, 96);
      this.ChartRibbonChart.Style = eDotNetBarStyle.StyleManagerControlled;
      this.ChartRibbonChart.TabIndex = 0;
      this.ChartRibbonChart.Text = "Chart";
      this.ChartRibbonChart.TitleStyle.CornerType = eCornerType.Square;
      this.ChartRibbonChart.TitleStyleMouseOver.CornerType = eCornerType.Square;
      // 
      // itemContainer1
      // 
      this.itemContainer1.BackgroundStyle.CornerType = eCornerType.Square;
      this.itemContainer1.LayoutOrientation = eOrientation.Vertical;
      this.itemContainer1.Name = "itemContainer1";
      this.itemContainer1.SubItems.AddRange(new BaseItem[] {
            this.CheckDrawAll,
            this.CheckDraw3d,
            this.CheckLegend});
      this.itemContainer1.TitleStyle.CornerType = eCornerType.Square;
      // 
      // buttonItem1
      // 
      this.buttonItem1.ButtonStyle = eButtonStyle.ImageAndText;
      this.buttonItem1.Image = global::BranoNex.Properties.Resources.Settings;
      this.buttonItem1.ImagePosition = eImagePosition.Top;
      this.buttonItem1.Name = "buttonItem1";
      this.buttonItem1.SubItemsExpandWidth = 14;
      this.buttonItem1.Text = "Editor";
      this.buttonItem1.Click += new System.EventHandler(this.ChartOpenEditor);
      // 
      // ChartRibbonUpdate
      // 
      this.ChartRibbonUpdate.AutoOverflowEnabled = true;
      this.ChartRibbonUpdate.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
      this.ChartRibbonUpdate.BackgroundStyle.CornerType = eCornerType.Square;
      this.ChartRibbonUpdate.ContainerControlProcessDialogKey = true;
      this.ChartRibbonUpdate.DragDropSupport = true;
      this.ChartRibbonUpdate.Items.AddRange(new BaseItem[] {
            this.itemContainer2});
      this.ChartRibbonUpdate.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.ChartRibbonUpdate.Location = new System.Drawing.Point(0, 0);
      this.ChartRibbonUpdate.Name = "ChartRibbonUpdate";
      this.ChartRibbonUpdate.Size = new System.Drawing.Size(80, 96);
      this.ChartRibbonUpdate.Style = eDotNetBarStyle.StyleManagerControlled;
      this.ChartRibbonUpdate.TabIndex = 2;
      this.ChartRibbonUpdate.Text = "Live Update";
      this.ChartRibbonUpdate.TitleStyle.CornerType = eCornerType.Square;
      this.ChartRibbonUpdate.TitleStyleMouseOver.CornerType = eCornerType.Square;
      // 
      // itemContainer2
      // 
      this.itemContainer2.BackgroundStyle.CornerType = eCornerType.Square;
      this.itemContainer2.LayoutOrientation = eOrientation.Vertical;
      this.itemContainer2.Name = "itemContainer2";
      this.itemContainer2.SubItems.AddRange(new BaseItem[] {
            this.labelItem3,
            this.ComboInterval,
            this.labelItem1,
            this.ComboXCount});
      this.itemContainer2.TitleStyle.CornerType = eCornerType.Square;
      // 
      // ComboInterval
      // 
      this.ComboInterval.DropDownHeight = 106;
      this.ComboInterval.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5,
            this.comboItem6,
            this.comboItem7});
      this.ComboInterval.Name = "ComboInterval";
      this.ComboInterval.Text = "comboBoxItem1";
      // 
      // ComboXCount
      // 
      this.ComboXCount.DropDownHeight = 106;
      this.ComboXCount.Items.AddRange(new object[] {
            this.comboItem8,
            this.comboItem9,
            this.comboItem10,
            this.comboItem11,
            this.comboItem12,
            this.comboItem13,
            this.comboItem14,
            this.comboItem15});
      this.ComboXCount.Name = "ComboXCount";
      this.ComboXCount.Text = "comboBoxItem1";
      // 
      // ChartRibbonAxis
      // 
      this.ChartRibbonAxis.AutoOverflowEnabled = true;
      this.ChartRibbonAxis.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
      this.ChartRibbonAxis.BackgroundStyle.CornerType = eCornerType.Square;
      this.ChartRibbonAxis.ContainerControlProcessDialogKey = true;
      this.ChartRibbonAxis.DragDropSupport = true;
      this.ChartRibbonAxis.Items.AddRange(new BaseItem[] {
            this.ChartLeftOnly,
            this.ChartStack,
            this.ChartStackCompressed,
            this.ChartLogview,
            this.ChartLogviewCompressed});
      this.ChartRibbonAxis.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.ChartRibbonAxis.Location = new System.Drawing.Point(193, 0);
      this.ChartRibbonAxis.Name = "ChartRibbonAxis";
      this.ChartRibbonAxis.Size = new System.Drawing.Size(267, 96);
      this.ChartRibbonAxis.Style = eDotNetBarStyle.StyleManagerControlled;
      this.ChartRibbonAxis.TabIndex = 3;
      this.ChartRibbonAxis.Text = "Axis Styling";
      this.ChartRibbonAxis.TitleStyle.CornerType = eCornerType.Square;
      this.ChartRibbonAxis.TitleStyleMouseOver.CornerType = eCornerType.Square;
      // 
      // ChartLeftOnly
      // 
      this.ChartLeftOnly.AutoCheckOnClick = true;
      this.ChartLeftOnly.ButtonStyle = eButtonStyle.ImageAndText;
      this.ChartLeftOnly.Checked = true;
      this.ChartLeftOnly.Image = global::BranoNex.Properties.Resources.AxisOneLeft;
      this.ChartLeftOnly.ImagePosition = eImagePosition.Top;
      this.ChartLeftOnly.Name = "ChartLeftOnly";
      this.ChartLeftOnly.Text = "Left only";
      this.ChartLeftOnly.Click += new System.EventHandler(this.ChartAxesStyleLeft);
      // 
      // ChartStack
      // 
      this.ChartStack.AutoCheckOnClick = true;
      this.ChartStack.ButtonStyle = eButtonStyle.ImageAndText;
      this.ChartStack.Image = global::BranoNex.Properties.Resources.AxisStack;
      this.ChartStack.ImagePosition = eImagePosition.Top;
      this.ChartStack.Name = "ChartStack";
      this.ChartStack.SubItemsExpandWidth = 14;
      this.ChartStack.Text = "Stack";
      this.ChartStack.Click += new System.EventHandler(this.ChartAxesStyleStack);
      // 
      // ChartStackCompressed
      // 
      this.ChartStackCompressed.AutoCheckOnClick = true;
      this.ChartStackCompressed.ButtonStyle = eButtonStyle.ImageAndText;
      this.ChartStackCompressed.Image = global::BranoNex.Properties.Resources.AxisStackCompressed;
      this.ChartStackCompressed.ImagePosition = eImagePosition.Top;
      this.ChartStackCompressed.Name = "ChartStackCompressed";
      this.ChartStackCompressed.SubItemsExpandWidth = 14;
      this.ChartStackCompressed.Text = "Stack compressed";
      this.ChartStackCompressed.Click += new System.EventHandler(this.ChartAxesStyleStackComp);
      // 
      // ChartLogview
      // 
      this.ChartLogview.AutoCheckOnClick = true;
      this.ChartLogview.ButtonStyle = eButtonStyle.ImageAndText;
      this.ChartLogview.Image = global::BranoNex.Properties.Resources.AxisLogviewStyle;
      this.ChartLogview.ImagePosition = eImagePosition.Top;
      this.ChartLogview.Name = "ChartLogview";
      this.ChartLogview.Text = "LV Style";
      this.ChartLogview.Click += new System.EventHandler(this.ChartAxesStyleLv);
      // 
      // ChartLogviewCompressed
      // 
      this.ChartLogviewCompressed.AutoCheckOnClick = true;
      this.ChartLogviewCompressed.ButtonStyle = eButtonStyle.ImageAndText;
      this.ChartLogviewCompressed.Image = global::BranoNex.Properties.Resources.AxisLogviewStyleCompressed;
      this.ChartLogviewCompressed.ImagePosition = eImagePosition.Top;
      this.ChartLogviewCompressed.Name = "ChartLogviewCompressed";
      this.ChartLogviewCompressed.SubItemsExpandWidth = 14;
      this.ChartLogviewCompressed.Text = "LV Style compressed";
      this.ChartLogviewCompressed.Click += new System.EventHandler(this.ChartAxesStyleLvComp);
      // 
      // MergeRibbon01
      // 
      this.MergeRibbon01.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
      this.MergeRibbon01.Controls.Add(this.ChartRibbonTemplate);
      this.MergeRibbon01.Controls.Add(this.ChartRibbonZoom);
      this.MergeRibbon01.Controls.Add(this.ChartRibbonTime);
      this.MergeRibbon01.Controls.Add(this.ChartRibbonAxis);
      this.MergeRibbon01.Controls.Add(this.ChartRibbonUpdate);
      this.MergeRibbon01.Controls.Add(this.ChartRibbonChart);
      this.MergeRibbon01.Location = new System.Drawing.Point(12, 35);
      this.MergeRibbon01.MergeRibbonGroupName = "RibbonGroupChart";
      this.MergeRibbon01.MergeRibbonTabItemIndex = 51;
      this.MergeRibbon01.Name = "MergeRibbon01";
      this.MergeRibbon01.RibbonTabText = "Settings";
      this.MergeRibbon01.Size = new System.Drawing.Size(759, 96);
      this.MergeRibbon01.Style.CornerType = eCornerType.Square;
      this.MergeRibbon01.StyleMouseDown.CornerType = eCornerType.Square;
      this.MergeRibbon01.StyleMouseOver.CornerType = eCornerType.Square;
      this.MergeRibbon01.TabIndex = 0;
      this.MergeRibbon01.Visible = false;
      // 
      // ChartRibbonTemplate
      // 
      this.ChartRibbonTemplate.AutoOverflowEnabled = true;
      this.ChartRibbonTemplate.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
      this.ChartRibbonTemplate.BackgroundStyle.CornerType = eCornerType.Square;
      this.ChartRibbonTemplate.ContainerControlProcessDialogKey = true;
      this.ChartRibbonTemplate.DragDropSupport = true;
      this.ChartRibbonTemplate.Enabled = false;
      this.ChartRibbonTemplate.Items.AddRange(new BaseItem[] {
            this.itemContainer9});
      this.ChartRibbonTemplate.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.ChartRibbonTemplate.Location = new System.Drawing.Point(673, 0);
      this.ChartRibbonTemplate.Name = "ChartRibbonTemplate";
      this.ChartRibbonTemplate.Size = new System.Drawing.Size(64, 96);
      this.ChartRibbonTemplate.Style = eDotNetBarStyle.StyleManagerControlled;
      this.ChartRibbonTemplate.TabIndex = 6;
      this.ChartRibbonTemplate.Text = "Templates";
      this.ChartRibbonTemplate.TitleStyle.CornerType = eCornerType.Square;
      this.ChartRibbonTemplate.TitleStyleMouseOver.CornerType = eCornerType.Square;
      // 
      // itemContainer9
      // 
      this.itemContainer9.BackgroundStyle.CornerType = eCornerType.Square;
      this.itemContainer9.LayoutOrientation = eOrientation.Vertical;
      this.itemContainer9.Name = "itemContainer9";
      this.itemContainer9.SubItems.AddRange(new BaseItem[] {
            this.ChartTemplateSave,
            this.ChartTemplateLoad,
            this.ChartTemplateDelete});
      this.itemContainer9.TitleStyle.CornerType = eCornerType.Square;
      // 
      // ChartTemplateSave
      // 
      this.ChartTemplateSave.ButtonStyle = eButtonStyle.ImageAndText;
      this.ChartTemplateSave.Image = global::BranoNex.Properties.Resources.ChartTemplateSpeichern;
      this.ChartTemplateSave.Name = "ChartTemplateSave";
      this.ChartTemplateSave.SubItemsExpandWidth = 14;
      this.ChartTemplateSave.Text = "Save";
      this.ChartTemplateSave.Click += new System.EventHandler(this.ChartTemplateSaveClick);
      // 
      // ChartTemplateLoad
      // 
      this.ChartTemplateLoad.ButtonStyle = eButtonStyle.ImageAndText;
      this.ChartTemplateLoad.Image = global::BranoNex.Properties.Resources.ChartTemplateLaden;
      this.ChartTemplateLoad.Name = "ChartTemplateLoad";
      this.ChartTemplateLoad.SubItemsExpandWidth = 14;
      this.ChartTemplateLoad.Text = "Load";
      this.ChartTemplateLoad.Click += new System.EventHandler(this.ChartTemplateLoadClick);
      // 
      // ChartTemplateDelete
      // 
      this.ChartTemplateDelete.ButtonStyle = eButtonStyle.ImageAndText;
      this.ChartTemplateDelete.Image = global::BranoNex.Properties.Resources.ChartTemplateLoeschen;
      this.ChartTemplateDelete.Name = "ChartTemplateDelete";
      this.ChartTemplateDelete.Text = "Delete";
      this.ChartTemplateDelete.Click += new System.EventHandler(this.ChartTemplateDeleteClick);
      // 
      // ChartRibbonZoom
      // 
      this.ChartRibbonZoom.AutoOverflowEnabled = true;
      this.ChartRibbonZoom.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
      this.ChartRibbonZoom.BackgroundStyle.CornerType = eCornerType.Square;
      this.ChartRibbonZoom.ContainerControlProcessDialogKey = true;
      this.ChartRibbonZoom.DragDropSupport = true;
      this.ChartRibbonZoom.Items.AddRange(new BaseItem[] {
            this.buttonItem3,
            this.buttonItem5});
      this.ChartRibbonZoom.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.ChartRibbonZoom.Location = new System.Drawing.Point(566, 0);
      this.ChartRibbonZoom.Name = "ChartRibbonZoom";
      this.ChartRibbonZoom.Size = new System.Drawing.Size(105, 96);
      this.ChartRibbonZoom.Style = eDotNetBarStyle.StyleManagerControlled;
      this.ChartRibbonZoom.TabIndex = 5;
      this.ChartRibbonZoom.Text = "Zoom / Pan";
      this.ChartRibbonZoom.TitleStyle.CornerType = eCornerType.Square;
      this.ChartRibbonZoom.TitleStyleMouseOver.CornerType = eCornerType.Square;
      // 
      // buttonItem3
      // 
      this.buttonItem3.Image = global::BranoNex.Properties.Resources.ChartZoom;
      this.buttonItem3.ImagePosition = eImagePosition.Top;
      this.buttonItem3.Name = "buttonItem3";
      this.buttonItem3.SubItemsExpandWidth = 14;
      this.buttonItem3.Text = "Reset";
      this.buttonItem3.Click += new System.EventHandler(this.ChartZoomUndo);
      // 
      // buttonItem5
      // 
      this.buttonItem5.ButtonStyle = eButtonStyle.ImageAndText;
      this.buttonItem5.Image = global::BranoNex.Properties.Resources.ChartZoomFaq;
      this.buttonItem5.ImagePosition = eImagePosition.Top;
      this.buttonItem5.Name = "buttonItem5";
      this.buttonItem5.Text = "How does<br/>it work?";
      this.buttonItem5.Click += new System.EventHandler(this.buttonItem5_Click);
      // 
      // ChartRibbonTime
      // 
      this.ChartRibbonTime.AutoOverflowEnabled = true;
      this.ChartRibbonTime.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
      this.ChartRibbonTime.BackgroundStyle.CornerType = eCornerType.Square;
      this.ChartRibbonTime.ContainerControlProcessDialogKey = true;
      this.ChartRibbonTime.DragDropSupport = true;
      this.ChartRibbonTime.Items.AddRange(new BaseItem[] {
            this.buttonItem2,
            this.buttonItem4});
      this.ChartRibbonTime.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.ChartRibbonTime.Location = new System.Drawing.Point(462, 0);
      this.ChartRibbonTime.Name = "ChartRibbonTime";
      this.ChartRibbonTime.Size = new System.Drawing.Size(102, 96);
      this.ChartRibbonTime.Style = eDotNetBarStyle.StyleManagerControlled;
      this.ChartRibbonTime.TabIndex = 4;
      this.ChartRibbonTime.Text = "Time";
      this.ChartRibbonTime.TitleStyle.CornerType = eCornerType.Square;
      this.ChartRibbonTime.TitleStyleMouseOver.CornerType = eCornerType.Square;
      // 
      // buttonItem2
      // 
      this.buttonItem2.Image = global::BranoNex.Properties.Resources.ChartTimeFormat;
      this.buttonItem2.ImagePosition = eImagePosition.Top;
      this.buttonItem2.Name = "buttonItem2";
      this.buttonItem2.SubItemsExpandWidth = 14;
      this.buttonItem2.Text = "Select Format";
      this.buttonItem2.Click += new System.EventHandler(this.ChartTimeFormatDialog);
      // 
      // buttonItem4
      // 
      this.buttonItem4.ButtonStyle = eButtonStyle.ImageAndText;
      this.buttonItem4.Image = global::BranoNex.Properties.Resources.ChartTimeFromZero;
      this.buttonItem4.ImagePosition = eImagePosition.Top;
      this.buttonItem4.Name = "buttonItem4";
      this.buttonItem4.SubItemsExpandWidth = 14;
      this.buttonItem4.Text = "Set Start to 0";
      this.buttonItem4.Click += new System.EventHandler(this.ChartTimeFromZero);
      // 
      // MergeRibbon02
      // 
      this.MergeRibbon02.AutoActivateTab = false;
      this.MergeRibbon02.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
      this.MergeRibbon02.Controls.Add(this.ribbonBar6);
      this.MergeRibbon02.Controls.Add(this.ribbonBar5);
      this.MergeRibbon02.Controls.Add(this.ribbonBar4);
      this.MergeRibbon02.Controls.Add(this.ribbonBar3);
      this.MergeRibbon02.Location = new System.Drawing.Point(12, 137);
      this.MergeRibbon02.MergeRibbonGroupName = "RibbonGroupChart";
      this.MergeRibbon02.MergeRibbonTabItemIndex = 52;
      this.MergeRibbon02.Name = "MergeRibbon02";
      this.MergeRibbon02.RibbonTabText = "Measure";
      this.MergeRibbon02.Size = new System.Drawing.Size(705, 101);
      this.MergeRibbon02.Style.CornerType = eCornerType.Square;
      this.MergeRibbon02.StyleMouseDown.CornerType = eCornerType.Square;
      this.MergeRibbon02.StyleMouseOver.CornerType = eCornerType.Square;
      this.MergeRibbon02.TabIndex = 0;
      this.MergeRibbon02.Visible = false;
      // 
      // ribbonBar6
      // 
      this.ribbonBar6.AutoOverflowEnabled = true;
      this.ribbonBar6.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
      this.ribbonBar6.BackgroundStyle.CornerType = eCornerType.Square;
      this.ribbonBar6.ContainerControlProcessDialogKey = true;
      this.ribbonBar6.DragDropSupport = true;
      this.ribbonBar6.Items.AddRange(new BaseItem[] {
            this.itemContainer8,
            this.MeasureCopyValues});
      this.ribbonBar6.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.ribbonBar6.Location = new System.Drawing.Point(517, 0);
      this.ribbonBar6.Name = "ribbonBar6";
      this.ribbonBar6.Size = new System.Drawing.Size(174, 101);
      this.ribbonBar6.Style = eDotNetBarStyle.StyleManagerControlled;
      this.ribbonBar6.TabIndex = 3;
      this.ribbonBar6.Text = "Values";
      this.ribbonBar6.TitleStyle.CornerType = eCornerType.Square;
      this.ribbonBar6.TitleStyleMouseOver.CornerType = eCornerType.Square;
      // 
      // itemContainer8
      // 
      this.itemContainer8.BackgroundStyle.CornerType = eCornerType.Square;
      this.itemContainer8.LayoutOrientation = eOrientation.Vertical;
      this.itemContainer8.Name = "itemContainer8";
      this.itemContainer8.SubItems.AddRange(new BaseItem[] {
            this.MeasureXLabel,
            this.MeasureXValue,
            this.MeasureYLabel,
            this.MeasureYValue});
      this.itemContainer8.TitleStyle.CornerType = eCornerType.Square;
      // 
      // MeasureXLabel
      // 
      this.MeasureXLabel.Name = "MeasureXLabel";
      this.MeasureXLabel.SubItems.AddRange(new BaseItem[] {
            this.labelItem5});
      this.MeasureXLabel.Text = "  X";
      // 
      // labelItem5
      // 
      this.labelItem5.Name = "labelItem5";
      this.labelItem5.Text = "labelItem4";
      // 
      // MeasureXValue
      // 
      this.MeasureXValue.Name = "MeasureXValue";
      this.MeasureXValue.SubItems.AddRange(new BaseItem[] {
            this.labelItem6});
      this.MeasureXValue.TextBoxWidth = 120;
      this.MeasureXValue.WatermarkColor = System.Drawing.SystemColors.GrayText;
      // 
      // labelItem6
      // 
      this.labelItem6.Name = "labelItem6";
      this.labelItem6.SubItems.AddRange(new BaseItem[] {
            this.labelItem7});
      this.labelItem6.Text = "labelItem4";
      // 
      // labelItem7
      // 
      this.labelItem7.Name = "labelItem7";
      this.labelItem7.Text = "labelItem4";
      // 
      // MeasureYLabel
      // 
      this.MeasureYLabel.Name = "MeasureYLabel";
      this.MeasureYLabel.Text = "  Y";
      // 
      // MeasureYValue
      // 
      this.MeasureYValue.Name = "MeasureYValue";
      this.MeasureYValue.ShowSubItems = false;
      this.MeasureYValue.TextBoxWidth = 120;
      this.MeasureYValue.WatermarkColor = System.Drawing.SystemColors.GrayText;
      // 
      // MeasureCopyValues
      // 
      this.MeasureCopyValues.ButtonStyle = eButtonStyle.ImageAndText;
      this.MeasureCopyValues.Image = global::BranoNex.Properties.Resources.CopyToClipboard;
      this.MeasureCopyValues.ImagePosition = eImagePosition.Top;
      this.MeasureCopyValues.Name = "MeasureCopyValues";
      this.MeasureCopyValues.SubItemsExpandWidth = 14;
      this.MeasureCopyValues.Text = "Copy<br/>Values";
      this.MeasureCopyValues.Click += new System.EventHandler(this.MeasureCopyValues_Click);
      // 
      // ribbonBar5
      // 
      this.ribbonBar5.AutoOverflowEnabled = true;
      this.ribbonBar5.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
      this.ribbonBar5.BackgroundStyle.CornerType = eCornerType.Square;
      this.ribbonBar5.ContainerControlProcessDialogKey = true;
      this.ribbonBar5.DragDropSupport = true;
      this.ribbonBar5.Items.AddRange(new BaseItem[] {
            this.itemContainer6,
            this.itemContainer7});
      this.ribbonBar5.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.ribbonBar5.Location = new System.Drawing.Point(295, 0);
      this.ribbonBar5.Name = "ribbonBar5";
      this.ribbonBar5.Size = new System.Drawing.Size(220, 101);
      this.ribbonBar5.Style = eDotNetBarStyle.StyleManagerControlled;
      this.ribbonBar5.TabIndex = 2;
      this.ribbonBar5.Text = "Options";
      this.ribbonBar5.TitleStyle.CornerType = eCornerType.Square;
      this.ribbonBar5.TitleStyleMouseOver.CornerType = eCornerType.Square;
      // 
      // itemContainer6
      // 
      this.itemContainer6.BackgroundStyle.CornerType = eCornerType.Square;
      this.itemContainer6.LayoutOrientation = eOrientation.Vertical;
      this.itemContainer6.Name = "itemContainer6";
      this.itemContainer6.SubItems.AddRange(new BaseItem[] {
            this.MeasureSnapOnCurve,
            this.MeasureFollowMouse,
            this.MeasureValuesAtCursor});
      this.itemContainer6.TitleStyle.CornerType = eCornerType.Square;
      // 
      // MeasureSnapOnCurve
      // 
      this.MeasureSnapOnCurve.AutoCheckOnClick = true;
      this.MeasureSnapOnCurve.ButtonStyle = eButtonStyle.ImageAndText;
      this.MeasureSnapOnCurve.Image = global::BranoNex.Properties.Resources.MeasureSnapping;
      this.MeasureSnapOnCurve.Name = "MeasureSnapOnCurve";
      this.MeasureSnapOnCurve.Text = "Snap on curve";
      this.MeasureSnapOnCurve.Click += new System.EventHandler(this.MeasureChangeSettings);
      // 
      // MeasureFollowMouse
      // 
      this.MeasureFollowMouse.AutoCheckOnClick = true;
      this.MeasureFollowMouse.ButtonStyle = eButtonStyle.ImageAndText;
      this.MeasureFollowMouse.Image = global::BranoNex.Properties.Resources.MeasureFollowMouse;
      this.MeasureFollowMouse.Name = "MeasureFollowMouse";
      this.MeasureFollowMouse.Text = "Follow mouse";
      this.MeasureFollowMouse.Click += new System.EventHandler(this.MeasureChangeSettings);
      // 
      // MeasureValuesAtCursor
      // 
      this.MeasureValuesAtCursor.AutoCheckOnClick = true;
      this.MeasureValuesAtCursor.ButtonStyle = eButtonStyle.ImageAndText;
      this.MeasureValuesAtCursor.Image = global::BranoNex.Properties.Resources.MeasureTextAtCursor;
      this.MeasureValuesAtCursor.Name = "MeasureValuesAtCursor";
      this.MeasureValuesAtCursor.Text = "Values at Cursor";
      this.MeasureValuesAtCursor.Click += new System.EventHandler(this.MeasureChangeSettings);
      // 
      // itemContainer7
      // 
      this.itemContainer7.BackgroundStyle.CornerType = eCornerType.Square;
      this.itemContainer7.LayoutOrientation = eOrientation.Vertical;
      this.itemContainer7.Name = "itemContainer7";
      this.itemContainer7.SubItems.AddRange(new BaseItem[] {
            this.MeasureShowSlopeLine,
            this.MeasureCenterCrosshair,
            this.MeasureShowToolwindow});
      this.itemContainer7.TitleStyle.CornerType = eCornerType.Square;
      // 
      // MeasureShowSlopeLine
      // 
      this.MeasureShowSlopeLine.AutoCheckOnClick = true;
      this.MeasureShowSlopeLine.ButtonStyle = eButtonStyle.ImageAndText;
      this.MeasureShowSlopeLine.Image = global::BranoNex.Properties.Resources.MeasureSlopeLine;
      this.MeasureShowSlopeLine.Name = "MeasureShowSlopeLine";
      this.MeasureShowSlopeLine.Text = "Show slopeline";
      this.MeasureShowSlopeLine.Click += new System.EventHandler(this.MeasureChangeSettings);
      // 
      // MeasureCenterCrosshair
      // 
      this.MeasureCenterCrosshair.ButtonStyle = eButtonStyle.ImageAndText;
      this.MeasureCenterCrosshair.Image = global::BranoNex.Properties.Resources.MeasureCenter;
      this.MeasureCenterCrosshair.Name = "MeasureCenterCrosshair";
      this.MeasureCenterCrosshair.Text = "Center lines";
      this.MeasureCenterCrosshair.Click += new System.EventHandler(this.MeasureCenterCrosshairClick);
      // 
      // MeasureShowToolwindow
      // 
      this.MeasureShowToolwindow.ButtonStyle = eButtonStyle.ImageAndText;
      this.MeasureShowToolwindow.Image = global::BranoNex.Properties.Resources.MeasureWindow;
      this.MeasureShowToolwindow.Name = "MeasureShowToolwindow";
      this.MeasureShowToolwindow.Text = "Measure Details";
      this.MeasureShowToolwindow.Click += new System.EventHandler(this.MeasureShowToolwindow_Click);
      // 
      // ribbonBar4
      // 
      this.ribbonBar4.AutoOverflowEnabled = true;
      this.ribbonBar4.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
      this.ribbonBar4.BackgroundStyle.CornerType = eCornerType.Square;
      this.ribbonBar4.ContainerControlProcessDialogKey = true;
      this.ribbonBar4.DragDropSupport = true;
      this.ribbonBar4.Items.AddRange(new BaseItem[] {
            this.itemContainer4,
            this.itemContainer5});
      this.ribbonBar4.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.ribbonBar4.Location = new System.Drawing.Point(133, 0);
      this.ribbonBar4.Name = "ribbonBar4";
      this.ribbonBar4.Size = new System.Drawing.Size(160, 101);
      this.ribbonBar4.Style = eDotNetBarStyle.StyleManagerControlled;
      this.ribbonBar4.TabIndex = 1;
      this.ribbonBar4.Text = "Type";
      this.ribbonBar4.TitleStyle.CornerType = eCornerType.Square;
      this.ribbonBar4.TitleStyleMouseOver.CornerType = eCornerType.Square;
      // 
      // itemContainer4
      // 
      this.itemContainer4.BackgroundStyle.CornerType = eCornerType.Square;
      this.itemContainer4.LayoutOrientation = eOrientation.Vertical;
      this.itemContainer4.Name = "itemContainer4";
      this.itemContainer4.SubItems.AddRange(new BaseItem[] {
            this.MeasureSingleCurve,
            this.MeasureAllCurves,
            this.MeasureDifferences});
      this.itemContainer4.TitleStyle.CornerType = eCornerType.Square;
      // 
      // MeasureSingleCurve
      // 
      this.MeasureSingleCurve.AutoCheckOnClick = true;
      this.MeasureSingleCurve.ButtonStyle = eButtonStyle.ImageAndText;
      this.MeasureSingleCurve.Image = global::BranoNex.Properties.Resources.MeasureSingle;
      this.MeasureSingleCurve.Name = "MeasureSingleCurve";
      this.MeasureSingleCurve.Tag = "1";
      this.MeasureSingleCurve.Text = "Single curve";
      this.MeasureSingleCurve.Click += new System.EventHandler(this.MeasureOnOff);
      // 
      // MeasureAllCurves
      // 
      this.MeasureAllCurves.AutoCheckOnClick = true;
      this.MeasureAllCurves.ButtonStyle = eButtonStyle.ImageAndText;
      this.MeasureAllCurves.Image = global::BranoNex.Properties.Resources.MeasureAll;
      this.MeasureAllCurves.Name = "MeasureAllCurves";
      this.MeasureAllCurves.Tag = "2";
      this.MeasureAllCurves.Text = "All curves";
      this.MeasureAllCurves.Click += new System.EventHandler(this.MeasureOnOff);
      // 
      // MeasureDifferences
      // 
      this.MeasureDifferences.AutoCheckOnClick = true;
      this.MeasureDifferences.ButtonStyle = eButtonStyle.ImageAndText;
      this.MeasureDifferences.Image = global::BranoNex.Properties.Resources.MeasureDifference;
      this.MeasureDifferences.Name = "MeasureDifferences";
      this.MeasureDifferences.Tag = "3";
      this.MeasureDifferences.Text = "Difference";
      this.MeasureDifferences.Click += new System.EventHandler(this.MeasureOnOff);
      // 
      // itemContainer5
      // 
      this.itemContainer5.BackgroundStyle.CornerType = eCornerType.Square;
      this.itemContainer5.LayoutOrientation = eOrientation.Vertical;
      this.itemContainer5.Name = "itemContainer5";
      this.itemContainer5.SubItems.AddRange(new BaseItem[] {
            this.MeasureSlope,
            this.MeasureAvarage});
      this.itemContainer5.TitleStyle.CornerType = eCornerType.Square;
      // 
      // MeasureSlope
      // 
      this.MeasureSlope.AutoCheckOnClick = true;
      this.MeasureSlope.ButtonStyle = eButtonStyle.ImageAndText;
      this.MeasureSlope.Image = global::BranoNex.Properties.Resources.MeasureSlope;
      this.MeasureSlope.Name = "MeasureSlope";
      this.MeasureSlope.Tag = "4";
      this.MeasureSlope.Text = "Slope";
      this.MeasureSlope.Click += new System.EventHandler(this.MeasureOnOff);
      // 
      // MeasureAvarage
      // 
      this.MeasureAvarage.AutoCheckOnClick = true;
      this.MeasureAvarage.ButtonStyle = eButtonStyle.ImageAndText;
      this.MeasureAvarage.Image = global::BranoNex.Properties.Resources.MeasureAverage;
      this.MeasureAvarage.Name = "MeasureAvarage";
      this.MeasureAvarage.Tag = "5";
      this.MeasureAvarage.Text = "Avarage";
      this.MeasureAvarage.Click += new System.EventHandler(this.MeasureOnOff);
      // 
      // ribbonBar3
      // 
      this.ribbonBar3.AutoOverflowEnabled = true;
      this.ribbonBar3.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
      this.ribbonBar3.BackgroundStyle.CornerType = eCornerType.Square;
      this.ribbonBar3.ContainerControlProcessDialogKey = true;
      this.ribbonBar3.DragDropSupport = true;
      this.ribbonBar3.Items.AddRange(new BaseItem[] {
            this.itemContainer3});
      this.ribbonBar3.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.ribbonBar3.Location = new System.Drawing.Point(0, 0);
      this.ribbonBar3.Name = "ribbonBar3";
      this.ribbonBar3.Size = new System.Drawing.Size(131, 101);
      this.ribbonBar3.Style = eDotNetBarStyle.StyleManagerControlled;
      this.ribbonBar3.TabIndex = 0;
      this.ribbonBar3.Text = "Curve";
      this.ribbonBar3.TitleStyle.CornerType = eCornerType.Square;
      this.ribbonBar3.TitleStyleMouseOver.CornerType = eCornerType.Square;
      // 
      // itemContainer3
      // 
      this.itemContainer3.BackgroundStyle.CornerType = eCornerType.Square;
      this.itemContainer3.LayoutOrientation = eOrientation.Vertical;
      this.itemContainer3.Name = "itemContainer3";
      this.itemContainer3.SubItems.AddRange(new BaseItem[] {
            this.labelItem2,
            this.MeasureItemSelect});
      this.itemContainer3.TitleStyle.CornerType = eCornerType.Square;
      // 
      // labelItem2
      // 
      this.labelItem2.Name = "labelItem2";
      this.labelItem2.Text = "Select a curve <br/>for Measurement";
      // 
      // MeasureItemSelect
      // 
      this.MeasureItemSelect.CanCustomize = false;
      this.MeasureItemSelect.ComboWidth = 120;
      this.MeasureItemSelect.DropDownHeight = 106;
      this.MeasureItemSelect.Name = "MeasureItemSelect";
      this.MeasureItemSelect.Text = "comboBoxItem1";
      this.MeasureItemSelect.SelectedIndexChanged += new System.EventHandler(this.MeasureItemSelectIndexChanged);
      this.MeasureItemSelect.GotFocus += new System.EventHandler(this.MeasureItemSelectGotFocus);
      // 
      // comboItem23 .. comboItem30
      // 
      this.comboItem23.Text = "100";
      this.comboItem24.Text = "500";
      this.comboItem25.Text = "1000";
      this.comboItem26.Text = "2000";
      this.comboItem27.Text = "5000";
      this.comboItem28.Text = "10000";
      this.comboItem29.Text = "20000";
      this.comboItem30.Text = "50000";
      // 
      // styleManager1
      // 
      this.styleManager1.ManagerStyle = eStyle.Office2010Blue;
      this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(43, 87, 154));
      // 
      // DrawChart
      // 
      this.DrawChart.Aspect.Orthogonal = false;
      this.DrawChart.Aspect.View3D = false;
      this.DrawChart.Axes.Bottom.MinorTickCount = 4;
      this.DrawChart.Dock = System.Windows.Forms.DockStyle.Fill;
      this.DrawChart.Header.Visible = false;
      this.DrawChart.Legend.Alignment = LegendAlignments.Bottom;
      this.DrawChart.Legend.LegendStyle = LegendStyles.Series;
      this.DrawChart.Legend.Visible = false;
      this.DrawChart.Location = new System.Drawing.Point(0, 0);
      this.DrawChart.Name = "DrawChart";
      this.DrawChart.Panel.MarginLeft = 0;
      this.DrawChart.Panning.MouseButton = System.Windows.Forms.MouseButtons.Middle;
      this.DrawChart.Size = new System.Drawing.Size(811, 405);
      this.DrawChart.TabIndex = 7;
      this.DrawChart.Zoomed += new System.EventHandler(this.DrawChart_Zoomed);
      this.DrawChart.UndoneZoom += new System.EventHandler(this.DrawChart_UndoneZoom);
      this.DrawChart.GetAxisLabel += new GetAxisLabelEventHandler(this.ChartGetAxisLabels);
      this.DrawChart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawChart_MouseDown);
      this.DrawChart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DrawChart_MouseUp);
      this.DrawChart.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.DrawChart_MouseWheel);
      // 
      // ViewRawChart
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(811, 405);
      this.Controls.Add(this.MergeRibbon01);
      this.Controls.Add(this.MergeRibbon02);
      this.Controls.Add(this.DrawChart);
      this.Name = "ViewRawChart";
      this.Text = "Chart";
      this.MergeRibbon01.ResumeLayout(false);
      this.MergeRibbon02.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
