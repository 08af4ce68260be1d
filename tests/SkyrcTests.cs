/*
 * Checks the B6 Mini plug-in end to end. Hex packs Reply values into 65-byte HID input reports as
 * 'hex:' strings. hid_pty.py answers each poll of the Linux HID source with the next report, and
 * the stored rows are read back and compared. Charge builds replies that differ by n, so each row
 * can be matched to its reply.
 */
using System;
using System.Linq;
using SyleNo;
using Xunit;
using static Robotics.Tests.DevicePluginFixture;

namespace Robotics.Tests
{
    [Collection("Logger")]
    public class SkyrcTests : IClassFixture<DevicePluginFixture>
    {
        private readonly DevicePluginFixture f;

        public SkyrcTests(DevicePluginFixture fixture)
        {
            f = fixture;
        }

        /// <summary>Values of one charger reply, as BaseHid reads them (mV, mA, mAh, whole degrees).</summary>
        private class Reply
        {
            /// <summary>
            /// Status defaults to 1 and First to 0, and every other field starts at 0, so a reply
            /// given only a few values leaves the rest of its report zero.
            /// </summary>
            public int Status = 1, Capacity, Time, Volt, Amps, ExtTemp, IntTemp, Impedance, Range, CellCount, Mode, VoltIn;
            public int[] Cells = new int[6];
            public byte First;
        }

        /// <summary>
        /// Writes value as a big-endian 16-bit word, high byte first, and drops any bits above 16;
        /// for example 12300 is 0x300C, giving 0x30 then 0x0C.
        /// </summary>
        private static void Put(byte[] report, int offset, int value)
        {
            report[offset] = (byte)(value >> 8);
            report[offset + 1] = (byte)value;
        }

        /// <summary>The 65-byte input report: 0x00, header 0F 27 55, status, then big-endian words.</summary>
        private static string Hex(Reply r)
        {
            // Bytes 4 and 41 to 64 stay zero, and the temperatures, range, cell count and mode
            // take one byte each.
            var report = new byte[65];
            report[0] = r.First;
            report[1] = 0x0F;
            report[2] = 0x27;
            report[3] = 0x55;
            report[5] = (byte)r.Status;
            Put(report, 6, r.Capacity);
            Put(report, 8, r.Time);
            Put(report, 10, r.Volt);
            Put(report, 12, r.Amps);
            report[14] = (byte)r.ExtTemp;
            report[15] = (byte)r.IntTemp;
            Put(report, 16, r.Impedance);
            for (int i = 0; i < 6; i++)
                Put(report, 18 + 2 * i, r.Cells[i]);
            report[36] = (byte)r.Range;
            report[37] = (byte)r.CellCount;
            report[38] = (byte)r.Mode;
            Put(report, 39, r.VoltIn);
            // BitConverter gives uppercase pairs split by dashes, and removing the dashes leaves
            // the plain hex the script takes after 'hex:'.
            return "hex:" + BitConverter.ToString(report).Replace("-", "");
        }

        private static Reply Charge(int n)
        {
            // With n = 1 the row should hold 12.31 V, 1.501 A, capacity 101, internal temperature
            // 32 and cell 1 at 4.101 V, while the fourth cell's 1999 is expected back as 0.
            return new Reply
            {
                Capacity = 100 + n, Time = 10 + n, Volt = 12300 + 10 * n, Amps = 1500 + n, ExtTemp = 24, IntTemp = 31 + n, Impedance = 12,
                Cells = new[] { 4100 + n, 4101, 4102, 1999, 0, 0 }, Range = 0, CellCount = 3, Mode = 4, VoltIn = 15000
            };
        }

        /// <summary>
        /// The B6 Mini on the Linux HID source: every timer tick writes the 7-byte poll, the
        /// stand-in answers with the next 65-byte reply. A reply not starting with 0x00 is
        /// rejected; the time going back starts a dataset named from range, mode and cells.
        /// </summary>
        [Fact]
        public void B6MiniPollsTheChargerAndStartsADatasetWhenTheTimeGoesBack()
        {
            var device = f.NewDevice("Skyrc.B6Mini");
            // The second reply starts with 0x01 and is rejected, so five replies give four rows;
            // the last reply's time of 3 is below the previous 12, which starts the dataset "NiMH
            // - Discharge (8S)".
            var replies = new[] { Charge(0), new Reply { First = 1, Time = 11 }, Charge(1), Charge(2),
                new Reply { Capacity = 5, Time = 3, Volt = 9600, Amps = 800, ExtTemp = 22, IntTemp = 29, Range = 4, CellCount = 8, Mode = 2, VoltIn = 14900 } };
            var source = device.Sources.OfType<DsHidLinux>().Single();
            var printed = f.RunStandIn(device, "hid_pty.py", "LINK --request-length 7 " + string.Join(" ", replies.Select(Hex)),
                link =>
                {
                    // The setting is four '||'-separated fields with the pseudo-terminal path
                    // second, and it must be accepted before the source is made the one used.
                    Assert.True(source.SetSetting("B6 Mini||" + link + "||0000||0001"));
                    device.SourceUsed = source;
                }, 4);

            // The script prints each write it receives as 'rx' plus hex, so this shows the 7-byte
            // poll was sent.
            Assert.Contains("rx 000f03550055ff", printed);
            var rows = f.Table(device.DbDataTableList[0]);
            Assert.Equal(4, rows.Count);
            for (int i = 0; i < 3; i++)
                AssertRow(rows[i], i == 0 ? "Lipo - Balance Charge (3S)" : null, "Voltage", 12.3 + 0.01 * i, "Current", 1.5 + 0.001 * i, "Capacity", 100 + i,
                    "Power", (12.3 + 0.01 * i) * (1.5 + 0.001 * i), "Int. Temperatur", 31 + i, "Ext. Temperatur", 24, "Input Voltage", 15.0,
                    "Intimpedance", 12, "Cell Voltage 1", 4.1 + 0.001 * i, "Cell Voltage 3", 4.102, "Cell Voltage 4", 0, "Cell Voltage 6", 0);
            AssertRow(rows[3], "NiMH - Discharge (8S)", "Voltage", 9.6, "Current", 0.8, "Capacity", 5, "Int. Temperatur", 29, "Input Voltage", 14.9);
        }
    }
}
