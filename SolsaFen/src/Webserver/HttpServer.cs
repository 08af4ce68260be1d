/*
 * Listens for TCP connections on the configured port across all local interfaces, logging the
 * host's IPv4 addresses first. Each accepted socket is passed with the connection string to a new
 * Client. StartServer must be called before any accepting happens. StopServer stops the listener,
 * which ends the accept loop.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using LvLogger;

namespace SolsaFen.Webserver
{
    public class HttpServer
    {
        private TcpListener listener;
        private readonly string connString;
        private readonly Int32 serverport;

        public HttpServer(int port, string connString)
        {
            serverport = port;
            this.connString = connString;
        }
        
        /// <summary>
        /// Compares the port against every active TCP listener on the machine, whatever its
        /// address. Any match reports the port as unavailable. The result is only a snapshot taken
        /// at the time of the call.
        /// </summary>
        public bool CheckServerPortIsAvailable()
        {
            var portAvailable = true;

            IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
            IPEndPoint[] tcpConnInfoArray = ipGlobalProperties.GetActiveTcpListeners();
            foreach (var endPoint in tcpConnInfoArray)
            {
                if (endPoint.Port == serverport)
                {
                    portAvailable = false;
                    break;                    
                }
            }

            Logger.WebServer.LogVerbose("Webserver Port {0} available = {1}",serverport, portAvailable);
            return portAvailable;
        }

        public void StartServer()
        {
            var listening = "Webserver IP Addresses [";
            var hostname = Dns.GetHostName();
            listening += hostname + "] ...";
            Logger.WebServer.LogVerbose(listening);

            var host = Dns.GetHostEntry(hostname);
            var ipv4Addresses = string.Empty;
            
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    if (ipv4Addresses != string.Empty)
                    {
                        ipv4Addresses += ", ";
                    }
                    ipv4Addresses += ip;
                }
            }

            Logger.WebServer.LogVerbose(@"  IP V4 : {0}", ipv4Addresses);
            // IPAddress.Any binds every interface, not only the IPv4 addresses logged above.
            listener = new TcpListener(IPAddress.Any, serverport);
            listener.Start();
            StartAccept();
        }

        private void StartAccept()
        {
            listener.BeginAcceptTcpClient(EndAcceptTcpClient, listener);
        }

        private void EndAcceptTcpClient(IAsyncResult ar)
        {
            // Uses the listener passed as the async state rather than the field.
            var listener = (TcpListener) ar.AsyncState;
            try
            {
                // The next accept is queued before this one is completed. That lets new
                // connections be taken while this client is handed off. After Stop, this call
                // throws, which ends the loop.
                listener.BeginAcceptTcpClient(EndAcceptTcpClient, listener);
                var client = listener.EndAcceptTcpClient(ar);
                Logger.WebServer.LogDebug("---client connect {0}<--{1} ---", client.Client.LocalEndPoint, client.Client.RemoteEndPoint);
                new Client(client, connString);
            }
            catch (Exception ex)
            {
                // After StopServer the pending accept ends here; an error while answering a
                // client ends only that client.
                Logger.WebServer.LogVerbose("Accept ended : " + ex.Message);
            }
        }


        public void StopServer()
        {
            // The listener is still null if StartServer was never called.
            if (listener != null)
            {
                listener.Stop();
                Logger.WebServer.LogVerbose("Webserver ended");
            }
        }

        ~HttpServer()
        {
            listener = null;
        }

    }
}
