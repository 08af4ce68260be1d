using System;
using System.IO.Ports;

namespace SyleNo {
    /// <summary>
    /// Serial source for Unix: Serial holds the line settings (it is never opened); the port is
    /// set with stty and read as a file. Setting: the port path.
    /// </summary>
    public class DsSerialLinux : DsCore {
        private readonly DeviceFile file = new DeviceFile();

        public SerialPort Serial { get; } = new SerialPort();

        public override SourceTypes SourceType {
            get { return SourceTypes.SerialLinux; }
        }

        public override bool Start() {
            ClearData();
            return file.Open(Serial.PortName, DeviceFile.SttyArgs(Serial.BaudRate, Serial.DataBits, Serial.Parity, Serial.StopBits), Received);
        }

        public override void Stop() {
            file.Close();
        }

        public override void WriteBytes(byte[] data) {
            file.Write(data);
        }

        public override string GetSetting() {
            return Serial.PortName;
        }

        public override bool SetSetting(string setting) {
            if (string.IsNullOrEmpty(setting)) return false;
            Serial.PortName = setting;
            return true;
        }
    }
}
