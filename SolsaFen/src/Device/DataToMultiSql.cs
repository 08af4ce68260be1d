/*
 * Builds a multi-row SQL INSERT text in a StringBuilder. Begin resets it with the statement head,
 * AddTimeValue opens each row, AddValues appends that row's remaining columns, and End closes the
 * last row.
 */
using System;

namespace SolsaFen.Device
{
    public class DataToMultiSql
    {
        #region New Sql Method

        public DataToMultiSql()
        {
            InsertCount = 0;
            Insert = new System.Text.StringBuilder();
        }

        public int InsertCount { get; set; }
        public System.Text.StringBuilder Insert { get; set; }


        // New Methods
        public void Begin(string start)
        {
            Insert.Clear();
            Insert.Append(start);
            InsertCount = 0;
        }

        public void AddTimeValue(DateTime time)
        {
            // The first row opens with (' and later rows first close the previous one with ), ('.
            // Only AddValues raises InsertCount, so it decides which separator is used.
            Insert.Append((InsertCount > 0) ? "), ('" : "('");
            Insert.Append(time.ToString("yyyy-MM-dd HH:mm:ss.ffffff"));
            Insert.Append("'");
        }

        public void AddValue(string value)
        {
        }

        public void AddValues(string values)
        {
            Insert.Append(values);
            InsertCount++;
        }

        public void End()
        {
            Insert.Append(");");
        }

        #endregion
    }
}
