using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using LvLogger;

namespace SyleNo {
    /// <summary>
    /// Reads and writes a Unix device file (serial tty, pseudo-terminal or hidraw) on a background
    /// thread. mono's SerialPort cannot open a pseudo-terminal, so ttys are set up with stty and
    /// read as files; "min 0 time 1" lets a read return every 0.1 s so Close can end the thread.
    /// </summary>
    internal class DeviceFile {
        private FileStream reader, writer;
        private Thread thread;
        private volatile bool running;

        public static string SttyArgs(int baud, int dataBits, Parity parity, StopBits stopBits) {
            string par = parity == Parity.None ? "-parenb" : "parenb " + (parity == Parity.Odd || parity == Parity.Mark ? "parodd" : "-parodd")
                + (parity == Parity.Mark || parity == Parity.Space ? " cmspar" : "");
            return string.Format("{0} cs{1} {2} {3} raw -echo min 0 time 1", baud, dataBits, par, stopBits == StopBits.One ? "-cstopb" : "cstopb");
        }

        /// <summary>Runs stty on path (ignored when it is no tty), opens it and starts reading into received.</summary>
        public bool Open(string path, string sttyArgs, Action<byte[], int> received) {
            try {
                var stty = Process.Start(new ProcessStartInfo("stty", "-F " + path + " " + sttyArgs) { UseShellExecute = false, RedirectStandardError = true });
                stty.WaitForExit();
                if (stty.ExitCode != 0) Logger.Serial.LogWarning("stty {0}: {1}", path, stty.StandardError.ReadToEnd());
                reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
                writer = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            } catch (Exception ex) {
                Logger.Serial.LogException(ex);
                Close();
                return false;
            }
            running = true;
            thread = new Thread(() => {
                var buffer = new byte[4096];
                while (running) {
                    int n;
                    try { n = reader.Read(buffer, 0, buffer.Length); } catch (Exception) { break; }
                    if (n > 0) received(buffer, n);
                }
            }) { IsBackground = true };
            thread.Start();
            return true;
        }

        public void Write(byte[] data) {
            writer.Write(data, 0, data.Length);
            writer.Flush();
        }

        public void Close() {
            running = false;
            thread?.Join(1000);
            reader?.Dispose();
            writer?.Dispose();
            reader = writer = null;
        }
    }
}
