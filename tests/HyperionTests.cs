/*
 * Drives the Hyperion charger plugins end to end from built serial traffic and checks the rows
 * they store. Values makes the raw numbers for each frame. Frame writes those numbers as
 * fixed-width hex text at the offsets held in a Proto. Stored and StoredLinked use the same
 * numbers and offset tables to work out the row each channel table and the linked table should
 * hold, with NULL wherever a field's offset is -1. AssertCharger mixes frames of every version
 * with malformed ones, runs them through the shared fixture's RunSerial and compares the tables
 * row by row; the 6S test builds its two frame lengths inline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Robotics.Tests.DevicePluginFixture;

namespace Robotics.Tests
{
    /// <summary>
    /// A model of each Hyperion base class gets frames of every protocol version it detects, built from its
    /// own offset tables with chosen values, through a serial stand-in (a pseudo-terminal read by
    /// DsSerialLinux); the rows in the channel tables, the linked table included, are compared
    /// with those values.
    /// </summary>
    [Collection("Logger")]
    public class HyperionTests : IClassFixture<DevicePluginFixture>
    {
        /// <summary>
        /// xUnit creates one DevicePluginFixture for this class and passes the same instance to
        /// every test, so the tests share its state. The Logger collection keeps them from running
        /// in parallel with the other log tests.
        /// </summary>
        private readonly DevicePluginFixture f;

        public HyperionTests(DevicePluginFixture fixture)
        {
            f = fixture;
        }

        #region Layouts (the parsers' offset tables; -1 = not in the frame)

        /// <summary>One protocol version of a two-channel charger.</summary>
        private class Proto
        {
            /// <summary>Frame length after the 0x06 bytes are removed.</summary>
            public int Length;
            /// <summary>Firmware word at offset 11; -1 for the old spaced layout.</summary>
            public int Version = -1;
            /// <summary>ConvertGraphicData's table: per channel input V, input A, V, A, charge,
            /// temperature value/sign/unit, cells, cell Ri, TCS, pack Ri.</summary>
            public int[] Table;
            /// <summary>Mode, status and cycle of channel 1, then of channel 2.</summary>
            public int[] Modes;
            /// <summary>Temperature value, sign and unit per channel where the table has none.</summary>
            public int[] OldTemp = new int[0];
            /// <summary>The 10 A flag word per channel.</summary>
            public int[] Limit = new int[0];

            /// <summary>
            /// The default Version of -1 marks the old layout, which carries no firmware word and
            /// is padded with spaces.
            /// </summary>
            public bool Spaced => Version < 0;
        }

        /// <summary>
        /// One charger model, whose table slots are sized by its cell count.
        /// </summary>
        private class Charger
        {
            /// <summary>
            /// Appended to "Hyperion." to name the plugin type that AssertCharger runs.
            /// </summary>
            public string Class;
            /// <summary>
            /// Cells per channel; each channel table has 10 + 2 * Cells slots.
            /// </summary>
            public int Cells;
            public Proto[] Protos;
        }

        /// <summary>
        /// Seven versions with 6 cells per channel, so there are 22 slots per channel and 44 per
        /// table. In this table, input current and cell Ri appear only in version 58, TCS from
        /// version 45 on, pack Ri from 52 on, and the 10 A word from 56 on. The spaced layout keeps
        /// its temperatures in OldTemp instead.
        /// </summary>
        private static readonly Charger C12 = new Charger
        {
            Class = "Eos0610IDuo", Cells = 6, Protos = new[]
            {
                new Proto { Length = 153, Modes = new[] { 12, 15, 18, 82, 85, 88 }, OldTemp = new[] { 36, 41, 44, 106, 111, 114 },
                    Table = new[] { 7, -1, 21, 26, 31, -1, -1, -1, 47, 52, 57, 62, 67, 72, -1, -1, -1, -1, -1, -1, -1, -1, 77, -1, 91, 96, 101, -1, -1, -1, 117, 122, 127, 132, 137, 142, -1, -1, -1, -1, -1, -1, -1, -1 } },
                new Proto { Length = 164, Version = 32, Modes = new[] { 23, 27, 31, 91, 95, 99 },
                    Table = new[] { 19, -1, 39, 43, 47, 51, 55, 59, 63, 67, 71, 75, 79, 83, -1, -1, -1, -1, -1, -1, -1, -1, 87, -1, 107, 111, 115, 119, 123, 127, 131, 135, 139, 143, 147, 151, -1, -1, -1, -1, -1, -1, -1, -1 } },
                new Proto { Length = 168, Version = 35, Modes = new[] { 27, 31, 35, 95, 99, 103 },
                    Table = new[] { 23, -1, 43, 47, 51, 55, 59, 63, 67, 71, 75, 79, 83, 87, -1, -1, -1, -1, -1, -1, -1, -1, 91, -1, 111, 115, 119, 123, 127, 131, 135, 139, 143, 147, 151, 155, -1, -1, -1, -1, -1, -1, -1, -1 } },
                new Proto { Length = 172, Version = 45, Modes = new[] { 27, 31, 35, 99, 103, 107 },
                    Table = new[] { 23, -1, 43, 47, 51, 55, 59, 63, 67, 71, 75, 79, 83, 87, -1, -1, -1, -1, -1, -1, 91, -1, 95, -1, 115, 119, 123, 127, 131, 135, 139, 143, 147, 151, 155, 159, -1, -1, -1, -1, -1, -1, 163, -1 } },
                new Proto { Length = 204, Version = 52, Modes = new[] { 27, 31, 35, 115, 119, 123 },
                    Table = new[] { 23, -1, 43, 47, 51, 55, 59, 63, 67, 71, 75, 79, 83, 87, -1, -1, -1, -1, -1, -1, 91, 95, 111, -1, 131, 135, 139, 143, 147, 151, 155, 159, 163, 167, 171, 175, -1, -1, -1, -1, -1, -1, 179, 183 } },
                new Proto { Length = 212, Version = 56, Modes = new[] { 27, 31, 35, 119, 123, 127 }, Limit = new[] { 55, 147 },
                    Table = new[] { 23, -1, 43, 47, 51, 59, 63, 67, 71, 75, 79, 83, 87, 91, -1, -1, -1, -1, -1, -1, 95, 99, 115, -1, 135, 139, 143, 151, 155, 159, 163, 167, 171, 175, 179, 183, -1, -1, -1, -1, -1, -1, 187, 191 } },
                new Proto { Length = 268, Version = 58, Modes = new[] { 31, 35, 39, 151, 155, 159 }, Limit = new[] { 59, 179 },
                    Table = new[] { 23, 27, 47, 51, 55, 63, 67, 71, 75, 79, 83, 87, 91, 95, 99, 103, 107, 111, 115, 119, 123, 127, 143, 147, 167, 171, 175, 183, 187, 191, 195, 199, 203, 207, 211, 215, 219, 223, 227, 231, 235, 239, 243, 247 } }
            }
        };

        /// <summary>
        /// The same seven versions with 7 cells per channel, so there are 24 slots per channel and
        /// 48 per table.
        /// </summary>
        private static readonly Charger C14 = new Charger
        {
            Class = "Eos0720I", Cells = 7, Protos = new[]
            {
                new Proto { Length = 163, Modes = new[] { 12, 15, 18, 87, 90, 93 }, OldTemp = new[] { 36, 41, 44, 111, 116, 119 },
                    Table = new[] { 7, -1, 21, 26, 31, -1, -1, -1, 47, 52, 57, 62, 67, 72, 77, -1, -1, -1, -1, -1, -1, -1, -1, -1, 82, -1, 96, 101, 106, -1, -1, -1, 122, 127, 132, 137, 142, 147, 152, -1, -1, -1, -1, -1, -1, -1, -1, -1 } },
                new Proto { Length = 172, Version = 32, Modes = new[] { 23, 27, 31, 95, 99, 103 },
                    Table = new[] { 19, -1, 39, 43, 47, 51, 55, 59, 63, 67, 71, 75, 79, 83, 87, -1, -1, -1, -1, -1, -1, -1, -1, -1, 91, -1, 111, 115, 119, 123, 127, 131, 135, 139, 143, 147, 151, 155, 159, -1, -1, -1, -1, -1, -1, -1, -1, -1 } },
                new Proto { Length = 176, Version = 35, Modes = new[] { 27, 31, 35, 99, 103, 107 },
                    Table = new[] { 23, -1, 43, 47, 51, 55, 59, 63, 67, 71, 75, 79, 83, 87, 91, -1, -1, -1, -1, -1, -1, -1, -1, -1, 95, -1, 115, 119, 123, 127, 131, 135, 139, 143, 147, 151, 155, 159, 163, -1, -1, -1, -1, -1, -1, -1, -1, -1 } },
                new Proto { Length = 180, Version = 45, Modes = new[] { 27, 31, 35, 103, 107, 111 },
                    Table = new[] { 23, -1, 43, 47, 51, 55, 59, 63, 67, 71, 75, 79, 83, 87, 91, -1, -1, -1, -1, -1, -1, -1, 95, -1, 99, -1, 119, 123, 127, 131, 135, 139, 143, 147, 151, 155, 159, 163, 167, -1, -1, -1, -1, -1, -1, -1, 171, -1 } },
                new Proto { Length = 212, Version = 52, Modes = new[] { 27, 31, 35, 119, 123, 127 },
                    Table = new[] { 23, -1, 43, 47, 51, 55, 59, 63, 67, 71, 75, 79, 83, 87, 91, -1, -1, -1, -1, -1, -1, -1, 95, 99, 115, -1, 135, 139, 143, 147, 151, 155, 159, 163, 167, 171, 175, 179, 183, -1, -1, -1, -1, -1, -1, -1, 187, 191 } },
                new Proto { Length = 220, Version = 56, Modes = new[] { 27, 31, 35, 123, 127, 131 }, Limit = new[] { 55, 151 },
                    Table = new[] { 23, -1, 43, 47, 51, 59, 63, 67, 71, 75, 79, 83, 87, 91, 95, -1, -1, -1, -1, -1, -1, -1, 99, 103, 119, -1, 139, 143, 147, 155, 159, 163, 167, 171, 175, 179, 183, 187, 191, -1, -1, -1, -1, -1, -1, -1, 195, 199 } },
                new Proto { Length = 284, Version = 58, Modes = new[] { 31, 35, 39, 159, 163, 167 }, Limit = new[] { 59, 187 },
                    Table = new[] { 23, 27, 47, 51, 55, 63, 67, 71, 75, 79, 83, 87, 91, 95, 99, 103, 107, 111, 115, 119, 123, 127, 131, 135, 151, 155, 175, 179, 183, 191, 195, 199, 203, 207, 211, 215, 219, 223, 227, 231, 235, 239, 243, 247, 251, 255, 259, 263 } }
            }
        };

        /// <summary>
        /// Only versions 52, 56 and 58, with 14 cells per channel and 38 slots each. There is no
        /// spaced layout, so even the first version writes the link word.
        /// </summary>
        private static readonly Charger C28 = new Charger
        {
            Class = "Eos1420INet3", Cells = 14, Protos = new[]
            {
                new Proto { Length = 268, Version = 52, Modes = new[] { 27, 31, 35, 147, 151, 155 },
                    Table = new[] { 23, -1, 43, 47, 51, 55, 59, 63, 67, 71, 75, 79, 83, 87, 91, 95, 99, 103, 107, 111, 115, 119, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 123, 127, 143, -1, 163, 167, 171, 175, 179, 183, 187, 191, 195, 199, 203, 207, 211, 215, 219, 223, 227, 231, 235, 239, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 243, 247 } },
                new Proto { Length = 276, Version = 56, Modes = new[] { 27, 31, 35, 151, 155, 159 }, Limit = new[] { 55, 179 },
                    Table = new[] { 23, -1, 43, 47, 51, 59, 63, 67, 71, 75, 79, 83, 87, 91, 95, 99, 103, 107, 111, 115, 119, 123, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 127, 131, 147, -1, 167, 171, 175, 183, 187, 191, 195, 199, 203, 207, 211, 215, 219, 223, 227, 231, 235, 239, 243, 247, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 251, 255 } },
                new Proto { Length = 396, Version = 58, Modes = new[] { 31, 35, 39, 215, 219, 223 }, Limit = new[] { 59, 243 },
                    Table = new[] { 23, 27, 47, 51, 55, 63, 67, 71, 75, 79, 83, 87, 91, 95, 99, 103, 107, 111, 115, 119, 123, 127, 131, 135, 139, 143, 147, 151, 155, 159, 163, 167, 171, 175, 179, 183, 187, 191, 207, 211, 231, 235, 239, 247, 251, 255, 259, 263, 267, 271, 275, 279, 283, 287, 291, 295, 299, 303, 307, 311, 315, 319, 323, 327, 331, 335, 339, 343, 347, 351, 355, 359, 363, 367, 371, 375 } }
            }
        };

        #endregion

        #region Values, frames and expected rows

        /// <summary>Raw values of one channel as the charger sends them (mV, mA, mAh, 0.1 degree, mOhm, %).</summary>
        private class Val
        {
            /// <summary>
            /// Sign 0 means below zero and Unit 1 means Fahrenheit, as Celsius reads them. Limit 1
            /// is the 10 A flag that multiplies the charge by ten.
            /// </summary>
            public int Mode, Status, Cycle, InV, InA, V, I, Q, T, Sign = 1, Unit, Limit, Tcs, PackRi;
            public int[] Cells, Ri;
        }

        /// <summary>Distinct values for frame n, channel c.</summary>
        private static Val Values(int n, int c, int cellCount)
        {
            // Each value depends on the frame index n and the channel c, so a field read from the
            // wrong offset or channel shows up as a mismatch. For example, n = 3 and c = 1 give V
            // = 17030 and InV = 12307. Every value stays below 0xFFFF, so it fits the four hex
            // digits Frame writes.
            return new Val
            {
                InV = 12000 + 100 * n + 7 * c, InA = 3000 + 10 * n + c, V = 16000 + 1000 * c + 10 * n, I = 2000 + 100 * c + 10 * n,
                Q = 1000 + 100 * c + n, T = 250 + 10 * c + n, Tcs = 80 + c + n, PackRi = 30 + c + n,
                Cells = Enumerable.Range(0, cellCount).Select(i => 3500 + 10 * i + 100 * c + n).ToArray(),
                Ri = Enumerable.Range(0, cellCount).Select(i => 5 + i + 20 * c + n).ToArray()
            };
        }

        private static void Put(char[] frame, int offset, int digits, int value)
        {
            // An offset of -1 marks a field this version does not send, so nothing is written.
            if (offset < 0) return;
            // Writes uppercase hex zero-padded to the given width; for example, 52 with four
            // digits becomes "0034" and 1 with two digits becomes "01".
            value.ToString("X" + digits).CopyTo(0, frame, offset, digits);
        }

        private static int[] ChannelTable(Charger ch, Proto p, int c)
        {
            // Slots per channel are 8 fixed fields, Cells voltages, Cells Ri values, then TCS and
            // pack Ri; with 6 cells that is 22.
            int slots = 10 + 2 * ch.Cells;
            // Channel 0 takes the first run of slots and channel 1 the next, so with 6 cells
            // channel 1 reads Table entries 22 to 43.
            return p.Table.Skip(c * slots).Take(slots).ToArray();
        }

        /// <summary>
        /// A form feed, the fields as hex text at the version's offsets, '0' elsewhere (spaces in
        /// the old layout), CR; the link word is 1 when linked.
        /// </summary>
        private static string Frame(Charger ch, Proto p, Val[] values, bool linked)
        {
            // The filler is '0' in the versioned layouts and a space in the old one, so unset
            // fields still parse as zero there.
            var frame = new string(p.Spaced ? ' ' : '0', p.Length).ToCharArray();
            frame[0] = '\f';
            frame[p.Length - 1] = '\r';
            // The firmware word at offset 11 is what tells the versioned layouts apart; the spaced
            // layout has none.
            if (!p.Spaced) Put(frame, 11, 4, p.Version);
            // Only versions from 33 on get a link word. Linked frames of the spaced layout
            // therefore carry only the status 4 that AssertCharger gives them.
            if (linked && p.Version >= 33) Put(frame, 19, 4, 1);
            // Mode, status and cycle take two hex digits in the spaced layout and four otherwise.
            int digits = p.Spaced ? 2 : 4;
            for (int c = 0; c < 2; c++)
            {
                int[] t = ChannelTable(ch, p, c);
                Val v = values[c];
                Put(frame, p.Modes[3 * c], digits, v.Mode);
                Put(frame, p.Modes[3 * c + 1], digits, v.Status);
                Put(frame, p.Modes[3 * c + 2], digits, v.Cycle);
                Put(frame, t[0], 4, v.InV);
                Put(frame, t[1], 4, v.InA);
                Put(frame, t[2], 4, v.V);
                Put(frame, t[3], 4, v.I);
                Put(frame, t[4], 4, v.Q);
                Put(frame, t[5], 4, v.T);
                Put(frame, t[6], 4, v.Sign);
                Put(frame, t[7], 4, v.Unit);
                // The spaced layout has -1 in temperature slots 5 to 7, so the writes above are
                // skipped. Here the temperature takes four digits, and sign and unit take two each
                // at their own offsets.
                if (p.OldTemp.Length > 0)
                {
                    Put(frame, p.OldTemp[3 * c], 4, v.T);
                    Put(frame, p.OldTemp[3 * c + 1], 2, v.Sign);
                    Put(frame, p.OldTemp[3 * c + 2], 2, v.Unit);
                }
                for (int i = 0; i < ch.Cells; i++)
                {
                    // Cell i's voltage sits at slot 8 + i and its Ri at slot 8 + Cells + i; with 6
                    // cells, cell 1's Ri is slot 14.
                    Put(frame, t[8 + i], 4, v.Cells[i]);
                    Put(frame, t[8 + ch.Cells + i], 4, v.Ri[i]);
                }
                Put(frame, t[8 + 2 * ch.Cells], 4, v.Tcs);
                Put(frame, t[9 + 2 * ch.Cells], 4, v.PackRi);
                // Only versions 56 and 58 have a 10 A word, at one offset per channel.
                if (p.Limit.Length > 0) Put(frame, p.Limit[c], 4, v.Limit);
            }
            return new string(frame);
        }

        private static double Celsius(Val v)
        {
            // T is in tenths and Sign 0 negates it; for example, T = 261 with Sign 0 gives -26.1.
            double t = v.T / 10.0 * (v.Sign == 0 ? -1 : 1);
            // Fahrenheit is converted, so -26.1 with Unit 1 becomes (-26.1 - 32) * 5 / 9, about
            // -32.28 degrees Celsius.
            return v.Unit == 1 ? (t - 32) * 5 / 9 : t;
        }

        /// <summary>The values one channel stores, keyed by its column suffix; null = SQL NULL.</summary>
        private static Dictionary<string, double?> Stored(Charger ch, Proto p, int c, Val v)
        {
            int[] t = ChannelTable(ch, p, c);
            // A field whose slot is -1 in this version is expected as NULL, since the frame never
            // carried it.
            Func<int, int, double?> optional = (slot, raw) => t[slot] >= 0 ? raw : (double?)null;
            // Voltages, currents and cell values are in volts and amperes. For example, V = 16000
            // and I = 2000 give 16 V, 2 A and a Leistung of 32. Ladung becomes ten times Q only
            // when the version has a 10 A word and the flag is set. Input current divides a
            // nullable value, so it stays NULL when its slot is missing.
            var row = new Dictionary<string, double?>
            {
                ["Spannung"] = v.V / 1000.0,
                ["Strom"] = v.I / 1000.0,
                ["Ladung"] = v.Q * (p.Limit.Length > 0 && v.Limit == 1 ? 10 : 1),
                ["Leistung"] = v.V / 1000.0 * (v.I / 1000.0),
                ["Spannung (In)"] = v.InV / 1000.0,
                ["Strom (In)"] = optional(1, v.InA) / 1000.0,
                ["Temperatur"] = Celsius(v),
                ["Pack Ri"] = optional(9 + 2 * ch.Cells, v.PackRi),
                ["TCS Ladung"] = optional(8 + 2 * ch.Cells, v.Tcs)
            };
            for (int i = 0; i < ch.Cells; i++)
            {
                // Cell columns are numbered from 1, while the value arrays start at 0.
                row["Zelle " + (i + 1)] = v.Cells[i] / 1000.0;
                row["Zelle " + (i + 1) + " Ri"] = optional(8 + ch.Cells + i, v.Ri[i]);
            }
            return row;
        }

        /// <summary>The linked table: sums, both outputs side by side, channel 2's cells after channel 1's.</summary>
        private static Dictionary<string, double?> StoredLinked(Charger ch, Proto p, Val a, Val b)
        {
            // Both channels use their own slot ranges of the same version, so a field missing from
            // one is missing from the other.
            var k1 = Stored(ch, p, 0, a);
            var k2 = Stored(ch, p, 1, b);
            // The totals add the channels' values; for example, 16 V plus 17 V gives a Spannung
            // Ges of 33.
            var row = new Dictionary<string, double?>
            {
                ["Spannung Ges"] = k1["Spannung"] + k2["Spannung"],
                ["Strom Ges"] = k1["Strom"] + k2["Strom"],
                ["Leistung Ges"] = k1["Leistung"] + k2["Leistung"]
            };
            // Each per-channel column appears twice, once with the suffix K1 and once with K2.
            foreach (var column in new[] { "Spannung", "Strom", "Ladung", "Leistung", "Spannung (In)", "Strom (In)", "Temperatur", "Pack Ri", "TCS Ladung" })
            {
                row[column + " K1"] = k1[column];
                row[column + " K2"] = k2[column];
            }
            // Channel 2's cells follow channel 1's: with 6 cells, channel 2's cell 1 becomes Zelle
            // 7 and its Ri becomes Zelle 7 Ri.
            for (int i = 1; i <= ch.Cells; i++)
            {
                row["Zelle " + i] = k1["Zelle " + i];
                row["Zelle " + (i + ch.Cells)] = k2["Zelle " + i];
                row["Zelle " + i + " Ri"] = k1["Zelle " + i + " Ri"];
                row["Zelle " + (i + ch.Cells) + " Ri"] = k2["Zelle " + i + " Ri"];
            }
            return row;
        }

        #endregion

        #region Running a device on the stand-in

        /// <summary>
        /// Indexed by the charge status 0 to 5 that AssertCharger gives channel 1.
        /// </summary>
        private static readonly string[] ChargeNames = { "Charge Automatic", "Charge Normal", "Charge Linear", "Charge Solo", "Charge SYNC Mode", "Charge CVCC" };

        /// <summary>
        /// Two frames of every protocol version with both outputs separate (channel 1 charging,
        /// channel 2 discharging, a new cycle per version, so each version opens a dataset on
        /// both; the second frame in Fahrenheit, channel 2 below zero; the 10 A flag on one
        /// output), a frame of an unknown length, then two linked frames of the first version
        /// (status 4 on both outputs, or the link word) and two of the last (link word, now
        /// discharging), which go to the linked table only. Every other frame starts with 0x06;
        /// a telegram cut short is passed over.
        /// </summary>
        private void AssertCharger(Charger ch)
        {
            var separate = new List<Tuple<Proto, Val[]>>();
            for (int k = 0; k < ch.Protos.Length; k++)
            {
                for (int j = 0; j < 2; j++)
                {
                    // Numbering by list position gives every frame its own values.
                    int n = separate.Count;
                    var v = new[] { Values(n, 0, ch.Cells), Values(n, 1, ch.Cells) };
                    v[0].Mode = 1;
                    // Status k % 6 cycles through the charge names; version index 6 of the
                    // seven-version chargers wraps back to status 0.
                    v[0].Status = k % 6;
                    v[1].Mode = 2;
                    v[1].Status = 1;
                    // The cycle changes with each version, so the first frame of every version
                    // opens a new dataset on both channels.
                    v[0].Cycle = v[1].Cycle = k + 1;
                    // The first frame of a pair sets the 10 A flag on channel 1 and the second
                    // sets it on channel 2.
                    v[j].Limit = 1;
                    if (j == 1)
                    {
                        v[0].Unit = 1;
                        v[1].Sign = 0;
                        v[1].Unit = 1;
                    }
                    separate.Add(Tuple.Create(ch.Protos[k], v));
                }
            }
            var linked = new List<Tuple<Proto, Val[]>>();
            foreach (var p in new[] { ch.Protos.First(), ch.Protos.Last() })
            {
                for (int j = 0; j < 2; j++)
                {
                    // Counting on from the separate frames keeps the linked frames' values
                    // distinct from theirs.
                    int n = separate.Count + linked.Count;
                    var v = new[] { Values(n, 0, ch.Cells), Values(n, 1, ch.Cells) };
                    bool first = p == ch.Protos.First();
                    // The first version's linked pair charges with status 4 and the last version's
                    // pair discharges, which gives the names expected in linkedNames.
                    v[0].Mode = v[1].Mode = first ? 1 : 2;
                    v[0].Status = v[1].Status = first ? 4 : 1;
                    linked.Add(Tuple.Create(p, v));
                }
            }
            // A 0x06 byte goes before every frame at an even position in the joined list. The
            // linked flag is true only for tuples taken from linked, because the tuples compare
            // their Proto and array by reference.
            var frames = separate.Concat(linked).Select((x, i) => (i % 2 == 0 ? "\x06" : "") + Frame(ch, x.Item1, x.Item2, linked.Contains(x))).ToList();
            // A valid frame grown by one field: its version is known, its length is not.
            string unknown = Frame(ch, ch.Protos.Last(), separate[0].Item2, false);
            // Four extra '0' characters before the CR make a frame of the last version that no
            // known length matches. It sits right after the first version's pair.
            frames.Insert(2, unknown.Insert(unknown.Length - 1, "0000"));
            // A six-character telegram, far shorter than any layout, follows the frame of unknown
            // length.
            frames.Insert(3, "\f0012\r");

            // The row total passed in covers one row per channel table for each separate frame and
            // one linked row for each linked frame.
            var tables = f.RunSerial("Hyperion." + ch.Class, Hex(frames), 2 * separate.Count + linked.Count);

            // The unknown, short and linked frames add no rows to the channel tables.
            Assert.Equal(separate.Count, tables[0].Count);
            Assert.Equal(separate.Count, tables[1].Count);
            for (int n = 0; n < separate.Count; n++)
            {
                var p = separate[n].Item1;
                var v = separate[n].Item2;
                // Only the first frame of each version opens a dataset and so carries a name.
                // Since n / 2 is the version index k, ChargeNames[n / 2 % 6] matches the status k
                // % 6.
                AssertRow(tables[0][n], n % 2 == 0 ? ChargeNames[n / 2 % 6] : null, Stored(ch, p, 0, v[0]));
                AssertRow(tables[1][n], n % 2 == 0 ? "Discharge Normal" : null, Stored(ch, p, 1, v[1]));
            }
            // tables[2] is the linked table and holds exactly the four linked frames.
            Assert.Equal(linked.Count, tables[2].Count);
            // Status 4 on both outputs names the first linked dataset; the change to discharging
            // in the last version opens the second.
            string[] linkedNames = { "Charge SYNC Mode", null, "Discharge Normal", null };
            for (int n = 0; n < linked.Count; n++)
                AssertRow(tables[2][n], linkedNames[n], StoredLinked(ch, linked[n].Item1, linked[n].Item2[0], linked[n].Item2[1]));
        }

        #endregion

        /// <summary>
        /// A 6S-family charger (EOS 0606I): each frame field lands in its own column (the input
        /// current is read but not stored). Two 52-character frames (mode at 1) of a charge, a
        /// 53-character frame that is rejected, then two 54-character frames (mode at 9, fields
        /// two further on) of a discharge, which open a new dataset; 0x06 before frames is dropped.
        /// </summary>
        [Fact]
        public void Charger6SLogsBothFrameLengthsAndRejectsOthers()
        {
            var frames = new List<string>();
            var values = new List<Val>();
            for (int n = 0; n < 4; n++)
            {
                // Frames 0 and 1 are 52 characters long with the mode at offset 1. Frames 2 and 3
                // are 54 characters long with the mode at 9, and every field shifts two characters
                // further on.
                int length = n < 2 ? 52 : 54, shift = n < 2 ? 0 : 2;
                var v = Values(n, 0, 6);
                // The change from mode 1 to mode 2 between the pairs is what opens the discharge
                // dataset.
                v.Mode = n < 2 ? 1 : 2;
                var frame = new string('0', length).ToCharArray();
                frame[0] = '\f';
                frame[length - 1] = '\r';
                // The mode uses two hex digits; every other field uses four.
                Put(frame, n < 2 ? 1 : 9, 2, v.Mode);
                // Input current is written but expected in no column.
                Put(frame, 3 + shift, 4, v.InA);
                Put(frame, 11 + shift, 4, v.I);
                Put(frame, 15 + shift, 4, v.V);
                Put(frame, 19 + shift, 4, v.Q);
                Put(frame, 23 + shift, 4, v.InV);
                for (int i = 0; i < 6; i++)
                    Put(frame, 27 + shift + 4 * i, 4, v.Cells[i]);
                // Only frames 0 and 2 get the leading 0x06.
                frames.Add((n % 2 == 0 ? "\x06" : "") + new string(frame));
                values.Add(v);
            }
            // A copy of frame 1 with an extra '0' before the CR is 53 characters long, a length
            // neither layout accepts. It sits between the charge pair and the discharge pair.
            frames.Insert(2, frames[1].Insert(frames[1].Length - 1, "0"));

            // The 6S device has a single channel table.
            var rows = f.RunSerial("Hyperion.Eos0606I", Hex(frames), 4)[0];

            Assert.Equal(4, rows.Count);
            // Each dataset is named once, on its first row.
            string[] names = { "Charge", null, "Discharge", null };
            for (int n = 0; n < 4; n++)
            {
                var v = values[n];
                var expected = new Dictionary<string, double?>
                {
                    ["Spannung"] = v.V / 1000.0, ["Strom"] = v.I / 1000.0, ["Ladung"] = v.Q, ["Leistung"] = v.V / 1000.0 * (v.I / 1000.0),
                    ["Spannung (In)"] = v.InV / 1000.0
                };
                // This model stores its cell voltages under Lipo Z columns, in volts.
                for (int i = 0; i < 6; i++) expected["Lipo Z" + (i + 1)] = v.Cells[i] / 1000.0;
                AssertRow(rows[n], names[n], expected);
            }
        }

        /// <summary>
        /// C12 covers seven versions, including the spaced layout, where linking shows only through
        /// status 4.
        /// </summary>
        [Fact]
        public void Charger12SLogsEveryProtocolVersionAndTheLinkedChannel() => AssertCharger(C12);

        /// <summary>
        /// C14 runs the same versions as C12 with one more cell per channel, which moves every
        /// later slot.
        /// </summary>
        [Fact]
        public void Charger14SLogsEveryProtocolVersionAndTheLinkedChannel() => AssertCharger(C14);

        /// <summary>
        /// C28 has only versioned layouts, so its first linked pair also carries the link word.
        /// </summary>
        [Fact]
        public void Charger28SLogsEveryProtocolVersionAndTheLinkedChannel() => AssertCharger(C28);
    }
}
