using System;
using System.IO;
using System.Threading;
using SolsaFen;

namespace SyleNo {
    /// <summary>
    /// Reads a text log file through the chosen splitter, in the same chunks GetLineCount uses, so
    /// that count is exactly the number of packages queued. Setting: the file path.
    /// </summary>
    public class DsFile : DsCore {
        private const int Chunk = 4096;
        private volatile bool stop;

        public string FileName { get; set; }
        public bool FileReadActive { get; private set; }

        public DateTime FileCreationTime {
            get { return File.GetCreationTime(FileName); }
        }

        public override SourceTypes SourceType {
            get { return SourceTypes.File; }
        }

        /// <summary>Number of packages the file gives (the splitter run into a scratch queue).</summary>
        public int GetLineCount() {
            var queue = new SyncQueue<DataPackage>();
            var data = new DataRaw { RestDataString = string.Empty, RestDataBinary = new byte[0] };
            // Called before Start: the Stop that ended the last read must not cut this count short.
            stop = false;
            Read((part, n) => Feed(data, part, n, queue, null));
            return queue.CountItems();
        }

        public override bool Start() {
            if (!File.Exists(FileName)) return false;
            ClearData();
            stop = false;
            FileReadActive = true;
            new Thread(() => {
                try {
                    Read(Received);
                } finally {
                    FileReadActive = false;
                }
            }) { IsBackground = true }.Start();
            return true;
        }

        private void Read(Action<byte[], int> feed) {
            var bytes = File.ReadAllBytes(FileName);
            for (int i = 0; i < bytes.Length && !stop; i += Chunk) {
                var n = Math.Min(Chunk, bytes.Length - i);
                var part = new byte[n];
                Array.Copy(bytes, i, part, 0, n);
                feed(part, n);
            }
        }

        public override void Stop() {
            stop = true;
        }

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
