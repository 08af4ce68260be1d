/*
 * Integration tests of the SolsaFen core library against the project's own MariaDB server, which
 * is started from a temporary project folder. NewProject builds that folder from the templates and
 * writes a free port into its connection string. DbMain.OpenProjectDatabase then starts the server
 * and creates the database, and DeleteProject removes the folder afterwards. The main test
 * registers the plug-in devices, runs a JLog file into a data table, and checks the stored rows
 * plus the CSV and KML exports. SolsaFenDbTests share one SolsaFenDbFixture for smaller database
 * checks. The static helpers (ports, polling, raw SQL reads) are also used by the LvCmd tests.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Devart.Data.MySql;
using LvLogger;
using SolsaFen;
using SolsaFen.Database;
using SolsaFen.Device;
using SolsaFen.Export;
using SolsaFen.Project;
using SyleNo;
using Xunit;

namespace Robotics.Tests
{
    /// <summary>
    /// The core library on a temporary project folder made from the templates, with the project's
    /// own MariaDB server started and stopped through DbMain.
    /// </summary>
    [Collection("Logger")]
    public class SolsaFenTests
    {
        /// <summary>
        /// The base directory with exactly one trailing '/'; TrimEnd first removes any '/' or '\'
        /// already there.
        /// </summary>
        public static readonly string AppPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + "/";
        /// <summary>
        /// Test input files live beside bin/, in tests/data/solsafen/.
        /// </summary>
        private static readonly string Data = Path.GetFullPath(Path.Combine(AppPath, "..", "tests", "data", "solsafen")) + "/";

        public SolsaFenTests()
        {
            // The logger is initialised only once, whichever test class runs first.
            if (Logger.Main == null) Logger.LoggerInit(false);
        }

        [Fact]
        public void JLogFileRunsThroughThePipelineIntoTheProjectDatabaseAndExports()
        {
            SettingsProject conf;
            string ws = NewProject(null, out conf);
            // The same database path is used later to stop the server in the finally block.
            string dbPath = DbPrepare.GetDatabasePath(conf.DatabaseType);
            string conn = conf.DatabaseConnectionString;
            try
            {
                // DbLocalCreatedOnline means a local server was started and the database created.
                // conn is passed by ref, and all later queries use the string as it comes back.
                Assert.Equal(DbStates.DbLocalCreatedOnline, DbMain.OpenProjectDatabase(conf, ws, dbPath, ref conn));
                // A new project database holds exactly these six tables, compared in sorted order.
                Assert.Equal(new[] { "device_settings", "devices", "project", "project_settings", "sensor_reconfig", "sensors" },
                    DbTables.GetTables(conn).OrderBy(t => t));
                Assert.Equal(conf.ProjectGuid.ToString(), DbMain.ReadProjectSettingString(conn, "GUID"));

                var usable = new List<DeviceToFile>();
                // Fills usable with the devices found in the plug-in DLLs chosen by the project
                // settings.
                DbDevice.InsertDevice(DllManager.GetDeviceDlls(AppPath, conf.DeviceSingle, conf.DeviceSearchPath, conf.DeviceFileFilter), usable, conn, false);
                var jlog = usable.Single(d => d.DeviceClassName == "JLog.JLog1");
                Assert.Equal(jlog.DeviceDatabaseId, DbDevice.GetIdForDevice(conn, jlog.DeviceGuid));
                // The JLog 1.x model registers 18 sensors, the same count the REST test expects.
                Assert.Equal(18, Convert.ToInt32(Scalar(conn, "SELECT COUNT(*) FROM sensors WHERE DeviceID = " + jlog.DeviceDatabaseId)));

                var device = DevicePluginFixture.NewDevice(conn, jlog);
                device.DbWriteInterval = conf.DatabaseWriteInterval;
                string table = device.DbDataTableList.Single();
                string file = ws + "Files/jlog1.log";
                // The log is copied into the project's Files folder, and the device reads it from
                // there.
                File.Copy(Data + "jlog1.log", file);
                DevicePluginFixture.RunFile(conn, device, file);

                // Factor 0.1 on U-BEC; the 17-field line has no Capacity; only the first row breaks.
                string[][] lines = File.ReadAllLines(file).Select(l => l.Split(';')).ToArray();
                // Ordering by ID makes row i match file line i.
                var rows = Rows(conn, "SELECT `U-BEC`, `Capacity`, `Break`, `BreakName` FROM `" + table + "` ORDER BY ID;");
                Assert.Equal(lines.Length, rows.Count);
                for (int i = 0; i < rows.Count; i++)
                {
                    Assert.Equal(double.Parse(lines[i][3], CultureInfo.InvariantCulture) * 0.1, (double)rows[i][0], 6);
                    // A NULL Break reads as DBNull, whose ToString is empty, so NULL and an empty
                    // string both pass for rows after the first.
                    Assert.Equal(i == 0 ? "1" : string.Empty, rows[i][2].ToString());
                }
                Assert.Equal(1200.0, rows[0][1]);
                // Row 5 comes from the 17-field line, which has no Capacity value, so it is NULL.
                Assert.Equal(DBNull.Value, rows[5][1]);
                Assert.StartsWith("Data - j1 (", (string)rows[0][3]);
                // The import makes one dataset, running from ID 1 to the last line's ID.
                var dataset = DbProject.GetStartEndList(conn, table).Single();
                Assert.Equal(1, dataset.StartId);
                Assert.Equal(lines.Length, dataset.EndId);

                // The CSV holds a title line, a header line, then one line per row. Empty entries
                // are dropped, which removes the trailing line end; both "\r\n" and "\n" are
                // accepted.
                string[] csv = Dataset.ExportToCsv(conn, "JLog", table, 1, -1, ";", true, true, true, false, null)
                    .Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                string[] header = csv[1].Split(';');
                Assert.Equal("JLog", csv[0]);
                Assert.Equal(lines.Length + 2, csv.Length);
                Assert.Equal("5.7", csv.Last().Split(';')[Array.IndexOf(header, "U-BEC")]);
                // A NULL Capacity is written as the text "null" in the CSV.
                Assert.Equal("null", csv.Last().Split(';')[Array.IndexOf(header, "Capacity")]);

                // Temp-BEC 30,30,31,31,32,32 gives three colour runs; the last run ends with the last row.
                var kml = XDocument.Parse(Kml.ExportToKml(conn, "JLog", table, 1, -1, "U-BEC", "U-BAT", "RPM-Motor", "Temp-BEC", 0, null, CultureInfo.InvariantCulture));
                // The export uses the KML 2.2 namespace, so the element names must be qualified
                // with it.
                XNamespace ns = "http://earth.google.com/kml/2.2";
                var track = kml.Descendants(ns + "Folder").First().Descendants(ns + "coordinates").Select(c => c.Value).ToList();
                Assert.Equal(3, track.Count);
                // The last colour run ends with the file's last two points.
                Assert.EndsWith("5.6,11.4,94000 5.7,11.3,95000", track.Last());
            }
            finally
            {
                // The server is stopped and the folder deleted even when an assertion above fails.
                DbMain.StopMysqlLinux(dbPath, ws);
                DeleteProject(ws);
            }
            string err;
            // After the stop the connection must fail, which shows the server really ended.
            Assert.False(DbMain.TestDbConnection(conn, out err));
        }

        [Fact]
        public void ServerThatDoesNotAnswerGivesErrorStatesAndNoServerIsStarted()
        {
            // The whole test must finish in under 20 s, which is the connection timeout used
            // below.
            var watch = Stopwatch.StartNew();
            string err;
            // Nothing listens on a fresh free port, so the test must fail and return an error
            // text.
            Assert.False(DbMain.TestDbConnection("SERVER=127.0.0.1;PORT=" + FreePort() + ";USERID=root;PASSWORD=;PROTOCOL=tcp;POOLING=false;Connection Timeout=20;", out err));
            Assert.NotEmpty(err);

            // 127.0.0.2 is not one of this machine's own addresses, so its project server is remote.
            SettingsProject conf;
            string ws = NewProject("127.0.0.2", out conf);
            try
            {
                string conn = conf.DatabaseConnectionString;
                // DbRemoteOffline: no local server configuration file is written, and the
                // connection string gets no DATABASE= part.
                Assert.Equal(DbStates.DbRemoteOffline, DbMain.OpenProjectDatabase(conf, ws, DbPrepare.GetDatabasePath(conf.DatabaseType), ref conn));
                Assert.False(File.Exists(ws + "LogViewStudioMySql.cnf"));
                Assert.DoesNotContain("DATABASE=", conn);

                // A connection string without a SERVER part gives DbUndefined.
                string noServer = "PORT=3306;USERID=root;";
                Assert.Equal(DbStates.DbUndefined, DbMain.OpenProjectDatabase(conf, ws, DbPrepare.GetDatabasePath(conf.DatabaseType), ref noServer));
            }
            finally
            {
                DeleteProject(ws);
            }
            Assert.True(watch.Elapsed.TotalSeconds < 20);
        }

        [Fact]
        public void OnlyThisMachinesOwnNamesAreLocal()
        {
            Assert.True(DbMain.IsLocalHost("localhost"));
            Assert.True(DbMain.IsLocalHost("127.0.0.1"));
            Assert.True(DbMain.IsLocalHost(Environment.MachineName));
            Assert.False(DbMain.IsLocalHost("127.0.0.2"));
            Assert.False(DbMain.IsLocalHost("db.example"));
        }

        [Fact]
        public void DslogDebugConnectionWritesEachEntryToItsTextFile()
        {
            SettingsProject conf;
            string ws = NewProject(null, out conf);
            try
            {
                // The dslog connection in the project's Debug settings makes ApplyDebugSettings
                // send SmartInspect entries to this text file.
                string log = ws + "Logs/debug.txt";
                FolderHandling.InsertConfigString(ws, "/LogViewStudio/Debug/Connection", "dslog(filename=\"" + log + "\")");
                var si = new Gurock.SmartInspect.SmartInspect("Test") { Enabled = true };
                new SettingsProject(ws).ApplyDebugSettings(si);
                si.AddSession("Probe", true).LogWarning("charger {0} hot", 7);
                si.AddSession("Probe", true).LogSql("Query", "SELECT 1;");
                string[] lines = File.ReadAllLines(log);
                Assert.Matches(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3} Warning +Probe .* charger 7 hot$", lines[0]);
                // An SQL entry puts its title on one line and the statement on the next.
                Assert.EndsWith("Query", lines[1]);
                Assert.Equal("SELECT 1;", lines[2]);
            }
            finally
            {
                DeleteProject(ws);
            }
        }

        /// <summary>
        /// A project folder from the application's templates with a free port for its server, and
        /// with host as server address when given.
        /// </summary>
        public static string NewProject(string host, out SettingsProject conf)
        {
            // Each project gets its own folder in the temp directory; the "N" format writes the
            // GUID as 32 hex digits without dashes.
            string ws = Path.Combine(Path.GetTempPath(), "solsafen_" + Guid.NewGuid().ToString("N")) + "/";
            Assert.True(FolderHandling.CreateProjectFolder(ws, AppPath, "mysql5.6", false));
            Assert.True(FolderHandling.CheckFolder(ws));
            int port = FreePort();
            string conn = XDocument.Load(ws + "LogViewStudio.xml").Root.Element("Database").Element("ConnectionString").Value;
            conn = Regex.Replace(conn, @"PORT=\d+", "PORT=" + port, RegexOptions.IgnoreCase);
            if (host != null)
                conn = Regex.Replace(conn, @"SERVER=[^;]*", "SERVER=" + host, RegexOptions.IgnoreCase);
            // ServerPort and the connection string get the same port, so the server that is
            // started and the client agree.
            FolderHandling.InsertConfigString(ws, "/LogViewStudio/Database/ServerPort", port.ToString());
            FolderHandling.InsertConfigString(ws, "/LogViewStudio/Database/ConnectionString", conn);
            // Settings are read only after both values have been written.
            conf = new SettingsProject(ws);
            return ws;
        }

        public static void DeleteProject(string ws)
        {
            try
            {
                // An IOException, such as one caused by a file that is still open, leaves the
                // folder in place instead of failing the test.
                Directory.Delete(ws, true);
            }
            catch (IOException)
            {
            }
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free port; the listener is stopped so the caller can
            // bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Checks the condition every 100 ms and returns false once more than the given seconds
        /// have passed. A condition that is already true returns at once.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int seconds)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > seconds)
                    return false;
                Thread.Sleep(100);
            }
            return true;
        }

        public static object Scalar(string conn, string sql)
        {
            // First column of the first row; a query with no rows throws.
            return Rows(conn, sql)[0][0];
        }

        /// <summary>
        /// Each row is an object[] in column order, with SQL NULL as DBNull. A statement that
        /// returns no rows, such as an INSERT, gives an empty list. The connection is closed in
        /// every case.
        /// </summary>
        public static List<object[]> Rows(string conn, string sql)
        {
            var rows = new List<object[]>();
            var connection = new MySqlConnection(conn);
            connection.Open();
            try
            {
                var reader = new MySqlCommand(sql, connection).ExecuteReader();
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
                reader.Close();
            }
            finally
            {
                connection.Close();
            }
            return rows;
        }
    }

    [Collection("Logger")]
    public class SolsaFenDbTests : IClassFixture<SolsaFenDbFixture>
    {
        private readonly SolsaFenDbFixture f;

        public SolsaFenDbTests(SolsaFenDbFixture fixture)
        {
            f = fixture;
        }

        [Fact]
        public void DllsWithoutDevicesAreSkipped()
        {
            // A text file with a .dll name is passed together with two assemblies that hold no
            // devices. None of them may add a device, and none may throw.
            string notAssembly = f.Ws + "Files/Plain.dll";
            File.WriteAllText(notAssembly, "no assembly");
            var found = new List<DeviceToFile>();
            DbDevice.InsertDevice(new List<string> { SolsaFenTests.AppPath + "SolsaFen.dll", SolsaFenTests.AppPath + "SyleNo.dll", notAssembly }, found, f.Conn, false);
            Assert.Empty(found);
            // The base device class itself gives no instance.
            Assert.Null(DllManager.GetInstance(SolsaFenTests.AppPath + "SolsaFen.dll", "SolsaFen.Device.DeviceBase", f.Conn, false));
            // The filter is a ';'-separated list; the missing NoSuch.dll is left out, and only
            // JLog.dll is returned.
            Assert.Equal(new[] { SolsaFenTests.AppPath + "JLog.dll" }, DllManager.GetDeviceDlls(SolsaFenTests.AppPath, "", ".", "NoSuch.dll;JLog.dll"));
        }

        [Fact]
        public void LockedClassesAreNotRegisteredAndTheirModelsAre()
        {
            // The locked base class is not registered, but a model derived from it is; its own
            // instance reports Locked and has no database id (-1).
            Assert.DoesNotContain(f.Devices, d => d.DeviceClassName == "JLog.JLog2XBase");
            Assert.Contains(f.Devices, d => d.DeviceClassName == "JLog.JLog25Celsius");
            var locked = DllManager.GetInstance(SolsaFenTests.AppPath + "JLog.dll", "JLog.JLog2XBase", f.Conn, false);
            Assert.True(locked.Locked);
            Assert.Equal(-1, DbDevice.GetIdForDevice(f.Conn, locked.Guid));
        }

        [Fact]
        public void CloneOfADeviceKeepsTheOriginalAsDeviceId()
        {
            var jlog = f.Devices.Single(d => d.DeviceClassName == "JLog.JLog1");
            // The clone gets a new id, and its Clone column points to the original. A lookup by
            // GUID still returns the original.
            int clone = DbDevice.CloneDevice(f.Conn, jlog.DeviceGuid);
            Assert.NotEqual(jlog.DeviceDatabaseId, clone);
            Assert.Equal(jlog.DeviceDatabaseId, Convert.ToInt32(SolsaFenTests.Scalar(f.Conn, "SELECT Clone FROM devices WHERE ID = " + clone)));
            Assert.Equal(jlog.DeviceDatabaseId, DbDevice.GetIdForDevice(f.Conn, jlog.DeviceGuid));
        }

        [Fact]
        public void SavedSourceSettingsComeBackUnchanged()
        {
            int projId;
            var device = f.NewJLog1(out projId);
            var file = device.Sources.OfType<DsFile>().First();
            device.SourceUsed = file;
            file.FileName = @"C:\data\jlog 1.log";
            // A row for another host and the same source is inserted directly; saving for this
            // host must leave it alone.
            SolsaFenTests.Rows(f.Conn, "INSERT INTO device_settings (ProjectID, Host, SourceClass, Value) VALUES (" + projId + ", 'otherhost', '" + typeof(DsFile).FullName + "', 'other');");
            // Two rounds check that saving again updates the stored value. FileName is cleared
            // before each load, so the value must come from the database.
            for (int i = 0; i < 2; i++)
            {
                DeviceHelper.SaveSourceSettingsToDb(f.Conn, device);
                file.FileName = null;
                Assert.NotNull(DeviceHelper.LoadSourceSettings(f.Conn, device));
                Assert.Equal(@"C:\data\jlog 1.log", file.FileName);
            }
            // another host's row for the same source keeps its own value
            Assert.Equal("other", SolsaFenTests.Scalar(f.Conn, "SELECT Value FROM device_settings WHERE Host = 'otherhost' AND ProjectID = " + projId));
        }

        [Fact]
        public void HostInUseIsWrittenWhereShowProjectAndTheSourceLoaderReadIt()
        {
            int projId;
            var device = f.NewJLog1(out projId);
            device.SourceUsed = device.Sources.OfType<DsFile>().First();
            DeviceHelper.SaveSourceSettingsToDb(f.Conn, device);
            // Active plus the host saved with the source settings makes ShowProject print "[Used :
            // <machine>]".
            DbSettings.WriteActive(f.Conn, projId, true);
            Assert.Contains("[Used : " + Environment.MachineName + "]", ShowProjectLine(projId));

            // Once another host is the active input host, loading source settings on this host
            // returns null.
            DbSettings.SetInputActiveHost(f.Conn, projId, true, "otherhost");
            Assert.Equal("otherhost", DbSettings.ReadSetting(f.Conn, projId, "Host"));
            Assert.Null(DeviceHelper.LoadSourceSettings(f.Conn, device));

            DbSettings.WriteActive(f.Conn, projId, false);
            Assert.Contains("[Unused]", ShowProjectLine(projId));
        }

        [Fact]
        public void OpenRawDatasetIsClosedAtTheTablesLastRowOnlyWhenItHasRows()
        {
            int projId;
            var device = f.NewJLog1(out projId);
            // An empty data table with one channel and one open raw dataset.
            string table = DbData.CreateDataTable(f.Conn, device.DeviceId, 1);
            int channel = DbProject.CreateChannel(f.Conn, projId, device.DeviceId, 1, 1, table);
            int dataset = DbProject.CreateRawDataset(f.Conn, "Data", channel, projId, device.DeviceId, 1, table, 1, null);

            // With no rows in the table, the dataset's end ID stays NULL.
            DbProject.FixRawDatasetEndIDs(f.Conn);
            Assert.Equal(DBNull.Value, SolsaFenTests.Scalar(f.Conn, "SELECT DatasetEndID FROM project WHERE ID = " + dataset));

            // Two inserts give IDs 1 and 2, so the end ID becomes 2, the table's last row.
            DbMain.ExecUpdate(f.Conn, "INSERT INTO `" + table + "` (`Date`) VALUES (NOW());INSERT INTO `" + table + "` (`Date`) VALUES (NOW());");
            DbProject.FixRawDatasetEndIDs(f.Conn);
            Assert.Equal(2, Convert.ToInt32(SolsaFenTests.Scalar(f.Conn, "SELECT DatasetEndID FROM project WHERE ID = " + dataset)));
        }

        [Fact]
        public void StoredProjectGuidIsKept()
        {
            string guid = DbMain.ReadProjectSettingString(f.Conn, "GUID");
            // A GUID that is already stored is kept; project_settings still holds exactly one row.
            DbMain.InsertProjectGuid(f.Conn, Guid.NewGuid());
            Assert.Equal(guid, DbMain.ReadProjectSettingString(f.Conn, "GUID"));
            Assert.Equal(1, Convert.ToInt32(SolsaFenTests.Scalar(f.Conn, "SELECT COUNT(*) FROM project_settings")));
            // An unknown key reads as null.
            Assert.Null(DbMain.ReadProjectSettingString(f.Conn, "NoSuchKey"));
        }

        [Fact]
        public void AddedHostGetsAnAccountOfTheConnectionsUser()
        {
            // The new host gets a row in mysql.user for root, the user named in the fixture's
            // connection string.
            Assert.True(DbMain.AddHostForAccess(f.Conn, "192.0.2.10"));
            Assert.Equal(1, Convert.ToInt32(SolsaFenTests.Scalar(f.Conn, "SELECT COUNT(*) FROM mysql.user WHERE User = 'root' AND Host = '192.0.2.10'")));
        }

        private string ShowProjectLine(int projId)
        {
            // Console output is captured and restored in finally, even if ShowProject throws.
            // Single then requires exactly one line that starts, after indentation, with "<id> -
            // Device".
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                DbProject.ShowProject(f.Conn, true);
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString().Split('\n').Single(l => l.TrimStart().StartsWith(projId + " - Device"));
        }
    }
}
