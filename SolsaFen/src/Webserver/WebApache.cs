using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Net;
using System.Threading;
using LvLogger;

namespace SolsaFen.Webserver
{
    public static class WebApache
    {
        /// <summary>
        /// Used as a plain string prefix with no separator added, so it must end with a path
        /// separator.
        /// </summary>
        private static string appPath;
        private static string projectFolder;
        /// <summary>
        /// Set only on Unix by StartApache2 and read by DoWorkLinux.
        /// </summary>
        private static string linuxApache2Path;


        /// <summary>
        /// Returns what `which apache2` prints with CR and LF stripped, so "/usr/sbin/apache2\n"
        /// becomes "/usr/sbin/apache2". ReadToEnd waits until bash closes its output. When apache2
        /// is not on the PATH the result is empty.
        /// </summary>
        public static string GetApache2PathLinux()
        {
            string apache2Path;

            var procStartInfo = new ProcessStartInfo("/bin/bash") {Arguments = "-c 'which apache2'", UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true};
            var proc = new Process { StartInfo = procStartInfo };
            proc.Start();

            using (var reader = proc.StandardOutput)
                apache2Path = reader.ReadToEnd().Replace("\r",string.Empty).Replace("\n",string.Empty);

            proc.Close();
            Logger.WebServer.LogVerbose("Linux : Detect apache2 with which : {0}", apache2Path);
            return apache2Path;
        }

        /// <summary>
        /// Uses a WMI query on ParentProcessID to find child processes, so it works only on
        /// Windows. It recurses into children first, then kills the process itself, so descendants
        /// end before their parent. A process already gone makes GetProcessById throw
        /// ArgumentException, which is logged and skipped.
        /// </summary>
        private static void KillProcessAndChildren(int pid)
        {
            using (var searcher = new ManagementObjectSearcher("Select * From Win32_Process Where ParentProcessID=" + pid))
            using (var moc = searcher.Get())
            {
                foreach (var o in moc)
                    KillProcessAndChildren(Convert.ToInt32(((ManagementObject)o)["ProcessID"]));

                try
                {
                    Logger.WebServer.LogVerbose("Killing Process with ID : " + pid);
                    var proc = Process.GetProcessById(pid);
                    proc.Kill();
                }
                catch (ArgumentException argumentException)
                {
                    Logger.WebServer.LogError(argumentException.Message);
                }
            }
        }

        public static void StartApache2(string apppath, string projectFolder)
        {
            // The statics must be set before the worker thread starts, because the thread reads
            // them.
            appPath = apppath;
            WebApache.projectFolder = projectFolder;

            #region Start WebServer
            Thread t;
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                linuxApache2Path = GetApache2PathLinux();
                if (!string.IsNullOrEmpty(linuxApache2Path))
                {
                    // If rewriting the config fails, no thread starts, but the delay and
                    // connection test below still run.
                    if (PrepareLinuxConf())
                    {
                        t = new Thread(DoWorkLinux);
                        t.Start();
                    }
                }
                else
                {
                    Logger.WebServer.LogWarning("No Apache2 installed !");
                    // A missing apache2 ends the whole application with exit code 0.
                    Environment.Exit(0);
                }
            }
            else
            {
                t = new Thread(DoWorkWindows);
                t.Start();
            }

            // Gives the server time to come up before the probe. The probe's result is only
            // logged, never returned.
            Thread.Sleep(1500);
            TestApacheConnection();
            #endregion
            Logger.WebServer.LogVerbose("done");
        }

        /// <summary>
        /// Runs on its own thread. The loop below blocks on stderr lines until httpd closes the
        /// stream, so "Start done" is logged only after that.
        /// </summary>
        private static void DoWorkWindows()
        {
            try
            {
                var apachebin = appPath + @"apache\bin\httpd.exe";

                var pConfig = new ProcessStartInfo
                                    {
                                        FileName = apachebin,
                                        Arguments = "-f ..\\Apache\\conf\\httpd.conf.windows --console",
                                        UseShellExecute = false,
                                        RedirectStandardOutput = true,
                                        RedirectStandardError = true,
                                        CreateNoWindow = true,
                                        WorkingDirectory = appPath + @"apache\bin\"
                                    };
                Logger.WebServer.LogDebug("Apache2 Path : " + apachebin);
                Logger.WebServer.LogDebug("Config       : -f ..\\Apache\\conf\\httpd.conf.windows");

                using (var process = Process.Start(pConfig))
                {
                    Logger.WebServer.LogVerbose("Starting httpd.exe (Windows) ...");
                    string stderr;
                    while ((stderr = process.StandardError.ReadLine()) != null)
                    {
                        Logger.WebServer.LogVerbose(stderr);
                    }
                }

                Logger.WebServer.LogWarning("Apache2 Start done - Watch logs for more information");
                Logger.WebServer.LogVerbose(@"Access Log : {0}Apache\logs\access.log", appPath);
                Logger.WebServer.LogVerbose(@"Error  Log : {0}Apache\logs\error_log", appPath);
            }
            catch (Exception exception)
            {
                Logger.WebServer.LogException(exception);
            }
        }

        private static void DoWorkLinux()
        {
            Logger.WebServer.LogVerbose("Start Linux Thread");
            try
            {
                // The config path is quoted so an application folder containing spaces stays one
                // argument.
                string configparam = string.Format("-f \"{0}Apache/conf/httpd.conf.linux\"", appPath);

                var pConfig = new ProcessStartInfo
                {
                    FileName = linuxApache2Path,
                    Arguments = configparam,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                };
                Logger.WebServer.LogDebug("Apache2 Path : " + linuxApache2Path);
                Logger.WebServer.LogDebug("Config       : " + configparam);

                using (var process = Process.Start(pConfig))
                {
                    Logger.WebServer.LogVerbose("Starting apache2 (Linux) ...");
                    string stderr;
                    while ((stderr = process.StandardError.ReadLine()) != null)
                    {
                        Logger.WebServer.LogVerbose(stderr);
                    }
                }

                Logger.WebServer.LogWarning("Apache2 Start done - Watch logs for more information");
                Logger.WebServer.LogVerbose(@"Access Log : {0}Apache/logs/access.log", appPath);
                Logger.WebServer.LogVerbose(@"Error  Log : {0}Apache/logs/error_log", appPath);
            }
            catch (Exception exception)
            {
                Logger.WebServer.LogException(exception);
            }
        }

        /// <summary>
        /// Returns true when the PID file is missing, with only an error logged. It returns false
        /// only when an exception occurs, such as a PID line that is not a number.
        /// </summary>
        public static bool StopApacheWindows()
        {
            try
            {
                if (File.Exists(appPath + @"Apache\logs\httpd.pid"))
                {
                    var pid = -1;
                    using (var str = new StreamReader(appPath + @"Apache\logs\httpd.pid"))
                    {
                        // Only the first line is read, and it must hold the process ID as a
                        // decimal number.
                        pid = Convert.ToInt32(str.ReadLine());
                    }

                    if (pid != -1)
                    {
                        KillProcessAndChildren(pid);
                        Logger.WebServer.LogVerbose("Shutdown Done");
                    }
                }
                else
                {
                    Logger.WebServer.LogError(@"logs\httpd.pid not found");
                }
                return true;
            }
            catch (Exception exception)
            {
                Logger.WebServer.LogException(exception);
            }
            return false;
        }

        /// <summary>
        /// Stops the server by sending SIGTERM through bash to the ID in the PID file. It returns
        /// true even when the file is missing and false only on an exception.
        /// </summary>
        public static bool StopApacheLinux()
        {
            try
            {
                if (File.Exists(appPath + @"Apache/logs/httpd.pid"))
                {
                    var pid = -1;
                    using (var str = new StreamReader(appPath + @"Apache/logs/httpd.pid"))
                    {
                        pid = Convert.ToInt32(str.ReadLine());
                    }

                    if (pid != -1)
                    {
                        string killArgs = string.Format("-c 'kill -TERM {0}'", pid);
                        
                        var pConfig = new ProcessStartInfo
                        {
                            FileName = "/bin/bash",
                            Arguments = killArgs,
                            UseShellExecute = false,
                            RedirectStandardOutput = true,
                            RedirectStandardError = true,
                            CreateNoWindow = true
                        };
                        Logger.WebServer.LogDebug("Config : " + killArgs);

                        // Waits for the kill command to finish, logging anything it writes to
                        // stderr.
                        using (var process = Process.Start(pConfig))
                        {
                            Logger.WebServer.LogVerbose("Stopping apache2 (Linux) ...");
                            string stderr;
                            while ((stderr = process.StandardError.ReadLine()) != null)
                            {
                                Logger.WebServer.LogVerbose(stderr);
                            }
                        }
                    }
                }
                else
                {
                    Logger.WebServer.LogError(@"logs/httpd.pid not found");
                }
                return true;
            }
            catch (Exception exception)
            {
                Logger.WebServer.LogException(exception);
            }
            return false;
        }
       
        /// <summary>
        /// Rewrites the Linux config in place, pointing DocumentRoot, PidFile, ErrorLog and
        /// CustomLog at folders under appPath. Any read or write error is logged and returns false,
        /// which keeps StartApache2 from starting the server.
        /// </summary>
        private static bool PrepareLinuxConf()
        {

            try
            {
                string confFile = string.Format("{0}Apache/conf/httpd.conf.linux", appPath);

                string[] allLines = File.ReadAllLines(confFile);
                for (int i = 0; i < allLines.Length; i++)
                {
                    // The keyword may appear anywhere in the line, comments included, and the
                    // whole line is replaced. With appPath "/opt/lv/", the line becomes "
                    // DocumentRoot /opt/lv/Apache/www".
                    if (allLines[i].ToLower().Contains("documentroot "))
                    {
                        allLines[i] = string.Format("  DocumentRoot {0}Apache/www", appPath);
                    }
                    if (allLines[i].ToLower().Contains("pidfile "))
                    {
                        allLines[i] = string.Format("  PidFile {0}Apache/logs/httpd.pid", appPath);
                    }
                    if (allLines[i].ToLower().Contains("errorlog "))
                    {
                        allLines[i] = string.Format("  ErrorLog {0}Apache/logs/error_log", appPath);
                    }
                    if (allLines[i].ToLower().Contains("customlog "))
                    {
                        allLines[i] = string.Format("  CustomLog {0}Apache/logs/access.log combined", appPath);
                    }
                }

                File.WriteAllLines(confFile, allLines);
            }
            catch (Exception exception)
            {
                Logger.WebServer.LogError(exception.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// When a debugger is attached the probe is skipped and true is returned. Otherwise any
        /// downloaded body counts as success, and any exception (refused connection or HTTP error)
        /// is logged and returns false.
        /// </summary>
        public static bool TestApacheConnection()
        {
            try
            {
                if (!Debugger.IsAttached)
                {
                    var wc = new WebClient();
                    string s = wc.DownloadString("http://127.0.0.1:8080/online.txt");
                    Logger.WebServer.LogVerbose("Response : " + s);
                }
                return true;
            }
            catch (Exception exception)
            {
                Logger.WebServer.LogError(exception.Message);
                return false;
            }
        }
    }
}
