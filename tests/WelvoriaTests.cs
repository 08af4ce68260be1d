/*
 * Drives each Welvoria charger parser with made-up serial traffic and checks the rows it logs. A
 * Model gives a parser class, its frame length, its end character and one Ch offset layout per
 * channel. Frame turns per-channel Val values into a hex-text frame at those offsets, and Expected
 * or ExpectedLinked turns the same values into the column values a table must hold. The tests
 * build values with Values, send the frames through the fixture's RunSerial and compare the
 * returned tables row by row with AssertRow. The Polaron test instead writes its values as JSON
 * for a polling responder script.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using static Robotics.Tests.DevicePluginFixture;

namespace Robotics.Tests
{
    /// <summary>
    /// Every distinct Welvoria parser gets frames built from its own offset table and chosen
    /// values through a serial stand-in (a pseudo-terminal read by DsSerialLinux), and the rows
    /// in the channel tables are compared with those values.
    /// </summary>
    [Collection("Logger")]
    public class WelvoriaTests : IClassFixture<DevicePluginFixture>
    {
        /// <summary>
        /// Shared fixture from the Logger collection; it supplies RunSerial and the workspace
        /// folder Ws.
        /// </summary>
        private readonly DevicePluginFixture f;

        public WelvoriaTests(DevicePluginFixture fixture)
        {
            f = fixture;
        }

        #region Layouts (offsets as the parsers read them; -1 = not in the frame)

        /// <summary>
        /// Character offsets of one channel's fields within a frame; Frame writes at these offsets
        /// and Expected decides on them.
        /// </summary>
        private class Ch
        {
            /// <summary>
            /// A value of -1 means the field is absent: Put skips it, and Temp = -1 also drops the
            /// temperature column. Mode, OutV, Cur, Cap and Cells default to 0, so every layout
            /// sets them explicitly. CellCount is a count, not an offset.
            /// </summary>
            public int InV = -1, Mode, Status = -1, Cycle = -1, OutV, Cur, Cap, Temp = -1, Sign = -1, Unit = -1, Cells, CellCount;

            /// <summary>
            /// Returns a copy whose present offsets are moved by `by` and whose CellCount is
            /// replaced. For example, Udp50Ch1.Shift(-2, 7) gives InV 3, Mode 7 and Cells 33.
            /// </summary>
            public Ch Shift(int by, int cellCount)
            {
                // The copy leaves the shared static layout it came from unchanged, so one layout
                // can seed several models.
                var c = (Ch)MemberwiseClone();
                // Every public int field except CellCount is an offset, so reflection shifts them
                // all without naming each one.
                foreach (var field in typeof(Ch).GetFields().Where(x => x.Name != "CellCount"))
                {
                    int v = (int)field.GetValue(c);
                    // Only non-negative offsets move, so absent fields stay at -1 after any shift.
                    if (v >= 0) field.SetValue(c, v + by);
                }
                c.CellCount = cellCount;
                return c;
            }
        }

        private class Model
        {
            public string Class;
            public int Length;
            public char End = '\r';
            public bool OutputTitles = true;
            public Ch[] Channels;
        }

        // Ultra Duo Plus 40: channel 2 follows channel 1's 14 cells, without a cycle field.
        private static readonly Ch Udp40Ch1 = new Ch { InV = 5, Mode = 9, Status = 11, Cycle = 13, OutV = 15, Cur = 19, Cap = 23, Temp = 27, Sign = 31, Unit = 33, Cells = 35, CellCount = 14 };
        /// <summary>
        /// Channel 2 starts where channel 1's cells end: 35 + 14 × 4 = 91. Its last cell ends at
        /// 119 + 16 = 135, which leaves room for the end character at 139 of the 140-character
        /// frame.
        /// </summary>
        private static readonly Ch Udp40Ch2 = new Ch { InV = 91, Mode = 95, Status = 97, OutV = 99, Cur = 103, Cap = 107, Temp = 111, Sign = 115, Unit = 117, Cells = 119, CellCount = 4 };
        // UDP 50 and UDP 80: channel 2 is channel 1 moved by 58.
        private static readonly Ch Udp50Ch1 = new Ch { InV = 5, Mode = 9, Status = 11, Cycle = 13, OutV = 15, Cur = 19, Cap = 23, Temp = 27, Sign = 31, Unit = 33, Cells = 35, CellCount = 7 };
        /// <summary>
        /// Each UDP 80 field sits two characters earlier than in UDP 50, so Cells moves from 35 to
        /// 33.
        /// </summary>
        private static readonly Ch Udp80Ch1 = Udp50Ch1.Shift(-2, 7);
        /// <summary>
        /// Each field sits six characters later than in UDP 50. Its channel 2 is shifted by 64, so
        /// the cells end at 105 + 28 = 133, inside 138.
        /// </summary>
        private static readonly Ch Udp60Ch1 = new Ch { InV = 11, Mode = 15, Status = 17, Cycle = 19, OutV = 21, Cur = 25, Cap = 29, Temp = 33, Sign = 37, Unit = 39, Cells = 41, CellCount = 7 };
        /// <summary>
        /// Has no status, temperature, sign or unit fields, so the Ultramat tables get no
        /// temperature column. Six cells from 23 end at 47, inside the 52-character frame.
        /// </summary>
        private static readonly Ch Umat16 = new Ch { InV = 3, Mode = 7, Cycle = 9, OutV = 11, Cur = 15, Cap = 19, Cells = 23, CellCount = 6 };

        /// <summary>
        /// Length counts the leading form feed and the end character. For example, Ultramat18 keeps
        /// the same offsets with 12 cells, 23 + 48 = 71, within 78. The trio channels 2 and 3 begin
        /// their Mode right after the previous channel's cells and reuse InV at 5.
        /// </summary>
        private static readonly Model[] Models =
        {
            new Model { Class = "Ultramat16", Length = 52, OutputTitles = false, Channels = new[] { Umat16 } },
            new Model { Class = "Ultramat18", Length = 78, OutputTitles = false, Channels = new[] { Umat16.Shift(0, 12) } },
            new Model { Class = "UltramatAcDcEq", Length = 56, OutputTitles = false, Channels = new[] { Umat16.Shift(4, 6) } },
            new Model { Class = "UltraDuoPlus40", Length = 140, Channels = new[] { Udp40Ch1, Udp40Ch2 } },
            new Model { Class = "UltraDuoPlus45", Length = 147, End = '\x06', Channels = new[] { Udp40Ch1.Shift(6, 14), Udp40Ch2.Shift(6, 4) } },
            new Model { Class = "UltraDuoPlus50", Length = 126, Channels = new[] { Udp50Ch1, Udp50Ch1.Shift(58, 7) } },
            new Model { Class = "UltraDuoPlus60", Length = 138, Channels = new[] { Udp60Ch1, Udp60Ch1.Shift(64, 7) } },
            new Model { Class = "UltraDuoPlus80", Length = 124, Channels = new[] { Udp80Ch1, Udp80Ch1.Shift(58, 7) } },
            new Model { Class = "UltraTrioPlus14", Length = 106, OutputTitles = false, Channels = new[]
            {
                new Ch { InV = 5, Mode = 9, Cycle = 11, OutV = 13, Cur = 17, Cap = 21, Cells = 25, CellCount = 6 },
                new Ch { InV = 5, Mode = 49, OutV = 51, Cur = 55, Cap = 59, Cells = 63, CellCount = 3 },
                new Ch { InV = 5, Mode = 75, OutV = 77, Cur = 81, Cap = 85, Cells = 89, CellCount = 3 }
            } },
            new Model { Class = "UltraTrioPlus16", Length = 114, OutputTitles = false, Channels = new[]
            {
                new Ch { InV = 5, Mode = 9, Cycle = 11, OutV = 13, Cur = 17, Cap = 21, Cells = 25, CellCount = 8 },
                new Ch { InV = 5, Mode = 57, OutV = 59, Cur = 63, Cap = 67, Cells = 71, CellCount = 3 },
                new Ch { InV = 5, Mode = 83, OutV = 85, Cur = 89, Cap = 93, Cells = 97, CellCount = 3 }
            } }
        };

        #endregion

        #region Values, frames and expected rows

        /// <summary>Raw values of one channel as the charger sends them (mV, mA, mAh, 0.1 degree).</summary>
        private class Val
        {
            /// <summary>
            /// Sign defaults to 1, which is positive; Sign 0 makes the temperature negative. Unit 1
            /// marks Fahrenheit, which Celsius converts.
            /// </summary>
            public int Mode, Status, Cycle, InV, OutV, Cur, Cap, Temp, Sign = 1, Unit;
            public int[] Cells;
        }

        /// <summary>Distinct values for frame n, channel c.</summary>
        private static Val Values(int n, int c, int mode, int status, int cellCount)
        {
            // Each value depends on the frame n and the channel c, so any misplaced field shows up
            // as a wrong number. For n = 1 and c = 0: InV 12100, OutV 16010, Cur 2010, Cap 1001,
            // Temp 251, cells 3501, 3511 and so on. InV ignores c, so all channels of one frame
            // share it.
            return new Val
            {
                Mode = mode, Status = status, InV = 12000 + 100 * n, OutV = 16000 + 1000 * c + 10 * n, Cur = 2000 + 100 * c + 10 * n,
                Cap = 1000 + 100 * c + n, Temp = 250 + 10 * c + n,
                Cells = Enumerable.Range(0, cellCount).Select(i => 3500 + 10 * i + 100 * c + n).ToArray()
            };
        }

        /// <summary>
        /// Writes the value as uppercase hex text of a fixed width, for example 16010 as "3E8A".
        /// All values the tests use fit their width.
        /// </summary>
        private static void Put(char[] frame, int offset, int digits, int value)
        {
            // Absent fields (offset -1) are not written and stay '0' filler.
            if (offset < 0) return;
            value.ToString("X" + digits).CopyTo(0, frame, offset, digits);
        }

        /// <summary>A form feed, the fields as hex text at the model's offsets, '0' elsewhere, the end sign.</summary>
        private static string Frame(Model m, IList<Val> values)
        {
            // Unused positions must still be characters, so the frame is prefilled with '0'.
            // Position 0 and the last position are overwritten next.
            var frame = new string('0', m.Length).ToCharArray();
            frame[0] = '\f';
            frame[m.Length - 1] = m.End;
            // On the trio models every channel writes InV at offset 5. Because InV depends only on
            // n, each later write repeats the same digits.
            for (int c = 0; c < m.Channels.Length; c++)
            {
                Ch l = m.Channels[c];
                Val v = values[c];
                Put(frame, l.InV, 4, v.InV);
                Put(frame, l.Mode, 2, v.Mode);
                Put(frame, l.Status, 2, v.Status);
                Put(frame, l.Cycle, 2, v.Cycle);
                Put(frame, l.OutV, 4, v.OutV);
                Put(frame, l.Cur, 4, v.Cur);
                Put(frame, l.Cap, 4, v.Cap);
                Put(frame, l.Temp, 4, v.Temp);
                Put(frame, l.Sign, 2, v.Sign);
                Put(frame, l.Unit, 2, v.Unit);
                // Cells are consecutive 4-character fields starting at l.Cells.
                for (int i = 0; i < l.CellCount; i++)
                    Put(frame, l.Cells + 4 * i, 4, v.Cells[i]);
            }
            return new string(frame);
        }

        private static double Celsius(Val v)
        {
            // The temperature is sent in tenths of a degree, with Sign 0 meaning negative. For
            // example, Temp 251 with Sign 0 gives -25.1.
            double t = v.Temp / 10.0 * (v.Sign == 0 ? -1 : 1);
            // With Unit 1 the value is Fahrenheit: -25.1 becomes (-25.1 - 32) × 5 / 9 ≈ -31.72 °C.
            return v.Unit == 1 ? (t - 32) * 5 / 9 : t;
        }

        /// <summary>The columns a channel table must hold for the values.</summary>
        private static Dictionary<string, double> Expected(Model m, Ch l, Val v)
        {
            // Models with OutputTitles prefix the voltage, current and capacity columns with
            // "Output"; the others use bare names.
            string o = m.OutputTitles ? "Output " : "";
            // Voltages and currents are converted from milli-units to volts and amperes, capacity
            // stays in raw mAh, and power is volts times amperes. For example, 16.01 V × 2.01 A ≈
            // 32.18.
            var row = new Dictionary<string, double>
            {
                ["Input Voltage"] = v.InV / 1000.0,
                [o + "Voltage"] = v.OutV / 1000.0,
                [o + "Current"] = v.Cur / 1000.0,
                [m.OutputTitles ? "Output Capacity" : "Capacity"] = v.Cap,
                ["Power"] = v.OutV / 1000.0 * (v.Cur / 1000.0)
            };
            // Only layouts that carry a temperature field get the column, which excludes the
            // Ultramat and trio channels.
            if (l.Temp >= 0) row["Battery Temperature"] = Celsius(v);
            for (int i = 0; i < l.CellCount; i++) row["Cell " + (i + 1)] = v.Cells[i] / 1000.0;
            return row;
        }

        /// <summary>The linked table of UDP 50/60: sums and both outputs side by side.</summary>
        private static Dictionary<string, double> ExpectedLinked(Val a, Val b)
        {
            // Each output's power is computed separately; the "complete" power is their sum, not
            // the summed voltage times a current.
            double pa = a.OutV / 1000.0 * (a.Cur / 1000.0), pb = b.OutV / 1000.0 * (b.Cur / 1000.0);
            var row = new Dictionary<string, double>
            {
                ["Input Voltage"] = a.InV / 1000.0,
                ["Voltage complete"] = (a.OutV + b.OutV) / 1000.0, ["Voltage Ch1"] = a.OutV / 1000.0, ["Voltage Ch2"] = b.OutV / 1000.0,
                ["Current Ch1"] = a.Cur / 1000.0, ["Current Ch2"] = b.Cur / 1000.0,
                ["Charge complete"] = a.Cap + b.Cap, ["Charge Ch1"] = a.Cap, ["Charge Ch2"] = b.Cap,
                ["Power complete"] = pa + pb, ["Power Ch1"] = pa, ["Power Ch2"] = pb,
                ["Temperature Ch1"] = Celsius(a), ["Temperature Ch2"] = Celsius(b)
            };
            // Both UDP 50 and UDP 60 layouts have exactly seven cells per output, so the count is
            // fixed here.
            for (int i = 0; i < 7; i++)
            {
                row["Cell A" + (i + 1)] = a.Cells[i] / 1000.0;
                row["Cell B" + (i + 1)] = b.Cells[i] / 1000.0;
            }
            return row;
        }

        #endregion

        #region Running a device on the stand-ins

        /// <summary>A line of the wrong length; every parser must reject it.</summary>
        private const string ShortLine = "\f0102\r";

        /// <summary>
        /// Three frames of one model with every channel active: two of the first mode, then one
        /// of the second (a new dataset), plus a rejected short line. The second frame carries
        /// a negative Fahrenheit temperature.
        /// </summary>
        private void AssertModel(string className, int mode1, int status1, int mode2, int status2, string name1, string name2)
        {
            // Single throws unless exactly one model has this class name.
            var m = Models.Single(x => x.Class == className);
            var values = new List<Val[]>();
            for (int n = 0; n < 3; n++)
            {
                // Frames 0 and 1 use the first mode and status and frame 2 the second. Each
                // channel gets as many cell values as its layout has cells.
                values.Add(m.Channels.Select((l, c) =>
                    Values(n, c, n < 2 ? mode1 : mode2, n < 2 ? status1 : status2, l.CellCount)).ToArray());
            }
            // Frame 1 is set to negative Fahrenheit on all channels. Its rows are still expected
            // in the same dataset, because the mode has not changed.
            foreach (var v in values[1])
            {
                v.Sign = 0;
                v.Unit = 1;
            }
            // The channels of the trio chargers share the input voltage of channel 1.
            var frames = values.Select(v => Frame(m, v)).ToList();
            // The short line goes between the first and second frames and uses the model's end
            // character. This way UltraDuoPlus45, which ends frames with ASCII ACK (0x06), also
            // receives a complete but wrongly sized line.
            frames.Insert(1, m.End == '\r' ? ShortLine : ShortLine.Replace('\r', m.End));

            // The last argument equals the total number of rows asserted below across all tables:
            // three per channel.
            var tables = f.RunSerial("Welvoria." + m.Class, Hex(frames), 3 * m.Channels.Length);

            for (int c = 0; c < m.Channels.Length; c++)
            {
                // Table c holds channel c's rows. The short line must add no row, which is why
                // exactly three are expected.
                var rows = tables[c];
                Assert.Equal(3, rows.Count);
                AssertRow(rows[0], name1, Expected(m, m.Channels[c], values[0][c]));
                // A null name for frame 1 matches a frame whose mode equals frame 0's. Frame 2's
                // mode change is expected to carry name2.
                AssertRow(rows[1], null, Expected(m, m.Channels[c], values[1][c]));
                AssertRow(rows[2], name2, Expected(m, m.Channels[c], values[2][c]));
            }
        }

        #endregion

        [Fact]
        public void Ultramat16LogsSixCellsAndStartsDatasetOnModeChange() => AssertModel("Ultramat16", 1, 0, 2, 0, "Charge mode", "Discharge mode");

        [Fact]
        public void Ultramat18ReadsTwelveDistinctCellsAndModeBeforeVoltage() => AssertModel("Ultramat18", 1, 0, 4, 0, "Charge mode", "OP mode finished");

        [Fact]
        public void UltramatAcDcEqLogsItsOwnOffsets() => AssertModel("UltramatAcDcEq", 2, 0, 1, 0, "Discharge mode", "Charge mode");

        [Fact]
        public void UltraDuoPlus40ReadsChannelTwoInputVoltageBesideItsMode() => AssertModel("UltraDuoPlus40", 1, 2, 2, 2, "Normal Charge", "Normal discharge");

        [Fact]
        public void UltraDuoPlus45SplitsFramesAtAck() => AssertModel("UltraDuoPlus45", 1, 8, 5, 2, "CVCC Charge", "cc-cv full finish");

        [Fact]
        public void UltraDuoPlus80ConvertsFahrenheit() => AssertModel("UltraDuoPlus80", 1, 1, 2, 1, "Normal charge", "Normal discharge");

        [Fact]
        public void UltraTrioPlus14LogsThreeChannels() => AssertModel("UltraTrioPlus14", 1, 0, 2, 0, "Charge mode", "Discharge mode");

        [Fact]
        public void UltraTrioPlus16LogsThreeChannels() => AssertModel("UltraTrioPlus16", 11, 0, 12, 0, "Store mode(Charge)", "Store mode(Discharge)");

        /// <summary>
        /// Two linked frames (mode 1 / status 9 on both outputs) go to the combined table only,
        /// then a separate frame goes to both output tables.
        /// </summary>
        [Theory]
        [InlineData("UltraDuoPlus50")]
        [InlineData("UltraDuoPlus60")]
        public void LinkedModeWritesOnlyTheCombinedTable(string className)
        {
            // The model supplies the frame layout, and its channel layouts also shape the expected
            // single-output rows.
            var m = Models.Single(x => x.Class == className);
            // Both linked frames give mode 1 and status 9 to both outputs, each with seven cells.
            var linked = Enumerable.Range(0, 2).Select(n => new[] { Values(n, 0, 1, 9, 7), Values(n, 1, 1, 9, 7) }).ToList();
            // The third frame gives the outputs different modes with status 2, which the test
            // expects to be logged per output, not as linked.
            var single = new[] { Values(2, 0, 1, 2, 7), Values(2, 1, 2, 2, 7) };
            // Output 2 of that frame reports Fahrenheit with a positive sign: Temp 262 gives (26.2
            // - 32) × 5 / 9 ≈ -3.22 °C.
            single[1].Unit = 1;
            var frames = new List<string> { Frame(m, linked[0]), ShortLine, Frame(m, linked[1]), Frame(m, single) };

            // Four rows in total: one in each output table and two in the combined table.
            var tables = f.RunSerial("Welvoria." + m.Class, Hex(frames), 4);

            // Tables 0 and 1 hold only the separate frame, so the linked frames must not reach
            // them.
            Assert.Single(tables[0]);
            AssertRow(tables[0][0], "Normal Charge", Expected(m, m.Channels[0], single[0]));
            Assert.Single(tables[1]);
            AssertRow(tables[1][0], "Normal discharge", Expected(m, m.Channels[1], single[1]));
            Assert.Equal(2, tables[2].Count);
            AssertRow(tables[2][0], "CV-LINK Charge", ExpectedLinked(linked[0][0], linked[0][1]));
            // The second linked frame continues the dataset started by the first, so no name is
            // expected.
            AssertRow(tables[2][1], null, ExpectedLinked(linked[1][0], linked[1][1]));
        }

        /// <summary>
        /// The Polaron stand-in answers each poll the device writes with the next 289-byte frame;
        /// a frame with byte 6 = 0 is rejected.
        /// </summary>
        [Fact]
        public void PolaronExPollsFramesAndLogsBothChannels()
        {
            // Length is never set because no frame is built from this model. It serves only
            // Expected, which takes the Output titles and the UDP 50 layout's temperature column
            // and seven cells for both channels.
            var m = new Model { Class = "PolaronEx", Channels = new[] { Udp50Ch1, Udp50Ch1 } };
            var values = new List<Val[]>();
            for (int n = 0; n < 3; n++)
                values.Add(new[] { Values(n, 0, n < 2 ? 1 : 2, 2, 7), Values(n, 1, 1, 3, 7) });
            // Channel 2 of frame 1 reports negative Fahrenheit, which the rows must convert.
            values[1][1].Sign = 0;
            values[1][1].Unit = 1;
            // Channel 2 keeps mode 1 in frame 2 but changes its cycle, and the test expects
            // "Linear Charge Cycle : 3" to start a new dataset there.
            values[2][1].Cycle = 3;
            var json = new StringBuilder("[");
            for (int n = 0; n < 3; n++)
            {
                // Before the second good entry, an entry with byte 6 set to 0 is added. This
                // should be rejected, so it adds no row to either table.
                if (n == 1) json.Append("{\"ch1\": {\"mode\": 1}, \"bytes\": {\"6\": 0}},");
                // Values go out in the units the rows show (V, A, degrees) and capacity in raw
                // mAh. The doubled braces in the format string are literal JSON braces.
                json.Append("{" + string.Join(",", values[n].Select((v, c) => string.Format(CultureInfo.InvariantCulture,
                    "\"ch{0}\": {{\"input\": {1}, \"mode\": {2}, \"status\": {3}, \"cycle\": {4}, \"voltage\": {5}, \"current\": {6}, \"capacity\": {7}, " +
                    "\"temperature\": {8}, \"sign\": {9}, \"unit\": {10}, \"cells\": [{11}]}}",
                    c + 1, v.InV / 1000.0, v.Mode, v.Status, v.Cycle, v.OutV / 1000.0, v.Cur / 1000.0, v.Cap, v.Temp / 10.0, v.Sign, v.Unit,
                    string.Join(", ", v.Cells.Select(x => (x / 1000.0).ToString(CultureInfo.InvariantCulture)))))) + "}");
                // Entries are separated by commas, and the array closes after the last good entry.
                json.Append(n < 2 ? "," : "]");
            }
            string file = Path.Combine(f.Ws, "polaron.json");
            File.WriteAllText(file, json.ToString());

            // This overload runs the poll responder script against the JSON file instead of
            // sending fixed hex frames. Six rows are expected, three per channel.
            var tables = f.RunSerial("Welvoria.PolaronEx", "serial_poll_responder.py", "--link LINK --values " + file, 6);

            // The name lists are indexed by channel and then frame. A null entry means that frame
            // continues the previous dataset.
            string[][] names = { new[] { "Normal Charge", null, "Normal discharge" }, new[] { "Linear Charge", null, "Linear Charge Cycle : 3" } };
            for (int c = 0; c < 2; c++)
            {
                Assert.Equal(3, tables[c].Count);
                for (int n = 0; n < 3; n++)
                    AssertRow(tables[c][n], names[c][n], Expected(m, m.Channels[c], values[n][c]));
            }
        }
    }
}
