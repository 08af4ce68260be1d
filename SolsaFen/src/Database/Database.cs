/*
 * Stores and reads per-project device settings in a MySQL database and creates the application's
 * base tables. Each DbSettings method that touches the database opens its own connection from the
 * passed connection string, runs one command and closes it again, so no connection or transaction
 * is shared between calls. A project row points at one device_settings row through its
 * DeviceSetting column. CheckSettingExists and WriteSettings find or write a setting row for this
 * host, and UpdateDevice stores the returned ID in the project. ReadSetting, ReadActive,
 * WriteActive and SetInputActiveHost then reach that row through a subquery on project. DbTables
 * lists the existing tables with SHOW TABLES and issues a CREATE TABLE for each missing base
 * table.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Devart.Data.MySql;
using Gurock.SmartInspect;
using LvLogger;


namespace SolsaFen.Database
{
    /// <summary>
    /// Class for Reading or Writing Device / Sources Setting
    /// </summary>
    public static class DbSettings
    {

        #region Settings Table
        /// <summary>
        /// Checks if a Setting exists for a Source on this host
        /// </summary>
        /// <param name="connString">Connection String</param>
        /// <param name="projId">Projekt ID</param>
        /// <param name="sourceClass">The Source (Class) which the value is for</param>
        /// <returns>ID of the setting or 0</returns>
        public static int CheckSettingExists(string connString, int projId, string sourceClass)
        {
            // The lookup is limited to the local machine name, so the same project and source
            // class used from another host yields 0 here. WriteSettings treats that 0 as a request
            // to insert a new row. The source class is bound as a named parameter, while the
            // project ID is formatted into the text.
            string sql = $"SELECT SettingID FROM device_settings WHERE ProjectID='{projId}' AND Host='{Environment.MachineName}' AND SourceClass=:sourceClass;";

            MySqlConnection conn = new MySqlConnection(connString);
            conn.Open();

            MySqlCommand insertCommand = conn.CreateCommand();
            insertCommand.CommandText = sql;
            insertCommand.Parameters.Add(new MySqlParameter("sourceClass", sourceClass));

            MySqlDataReader mySqlDataReaderInsert = insertCommand.ExecuteReader();

            // Only the first row is read, and HasRows decides whether any row came back. If
            // several rows match, one SettingID is returned. Because the query has no ORDER BY,
            // which one depends on the server's row order.
            mySqlDataReaderInsert.Read();
            // 0 is the not-found marker. SettingID is AUTO_INCREMENT and by default starts at 1,
            // so 0 does not collide with a real ID.
            int exist = 0;
            if (mySqlDataReaderInsert.HasRows)
            {
                exist = mySqlDataReaderInsert.GetInt32(0);
            }

            mySqlDataReaderInsert.Close();
            conn.Close();
            return exist;
        }

        /// <summary>
        /// Write the Setting  to the Database
        /// </summary>
        /// <param name="connString">Connection string for the Database</param>
        /// <param name="settId">Id zum override, or '0' to create a new one</param>
        /// <param name="projId">Actual Project Id</param>
        /// <param name="sourceClass">The Base Class that the setting belongs to</param>
        /// <param name="value">The String that should be stored</param>
        /// <returns>New Setting ID</returns>
        public static long WriteSettings(string connString, long settId, int projId, string sourceClass, string value)
        {
            string sql;

            // settId 0 selects INSERT and any other value selects UPDATE, matching the 0 that
            // CheckSettingExists returns when this host has no row.
            if (settId == 0)
            {
                // A new row is stamped with this machine's name as Host. Interval, Active, Control
                // and AutoStart take their column defaults from DeviceSettingsTableDef: 1000, 0,
                // NULL and 0.
                sql = $"INSERT INTO `device_settings` (`ProjectID`, `Host`, `SourceClass`, `Value`) " +
                      $"VALUES ({projId}, '{Environment.MachineName}', :sourceClass, :value);";
            }
            else
            {
                // The update matches on the given SettingID, so only that host's row is rewritten.
                sql = $"UPDATE `device_settings` SET Value=:value where SettingID={settId} AND ProjectID={projId} AND SourceClass=:sourceClass;";
            }

            MySqlConnection conn = new MySqlConnection(connString);
            conn.Open();

            MySqlCommand insertCommand = conn.CreateCommand();
            insertCommand.CommandText = sql;
            insertCommand.Parameters.Add(new MySqlParameter("sourceClass", sourceClass));
            insertCommand.Parameters.Add(new MySqlParameter("value", value));

            MySqlDataReader mySqlDataReaderInsert = insertCommand.ExecuteReader();

            // For an update the passed ID is returned unchanged. The UPDATE filters on SettingID,
            // ProjectID and SourceClass, so if settId belongs to another project or source class,
            // no row changes and settId still comes back.
            var ret = settId;

            if (settId == 0)
            {
                // For an insert the generated SettingID is returned instead. Example: if the
                // highest SettingID so far was 41, the new row gets 42 and 42 is returned.
                ret = insertCommand.InsertId;
            }

            

            mySqlDataReaderInsert.Close();

            conn.Close();
            return ret;
        }

        /// <summary>
        /// Reads a value from the settings table
        /// </summary>
        /// <param name="connString">The connection string</param>
        /// <param name="projId">Project ID</param>
        /// <param name="value">Column of the Setting to get the value for</param>
        /// <returns>Requested Value or null</returns>
        public static string ReadSetting(string connString, int projId, string value)
        {
            MySqlConnection conn = new MySqlConnection(connString);
            MySqlCommand cmd = conn.CreateCommand();
            
            // The value argument names a column of device_settings, such as Value or Interval, not
            // a value to store. It is quoted as an identifier: it is wrapped in backticks and each
            // backtick inside is doubled, so a`b becomes `a``b`. The row is chosen through the
            // project's DeviceSetting link, so a result needs UpdateDevice to have stored a
            // SettingID for projId. The project ID is formatted with the invariant culture.
            cmd.CommandText =
                $"SELECT `{(value ?? string.Empty).Replace("`", "``")}` FROM device_settings WHERE `SettingID` = (Select DeviceSetting from project where ID='{projId.ToString(CultureInfo.InvariantCulture)}');";
            conn.Open();

            MySqlDataReader mySqlDataReaderRead = cmd.ExecuteReader();
            // null is returned in two cases: when the project has no linked setting, the subquery
            // yields NULL and no row matches; and when the selected column holds NULL.
            string ret = null;
            mySqlDataReaderRead.Read();
            if (mySqlDataReaderRead.HasRows)
            {
                if (mySqlDataReaderRead.IsDBNull(0))
                {
                }
                else
                {
                    ret = mySqlDataReaderRead.GetString(0);
                    Logger.Main.LogDebug("{0} found : {1}", value, mySqlDataReaderRead.GetValue(0).ToString());
                }
            }
            mySqlDataReaderRead.Close();
            conn.Close();
            return ret;
        }

        /// <summary>
        /// Updates the Device for a project
        /// </summary>
        /// <param name="connString">Connectionstring to the Database</param>
        /// <param name="projId">ProjektID to Update</param>
        /// <param name="settingId">The Settings ID to Store into the Project</param>
        public static void UpdateDevice(string connString, int projId, long settingId)
        {
            // Links the project to a device_settings row. ReadSetting, ReadActive, WriteActive and
            // SetInputActiveHost all follow this link through their subqueries. The
            // FK_project_device_settings constraint in ProjectTableDef requires settingId to exist
            // in device_settings, otherwise the server rejects the update.
            string sql = $"UPDATE `project` SET DeviceSetting='{settingId}' where ID='{projId}';";

            MySqlConnection conn = new MySqlConnection(connString);
            conn.Open();

            MySqlCommand insertCommand = conn.CreateCommand();
            insertCommand.CommandText = sql;

            MySqlDataReader mySqlDataReaderInsert = insertCommand.ExecuteReader();
            Logger.Device.LogDebug("Command : {0}", sql);
            // RecordsAffected is read from the reader even though the UPDATE returns no rows. It
            // gives the number of rows the statement changed, which is 0 when projId matches no
            // project.
            Logger.Device.LogDebug("Rows affected : {0}", mySqlDataReaderInsert.RecordsAffected);
            mySqlDataReaderInsert.Close();

            conn.Close();
        }
        #endregion

        #region Device
        /// <summary>
        /// Writes a Setting for Active
        /// </summary>
        /// <param name="connString">The connection string</param>
        /// <param name="projId">Project ID</param>
        /// <param name="active">Active</param>
        public static void WriteActive(string connString, int projId, bool active)
        {
            // Both UPDATEs are sent as one batch in a single command. First every row with this
            // ProjectID is cleared, then the row currently linked from project.DeviceSetting is
            // set to 1. The order matters, because clearing last would undo the set. Example:
            // project 5 with rows 3, 8 and 11, linked to 8, ends with Active 0, 1, 0. With active
            // false only the clearing statement runs, so all of the project's rows end inactive.
            string sql = $"UPDATE `device_settings` SET Active='0' WHERE ProjectID='{projId}';";
            if (active)
            {
                sql += $"UPDATE `device_settings` SET Active='1' WHERE `SettingID` = (SELECT DeviceSetting FROM project WHERE ID='{projId}');";

            }

            MySqlConnection conn = new MySqlConnection(connString);
            conn.Open();

            MySqlCommand insertCommand = conn.CreateCommand();
            insertCommand.CommandText = sql;

            MySqlDataReader mySqlDataReaderInsert = insertCommand.ExecuteReader();
            Logger.Device.LogDebug("Command : {0}", sql);
            Logger.Device.LogDebug("Rows affected : {0}", mySqlDataReaderInsert.RecordsAffected);
            mySqlDataReaderInsert.Close();

            conn.Close();
        }

        /// <summary>
        /// Reads a Setting for Active
        /// </summary>
        /// <param name="connString">The connection string</param>
        /// <param name="projId">Project ID</param>
        /// <returns>True if the Setting of the Project is active</returns>
        public static bool ReadActive(string connString, int projId)
        {
            MySqlConnection conn = new MySqlConnection(connString);
            MySqlCommand cmd = conn.CreateCommand();
            // Follows the same project-to-setting link as ReadSetting. A project with no linked
            // setting row, or a NULL Active value, reads as inactive.
            cmd.CommandText = $"SELECT Active FROM device_settings WHERE `SettingID` = (SELECT DeviceSetting FROM project WHERE ID='{projId}');";
            conn.Open();

            MySqlDataReader mySqlDataReader = cmd.ExecuteReader();
            bool ret = false;
            mySqlDataReader.Read();
            if (mySqlDataReader.HasRows)
            {
                if (mySqlDataReader.IsDBNull(0))
                {
                }
                else
                {
                    // Active is TINYINT(1), so any nonzero stored value counts as active, not only
                    // 1.
                    ret = mySqlDataReader.GetUInt32(0) != 0;
                }
            }
            mySqlDataReader.Close();
            conn.Close();
            return ret;
        }

        /// <summary>
        /// Writes a Setting for Control
        /// </summary>
        /// <param name="connString">The connection string</param>
        /// <param name="settingId">ID of the corresponding Setting</param>
        public static void WriteControl(string connString, int settingId)
        {
            // The given ID is matched against the SettingID column.
            string sql = $"UPDATE `device_settings` SET Control=NULL WHERE SettingID='{settingId}';";

            // A settingId of 0 or below widens the statement to every row, clearing Control for
            // all settings of all projects and hosts. A positive ID clears only that one row.
            if (settingId <= 0)
            {
                sql = "UPDATE `device_settings` SET Control=NULL;";
            }

            
            MySqlConnection conn = new MySqlConnection(connString);
            conn.Open();

            MySqlCommand insertCommand = conn.CreateCommand();
            insertCommand.CommandText = sql;


            MySqlDataReader mySqlDataReaderInsert = insertCommand.ExecuteReader();
            Logger.Device.LogDebug("Command : {0}", sql);
            Logger.Device.LogDebug("Rows affected : {0}", mySqlDataReaderInsert.RecordsAffected);
            mySqlDataReaderInsert.Close();

            conn.Close();
        }

        // Interval for DMM Device
        /// <summary>
        /// Writes the Interval
        /// </summary>
        public static void WriteInterval()
        {

        }

        /// <summary>
        /// Reads the Interval
        /// </summary>
        /// <returns>Interval Setting</returns>
        public static int ReadInterval()
        {
            return 0;
        }

        /// <summary>
        /// Writes or clears the Host of the setting row linked from project.DeviceSetting for
        /// projectId, the same link that ReadActive and WriteActive use. A null machineName selects
        /// a statement with a literal NULL; any other name is bound to :machineName. Once Host is
        /// NULL or holds another machine's name, CheckSettingExists on this machine no longer finds
        /// the row, because it compares Host with the local machine name. If the project has no
        /// linked setting, nothing changes.
        /// </summary>
        public static void SetInputActiveHost(string connString, int projectId, bool active, string machineName)
        {
            MySqlConnection conn = new MySqlConnection(connString);
            conn.Open();

            MySqlCommand insertCommand = new MySqlCommand
            {
                Connection = conn,
                CommandText = machineName == null ? $"UPDATE device_settings SET Host = NULL WHERE `SettingID` = (SELECT DeviceSetting FROM project WHERE ID = {projectId});"
                        : $"UPDATE device_settings SET Host = :machineName WHERE `SettingID` = (SELECT DeviceSetting FROM project WHERE ID = {projectId});"
            };
            // The parameter is added only for the branch whose text contains :machineName, so this
            // condition and the one choosing the command text must stay in step.
            if (machineName != null)
            {
                insertCommand.Parameters.Add(new MySqlParameter("machineName", machineName));
            }

            var i = insertCommand.ExecuteNonQuery();

            conn.Close();
        }

        /// <summary>
        /// Clears Active on every row of device_settings, across all projects and hosts.
        /// WriteActive, by contrast, touches only one project's rows. The number of rows changed is
        /// logged as a warning.
        /// </summary>
        public static void SetAllInputActiveFalse(string connString)
        {
            MySqlConnection conn = new MySqlConnection(connString);
            conn.Open();

            MySqlCommand insertCommand = new MySqlCommand
            {
                Connection = conn,
                CommandText = "Update device_settings set Active=0;"
            };

            var i = insertCommand.ExecuteNonQuery();
            Logger.Device.LogWarning("Reset {0} Setting Active Flags", i);

            conn.Close();
        }
        #endregion
    }

    /// <summary>
    /// Class for creating Tables
    /// </summary>
    public static class DbTables
    {
        #region General Groundstructure
        /// <summary>
        /// DDL for the base tables, each passed whole to CreateTable by CheckCreateTables. devices
        /// has no foreign keys of its own. project and sensors reference it, so it is created
        /// first.
        /// </summary>
        private const string DevicesTableDef = "CREATE TABLE `devices` (\r\n" +
                    "\t`ID` INT(10) UNSIGNED NOT NULL AUTO_INCREMENT,\r\n" +
                    "\t`Title` TINYTEXT NULL,\r\n" +
                    "\t`Guid` VARCHAR(36) NOT NULL DEFAULT 'xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx',\r\n" +
                    "\t`Clone` INT(11) NULL DEFAULT NULL COMMENT 'Indicates a Duplicate GUID (for Zero Sensor Devices)',\r\n" +
                    "    `Version` VARCHAR(20) NOT NULL,\r\n" +
                    "\t`LastUpdated` DATETIME NULL,\r\n" +
                    "\t`Creator` TINYTEXT NOT NULL,\r\n" +
                    "\t`ChannelCount` SMALLINT(6) NOT NULL DEFAULT '1',\r\n" +
                    "\t`DeviceUrl` TEXT NULL,\r\n" +
                    "\t`Status` TINYTEXT NULL,\r\n" +
                    "\t`Description` TEXT NULL,\r\n" +
                    "\t`Vendor` TINYTEXT NOT NULL,\r\n" +
                    "\t`VendorLink` TINYTEXT NULL,\r\n" +
                    "\t`Website` TEXT NULL,\r\n" +
                    "\t`Icon` TEXT NULL,\r\n" +
                    "\t`Metatags` MEDIUMTEXT NULL,\r\n" +
                    "\t`LocationName` TINYTEXT NULL,\r\n" +
                    "\t`LocationPhysical` BIT NULL,\r\n" +
                    "\t`LocationOutdoor` BIT NULL,\r\n" +
                    "\t`LocationStatic` BIT NULL,\r\n" +
                    "\t`LocationLatitude` DOUBLE NULL,\r\n" +
                    "\t`LocationLongitude` DOUBLE NULL,\r\n" +
                    "\t`LocationElevation` DOUBLE NULL,\r\n" +
                    "\t`LocationWaypoints` MEDIUMTEXT NULL,\r\n" +
                    "\t`Private` BIT NULL,\r\n" +
                    "\t`UserLogin` TEXT NULL,\r\n" +
                    "\tPRIMARY KEY (`ID`)\r\n" +
                    ")\r\n" +
                    "COMMENT='Table for registered Devices'\r\n" +
                    "COLLATE='utf8_general_ci'\r\n" +
                    "ENGINE=InnoDB;";

        /// <summary>
        /// The project table's FK_project_device_settings references SettingID, so device_settings
        /// must exist before project is created. Host is nullable because SetInputActiveHost can
        /// clear it.
        /// </summary>
        public const string DeviceSettingsTableDef = "CREATE TABLE `device_settings` (\r\n" +
                    "\t`SettingID` INT(10) UNSIGNED NOT NULL AUTO_INCREMENT,\r\n" +
                    "\t`ProjectID` INT(10) UNSIGNED NOT NULL,\r\n" +
                    "\t`Host` TINYTEXT NULL COMMENT 'Which Host is/was using the Device / Source',\r\n" +
                    "\t`SourceClass` VARCHAR(50) NOT NULL COMMENT 'Source Class which the setting is for',\r\n" +
                    "\t`Value` VARCHAR(500) NULL DEFAULT NULL COMMENT 'Setting Value for the Source',\r\n" +
                    "\t`Interval` INT(10) NOT NULL DEFAULT '1000' COMMENT 'Interval for Data Retrieve (Example : DMM)',\r\n" +
                    "\t`Active` TINYINT(1) NOT NULL DEFAULT '0' COMMENT '0 = not active, 1 = active',\r\n" +
                    "\t`Control` TINYTEXT NULL COMMENT 'START, STOP Control Keywords',\r\n" +
                    "\t`AutoStart` TINYINT(1) NULL DEFAULT '0' COMMENT '1 = Start Device with LogView start',\r\n" +
                    "\tPRIMARY KEY (`SettingID`)\r\n" +
                    ")\r\n" +
                    "COLLATE='utf8_general_ci'\r\n" +
                    "ENGINE=InnoDB;";

        /// <summary>
        /// Holds the foreign keys to both devices and device_settings. DeviceSetting is the column
        /// that UpdateDevice writes and the DbSettings subqueries read.
        /// </summary>
        private const string ProjectTableDef = "CREATE TABLE `project` (\r\n" +
                    "\t`ID` INT(10) UNSIGNED NOT NULL AUTO_INCREMENT,\r\n" +
                    "\t`CreateDate` TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP,\r\n" +
                    "\t`Type` TINYINT(4) NOT NULL DEFAULT '-1' COMMENT '0 Device, 1 Channel, 2 Folder, 3 Raw Dataset, 4 Trash',\r\n" +
                    "\t`Text` TEXT NOT NULL COMMENT 'Raw Text without Formatting !',\r\n" +
                    "\t`Description` TEXT NULL,\r\n" +
                    "\t`TreeLevel` INT(10) UNSIGNED NOT NULL DEFAULT '0',\r\n" +
                    "\t`TreeOrder` INT(10) UNSIGNED NOT NULL DEFAULT '0',\r\n" +
                    "\t`TreeParent` INT(10) UNSIGNED NOT NULL DEFAULT '0',\r\n" +
                    "\t`OriginalParent` INT(10) UNSIGNED NULL DEFAULT NULL COMMENT 'Index from project with original Device ID (this table)',\r\n" +
                    "\t`DeviceID` INT(10) UNSIGNED NULL DEFAULT NULL COMMENT 'Index from devices Table',\r\n" +
                    "    `CloneId` INT(10) UNSIGNED NULL DEFAULT NULL,\r\n" +
                    "\t`Channel` SMALLINT(5) UNSIGNED NULL DEFAULT NULL,\r\n" +
                    "\t`DeviceSetting` INT(10) UNSIGNED NULL DEFAULT NULL COMMENT 'Last used Or Used Setting',\r\n" +
                    "\t`DataTableName` TINYTEXT NULL,\r\n" +
                    "\t`DatasetStartID` INT(10) UNSIGNED NULL DEFAULT NULL,\r\n" +
                    "\t`DatasetEndID` INT(10) UNSIGNED NULL DEFAULT NULL COMMENT 'Letzter DS am Channel = NULL',\r\n" +
                    "\tPRIMARY KEY (`ID`),\r\n" +
                    "\tINDEX `FK_project_devices` (`DeviceID`),\r\n" +
                    "\tINDEX `DeviceSetting` (`DeviceSetting`),\r\n" +
                    "\tCONSTRAINT `FK_project_devices` FOREIGN KEY (`DeviceID`) REFERENCES `devices` (`ID`) ON DELETE NO ACTION,\r\n" +
                    "\tCONSTRAINT `FK_project_device_settings` FOREIGN KEY (`DeviceSetting`) REFERENCES `device_settings` (`SettingID`)\r\n" +
                    ")\r\n" +
                    "COLLATE='utf8_general_ci'\r\n" +
                    "ENGINE=InnoDB;";

        /// <summary>
        /// ID is the primary key without AUTO_INCREMENT, so each insert must supply its own ID, and
        /// each ID can hold only one row.
        /// </summary>
        public const string ProjectSettingsTableDef = "CREATE TABLE `project_settings` (\r\n" +
                    "\t`ID` INT(11) UNSIGNED NOT NULL,\r\n" +
                    "\t`Key` TINYTEXT NOT NULL,\r\n" +
                    "\t`StringValue` LONGTEXT NULL,\r\n" +
                    "\t`IntValue` BIGINT(20) NULL DEFAULT NULL,\r\n" +
                    "\t`BlobValue` LONGBLOB NULL,\r\n" +
                    "\t`Comment` TEXT NOT NULL,\r\n" +
                    "\tPRIMARY KEY (`ID`)\r\n" +
                    ")\r\n" +
                    "COMMENT='Stores project related settings'\r\n" +
                    "COLLATE='utf8_general_ci'\r\n" +
                    "ENGINE=InnoDB;";

        /// <summary>
        /// Factor, OffsetValue and OffsetSum define the scaling y = (x + OffsetValue) * Factor +
        /// OffsetSum. With the defaults 1, 0 and 0, a raw value passes through unchanged. Example:
        /// x = 5, t1 = 2, m = 3, t2 = 1 gives (5 + 2) * 3 + 1 = 22. The DeviceID foreign key needs
        /// devices to exist first.
        /// </summary>
        private const string SensorsTableDef = "CREATE TABLE `sensors` (\r\n\t" +
                    "`ID` INT(10) UNSIGNED NOT NULL AUTO_INCREMENT,\r\n\t" +
                    "`DeviceID` INT(10) UNSIGNED NOT NULL DEFAULT '0',\r\n\t" +
                    "`Title` TINYTEXT NOT NULL COMMENT 'Base Name for the Sensor (not Changeable)',\r\n" +
                    "    `NewTitle` TINYTEXT NOT NULL COMMENT 'Replace Name for Sensor Title',\r\n\t" +
                    "`Channel` INT(10) NOT NULL DEFAULT '1',\r\n\t" +
                    "`Order` INT(11) NOT NULL,\r\n\t" +
                    "`Type` TINYTEXT NOT NULL,\r\n\t" +
                    "`TypeBase` TINYTEXT NOT NULL,\r\n\t" +
                    "`TypeDetail` TINYTEXT NOT NULL,\r\n\t" +
                    "`Guid` VARCHAR(36) NOT NULL,\r\n\t" +
                    "`Description` TEXT NULL,\r\n\t" +
                    "`UnitName` TINYTEXT NOT NULL,\r\n\t" +
                    "`Unit` TINYTEXT NOT NULL,\r\n\t" +
                    "`Symbol` TINYTEXT NOT NULL,\r\n\t" +
                    "`ColorArgb` VARCHAR(9) NULL DEFAULT NULL,\r\n\t" +
                    "`LineWidth` TINYINT(3) UNSIGNED NOT NULL DEFAULT '1',\r\n\t" +
                    "`OneAxisName` TINYTEXT NULL,\r\n\t" +
                    "`OneAxisNewName` TINYTEXT NULL COMMENT 'Replace Name for One Axis Group',\r\n\t" +
                    "`OneAxisGroup` SMALLINT(5) UNSIGNED NULL DEFAULT NULL,\r\n\t" +
                    "`Visible` TINYINT(1) UNSIGNED NOT NULL DEFAULT '1',\r\n\t" +
                    "`Metatags` MEDIUMTEXT NULL,\r\n\t" +
                    "`Factor` DOUBLE NULL DEFAULT '1' COMMENT 'm (y = (x + t1) * m + t2)',\r\n\t" +
                    "`OffsetValue` DOUBLE NULL DEFAULT '0' COMMENT 't1 (y = (x + t1) * m + t2)',\r\n\t" +
                    "`OffsetSum` DOUBLE NULL DEFAULT '0' COMMENT 't2 (y = (x + t1) * m + t2)',\r\n\t" +
                    "PRIMARY KEY (`ID`),\r\n\t" +
                    "INDEX `FK_sensors_devices` (`DeviceID`),\r\n\t" +
                    "CONSTRAINT `FK_sensors_devices` " +
                        "FOREIGN KEY (`DeviceID`) REFERENCES `devices` (`ID`)\r\n" +
                    ")\r\n" +
                "COLLATE='utf8_general_ci'\r\n" +
                "ENGINE=InnoDB";

        /// <summary>
        /// References sensors, so it is created after sensors in CheckCreateTables. Its Factor and
        /// offset columns default to NULL, unlike in sensors, where they default to 1 and 0.
        /// </summary>
        public const string SensorReConfigTableDef = "CREATE TABLE `sensor_reconfig` (\r\n" +
                    "\t`ID` INT(11) UNSIGNED NOT NULL AUTO_INCREMENT,\r\n" +
                    "\t`RenameId` INT(11) UNSIGNED NOT NULL COMMENT 'Given by the Data Table !',\r\n" +
                    "\t`SensorId` INT(10) UNSIGNED NOT NULL COMMENT 'ID from the Sensor Table to reference the Origin',\r\n" +
                    "\t`BaseTitle` VARCHAR(100) NULL DEFAULT NULL,\r\n" +
                    "\t`Title` VARCHAR(100) NULL DEFAULT 'N/A',\r\n" +
                    "\t`TypeBase` TINYTEXT NULL COMMENT 'Sample : Voltage',\r\n" +
                    "\t`TypeDetail` TINYTEXT NULL COMMENT 'Sample : VoltageCell',\r\n" +
                    "\t`UnitName` TINYTEXT NULL COMMENT 'Sample : Voltage',\r\n" +
                    "\t`Unit` TINYTEXT NULL COMMENT 'Sample : V',\r\n" +
                    "\t`Symbol` TINYTEXT NULL COMMENT 'Sample : U',\r\n" +
                    "\t`Factor` DOUBLE NULL DEFAULT NULL COMMENT 'm (y = (x + t1) * m + t2)',\r\n" +
                    "\t`OffsetValue` DOUBLE NULL DEFAULT NULL COMMENT 't1 (y = (x + t1) * m + t2)',\r\n" +
                    "\t`OffsetSum` DOUBLE NULL DEFAULT NULL COMMENT 't2 (y = (x + t1) * m + t2)',\r\n" +
                    "\t`Description` TEXT NULL,\r\n" +
                    "\tPRIMARY KEY (`ID`),\r\n" +
                    "\tINDEX `FK_sensorrename_sensors` (`SensorId`),\r\n" +
                    "\tCONSTRAINT `FK_sensorrename_sensors` FOREIGN KEY (`SensorId`) REFERENCES `sensors` (`ID`) ON UPDATE NO ACTION ON DELETE NO ACTION\r\n" +
                    ")\r\n" +
                    "COLLATE='utf8_general_ci'\r\n" +
                    "ENGINE=InnoDB;";

        /// <summary>
        /// A template, not a finished statement: {%%NAME%%} and {%%DATAELEMENTS%%} must be replaced
        /// with a table name and column definitions before the text can run. CheckCreateTables does
        /// not create this table. The DATAELEMENTS text sits directly before `Break`, so it must
        /// end with its own comma.
        /// </summary>
        public const string DataBaseTableDef = "CREATE TABLE `{%%NAME%%}` (\r\n" +
                    "\t`ID` INT(10) UNSIGNED NOT NULL AUTO_INCREMENT,\r\n" +
                    "\t`Date` DATETIME(6) NOT NULL,\r\n" +
                    "    `DateUtc` DATETIME(6) NULL,\r\n" +
                    "\t{%%DATAELEMENTS%%}\r\n" +
                    "\t`Break` INT(1) NULL DEFAULT NULL COMMENT '1 = Break',\r\n" +
                    "\t`BreakName` VARCHAR(500) NULL DEFAULT NULL COMMENT 'Name for the Break',\r\n" +
                    "\t`BreakDetails` MEDIUMTEXT NULL DEFAULT NULL COMMENT 'Detail Information for the Break',\r\n" +
                    "\t`InFolder` INT(1) NULL DEFAULT NULL,\r\n" +
                    "\t`RowDetails` MEDIUMTEXT NULL COMMENT 'Detail Information for the Row',\r\n" +
                    "\t`SensorReconfig` INT(10) UNSIGNED NULL DEFAULT NULL COMMENT 'Index of the sensor_reconfig Table to get correct Sensor namings (e.g. DMM)',\r\n" +
                    "\tPRIMARY KEY (`ID`)\r\n" +
                    ")\r\n" +
                    "COMMENT='Data Table'\r\n" +
                    "COLLATE='utf8_general_ci'\r\n" +
                    "ENGINE=InnoDB\r\n" +
                    "ROW_FORMAT=COMPRESSED\r\n" +
                    "KEY_BLOCK_SIZE=4;";
        #endregion

        /// <summary>
        /// Checks If All default Tables exist and Creates them if Not
        /// </summary>
        /// <param name="connString">Connection String</param>
        /// <returns>True if an new Tables is Avail</returns>
        public static bool CheckCreateTables(string connString)
        {
            // newTable becomes true only when project or project_settings had to be created.
            // Creating only devices, device_settings, sensors or sensor_reconfig leaves it false.
            bool newTable = false;
            try
            {
                
                // GetTables returns names lower-cased, so the Contains checks below use lower-case
                // names. If GetTables fails, it returns an empty list, and creation is then
                // attempted for every table.
                List<string> tableList = GetTables(connString);

                Logger.Main.LogVerbose("Check if Default Tables exist (create if not)");

                // The order devices, device_settings, project, project_settings, sensors,
                // sensor_reconfig follows the foreign keys: project needs devices and
                // device_settings, sensors needs devices, and sensor_reconfig needs sensors.
                if (!tableList.Contains("devices"))
                {
                    CreateTable(connString, DevicesTableDef, "devices");
                }
                else
                {
                    Logger.Main.LogVerbose("Table 'devices' exists in database");
                }

                if (!tableList.Contains("device_settings"))
                {
                    CreateTable(connString, DeviceSettingsTableDef, "device_settings");
                }
                else
                {
                    Logger.Main.LogVerbose("Table 'device_settings' exists in database");
                }

                if (!tableList.Contains("project"))
                {
                    CreateTable(connString, ProjectTableDef, "project");
                    // A freshly created project table gets a "Garbage" entry right away through
                    // DbProject.CreateGarbage. An existing project table is left as it is.
                    DbProject.CreateGarbage(connString, "Garbage");
                    newTable = true;
                }
                else
                {
                    Logger.Main.LogVerbose("Table 'project' exists in database");
                }

                if (!tableList.Contains("project_settings"))
                {
                    CreateTable(connString, ProjectSettingsTableDef, "project_settings");
                    newTable = true;
                }
                else
                {
                    Logger.Main.LogVerbose("Table 'project_settings' exists in database");
                }

                if (!tableList.Contains("sensors"))
                {
                    // "Sensors" here is only the log label. The DDL itself creates `sensors` in
                    // lower case.
                    CreateTable(connString, SensorsTableDef, "Sensors");
                }
                else
                {
                    Logger.Main.LogVerbose("Table 'sensors' exists in database");
                }

                if (!tableList.Contains("sensor_reconfig"))
                {
                    CreateTable(connString, SensorReConfigTableDef, "sensor_reconfig");
                }
                else
                {
                    Logger.Main.LogVerbose("Table 'sensor_reconfig' exists in database");
                }

            }
            catch (Exception e)
            {
                // CreateTable catches and logs its own errors, so a failed create does not stop
                // the later checks. This handler covers the rest of the block, and newTable keeps
                // whatever value it had reached.
                Logger.Main.LogException(e);
            }

            return newTable;
        }

        /// <summary>
        /// Gets a List of Tables in the Database
        /// </summary>
        /// <param name="connString">Database Connection String</param>
        /// <returns>List of Table Names</returns>
        public static List<string> GetTables(string connString)
        {
            // On failure the error is logged and the list gathered so far is returned, possibly
            // empty, instead of an exception.
            var ret = new List<string>();

            try
            {
                MySqlConnection conn = new MySqlConnection(connString);
                MySqlCommand insertCommand = conn.CreateCommand();
                insertCommand.CommandText = "SHOW TABLES;";
                conn.Open();

                MySqlDataReader mySqlDataReaderInsert = insertCommand.ExecuteReader();

                while (mySqlDataReaderInsert.Read())
                {
                    for (int i = 0; i < mySqlDataReaderInsert.FieldCount; i++)
                    {
                        Logger.Main.LogDebug("Table found : {0}", mySqlDataReaderInsert.GetValue(i).ToString());
                        // SHOW TABLES returns one column per row, so each row adds one name. Names
                        // are lower-cased with the current culture so that CheckCreateTables can
                        // compare them against lower-case literals.
                        ret.Add(mySqlDataReaderInsert.GetValue(i).ToString().ToLower());
                    }
                }

                conn.Close();
            }
            catch (Exception e)
            {
                Logger.Main.LogException(e);
            }

            return ret;
        }
        /// <summary>
        /// Creating a Table from Sql
        /// </summary>
        /// <param name="logInfo">Logging Information</param>
        /// <param name="connString">Database Connection String</param>
        /// <param name="sql">SQL Statement</param>
        /// <returns>Success or not</returns>
        public static bool CreateTable(string connString, string sql, string logInfo)
        {
            // Returns true once ExecuteNonQuery finishes without error, and false on any
            // exception, which is logged. A table that already exists makes CREATE TABLE fail, so
            // it returns false too. logInfo only labels the log output.
            try
            {
                Logger.Main.LogVerbose("Create Table : {0}", logInfo);
                Logger.Main.LogSql("SQL Statement", sql);
                
                MySqlConnection conn = new MySqlConnection(connString);
                conn.Open();

                MySqlCommand insertCommand = new MySqlCommand
                {
                    Connection = conn,
                    CommandText = sql
                };

                int i = insertCommand.ExecuteNonQuery();

                conn.Close();

                return true;
            }
            catch (Exception e)
            {
                Logger.Main.LogException(e);
            }

            return false;
        }
    }
}
