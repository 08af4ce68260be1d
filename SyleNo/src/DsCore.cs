using System;
using System.Text;
using SolsaFen;

namespace SyleNo {
    public enum SourceTypes { Serial, SerialLinux, Hid, HidLinux, TcpClient, UdpReceiver, File, Binary }

    /// <summary>The splitter a device wants; each name is mapped to one in DsCore.ProcessData.</summary>
    public enum DataProcessorTypes {
        Binary, Byte, Custom, DATABLOCK, DataProcessorCSV, FixedFieldLengthTile, FixedLengthLines, HandleByTypedData, Inline,
        Interval, Line, NMEA0183, NeverStop, NewLineWithHead, Process, RawData, SearchString, Serial, SmartInspect, Streaming,
        String, StringCommands, Text, USER, VarDsProcessListner
    }

    /// <summary>
    /// Base of every data source: received bytes are appended to one DataRaw, cut by the splitter
    /// DataProcessorType selects and queued in InQueue for the device.
    /// </summary>
    public abstract class DsCore {
        public delegate void CustomProcEventHandler(object sender, ProcessorEventArgs e);

        public event CustomProcEventHandler CustomDataProcessor;
        public event LogDeviceMonitorHandler LogDeviceMonitor;

        protected DataRaw Data = new DataRaw { RestDataString = string.Empty, RestDataBinary = new byte[0] };

        public SyncQueue<DataPackage> InQueue { get; } = new SyncQueue<DataPackage>();
        public Encoding Encoding { get; set; } = Encoding.Default;
        public DataProcessorTypes DataProcessorType { get; set; }
        public string DataProcCustomEnd { get; set; } = "\r\n";
        public int DataProcFixedLength { get; set; } = 1;
        public abstract SourceTypes SourceType { get; }

        public abstract bool Start();
        public abstract void Stop();
        public abstract string GetSetting();
        public abstract bool SetSetting(string setting);

        /// <summary>Refreshes the list of present hardware; sources without hardware have none.</summary>
        public virtual void UpdateDevices(bool onlyPresent = true, bool ignoreException = false) { }

        public virtual void WriteBytes(byte[] data) { }

        internal static bool IsUnix {
            get { return Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX; }
        }

        /// <summary>Drops what is left from an earlier run.</summary>
        protected void ClearData() {
            lock (Data) {
                Data.RestDataString = string.Empty;
                Data.RestDataBinary = new byte[0];
            }
        }

        /// <summary>Appends received bytes to the rest buffers and runs the splitter into InQueue.</summary>
        protected void Received(byte[] bytes, int count) {
            Feed(Data, bytes, count, InQueue, LogDeviceMonitor);
        }

        /// <summary>Appends bytes to data and runs the chosen splitter into queue.</summary>
        protected void Feed(DataRaw data, byte[] bytes, int count, SyncQueue<DataPackage> queue, LogDeviceMonitorHandler monitor) {
            if (count <= 0) return;
            lock (data) {
                var all = new byte[data.RestDataBinary.Length + count];
                Array.Copy(data.RestDataBinary, all, data.RestDataBinary.Length);
                Array.Copy(bytes, 0, all, data.RestDataBinary.Length, count);
                string text = Encoding.GetString(bytes, 0, count);
                data.RestDataBinary = all;
                data.RestDataString += text;
                monitor?.Invoke(this, new DataLogEventArgs(DateTime.Now, text, null, DataLogEventArgs.DataFlows.Received));
                var raw = data;

                switch (DataProcessorType) {
                    case DataProcessorTypes.USER:
                        CustomDataProcessor?.Invoke(this, new ProcessorEventArgs { Data = data, InQueue = queue, OnLogDeviceMonitor = monitor });
                        break;
                    case DataProcessorTypes.Custom:
                        DataProcessors.StringEndSign(ref raw, DataProcCustomEnd, queue, monitor, false);
                        break;
                    case DataProcessorTypes.FixedFieldLengthTile:
                        DataProcessors.BinaryFixedLength(ref raw, DataProcFixedLength, queue, monitor, false);
                        break;
                    // text lines ending in CR LF (log files, JLog, AV4m, OpenFormat)
                    case DataProcessorTypes.HandleByTypedData:
                    case DataProcessorTypes.DataProcessorCSV:
                    case DataProcessorTypes.Inline:
                    case DataProcessorTypes.SmartInspect:
                    case DataProcessorTypes.NewLineWithHead:
                    case DataProcessorTypes.RawData:
                    case DataProcessorTypes.String:
                    case DataProcessorTypes.NeverStop:
                        DataProcessors.StringEndSign(ref raw, "\r\n", queue, monitor, false);
                        break;
                    // charger frames "\f...\r" (Welvoria, Hyperion)
                    default:
                        DataProcessors.StringEndSign(ref raw, "\r", queue, monitor, false);
                        break;
                }
            }
        }
    }
}
