/*
 * Main ribbon window of the studio. It sets up logging, crash handling and its timers, then runs
 * the project lifecycle through the start wizard: creating a local project, creating one on a
 * remote database, opening a folder or a recent project, saving, closing and exiting. It also
 * handles the project tree (drag and drop, property listing, opening views, deleting) and adds
 * devices, device monitors and folders. One shared field, proj, holds the project; a non-empty
 * ProjectFolder is what every File handler treats as an open project, and it blocks starting
 * another one. Wizard pages call back into WizardFinishButtonClick, which hands off to a Finish
 * method that loads the project and refreshes the tree and the recent list. After the tree's data
 * changes in the database, Base.ProcessBase is called to rebuild the tree from it.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using SyleNo;
using BranoNex.Dialogs;
using BranoNex.ProjectItems;
using LvLogger;
using SolsaFen;
using SolsaFen.Database;
using SolsaFen.Device;
using SolsaFen.Helper;
using SolsaFen.Logging;
using SolsaFen.Project;
using SolsaFen.Support;
using BranoNex.Views;
using SplashScreen;

#endregion

namespace BranoNex
{
    public partial class MainForm : RibbonForm
    {
        #region Start/Close handling (form events) --> Form Closing, Application Thread Exception and Timers

        /// <summary>
        /// The order of setup matters: both exception hooks are in place before the project object
        /// exists, and the project is given the tree control so loading can fill it.
        /// </summary>
        public MainForm()
        {
            // Every Logger session is null until LoggerInit, so logging is set up first.
            Logger.LoggerInit(true);
            Logger.Enable(true);
            InitializeComponent();
            // Two hooks cover two cases: ThreadException catches exceptions on the UI message
            // loop, and UnhandledException catches those from other threads. Both handlers run the
            // same log, stop-database and report steps.
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            // The form keeps this one project object for its lifetime here. Its ProjectFolder
            // stays empty until a project is loaded, and the File handlers read that as "no
            // project open".
            proj = new BranoNex.ProjectItems.Project { ProjTree = ProjTree };
            // The tree holds project items only; the designer's sample nodes have none behind them.
            ProjTree.Nodes.Clear();
            // The log pane shows the logger's list of last entries, LogTimerTick refreshes it.
            LogBox.DataSource = Logger.LastLogs;
            // LogTimer polls for new log entries. StatusTimer is started now and stops itself on
            // its first tick, so it is a one-shot that ShowStatus restarts.
            LogTimer.Enabled = true;
            StatusTimer.Enabled = true;
            // DirectHelper gets the help tab and browser control it shows help pages in, for
            // example the page ProjectAddDeviceMonitorClick opens on a wrong selection.
            DirectHelper.Container = DirectHelpBarTab;
            DirectHelper.HelpBrowser = DirectHelp;
            // False here is paired with SwitchClickSound(true) on the exit paths of
            // MainFormFormClosing and FileExitClick.
            DirectHelper.SwitchClickSound(false);
            // Fills the File menu's recent projects list before the window is first shown.
            MainFormReloadRecentItems();
            // Code all over the project takes Application.OpenForms[0] for the main window, so
            // the splash has to be gone before the main window is shown.
            Splash.CloseSplash();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            Logger.Gui.LogMessage("Studio started");
        }

        /// <summary>
        ///     the start window: the wizard opens on its start page to create or open a project
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Shown fires after the main window is visible, so the modal wizard opens over it. No
            // Set... page call is made, so the wizard starts on its own first page. Its finish
            // button is routed to WizardFinishButtonClick like every other wizard opened here.
            var sw = new StartWizard();
            sw.Wizard.FinishButtonClick += WizardFinishButtonClick;
            sw.ShowDialog();
        }

        /// <summary>
        ///     the chart control pane follows the active chart window, the project remembers the active view for saving
        /// </summary>
        private void MainFormMdiChildActivate(object sender, EventArgs e)
        {
            // The as-cast yields null when no child is active or the child is not a chart view,
            // which clears the chart control pane. Tag keeps the view so the pane can reach it.
            var vrc = ActiveMdiChild as ViewRawChart;
            ChartListBox.Chart = vrc != null ? vrc.DrawChart : null;
            ChartListBox.Tag = vrc;
            // When the last child closes, ActiveMdiChild is null; only the chart pane is cleared,
            // and proj.ActiveMdiView keeps its previous value.
            if (ActiveMdiChild == null) return;
            // Finds the tree item that owns the activated window, so the project can store that
            // item's view Guid.
            Node node = GetNodeByViewForm(ProjTree.Nodes, ActiveMdiChild);
            if (node != null)
                proj.ActiveMdiView = ((Root)node.Tag).ViewGuid;
        }

        /// <summary>
        /// Depth-first search: each node is compared before its children are searched, and the
        /// first match wins. Nodes with a null Tag are not compared, but their children are still
        /// searched. Every non-null Tag is cast to Root.
        /// </summary>
        private static Node GetNodeByViewForm(NodeCollection nodes, Form form)
        {
            foreach (Node node in nodes)
            {
                if (node.Tag != null && ((Root)node.Tag).ViewForm == form)
                    return node;
                Node inner = GetNodeByViewForm(node.Nodes, form);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        /// <summary>
        ///     shows a text in the status bar, StatusTimerTick clears it again after 5 seconds
        /// </summary>
        public static void ShowStatus(string text)
        {
            // Stopping and restarting the timer restarts its countdown, so a second message shown
            // 4 seconds after the first still stays a full interval. Refresh repaints the bar at
            // once, which matters when the call comes in the middle of long blocking work such as
            // creating or loading a project.
            var mf = (MainForm)Application.OpenForms[0];
            mf.StatusTimer.Stop();
            mf.StatusText.Text = text;
            mf.bar2.Refresh();
            mf.StatusTimer.Start();
        }

        /// <summary>
        /// The tick stops the timer, so the status text is cleared once per ShowStatus call and not
        /// repeatedly.
        /// </summary>
        private void StatusTimerTick(object sender, EventArgs e)
        {
            StatusTimer.Stop();
            StatusText.Text = string.Empty;
        }

        /// <summary>
        ///     shows " Upd" in the status bar while the project tree is updated from the database
        /// </summary>
        public static void ShowTreeUpdate(bool update)
        {
            // Reaches the main window the same way as ShowStatus; the label is only shown or
            // hidden, with no timer.
            var mf = (MainForm)Application.OpenForms[0];
            mf.TreeUpdateLabel.Visible = update;
            mf.bar2.Refresh();
        }

        /// <summary>
        /// With a project open, closing asks first. Yes saves, closes the project and ends the
        /// message loop. No cancels the close and leaves everything running. With no project open,
        /// it restores the click sound and exits directly.
        /// </summary>
        private void MainFormFormClosing(object sender, FormClosingEventArgs e)
        {
            if (!string.IsNullOrEmpty(proj.ProjectFolder))
            {
                if (MessageBoxEx.Show(
                    "<b>There is an active Project</b><br/><br/>Exit LogView Studio will stop all Devices and Views.",
                    "Project active - Close LogView Studio?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // Leaves Cancel false so the close goes ahead after the project is saved and
                    // closed.
                    e.Cancel = false;
                    proj.Save();
                    proj.Close();
                    Application.ExitThread();
                }
                else
                {
                    // Cancelling keeps the window open, and the return skips the ExitThread below.
                    e.Cancel = true;
                    return;
                }
            }
            DirectHelper.SwitchClickSound(true);
            Application.ExitThread();
        }

        /// <summary>
        ///     handle thread exceptions on main thread
        /// </summary>
        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // The exception, and its inner exception if present, is logged and recorded through
            // StatData before any cleanup. This way the log still has it if the cleanup itself
            // fails.
            Logger.Main.LogVerbose("THREAD PART");
            Logger.Main.LogException(e.Exception);
            StatData.DoStatData(null, null, e.Exception, StatData.LvTypes.GuiError);
            if (e.Exception.InnerException != null)
            {
                Logger.Main.LogError(e.Exception.InnerException.Message);
                Logger.Main.LogError(e.Exception.InnerException.StackTrace);
            }
            // Both hooks are removed before the cleanup and report, so an exception thrown while
            // stopping the database or collecting data does not run these handlers again.
            AppDomain.CurrentDomain.UnhandledException -= CurrentDomain_UnhandledException;
            Application.ThreadException -= Application_ThreadException;
            // A database server this instance started is stopped before the crash report dialog,
            // using the stop method for the current platform.
            if (proj.DatabaseState == DbStates.DbLocalCreatedOnline)
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    DbMain.StopMysqlLinux(proj.DatabasePath, proj.ProjectFolder);
                else
                    DbMain.StopMysqlWindows(proj.DatabasePath, proj.Conf.ServerPort);
            }
            // The Collector receives the exception together with the logger's list of recent
            // entries, the same list the log pane shows.
            var collector = new Collector();
            collector.CollectData(e.Exception, Collector.RunType.Dialog, Logger.LastLogs,true);
        }

        /// <summary>
        ///     handle unhandled exceptions in whole LogView Studio
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Same steps as Application_ThreadException, but for exceptions reaching the
            // AppDomain. ExceptionObject is typed as object, which is why it is cast to Exception
            // here.
            Logger.Main.LogVerbose("NORMAL PART");
            var ex = (Exception)e.ExceptionObject;
            Logger.Main.LogException(ex);
            StatData.DoStatData(null, null, ex, StatData.LvTypes.GuiError);
            if (ex.InnerException != null)
            {
                Logger.Main.LogError(ex.InnerException.Message);
                Logger.Main.LogError(ex.InnerException.StackTrace);
            }
            AppDomain.CurrentDomain.UnhandledException -= CurrentDomain_UnhandledException;
            Application.ThreadException -= Application_ThreadException;
            // As in the thread handler, a database server this instance started is stopped by the
            // platform-specific method. Linux needs the project folder; Windows needs the
            // configured server port.
            if (proj.DatabaseState == DbStates.DbLocalCreatedOnline)
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    DbMain.StopMysqlLinux(proj.DatabasePath,proj.ProjectFolder);
                else
                    DbMain.StopMysqlWindows(proj.DatabasePath, proj.Conf.ServerPort);
            }
            var collector = new Collector();
            collector.CollectData(ex, Collector.RunType.Dialog, Logger.LastLogs, true);
        }

        /// <summary>
        ///     this timer ticks to check for new log entries - if there are new messages they will be displayed in the
        ///     mainform log window
        /// </summary>
        private void LogTimerTick(object sender, EventArgs e)
        {
            // The lock is the one the logger uses for its list. Holding it keeps the list from
            // changing during the rebind. Because the flag is reset inside the lock, a new-data
            // signal set after the refresh cannot be cleared without being shown.
            lock (Logger.LastLogsLock)
            {
                if (Logger.LastLogsNewdata)
                {
                    // BeginUpdate/EndUpdate suppress repainting while the CurrencyManager refresh
                    // makes the box reread its bound list.
                    LogBox.BeginUpdate();
                    ((CurrencyManager)LogBox.BindingContext[Logger.LastLogs]).Refresh();
                    LogBox.EndUpdate();
                    // Selecting the last item scrolls the box to the newest entry. An empty list
                    // skips this, since there is no last item.
                    if (LogBox.Items.Count > 0)
                        LogBox.SelectedItem = LogBox.Items[LogBox.Items.Count - 1];
                    Logger.LastLogsNewdata = false;
                }
            }
        }
     #endregion

    #region FileMenu Events

        #region StartWizard handling

        private void WizardFinishButtonClick(object sender, CancelEventArgs e)
        {
            // The sender is a control inside the wizard, and its ParentForm is the StartWizard
            // holding the user's choice and paths. A finish with WizardOk false does nothing.
            var pSw = (StartWizard)((ContainerControl) sender).ParentForm;
            if (pSw.WizardOk == false)
                return;
            // OpenFolder and OpenRecent both end in FileOpenFinish, because both only need an
            // existing ProjectPath. ShowHelp loads nothing, and any other action value throws.
            switch (pSw.Action)
            {
                    case StartWizard.ActionType.CreateNew:
                    FileNewProjectFinish(pSw);
                    break;
                    case StartWizard.ActionType.CreateRemote:
                    FileNewProjectRemoteFinish(pSw);
                    break;
                    case StartWizard.ActionType.OpenFolder:
                    case StartWizard.ActionType.OpenRecent:
                    FileOpenFinish(pSw);
                    break;
                    case StartWizard.ActionType.ShowHelp:
                    break;
                    default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion

        #region File New Project

        /// <summary>
        /// starts the create new project wizard
        /// </summary>
        private void NewProjectClick(object sender, EventArgs e)
        {
            FileNewProjectBegin();
        }

        /// <summary>
        /// starts the create new project wizard
        /// </summary>
        public void FileNewProjectBegin()
        {
            // Only one project can be open, so an open one stops this with a message naming its
            // path and project name. Opening, opening recent and creating on a remote database
            // repeat the same guard.
            if (!string.IsNullOrEmpty(proj.ProjectFolder))
            {
                MessageBoxEx.Show(
                    "<b>There is an active Project</b><br/><br/>Close the active Project before open or create a new one.<br/><br/>Project Path : " +
                    proj.ProjectFolder + "<br/>Project Name : " + proj.Conf.ProjectName, "Project Active Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            var sw = new StartWizard();
            sw.Wizard.FinishButtonClick += WizardFinishButtonClick;
            // Selects the wizard's create-new page before showing it; its finish reaches
            // FileNewProjectFinish through WizardFinishButtonClick.
            sw.SetCreateNew();
            sw.ShowDialog();
        }

        /// <summary>
        /// Finish handler for the create new project wizard
        /// </summary>
        public void FileNewProjectFinish(StartWizard sw)
        {
            // Closing the menu popup and pumping messages lets the window repaint before the
            // blocking folder creation and load.
            FileMenu.ClosePopup();
            Application.DoEvents();
            ShowStatus("Create the new Project : " + sw.ProjectPath);
            // The folder is built from the application path with "mysql5.6". The remote variant
            // passes true as the last argument where this passes false.
            FolderHandling.CreateProjectFolder(sw.ProjectPath, AppPath, "mysql5.6", false);
            // The project name is written into the new folder's config before Load is called on
            // it.
            FolderHandling.InsertConfigString(sw.ProjectPath, "/LogViewStudio/Name", sw.ProjectName);
            ShowStatus("Load the new Project ...");
            proj.Load(sw.ProjectPath,sw);
            // Column widths are recomputed for the freshly filled tree; expand, collapse and
            // resize call the same method.
            ResizeTreeColumns();
            MainFormReloadRecentItems();
            ShowStatus("Project Load Done");
            // The explorer title shows the project name only when Load produced a config;
            // otherwise the title is left as it was.
            if (proj.Conf!=null) ProjectBarTab.Text = "Project Explorer - " + proj.Conf.ProjectName;
        }
        #endregion

        #region File New Project on remote MySQL Database

        private void NewProjectExistingDbClick(object sender, EventArgs e)
        {
            FileNewProjectRemoteBegin();
        }

        public void FileNewProjectRemoteBegin()
        {
            // Same one-project guard as FileNewProjectBegin.
            if (!string.IsNullOrEmpty(proj.ProjectFolder))
            {
                MessageBoxEx.Show(
                    "<b>There is an active Project</b><br/><br/>Close the active Project before open or create a new one.<br/><br/>Project Path : " +
                    proj.ProjectFolder + "<br/>Project Name : " + proj.Conf.ProjectName, "Project Active Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            var sw = new StartWizard();
            sw.Wizard.FinishButtonClick += WizardFinishButtonClick;
            // Selects the wizard's remote-database page; its finish goes to
            // FileNewProjectRemoteFinish.
            sw.SetCreateRemote();
            sw.ShowDialog();
        }

        public void FileNewProjectRemoteFinish(StartWizard sw)
        {
            FileMenu.ClosePopup();
            Application.DoEvents();
            ShowStatus("Create the new Project : " + sw.ProjectPath);
            // The connection string, the name and the load happen only when CreateProjectFolder
            // returns true. On false, nothing is loaded and the status bar keeps the "Create"
            // message.
            if (FolderHandling.CreateProjectFolder(sw.ProjectPath, AppPath, "mysql5.6", true))
            {
                FolderHandling.InsertConfigString(sw.ProjectPath, "/LogViewStudio/Database/ConnectionString", sw.ProjectRemoteConnectionString);
                FolderHandling.InsertConfigString(sw.ProjectPath, "/LogViewStudio/Name", sw.ProjectName);
                ShowStatus("Load the new Project ...");
                proj.Load(sw.ProjectPath,sw);
                ResizeTreeColumns();
                MainFormReloadRecentItems();
                ShowStatus("Project Load Done");
            }
        }
        #endregion

        #region File Open Project

        public void FileOpenClick(object sender, EventArgs e)
        {
            FileOpenBegin();
        }

        public void FileOpenBegin()
        {
            // Same one-project guard as FileNewProjectBegin.
            if (!string.IsNullOrEmpty(proj.ProjectFolder))
            {
                MessageBoxEx.Show(
                    "<b>There is an active Project</b><br/><br/>Close the active Project before open or create a new one.<br/><br/>Project Path : " +
                    proj.ProjectFolder + "<br/>Project Name : " + proj.Conf.ProjectName, "Project Active Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            var sw = new StartWizard();
            sw.Wizard.FinishButtonClick += WizardFinishButtonClick;
            // Selects the open-folder page; its finish goes to FileOpenFinish.
            sw.SetOpenFolder();
            sw.ShowDialog();
        }

        public void FileOpenFinish(StartWizard sw)
        {
            // Opens an existing folder as it is: no folder is created and no config is written,
            // only Load, column resize, recent-list refresh and title.
            FileMenu.ClosePopup();
            Application.DoEvents();
            ShowStatus("Load the Project ...");
            proj.Load(sw.ProjectPath,sw);
            ResizeTreeColumns();
            MainFormReloadRecentItems();
            ShowStatus("Project Load Done");
            if (proj.Conf != null) 
                ProjectBarTab.Text = "Project Explorer - " + proj.Conf.ProjectName;
        }
       #endregion

    #region File Recent Items

        /// <summary>
        /// The recent list is rebuilt from the stored entries, and each entry button gets
        /// RecentItemClick. It runs at start-up and after every load, so a newly loaded project
        /// appears in the list.
        /// </summary>
        public void MainFormReloadRecentItems()
        {
            SettingsGlobal.CreateWsEntries(FileRecentProjectList, Properties.Resources.QuickStartRecent);
            foreach (ButtonItem item in FileRecentProjectList.SubItems)
                item.Click += RecentItemClick;
        }

        /// <summary>
        /// A click on a recent entry uses the same one-project guard. The button's Tag holds the
        /// project path handed to the wizard.
        /// </summary>
        private void RecentItemClick(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(proj.ProjectFolder))
            {
                MessageBoxEx.Show(
                    "<b>There is an active Project</b><br/><br/>Close the active Project before open or create a new one.<br/><br/>Project Path : " +
                    proj.ProjectFolder + "<br/>Project Name : " + proj.Conf.ProjectName, "Project Active Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            var sw = new StartWizard();
            sw.Wizard.FinishButtonClick += WizardFinishButtonClick;
            sw.ProjectPath = ((ButtonItem)sender).Tag.ToString();
            // Unlike the other entry points, this wizard is shown modeless with Show, and
            // SetRecentMain is called after the wizard is already visible.
            sw.Show();
            sw.SetRecentMain();
        }
        #endregion

        #region File Open Recent Project

        public void FileOpenRecentClick(object sender, EventArgs e)
        {
            FileOpenRecentBegin();
        }

        public void FileOpenRecentBegin()
        {
            // Same one-project guard as FileNewProjectBegin.
            if (!string.IsNullOrEmpty(proj.ProjectFolder))
            {
                MessageBoxEx.Show(
                    "<b>There is an active Project</b><br/><br/>Close the active Project before open or create a new one.<br/><br/>Project Path : " +
                    proj.ProjectFolder + "<br/>Project Name : " + proj.Conf.ProjectName, "Project Active Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            var sw = new StartWizard();
            sw.Wizard.FinishButtonClick += WizardFinishButtonClick;
            // Selects the recent-projects page; its finish goes to FileOpenFinish.
            sw.SetRecent();
            sw.ShowDialog();
        }
        #endregion

        #region File Save/Close Project

        /// <summary>
        /// With no project, saving only writes a warning to the project log and shows nothing on
        /// screen.
        /// </summary>
        private void FileSaveClick(object sender, EventArgs e)
        {
            FileMenu.ClosePopup();
            Application.DoEvents();
            if (string.IsNullOrEmpty(proj.ProjectFolder))
            {
                Logger.Project.LogWarning("No Project to save ...");
                return;
            }
            ShowStatus("Save the Project ...");
            proj.Save();
            ShowStatus("Save Project Done");

        }

        /// <summary>
        /// Closing always saves first, then closes and resets the explorer title. With no project
        /// open, the menu closes and nothing else happens.
        /// </summary>
        private void FileCloseClick(object sender, EventArgs e)
        {
            FileMenu.ClosePopup();
            if (!string.IsNullOrEmpty(proj.ProjectFolder))
            {
                ShowStatus("Save the Project ...");
                proj.Save();
                ShowStatus("Close the Project ...");
                proj.Close();
                ProjectBarTab.Text = "Project Explorer";
            }
        }
        #endregion

        #region Exit LogView Studio

        /// <summary>
        /// Same steps as MainFormFormClosing, started from the menu: Yes saves, closes and ends the
        /// message loop, No returns and leaves the studio running. This message also shows the
        /// project path and name, with a Hand icon.
        /// </summary>
        private void FileExitClick(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(proj.ProjectFolder))
            {
                if (
                    MessageBoxEx.Show(
                        "<b>There is an active Project</b><br/><br/>Project Path : " + proj.ProjectFolder +
                        "<br/>Project Name : " + proj.Conf.ProjectName +
                        "<br/><br/>Exit LogView Studio will stop all Devices and Views.",
                        "Project active - Close LogView Studio?", MessageBoxButtons.YesNo, MessageBoxIcon.Hand,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    proj.Save();
                    proj.Close();
                    Application.ExitThread();
                }
                else
                    return;
            }
            DirectHelper.SwitchClickSound(true);
            Application.ExitThread();
        }

        #endregion
        #endregion

        #region ProjectTree

        
        /// <summary>
        /// Only two kinds of node may be dragged: folders, and raw datasets whose DataEndId is not
        /// -1. For example, a RawDataset with DataEndId -1 is cancelled, as is any Channel or
        /// Device. A node without an item behind it is cancelled before its type is read.
        /// </summary>
        private void ProjTree_BeforeNodeDragStart(object sender, AdvTreeNodeCancelEventArgs e)
        {
            var root = (Root)e.Node.Tag;
            if (root == null)
            {
                e.Cancel = true;
                return;
            }
            if (root.NodeType != NodeTypes.RawDataset && root.NodeType != NodeTypes.Folder)
                e.Cancel = true;
            if ((root.NodeType == NodeTypes.RawDataset) && (root.DataEndId == -1))
                e.Cancel = true;
        }

        /// <summary>
        /// Drops are refused by default and allowed only over a Garbage or Folder node, which
        /// becomes the new parent. The node is found from the mouse's client Y only.
        /// </summary>
        private void ProjTree_NodeDragFeedback(object sender, TreeDragFeedbackEventArgs e)
        {
            e.AllowDrop = false;
            Point pt = ProjTree.PointToClient(MousePosition);
            Node node = ProjTree.GetNodeAt(pt.Y);
            if (node != null && node.Tag != null)
            {
                var root = (Root)node.Tag;
                if (root.NodeType == NodeTypes.Garbage || root.NodeType == NodeTypes.Folder)
                {
                    e.AllowDrop = true;
                    e.ParentNode = node;
                }
            }
        }

        /// <summary>
        /// The property pane lists the clicked item's public properties through reflection. Names
        /// containing "id" in any case come first, then the rest, each name left-aligned in 19
        /// characters, for example "ProjectId           : 12". The "id" test also matches names
        /// such as "Width".
        /// </summary>
        private void ProjTree_NodeClick(object sender, TreeNodeMouseEventArgs e)
        {
            Node node = ProjTree.SelectedNode;
            if (node == null) return;
            if (node.Tag == null) return;
            Type testType = node.Tag.GetType();
            PropertyInfo[] props = testType.GetProperties();
            NodeProperties.Clear();
            string result = string.Empty;
            foreach (PropertyInfo prop in props)
            {
                if (prop.Name.ToLower().Contains("id"))
                    result += string.Format("{0, -19} : {1}\r\n", prop.Name, prop.GetValue(node.Tag, null));
            }
            foreach (PropertyInfo prop in props)
            {
                if (!prop.Name.ToLower().Contains("id"))
                    result += string.Format("{0, -19} : {1}\r\n", prop.Name, prop.GetValue(node.Tag, null));
            }
            NodeProperties.Text = result;
            // An item with an open view brings that window to front and checks its merged ribbon
            // tab, named "<form name>.MergeRibbon", if the ribbon has it. Raw datasets and
            // channels without a view switch to the Project tab.
            if (((Root)node.Tag).ViewForm != null)
            {
                ((Root)node.Tag).ViewForm.BringToFront();
                var subribtab = ((Root)node.Tag).ViewForm.Name + ".MergeRibbon";
                if (Ribbon.Items.Contains(subribtab))
                {
                    var ss = Ribbon.Items[subribtab] as RibbonTabItem;
                    if (ss != null) ss.Checked = true;
                }
            }
            else
            {
                if (testType == typeof(ProjectItems.RawDataset) || testType == typeof(Channel))
                    ProjectTab.Select();
            }
        }

        /// <summary>
        /// Double-click opens a view for view items only, meaning anything that is not Garbage,
        /// Device, Channel, Folder or RawDataset. It does so only when no window is open yet,
        /// through Load(node, true). Device nodes open the device dialog instead.
        /// </summary>
        private void ProjTree_DoubleClick(object sender, EventArgs e)
        {
            Node node = ProjTree.SelectedNode;
            if (node == null) return;
            if (node.Tag == null) return;
            var nType = ((Root)node.Tag).NodeType;
            if (nType != NodeTypes.Garbage &&
                nType != NodeTypes.Device &&
                nType != NodeTypes.Channel &&
                nType != NodeTypes.Folder &&
                nType != NodeTypes.RawDataset)
            {
                if (((Root)node.Tag).ViewForm == null)
                    ((Root)node.Tag).Load(node, true);
            }
            if (nType == NodeTypes.Device)
                ShowDeviceDialog(node);
        }
     
        /// <summary>
        /// After a drop, the tree's new order is written to the database, so the next rebuild keeps
        /// it.
        /// </summary>
        private void ProjTree_AfterNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            Logger.Project.LogVerbose("Moved Item with ID : " + e.Node.Text);
            Base.SaveTreeSort(proj.ConnectionString, ProjTree);
        }

        /// <summary>
        /// Resize, collapse and expand all recompute the tree columns, because each changes the
        /// visible rows or width.
        /// </summary>
        private void ProjTree_Resize(object sender, EventArgs e)
        {
            ResizeTreeColumns();
        }

        private void ProjTree_AfterCollapse(object sender, AdvTreeNodeEventArgs e)
        {
            ResizeTreeColumns();
        }

        private void ProjTree_AfterExpand(object sender, AdvTreeNodeEventArgs e)
        {
            ResizeTreeColumns();
        }

        /// <summary>
        /// Reacts on KeyUp of Delete only. The selected node is passed even when nothing is
        /// selected.
        /// </summary>
        private void ProjTree_KeyUp(object sender, KeyEventArgs e)
        {
            // Holding Shift passes true as the last argument of DeleteNode.
            if (e.KeyValue == (int)Keys.Delete)
            {
                Node node = ProjTree.SelectedNode;
                Base.DeleteNode(proj.ConnectionString,ProjTree,node,e.Shift);
            }
        }

        #endregion

        #region Device
        
        /// <summary> get a device object from the device project id - nice to get any device refrence to remove or start/stop </summary>

        public DeviceBase GetDeviceFromProjId(AdvTree tree, int projId)
        {
            // Only top-level nodes are searched, with no recursion into children, unlike
            // GetNodeByViewForm. A matching node is cast to Device, so the id must belong to a
            // top-level device. No match returns null.
            foreach (Node node in tree.Nodes)
            {
                if (((Root)node.Tag).ProjectId == projId)
                {
                    var dev = (Device) node.Tag;
                    return dev.DeviceWork;
                }
            }
            return null;
        }

        #region Adding Devices and Channels

        private void ProjectAddDevice_Click(object sender, EventArgs e)
        {
            // Ready(true) returns a code: 1 stops here, 2 opens the new-project wizard instead,
            // and any other value lets the device be added.
            switch (proj.Ready(true)) //not ready do not continue
            {
                    case 1: break;
                    case 2: FileNewProjectBegin(); break;
                default:
                    // Null device plus true opens the dialog for a new device. On OK, the tree is
                    // rebuilt first, so the new device's node exists before GetDeviceFromProjId
                    // looks it up by NewDeviceProjId.
                    var form = new DeviceDialog(proj.UseableDevices, null, true, proj.ConnectionString);
                    form.ShowDialog();
                    if (form.DialogResult == DialogResult.OK)
                    {
                        Base.ProcessBase(proj.ConnectionString, ProjTree, proj);
                        DeviceBase tempDev = GetDeviceFromProjId(ProjTree,form.NewDeviceProjId);
                        // Only file and binary sources are started right away. Ok stores the
                        // active flag and a start record; NoStart is silent; any other result is
                        // logged and shown with its reason. The second rebuild shows the state
                        // after the start attempt.
                        if (tempDev.SourceUsed.GetType() == typeof (DsFile) || tempDev.SourceUsed.GetType() == typeof (DsBinary))
                        {
                            DeviceBase.StartResult result = tempDev.Start();
                            if (result == DeviceBase.StartResult.Ok)
                            {
                                DbSettings.WriteActive(proj.ConnectionString, tempDev.ProjectId, true);
                                StatData.DoStatData(tempDev.Title, tempDev.SourceUsed.GetSetting(),null, StatData.LvTypes.DeviceStart);
                            }
                            else if (result != DeviceBase.StartResult.NoStart)
                            {
                                Logger.Device.LogWarning("Device start aborted : " + tempDev.StartResultToString(result));
                                MessageBoxEx.Show("<b>The Device could not start.</b><br/><br/><b>Reason : </b>" + 
                                                    tempDev.StartResultToString(result), "Device Start aborted",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            }
                        }
                        Base.ProcessBase(proj.ConnectionString, ProjTree, proj);
                    }
                    break;
            }
        }

        /// <summary>
        /// Opens the dialog for an existing device (false). On OK, the source is attached to the
        /// node, the tree is rebuilt, and the same start rules as for a new device apply to file
        /// and binary sources.
        /// </summary>
        private void ShowDeviceDialog(Node prjNode)
        {
            var prjDevice = (Device) prjNode.Tag;
            var form = new DeviceDialog(proj.UseableDevices, prjDevice.DeviceWork, false, proj.ConnectionString);
            form.ShowDialog();
            if (form.DialogResult == DialogResult.OK)
            {
                DeviceHelper.AddSourceToNode(proj.ConnectionString,prjDevice.DeviceWork, prjNode, null);
                Base.ProcessBase(proj.ConnectionString, ProjTree, proj);
                if (prjDevice.DeviceWork.SourceUsed.GetType() == typeof(DsFile) || prjDevice.DeviceWork.SourceUsed.GetType() == typeof(DsBinary))
                {
                    DeviceBase.StartResult result = prjDevice.DeviceWork.Start();
                    if (result == DeviceBase.StartResult.Ok)
                    {
                        DbSettings.WriteActive(proj.ConnectionString, prjDevice.DeviceWork.ProjectId, true);
                        StatData.DoStatData(prjDevice.DeviceWork.Title, prjDevice.DeviceWork.SourceUsed.GetSetting(), null, StatData.LvTypes.DeviceStart);
                    }
                    else if (result != DeviceBase.StartResult.NoStart)
                    {
                        Logger.Device.LogWarning("Device start aborted : " + prjDevice.DeviceWork.StartResultToString(result));
                        MessageBoxEx.Show("<b>The Device could not start.</b><br/><br/><b>Reason : </b>" +
                                            prjDevice.DeviceWork.StartResultToString(result), "Device Start aborted",
                                            MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    }
                }
                Base.ProcessBase(proj.ConnectionString, ProjTree, proj);
            }
        }

        private void ProjectShowDeviceDialog(object sender, EventArgs e)
        {
            // Menu entry for the selected node; anything that is not exactly a Device item is
            // ignored.
            Node node = ProjTree.SelectedNode;
            if (node == null) return;
            if (node.Tag.GetType() != typeof(Device)) return;
            ShowDeviceDialog(node);
        }

        private void ProjectShowDeviceToolbox(object sender, EventArgs e)
        {
            // Same Device check, then the device's own toolbox is shown.
            Node node = ProjTree.SelectedNode;
            if (node == null) return;
            if (node.Tag.GetType() != typeof(Device)) return;
            var prjDevice = (Device)node.Tag;
            prjDevice.DeviceWork.ShowToolbox();
        }

        #endregion

        #region Add ChannelMonitor & Group

        private void ProjectAddDeviceMonitorClick(object sender, EventArgs e)
        {
            // Same Ready(true) codes as ProjectAddDevice_Click.
            switch (proj.Ready(true)) //not ready do not continue
            {
                case 1: break;
                case 2: FileNewProjectBegin(); break;
                default:
                    Node node = ProjTree.SelectedNode;
                    // A monitor belongs to a device, so a missing or non-Device selection shows a
                    // help page and adds nothing.
                    if (node == null || ((Root) node.Tag).NodeType != NodeTypes.Device)
                    {
                        DirectHelper.ShowCommonHelp("E_Gui_Proj_Device_Monitor", "Device Monitor",
                        "How to insert a Device Monitor to the project", "A Device Monitor can only be generated for a Device.<br/>Please select a Device from the Project Tree and try again.",
                        "Not a valid Device Item","Insert problem");
                        break;
                    }
                    var prjDevice = (Device) node.Tag;
                    // The node is added under the device, selected and expanded before the monitor
                    // exists, so the user sees it at once.
                    var newNode = Base.CreateNode(NodeTypes.DeviceMonitor, "Device Monitor");
                    node.Nodes.Add(newNode);
                    ProjTree.SelectedNode = newNode;
                    node.Expand();
                    // The monitor copies the device's table name, device id and channel, and holds
                    // the running device. Its tree parent is the device's project id.
                    var newDeviceMonitor = new DeviceMonitor
                    {
                        Project = proj,
                        NodeType = NodeTypes.DeviceMonitor,
                        NodeFormText = newNode.Text,
                        DataTableName = prjDevice.DataTableName,
                        TreeParentId = ((Root) node.Tag).ProjectId,
                        DeviceId = prjDevice.DeviceId,
                        Channel = prjDevice.Channel,
                        Device = prjDevice.DeviceWork
                    };
                    newNode.Tag = newDeviceMonitor;
                    // The database row is created after the Tag is set, and its returned id
                    // becomes the monitor's ProjectId. The window is then created and the tree
                    // rebuilt from the database.
                    newDeviceMonitor.ProjectId = DbProject.CreateDeviceMonitor(proj.ConnectionString, prjDevice.ProjectId, prjDevice.DeviceId);
                    newDeviceMonitor.CreateWindow(newNode, true, true);
                    Base.ProcessBase(proj.ConnectionString, ProjTree, proj);
                    break;
            }
        }

        private void ProjectAddGroup_Click(object sender, EventArgs e)
        {
            // Same Ready(true) codes as ProjectAddDevice_Click.
            switch (proj.Ready(true)) //not ready do not continue
            {
                case 1: break;
                case 2: FileNewProjectBegin(); break;
                default:
                    Node node = ProjTree.SelectedNode;
                    string folderName = null;
                    // Cancel in the name box adds nothing.
                    if (GuiHelper.InputBox("Foldername", "Please enter a Foldername", ref folderName) == DialogResult.Cancel)
                        break;
                    // Without a selected folder, the new folder goes to the top: level 0, sort
                    // after the existing root nodes, parent 0. Inside a folder it is appended to
                    // that folder's children; for example, a level-1 folder with id 7 and 3
                    // children gives level 2, sort 3, parent 7.
                    if (node == null || ((Root)node.Tag).NodeType != NodeTypes.Folder)
                        DbProject.CreateFolder(proj.ConnectionString, folderName, 0, ProjTree.Nodes.Count, 0);
                    else
                    {
                        int level = node.Level + 1;
                        int sort = node.Nodes.Count;
                        int parentId = ((Root)node.Tag).ProjectId;
                        DbProject.CreateFolder(proj.ConnectionString, folderName, level, sort, parentId);
                    }
                    // The folder exists only in the database until this rebuild adds its node to
                    // the tree.
                    Base.ProcessBase(proj.ConnectionString, ProjTree, proj);
                    break;
            }
        }
        #endregion

        #endregion

    }
}
