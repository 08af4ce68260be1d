using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LvLogger;

namespace SyleNo {
    /// <summary>
    /// Receives datagrams on LocalPort; only from RemoteHost/RemotePort unless those are "0.0.0.0"
    /// or 0. Setting: "localport||remotehost||remoteport".
    /// </summary>
    public class DsUdpReceiver : DsCore {
        private UdpClient client;

        public int LocalPort { get; set; }
        public string RemoteHost { get; set; } = IPAddress.Any.ToString();
        public int RemotePort { get; set; }

        public override SourceTypes SourceType {
            get { return SourceTypes.UdpReceiver; }
        }

        public override bool Start() {
            ClearData();
            IPAddress host;
            if (!IPAddress.TryParse(RemoteHost ?? string.Empty, out host)) host = IPAddress.Any;
            try {
                client = new UdpClient(LocalPort);
            } catch (Exception ex) {
                Logger.UdpReceiver.LogException(ex);
                return false;
            }
            var udp = client;
            new Thread(() => {
                try {
                    while (true) {
                        var from = new IPEndPoint(IPAddress.Any, 0);
                        var data = udp.Receive(ref from);
                        if ((host.Equals(IPAddress.Any) || host.Equals(from.Address)) && (RemotePort == 0 || RemotePort == from.Port))
                            Received(data, data.Length);
                    }
                } catch (Exception ex) {
                    Logger.UdpReceiver.LogVerbose("UDP receive ended: " + ex.Message);
                }
            }) { IsBackground = true }.Start();
            return true;
        }

        public override void Stop() {
            client?.Close();
            client = null;
        }

        public override string GetSetting() {
            return LocalPort + "||" + RemoteHost + "||" + RemotePort;
        }

        public override bool SetSetting(string setting) {
            var f = (setting ?? string.Empty).Split(new[] { "||" }, StringSplitOptions.None);
            int local, remote;
            if (f.Length < 3 || !int.TryParse(f[0], out local) || !int.TryParse(f[2], out remote)) return false;
            LocalPort = local;
            RemoteHost = f[1];
            RemotePort = remote;
            return true;
        }
    }
}
