/*
 * Builds a plain-text support report from separate sections, each gathered through Section, so a
 * failing probe yields an N/A text instead of aborting the report. CollectData must run first: it
 * fills every section property, takes the screenshots, and then either opens the SupportDialog
 * with this instance or writes the report file itself. SaveData and SaveScreenshots only read the
 * stored properties, so they can be called again with another folder. All files of one report
 * share the FileDate prefix set when the object is created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using LvLogger;
using SolsaFen.Device;
using SolsaFen.Export;

namespace SolsaFen.Support
{
    /// <summary>
    /// Collects an error or system report: exception, system, hardware, application, folders,
    /// last log lines and two screenshots. It is shown in the SupportDialog or saved silently to
    /// LogDir.
    /// </summary>
    public class Collector
    {
        public enum RunType
        {
            Command,
            Dialog,
            Device
        }

        /// <summary>
        /// The folder of the running assembly with a trailing separator, so AppPath + "Database"
        /// needs no separator of its own.
        /// </summary>
        private static readonly string AppPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;

        /// <summary>
        /// Exceptions and StackTrace are set only when CollectData receives an exception; otherwise
        /// they stay null and their headings print empty.
        /// </summary>
        public string Exceptions { get; private set; }
        public string StackTrace { get; private set; }
        public string GeneralSystem { get; private set; }
        public string Screens { get; private set; }
        public string CpuInfo { get; private set; }
        public string MemoryInfo { get; private set; }
        public string NetworkInfos { get; private set; }
        public string LogViewInfos { get; private set; }
        public string Assemblies { get; private set; }
        public string DeviceDlls { get; private set; }
        public string PortInfos { get; private set; }
        public string FolderStructure { get; private set; }
        public string DatabaseFolderStructure { get; private set; }
        public string LastLogging { get; private set; }
        /// <summary>
        /// The only writable texts; they start empty and come first in the saved report.
        /// </summary>
        public string UserComments { get; set; }
        public string UserEMail { get; set; }

        /// <summary>
        /// Folder of the saved reports, ending with a separator.
        /// </summary>
        public string LogDir { get; private set; }

        /// <summary>
        /// Name prefix of this report's files.
        /// </summary>
        public string FileDate { get; private set; }

        public Bitmap CompleteScreen { get; private set; }
        public Bitmap AppScreen { get; private set; }

        public Collector()
        {
            // The folder is not created here; SaveData and SaveScreenshots create it when they
            // write.
            LogDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LogView Studio", "ErrorLogs") + Path.DirectorySeparatorChar;
            // Taken once, so every file of this report carries the same prefix, to the second.
            FileDate = DateTime.Now.ToString("yyyyMMdd_HHmmss");
            UserComments = string.Empty;
            UserEMail = string.Empty;
        }

        /// <summary>
        /// Gathers every section and saves the screenshots to LogDir. With showDialog the
        /// SupportDialog opens; otherwise the report is saved to LogDir as well.
        /// </summary>
        public void CollectData(Exception ex, RunType runType, List<string> lastLogs, bool showDialog)
        {
            if (ex != null)
            {
                var sb = new StringBuilder();
                // Walks the InnerException chain so each nested exception gets its own type and
                // message line, outermost first; ToString also includes the inner exceptions.
                for (var e = ex; e != null; e = e.InnerException)
                {
                    sb.AppendLine(e.GetType().FullName + " : " + e.Message);
                }
                Exceptions = sb.ToString();
                StackTrace = ex.ToString();
            }
            // Lines takes alternating names and values. runType appears here and again in the
            // application section.
            GeneralSystem = Section(() => Lines("OS", Environment.OSVersion, "64 Bit OS", Environment.Is64BitOperatingSystem,
                "CLR", Environment.Version, "Host", Environment.MachineName, "User", Environment.UserName,
                "Culture", System.Globalization.CultureInfo.CurrentCulture.Name, "Time", DateTime.Now, "Run Type", runType));
            Screens = Section(() => string.Concat(Screen.AllScreens.Select(s => Lines(s.DeviceName, s.Bounds + (s.Primary ? " (primary)" : string.Empty)))));
            // Where /proc/cpuinfo exists, the model comes from its first "model name" line;
            // elsewhere it comes from PROCESSOR_IDENTIFIER. A null result prints as empty.
            CpuInfo = Section(() => Lines("Processors", Environment.ProcessorCount, "Type",
                File.Exists("/proc/cpuinfo") ? File.ReadLines("/proc/cpuinfo").FirstOrDefault(l => l.StartsWith("model name")) : Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER")));
            // GC.GetTotalMemory(false) does not force a collection, and its long byte count
            // divided by 1048576 gives whole MB rounded down, e.g. 157286400 shows as 150 MB.
            MemoryInfo = Section(() => Lines("Working Set", Consumption.GetRamUsage() / 1048576 + " MB", "Virtual", Consumption.GetAllMemUsage() / 1048576 + " MB",
                "Managed", GC.GetTotalMemory(false) / 1048576 + " MB"));
            NetworkInfos = Section(() => string.Concat(NetworkInterface.GetAllNetworkInterfaces().Select(n => Lines(n.Name,
                n.OperationalStatus + " " + string.Join(", ", n.GetIPProperties().UnicastAddresses.Select(a => a.Address))))));
            LogViewInfos = Section(() => Lines("Application", (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName(),
                "Path", AppPath, "Working Dir", Environment.CurrentDirectory, "Run Type", runType));
            // Taken once and used for both the full list and the device filter, so both sections
            // describe the same set of assemblies.
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            Assemblies = Section(() => string.Concat(assemblies.Select(a => a.FullName + Environment.NewLine)));
            DeviceDlls = Section(() => string.Concat(assemblies.Where(HasDevices)
                .Select(a => Lines(a.GetName().Name, a.Location))));
            PortInfos = Section(() => string.Join(Environment.NewLine, SerialPort.GetPortNames()));
            FolderStructure = Section(() => Folder(AppPath));
            DatabaseFolderStructure = Section(() => Folder(AppPath + "Database"));
            if (lastLogs != null)
            {
                // Locks the logger's shared lock when there is one, else the list itself, so the
                // lines are joined while no writer using that lock changes the list.
                lock (Logger.LastLogsLock ?? lastLogs)
                {
                    LastLogging = string.Join(Environment.NewLine, lastLogs);
                }
            }
            // A screenshot failure is only logged as a warning and the report continues without
            // files. AppScreen captures the first open form, or stays null when none is open.
            try
            {
                CompleteScreen = Screenshot.CopyScreen();
                AppScreen = Application.OpenForms.Count > 0 ? Screenshot.CopyApplication(Application.OpenForms[0]) : null;
                SaveScreenshots(LogDir);
            }
            catch (Exception screenEx)
            {
                Logger.Main.LogWarning("No screenshot : " + screenEx.Message);
            }

            // With the dialog nothing is written here; otherwise the report is saved with the
            // hardware sections.
            if (showDialog)
            {
                new SupportDialog(this).ShowDialog();
            }
            else
            {
                SaveData(LogDir, true);
                Logger.Main.LogVerbose("Error report saved : " + LogDir + FileDate + "_ErrorLog.txt");
            }
        }

        /// <summary>
        /// Writes the report to dir + FileDate + "_ErrorLog.txt". The hardware sections are
        /// included only with withHardware.
        /// </summary>
        public void SaveData(string dir, bool withHardware)
        {
            // A null section appends only an empty line, so every heading still appears.
            Directory.CreateDirectory(dir);
            var sb = new StringBuilder();
            sb.AppendLine("*** USER COMMENTS ***").AppendLine("EMail : " + UserEMail).AppendLine(UserComments);
            sb.AppendLine("*** EXCEPTION ***").AppendLine(Exceptions);
            sb.AppendLine("*** STACK TRACE ***").AppendLine(StackTrace);
            sb.AppendLine("*** SYSTEM ***").AppendLine(GeneralSystem);
            sb.AppendLine("*** SCREENS ***").AppendLine(Screens);
            // withHardware controls only the CPU, memory and network sections; all others are
            // always written.
            if (withHardware)
            {
                sb.AppendLine("*** CPU ***").AppendLine(CpuInfo);
                sb.AppendLine("*** MEMORY ***").AppendLine(MemoryInfo);
                sb.AppendLine("*** NETWORK ***").AppendLine(NetworkInfos);
            }
            sb.AppendLine("*** LOGVIEW ***").AppendLine(LogViewInfos);
            sb.AppendLine("*** ASSEMBLIES ***").AppendLine(Assemblies);
            sb.AppendLine("*** DEVICE DLLs ***").AppendLine(DeviceDlls);
            sb.AppendLine("*** PORTS ***").AppendLine(PortInfos);
            sb.AppendLine("*** FOLDERSTRUCTURE ***").AppendLine(FolderStructure);
            sb.AppendLine("*** DATABASE ***").AppendLine(DatabaseFolderStructure);
            sb.AppendLine("*** LAST LOGGING ***").AppendLine(LastLogging);
            File.WriteAllText(dir + FileDate + "_ErrorLog.txt", sb.ToString());
        }

        /// <summary>
        /// Writes dir + FileDate + "_CompleteScreen.png" and "_AppScreen.png" for the screenshots
        /// taken.
        /// </summary>
        public void SaveScreenshots(string dir)
        {
            Directory.CreateDirectory(dir);
            if (CompleteScreen != null)
                Screenshot.SaveToPng(dir + FileDate + "_CompleteScreen.png", CompleteScreen);
            if (AppScreen != null)
                Screenshot.SaveToPng(dir + FileDate + "_AppScreen.png", AppScreen);
        }

        /// <summary>
        /// Runs one probe and turns any exception into "N/A (message)", so one failing section
        /// never stops the others.
        /// </summary>
        private static string Section(Func<string> collect)
        {
            try
            {
                return collect();
            }
            catch (Exception ex)
            {
                return "N/A (" + ex.Message + ")";
            }
        }

        /// <summary>
        /// GetTypes can throw for assemblies whose types fail to load; such an assembly is treated
        /// as having no devices.
        /// </summary>
        private static bool HasDevices(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes().Any(t => t.IsSubclassOf(typeof(DeviceBase)));
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Pairs items into "name : value" lines, with the name padded to 22 characters. An odd
        /// last item is dropped, e.g. Lines("A", 1, "B") gives one line.
        /// </summary>
        private static string Lines(params object[] namesAndValues)
        {
            var sb = new StringBuilder();
            for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
            {
                sb.AppendLine(string.Format("{0, -22} : {1}", namesAndValues[i], namesAndValues[i + 1]));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Lists every file below path, recursively, with its size in bytes. Substring keeps a
        /// leading separator when path has no trailing one, as with AppPath + "Database", and a
        /// missing folder throws, which Section turns into N/A.
        /// </summary>
        private static string Folder(string path)
        {
            return string.Concat(Directory.GetFiles(path, "*", SearchOption.AllDirectories)
                .Select(f => Lines(f.Substring(path.Length), new FileInfo(f).Length + " Bytes")));
        }
    }
}
