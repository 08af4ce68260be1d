/*
 * Builds text exports of a range of rows from one MySQL table in three formats (delimited text,
 * XML and JSON) and returns each export as a single string. Each export method opens its own
 * connection and asks DbData for the last ID when -1 is passed. It also asks DbData for a row
 * count, which drives the progress bar, and then walks one SELECT over the inclusive ID range in a
 * single pass. Column type codes are read once before the row loop and pick how each cell is
 * written. AppendSb is the shared writer for XML and JSON, and QuoteTableName guards the table
 * name in each SELECT.
 */
namespace SolsaFen.Export {
    using Devart.Data.MySql;
    using DevComponents.DotNetBar.Controls;
    using LvLogger;
    using SolsaFen.Database;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Text;
    using System.Web;
    using System.Windows.Forms;

    /// <summary>
    /// Holds no state, so every call gets its connection string, range and options through
    /// parameters and nothing carries over between exports.
    /// </summary>
    public static class Dataset {
        /// <summary>
        /// Wraps each dot-separated part of a table name in backticks so it can be placed directly
        /// into SQL text.
        /// </summary>
        private static string QuoteTableName(string tableName) {
            // A null or empty name is returned unchanged, with no backticks added.
            if (string.IsNullOrEmpty(tableName))
                return tableName;

            // Splitting on dots lets a schema-qualified name be quoted part by part, for example
            // logs.run`1 becomes `logs`.`run``1`.
            string[] parts = tableName.Split('.');
            for (int i = 0; i < parts.Length; i++) {
                // Doubling an embedded backtick keeps it inside the quoted identifier instead of
                // closing it early.
                parts[i] = "`" + parts[i].Replace("`", "``") + "`";
            }
            return string.Join(".", parts);
        }

        /// <summary>
        /// Writes the rows with IDs from startId to endId as separated text, one line per row, with
        /// optional leading lines for the dataset name, the column names and the .NET type names.
        /// On any exception the error is shown and logged, and whatever text was built up to that
        /// point is still returned.
        /// </summary>
        public static string ExportToCsv(string connstring, string datasetName, string tableName, int startId, int? endId, string separator, bool insertColumns, bool insertName, bool insertNull, bool insertValueTypes, ProgressBarX exportProgress) {
            StringBuilder sb = new StringBuilder();
            // The name line uses AppendLine, so it ends with Environment.NewLine, while header and
            // data rows end with an explicit "\r\n".
            if (insertName) {
                sb.AppendLine(datasetName);
            }

            MySqlConnection conn = null;
            MySqlDataReader reader = null;

            try {
                conn = new MySqlConnection(connstring);
                conn.Open();

                // -1 asks for everything up to the table's highest ID. Because the comparison is
                // lifted, a null endId is not equal to -1 and passes through unchanged.
                if(endId == -1)
                    endId = DbData.GetMaxIndex(connstring, tableName);

                // Only a non-null upper bound leads to a query. Otherwise only a warning is logged
                // and the returned text holds at most the name line.
                if (endId != null) {
                    // rowCount is used only to turn the running row count into a progress
                    // percentage.
                    int rowCount = DbData.GetRowCount(connstring, tableName, startId, (int)endId);

                    // The bounds are quoted, but MySQL converts '{2}' to a number for the
                    // addition. With startId 10 and endId 20, the filter keeps ID >= 10 and ID <
                    // 21, so both bounds are included.
                    string sql = string.Format("SELECT * FROM {0} WHERE ID >= '{1}' AND ID < '{2}' + 1;", QuoteTableName(tableName), startId, endId);
                    Logger.Device.LogVerbose(sql);
                    MySqlCommand dbcmd = new MySqlCommand(sql, conn);
                    // The reader is forward-only. The header lines come from its column metadata
                    // before the first Read, so they need no extra query.
                    reader = dbcmd.ExecuteReader();

                    if (insertColumns) {
                        // A separator goes before every field except the first, so three columns
                        // give "a;b;c" with no trailing separator.
                        for (int i = 0; i < reader.FieldCount; i++) {
                            if (i > 0)
                                sb.Append(separator);

                            sb.Append(reader.GetName(i));
                        }
                        sb.Append("\r\n");
                    }

                    if (insertValueTypes) {
                        for (int i = 0; i < reader.FieldCount; i++) {
                            if (i > 0)
                                sb.Append(separator);

                            // Appending a Type writes its full name, such as System.Int32.
                            sb.Append(reader.GetFieldType(i));
                        }
                        sb.Append("\r\n");
                    }

                    // Type codes are looked up once per column, so each cell only indexes this
                    // list instead of asking the reader for its type again.
                    List<TypeCode> typeCodes = new List<TypeCode>();

                    for (int i = 0; i < reader.FieldCount; i++) {
                        typeCodes.Add(Type.GetTypeCode(reader.GetFieldType(i)));
                    }

                    Logger.Device.LogVerbose("Start Export");

                    int fieldCount = reader.FieldCount;

                    int itemCount = 0;
                    while (reader.Read()) {
                        itemCount++;

                        for (int i = 0; i < fieldCount; i++) {
                            if (i > 0)
                                sb.Append(separator);

                            // Null cells are caught before the switch, so GetString is never
                            // called on them. With insertNull off the field stays empty but its
                            // separator is still written, giving "a;;c".
                            if (reader[i] == DBNull.Value) {
                                if (insertNull) {
                                    sb.Append("null");
                                }
                            } else {
                                switch (typeCodes[i]) {
                                    case TypeCode.DBNull:
                                        sb.Append("null");
                                        break;
                                    // Booleans, integers, decimals and dates use the reader's text
                                    // form of the value unchanged.
                                    case TypeCode.Boolean:
                                        sb.Append(reader.GetString(i));
                                        break;
                                    case TypeCode.SByte:
                                        sb.Append(reader.GetString(i));
                                        break;
                                    case TypeCode.Byte:
                                        sb.Append(reader.GetString(i));
                                        break;
                                    case TypeCode.Int16:
                                        sb.Append(reader.GetString(i));
                                        break;
                                    case TypeCode.UInt16:
                                        sb.Append(reader.GetString(i));
                                        break;
                                    case TypeCode.Int32:
                                        sb.Append(reader.GetString(i));
                                        break;
                                    case TypeCode.UInt32:
                                        sb.Append(reader.GetString(i));
                                        break;
                                    case TypeCode.Int64:
                                        sb.Append(reader.GetString(i));
                                        break;
                                    case TypeCode.UInt64:
                                        sb.Append(reader.GetString(i));
                                        break;
                                    // Single and Double values have commas replaced by dots, so a
                                    // culture that writes 3,5 still yields 3.5 and the comma
                                    // cannot be confused with a comma separator.
                                    case TypeCode.Single:
                                        sb.Append(reader.GetString(i).Replace(",", "."));
                                        break;
                                    case TypeCode.Double:
                                        sb.Append(reader.GetString(i).Replace(",", "."));
                                        break;
                                    case TypeCode.Decimal:
                                        sb.Append(reader.GetString(i));
                                        break;
                                    case TypeCode.DateTime:
                                        sb.Append(reader.GetString(i));
                                        break;
                                    case TypeCode.String:
                                        sb.Append("\"");
                                        // Strings are wrapped in double quotes, backslashes and
                                        // embedded quotes are doubled, so separators and line
                                        // breaks stay inside the field.
                                        sb.Append(reader.GetString(i).Replace("\\", "\\\\").Replace("\"", "\"\""));
                                        sb.Append("\"");
                                        break;
                                    // Types not listed, such as Char or anything with
                                    // TypeCode.Object like byte[], are logged and leave the field
                                    // empty.
                                    default:
                                        Logger.Device.LogError("ExportToCsv - TypeCode unknown : " + Enum.GetName(typeof(TypeCode), typeCodes[i]));
                                        break;
                                }
                            }
                        }
                        sb.Append("\r\n");
                        // Progress example with rowCount 40: row 2 gives 5.0, which becomes 5 and
                        // is shown. Row 3 gives 7.5, which Convert.ToInt32 rounds to 8 and skips
                        // because only multiples of 5 update the bar.
                        if (exportProgress != null) {
                            double percent = (itemCount * 100.0) / rowCount;
                            int percentInt = Convert.ToInt32(percent);
                            if (percentInt % 5 == 0) {
                                exportProgress.Value = percentInt;
                            }
                        }
                    }

                    Logger.Device.LogVerbose("End Export " + itemCount);
                    // The complete export text is written to the device log as well as returned.
                    Logger.Device.LogText("DB Data", sb.ToString());
                    Logger.Device.LogVerbose("Done Export");
                } else {
                    Logger.Device.LogWarning("No Data to export");
                }
            } catch (MySqlException ex) {
                // The MySqlException handler comes first so database errors get their own log
                // label. Both handlers show the full exception text in a message box and let the
                // method fall through to return the partial output.
                MessageBox.Show(ex.ToString());
                Logger.View.LogError(string.Format("MySQL Error: {0}", ex));
            } catch (Exception ex) {
                MessageBox.Show(ex.ToString());
                Logger.View.LogError(string.Format("Error: {0}", ex));
            } finally {
                // always called  
                if (reader != null)
                    reader.Close();

                // The reader is closed before its connection, and each is closed only if it was
                // created, so a failure in the constructor or in Open still reaches this point
                // without a null dereference.
                if (conn != null)
                    conn.Close();
            }

            // Returns the text built so far, which on an early failure may be empty or hold only
            // the name line.
            return sb.ToString();
        }

        /// <summary>
        /// Central writer for the XML and JSON exports. indent prefixes indentCount spaces and
        /// linebreak ends the value with Environment.NewLine, so passing false for both writes the
        /// value inline.
        /// </summary>
        public static void AppendSb(StringBuilder sb, string value, int indentCount, bool indent, bool linebreak) {
            if (indent)
                sb.Append(new string(' ', indentCount));

            if (linebreak) {
                sb.AppendLine(value);
            } else {
                sb.Append(value);
            }
        }

        /// <summary>
        /// Writes the range as an XML document under a Dataset root element. When csvInsteadValue
        /// is set, each row becomes one Data element holding separator-joined values instead of one
        /// Value element per column.
        /// </summary>
        public static string ExportToXml(string connstring, string datasetName, string tableName, int startId, int? endId,
            string separator, bool insertColumns, 
            bool insertName, 
            bool insertNull, bool csvInsteadValue, 
            bool insertValueTypes, 
            bool minimize, ProgressBarX exportProgress) {
            // With minimize set, every AppendSb call gets false for both padding and line breaks,
            // so the whole document comes out on one line.
            bool indent = !minimize;

            StringBuilder sb = new StringBuilder();

            // The declaration is written without padding, while the root element and its direct
            // children both use four spaces.
            AppendSb(sb, "<?xml version='1.0' encoding='UTF-8'?>",0, indent, indent);
            AppendSb(sb, "<Dataset>", 4, indent, indent);
            AppendSb(sb, "<Info>LogView Studio XML Export</Info>", 4, indent, indent);
            AppendSb(sb, "<Host>" + Environment.MachineName + "</Host>", 4, indent, indent);
            if (insertName) {
                // HtmlEncode escapes characters such as <, & and quotes, so a dataset name cannot
                // break the markup.
                AppendSb(sb, "<Name>" + HttpUtility.HtmlEncode(datasetName) + "</Name>", 4, indent, indent);
            }

            MySqlConnection conn = null;
            MySqlDataReader reader = null;

            try {
                conn = new MySqlConnection(connstring);
                conn.Open();

                // Range handling matches the text export: -1 asks DbData for the highest ID, and a
                // null bound skips the query.
                if(endId == -1)
                    endId = DbData.GetMaxIndex(connstring, tableName);

                if (endId != null) {
                    int rowCount = DbData.GetRowCount(connstring, tableName, startId, (int)endId);

                    // As in the text export, both bounds are included, so IDs 10 to 20 are read
                    // when 10 and 20 are passed.
                    string sql = string.Format("SELECT * FROM {0} WHERE ID >= '{1}' AND ID < '{2}' + 1;", QuoteTableName(tableName), startId, endId);
                    Logger.Device.LogVerbose(sql);
                    MySqlCommand dbcmd = new MySqlCommand(sql, conn);
                    reader = dbcmd.ExecuteReader();

                    if (insertColumns) {
                        // Column names are listed with their zero-based position as the ID
                        // attribute and are HTML-encoded like the other text.
                        AppendSb(sb, "<Columns>", 4, indent, indent);
                        for (int i = 0; i < reader.FieldCount; i++) {
                            AppendSb(sb, "<Col ID=\"" + i + "\">" + HttpUtility.HtmlEncode(reader.GetName(i)) + "</Col>", 8, indent, indent);
                        }
                        AppendSb(sb, "</Columns>", 4, indent, indent);
                    }

                    if (insertValueTypes) {
                        AppendSb(sb, "<Types>", 4, indent, indent);
                        for (int i = 0; i < reader.FieldCount; i++) {
                            // The Type elements carry the full .NET type name of each column, such
                            // as System.String.
                            AppendSb(sb, "<Type ID=\"" + i + "\">" + reader.GetFieldType(i) + "</Type>", 8, indent, indent);
                        }
                        AppendSb(sb, "</Types>", 4, indent, indent);
                    }

                    List<TypeCode> typeCodes = new List<TypeCode>();

                    for (int i = 0; i < reader.FieldCount; i++) {
                        typeCodes.Add(Type.GetTypeCode(reader.GetFieldType(i)));
                    }

                    Logger.Device.LogVerbose("Start Export");

                    int fieldCount = reader.FieldCount;

                    int itemCount = 0;
                    // The DataItems block is opened before the loop, so it is present even when
                    // the range returns no rows and Count is then 0.
                    AppendSb(sb, "<DataItems>", 4, indent, indent);
                    // Writes an XML comment into the output telling readers that string values are
                    // escaped.
                    AppendSb(sb, "<!-- Note : Data strings are escaped! See : http://www.w3.org/TR/REC-xml/#dt-escape -->", 8, indent, indent);
                    while (reader.Read()) {
                        itemCount++;

                        // In per-value mode the Data tag is followed by a line break. In CSV mode
                        // it is not, so the values follow it directly on the same line.
                        AppendSb(sb, "<Data>", 8, indent, indent && !csvInsteadValue);

                        for (int i = 0; i < fieldCount; i++) {
                            // Per-value mode pads each Value tag by 12 spaces. CSV mode writes a
                            // separator before every value except the first.
                            if (!csvInsteadValue)
                                AppendSb(sb, "<Value>", 12, indent, false);
                            else {
                                if (i > 0)
                                    AppendSb(sb, separator, 0, false, false);
                            }

                            // A null cell writes "null" when insertNull is set and otherwise
                            // leaves an empty Value element or an empty field between separators.
                            if (reader[i] == DBNull.Value) {
                                if (insertNull) {
                                    AppendSb(sb, "null", 0, false, false);
                                }
                            } else {
                                switch (typeCodes[i]) {
                                    case TypeCode.DBNull:
                                        AppendSb(sb, "null", 0, false, false);
                                        break;
                                    case TypeCode.Boolean:
                                        AppendSb(sb, reader.GetString(i), 0, false, false);
                                        break;
                                    case TypeCode.SByte:
                                        AppendSb(sb, reader.GetString(i), 0, false, false);
                                        break;
                                    case TypeCode.Byte:
                                        AppendSb(sb, reader.GetString(i), 0, false, false);
                                        break;
                                    case TypeCode.Int16:
                                        AppendSb(sb, reader.GetString(i), 0, false, false);
                                        break;
                                    case TypeCode.UInt16:
                                        AppendSb(sb, reader.GetString(i), 0, false, false);
                                        break;
                                    case TypeCode.Int32:
                                        AppendSb(sb, reader.GetString(i), 0, false, false);
                                        break;
                                    case TypeCode.UInt32:
                                        AppendSb(sb, reader.GetString(i), 0, false, false);
                                        break;
                                    case TypeCode.Int64:
                                        AppendSb(sb, reader.GetString(i), 0, false, false);
                                        break;
                                    case TypeCode.UInt64:
                                        AppendSb(sb, reader.GetString(i), 0, false, false);
                                        break;
                                    case TypeCode.Single:
                                        AppendSb(sb, reader.GetString(i).Replace(",", "."), 0, false, false);
                                        break;
                                    case TypeCode.Double:
                                        AppendSb(sb, reader.GetString(i).Replace(",", "."), 0, false, false);
                                        break;
                                    case TypeCode.Decimal:
                                        AppendSb(sb, reader.GetString(i), 0, false, false);
                                        break;
                                    case TypeCode.DateTime:
                                        AppendSb(sb, reader.GetString(i), 0, false, false);
                                        break;
                                    case TypeCode.String:
                                        // Only string cells are HTML-encoded. Numbers, dates and
                                        // booleans are written as the reader's text, which
                                        // contains no markup characters.
                                        AppendSb(sb, HttpUtility.HtmlEncode(reader.GetString(i)), 0, false, false);
                                        break;
                                    default:
                                        Logger.Device.LogError("ExportToXml - TypeCode unknown : " + Enum.GetName(typeof(TypeCode), typeCodes[i]));
                                        break;
                                }
                            }
                            // Closing each Value with a line break when indenting puts every
                            // column on its own line.
                            if (!csvInsteadValue)
                                AppendSb(sb, "</Value>",0,false,indent);
                        }

                        if (exportProgress != null) {
                            double percent = (itemCount * 100.0) / rowCount;
                            int percentInt = Convert.ToInt32(percent);
                            if (percentInt % 5 == 0) {
                                exportProgress.Value = percentInt;
                            }
                        }
                        // In CSV mode the closing tag gets no padding, so a row reads as eight
                        // spaces followed by <Data>1;abc;2.5</Data>. In per-value mode it is
                        // padded to line up with its opening tag.
                        AppendSb(sb, "</Data>", 8, indent && !csvInsteadValue, indent);
                    }

                    // Count records how many rows were actually read, which can differ from the
                    // rowCount used for progress.
                    AppendSb(sb, "<Count>" + itemCount + "</Count>", 8, indent, indent);
                    AppendSb(sb, "</DataItems>", 4, indent, indent);
                    AppendSb(sb, "</Dataset>", 0, indent, indent);

                    Logger.Device.LogVerbose("End Export " + itemCount);
                    Logger.Device.LogText("DB Data", sb.ToString());
                    Logger.Device.LogVerbose("Done Export");
                } else {
                    // The DataItems block and the closing Dataset tag are written only in the
                    // branch above, so here the returned text stops after the header elements.
                    Logger.Device.LogWarning("No Data to export");
                }
            } catch (MySqlException ex) {
                // Errors are handled as in the text export: the message box shows the full
                // exception, the error is logged, and the partial document is still returned.
                MessageBox.Show(ex.ToString());
                Logger.View.LogError(string.Format("MySQL Error: {0}", ex));
            } catch (Exception ex) {
                MessageBox.Show(ex.ToString());
                Logger.View.LogError(string.Format("Error: {0}", ex));
            } finally {
                // always called  
                if (reader != null)
                    reader.Close();

                if (conn != null)
                    conn.Close();
            }

            // Returns the document as built. Its encoding label is UTF-8, but the bytes are
            // produced by whoever saves the string.
            return sb.ToString();
        }

        /// <summary>
        /// Writes the range as a JSON object with a Dataset member holding the Info, Host and
        /// optional Name, Columns and Types members, then DataItems. Each row becomes an object
        /// whose Value array lists the cells in column order. noDoubleQuotes controls whether
        /// numbers are written as bare JSON numbers or as quoted strings.
        /// </summary>
        public static string ExportToJson(string connstring, string datasetName, string tableName, int startId, int? endId,
            bool insertColumns,
            bool insertName, 
            bool insertNull, bool insertValueTypes, 
            bool minimize, bool noDoubleQuotes, ProgressBarX exportProgress) {
            bool indent = !minimize;

            StringBuilder sb = new StringBuilder();
            // The outer braces are opened here and closed only after the row loop, with one "}"
            // for each "{" written on the way.
            AppendSb(sb, "{", 0, indent, indent);
            AppendSb(sb, "\"Dataset\" :", 4, indent, indent);
            AppendSb(sb, "{", 4, indent, indent);
            // Info and Host always end with a comma, because at least DataItems follows them
            // whenever the query runs.
            AppendSb(sb, "\"Info\" : \"LogView Studio XML Export\",", 8, indent, indent);
            AppendSb(sb, "\"Host\" : \"" + Environment.MachineName + "\",", 8, indent, indent);
            if (insertName) {
                // Names and text cells are JSON-escaped, so quotes and backslashes in them keep
                // the document valid.
                AppendSb(sb, "\"Name\" : \"" + HttpUtility.JavaScriptStringEncode(datasetName) + "\",", 8, indent, indent);
            }

            MySqlConnection conn = null;
            MySqlDataReader reader = null;

            try {
                conn = new MySqlConnection(connstring);
                conn.Open();
                // Range handling matches the other exports: -1 asks for the highest ID, and null
                // skips the query.
                if (endId == -1)
                    endId = DbData.GetMaxIndex(connstring, tableName);

                if (endId != null) {
                    int rowCount = DbData.GetRowCount(connstring, tableName, startId, (int)endId);

                    string sql = string.Format("SELECT * FROM {0} WHERE ID >= '{1}' AND ID < '{2}' + 1;", QuoteTableName(tableName), startId, endId);
                    Logger.Device.LogVerbose(sql);
                    MySqlCommand dbcmd = new MySqlCommand(sql, conn);
                    reader = dbcmd.ExecuteReader();

                    if (insertColumns) {
                        // Columns is an object wrapping a Col array of {ID, Text} entries, where
                        // the ID is the column position written as a string.
                        AppendSb(sb, "\"Columns\" :", 8, indent, indent);
                        AppendSb(sb, "{", 8, indent, indent);
                        AppendSb(sb, "\"Col\" : [",12, indent, indent);
                        for (int i = 0; i < reader.FieldCount; i++) {
                            AppendSb(sb, "{", 16, indent, indent);
                            AppendSb(sb, "\"ID\" : \"" + i + "\",", 20, indent, indent);
                            AppendSb(sb, "\"Text\" : \"" + HttpUtility.JavaScriptStringEncode(reader.GetName(i)) + "\"", 20, indent, indent);
                            AppendSb(sb, "}", 16, indent, false);
                            // Commas are written only between entries. With three columns, entries
                            // 0 and 1 get a comma and entry 2 does not.
                            AppendSb(sb, i < reader.FieldCount - 1 ? "," : string.Empty, 0, false, indent);
                        }
                        AppendSb(sb, "]", 12, indent, indent);
                        // This closing brace always carries a comma, because DataItems always
                        // follows Columns.
                        AppendSb(sb, "},", 8, indent, indent);
                    }

                    if (insertValueTypes) {
                        AppendSb(sb, "\"Types\" :", 8, indent, indent);
                        AppendSb(sb, "{", 8, indent, indent);
                        AppendSb(sb, "\"Type\" : [",12, indent, indent);
                        for (int i = 0; i < reader.FieldCount; i++) {
                            AppendSb(sb, "{", 16, indent, indent);
                            AppendSb(sb, "\"ID\" : \"" + i + "\",", 20, indent, indent);
                            // Type names contain only letters, digits, dots and similar
                            // characters, so they are written without JSON escaping.
                            AppendSb(sb, "\"Text\" : \"" + reader.GetFieldType(i) + "\"", 20, indent, indent);
                            AppendSb(sb, "}", 16, indent, false);
                            AppendSb(sb, i < reader.FieldCount - 1 ? "," : string.Empty, 0, false, indent);
                        }
                        AppendSb(sb, "]", 12, indent, indent);
                        // As with Columns, the trailing comma is always needed because DataItems
                        // follows.
                        AppendSb(sb, "},", 8, indent, indent);
                    }

                    List<TypeCode> typeCodes = new List<TypeCode>();

                    for (int i = 0; i < reader.FieldCount; i++) {
                        typeCodes.Add(Type.GetTypeCode(reader.GetFieldType(i)));
                    }

                    Logger.Device.LogVerbose("Start Export");

                    int fieldCount = reader.FieldCount;

                    int itemCount = 0;
                    AppendSb(sb, "\"DataItems\" :", 8, indent, indent);
                    AppendSb(sb, "{", 8, indent, indent);
                    // The Data array is opened even when the range is empty, so an empty range
                    // gives "Data" : [] followed by a Count of "0".
                    AppendSb(sb, "\"Data\" : [", 12, indent, indent);
                    while (reader.Read()) {
                        itemCount++;

                        AppendSb(sb, "{", 16, indent, indent);
                        // The Value array is kept on one line whatever the indent setting, because
                        // the cells are appended without line breaks.
                        AppendSb(sb, "\"Value\" : [", 20, indent, false);
                        for (int i = 0; i < fieldCount; i++) {
                            if (reader[i] == DBNull.Value) {
                                // A null cell becomes JSON null when insertNull is set and an
                                // empty array [] otherwise, so the column position is kept either
                                // way.
                                AppendSb(sb, insertNull ? "null" : "[]", 0, false, false);
                            } else {
                                switch (typeCodes[i]) {
                                    case TypeCode.DBNull:
                                        AppendSb(sb, "null", 0, false, false);
                                        break;
                                    case TypeCode.Boolean:
                                        // Booleans are always quoted, so they come out as strings
                                        // rather than JSON true or false.
                                        AppendSb(sb, "\"" + reader.GetString(i) + "\"", 0, false, false);
                                        break;
                                    case TypeCode.SByte:
                                        // Bare numbers use the invariant culture so they are valid
                                        // JSON. The quoted form goes through string concatenation,
                                        // which uses the current culture, though integers have no
                                        // decimal separator to differ.
                                        if (noDoubleQuotes) {
                                            AppendSb(sb, reader.GetSByte(i).ToString(CultureInfo.InvariantCulture), 0, false, false);
                                        } else {
                                            AppendSb(sb, "\"" + reader.GetSByte(i) + "\"", 0, false, false);
                                        }
                                        break;
                                    case TypeCode.Byte:
                                        if (noDoubleQuotes) {
                                            AppendSb(sb, reader.GetByte(i).ToString(CultureInfo.InvariantCulture), 0, false, false);
                                        } else {
                                            AppendSb(sb, "\"" + reader.GetByte(i) + "\"", 0, false, false);
                                        }
                                        break;
                                    case TypeCode.Int16:
                                        if (noDoubleQuotes) {
                                            AppendSb(sb, reader.GetInt16(i).ToString(CultureInfo.InvariantCulture), 0, false, false);
                                        } else {
                                            AppendSb(sb, "\"" + reader.GetInt16(i) + "\"", 0, false, false);
                                        }
                                        break;
                                    case TypeCode.UInt16:
                                        if (noDoubleQuotes) {
                                            AppendSb(sb, reader.GetUInt16(i).ToString(CultureInfo.InvariantCulture), 0, false, false);
                                        } else {
                                            AppendSb(sb, "\"" + reader.GetUInt16(i) + "\"", 0, false, false);
                                        }
                                        break;
                                    case TypeCode.Int32:
                                        if (noDoubleQuotes) {
                                            AppendSb(sb, reader.GetInt32(i).ToString(CultureInfo.InvariantCulture), 0, false, false);
                                        } else {
                                            AppendSb(sb, "\"" + reader.GetInt32(i) + "\"", 0, false, false);
                                        }
                                        break;
                                    case TypeCode.UInt32:
                                        if (noDoubleQuotes) {
                                            AppendSb(sb, reader.GetUInt32(i).ToString(CultureInfo.InvariantCulture), 0, false, false);
                                        } else {
                                            AppendSb(sb, "\"" + reader.GetUInt32(i) + "\"", 0, false, false);
                                        }
                                        break;
                                    case TypeCode.Int64:
                                        if (noDoubleQuotes) {
                                            AppendSb(sb, reader.GetInt64(i).ToString(CultureInfo.InvariantCulture), 0, false, false);
                                        } else {
                                            AppendSb(sb, "\"" + reader.GetInt64(i) + "\"", 0, false, false);
                                        }
                                        break;
                                    case TypeCode.UInt64:
                                        if (noDoubleQuotes) {
                                            AppendSb(sb, reader.GetUInt64(i).ToString(CultureInfo.InvariantCulture), 0, false, false);
                                        } else {
                                            AppendSb(sb, "\"" + reader.GetUInt64(i) + "\"", 0, false, false);
                                        }
                                        break;
                                    case TypeCode.Decimal:
                                        if (noDoubleQuotes) {
                                            // For decimals the culture matters: 3.5 is written as
                                            // 3.5 when bare, but as "3,5" when quoted under a
                                            // comma culture.
                                            AppendSb(sb, reader.GetDecimal(i).ToString(CultureInfo.InvariantCulture), 0, false, false);
                                        } else {
                                            AppendSb(sb, "\"" + reader.GetDecimal(i) + "\"", 0, false, false);
                                        }
                                        break;
                                    case TypeCode.Single:
                                    case TypeCode.Double:
                                        if (noDoubleQuotes) {
                                            // Floating-point cells take the reader's text and turn
                                            // commas into dots, so 2,75 becomes 2.75 whether it is
                                            // written bare or quoted.
                                            AppendSb(sb, reader.GetString(i).Replace(",", "."), 0, false, false);
                                        } else {
                                            AppendSb(sb, "\"" + reader.GetString(i).Replace(",", ".") + "\"", 0, false, false);
                                        }
                                        break;
                                    case TypeCode.DateTime:
                                        // Dates are always quoted, because JSON has no date type.
                                        AppendSb(sb, "\"" + reader.GetString(i) + "\"", 0, false, false);
                                        break;
                                    case TypeCode.String:
                                        // String cells are escaped and then wrapped in quotes, so
                                        // embedded quotes or line breaks stay inside the string.
                                        AppendSb(sb, "\"" + HttpUtility.JavaScriptStringEncode(reader.GetString(i)) + "\"", 0, false, false);
                                        break;
                                    default:
                                        // An unlisted type is logged and no value is written for
                                        // that cell, but the comma that follows it is still
                                        // written.
                                        Logger.Device.LogError("ExportToJson - TypeCode unknown : " + Enum.GetName(typeof(TypeCode), typeCodes[i]));
                                        break;
                                }
                            }
                            // ", " goes between cells only, so a three-column row reads [1, "a",
                            // 2.5].
                            if (i < fieldCount - 1) {
                                AppendSb(sb, ", ", 0, false, false);
                            }
                        }
                        // The array is closed inline, and the line break comes only when
                        // indenting.
                        AppendSb(sb, "]", 0, false, indent);

                        if (exportProgress != null) {
                            double percent = (itemCount * 100.0) / rowCount;
                            int percentInt = Convert.ToInt32(percent);
                            if (percentInt % 5 == 0) {
                                exportProgress.Value = percentInt;
                            }
                        }
                        
                        AppendSb(sb, "}", 16, indent, false);
                        // Whether a row gets a trailing comma depends on rowCount from DbData
                        // rather than on the reader. With rowCount 3, rows 1 and 2 get a comma and
                        // row 3 does not.
                        AppendSb(sb, itemCount < rowCount ? "," : string.Empty, 0, false, indent);
                    }
                    // The Data array closes with a comma because Count follows inside the same
                    // DataItems object.
                    AppendSb(sb, "],", 12, indent, indent);
                    // Count is written as a quoted string, just as the column IDs are.
                    AppendSb(sb, "\"Count\" : \"" + itemCount + "\"", 12, indent, indent);
                    AppendSb(sb, "}", 8, indent, indent);
                    AppendSb(sb, "}", 4, indent, indent);
                    // This brace closes the object opened first, so the document is complete only
                    // when the query branch has run.
                    AppendSb(sb, "}", 0, indent, indent);

                    Logger.Device.LogVerbose("End Export " + itemCount);
                    Logger.Device.LogText("DB Data", sb.ToString());
                    Logger.Device.LogVerbose("Done Export");
                } else {
                    // Without a query the DataItems member and the closing braces are not written,
                    // so the returned text stops after the Host or Name member.
                    Logger.Device.LogWarning("No Data to export");
                }
            } catch (MySqlException ex) {
                // The two catch blocks mirror the other exports: the error is shown and logged,
                // and the partial JSON text is returned.
                MessageBox.Show(ex.ToString());
                Logger.View.LogError(string.Format("MySQL Error: {0}", ex));
            } catch (Exception ex) {
                MessageBox.Show(ex.ToString());
                Logger.View.LogError(string.Format("Error: {0}", ex));
            } finally {
                // always called  
                if (reader != null)
                    reader.Close();

                if (conn != null)
                    conn.Close();
            }

            // Returns the JSON built so far, which on a failure before the row loop may be only
            // the opening members.
            return sb.ToString();
        }
    }
}
