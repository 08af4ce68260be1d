using System;
using System.IO;
using System.Linq;
using Xunit;
using static Robotics.Tests.DevicePluginFixture;

namespace Robotics.Tests
{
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
            var tables = f.RunSerial("VelbeLia.Av4Ms", HexLines(Data + "velbelia/av4ms.txt"), 7);

            Assert.Equal(new[] { 3, 1, 1, 1, 1 }, tables.Select(t => t.Count));
            string name = (string)tables[0][0]["BreakName"];
            Assert.StartsWith("Zellenbehandlung ", name);

            AssertRow(tables[0][0], name, "Spannung (Zelle 1)", 1.2345, "Spannung I-EIN (Zelle 1)", 1.2,
                "Spannung (Zelle 2)", 1.24, "Spannung I-EIN (Zelle 2)", 1.21, "Spannung (Zelle 4)", 0.0);
            AssertRow(tables[0][1], null, "Spannung (Zelle 1)", 1.2346, "Spannung I-EIN (Zelle 2)", 1.2101,
                "Spannung (Zelle 3)", 0.0, "Spannung I-EIN (Zelle 4)", 0.0);
            AssertValues(tables[0][2], "Spannung (Zelle 1)", 1.2347, "Spannung I-EIN (Zelle 2)", 1.2102);
            AssertValues(tables[1][0], "Ladestrom (Zelle 1)", 0.5, "Ladestrom (Zelle 2)", 0.4);
            AssertValues(tables[2][0], "Lade-Ah (Zelle 1)", 1.5, "Lade-Ah (Zelle 2)", 1.2);
            AssertValues(tables[3][0], "Lade Watt-Stunden (Zelle 1)", 2.0, "Lade Watt-Stunden (Zelle 2)", 1.0);
            AssertValues(tables[4][0], "Delta-U Spannung (Zelle 1)", 0.015, "Delta-U Spannung (Zelle 3)", 0.012);
            for (int t = 1; t < 5; t++)
                AssertBreak(tables[t][0], name);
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
            string file = f.Copy("velbelia/av4msexpert.log");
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

            AssertRow(ch1[0], "Charging " + start.ToShortTimeString(), "Spannung", 12.5, "Spannung I-EIN", 12.6, "Delta-U Spannung", 0.005, "Strom", 1.5,
                "Ladung", 1.2, "Watt-Stunden", 1.5, "Leistung", 12.6 * 1.5);
            AssertBreak(ch1[1], null);
            // discharging stores the unsigned current, charge and energy
            AssertRow(ch1[2], "Discharging " + start.AddSeconds(3).ToShortTimeString(), "Spannung", 12.0, "Strom", 2.0, "Ladung", 0.1, "Watt-Stunden", 0.12, "Leistung", 11.9 * 2.0);
            AssertRow(ch2[0], "Discharging " + start.ToShortTimeString(), "Spannung", 11.8, "Strom", 1.0, "Ladung", 0.3, "Leistung", 11.7);

            // a second file through the same device is dated from its own creation time
            string second = f.Copy("velbelia/av4msexpert.log");
            File.SetLastWriteTime(second, start.AddHours(1));
            f.RunFile(device, second);
            var again = f.Table(device.DbDataTableList[0]);
            Assert.Equal(6, again.Count);
            Assert.True(Math.Abs(((DateTime)again[3]["Date"] - File.GetCreationTime(second)).TotalMilliseconds) < 1, again[3]["Date"] + " is not the second file's time");
        }
    }
}
