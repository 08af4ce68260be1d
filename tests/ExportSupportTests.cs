using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using BranoNex.Dialogs;
using DevComponents.DotNetBar;
using LvLogger;
using SolsaFen;
using SolsaFen.Database;
using SolsaFen.Device;
using SolsaFen.Support;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using SyleNo;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Robotics.Tests
{
    /// <summary>
    /// A project whose database is started through DbMain, with one flight of the ElvaTec Cockpit 2
    /// (GPS columns) logged through the device pipeline; its raw dataset is what the export dialog
    /// gets from the project tree.
    /// </summary>
    public class ExportFixture : IDisposable
    {
        public static readonly string Data = Path.GetFullPath(Path.Combine(SolsaFenTests.AppPath, "..", "tests", "data", "export")) + "/";

        public string Ws { get; }
        public string Conn { get; }
        public string DbPath { get; }
        public BranoNex.ProjectItems.RawDataset Dataset { get; }

        public ExportFixture()
        {
            if (Logger.Main == null) Logger.LoggerInit(false);
            SettingsProject conf;
            Ws = SolsaFenTests.NewProject(null, out conf);
            DbPath = DbPrepare.GetDatabasePath(conf.DatabaseType);
            string conn = conf.DatabaseConnectionString;
            Assert.Equal(DbStates.DbLocalCreatedOnline, DbMain.OpenProjectDatabase(conf, Ws, DbPath, ref conn));
            Conn = conn;

            var devices = new List<DeviceToFile>();
            DbDevice.InsertDevice(new List<string> { SolsaFenTests.AppPath + "ElvaTec.dll" }, devices, Conn, false);
            var entry = devices.Single(d => d.DeviceClassName == "ElvaTec.ZaldelinCockpit2");
            int deviceId = DbDevice.CloneDevice(Conn, entry.DeviceGuid);
            var device = DllManager.GetInstance(entry.DeviceAssembly, entry.DeviceClassName, Conn, false);
            device.ProjectId = DbProject.CreateDevice(Conn, entry.DeviceName, null, entry.DeviceDatabaseId, deviceId);
            device.DeviceId = deviceId;
            string table = DbData.CreateDataTable(Conn, deviceId, 1);
            device.DbProjBaseChannelId.Add(DbProject.CreateChannel(Conn, device.ProjectId, deviceId, 1, 1, table));
            device.DbDataTableList.Add(table);
            device.DbWriteInterval = 100;
            File.Copy(Data + "flight.csv", Ws + "Files/flight.csv");
            device.SourceUsed = device.Sources.OfType<DsFile>().First();
            device.SourceUsed.SetSetting(Ws + "Files/flight.csv");
            DeviceHelper.SaveSourceSettingsToDb(Conn, device);
            Assert.Equal(DeviceBase.StartResult.Ok, device.Start());
            Assert.True(SolsaFenTests.WaitFor(() => !device.Active, 60));

            var row = SolsaFenTests.Rows(Conn, "SELECT Text, DatasetStartID, DatasetEndID FROM project WHERE Type = 3;").Single();
            Dataset = new BranoNex.ProjectItems.RawDataset
            {
                NodeFormText = (string)row[0], DataTableName = table, DataStartId = Convert.ToInt32(row[1]),
                DataEndId = Convert.ToInt32(row[2]), DeviceId = deviceId, Channel = 1
            };
        }

        public void Dispose()
        {
            DbMain.StopMysqlLinux(DbPath, Ws);
            SolsaFenTests.DeleteProject(Ws);
        }
    }

    /// <summary>
    /// The export dialog writes each type to the file named in its file box when Export is
    /// clicked; the support dialog shows, copies and saves the report of a forced exception.
    /// </summary>
    [Collection("Logger")]
    public class ExportSupportTests : IClassFixture<ExportFixture>
    {
        private readonly ExportFixture f;

        public ExportSupportTests(ExportFixture fixture)
        {
            f = fixture;
        }

        private string Export(ExportDialog dlg, string name)
        {
            string file = f.Ws + "Files/" + name;
            dlg.Show();
            dlg.Controls.Find("FileName", true)[0].Text = file;
            ((Button)dlg.Controls.Find("BtnExport", true)[0]).PerformClick();
            Assert.True(dlg.IsDisposed, "the dialog stays open after the export");
            return file;
        }

        /// <summary>
        /// CSV, XML, JSON and KML of the logged flight read back with its 12 points; the dataset
        /// name holds quotes, &amp;, &lt;, &gt; and a backslash, so XML and JSON must escape it.
        /// </summary>
        [Fact]
        public void DatasetExportsReadBackWithAllPoints()
        {
            string[][] points = File.ReadAllLines(ExportFixture.Data + "flight.csv").Skip(3).Select(l => l.Split(';')).ToArray();
            string name = "Ridge\"A\"&<B>\\1 (flight)";
            Assert.Equal(name, f.Dataset.NodeFormText);

            string[] csv = File.ReadAllLines(Export(new ExportDialog(ExportDialog.ExportTypes.DatasetCsv, f.Conn, f.Dataset), "flight.csv"));
            int lat = Array.IndexOf(csv[1].Split(';'), "GPS Latitude");
            Assert.Equal(points.Length + 2, csv.Length);
            Assert.Equal(points.Select(p => double.Parse(p[5], CultureInfo.InvariantCulture)),
                csv.Skip(2).Select(l => double.Parse(l.Split(';')[lat], CultureInfo.InvariantCulture)));
            // The name's quotes are doubled inside the quoted field.
            Assert.Contains(";\"Ridge\"\"A\"\"&<B>\\\\1 (flight)\"", csv[2]);

            var xml = XDocument.Load(Export(new ExportDialog(ExportDialog.ExportTypes.DatasetXml, f.Conn, f.Dataset), "flight.xml")).Root;
            Assert.Equal(name, xml.Element("Name").Value);
            Assert.Equal(points.Length, xml.Element("DataItems").Elements("Data").Count());

            byte[] json = File.ReadAllBytes(Export(new ExportDialog(ExportDialog.ExportTypes.DatasetJson, f.Conn, f.Dataset), "flight.json"));
            var set = XElement.Load(JsonReaderWriterFactory.CreateJsonReader(json, XmlDictionaryReaderQuotas.Max)).Element("Dataset");
            Assert.Equal(name, set.Element("Name").Value);
            var rows = set.Element("DataItems").Element("Data").Elements().ToList();
            Assert.Equal(points.Length, rows.Count);
            Assert.Equal(name, rows[0].Element("Value").Elements().ElementAt(Array.IndexOf(csv[1].Split(';'), "BreakName")).Value);

            // The dialog preselects the GPS columns and colours by speed; the runs of one colour
            // together hold every point in order.
            var kml = XDocument.Load(Export(new ExportDialog(ExportDialog.ExportTypes.DatasetKml, f.Conn, f.Dataset), "flight.kml"));
            XNamespace ns = "http://earth.google.com/kml/2.2";
            var track = new List<string>();
            foreach (var point in kml.Descendants(ns + "Folder").First().Descendants(ns + "coordinates").SelectMany(c => c.Value.Split(' ')))
                if (track.Count == 0 || track.Last() != point)
                    track.Add(point);
            Assert.Contains("GPS Speed", kml.Descendants(ns + "Folder").First().Element(ns + "name").Value);
            Assert.True(kml.Descendants(ns + "Folder").First().Elements(ns + "Placemark").Count() > 1);
            Assert.Equal(points.Select(p => string.Join(",", new[] { p[4], p[5], p[6] }.Select(v => double.Parse(v, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)))), track);
        }

        /// <summary>
        /// Chart CSV: the name and colour lines have as many cells as the data rows (index, then X
        /// and Y per series), also where the shorter series has run out. The chart picture and a
        /// screenshot of the screen are written as pictures of their sizes.
        /// </summary>
        [Fact]
        public void ChartAndScreenExportsLineUp()
        {
            var chart = new TChart { Width = 320, Height = 200 };
            chart.Header.Text = "Flight";
            var volts = new FastLine(chart.Chart) { Title = "Voltage" };
            var amps = new FastLine(chart.Chart) { Title = "Current" };
            var start = new DateTime(2024, 5, 1, 12, 0, 0);
            for (int i = 0; i < 4; i++)
                volts.Add(start.AddSeconds(i), 12 - i);
            for (int i = 0; i < 2; i++)
                amps.Add(start.AddSeconds(i), 3 + i);

            var dlg = new ExportDialog(ExportDialog.ExportTypes.ChartCsv, f.Conn, (BranoNex.ProjectItems.PiChart)null) { Chart = chart };
            dlg.Show();
            ((CheckBox)dlg.Controls.Find("InsertColors", true)[0]).Checked = true;
            string[][] csv = File.ReadAllLines(Export(dlg, "chart.csv")).Select(l => l.Split(';')).ToArray();
            Assert.Equal("Flight", csv[0][0]);
            Assert.Equal(new[] { "", "Voltage", "Voltage", "Current", "Current" }, csv[1]);
            Assert.Equal(new[] { "", "#FF0000", "#FF0000", "#008000", "#008000" }, csv[3]);
            var data = csv.Where(l => !l[0].StartsWith("#")).Skip(3).ToArray();
            Assert.Equal(4, data.Length);
            Assert.All(data, l => Assert.Equal(5, l.Length));
            Assert.Equal(new[] { "3", "01.05.2024 12.00.03.000000", "9", "", "" }, data[3]);

            var picture = new ExportDialog(ExportDialog.ExportTypes.ChartPicture, f.Conn, (BranoNex.ProjectItems.PiChart)null) { Chart = chart };
            using (var png = Image.FromFile(Export(picture, "chart.png")))
                Assert.Equal(new Size(320, 200), png.Size);

            using (var screen = Image.FromFile(Export(new ExportDialog(ExportDialog.ExportTypes.ScreenAll, f.Conn), "screen.png")))
                Assert.Equal(SystemInformation.VirtualScreen.Size, screen.Size);
        }

        /// <summary>
        /// A forced exception reaches Collector.CollectData as the crash handlers pass it: the
        /// support dialog opens in error mode, "Copy Report" puts the report on the clipboard, the
        /// saved report holds the exception and the last log lines, and the web upload posts the
        /// saved files as multipart form data (to a loopback listener here).
        /// </summary>
        [Fact]
        public void ForcedExceptionOpensTheSupportDialogAndItsReportHoldsExceptionAndLogs()
        {
            // The studio enables the logger at its start; only then are the last log lines kept.
            Logger.Enable(true);
            Logger.Main.LogWarning("charger probe before the crash");
            Exception ex;
            try
            {
                throw new InvalidOperationException("forced crash", new IOException("inner cause"));
            }
            catch (Exception e)
            {
                ex = e;
            }

            var collector = new Collector();
            string header = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var dlg = Application.OpenForms.OfType<SupportDialog>().FirstOrDefault();
                if (dlg == null) return;
                timer.Stop();
                header = dlg.Controls.Find("Header", true)[0].Text;
                var send = (ButtonX)dlg.Controls.Find("buttonX1", true)[0];
                send.SubItems.Cast<BaseItem>().Single(i => i.Text == "Copy Report").RaiseClick();
            };
            timer.Start();
            collector.CollectData(ex, Collector.RunType.Dialog, Logger.LastLogs, true);
            Assert.Contains("An Error occured", header);
            Assert.NotNull(collector.CompleteScreen);
            string copied = Clipboard.GetText();
            Assert.Contains("System.InvalidOperationException : forced crash", copied);
            Assert.Contains("*** MEMORY ***", copied);

            string dir = f.Ws + "Logs/";
            collector.SaveData(dir, true);
            collector.SaveScreenshots(dir);
            string report = File.ReadAllText(dir + collector.FileDate + "_ErrorLog.txt");
            Assert.Contains("System.IO.IOException : inner cause", report);
            Assert.Contains("charger probe before the crash", report.Substring(report.IndexOf("*** LAST LOGGING ***")));
            Assert.True(File.Exists(dir + collector.FileDate + "_CompleteScreen.png"));
            foreach (var file in Directory.GetFiles(collector.LogDir, collector.FileDate + "_*"))
                File.Delete(file);

            var listener = new HttpListener();
            string url = "http://127.0.0.1:" + SolsaFenTests.FreePort() + "/";
            listener.Prefixes.Add(url);
            listener.Start();
            var received = Task.Run(() =>
            {
                var context = listener.GetContext();
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                byte[] answer = Encoding.UTF8.GetBytes("stored");
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
                return body;
            });
            string fileName = collector.FileDate + "_ErrorLog.txt";
            string reply = new SupportDialog(collector).PostMultipart(url, new Dictionary<string, object>
            {
                { "FileTxt", new SupportDialog.FormFile { Name = fileName, ContentType = "text/plain", FilePath = dir + fileName } }
            });
            listener.Stop();
            Assert.Equal("stored", reply);
            Assert.Contains("name=\"FileTxt\"; filename=\"" + fileName + "\"", received.Result);
            Assert.Contains(report, received.Result);
        }
    }
}
