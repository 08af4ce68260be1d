using System;

namespace SolsaFen.Device
{
    /// <summary>
    /// Klasse zum Erfassen der vom Sensor gelesenen Daten und Erzeugen eines SQL-Strings
    /// </summary>
    public class DataToSql
    {
        /// <summary>
        /// names and values grow in step. Each Add call appends one entry to both, so the nth
        /// column pairs with the nth value. GetInsert clears both.
        /// </summary>
        string names = string.Empty;
        string values = string.Empty;

        /// <summary>
        /// Fügt den Zeitstempel hinzu.
        /// </summary>
        /// <param name="time"></param>
        public void AddTime(DateTime time)
        {
            if (names != string.Empty)
            {
                names = names + ", ";
            }
            names = names + "`" + "Date" + "`";

            if (values != string.Empty)
            {
                values = values + ", ";
            }
            // The six fractional digits keep microseconds, so a time with 123456 µs ends in
            // .123456.
            values = values + "'" +  time.ToString("yyyy-MM-dd HH:mm:ss.ffffff") + "'";
        }

        /// <summary>
        /// Name und Wert eines Datenpunkts hinzufügen.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void AddNameValue(string name, string value)
        {
            if (names != string.Empty)
            {
                names = names + ", ";
            }
            names = names + "`" + EscapeName(name) + "`";

            if (values != string.Empty)
            {
                values = values + ", ";
            }
            // EscapeValue returns null for null, which concatenates as empty text, so a null value
            // is written as '' rather than SQL NULL.
            values = values + "'" + EscapeValue(value) + "'";
        }

        /// <summary>
        /// Gibt den SQL-String als Result zurück.
        /// </summary>
        /// <returns></returns>
        public string GetInsert()
        {
            // The table name stays the literal %%TABLENAME%%, which must be replaced before the
            // statement can run. With no Add calls the result has empty column and value lists.
            string result = string.Format("INSERT INTO %%TABLENAME%% ({0}) VALUES ({1});", names, values);
            // Variablen zurücksetzen
            names = string.Empty;
            values = string.Empty;
            // Ergebnis zurückgeben
            return result;
        }

        private static string EscapeName(string name)
        {
            if (name == null)
            {
                return null;
            }
            return name.Replace("`", "``");
        }

        private static string EscapeValue(string value)
        {
            if (value == null)
            {
                return null;
            }
            // Backslashes are doubled as well as quotes because MySQL-style string literals treat
            // a backslash as an escape character.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
