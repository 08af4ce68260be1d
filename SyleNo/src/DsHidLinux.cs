using System;

namespace SyleNo {
    /// <summary>
    /// HID source on a hidraw-style device file: writes output reports and queues each input
    /// report (65 bytes: report ID 0 and 64 data bytes, as on Windows) as one package.
    /// Setting: "name||path||vid||pid".
    /// </summary>
    public class DsHidLinux : DsCore {
        private readonly DeviceFile file = new DeviceFile();
        private string[] setting;

        public DsHidLinux() {
            DataProcessorType = DataProcessorTypes.FixedFieldLengthTile;
            DataProcFixedLength = 65;
        }

        public override SourceTypes SourceType {
            get { return SourceTypes.HidLinux; }
        }

        public override bool Start() {
            if (setting == null) return false;
            ClearData();
            return file.Open(setting[1], "raw -echo min 0 time 1", Received);
        }

        public override void Stop() {
            file.Close();
        }

        public override void WriteBytes(byte[] data) {
            file.Write(data);
        }

        public override string GetSetting() {
            return setting == null ? null : string.Join("||", setting);
        }

        public override bool SetSetting(string value) {
            var f = (value ?? string.Empty).Split(new[] { "||" }, StringSplitOptions.None);
            if (f.Length < 4 || f[1].Length == 0) return false;
            setting = f;
            return true;
        }
    }
}
