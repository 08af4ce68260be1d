/*
 * Imports the CSV export of a telemetry datalogger and turns each measurement line into one row of
 * a MySQL multi-row insert on channel 0. The DeviceBase pipeline passes every file line through
 * the overrides. Validity checks remember the newest "#…:" header and "#Alarm" line. The " [s]"
 * column header fills ValueInfos, which then drives both the new sensor columns and the INSERT
 * column list. Value rows are checked for a time reset that starts a new dataset, and are then
 * converted into a timestamp plus quoted values. Because ValueInfos, Header, LastAlarm, LastTime,
 * startTime and the base's DatasetChange/DatasetName lists carry state between lines, the header
 * line has to be handled before the value rows it describes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SyleNo;
using LvLogger;
using SolsaFen.Device;
using Devart.Data.MySql;
using System.Text;

namespace ElvaTec
{
    /// <summary>
    /// A single-channel device; index 0 of the base's per-channel lists and the table
    /// DbDataTableList[0] are used throughout.
    /// </summary>
    public class ZaldelinCockpit2 : DeviceBase
    {
        /// <summary>
        /// Base for row timestamps: January 1 of the current year. Row times are offsets in seconds
        /// added to it, so stored dates are relative to this base and not to wall-clock time.
        /// </summary>
        private DateTime startTime = new DateTime(DateTime.Now.Year, 1, 1);
        /// <summary>
        /// Column descriptions from the latest header line, in file column order. That order must
        /// match the value columns written by ConvertGraphicData and the column list built in
        /// CreateDbMultiInsertStart.
        /// </summary>
        private List<Sensor> ValueInfos { get; set; }
        /// <summary>
        /// Latest "#" line that contains a colon; GetDatasetName derives the dataset name from it.
        /// </summary>
        private string Header { get; set; }
        /// <summary>
        /// Pending alarm line, written into the next value row's RowDetails and then cleared.
        /// </summary>
        private string LastAlarm { get; set; }

        /// <summary>
        /// Time value of the previous data row, used to detect a time reset.
        /// </summary>
        private double LastTime { get; set; }

        public ZaldelinCockpit2(string connStrinng, bool enumSource)
            : base(connStrinng)
        {
            Title = "Cockpit 2";
            Guid = new Guid("{7C760838-31BE-48C6-80D4-885BCEA42716}");
            Version = "0.1";

            LastUpdated = null;
            Developer = "Jan Becker";
            WebLink = string.Empty;
            Status = null;
            Description = "ELVATEC Cockpit 2 Telemetry Datalogger";
            Vendor = "ELVATEC";
            VendorLink = "http://www.elvatec.example";
            DeviceLink = string.Empty;
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";

            MetaTags = new List<string> { "Jan", "ELVATEC" };

            LocationName = string.Empty;
            LocationPhysical = true;
            LocationOutdoor = false;
            LocationStatic = true;
            LocationLatitude = 0.0;
            LocationLongitude = 0.0;
            LocationElevation = 0.0;
            LocationWaypoints = new List<object>();

            ChannelCount = 1;
            Sensors = new List<Sensor>();

            //Definition der Quellen für die Daten. VCP und File möglich
            Sources = new List<DsCore>();
            // One file source read with the CSV processor and the Windows-1252 code page;
            // PreCheckFile and GetDatasetName both rely on SourceUsed being this DsFile.
            var source = new DsFile
            {
                DataProcessorType = DataProcessorTypes.DataProcessorCSV,
                Encoding = System.Text.Encoding.GetEncoding(1252)
            };
            Sources.Add(source);
            SourceUsed = Sources[0];

            // One entry per channel; CheckDatasetChange, GetDatasetName and ConvertGraphicData all
            // use index 0.
            DatasetChange.Add(false);
            DatasetName.Add(null);

            CreateDataToMultiSql();

            ValueInfos = new List<Sensor>();
            // MaxValue makes the first data row's time smaller, so the first row always opens a
            // new dataset.
            LastTime = Double.MaxValue;
        }

        public override bool PreCheckFile(string file)
        {
            if (File.Exists(file))
            {
                // Uses the source's encoding so the check decodes the file the same way the import
                // does.
                using (var sr = new StreamReader(file, SourceUsed.Encoding))
                {
                    var fileContent = sr.ReadToEnd();
                    // The whole file is read, and it is accepted if "#Version" appears anywhere in
                    // it.
                    return Regex.IsMatch(fileContent, "#Version");
                }
            }
            return false;
        }

        //Funktion wird ausgeführt bevor Sessions erstellt werden
        public override bool ActionAfterStart()
        {
            return true;
        }

        //Funktion wird ausgeführt nachdem Sessions gestoppt werden
        public override void ActionBeforeStop()
        {

        }

        //Hier können die verschiedenen SQL-Statemants erstellt bzw. geändert werden
        public override void CreateDbMultiInsertStart(int channelId)
        {
            // Builds e.g. "INSERT INTO tbl (`Date`, `Temp`, `Hum`,
            // `Break`,`BreakName`,`RowDetails`) VALUES ". The last three columns receive the
            // dataset flag, the dataset name and the alarm text that ConvertGraphicData appends
            // after the sensor values.
            var fields = new StringBuilder();
            fields.Append("INSERT INTO ");
            fields.Append(DbDataTableList[channelId]);
            fields.Append(" (`Date`");
            foreach (Sensor sensor in ValueInfos)
            {
                fields.Append(string.Format(", `{0}`", EscapeIdentifier(sensor.Title)));
            }
            fields.Append(", `Break`,`BreakName`,`RowDetails`) VALUES ");

            DbDataMultiInsert[channelId].Begin(fields.ToString());
        }

        //Funktion wird in einer Schleife mit der eingestellten RequireDataInterval-Rate aufgerufen
        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
        }

        //Daten werden roh von der Daten verarbeitenden Funktion übergeben
        public override void HandleRawData(DataPackage dataPackage)
        {
        }

        //Überprüft ob die Datenzeile Nutzbar ist
        public override bool CheckValidData(DataPackage dataPackage)
        {
            // A line is usable if it contains a ';' or starts with '#', and it must end in CRLF.
            // For example, "1.5;3\n" is rejected because it has only LF.
            var valid = ((Regex.Matches(dataPackage.DataString, "(;)").Count > 0) || dataPackage.DataString.StartsWith("#")) && dataPackage.DataString.EndsWith("\r\n");

            if (valid)
            {
                // The column header is recognised by the " [s]" unit of its time column.
                dataPackage.IsHeader = dataPackage.DataString.Contains(" [s]");
            }
            if (!valid)
            {
                Logger.Device.LogWarning("ZALDELIN2 - CheckValidData = false");
            }
            // These captures run even for invalid lines and are independent of each other, so an
            // alarm line containing a colon also replaces Header.
            if (dataPackage.DataString.StartsWith("#") && dataPackage.DataString.Contains(":"))
            {
                Header = dataPackage.DataString;
            }
            if (dataPackage.DataString.StartsWith("#Alarm"))
            {
                LastAlarm = dataPackage.DataString;
            }
            return valid;
        }

        //Verarbeitung der Datei-Kopfzeile
        public override void HandleHeaderLine(DataPackage dataPackage)
        {
            // Only the column header line is parsed; all other lines leave ValueInfos unchanged.
            if (dataPackage.DataString.Contains(" [s]"))
            {
                var valueHeader = dataPackage.DataString.Replace("\r\n", string.Empty);
                // Counts "gps " in the whole lowercased line; GPS typing below only applies when
                // there are at least five such columns.
                var gpsCount = Regex.Matches(dataPackage.DataString.ToLower(), "gps ").Count;
                var gpsNumber = -1;

                // Drops the first field (the time column), so ValueInfos[0] describes the second
                // CSV field. For example, "Time [s];Temp [C];GPS Lon []" becomes "Temp [C];GPS Lon
                // []".
                valueHeader = valueHeader.Substring(valueHeader.IndexOf(';') + 1);
                string[] arrHeaderValues = valueHeader.Split(';');

                // Each header replaces the earlier column set completely.
                ValueInfos.Clear();

                foreach (String value in arrHeaderValues)
                {
                    // Empty or whitespace-only fields, such as the one left by a trailing ';',
                    // produce no sensor.
                    if (!string.IsNullOrEmpty(value.Trim()))
                    {
                        var valueInfo = new Sensor();
                        // The greedy first group splits at the last '[' that has something inside.
                        // "Temp [C]" gives title "Temp" and unit "C". "GPS Lon []" fails to match,
                        // because the unit needs at least one character.
                        Match match = Regex.Match(value, @"^(.+)\[(.+)\]", RegexOptions.IgnoreCase);
                        if (match.Success)
                        {
                            valueInfo.Title = match.Groups[1].Value.Trim();
                            valueInfo.ValueUnit = match.Groups[2].Value.Trim();
                        }
                        else
                        {
                            // Unmatched fields lose any "[]" and get the unit "N/A".
                            valueInfo.Title = value.Replace("[]", string.Empty).Trim();
                            valueInfo.ValueUnit = "N/A";
                        }

                        // Columns starting with "gps " are numbered in order, and the first eight
                        // are mapped to location types. A ninth or later GPS column keeps the
                        // default type values.
                        if (gpsCount >= 5)
                        {
                            if (value.ToLower().StartsWith("gps "))
                            {
                                gpsNumber++;
                                switch (gpsNumber)
                                {
                                    case 0:
                                        valueInfo.TypeBase = SensorTypesBase.Location;
                                        valueInfo.TypeDetail = SensorTypesDetail.Longitude;
                                        break;
                                    case 1:
                                        valueInfo.TypeBase = SensorTypesBase.Location;
                                        valueInfo.TypeDetail = SensorTypesDetail.Latitude;
                                        break;
                                    case 2:
                                        valueInfo.TypeBase = SensorTypesBase.Location;
                                        valueInfo.TypeDetail = SensorTypesDetail.Altitude;
                                        break;
                                    case 3:
                                        valueInfo.TypeBase = SensorTypesBase.Location;
                                        valueInfo.TypeDetail = SensorTypesDetail.Speed;
                                        break;
                                    case 4:
                                        valueInfo.TypeBase = SensorTypesBase.Location;
                                        valueInfo.TypeDetail = SensorTypesDetail.Course;
                                        break;
                                    case 5:
                                        valueInfo.TypeBase = SensorTypesBase.Location;
                                        valueInfo.TypeDetail = SensorTypesDetail.Satellites;
                                        break;
                                    case 6:
                                        valueInfo.TypeBase = SensorTypesBase.Location;
                                        valueInfo.TypeDetail = SensorTypesDetail.SpeedKmh;
                                        break;
                                    case 7:
                                        valueInfo.TypeBase = SensorTypesBase.Location;
                                        valueInfo.TypeDetail = SensorTypesDetail.DistanceTraveled;
                                        break;
                                }
                            }
                        }
                        ValueInfos.Add(valueInfo);
                    }
                }
            }
        }
 
        //Database anpassen, wenn Sensoren zugefügt wurden
        public override void ExtendDatabase(DataPackage dataPackage)
        {
            // Only the column header line can add sensors.
            if (dataPackage.DataString.Contains(" [s]"))
            {
                Logger.Device.LogVerbose("Database extend");
                // A column counts as missing when the lowercased title is not in the list returned
                // for the data table.
                List<string> columns = GetTableColumns(DbDataTableList[0]);

                // New sensors are numbered after the highest existing order for channel 1, one
                // step per added column.
                int lastOrder = GetLastSensorOrder(DeviceId, 1);

                for (int i = 0; i < ValueInfos.Count; i++)
                {
                    if (!columns.Contains(ValueInfos[i].Title.ToLower()))
                    {
                        // Registers the sensor record first, on its own open/close of the
                        // connection, then adds the data column.
                        MySqlConnection conn = new MySqlConnection(DbConnectionString);
                        conn.Open();
                        lastOrder++;

                        // Devart's MySQL provider binds the ':'-prefixed names to the parameters
                        // added below.
                        const string sqlCmd = "INSERT INTO `sensors` (`DeviceID`, `Title`, `Channel`, `Order`, `Type`, `Guid`, `Description`, `UnitName`, `Unit`, `TypeBase`, `TypeDetail`) VALUES (:deviceId, :title, :channel, :sortOrder, :type, :guid, :description, :unitName, :unit, :typeBase, :typeDetail);";

                        var cmd = new MySqlCommand();
                        cmd.Connection = conn;
                        cmd.CommandText = sqlCmd;
                        cmd.Parameters.AddWithValue("deviceId", DeviceId);
                        cmd.Parameters.AddWithValue("title", ValueInfos[i].Title);
                        cmd.Parameters.AddWithValue("channel", 1);
                        cmd.Parameters.AddWithValue("sortOrder", lastOrder);
                        cmd.Parameters.AddWithValue("type", "System.Double");
                        cmd.Parameters.AddWithValue("guid", Guid.NewGuid().ToString());
                        cmd.Parameters.AddWithValue("description", "Auto generated Sensor entry");
                        cmd.Parameters.AddWithValue("unitName", "N/A");
                        cmd.Parameters.AddWithValue("unit", ValueInfos[i].ValueUnit);
                        // Type fields are stored as enum names, not numbers.
                        cmd.Parameters.AddWithValue("typeBase", Enum.GetName(typeof(SensorTypesBase), ValueInfos[i].TypeBase));
                        cmd.Parameters.AddWithValue("typeDetail", Enum.GetName(typeof(SensorTypesDetail), ValueInfos[i].TypeDetail));
                        cmd.ExecuteNonQuery();
                        conn.Close();

                        // Places the new column after the preceding header column, or after Date
                        // for the first one. For example, if header "Temp;Hum" lacks only Hum, Hum
                        // is added after Temp.
                        string afterColumn = "Date";
                        if (i > 0)
                        {
                            afterColumn = ValueInfos[i - 1].Title;
                        }

                        conn.Open();
                        cmd.Parameters.Clear();
                        // Identifiers are escaped by doubling backticks; the new column is a
                        // nullable DOUBLE, matching the "System.Double" type recorded above.
                        string query = String.Format("ALTER TABLE `{0}` ADD COLUMN `{1}` DOUBLE NULL DEFAULT NULL AFTER `{2}`;", DbDataTableList[0], EscapeIdentifier(ValueInfos[i].Title), EscapeIdentifier(afterColumn));
                        cmd.CommandText = query;
                        cmd.ExecuteNonQuery();
                        conn.Close();

                        Logger.Device.LogVerbose("Extend Database with Sensor {0} - OrderID {1}", ValueInfos[i].Title, lastOrder);
                    }
                }
            }
        }

        //SensorConfiguration</Gui>
        public override void SensorReconfig(DataPackage dataPackage)
        {

        }
         
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            // Same test as CheckValidData, but the column header line is excluded from log data.
            var valid = ((Regex.Matches(dataPackage.DataString, "(;)").Count > 0) || dataPackage.DataString.StartsWith("#")) && dataPackage.DataString.EndsWith("\r\n") && !dataPackage.DataString.Contains(" [s]");
            if (!valid)
            {
                // Header lines are rejected on purpose, so only other rejections are logged.
                if (!dataPackage.DataString.Contains(" [s]"))
                {
                    Logger.Device.LogWarning("ZALDELIN2 - CheckValidLogData = false");
                }
            }
            return valid;

        }

        //Vor der Konvertierung von Daten
        public override void PreConvert(DataPackage dataPackage)
        {
        }

        //Daten auf neuen Datensatz prüfen
        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            var chk = false;
            if (!dataPackage.DataString.StartsWith("#"))
            {
                // The time is the first field; both '.' and ',' are turned into the current
                // culture's decimal separator, so "12.5" and "12,5" both parse as 12.5.
                var time = double.Parse(dataPackage.DataString.Split(';')[0].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
                // A new dataset starts only when time goes backwards, e.g. LastTime 120.0 followed
                // by 0.5. An equal time does not start one.
                chk = time < LastTime;

                if (chk)
                {
                    Logger.Device.LogVerbose("ZALDELIN2 - New Dataset on Channel 1");
                    // Restarts timestamps from the base date, so the new dataset's offsets begin
                    // again at January 1.
                    startTime = new DateTime(DateTime.Now.Year, 1, 1);
                }

                LastTime = time;
            }
            // "#" lines always store false here, without touching LastTime.
            DatasetChange[0] = chk;
            return chk;
        }

        //Mess-Datensatz-Beschreibung extrahiert
        public override void GetDatasetName(DataPackage dataPackage)
        {
            if (DatasetChange[0])
            {
                // Name traced for Header "#Title:Test_A rest\r\n" and file "log1": split at ':'
                // gives "Test_A rest", the first word without '_' is "TestA", and the result is
                // "TestA (log1)". This needs Header to be set and to contain a colon after the
                // "#0.0:" replacement.
                var fileName = Path.GetFileNameWithoutExtension(((DsFile)SourceUsed).FileName);

                DatasetName[0] = Header.Replace("#0.0:", "#").Replace("\r\n", string.Empty);
                DatasetName[0] = DatasetName[0].Split(':')[1];
                DatasetName[0] = DatasetName[0].Split(' ')[0].Replace("_", string.Empty) + " (" + fileName + ")";
            }
        }

        //Daten-Prüfung auf Grafikwert (Daten nur bei Grafikwerten abziehen?)
        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            // Only lines not starting with '#' become rows.
            return !dataPackage.DataString.StartsWith("#");
        }

        //Konvertieren der Daten für die Grafikwerte
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            var strData = dataPackage.DataString.Replace("\r\n", string.Empty);
            string[] arrData = strData.Split(';');

            // The time field's own decimal mark is detected; seconds and milliseconds are taken as
            // integers on either side of it.
            char seperator = '.';

            if (arrData[0].Contains(","))
            {
                seperator = ',';
            }

            int seconds = Convert.ToInt32(arrData[0].Split(seperator)[0]);
            int milliseconds = 0;

            if (arrData[0].Split(seperator).Count() > 1)
            {
                // The fraction is padded or cut to three digits: "90.25" gives 250 ms, and
                // "12.34567" gives 345 ms.
                milliseconds = Convert.ToInt32(arrData[0].Split(seperator)[1].PadRight(3, '0').Substring(0, 3));
            }

            var strValues = new StringBuilder();
            // The leading comma separates these values from the Date value that AddTimeValue
            // supplies.
            strValues.Append(",");

            // Starts at 1 to skip the time column. Each field becomes a quoted value or NULL, each
            // followed by a comma that leads into the Break column.
            for (int i = 1; i < arrData.Length; i++)
            {
                if (!string.IsNullOrEmpty(arrData[i]))
                {
                    var value = double.Parse(arrData[i].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
                    // en-GB formatting writes '.' as the decimal mark, whatever the current
                    // culture.
                    strValues.Append("'" + value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                }
                else
                {
                    strValues.Append("NULL,");
                }
            }

            //Datensatz abhandeln
            if (DatasetChange[0])
            {
                // Fills Break and BreakName; clearing the flag marks only the first row of a
                // dataset.
                strValues.Append("'1','" + EscapeValue(DatasetName[0]) + "'");
                DatasetChange[0] = false;
            }
            else
            {
                strValues.Append("NULL,NULL");
            }

            //Alarm einlesen
            if (!string.IsNullOrEmpty(LastAlarm))
            {
                // Fills RowDetails with the pending alarm once, then drops it.
                strValues.Append(",'" + EscapeValue(LastAlarm) + "'");
                LastAlarm = null;
            }
            else
            {
                strValues.Append(",NULL");
            }

            //Datum hinzufügen
            DbDataMultiInsert[0].AddTimeValue(startTime.AddSeconds(seconds).AddMilliseconds(milliseconds));

            //Die Werte werden zum Datensatz hinzugefügt
            DbDataMultiInsert[0].AddValues(strValues.ToString());
        }

        //Konvertieren der Daten für nicht Grafikwerte (Keine Daten enthalten)
        public override void ConvertNoGraphic(DataPackage dataPackage)
        {
            
        }

        //Nachdem die Daten konvertiert sind
        public override void PostConvert(DataPackage dataPackage)
        {

        }

        //Modifikation der XML für keine Log-Werte
        public override void HandleNoLogData(DataPackage dataPackage)
        {

        }

        //Behandlung von ungültigen Datensätzen
        public override void HandleInvalidData(DataPackage dataPackage)
        {
            // Logs the full rejected line to help trace which input failed.
            Logger.Device.LogWarning("ZALDELIN2 - Data invalid : " + dataPackage.DataString);
        }

        //Geräte-Information in der Datenbank speichern</Gui>
        public override void SaveToXml()
        {

        }

        //Geräte-Information aus der Datenbank laden</Gui>
        public override void LoadFromXml()
        {

        }

        //Zeigt Optionen an
        public override void ShowToolbox()
        {

        }

        /// <summary>
        /// Doubles backticks for use inside a MySQL `quoted` identifier; null passes through
        /// unchanged.
        /// </summary>
        private static string EscapeIdentifier(string name)
        {
            return name == null ? null : name.Replace("`", "``");
        }

        /// <summary>
        /// Doubles backslashes and single quotes for use inside a MySQL '…' string literal; null
        /// passes through unchanged.
        /// </summary>
        private static string EscapeValue(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

    }
}
