/*
 * Serves the project tree over REST. In it a device node owns one channel node and one data table
 * per channel, and raw dataset nodes point into a channel's table. Get selects project rows,
 * joined with their device settings and filtered by the URI. Put reads a 12-value JSON line whose
 * second value picks the node type. A device insert adds the device row, then a data table and a
 * channel row for each channel; when a sensor check fails, RemoveDevice removes what was made so
 * far. A raw dataset insert records where its parent's table will continue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolsaFen.Database;

namespace SolsaFen.Webserver.REST
{
    public static class Project
    {
        /// <summary>
        /// Quotes a name as a backtick identifier and doubles any backtick inside, e.g. a`b becomes
        /// `a``b`. It is used wherever table or column names come from data.
        /// </summary>
        private static string Identifier(string name)
        {
            return "`" + name.Replace("`", "``") + "`";
        }

        /// <summary>
        /// Rolls back a partly created device: drops each table made so far, then deletes the
        /// device row and every row whose OriginalParent is the device, which takes in its channel
        /// rows.
        /// </summary>
        private static void RemoveDevice(string connString, long pId, List<string> tables)
        {
            foreach (var table in tables)
                Reader.RunDbinsert(connString, "DROP TABLE IF EXISTS " + Identifier(table) + ";");
            Reader.RunDbinsert(connString, "DELETE FROM project WHERE ID='" + pId + "' OR OriginalParent='" + pId + "';");
        }

        public static void Get(string connString, Webdata data)
        {
            string command = "SELECT * FROM project pb LEFT JOIN device_settings se ON (se.SettingID = pb.DeviceSetting)";

            // With id, the row with that ID and the rows whose OriginalParent is that ID are
            // returned, so a device comes back together with its channels.
            if (data.UriParts.Contains("id"))
            {
                command += " WHERE ID='" + SqlText.Escape(data.UriParts[3]) + "' OR OriginalParent ='" + SqlText.Escape(data.UriParts[3]) + "'";
            }

            // With devid, the fourth URI part is matched against DeviceID instead.
            if (data.UriParts.Contains("devid"))
            {
                command += " WHERE DeviceID='" + SqlText.Escape(data.UriParts[3]) + "'";
            }

            // A fifth URI part narrows the result to one channel and is appended after the WHERE
            // built above, e.g. WHERE DeviceID='7' AND Channel='2'.
            if (data.UriParts.Count() == 5)
            {
                command += " AND Channel='" + SqlText.Escape(data.UriParts[4]) + "'";
            }

            // idtab discards everything built so far and lists only the IDs of rows with Type 1,
            // the value the device branch writes for channel rows, under the given parent.
            if (data.UriParts.Contains("idtab"))
            {
                command = "SELECT ID FROM project WHERE Type=1 AND OriginalParent ='" + SqlText.Escape(data.UriParts[3]) + "'";
            }

            command += ";";
            switch (data.ContentType)
            {
                case "application/json":
                    data.ResponseData = Reader.GetJson(connString, command);
                    break;
                case "text/xml":
                    data.ResponseData = Reader.GetXml(connString, command);
                    break;
                case "text/csv":
                    data.ResponseData = Reader.GetCsv(connString, command);
                    break;
                // An unknown content type returns with 500 before the empty-result check.
                default:
                    data.ResponseCode = 500;
                    data.ResponseData = "Content Type unknown " + data.ContentType;
                    return;
            }

            if (string.IsNullOrEmpty(data.ResponseData))
            {
                data.ResponseCode = 404;
                data.ResponseData = "No data found in Database";
            }
        }

        public static void Put(string connString, Webdata data)
        {
            List<string> parts = new List<string>();
            string command = string.Empty;
            string query = string.Empty;
            int count = 0;

            if (string.IsNullOrEmpty(data.RequestData))
            {
                data.ResponseCode = 403;
                data.ResponseData = "No Project data given";
                return;
            }


            // The values are used by position: 0 is CreateDate (empty means now), 1 the node type,
            // 2 Text, 3 Description, 5 the parent node, 7 the device ID and 8 the channel.
            var result = Reader.DecodeJsonline(data.RequestData);

            if (result.Count == 0) // no decode data
            {
                data.ResponseCode = 403;
                data.ResponseData = "Error with JSON Data";
                return;
            }

            if (result.Count != 12)
            {
                data.ResponseCode = 403;
                data.ResponseData = "Project data element count is wrong. Is " + result.Count + " and must be 12";
                return;
            }
            
            command = "INSERT INTO project (`TreeOrder`, `CreateDate`, `Type`, `Text`, `Description`, `TreeLevel`, `TreeParent`, `OriginalParent`, `DeviceID`, `Channel`, `DataTableName`, `DatasetStartID`, `DatasetEndID`) VALUES (";

            // The type value picks the branch. Only device and raw dataset nodes are inserted, and
            // channel and folder requests get 403. A type that matches no case leaves the response
            // as it was.
            switch (Convert.ToInt32(result[1]))
            {
                case DbProject.TypeDevice: 
                    // Calculate TreeOrder
                    query = "Select max(TreeOrder) FROM project WHERE TreeLevel=0;";
                    // The new device goes after the existing top-level nodes: a max TreeOrder of 4
                    // gives 5, and a null from the reader (no top-level nodes) gives 0.
                    Reader.GetRow(connString, query, parts);
                    if (parts[0] == null)
                        count = 0;
                    else
                    {
                        count = Convert.ToInt32(parts[0]);
                        count = count + 1;
                    }

                    command += "'" + count + "', ";


                    // Process the passed elements
                    if (result[0] != string.Empty)
                        command += "'" + SqlText.Escape(result[0]) + "', ";
                    else
                        command += "'" + String.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.Now) + "', ";

                    // Fixed values for the device node: Type 0, and after Text and Description
                    // come TreeLevel 0, TreeParent 0 and a NULL OriginalParent.
                    command += "'0', ";
                    command += "'" + SqlText.Escape(result[2]) + "', ";
                    // The caller's description gets " (LV REST Api)" appended.
                    command += "'" + SqlText.Escape(result[3]) + " (LV REST Api)', ";
                    command += "'0', ";
                    command += "'0', ";
                    command += "NULL, ";

                    // Make a Device
                    // Get Device details
                    query = "Select ID, Title, ChannelCount FROM devices WHERE ID='" + SqlText.Escape(result[7]) + "';";
                    parts.Clear();
                    Reader.GetRow(connString, query, parts);
                    // Exactly three values back means the device exists; anything else ends with
                    // 403 before any insert.
                    if (parts.Count != 3)
                    {
                        data.ResponseCode = 403;
                        data.ResponseData = "The Device with ID " + result[7] + " did not exist!";
                        return;
                    }
                    string deviceId = parts[0];
                    string deviceTitle = parts[1];
                    int deviceChannels = Convert.ToInt32(parts[2]);

                    command += "'" + SqlText.Escape(result[7]) + "', ";
                    // Channel, DataTableName and both dataset IDs stay NULL on the device row
                    // itself.
                    command += "NULL, NULL, NULL, NULL);";
                    // pId, the new device row's ID, becomes TreeParent and OriginalParent of each
                    // channel row, and is what RemoveDevice undoes.
                    long pId = Reader.RunDbinsert(connString, command);
                    if (pId == 0)
                    {
                        data.ResponseCode = 403;
                        data.ResponseData = "Counld not insert new Device!";
                        return;
                    }

                    // Holds the tables made so far so that a later failure can drop them.
                    var createdTables = new List<string>();
                    // loop over channels
                    for (int i = 1; i < deviceChannels+1; i++)
                    {
                        // Channels run from 1 to ChannelCount inclusive, so a count of 0 creates
                        // the device row alone. Each channel's sensors are read by their Order,
                        // which fixes the column order of its table.
                        command = "Select `Title`, `Type` FROM sensors WHERE deviceID='" + SqlText.Escape(deviceId) + "' AND Channel=" + i + " ORDER BY `Order` ASC;";
                        var chParts = new List<List<string>>();
                        chParts.Clear();
                        Reader.GetRows(connString, command, chParts);

                        // A channel without sensors aborts the whole device and removes the tables
                        // and rows made so far.
                        if (chParts.Count == 0)
                        {
                            data.ResponseCode = 403;
                            data.ResponseData = "No Sensors found for device" + deviceId + " / Channel " + i;
                            RemoveDevice(connString, pId, createdTables);
                            return;
                        }

                        // Create Table
                        command = @"CREATE TABLE `{%%NAME%%}` (
								    `ID` INT(10) UNSIGNED NOT NULL AUTO_INCREMENT,
								    `Date` DATETIME(6) NOT NULL,
								    {%%DATAELEMENTS%%}
								    `Break` INT(1) NULL DEFAULT NULL COMMENT '1 = Break',
								    `BreakName` VARCHAR(500) NULL DEFAULT NULL COMMENT 'Name for the Break',
								    `BreakDetails` MEDIUMTEXT NULL DEFAULT NULL COMMENT 'Detail Information for the Break',
								    `InFolder` INT(1) NULL DEFAULT NULL,
								    `RowDetails` MEDIUMTEXT NULL COMMENT 'Detail Information for the Row',
								    `Events` INT(10) UNSIGNED NULL DEFAULT NULL,
								    PRIMARY KEY (`ID`)
							    )
							    COMMENT='Data Table created by LogView REST Webservice'
							    COLLATE='utf8_general_ci'
							    ENGINE=InnoDB
							    ROW_FORMAT=COMPRESSED
							    KEY_BLOCK_SIZE=4;";

                        // The table name combines device, channel and local time, e.g. device 7,
                        // channel 2 gives d7_ch2_ followed by the time as yyyyMMdd_HHmmss.
                        string tableName = "d" + deviceId + "_ch" + i + "_" + String.Format("{0:yyyyMMdd_HHmmss}", DateTime.Now);
                        command = command.Replace("{%%NAME%%}", tableName);

                        
            
                        // Each sensor adds one column ending in a comma. The comma fits because
                        // the placeholder sits before the fixed Break column in the template.
                        string elementParts = string.Empty;
                        foreach (var sensor in chParts)
                        {
                            // The type is matched by substring after lower-casing, so a type
                            // string containing Double maps to DOUBLE and one containing Int32
                            // maps to INT(11). Any other type aborts and rolls back.
                            if (sensor[1].ToLower().Contains("double"))
                                elementParts += Identifier(sensor[0]) + " DOUBLE NULL DEFAULT NULL,";
                            else if (sensor[1].ToLower().Contains("int32"))
                                elementParts += Identifier(sensor[0]) + " INT(11) NULL DEFAULT NULL,";
                            else
                            {
                                data.ResponseCode = 403;
                                data.ResponseData = "Not supported Value Type : " + sensor[1];
                                RemoveDevice(connString, pId, createdTables);
                                return;
                            }

                        }

                        command = command.Replace("{%%DATAELEMENTS%%}", elementParts);

                        // The name is recorded once the CREATE has been sent, so a later rollback
                        // also drops this table.
                        Reader.RunDbinsert(connString, command);
                        createdTables.Add(tableName);

                        // add element to project

                        command = "INSERT INTO project (`TreeOrder`, `CreateDate`, `Type`, `Text`, `Description`, `TreeLevel`, `TreeParent`, `OriginalParent`, `DeviceID`, `Channel`, `DataTableName`, `DatasetStartID`, `DatasetEndID`) VALUES (";

                        // Channel rows are ordered from 0 under their device, e.g. channel 1 gets
                        // TreeOrder 0.
                        command += "'" + (i - 1) + "', ";
 
                        // Process the passed elements
                        if (result[0] != string.Empty)
                            command += "'" + SqlText.Escape(result[0]) + "', ";
                        else
                            command += "'" + String.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.Now) + "', ";

                        // Fixed values for the channel node: Type 1, Text "Channel <i>", TreeLevel
                        // 1, and the device row as both TreeParent and OriginalParent. Get's id
                        // lookup and RemoveDevice rely on that link.
                        command +=  "'1', ";
                        command +=  "'Channel " + i + "', ";
                        command +=  "'(LV REST Api)', ";
                        command +=  "'1', ";
                        command +=  "'" + pId + "', ";
                        command +=  "'" + pId + "', ";
                        command += "'" + SqlText.Escape(result[7]) + "',";
                        command += "'" + i + "', ";
                        // The channel row points to the table just created; both dataset IDs stay
                        // NULL.
                        command += "'" + tableName + "', NULL, NULL);";

                        if (Reader.RunDbinsert(connString, command) == 0)
                        {
                            data.ResponseCode = 403;
                            data.ResponseData = "Counld not insert new Channel to project.";
                            return;
                        }
                    }

                    // Success returns the device row's ID and a Location header for
                    // project/id/<id>.
                    data.ResponseData = "{\"ID\":" + pId + "}";
                    data.ResponseHeaderAddon = "Location: project/id/" + pId + "\r\n";
                    break;
                case DbProject.TypeChannel: // Channel -> Not allowed. Will automatic create
                    data.ResponseCode = 403;
                    data.ResponseData = "Adding a Channel is not allowed. Channels are created while device creation.";
                    return;
                case DbProject.TypeFolder: // Folder
                    data.ResponseCode = 403;
                    data.ResponseData = "Adding a folder is not implemented yet.";
                    return;
                case DbProject.TypeRawDataset:

                    // Calculate TreeOrder
                    query = "Select max(TreeOrder) FROM project WHERE TreeLevel=2 and TreeParent='" + SqlText.Escape(result[5]) + "';";
                    parts.Clear();
                    // A raw dataset goes after the existing level-2 children of its parent, e.g. a
                    // max TreeOrder of 2 gives 3; none gives 0.
                    Reader.GetRow(connString, query, parts);
                    if (parts[0] == null)
                        count = 0;
                    else
                    {
                        count = Convert.ToInt32(parts[0]);
                        count = count + 1;
                    }

                    // add project without link to project
                    command = "INSERT INTO project (`TreeOrder`, `CreateDate`, `Type`, `Text`, `Description`, `TreeLevel`, `TreeParent`, `OriginalParent`, `DeviceID`, `Channel`, `DataTableName`, `DatasetStartID`, `DatasetEndID`) VALUES (";

                    command += "'" + count + "', ";
 
                    // Process the passed elements
                    if (result[0] != string.Empty)
                        command += "'" + SqlText.Escape(result[0]) + "', ";
                    else
                        command += "'" + String.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.Now) + "', ";

                    // Fixed values for the raw dataset node: Type 3, TreeLevel 2, and result[5] as
                    // both TreeParent and OriginalParent.
                    command += "'3', ";
                    command += "'" + SqlText.Escape(result[2]) + "', ";
                    command += "'(LV REST Api)', ";
                    command += "'2', ";
                    command += "'" + SqlText.Escape(result[5]) + "', ";
                    command += "'" + SqlText.Escape(result[5]) + "', ";

                    // See from where the Link start
                    command += "'" + SqlText.Escape(result[7]) + "',";
                    // result[7] and result[8] are stored as the DeviceID and Channel the dataset
                    // comes from.
                    command +=  "'" + SqlText.Escape(result[8]) + "', ";

                    // Get Table Name
                    query = "Select DataTableName FROM project WHERE ID='" + SqlText.Escape(result[5]) + "';";
                    parts.Clear();
                    // Looks up the parent's DataTableName. Without exactly one value the request
                    // gets 403 and nothing is inserted.
                    Reader.GetRow(connString, query, parts);
                    if (parts.Count != 1)
                    {
                        data.ResponseCode = 403;
                        data.ResponseData = "No Table.";
                    }
                    else
                    {
                        command +=  "'" + SqlText.Escape(parts[0]) + "', ";

                        // Calculate Dataset ID
                        query = "Select max(ID) FROM " + Identifier(parts[0]) + ";";
                        parts.Clear();
                        // DatasetStartID is taken as max(ID)+1 of the parent's table, e.g. 120
                        // gives 121, and a null maximum gives 0. DatasetEndID stays NULL.
                        Reader.GetRow(connString, query, parts);

                        if (parts[0] == null)
                            count = 0;
                        else
                        {
                            count = Convert.ToInt32(parts[0]);
                            count = count + 1;
                        }
               
                        command +=  "'" + count + "', ";
                        command += "NULL);";

                        long id = Reader.RunDbinsert(connString, command);

                        // A zero result counts as a failed insert; otherwise the new row's ID is
                        // returned with a Location header.
                        if (id == 0)
                        {
                            data.ResponseCode = 403;
                            data.ResponseData = "Database Insert Error";
                            return;
                        }
                        else
                        {
                            data.ResponseData = "{\"ID\":" + id + "}";
                            data.ResponseHeaderAddon = "Location: project/id/" + id + "\r\n";
                        }
                    }

                    // Well Get returns all for this device and channel automatic
                    break;
            }
        }
    }
}
