using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using static Robotics.Tests.DevicePluginFixture;

namespace Robotics.Tests
{
    [Collection("Logger")]
    public class OpenFormatTests : IClassFixture<DevicePluginFixture>
    {
        private readonly DevicePluginFixture f;

        public OpenFormatTests(DevicePluginFixture fixture)
        {
            f = fixture;
        }

        /// <summary>
        /// Runs an OpenFormat INI device on a data file; the INI path is what the device asks for
        /// at start (read from the console outside the GUI).
        /// </summary>
        private SolsaFen.Device.DeviceBase RunIni(string ini, string data, out DateTime start)
        {
            var device = f.NewDevice("OpenFormat.OpenFormatIni");
            string file = f.Copy("openformat/" + data);
            start = File.GetCreationTime(file);
            var input = Console.In;
            Console.SetIn(new StringReader(Data + "openformat/" + ini + "\n"));
            try
            {
                f.RunFile(device, file);
            }
            finally
            {
                Console.SetIn(input);
            }
            return device;
        }

        private List<object[]> Sensors(int deviceId)
        {
            return SolsaFenTests.Rows(f.Conn, "SELECT Title, Channel, `Order`, Unit, Symbol, TypeBase, TypeDetail FROM sensors WHERE DeviceID = " + deviceId + " ORDER BY Channel, `Order`;");
        }

        /// <summary>
        /// tests/data/openformat/openformat.ini (an ANSI file with umlaut section and key names)
        /// defines three values with factor and offsets; the sensors and columns are added at
        /// the first package. Without a time field each line is TimeStep_ms after the previous
        /// one; a status change starts a dataset. A wrong checksum and a wrong value count are
        /// rejected.
        /// </summary>
        [Fact]
        public void OpenFormatIniScalesCheckedLinesAndStepsTheirTime()
        {
            DateTime start;
            var device = RunIni("openformat.ini", "openformat_ini.log", out start);

            Assert.Equal(new[] { "Spannung|1|V|U", "Strom|1|A|I", "Temperatur|1|°C|T" },
                Sensors(device.DeviceId).Select(s => string.Join("|", s[0], s[1], s[3], s[4])));
            Assert.Equal("Other", Sensors(device.DeviceId)[0][5]);
            var rows = f.Table(device.DbDataTableList[0]);
            Assert.Equal(3, rows.Count);
            AssertRow(rows[0], "Laden", "Spannung", 12.0, "Strom", 2.5, "Temperatur", 25.0);
            AssertRow(rows[1], null, "Spannung", 12.01, "Strom", 2.6, "Temperatur", 26.0);
            AssertRow(rows[2], "Entladen", "Spannung", 11.9, "Strom", 1.0, "Temperatur", 24.0);
            for (int i = 0; i < 3; i++)
                Assert.True(Math.Abs(((DateTime)rows[i]["Date"] - start.AddSeconds(0.5 * (i + 1))).TotalMilliseconds) < 1,
                    string.Format("row {0}: {1:O} is not {2:O} + {3} s", i, rows[i]["Date"], start, 0.5 * (i + 1)));
        }

        /// <summary>
        /// With TimeGiven the time field (ms, TimeScale 0.001) is the offset from the file's
        /// creation time, counted once.
        /// </summary>
        [Fact]
        public void OpenFormatIniDatesRowsByTheGivenTimeField()
        {
            DateTime start;
            var device = RunIni("openformat_time.ini", "openformat_time.log", out start);

            var rows = f.Table(device.DbDataTableList[0]);
            Assert.Equal(new[] { 1500.0, 1600.0, 1700.0 }, rows.Select(r => Convert.ToDouble(r["Drehzahl"])));
            for (int i = 0; i < 3; i++)
                Assert.True(Math.Abs(((DateTime)rows[i]["Date"] - start.AddSeconds(10 + i)).TotalMilliseconds) < 1,
                    string.Format("row {0}: {1:O} is not {2:O} + {3} s", i, rows[i]["Date"], start, 10 + i));
            AssertBreak(rows[0], "Messung");
        }

        /// <summary>
        /// tests/data/openformat/openformat_zero.log: the header lines create the sensors and
        /// columns of two channels at run time; factors stay with their columns after an empty
        /// value; the start time of "$I" is counted on by 100 ms per row; "$N1$" starts the second
        /// dataset. A line with too few values and one without '$' are rejected.
        /// </summary>
        [Fact]
        public void OpenFormatZeroCreatesSensorsFromHeadersAndStoresDataLines()
        {
            var device = f.RunFile("OpenFormat.OpenFormatZero", "openformat/openformat_zero.log");

            Assert.Equal(new[] { "Spannung|1|V|U", "Strom|1|A|N/A", "Temperatur|1|N/A|N/A", "Druck|2|hPa|p" },
                Sensors(device.DeviceId).Select(s => string.Join("|", s[0], s[1], s[3], s[4])));
            Assert.Equal(new object[] { "Unknown", "Unknown" }, Sensors(device.DeviceId)[3].Skip(5));
            Assert.Equal(2, device.DbDataTableList.Count);

            var ch1 = f.Table(device.DbDataTableList[0]);
            Assert.Equal(3, ch1.Count);
            AssertRow(ch1[0], "Flug 1", "Spannung", 12.0, "Strom", 50.0, "Temperatur", 40.0);
            AssertRow(ch1[1], null, "Spannung", 12.1, "Strom", null, "Temperatur", 42.0);
            AssertRow(ch1[2], "Flug 2", "Spannung", 12.2, "Strom", 60.0, "Temperatur", 44.0);
            var first = new DateTime(2024, 2, 1, 10, 0, 0);
            Assert.Equal(new[] { first.AddMilliseconds(100), first.AddMilliseconds(200), first.AddMilliseconds(300) }, ch1.Select(r => (DateTime)r["Date"]));

            var ch2 = f.Table(device.DbDataTableList[1]);
            AssertValues(ch2.Single(), "Druck", 1013.0);
        }
    }
}
