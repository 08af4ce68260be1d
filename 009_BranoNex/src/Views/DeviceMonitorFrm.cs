using System.Windows.Forms;
using SyleNo;

namespace BranoNex.Views
{
    /// <summary>
    ///     Monitor window for the raw data of a device.
    ///     Only the members its caller uses so far; the window itself comes with the device monitor issue.
    /// </summary>
    public class DeviceMonitorFrm : Form
    {
        public DeviceMonitorFrm(ProjectItems.DeviceMonitor pDevMon)
        {
        }

        public void LogDeviceMonitor(object sender, DataLogEventArgs e)
        {
        }

        public void DoFormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
