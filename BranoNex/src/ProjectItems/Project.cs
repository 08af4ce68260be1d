/*
 * Opens, saves and closes a project folder for a Windows Forms main window. Load reads the
 * settings file, finds device DLLs, finds a running MySQL server or starts one, checks the project
 * GUID, prepares tables and builds the tree, and reports each step to a StartWizard. ProjectFolder
 * is the shared readiness flag: Ready treats an empty value as no project, and every abort in Load
 * and the end of Close clear it. Save writes the window geometry, the tree items and the bar
 * layout. A 10-second timer refreshes the tree from the database between Load and Close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using BranoNex.Dialogs;
using SolsaFen;
using LvLogger;
using SolsaFen.Database;
using SolsaFen.Device;
using SolsaFen.Helper;
using SolsaFen.Xml;
using Timer = System.Windows.Forms.Timer;
using System.Linq;
using System.Globalization;
using System.Text.RegularExpressions;
using DevComponents.DotNetBar.Controls;

namespace BranoNex.ProjectItems
{
    public class Project
    {
        #region variable definitions

        private string _name;
        private string _conString;
        private string _databasePath;
        private string _databaseType;
        private DbStates _databaseState;
        /// <summary>
        /// Backing field for ProjectFolder, the only value Ready tests. File names are appended to
        /// it with plain concatenation, so a loaded value needs a trailing directory separator for
        /// those paths to land inside the folder.
        /// </summary>
        private string _projectPath;
        private SettingsProject _conf;
        private AdvTree _projTree;
        /// <summary>
        /// Backing field for the periodic refresh timer. It is created disabled in the constructor,
        /// enabled as the last real step of Load and disabled as the first step of Close.
        /// </summary>
        private Timer _datasetUpdate;
        /// <summary>
        /// Backing field for the device DLL list that DllManager.GetDeviceDlls returns in Load. The
        /// list is later handed to DbDevice.InsertDevice together with UseableDevices.
        /// </summary>
        private List<string> _deviceModules;
        private List<DeviceToFile> _useableDevices;
        /// <summary>
        /// Backing field for the active view GUID, which Save writes as text into the
        /// /Gui/ActiveWindow settings node.
        /// </summary>
        private Guid _activeMdiView;
        private string _temp;
        public readonly object DatasetUpdateLock = new object();

        #endregion

        /// <summary>
        /// The project starts with an empty name and folder, so Ready returns 1. The timer starts
        /// disabled with a 10000 ms interval, and the state starts as DbUndefined. ProjTree is not
        /// set here and must be assigned before Load, Save or Close, which all use its Nodes
        /// without a null check.
        /// </summary>
        public Project()
        {
            Name = string.Empty;
            ProjectFolder = string.Empty;
            DatasetUpdate = new Timer { Interval = 10000 };
            DatasetUpdate.Tick += DatasetUpdateTick;
            DatasetUpdate.Enabled = false;
            DatabaseState = DbStates.DbUndefined;
        }

        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so this refresh runs between user
        /// events, every 10 s once Load has enabled it. It repeats the same Base.ProcessBase call
        /// that Load uses to build the tree. If ProcessBase throws, the ShowTreeUpdate(false) call
        /// is skipped.
        /// </summary>
        private void DatasetUpdateTick(object sender, EventArgs e)
        {
            MainForm.ShowTreeUpdate(true);
            Base.ProcessBase(ConnectionString, ProjTree, this);
            MainForm.ShowTreeUpdate(false);
        }

        #region object properties

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string ConnectionString
        {
            get { return _conString; }
            set { _conString = value; }
        }

        public string DatabasePath
        {
            get { return _databasePath; }
            set { _databasePath = value; }
        }

        public string DatabaseType
        {
            get { return _databaseType; }
            set { _databaseType = value; }
        }

        /// <summary>
        /// Load moves this from DbLocalOffline or DbRemoteOffline to a FoundOnline, FoundWrongGuid
        /// or DbLocalCreatedOnline state. Close reads it to decide whether to stop the server.
        /// </summary>
        public DbStates DatabaseState
        {
            get { return _databaseState; }
            set { _databaseState = value; }
        }

        public string ProjectFolder
        {
            get { return _projectPath; }
            set { _projectPath = value; }
        }

        public SettingsProject Conf
        {
            get { return _conf; }
            set { _conf = value; }
        }

        /// <summary>
        /// The tree that Load clears and fills, that SaveNodes and StopActions walk, and that
        /// CloseAll empties. Every node reached by StopActions is expected to carry a Root-derived
        /// Tag.
        /// </summary>
        public AdvTree ProjTree
        {
            get { return _projTree; }
            set { _projTree = value; }
        }

        public Timer DatasetUpdate
        {
            get { return _datasetUpdate; }
            set { _datasetUpdate = value; }
        }

        public List<string> DeviceModules
        {
            get { return _deviceModules; }
            set { _deviceModules = value; }
        }

        public List<DeviceToFile> UseableDevices
        {
            get { return _useableDevices; }
            set { _useableDevices = value; }
        }

        public Guid ActiveMdiView
        {
            get { return _activeMdiView; }
            set { _activeMdiView = value; }
        }

        public string Temp
        {
            get { return _temp; }
            set { _temp = value; }
        }

        #endregion

        /// <summary>
        /// Tells the Project State
        /// </summary>
        /// <param name="showMessage">Show the Message Board if not ready</param>
        /// <returns>
        ///    0 : Project Ready for Usage
        ///    1 : No Project Loaded
        ///    2 : No Project Loaded but Start Wizard is wanted
        /// </returns>
        public byte Ready(bool showMessage)
        {
            // Only the folder string is checked. Conf, DatabaseState and the tree are not
            // consulted, so any non-empty folder yields 0.
            if (string.IsNullOrEmpty(ProjectFolder))
            {
                Logger.Project.LogWarning("GUI - No Project loaded");
                if (showMessage)
                {
                    // Each help button's Text begins with an HTML comment that holds a help topic
                    // key. cmdExecute extracts that key with a regex anchored at the start, so the
                    // comment must stay first in the text. All four buttons share that one
                    // handler.
                    var cmd1 = new Command
                               {
                                   Image = Properties.Resources.Help,
                                   Text = "<!--E_Quickstart--><div padding=\"6,0,0,0\"><font size=\"+2\">Quickstart</font><br/>Short explanationin how to create and use a project in LogView Studio</div>"
                               };
                    cmd1.Executed += cmdExecute;
                    var cmd2 = new Command
                               {
                                   Image = Properties.Resources.Help,
                                   Text = "<!--E_Basic--><div padding=\"6,0,0,0\"><font size=\"+2\">Basics / FAQ</font><br/>Answers common questions / wordings around LogView Studio</div>"
                               };
                    cmd2.Executed += cmdExecute;
                    var cmd3 = new Command
                               {
                                   Image = Properties.Resources.Help,
                                   Text = "<!--E_Sample--><div padding=\"6,0,0,0\"><font size=\"+2\">Sample Project</font><br/>A more complex sample project which shows a lot features from LogView Studio</div>"
                               };
                    cmd3.Executed += cmdExecute;
                    var cmd4 = new Command
                               {
                                   Image = Properties.Resources.Help,
                                   Text = "<!--E_Gui_File_New_Project--><div padding=\"6,0,0,0\"><font size=\"+2\">New Project</font><br/>Basic instruction how to create a new Project</div>"
                               };
                    cmd4.Executed += cmdExecute;

                    var tdi = new TaskDialogInfo
                    {
                       TaskDialogIcon = eTaskDialogIcon.QuestionBox,
                       DialogButtons = eTaskDialogButton.Ok | eTaskDialogButton.Close,
                       Title = "Project missing",
                       Header = "No active Project in LogView Studio",
                       Text = "LogView Studio has no Project loaded.<br/>" +
                              "Please load or create a new Project and try again.<br/><br/>" + 
                              "<b>Select a help topic, press OK for the New Project Dialog or CLOSE this window.</b>",
                       Buttons = new[] { cmd1, cmd2, cmd3, cmd4 }

                    };
                    // OpenForms[0] is used as the dialog owner, so at least one form must be open.
                    // Only an Ok result returns 2. Close, or the Yes result that cmdExecute sets
                    // after selecting a topic, falls through to 1. Example: the user clicks the
                    // Sample Project button, DirectHelper.Select receives E_Sample, the dialog
                    // closes with Yes, and Ready returns 1.
                    var res = TaskDialog.Show(Application.OpenForms[0], tdi);
                    if (res == eTaskDialogResult.Ok)
                    {
                        return 2;
                    }
                }
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Handles all four help buttons in Ready. The pattern captures the text between a leading
        /// "&lt;!--" and "--&gt;". For example, "&lt;!--E_Basic--&gt;&lt;div ..." yields E_Basic.
        /// If the sender's string form does not start with such a comment, the group value is empty
        /// and only a warning is logged. Either way the dialog closes with Yes, which Ready maps to
        /// 1.
        /// </summary>
        private void cmdExecute(object sender, EventArgs e)
        {
            var topic = Regex.Match(sender.ToString(), @"^<!--(.+)-->").Groups[1].Value;
            if (!string.IsNullOrEmpty(topic))
            {
                DirectHelper.Select(topic, true);
            }
            else
            {
                Logger.Project.LogWarning("No Helptopic given in Text!");
            }
            TaskDialog.Close(eTaskDialogResult.Yes);
        }

        #region FILE OPEN

        /// <summary> Open Project
        /// </summary>
        public void Load(string projectPath, StartWizard sw)
        {
            Logger.Gui.EnterMethod("File Open - " + ProjectFolder);
            // The next step collapses doubled backslashes in projectPath and stores the result as
            // ProjectFolder. File names are then appended with no separator. For example, a path
            // ending in "Proj\\" becomes "Proj\" and the settings file is looked up as
            // "Proj\LogViewStudio.xml"; without a trailing separator the file name would be glued
            // onto the folder name.
            sw.Progress.Value = 0;

            // ***********************************************************
            // Init variables
            // ***********************************************************
            ProjectFolder = projectPath.Replace(@"\\", @"\");

            // ***********************************************************
            // Check if LogViewStudio.xml exists
            // ***********************************************************
            if (!File.Exists(ProjectFolder + "LogViewStudio.xml"))
            {
                // This early abort shows only a message box. It writes nothing to the wizard and
                // does not call CloseWindow, unlike the aborts further down.
                MessageBox.Show("LogViewStudio.xml not found in Project folder.");
                ProjectFolder = string.Empty;
                Logger.Gui.LeaveMethod("FileOpen");
                return;
            }
            sw.AppendText("Load Project Settings ", default(Color), true);
            sw.Progress.Value = 3;
            Conf = new SettingsProject(ProjectFolder);
            // ConnectionString starts as a copy of the settings value. It later gains a DATABASE=
            // clause, while Conf.DatabaseConnectionString keeps the original. The GUID read and
            // the retry loop after starting the server use the Conf value.
            ConnectionString = Conf.DatabaseConnectionString;

            // Write Debug Levels from project settings to Logging
            Conf.ApplyDebugSettings(Logger.Si);
            // ApplyDebugSettings has already run at this point, so the project's debug levels stay
            // applied to logging even when this check aborts the load.
            if (Conf.ProjectGuid == Guid.Empty)
            {
                Logger.Project.LogWarning("This is an old Test Project. It is no longer supported!");
                sw.AppendText("Abort", Color.Red, false, true);
                sw.AppendText("This is an old Test Project. It is no longer supported!", Color.DarkRed);
                sw.CloseWindow(3000);
                Logger.Gui.LeaveMethod("File Open ABORTED");
                ProjectFolder = string.Empty;
                return;
            }
            sw.AppendText("OK", Color.Green, false, true);
            sw.Progress.Value = 6;
            
            // ***********************************************************
            // Load Device Modules (*.dll)
            // ***********************************************************
            sw.AppendText("Get available Device DLLs from the System ", default(Color), true);
            // The DLL search uses the application path plus the project's single-device,
            // search-path and file-filter settings. The result is kept in DeviceModules until
            // devices are inserted into the database further down.
            DeviceModules = DllManager.GetDeviceDlls(MainForm.AppPath, Conf.DeviceSingle, Conf.DeviceSearchPath, Conf.DeviceFileFilter);
            sw.AppendText("OK", Color.Green, false, true);
            sw.Progress.Value = 10;
            
            // ***********************************************************
            // Check for a Database to execute
            // ***********************************************************
            sw.AppendText("Check for Database Executables ", default(Color), true);
            // DatabasePath is derived from the configured database type. The DatabaseType property
            // is only overwritten when the setting is non-empty; otherwise it keeps whatever value
            // it had before. An empty DatabasePath aborts the load.
            DatabasePath = DbPrepare.GetDatabasePath(Conf.DatabaseType);
            if (!string.IsNullOrEmpty(Conf.DatabaseType))
            {
                DatabaseType = Conf.DatabaseType;
            }
            if (string.IsNullOrEmpty(DatabasePath))
            {
                Logger.Database.LogError("No Database found to execute!");
                sw.AppendText("Abort", Color.Red, false, true);
                sw.AppendText("No Database found to execute", Color.DarkRed);
                sw.CloseWindow(3000);
                Logger.Gui.LeaveMethod("File Open ABORTED");
                ProjectFolder = string.Empty;
                return;
            }
            sw.AppendText("OK", Color.Green, false, true);
            sw.Progress.Value = 15;

            // ***********************************************************
            // Check Database State
            // ***********************************************************
            sw.AppendText("Check database state ", default(Color), true);
            var m = Regex.Match(ConnectionString, @"^.*SERVER=\b([a-zA-Z0-9.]*);.*$", RegexOptions.IgnoreCase);
            if (m.Success)
            {
                // The host decides the starting state, either local or remote offline. The
                // connection test below can only move it to a found state.
                DatabaseState = DbMain.IsLocalHost(m.Groups[1].Value) 
                              ? DbStates.DbLocalOffline 
                              : DbStates.DbRemoteOffline;
            }
            else
            {
                Logger.Database.LogError("ConnectionString has a wrong format (SERVER=xxxx missing)");
                sw.AppendText("Abort", Color.Red, false, true);
                sw.AppendText("ConnectionString has a wrong format", Color.DarkRed);
                sw.CloseWindow(3000);
                Logger.Gui.LeaveMethod("File Open ABORTED by User");
                ProjectFolder = string.Empty;
                return;
            }

            // errorDbMsg is filled by each TestDbConnection call but is not shown to the user
            // here. guid stays null unless the first connection test succeeds. It is only needed
            // later for the remote wrong-GUID log line.
            string errorDbMsg;
            string guid = null;

            // If the test connection fails, the state stays DbLocalOffline or DbRemoteOffline. A
            // local one is started further down; a remote one aborts in the switch below.
            if (DbMain.TestDbConnection(ConnectionString, out errorDbMsg))
            {
                // The GUID is read from the logviewstudio database by appending a database clause
                // to the configured connection string. The settings key is "GUID". A null result
                // means the table or row could not be read, and the load stops.
                guid = DbMain.ReadProjectSettingString(Conf.DatabaseConnectionString + "database=logviewstudio;", "GUID");
                if (guid == null)
                {
                    Logger.Database.LogError("Can´t read the Project GUID from Table 'project_settings'");
                    sw.AppendText("Abort", Color.Red, false, true);
                    sw.AppendText("Project Load aborted because of unsupported Project!", Color.DarkRed);
                    sw.CloseWindow(3000);
                    Logger.Gui.LeaveMethod("File Open ABORTED because of unsupported Project");
                    ProjectFolder = string.Empty;
                    return;
                }
                // The comparison is between the stored string and Guid.ToString(). That produces
                // the lowercase hyphenated form, so the database value only matches if it is
                // stored in that exact form.
                switch (DatabaseState)
                {
                    case DbStates.DbLocalOffline:
                        DatabaseState = guid == Conf.ProjectGuid.ToString() ? DbStates.DbLocalFoundOnline : DbStates.DbLocalFoundWrongGuid;
                        break;
                    case DbStates.DbRemoteOffline:
                        // Set Guid for new Project
                        if (Conf.ProjectGuid == new Guid("ffffffff-ffff-ffff-ffff-ffffffffffff"))
                        {
                            // With this all-f GUID in the settings, the database GUID is adopted
                            // and saved at once, so the next load compares against the real value.
                            // Only the remote branch does this. A local project configured with
                            // the all-f GUID simply fails the comparison above and becomes
                            // DbLocalFoundWrongGuid.
                            Conf.SetValue("/LogViewStudio", "Guid", guid);
                            Conf.SaveSettings();
                            DatabaseState = DbStates.DbRemoteFoundOnline;
                        }
                        else
                        {
                            DatabaseState = guid == Conf.ProjectGuid.ToString() ? DbStates.DbRemoteFoundOnline : DbStates.DbRemoteFoundWrongGuid;
                        }
                        break;
                    // Only DbLocalOffline or DbRemoteOffline can be set at this point. Any other
                    // value ends the whole application, not just the load.
                    default:
                        Logger.Database.LogError("Unknown Database State : " + Enum.GetName(typeof(DbStates), DatabaseState));
                        Environment.Exit(0);
                        break;
                }
            }
            // Also reached when the connection test failed, with the state still DbLocalOffline or
            // DbRemoteOffline.
            sw.Progress.Value = 20;
            // Inform User that a wrong Database is running
            if (DatabaseState == DbStates.DbLocalFoundWrongGuid)
            {
                // Only a local wrong-GUID server is offered for replacement. OK stops it and
                // resets the state, so the start block below launches a server for this folder.
                // Cancel aborts the load. A remote wrong GUID gets no prompt and aborts in the
                // switch below.
                if (MessageBoxEx.Show("<b>There is a Database online with a wrong or invalid Project GUID.</b><br/><br/>" +
                                "That means you are running a different Database which could case data damage!<br/><br/>" + 
                                "Press OK to stop that database and start the correct one or Cancel Project Load.",
                                "Wrong Database is opened", MessageBoxButtons.OKCancel, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    sw.AppendText(string.Empty, Color.Red, false, true);
                    Logger.Main.LogVerbose("Stopping MySQL ...");
                    // Stop Database in progress
                    sw.AppendText("Stopping the running Database", default(Color), true);
                    // The stop call needs different inputs per platform: the database path and
                    // project folder on Unix, the configured port on Windows. Close makes the same
                    // choice.
                    if (Environment.OSVersion.Platform == PlatformID.Unix)
                    {
                        DbMain.StopMysqlLinux(DatabasePath, ProjectFolder);
                    }
                    else
                    {
                        DbMain.StopMysqlWindows(DatabasePath, Conf.ServerPort);
                    }
                    sw.AppendText("OK", Color.Green, false, true);
                    // reset Database to not started
                    DatabaseState = DbStates.DbLocalOffline;
                }
                else
                {
                    sw.AppendText("Abort", Color.Red, false, true);
                    sw.AppendText("Project Load aborted by user!", Color.DarkRed);
                    sw.CloseWindow(3000);
                    Logger.Gui.LeaveMethod("File Open ABORTED by User");
                    ProjectFolder = string.Empty;
                    return;
                }
            }

            // Only DbLocalOffline, DbLocalFoundOnline and DbRemoteFoundOnline get past this
            // switch. Every other state clears ProjectFolder so Ready reports no project.
            switch (DatabaseState)
            {
                case DbStates.DbUndefined:
                    // if Database is not in a defined state, exit all
                    Logger.Database.LogError("Database State : Undefined");
                    ProjectFolder = string.Empty;
                    sw.AppendText("ERROR ", Color.Red, false, true);
                    sw.AppendText("Database State : Undefined", Color.DarkRed);
                    sw.CloseWindow(6000);
                    Logger.Gui.LeaveMethod("File Open ABORTED by User");
                    return;
                case DbStates.DbRemoteOffline:
                    Logger.Database.LogError("Remote Database Offline. Check your remote LogView Studio.");
                    ProjectFolder = string.Empty;
                    sw.AppendText("ERROR ", Color.Red, false, true);
                    sw.AppendText("Remote Database Offline. Check your remote LogView Studio.", Color.DarkRed);
                    sw.CloseWindow(6000);
                    Logger.Gui.LeaveMethod("File Open ABORTED by User");
                    return;
                // guid is non-null here, because this state is only set after a successful GUID
                // read. The log line therefore shows both the configured and the remote value.
                case DbStates.DbRemoteFoundWrongGuid:
                    Logger.Database.LogError("Remote Database Project GUID is different. Settings : {0}, Remote DB : {1}", Conf.ProjectGuid, guid);
                    ProjectFolder = string.Empty;
                    sw.AppendText("ERROR ", Color.Red, false, true);
                    sw.AppendText("Remote Database CreateDate is different", Color.DarkRed);
                    sw.CloseWindow(6000);
                    Logger.Gui.LeaveMethod("File Open ABORTED by User");
                    return;
                // DbLocalOffline passes with an "Offline" note. The start block below acts on
                // exactly this state.
                case DbStates.DbLocalOffline:
                    sw.AppendText("Offline", Color.DarkKhaki, false, true);
                    break;
                case DbStates.DbLocalFoundOnline:
                case DbStates.DbRemoteFoundOnline:
                    sw.AppendText("Online", Color.Green, false, true);
                    break;
                default:
                    Logger.Database.LogError("Unknown Result for Database State : " + Enum.GetName(typeof(DbStates), DatabaseState));
                    ProjectFolder = string.Empty;
                    sw.AppendText("ERROR ", Color.Red, false, true);
                    sw.AppendText("Unknown Result for Database State", Color.DarkRed);
                    sw.CloseWindow(6000);
                    Logger.Gui.LeaveMethod("File Open ABORTED by User");
                    ProjectFolder = string.Empty;
                    return;
            }
            sw.Progress.Value = 30;

            // ***********************************************************
            // Try to start local Database in progress
            // ***********************************************************
            if (DatabaseState == DbStates.DbLocalOffline)
            {
                // Starting a local server takes four steps: write a config file from the folder's
                // template, delete old query logs, launch the server, then poll until a connection
                // succeeds.
                sw.AppendText("Start local Database in Progress ", default(Color), true);
                Logger.Database.LogVerbose("Start local Database Server");
                // Generate New MySqld.cnf
                Logger.ProjectFolder.LogDebug("Create Config File for MySQL");
                // The template must exist in the project folder, or the StreamReader constructor
                // throws FileNotFoundException. Placeholders missing from the template are simply
                // left out, since Replace then changes nothing.
                var sr = new StreamReader(ProjectFolder + "LogViewStudioMySql.cnf.Template");
                var content = sr.ReadToEnd();
                content = content.Replace("{%BINDPORT%}", Conf.ServerPort);
                content = content.Replace("{%BINDADDRESS%}", Conf.ServerBindAddress);
                // Backslashes in both paths are doubled, so a Windows path such as C:\db is
                // written as C:\\db. This keeps backslashes in the option file from acting as
                // escape characters.
                content = content.Replace("{%MYSQL_BASE_PATH%}", DatabasePath.Replace(@"\", @"\\"));
                content = content.Replace("{%MYSQL_DATA_PATH%}", ProjectFolder.Replace(@"\", @"\\"));
                // The boolean debug flags become 0 or 1 through Convert.ToInt32. For example, true
                // is written as "1".
                content = content.Replace("{%MYSQL_GENERAL_LOG%}", Convert.ToInt32(Conf.DebugSessionDbGeneralLog).ToString());
                content = content.Replace("{%MYSQL_SLOWQUERY_LOG%}", Convert.ToInt32(Conf.DebugSessionDbSlowLog).ToString());
                sr.Close();

                // The StreamWriter path constructor overwrites any existing config file. Each
                // local start therefore uses settings regenerated from the current Conf.
                var sw1 = new StreamWriter(ProjectFolder + "LogViewStudioMySql.cnf");
                sw1.Write(content);
                sw1.Close();

                // Delete Old Log Files
                Logger.ProjectFolder.LogDebug("Delete old MySQL Log files");
                // File.Delete does not throw when the file is missing, so a first start with no
                // old logs goes through.
                File.Delete(ProjectFolder + "DbGenLog.txt");
                File.Delete(ProjectFolder + "DbSlowLog.txt");
                if (Conf.DebugSessionDbGeneralLog) {
                    Logger.ProjectFolder.LogWarning("General Log (Query) is enabled for Database. Disable in production environment.");
                }
                
                // The state is set to created-online before polling. Close uses that state to
                // decide whether this instance should stop the server. The timeout below resets
                // it.
                DbMain.StartMySQL(DatabasePath, ProjectFolder);
                Logger.Database.LogVerbose("Try to connect to the started database (for 30 seconds)");
                DatabaseState = DbStates.DbLocalCreatedOnline;
                var attempt = 0;
                // Each failed connection test waits 500 ms, calls Application.DoEvents so the
                // wizard can repaint, and appends a dot.
                while (!(DbMain.TestDbConnection(Conf.DatabaseConnectionString, out errorDbMsg)))
                {
                    attempt++;
                    // Wait and try again ...
                    System.Threading.Thread.Sleep(500);
                    Application.DoEvents();
                    sw.AppendText(".", Color.Black, false, false);
                    // attempt is incremented before the check, so the loop gives up on the 61st
                    // failure, after about 30.5 s of sleeping plus the time spent in the tests.
                    if (attempt > 60)
                    {
                        // Meh, 30 seconds without success ... 
                        Logger.Database.LogError("Could not connect to Database within 30 seconds.");
                        // Falling back to DbLocalOffline is what triggers the abort below. Only
                        // DbLocalCreatedOnline lets loading go on.
                        DatabaseState = DbStates.DbLocalOffline;
                        break;
                    }
                }
                // Success output is shown only when polling ended with a working connection.
                if (DatabaseState == DbStates.DbLocalCreatedOnline)
                {
                    sw.AppendText(string.Empty, Color.Black, false, true);
                    sw.AppendText("Local Database running", default(Color), true, false);
                    sw.AppendText("OK", Color.Green, false, true);
                }
            }
            // Reached with DbLocalOffline only when the start above failed. A running database has
            // another state by now.
            if (DatabaseState == DbStates.DbLocalOffline)
            {
                // This abort clears ProjectFolder, so Ready reports no project. The local server
                // process started above is not stopped on this path.
                ProjectFolder = string.Empty;
                sw.AppendText("ERROR ", Color.Red, false, true);
                sw.AppendText("Database not ready (see Logging for Details)!", Color.DarkRed);
                sw.CloseWindow(3000);
                Logger.Gui.LeaveMethod("File Open ABORTED by User");
                ProjectFolder = string.Empty;
                return;
            }

            // ***********************************************************
            // Check Database existence and Database
            // ***********************************************************
            sw.AppendText("Check LogView Studio Database ", default(Color), true);
            sw.Progress.Value = 40;
            // At this point ConnectionString has no DATABASE= clause yet. The check and the
            // creation of logviewstudio run against the server itself.
            if (!(DbMain.CheckForDatabase(ConnectionString, "logviewstudio")))
            {
                // Create Database
                DbMain.CreateDb(ConnectionString, "logviewstudio");
                sw.AppendText("CREATED", Color.DarkKhaki, false, true);
            }
            else
            {
                sw.AppendText("OK", Color.Green, false, true);
            }
            sw.Progress.Value = 45;

            // String.Contains is case-sensitive, so only an upper-case "DATABASE=" prevents the
            // append. From here on, every call using ConnectionString targets the logviewstudio
            // database.
            if (!ConnectionString.Contains("DATABASE="))
            {
                ConnectionString += "DATABASE=logviewstudio;";
            }

            // ***********************************************************
            // Check existence of all Base Tables and create if not exists
            // ***********************************************************
            sw.AppendText("Check LogView Studio Tables ", default(Color), true);
           
            // Creates any missing base tables, using the connection string that now names the
            // project database.
            DbTables.CheckCreateTables(ConnectionString);
            sw.AppendText("OK", Color.Green, false, true);
            sw.Progress.Value = 50;

            // ***********************************************************
            // Checks for Device Support in Project
            // ***********************************************************
            sw.AppendText("Insert Devices / Sensors in Database ", default(Color), true);
            
            // A fresh list is created on each load, so devices from a previously loaded project
            // are not carried over.
            UseableDevices = new List<DeviceToFile>();
            DbDevice.InsertDevice(DeviceModules, UseableDevices, ConnectionString, false);
            sw.AppendText("OK", Color.Green, false, true);
            sw.Progress.Value = 55;
            
            // ***********************************************************
            // Add new Raw Dataset End ID's to database
            // ***********************************************************
            ProjTree.Nodes.Clear();
            // The tree was cleared just before this call. ProcessBase further down fills it again
            // from the database.
            DbProject.FixRawDatasetEndIDs(ConnectionString);
            sw.Progress.Value = 60;

            // ***********************************************************
            // Load Gui,if config file exists
            // ***********************************************************
            LoadGui();
            // LoadGui has already restored the main window from the settings. The bar layout file
            // is optional and is only applied when it exists in the folder, after which the ribbon
            // is sent to the back.
            if (File.Exists(ProjectFolder + "LogViewStudio.lay"))
            {
                ((MainForm) Application.OpenForms[0]).BarManager.LoadLayout(ProjectFolder + "LogViewStudio.lay");
                ((MainForm) Application.OpenForms[0]).Ribbon.SendToBack();
            }
            sw.Progress.Value = 70;

            // ***********************************************************
            // Save Project GUID into Database
            // ***********************************************************
            DbMain.InsertProjectGuid(ConnectionString, Conf.ProjectGuid);

            // ***********************************************************
            // Get database tables and create objects
            // ***********************************************************
            sw.AppendText("Load Project (Database Part) ", default(Color), true);
            // The project GUID has just been written to the database. This builds the tree nodes
            // from the database tables, using the same call that every timer tick repeats later.
            Base.ProcessBase(ConnectionString, ProjTree, this);

            sw.AppendText("OK", Color.Green, false, true);

            // process node from xml file
            sw.Progress.Value = 80;
            sw.AppendText("Load Project (Settings Part) ", default(Color), true);
            // The settings-file part is processed after the database part, on the tree that
            // ProcessBase has just filled.
            Base.ProcessXml(ProjTree, this);
            sw.AppendText("OK", Color.Green, false, true);

            sw.Progress.Value = 90;
            // The timer is enabled only now, so no tick can run ProcessBase on a half-built
            // project. The next step records the folder in the global recent-projects list.
            DatasetUpdate.Enabled = true;

            // ***********************************************************
            // Adding recent Databases to Settings
            // ***********************************************************
            SettingsGlobal.SaveProjects(ProjectFolder);

            sw.AppendText("Project ready for usage !", Color.Green);
            sw.Progress.Value = 100;
            sw.CloseWindow(2000);
            Logger.Gui.LeaveMethod("File Open");
        }

        private void wizard1_FinishButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ((ContainerControl) sender).ParentForm.Close();
            Logger.Project.LogWarning("fufu");
        }

        #endregion

        #region FILE SAVE

        /// <summary>
        /// The order matters. Window geometry and the active view are written into Conf.Data, and
        /// every saveable tree item saves itself, before Conf.SaveSettings persists the settings.
        /// The bar layout goes to the same .lay file that Load reads.
        /// </summary>
        public void Save()
        {
            Logger.Gui.EnterMethod("File Save - " + ProjectFolder);
            MainForm.ShowStatus("Save Project ...");
            SaveGui();
            // ChangeNodeText with a null text returns the node at /Gui/ActiveWindow. Its InnerText
            // is then set to the GUID string of ActiveMdiView.
            var winState = XmlTools.ChangeNodeText(Conf.Data, @"/Gui/ActiveWindow", null);
            winState.InnerText = ActiveMdiView.ToString();

            SaveNodes(ProjTree.Nodes);
            Conf.SaveSettings();
            ((MainForm)Application.OpenForms[0]).BarManager.SaveLayout(ProjectFolder + "LogViewStudio.lay");
            Logger.Gui.LeaveMethod("File Save");
        }

        /// <summary>
        /// Walks the tree depth-first, saving children before their parent. Item types listed in
        /// the filter are skipped. Every other Tag is cast to Root and saved with a flag that is
        /// true only when its view form exists and is visible.
        /// </summary>
        private void SaveNodes(NodeCollection nodes)
        {
            foreach (Node n in nodes)
            {
                if (n.Nodes.Count > 0)
                {
                    SaveNodes(n.Nodes);
                }
                var nodeType = n.Tag.GetType();
                // GetType() is compared for exact equality, so a subclass of one of these five
                // types is not skipped and is saved as a Root.
                if (nodeType != typeof(Device) && nodeType != typeof(Channel) && nodeType != typeof(Folder) && nodeType != typeof(RawDataset) && nodeType != typeof(Garbage))
                {
                    Logger.Project.LogVerbose("Save Item : " + n.Text + " [" + nodeType.Name + "]");
                    var f = ((Root)n.Tag).ViewForm;
                    ((Root) n.Tag).Save(f != null && f.Visible);
                }
            }
        }

        /// <summary>
        /// Stores the first open form tagged "Browser" under /Gui/Browser. Position and size are
        /// written only in the Normal state, so a maximized or minimized browser keeps its last
        /// normal bounds. The Visible attribute is always written, as "False" when no such form is
        /// open.
        /// </summary>
        private void SaveBrowser()
        {
            var root = XmlTools.ChangeNodeText(Conf.Data, "/Gui/Browser", null);
            var win = XmlTools.ChangeNodeText(Conf.Data, root, "/Window", null);
            var visible = false;

            foreach (Form openForm in Application.OpenForms)
            {
                if (openForm.Tag != null)
                {
                    if (openForm.Tag.Equals("Browser"))
                    {
                        visible = true;
                        if (openForm.WindowState == FormWindowState.Normal)
                        {
                            XmlTools.ChangeAttribText(Conf.Data, win, "X", openForm.Left.ToString(CultureInfo.InvariantCulture));
                            XmlTools.ChangeAttribText(Conf.Data, win, "Y", openForm.Top.ToString(CultureInfo.InvariantCulture));
                            XmlTools.ChangeAttribText(Conf.Data, win, "H", openForm.Height.ToString(CultureInfo.InvariantCulture));
                            XmlTools.ChangeAttribText(Conf.Data, win, "W", openForm.Width.ToString(CultureInfo.InvariantCulture));
                        }
                        XmlTools.ChangeNodeText(Conf.Data, root, "/WindowState", openForm.WindowState.ToString());
                        break;
                    }
                }
            }
            XmlTools.ChangeAttribText(Conf.Data, win, "Visible", visible.ToString());
        }

        /// <summary>
        /// Restores the browser window from /Gui/Browser. A missing Visible attribute counts as
        /// visible. If no browser form is open, a new one is created and made an MDI child of
        /// OpenForms[0].
        /// </summary>
        private void LoadBrowser()
        {
            var root = XmlTools.ChangeNodeText(Conf.Data, "/Gui/Browser", null);

            var visible = XmlTools.ReadAttribute(root.SelectSingleNode("Window"), "Visible");
            var show = true;
            if (!String.IsNullOrEmpty(visible))
            {
                show = Convert.ToBoolean(visible);
            }
            if (show == false) return;

            // These defaults apply to any missing value: position 0,0, height 400 and width 600.
            var windowState = FormWindowState.Normal;
            var x = 0;
            var y = 0;
            var h = 400;
            var width = 600;


            var ws = root.SelectSingleNode("WindowState");
            if (ws != null)
            {
                // Enum.Parse throws ArgumentException if the stored text is not a FormWindowState
                // name.
                windowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), ws.InnerText);
            }
            var attrValue = XmlTools.ReadAttribute(root.SelectSingleNode("Window"), "X");
            if (!string.IsNullOrEmpty(attrValue))
            {
                x = Convert.ToInt32(attrValue);
            }
            attrValue = XmlTools.ReadAttribute(root.SelectSingleNode("Window"), "Y");
            if (!string.IsNullOrEmpty(attrValue))
            {
                y = Convert.ToInt32(attrValue);
            }
            attrValue = XmlTools.ReadAttribute(root.SelectSingleNode("Window"), "H");
            if (!string.IsNullOrEmpty(attrValue))
            {
                h = Convert.ToInt32(attrValue);
            }
            attrValue = XmlTools.ReadAttribute(root.SelectSingleNode("Window"), "W");
            if (!string.IsNullOrEmpty(attrValue))
            {
                width = Convert.ToInt32(attrValue);
            }
            // Reuses the first open form whose Tag equals "Browser", so loading twice does not
            // create a second browser.
            var f = Enumerable.FirstOrDefault(Enumerable.Select(
                Enumerable.Where(
                    Enumerable.Cast<object>(Application.OpenForms),
                    openForm => ((Form) openForm).Tag != null && ((Form) openForm).Tag.Equals("Browser")),
                openForm => (Form) openForm));
            
            if (f == null)
            {
                f = new Browser();
            }

            f.MdiParent = Application.OpenForms[0];
            f.StartPosition = FormStartPosition.Manual;
            // The state is forced to Normal before the bounds are set and only then switched to
            // the saved state. This way the stored values become the form's normal bounds even
            // when it reopens maximized.
            f.WindowState = FormWindowState.Normal;
            f.Top = y;
            f.Left = x;
            f.Width = width;
            f.Height = h;
            f.WindowState = windowState;
            f.Show();
        }

        /// <summary>
        /// Stores OpenForms[0], taken as the main window, under /Gui. As in SaveBrowser, the bounds
        /// are written only in the Normal state, while WindowState is always written.
        /// </summary>
        private void SaveGui()
        {
            var root = XmlTools.ChangeNodeText(Conf.Data, "/Gui", null);
            var win = XmlTools.ChangeNodeText(Conf.Data, root, "/Window", null);
            if (Application.OpenForms[0].WindowState == FormWindowState.Normal)
            {
                XmlTools.ChangeAttribText(Conf.Data, win, "X", Application.OpenForms[0].Left.ToString(CultureInfo.InvariantCulture));
                XmlTools.ChangeAttribText(Conf.Data, win, "Y", Application.OpenForms[0].Top.ToString(CultureInfo.InvariantCulture));
                XmlTools.ChangeAttribText(Conf.Data, win, "H", Application.OpenForms[0].Height.ToString(CultureInfo.InvariantCulture));
                XmlTools.ChangeAttribText(Conf.Data, win, "W", Application.OpenForms[0].Width.ToString(CultureInfo.InvariantCulture));
            }
            XmlTools.ChangeNodeText(Conf.Data, root, "/WindowState", Application.OpenForms[0].WindowState.ToString());
        }

        /// <summary>
        /// Applies the saved window state first. The bounds are read only when the resulting state
        /// is Normal, so a maximized main window keeps its own placement. Each missing attribute
        /// leaves that property unchanged.
        /// </summary>
        private void LoadGui()
        {
            var root = XmlTools.ChangeNodeText(Conf.Data, "/Gui", null);
            var ws = root.SelectSingleNode("WindowState");
            if (ws != null)
            {
                Application.OpenForms[0].WindowState = (FormWindowState) Enum.Parse(typeof (FormWindowState), ws.InnerText);
            }
            if (Application.OpenForms[0].WindowState == FormWindowState.Normal)
            {
                Application.OpenForms[0].StartPosition = FormStartPosition.Manual;

                var attrValue = XmlTools.ReadAttribute(root.SelectSingleNode("Window"), "X");
                if (!string.IsNullOrEmpty(attrValue))
                {
                    Application.OpenForms[0].Left = Convert.ToInt32(attrValue);
                }
                attrValue = XmlTools.ReadAttribute(root.SelectSingleNode("Window"), "Y");
                if (!string.IsNullOrEmpty(attrValue))
                {
                    Application.OpenForms[0].Top = Convert.ToInt32(attrValue);
                }
                attrValue = XmlTools.ReadAttribute(root.SelectSingleNode("Window"), "H");
                if (!string.IsNullOrEmpty(attrValue))
                {
                    Application.OpenForms[0].Height = Convert.ToInt32(attrValue);
                }
                attrValue = XmlTools.ReadAttribute(root.SelectSingleNode("Window"), "W");
                if (!string.IsNullOrEmpty(attrValue))
                {
                    Application.OpenForms[0].Width = Convert.ToInt32(attrValue);
                }
            }
        }
        
        #endregion

        #region FILE CLOSE

        /// <summary>
        /// Disabling the timer first keeps a refresh tick from rebuilding the tree during teardown.
        /// All items are then deactivated, the settings saved and the items closed before the tree
        /// is cleared. Finally Conf, Name and ProjectFolder are reset, and Ready reports 1 again.
        /// </summary>
        public void Close()
        {
            Logger.Gui.EnterMethod("File Close - " + ProjectFolder);
            DatasetUpdate.Enabled = false;

            MainForm.ShowStatus("Stop all running Nodes ...");
            Logger.Project.LogVerbose("Stop all running Nodes ...");
            StopActions(ProjTree.Nodes);

            MainForm.ShowStatus("Save Settings ...");
            Logger.Project.LogVerbose("Save Settings ...");
            // Conf.SaveSettings is called directly here. Geometry and tree items are not saved in
            // this step; Save does that work.
            Conf.SaveSettings();

            MainForm.ShowStatus("Close all Windows ...");
            CloseAll(ProjTree.Nodes);
            ProjTree.Nodes.Clear();

            // Only a server that Load started in this session is stopped. A local or remote server
            // that was found already running is left alone.
            if (DatabaseState == DbStates.DbLocalCreatedOnline)
            {
                MainForm.ShowStatus("Close local Database at port : " + Conf.ServerPort);
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    DbMain.StopMysqlLinux(DatabasePath, ProjectFolder);
                else
                    DbMain.StopMysqlWindows(DatabasePath, Conf.ServerPort);
            }

            Conf = null;
            Name = string.Empty;
            ProjectFolder = string.Empty;
            Logger.Gui.LeaveMethod("File Close");
        }

        /// <summary>
        /// Deactivates items depth-first, children before their parent. Every node's Tag is cast to
        /// Root without a null check.
        /// </summary>
        private void StopActions(NodeCollection nodes)
        {
            foreach (Node n in nodes)
            {
                if (n.Nodes.Count > 0)
                {
                    StopActions(n.Nodes);
                }
                ((Root)n.Tag).Active(false);
            }
        }

        /// <summary>
        /// Iterates backwards because each node is removed during the loop; counting down keeps the
        /// remaining lower indices valid. Children are closed before their parent, a null Tag is
        /// tolerated, and the Tag is cleared before the node is removed.
        /// </summary>
        private void CloseAll(NodeCollection nodes)
        {
            for (var i = nodes.Count - 1; i >= 0; i--)
            {
                if (nodes[i].Nodes.Count > 0)
                {
                    CloseAll(nodes[i].Nodes);
                }
                var root = ((Root)nodes[i].Tag);
                if (root != null)
                {
                    root.Close();
                }
                nodes[i].Tag = null;
                nodes[i].Remove(eTreeAction.Code);
            }
        }

        #endregion
    }
}
