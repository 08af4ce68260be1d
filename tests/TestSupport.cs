using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using LvLogger;
using SolsaFen;
using SolsaFen.Database;
using SolsaFen.Device;
using SyleNo;
using Xunit;
using Rows = System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>>;

namespace Robotics.Tests
{
    /// <summary>
    /// One temporary project whose server is started once through DbMain, with the JLog devices
    /// registered, for the rules of the database layer.
    /// </summary>
    public class SolsaFenDbFixture : IDisposable
    {
        public string Ws { get; }
        public string Conn { get; }
        public string DbPath { get; }
        public List<DeviceToFile> Devices { get; } = new List<DeviceToFile>();

        public SolsaFenDbFixture()
        {
            if (Logger.Main == null) Logger.LoggerInit(false);
            SettingsProject conf;
            Ws = SolsaFenTests.NewProject(null, out conf);
            DbPath = DbPrepare.GetDatabasePath(conf.DatabaseType);
            string conn = conf.DatabaseConnectionString;
            var state = DbMain.OpenProjectDatabase(conf, Ws, DbPath, ref conn);
            Conn = conn;
            Assert.Equal(DbStates.DbLocalCreatedOnline, state);
            DbDevice.InsertDevice(new List<string> { SolsaFenTests.AppPath + "JLog.dll" }, Devices, Conn, false);
        }

        public DeviceBase NewJLog1(out int projId)
        {
            var jlog = Devices.Single(d => d.DeviceClassName == "JLog.JLog1");
            projId = DbProject.CreateDevice(Conn, jlog.DeviceName, null, jlog.DeviceDatabaseId, -1);
            var device = DllManager.GetInstance(jlog.DeviceAssembly, jlog.DeviceClassName, Conn, false);
            device.ProjectId = projId;
            device.DeviceId = jlog.DeviceDatabaseId;
            return device;
        }

        public void Dispose()
        {
            DbMain.StopMysqlLinux(DbPath, Ws);
            SolsaFenTests.DeleteProject(Ws);
        }
    }

    /// <summary>
    /// The shared database fixture with every device plug-in registered, and the ways to run a
    /// device: set up in the project as the device dialog does, then fed from a file or a device
    /// stand-in.
    /// </summary>
    public class DevicePluginFixture : SolsaFenDbFixture
    {
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(SolsaFenTests.AppPath, "..", "stubs", "devices"));
        public static readonly string Data = Path.GetFullPath(Path.Combine(SolsaFenTests.AppPath, "..", "tests", "data")) + "/";

        /// <summary>The second of the last data tables made per connection and device.</summary>
        private static readonly Dictionary<string, string> tableSeconds = new Dictionary<string, string>();

        public DevicePluginFixture()
        {
            DbDevice.InsertDevice(new[] { "VelbeLia", "OpenFormat", "Skyrc", "Hyperion", "Welvoria", "Eagletree", "Flytrex", "ElvaTec" }
                .Select(d => SolsaFenTests.AppPath + d + ".dll").ToList(), Devices, Conn, false);
        }

        public DeviceBase NewDevice(string className)
        {
            return NewDevice(Conn, Devices.Single(d => d.DeviceClassName == className));
        }

        /// <summary>
        /// Adds the device to the project as the device dialog does: a zero-sensor device gets its
        /// own clone of the devices row (its runtime sensors go there), then the device item and
        /// one data table and channel item per channel. Data tables of one device made in the same
        /// second get the same name, so a second set of one device waits for a new second.
        /// </summary>
        public static DeviceBase NewDevice(string conn, DeviceToFile entry)
        {
            int cloneId = entry.DeviceZeroSensor ? DbDevice.CloneDevice(conn, entry.DeviceGuid) : -1;
            int tableDeviceId = cloneId > -1 ? cloneId : entry.DeviceDatabaseId;
            var device = DllManager.GetInstance(entry.DeviceAssembly, entry.DeviceClassName, conn, false);
            device.ProjectId = DbProject.CreateDevice(conn, entry.DeviceName, "Device " + entry.DeviceName, entry.DeviceDatabaseId, cloneId);
            device.DeviceId = tableDeviceId;
            device.DbWriteInterval = 100;
            string key = conn + "|" + tableDeviceId, last;
            lock (tableSeconds)
            {
                while (tableSeconds.TryGetValue(key, out last) && Second() == last) Thread.Sleep(50);
                for (int ch = 1; ch <= entry.DeviceChannel; ch++)
                {
                    string table = DbData.CreateDataTable(conn, tableDeviceId, ch);
                    device.DbProjBaseChannelId.Add(DbProject.CreateChannel(conn, device.ProjectId, tableDeviceId, ch, entry.DeviceChannel, table));
                    device.DbDataTableList.Add(table);
                }
                tableSeconds[key] = Second();
            }
            return device;
        }

        private static string Second()
        {
            return DateTime.Now.ToString("yyyyMMdd_HHmmss");
        }

        /// <summary>A copy of tests/data/path in a folder of its own under Files (devices name datasets after the file).</summary>
        public string Copy(string path)
        {
            string file = Ws + "Files/" + Guid.NewGuid().ToString("N") + "/" + Path.GetFileName(path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.Copy(Data + path, file);
            return file;
        }

        /// <summary>Points the device's file or binary source at the file and saves it for this host.</summary>
        public static void UseFile(string conn, DeviceBase device, string file)
        {
            device.SourceUsed = device.Sources.Single(s => s is DsFile || s is DsBinary);
            Assert.True(device.SourceUsed.SetSetting(file));
            DeviceHelper.SaveSourceSettingsToDb(conn, device);
        }

        public void RunFile(DeviceBase device, string file)
        {
            RunFile(Conn, device, file);
        }

        /// <summary>Reads the file through the device, marked active, until the file's end stops it and marks it inactive.</summary>
        public static void RunFile(string conn, DeviceBase device, string file)
        {
            UseFile(conn, device, file);
            Assert.Equal(DeviceBase.StartResult.Ok, device.Start());
            DbSettings.WriteActive(conn, device.ProjectId, true);
            bool ended = SolsaFenTests.WaitFor(() => !device.Active, 60);
            if (device.Active) device.Stop();
            Assert.True(ended, "the file was not read to its end");
            Assert.False(DbSettings.ReadActive(conn, device.ProjectId));
        }

        /// <summary>A new device of the class run on a copy of tests/data/path.</summary>
        public DeviceBase RunFile(string className, string path)
        {
            var device = NewDevice(className);
            RunFile(device, Copy(path));
            return device;
        }

        /// <summary>
        /// Starts a stand-in from stubs/devices on a pseudo-terminal at LINK, points the source
        /// chosen by setSource at it, runs the device until rowCount rows are stored (and 300 ms
        /// more, for rows that must not come) and returns what the stand-in printed.
        /// </summary>
        public List<string> RunStandIn(DeviceBase device, string standIn, string args, Action<string> setSource, int rowCount)
        {
            string link = Path.Combine(Ws, "tty_" + Guid.NewGuid().ToString("N"));
            var printed = new List<string>();
            var stub = StartStandIn(standIn, args.Replace("LINK", link));
            stub.OutputDataReceived += (s, e) => { if (e.Data != null) lock (printed) printed.Add(e.Data); };
            stub.BeginOutputReadLine();
            try
            {
                Assert.True(SolsaFenTests.WaitFor(() => File.Exists(link), 10));
                setSource(link);
                Assert.Equal(DeviceBase.StartResult.Ok, device.Start());
                try
                {
                    SolsaFenTests.WaitFor(() => !device.Active || device.DbDataTableList.Sum(t => DbData.GetRowCount(Conn, t, 0, int.MaxValue)) >= rowCount, 30);
                    Thread.Sleep(300);
                    Assert.True(device.Active, "the device stopped on an error");
                }
                finally
                {
                    if (device.Active) device.Stop();
                }
            }
            finally
            {
                StopStandIn(stub);
            }
            lock (printed) return printed.ToList();
        }

        /// <summary>Starts a script of stubs/devices with the arguments, its output redirected.</summary>
        public static Process StartStandIn(string script, string args)
        {
            return Process.Start(new ProcessStartInfo("python3", Path.Combine(Stubs, script) + " " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
        }

        public static void StopStandIn(Process stub)
        {
            if (!stub.HasExited) stub.Kill();
            stub.WaitForExit();
        }

        /// <summary>A new device of the class run by RunStandIn on its Linux serial source; returns its tables.</summary>
        public List<Rows> RunSerial(string className, string standIn, string args, int rowCount)
        {
            var device = NewDevice(className);
            var source = device.Sources.OfType<DsSerialLinux>().Single();
            RunStandIn(device, standIn, args, link => { source.Serial.PortName = link; device.SourceUsed = source; }, rowCount);
            return Tables(device);
        }

        /// <summary>RunSerial with serial_pty.py sending the 'hex:' frames.</summary>
        public List<Rows> RunSerial(string className, string hexFrames, int rowCount)
        {
            return RunSerial(className, "serial_pty.py", "--delay 1 LINK " + hexFrames, rowCount);
        }

        /// <summary>Frames (Windows-1252 text) as 'hex:' frames for serial_pty.py.</summary>
        public static string Hex(IEnumerable<string> frames)
        {
            return string.Join(" ", frames.Select(x => "hex:" + BitConverter.ToString(Encoding.GetEncoding(1252).GetBytes(x)).Replace("-", "")));
        }

        /// <summary>The lines of a file as 'hex:' frames for serial_pty.py.</summary>
        public static string HexLines(string file)
        {
            string text = Encoding.GetEncoding(1252).GetString(File.ReadAllBytes(file));
            return Hex(text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Select(l => l + "\r\n"));
        }

        public Rows Table(string table)
        {
            var rows = new Rows();
            var conn = new Devart.Data.MySql.MySqlConnection(Conn);
            conn.Open();
            var reader = new Devart.Data.MySql.MySqlCommand("SELECT * FROM `" + table + "` ORDER BY ID;", conn).ExecuteReader();
            while (reader.Read())
                rows.Add(Enumerable.Range(0, reader.FieldCount).ToDictionary(reader.GetName, reader.GetValue));
            reader.Close();
            conn.Close();
            return rows;
        }

        public List<Rows> Tables(DeviceBase device)
        {
            return device.DbDataTableList.Select(Table).ToList();
        }

        /// <summary>Each column holds its value, or SQL NULL where null is given.</summary>
        public static void AssertValues(Dictionary<string, object> row, params object[] columnsAndValues)
        {
            for (int i = 0; i < columnsAndValues.Length; i += 2)
            {
                string column = (string)columnsAndValues[i];
                object expected = columnsAndValues[i + 1];
                if (expected == null)
                    Assert.True(row[column] == DBNull.Value, column + " is not NULL but " + row[column]);
                else
                    Assert.True(row[column] != DBNull.Value && Math.Abs(Convert.ToDouble(expected) - Convert.ToDouble(row[column])) < 1e-9,
                        string.Format("{0}: expected {1}, stored {2}", column, expected, row[column]));
            }
        }

        /// <summary>Break '1' with the name on a dataset's first row, NULL in both otherwise.</summary>
        public static void AssertBreak(Dictionary<string, object> row, string name)
        {
            if (name == null)
            {
                Assert.Equal(DBNull.Value, row["Break"]);
                Assert.Equal(DBNull.Value, row["BreakName"]);
            }
            else
            {
                Assert.Equal("1", Convert.ToString(row["Break"], CultureInfo.InvariantCulture));
                Assert.Equal(name, row["BreakName"]);
            }
        }

        public static void AssertRow(Dictionary<string, object> row, string breakName, params object[] columnsAndValues)
        {
            AssertValues(row, columnsAndValues);
            AssertBreak(row, breakName);
        }

        public static void AssertRow<T>(Dictionary<string, object> row, string breakName, IDictionary<string, T> expected)
        {
            AssertRow(row, breakName, expected.SelectMany(c => new object[] { c.Key, c.Value }).ToArray());
        }
    }
}
