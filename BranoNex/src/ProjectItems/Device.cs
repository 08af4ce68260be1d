/*
 * Wraps a loaded device driver as a project item and ties starting and stopping it to a checkbox
 * in the project tree. CreateDevice must run first. It subscribes the checkbox handler, finds the
 * device GUID for this item and creates the matching driver from the project's usable devices. It
 * then copies source settings and channel data tables into that driver. The checkbox handler and
 * Active(false) then use DeviceWork together with an active flag stored in the database, keeping
 * the driver's running state and that flag in step.
 */
using System;
using System.Xml;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using SyleNo;
using LvLogger;
using SolsaFen.Database;
using SolsaFen.Device;
using SolsaFen.Logging;
using SolsaFen.Xml;
using Devart.Data.MySql;

namespace BranoNex.ProjectItems
{
    public class Device : Root
    {
        /// <summary>
        /// Driver instance built by CreateDevice; it stays null when no usable device matches the
        /// item's GUID, which is why Active checks for null first.
        /// </summary>
        private DeviceBase _deviceWork;

        public DeviceBase DeviceWork
        {
            set { _deviceWork = value; }
            get { return _deviceWork; }
        }

        ~Device()
        {
            Logger.Project.LogVerbose("Destructor PI Device : " + ProjectId);
        }

        public override void CreateWindow(Node node, bool loadDataFromDb, bool showWindow)
        {
        }

        public override void Active(bool run)
        {
            // Only a stop request acts here: when run is true, no driver exists, or the driver is
            // already inactive, nothing happens. Stopping also writes false to the database so the
            // stored flag matches the driver.
            if (run || DeviceWork == null || !DeviceWork.Active) return;
            Logger.Device.LogVerbose("Stopping Device : " + DeviceWork.Title);
            DeviceWork.Stop();
            DbSettings.WriteActive(Project.ConnectionString, DeviceWork.ProjectId, false);
        }

        public override void SaveFileAndSettings(XmlNode node)
        {
        }

        public override void LoadFileAndSettings(XmlNode node)
        {
        }

        public override void DeleteData()
        {
        }

        public override void CleanUpView()
        {
        }

        private void CheckboxStartStopChanged(object sender, EventArgs e)
        {
            if (((CheckBoxItem) sender).Checked)
            {
                // The database flag, not the driver's own state, decides whether to start; if the
                // flag already reads active, checking the box does nothing.
                if (!DbSettings.ReadActive(Project.ConnectionString, DeviceWork.ProjectId))
                {
                    var reason = DeviceWork.Start();
                    switch (reason)
                    {
                        case DeviceBase.StartResult.Ok:
                            DbSettings.WriteActive(Project.ConnectionString, DeviceWork.ProjectId, true);
                            StatData.DoStatData(DeviceWork.Title, DeviceWork.SourceUsed.GetSetting(), null, StatData.LvTypes.DeviceStart);
                            break;
                        // A missing license ends the attempt without a log entry or message box,
                        // and the database flag stays inactive.
                        case DeviceBase.StartResult.NoLicense:
                            break;
                        // Any other result is logged and shown to the user; the flag is not
                        // written, so the device stays recorded as inactive.
                        default:
                            Logger.Device.LogWarning("Device start aborted : " + DeviceWork.StartResultToString(reason));
                            MessageBoxEx.Show(
                                "<b>The Device could not start.</b><br/><br/><b>Reason : </b>" +
                                DeviceWork.StartResultToString(reason), "Device Start aborted",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                MessageBoxDefaultButton.Button1);
                            break;
                    }
                }
            }
            else
            {
                // Unchecking stops the driver only if the database says it is active, then clears
                // the flag.
                if (DbSettings.ReadActive(Project.ConnectionString, DeviceWork.ProjectId))
                {
                    DeviceWork.Stop();
                    DbSettings.WriteActive(Project.ConnectionString, DeviceWork.ProjectId, false);
                }
            }
        }

        public void CreateDevice(Node node)
        {
            ((CheckBoxItem) node.Cells[1].HostedItem).CheckedChanged += CheckboxStartStopChanged;
            // Only the first usable device with a matching GUID is used, because the loop ends
            // with break; later matches are ignored.
            var deviceGuid = DbProject.GetGuidForProjectItem(Project.ConnectionString, ProjectId);
            DeviceWork = null;
            foreach (var useableDevice in Project.UseableDevices.Where(useableDevice => useableDevice.DeviceGuid == deviceGuid))
            {
                Logger.Device.LogVerbose("Device found !");
                var channelTables = DbProject.GetDataTables(Project.ConnectionString, ProjectId);
                DeviceWork = DllManager.GetInstance(useableDevice.DeviceAssembly, useableDevice.DeviceClassName,
                    Project.ConnectionString, false);
                DeviceWork.ProjectId = ProjectId;
                // A CloneId of -1 or less means the device id is looked up by the driver's GUID;
                // for example CloneId 5 gives DeviceId 5, while CloneId -1 triggers the database
                // lookup.
                DeviceWork.DeviceId = CloneId > -1
                    ? CloneId
                    : DbDevice.GetIdForDevice(Project.ConnectionString, DeviceWork.Guid);
                DeviceWork.DbWriteInterval = Project.Conf.DatabaseWriteInterval;
                foreach (DsCore source in DeviceWork.Sources)
                {
                    source.UpdateDevices(true);
                }
                DeviceHelper.LoadSourceSettings(Project.ConnectionString, DeviceWork);
                // The checkbox is disabled while the driver already reports active, and Host is
                // passed to the node only in that case.
                node.Cells[1].HostedItem.Enabled = !DeviceWork.Active;
                DeviceHelper.AddSourceToNode(Project.ConnectionString, DeviceWork, node,
                    (!DeviceWork.Active) ? null : Host);
                // Clearing both lists before filling keeps them aligned by index: entry i of
                // DbProjBaseChannelId is the key for table i of DbDataTableList.
                DeviceWork.DbDataTableList.Clear();
                DeviceWork.DbProjBaseChannelId.Clear();
                foreach (var entry in channelTables)
                {
                    DeviceWork.DbProjBaseChannelId.Add(entry.Key);
                    DeviceWork.DbDataTableList.Add(entry.Value);
                }
                break;
            }
            // With no matching driver the checkbox is disabled, and the node still gets its source
            // entries built with a null device.
            if (DeviceWork == null)
            {
                Logger.Device.LogWarning("DLL for Device not present. Could not create Device instance!");
                node.Cells[1].HostedItem.Enabled = false;
                DeviceHelper.AddSourceToNode(Project.ConnectionString, DeviceWork, node, null);
            }
        }
    }
}
