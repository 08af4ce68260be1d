/*
 * Runs the studio's project life-cycle tests against the real main window. Each test builds a
 * throw-away project folder from the bin templates, then puts it through Load, Save and Close and
 * checks the database state, the project GUID and the database server. Load hands each project a
 * fresh tree and a StartWizard. Every folder is recorded in _folders so that Dispose deletes it
 * after the main window is gone. The last test drives the wizard's private folder tree through
 * reflection to check which folders it accepts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using BranoNex;
using BranoNex.Dialogs;
using BranoNex.ProjectItems;
using DevComponents.AdvTree;
using SolsaFen.Database;
using SolsaFen.Project;
using Xunit;

namespace Robotics.Tests
{
    /// <summary>
    /// The studio's project life-cycle under Xvfb: the main window is shown (its start wizard is
    /// closed at once) because Project's Load/Save/Close work on Application.OpenForms[0].
    /// </summary>
    [Collection("Logger")]
    public class BranoNexTests : IDisposable
    {
        /// <summary>bin/, where the templates and plug-ins are (the runner may load the assemblies from a shadow copy).</summary>
        private static readonly string BinPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + "/";

        private readonly MainForm _main;
        private readonly List<string> _folders = new List<string>();

        public BranoNexTests()
        {
            _main = new MainForm();
            EventHandler closeStartWizard = (s, e) =>
            {
                foreach (var sw in Application.OpenForms.OfType<StartWizard>().ToList())
                    sw.Close();
            };
            // The Idle handler is attached only for the first message pump after Show, so it
            // closes the wizard the main window opens, and it is detached before any test creates
            // its own StartWizard.
            Application.Idle += closeStartWizard;
            _main.Show();
            Application.DoEvents();
            Application.Idle -= closeStartWizard;
        }

        public void Dispose()
        {
            _main.Dispose();
            foreach (string folder in _folders)
                Directory.Delete(folder, true);
        }

        /// <summary>A project folder from the templates whose server listens on a free port at the given addresses.</summary>
        private string NewProjectFolder(bool remote, string bindAddress, int port)
        {
            // The trailing slash matters because the tests compare this exact string with
            // Project.ProjectFolder and build file paths by plain concatenation.
            string ws = Path.Combine(Path.GetTempPath(), "branonex_" + Guid.NewGuid().ToString("N")) + "/";
            _folders.Add(ws);
            Assert.True(FolderHandling.CreateProjectFolder(ws, BinPath, "mysql5.6", remote));
            FolderHandling.InsertConfigString(ws, "/LogViewStudio/Name", "Test Project");
            FolderHandling.InsertConfigString(ws, "/LogViewStudio/DeviceModules/SingleDevice", BinPath + "JLog.dll");
            FolderHandling.InsertConfigString(ws, "/LogViewStudio/Database/ServerPort", port.ToString());
            FolderHandling.InsertConfigString(ws, "/LogViewStudio/Database/ServerBindAddress", bindAddress);
            FolderHandling.InsertConfigString(ws, "/LogViewStudio/Database/ConnectionString",
                "SERVER=" + (remote ? "127.0.0.2" : "127.0.0.1") + ";PORT=" + port + ";USERID=root;PASSWORD=;PROTOCOL=tcp;POOLING=false;Connection Timeout=20;");
            return ws;
        }

        private static Project Load(string ws)
        {
            // Each load gets a new AdvTree, whose nodes the first test inspects afterwards. The
            // wizard passed to Load is disposed as soon as loading ends.
            var proj = new Project { ProjTree = new AdvTree() };
            using (var sw = new StartWizard())
                proj.Load(ws, sw);
            return proj;
        }

        [Fact]
        public void LocalProjectIsCreatedSavedClosedAndOpenedAgain()
        {
            string ws = NewProjectFolder(false, "127.0.0.1", SolsaFenTests.FreePort());
            string error;

            Project proj = Load(ws);
            Assert.Equal(DbStates.DbLocalCreatedOnline, proj.DatabaseState);
            Assert.Equal(ws, proj.ProjectFolder);
            string conn = proj.ConnectionString;
            // The GUID stored in the new database must equal the one in the project configuration.
            Assert.Equal(proj.Conf.ProjectGuid.ToString(), DbMain.ReadProjectSettingString(conn, "GUID"));
            Assert.Contains(proj.ProjTree.Nodes.Cast<Node>(), n => n.Tag is Garbage);
            Assert.NotEmpty(proj.UseableDevices);

            proj.Save();
            Assert.True(File.Exists(ws + "LogViewStudio.lay"));
            Assert.NotNull(XDocument.Load(ws + "LogViewStudio.xml").Root.Element("Gui").Element("ActiveWindow"));
            proj.Close();
            Assert.Equal(string.Empty, proj.ProjectFolder);
            // Closing a local project stops its database server, so the saved connection string no
            // longer connects.
            Assert.False(DbMain.TestDbConnection(conn, out error));

            // Reopening the same folder must find the database it created before and report the
            // same local state again.
            proj = Load(ws);
            Assert.Equal(DbStates.DbLocalCreatedOnline, proj.DatabaseState);
            Assert.Equal(ws, proj.ProjectFolder);
            proj.Close();
            Assert.False(DbMain.TestDbConnection(conn, out error));
        }

        [Fact]
        public void RemoteProjectTakesTheGuidOfTheRemoteDatabase()
        {
            int port = SolsaFenTests.FreePort();
            string hostWs = NewProjectFolder(false, "127.0.0.1,127.0.0.2", port);
            Project hostProj = Load(hostWs);
            Assert.Equal(DbStates.DbLocalCreatedOnline, hostProj.DatabaseState);
            try
            {
                string ws = NewProjectFolder(true, "127.0.0.1", port);
                Project proj = Load(ws);
                Assert.Equal(DbStates.DbRemoteFoundOnline, proj.DatabaseState);
                // The remote project's configuration must take the GUID of the host's database,
                // not keep a fresh one from its template.
                Assert.Equal(hostProj.Conf.ProjectGuid.ToString(), XDocument.Load(ws + "LogViewStudio.xml").Root.Element("Guid").Value);
                proj.Close();
                // a remote database is left running
                string error;
                Assert.True(DbMain.TestDbConnection(hostProj.ConnectionString, out error));
            }
            finally
            {
                // Closing the host in finally stops its server even when an assertion above fails.
                hostProj.Close();
            }
        }

        [Fact]
        public void CreateNewAcceptsOnlyAnEmptyFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "branonex_" + Guid.NewGuid().ToString("N"));
            _folders.Add(dir);
            Directory.CreateDirectory(Path.Combine(dir, "empty"));
            Directory.CreateDirectory(Path.Combine(dir, "used", "data"));
            using (var sw = new StartWizard())
            {
                sw.SetCreateNew();
                // ProjectPathTree is a private field of the wizard, read through reflection
                // because no public member exposes the tree.
                var tree = (AdvTree)typeof(StartWizard).GetField("ProjectPathTree", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sw);
                Node node = tree.Nodes.Cast<Node>().Single(n => n.Text == "/");
                // Walks down from the root node "/" one path segment at a time. Each node is
                // expanded first so that its child folders exist; this relies on the temp path
                // using '/' separators.
                foreach (string part in dir.Trim('/').Split('/'))
                {
                    node.Expand();
                    node = node.Nodes.Cast<Node>().Single(n => n.Text == part);
                }
                node.Expand();

                // The "used" folder already holds a subfolder, so selecting it leaves ProjectPath
                // empty. The empty folder yields its path with a trailing slash.
                tree.SelectedNode = node.Nodes.Cast<Node>().Single(n => n.Text == "used");
                Assert.Equal(string.Empty, sw.ProjectPath);
                tree.SelectedNode = node.Nodes.Cast<Node>().Single(n => n.Text == "empty");
                Assert.Equal(dir + "/empty/", sw.ProjectPath);
            }
        }
    }
}
