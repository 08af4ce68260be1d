using System;
using System.Collections.Generic;
using System.Linq;

namespace SyleNo {
    public enum DataType { String, ByteArray, Binary }

    public enum DataDirection { Input, RX }

    /// <summary>
    /// One message cut from a source's stream by a splitter, handed to the device through InQueue.
    /// </summary>
    public class DataPackage {
        private string _dataString = string.Empty;

        /// <summary>Message text; null is stored as an empty string.</summary>
        public string DataString {
            get { return _dataString; }
            set { _dataString = value ?? string.Empty; }
        }

        public byte[] DataBinary { get; set; } = new byte[0];

        /// <summary>The bytes as "XX XX ...".</summary>
        public string DataBinaryHex {
            get { return DataBinary == null ? string.Empty : string.Join(" ", DataBinary.Select(b => b.ToString("X2"))); }
        }

        public DateTime ReceiveTime { get; set; }
        public DateTime DataTime { get; set; }
        public List<string> DataStrings { get; set; }
        public bool IsHeader { get; set; }
        public bool DoSensorReconfig { get; set; }
        public DataType DataType { get; set; }
        public DataDirection DataDirection { get; set; }
    }
}
