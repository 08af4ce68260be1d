using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using SolsaFen.Database;
using SolsaFen.Device;
using SyleNo;
using Xunit;

namespace Robotics.Tests
{
    /// <summary>
    /// The shared database fixture (a temporary project started once through DbMain) with the
    /// VelbeLia, OpenFormat and Skyrc devices registered, and the ways to run one of them: set up
    /// in the project as the device dialog does, then fed from a file or a device stand-in.
    /// </summary>
    public class DevicePluginFixture : SolsaFenDbFixture
    {
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(SolsaFenTests.AppPath, "..", "stubs", "devices"));
        public static readonly string Data = Path.GetFullPath(Path.Combine(SolsaFenTests.AppPath, "..", "tests", "data")) + "/";

        public DevicePluginFixture()
        {
            DbDevice.InsertDevice(new List<string> { SolsaFenTests.AppPath + "VelbeLia.dll", SolsaFenTests.AppPath + "OpenFormat.dll", SolsaFenTests.AppPath + "Skyrc.dll" },
                Devices, Conn, false);
        }

        /// <summary>
        /// A device item with one data table and channel item per channel; a zero-sensor device
        /// gets its own clone of the devices row, which its runtime sensors are added to.
        /// </summary>
        public DeviceBase NewDevice(string className)
        {
            var entry = Devices.Single(d => d.DeviceClassName == className);
            int cloneId = entry.DeviceZeroSensor ? DbDevice.CloneDevice(Conn, entry.DeviceGuid) : -1;
            int tableDeviceId = cloneId > -1 ? cloneId : entry.DeviceDatabaseId;
            var device = DllManager.GetInstance(entry.DeviceAssembly, entry.DeviceClassName, Conn, false);
            device.ProjectId = DbProject.CreateDevice(Conn, entry.DeviceName, "Device " + entry.DeviceName, entry.DeviceDatabaseId, cloneId);
            device.DeviceId = tableDeviceId;
            for (int ch = 1; ch <= entry.DeviceChannel; ch++)
            {
                string table = DbData.CreateDataTable(Conn, tableDeviceId, ch);
                device.DbProjBaseChannelId.Add(DbProject.CreateChannel(Conn, device.ProjectId, tableDeviceId, ch, entry.DeviceChannel, table));
                device.DbDataTableList.Add(table);
            }
            device.DbWriteInterval = 100;
            return device;
        }

        /// <summary>Reads the file through the device's file source until the device stops at its end.</summary>
        public void RunFile(DeviceBase device, string file)
        {
            device.SourceUsed = device.Sources.OfType<DsFile>().Single();
            ((DsFile)device.SourceUsed).FileName = file;
            Assert.Equal(DeviceBase.StartResult.Ok, device.Start());
            bool ended = SolsaFenTests.WaitFor(() => !device.Active, 60);
            if (device.Active) device.Stop();
            Assert.True(ended, "the file was not read to its end");
        }

        /// <summary>
        /// Starts a stand-in from stubs/devices on a pseudo-terminal at LINK, points the source
        /// chosen by setSource at it, runs the device until rowCount rows are stored and returns
        /// what the stand-in printed.
        /// </summary>
        public List<string> RunStandIn(DeviceBase device, string standIn, string args, Action<string> setSource, int rowCount)
        {
            string link = Path.Combine(Ws, "tty_" + Guid.NewGuid().ToString("N"));
            var printed = new List<string>();
            var stub = Process.Start(new ProcessStartInfo("python3", Path.Combine(Stubs, standIn) + " " + args.Replace("LINK", link))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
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
                    Assert.True(device.Active, "the device stopped on an error");
                }
                finally
                {
                    if (device.Active) device.Stop();
                }
            }
            finally
            {
                stub.Kill();
                stub.WaitForExit();
            }
            lock (printed) return printed.ToList();
        }

        /// <summary>The lines of a file as 'hex:' frames for serial_pty.py.</summary>
        public static string HexLines(string file)
        {
            string text = Encoding.GetEncoding(1252).GetString(File.ReadAllBytes(file));
            return string.Join(" ", text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(l => "hex:" + BitConverter.ToString(Encoding.GetEncoding(1252).GetBytes(l + "\r\n")).Replace("-", "")));
        }

        public List<Dictionary<string, object>> Table(string table)
        {
            var conn = new Devart.Data.MySql.MySqlConnection(Conn);
            conn.Open();
            var rows = new List<Dictionary<string, object>>();
            var reader = new Devart.Data.MySql.MySqlCommand("SELECT * FROM `" + table + "` ORDER BY ID;", conn).ExecuteReader();
            while (reader.Read())
                rows.Add(Enumerable.Range(0, reader.FieldCount).ToDictionary(reader.GetName, reader.GetValue));
            reader.Close();
            conn.Close();
            return rows;
        }

        public static void AssertValues(Dictionary<string, object> row, params object[] columnsAndValues)
        {
            for (int i = 0; i < columnsAndValues.Length; i += 2)
            {
                string column = (string)columnsAndValues[i];
                if (columnsAndValues[i + 1] == null)
                    Assert.True(row[column] == DBNull.Value, column + " is not NULL but " + row[column]);
                else
                    Assert.True(Math.Abs(Convert.ToDouble(columnsAndValues[i + 1]) - Convert.ToDouble(row[column])) < 1e-9,
                        string.Format("{0}: expected {1}, stored {2}", column, columnsAndValues[i + 1], row[column]));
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
    }

    [Collection("Logger")]
    public class VelbeLiaTests : IClassFixture<DevicePluginFixture>
    {
        private readonly DevicePluginFixture f;

        public VelbeLiaTests(DevicePluginFixture fixture)
        {
            f = fixture;
        }

        /// <summary>
        /// tests/data/velbelia/av4ms.txt over the serial stand-in: a § flag line opens a run, each
        /// '$' line goes scaled to its table; the '$4', '#' and malformed 'X' lines store nothing,
        /// and a '$1' line with 9 fields is stored with the cells it lacks as 0.
        /// </summary>
        [Fact]
        public void Av4MsStoresScaledLinesPerTableAfterTheFlagLine()
        {
            var device = f.NewDevice("VelbeLia.Av4Ms");
            var source = device.Sources.OfType<DsSerialLinux>().Single();
            f.RunStandIn(device, "serial_pty.py", "--delay 1 LINK " + DevicePluginFixture.HexLines(DevicePluginFixture.Data + "velbelia/av4ms.txt"),
                link => { source.Serial.PortName = link; device.SourceUsed = source; }, 7);

            var tables = device.DbDataTableList.Select(f.Table).ToList();
            Assert.Equal(new[] { 3, 1, 1, 1, 1 }, tables.Select(t => t.Count));
            string name = (string)tables[0][0]["BreakName"];
            Assert.StartsWith("Zellenbehandlung ", name);

            DevicePluginFixture.AssertValues(tables[0][0], "Spannung (Zelle 1)", 1.2345, "Spannung I-EIN (Zelle 1)", 1.2,
                "Spannung (Zelle 2)", 1.24, "Spannung I-EIN (Zelle 2)", 1.21, "Spannung (Zelle 4)", 0.0);
            DevicePluginFixture.AssertBreak(tables[0][0], name);
            DevicePluginFixture.AssertValues(tables[0][1], "Spannung (Zelle 1)", 1.2346, "Spannung I-EIN (Zelle 2)", 1.2101,
                "Spannung (Zelle 3)", 0.0, "Spannung I-EIN (Zelle 4)", 0.0);
            DevicePluginFixture.AssertBreak(tables[0][1], null);
            DevicePluginFixture.AssertValues(tables[0][2], "Spannung (Zelle 1)", 1.2347, "Spannung I-EIN (Zelle 2)", 1.2102);
            DevicePluginFixture.AssertValues(tables[1][0], "Ladestrom (Zelle 1)", 0.5, "Ladestrom (Zelle 2)", 0.4);
            DevicePluginFixture.AssertValues(tables[2][0], "Lade-Ah (Zelle 1)", 1.5, "Lade-Ah (Zelle 2)", 1.2);
            DevicePluginFixture.AssertValues(tables[3][0], "Lade Watt-Stunden (Zelle 1)", 2.0, "Lade Watt-Stunden (Zelle 2)", 1.0);
            DevicePluginFixture.AssertValues(tables[4][0], "Delta-U Spannung (Zelle 1)", 0.015, "Delta-U Spannung (Zelle 3)", 0.012);
            for (int t = 1; t < 5; t++)
                DevicePluginFixture.AssertBreak(tables[t][0], name);
        }

        /// <summary>
        /// tests/data/velbelia/av4msexpert.log from a file: rows are dated from the file's
        /// creation time plus the device seconds (to the second, not cut to the minute); a mode
        /// change starts a dataset on its channel; a short line, channel 5 and a non-DAT line are
        /// not stored.
        /// </summary>
        [Fact]
        public void Av4MsExpertDatesRowsFromTheFileAndStartsDatasetsOnModeChange()
        {
            var device = f.NewDevice("VelbeLia.Av4MsExpert");
            string file = f.Ws + "Files/av4msexpert.log";
            File.Copy(DevicePluginFixture.Data + "velbelia/av4msexpert.log", file);
            var start = File.GetCreationTime(file);
            f.RunFile(device, file);

            var ch1 = f.Table(device.DbDataTableList[0]);
            var ch2 = f.Table(device.DbDataTableList[1]);
            Assert.Equal(3, ch1.Count);
            Assert.Single(ch2);
            Assert.Empty(f.Table(device.DbDataTableList[2]));
            Assert.Empty(f.Table(device.DbDataTableList[3]));

            foreach (var row in new[] { Tuple.Create(ch1[0], 0), Tuple.Create(ch1[1], 1), Tuple.Create(ch1[2], 3), Tuple.Create(ch2[0], 0) })
                Assert.True(Math.Abs(((DateTime)row.Item1["Date"] - start.AddSeconds(row.Item2)).TotalMilliseconds) < 1,
                    string.Format("{0:O} is not {1:O} + {2} s", row.Item1["Date"], start, row.Item2));

            DevicePluginFixture.AssertValues(ch1[0], "Spannung", 12.5, "Spannung I-EIN", 12.6, "Delta-U Spannung", 0.005, "Strom", 1.5,
                "Ladung", 1.2, "Watt-Stunden", 1.5, "Leistung", 12.6 * 1.5);
            DevicePluginFixture.AssertBreak(ch1[0], "Charging " + start.ToShortTimeString());
            DevicePluginFixture.AssertBreak(ch1[1], null);
            // discharging stores the unsigned current, charge and energy
            DevicePluginFixture.AssertValues(ch1[2], "Spannung", 12.0, "Strom", 2.0, "Ladung", 0.1, "Watt-Stunden", 0.12, "Leistung", 11.9 * 2.0);
            DevicePluginFixture.AssertBreak(ch1[2], "Discharging " + start.AddSeconds(3).ToShortTimeString());
            DevicePluginFixture.AssertValues(ch2[0], "Spannung", 11.8, "Strom", 1.0, "Ladung", 0.3, "Leistung", 11.7);
            DevicePluginFixture.AssertBreak(ch2[0], "Discharging " + start.ToShortTimeString());
        }
    }
}
