/*
 * Builds a plain-text report of the running program's version, the caller's device, setting and
 * type, the UTC time, installed UI culture, machine name, MAC addresses, OS and physical memory,
 * plus optional extra text and exception details. DoStatData assembles the report and hands it to
 * WorkThreadFunction on a new thread, which sends it as a UTF-8 PUT body only when no debugger is
 * attached. With a debugger attached, the report goes to the debug log instead. Failures in either
 * step are swallowed and logged only under a debugger. GetExtIp and GetLocation fetch text from
 * web services and return it.
 */
namespace SolsaFen.Logging
{
#region Namespaces

using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using LvLogger;

#endregion
    /// <summary>
    /// Holds no fields, so every call builds its own report and concurrent calls share no data.
    /// </summary>
    public static class StatData
    {
        #region Methods

        /// <summary>
        /// Do the stat data collection
        /// </summary>
        /// <param name="device">the device name</param>
        /// <param name="sourcesetting">the source setting name</param>
        /// <param name="error">th error</param>
        /// <param name="type">the lv type</param>
        /// <param name="addon">an additional information</param>
        public static void DoStatData(string device, string sourcesetting, Exception error, LvTypes type, string addon = null)
        {
            // Any failure while collecting, querying WMI or starting the thread lands in the catch
            // below, so the caller never sees an exception and nothing is sent.
            try
            {
                // Each field becomes one line with its label left-aligned and padded to 22
                // characters, then " : ". For example, "Device" gets 16 trailing spaces.
                var sb = new StringBuilder();

                Assembly assemblyRun;

                // The process name is lowercased before the check, so any host whose name contains
                // "lvcmd" in any casing reads its version from LvCmd.exe, resolved against the
                // application base directory, instead of from the Windows Forms product version.
                if (Process.GetCurrentProcess().ProcessName.ToLower().Contains("lvcmd"))
                {
                    // The executable is loaded only to read its assembly version; if the file is
                    // missing, LoadFrom throws and the report is dropped by the catch.
                    assemblyRun = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LvCmd.exe"));
                    sb.AppendLine(string.Format("{0, -22} : {1}", "LVS Version", assemblyRun.GetName().Version));
                }
                else
                {
                    sb.AppendLine(string.Format("{0, -22} : {1}", "LVS Version", Application.ProductVersion));
                }

                if (!string.IsNullOrEmpty(device))
                {
                    sb.AppendLine(string.Format("{0, -22} : {1}", "Device", device));
                }

                if (!string.IsNullOrEmpty(sourcesetting))
                {
                    sb.AppendLine(string.Format("{0, -22} : {1}", "Source Setting", sourcesetting));
                }

                // Enum.GetName yields the member name, e.g. "GuiError" for 3; for a value outside
                // LvTypes it returns null and the line ends after the colon.
                sb.AppendLine(string.Format("{0, -22} : {1}", "LVS Type", Enum.GetName(typeof(LvTypes), type)));
                // The UTC time is formatted with the current culture's date pattern.
                sb.AppendLine(string.Format("{0, -22} : {1}", "Date", DateTime.UtcNow));

                sb.AppendLine(string.Format("{0, -22} : {1}", "Culture Name", CultureInfo.InstalledUICulture.EnglishName));
                sb.AppendLine(string.Format("{0, -22} : {1}", "Culture KeyboardLayout", CultureInfo.InstalledUICulture.KeyboardLayoutId));
                sb.AppendLine(string.Format("{0, -22} : {1}", "Host", Environment.MachineName));
                sb.AppendLine(string.Format("{0, -22} : {1}", "MAC", GetMacAddress()));

                sb.AppendLine(string.Format("{0, -22} : {1}", "System", Environment.OSVersion));
                sb.AppendLine(string.Format("{0, -22} : {1}", "System Bits", Environment.Is64BitOperatingSystem ? "64Bit" : "32Bit"));

                // The OS string decides the memory source: WMI when it contains "Windows",
                // otherwise a performance counter.
                if (Environment.OSVersion.ToString().Contains("Windows"))
                {
                    var mosGetMemory = new ManagementObjectSearcher("Select * From Win32_ComputerSystem");
                    foreach (var item in mosGetMemory.Get())
                    {
                        var mo = (ManagementObject)item;
                        var physicalMemory = Convert.ToDouble(mo["TotalPhysicalMemory"]);
                        // Bytes are divided by 1048576 and truncated, so 8589934592 bytes reports
                        // "8192 MB"; one line is appended per object the query returns.
                        sb.AppendLine(string.Format("{0, -22} : {1}", "Memory", (int)(physicalMemory / (1024 * 1024)) + " MB"));
                    }
                }
                else
                {
                    var performanceCounter = new PerformanceCounter("Mono Memory", "Total Physical Memory");
                    // RawValue is a long, so the division is integer division and drops any
                    // remainder before the cast.
                    sb.AppendLine(string.Format("{0, -22} : {1}", "Memory", (int)(performanceCounter.RawValue / 1048576) + " MB"));
                }

                if (!string.IsNullOrEmpty(addon))
                {
                    // The addon text starts on its own line below the label, so multi-line text
                    // keeps its layout.
                    sb.AppendLine(string.Format("{0, -22} :\r\n{1}", "Addon", addon));
                }

                if (error != null)
                {
                    // The leading newline puts a blank line before the error block; message,
                    // source, target site and stack trace follow, and only one level of inner
                    // exception is written.
                    sb.AppendLine(string.Format("\r\n{0, -22} : {1}", "Error Message", error.Message));
                    sb.AppendLine(string.Format("{0, -22} : {1}", "Error Message", error.Source));
                    sb.AppendLine(string.Format("{0, -22} : {1}", "Error Message", error.TargetSite));
                    sb.AppendLine(string.Format("{0, -22} :\r\n{1}", "Error Message", error.StackTrace));

                    if (error.InnerException != null)
                    {
                        sb.AppendLine(string.Format("{0, -22} : {1}", "Inner Error Message", error.InnerException.Message));
                        sb.AppendLine(string.Format("{0, -22} : {1}", "Inner Error Message", error.InnerException.Source));
                        sb.AppendLine(string.Format("{0, -22} : {1}", "Inner Error Message", error.InnerException.TargetSite));
                        sb.AppendLine(string.Format("{0, -22} :\r\n{1}", "Inner Error Message", error.InnerException.StackTrace));
                    }
                }

                // Under a debugger the report is logged here, and the worker below skips the
                // upload in that case.
                if (Debugger.IsAttached)
                {
                    Logger.Main.LogDebug("StatData : " + sb);
                }

                // A separate thread keeps the caller from waiting on the network; the
                // StringBuilder travels as the thread argument and is turned into text there. The
                // thread is a foreground thread by default, so it can keep the process alive until
                // the request completes or times out.
                var myThread = new Thread(WorkThreadFunction);
                myThread.SetApartmentState(ApartmentState.STA);
                myThread.Start(sb);
            }
            catch (Exception ex)
            {
                if (Debugger.IsAttached)
                {
                    Logger.Main.LogError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Works the thread function.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private static void WorkThreadFunction(object parameter)
        {
            try
            {
                if (!Debugger.IsAttached)
                {
                    // The upload happens only when no debugger is attached; otherwise the method
                    // does nothing.
                    var callReq = (HttpWebRequest)WebRequest.Create("https://www.usage-stats.example/lvstudio/use.php");

                    // 12000 ms allows 12 seconds for obtaining the request stream and the
                    // response.
                    callReq.Timeout = 12000;
                    callReq.Method = "PUT";
                    callReq.ContentType = "text/plain;charset=utf-8";
                    
                    var encoding = new UTF8Encoding();
                    var postdatabytes = encoding.GetBytes(parameter.ToString());
                    // ContentLength must be the UTF-8 byte count, not the character count; "ä",
                    // for example, is one character but two bytes.
                    callReq.ContentLength = postdatabytes.Length;

            
                    using (var stream = callReq.GetRequestStream())
                    {
                        stream.Write(postdatabytes, 0, postdatabytes.Length);
                    }

                    // A non-success HTTP status makes GetResponse throw a WebException, which the
                    // catch below swallows.
                    var webResponse = callReq.GetResponse();
                    var receiveStream = webResponse.GetResponseStream();

                    if (receiveStream != null)
                    {
                        // The response body is read only to write it to the debug log.
                        var readStream = new StreamReader(receiveStream);

                        if (Debugger.IsAttached)
                        {
                            Logger.Main.LogDebug(readStream.ReadToEnd());
                        }

                        readStream.Close();
                        receiveStream.Close();
                    }

                    webResponse.Close();

                    if (Debugger.IsAttached)
                    {
                        Logger.Main.LogDebug("Status from Online : {0}", ((HttpWebResponse)webResponse).StatusDescription);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Debugger.IsAttached)
                {
                    Logger.Main.LogError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Get the MAC address
        /// </summary>
        /// <returns>The MAC address</returns>
        private static string GetMacAddress()
        {
            // Collects the addresses of qualifying interfaces as one "|"-separated string, or
            // returns an empty string when none qualify.
            var mac = string.Empty;

            var networks = NetworkInterface.GetAllNetworkInterfaces();

            foreach (var n in networks)
            {
                // An interface counts only when it is up, its description is not blank after
                // removing spaces, and it has a non-empty physical address.
                if (n.OperationalStatus == OperationalStatus.Up && !string.IsNullOrEmpty(n.Description.Replace(" ", string.Empty)) && !string.IsNullOrEmpty(n.GetPhysicalAddress().ToString()))
                {
                    if (!string.IsNullOrEmpty(mac))
                    {
                        // When the text collected so far is exactly this literal, no separator is
                        // added, so the next address is appended directly to it.
                        if (mac != "00000000000000E0")
                        {
                            mac += "|";    
                        }
                    }

                    // PhysicalAddress prints as hex digits with no separators, so a six-byte
                    // address adds twelve characters.
                    mac += n.GetPhysicalAddress();
                }
            }

            return mac;
        }

        /// <summary>
        /// Get the external ip
        /// </summary>
        /// <returns>The ip v4</returns>
        private static string GetExtIp()
        {
            var request = WebRequest.Create("http://icanhazip.com");
            request.Timeout = 2000;
            var ip = "Timeout";
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                // The response's declared charset is used when present; otherwise the reader
                // detects the encoding from a byte-order mark and falls back to UTF-8.
                var encoding = response.CharacterSet != null ? Encoding.GetEncoding(response.CharacterSet) : null;
                using (var reader = encoding != null ? new StreamReader(response.GetResponseStream(), encoding) : new StreamReader(response.GetResponseStream(), true))
                {
                    // CR and LF are stripped so only the bare text of the reply remains.
                    ip = reader.ReadToEnd().Replace("\n", string.Empty).Replace("\r", string.Empty);
                }
            }

            return ip;
        }

        /// <summary>
        /// Gets the location.
        /// </summary>
        /// <returns>the location</returns>
        private static string GetLocation()
        {
            string location = null;

            var request = WebRequest.Create("http://api.ipinfodb.com/v3/ip-country/?key=YOUR_API_KEY");
            request.Timeout = 1500;
            // There is no catch here, so a timeout after 1500 ms or a failed request throws to the
            // caller.
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                var encoding = response.CharacterSet != null ? Encoding.GetEncoding(response.CharacterSet) : null;
                using (var reader = encoding != null ? new StreamReader(response.GetResponseStream(), encoding) : new StreamReader(response.GetResponseStream(), true))
                {
                    var text = reader.ReadToEnd();

                    // The reply is split on semicolons; fields 1 to 4 are read as status, country
                    // code, country name and address, and a reply with fewer than five fields
                    // throws IndexOutOfRangeException.
                    var res = text.Split(new[] { ';' });

                    var status = res[1];
                    var countryCode = res[2];
                    var countryName = res[3];
                    var ipAddress = res[4];

                    // A location is built only when the status field is empty; for "x;;CC;Name;IP"
                    // the result is "CC;Name;IP", and for any other status the method returns
                    // null.
                    if (string.IsNullOrEmpty(status))
                    {
                        location = countryCode + ";" + countryName + ";" + ipAddress;
                    }
                }
            }

            return location;
        }

        #endregion

        /// <summary>
        /// The member name, not the number, is what appears on the report's "LVS Type" line.
        /// </summary>
        public enum LvTypes
        {
            Cmd = 0,
            CmdError = 1,
            Gui = 2,
            GuiError = 3,
            DeviceError = 4,
            GeneralInfo = 5,
            DeviceStart = 6
        }
    }
}
