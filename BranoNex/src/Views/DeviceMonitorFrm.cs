using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using SyleNo;
using LvLogger;

namespace BranoNex.Views
{
    /// <summary>
    ///     Monitor window for the raw data of a device: every chunk a source receives and every
    ///     message its splitter cuts from it, one line each, newest at the bottom.
    /// </summary>
    public class DeviceMonitorFrm : Form
    {
        // lines kept in the list, older ones are dropped
        private const int MaxLines = 1000;

        private ListBox monitorList;
        private IContainer components = null;
        private ProjectItems.DeviceMonitor deviceMonitor;

        public ProjectItems.DeviceMonitor DeviceMonitor
        {
            get { return deviceMonitor; }
            set { deviceMonitor = value; }
        }

        public DeviceMonitorFrm(ProjectItems.DeviceMonitor pDevMon)
        {
            DeviceMonitor = pDevMon;
            InitializeComponent();

            Logger.View.LogVerbose("Device Monitor Created - Device : " + (pDevMon.Device != null ? pDevMon.Device.Title : "none"));
        }

        ~DeviceMonitorFrm()
        {
            Logger.Project.LogVerbose("Destructor View DeviceMonitor");
        }

        /// <summary>
        ///     handler for DsCore.LogDeviceMonitor, raised on the source's reading thread
        /// </summary>
        public void LogDeviceMonitor(object sender, DataLogEventArgs e)
        {
            var line = string.Format("{0:HH:mm:ss.fff}  {1,-17}  {2}", e.Time, e.DataFlow, Printable(e.Text));
            if (!IsHandleCreated || IsDisposed)
                return;
            try
            {
                BeginInvoke((MethodInvoker)(() => AddLine(line)));
            }
            catch (InvalidOperationException)
            {
                // window closed meanwhile
            }
        }

        private void AddLine(string line)
        {
            monitorList.BeginUpdate();
            monitorList.Items.Add(line);
            while (monitorList.Items.Count > MaxLines)
                monitorList.Items.RemoveAt(0);
            monitorList.EndUpdate();
            monitorList.TopIndex = monitorList.Items.Count - 1;
        }

        /// <summary>
        ///     control characters are shown as their hex value, e.g. a form feed as [0C]
        /// </summary>
        private static string Printable(string text)
        {
            if (text == null)
                return string.Empty;
            var sb = new StringBuilder(text.Length);
            foreach (var c in text)
            {
                if (char.IsControl(c))
                    sb.AppendFormat("[{0:X2}]", (int)c);
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        public void DoFormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the parent MDI form is cancelled here, like the other views
            if (e.CloseReason == CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
            }
            else
            {
                Logger.View.LogWarning("Closing Device Monitor Form " + DeviceMonitor.ViewGuid);
                // save if necessary
                if (DeviceMonitor.ViewDelete == false)
                {
                    DeviceMonitor.Save(DeviceMonitor.ViewCodeClose);
                }

                // the sources stop sending to this window
                DeviceMonitor.CleanUpView();

                // destroy the view
                DeviceMonitor.ViewForm = null;
                DeviceMonitor = null;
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
            this.monitorList = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // monitorList
            // 
            this.monitorList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.monitorList.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.monitorList.HorizontalScrollbar = true;
            this.monitorList.IntegralHeight = false;
            this.monitorList.Location = new System.Drawing.Point(0, 0);
            this.monitorList.Name = "monitorList";
            this.monitorList.Size = new System.Drawing.Size(600, 300);
            this.monitorList.TabIndex = 1;
            // 
            // DeviceMonitorFrm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Controls.Add(this.monitorList);
            this.Name = "DeviceMonitorFrm";
            this.Text = "DeviceMonitorFrm";
            this.ResumeLayout(false);
        }
    }
}
