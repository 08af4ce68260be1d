/*
 * Creates one SmartInspect instance that sends over tcp at Verbose level, and exposes one named
 * Session per program area as static properties. LoggerInit must run before any session, Enable or
 * the handlers are used, since it creates the instance, the recent-lines buffer and its lock, and
 * hooks the LogEntry and Error events. Each entry passes through SiLogEntry, which appends a
 * timestamped, indented line to LastLogs under the lock and, when LogToConsole is set, also prints
 * a coloured line. SiError reports logging failures back through the Main session, guarded against
 * re-entry on the same thread.
 */
using System;
using System.Collections.Generic;

using Gurock.SmartInspect;
using System.Runtime.InteropServices;
using System.ComponentModel;



namespace LvLogger
{
    public static class Logger
    {
        public static SmartInspect Si { get; set; }
        public static bool IsGui { get; set; }

        /// <summary>
        /// Holds at most LastLogCount formatted lines, oldest first; SiLogEntry changes it only
        /// while holding LastLogsLock, so readers need that lock too.
        /// </summary>
        public static List<string> LastLogs { get; set; }

        public static int LastLogCount { get; set; }
        public static Object LastLogsLock { get; set; }
        /// <summary>
        /// Indent width in spaces for LastLogs lines, raised by 2 after each EnterMethod and
        /// lowered by 2 on each LeaveMethod.
        /// </summary>
        public static int LastLogsIndent { get; set; }
        public static bool LastLogsNewdata { get; set; }

        public static Boolean LogToConsole { get; set; }
        /// <summary>
        /// Console indent made of two dots per open EnterMethod; it starts null, which string
        /// concatenation treats as empty.
        /// </summary>
        private static String LogIndentConsole { get; set; }
       



        public static bool LogDataSend { get; set; }
        public static bool LogDataReceived { get; set; }


        public static Session Main { get; set; }
        public static Session Database { get; set; }
        public static Session WebServer { get; set; }

        public static Session Device { get; set; }

        public static Session ProjectFolder { get; set; }
        public static Session Project { get; set; }

        public static Session Gui { get; set; }
        public static Session View { get; set; }

        public static Session Api { get; set; }
        public static Session EnumGen { get; set; }
        public static Session EnumSerial { get; set; }
        public static Session EnumHid { get; set; }
        public static Session EnumUsb { get; set; }
        public static Session Core { get; set; }
        public static Session Serial { get; set; }
        public static Session Hid { get; set; }
        public static Session Usb { get; set; }
        public static Session TcpClient { get; set; }
        public static Session UdpReceiver { get; set; }
        public static Session File { get; set; }
        public static Session FileBinary { get; set; }





        public static void LoggerInit(bool isGui)
        {
            Si = new Gurock.SmartInspect.SmartInspect("LogView Studio");
            Si.Connections = "tcp()";
            Si.Level = Gurock.SmartInspect.Level.Verbose;
            IsGui = isGui;


            LastLogs = new List<string>();
            // Cap on LastLogs; once reached, each new line pushes out the oldest one.
            LastLogCount = 1000;
            LastLogsLock = new Object();
            LastLogsIndent = 0;
            LastLogsNewdata = true;


            LogDataSend = true;
            LogDataReceived = true;



            // Main is created before the Error handler is hooked because SiError logs through
            // Main.
            Main = Si.AddSession("Main", true);
            Si.LogEntry += new LogEntryEventHandler(SiLogEntry);
            Si.Error += new ErrorEventHandler(SiError);


            Database = Si.AddSession("DB", true);
            WebServer = Si.AddSession("Web", true);

            Device = Si.AddSession("Device", true);

            ProjectFolder = Si.AddSession("PrjDir", true);
            Project = Si.AddSession("Project", true);

            Gui = Si.AddSession("Gui", true);
            View = Si.AddSession("View", true);


            Api = Si.AddSession("Api", true);
            EnumGen = Si.AddSession("EnumGen", true);
            EnumSerial = Si.AddSession("EnumSer", true);
            EnumHid = Si.AddSession("EnumHid", true);
            EnumUsb = Si.AddSession("EnumUsb", true);
            Core = Si.AddSession("Core", true);
            Serial = Si.AddSession("Serial", true);
            Hid = Si.AddSession("Hid", true);
            Usb = Si.AddSession("Usb", true);
            TcpClient = Si.AddSession("TcpClnt", true);
            UdpReceiver = Si.AddSession("UDPRcv", true);
            File = Si.AddSession("File", true);
            FileBinary = Si.AddSession("FileBin", true);

        }



        /// <summary>
        /// Requires LoggerInit to have run, since Si is null until then.
        /// </summary>
        public static void Enable(bool onoff)
        {
            Si.Enabled = onoff;
        }








        /// <summary>
        /// Reads the calling thread's last Win32 error, which is only meaningful right after a
        /// P/Invoke that sets it; zero means success and nothing is logged.
        /// </summary>
        public static void ResultOfApiCall(string functionName)
        {
            int error = Marshal.GetLastWin32Error();
            if (error != 0)
            {
                String errorText = new Win32Exception(error).Message;
                Api.LogError("{0} (ErrorID : {1}) [{2}]", errorText, error, functionName);
            }
        }





        private static void SiLogEntry(object sender, LogEntryEventArgs e)
        {

            lock (LastLogsLock)
            {
                // Outdent before adding the entry so a leave line aligns with its matching enter
                // line; the indent grows only after the enter line is stored. Unbalanced
                // enter/leave pairs are clamped at zero so the new string(' ', ...) call stays
                // valid.
                if (e.LogEntry.LogEntryType == LogEntryType.LeaveMethod) { LastLogsIndent = Math.Max(0, LastLogsIndent - 2); }

                // With thread 7, session Serial and indent 2 this gives "[ 7, Serial    ]   title"
                // after the timestamp, because the thread is right-aligned in 2 columns and the
                // session left-aligned in 10.
                LastLogs.Add(DateTime.Now.ToString("ddd HH:mm:ss.fff : ") + String.Format("[{0, 2}, {3, -10}]{2} {1}", e.LogEntry.ThreadId, e.LogEntry.Title, new string(' ', LastLogsIndent), e.LogEntry.SessionName));
                LastLogsNewdata = true;
                // Only one line is removed per entry, so the list shrinks back to the cap only if
                // LastLogCount is lowered by no more than one between entries.
                if (LastLogs.Count > LastLogCount) { LastLogs.RemoveAt(0); }

                if (e.LogEntry.LogEntryType == LogEntryType.EnterMethod) { LastLogsIndent += 2; }
            }




            // Console output runs outside the lock, so lines from different threads may interleave
            // on the console.
            if (LogToConsole == false)
            {
                return;
            }

            String level;
            Console.ForegroundColor = ConsoleColor.Gray;
            switch (e.LogEntry.LogEntryType)
            {
                // Enter adds its dots before the line is printed, so the enter line shows at the
                // deeper level; leave lines are printed first and trimmed afterwards.
                case LogEntryType.EnterMethod: level = ">"; LogIndentConsole += ".."; Console.ForegroundColor = ConsoleColor.White; break; // Indent
                case LogEntryType.LeaveMethod: level = "<"; Console.ForegroundColor = ConsoleColor.White; break; // Outdent
                case LogEntryType.Message: level = "M"; break;
                case LogEntryType.Warning: Console.ForegroundColor = ConsoleColor.Yellow; level = "W"; break;
                case LogEntryType.Error: Console.ForegroundColor = ConsoleColor.Red; level = "E"; break;
                case LogEntryType.Checkpoint: level = "C"; break;
                case LogEntryType.Debug: Console.ForegroundColor = ConsoleColor.White; level = "D"; break;
                case LogEntryType.Verbose: Console.ForegroundColor = ConsoleColor.Gray; level = "V"; break;
                case LogEntryType.Fatal: Console.ForegroundColor = ConsoleColor.Red; level = "F"; break;
                default: level = " "; break;
            }

            // For session Serial, thread 7 and a message this yields "Serial  7    M 14:03:05.120
            // : title", with the dot indent placed just before the title.
            String logString = String.Format("{0,-7} {1,-4} {4} {2} : {5}{3}", e.LogEntry.SessionName, e.LogEntry.ThreadId, e.LogEntry.Timestamp.ToString("HH:mm:ss.fff"), e.LogEntry.Title, level, LogIndentConsole);

            // A separator discards the formatted text and prints a fixed rule instead.
            if (e.LogEntry.LogEntryType == LogEntryType.Separator)
            {
                logString = "  ---------------------------------------";
            }

            Console.WriteLine(logString);


            if (e.LogEntry.LogEntryType == LogEntryType.LeaveMethod)
            {
                // A leave can arrive before any enter, when the indent is still null, so it is
                // treated as empty and never trimmed below zero length.
                String indent = LogIndentConsole ?? String.Empty;
                LogIndentConsole = indent.Length >= 2 ? indent.Substring(0, indent.Length - 2) : String.Empty;
            }

        }


        /// <summary>
        /// Thread-static, so the guard only blocks re-entry on the same thread; errors raised on
        /// other threads are still reported.
        /// </summary>
        [ThreadStatic] private static bool inSiError;

        private static void SiError(object sender, ErrorEventArgs e)
        {
            // Logging through Main while handling a logging error may raise this event again if
            // the connection is still failing; that nested call returns at once.
            if (inSiError) return;
            inSiError = true;
            try
            {
                Main.LogDebug("LOG EXCEPTION : " + e.Exception.Message);
                Main.LogDebug(e.Exception.StackTrace);

                // Includes the connection string so the failing target is visible in the log.
                Main.LogWarning("Can not connect to Logging Console. Connectionstring : " + Si.Connections);

                if (e.Exception.InnerException != null)
                {
                    Main.LogDebug(e.Exception.InnerException.Message);
                }
            }
            finally
            {
                inSiError = false;
            }
        }



    }
}
