/*
 * Computes per-sensor minimum, maximum and average over a range of row IDs of a MySQL table and
 * shows them as text in a read-only window. The constructor does all the work: it fetches the
 * sensor column names, reads every matching row once while updating parallel per-sensor lists,
 * then formats a report into the Result text box. Sensor names and the end ID come from DbData,
 * and the same connection string feeds both DbData and the local connection.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar.Controls;
using Devart.Data.MySql;
using SolsaFen.Database;

#endregion

namespace BranoNex.Analysis {
    /// <summary>
    ///     Class for displaying minimum, maximum and average of columns
    /// </summary>
    public partial class MinMaxAvg : System.Windows.Forms.Form {
        /// <summary>
        ///     Constructor of minimum/maximum/average window
        /// </summary>
        /// <param name="connString">database connection string</param>
        /// <param name="table">name of table</param>
        /// <param name="startId">start index</param>
        /// <param name="endId">end index</param>
        public MinMaxAvg(string connString, string table, int startId, int? endId) {
            InitializeComponent();
            // Each list below is indexed like sensors; MaxValue and MinValue act as "no value yet"
            // markers that the report later turns into N/A.
            var sensors = DbData.GetSensorNamesFromTable(connString, table);
            var mins = new List<double>();
            var maxs = new List<double>();
            var avgs = new List<double>();
            var counts = new List<int>();
            for (var i = 0; i < sensors.Count; i++) {
                mins.Add(double.MaxValue);
                maxs.Add(double.MinValue);
                avgs.Add(0);
                counts.Add(0);
            }

            var conn = new MySqlConnection(connString);
            conn.Open();
            // Builds a backtick-quoted column list, e.g. sensors A and B give `A`,`B`.
            string names = sensors.Aggregate((string) null, (current, sensor) => current + (current == null ? "`" + sensor + "`" : ",`" + sensor + "`"));

            // A missing end ID or -1 means up to the highest index; if none is found, endId stays
            // as it was.
            if (!endId.HasValue || endId == -1) {
                var maxVal = DbData.GetMaxIndex(connString, table);
                if (maxVal != null) {
                    endId = maxVal;
                }
            }

            string qry = string.Format("SELECT Date, {0} FROM {1} WHERE ID >= '{2}' AND ID <= '{3}';", names, table, startId, endId.ToString());
            var cmd = new MySqlCommand(qry, conn);
            var reader = cmd.ExecuteReader();
            var dateStart = new DateTime();
            var dateEnd = new DateTime();
            int valueCount = 0;
            while (reader.Read()) {
                valueCount++;
                if (valueCount == 1) {
                    dateStart = reader.GetDateTime("Date");
                }
                // Field 0 is Date, so field i holds sensor i - 1.
                for (var i = 1; i < reader.FieldCount; i++) {
                    if (!reader.IsDBNull(i)) {
                        double val = reader.GetDouble(i);
                        if (val < mins[i - 1]) mins[i - 1] = val;
                        if (val > maxs[i - 1]) maxs[i - 1] = val;
                        // avgs holds running sums until the division after the loop.
                        avgs[i - 1] = avgs[i - 1] + val;
                        counts[i - 1]++;
                    }
                }
                // The dates come from the first and last rows read; with no rows both stay at the
                // default DateTime and the difference is zero.
                dateEnd = reader.GetDateTime("Date");
            }
            reader.Close();
            conn.Close();

            for (var i = 0; i < avgs.Count; i++) {
                // Divides by the number of non-NULL values of the sensor. Without any it gives NaN.
                avgs[i] = avgs[i] / counts[i];
            }

            string result = "Minimum / Maximum / Average Analysis\r\n\r\n" +
                            "Start Date  : " + dateStart + "\r\n" +
                            "End Date    : " + dateEnd + "\r\n" +
                            "Difference  : " + (dateEnd - dateStart) + "\r\n" +
                            "\r\n" +
                            "Value Count : " + valueCount + "\r\n" +
                            "\r\n";

            for (var i = 0; i < sensors.Count; i++) {
                result = result + sensors[i] + "\r\n";
                result += (Math.Abs(mins[i] - double.MaxValue) > 0.000001) ? "Minimum : " + mins[i].ToString("0.0##") + "\r\n" : "Minimum : N/A\r\n";
                result += (Math.Abs(maxs[i] - double.MinValue) > 0.000001) ? "Maximum : " + maxs[i].ToString("0.0##") + "\r\n" : "Maximum : N/A\r\n";
                result += "Average : " + avgs[i].ToString("0.0##");

                // Sensor blocks are separated by a blank line, with none after the last.
                if (i < sensors.Count - 1) {
                    result = result + "\r\n\r\n";
                }
            }
            Result.Text = result;
            // Puts the caret at the start so nothing is selected.
            Result.Select(0, 0);
        }
    }
}
