/*
 * Reads every row of a table between two IDs in one query and shows, for each sensor column, the
 * average of the cells that are neither NULL nor zero, along with the time span and the row count,
 * in a read-only text box. The sensor names from DbData set the column order of both the query and
 * the sums and counts lists, so list index i matches reader column i + 1. All of the work runs in
 * the constructor, so the window opens with the finished text.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Devart.Data.MySql;
using SolsaFen.Database;

#endregion

namespace BranoNex.Analysis {
    /// <summary>
    ///     Class for displaying the filtered average of columns: empty cells and values of 0 (e.g. a
    ///     motor at rest) are left out of the average
    /// </summary>
    public partial class AverageFiltered : System.Windows.Forms.Form {
        /// <summary>
        ///     Constructor of filtered average window
        /// </summary>
        /// <param name="connString">database connection string</param>
        /// <param name="table">name of table</param>
        /// <param name="startId">start index</param>
        /// <param name="endId">end index</param>
        public AverageFiltered(string connString, string table, int startId, int? endId) {
            InitializeComponent();
            var sensors = DbData.GetSensorNamesFromTable(connString, table);
            // Each sensor gets a zero entry in sums and counts up front, so the read loop can add
            // to them by index.
            var sums = new List<double>();
            var counts = new List<int>();
            for (var i = 0; i < sensors.Count; i++) {
                sums.Add(0);
                counts.Add(0);
            }

            var conn = new MySqlConnection(connString);
            conn.Open();
            // Joins the names into a back-quoted column list: sensors A and B give `A`,`B`. The
            // null seed marks the first item, which is written without a leading comma.
            string names = sensors.Aggregate((string) null, (current, sensor) => current + (current == null ? "`" + sensor + "`" : ",`" + sensor + "`"));

            // Both null and -1 mean "up to the last row".
            if (!endId.HasValue || endId == -1) {
                // When no maximum index is found, endId keeps its value.
                var maxVal = DbData.GetMaxIndex(connString, table);
                if (maxVal != null) {
                    endId = maxVal;
                }
            }

            string qry = string.Format("SELECT Date, {0} FROM {1} WHERE ID >= @startId AND ID <= @endId;", names, table);
            var cmd = new MySqlCommand(qry, conn);
            cmd.Parameters.AddWithValue("startId", startId);
            cmd.Parameters.AddWithValue("endId", endId);
            var reader = cmd.ExecuteReader();
            // If no row is read, both dates keep the default DateTime, so the difference shows as
            // zero.
            var dateStart = new DateTime();
            var dateEnd = new DateTime();
            int valueCount = 0;
            while (reader.Read()) {
                valueCount++;
                if (valueCount == 1) {
                    // The start date comes from the first row read and the end date from the last
                    // row read.
                    dateStart = reader.GetDateTime("Date");
                }
                // Column 0 is Date; NULL cells and zeros are filtered out.
                for (var i = 1; i < reader.FieldCount; i++) {
                    if (!reader.IsDBNull(i)) {
                        double val = reader.GetDouble(i);
                        // Values within 1e-10 of zero count as zero. For example, a column holding
                        // 2, 0, NULL and 4 over four rows sums to 6 with count 2, giving 3.0 and
                        // "2 of 4".
                        if (Math.Abs(val) > 0.0000000001) {
                            sums[i - 1] = sums[i - 1] + val;
                            counts[i - 1]++;
                        }
                    }
                }
                dateEnd = reader.GetDateTime("Date");
            }
            reader.Close();
            conn.Close();

            string result = "Average Filtered Analysis\r\n" +
                            "(empty cells and 0 values left out)\r\n\r\n" +
                            "Start Date  : " + dateStart + "\r\n" +
                            "End Date    : " + dateEnd + "\r\n" +
                            "Difference  : " + (dateEnd - dateStart) + "\r\n" +
                            "\r\n" +
                            "Value Count : " + valueCount + "\r\n" +
                            "\r\n";

            for (var i = 0; i < sensors.Count; i++) {
                result = result + sensors[i] + "\r\n";
                // A column with no counted value shows N/A instead of dividing by zero. "0.0##"
                // keeps one to three decimals: 3 gives 3.0 and 2.12345 gives 2.123.
                result += counts[i] > 0 ? "Average : " + (sums[i] / counts[i]).ToString("0.0##") + "\r\n" : "Average : N/A\r\n";
                result += "Values  : " + counts[i] + " of " + valueCount;

                // Blank lines go only between sensor blocks, so the text does not end with empty
                // lines.
                if (i < sensors.Count - 1) {
                    result = result + "\r\n\r\n";
                }
            }
            Result.Text = result;
            // Puts the caret at the start with nothing selected, so the text opens unhighlighted
            // at the top.
            Result.Select(0, 0);
        }
    }
}
