/*
 * Builds project rows through fixtures, loads them into a detached AdvTree with Base.ProcessBase,
 * then acts on nodes found by project ID through Base.DeleteNode, Base.SaveTreeSort and a monitor
 * item's window. Each test creates its own JLog device item first, then adds datasets, monitors or
 * folders, and only then builds the project and tree, because the tree is read from the rows at
 * that moment. Checks compare a node's in-memory parent with the TreeParent column of its row.
 * MessageBoxesShown counts the refusals that DeleteNode shows as message boxes.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BranoNex.ProjectItems;
using DevComponents.AdvTree;
using SolsaFen;
using SolsaFen.Database;
using SolsaFen.Device;
using SyleNo;
using Xunit;

namespace Robotics.Tests
{
    /// <summary>
    /// The studio's project tree on a project database (no main window): items are built from the
    /// project rows by Base.ProcessBase and deleted, moved and monitored through the tree items.
    /// </summary>
    [Collection("Logger")]
    public class BranoNexDeviceTreeTests : IClassFixture<SolsaFenDbFixture>
    {
        /// <summary>
        /// One fixture instance is shared by all tests of the class, so rows pile up across tests;
        /// each test looks items up only by the IDs it created itself.
        /// </summary>
        private readonly SolsaFenDbFixture f;

        public BranoNexDeviceTreeTests(SolsaFenDbFixture fixture)
        {
            f = fixture;
        }

        private Project NewProject()
        {
            // Every call gets a new, empty AdvTree, so a second ProcessBase reads the tree purely
            // from the database.
            return new Project
            {
                ConnectionString = f.Conn,
                Conf = new SettingsProject(f.Ws),
                ProjectFolder = f.Ws,
                UseableDevices = f.Devices,
                ProjTree = new AdvTree()
            };
        }

        /// <summary>A JLog device item with its channel and data table, its file source saved as the device dialog does.</summary>
        private DeviceBase NewJLogDevice()
        {
            // Single throws unless exactly one loaded device has the class name JLog.JLog1, and
            // the next line needs exactly one file source.
            var device = DevicePluginFixture.NewDevice(f.Conn, f.Devices.Single(d => d.DeviceClassName == "JLog.JLog1"));
            device.SourceUsed = device.Sources.OfType<DsFile>().Single();
            ((DsFile)device.SourceUsed).FileName = DevicePluginFixture.Data + "branonex-devices/jlog1_drop.log";
            // Stored so that any later load of the device reads this file name back from the
            // database.
            DeviceHelper.SaveSourceSettingsToDb(f.Conn, device);
            return device;
        }

        private int Dataset(DeviceBase device, int start, int? end)
        {
            // The dataset hangs under the device's first base channel and first data table, and is
            // named "Data " plus the start. A null end leaves it open, which DeleteNode treats
            // differently from a closed one.
            return DbProject.CreateRawDataset(f.Conn, "Data " + start, device.DbProjBaseChannelId[0], device.ProjectId, device.DeviceId, 1,
                device.DbDataTableList[0], start, end);
        }

        private object Column(int projectId, string column)
        {
            // The SQL is concatenated from test values only. A missing row yields null, which the
            // monitor test uses as proof of a permanent delete.
            var rows = SolsaFenTests.Rows(f.Conn, "SELECT " + column + " FROM project WHERE ID = " + projectId + ";");
            return rows.Count == 0 ? null : rows[0][0];
        }

        private static int ParentOf(Node node)
        {
            // 0 means a top-level node. Otherwise the parent's Tag must be a Root, or the cast
            // throws.
            return node.Parent == null ? 0 : ((Root)node.Parent.Tag).ProjectId;
        }

        /// <summary>Runs the action and closes every message box it shows; returns how many there were.</summary>
        private static int MessageBoxesShown(Action action)
        {
            int shown = 0;
            // A WinForms timer ticks through the message loop, which a modal box keeps pumping
            // while it waits, so the tick can find and close the box that blocks the action.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name.Contains("MessageBox")).ToList())
                {
                    shown++;
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposing in finally stops the timer even when the action throws.
                timer.Dispose();
            }
            return shown;
        }

        [Fact]
        public void ARunningDeviceAndAnOpenDatasetAreNotDeletedUntilStoppedAndClosed()
        {
            var device = NewJLogDevice();
            int open = Dataset(device, 1, null);
            // Marks the device as running, the second reason for refusing a delete.
            DbSettings.WriteActive(f.Conn, device.ProjectId, true);
            var proj = NewProject();
            Base.ProcessBase(f.Conn, proj.ProjTree, proj);
            Node deviceNode = Base.GetNodeByProjectId(proj.ProjTree.Nodes, device.ProjectId);
            Node openNode = Base.GetNodeByProjectId(proj.ProjTree.Nodes, open);

            // Both deletes are refused, one box each: the first for the open dataset, the second
            // for the running device.
            Assert.Equal(2, MessageBoxesShown(() =>
            {
                Base.DeleteNode(f.Conn, proj.ProjTree, openNode, false);
                Base.DeleteNode(f.Conn, proj.ProjTree, deviceNode, false);
            }));
            // The open dataset is still under the node whose project ID is the device's first
            // channel ID.
            Assert.Equal(device.DbProjBaseChannelId[0], ParentOf(openNode));
            Assert.Equal(0, ParentOf(deviceNode));
            // The row is unchanged too, not just the tree.
            Assert.Equal(0, Convert.ToInt32(Column(device.ProjectId, "TreeParent")));

            // stopped and closed, both go to the garbage (project item 1)
            DbSettings.WriteActive(f.Conn, device.ProjectId, false);
            // Giving the dataset an end ID closes it.
            DbProject.UpdatePorjectBase(f.Conn, open, "DatasetEndID", "12");
            Base.DeleteNode(f.Conn, proj.ProjTree, openNode, false);
            Base.DeleteNode(f.Conn, proj.ProjTree, deviceNode, false);
            Assert.Equal(1, ParentOf(openNode));
            Assert.Equal(1, ParentOf(deviceNode));
            // Tree and rows agree after the move.
            Assert.Equal(1, Convert.ToInt32(Column(open, "TreeParent")));
            Assert.Equal(1, Convert.ToInt32(Column(device.ProjectId, "TreeParent")));
        }

        [Fact]
        public void ADatasetRestoredFromTheGarbageIntoAFolderStaysThereAfterReloadAndAMonitorIsDeletedForGood()
        {
            var device = NewJLogDevice();
            int dataset = Dataset(device, 1, 12);
            int monitor = DbProject.CreateDeviceMonitor(f.Conn, device.ProjectId, device.DeviceId);
            var proj = NewProject();
            // Created before ProcessBase so the folder appears in the tree; the three zeros put it
            // at top level.
            int folder = DbProject.CreateFolder(f.Conn, "Flights " + device.ProjectId, 0, 0, 0);
            Base.ProcessBase(f.Conn, proj.ProjTree, proj);
            Node datasetNode = Base.GetNodeByProjectId(proj.ProjTree.Nodes, dataset);
            Node folderNode = Base.GetNodeByProjectId(proj.ProjTree.Nodes, folder);
            Assert.IsType<Folder>(folderNode.Tag);
            // Monitor and device items share one DeviceWork object, not two copies.
            Assert.Same(((Device)Base.GetNodeByProjectId(proj.ProjTree.Nodes, device.ProjectId).Tag).DeviceWork,
                ((DeviceMonitor)Base.GetNodeByProjectId(proj.ProjTree.Nodes, monitor).Tag).Device);

            // A closed dataset of a stopped device goes to the garbage without a question.
            Base.DeleteNode(f.Conn, proj.ProjTree, datasetNode, false);
            Assert.Equal(1, ParentOf(datasetNode));
            // dragged out of the garbage into the folder, stored as ProjTree_AfterNodeDrop does
            datasetNode.Parent.Nodes.Remove(datasetNode);
            folderNode.Nodes.Add(datasetNode);
            // SaveTreeSort writes each node's current tree parent back to its row.
            Base.SaveTreeSort(f.Conn, proj.ProjTree);

            var reloaded = NewProject();
            Base.ProcessBase(f.Conn, reloaded.ProjTree, reloaded);
            Node again = Base.GetNodeByProjectId(reloaded.ProjTree.Nodes, dataset);
            Assert.Equal(folder, ParentOf(again));
            // Level 1 means one step below a top-level node, here the folder.
            Assert.Equal(1, again.Level);

            // a device monitor is deleted for good and without a question
            Node monitorNode = Base.GetNodeByProjectId(reloaded.ProjTree.Nodes, monitor);
            Assert.Equal(0, MessageBoxesShown(() => Base.DeleteNode(f.Conn, reloaded.ProjTree, monitorNode, false)));
            // The row is gone rather than moved to the garbage.
            Assert.Null(Column(monitor, "ID"));
            Assert.Null(Base.GetNodeByProjectId(reloaded.ProjTree.Nodes, monitor));
        }

        [Fact]
        public void DeviceMonitorWindowListsTheTrafficOfTheDeviceSources()
        {
            var device = NewJLogDevice();
            int monitor = DbProject.CreateDeviceMonitor(f.Conn, device.ProjectId, device.DeviceId);
            var proj = NewProject();
            Base.ProcessBase(f.Conn, proj.ProjTree, proj);
            var item = (DeviceMonitor)Base.GetNodeByProjectId(proj.ProjTree.Nodes, monitor).Tag;
            // the views are MDI children of Application.OpenForms[0]
            using (var main = new Form { IsMdiContainer = true })
            {
                main.Show();
                item.CreateWindow(Base.GetNodeByProjectId(proj.ProjTree.Nodes, monitor), true, true);
                // The monitor view holds exactly one ListBox; Single throws otherwise.
                var list = item.ViewForm.Controls.OfType<ListBox>().Single();
                var source = (DsFile)item.Device.SourceUsed;
                // Start returns true once the file source is running.
                Assert.True(source.Start());
                var watch = Stopwatch.StartNew();
                // the file in one chunk, then its 13 lines
                while (list.Items.Count < 14 && watch.Elapsed.TotalSeconds < 10)
                {
                    // DoEvents lets queued window work run so the list can fill; the loop gives up
                    // after 10 seconds and the asserts then report what arrived.
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                var lines = list.Items.Cast<string>().ToList();
                // Control bytes appear as bracketed hex, so CR LF reads [0D][0A].
                Assert.Contains(lines, l => l.Contains("Received ") && l.Contains("JLog1 V3.1 ready[0D][0A]$1;1;0.000;"));
                Assert.Contains(lines, l => l.Contains("ReceivedProcessor") && l.EndsWith("$1;12;5.500;55;8;109;425;240;102;1220;1225;162;28;31;513;9;470;0;0;0;0;[0D][0A]"));

                item.Close();
                // Closing the item disposes its view with the list.
                Assert.True(list.IsDisposed);
            }
        }
    }
}
