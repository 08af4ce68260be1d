/*
 * Reads and changes device settings over REST. Get selects device_settings rows either for a whole
 * project or for the one setting a project currently refers to, optionally filtered by host, and
 * returns them through Reader as JSON, XML or CSV. Put takes a two-value JSON line of project id
 * and control text and writes the control into the setting that project refers to. It reports
 * failure unless exactly one row changed.
 */
using System.Collections.Generic;
using System.Linq;
using Devart.Data.MySql;

namespace SolsaFen.Webserver.REST
{
    public static class Settings
    {
        //-----------------------------------------------------------------------------
        //	Summary		:	REST GET Method of Setting
        //  Returns     :	./-
        //-----------------------------------------------------------------------------
        public static void Get(string connString, Webdata data)
        {
            // Default Statement
            string sqlStatement = "SELECT * FROM device_settings";

            // All settings of a project needed
            if (data.UriParts.Contains("all"))
            {
                // "all" returns every setting whose ProjectID equals URI part 3.
                sqlStatement += " WHERE ProjectID='" + Reader.EscapeSqlValue(data.UriParts[3]) + "'";

            }

            // Last setting needed
            if (data.UriParts.Contains("last"))
            {
                // "last" follows the project's DeviceSetting column to a single SettingID, with
                // the project id again taken from part 3.
                sqlStatement += " WHERE SettingID=( Select DeviceSetting from project Where id = '" + Reader.EscapeSqlValue(data.UriParts[3]) +
                                "' )";

            }

            // Device settings needed?
            if (data.UriParts.Count() == 5)
            {
                // With five parts, part 4 is compared with LIKE, so % and _ in it match as
                // wildcards. The AND relies on one of the WHERE clauses above.
                sqlStatement += " AND Host LIKE '" + Reader.EscapeSqlValue(data.UriParts[4]) + "'";
            }

            // Finish SQL Statement
            sqlStatement += ";";

            // Check content request mode
            switch (data.ContentType)
            {

                // JSON
                case "application/json":
                    data.ResponseData = Reader.GetJson(connString, sqlStatement);
                    break;

                // XML
                case "text/xml":
                    data.ResponseData = Reader.GetXml(connString, sqlStatement);
                    break;

                // CSV
                case "text/csv":
                    data.ResponseData = Reader.GetCsv(connString, sqlStatement);
                    break;

                default:
                    data.ResponseCode = 500;
                    data.ResponseData = "Content Type unknown " + data.ContentType;
                    return;
            }

            // Build response
            if (string.IsNullOrEmpty(data.ResponseData))
            {
                // Reached when Reader returned an empty string or null, meaning no setting
                // matched.
                data.ResponseCode = 404;
                data.ResponseData = "No data found in Database";
            }
        }

        //-----------------------------------------------------------------------------
        //	Summary		:	REST PUT Method of Setting
        //  Returns     :	./-
        //-----------------------------------------------------------------------------
        public static void Put(string connString, Webdata data)
        {
            // Check if there are any data to user args?
            if (string.IsNullOrEmpty(data.RequestData))
            {
                data.ResponseCode = 403;
                data.ResponseData = "No Device data given";
                return;
            }

            //Decode Json String and Check if there are any data
            List<string> dsetting = Reader.DecodeJsonline(data.RequestData);
            // An empty list signals that DecodeJsonline could not read the body.
            if (dsetting.Count == 0)
            {
                data.ResponseCode = 403;
                data.ResponseData = "Error with JSON Data";
                return;
            }
            // Element 0 is the project id and element 1 is the control text.
            if (dsetting.Count != 2)
            {
                data.ResponseCode = 403;
                data.ResponseData = "Setting data element count is wrong. Is " + dsetting.Count + " and must be 2";
                return;
            }




            var conn = new MySqlConnection(connString);
            var mySqlCommand = conn.CreateCommand();
            // The format arguments are in the opposite order to the list: {0} takes the control
            // from element 1 and {1} takes the project id from element 0.
            mySqlCommand.CommandText = string.Format("UPDATE device_settings SET Control = '{0}' WHERE SettingID = "
                                                     + "( SELECT DeviceSetting FROM project WHERE id = '{1}');",
                                                     Reader.EscapeSqlValue(dsetting[1]), Reader.EscapeSqlValue(dsetting[0]));

            conn.Open();
            var reader = mySqlCommand.ExecuteReader();
            // Any count other than one, such as zero for an unknown project id, is answered with
            // 403. The count is read before the reader is closed.
            if (reader.RecordsAffected != 1)
            {
                data.ResponseCode = 403;
                data.ResponseData = "Control Command failed.";
            }
            reader.Close();
            conn.Close();
        }


    }




}
