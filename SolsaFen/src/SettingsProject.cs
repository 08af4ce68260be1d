/*
 * Loads a project's LogViewStudio.xml into an XmlDocument, copies its settings into typed
 * properties, and can write changed values back to the same file. The constructor loads the file
 * and then calls LoadSettings, which reads each value through GetValue with paths relative to the
 * LogViewStudio root element. SetValue edits or adds nodes in the same shared document, and
 * SaveSettings writes it to disk. ApplyDebugSettings passes the loaded debug level and connection
 * string to a SmartInspect instance, so it belongs after loading. A missing file or an unparseable
 * value ends the process with exit code 100.
 */
using Gurock.SmartInspect;
using LvLogger;
using SolsaFen.Logging;
using SolsaFen.Xml;
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace SolsaFen
{
    public class SettingsProject
    {

        public XmlDocument Data { get; set; }
        /// <summary>
        /// File paths are built by plain concatenation with "LogViewStudio.xml", so this folder
        /// must end with a separator for the constructor and SaveSettings to find the file.
        /// </summary>
        public string ProjectFolder { get; set; }  // with backslash
        public string ProjectName { get; set; }
        public Guid ProjectGuid { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseConnectionString { get; set; }
        public int DatabaseWriteInterval { get; set; }
        public string ServerBindAddress { get; set; }
        public string ServerPort { get; set; }
        public string ApacheBinding { get; set; }
        public string DeviceSingle { get; set; }
        public string DeviceSearchPath { get; set; }
        public string DeviceFileFilter { get; set; }

        public Level DebugLevel { get; set; }
        public string DebugConnection { get; set; }

        public bool DebugSessionDbGeneralLog { get; set; }
        public bool DebugSessionDbErrorLog { get; set; }
        public bool DebugSessionDbSlowLog { get; set; }
        public bool DebugSessionMain { get; set; }
        public bool DebugSessionDatabase { get; set; }
        public bool DebugSessionDevice { get; set; }
        public bool DebugSessionProjectFolder { get; set; }
        
        public bool DebugSourceLogReceivedData { get; set; }
        public bool DebugSourceLogSendData { get; set; }
        public bool DebugSourceSessionApi { get; set; }
        public bool DebugSourceSessionEnumeration { get; set; }
        public bool DebugSourceSessionCore { get; set; }
        

        /// <summary>
        /// The setting is an XPath below the root, so "Database/Type" selects
        /// LogViewStudio/Database/Type; the match is case-sensitive. It returns an empty string
        /// when the node is missing (logged) or the query throws (written to the console).
        /// </summary>
        public string GetValue(string setting)
        {
            string value = string.Empty;
            try
            {
                XmlNode xmlNode = Data.SelectSingleNode(string.Format("LogViewStudio/{0}", setting));
                if (xmlNode != null)
                {
                    value = xmlNode.InnerText;
                }
                else
                {
                    Logger.Main.LogError("GET : Node not found! Setting {0}  (Case sensitive !!)", setting);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return value;
        }

        /// <summary>
        /// Unlike GetValue, xpath is used as given and is not prefixed with the root. An existing
        /// child has its text replaced; otherwise a node named setting is created under the node at
        /// xpath. Changes stay in memory until SaveSettings.
        /// </summary>
        public void SetValue(string xpath, string setting, string value)
        {
            try
            {
                XmlNode xmlNode = Data.SelectSingleNode(xpath + "/" + setting);
                if (xmlNode != null)
                {
                    xmlNode.InnerText = value;
                }
                else
                {
                    XmlTools.CreateXmlNode(Data.SelectSingleNode(xpath), setting, value);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex);
            }
        }


        public SettingsProject(string projectPath)
        {
            try
            {
                // projectPath is concatenated directly with the file name, so it needs a trailing
                // separator.
                if (!File.Exists(projectPath + "LogViewStudio.xml"))
                {
                    Logger.Main.LogError("No LogViewStudio.xml found!");
                    Environment.Exit(100);
                }
                else
                {
                    Logger.Main.LogVerbose(projectPath + "LogViewStudio.xml");
                    Data = new XmlDocument();
                    Data.Load(projectPath + "LogViewStudio.xml");
                    ProjectFolder = projectPath;
                    LoadSettings();
                }
            }
            catch (Exception ex)
            {
                // Load failures are logged, and the process exits with code 100.
                Logger.Main.LogException(ex);
                Environment.Exit(100);
            }
        }

        public void LoadSettings()
        {
            Logger.Main.LogVerbose("Load settings");
            try
            {
                ProjectName = GetValue("Name");
                string guid =  GetValue("Guid");
                // Empty text gives Guid.Empty, but non-empty text that is not a valid Guid throws
                // and ends the process through the catch below.
                ProjectGuid = !string.IsNullOrEmpty(guid)? Guid.Parse(guid) : Guid.Empty;
                DatabaseType = GetValue("Database/Type");
                DatabaseConnectionString = GetValue("Database/ConnectionString");
                // Masks the value after password= or pwd=, in any case, up to the next semicolon,
                // keeping the key's spelling: "Server=x;Pwd=abc;" is logged as
                // "Server=x;Pwd=*****;".
                Logger.Database.LogVerbose(Regex.Replace(DatabaseConnectionString, @"(?i)(password|pwd)\s*=[^;]*", "$1=*****"));
                // Because GetValue returns an empty string for a missing node, Convert.ToInt32
                // throws FormatException here, so a missing interval stops the process.
                DatabaseWriteInterval = Convert.ToInt32(GetValue("Database/WriteInterval"));
                ServerBindAddress = GetValue("Database/ServerBindAddress");
                ServerPort = GetValue("Database/ServerPort");
                ApacheBinding = GetValue("Web/ApacheBinding");
                // Double quotes are removed so that a value written with surrounding quotes is
                // stored as the bare text.
                DeviceSingle = GetValue("DeviceModules/SingleDevice").Replace("\"", string.Empty);
                DeviceSearchPath = GetValue("DeviceModules/SearchPath");
                DeviceFileFilter = GetValue("DeviceModules/FileFilter");

                // Enum.Parse is case-sensitive here, so the text must match a Level member name
                // exactly or be a number; empty text throws.
                DebugLevel = (Level)Enum.Parse(typeof(Level), GetValue("Debug/Level"));
                DebugConnection = GetValue("Debug/Connection");
                // Convert.ToBoolean accepts "true" or "false" in any case; any other text,
                // including the empty value from a missing node, throws.
                DebugSessionDbGeneralLog = Convert.ToBoolean(GetValue("Debug/DataBase/GeneralLog"));
                DebugSessionDbErrorLog = Convert.ToBoolean(GetValue("Debug/DataBase/ErrorLog"));
                DebugSessionDbSlowLog = Convert.ToBoolean(GetValue("Debug/DataBase/SlowLog"));
                DebugSessionMain = Convert.ToBoolean(GetValue("Debug/BaseSessions/Main"));
                DebugSessionDatabase = Convert.ToBoolean(GetValue("Debug/BaseSessions/Database"));
                DebugSessionDevice = Convert.ToBoolean(GetValue("Debug/BaseSessions/Device"));
                DebugSessionProjectFolder = Convert.ToBoolean(GetValue("Debug/BaseSessions/ProjectFolder"));
                DebugSourceLogReceivedData = Convert.ToBoolean(GetValue("Debug/Source/LogReceivedData"));
                DebugSourceLogSendData = Convert.ToBoolean(GetValue("Debug/Source/LogSendData"));
                DebugSourceSessionApi = Convert.ToBoolean(GetValue("Debug/Source/Sessions/Api"));
                DebugSourceSessionEnumeration = Convert.ToBoolean(GetValue("Debug/Source/Sessions/Enumeration"));
                DebugSourceSessionCore = Convert.ToBoolean(GetValue("Debug/Source/Sessions/Core"));

            }
            catch (Exception ex)
            {
                // Any failure stops loading partway, and the process exits with code 100, the same
                // code used when the file is missing.
                Logger.Main.LogException(ex);       
                Environment.Exit(100);
            }
        }

        public void SaveSettings()
        {
            // Writes the whole document back, including nodes added by SetValue, to the path the
            // constructor loaded from.
            XmlTools.SaveXmlToFile(Data, ProjectFolder + "LogViewStudio.xml");
        }


        public void ApplyDebugSettings(SmartInspect si)
        {
            try
            {
                // Registration comes before Connections is assigned, so the connection string can
                // refer to the "dslog" protocol.
                ProtocolFactory.RegisterProtocol("dslog", typeof(DsTxtLogger));

                si.Level = DebugLevel;
                si.Connections = DebugConnection;
            }
            catch (Exception ex)
            {
                // Failures are only logged, so si keeps whatever level or connections were set
                // before the exception.
                Logger.Main.LogException(ex);
            }

        }
        

    }
}
