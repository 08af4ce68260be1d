using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using LvLogger;

namespace SyleNo {
    /// <summary>
    /// USB HID source: each input report becomes one package (FixedFieldLengthTile with the report
    /// length), WriteBytes sends one output report. Windows: the device path opened with
    /// CreateFile. Unix: a hidraw-style device file (/dev/hidraw*).
    /// Setting: "name||path||vid||pid".
    /// </summary>
    public class DsHid : DsCore {
        private static readonly Guid HidClass = new Guid("4D1E55B2-F16F-11CF-88CB-001111000030");
        private readonly DeviceFile file = new DeviceFile();
        private FileStream stream;

        public DsHid() {
            DataProcessorType = DataProcessorTypes.FixedFieldLengthTile;
        }

        public DsDevHid HidDevice { get; set; }
        public List<DsDevHid> HidDevices { get; private set; } = new List<DsDevHid>();

        public override SourceTypes SourceType {
            get { return SourceTypes.Hid; }
        }

        public override void UpdateDevices(bool onlyPresent = true, bool ignoreException = false) {
            try {
                var list = new List<DsDevHid>();
                if (IsUnix)
                    list.AddRange(Directory.GetFiles("/dev", "hidraw*").OrderBy(p => p).Select(p => new DsDevHid { DevicePath = p }));
                else
                    DsDevEnum.EnumDevices(list, HidClass, onlyPresent, false, true, false);
                list.ForEach(d => d.EnumAddons());
                HidDevices = list;
            } catch (Exception ex) {
                Logger.EnumHid.LogException(ex);
                if (!ignoreException) throw;
            }
        }

        public override bool Start() {
            if (HidDevice == null || HidDevice.InputReportByteLength <= 0) return false;
            ClearData();
            DataProcFixedLength = HidDevice.InputReportByteLength;
            if (IsUnix) return file.Open(HidDevice.DevicePath, "raw -echo min 0 time 1", Received);
            var handle = DsKernel.CreateFile(HidDevice.DevicePath, FileAccess.ReadWrite, FileShare.ReadWrite, IntPtr.Zero, FileMode.Open,
                DsKernel.FileAttributes.Overlapped, IntPtr.Zero);
            if (handle.IsInvalid) return false;
            stream = new FileStream(handle, FileAccess.ReadWrite, 1, true);
            var reading = stream;
            new Thread(() => {
                var report = new byte[HidDevice.InputReportByteLength];
                try {
                    int n;
                    while ((n = reading.Read(report, 0, report.Length)) > 0) Received(report, n);
                } catch (Exception ex) {
                    Logger.Hid.LogVerbose("HID read ended: " + ex.Message);
                }
            }) { IsBackground = true }.Start();
            return true;
        }

        public override void Stop() {
            file.Close();
            stream?.Dispose();
            stream = null;
        }

        public override void WriteBytes(byte[] data) {
            if (stream != null) stream.Write(data, 0, data.Length);
            else file.Write(data);
        }

        public override string GetSetting() {
            if (HidDevice == null) return null;
            return string.Join("||", HidDevice.FriendlyName, HidDevice.DevicePath, HidDevice.Vid, HidDevice.Pid);
        }

        public override bool SetSetting(string setting) {
            var f = (setting ?? string.Empty).Split(new[] { "||" }, StringSplitOptions.None);
            if (f.Length < 4) return false;
            // the path changes when the device is plugged elsewhere, VID and PID do not
            HidDevice = HidDevices.FirstOrDefault(d => d.Vid == f[2] && d.Pid == f[3]) ?? HidDevices.FirstOrDefault(d => d.DevicePath == f[1]);
            if (HidDevice == null) {
                HidDevice = new DsDevHid { DevicePath = f[1] };
                HidDevice.EnumAddons();
            }
            return true;
        }
    }
}
