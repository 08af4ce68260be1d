/*
 * Reads and stores measurement rows for a project. Get looks up the project's data table in
 * `project`, builds a SELECT chosen by keywords in the URI path, and renders the rows as JSON, XML
 * or CSV according to ContentType. Put decodes one JSON line and checks its value count against
 * the table's columns read with DESCRIBE. It then builds an INSERT and returns the new row ID.
 * Literal values pass through SqlText.Escape, and table and column names pass through Identifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolsaFen.Webserver.REST
{
    public static class Data
    {
        /// <summary>
        /// Wraps a name in backticks and doubles any backtick inside it, so my`tab becomes
        /// `my``tab`.
        /// </summary>
        private static string Identifier(string name)
        {
            return "`" + name.Replace("`", "``") + "`";
        }

        public static void Get(string connString, Webdata data)
        {
            string command = string.Empty;
            List<string> result = new List<string>();

            // For /api/data/id/7, UriParts[3] is "7", the project ID. The row must have Type 3.
            if (data.UriParts.Contains("id"))
            {
                command = "SELECT `DataTableName`, `DatasetStartID`, `DatasetEndID` FROM project WHERE ID = '" + SqlText.Escape(data.UriParts[3]) + "' AND Type = 3;";
                // GetRow appends to the same list, so the MAX(ID) read next lands at result[3].
                Reader.GetRow(connString, command, result);
                if (result.Count == 0)
                {
                    data.ResponseCode = 404;
                    data.ResponseData = "No data found in Database";
                    return;
                }

                command = "SELECT MAX(ID) FROM " + Identifier(result[0]) + ";";
                Reader.GetRow(connString, command, result);

                // When DatasetEndID is null, the table's highest ID becomes the upper bound. For
                // example, start 10, end null and MAX 250 select rows 10 through 250.
                command = string.Format("SELECT * FROM {0} WHERE ID >= '{1}' AND ID <= '{2}'", Identifier(result[0]), SqlText.Escape(result[1]), SqlText.Escape(result[2] ?? result[3]));
            }

            if (!data.UriParts.Contains("id"))
            {
                // Without "id", the project row must have Type 1. UriParts[3] is still the project
                // ID, e.g. /api/data/channel/5.
                command = "SELECT `DataTableName` FROM project WHERE ID = '" + SqlText.Escape(data.UriParts[3]) + "' AND Type = 1;";
                Reader.GetRow(connString, command, result);
                if (result.Count == 0)
                {
                    data.ResponseCode = 404;
                    data.ResponseData = "No data found in Database";
                    return;
                }

                command = "SELECT MAX(ID) FROM " + Identifier(result[0]) + ";";
                Reader.GetRow(connString, command, result);

                if (data.UriParts.Contains("maxid"))
                {
                    // Only MAX(ID) is returned, as a one-element JSON array such as "[250]".
                    data.ResponseData = "[" + result[1] + "]";
                    return;
                }

                // The keyword checks are independent, so a later match overwrites the command
                // built by an earlier one.
                if (data.UriParts.Contains("channel"))
                {
                    command = "SELECT * FROM " + Identifier(result[0]);
                }

                if (data.UriParts.Contains("channelpart"))
                {
                    // UriParts[4] and UriParts[5] are inclusive ID bounds.
                    command = "SELECT * FROM " + Identifier(result[0]) + " WHERE ID >= '" + SqlText.Escape(data.UriParts[4]) + "' AND ID <= '" + SqlText.Escape(data.UriParts[5]) + "'";
                }

                if (data.UriParts.Contains("channeldate"))
                {
                    // Two characters are read at fixed offsets 0-3, 5-6, 8-9, 11-12, 14-15 and
                    // 17-18, then rejoined as "yyyy-MM-dd HH:mm:ss". Any single character can
                    // therefore act as a separator, but both segments need at least 19 characters.
                    var firstDate = data.UriParts[4].Substring(0, 4) + "-" + data.UriParts[4].Substring(5, 2) + "-" + data.UriParts[4].Substring(8, 2) + " " + data.UriParts[4].Substring(11, 2) + ":" + data.UriParts[4].Substring(14, 2) + ":" + data.UriParts[4].Substring(17, 2);
                    var secondDate = data.UriParts[5].Substring(0, 4) + "-" + data.UriParts[5].Substring(5, 2) + "-" + data.UriParts[5].Substring(8, 2) + " " + data.UriParts[5].Substring(11, 2) + ":" + data.UriParts[5].Substring(14, 2) + ":" + data.UriParts[5].Substring(17, 2);
                    command = "SELECT * FROM " + Identifier(result[0]) + " WHERE `Date` >= \"" + SqlText.Escape(firstDate) + "\" AND `Date` <= \"" + SqlText.Escape(secondDate) + "\"";
                }

                if (data.UriParts.Contains("channellast"))
                {
                    var maxId = Convert.ToInt32(result[1]);
                    // Selects the last N IDs. For example, MAX 250 and N 100 give IDs 150 through
                    // 250. A start below zero is clamped to 0.
                    var firstId = maxId - Convert.ToInt32(data.UriParts[4]);
                    if (firstId < 0) firstId = 0;
                    command = "SELECT * FROM " + Identifier(result[0]) + " WHERE ID >= " + firstId + " AND ID <= " + maxId;
                }
            }

            command += ";";
            // The match is exact, so a value such as "application/json; charset=utf-8" falls to
            // the 500 case.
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
                default:
                    data.ResponseCode = 500;
                    data.ResponseData = "Content Type unknown " + data.ContentType;
                    return;
            }

            // An empty rendering counts as no rows found.
            if (string.IsNullOrEmpty(data.ResponseData))
            {
                data.ResponseCode = 404;
                data.ResponseData = "No data found in Database";
            }
        }

        public static void Put(string connString, Webdata data)
        {
            List<string> parts = new List<string>();

            if (string.IsNullOrEmpty(data.RequestData))
            {
                data.ResponseCode = 403;
                data.ResponseData = "No Device data given";
                return;
            }

            // The decoded values are ordered as project ID, date, one value per sensor column, and
            // finally the break name.
            var result = Reader.DecodeJsonline(data.RequestData);

            if (result.Count == 0) // no decode data
            {
                data.ResponseCode = 403;
                data.ResponseData = "Error with JSON Data";
                return;
            }
            
            // Get TableName
            var command = "Select DataTableName FROM project WHERE ID='" + SqlText.Escape(result[0]) + "';";
            parts.Clear();
            Reader.GetRow(connString, command, parts);
            // An unknown project leaves the list empty, which fails this check.
            if (parts.Count != 1)
            {
                data.ResponseCode = 403;
                data.ResponseData = "No valid Project ID or Table missing.";
                return;
            }

            var tableName = parts[0];

            // Get Datacolum
            var tableParts = new List<List<string>>();
            command = "Describe " + Identifier(tableName) + ";";
            // Each inner list is one DESCRIBE row, and index 0 holds the column name.
            Reader.GetRows(connString, command, tableParts);

            // Sensors follow ID, Date and DateUtc (DbData.CreateDataTable) or ID and Date (tables made
            // by PUT project); the last 6 columns (Break ... SensorReconfig or Events) are fixed.
            var firstSensor = tableParts[2][0] == "DateUtc" ? 3 : 2;
            // For example, ID, Date, DateUtc, 4 sensors and 6 fixed columns make 13 columns. Then
            // 13 - 6 - 3 + 3 = 7, which is the project ID, the date, 4 sensor values and the break
            // name.
            var validParts = tableParts.Count - 6 - firstSensor + 3; // 3 = Project Id, Date and BreakName
            var givenParts = result.Count;

            if (validParts != givenParts)
            {
                data.ResponseCode = 403;
                data.ResponseData = "Data count is wrong. Is " + givenParts + " and must be " + validParts;
                return;
            }
 
 
            // ID, DateUtc and the fixed columns other than Break and BreakName are left to their
            // table defaults.
            command = "INSERT INTO " + Identifier(tableName) + " (`Date`, ";
            for (int i = firstSensor; i < tableParts.Count - 6; i++)
            {
                command += Identifier(tableParts[i][0]) + ", ";
            }
            command += "`Break`, `BreakName`) VALUES (";

            // Process Date
            if (result[1] != string.Empty)
                command += "'" + SqlText.Escape(result[1]) + "', ";
            else
                command += "'" + String.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.Now) + "', ";

            // Values 2 through givenParts-2 line up with the sensor columns in table order. A null
            // becomes SQL NULL, and an empty string is stored as '0'.
            for (int i = 2; i < givenParts - 1; i++)
            {
                if (result[i] == null)
                    command += "NULL, ";
                else
                {
                    if (result[i] == string.Empty)
                        command += "'0', ";
                    else
                        command += "'" + SqlText.Escape(result[i]) + "', ";
                }
            }

            // A null break name stores NULL in both Break and BreakName. Any other value sets
            // Break to 1.
            if (result[(givenParts - 1)] == null)
                command += "NULL, NULL);";
            else
            {
                if(result[givenParts -1].Contains("]"))
                    LvLogger.Logger.WebServer.LogVerbose("MISTAKE");

                command += "1, '" + SqlText.Escape(result[(givenParts - 1)]) + "');";
            }
                

            long id = Reader.RunDbinsert(connString, command);

            // RunDbinsert yielding 0 is taken as a failed insert.
            if (id == 0)
            {
                data.ResponseCode = 403;
                data.ResponseData = "Database Insert Error / Data.";
                return;
            }
            
            // The reply is a small JSON object such as {"ID":42}.
            data.ResponseData = "{\"ID\":" + id + "}";
        }
    }
}
