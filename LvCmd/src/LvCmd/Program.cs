using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Devart.Data.MySql;
using LvLogger;
using SolsaFen;
using SolsaFen.Database;
using SolsaFen.Device;
using SolsaFen.Project;
using SolsaFen.Webserver;
using SyleNo;

namespace LvCmd
{
    /// <summary>
    /// Opens the project given with /ws:, starts its database, its device for this host and the
    /// web server, and runs until Enter, the end of input or the end of the device's file.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The project's connection string, with the database appended.
        /// </summary>
        public static string ConnectionString { get; set; }

        private static HttpServer _server;

        public static int Main(string[] args)
        {
            bool started = false;
            try
            {
                started = OpenProject(args) && Serve();
            }
            catch (Exception ex)
            {
                Logger.Main.LogException(ex);
            }

            if (started)
            {
                Console.WriteLine("Press Enter to stop.");
                // End of input makes ReadLine return too, so the thread ends either way.
                var input = new Thread(() => Console.ReadLine()) { IsBackground = true };
                input.Start();
                while (input.IsAlive && (Globals.Device == null || Globals.Device.Active))
                {
                    Thread.Sleep(200);
                }
            }

            Stop();
            return started ? 0 : 1;
        }

        /// <summary>
        /// Reads the arguments, prepares the project folder and settings, starts the database when
        /// none answers at a local address, creates the database and tables and registers the
        /// device plug-ins.
        /// </summary>
        public static bool OpenProject(string[] args)
        {
            Logger.LoggerInit(false);
            Logger.Enable(true);
            Logger.LogToConsole = true;

            if (!Arguments.DecodeArgs(args))
            {
                return false;
            }
            Globals.ProjectPath = Arguments.ProjectFolder;

            if (!FolderHandling.PrepareProjectFolder(Globals.ProjectPath, Globals.AppPath, Globals.DatabaseType, false))
            {
                return false;
            }
            Globals.Config = new SettingsProject(Globals.ProjectPath);
            Globals.Config.ApplyDebugSettings(Logger.Si);

            if (!string.IsNullOrEmpty(Globals.Config.DatabaseType))
            {
                Globals.DatabaseType = Globals.Config.DatabaseType;
            }
            Globals.DatabasePath = DbPrepare.GetDatabasePath(Globals.DatabaseType);
            string connString = Globals.Config.DatabaseConnectionString;
            Globals.DatabaseState = DbMain.OpenProjectDatabase(Globals.Config, Globals.ProjectPath, Globals.DatabasePath, ref connString);
            if (Globals.DatabaseState != DbStates.DbLocalCreatedOnline && Globals.DatabaseState != DbStates.DbLocalFoundOnline
                && Globals.DatabaseState != DbStates.DbRemoteFoundOnline)
            {
                Logger.Database.LogError("Database not ready : " + Globals.DatabaseState);
                return false;
            }
            ConnectionString = connString;

            DbDevice.InsertDevice(DllManager.GetDeviceDlls(Globals.AppPath, Globals.Config.DeviceSingle, Globals.Config.DeviceSearchPath, Globals.Config.DeviceFileFilter),
                                  Globals.UseableDevices, ConnectionString, false);
            DbProject.ShowProject(ConnectionString, false);
            return true;
        }

        /// <summary>
        /// Starts the device whose source settings belong to this host, then the web server on the
        /// project's web binding.
        /// </summary>
        public static bool Serve()
        {
            StartDevice();

            // The binding is "port" or "address:port"; the server listens on every address.
            string binding = Globals.Config.ApacheBinding;
            _server = new HttpServer(Convert.ToInt32(binding.Substring(binding.LastIndexOf(':') + 1)), ConnectionString);
            _server.StartServer();
            Console.WriteLine("Web server on port {0}", binding.Substring(binding.LastIndexOf(':') + 1));
            return true;
        }

        /// <summary>
        /// The first device of the project whose saved source belongs to this host is started
        /// into Globals.Device and marked active.
        /// </summary>
        private static void StartDevice()
        {
            foreach (var projId in GetDeviceItems())
            {
                var guid = DbProject.GetGuidForProjectItem(ConnectionString, projId);
                var useable = Globals.UseableDevices.FirstOrDefault(d => d.DeviceGuid == guid);
                if (useable == null)
                {
                    continue;
                }

                var device = DllManager.GetInstance(useable.DeviceAssembly, useable.DeviceClassName, ConnectionString, false);
                device.ProjectId = projId;
                var cloneId = DbProject.GetCloneIdForProjectItem(ConnectionString, projId);
                device.DeviceId = cloneId > -1 ? cloneId : DbDevice.GetIdForDevice(ConnectionString, device.Guid);
                device.DbWriteInterval = Globals.Config.DatabaseWriteInterval;
                foreach (var table in DbProject.GetDataTables(ConnectionString, projId))
                {
                    device.DbProjBaseChannelId.Add(table.Key);
                    device.DbDataTableList.Add(table.Value);
                }
                foreach (DsCore source in device.Sources)
                {
                    source.UpdateDevices(true);
                }
                if (DeviceHelper.LoadSourceSettings(ConnectionString, device) == null)
                {
                    continue;
                }

                var result = device.Start();
                Console.WriteLine("Device {0} : {1}", device.Title, device.StartResultToString(result));
                if (result == DeviceBase.StartResult.Ok)
                {
                    DbSettings.WriteActive(ConnectionString, projId, true);
                    Globals.Device = device;
                }
                return;
            }
        }

        private static List<int> GetDeviceItems()
        {
            var items = new List<int>();
            MySqlConnection conn = new MySqlConnection(ConnectionString);
            MySqlCommand comm = conn.CreateCommand();
            comm.CommandText = "SELECT ID FROM project WHERE `Type` = 0 ORDER BY TreeOrder;";
            conn.Open();
            MySqlDataReader mdr = comm.ExecuteReader();
            while (mdr.Read())
            {
                items.Add(mdr.GetInt32(0));
            }
            mdr.Close();
            conn.Close();
            return items;
        }

        /// <summary>
        /// Stops the device, the web server and the database when this program started it.
        /// </summary>
        public static void Stop()
        {
            if (Globals.Device != null && Globals.Device.Active)
            {
                Globals.Device.Stop();
                DbSettings.WriteActive(ConnectionString, Globals.Device.ProjectId, false);
            }
            Globals.Device = null;

            if (_server != null)
            {
                _server.StopServer();
                _server = null;
            }

            if (Globals.DatabaseState == DbStates.DbLocalCreatedOnline)
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    DbMain.StopMysqlLinux(Globals.DatabasePath, Globals.ProjectPath);
                }
                else
                {
                    DbMain.StopMysqlWindows(Globals.DatabasePath, Globals.Config.ServerPort);
                }
                Globals.DatabaseState = DbStates.DbLocalOffline;
            }
        }
    }
}
