using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Threading;
using Devart.Data.MySql;
using LvLogger;

namespace SolsaFen.Database
{
    /// <summary>
    /// Starts and stops the project's own database server and creates its database. The server
    /// runs from the binaries below the path DbPrepare.GetDatabasePath finds, with the project
    /// folder as data directory and the LogViewStudioMySql.cnf written there from the template.
    /// </summary>
    public static class DbMain
    {
        private const string ConfigFile = "LogViewStudioMySql.cnf";
        private const string PidFile = "tmp/mysqld.pid";

        /// <summary>
        /// True only for this machine's own names and interface addresses. Another loopback
        /// address such as 127.0.0.2 counts as a remote server.
        /// </summary>
        public static bool IsLocalHost(string host)
        {
            if (string.IsNullOrEmpty(host))
                return false;
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                return true;
            try
            {
                return NetworkInterface.GetAllNetworkInterfaces()
                    .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                    .Any(a => a.Address.ToString() == host);
            }
            catch (Exception ex)
            {
                Logger.Database.LogException(ex);
                return host == "127.0.0.1" || host == "::1";
            }
        }

        /// <summary>
        /// Opens and closes a connection. err is empty on success and holds the reason otherwise.
        /// </summary>
        public static bool TestDbConnection(string connString, out string err)
        {
            err = string.Empty;
            try
            {
                MySqlConnection conn = new MySqlConnection(connString);
                conn.Open();
                conn.Close();
                return true;
            }
            catch (Exception ex)
            {
                err = ex.Message;
                Logger.Database.LogVerbose("Database connection failed : " + err);
                return false;
            }
        }

        /// <summary>
        /// StringValue of the project setting with this key, or null if it is missing or cannot be
        /// read.
        /// </summary>
        public static string ReadProjectSettingString(string connString, string key)
        {
            try
            {
                MySqlConnection conn = new MySqlConnection(connString);
                MySqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT StringValue FROM project_settings WHERE `Key` = :key;";
                cmd.Parameters.Add(new MySqlParameter("key", key));
                conn.Open();
                MySqlDataReader reader = cmd.ExecuteReader();
                string ret = null;
                if (reader.Read() && !reader.IsDBNull(0))
                {
                    ret = reader.GetString(0);
                }
                reader.Close();
                conn.Close();
                return ret;
            }
            catch (Exception ex)
            {
                Logger.Database.LogError("Can't read project setting '{0}' : {1}", key, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// A null name checks for the default database logviewstudio.
        /// </summary>
        public static bool CheckForDatabase(string connString, string db)
        {
            MySqlConnection conn = new MySqlConnection(connString);
            MySqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = "SELECT SCHEMA_NAME FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = :db;";
            cmd.Parameters.Add(new MySqlParameter("db", db ?? "logviewstudio"));
            conn.Open();
            MySqlDataReader reader = cmd.ExecuteReader();
            bool exists = reader.Read();
            reader.Close();
            conn.Close();
            Logger.Database.LogVerbose("Database '{0}' exists : {1}", db ?? "logviewstudio", exists);
            return exists;
        }

        public static void CreateDb(string connString, string db)
        {
            Logger.Database.LogVerbose("Create Database : " + db);
            ExecUpdate(connString, string.Format("CREATE DATABASE `{0}`;", db.Replace("`", "``")));
        }

        /// <summary>
        /// Stores the project GUID under the key GUID once. A stored GUID is left as it is.
        /// </summary>
        public static void InsertProjectGuid(string connString, Guid guid)
        {
            if (ReadProjectSettingString(connString, "GUID") != null)
                return;
            MySqlConnection conn = new MySqlConnection(connString);
            MySqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = "INSERT INTO project_settings (`ID`, `Key`, `StringValue`, `Comment`) " +
                              "SELECT IFNULL(MAX(ID), 0) + 1, 'GUID', :guid, 'Project GUID' FROM project_settings;";
            cmd.Parameters.Add(new MySqlParameter("guid", guid.ToString()));
            conn.Open();
            cmd.ExecuteNonQuery();
            conn.Close();
        }

        /// <summary>
        /// Runs one or more statements without a result.
        /// </summary>
        public static void ExecUpdate(string connString, string sql)
        {
            MySqlConnection conn = new MySqlConnection(connString);
            conn.Open();
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            int rows = cmd.ExecuteNonQuery();
            Logger.Database.LogDebug("Rows affected : {0}", rows);
            conn.Close();
        }

        /// <summary>
        /// Lets the user of the connection string log in from the given host as well.
        /// </summary>
        public static bool AddHostForAccess(string connString, string host)
        {
            try
            {
                string user = Regex.Match(connString, @"(?:USERID|USER ID|UID|USER)\s*=\s*([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value;
                string pwd = Regex.Match(connString, @"(?:PASSWORD|PWD)\s*=\s*([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value;
                MySqlConnection conn = new MySqlConnection(connString);
                MySqlCommand cmd = conn.CreateCommand();
                // An account name takes no placeholders, so it is put together on the server.
                cmd.CommandText = "EXECUTE IMMEDIATE CONCAT('CREATE USER IF NOT EXISTS ', QUOTE(:user), '@', QUOTE(:host), ' IDENTIFIED BY ', QUOTE(:pwd));" +
                                  "EXECUTE IMMEDIATE CONCAT('GRANT ALL PRIVILEGES ON *.* TO ', QUOTE(:user), '@', QUOTE(:host), ' WITH GRANT OPTION');";
                cmd.Parameters.Add(new MySqlParameter("user", user));
                cmd.Parameters.Add(new MySqlParameter("host", host));
                cmd.Parameters.Add(new MySqlParameter("pwd", pwd));
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
                return true;
            }
            catch (Exception ex)
            {
                Logger.Database.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// The database part of opening a project, shared by the programs: finds out whether the
        /// server of the connection string runs and holds this project, starts the project's own
        /// server when a local one does not answer, then makes sure the database logviewstudio
        /// with its tables and the project GUID exist. connString comes back with the database
        /// appended. Returns DbLocalCreatedOnline (this call started the server),
        /// DbLocalFoundOnline or DbRemoteFoundOnline when the project can be used, any other
        /// state when not.
        /// </summary>
        public static DbStates OpenProjectDatabase(SettingsProject conf, string projectFolder, string databasePath, ref string connString)
        {
            var m = Regex.Match(connString, @"^.*SERVER=\b([a-zA-Z0-9.]*);.*$", RegexOptions.IgnoreCase);
            if (!m.Success)
            {
                Logger.Database.LogError("ConnectionString has a wrong format (SERVER=xxxx missing)");
                return DbStates.DbUndefined;
            }
            DbStates state = IsLocalHost(m.Groups[1].Value) ? DbStates.DbLocalOffline : DbStates.DbRemoteOffline;

            string err;
            if (TestDbConnection(connString, out err))
            {
                string guid = ReadProjectSettingString(connString + "database=logviewstudio;", "GUID");
                if (guid == null)
                {
                    Logger.Database.LogError("Can't read the Project GUID from Table 'project_settings'");
                    return DbStates.DbUndefined;
                }
                if (state == DbStates.DbLocalOffline)
                {
                    state = guid == conf.ProjectGuid.ToString() ? DbStates.DbLocalFoundOnline : DbStates.DbLocalFoundWrongGuid;
                }
                else if (conf.ProjectGuid == new Guid("ffffffff-ffff-ffff-ffff-ffffffffffff"))
                {
                    // A new remote project takes the GUID of the database.
                    conf.SetValue("/LogViewStudio", "Guid", guid);
                    conf.SaveSettings();
                    state = DbStates.DbRemoteFoundOnline;
                }
                else
                {
                    state = guid == conf.ProjectGuid.ToString() ? DbStates.DbRemoteFoundOnline : DbStates.DbRemoteFoundWrongGuid;
                }
            }

            if (state == DbStates.DbLocalOffline && !string.IsNullOrEmpty(databasePath))
            {
                string content = File.ReadAllText(projectFolder + ConfigFile + ".Template");
                content = content.Replace("{%BINDPORT%}", conf.ServerPort);
                content = content.Replace("{%BINDADDRESS%}", conf.ServerBindAddress);
                content = content.Replace("{%MYSQL_BASE_PATH%}", databasePath.Replace(@"\", @"\\"));
                content = content.Replace("{%MYSQL_DATA_PATH%}", projectFolder.Replace(@"\", @"\\"));
                content = content.Replace("{%MYSQL_GENERAL_LOG%}", Convert.ToInt32(conf.DebugSessionDbGeneralLog).ToString());
                content = content.Replace("{%MYSQL_SLOWQUERY_LOG%}", Convert.ToInt32(conf.DebugSessionDbSlowLog).ToString());
                File.WriteAllText(projectFolder + ConfigFile, content);
                File.Delete(projectFolder + "DbGenLog.txt");
                File.Delete(projectFolder + "DbSlowLog.txt");

                StartMySQL(databasePath, projectFolder);
                state = DbStates.DbLocalCreatedOnline;
                // About 30 seconds for the server to accept connections.
                for (int attempt = 0; !TestDbConnection(connString, out err); attempt++)
                {
                    if (attempt > 60)
                    {
                        Logger.Database.LogError("Could not connect to Database within 30 seconds.");
                        return DbStates.DbLocalOffline;
                    }
                    Thread.Sleep(500);
                }
            }
            if (state != DbStates.DbLocalCreatedOnline && state != DbStates.DbLocalFoundOnline && state != DbStates.DbRemoteFoundOnline)
            {
                Logger.Database.LogError("Database not ready : " + state);
                return state;
            }

            if (!CheckForDatabase(connString, "logviewstudio"))
            {
                CreateDb(connString, "logviewstudio");
            }
            if (!connString.Contains("DATABASE="))
            {
                connString += "DATABASE=logviewstudio;";
            }
            DbTables.CheckCreateTables(connString);
            DbProject.FixRawDatasetEndIDs(connString);
            InsertProjectGuid(connString, conf.ProjectGuid);
            return state;
        }

        /// <summary>
        /// Starts the server with the project's LogViewStudioMySql.cnf and returns without waiting
        /// for it. A project folder without the system schema in mysql/ gets it created first.
        /// </summary>
        public static void StartMySQL(string dbBinPath, string projectFolder)
        {
            string config = "--defaults-file=" + projectFolder + ConfigFile;
            string user = Environment.OSVersion.Platform == PlatformID.Unix ? " --user=" + Environment.UserName : string.Empty;
            if (!Directory.Exists(projectFolder + "mysql") || Directory.GetFiles(projectFolder + "mysql", "*.frm").Length == 0)
            {
                string installer = FindExecutable(dbBinPath, "mariadb-install-db", "mysql_install_db");
                if (installer != null)
                {
                    Logger.Database.LogVerbose("Create system tables : " + installer);
                    Process install = Process.Start(new ProcessStartInfo(installer,
                        "\"" + config + "\"" + user + " --auth-root-authentication-method=normal --skip-test-db")
                    {
                        UseShellExecute = false,
                        CreateNoWindow = true,
                        RedirectStandardOutput = true,
                        RedirectStandardError = true
                    });
                    var errors = install.StandardError.ReadToEndAsync();
                    Logger.Database.LogText("Install Output", install.StandardOutput.ReadToEnd() + errors.Result);
                    install.WaitForExit();
                }
            }
            string server = FindExecutable(dbBinPath, "mariadbd", "mysqld");
            Logger.Database.LogVerbose("Start Database : {0} {1}", server, config);
            Process.Start(new ProcessStartInfo(server, "\"" + config + "\"" + user)
            {
                UseShellExecute = false,
                CreateNoWindow = true
            });
        }

        /// <summary>
        /// Stops the server whose data folder is the project folder, by the process id it wrote
        /// into the folder's pid file, and waits up to 30 seconds until it is gone.
        /// </summary>
        public static void StopMysqlLinux(string dbBinPath, string projectFolder)
        {
            string pidFile = projectFolder + PidFile;
            if (!File.Exists(pidFile))
            {
                Logger.Database.LogWarning("No running Database found in " + projectFolder);
                return;
            }
            string pid = File.ReadAllText(pidFile).Trim();
            Logger.Database.LogVerbose("Stopping Database (pid {0})", pid);
            Process.Start(new ProcessStartInfo("kill", "-TERM " + pid) { UseShellExecute = false }).WaitForExit();
            for (int i = 0; i < 300 && File.Exists(pidFile); i++)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Stops the server listening on the port through the admin tool.
        /// </summary>
        public static void StopMysqlWindows(string dbBinPath, string port)
        {
            string admin = FindExecutable(dbBinPath, "mysqladmin", "mariadb-admin");
            Logger.Database.LogVerbose("Stopping Database on port " + port);
            Process.Start(new ProcessStartInfo(admin, "--host=127.0.0.1 --port=" + port + " --user=root shutdown")
            {
                UseShellExecute = false,
                CreateNoWindow = true
            }).WaitForExit(30000);
        }

        /// <summary>
        /// First of the names found in the bin or sbin folder below basePath, with .exe on Windows.
        /// </summary>
        internal static string FindExecutable(string basePath, params string[] names)
        {
            string ext = Environment.OSVersion.Platform == PlatformID.Unix ? string.Empty : ".exe";
            foreach (string name in names)
            {
                foreach (string folder in new[] { "bin", "sbin" })
                {
                    string file = Path.Combine(basePath ?? string.Empty, folder, name + ext);
                    if (File.Exists(file))
                        return file;
                }
            }
            return null;
        }
    }
}
