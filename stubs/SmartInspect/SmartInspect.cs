// Stand-in for the Gurock SmartInspect logging library, written for this project from its callers.
// Sessions make log entries (title, type, session name, thread id, time) and raise LogEntry when
// logging is enabled and the entry is at or above the level. Protocols named in Connections
// receive the entries; the built-in names are accepted, but nothing is sent over a network.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;

namespace Gurock.SmartInspect
{
    public enum Level { Debug, Verbose, Message, Warning, Error, Fatal, Control }

    public enum LogEntryType { Separator, EnterMethod, LeaveMethod, Message, Warning, Error, Checkpoint, Debug, Verbose, Fatal, Text, Sql, Value }

    public class LogEntry
    {
        public LogEntryType LogEntryType { get; set; }
        public Level Level { get; set; }
        public string Title { get; set; }
        public string Data { get; set; }
        public string SessionName { get; set; }
        public int ThreadId { get; set; }
        public DateTime Timestamp { get; set; }
    }

    public class LogEntryEventArgs : EventArgs
    {
        public LogEntryEventArgs(LogEntry entry) { LogEntry = entry; }
        public LogEntry LogEntry { get; private set; }
    }

    public delegate void LogEntryEventHandler(object sender, LogEntryEventArgs e);

    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(Exception ex) { Exception = ex; }
        public Exception Exception { get; private set; }
    }

    public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);

    public class SmartInspectException : Exception
    {
        public SmartInspectException(string message) : base(message) { }
    }

    /// <summary>Receives the entries of a SmartInspect object whose Connections names it.</summary>
    public abstract class Protocol
    {
        public IDictionary<string, string> Options { get; private set; } = new Dictionary<string, string>();

        public string GetOption(string key, string defaultValue)
        {
            string value;
            return Options.TryGetValue(key, out value) ? value : defaultValue;
        }

        protected internal virtual void Connect(IDictionary<string, string> options) { Options = options; }

        public abstract void WriteLogEntry(LogEntry entry);
    }

    public static class ProtocolFactory
    {
        private static readonly Dictionary<string, Type> registered = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        // Names the real library knows; accepted here, but this stand-in sends nothing anywhere.
        private static readonly string[] builtIn = { "tcp", "pipe", "file", "text", "mem" };

        public static void RegisterProtocol(string name, Type type)
        {
            if (!typeof(Protocol).IsAssignableFrom(type)) { throw new SmartInspectException("Not a protocol type: " + type); }
            lock (registered) { registered[name] = type; }
        }

        internal static Protocol Create(string name)
        {
            lock (registered)
            {
                Type type;
                if (registered.TryGetValue(name, out type)) { return (Protocol)Activator.CreateInstance(type); }
            }
            if (Array.IndexOf(builtIn, name.ToLowerInvariant()) >= 0) { return null; }
            throw new SmartInspectException("Unknown protocol \"" + name + "\"");
        }
    }

    public class SmartInspect
    {
        private static readonly Regex ConnectionPattern = new Regex(@"\s*(\w+)\s*\(([^)]*)\)\s*,?");
        private static readonly Regex OptionPattern = new Regex(@"(\w+)\s*=\s*(""[^""]*""|[^,]*)");
        private readonly List<Protocol> protocols = new List<Protocol>();
        private string connections = string.Empty;
        [ThreadStatic] private static bool inError;

        /// <summary>
        /// The appName argument is dropped in this stub, unlike SmartInspect, which keeps it as the
        /// application name.
        /// </summary>
        public SmartInspect(string appName) { Level = Level.Debug; }

        public Level Level { get; set; }
        public bool Enabled { get; set; }

        public event LogEntryEventHandler LogEntry;
        public event ErrorEventHandler Error;

        /// <summary>Parsed on assignment: "name(option=value, ...), name2()"; unknown names throw.</summary>
        public string Connections
        {
            get { return connections; }
            set
            {
                var created = new List<Protocol>();
                string text = value ?? string.Empty;
                foreach (Match m in ConnectionPattern.Matches(text))
                {
                    var options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (Match o in OptionPattern.Matches(m.Groups[2].Value))
                    {
                        options[o.Groups[1].Value] = o.Groups[2].Value.Trim().Trim('"');
                    }
                    Protocol p = ProtocolFactory.Create(m.Groups[1].Value);
                    if (p != null) { p.Connect(options); created.Add(p); }
                }
                lock (protocols)
                {
                    protocols.Clear();
                    protocols.AddRange(created);
                }
                connections = text;
            }
        }

        /// <summary>
        /// The store argument is ignored here and every call makes a new Session that is not
        /// registered anywhere, unlike SmartInspect, where store true keeps the session so it can
        /// be fetched again by name.
        /// </summary>
        public Session AddSession(string sessionName, bool store)
        {
            return new Session(this, sessionName);
        }

        internal void Dispatch(LogEntry entry)
        {
            if (!Enabled || entry.Level < Level) { return; }
            LogEntry?.Invoke(this, new LogEntryEventArgs(entry));
            Protocol[] targets;
            lock (protocols) { targets = protocols.ToArray(); }
            foreach (Protocol p in targets)
            {
                try { p.WriteLogEntry(entry); }
                catch (Exception ex)
                {
                    // The Error handler may log again; that must not loop back into Error.
                    if (inError) { continue; }
                    inError = true;
                    try { Error?.Invoke(this, new ErrorEventArgs(ex)); }
                    finally { inError = false; }
                }
            }
        }
    }

    public class Session
    {
        public Session(SmartInspect parent, string name) { Parent = parent; Name = name; Active = true; }

        public SmartInspect Parent { get; private set; }
        public string Name { get; set; }
        public bool Active { get; set; }

        private void Send(Level level, LogEntryType type, string title, string data = null)
        {
            if (!Active || Parent == null) { return; }
            Parent.Dispatch(new LogEntry
            {
                Level = level, LogEntryType = type, Title = title, Data = data, SessionName = Name,
                ThreadId = Thread.CurrentThread.ManagedThreadId, Timestamp = DateTime.Now
            });
        }

        private static string Format(string fmt, object[] args)
        {
            return args == null || args.Length == 0 ? fmt : string.Format(fmt, args);
        }

        public void LogDebug(string title, params object[] args) { Send(Level.Debug, LogEntryType.Debug, Format(title, args)); }
        public void LogVerbose(string title, params object[] args) { Send(Level.Verbose, LogEntryType.Verbose, Format(title, args)); }
        public void LogMessage(string title, params object[] args) { Send(Level.Message, LogEntryType.Message, Format(title, args)); }
        public void LogWarning(string title, params object[] args) { Send(Level.Warning, LogEntryType.Warning, Format(title, args)); }
        public void LogError(string title, params object[] args) { Send(Level.Error, LogEntryType.Error, Format(title, args)); }
        public void LogException(Exception ex) { Send(Level.Error, LogEntryType.Error, ex.GetType().Name + ": " + ex.Message, ex.ToString()); }
        public void LogInt(Level level, string name, int value) { Send(level, LogEntryType.Value, name + " = " + value); }
        public void LogSql(string title, string sql) { Send(Level.Message, LogEntryType.Sql, title, sql); }
        public void LogText(string title, string text) { Send(Level.Message, LogEntryType.Text, title, text); }
        public void EnterMethod(string methodName) { Send(Level.Message, LogEntryType.EnterMethod, methodName); }
        public void LeaveMethod(string methodName) { Send(Level.Message, LogEntryType.LeaveMethod, methodName); }
    }

    public static class SiAuto
    {
        public static readonly SmartInspect Si = new SmartInspect("Auto");
        public static readonly Session Main = Si.AddSession("Main", true);
    }
}
