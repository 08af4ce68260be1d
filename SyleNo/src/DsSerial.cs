using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using LvLogger;

namespace SyleNo {
    /// <summary>
    /// Serial port source chosen in the device dialog. Windows: System.IO.Ports.SerialPort on a
    /// port enumerated through SetupAPI. Unix: /dev ports, set with stty and read as a file.
    /// Setting: "port||baud||databits||parity||stopbits||dtr||rts".
    /// </summary>
    public class DsSerial : DsCore {
        private static readonly Guid PortsClass = new Guid("4D36E978-E325-11CE-BFC1-08002BE10318");
        private readonly DeviceFile file = new DeviceFile();
        private SerialPort port;

        public int Baudrate { get; set; } = 9600;
        public int DataBits { get; set; } = 8;
        public Parity Parity { get; set; } = Parity.None;
        public StopBits StopBits { get; set; } = StopBits.One;
        public bool Dtr { get; set; }
        public bool Rts { get; set; }
        public DsDevSerial SerialDevice { get; set; }
        public List<DsDevSerial> SerialDevices { get; private set; } = new List<DsDevSerial>();

        public override SourceTypes SourceType {
            get { return SourceTypes.Serial; }
        }

        public override void UpdateDevices(bool onlyPresent = true, bool ignoreException = false) {
            try {
                var list = new List<DsDevSerial>();
                if (IsUnix) {
                    foreach (var name in new[] { "ttyUSB*", "ttyACM*", "ttyS*" }.SelectMany(p => Directory.GetFiles("/dev", p)).OrderBy(p => p)) {
                        // unused 8250 ports (ttyS*) report uart type 0
                        var type = "/sys/class/tty/" + Path.GetFileName(name) + "/type";
                        if (!onlyPresent || !File.Exists(type) || File.ReadAllText(type).Trim() != "0")
                            list.Add(new DsDevSerial().Describe(name));
                    }
                } else {
                    DsDevEnum.EnumDevices(list, PortsClass, onlyPresent, true, false, false);
                    list.RemoveAll(d => string.IsNullOrEmpty(d.PortName));
                    list.ForEach(d => d.Describe());
                }
                SerialDevices = list;
            } catch (Exception ex) {
                Logger.EnumSerial.LogException(ex);
                if (!ignoreException) throw;
            }
        }

        public override bool Start() {
            if (SerialDevice == null || string.IsNullOrEmpty(SerialDevice.PortName)) return false;
            ClearData();
            if (IsUnix) return file.Open(SerialDevice.PortName, DeviceFile.SttyArgs(Baudrate, DataBits, Parity, StopBits), Received);
            try {
                var sp = port = new SerialPort(SerialDevice.PortName, Baudrate, Parity, DataBits, StopBits) { DtrEnable = Dtr, RtsEnable = Rts };
                sp.DataReceived += (s, e) => {
                    var buffer = new byte[sp.BytesToRead];
                    Received(buffer, sp.Read(buffer, 0, buffer.Length));
                };
                sp.Open();
                return true;
            } catch (Exception ex) {
                Logger.Serial.LogException(ex);
                return false;
            }
        }

        public override void Stop() {
            file.Close();
            port?.Close();
            port = null;
        }

        public override void WriteBytes(byte[] data) {
            if (port != null) port.Write(data, 0, data.Length);
            else file.Write(data);
        }

        public override string GetSetting() {
            if (SerialDevice == null) return null;
            return string.Join("||", SerialDevice.PortName, Baudrate, DataBits, Parity, StopBits, Dtr, Rts);
        }

        public override bool SetSetting(string setting) {
            var f = (setting ?? string.Empty).Split(new[] { "||" }, StringSplitOptions.None);
            if (f[0].Length == 0) return false;
            SerialDevice = SerialDevices.FirstOrDefault(d => d.PortName == f[0]) ?? new DsDevSerial().Describe(f[0]);
            if (f.Length < 7) return true;
            Baudrate = int.Parse(f[1]);
            DataBits = int.Parse(f[2]);
            Parity = (Parity)Enum.Parse(typeof(Parity), f[3]);
            StopBits = (StopBits)Enum.Parse(typeof(StopBits), f[4]);
            Dtr = bool.Parse(f[5]);
            Rts = bool.Parse(f[6]);
            return true;
        }
    }
}
