/*
 * Splits buffered input into framed input packages. Each processor takes a DataRaw by reference.
 * It repeatedly finds a frame boundary, which is an end string, the Nth end string, a fixed
 * length, a delimiter byte, an end byte sequence, or a start and end byte pair. It copies the
 * frame into a DataPackage stamped with the current time and replaces the buffer with whatever
 * follows the frame. Each package is logged, passed to the optional monitor callback, and enqueued
 * unless terminalMode is set, while an incomplete tail stays buffered for the next call.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using SolsaFen;
using LvLogger;

namespace SyleNo {
    public static class DataProcessors {
        /// <summary>
        /// Emits one package per occurrence of endSign, and each package ends with the sign itself.
        /// Example: endSign ";" and RestDataString "ab;cd;e" give "ab;" and then "cd;", leaving "e"
        /// buffered.
        /// </summary>
        public static void StringEndSign(ref DataRaw data, string endSign, SyncQueue<DataPackage> inQueue, LogDeviceMonitorHandler onLogDeviceMonitor,
            bool terminalMode) {
            if (string.IsNullOrEmpty(data.RestDataString)) return;

            int indexOfEndSign = data.RestDataString.IndexOf(endSign, StringComparison.Ordinal);

            if (indexOfEndSign == -1) return;

            while (indexOfEndSign > -1) {
                // endIndex points just past the sign, so the terminator stays inside the package.
                int endIndex = indexOfEndSign + endSign.Length;
                var dp = new DataPackage() {
                    ReceiveTime = DateTime.Now,
                    DataType = DataType.String,
                    DataDirection = DataDirection.Input,
                    DataString = data.RestDataString.Substring(0, endIndex)
                };
                var ms = new MemoryStream();
                // The string index is reused as a byte offset, so RestDataBinary is cut at the
                // same position as RestDataString. The two splits line up only when each character
                // of RestDataString corresponds to one byte.
                ms.Write(data.RestDataBinary, 0, endIndex);
                dp.DataBinary = ms.ToArray();
                // Dropping the consumed prefix lets the next IndexOf search from the start of the
                // buffer.
                data.RestDataString = data.RestDataString.Substring(endIndex, data.RestDataString.Length - endIndex);
                ms = new MemoryStream();
                ms.Write(data.RestDataBinary, endIndex, data.RestDataBinary.Length - endIndex);
                data.RestDataBinary = ms.ToArray();
                Logger.Core.LogDebug("New (Endsign) : {0} (Size:{1})", dp.DataString, dp.DataString.Length);
                if (onLogDeviceMonitor != null) {
                    onLogDeviceMonitor(null, new DataLogEventArgs(dp.ReceiveTime, dp.DataString, null,
                        DataLogEventArgs.DataFlows.ReceivedProcessor));
                }
                // In terminal mode the package is only logged and reported to the monitor, not
                // queued.
                if (!terminalMode) inQueue.Enqueue(dp);
                indexOfEndSign = data.RestDataString.IndexOf(endSign, StringComparison.Ordinal);
            }
        }

        /// <summary>
        /// Waits until at least endSignCount signs are buffered, then emits everything up to and
        /// including the endSignCount-th sign as a single package.
        /// </summary>
        public static void StringEndSignMulti(ref DataRaw data, string endSign, int endSignCount, SyncQueue<DataPackage> inQueue,
            LogDeviceMonitorHandler onLogDeviceMonitor, bool terminalMode) {

            if (string.IsNullOrEmpty(data.RestDataString)) return;

            // Occurrences are counted by the length lost when every sign is removed. With endSign
            // "\r\n" and "a\r\nb\r\nc", the count is (7 - 3) / 2 = 2.
            int countEndSignData = (data.RestDataString.Length - data.RestDataString.Replace(endSign, string.Empty).Length) / endSign.Length;
            if(countEndSignData < endSignCount ) return;

            while (countEndSignData >= endSignCount) {
                // Continuing the example with endSignCount 2, this returns 4, so endIndex is 6.
                // The package is "a\r\nb\r\n" and "c" remains.
                int indexOfEndSign = IndexOfOccurence(data.RestDataString, endSign, endSignCount);
                int endIndex = indexOfEndSign + endSign.Length;
                var dp = new DataPackage() {
                    ReceiveTime = DateTime.Now,
                    DataType = DataType.String,
                    DataDirection = DataDirection.Input,
                    DataString = data.RestDataString.Substring(0, endIndex)
                };
                var ms = new MemoryStream();
                ms.Write(data.RestDataBinary, 0, endIndex);
                dp.DataBinary = ms.ToArray();
                data.RestDataString = data.RestDataString.Substring(endIndex, data.RestDataString.Length - endIndex);
                ms = new MemoryStream();
                ms.Write(data.RestDataBinary, endIndex, data.RestDataBinary.Length - endIndex);
                data.RestDataBinary = ms.ToArray();
                Logger.Core.LogDebug("New (EndsignMulti) : {0} (Size:{1})", dp.DataString, dp.DataString.Length);
                if (onLogDeviceMonitor != null) {
                    onLogDeviceMonitor(null, new DataLogEventArgs(dp.ReceiveTime, dp.DataString, null, DataLogEventArgs.DataFlows.ReceivedProcessor));
                }
                if (!terminalMode) inQueue.Enqueue(dp);
                // Recounted on the remainder, so the loop stops once fewer than endSignCount signs
                // are left.
                countEndSignData = (data.RestDataString.Length - data.RestDataString.Replace(endSign, string.Empty).Length) / endSign.Length;
            }
        }

        /// <summary>
        /// Cuts RestDataString into packages of exactly length characters, and a shorter tail stays
        /// buffered. Example: length 4 and "abcdefghij" give "abcd" and "efgh", leaving "ij".
        /// </summary>
        public static void StringFixedLength(ref DataRaw data, int length, SyncQueue<DataPackage> inQueue,
            LogDeviceMonitorHandler onLogDeviceMonitor, bool terminalMode) {
            if (string.IsNullOrEmpty(data.RestDataString)) return;

            while (data.RestDataString.Length >= length) {
                var dp = new DataPackage() {
                    ReceiveTime = DateTime.Now,
                    DataType = DataType.String,
                    DataDirection = DataDirection.Input,
                    DataString = data.RestDataString.Substring(0, length)
                };
                var ms = new MemoryStream();
                // The character count is used as the byte count, so the binary buffer is cut at
                // the same offset as the string.
                ms.Write(data.RestDataBinary, 0, length);
                dp.DataBinary = ms.ToArray();
                data.RestDataString = data.RestDataString.Substring(length, data.RestDataString.Length - length);
                ms = new MemoryStream();
                ms.Write(data.RestDataBinary, length, data.RestDataBinary.Length - length);
                data.RestDataBinary = ms.ToArray();
                Logger.Core.LogDebug("New (Fix String Len) : {0} (Size:{1})", dp.DataString, dp.DataString.Length);
                if (onLogDeviceMonitor != null) {
                    onLogDeviceMonitor(null, new DataLogEventArgs(dp.ReceiveTime, dp.DataString, null,
                        DataLogEventArgs.DataFlows.ReceivedProcessor));
                }
                if (!terminalMode) inQueue.Enqueue(dp);
            }
        }

        /// <summary>
        /// Works on RestDataBinary alone, cutting it into blocks of length bytes. RestDataString is
        /// not changed here.
        /// </summary>
        public static void BinaryFixedLength(ref DataRaw data, int length, SyncQueue<DataPackage> inQueue,
            LogDeviceMonitorHandler onLogDeviceMonitor, bool terminalMode) {
            if (data.RestDataBinary.Length <= 0) return;

            while (data.RestDataBinary.Length >= length) {
                var dp = new DataPackage {
                    ReceiveTime = DateTime.Now,
                    DataType = DataType.String,
                    DataDirection = DataDirection.Input
                };
                var ms = new MemoryStream();
                ms.Write(data.RestDataBinary, 0, length);
                dp.DataBinary = ms.ToArray();
                // Decoding only fills DataString for logging and the monitor. Invalid UTF-8
                // sequences come out as replacement characters.
                dp.DataString = Encoding.UTF8.GetString(dp.DataBinary, 0, dp.DataBinary.Length);
                ms = new MemoryStream();
                ms.Write(data.RestDataBinary, length, data.RestDataBinary.Length - length);
                data.RestDataBinary = ms.ToArray();
                Logger.Core.LogDebug("New (Fix Bin Len) : {0} (Size:{1})", dp.DataBinaryHex, dp.DataBinary.Length);
                if (onLogDeviceMonitor != null) {
                    onLogDeviceMonitor(null, new DataLogEventArgs(dp.ReceiveTime, dp.DataString, null,
                        DataLogEventArgs.DataFlows.ReceivedProcessor));
                }
                if (!terminalMode) inQueue.Enqueue(dp);
            }
        }

        /// <summary>
        /// Splits after every occurrence of byt and keeps that byte at the end of each package.
        /// Example: byt 0x0A and bytes 41 0A 42 0A 43 give 41 0A and 42 0A, leaving 43.
        /// </summary>
        public static void BinaryFixedByte(ref DataRaw data, byte byt, SyncQueue<DataPackage> inQueue,
            LogDeviceMonitorHandler onLogDeviceMonitor, bool terminalMode) {
            if (data.RestDataBinary.Length == 0) return;

            int foundIndex = Array.IndexOf(data.RestDataBinary, byt);

            while (foundIndex > -1) {
                // Adding one puts the delimiter byte inside the package rather than in the
                // remainder.
                int endIndex = foundIndex + 1;
                var dp = new DataPackage {
                    ReceiveTime = DateTime.Now,
                    DataType = DataType.ByteArray,
                    DataDirection = DataDirection.Input
                };
                var ms = new MemoryStream();
                ms.Write(data.RestDataBinary, 0, endIndex);
                dp.DataBinary = ms.ToArray();
                // The bytes are decoded as UTF-8 only so the package also carries readable text.
                dp.DataString = Encoding.UTF8.GetString(dp.DataBinary, 0, dp.DataBinary.Length);
                ms = new MemoryStream();
                ms.Write(data.RestDataBinary, endIndex, data.RestDataBinary.Length - endIndex);
                data.RestDataBinary = ms.ToArray();
                Logger.Core.LogDebug("New (BinaryFixedByte) : {0} (Size:{1})", dp.DataString, dp.DataString.Length);
                if (onLogDeviceMonitor != null) {
                    onLogDeviceMonitor(null, new DataLogEventArgs(dp.ReceiveTime, dp.DataString, null, DataLogEventArgs.DataFlows.ReceivedProcessor));
                }
                if (!terminalMode) inQueue.Enqueue(dp);
                foundIndex = Array.IndexOf(data.RestDataBinary, byt);
            }
        }

        /// <summary>
        /// Works like BinaryFixedByte, but the delimiter is the byte sequence endBytes, located
        /// with SearchByteArray, and the whole sequence ends each package.
        /// </summary>
        public static void BinaryEndBytes(ref DataRaw data, byte[] endBytes, SyncQueue<DataPackage> inQueue,
            LogDeviceMonitorHandler onLogDeviceMonitor, bool terminalMode) {
            if (data.RestDataBinary.Length == 0) return;

            int foundIndex = SearchByteArray(data.RestDataBinary, endBytes);

            while (foundIndex > -1) {
                int endIndex = foundIndex + endBytes.Count();
                var dp = new DataPackage {
                    ReceiveTime = DateTime.Now,
                    DataType = DataType.ByteArray,
                    DataDirection = DataDirection.Input
                };
                var ms = new MemoryStream();
                ms.Write(data.RestDataBinary, 0, endIndex);
                dp.DataBinary = ms.ToArray();
                dp.DataString = Encoding.UTF8.GetString(dp.DataBinary, 0, dp.DataBinary.Length);
                ms = new MemoryStream();
                ms.Write(data.RestDataBinary, endIndex, data.RestDataBinary.Length - endIndex);
                data.RestDataBinary = ms.ToArray();
                // The package bytes are logged as space-separated two-digit hex values.
                Logger.Core.LogDebug("New (BinaryEndBytes) : (Size:{1,2}) {0}", string.Concat(dp.DataBinary.Select(b => b.ToString("X2") + " ").ToArray()), dp.DataBinary.Length);

                if (onLogDeviceMonitor != null) {
                    onLogDeviceMonitor(null, new DataLogEventArgs(dp.ReceiveTime, dp.DataString, null, DataLogEventArgs.DataFlows.ReceivedProcessor));
                }
                if (!terminalMode) inQueue.Enqueue(dp);
                // The search restarts at index 0 of the shortened buffer.
                foundIndex = SearchByteArray(data.RestDataBinary, endBytes);
            }
        }

        /// <summary>
        /// Emits the bytes from startBytes through endBytes as one package. Any bytes before the
        /// start sequence are dropped from the buffer together with the frame, because only the
        /// bytes after endIndex are kept.
        /// </summary>
        public static void BinaryStartEndBytes(ref DataRaw data, byte[] startBytes, byte[] endBytes, SyncQueue<DataPackage> inQueue,
                LogDeviceMonitorHandler onLogDeviceMonitor, bool terminalMode) {
            if (data.RestDataBinary.Length == 0) return;

            // The end sequence is searched after the start sequence, so equal markers work.
            int foundStartIndex = SearchByteArray(data.RestDataBinary, startBytes);
            int foundEndIndex = SearchByteArray(data.RestDataBinary, endBytes, foundStartIndex + startBytes.Length);

            // Both markers must be found. A start without a following end leaves the whole buffer,
            // start included, for a later call.
            while (foundStartIndex > -1 && foundEndIndex > -1) {
                // Example: start 02, end 03, data 7F 02 41 03 05. The start is at 1, the end is
                // searched from 2 and found at 3, and endIndex is 4. The package is 02 41 03, and
                // 05 remains.
                int endIndex = foundEndIndex + endBytes.Count();
                var dp = new DataPackage {
                    ReceiveTime = DateTime.Now,
                    DataType = DataType.ByteArray,
                    DataDirection = DataDirection.Input
                };
                var ms = new MemoryStream();
                // Copying from foundStartIndex leaves out the leading bytes, and endIndex -
                // foundStartIndex covers the start marker, payload and end marker.
                ms.Write(data.RestDataBinary, foundStartIndex, endIndex-foundStartIndex);
                dp.DataBinary = ms.ToArray();
                dp.DataString = Encoding.UTF8.GetString(dp.DataBinary, 0, dp.DataBinary.Length);
                ms = new MemoryStream();
                ms.Write(data.RestDataBinary, endIndex, data.RestDataBinary.Length - endIndex);
                data.RestDataBinary = ms.ToArray();
                Logger.Core.LogDebug("New (BinaryStartEndBytes) : (Size:{1,2}) {0}", string.Concat(dp.DataBinary.Select(b => b.ToString("X2") + " ").ToArray()),
                    dp.DataBinary.Length);
                if (onLogDeviceMonitor != null) {
                    onLogDeviceMonitor(null, new DataLogEventArgs(dp.ReceiveTime, dp.DataString, null, DataLogEventArgs.DataFlows.ReceivedProcessor));
                }
                if (!terminalMode) inQueue.Enqueue(dp);
                foundStartIndex = SearchByteArray(data.RestDataBinary, startBytes);
                // As with the first search, the end marker is looked for only after the new start
                // marker.
                foundEndIndex = SearchByteArray(data.RestDataBinary, endBytes, foundStartIndex + startBytes.Length);
            }
        }

        /// <summary>
        /// Returns the index of the occurence-th ordinal match of match in s. It returns -1 when
        /// there are fewer matches or when occurence is below 1. Each search resumes one character
        /// after the previous hit, so overlapping matches count: "aaa", "aa", 2 gives 1.
        /// </summary>
        public static int IndexOfOccurence(this string s, string match, int occurence) {
            int i = 1;
            int index = -1;

            // The assignment inside the condition both advances index and ends the loop as soon as
            // IndexOf finds nothing more.
            while (i <= occurence && (index = s.IndexOf(match, index + 1, StringComparison.Ordinal)) != -1) {
                if (i == occurence)
                    return index;

                i++;
            }
            return -1;
        }

        /// <summary>
        /// Returns the first index from start at which search matches data, or -1. An empty search
        /// matches at start, and a search longer than data never matches.
        /// </summary>
        public static int SearchByteArray(byte[] data, byte[] search, int start = 0) {
            if (search.Length > data.Length) return -1;
            // create the test for each location
            for (var i = start; i < data.Length - search.Length + 1; i++) {
                // the bytes matched if there are no mismatches
                bool hasMismatch = search.Where((t, j) => data[i + j] != t).Any();
                if (!hasMismatch) return i;
            }
            // never found a match
            return -1;
        }
    }
}
