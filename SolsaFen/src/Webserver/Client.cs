/*
 * Serves one HTTP/1.1 request on an accepted TcpClient, entirely inside the constructor. Bytes are
 * read until the headers, plus any Content-Length body, have arrived. The path is then taken from
 * the request line. A URI that LvWebHandler claims is answered from the Webdata that HandleData
 * fills. Any other URI is served as a file under the relative "www" folder. Every failure goes
 * through SendError, which writes an HTML error page and closes the connection.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using LvLogger;

namespace SolsaFen.Webserver
{
    class Client
    {
        /// <summary>
        /// Writes a complete error response from ResponseCode and ResponseData and then closes the
        /// client, so callers return right after it.
        /// </summary>
        void SendError(TcpClient client, Webdata data)
        {
            // The enum name becomes the reason phrase, e.g. 404 gives "404 NotFound" and 500 gives
            // "500 InternalServerError".
            var statusMsg = data.ResponseCode + " " + ((HttpStatusCode)data.ResponseCode).ToString();
            string content = @"<!DOCTYPE html><html><body bgcolor='#EECC2E'><b>Error with your request</b><hr/>Code : " + statusMsg + "<hr/>Message : " + WebUtility.HtmlEncode(data.ResponseData) + "</body></html>";

            // Line breaks become spaces so that the message stays inside the single LV-Msg header
            // line and cannot end the header block early.
            var headerMsg = data.ResponseData == null ? string.Empty : data.ResponseData.Replace("\r", " ").Replace("\n", " ");

            var str = "HTTP/1.1 " + statusMsg +
                      "\r\nContent-type: text/html; charset=utf-8\r\nContent-Length:" + Encoding.UTF8.GetByteCount(content) + 
                      "\r\nServer: LogView Webserver 1.0\r\nLV-Msg: "+headerMsg+"\r\nLV-Host: "+Environment.MachineName+"\r\n\r\n" + content;

            byte[] bStr = Encoding.UTF8.GetBytes(str);

            client.GetStream().Write(bStr, 0, bStr.Length);

            client.Close();
            Logger.WebServer.LogVerbose(statusMsg);
            Logger.WebServer.LogVerbose(data.ResponseData);
        }

        /// <summary>
        /// A socket counts as open only if it is connected, writable and has no pending error. A
        /// peek of one byte that returns 0 means the peer has closed its side.
        /// </summary>
        private static bool IsConnected(TcpClient client)
        {
            if (client.Client.Connected)
            {
                if (client.Client.Poll(0, SelectMode.SelectWrite) && !client.Client.Poll(0, SelectMode.SelectError))
                {
                    byte[] buff = new byte[1];
                    if (client.Client.Receive(buff, SocketFlags.Peek) == 0)
                    {
                        return false;
                    }
                    else
                        return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// The request is handled before the constructor returns, so the caller's thread is busy
        /// for the whole exchange.
        /// </summary>
        public Client(TcpClient client, string connString)
        {
            var data = new Webdata();
            try
            {
                HandleRequest(client, connString, data);
            }
            catch (Exception ex)
            {
                // An error answers this request only; the server goes on serving the others.
                Logger.WebServer.LogException(ex);
                data.ResponseCode = 500;
                data.ResponseData = ex.Message;
                SendError(client, data);
            }
        }

        /// <summary>
        /// Reads the request, checks its path, then writes either a handler response or a file,
        /// closing the client on each path.
        /// </summary>
        private void HandleRequest(TcpClient client, string connString, Webdata data)
        {
            var buffer = new byte[1024];
            int read;
            var received = new MemoryStream();
            while ((read = client.GetStream().Read(buffer, 0, buffer.Length)) > 0)
            {
                // The whole request is decoded again, so a character split between two reads
                // stays whole. Content-Length counts bytes.
                received.Write(buffer, 0, read);
                data.Request = Encoding.UTF8.GetString(received.ToArray());

                // headerEnd is a character index in the decoded text, and the body starts 4
                // characters after it.
                int headerEnd = data.Request.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                int contentLength = -1;
                Match m = Regex.Match(data.Request, @"Content-Length:\s*([0-9]+)\s", RegexOptions.None);
                if (m.Success)
                {
                    contentLength = Convert.ToInt32(m.Groups[1].Value);
                }

                // Without a Content-Length, the request ends at the blank line, and anything after
                // it is cut off.
                if (headerEnd > -1 && contentLength == -1)
                {
                    data.Request = data.Request.Substring(0, data.Request.IndexOf("\r\n\r\n", StringComparison.Ordinal) + 4);
                    break;
                }
                // The loop stops once the byte count covers headers plus body. For example,
                // headerEnd 100 and Content-Length 20 need at least 124 bytes.
                if (contentLength > -1 && headerEnd > 0 && received.Length >= headerEnd + 4 + contentLength)
                {
                    break;
                }
            }

            // Request is assigned only inside the loop, so it stays unset when the first read
            // returns no bytes.
            if (data.Request == null)
            {
                data.ResponseCode = 400;
                data.ResponseData = "Request is NULL !";
                SendError(client, data);
                return;
            }
            // Group 1 holds the path without the query. "GET /logs/a%20b?x=1 HTTP/1.1" gives
            // "/logs/a%20b".
            Match ReqMatch = Regex.Match(data.Request, @"^\w+\s+([^\s\?]+)[^\s]*\s+HTTP/.*");

            if (ReqMatch == Match.Empty)
            {
                data.ResponseCode = 400;
                data.ResponseData = "No valid Verb was given.";
                SendError(client, data);
                return;
            }

            data.Uri = ReqMatch.Groups[1].Value;
            // The check below runs after unescaping, so an encoded "%2e%2e" is also caught as
            // "..".
            data.Uri = Uri.UnescapeDataString(data.Uri);
            Logger.WebServer.LogVerbose("Request : " + data.Uri);

            if (data.Uri.IndexOf("..", StringComparison.Ordinal) >= 0)
            {
                data.ResponseCode = 400;
                data.ResponseData = "Path was not ok.";
                SendError(client, data);
                return;
            }

            var whandler = new LvWebHandler();
            // A URI that CheckUsage accepts never reaches the file lookup below.
            if (whandler.CheckUsage(data.Uri))
            {
                if (whandler.HandleData(connString, data))
                {
                    // HandleData can report success and still set a non-200 code, which is then
                    // sent as an error page.
                    if (data.ResponseCode != 200)
                    {
                        SendError(client, data);
                        return;
                    }

                    data.ResponseHeader = "HTTP/1.1 200 OK\r\n";
                    data.ResponseHeader += "Server: LogView Webserver 1.0\r\n";
                    data.ResponseHeader += "LV-Host: " + Environment.MachineName + "\r\n";
                    data.ResponseHeader += "Content-Type: " + data.ContentType + "; charset=utf-8\r\n";
                    // The length counts UTF-8 bytes, not characters. "é" counts as 2.
                    data.ResponseHeader += "Content-Length: " + (data.ResponseData == null ? "0" : Encoding.UTF8.GetByteCount(data.ResponseData).ToString()) + "\r\n";

                    // The addon is inserted as-is before the closing blank line, so it must carry
                    // its own "\r\n" line endings.
                    if (!string.IsNullOrEmpty(data.ResponseHeaderAddon))
                    {
                        data.ResponseHeader += data.ResponseHeaderAddon;
                    }

                    data.ResponseHeader += "\r\n";
                    
                    var headerBytes = Encoding.UTF8.GetBytes(data.ResponseHeader);
                    client.GetStream().Write(headerBytes, 0, headerBytes.Length);

                    if (!string.IsNullOrEmpty(data.ResponseData))
                    {
                        var bodyBytes = Encoding.UTF8.GetBytes(data.ResponseData);
                        client.GetStream().Write(bodyBytes, 0, bodyBytes.Length);
                    }
                }
                else
                {
                    data.ResponseCode = 400;
                    data.ResponseData = "Data Handling was unsuccessful.";
                    SendError(client, data);
                }
                Logger.WebServer.LogVerbose("Closed !");
                if (client.Connected) client.Client.Disconnect(false);
                client.Close();
                return;
            }

            // A directory path maps to its index page, e.g. "/" becomes "www/index.html" relative
            // to the working directory.
            if (data.Uri.EndsWith("/"))
                data.Uri += "index.html";

            var path = "www" + data.Uri;

            if (!File.Exists(path))
            {
                data.ResponseCode = 404;
                data.ResponseData = "File was not found on the Server.";
                SendError(client, data);
                return;
            }

            var ext = Path.GetExtension(data.Uri);

            string mime;

            // The match is case-sensitive. ".png" gives "image/png", ".txt" gives
            // "application/txt", ".PNG" gives "application/PNG", and a missing extension gives
            // "application/unknown".
            switch (ext)
            {
                case ".htm":
                case ".html":
                    mime = "text/html";
                    break;
                case ".css":
                    mime = "text/css";
                    break;
                case ".js":
                    mime = "application/javascript";
                    break;
                case ".jpg":
                    mime = "image/jpeg";
                    break;
                case ".jpeg":
                case ".png":
                case ".gif":
                    mime = "image/" + ext.Substring(1);
                    break;
                default:
                    mime = ext.Length > 1 ? "application/" + ext.Substring(1) : "application/unknown";
                    break;
            }

            FileStream fs;
            try
            {
                // An open failure, such as a locked or unreadable file, is answered with a 500
                // carrying the exception message.
                fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (Exception e)
            {
                data.ResponseCode = 500;
                data.ResponseData = e.Message;
                SendError(client, data);
                return;
            }

            // Content-Length is the file size in bytes, so the file is streamed exactly as stored.
            data.ResponseHeader = "HTTP/1.1 200 OK\r\n" +
                       "Server: LogView Webserver 1.0\r\n" +
                       "LV-Host: "+Environment.MachineName+"\r\n" +
                       "Content-Type: " + mime + "; charset=utf-8\r\n" +
                       "Content-Length: " + fs.Length + "\r\n\r\n";
            var buffer2 = Encoding.UTF8.GetBytes(data.ResponseHeader);

            client.GetStream().Write(buffer2, 0, buffer2.Length);

            // The 1024-byte request buffer is reused to copy the file in chunks, writing only as
            // many bytes as each read returned.
            while (fs.Position < fs.Length)
            {
                read = fs.Read(buffer, 0, buffer.Length);
                client.GetStream().Write(buffer, 0, read);
            }

            fs.Close();
            client.Close();
        }

        /// <summary>
        /// Runs when the garbage collector finalizes the object, not at the moment the connection
        /// closes.
        /// </summary>
        ~Client()
        {
            Logger.WebServer.LogDebug("Client Disconnected");
        }
    }
}
