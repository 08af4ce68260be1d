using System;
using System.Net.Sockets;
using System.Threading;
using LvLogger;

namespace SyleNo {
    /// <summary>Connects to a logger that serves its data on IpHost:Port. Setting: "host||port".</summary>
    public class DsTcpClient : DsCore {
        private TcpClient client;

        public string IpHost { get; set; }
        public int Port { get; set; }

        public override SourceTypes SourceType {
            get { return SourceTypes.TcpClient; }
        }

        public override bool Start() {
            ClearData();
            try {
                client = new TcpClient();
                client.Connect(IpHost, Port);
            } catch (Exception ex) {
                Logger.TcpClient.LogException(ex);
                client = null;
                return false;
            }
            var stream = client.GetStream();
            new Thread(() => {
                var buffer = new byte[4096];
                try {
                    int n;
                    while ((n = stream.Read(buffer, 0, buffer.Length)) > 0) Received(buffer, n);
                } catch (Exception ex) {
                    Logger.TcpClient.LogVerbose("TCP read ended: " + ex.Message);
                }
            }) { IsBackground = true }.Start();
            return true;
        }

        public override void Stop() {
            client?.Close();
            client = null;
        }

        public override void WriteBytes(byte[] data) {
            client?.GetStream().Write(data, 0, data.Length);
        }

        public override string GetSetting() {
            return IpHost + "||" + Port;
        }

        public override bool SetSetting(string setting) {
            var f = (setting ?? string.Empty).Split(new[] { "||" }, StringSplitOptions.None);
            int port;
            if (f.Length < 2 || !int.TryParse(f[1], out port)) return false;
            IpHost = f[0];
            Port = port;
            return true;
        }
    }
}
