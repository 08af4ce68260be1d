using System.IO;
using System.Threading;

namespace SyleNo {
    /// <summary>
    /// Reads a binary log file as one block (a custom splitter such as Flytrex's drops what it
    /// cannot use, so the file is not cut into chunks). Setting: the file path.
    /// </summary>
    public class DsBinary : DsCore {
        public string FileName { get; set; }
        public bool FileReadActive { get; private set; }

        public override SourceTypes SourceType {
            get { return SourceTypes.Binary; }
        }

        /// <summary>Bytes received but not yet split.</summary>
        public int RawDataPresent() {
            lock (Data) return Data.RestDataBinary.Length;
        }

        public override bool Start() {
            if (!File.Exists(FileName)) return false;
            ClearData();
            FileReadActive = true;
            new Thread(() => {
                try {
                    var bytes = File.ReadAllBytes(FileName);
                    Received(bytes, bytes.Length);
                } finally {
                    FileReadActive = false;
                }
            }) { IsBackground = true }.Start();
            return true;
        }

        public override void Stop() { }

        public override string GetSetting() {
            return FileName;
        }

        public override bool SetSetting(string setting) {
            if (string.IsNullOrEmpty(setting)) return false;
            FileName = setting;
            return true;
        }
    }
}
