using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Devart.Data.MySql;
using SolsaFen.Device;
using LvLogger;

namespace BranoNex.Views
{
    public class ViewLiveText : Form
    {
        private Thread dataHandler;
        private bool dataHandlerActive;
        private int maxCaptionLength;
        private object Locker = new object();
        private TextBox textBox1;
        private IContainer components = null;
        private ProjectItems.LiveText liveText;
        private List<Sensor> sensorValues;
        public ProjectItems.LiveText LiveText
        {
            get { return liveText; }
            set { liveText = value; }
        }
        public List<Sensor> SensorValues
        {
            get { return sensorValues; }
            set { sensorValues = value; }
        }
        public ViewLiveText(ProjectItems.LiveText pLvTx)
        {
            // LiveText Window as Content
            LiveText = pLvTx;
            InitializeComponent();

            SensorValues = new List<Sensor>();
            ProjectItems.Base.GetSensorValues(pLvTx.Project.ConnectionString, pLvTx.DeviceId, pLvTx.Channel, SensorValues);
            PrepareView();

            Logger.View.LogVerbose("Text View Created - Use Table : " + pLvTx.DataTableName);
        }
        ~ViewLiveText()
        {
            Logger.Project.LogVerbose("Destructor View LiveText");
        }
        public void OnCheckedChanged(object sender, EventArgs e)
        {
            // SensorValues might be empty - try to get it again (when user select to read before first reading was valid)
            if (SensorValues.Count == 0)
            {
                // A window created before the first valid reading starts with no sensors. They are
                // fetched again here when the user switches reading on.
                ProjectItems.Base.GetSensorValues(LiveText.Project.ConnectionString, LiveText.DeviceId, LiveText.Channel, SensorValues);
                PrepareView();
            }

            if (SensorValues.Count > 0)
            {
                // Each press flips the state. Starting always creates a new thread, so a second
                // start before the old loop has seen the flag cleared lets two readers run at
                // once.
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
                    dataHandlerActive = false;
                }
                else
                {
                    dataHandlerActive = true;
                    dataHandler = new Thread(new ThreadStart(GetData));
                    // STA lets the thread use apartment-bound COM components.
                    dataHandler.SetApartmentState(ApartmentState.STA);
                    dataHandler.Start();
                }
            }
        }
        private void PrepareView()
        {
            if (SensorValues.Count == 0)
            {
                Logger.View.LogWarning("Live Text View - No Sensors found in DB");
            }
        }
        private void GetData()
        {
            Logger.Project.LogVerbose("Start Thread for Data Reading (ViewLivetext)");
            // The flag is read without the lock. A stop request takes effect only after the
            // current round and its 2000 ms sleep.
            while (dataHandlerActive)
            {
                // for each update
                MySqlConnection con = null;
                MySqlDataReader reader = null;
                try
                {
                    // create connection
                    con = new MySqlConnection(LiveText.Project.ConnectionString);
                    con.Open();

                    // get sensornames
                    string names = null;
                    // The sensors in the SELECT, in column order, for the units beside the values.
                    List<Sensor> shownSensors = new List<Sensor>();
                    foreach (Sensor sensor in SensorValues)
                    {
                        if ((sensor.ValueType == typeof(double))
                            || (sensor.ValueType == typeof(DateTime))
                            || (sensor.ValueType == typeof(int)))
                        {
                            // get the new titles - otherwise it could cause the problem (the wrong position) that
                            // the new values arn't written to the db and the title yet - so we read the wrong information
                            string title = (!String.IsNullOrEmpty(sensor.TitleNew)) ? sensor.TitleNew : sensor.Title;
                            // Backticks inside a title are doubled so the name stays one quoted
                            // MySQL identifier. For example, a`b becomes `a``b`.
                            title = (title ?? String.Empty).Replace("`", "``");

                            names += (names == null) ? ("`" + title + "`") :
                                       (", `" + title + "`");
                            shownSensors.Add(sensor);
                        }
                    }

                    // get max index
                    int? max = SolsaFen.Database.DbData.GetMaxIndex(LiveText.Project.ConnectionString, LiveText.DataTableName);

                    // definition und ausfuehrung des sql kommandos
                    if (max != null)
                    {
                        // If no sensor has a readable type, names stays null and the query becomes
                        // "SELECT  FROM ...". That fails and is logged by the catch below, and the
                        // loop tries again after the pause.
                        string sql = string.Format("SELECT " + names + " FROM " + LiveText.DataTableName + " WHERE ID = {0}", max);

                        MySqlCommand cmd = new MySqlCommand(sql, con);

                        // definition des datareaders
                        reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            // ausgabe in die textbox
                            // Anzahl der felder, die reader empfangen hat 
                            int num = reader.FieldCount;

                            // Variable toshow auf null setzen 
                            string toshow = null;

                            // Definition der Laenge bzw. des Anzeigebreichs der caption 
                            maxCaptionLength = 0;
                            for (int i = 0; i < num; i++)
                            {
                                if (reader.GetName(i).Length > maxCaptionLength)
                                {
                                    maxCaptionLength = reader.GetName(i).Length;
                                }
                            }
                            // with some extra spaces
                            maxCaptionLength += 2;

                            // anzeige von breite, name
                            for (int i = 0; i < num; i++)
                            {
                                // Ausgabe des Namens
                                toshow += reader.GetName(i).PadRight(maxCaptionLength, ' ');

                                // ggf. weitere Formatierung
                                Type type = reader.GetFieldType(i);
                                if (type == typeof(Double))
                                {
                                    // Column i belongs to the i-th sensor of the SELECT.
                                    toshow += reader.GetDouble(i).ToString("0.000") + " " + shownSensors[i].ValueUnit;
                                }
                                if (type == typeof(int))
                                {
                                    toshow += reader.GetInt32(i) + " " + shownSensors[i].ValueUnit;
                                }
                                if (type == typeof(DateTime))
                                {
                                    toshow += reader.GetDateTime(i);
                                }

                                // newline
                                toshow += "\r\n";
                            }
                            toshow += "Table Position".PadRight(maxCaptionLength, ' ');
                            toshow += max;

                            // The flag is checked under the same lock that Active uses. Once
                            // Active(false) returns, no further text is posted to the box.
                            lock (Locker)
                            {
                                if (dataHandlerActive)
                                    textBox1.Invoke(new MethodInvoker(() => textBox1.Text = toshow));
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
                    // Datareader schliessen 
                    if (reader != null)
                    {
                        reader.Close();
                    }

                    // Connection schliessen 
                    if (con != null)
                    {
                        con.Close();
                    }
                }
                Thread.Sleep(2000);
            }
            Logger.Project.LogWarning("End Thread for ViewLiveText");
        }

        public void DoFormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the parent MDI form is cancelled here, so this view stays open and its state
            // is not saved on that path.
            if (e.CloseReason == CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
            }
            else
            {
                Logger.View.LogWarning("Closing Live Text Form " + LiveText.ViewGuid);
                // save if necessary
                if (LiveText.ViewDelete == false)
                {
                    // save when actual values
                    LiveText.Save(LiveText.ViewCodeClose);
                }

                // close data capturing
                LiveText.Active(false);
                // reset pointer values and so on
                LiveText.CleanUpView();

                // destroy the view (same as me (this) below)
                LiveText.ViewForm = null;
                // don't point to this anymore
                LiveText = null;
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
        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(441, 296);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = "Values as text should appear here ...";
            // 
            // ViewLiveText
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(441, 296);
            this.Controls.Add(this.textBox1);
            this.Name = "ViewLiveText";
            this.Text = "ViewLiveText";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
