/*
 * Tests LvCmd end to end. A class fixture opens a temporary project through Program.OpenProject,
 * adds a JLog 1.x device that reads a log file, starts serving with Program.Serve and waits until
 * the device has read the whole file. The tests then call the REST routes over loopback HTTP and
 * read the answers with Rows and Cell. Disposing the fixture stops Program and deletes the
 * project. Separate tests run LvCmd.exe under mono to check its command-line handling, and call
 * Arguments.DecodeArgs directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using LvCmd;
using SolsaFen;
using SolsaFen.Database;
using SolsaFen.Device;
using SolsaFen.Project;
using SolsaFen.Webserver.REST;
using Xunit;

namespace Robotics.Tests
{
    /// <summary>
    /// A temporary project opened through LvCmd's start path: database started by LvCmd, a
    /// JLog 1.x device set up the way the device dialog does it, reading tests/data/lvcmd/jlog1.log
    /// from this host, and the web server on a free loopback port.
    /// </summary>
    public class LvCmdFixture : IDisposable
    {
        /// <summary>
        /// bin/, where LvCmd.exe, the plug-ins and the templates are (the test runner may load
        /// the assemblies from a shadow copy).
        /// </summary>
        public static readonly string BinPath = Path.GetDirectoryName(new Uri(typeof(Program).Assembly.CodeBase).LocalPath) + "/";

        public const string WebBindingNode = "/LogViewStudio/Web/ApacheBinding";

        public string Ws { get; }
        public int WebPort { get; }
        public string Conn { get; }
        /// <summary>
        /// The registered plug-in entry; its DeviceDatabaseId addresses the device and sensor
        /// routes.
        /// </summary>
        public DeviceToFile Jlog { get; }
        public int DeviceProjectId { get; }
        /// <summary>
        /// Ids of the channel items in channel order; tests use index 0, the first channel's table.
        /// </summary>
        public List<int> ChannelIds { get; }
        /// <summary>
        /// The log file's lines, compared one by one with the rows stored for the first channel.
        /// </summary>
        public string[] FileLines { get; }

        /// <summary>
        /// The steps must run in this order: paths and logger, project and port binding, open,
        /// device and source settings, Serve, then wait for the import to finish.
        /// </summary>
        public LvCmdFixture()
        {
            LvLogger.Logger.LoggerInit(false);
            Globals.AppPath = BinPath;
            SettingsProject conf;
            Ws = SolsaFenTests.NewProject(null, out conf);
            WebPort = SolsaFenTests.FreePort();
            FolderHandling.InsertConfigString(Ws, WebBindingNode, "127.0.0.1:" + WebPort);

            try
            {
                // Same argument form as the command line; a false result fails the assert and goes
                // to the catch below.
                Assert.True(Program.OpenProject(new[] { "/ws:" + Ws }));
                Conn = Program.ConnectionString;

                // The device dialog's way, then the chosen source's settings for this host.
                Jlog = Globals.UseableDevices.Single(d => d.DeviceClassName == "JLog.JLog1");
                // Creates the device item and one data table and channel item per channel, as the
                // device dialog does.
                var device = DevicePluginFixture.NewDevice(Conn, Jlog);
                DeviceProjectId = device.ProjectId;
                ChannelIds = device.DbProjBaseChannelId;
                string file = Path.GetFullPath(Path.Combine(Globals.AppPath, "..", "tests", "data", "lvcmd", "jlog1.log"));
                FileLines = File.ReadAllLines(file);
                // The source settings are saved before Serve, so the device started by Serve reads
                // this file.
                DevicePluginFixture.UseFile(Conn, device, file);

                Assert.True(Program.Serve());
                Assert.NotNull(Globals.Device);
                // The device stops itself at the end of the file.
                Assert.True(SolsaFenTests.WaitFor(() => !Globals.Device.Active, 60));
            }
            catch
            {
                // A failed set-up still stops the database LvCmd started.
                Program.Stop();
                // Rethrowing makes xUnit report the failed fixture instead of running tests
                // against a half-built project.
                throw;
            }
        }

        public void Dispose()
        {
            // The database is stopped before its project folder is deleted.
            Program.Stop();
            SolsaFenTests.DeleteProject(Ws);
        }

        /// <summary>
        /// Sends one request and returns the status code and the body text. The path must start
        /// with '/'.
        /// </summary>
        public Tuple<int, string> Call(string method, string path, string body = null, string contentType = null)
        {
            var request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + WebPort + path);
            request.Method = method;
            // Each request uses a connection of its own.
            request.KeepAlive = false;
            // The body is sent at once instead of waiting for a 100 Continue reply.
            request.ServicePoint.Expect100Continue = false;
            // Only takes effect without a body, as in the CSV request; a body always overrides it
            // with application/json.
            if (contentType != null) request.ContentType = contentType;
            if (body != null)
            {
                // The body is UTF-8, so the byte count, not the character count, is written.
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                request.ContentType = "application/json";
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }

            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // GetResponse throws for 4xx and 5xx answers. The filter keeps their response so
                // tests can check 403 or 404 and the message. Failures without a response, such as
                // a refused connection, still throw.
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return Tuple.Create((int)response.StatusCode, reader.ReadToEnd());
            }
        }

        /// <summary>
        /// Parses the REST JSON answer [[col,...],[row...],...] strictly; the first list is the
        /// header.
        /// </summary>
        public static List<List<string>> Rows(string json)
        {
            // The JSON reader maps arrays to nested elements, each carrying a type attribute. For
            // example, [["ID","Text"],[5,null]] becomes {{"ID","Text"},{"5",null}}: a JSON null
            // becomes a C# null and a number keeps its text. Malformed JSON throws.
            var root = XElement.Load(JsonReaderWriterFactory.CreateJsonReader(Encoding.UTF8.GetBytes(json), XmlDictionaryReaderQuotas.Max));
            return root.Elements().Select(row => row.Elements()
                .Select(cell => cell.Attribute("type").Value == "null" ? null : cell.Value).ToList()).ToList();
        }

        public static string Cell(List<List<string>> rows, int row, string column)
        {
            // Row 0 is the header, so the first data row is 1. An unknown column gives index -1
            // and throws.
            return rows[row][rows[0].IndexOf(column)];
        }
    }

    /// <summary>
    /// Tests in one xUnit collection run one after another; Program and Globals are static state.
    /// </summary>
    [Collection("Logger")]
    public class LvCmdTests : IClassFixture<LvCmdFixture>
    {
        /// <summary>
        /// All tests share one project, server and device. The PUT and folder tests add rows to
        /// that database, so counts elsewhere are checked as minimums.
        /// </summary>
        private readonly LvCmdFixture f;

        public LvCmdTests(LvCmdFixture fixture)
        {
            f = fixture;
        }

        [Fact]
        public void RestServesProjectDeviceSensorsAndImportedRows()
        {
            var project = f.Call("GET", "/api/project");
            Assert.Equal(200, project.Item1);
            var items = LvCmdFixture.Rows(project.Item2);
            var device = items.Skip(1).Single(r => r[0] == f.DeviceProjectId.ToString());
            // The header row names the columns. The device's item has Type 0 and this machine's
            // name as Host.
            Assert.Equal("0", device[items[0].IndexOf("Type")]);
            Assert.Equal(Environment.MachineName, device[items[0].IndexOf("Host")]);
            // The items of Type 1, in answer order, must be exactly the fixture's channel ids.
            Assert.Equal(f.ChannelIds.Select(id => id.ToString()),
                items.Skip(1).Where(r => r[items[0].IndexOf("Type")] == "1").Select(r => r[0]));

            var devices = LvCmdFixture.Rows(f.Call("GET", "/api/device").Item2);
            Assert.Contains(devices.Skip(1), r => LvCmdFixture.Cell(devices, devices.IndexOf(r), "Title") == "JLog 1.x");

            var sensors = LvCmdFixture.Rows(f.Call("GET", "/api/sensor/devid/" + f.Jlog.DeviceDatabaseId).Item2);
            // Minus one for the header row.
            Assert.Equal(18, sensors.Count - 1);
            Assert.Equal("U-BEC", LvCmdFixture.Cell(sensors, 1, "Title"));

            // The file's raw U-BEC 52 is stored with Factor 0.1; the dates are zero-padded.
            var data = LvCmdFixture.Rows(f.Call("GET", "/api/data/channel/" + f.ChannelIds[0]).Item2);
            // At least as many rows as file lines, because the PUT test may already have added a
            // row to the same table.
            Assert.True(data.Count - 1 >= f.FileLines.Length);
            for (int i = 0; i < f.FileLines.Length; i++)
            {
                // The fourth semicolon-separated field holds the raw U-BEC value. For example, 52
                // must come back as 5.2, compared to six decimals.
                double raw = double.Parse(f.FileLines[i].Split(';')[3], CultureInfo.InvariantCulture);
                Assert.Equal(raw * 0.1, double.Parse(LvCmdFixture.Cell(data, i + 1, "U-BEC"), CultureInfo.InvariantCulture), 6);
                Assert.Matches(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$", LvCmdFixture.Cell(data, i + 1, "Date"));
            }
            // The first imported row starts a dataset.
            Assert.Equal("1", LvCmdFixture.Cell(data, 1, "Break"));
        }

        [Fact]
        public void PutDataInsertsRowIntoChannelTable()
        {
            // 18 values from 1.5 to 27 in steps of 1.5.
            var values = Enumerable.Range(1, 18).Select(v => (v * 1.5).ToString(CultureInfo.InvariantCulture));
            // Body: channel id, date, 18 sensor values and a break name, 21 elements in all.
            var put = f.Call("PUT", "/api/data", "[" + f.ChannelIds[0] + ", \"2024-01-05 03:04:05\", " + string.Join(", ", values) + ", \"Rest break\"]");
            Assert.Equal(200, put.Item1);
            // The answer must be exactly {"ID":n}; anything else leaves the group empty and fails
            // the next assert.
            string id = Regex.Match(put.Item2, @"^\{""ID"":(\d+)\}$").Groups[1].Value;
            Assert.NotEmpty(id);

            // Using the same id as both the start and the end of the range gives the header plus
            // one row.
            var rows = LvCmdFixture.Rows(f.Call("GET", "/api/data/channelpart/" + f.ChannelIds[0] + "/" + id + "/" + id).Item2);
            Assert.Equal(2, rows.Count);
            Assert.Equal("2024-01-05 03:04:05", LvCmdFixture.Cell(rows, 1, "Date"));
            // The value comes back as sent, whereas the file import's raw value came back
            // multiplied by 0.1.
            Assert.Equal("1.5", LvCmdFixture.Cell(rows, 1, "U-BEC"));
            // The last value, 18 × 1.5 = 27, lands in the last sensor column.
            Assert.Equal("27", LvCmdFixture.Cell(rows, 1, "UbecDropAlarm"));
            // A break name in the body sets Break.
            Assert.Equal("1", LvCmdFixture.Cell(rows, 1, "Break"));
            Assert.Equal("Rest break", LvCmdFixture.Cell(rows, 1, "BreakName"));
        }

        [Fact]
        public void PutDataWithWrongValueCountIsRefused()
        {
            // Five elements (id, empty date, 1, 2, null) instead of 21.
            var put = f.Call("PUT", "/api/data", "[" + f.ChannelIds[0] + ", \"\", 1, 2, null]");
            Assert.Equal(403, put.Item1);
            Assert.Contains("Is 5 and must be 21", put.Item2);
        }

        [Fact]
        public void BadIdGetsErrorAnswerAndServerKeepsServing()
        {
            // An id no channel uses; the request to /api/device/id that follows shows the server
            // still answers after the error.
            var bad = f.Call("GET", "/api/data/channel/999999");
            Assert.Equal(404, bad.Item1);
            Assert.Contains("No data found in Database", bad.Item2);
            Assert.Equal(404, f.Call("GET", "/api/data/id/999999").Item1);

            var device = f.Call("GET", "/api/device/id/" + f.Jlog.DeviceDatabaseId);
            Assert.Equal(200, device.Item1);
            Assert.Equal("JLog 1.x", LvCmdFixture.Cell(LvCmdFixture.Rows(device.Item2), 1, "Title"));
        }

        [Fact]
        public void JsonEscapesQuotesAndKeepsNonAsciiText()
        {
            // The text holds a quote, a degree sign, a tab, ü and a backslash; it must come back
            // unchanged.
            const string text = "Akku \"A\" 25 \u00b0C\tGr\u00fcn\\1";
            // A project row made directly in the database; its id selects it through
            // /api/project/id.
            int folder = DbProject.CreateFolder(f.Conn, text, 0, 99, 0);

            var answer = f.Call("GET", "/api/project/id/" + folder);
            Assert.Equal(200, answer.Item1);
            Assert.Equal(text, LvCmdFixture.Cell(LvCmdFixture.Rows(answer.Item2), 1, "Text"));
        }

        /// <summary>
        /// CSV quotes a text that holds the separator, a quote or a line break; both JSON writers
        /// escape such a text and write a decimal with a dot where the culture's mark is a comma.
        /// </summary>
        [Fact]
        public void CsvAndJsonKeepTheirLayoutForAnyValue()
        {
            // The text holds the CSV separator, quotes and a CR LF.
            const string text = "Akku;\"A\"\r\nB";
            int folder = DbProject.CreateFolder(f.Conn, text, 0, 99, 0);

            // text/csv without a body selects the CSV answer.
            var csv = f.Call("GET", "/api/project/id/" + folder, null, "text/csv");
            Assert.Equal(200, csv.Item1);
            // The field is wrapped in quotes and inner quotes are doubled: Akku;"A" CR LF B
            // becomes "Akku;""A""\r\nB".
            Assert.Contains("\"Akku;\"\"A\"\"\r\nB\"", csv.Item2);

            // DECIMAL(4,2) holds 1.5 as 1.50.
            string sql = "SELECT Text, CAST(1.5 AS DECIMAL(4,2)) AS Amount FROM project WHERE ID = " + folder + ";";
            var culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes 1.50 as 1,50, which a writer that depends on the culture would put into
            // the JSON.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                foreach (var json in new[] { Reader.GetJson(f.Conn, sql), Reader.GetJsonOld(f.Conn, sql) })
                {
                    var rows = LvCmdFixture.Rows(json);
                    Assert.Equal(text, LvCmdFixture.Cell(rows, 1, "Text"));
                    Assert.Equal("1.50", LvCmdFixture.Cell(rows, 1, "Amount"));
                }
            }
            finally
            {
                // Restores the culture so later tests on this thread are not affected.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>A query that fails gives its connection back: with a pool of one the next query still gets it.</summary>
        [Fact]
        public void FailedQueryGivesItsConnectionBack()
        {
            // A pool of one connection with a 5-second timeout: if the failed query kept its
            // connection, the next open would time out and throw.
            string conn = f.Conn + ";Pooling=true;Max Pool Size=1;Connection Timeout=5;";
            Assert.ThrowsAny<Exception>(() => Reader.GetJson(conn, "SELECT * FROM no_such_table;"));
            // The exact layout: header array first, then the row with an unquoted number.
            Assert.Equal("[[\"One\"],[1]]", Reader.GetJson(conn, "SELECT 1 AS One;"));
        }

        [Fact]
        public void StaticRouteServesIndexPage()
        {
            var page = f.Call("GET", "/");
            Assert.Equal(200, page.Item1);
            Assert.Contains("/api/project", page.Item2);

            // A file whose name has no dot is served too.
            string name = "plain" + Guid.NewGuid().ToString("N");
            // The relative path resolves against the test process's working directory, which the
            // server must also serve from for this test to pass.
            File.WriteAllText("www/" + name, "plain text");
            try
            {
                var file = f.Call("GET", "/" + name);
                Assert.Equal(200, file.Item1);
                Assert.Equal("plain text", file.Item2);
            }
            finally
            {
                // Deleted in finally so a failed assert leaves no file behind.
                File.Delete("www/" + name);
            }
        }
    }

    [Collection("Logger")]
    public class LvCmdArgumentTests
    {
        private static Tuple<int, string> RunLvCmd(string args)
        {
            // Runs LvCmd.exe under mono from bin/, with every stream redirected.
            var info = new ProcessStartInfo("mono", "\"" + LvCmdFixture.BinPath + "LvCmd.exe\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = true,
                WorkingDirectory = LvCmdFixture.BinPath
            };
            using (var process = Process.Start(info))
            {
                // Closing stdin makes any console read get end of input instead of waiting.
                process.StandardInput.Close();
                // stderr is read asynchronously while stdout is read to its end, so a full stderr
                // pipe cannot block the child.
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                // Fails the test if LvCmd has not exited within 60 seconds.
                Assert.True(process.WaitForExit(60000));
                // Standard output followed by standard error, so the asserts search both.
                return Tuple.Create(process.ExitCode, output + error.Result);
            }
        }

        [Fact]
        public void HelpOptionPrintsUsageAndEndsWithZero()
        {
            var run = RunLvCmd("/?");
            // The usage text appears, and the exit code is 0.
            Assert.Contains("LVCMD /ws:<Folder>", run.Item2);
            Assert.Equal(0, run.Item1);
        }

        [Fact]
        public void UnknownArgumentPrintsHelpAndFails()
        {
            var run = RunLvCmd("/bogus");
            // An unknown option prints the message and the usage, and the exit code is 1.
            Assert.Contains("Command not known : /bogus", run.Item2);
            Assert.Contains("LVCMD /ws:<Folder>", run.Item2);
            Assert.Equal(1, run.Item1);
        }

        [Fact]
        public void UpperCaseWsOptionGivesTheFolder()
        {
            LvLogger.Logger.LoggerInit(false);
            // The option name is upper case and the path contains a space, all in one argument.
            Assert.True(Arguments.DecodeArgs(new[] { "/WS:/tmp/some project" }));
            // A trailing slash is appended to the folder.
            Assert.Equal("/tmp/some project/", Arguments.ProjectFolder);
        }
    }
}
