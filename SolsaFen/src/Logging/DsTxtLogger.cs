using System;
using System.IO;
using Gurock.SmartInspect;

namespace SolsaFen.Logging
{
    /// <summary>
    /// SmartInspect protocol "dslog": writes each log entry as one line to a text file, for
    /// example Connections = "dslog(filename=\"C:\\Logs\\Debug.txt\")". Without a filename the
    /// file is Debug.log in the working directory.
    /// </summary>
    public class DsTxtLogger : Protocol
    {
        private readonly object writeLock = new object();

        public override void WriteLogEntry(LogEntry entry)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1,-8} {2,-10} {3,4} {4}",
                entry.Timestamp, entry.Level, entry.SessionName, entry.ThreadId, entry.Title);
            if (!string.IsNullOrEmpty(entry.Data))
            {
                line += Environment.NewLine + entry.Data;
            }
            lock (writeLock)
            {
                File.AppendAllText(GetOption("filename", "Debug.log"), line + Environment.NewLine);
            }
        }
    }
}
