/*
 * Parses a raw HTTP request held in Webdata and routes it to the REST handlers. HandleData splits
 * the request into header and body, extracts the verb, the lowercased path segments and the header
 * fields, and picks the content type. It then dispatches on the second path segment and the verb
 * to the Project, Device, Sensor, Settings or Data handler. Those handlers write ResponseCode and
 * ResponseData back into the same Webdata object. CheckUsage claims any URI that contains "/api/",
 * in any letter case.
 */
using System;

using System.Text.RegularExpressions;

using System.Web;


namespace SolsaFen.Webserver
{
    public class LvWebHandler : IWebDataHandler
    {
        // Return "true" if the HTTP ['uri' pattern match ] this this Handler
        public bool CheckUsage(string uri)
        {
            if(uri.ToLower().Contains("/api/")) return true;
            else return false;
            
        }

        public bool HandleData(string connString, Webdata data)
        {
            // The body is the text after the first blank line. At least one blank line is
            // required, since tmp[1] is read unconditionally. Text after a second blank line is
            // not kept.
            string[] tmp = Regex.Split(data.Request, "\r\n\r\n");
            data.RequestHeader = tmp[0];
            data.RequestData = tmp[1];

            LvLogger.Logger.WebServer.LogVerbose("(" + data.RequestData.Length + ") " + data.RequestData);
            tmp = Regex.Split(data.RequestHeader, "\r\n");
            foreach (var item in tmp)
            {
                // The request line is the one containing " http/". For example, "GET
                // /api/data/id/7 HTTP/1.1" gives Verb "get" and UriParts ["api","data","id","7"].
                // Segments are lowercased here, so the REST handlers match keywords in lowercase.
                if (item.ToLower().Contains(" http/"))
                {
                    data.Verb = item.Split(' ')[0].ToLower();
                    data.UriParts = item.Split(' ')[1].TrimStart('/').ToLower().Split('/');
                    data.RequestHeaderParts.Add("URI", item); 
                }
                else
                {
                    // Only the first two pieces of a split are kept, so a header value that itself
                    // contains ": " is cut at that point.
                    if (item.Contains(": "))
                    {
                        string[] parts = Regex.Split(item, ": ");
                        data.RequestHeaderParts.Add(parts[0].Trim(), parts[1].Trim());
                    }
                }
            }

            // Default
            data.ContentType = "application/json";

            // A request's Content-Type header replaces the JSON default. Data.Get uses this value
            // to choose JSON, XML or CSV output.
            if (data.RequestHeaderParts.ContainsKey("Content-Type"))
            {
                data.ContentType = data.RequestHeaderParts["Content-Type"];
            }

            // UriParts[0] is "api", so index 1 names the resource, e.g. "device" in /api/device.
            // Verbs other than get and put match no inner case and leave the response fields as
            // they were.
            switch (data.UriParts[1].ToLower())
            {
                case "project":
                    switch (data.Verb)
                    {
                        case "get":
                            REST.Project.Get(connString, data);
                            break;
                        case "put":
                            REST.Project.Put(connString, data);
                            break;
                    }
                    break;

                case "device":
                    switch (data.Verb)
                    {
                        case "get":
                            REST.Device.Get(connString, data);
                            break;
                        case "put":
                            REST.Device.Put(connString, data);
                            break;
                    }
                    break;

                case "sensor":
                    switch (data.Verb)
                    {
                        case "get":
                            REST.Sensor.Get(connString, data);
                            break;
                        case "put":
                            REST.Sensor.Put(connString, data);
                            break;
                    }
                    break;

                case "setting":
                    switch (data.Verb)
                    {
                        case "get":
                            REST.Settings.Get(connString, data);
                            break;
                        case "put":
                            REST.Settings.Put(connString, data);
                            break;
                    }
                    break;
                case "data":
                    switch (data.Verb)
                    {
                        case "get":
                            REST.Data.Get(connString, data);
                            break;
                        case "put":
                            REST.Data.Put(connString, data);
                            break;
                    }
                    break; 

                default: // Send back Forbidden
                    data.ResponseCode = 403;
                    data.ResponseData = "The Uri " + data.Uri + " is not allowd";
                    break;
            }
  
            // The result is true on every path; errors are reported only through ResponseCode and
            // ResponseData.
            return true;
        }
    }
}
