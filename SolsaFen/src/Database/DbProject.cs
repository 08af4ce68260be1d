/*
 * Reads and writes rows of a MySQL `project` table that holds a tree of devices, channels, device
 * monitors, raw datasets, folders and garbage entries. Each row is tagged by a Type code and
 * placed by TreeLevel, TreeParent and TreeOrder. Every method is static and opens its own
 * connection from the given connection string, so no state is shared between calls. The returning
 * Create methods give back the new auto-increment ID, which callers pass as the parent of later
 * rows: a device, then its channels and monitor, then raw datasets under a channel.
 * HandleRawDatasets and FixRawDatasetEndIDs keep the DatasetStartID/DatasetEndID ranges of raw
 * dataset rows in step with the data tables, and ShowProject prints the tree to the console.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Devart.Data.MySql;
using Gurock.SmartInspect;
using LvLogger;
using SolsaFen.Device;

namespace SolsaFen.Database
{
    /// <summary>
    /// The Create methods place devices and garbage at TreeLevel 0 with parent 0, channels and the
    /// device monitor at level 1 under a device row, and raw datasets at level 2 under a channel
    /// row; folders take whatever placement the caller passes.
    /// </summary>
    public class DbProject
    {
        /// <summary>
        /// Values stored in project.Type. Several queries below hard-code the same numbers (0 for
        /// devices, 1 for channels, 3 for raw datasets), so changing a value here also means
        /// changing those query strings.
        /// </summary>
        public const Byte TypeDevice = 0;
        public const Byte TypeChannel = 1;
        public const Byte TypeFolder = 2;
        public const Byte TypeRawDataset = 3;
        public const Byte TypeGarbage = 4;
        public const Byte TypeDeviceMonitor = 5;

        public static void ShowProject(String connString, Boolean showDetails)
        {
            // Short mode lists only device rows; the else branch prints every row as an indented
            // tree.
            if (!showDetails)
            {
                //Devices only
                MySqlConnection conn = new MySqlConnection(connString);
                MySqlCommand comm = conn.CreateCommand();
                // Columns are read by position: 0 Id, 1 Text, 2 DeviceID, 3 Host, 4 Active. The
                // left join keeps devices that have no settings row, with Host and Active null.
                comm.CommandText = "Select Id, Text, DeviceID, Host, Active from project pb left join device_settings se On (se.SettingID = pb.DeviceSetting) where `Type` = 0;";
                conn.Open();
                MySqlDataReader mdr = comm.ExecuteReader();

                while (mdr.Read())
                {
                    // Removes markup tags from the stored text, such as the bold/font wrapper
                    // added by CreateDevice, so "<b><font size=\"10\">Pump</font></b>" prints as
                    // "Pump". The lazy `*?` stops at the first '>', and `(.|\n)` lets a tag span
                    // line breaks.
                    String device = Regex.Replace(mdr.GetValue(1).ToString(), "<(.|\n)*?>", String.Empty);
                    // A missing settings row (null Active) or Active = 0 prints the device with
                    // its project Id and DeviceID; an active device prints without its Id,
                    // followed by the host it is used by.
                    if (mdr.IsDBNull(4) || mdr.GetInt16("Active") == 0)
                    {
                        Console.WriteLine("Device : {0, 3} - {1, -20} (DevId :{2})", mdr.GetValue(0), device,
                                          mdr.GetValue(2));
                    }
                    else
                    {
                        Console.WriteLine("Device :     - {0, -20} - Device used by Host {1}", device, mdr.GetValue(3));
                    }
                }
                mdr.Close();
                conn.Close();
            }
            else
            {
                //Everything
                List<TreeStruct> treelist = new List<TreeStruct>();
                // GetNextTreeOrderId returns MAX+1, or 0 when the table is empty, so subtracting 1
                // gives the deepest level. With a deepest level of 2 it returns 3, maxlevel is 2,
                // and levels 0, 1 and 2 are read; an empty table gives -1 and the loop does not
                // run.
                Int32 maxlevel = GetNextTreeOrderId(connString, "Select Max(TreeLevel) from project;") - 1;
                for (Int32 i = 0; i < (maxlevel + 1); i++)
                {
                    MySqlConnection conn = new MySqlConnection(connString);
                    MySqlCommand comm = conn.CreateCommand();

                    // One query and one connection per level, so that all parents are already in
                    // treelist before their children are placed.
                    comm.CommandText = "SELECT * FROM project pb LEFT JOIN device_settings se ON (se.SettingID = pb.DeviceSetting) WHERE `TreeLevel` = " + i +
                                       " ORDER BY Treelevel, Treeparent, TreeOrder;";
                    conn.Open();
                    MySqlDataReader mdr = comm.ExecuteReader();

                    while (mdr.Read())
                    {
                        // ID right-aligned in five characters, followed by a type label.
                        String text = string.Format("{0, 5} - ", mdr.GetInt32("ID"));
                        // Type 5 (device monitor) and any other value add no label, so those lines
                        // go straight from the ID to the indented text.
                        switch (mdr.GetInt32("Type"))
                        {
                            case TypeDevice:
                                text += "Device  - ";
                                break;
                            case TypeChannel:
                                text += "Channel - ";
                                break;
                            case TypeFolder:
                                text += "Folder  - ";
                                break;
                            case TypeRawDataset:
                                text += "Data    - ";
                                break;
                            case TypeGarbage:
                                text += "Garbage - ";
                                break;
                        }
                        // Two spaces of indent per tree level.
                        for (int j = 0; j < mdr.GetInt32("TreeLevel"); j++)
                        {
                            text += "  ";
                        }

                        text += string.Format("{0, -40}", Regex.Replace(mdr.GetString("Text"), "<(.|\n)*?>", String.Empty));

                        // Column indices 18 (Host) and 22 (Active) depend on the column order of
                        // SELECT * across project followed by device_settings. Adding or
                        // reordering columns in either table shifts them. A null at index 22 means
                        // there is no matching settings row.
                        if (!mdr.IsDBNull(22))
                        {
                            if (mdr.GetBoolean(22))
                            {
                                text += " [Used : " + mdr.GetString(18) + "]";
                            }
                            else
                            {
                                text += " [Unused]";
                            }
                        }



                        // Level 0 rows are appended in query order (TreeParent, then TreeOrder).
                        if (i == 0)
                        {
                            TreeStruct item = new TreeStruct();
                            item.Text = text;
                            item.TreeId = mdr.GetInt32("ID");
                            treelist.Add(item);
                        }
                        else
                        {
                            // A child is inserted directly after the first list entry with its
                            // parent's ID, which keeps it inside that parent's block. Each later
                            // sibling is inserted at the same spot, ahead of the ones before it. A
                            // row whose parent is not in the list is left out.
                            for (int j = 0; j < treelist.Count; j++)
                            {
                                if (mdr.GetInt32("TreeParent") == treelist[j].TreeId)
                                {
                                    TreeStruct item = new TreeStruct();
                                    item.Text = text;
                                    item.TreeId = mdr.GetInt32("ID");
                                    treelist.Insert(j + 1, item);
                                    break;
                                }
                            }
                        }
                    }
                    mdr.Close();
                    conn.Close();
                }

                foreach (TreeStruct item in treelist)
                {
                    Console.WriteLine(item.Text);
                }
            }
        }

        public static Int32 GetNextTreeOrderId(String connString, String sqlQuery)
        {
            MySqlConnection conn = new MySqlConnection(connString);
            MySqlCommand comm = conn.CreateCommand();

            comm.CommandText = sqlQuery;
            conn.Open();
            MySqlDataReader mdr = comm.ExecuteReader();
            mdr.Read();
            // Reads only the first column of the first row. A NULL (such as MAX over no rows)
            // gives 0; otherwise the value plus one, so a MAX(TreeOrder) of 4 returns 5.
            // ShowProject reuses this on MAX(TreeLevel) and subtracts the 1 again.
            var orderId = (mdr.IsDBNull(0) ? 0 : mdr.GetInt32(0) + 1);
            Logger.Main.LogDebug("GetNextTreeOrderId : {0}", orderId);

            mdr.Close();
            conn.Close();
            return orderId;
        }

        public static Guid GetGuidForDevice(String connString, Int32 deviceid)
        {
            MySqlConnection conn = new MySqlConnection(connString);
            MySqlCommand comm = conn.CreateCommand();

            // Every returned row is read and the last one parsed wins. With no row the method
            // returns the new Guid() it starts with, and Guid.Parse throws if the column text is
            // not a GUID.
            comm.CommandText = string.Format("select Guid from devices where id = '{0}';", deviceid);
            conn.Open();
            MySqlDataReader mdr = comm.ExecuteReader();
            var guid = new Guid();
            while (mdr.Read())
            {
                guid = Guid.Parse(mdr.GetValue(0).ToString());
                Logger.Main.LogDebug("Device Guid : {0}", mdr.GetValue(0).ToString());
            }

            mdr.Close();
            conn.Close();
            return guid;
        }

        public static Guid GetGuidForProjectItem(String connString, Int32 itemid)
        {
            MySqlConnection conn = new MySqlConnection(connString);
            MySqlCommand comm = conn.CreateCommand();

            // Goes from the project row to its DeviceId and then to that device's Guid; the return
            // works as in GetGuidForDevice.
            comm.CommandText = string.Format("select Guid from devices where id = ( Select DeviceId from project Where id = '{0}');", itemid);
            conn.Open();
            MySqlDataReader mdr = comm.ExecuteReader();
            var guid = new Guid();
            while (mdr.Read())
            {
                guid = Guid.Parse(mdr.GetValue(0).ToString());
                Logger.Main.LogDebug("Device Guid : {0}", mdr.GetValue(0).ToString());
            }

            mdr.Close();
            conn.Close();
            return guid;
        }

        public static int GetCloneIdForProjectItem(String connString, Int32 projid)
        {
            MySqlConnection conn = new MySqlConnection(connString);
            MySqlCommand comm = conn.CreateCommand();

            comm.CommandText = String.Format("select CloneId from project where id = {0};", projid);
            conn.Open();
            MySqlDataReader mdr = comm.ExecuteReader();
            // -1 is returned both when no project row has this id and when its CloneId is NULL.
            // CreateDevice maps any negative clone id back to NULL, so the two round-trip.
            int cloneId = -1;
            while (mdr.Read())
            {
                if (!mdr.IsDBNull(0))
                {
                    cloneId = mdr.GetInt32(0);
                }
            }

            mdr.Close();
            conn.Close();
            return cloneId;
        }

        public static Dictionary<Int32, String> GetDataTables(String connString, Int32 itemid)
        {
            MySqlConnection conn = new MySqlConnection(connString);
            MySqlCommand comm = conn.CreateCommand();

            // Collects the channel rows (Type 1) directly under the given item, keyed by project
            // ID, with each channel's data table name as the value, read in TreeOrder.
            comm.CommandText = string.Format("SELECT ID, DataTableName FROM project WHERE TreeParent = {0} AND Type = 1 ORDER BY Treeorder ASC;", itemid);
            conn.Open();
            MySqlDataReader mdr = comm.ExecuteReader();

            Dictionary<Int32, String> tables = new Dictionary<Int32, String>();

            while (mdr.Read())
            {
                tables.Add(mdr.GetInt32(0), mdr.GetString(1));
                Logger.Main.LogDebug("Data Table : {0} (ID : {1})", mdr.GetString(1), mdr.GetInt32(0));
            }

            mdr.Close();
            conn.Close();
            return tables;
        }

        public static List<RawDataset> GetStartEndList(String connString, String dataTable)
        {
            MySqlConnection conn = new MySqlConnection(connString);
            MySqlCommand comm = conn.CreateCommand();

            // `:dataTable` is a Devart named parameter; a null table name is bound as an empty
            // string. The filter keeps project rows that refer to this data table and have a start
            // id, in TreeOrder.
            comm.CommandText = "SELECT `ID`, `Text`, `DatasetStartID`, `DatasetEndID` FROM project WHERE (DataTableName = :dataTable) AND (DatasetStartID IS NOT NULL) ORDER BY Treeorder ASC;";
            comm.Parameters.Add(new MySqlParameter("dataTable", dataTable ?? String.Empty));
            conn.Open();
            MySqlDataReader mdr = comm.ExecuteReader();

            List<RawDataset> dList = new List<RawDataset>();

            while (mdr.Read())
            {
                // A NULL DatasetEndID becomes an empty int?, marking a dataset whose end is not
                // yet known.
                dList.Add(new RawDataset { DatabaseId = mdr.GetInt32(0), Text = mdr.GetString(1), StartId = mdr.GetInt32(2), EndId = (mdr.IsDBNull(3) ? new int?() : mdr.GetInt32(3)) });
            }

            mdr.Close();
            conn.Close();
            return dList;
        }

        public static void HandleRawDatasets(String connstring, List<String> dbDataTableList, Int32 deviceId, Int32 deviceProjectId, List<Int32> dbProjBaseChannelId, bool setLast)
        {
            Logger.Project.LogVerbose("HandleRawDatasets (setlast : " + setLast + ")");
            // dbDataTableList and dbProjBaseChannelId are parallel lists: index i is one channel,
            // its data table and its project channel row, and i+1 is the channel number written to
            // new rows.
            for (int i = 0; i < dbDataTableList.Count; i++)
            {
                Logger.Project.LogDebug("Process Channel : {0}", (i + 1));
                var dbDatasetList = GetStartEndList(connstring, dbDataTableList[i]);
                Logger.Project.LogDebug("Found {0} RawDatasets in project Table", dbDatasetList.Count);
                List<RawDataset> dbDataList = DbData.GetStartEndList(connstring, dbDataTableList[i]);
                Logger.Project.LogDebug("Found {0} Datasets (Break Set) in Table {1}", dbDataList.Count, dbDataTableList[i]);

                // Each break set is closed one id before the next one starts. With starts 1, 500
                // and 900 the first two get ends 499 and 899, and the last keeps the EndId it came
                // with.
                if (dbDataList.Count > 1)
                {
                    for (int j = 0; j < (dbDataList.Count - 1); j++)
                    {
                        dbDataList[j].EndId = (dbDataList[j + 1].StartId - 1);
                    }
                }
                RawDataset parentDs;
                foreach (var rawDataset in dbDataList)
                {
                    //Search if raw dataset exists in project
                    parentDs = dbDatasetList.FirstOrDefault(projDs => rawDataset.StartId == projDs.StartId);
                    if (parentDs == null)
                    {
                        //New dataset
                        Logger.Device.LogVerbose("..DB Create Raw Dataset : " + rawDataset.Text + " Chn:" + (i + 1));
                        // A break set with no project row is added under the channel's project
                        // row, keeping the start and end computed above.
                        CreateRawDataset(connstring, rawDataset.Text, dbProjBaseChannelId[i], deviceProjectId, deviceId, (i+1), dbDataTableList[i], rawDataset.StartId.Value, rawDataset.EndId);
                    }
                    else
                    {
                        //old is set as Incomplete dataset
                        if (!(parentDs.EndId.HasValue) && (rawDataset.EndId.HasValue))
                        {
                            Logger.Database.LogVerbose("..DB Update RawDataset End Id : Proj ID {0, -5} Start {1, -8} End {2, -8}",
                                parentDs.DatabaseId, rawDataset.StartId, rawDataset.EndId);
                            MySqlConnection conn = new MySqlConnection(connstring);
                            conn.Open();
                            MySqlCommand comm = new MySqlCommand() { Connection = conn };
                            comm.CommandText = string.Format("UPDATE project SET DatasetEndID = {0} WHERE project.ID = {1};",
                                                             rawDataset.EndId, parentDs.DatabaseId);
                            int rowsAffected = comm.ExecuteNonQuery();
                            conn.Close();
                        }
                        // Runs only when both ends are still open, so it never overlaps the update
                        // above. With setLast, the open dataset is closed at the highest Id in the
                        // data table, or 0 when that table is empty.
                        if ((parentDs.EndId == null) && ((rawDataset.EndId == null) && setLast))
                        {
                            MySqlConnection conn = new MySqlConnection(connstring);
                            MySqlCommand comm = conn.CreateCommand();
                            comm.CommandText = String.Format("SELECT MAX(Id) FROM {0};", dbDataTableList[i]);
                            conn.Open();
                            MySqlDataReader mdr = comm.ExecuteReader();
                            mdr.Read();
                            var maxId = (mdr.IsDBNull(0) ? 0 : mdr.GetInt32(0));
                            Logger.Database.LogVerbose("..DB Update Last End Id : Proj ID {0, -5} Start {1} End {2} [{3}]",
                                parentDs.DatabaseId, rawDataset.StartId, maxId, dbDataTableList[i]);
                            mdr.Close();
                            conn.Close();

                            // The connection object is reopened for the update after the reader
                            // and connection were closed.
                            conn.Open();
                            comm = new MySqlCommand() {Connection = conn};
                            comm.CommandText = String.Format("UPDATE project SET DatasetEndID = {0} WHERE project.ID = {1};",
                                                             maxId, parentDs.DatabaseId);
                            int rowsAffected = comm.ExecuteNonQuery();
                            conn.Close();
                        }
                    }
                }
            }
        }

        public static void UpdatePorjectBase(string connString, long projId, string column, string value)
        {
            // The column name is put into the SQL text as given, while the value is bound as the
            // `:value` parameter (null becomes an empty string).
            string sqlQuery = String.Format("UPDATE `project` SET {0}=:value WHERE ID={1};", column, projId);
            MySqlConnection conn = new MySqlConnection(connString);
            conn.Open();
            MySqlCommand comm = conn.CreateCommand();
            comm.CommandText = sqlQuery;
            comm.Parameters.Add(new MySqlParameter("value", value ?? String.Empty));
            // The UPDATE runs through ExecuteReader; the reader is closed straight away and
            // nothing is read from it.
            MySqlDataReader mdr = comm.ExecuteReader();
            mdr.Close();
            conn.Close();
        }

        public static void FixRawDatasetEndIDs(String connString)
        {
            Logger.Database.LogVerbose("Fixing Raw Dataset END IDs ...");
            MySqlConnection conn = new MySqlConnection(connString);
            MySqlCommand comm = conn.CreateCommand();

            // One result row per data table that has raw datasets (Type 3) with no end id, with
            // the number of such datasets.
            comm.CommandText =
                string.Format(
                    "Select DataTableName, ID, count(*) from project where Type = 3 and DatasetEndID IS NULL group by DataTableName ;");
            conn.Open();
            MySqlDataReader mdr = comm.ExecuteReader();
            
            while (mdr.Read())
            {
                var dataTableNameToFix = mdr.GetString(0);
                // ID is read next to the grouped count; it names the open row only when the group
                // has exactly one, which is the only case that uses it.
                int lastDsId = mdr.GetInt32(1);
                var missingEndIds = mdr.GetInt32(2);
                // A group always has at least one row, so the default branch covers two or more
                // open datasets in a table; those are only logged and stay open.
                switch (missingEndIds)
                {
                    case 1:
                        Logger.Main.LogVerbose("Fixing last Raw Dataset (ID:{1}) in Table : {0}", dataTableNameToFix,lastDsId);
                        int? maxIndex = DbData.GetMaxIndex(connString, dataTableNameToFix);
                        // An empty table has no highest index, so the end stays open.
                        if (maxIndex.HasValue)
                            UpdatePorjectBase(connString, lastDsId, "DatasetEndID", maxIndex.ToString());
                        break;
                    default:
                        Logger.Main.LogError("There are {0} Raw datasets with missing EndID in Table {1}",
                            missingEndIds, dataTableNameToFix);
                        break;
                }

            }

            mdr.Close();
            conn.Close();
        }

        public static Int32 CreateDevice(String connString, String deviceName, String deviceDescription, Int32 deviceId, Int32 cloneId)
        {
            // A new device goes after the last existing top-level row: with a largest level-0
            // TreeOrder of 3 it gets 4, and in an empty table it gets 0.
            int orderId = GetNextTreeOrderId(connString, "SELECT MAX(TreeOrder) FROM project WHERE `TreeLevel` = 0");

            MySqlConnection conn = new MySqlConnection(connString);
            conn.Open();
            Logger.Main.LogVerbose("Insert into Project");
            MySqlCommand comm = conn.CreateCommand();
            comm.CommandText =
                string.Format(
                    "INSERT INTO `project` (`Type`, `Text`, `Description`, `TreeLevel`, `TreeOrder`, `TreeParent`, `DeviceID`, `CloneId`) VALUES ('{0}', :text, :description, '{3}', '{4}', '{5}', '{6}', {7});",
                    TypeDevice, "<b><font size=\"10\">" + deviceName + "</font></b>", deviceDescription, 0, orderId, 0, deviceId, cloneId < 0 ? "null": cloneId.ToString());
            comm.Parameters.Add(new MySqlParameter("text", "<b><font size=\"10\">" + deviceName + "</font></b>"));
            comm.Parameters.Add(new MySqlParameter("description", deviceDescription ?? String.Empty));
            comm.ExecuteNonQuery();
            // After the insert, InsertId holds the new row's auto-increment ID; it is kept as a
            // parameter and converted to Int32 for the return value.
            comm.Parameters.Add(new MySqlParameter("newId", comm.InsertId));

            conn.Close();
            return Convert.ToInt32(comm.Parameters["newId"].MySqlValue);
        }

        public static Int32 CreateDeviceMonitor(String connString, Int32 projDeviceId, Int32 deviceId)
        {
            // The monitor goes after the last existing child at level 1 under this device.
            int orderId = GetNextTreeOrderId(connString, "SELECT MAX(TreeOrder) FROM project WHERE `TreeLevel` = 1 AND `TreeParent` = " + projDeviceId + ";");

            MySqlConnection conn = new MySqlConnection(connString);
            conn.Open();
            Logger.Main.LogVerbose("Create Device Monitor");
            MySqlCommand comm = conn.CreateCommand();
            comm.CommandText =
                string.Format(
                "INSERT INTO `project` (`Type`, `Text`, `TreeLevel`, `TreeOrder`, `TreeParent`, `OriginalParent`, `DeviceID`) VALUES ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}');",
                    TypeDeviceMonitor, "Device Monitor", 1, orderId, projDeviceId, projDeviceId, deviceId);
            comm.ExecuteNonQuery();
            comm.Parameters.Add(new MySqlParameter("newId", comm.InsertId));

            conn.Close();
            return Convert.ToInt32(comm.Parameters["newId"].MySqlValue);
        }

        public static Int32 CreateChannel(String connString, Int32 projDeviceId, Int32 deviceId, Int32 channel, int channelcount, String tableName)
        {
            MySqlConnection conn = new MySqlConnection(connString);
            conn.Open();
            Logger.Main.LogVerbose("Create Channel {0} for Device", channel);

            MySqlCommand comm = conn.CreateCommand();
            String chStr = "<font size=\"9\"><b>Channel";
            // The channel number shows only when the device has more than one channel: channel 2
            // of 3 reads "Channel 2", a single channel reads "Channel".
            chStr += (channelcount > 1 ? " " + channel + "</b></font>" : "</b></font>");
            comm.CommandText =
                string.Format(
                    "INSERT INTO `project` (`Type`, `Text`, `TreeLevel`, `TreeOrder`, `TreeParent`, `OriginalParent`, `DeviceID`, `Channel`, `DataTableName`) VALUES ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', :tableName);",
                    TypeChannel, chStr, 1, channel - 1, projDeviceId, projDeviceId, deviceId, channel, tableName);
            comm.Parameters.Add(new MySqlParameter("tableName", tableName ?? String.Empty));
            comm.ExecuteNonQuery();
            comm.Parameters.Add(new MySqlParameter("newId", comm.InsertId));

            conn.Close();
            return Convert.ToInt32(comm.Parameters["newId"].MySqlValue);
        }

        public static Int32 CreateRawDataset(String connString, String text, Int32 parentId, Int32 deviceProjectId, Int32 deviceId, Int32 channel, String tableName, Int32 startId, Int32? endId)
        {
            // The order is counted only among raw datasets of the same data table under the same
            // parent, so each channel numbers its datasets from 0.
            int orderId = GetNextTreeOrderId(connString, String.Format("SELECT MAX(TreeOrder) FROM project WHERE `Type` = 3 AND `DataTableName` = \"{0}\" and `TreeParent` = {1};", tableName, parentId));

            MySqlConnection conn = new MySqlConnection(connString);
            conn.Open();
            MySqlCommand comm = conn.CreateCommand();
            comm.CommandText =
                string.Format(
                    "INSERT INTO `project` (`Type`, `Text`, `TreeLevel`, `TreeOrder`, `TreeParent`, `OriginalParent`, `DeviceID`, `Channel`, `DataTableName`, `DatasetStartID`, `DatasetEndID`) VALUES ('{0}', :text, '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', :tableName, '{9}', {10});",
                    TypeRawDataset, text, 2, orderId, parentId, deviceProjectId, deviceId, channel, tableName, startId, endId.HasValue ? "'" + endId + "'" : "NULL");
            comm.Parameters.Add(new MySqlParameter("text", text ?? String.Empty));
            comm.Parameters.Add(new MySqlParameter("tableName", tableName ?? String.Empty));
            comm.ExecuteNonQuery();
            comm.Parameters.Add(new MySqlParameter("newId", comm.InsertId));

            conn.Close();
            Logger.Database.LogVerbose("Create new RawDataset with Treeorder {0}, newid {1}", orderId,
                                       comm.Parameters["newId"].MySqlValue);
            return Convert.ToInt32(comm.Parameters["newId"].MySqlValue);
        }


        /// <summary>
        /// Placement is taken from the caller: level, order and parent are written unchanged.
        /// </summary>
        public static Int32 CreateFolder(String connString, String text, Int32 level,Int32 order, Int32 parent)
        {
            MySqlConnection conn = new MySqlConnection(connString);
            conn.Open();
            Logger.Main.LogVerbose("Insert into project (Folder)");
            MySqlCommand comm = conn.CreateCommand();
            comm.CommandText =
                string.Format(
                    "INSERT INTO `project` (`Type`, `Text`, `TreeLevel`, `TreeOrder`, `TreeParent`) VALUES ('{0}', :text, '{2}', '{3}', '{4}');",
                    TypeFolder, text, level, order, parent);
            comm.Parameters.Add(new MySqlParameter("text", text ?? String.Empty));
            comm.ExecuteNonQuery();
            comm.Parameters.Add(new MySqlParameter("newId", comm.InsertId));

            conn.Close();
            return Convert.ToInt32(comm.Parameters["newId"].MySqlValue);
        }

        public static void CreateGarbage(String connString, String text)
        {
            MySqlConnection conn = new MySqlConnection(connString);
            conn.Open();
            Logger.Main.LogVerbose("Insert into project (Garbage)");
            MySqlCommand comm = conn.CreateCommand();
            comm.CommandText =
                string.Format(
                    "INSERT INTO `project` (`Type`, `Text`, `TreeLevel`, `TreeOrder`, `TreeParent`) VALUES ('{0}', :text, '{2}', '{3}', '{4}');",
                    TypeGarbage, "<i><font size=\"9\">" + text + "</font></i>", 0, 0, 0);
            comm.Parameters.Add(new MySqlParameter("text", "<i><font size=\"9\">" + text + "</font></i>"));
            comm.ExecuteNonQuery();

            conn.Close();
        }

        /// <summary>
        /// Stores the text exactly as given; the markup that the Create methods add is not
        /// reapplied, so a caller that wants it must include it.
        /// </summary>
        public static void UpdateText(String connString, String text, Int32 id)
        {
            MySqlConnection conn = new MySqlConnection(connString);
            conn.Open();
            Logger.Main.LogVerbose("Update Text");
            MySqlCommand comm = conn.CreateCommand();
            comm.CommandText =
                string.Format(
                    "UPDATE project SET Text = :text WHERE project.ID = {0};",
                    id);
            comm.Parameters.Add(new MySqlParameter("text", text ?? String.Empty));
            comm.ExecuteNonQuery();

            conn.Close();
        }
    }
}
