/*
 * Runs the start dialog. The user picks one of four project actions or help on the first page, and
 * the matching Set method fills a folder tree or the recent list and jumps to that action's page.
 * The Action property is shared state that steers the Back, Next and Finish handlers, which cancel
 * the wizard's own page order and move between pages by hand. Folder trees load lazily: a node
 * with subfolders carries a "*" placeholder child that the BeforeExpand handlers swap for real
 * children, tagging usable folders "OK". Selecting a tagged node or a recent item sets
 * ProjectPath. Finish validates the inputs, fills the public result properties and WizardOk, and
 * shows the logging page, which AppendText, Progress and CloseWindow drive from outside.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using BranoNex.Properties;
using LvLogger;
using SolsaFen;
using SolsaFen.Database;
using SolsaFen.Helper;

namespace BranoNex.Dialogs
{
    public partial class StartWizard : Form
    {
        /// <summary>
        /// Project Action to do
        /// </summary>
        public  enum ActionType
        {
            /// <summary>
            /// Set by the Set methods and by the help click. Every wizard button handler switches
            /// on this value, and an unknown value makes them throw ArgumentOutOfRangeException.
            /// </summary>
            CreateNew,
            CreateRemote,
            OpenFolder,
            OpenRecent,
            ShowHelp
        }
        /// <summary>
        /// Selected Action
        /// </summary>
        public ActionType Action { get; set; }
        /// <summary>
        /// Wizard was switched to the end of the routine ?
        /// </summary>
        public bool WizardOk { get; set; }
        /// <summary>
        /// The Name of the selected project
        /// </summary>
        public string ProjectName { get; set; }
        /// <summary>
        /// The path of the selected project
        /// </summary>
        public string ProjectPath { get; set; }
        /// <summary>
        /// Remote Host
        /// </summary>
        public string ProjectRemoteHost { get; set; }
        /// <summary>
        /// Remote Port
        /// </summary>
        public string ProjectRemotePort { get; set; }
        /// <summary>
        /// Remote User
        /// </summary>
        public string ProjectRemoteUser { get; set; }

        /// <summary>
        /// Remote Password
        /// </summary>
        public string ProjectRemotePassword { get; set; }

        /// <summary>
        /// Remote Connecting String
        /// </summary>
        public string ProjectRemoteConnectionString { get; set; }

        /// <summary>
        /// The folder trees give paths with ";" between the node texts, which become this separator
        /// </summary>
        private static readonly string Sep = Path.DirectorySeparatorChar.ToString();

        /// <summary>
        /// Prepares the shared controls once. Each action's own setup happens later, in the Set
        /// method that its start page button calls.
        /// </summary>
        public StartWizard()
        {
            InitializeComponent();
            VersionLabel.Text = "Version " + Application.ProductVersion;
            // Removes the placeholder text the designer put into the rich text box, so the log
            // starts empty for AppendText.
            FinalLogging.Clear();
            // Picks the first database entry and locks the combo box, so the user cannot select
            // any other entry.
            DatabaseSelect.SelectedIndex = 0;
            DatabaseSelect.Enabled = false;
            // Starts as true. The help action and a dialog closed before Finish leave it at this
            // value, and the Finish handler overwrites it for the other actions.
            WizardOk = true;
            this.Progress.Value = 0;
        }
        /// <summary>
        /// Cancels the wizard's built-in Next step for every action except help. Built-in
        /// navigation would follow the page order in WizardPages and land on PageProjectAdd, which
        /// no action uses.
        /// </summary>
        private void WizardNextClick(object sender, CancelEventArgs e)
        {
            switch (Action)
            {
                case ActionType.CreateNew:
                    e.Cancel = true;
                    break;
                // The only forward move made by hand is from the project base page to the remote
                // settings page. From any other page, Next does nothing.
                case ActionType.CreateRemote:
                    if (Wizard.SelectedPage == PageProjectBase)
                        Wizard.SelectedPage = PageProjectRemote;
                    e.Cancel = true;
                    break;
                case ActionType.OpenFolder:
                    e.Cancel = true;
                    break;
                case ActionType.OpenRecent:
                    e.Cancel = true;
                    break;
                // Help does not cancel, so the wizard's own navigation runs. In normal use the
                // help click closes the dialog before this matters.
                case ActionType.ShowHelp:
                    break;
                default:
                    throw  new  ArgumentOutOfRangeException();
            }
        }
        /// <summary>
        /// Replaces the built-in Back step so each action returns along its own path, ending at the
        /// start page, instead of following the page list order.
        /// </summary>
        private void WizardBackClick(object sender, CancelEventArgs e)
        {
            switch (Action)
            {
                case ActionType.CreateNew:
                    if (Wizard.SelectedPage == PageProjectBase)
                        Wizard.SelectedPage = PageStart;
                    e.Cancel = true;
                    break;
                // The two checks run in sequence, so their order matters. From the base page the
                // first check moves to PageStart and the second no longer matches. If the checks
                // were swapped, a click on the remote page would move to the base page and then
                // straight on to the start page.
                case ActionType.CreateRemote:
                    if (Wizard.SelectedPage == PageProjectBase)
                        Wizard.SelectedPage = PageStart;
                    if (Wizard.SelectedPage == PageProjectRemote)
                        Wizard.SelectedPage = PageProjectBase;
                    e.Cancel = true;
                    break;
                case ActionType.OpenFolder:
                    if (Wizard.SelectedPage == PageOpenFolder)
                        Wizard.SelectedPage = PageStart;
                    e.Cancel = true;
                    break;
                case ActionType.OpenRecent:
                    if (Wizard.SelectedPage == PageOpenRecent)
                        Wizard.SelectedPage = PageStart;
                    e.Cancel = true;
                    break;
                case ActionType.ShowHelp:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        /// <summary>
        /// Validates the current action's inputs and copies them into the public result properties.
        /// On failure it shows the collected message and cancels the finish. On success it switches
        /// to the logging page.
        /// </summary>
        private void WizardFinishClick(object sender, CancelEventArgs e)
        {
            string message = string.Empty;
            switch (Action)
            {
                case ActionType.CreateNew:
                    // A new project needs both a non-empty title and a ProjectPath set by choosing
                    // an "OK" folder node. No message text is set in this branch.
                    WizardOk = !string.IsNullOrEmpty(ProjectTitle.Text) && !string.IsNullOrEmpty(ProjectPath);
                    ProjectName = ProjectTitle.Text;
                    break;
                case ActionType.CreateRemote:
                    // A host that DbMain reports as local is rejected before any other field is
                    // checked. The host box starts with "localhost", so the default values fail
                    // here.
                    if (DbMain.IsLocalHost(RemoteHost.Text))
                    {
                        message = "<b>This is a local Project</b><br/><br/>" +
                                  "Please use the Project Open function instead!";
                        WizardOk = false;
                    }
                    else
                    {
                        WizardOk = true;
                        ProjectName = ProjectTitle.Text;
                        ProjectRemoteHost = RemoteHost.Text;
                        ProjectRemotePort = RemotePort.Text;
                        ProjectRemoteUser = RemoteUser.Text;
                        ProjectRemotePassword = RemotePassword.Text;
                        // Fills each placeholder by plain text replacement. Host "server1" and
                        // port "2804" give "SERVER=server1;PORT=2804;…". This stored string has no
                        // Connection Timeout entry, while DoRemoteTest builds its own string with
                        // Connection Timeout=20.
                        string remotecon = "SERVER={.0.};PORT={.1.};USERID={.2.};PASSWORD={.3.};" +
                                           "PROTOCOL=tcp;POOLING=false;";
                        remotecon = remotecon.Replace("{.0.}", RemoteHost.Text);
                        remotecon = remotecon.Replace("{.1.}", RemotePort.Text);
                        remotecon = remotecon.Replace("{.2.}", RemoteUser.Text);
                        remotecon = remotecon.Replace("{.3.}", RemotePassword.Text);
                        ProjectRemoteConnectionString = remotecon;
                        // The checks run from user to title, and each failure overwrites the
                        // message. When several fields are empty, the dialog reports only the last
                        // failing check, so a missing title hides a missing host.
                        if (string.IsNullOrEmpty(RemoteUser.Text))
                        {
                            WizardOk = false;
                            message = "<b>Please correct your configuration</b><br/><br/>" +
                                      "The User name is missing!";
                        }
                        if (string.IsNullOrEmpty(RemotePort.Text))
                        {
                            WizardOk = false;
                            message = "<b>Please correct your configuration</b><br/><br/>" +
                                      "The Remote Port is missing!";
                        }
                        if (string.IsNullOrEmpty(RemoteHost.Text))
                        {
                            WizardOk = false;
                            message = "<b>Please correct your configuration</b><br/><br/>" +
                                      "The Remote Host is missing!";
                        }
                        if (string.IsNullOrEmpty(ProjectPath))
                        {
                            WizardOk = false;
                            message = "<b>Please correct your configuration</b><br/><br/>" +
                                      "The Project Path is missing!";
                        }
                        if (string.IsNullOrEmpty(ProjectTitle.Text))
                        {
                            WizardOk = false;
                            message = "<b>Please correct your configuration</b><br/><br/>" +
                                      "The Project Title is missing!";
                        }
                        // The live connection and database test runs only when every field check
                        // passed. Its result becomes the final WizardOk.
                        if (WizardOk)
                            WizardOk = DoRemoteTest();
                    }
                    break;
                case ActionType.OpenFolder:
                    WizardOk = true;
                    if (string.IsNullOrEmpty(ProjectPath))
                    {
                        WizardOk = false;
                        message = "<b>Please correct your configuration</b><br/><br/>" +
                                  "The Project Path is missing!";
                    }
                    break;
                case ActionType.OpenRecent:
                    WizardOk = true;
                    if (string.IsNullOrEmpty(ProjectPath))
                    {
                        WizardOk = false;
                        message = "<b>Please correct your configuration</b><br/><br/>" +
                                  "The Project Path is missing!";
                    }
                    break;
                case ActionType.ShowHelp:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            // Cancelling keeps the dialog on its current page so the user can correct the inputs.
            // On success the wizard switches to the logging page.
            if (WizardOk == false)
            {
            MessageBoxEx.Show(message,"Problem detected",MessageBoxButtons.OK, MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
                e.Cancel = true;
            }
            else
                Wizard.SelectedPage = PageFinalLogging;
        }

        private void CreateNewClick(object sender, EventArgs e)
        {
            SetCreateNew();
        }
        /// <summary>
        /// Sets the laout of the dialog to create a new project.
        /// </summary>
        public void SetCreateNew()
        {
            // Hides Next and disables Finish until a folder tagged "OK" is selected, then rebuilds
            // the drive level of the folder tree.
            Action = ActionType.CreateNew;
            PageProjectBase.NextButtonVisible = eWizardButtonState.False;
            PageProjectBase.FinishButtonEnabled = eWizardButtonState.False;
            Wizard.SelectedPage = PageProjectBase;
            ProjectPathText.Text = string.Empty;
            ProjectPathTree.Nodes.Clear();
            // Each ready drive other than a CD-ROM becomes a root node. IsReady is checked first,
            // because reading a drive that is not ready throws.
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo dr in drives)
            {
                if (dr.DriveType != DriveType.CDRom && dr.IsReady)
                {
                    // Exception handling is must
                    try
                    {
                        Node temp = new Node(dr.RootDirectory.ToString())
                        {
                            Image = Resources.ProjectDrive 
                        };
                        // The node is added before the subfolder check. A drive whose listing
                        // throws still appears, but without a placeholder, so it cannot be
                        // expanded. The warning is logged and the loop goes on with the next
                        // drive.
                        ProjectPathTree.Nodes.Add(temp);
                        if (dr.RootDirectory.GetDirectories().Any())
                            temp.Nodes.Add(new Node("*"));
                    }
                    catch (Exception exp)
                    {
                        Logger.Project.LogWarning("Folder Problem : " + exp.Message);
                    }
                }
            }
        }
        private void ProjectPathTree_BeforeExpand(object sender, AdvTreeNodeCancelEventArgs e)
        {
            // A first child with the text "*" marks a node that has not been loaded yet. Clearing
            // it before the fill keeps the placeholder out of the tree, and later expansions of
            // the same node skip the reload.
            if (e.Node != null &&
                e.Node.Nodes.Count > 0 &&
                e.Node.Nodes[0].Text == "*")
            {
                e.Node.Nodes.Clear();
                CreateNewFillChildNodes(e.Node);
            }
        }
        private void CreateNewFillChildNodes(Node rootnode)
        {
            try
            {
                // PathSeparator is ";", so FullPath joins node texts with ";". A drive node's text
                // already ends in the separator, so the doubled one is collapsed: "C:\;Data" becomes
                // "C:\Data", "/;tmp" becomes "/tmp".
                var di = new DirectoryInfo(rootnode.FullPath.Replace(";", Sep).Replace(Sep + Sep, Sep));
                // Lists the direct subfolders only. Deeper levels load when their own nodes
                // expand.
                foreach (DirectoryInfo dir in di.GetDirectories())
                {
                    // Only folders that pass hasWriteAccessToFolder are examined further. Other
                    // folders get the access-denied image, no Tag and no children.
                    if (hasWriteAccessToFolder(dir.FullName))
                    {
                        string[] files = Directory.GetFiles(dir.FullName);
                        string[] dirs = Directory.GetDirectories(dir.FullName);
                        // Only a completely empty folder, with no files and no subfolders, is
                        // tagged "OK" as a place for a new project.
                        if (!files.Any() && !dirs.Any())
                        {
                            var node = new Node(dir.Name) { Image = Resources.ProjectPathOK };
                            node.Tag = "OK";
                            rootnode.Nodes.Add(node);
                        }
                        else
                        {
                            // A folder with content cannot be chosen. It gets a placeholder only
                            // when it has subfolders, so that the user can browse down into it.
                            var node = new Node(dir.Name) { Image = Resources.ProjectAddFolder };
                            rootnode.Nodes.Add(node);
                            if (dir.GetDirectories().Any())
                                node.Nodes.Add(new Node("*"));
                        }
                    }
                    else
                    {
                        var node = new Node(dir.Name) { Image = Resources.ProjectPathAccessDenied };
                        rootnode.Nodes.Add(node);
                    }
                }
            }
            catch (Exception es)
            {
                // Any error stops filling this level. Nodes added before the error stay in the
                // tree.
                MessageBox.Show(es.Message);
                // somthing went wrong. and yes, this level, the permission stops
            }
        }

        private void AddDirectoryClick(object sender, EventArgs e)
        {
            Node currentnode = ProjectPathTree.SelectedNode;
            if (null == currentnode)
            {
                MessageBox.Show("Please select a Folder");
                return;
            }
            // Expanding first replaces a "*" placeholder with the real children. Otherwise the new
            // node would sit beside the placeholder, and the later expansion would clear both.
            currentnode.Expand(eTreeAction.Mouse);
            // The folder name offered in the input box is the project title, or "New Project" when
            // the title is empty.
            string newfolder = string.IsNullOrEmpty(ProjectTitle.Text) ? "New Project" : ProjectTitle.Text;
            if (GuiHelper.InputBox("Folder Name",
                                   "Please enter a folder name",
                                   ref newfolder) == DialogResult.OK)
            {
                // cleanup string
                newfolder = Path.GetInvalidFileNameChars().
                    Aggregate(newfolder, (current, c) => current.Replace(c.ToString(CultureInfo.InvariantCulture),
                                                                         string.Empty));
                // The line above removed every character that is invalid in a file name, so
                // "My:Project?" becomes "MyProject". A name made only of such characters ends up
                // empty and nothing is created.
                if (!string.IsNullOrEmpty(newfolder))
                {
                    // Converts the selected node's path the same way as the tree fill and adds the
                    // new name with a trailing separator. "C:\" plus "Data" gives "C:\Data\".
                    string fullnewfolder = currentnode.FullPath.Replace(";", Sep).Replace(Sep + Sep, Sep) + Sep + newfolder + Sep;
                    if (!Directory.Exists(fullnewfolder))
                    {
                        // The new folder is empty, so it is tagged "OK". Selecting it triggers the
                        // selection handler, which sets ProjectPath to the same path.
                        var newnode = new Node(newfolder) { Tag = "OK", Image = Resources.ProjectPathOK };
                        currentnode.Nodes.Add(newnode);
                        ProjectPathTree.SelectedNode = newnode;
                        Directory.CreateDirectory(fullnewfolder);
                        ProjectPath = fullnewfolder;
                    }
                    else
                        MessageBox.Show("Path exists!");
                }
            }
        }

        private void ProjectPathTreeSelectionChanged(object sender, EventArgs e)
        {
            Node selected = ProjectPathTree.SelectedNode;
            if (null != selected)
            {
                // Only nodes tagged "OK" count as valid. Selecting one sets ProjectPath with a
                // trailing separator; for example "C:\;Data" becomes "C:\Data\".
                if (null != selected.Tag && (string) selected.Tag == "OK")
                {
                    ProjectPathText.ForeColor = Color.DarkBlue;
                    ProjectPathText.Text = selected.FullPath.Replace(";", Sep).Replace(Sep + Sep, Sep) + Sep;
                    ProjectPath = selected.FullPath.Replace(";", Sep).Replace(Sep + Sep, Sep) + Sep;
                    // A new local project finishes from this page. The remote action shows Next
                    // instead, which WizardNextClick turns into a move to the remote settings
                    // page.
                    if (Action == ActionType.CreateNew)
                    {
                        PageProjectBase.FinishButtonEnabled = eWizardButtonState.Auto;
                        PageProjectBase.NextButtonVisible = eWizardButtonState.False;
                    }
                    else
                    {
                        PageProjectBase.FinishButtonEnabled = eWizardButtonState.False;
                        PageProjectBase.NextButtonEnabled = eWizardButtonState.Auto;
                        PageProjectBase.NextButtonVisible = eWizardButtonState.Auto;
                    }
                }
                else
                {
                    // Any other node clears ProjectPath and disables both buttons, so the Finish
                    // check cannot reuse a path chosen earlier.
                    ProjectPathText.ForeColor = Color.DarkRed;
                    ProjectPathText.Text = "Not a valid LogView Studio Project path.";
                    ProjectPath = string.Empty;
                    PageProjectBase.FinishButtonEnabled = eWizardButtonState.False;
                    PageProjectBase.NextButtonEnabled = eWizardButtonState.False;
                }
            }
        }
        private void ProjectPathTree_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter ends an in-place label edit and keeps the change.
            if (e.KeyValue == (int)Keys.Enter && ProjectPathTree.SelectedNode != null)
            {
                ProjectPathTree.SelectedNode.EndEdit(false);
            }
        }
        private void ProjectPathTree_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter && ProjectPathTree.SelectedNode != null)
            {
                ProjectPathTree.SelectedNode.EndEdit(false);
            }
        }

        private void CreateRemoteClick(object sender, EventArgs e)
        {
            SetCreateRemote();
        }
        /// <summary>
        /// Sets the Layout of the dialog for remote connecting
        /// </summary>
        public void SetCreateRemote()
        {
            // Reuses the new-project setup to fill the tree and then overrides Action. Running it
            // afterwards would reset Action to CreateNew. The remote page gets an enabled Finish
            // and a hidden Next.
            SetCreateNew();
            Action = ActionType.CreateRemote;
            PageProjectBase.NextButtonVisible = eWizardButtonState.False;
            PageProjectBase.FinishButtonEnabled = eWizardButtonState.False;
            PageProjectRemote.NextButtonVisible = eWizardButtonState.False;
            PageProjectRemote.FinishButtonEnabled = eWizardButtonState.Auto;
            Wizard.SelectedPage = PageProjectBase;
        }

        private void RemoteTestClick(object sender, EventArgs e)
        {
            DoRemoteTest();
        }

        private bool DoRemoteTest()
        {
            // check for database
            RemoteLogging.Clear();
            // This string carries Connection Timeout=20, unlike the one stored by the Finish
            // handler.
            string constr = string.Format("SERVER={0};PORT={1};USERID={2};PASSWORD={3};PROTOCOL=tcp;POOLING=false;Connection Timeout=20;",
                RemoteHost.Text, RemotePort.Text, RemoteUser.Text, RemotePassword.Text);
            RemoteLogging.Text = "Try connection to remote LogView Studio project\r\n";
            // Each DoEvents lets the text box repaint between steps, because the connection calls
            // that follow block the UI thread.
            Application.DoEvents();
            // Masks the password in the logged copy by swapping the exact "PASSWORD=…;" segment
            // for "PASSWORD=****;".
            RemoteLogging.Text += "(" + constr.Replace("PASSWORD=" + RemotePassword.Text + ";", "PASSWORD=****;") + ")\r\n\r\n";
            Application.DoEvents();
            RemoteLogging.Text += "Connecting ...\r\n";
            Application.DoEvents();
            string error;
            if (DbMain.TestDbConnection(constr, out error))
                RemoteLogging.Text += "Connection Successful\r\n";
            else
            {
                RemoteLogging.Text += "Connection Failed\r\n";
                RemoteLogging.Text += "Error : \r\n" + error + "\r\n";
            }
            // The database check runs only when the connection test returned no error text.
            if (string.IsNullOrEmpty(error))
            {
                RemoteLogging.Text += "\r\nChecking if there is a LogView Studio database\r\n";
                if (DbMain.CheckForDatabase(constr, null))
                    RemoteLogging.Text += "Database found\r\n";
                else
                {
                    // Any non-empty marker makes the final check below report failure, just as a
                    // connection error does.
                    error = "miss";
                    RemoteLogging.Text += "Database missing\r\n";
                }
            }
            // Returns true only when the connection succeeded and the database was found. The
            // Finish handler uses this result for the remote action.
            if (string.IsNullOrEmpty(error))
                RemoteLogging.Text += "\r\nPerfect - You can connect to that Project";
            else
            {
                RemoteLogging.Text += "\r\nFAILED - This connection can´t be used!";
                return false;
            }
            return true;
        }
        private void OpenFolderClick(object sender, EventArgs e)
        {
            SetOpenFolder();
        }
        /// <summary>
        /// Sets the Layout of the dialog for opening an existing project
        /// </summary>
        public void SetOpenFolder()
        {
            // Same drive setup as the new-project tree, but it fills OpenPathTree, whose expansion
            // looks for existing projects instead of empty folders.
            Action = ActionType.OpenFolder;
            PageOpenFolder.NextButtonVisible = eWizardButtonState.False;
            PageOpenFolder.FinishButtonEnabled = eWizardButtonState.False;
            Wizard.SelectedPage = PageOpenFolder;
            OpenPath.Text = string.Empty;
            OpenPathTree.Nodes.Clear();
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo dr in drives)
            {
                if (dr.DriveType != DriveType.CDRom && dr.IsReady)
                {
                    // Exception handling is must
                    try
                    {
                        Node temp = new Node(dr.RootDirectory.ToString())
                        {
                            Image = Resources.ProjectDrive
                        };
                        OpenPathTree.Nodes.Add(temp);
                        if (dr.RootDirectory.GetDirectories().Any())
                            temp.Nodes.Add(new Node("*"));
                    }
                    catch (Exception exp)
                    {
                        Logger.Project.LogWarning("Folder Problem : " + exp.Message);
                    }
                }
            }
        }

        private void OpenPathTreeBeforeExpand(object sender, AdvTreeNodeCancelEventArgs e)
        {
            if (e.Node != null &&
               e.Node.Nodes.Count > 0 &&
               e.Node.Nodes[0].Text == "*")
            {
                e.Node.Nodes.Clear();
                OpenPathFillChildNodes(e.Node);
            }
        }

        private void OpenPathFillChildNodes(Node rootnode)
        {
            try
            {
                var di = new DirectoryInfo(rootnode.FullPath.Replace(";", Sep).Replace(Sep + Sep, Sep));
                foreach (DirectoryInfo dir in di.GetDirectories())
                {
                    // Unlike the new-project tree, folders that fail the access check are left out
                    // entirely, not shown as denied.
                    if (hasWriteAccessToFolder(dir.FullName))
                    {
                        string[] files = Directory.GetFiles(dir.FullName);
                        // A folder counts as a project only when it holds both "LogViewStudio.xml"
                        // and "ibdata1". GetFiles returns full paths, so the checks compare
                        // against the folder path plus the separator plus the file name.
                        if (files.Contains(dir.FullName + Sep + "LogViewStudio.xml") &&
                            files.Contains(dir.FullName + Sep + "ibdata1"))
                        {
                            var node = new Node(dir.Name) { Image = Resources.ProjectPathOK, Tag = "OK" };
                            rootnode.Nodes.Add(node);
                        }
                        else
                        {
                            // Non-project folders get the denied image and no Tag, but stay
                            // expandable so the user can search deeper.
                            var node = new Node(dir.Name) { Image = Resources.ProjectPathAccessDenied };
                            rootnode.Nodes.Add(node);
                            if (dir.GetDirectories().Any())
                                node.Nodes.Add(new Node("*"));
                        }
                    }
                }
            }
            catch (Exception es)
            {
                MessageBox.Show(es.Message);
                // somthing went wrong. and yes, this level, the permission stops
            }
        }

        private void OpenPathTreeSelectionChanged(object sender, EventArgs e)
        {
            Node selected = OpenPathTree.SelectedNode;
            if (null != selected)
            {
                if (null != selected.Tag && (string)selected.Tag == "OK")
                {
                    OpenPath.ForeColor = Color.DarkBlue;
                    OpenPath.Text = selected.FullPath.Replace(";", Sep).Replace(Sep + Sep, Sep) + Sep;
                    // ProjectPath must be set before ReadProjectName runs, because that method
                    // loads the XML file from ProjectPath.
                    ProjectPath = selected.FullPath.Replace(";", Sep).Replace(Sep + Sep, Sep) + Sep;
                    ProjectNameText.Text = "Project Name : " + ReadProjectName();
                    PageOpenFolder.FinishButtonEnabled = eWizardButtonState.Auto;
                }
                else
                {
                    OpenPath.ForeColor = Color.DarkRed;
                    OpenPath.Text = "Not a valid LogView Studio Project path.";
                    ProjectNameText.Text = "Project Name : N/A";
                    ProjectPath = string.Empty;
                    PageOpenFolder.FinishButtonEnabled = eWizardButtonState.False;
                }
            }
        }

        private string ReadProjectName()
        {
            try
            {
                // ProjectPath ends with a separator, so appending the file name gives the full
                // file path.
                var doc = new XmlDocument();
                doc.Load(ProjectPath + "LogViewStudio.xml");
                XmlNode nameNode = doc.SelectSingleNode("LogViewStudio/Name");
                if (nameNode != null)
                {
                    // An element that exists but is empty gives "-- EMPTY --". A missing element,
                    // or any load or parse error, gives "N/A".
                    return !string.IsNullOrEmpty(nameNode.InnerText) ? nameNode.InnerText : "-- EMPTY --";
                }
                return "N/A";
            }
            catch (Exception)
            {
                return "N/A";
            }
        }

        /// <summary>
        /// Sets the Layout of the dialog for a recent project list
        /// </summary>
        public void SetRecent()
        {
            Action = ActionType.OpenRecent;
            PageOpenRecent.NextButtonVisible = eWizardButtonState.False;
            PageOpenRecent.FinishButtonEnabled = eWizardButtonState.False;
            Wizard.SelectedPage = PageOpenRecent;
            RecentItems.Items.Clear();
            // Rebuilds the list from the global settings on every call. Entries with an empty path
            // are skipped.
            List<Projects> projects = SettingsGlobal.GetProjects();
            for (int i = 0; i < projects.Count; i++)
            {
                if (!string.IsNullOrEmpty(projects[i].Path))
                {
                    ButtonItem newitem = new ButtonItem();
                    // The path is compacted to at most 86 characters for display only. Tag keeps
                    // the full path that the click handlers copy into ProjectPath.
                    newitem.Text = string.Format(
                        "<font color=\"#387AB8\"><b>{0}</b></font>" +
                        "<br/><b>Path </b>: {1}<br/><b>Created </b> : {2}" +
                        "<br/><b>Server </b> : {3}",
                        string.IsNullOrEmpty(projects[i].ProjectName) ? "No Project Name" : projects[i].ProjectName,
                        CompactPath(projects[i].Path, 86),
                        projects[i].CreateTime,
                        projects[i].Server
                        );
                    newitem.Image = Resources.QuickStartRecent;
                    newitem.ImagePosition = eImagePosition.Left;
                    newitem.ButtonStyle = eButtonStyle.ImageAndText;
                    newitem.OptionGroup = "project";
                    newitem.Tag = projects[i].Path;
                    newitem.DoubleClick += RecentItemsDoubleClick;
                    RecentItems.Items.Add(newitem);
                }
            }
        }
        /// <summary>
        /// This function is used for re opening a project in the main form
        /// </summary>
        public void SetRecentMain()
        {
            // Opens a recent project with no user interaction. The caller must set ProjectPath
            // first, because the Finish handler's OpenRecent branch rejects an empty path.
            Action = ActionType.OpenRecent;
            // don't show
            Wizard.SelectedPage = PageFinalLogging;
            Wizard.NavigateFinish();
        }

        private void OpenRecentClick(object sender, EventArgs e)
        {
            SetRecent();
        }

        private void RecentItemsItemClick(object sender, EventArgs e)
        {
            // A single click selects the project and enables Finish. ToString on Tag assumes the
            // item came from SetRecent, which always sets it.
            if (RecentItems.SelectedItem == null)
                return;
            ProjectPath = RecentItems.SelectedItem.Tag.ToString();
            PageOpenRecent.FinishButtonEnabled = eWizardButtonState.Auto;
        }
        private void RecentItemsDoubleClick(object sender, EventArgs e)
        {
            // A double click is a shortcut that sets the path and finishes at once, without a
            // separate Finish click.
            if (RecentItems.SelectedItem != null)
            {
                ProjectPath = RecentItems.SelectedItem.Tag.ToString();
                Wizard.SelectedPage = PageFinalLogging;
                Wizard.NavigateFinish();
            }
        }
        private void ShowHelpClick(object sender, EventArgs e)
        {
            Action = ActionType.ShowHelp;
            string helppath = null;
            // Looks for the help file under the Documentation folder next to AppPath, and then
            // under a Documentation folder three levels higher.
            if (File.Exists(MainForm.AppPath + "\\Documentation\\LogView Studio.chm"))
                helppath = MainForm.AppPath + "\\Documentation\\LogView Studio.chm";
            else
            {
                if (File.Exists(MainForm.AppPath + "\\..\\..\\..\\Documentation\\LogView Studio.chm"))
                    helppath = MainForm.AppPath + "\\..\\..\\..\\Documentation\\LogView Studio.chm";
            }
            if (helppath != null)
            {
                // A temporary form serves as the help window's owner and is disposed when the
                // using block ends.
                using (Form f = new Form())
                {
                    // with Parent will open a modal dialog ...
                    Help.ShowHelp(f, helppath);
                }
            }
            else
            {
                MessageBox.Show("Can´t find CHM File !");
                
            }
            // The wizard closes after the help attempt whether or not the file was found.
            this.Close();
        }
        /// <summary>
        /// Appends text to the execution logg
        /// </summary>
        /// <param name="text">Text to write</param>
        /// <param name="color">Color to use</param>
        /// <param name="padLine">pad the line with spaces to align text</param>
        /// <param name="addNewLine">add a newline at the end of the text</param>
        public void AppendText(string text, Color color = default(Color), bool padLine = true, bool addNewLine = false)
        {
            // Left-aligns the text in a 46-character field. "Loading" (7 characters) gets 39
            // trailing spaces; longer text is left unchanged.
            if (padLine)
                text = string.Format("{0, -46}", text);
            if (addNewLine)
                text += Environment.NewLine;
            // Moves the caret to the end with an empty selection, so the color applies only to the
            // appended text.
            FinalLogging.SelectionStart = FinalLogging.TextLength;
            FinalLogging.SelectionLength = 0;
            FinalLogging.SelectionColor = color;
            FinalLogging.AppendText(text);
            // Resets the selection color, so later typing or appends without a color do not
            // inherit this one.
            FinalLogging.SelectionColor = FinalLogging.ForeColor;
            FinalLogging.SelectionStart = FinalLogging.Text.Length;
            FinalLogging.ScrollToCaret();
            FinalLogging.Refresh();
            FinalLogging.Focus();
        }
        /// <summary>
        /// Closes the dialog after <paramref name="closeTime"/>
        /// </summary>
        /// <param name="closeTime">Wait the given amount before closing</param>
        public void CloseWindow(int closeTime = 2500)
        {
            // The delay is in milliseconds. The default of 2500 matches the interval set in the
            // designer.
            CloseTimer.Interval = closeTime;
            CloseTimer.Enabled = true;
        }
        private void CloseTimerTick(object sender, EventArgs e)
        {
            // The timer is disabled before closing, so the tick runs only once.
            CloseTimer.Enabled = false;
            Close();
        }

        private bool hasWriteAccessToFolder(string folderPath)
        {
            try
            {
                // Attempt to get a list of security permissions from the folder. 
                // This will raise an excpetion if the path is read only or do not have access to view the permissions. 
                // Access control lists are a Windows feature; elsewhere the file listing below is the check.
                if (Environment.OSVersion.Platform != PlatformID.Unix)
                {
                    // Reading the access control list throws when the folder's permissions cannot
                    // be read. It is skipped on Unix, where the file listing below is the only
                    // check.
                    Directory.GetAccessControl(folderPath);
                }
                Directory.GetFiles(folderPath);
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                // Only access-denied errors are turned into false. Other exceptions reach the tree
                // fill methods, whose catch stops filling that level.
                return false;
            }
        }

        [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
        public static extern bool PathCompactPathEx([Out] StringBuilder pszOut, string szPath, int cchMax, int dwFlags);
        public static string CompactPath(string longPathName, int wantedLength)
        {
            // The buffer and cchMax include the terminating null. With wantedLength 86, the
            // compacted path is at most 86 visible characters.
            // shlwapi exists on Windows only; elsewhere the path is shown as it is.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                return longPathName;
            // The buffer holds wantedLength characters plus the terminating null, which matches
            // the limit passed to the call.
            StringBuilder pPath = new StringBuilder(wantedLength + 1);
            PathCompactPathEx(pPath, longPathName, wantedLength + 1, 0);
            return pPath.ToString();
        }
    }
}
