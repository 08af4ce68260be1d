/*
 * Holds two pairs of plain string and byte-array properties with no logic of their own.
 * DataProcessors reads RestDataString and RestDataBinary as the unframed input buffer and replaces
 * them with the remainder after each package.
 */
namespace SyleNo {
    public class DataRaw {
        private string _newDataString;
        private byte[] _newDataBinary;
        private string _restDataString;
        private byte[] _restDataBinary;

        public string NewDataString {
            get { return _newDataString; }
            set { _newDataString = value; }
        }

        public byte[] NewDataBinary {
            get { return _newDataBinary; }
            set { _newDataBinary = value; }
        }

        public string RestDataString {
            get { return _restDataString; }
            set { _restDataString = value; }
        }

        public byte[] RestDataBinary {
            get { return _restDataBinary; }
            set { _restDataBinary = value; }
        }
    }
}
