using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Robotics.Tests.DevicePluginFixture;

namespace Robotics.Tests
{
    /// <summary>
    /// Each log-file parser imports a file made from its own layout through the DeviceBase
    /// pipeline (file or binary source, started like the device dialog sets a device up) until the
    /// file's end stops it; the rows in its channel tables are compared with the file's values.
    /// Every file holds a line the parser must reject.
    /// </summary>
    [Collection("Logger")]
    public class LogFileLoggerTests : IClassFixture<DevicePluginFixture>
    {
        private readonly DevicePluginFixture f;

        public LogFileLoggerTests(DevicePluginFixture fixture)
        {
            f = fixture;
        }

        private static DateTime Date(Dictionary<string, object> row)
        {
            return (DateTime)row["Date"];
        }

        /// <summary>
        /// A 32-column .fdr title selects the V3 layout: the header's two datasets (start lines 0
        /// and 3) break the rows, a line starting with '-' is rejected but still counted, and a row
        /// without a GPS position leaves all GPS columns NULL. The layout has no G-forces.
        /// </summary>
        [Fact]
        public void EagletreeV3FdrSplitsDatasetsAtTheHeaderStartLines()
        {
            var rows = f.Tables(f.RunFile("Eagletree.ELogger", "eagletree/elogger_v3.fdr"))[0];

            Assert.Equal(4, rows.Count);
            AssertRow(rows[0], "Glider - Flight 1", "Altitude", 120, "Airspeed", 45, "Servo Current", 1.5, "Throttle", 60, "Pack Voltage", 11.85,
                "Amps", 23.5, "Temp 1", 25.3, "Temp 2", 26.1, "Temp 3", 19.8, "RPM 1", 5400, "RPM 2", 0, "GPS Latitude", 47.3769,
                "GPS Longitude", 8.5417, "GPS Altitude", 410, "GPS Speed", 12, "GPS Course", 90, "GPS Distance", 0, "GPS Sat Count", 7,
                "G-Force X", null, "G-Force Y", null, "G-Force Z", null);
            AssertRow(rows[1], null, "Altitude", 125, "Amps", 24.2, "GPS Latitude", null, "GPS Longitude", null, "GPS Altitude", null,
                "GPS Sat Count", null);
            AssertRow(rows[2], "Glider - Flight 2", "Altitude", 80, "Pack Voltage", 11.5, "GPS Latitude", 47.3771, "GPS Distance", 35, "GPS Sat Count", 9);
            AssertRow(rows[3], null, "Altitude", 78, "RPM 1", 3950);
            Assert.Equal(new DateTime(2014, 6, 15), Date(rows[0]));
            Assert.Equal(new DateTime(2014, 6, 15, 0, 1, 0, 500), Date(rows[3]));
        }

        /// <summary>
        /// Any other column count in an .fdr file is the V4 layout (G-forces at 10-12, temperatures
        /// at 13-15, date at token 33). Of two datasets starting at the same line the first, empty
        /// one is dropped; a data line with letters is rejected.
        /// </summary>
        [Fact]
        public void EagletreeV4FdrReadsGForcesAndDropsAnEmptyFirstDataset()
        {
            var rows = f.Tables(f.RunFile("Eagletree.ELogger", "eagletree/elogger_v4.fdr"))[0];

            Assert.Equal(3, rows.Count);
            AssertRow(rows[0], "Quadcopter - Hover", "Altitude", 15, "Servo Current", 2.1, "Pack Voltage", 16.2, "Amps", 15.3, "Temp 1", 31.2,
                "RPM 1", 6200, "RPM 2", 6150, "GPS Latitude", 52.52, "GPS Longitude", 13.405, "GPS Altitude", 40, "GPS Sat Count", 10,
                "G-Force X", -0.03, "G-Force Y", 0.05, "G-Force Z", 0.98);
            AssertRow(rows[1], null, "Altitude", 16, "GPS Course", 45, "G-Force Z", 1.01);
            AssertRow(rows[2], "Quadcopter - Cruise", "Altitude", 30, "Amps", 21, "GPS Distance", 120, "GPS Sat Count", 11, "G-Force X", 0.1, "G-Force Y", -0.07);
            Assert.Equal(new DateTime(2015, 9, 2, 0, 0, 1), Date(rows[0]));
            Assert.Equal(new DateTime(2015, 9, 2, 0, 0, 9), Date(rows[2]));
        }

        /// <summary>
        /// GPS, compass and barometer packets are unmasked and spread evenly over the second
        /// between two GPS times; a compass packet with a broken checksum is dropped. Distances use
        /// the Andoyer correction (3h+1) (Path over ground is an INT column) and the pressure the
        /// barometer's XLSB byte (expected values computed apart from the parser; the packets are
        /// made by tests/data/flytrex/make_naza.py).
        /// </summary>
        [Fact]
        public void FlytrexNazaDecodesMaskedGpsCompassAndBarometerPackets()
        {
            var rows = f.Tables(f.RunFile("Flytrex.Naza", "flytrex/naza_flight.bin"))[0];

            // the rows of the last GPS time wait for the next time and are not written
            Assert.Equal(7, rows.Count);
            AssertRow(rows[0], "naza_flight (15.06 21:53)", "Longitude", 8.5417, "Latitude", 47.3769, "Altitude", 408, "Ascent", 0, "Heading", null,
                "Course over ground", 63.43494882292201, "Speed over ground", 8.049844718999244, "Speed 3D", 8.248636250920512,
                "Path over ground", 0, "Distance from Start 3D", 0, "Azimuth", 0, "Sat in View", 8, "Temperatur", null, "Pressure", null);
            AssertRow(rows[1], null, "Longitude", null, "Heading", 45, "Pressure", null);
            AssertRow(rows[2], null, "Heading", null, "Temperatur", 15.047124207544877, "Pressure", 699.6215171721863);
            AssertRow(rows[3], null, "Longitude", 8.5418, "Latitude", 47.377, "Altitude", 410.5, "Ascent", 2.5, "Course over ground", 306.86989764584405,
                "Speed over ground", 18, "Speed 3D", 18.356470248934023, "Path over ground", 13, "Path 3D", 13.670756096623322,
                "Distance from Start (horizontal)", 13.440222180208321, "Azimuth", 34.10472237561599, "Sat in View", 9);
            AssertRow(rows[4], null, "Heading", 180, "Latitude", null);
            var t0 = new DateTime(2014, 6, 15, 21, 53, 15);
            // an hour field past 7 on the month's last day is that hour of the next month's first day
            Assert.Equal(new[] { t0, t0.AddMilliseconds(333), t0.AddMilliseconds(667), t0.AddSeconds(1), t0.AddSeconds(1.5), t0.AddSeconds(2),
                new DateTime(2014, 7, 1, 8, 0, 0) }, rows.Select(Date));
        }

        /// <summary>
        /// The zero-sensor Cockpit 2 (a clone) takes its sensors from the header line, adds them to
        /// the sensors table (five GPS columns get their GPS roles) and to its data table, names
        /// each dataset from the last '#...:' line and starts a new one when the time runs back.
        /// An '#Alarm' line goes to the next row; a line without ';' is rejected.
        /// </summary>
        [Fact]
        public void ElvaTecCockpit2BuildsItsColumnsFromTheHeader()
        {
            var device = f.RunFile("ElvaTec.ZaldelinCockpit2", "elvatec/cockpit2.csv");
            var rows = f.Table(device.DbDataTableList[0]);

            var sensors = SolsaFenTests.Rows(f.Conn, "SELECT Title, Unit, `Order`, TypeBase, TypeDetail FROM sensors WHERE DeviceID = " + device.DeviceId + " ORDER BY `Order`;");
            Assert.Equal(new[] { "Voltage", "Current", "RPM", "GPS Longitude", "GPS Latitude", "GPS Altitude", "GPS Speed", "GPS Course" },
                sensors.Select(s => (string)s[0]));
            Assert.Equal(new[] { "V", "A", "N/A", "deg", "deg", "m", "m/s", "deg" }, sensors.Select(s => (string)s[1]));
            Assert.Equal(Enumerable.Range(1, 8), sensors.Select(s => Convert.ToInt32(s[2])));
            Assert.Equal(new[] { "Undefined", "Location", "Location" }, new[] { sensors[0][3], sensors[3][3], sensors[7][3] });
            Assert.Equal(new[] { "Undefined", "Longitude", "Latitude", "Altitude", "Speed", "Course" }, sensors.Skip(2).Select(s => (string)s[4]));

            Assert.Equal(5, rows.Count);
            AssertRow(rows[0], "Flight01 (cockpit2)", "Voltage", 12.6, "Current", 1.5, "RPM", 5200, "GPS Longitude", 8.5417, "GPS Latitude", 47.3769,
                "GPS Altitude", 408, "GPS Speed", 0, "GPS Course", 0);
            AssertRow(rows[1], null, "Voltage", 12.55, "Current", 10.2, "GPS Speed", 2.5);
            AssertRow(rows[2], null, "Voltage", 10.95, "RPM", null, "GPS Course", 47);
            AssertRow(rows[3], "Flight02 (cockpit2)", "Voltage", 12.4, "RPM", 4100, "GPS Course", 180);
            AssertRow(rows[4], null, "Current", 6.1, "GPS Altitude", 412);
            Assert.Equal(new object[] { DBNull.Value, DBNull.Value, "#Alarm: Voltage below 11.0 V\r\n", DBNull.Value, DBNull.Value }, rows.Select(r => r["RowDetails"]));
            var year = new DateTime(DateTime.Now.Year, 1, 1);
            Assert.Equal(new[] { year, year.AddMilliseconds(500), year.AddMilliseconds(1250), year, year.AddMilliseconds(750) }, rows.Select(Date));
        }

        /// <summary>
        /// A file device started again on a new file (as the device dialog does when its source is
        /// edited) ends that import too: inactive, with the datasets of both imports closed.
        /// </summary>
        [Fact]
        public void AFileDeviceStartedAgainOnANewFileEndsLikeTheFirstImport()
        {
            var device = f.NewDevice("ElvaTec.ZaldelinCockpit2");
            f.RunFile(device, f.Copy("elvatec/cockpit2.csv"));
            f.RunFile(device, f.Copy("elvatec/cockpit2.csv"));

            var datasets = SolsaFen.Database.DbProject.GetStartEndList(f.Conn, device.DbDataTableList[0]);
            Assert.Equal(new[] { "1-3", "4-5", "6-8", "9-10" }, datasets.Select(d => d.StartId + "-" + d.EndId));
        }

        /// <summary>
        /// A JLog 2.5 variant has only the 31 channel-1 sensors: it stores 35-field '$1' lines and
        /// rejects the 24-field '$1' line (20 values) and the '$2'/'$3' lines of channels it lacks.
        /// </summary>
        [Fact]
        public void JLog25CelsiusStoresOnlyItsOwnChannelOneLines()
        {
            var tables = f.Tables(f.RunFile("JLog.JLog25Celsius", "jlog/jlog25_celsius.log"));
            var rows = tables[0];

            Assert.Single(tables);
            Assert.Equal(3, rows.Count);
            Assert.StartsWith("Data - j25_celsius (", (string)rows[0]["BreakName"]);
            AssertRow(rows[0], (string)rows[0]["BreakName"], "U-BEC", 5.0, "I-Motor/Int", 30.2, "RPM-Uni", 10000, "Capacity", 200, "IbecMax", 1.2,
                "ALARM: Ubat", 0, "EXT:Temp1", 24.5, "EXT:Temp5", 26.5, "EXT:RPM", 5000);
            AssertRow(rows[1], null, "U-BEC", 5.1, "ALARM: Ubat", 1, "EXT:RPM", 5001);
            AssertRow(rows[2], null, "U-BAT", 11.7, "EXT:Temp3", 25.8, "EXT:RPM", 5003);
            Assert.Equal(new[] { 0, 500, 1500 }, rows.Select(r => (int)(Date(r) - Date(rows[0])).TotalMilliseconds));
        }

        /// <summary>
        /// JLog 2.6 Castle keeps 20 channel-1 sensors: its 24-field '$1' lines fill them (a 35-field
        /// one is rejected), and '$2'/'$3' lines go to the channel-2 and channel-3 sensors that
        /// follow them in its list, with those sensors' factors. Each channel starts a dataset.
        /// </summary>
        [Fact]
        public void JLog26CastleStoresShortChannelOneLinesAndBothCellChannels()
        {
            var tables = f.Tables(f.RunFile("JLog.JLog26Castle", "jlog/jlog26_castle.log"));

            Assert.Equal(new[] { 2, 2, 2 }, tables.Select(t => t.Count));
            string name = (string)tables[0][0]["BreakName"];
            Assert.StartsWith("Data - j26_castle (", name);
            AssertRow(tables[0][0], name, "U-BEC", 5.1, "U-Ripple", 1.2, "Throttlerelative", 50, "ThrottlePulseLength", 1500, "PWM-Motor", 85,
                "RPM-Uni", 9500, "RPM-Motor", 12340, "Capacity", 300, "TemperatureCelsius", 25, "TemperatureFahrenheit", 77, "Power", 480,
                "IbecMax", 13, "ImotMax", 9.5, "ALARM:Temperature", 0, "ALARM: UbecDrop", 12);
            AssertRow(tables[0][1], null, "Throttlerelative", 51, "TemperatureFahrenheit", 78.8, "ALARM:Temperature", 1, "ALARM: UbecDrop", 13);
            AssertRow(tables[1][0], name, "Cell Number of LCV", 3, "Lowest Cell Voltage (LCV)", 3.65, "Total Pack Voltage", 14.8, "Max Pin Voltage", 4.21,
                "Out of Balance Alarm", 1, "OOB Cell #3", 1, "OOB Cell #4", 0, "Temperature", 24);
            AssertRow(tables[1][1], null, "Cell Number of LCV", 4, "Lowest Cell Voltage (LCV)", 3.64, "Undercharge Alarm", 1, "OOIRD Cell #2", 1, "Temperature", 25);
            AssertRow(tables[2][0], name, "Voltage Cell or Pin #1", 3.7, "Voltage Cell or Pin #16", 3.85);
            AssertRow(tables[2][1], null, "Voltage Cell or Pin #1", 3.6, "Voltage Cell or Pin #8", 3.67);
            Assert.Equal(new[] { 2000, 3000 }, tables[0].Select(r => (int)(Date(r) - Date(tables[0][0])).TotalMilliseconds + 2000));
            Assert.Equal(100, (int)(Date(tables[1][0]) - Date(tables[0][0])).TotalMilliseconds);
        }
    }
}
