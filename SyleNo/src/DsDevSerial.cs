using System.IO;
using System.Text.RegularExpressions;

namespace SyleNo {
    /// <summary>A serial port found by DsSerial.UpdateDevices, with the names the device dialog shows.</summary>
    public class DsDevSerial : DsDevCore {
        /// <summary>
        /// Fills FriendlyName, ProductString, Manufacturer, Vid and Pid from the registry properties
        /// DsDevEnum read (Windows), or names a Unix port after its path.
        /// </summary>
        internal DsDevSerial Describe(string unixPort = null) {
            if (unixPort != null) {
                PortName = DevicePath = unixPort;
                FriendlyName = ProductString = Path.GetFileName(unixPort);
                return this;
            }
            FriendlyName = SPDRP.FriendlyName;
            ProductString = SPDRP.DeviceDesc;
            Manufacturer = SPDRP.Mfg;
            var ids = Regex.Match(string.Join(" ", SPDRP.HardwareId ?? new string[0]), @"VID_(\w{4}).*?PID_(\w{4})", RegexOptions.IgnoreCase);
            if (ids.Success) {
                Vid = ids.Groups[1].Value;
                Pid = ids.Groups[2].Value;
            }
            return this;
        }
    }
}
