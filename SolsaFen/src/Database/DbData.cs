/*
 * Reads and creates MySQL data tables for device channels, and reads the projecttodata rows that
 * link a project, device and channel to such a table. A caller can take IDs from
 * GetIdForProjectToData, turn each into a table name with GetNameForDataTable, then query that
 * table with the other methods. CreateDataTable builds a table's columns from the sensors rows,
 * and GetSensorNamesFromTable recovers those columns by leaving out the fixed ones. Each method
 * opens its own connection from the given string and closes it before returning.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using Devart.Data.MySql;
using LvLogger;
using SolsaFen.Device;

namespace SolsaFen.Database
{
    public static class DbData
    {
        /// <summary>
        /// Returns the ID of every projecttodata row that matches the project, device and channel,
        /// or an empty list when none match.
        /// </summary>
        public static List<int> GetIdForProjectToData(string connString, int projectId, int deviceId, int channel)
        {
            MySqlConnection conn = new MySqlConnection(connString);

            MySqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = string.Format("Select ID from projecttodata Where projecttodata.ProjectID = '{0}' and projecttodata.DeviceID = '{1}' and projecttodata.Channel = '{2}';", projectId, deviceId, channel);

            conn.Open();
            MySqlDataReader reader = cmd.ExecuteReader();
            List<int> returnId = new List<int>();
            while (reader.Read())
            {
                // The value is converted through its string form, so any numeric column type
                // yields an int.
                returnId.Add(Convert.ToInt32(reader.GetValue(0).ToString()));
                Logger.Main.LogDebug("ProjectToData found with ID : {0}", reader.GetValue(0).ToString());
            }

            reader.Close();

            conn.Close();
            return returnId;
        }

        /// <summary>
        /// Makes a RawDataset for each row whose Break is not NULL, starting at that row's ID and
        /// named by its BreakName. EndId is left null for the caller to fill in. The query has no
        /// ORDER BY, so it does not fix the row order.
        /// </summary>
        public static List<RawDataset> GetStartEndList(string connString, string dataTable)
        {
            MySqlConnection conn = new MySqlConnection(connString);

            MySqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = string.Format("SELECT `ID`, `BreakName` FROM {0} WHERE (Break IS NOT NULL);", QuoteIdentifier(dataTable));

            conn.Open();
            MySqlDataReader reader = cmd.ExecuteReader();

            List<RawDataset> rawDatasetList = new List<RawDataset>();

            while (reader.Read())
            {
                rawDatasetList.Add(new RawDataset{Text = reader.GetString(1), StartId = reader.GetInt32(0), EndId = null});
            }

            reader.Close();

            conn.Close();

            return rawDatasetList;
        }

        /// <summary>
        /// Returns the DataTable name stored for one projecttodata ID, or null when no row matches;
        /// if several rows match, the last one read wins.
        /// </summary>
        public static string GetNameForDataTable(string connString, int projectToTableId)
        {
            MySqlConnection conn = new MySqlConnection(connString);

            MySqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = string.Format("Select DataTable from projecttodata Where projecttodata.ID = '{0}';", projectToTableId);

            conn.Open();
            MySqlDataReader reader = cmd.ExecuteReader();
            string tableName = null;
            while (reader.Read())
            {
                tableName = reader.GetValue(0).ToString();
                Logger.Main.LogDebug("DataTable Name from ProjectToData for ID '{0}' : '{1}'", projectToTableId, tableName);
            }

            reader.Close();

            conn.Close();
            return tableName;
        }

        /// <summary>
        /// Creates a new data table with one column per sensor of the device and channel, and
        /// returns its name, or null when DbTables.CreateTable reports failure.
        /// </summary>
        public static string CreateDataTable(string connString, int deviceId, int deviceChannel)
        {
            // Both placeholders are replaced below. The sensor columns go between DateUtc and
            // Break, so every generated column definition must end with a comma.
            const string tableSchema =
                "CREATE TABLE `{%%NAME%%}` (\r\n" +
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
            // The name is built from the device, the channel and the local time to the second:
            // device 3, channel 1 gives d3_ch1_ followed by the time as yyyyMMdd_HHmmss.
            string tableName = string.Format("d{0}_ch{1}_{2}", deviceId, deviceChannel, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
            string createTableSql = tableSchema.Replace("{%%NAME%%}", tableName);
            
            MySqlConnection conn = new MySqlConnection(connString);

            MySqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = string.Format("Select ID, Title, Type from sensors where sensors.DeviceID = '{0}' and sensors.Channel = '{1}' order by sensors.`Order` asc;", deviceId, deviceChannel);

            conn.Open();
            MySqlDataReader reader = cmd.ExecuteReader();
            string dataEntries = string.Empty;

            while (reader.Read())
            {
                // The Title becomes the column name, escaped as an identifier. The column comment
                // joins the ID and Title with a space, with its quotes and backslashes escaped.
                string columnName = QuoteIdentifier(Convert.ToString(reader.GetValue(1)));
                string columnComment = QuoteText(reader.GetValue(0) + " " + reader.GetValue(1));
                // Only three .NET type names map to a column type: Double to DOUBLE, Int32 to INT
                // and String to TINYTEXT. Any other type is logged, and its sensor gets no column.
                switch (reader.GetValue(2).ToString())
                {
                    case "System.Double":
                        dataEntries = dataEntries + (string.Format("{0} DOUBLE NULL DEFAULT NULL COMMENT 'D{1}_CH{2} {3} [{4}]',", columnName, deviceId, deviceChannel, columnComment, reader.GetValue(2)));
                        break;
                    case "System.Int32":
                        dataEntries = dataEntries + (string.Format("{0} INT NULL DEFAULT NULL COMMENT 'D{1}_CH{2} {3} [{4}]',", columnName, deviceId, deviceChannel, columnComment, reader.GetValue(2)));
                        break;
                    case "System.String":
                        dataEntries = dataEntries + (string.Format("{0} TINYTEXT NULL DEFAULT NULL COMMENT 'D{1}_CH{2} {3} [{4}]',", columnName, deviceId, deviceChannel, columnComment, reader.GetValue(2)));
                        break;
                    default:
                        Logger.Main.LogError("UNSUPPORTED TYPE : " + reader.GetValue(2));
                        break;
                }
                Logger.Main.LogDebug("Sensor found with ID : {0} - {1} - {2}", reader.GetValue(0), reader.GetValue(1), reader.GetValue(2));
            }
            reader.Close();

            conn.Close();

            // With no sensors, or none of a supported type, the placeholder becomes empty and the
            // table holds only the fixed columns.
            createTableSql = createTableSql.Replace("{%%DATAELEMENTS%%}", dataEntries);

            if (DbTables.CreateTable(connString, createTableSql, tableName))
                return tableName;
            return null;
        }

        /// <summary>
        /// Returns the highest ID, or null when the table has no rows, because MAX over an empty
        /// table yields NULL.
        /// </summary>
        public static int? GetMaxIndex(string connString, string tableName)
        {
            MySqlConnection conn = new MySqlConnection(connString);

            MySqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = string.Format("Select Max(ID) from {0};", QuoteIdentifier(tableName));

            conn.Open();
            MySqlDataReader reader = cmd.ExecuteReader();
            reader.Read();
            int? maxIndex = null;

            if (!reader.IsDBNull(0))
            {
                maxIndex = Convert.ToInt32(reader.GetValue(0).ToString());
            }
            reader.Close();

            conn.Close();

            return maxIndex;
        }

        /// <summary>
        /// Counts the rows with IDs from startId to endId inclusive: startId 5 and endId 7 give ID
        /// &gt;= 5 and ID &lt; 8, which counts 5, 6 and 7.
        /// </summary>
        public static int GetRowCount(string connstring, string tableName, int startId, int endId)
        {
            MySqlConnection conn = new MySqlConnection(connstring);

            MySqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = string.Format("Select count(*) from {0} where ID >= {1} and ID < {2} + 1;", QuoteIdentifier(tableName), startId, endId);

            conn.Open();
            MySqlDataReader reader = cmd.ExecuteReader();
            reader.Read();
            int count = reader.GetInt32(0);

            reader.Close();

            conn.Close();

            return count;
        }

        /// <summary>
        /// Returns the highest SensorReconfig value, or 0 when the table is empty or the column
        /// holds only NULLs.
        /// </summary>
        public static int GetMaxSensorReconfigId(string connString, string tableName)
        {
            MySqlConnection conn = new MySqlConnection(connString);

            MySqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = string.Format("Select Max(SensorReconfig) from {0};", QuoteIdentifier(tableName));

            conn.Open();
            MySqlDataReader reader = cmd.ExecuteReader();
            reader.Read();
            int sensorReconfig = 0;

            if (!reader.IsDBNull(0))
            {
                sensorReconfig = reader.GetInt32(0);
            }
            reader.Close();

            conn.Close();

            return sensorReconfig;
        }

        /// <summary>
        /// Reads the Date of the row with the given ID. The row must exist, because the result of
        /// Read is not checked before GetDateTime.
        /// </summary>
        public static DateTime GetDateTimeForId(string connString, string tableName, int id)
        {
            MySqlConnection conn = new MySqlConnection(connString);

            MySqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = string.Format("Select `Date` from {0} where ID = {1};", QuoteIdentifier(tableName), id);

            conn.Open();
            MySqlDataReader reader = cmd.ExecuteReader();
            reader.Read();
            DateTime returnDateTime = reader.GetDateTime(0);

            reader.Close();

            conn.Close();

            return returnDateTime;
        }

        /// <summary>
        /// Lists every column with DESCRIBE, where column 0 of each result row is the column name,
        /// and keeps the sensor columns in table order.
        /// </summary>
        public static List<string> GetSensorNamesFromTable(string connString, string tableName)
        {
            List<string> columnList = new List<string>();
            // These names must match the fixed columns in CreateDataTable's schema, or fixed
            // columns would be returned as sensors.
            string[] excludedColumns = { "ID", "Date", "DateUtc", "Break", "BreakName", "BreakDetails", "InFolder", "RowDetails", "SensorReconfig" };
            MySqlConnection conn = new MySqlConnection(connString);

            MySqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = string.Format("Describe {0};", QuoteIdentifier(tableName));

            conn.Open();
            MySqlDataReader reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                if (!reader.IsDBNull(0))
                {
                    if (!excludedColumns.Contains(reader.GetString(0)))
                    {
                        columnList.Add(reader.GetString(0));
                    }
                }
            }

            reader.Close();

            conn.Close();

            return columnList;
        }

        /// <summary>
        /// Wraps a name in backticks and doubles any backtick inside it, so a`b becomes `a``b`. A
        /// null name is treated as empty.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "`" + (name ?? string.Empty).Replace("`", "``") + "`";
        }

        /// <summary>
        /// Escapes text for a single-quoted SQL literal by doubling backslashes and single quotes,
        /// so it's becomes it''s. The caller adds the surrounding quotes.
        /// </summary>
        private static string QuoteText(string value)
        {
            return (value ?? string.Empty).Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
