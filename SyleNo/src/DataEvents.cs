using System;
using SolsaFen;

namespace SyleNo {
    public delegate void LogDeviceMonitorHandler(object sender, DataLogEventArgs e);

    /// <summary>One entry for the device monitor: what was received or split, and when.</summary>
    public class DataLogEventArgs : EventArgs {
        public enum DataFlows { Received, ReceivedProcessor }

        public DataLogEventArgs(DateTime time, string text, byte[] data, DataFlows dataFlow) {
            Time = time;
            Text = text;
            Data = data;
            DataFlow = dataFlow;
        }

        public DateTime Time { get; private set; }
        public string Text { get; private set; }
        public byte[] Data { get; private set; }
        public DataFlows DataFlow { get; private set; }
    }

    /// <summary>What a custom splitter (DataProcessorTypes.USER) gets: the buffers and where to put messages.</summary>
    public class ProcessorEventArgs : EventArgs {
        public DataRaw Data { get; set; }
        public SyncQueue<DataPackage> InQueue { get; set; }
        public LogDeviceMonitorHandler OnLogDeviceMonitor { get; set; }
        public bool TerminalMode { get; set; }
    }
}
