/*
 * Stores and restores a device's chosen data source through DbSettings, and builds a tree node's
 * icon and HTML-style tooltip describing that source. Saving finds a settings row by project id
 * and the source's full type name, writes the source's setting string to it, then links that row
 * to the device. Loading only runs when the stored Host equals this machine's name; it picks the
 * entry in device.Sources whose full type name matches the stored SourceClass and hands it the
 * stored Value. AddSourceToNode reads the same SourceClass and Value keys to describe the source.
 */
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;

namespace SolsaFen.Device
{
    public static class DeviceHelper
    {
        /// <summary>
        /// Chains three database calls: the id from CheckSettingExists goes into WriteSettings,
        /// whose returned id is then passed to UpdateDevice. Both device and device.SourceUsed must
        /// be non-null, since both are dereferenced.
        /// </summary>
        public static void SaveSourceSettingsToDb(string connString, DeviceBase device)
        {
            long devSettingsId = Database.DbSettings.CheckSettingExists(connString, device.ProjectId, device.SourceUsed.GetType().FullName);
            // A source with no settings is stored as an empty string, not null.
            // WriteSettings passes the value as a parameter, so it is stored as given.
            string settings = device.SourceUsed.GetSetting() ?? string.Empty;
            devSettingsId = Database.DbSettings.WriteSettings(connString, devSettingsId, device.ProjectId, device.SourceUsed.GetType().FullName, settings);
            Database.DbSettings.UpdateDevice(connString, device.ProjectId, devSettingsId);
        }

        /// <summary>
        /// Returns "&lt;full type name&gt; - saved Settings" when a source is restored. It returns
        /// null when the host differs, when no source type matches, or when SetSetting returns
        /// false.
        /// </summary>
        public static string LoadSourceSettings(string connString, DeviceBase device)
        {
            string host = Database.DbSettings.ReadSetting(connString, device.ProjectId, "Host");
            // String equality here is ordinal and case-sensitive, so a host name that differs only
            // in letter case is treated as another machine.
            if (System.Environment.MachineName == host)
            {
                string source = Database.DbSettings.ReadSetting(connString, device.ProjectId, "SourceClass");
                foreach (SyleNo.DsCore core in device.Sources)
                {
                    if (core.GetType().FullName == source)
                    {
                        // SourceUsed is assigned before SetSetting runs, so it stays set to this
                        // source even when SetSetting returns false and the loop goes on.
                        device.SourceUsed = core;
                        string settings = Database.DbSettings.ReadSetting(connString, device.ProjectId, "Value");
                        if (device.SourceUsed.SetSetting(settings))
                            return (core.GetType().FullName + " - saved Settings");
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Logs a warning when device is null and does nothing in any other case.
        /// </summary>
        public static void SetActiveSourceFromDb(string connString, DeviceBase device)
        {
            if (device == null)
            {
                LvLogger.Logger.Device.LogWarning("No Source selected. Device == NULL");
            }
        }

        /// <summary>
        /// Sets the node's image and tooltip in one of three branches: device DLL missing (device
        /// null), device in use elsewhere (deviceInUse names the user), or the stored source read
        /// from the database.
        /// </summary>
        public static void AddSourceToNode(string connString, DeviceBase device, DevComponents.AdvTree.Node node, string deviceInUse)
        {
            string tooltip = "<b>Device</b><br/>";

            if (device == null)
            {
                node.Image = SolsaFen.Properties.Resources.DeviceSourceDllMissing;
                tooltip += "Device DLL not found";
                node.Tooltip = tooltip;
            }
            else
            {
                tooltip += device.Title + "<br/>";
                tooltip += "Vendor : " + device.Vendor + "<br/>";
                tooltip += "Developer : " + device.Developer + "<br/><br/>";

                // This branch reads nothing from the database and does not show the source.
                if (deviceInUse != null)
                {
                    node.Image = SolsaFen.Properties.Resources.DeviceRemoteUsed;
                    tooltip += "Device used by : " + deviceInUse;
                    node.Tooltip = tooltip;
                }
                else
                {
                    tooltip += "<b>Source</b><br/>";

                    string source = Database.DbSettings.ReadSetting(connString, device.ProjectId, "SourceClass");
                    string settings = Database.DbSettings.ReadSetting(connString, device.ProjectId, "Value");
                    if (source != null)
                    {
                        // Removes the "SyleNo.Ds" prefix for display, so "SyleNo.DsTcpClient" shows
                        // as "TcpClient".
                        tooltip += "Type : " + source.Replace("SyleNo.Ds", string.Empty) + "<br/>";
                        // Matches the exact stored full type name. Each case picks an icon and
                        // reads its own fields from the settings string.
                        switch (source)
                        {
                            case "SyleNo.DsSerial":
                                node.Image = SolsaFen.Properties.Resources.DeviceSourceSerial;
                                if (!string.IsNullOrEmpty(settings))
                                {
                                    // Fields in settings are separated by "||", which is escaped
                                    // because the pipe is a regex metacharacter. For "A||B", only
                                    // "A" is shown, as the port.
                                    string[] serialSplit = Regex.Split(settings, "\\|\\|");
                                    tooltip += "Port : " + serialSplit[0];
                                }
                                break;
                            case "SyleNo.DsSerialLinux":
                                node.Image = SolsaFen.Properties.Resources.DeviceSourceSerial;
                                // The Linux serial source shows the whole settings string without
                                // splitting it.
                                tooltip += "Port : " + settings;
                                break;
                            case "SyleNo.DsHid":
                                node.Image = SolsaFen.Properties.Resources.DeviceSourceUsb;
                                if (!string.IsNullOrEmpty(settings))
                                {
                                    string[] hidSplit = Regex.Split(settings, "\\|\\|");
                                    // HID settings show fields 1 to 3, so the string needs at
                                    // least four "||"-separated fields. Field 0 is not shown.
                                    tooltip += "Port : " + hidSplit[1] + "<br/>";
                                    tooltip += "Vid : " + hidSplit[2] + "<br/>";
                                    tooltip += "Pid : " + hidSplit[3];
                                }                                
                                break;
                            case "SyleNo.DsHidLinux":
                                node.Image = SolsaFen.Properties.Resources.DeviceSourceUsb;
                                if (!string.IsNullOrEmpty(settings))
                                {
                                    string[] hidSplit = Regex.Split(settings, "\\|\\|");
                                    tooltip += "Port : " + hidSplit[1] + "<br/>";
                                    tooltip += "Vid : " + hidSplit[2] + "<br/>";
                                    tooltip += "Pid : " + hidSplit[3];
                                }
                                break;
                            case "SyleNo.DsTcpClient":
                                node.Image = SolsaFen.Properties.Resources.DeviceSourceTcp;
                                if (!string.IsNullOrEmpty(settings))
                                {
                                    string[] tcpSplit = Regex.Split(settings, "\\|\\|");
                                    // The first field is shown as the host and the second as the
                                    // port, so at least two fields are required.
                                    tooltip += "Host : " + tcpSplit[0] + "<br/>";
                                    tooltip += "Port : " + tcpSplit[1];
                                }
                                break;
                            case "SyleNo.DsFile":
                                node.Image = SolsaFen.Properties.Resources.DeviceSourceFile;
                                // Path.GetFileName drops the directory, so "C:\data\log.txt" shows
                                // as "log.txt".
                                tooltip += "File : " + Path.GetFileName(settings);
                                break;
                            case "SyleNo.DsBinary":
                                node.Image = SolsaFen.Properties.Resources.DeviceSourceFileBinary;
                                tooltip += "Binary : " + Path.GetFileName(settings);
                                break;
                            // An unrecognised source gets the unknown icon, and its raw settings
                            // string is shown.
                            default:
                                node.Image = SolsaFen.Properties.Resources.DeviceSourceUnknown;
                                tooltip += "UNKNOWN SOURCE !<br/>";
                                tooltip += "Settings : " + settings;
                                break;
                        }
                        // The item hosted in cell 1 is disabled for file and binary sources and
                        // enabled for every other source, including unknown ones. It is left
                        // unchanged when no source is stored.
                        node.Cells[1].HostedItem.Enabled = ((source != "SyleNo.DsFile") && (source != "SyleNo.DsBinary"));
                    }
                    else
                    {
                        // The node image is not changed here, so the node keeps whatever image it
                        // already had.
                        tooltip += "No Source selected";
                    }
                    node.Tooltip = tooltip;
                }
            }
        }
    }
}
