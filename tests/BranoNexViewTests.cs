/*
 * Builds JLog 1 data tables in the shared fixture database and checks what the analysis forms, the
 * table view, the raw chart and the main form's start-time command make of them. Views are built
 * directly and read through their first child control or through private members reached by
 * reflection. Where a step opens a modal dialog, a WinForms timer is started before the blocking
 * call. Its tick then finds the dialog among the open forms, answers or closes it, and lets the
 * call return.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BranoNex;
using BranoNex.Analysis;
using BranoNex.Dialogs;
using BranoNex.ProjectItems;
using BranoNex.Views;
using DevComponents.AdvTree;
using SolsaFen.Database;
using Steema.TeeChart.Styles;
using Xunit;

namespace Robotics.Tests
{
    /// <summary>
    /// The studio's views and analyses on a data table of the shared project database: the
    /// analysis reports, the table of an open dataset, the chart's time-from-zero labels and the
    /// start-time change written to the stored dates.
    /// </summary>
    [Collection("Logger")]
    public class BranoNexViewTests : IClassFixture<SolsaFenDbFixture>
    {
        /// <summary>
        /// Reaches the non-public instance fields and methods of the views and the main form.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly SolsaFenDbFixture f;

        public BranoNexViewTests(SolsaFenDbFixture fixture)
        {
            f = fixture;
        }

        /// <summary>
        /// The data table of a new JLog 1 device (made as the device dialog makes it) with values in
        /// U-BAT and I-Motor, rows 1.. dated one second apart from 2014-06-21 10:00 (null is an
        /// empty cell).
        /// </summary>
        private string NewTable(params double?[][] rows)
        {
            // Single throws unless the new device owns exactly one data table. Row i gets the date
            // 10:00:i with two-digit seconds, so the third row (i = 2) is dated 10:00:02.
            string table = DevicePluginFixture.NewDevice(f.Conn, f.Devices.Single(d => d.DeviceClassName == "JLog.JLog1")).DbDataTableList.Single();
            for (int i = 0; i < rows.Length; i++)
                DbMain.ExecUpdate(f.Conn, string.Format("INSERT INTO `{0}` (`Date`, `U-BAT`, `I-Motor`) VALUES ('2014-06-21 10:00:{1:00}', {2}, {3});",
                    table, i, Sql(rows[i][0]), Sql(rows[i][1])));
            return table;
        }

        /// <summary>
        /// Invariant culture keeps a point as the decimal separator whatever the thread culture is,
        /// so 2.5 becomes 2.5 in the SQL. A null becomes NULL and leaves the cell empty.
        /// </summary>
        private static string Sql(double? value)
        {
            return value.HasValue ? value.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : "NULL";
        }

        /// <summary>
        /// The analysis text is in the form's first control; CRLF becomes LF so the expected
        /// strings can use \n alone.
        /// </summary>
        private static string Report(Form analysis)
        {
            return analysis.Controls[0].Text.Replace("\r\n", "\n");
        }

        [Fact]
        public void MinMaxAvgAveragesTheFilledCellsAndAverageFilteredLeavesOutZeros()
        {
            // U-BAT holds 2, empty, 4, 0 and I-Motor holds 1, 3, empty, 5 in rows 1 to 4.
            string table = NewTable(new double?[] { 2, 1 }, new double?[] { null, 3 }, new double?[] { 4, null }, new double?[] { 0, 5 });

            // Start ID 1 with a null end ID covers all four rows.
            using (var mma = new MinMaxAvg(f.Conn, table, 1, null))
            {
                string text = Report(mma);
                Assert.Contains("Value Count : 4\n", text);
                // 2 + 4 + 0 over three filled cells, 1 + 3 + 5 over three
                Assert.Contains("U-BAT\nMinimum : 0.0\nMaximum : 4.0\nAverage : 2.0", text);
                Assert.Contains("I-Motor\nMinimum : 1.0\nMaximum : 5.0\nAverage : 3.0", text);
            }
            // the end ID is inclusive: rows 2 and 3 only
            using (var mma = new MinMaxAvg(f.Conn, table, 2, 3))
                Assert.Contains("U-BAT\nMinimum : 4.0\nMaximum : 4.0\nAverage : 4.0", Report(mma));

            // An end ID of -1 reads to the last row. With zeros dropped as well as empty cells,
            // U-BAT keeps 2 and 4, an average of 3.0 from 2 of 4 values. I-Motor keeps 1, 3 and 5,
            // also 3.0, from 3 of 4 values.
            using (var af = new AverageFiltered(f.Conn, table, 1, -1))
            {
                string text = Report(af);
                Assert.Contains("U-BAT\nAverage : 3.0\nValues  : 2 of 4", text);
                Assert.Contains("I-Motor\nAverage : 3.0\nValues  : 3 of 4", text);
            }
        }

        [Fact]
        public void TableOfAnOpenDatasetShowsItsRowsUpToTheLastOne()
        {
            string table = NewTable(new double?[] { 1, 1 }, new double?[] { 2, 2 }, new double?[] { 3, 3 }, new double?[] { 4, 4 });
            var project = new Project { ConnectionString = f.Conn };

            // DataEndId -1 runs to the last row, so start ID 2 yields rows 2, 3 and 4, with U-BAT
            // values 2, 3 and 4.
            using (var view = new ViewStaticTable(new StaticTable { Project = project, DataTableName = table, DataStartId = 2, DataEndId = -1 }))
            {
                var rows = ((DataTable)((DataGridView)view.Controls[0]).DataSource).Rows.Cast<DataRow>().ToList();
                Assert.Equal(new[] { 2.0, 3.0, 4.0 }, rows.Select(r => (double)r["U-BAT"]));
            }
            // The end ID is inclusive, so rows 2 and 3 give two rows.
            using (var view = new ViewStaticTable(new StaticTable { Project = project, DataTableName = table, DataStartId = 2, DataEndId = 3 }))
                Assert.Equal(2, ((DataTable)((DataGridView)view.Controls[0]).DataSource).Rows.Count);
        }

        /// <summary>
        /// "Set Start to 0" labels the time axis from the first point: a label one day and six
        /// hours in reads "1 6:0:0.0ms", the hours counted after the whole days.
        /// </summary>
        [Fact]
        public void TimeFromZeroLabelsCountHoursAfterTheDays()
        {
            var jlog = f.Devices.Single(d => d.DeviceClassName == "JLog.JLog1");
            var chart = new PiChart { Project = new Project { ConnectionString = f.Conn }, NodeType = NodeTypes.ChartStartStop, DeviceId = jlog.DeviceDatabaseId, Channel = 1 };
            using (var view = new ViewRawChart(chart, false))
            {
                // The series is added straight to the chart, so the labels are worked out without
                // reading data from the database.
                var line = new FastLine();
                line.XValues.DateTime = true;
                var start = new DateTime(2014, 6, 21);
                line.Add(start, 1);
                line.Add(start.AddDays(2), 2);
                view.DrawChart.Series.Add(line);

                // Clicking this button switches the chart to time-from-zero labels, which the
                // Checked state confirms.
                view.buttonItem4.RaiseClick();
                Assert.True(view.buttonItem4.Checked);

                var labels = new List<string>();
                foreach (var label in new[] { 1.0, 1.25 })
                {
                    // The label text is the OA date with ten decimals. Start plus 1.25 days is one
                    // day and six hours after the first point, hence "1 6:0:0.0ms". The private
                    // label handler rewrites args.LabelText in place.
                    var args = new Steema.TeeChart.GetAxisLabelEventArgs(null, -1, (start.ToOADate() + label).ToString("0.0000000000"));
                    typeof(ViewRawChart).GetMethod("ChartGetAxisLabels", Private).Invoke(view, new object[] { view.DrawChart.Axes.Bottom, args });
                    labels.Add(args.LabelText);
                }
                Assert.Equal(new[] { "1 0:0:0.0ms", "1 6:0:0.0ms" }, labels);
            }
        }

        /// <summary>
        /// Measuring on a chart whose only series is switched off shows a message box and leaves
        /// measuring off.
        /// </summary>
        [Fact]
        public void MeasureWithoutAnActiveSeriesIsRefused()
        {
            var jlog = f.Devices.Single(d => d.DeviceClassName == "JLog.JLog1");
            var chart = new PiChart { Project = new Project { ConnectionString = f.Conn }, NodeType = NodeTypes.ChartStartStop, DeviceId = jlog.DeviceDatabaseId, Channel = 1 };
            using (var view = new ViewRawChart(chart, false))
            {
                // The only series is inactive, so there is nothing to measure on.
                var line = new FastLine { Active = false };
                line.Add(1, 1);
                line.Add(2, 2);
                view.DrawChart.Series.Add(line);
                var single = (DevComponents.DotNetBar.ButtonItem)typeof(ViewRawChart).GetField("MeasureSingleCurve", Private).GetValue(view);

                bool shown = false;
                // RaiseClick blocks inside the modal message box. The timer ticks on that box's
                // message loop every 100 ms, finds the box by type name and closes it so the click
                // returns.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name.Contains("MessageBox"));
                    if (box == null) return;
                    timer.Stop();
                    shown = true;
                    box.Close();
                };
                timer.Start();
                single.RaiseClick();
                // The timer is disposed only after the click has returned.
                timer.Dispose();

                Assert.True(shown);
                Assert.False(single.Checked);
            }
        }

        /// <summary>
        /// Tools › Change Start Time on a dataset: 1 day 2 hours 4 ms added and OK pressed right
        /// after typing moves every stored date of the dataset (and no other) by exactly that.
        /// </summary>
        [Fact]
        public void StartTimeChangeMovesTheStoredDatesOfTheDataset()
        {
            string table = NewTable(new double?[] { 1, 1 }, new double?[] { 2, 2 }, new double?[] { 3, 3 });
            var main = new MainForm();
            // The main form opens a start wizard when it is shown. This Idle handler closes every
            // wizard open while DoEvents runs, and is removed afterwards so that later idle events
            // leave forms alone.
            EventHandler closeStartWizard = (s, e) =>
            {
                foreach (var sw in Application.OpenForms.OfType<StartWizard>().ToList())
                    sw.Close();
            };
            Application.Idle += closeStartWizard;
            main.Show();
            Application.DoEvents();
            Application.Idle -= closeStartWizard;
            try
            {
                // The project and tree are private, so reflection sets the fixture connection. It
                // then adds a raw dataset node for IDs 1 to 2 and selects it, so that the menu
                // command acts on that dataset.
                var proj = (Project)typeof(MainForm).GetField("proj", Private).GetValue(main);
                proj.ConnectionString = f.Conn;
                var tree = (AdvTree)typeof(MainForm).GetField("ProjTree", Private).GetValue(main);
                var node = new Node("Data") { Tag = new RawDataset { Project = proj, NodeType = NodeTypes.RawDataset, DataTableName = table, DataStartId = 1, DataEndId = 2 } };
                tree.Nodes.Add(node);
                tree.SelectedNode = node;

                var timer = new Timer { Interval = 100 };
                // This tick fills the modal TimeChangeStart dialog in add/remove mode with 1 day,
                // 2 hours and 4 ms, then presses OK at once.
                timer.Tick += (s, e) =>
                {
                    var dlg = Application.OpenForms.OfType<TimeChangeStart>().FirstOrDefault();
                    if (dlg == null) return;
                    timer.Stop();
                    Func<string, object> field = name => typeof(TimeChangeStart).GetField(name, Private).GetValue(dlg);
                    ((RadioButton)field("RadioAddRemove")).Checked = true;
                    ((Control)field("TextDays")).Text = "1";
                    ((Control)field("TextTimeHour")).Text = "2";
                    ((Control)field("TextTimeMsec")).Text = "4";
                    ((Button)field("btnOk")).PerformClick();
                };
                timer.Start();
                // Invoking the menu handler directly opens the dialog modally and blocks until the
                // timer's OK closes it.
                typeof(MainForm).GetMethod("buttonItem23_Click", Private).Invoke(main, new object[] { null, EventArgs.Empty });
                timer.Dispose();

                var dates = SolsaFenTests.Rows(f.Conn, "SELECT `Date` FROM `" + table + "` ORDER BY ID;").Select(r => (DateTime)r[0]).ToList();
                // Rows 1 and 2 lie in the dataset and move by 1 day 2 h 4 ms. Row 3, outside it,
                // keeps 10:00:02.
                var shift = new TimeSpan(1, 2, 0, 0, 4);
                Assert.Equal(new[] { new DateTime(2014, 6, 21, 10, 0, 0) + shift, new DateTime(2014, 6, 21, 10, 0, 1) + shift, new DateTime(2014, 6, 21, 10, 0, 2) }, dates);
            }
            finally
            {
                // Disposing in finally closes the main form even when an assertion fails.
                main.Dispose();
            }
        }
    }
}
