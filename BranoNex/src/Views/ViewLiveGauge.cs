/*
 * Shows two live sensor values of one channel as needles on a drawn dial. The constructor loads
 * the channel's sensors and fills both lists, and picking an entry sets Sensor1 or Sensor2 and
 * clears that needle's value and range. While reading is on, a background thread checks the
 * highest row ID of the channel table every pass. Only when that ID differs from lastIndex does it
 * read the two chosen columns, feed them through SetValue and ask the UI thread to repaint.
 * DialPaint copies the shared state under Locker, turns each min/max into a rounded scale with
 * NiceScale, and draws rings, ticks, needles and the value texts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Devart.Data.MySql;
using SolsaFen.Device;
using LvLogger;

namespace BranoNex.Views
{
    /// <summary>
    /// Circular gauge with two needles for two sensors of a channel, chosen in the two lists above
    /// the dial. Like the live text view it reads the last row of the channel table every 2 s
    /// while the node's checkbox is checked. Each needle has its own scale (outer ring red for the
    /// first sensor, inner ring blue for the second), from 0 (or the lowest negative value) up to
    /// a round value above the highest value seen.
    /// </summary>
    public class ViewLiveGauge : Form
    {
        /// <summary>
        /// Reader thread created by Active(true). A new thread object is made on every start.
        /// </summary>
        private Thread dataHandler;
        /// <summary>
        /// Polled at the top of each GetData pass. Clearing it ends the loop only after the current
        /// pass and its 2 s sleep, so a stop takes effect with up to one pass of delay.
        /// </summary>
        private bool dataHandlerActive;
        /// <summary>
        /// Guards the needle values, their ranges, lastIndex and the sensor check in GetData
        /// between the reader thread and the UI thread.
        /// </summary>
        private object Locker = new object();
        private IContainer components = null;
        private Panel panelSelect;
        private PictureBox Dial;
        public ComboBoxEx ComboValue1;
        public ComboBoxEx ComboValue2;

        // Last values read and the lowest / highest value seen per needle (scale).
        private double? value1;
        private double? value2;
        /// <summary>
        /// Reset to 0 on a new selection and only widened in SetValue, so a scale always includes
        /// zero: readings 3 and 7 give min 0 and max 7.
        /// </summary>
        private double min1, max1, min2, max2;
        /// <summary>
        /// ID of the row last shown. It is set to 0 after a selection change, so the next poll
        /// reads the newest row again even if no new row arrived.
        /// </summary>
        private int lastIndex;

        public ProjectItems.LiveGauge LiveGauge { get; set; }

        /// <summary>
        /// Sensors of the channel in list order. The index of an entry in either combo box is its
        /// index here.
        /// </summary>
        public List<Sensor> SensorValues { get; set; }

        /// <summary>
        /// Sensor of the first (red) needle
        /// </summary>
        public Sensor Sensor1 { get; set; }

        /// <summary>
        /// Sensor of the second (blue) needle
        /// </summary>
        public Sensor Sensor2 { get; set; }

        public ViewLiveGauge(ProjectItems.LiveGauge pLvGauge)
        {
            LiveGauge = pLvGauge;
            InitializeComponent();

            SensorValues = new List<Sensor>();
            // SensorValues is handed over to be filled and can come back empty, in which case
            // OnCheckedChanged asks again later.
            ProjectItems.Base.GetSensorValues(pLvGauge.Project.ConnectionString, pLvGauge.DeviceId, pLvGauge.Channel, SensorValues);
            PrepareView();

            Logger.View.LogVerbose("Gauge View Created - Use Table : " + pLvGauge.DataTableName);
        }

        ~ViewLiveGauge()
        {
            Logger.Project.LogVerbose("Destructor View LiveGauge");
        }

        /// <summary>
        /// Fills both lists with all sensors of the channel (same order as SensorValues, the saved
        /// settings select by that index) and preselects the first two.
        /// </summary>
        private void PrepareView()
        {
            ComboValue1.Items.Clear();
            ComboValue2.Items.Clear();
            // With no sensors, both lists stay empty and no index is set, so Sensor1 and Sensor2
            // stay null and GetData never queries.
            if (SensorValues.Count == 0)
            {
                Logger.View.LogWarning("Live Gauge View - No Sensors found in DB");
                return;
            }
            foreach (Sensor sensor in SensorValues)
            {
                // TitleNew, when set, replaces Title. Column makes the same choice, so the list
                // text and the queried column name agree.
                string title = (!String.IsNullOrEmpty(sensor.TitleNew)) ? sensor.TitleNew : sensor.Title;
                ComboValue1.Items.Add(title + " [" + sensor.ValueUnit + "]");
                ComboValue2.Items.Add(title + " [" + sensor.ValueUnit + "]");
            }
            // Setting SelectedIndex raises SelectedIndexChanged, which assigns Sensor1 and
            // Sensor2. With a single sensor, both needles show it.
            ComboValue1.SelectedIndex = 0;
            ComboValue2.SelectedIndex = SensorValues.Count > 1 ? 1 : 0;
        }

        private void ComboValue1SelectedIndexChanged(object sender, EventArgs e)
        {
            lock (Locker)
            {
                // An index of -1 leaves no sensor, which GetData treats as nothing to read.
                Sensor1 = ComboValue1.SelectedIndex >= 0 ? SensorValues[ComboValue1.SelectedIndex] : null;
                value1 = null;
                min1 = max1 = 0;
                // Forces the newest row to be read again for the new sensor instead of waiting for
                // the next row.
                lastIndex = 0;
            }
            // Repaints at once, so the cleared needle disappears and its text shows '-' until data
            // arrives.
            Dial.Invalidate();
        }

        private void ComboValue2SelectedIndexChanged(object sender, EventArgs e)
        {
            lock (Locker)
            {
                Sensor2 = ComboValue2.SelectedIndex >= 0 ? SensorValues[ComboValue2.SelectedIndex] : null;
                value2 = null;
                min2 = max2 = 0;
                lastIndex = 0;
            }
            Dial.Invalidate();
        }

        public void OnCheckedChanged(object sender, EventArgs e)
        {
            // A window created before the first valid reading starts with no sensors. They are
            // fetched again here when the user switches reading on.
            if (SensorValues.Count == 0)
            {
                ProjectItems.Base.GetSensorValues(LiveGauge.Project.ConnectionString, LiveGauge.DeviceId, LiveGauge.Channel, SensorValues);
                PrepareView();
            }

            // Each check change toggles reading: it starts if stopped and stops if running.
            // Without sensors, the checkbox is reset with this handler detached, so resetting it
            // does not call this method again.
            if (SensorValues.Count > 0)
            {
                Active(!dataHandlerActive);
            }
            else
            {
                ((DevComponents.DotNetBar.CheckBoxItem)sender).CheckedChanged -= OnCheckedChanged;
                ((DevComponents.DotNetBar.CheckBoxItem)sender).CheckState = CheckState.Unchecked;
                ((DevComponents.DotNetBar.CheckBoxItem)sender).CheckedChanged += OnCheckedChanged;
            }
        }

        public void Active(bool run)
        {
            lock (Locker)
            {
                if (!run)
                {
                    // Only the flag is cleared. The thread is not joined and finishes its current
                    // pass on its own.
                    dataHandlerActive = false;
                }
                else
                {
                    dataHandlerActive = true;
                    dataHandler = new Thread(new ThreadStart(GetData));
                    dataHandler.SetApartmentState(ApartmentState.STA);
                    dataHandler.Start();
                }
            }
        }

        private static string Column(Sensor sensor)
        {
            string title = (!String.IsNullOrEmpty(sensor.TitleNew)) ? sensor.TitleNew : sensor.Title;
            // Wraps the name in backticks and doubles any backtick inside it, as MySQL quotes
            // identifiers: a`b becomes `a``b`. A null title gives an empty quoted name.
            return "`" + (title ?? String.Empty).Replace("`", "``") + "`";
        }

        /// <summary>
        /// Reads both chosen sensors from the last row of the table every 2 s.
        /// </summary>
        private void GetData()
        {
            Logger.Project.LogVerbose("Start Thread for Data Reading (ViewLiveGauge)");
            while (dataHandlerActive)
            {
                MySqlConnection con = null;
                MySqlDataReader reader = null;
                try
                {
                    // Local copies are used for the query and compared again under the lock below,
                    // so a result read for a selection that changed meanwhile is dropped.
                    Sensor sensor1 = Sensor1;
                    Sensor sensor2 = Sensor2;
                    int? max = SolsaFen.Database.DbData.GetMaxIndex(LiveGauge.Project.ConnectionString, LiveGauge.DataTableName);

                    // A null maximum, a missing sensor or a row already shown skips the query for
                    // this pass.
                    if (max != null && sensor1 != null && sensor2 != null && max != lastIndex)
                    {
                        con = new MySqlConnection(LiveGauge.Project.ConnectionString);
                        con.Open();
                        string sql = "SELECT " + Column(sensor1) + ", " + Column(sensor2) + " FROM " + LiveGauge.DataTableName + " WHERE ID = @id";
                        MySqlCommand cmd = new MySqlCommand(sql, con);
                        // The row ID goes in as a parameter. Only the quoted column names and the
                        // table name are put into the text.
                        cmd.Parameters.AddWithValue("id", max);
                        reader = cmd.ExecuteReader();
                        if (reader.Read())
                        {
                            // DBNull becomes null, which SetValue ignores, so an empty cell leaves
                            // the needle where it was.
                            double? read1 = reader.IsDBNull(0) ? (double?)null : Convert.ToDouble(reader.GetValue(0));
                            double? read2 = reader.IsDBNull(1) ? (double?)null : Convert.ToDouble(reader.GetValue(1));
                            lock (Locker)
                            {
                                // A selection changed meanwhile starts the needle anew.
                                if (sensor1 == Sensor1 && sensor2 == Sensor2)
                                {
                                    SetValue(read1, ref value1, ref min1, ref max1);
                                    SetValue(read2, ref value2, ref min2, ref max2);
                                    lastIndex = max.Value;
                                }
                                // BeginInvoke does not wait for the UI thread, so calling it while
                                // holding Locker cannot block against DialPaint, which takes the
                                // same lock.
                                if (dataHandlerActive)
                                    Dial.BeginInvoke(new MethodInvoker(Dial.Invalidate));
                            }
                        }
                    }
                }
                catch (MySqlException ex)
                {
                    Logger.View.LogError(string.Format("MySQL Error: {0}", ex));
                }
                catch (Exception ex)
                {
                    Logger.View.LogError(string.Format("Error: {0}", ex));
                }
                finally
                {
                    // Reader and connection are closed on every path, including after an
                    // exception, before the sleep.
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    if (con != null)
                    {
                        con.Close();
                    }
                }
                // Also runs after an error, so a failing database is retried every 2 s rather than
                // in a tight loop.
                Thread.Sleep(2000);
            }
            Logger.Project.LogWarning("End Thread for ViewLiveGauge");
        }

        /// <summary>
        /// Keeps an empty cell from moving the needle; the scale grows with the values seen.
        /// </summary>
        private static void SetValue(double? read, ref double? value, ref double min, ref double max)
        {
            if (read == null) return;
            value = read;
            if (read.Value < min) min = read.Value;
            if (read.Value > max) max = read.Value;
        }

        /// <summary>
        /// Rounds up to 1, 2 or 5 times a power of ten: 13.2 gives 20, 0.31 gives 0.5.
        /// </summary>
        public static double NiceScale(double value)
        {
            // A maximum of zero or below, meaning no positive reading yet, gives the default scale
            // end 1.
            if (value <= 0) return 1;
            // power is the largest power of ten not above value, and the loop returns the first of
            // 1, 2, 5 or 10 times it that reaches value: 7 gives 10, and 200 stays 200.
            double power = Math.Pow(10, Math.Floor(Math.Log10(value)));
            foreach (double step in new[] { 1.0, 2.0, 5.0, 10.0 })
            {
                if (step * power >= value) return step * power;
            }
            return 10 * power;
        }

        // The dial spans 270 degrees, starting bottom left (135 degrees, clockwise).
        private const float StartAngle = 135;
        private const float SweepAngle = 270;

        private static PointF OnCircle(PointF center, float radius, float angle)
        {
            // Screen y grows downward, so a growing angle turns clockwise, the same sense DrawArc
            // uses: 90 points straight down.
            double rad = angle * Math.PI / 180;
            return new PointF(center.X + (float)(radius * Math.Cos(rad)), center.Y + (float)(radius * Math.Sin(rad)));
        }

        private void DrawScale(Graphics g, PointF center, float radius, double low, double high, Color color, bool labelsOutside)
        {
            using (Pen pen = new Pen(color, 2))
            using (Brush brush = new SolidBrush(color))
            using (Font font = new Font("Arial", 7F))
            {
                g.DrawArc(pen, center.X - radius, center.Y - radius, 2 * radius, 2 * radius, StartAngle, SweepAngle);
                // Eleven ticks 27 degrees apart, with labels on the even ones, so six labels: a
                // 0..20 scale reads 0, 4, 8, 12, 16, 20.
                for (int tick = 0; tick <= 10; tick++)
                {
                    float angle = StartAngle + SweepAngle * tick / 10;
                    g.DrawLine(pen, OnCircle(center, radius, angle), OnCircle(center, radius + (labelsOutside ? 5 : -5), angle));
                    if (tick % 2 != 0) continue;
                    string text = (low + (high - low) * tick / 10).ToString("0.##");
                    SizeF size = g.MeasureString(text, font);
                    // Labels sit outside the red ring and inside the blue ring, moved out by half
                    // their width so they clear the ticks.
                    PointF pos = OnCircle(center, radius + (labelsOutside ? 8 + size.Width / 2 : -10 - size.Width / 2), angle);
                    g.DrawString(text, font, brush, pos.X - size.Width / 2, pos.Y - size.Height / 2);
                }
            }
        }

        private void DrawNeedle(Graphics g, PointF center, float length, double? value, double low, double high, Color color)
        {
            if (value == null) return;
            // The fraction is clamped to 0..1, so an out-of-range value pins the needle at an end:
            // 13.2 on 0..20 gives 0.66 and an angle of 135 + 178.2 = 313.2. high is always
            // positive and low never above 0, so the divisor is never zero.
            double part = (value.Value - low) / (high - low);
            float angle = StartAngle + SweepAngle * (float)Math.Max(0, Math.Min(1, part));
            using (Pen pen = new Pen(color, 3) { EndCap = LineCap.ArrowAnchor })
            {
                g.DrawLine(pen, center, OnCircle(center, length, angle));
            }
        }

        private void DialPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(Color.White);

            double? v1, v2;
            double low1, high1, low2, high2;
            lock (Locker)
            {
                v1 = value1;
                v2 = value2;
                // A negative minimum is rounded away from zero the same way, so -13.2 gives -20.
                // Otherwise the scale starts at 0.
                low1 = min1 < 0 ? -NiceScale(-min1) : 0;
                high1 = NiceScale(max1);
                low2 = min2 < 0 ? -NiceScale(-min2) : 0;
                high2 = NiceScale(max2);
            }

            Rectangle area = Dial.ClientRectangle;
            // Room for the value texts below the dial.
            float size = Math.Min(area.Width, area.Height - 30);
            // Below 60 px, only the white background is drawn.
            if (size < 60) return;
            PointF center = new PointF(area.Width / 2F, (size / 2F) + 2);
            // 24 px stay free around the outer ring for its outside labels. The inner ring sits 22
            // px further in, with its labels inside.
            float outer = size / 2F - 24;
            float inner = outer - 22;

            DrawScale(g, center, outer, low1, high1, Color.Red, true);
            DrawScale(g, center, inner, low2, high2, Color.Blue, false);
            DrawNeedle(g, center, outer - 2, v1, low1, high1, Color.Red);
            DrawNeedle(g, center, inner - 2, v2, low2, high2, Color.Blue);
            g.FillEllipse(Brushes.Black, center.X - 4, center.Y - 4, 8, 8);

            using (Font font = new Font("Courier New", 8.25F, FontStyle.Bold))
            {
                // Values use three decimals, and '-' stands for a needle with no reading yet.
                if (Sensor1 != null)
                    g.DrawString((v1.HasValue ? v1.Value.ToString("0.000") : "-") + " " + Sensor1.ValueUnit, font, Brushes.Red, 4, area.Height - 30);
                if (Sensor2 != null)
                    g.DrawString((v2.HasValue ? v2.Value.ToString("0.000") : "-") + " " + Sensor2.ValueUnit, font, Brushes.Blue, 4, area.Height - 16);
            }
        }

        public void DoFormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the parent MDI form is cancelled here, so this view stays open.
            if (e.CloseReason == CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
            }
            else
            {
                Logger.View.LogWarning("Closing Live Gauge Form " + LiveGauge.ViewGuid);
                // Save runs while LiveGauge is still set. The links between view and gauge item
                // are cleared last, after reading is stopped.
                if (LiveGauge.ViewDelete == false)
                {
                    LiveGauge.Save(LiveGauge.ViewCodeClose);
                }
                LiveGauge.Active(false);
                LiveGauge.CleanUpView();
                LiveGauge.ViewForm = null;
                LiveGauge = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The dial fills the space below the 42 px selection panel. DialPaint derives all geometry
        /// from its client size, so the Resize handler repaints it on every size change.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelSelect = new System.Windows.Forms.Panel();
            this.ComboValue1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.ComboValue2 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.Dial = new System.Windows.Forms.PictureBox();
            this.panelSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Dial)).BeginInit();
            this.SuspendLayout();
            // 
            // panelSelect
            // 
            this.panelSelect.Controls.Add(this.ComboValue2);
            this.panelSelect.Controls.Add(this.ComboValue1);
            this.panelSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSelect.Name = "panelSelect";
            this.panelSelect.Size = new System.Drawing.Size(215, 42);
            // 
            // ComboValue1
            // 
            this.ComboValue1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ComboValue1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboValue1.ForeColor = System.Drawing.Color.Red;
            this.ComboValue1.Name = "ComboValue1";
            this.ComboValue1.TabIndex = 0;
            this.ComboValue1.SelectedIndexChanged += new System.EventHandler(this.ComboValue1SelectedIndexChanged);
            // 
            // ComboValue2
            // 
            this.ComboValue2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ComboValue2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboValue2.ForeColor = System.Drawing.Color.Blue;
            this.ComboValue2.Name = "ComboValue2";
            this.ComboValue2.TabIndex = 1;
            this.ComboValue2.SelectedIndexChanged += new System.EventHandler(this.ComboValue2SelectedIndexChanged);
            // 
            // Dial
            // 
            this.Dial.BackColor = System.Drawing.Color.White;
            this.Dial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Dial.Name = "Dial";
            this.Dial.TabStop = false;
            this.Dial.Paint += new System.Windows.Forms.PaintEventHandler(this.DialPaint);
            this.Dial.Resize += (sender, e) => this.Dial.Invalidate();
            // 
            // ViewLiveGauge
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(215, 210);
            this.Controls.Add(this.Dial);
            this.Controls.Add(this.panelSelect);
            this.Name = "ViewLiveGauge";
            this.Text = "ViewLiveGauge";
            this.panelSelect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Dial)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
