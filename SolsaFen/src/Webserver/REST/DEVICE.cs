/*
 * Serves the devices table over REST. Get builds a SELECT from the URI parts and renders the rows
 * in the requested content type. Put turns a JSON line into one INSERT with a fresh Guid. Both
 * report only through the passed Webdata, and set ResponseCode only on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolsaFen.Webserver.REST
{
    public static class Device
    {
        public static void Get(string connString, Webdata data)
        {
            string command = "SELECT * FROM devices";

            // With id, the fourth URI part (index 3) is the ID value; it is escaped before it goes
            // into the quoted literal.
            if (data.UriParts.Contains("id"))
            {
                command += " WHERE ID='" + SqlText.Escape(data.UriParts[3]) + "'";
            }

            if (data.UriParts.Contains("name"))
            {
                // Underscores in the URI value become spaces, e.g. Solar_Box is matched as Title
                // LIKE 'Solar Box'.
                command += " WHERE Title LIKE '" + SqlText.Escape(data.UriParts[3].Replace('_',' ')) +"'";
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
                // An unknown content type returns here with 500, so the 404 check below is
                // skipped.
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
            if (String.IsNullOrEmpty(data.RequestData))
            {
                data.ResponseCode = 403;
                data.ResponseData = "No Device data given";
                return;
            }


            var result = Reader.DecodeJsonline(data.RequestData);

            if (result.Count == 0) // no decode data
            {
                data.ResponseCode = 403;
                data.ResponseData = "Error with JSON Data";
                return;
            }

            // Five values fill the columns after Guid up to Vendor, and 23 fill the full list; any
            // other count is refused before SQL is built.
            if (result.Count != 5 && result.Count != 23)
            {
                data.ResponseCode = 403;
                data.ResponseData = "Device data element count is wrong. Is " + result.Count + " and must be 5 or 23";
                return;
            }

            string command = "INSERT INTO devices";
            switch (result.Count)
            {
                case 5:
                    command += " (`Guid`, `Title`, `Version`, `Creator`, `ChannelCount`, `Vendor`) VALUES (";
                    break;
                case 23:
                    command += " (`Guid`, `Title`, `Version`, `LastUpdated`, `Creator`, `ChannelCount`, `DeviceUrl`, `Status`, `Description`, `Vendor`, `VendorLink`, `Website`, `Icon`, `Metatags`, `LocationName`, `LocationPhysical`, `LocationOutdoor`, `LocationStatic`, `LocationLatitude`, `LocationLongitude`, `LocationElevation`, `LocationWaypoints`, `Private`, `UserLogin`) VALUES (";
                    break;
            }

            // The Guid goes first because Guid is the first listed column; the JSON values then
            // fill the remaining columns in order.
            command += "'"  + Guid.NewGuid() + "', ";

            // A null item becomes SQL NULL, an empty one an empty literal, and anything else an
            // escaped quoted literal; each is followed by ", ".
            foreach (var item in result)
            {
                if (item == null)
                    command += "NULL, ";
                else
                {
                    if (item == string.Empty)
                        command += "'', ";
                    else
                        command += "'" + SqlText.Escape(item) + "', ";
                }
            }

            // Cuts the trailing ", " after the last value and closes the list, e.g. ...'x', NULL,
            // becomes ...'x', NULL);.
            command = command.Remove(command.Length - 2, 2) + ");";

            long id = Reader.RunDbinsert(connString, command);

            // A positive result is taken as the new row's ID and returned as JSON with a Location
            // header for device/id/<id>.
            if (id > 0)
            {
                data.ResponseData = "{\"ID\":" + id + "}";
                data.ResponseHeaderAddon = "Location: device/id/" + id + "\r\n";
            }
            else
            {
                data.ResponseCode = 403;
                data.ResponseData = "Failure while insert data to Database.";
            }
        }
    }
}
