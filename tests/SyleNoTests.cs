/*
 * Drives SyleNo's data sources against files and against Python scripts in stubs/devices that
 * serve a pseudo-terminal or a socket, then checks how each source cuts its input into packages in
 * InQueue. StandIn starts a script and stops it in a finally block. Each test waits with WaitFor
 * until the queue holds the expected count, stops the source, and then dequeues the packages in
 * order.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using LvLogger;
using SolsaFen;
using SyleNo;
using Xunit;

namespace Robotics.Tests
{
    /// <summary>The data sources of SyleNo against files and the stand-ins in stubs/devices.</summary>
    [Collection("Logger")]
    public class SyleNoTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the null check keeps the logger from being
        /// set up again; the Logger collection keeps these tests from running in parallel with
        /// others in that collection.
        /// </summary>
        public SyleNoTests()
        {
            if (Logger.Core == null) Logger.LoggerInit(false);
        }

        [Fact]
        public void FileSourceQueuesOnePackagePerCrlfLineAndCountsThem()
        {
            string many = Path.GetTempFileName();
            // 600 lines cross several read chunks
            File.WriteAllText(many, string.Concat(Enumerable.Range(0, 600).Select(i => "$1;" + i + ";0.5\r\n")));
            try
            {
                foreach (string file in new[] { DevicePluginFixture.Data + "syleno/lines.log", many })
                {
                    var src = new DsFile { DataProcessorType = DataProcessorTypes.Inline, Encoding = Encoding.GetEncoding(1252) };
                    Assert.True(src.SetSetting(file));
                    // The expected packages come from splitting on CRLF with empty entries
                    // dropped; each queued package keeps its CRLF, as the loop below checks.
                    string[] lines = File.ReadAllText(file).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                    Assert.Equal(lines.Length, src.GetLineCount());
                    Assert.True(src.Start());
                    // The queue is counted only after FileReadActive turns false, once reading has
                    // finished.
                    Assert.True(WaitFor(() => !src.FileReadActive));
                    Assert.Equal(lines.Length, src.InQueue.CountItems());
                    foreach (string line in lines)
                        Assert.Equal(line + "\r\n", src.InQueue.Dequeue().DataString);
                }
            }
            finally
            {
                File.Delete(many);
            }
        }

        [Fact]
        public void SerialSourcesQueueTheFramesOfTheStandInPty()
        {
            // A unique link path under the temp folder, handed to serial_pty.py, and removed
            // afterwards in case it remains.
            string link = Path.Combine(Path.GetTempPath(), "syleno_" + Guid.NewGuid().ToString("N"));
            try
            {
                SerialFrames(link);
            }
            finally
            {
                File.Delete(link);
            }
        }

        private static void SerialFrames(string link)
        {
            // end sign 0x06 on the Unix source, settings as the plug-ins make them
            string[] frames = { "\f0A1B\u0006", "\f2C3D\u0006", "\f4E5F\u0006" };
            // The form feed and 0x06 are passed as the escape texts '\x0c' and '\x06', so the
            // script gets printable arguments; the link path goes first.
            var dev = StandIn("serial_pty.py", new[] { link }.Concat(frames.Select(f => f.Replace("\f", "\\x0c").Replace("\u0006", "\\x06"))).ToArray());
            try
            {
                // Only the end sign cuts frames, so each DataString keeps its leading form feed
                // and its trailing 0x06, which is what the comparison below expects.
                var src = new DsSerialLinux { DataProcessorType = DataProcessorTypes.Custom, DataProcCustomEnd = "\u0006", Encoding = Encoding.GetEncoding(1252) };
                // The baud rate is set on the port object, because the setting passed below holds
                // only the path.
                src.Serial.BaudRate = 9600;
                Assert.True(src.SetSetting(link));
                Assert.True(src.Start());
                Assert.True(WaitFor(() => src.InQueue.CountItems() == frames.Length));
                src.Stop();
                Assert.Equal(frames, Enumerable.Range(0, frames.Length).Select(i => src.InQueue.Dequeue().DataString));
            }
            finally
            {
                DevicePluginFixture.StopStandIn(dev);
            }

            // fixed length 6 on the dialog's source; bytes written to the port reach the device
            dev = StandIn("serial_pty.py", link, "hex:000102030405060708090a0b");
            try
            {
                var src = new DsSerial { Baudrate = 115200, DataProcessorType = DataProcessorTypes.FixedFieldLengthTile, DataProcFixedLength = 6 };
                // Seven '||'-separated fields, starting with the path and the baud rate, and
                // GetSetting must return the same string.
                Assert.True(src.SetSetting(link + "||115200||8||None||One||False||False"));
                Assert.Equal(link + "||115200||8||None||One||False||False", src.GetSetting());
                Assert.True(src.Start());
                Assert.True(WaitFor(() => src.InQueue.CountItems() == 2));
                // The script prints received bytes as 'rx' plus lowercase hex; StandIn has already
                // read its 'ready' line, so this is the next line.
                src.WriteBytes(new byte[] { 0x00, 0x01, 0xFE });
                Assert.Equal("rx 0001fe", dev.StandardOutput.ReadLine());
                src.Stop();
                Assert.Equal("00 01 02 03 04 05", src.InQueue.Dequeue().DataBinaryHex);
                Assert.Equal("06 07 08 09 0A 0B", src.InQueue.Dequeue().DataBinaryHex);
            }
            finally
            {
                DevicePluginFixture.StopStandIn(dev);
            }
        }

        [Fact]
        public void BinaryStartEndBytesCutsFramesWithEqualMarkers()
        {
            var marker = new byte[] { 0x55, 0xAA };
            // A frame opens at index 0 and closes at 4, giving 55 AA 01 02 55 AA. The end marker
            // is not reused as a start, so 09 is skipped. The next frame runs from 7 to 11, giving
            // 55 AA 03 55 AA. The marker at 12 opens a frame that has no end.
            var data = new DataRaw { RestDataBinary = new byte[] { 0x55, 0xAA, 1, 2, 0x55, 0xAA, 9, 0x55, 0xAA, 3, 0x55, 0xAA, 0x55, 0xAA, 4 } };
            var queue = new SyncQueue<DataPackage>();

            // data is passed by ref because the processor leaves in RestDataBinary the bytes it
            // could not cut yet.
            DataProcessors.BinaryStartEndBytes(ref data, marker, marker, queue, null, false);

            Assert.Equal(2, queue.CountItems());
            Assert.Equal("55 AA 01 02 55 AA", queue.Dequeue().DataBinaryHex);
            Assert.Equal("55 AA 03 55 AA", queue.Dequeue().DataBinaryHex);
            // a started frame waits for its end marker
            Assert.Equal(new byte[] { 0x55, 0xAA, 4 }, data.RestDataBinary);
        }

        [Fact]
        public void TcpAndUdpSourcesQueueLinesSentOn127001()
        {
            string[] lines = { "$1;10;20\r\n", "$1;11;21\r\n", "$2;12;22\r\n" };
            string[] args = lines.Select(l => l.Replace("\r\n", "\\r\\n")).ToArray();

            int port = SolsaFenTests.FreePort();
            var dev = StandIn("net_sender.py", new[] { "tcp", port.ToString() }.Concat(args).ToArray());
            try
            {
                var src = new DsTcpClient { DataProcessorType = DataProcessorTypes.NeverStop };
                Assert.True(src.SetSetting("127.0.0.1||" + port));
                Assert.True(src.Start());
                Assert.True(WaitFor(() => src.InQueue.CountItems() == lines.Length));
                src.Stop();
                // The lambda ignores l; selecting over lines only dequeues one package per
                // expected line as the comparison enumerates.
                Assert.Equal(lines, lines.Select(l => src.InQueue.Dequeue().DataString));
            }
            finally
            {
                DevicePluginFixture.StopStandIn(dev);
            }

            port = SolsaFenTests.FreePort();
            var udp = new DsUdpReceiver { DataProcessorType = DataProcessorTypes.NeverStop, LocalPort = port, RemoteHost = IPAddress.Any.ToString() };
            // The receiver must be listening before the sender starts, since UDP datagrams sent to
            // a port nobody has bound are lost; StandIn waits for no 'ready' line in this case.
            Assert.True(udp.Start());
            dev = StandIn("net_sender.py", new[] { "udp", port.ToString() }.Concat(args).ToArray());
            try
            {
                Assert.True(WaitFor(() => udp.InQueue.CountItems() == lines.Length));
                udp.Stop();
                Assert.Equal(lines, lines.Select(l => udp.InQueue.Dequeue().DataString));
            }
            finally
            {
                DevicePluginFixture.StopStandIn(dev);
            }
        }

        /// <summary>Starts a stand-in script and waits for its "ready" line (not for udp).</summary>
        private static Process StandIn(string script, params string[] args)
        {
            var process = DevicePluginFixture.StartStandIn(script, string.Join(" ", args.Select(a => "\"" + a + "\"")));
            // For serial and tcp, the script's first line must start with 'ready' before the
            // source connects, and ReadLine blocks until that line comes.
            if (args[0] != "udp") Assert.StartsWith("ready", process.StandardOutput.ReadLine());
            return process;
        }

        private static bool WaitFor(Func<bool> condition)
        {
            // Polls the condition with a limit of 5 and returns whether it came true.
            return SolsaFenTests.WaitFor(condition, 5);
        }
    }
}
