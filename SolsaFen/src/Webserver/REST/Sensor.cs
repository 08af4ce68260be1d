/*
 * Serves sensor records over REST. Get turns URI parts into a SELECT on the sensors table and
 * returns the rows in the requested content type. Put turns a one-line JSON array from the request
 * body into an INSERT and reports the new id. Both write their outcome into the passed Webdata,
 * setting ResponseData and, on failure, ResponseCode, and both go through Reader for escaping,
 * decoding and database access.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolsaFen.Webserver.REST
{
    public static class Sensor
    {
        //-----------------------------------------------------------------------------
        //	Summary		:	REST GET Method of Sensor
        //  Returns     :	./-
        //-----------------------------------------------------------------------------
        public static void Get(string connString, Webdata data)
        {
            // Default Statement
            string sqlStatement = "SELECT * FROM sensors";

            // User want sensors by id?
            if (data.UriParts.Contains("id"))
            {
                // The keyword may appear anywhere in the URI parts, but the value is always taken
                // from index 3.
                sqlStatement += " WHERE ID='" + Reader.EscapeSqlValue(data.UriParts[3]) + "'";
            }

            // User want sensors by device id?
            if (data.UriParts.Contains("devid"))
            {
                // Here too the device id is read from index 3, whichever position devid has.
                sqlStatement += " WHERE DeviceID='" + Reader.EscapeSqlValue(data.UriParts[3]) + "'";
            }

            // User want single sensors by device id and channel?
            if (data.UriParts.Count() == 5)
            {
                // With five parts, index 4 narrows the query to one channel. The AND relies on one
                // of the WHERE clauses above having been added.
                sqlStatement += " AND Channel='" + Reader.EscapeSqlValue(data.UriParts[4]) + "'";
            }

            // Finish SQL Statement
            sqlStatement += ";";

            // Check content request mode
            switch (data.ContentType)
            {

                // JSON
                case "application/json":
                    // Each Reader method returns an empty string or null when nothing matched; the
                    // check below turns that into 404.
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
                    // An unknown content type returns before any query runs.
                    data.ResponseCode = 500;
                    data.ResponseData = "Content Type unknown " + data.ContentType;
                    return;
            }

            // Build response
            if (string.IsNullOrEmpty(data.ResponseData))
            {
                data.ResponseCode = 404;
                data.ResponseData = "No data found in Database";
            }
        }

        //-----------------------------------------------------------------------------
        //	Summary		:	REST PUT Method of Sensor
        //  Returns     :	./-
        //-----------------------------------------------------------------------------
        public static void Put(string connString, Webdata data)
        {
            // Check if there are any data to user args?
            if (String.IsNullOrEmpty(data.RequestData))
            {
                data.ResponseCode = 403;
                data.ResponseData = "No Sensor data given";
                return;
            }

            //Decode Json String and Check if there are any data
            List<string> sensorFields = Reader.DecodeJsonline(data.RequestData);
            // An empty list is how DecodeJsonline signals a decoding failure.
            if (sensorFields.Count == 0)
            {
                data.ResponseCode = 403;
                data.ResponseData = "Error with JSON Data";
                return;
            }
            // The 15 values fill the columns after Guid in the order listed, DeviceID first and
            // Metatags last. The Guid is always generated here, never taken from the request.
            if (sensorFields.Count != 15)
            {
                data.ResponseCode = 403;
                data.ResponseData = "Sensor data element count is wrong. Is " + sensorFields.Count + " and must be 15";
                return;
            }


            // Create SQL Statement
            string sqlStatement = "INSERT INTO sensors (`Guid`, `DeviceID`, `Title`, `Channel`, `Order`, `Type`, "
                                  + "`Description`, `UnitName`, `Unit`, `Symbol`, `ColorArgb`, `LineWidth`, `OneAxisName`, "
                                  + "`OneAxisGroup`, `Visible`, `Metatags`) VALUES (";
            sqlStatement += "'" + Guid.NewGuid() + "', ";

            // null becomes SQL NULL, an empty string stays '', and any other value is escaped and
            // quoted. Each value is followed by ", ", and the last such pair is cut off before the
            // closing parenthesis.
            foreach (var field in sensorFields)
            {
                if (field == null)
                {
                    sqlStatement += "NULL, ";
                }
                else
                {
                    if (field == String.Empty)
                    {
                        sqlStatement += "'', ";
                    }
                    else
                    {
                        sqlStatement += "'" + Reader.EscapeSqlValue(field) + "', ";
                    }
                }
            }

            //Remove last two chars and build stmt string
            sqlStatement = sqlStatement.Remove(sqlStatement.Length - 2, 2) + ");";

            // Execute Insert
            var res = Reader.RunDbinsert(connString, sqlStatement);


            // A positive id means the row was stored. The id is returned in the body as {"ID":n}
            // and in a Location header of the form sensor/id/n. ResponseCode is left unchanged on
            // success.
            if (res > 0)
            {
                data.ResponseData = @"{""ID"":" + res + "}";
                data.ResponseHeaderAddon = "Location: sensor/id/" + res + "\r\n";
            }
            else
            {
                data.ResponseCode = 403;
                data.ResponseData = "Failure while insert data to Database.";
            }
        }

    }




}
