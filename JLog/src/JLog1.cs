/*
 * Describes a telemetry logger as a DeviceBase subclass: the constructor registers eighteen
 * sensors on one channel and three data sources, and the overrides work as a per-line pipeline,
 * run in the order their step comments give. A line passes CheckValidData, CheckValidLogData,
 * PreConvert, CheckDatasetChange and GetDatasetName, then CheckValidGraphicData, and
 * ConvertGraphicData finally scales each field and queues one SQL row. The position of each sensor
 * in Sensors is shared state: it fixes the column order in CreateDbMultiInsertStart and the
 * field-to-sensor mapping in ConvertGraphicData. LastImportTime, StartTime, DatasetChange and
 * DatasetName carry state from one line to the next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using SyleNo;
using LvLogger;
using SolsaFen.Device;

namespace JLog
{
    public class JLog1 : DeviceBase
    {
        /// <summary>
        /// Fills metadata, sensors and sources, then prepares the per-channel lists. enumSource
        /// only decides whether the serial source runs UpdateDevices(true, false) before it is
        /// added.
        /// </summary>
        public JLog1(string connStrinng, bool enumSource)
            : base(connStrinng)
        {
            Title = "JLog 1.x";
            Guid = System.Guid.Parse("{BC03F041-AEE5-440B-B8AA-3E2F07453A61}");
            Version = "1.0";
            LastUpdated = null;
            Developer = "Jan Example";
            WebLink = string.Empty;
            Status = null;
            Description = "JLog ist ein spezieller R/C Datenlogger, Alarmgenerator und Telemetrie-Gateway.";
            Vendor = "Example Vendor";
            VendorLink = "http://vendor.example";
            DeviceLink = string.Empty;
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            Image = Properties.Resources.Jlog_1;
            MetaTags = new List<string> { "Jan", "Sensor", "Telemetrie", "JLog" };

            LocationName = string.Empty;
            LocationPhysical = true;
            LocationOutdoor = false;
            LocationStatic = true;

            LocationLatitude = 0.0;
            LocationLongitude = 0.0;
            LocationElevation = 0.0;
            LocationWaypoints = new List<object>();

            // With a single channel, DatasetChange and DatasetName get one entry each, and every
            // conversion below reads and writes index 0.
            ChannelCount = 1;
            //Sensors
            Sensors = new List<Sensor>();
            Sensor sensor;

            // Position in Sensors matters. ConvertGraphicData maps data field i to Sensors[i - 3],
            // and CreateDbMultiInsertStart emits columns in list order, so inserting, removing or
            // reordering a sensor shifts every later column. The Order values 1 to 18 follow the
            // same sequence.
            sensor = new Sensor();
            sensor.Title = "U-BEC";
            sensor.Channel = 1;
            sensor.Order = 1;
            sensor.Guid = System.Guid.Parse("d3a70b52-52f1-41f9-9f3a-bc030a2423dd");
            sensor.ValueUnitName = "U-BEC";
            sensor.ValueUnit = "V";
            sensor.ValueSymbol = "Ubec";
            // Factor scales the raw field. ConvertGraphicData computes raw × Factor + OffsetSum,
            // so a raw 123 is stored as 12.3 V.
            sensor.Factor = 0.1;
            sensor.TypeBase = SensorTypesBase.NULL;
            sensor.TypeDetail = SensorTypesDetail.NULL;
            Sensors.Add(sensor);

            sensor = new Sensor();
            sensor.Title = "I-BEC";
            sensor.Channel = 1;
            sensor.Order = 2;
            sensor.Guid = System.Guid.Parse("0ac5aa3f-d54e-4bea-8c7b-030bf5031a4a");
            sensor.ValueUnitName = "I-BEC";
            sensor.ValueUnit = "A";
            sensor.ValueSymbol = "Ibec";
            sensor.Factor = 0.1;
            sensor.TypeBase = SensorTypesBase.NULL;
            sensor.TypeDetail = SensorTypesDetail.NULL;
            Sensors.Add(sensor);

            sensor = new Sensor();
            sensor.Title = "U-BAT";
            sensor.Channel = 1;
            sensor.Order = 3;
            sensor.Guid = System.Guid.Parse("c80b6085-4560-491d-b710-da15d0560a21");
            sensor.ValueUnitName = "U-BAT";
            sensor.ValueUnit = "V";
            sensor.ValueSymbol = "Ubat";
            sensor.Factor = 0.1;
            sensor.TypeBase = SensorTypesBase.NULL;
            sensor.TypeDetail = SensorTypesDetail.NULL;
            Sensors.Add(sensor);

            sensor = new Sensor();
            sensor.Title = "I-Motor";
            sensor.Channel = 1;
            sensor.Order = 4;
            sensor.Guid = System.Guid.Parse("df817a06-a100-453f-a636-7772ec65354e");
            sensor.ValueUnitName = "I-Motor";
            sensor.ValueUnit = "A";
            sensor.ValueSymbol = "Imot";
            sensor.Factor = 0.1;
            sensor.TypeBase = SensorTypesBase.NULL;
            sensor.TypeDetail = SensorTypesDetail.NULL;
            Sensors.Add(sensor);

            sensor = new Sensor();
            sensor.Title = "Throttle";
            sensor.Channel = 1;
            sensor.Order = 5;
            sensor.Guid = System.Guid.Parse("c05d0838-3d61-4bf7-9ef9-77d413cba836");
            sensor.ValueUnitName = "Throttle";
            sensor.ValueUnit = "%";
            sensor.ValueSymbol = "TH";
            sensor.TypeBase = SensorTypesBase.NULL;
            sensor.TypeDetail = SensorTypesDetail.NULL;
            Sensors.Add(sensor);

            sensor = new Sensor();
            sensor.Title = "PWM-Motor";
            sensor.Channel = 1;
            sensor.Order = 6;
            sensor.Guid = System.Guid.Parse("433b5a26-0dfa-4378-88c1-0bc354f65ee6");
            sensor.ValueUnitName = "PWM-Motor";
            sensor.ValueUnit = "%";
            sensor.ValueSymbol = "PWMmot";
            sensor.TypeBase = SensorTypesBase.NULL;
            sensor.TypeDetail = SensorTypesDetail.NULL;
            Sensors.Add(sensor);

            sensor = new Sensor();
            sensor.Title = "RPM-Uni";
            sensor.Channel = 1;
            sensor.Order = 7;
            sensor.Guid = System.Guid.Parse("7d05b34d-c1e3-4ee9-995d-fd7942b836cc");
            sensor.ValueUnitName = "RPM-Uni";
            sensor.ValueUnit = "RPM";
            sensor.ValueSymbol = "RPM-U";
            // Raw RPM fields are multiplied by 10, so a raw 450 is stored as 4500.
            sensor.Factor = 10.0;
            sensor.TypeBase = SensorTypesBase.NULL;
            sensor.TypeDetail = SensorTypesDetail.NULL;
            Sensors.Add(sensor);

            sensor = new Sensor();
            sensor.Title = "RPM-Motor";
            sensor.Channel = 1;
            sensor.Order = 8;
            sensor.Guid = System.Guid.Parse("394ec7c9-ba9c-491c-856d-4f009f99a7c2");
            sensor.ValueUnitName = "RPM-Motor";
            sensor.ValueUnit = "RPM";
            sensor.ValueSymbol = "RPM-M";
            sensor.Factor = 10.0;
            sensor.TypeBase = SensorTypesBase.NULL;
            sensor.TypeDetail = SensorTypesDetail.NULL;
            Sensors.Add(sensor);

            // Capacity sits at list position 8. Lines with 17 fields carry no value for it, and
            // ConvertGraphicData writes NULL in its place.
            sensor = new Sensor();
            sensor.Title = "Capacity";
            sensor.Channel = 1;
            sensor.Order = 9;
            sensor.Guid = System.Guid.Parse("8e911a74-8dc1-499c-88af-1dca118ba2da");
            sensor.ValueUnitName = "Capacity";
            sensor.ValueUnit = "mAh";
            sensor.ValueSymbol = "CAP";
            sensor.TypeBase = SensorTypesBase.NULL;
            sensor.TypeDetail = SensorTypesDetail.NULL;
            Sensors.Add(sensor);

            sensor = new Sensor();
            sensor.Title = "Temp-PA";
            sensor.Channel = 1;
            sensor.Order = 10;
            sensor.Guid = System.Guid.Parse("9ba91f61-6f82-493f-b3ca-0a4f92b300e0");
            sensor.ValueUnitName = "Temp-PA";
            sensor.ValueUnit = "°C";
            sensor.ValueSymbol = "T-PA";
            sensor.TypeBase = SensorTypesBase.NULL;
            sensor.TypeDetail = SensorTypesDetail.NULL;
            Sensors.Add(sensor);

            sensor = new Sensor();
            sensor.Title = "Temp-BEC";
            sensor.Channel = 1;
            sensor.Order = 11;
            sensor.Guid = System.Guid.Parse("db8bb971-4974-4ce0-a022-7db587ccc053");
            sensor.ValueUnitName = "Temp-BEC";
            sensor.ValueUnit = "°C";
            sensor.ValueSymbol = "T-BEC";
            sensor.TypeBase = SensorTypesBase.NULL;
            sensor.TypeDetail = SensorTypesDetail.NULL;
            Sensors.Add(sensor);

            sensor = new Sensor();
            sensor.Title = "Power";
            sensor.Channel = 1;
            sensor.Order = 12;
            sensor.Guid = System.Guid.Parse("177bfcbe-eaac-4ca5-8a12-2742d3a4945b");
            sensor.ValueUnitName = "Power";
            sensor.ValueUnit = "W";
            sensor.ValueSymbol = "PWR";
            sensor.TypeBase = SensorTypesBase.NULL;
            sensor.TypeDetail = SensorTypesDetail.NULL;
            Sensors.Add(sensor);

            sensor = new Sensor();
            sensor.Title = "IbecMax";
            sensor.Channel = 1;
            sensor.Order = 13;
            sensor.Guid = System.Guid.Parse("3f970957-b2d1-4353-9dcc-0f605cec191f");
            sensor.ValueUnitName = "IbecMax";
            sensor.ValueUnit = "A";
            sensor.ValueSymbol = "IbecMax";
            sensor.Factor = 0.1;
            sensor.TypeBase = SensorTypesBase.NULL;
            sensor.TypeDetail = SensorTypesDetail.NULL;
            Sensors.Add(sensor);

            sensor = new Sensor();
            sensor.Title = "ImotMax";
            sensor.Channel = 1;
            sensor.Order = 14;
            sensor.Guid = System.Guid.Parse("27bc246d-06ce-43e1-b894-e616c01d0a13");
            sensor.ValueUnitName = "ImotMax";
            sensor.ValueUnit = "A";
            sensor.ValueSymbol = "ImotMax";
            sensor.Factor = 0.1;
            sensor.TypeBase = SensorTypesBase.NULL;
            sensor.TypeDetail = SensorTypesDetail.NULL;
            Sensors.Add(sensor);

            // The four alarm sensors (positions 14 to 17) are filled only from 22-field lines.
            // Lines with 17 fields store NULL for all four.
            sensor = new Sensor();
            sensor.Title = "CapacityAlarm";
            sensor.Channel = 1;
            sensor.Order = 15;
            sensor.Guid = System.Guid.Parse("074b0781-1c28-4af7-b89c-bf3721a3b866");
            sensor.ValueUnitName = "CapacityAlarm";
            sensor.ValueUnit = "Sig";
            sensor.ValueSymbol = "CapA";
            sensor.Factor = 1;
            sensor.TypeBase = SensorTypesBase.NULL;
            sensor.TypeDetail = SensorTypesDetail.NULL;
            Sensors.Add(sensor);

            sensor = new Sensor();
            sensor.Title = "UbatAlarm";
            sensor.Channel = 1;
            sensor.Order = 16;
            sensor.Guid = System.Guid.Parse("e9c76e11-de13-42a5-bc25-4e9ee8390e54");
            sensor.ValueUnitName = "UbatAlarm";
            sensor.ValueUnit = "Sig";
            sensor.ValueSymbol = "UbatA";
            sensor.Factor = 1;
            sensor.TypeBase = SensorTypesBase.NULL;
            sensor.TypeDetail = SensorTypesDetail.NULL;
            Sensors.Add(sensor);

            sensor = new Sensor();
            sensor.Title = "TempPAAlarm";
            sensor.Channel = 1;
            sensor.Order = 17;
            sensor.Guid = System.Guid.Parse("82211393-0b2a-4ade-ae8f-80ebca7202f3");
            sensor.ValueUnitName = "TempPAAlarm";
            sensor.ValueUnit = "Sig";
            sensor.ValueSymbol = "TpaA";
            sensor.Factor = 1;
            sensor.TypeBase = SensorTypesBase.NULL;
            sensor.TypeDetail = SensorTypesDetail.NULL;
            Sensors.Add(sensor);

            sensor = new Sensor();
            sensor.Title = "UbecDropAlarm";
            sensor.Channel = 1;
            sensor.Order = 18;
            sensor.Guid = System.Guid.Parse("4b310347-8156-4aac-9308-7de82574b92c");
            sensor.ValueUnitName = "UbecDropAlarm";
            sensor.ValueUnit = "Sig";
            sensor.ValueSymbol = "UbecDropA";
            sensor.Factor = 1;
            sensor.TypeBase = SensorTypesBase.NULL;
            sensor.TypeDetail = SensorTypesDetail.NULL;
            Sensors.Add(sensor);

            //Data Sources "Datenquellen initialisieren/hinterlegen"
            Sources = new List<DsCore>();
            // The file source is added first, so it ends up at index 0 and becomes the default
            // SourceUsed.
            DsFile dsFile = new DsFile()
            {
                DataProcessorType = DataProcessorTypes.Inline,
                Encoding = Encoding.GetEncoding(1252)
            };
            Sources.Add(dsFile);
            var dsSerial = new DsSerial
            {
                Baudrate = 115200,
                DataBits = 8,
                Parity = Parity.None,
                StopBits = StopBits.One,
                DataProcessorType = DataProcessorTypes.Inline,
                Encoding = Encoding.GetEncoding(1252)
            }; // InititalDataSource UD-Serial

            // Device enumeration on the serial source happens only when the caller asks for it.
            // The source is added either way.
            if (enumSource)
                dsSerial.UpdateDevices(true, false);

            Sources.Add(dsSerial);
            // Uses the same 115200 8N1 line settings and code page 1252 as the serial source
            // above.
            var dsSerialLinux = new DsSerialLinux
            {
                Serial =
                {
                    BaudRate = 115200,
                    DataBits = 8,
                    Parity = Parity.None,
                    StopBits = StopBits.One,
                },
                DataProcessorType = DataProcessorTypes.Inline,
                Encoding = Encoding.GetEncoding(1252)
            };
            // Sources now holds the file, serial and Linux serial sources in that order, and the
            // file source at index 0 is selected as SourceUsed.
            Sources.Add(dsSerialLinux);
            // Data Source USED
            SourceUsed = Sources[0];

            // Each AddRange appends ChannelCount default entries (false and null). These give the
            // index 0 slots that CheckDatasetChange, GetDatasetName and ConvertGraphicData use.
            // DatasetName[0] stays null until GetDatasetName runs, and ConvertGraphicData covers
            // that case with ?? string.Empty.
            DatasetChange.AddRange(new bool[base.ChannelCount]);
            DatasetName.AddRange(new string[base.ChannelCount]);
            // Called last, once sensors, sources and the per-channel lists are all set.
            CreateDataToMultiSql();
        }

        #region Protocol specific methods  

        /// <summary>
        /// Accepts every file without looking at its contents.
        /// </summary>
        public override bool PreCheckFile(string file)
        {
            return true;
        }

        public override bool ActionAfterStart()
        {
            return true;
        }

        public override void ActionBeforeStop()
        {

        }

        /// <summary>
        /// Builds the insert prefix for one channel. For channel 0 the column list is Date, then
        /// each sensor Title in list order, then Break and BreakName, e.g. INSERT INTO t
        /// (`Date`,`U-BEC`,…,`UbecDropAlarm`,`Break`,`BreakName`) VALUES. Any other channel id gets
        /// only Date, Break and BreakName.
        /// </summary>
        public override void CreateDbMultiInsertStart(int channelId)
        {
            StringBuilder stb = new StringBuilder();
            stb.Append("INSERT INTO " + DbDataTableList[channelId]);
            stb.Append(" (`Date`,");

            switch (channelId)
            {
                case 0:
                    {
                        foreach (var sensor in Sensors)
                        {
                            stb.Append("`" + sensor.Title + "`,");
                        }
                        break;
                    }                
                default:
                    break;
            } 
            stb.Append("`Break`,`BreakName`) VALUES ");
            DbDataMultiInsert[channelId].Begin(stb.ToString());
        }

        /// <summary>
        /// Abfrage von Daten mit einem definierten Zeitintervall
        /// </summary>
        /// <param name="dataPackage">Datenpaket</param>
        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Daten heranziehen die vom Eventhandler kommen
        /// dataPackage ist der InlineHandler SendedData 
        /// </summary>
        /// <param name="dataPackage">DataPackage mit Daten</param>
        public override void HandleRawData(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// Prüfung ob gültige Daten empfangen worden sind.
        /// Erste Schicht der Prüfung
        /// </summary> 
        /// <param name="dataPackage">zu prüfendes Datenpaket</param>
        /// <returns>true == gültig - false == ungültig</returns>
        public override bool CheckValidData(DataPackage dataPackage)
        {
            // A line must begin with '$' and end with CRLF, so a chunk cut off before its line
            // ending is rejected here.
            bool result = dataPackage.DataString.StartsWith("$") &&
                dataPackage.DataString.EndsWith("\r\n");

            if (!result)
                Logger.Device.LogWarning("JLog 1.X - CheckValidData = false");

            return result;
        }

        /// <summary>
        /// 5ter Schritt
        /// Kopfzeile auslesen
        /// Wenn im Header nur noch Daten saniziert werden müssen, sollte
        /// SaniceWithLocation benutzt werden. Der INHalt muss mit Header
        /// übereinstimmen! 
        /// </summary>
        /// <param name="dataPackage">Datenpaket</param>
        public override void HandleHeaderLine(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// 6ter Schritt
        /// Wenn der Sensor sich geändert hat muss ein entsprechender Eintrag in SENSOR vorgenommen werden
        /// </summary>
        /// <param name="dataPackage">Datenpaket mit Daten</param>
        public override void ExtendDatabase(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// 7ter Schritt
        /// Wenn die Reihnfolge oder Anzahl sich verändert hat, 
        /// dann muss in SensorDevice die Anzahl der Sensoren verändert oder im Sensor die Order
        /// </summary>
        /// <param name="dataPackage">Datenpaket</param>
        public override void SensorReconfig(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// 8ter Schritt  
        /// Wenn gültige Datenzeile, 2. Prüfung der Daten und
        /// Datenzeilen trennen in Graphikdaten, Storedaten 
        /// und SMS Daten
        /// </summary>
        /// <param name="dataPackage">Datenpaket mit Daten</param>
        /// <returns>true == log Datenzeile - false == keine Log Datenzeile</returns>
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            // Only the exact marker "$1" is accepted. Because the switch parses the number, "$01"
            // parses to 1 and passes the length test, but it still fails the exact "$1" match
            // below.
            string[] typArray = { "$1" };
            string[] data = dataPackage.DataString.Split(';');

            // int.Parse throws FormatException when the text before the first ';', with '$'
            // removed, is not an integer. Such a line never reaches the false return.
            int type = int.Parse(data[0].Replace("$", string.Empty));
            bool isLength = false;
            switch (type)
            {
                case 1:
                    // A 22-field line holds the type field, one skipped field, the time field, 18
                    // sensor values and the remainder after the last ';'. A 17-field line carries
                    // only 13 values, a shorter layout that ConvertGraphicData pads with NULLs.
                    isLength = data.Length == 22 || data.Length == 17;
                    break;
                default:
                    break;
            }


            bool result = typArray.Contains(data[0]) && isLength;

            if (!result)
                Logger.Device.LogWarning("JLog 1.X - CheckValidLogData = false");

            return result;
        }

        /// <summary>
        /// 9ter Schritt 
        /// Überprüfung und aufteilen der Daten 
        /// Konvertierung der Daten falls separate Datentabellen verwandt werden
        /// Daten für Graphiktabelle und prüfen
        /// </summary>
        /// <param name="dataPackage">Datenpaket mit Daten</param>
        public override void PreConvert(DataPackage dataPackage)
        {
            // Both '.' and ',' become the current culture's decimal separator, so in a ',' culture
            // "12.345" turns into "12,345"; the ';' delimiter is untouched. ConvertGraphicData
            // depends on this when it splits the time field on that separator and calls
            // double.Parse with the current culture.
            dataPackage.DataString = dataPackage.DataString.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            dataPackage.DataString = dataPackage.DataString.Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
        }

        /// <summary>
        /// 10ter Schritt
        /// Überprüfen, ob neuer Datensatz beginnt
        /// </summary>
        /// <param name="dataPackage"></param>
        /// <returns></returns>
        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            // ConvertGraphicData sets LastImportTime at its end, and a gap of more than 7 seconds
            // opens a new dataset. Before any conversion the property holds DateTime.MinValue, so
            // the first line always starts a dataset. The flag is only ever set true here;
            // ConvertGraphicData clears it after writing the break marker.
            bool result = ((DateTime.Now - LastImportTime).TotalSeconds) > 7.00;

            if (result)
            {
                DatasetChange[0] = result;
                Logger.Device.LogWarning("JLog 1.X - New Dataset Channel 1");
            }

            return result;
        }

        /// <summary>
        /// Set to DateTime.Now after every call to ConvertGraphicData; defaults to
        /// DateTime.MinValue.
        /// </summary>
        DateTime LastImportTime { get; set; }
        /// <summary>
        /// Base time to which each row's relative time is added; set by GetDatasetName.
        /// </summary>
        DateTime StartTime { get; set; }

        public override void GetDatasetName(DataPackage dataPackage)
        {
            // The default is the current time with the name "JLog Data" on every channel. A file
            // source with a non-empty name replaces both below.
            StartTime = DateTime.Now;
            for (int i = 0; i < ChannelCount; i++)
            {
                DatasetName[i] = "JLog Data";
            }

            string name;
            DateTime date;

            // This is an exact type comparison, so a subclass of DsFile does not take this branch
            // and keeps the default name and current time.
            if (SourceUsed.GetType() == typeof(DsFile))
            {
                name = System.IO.Path.GetFileNameWithoutExtension(((DsFile)SourceUsed).FileName);

                if (!string.IsNullOrEmpty(name))
                {
                    // With a file source, row times become offsets from the file's creation time
                    // rather than from the import moment.
                    date = System.IO.File.GetCreationTime(((DsFile)SourceUsed).FileName);
                    StartTime = date;
                    for (int i = 0; i < ChannelCount; i++)
                    {
                        // Every "log" in the file name is removed (case-sensitive), and day,
                        // month, hour and minute are written without zero padding. For example, a
                        // file named log0042 created at 14:07 gives "Data - 0042 (d.M 14:7)", with
                        // day and month likewise unpadded.
                        DatasetName[i] = "Data - " + name.Replace("log", string.Empty) + " (" + date.Day + "." + date.Month + " " +
                                 date.Hour + ":" + date.Minute + ")";
                    }

                }
            }

            Logger.Device.LogVerbose("JLog 1.X - Dataset Name : " + DatasetName[0]);
        }

        /// <summary>
        /// 11ter Schritt
        /// Überprüfung der Graphikdaten
        /// </summary>
        /// <param name="dataPackage">Datenpaket mit Daten</param>
        /// <returns>true == gültig - false == ungültig</returns>
        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            // Any ASCII letter rejects the line, while digits, separators, '$', ';' and CRLF pass.
            // A value in exponent form such as 1.5E3 is therefore refused.
            var matches = Regex.Matches(dataPackage.DataString, "[a-zA-Z]");

            bool result = matches.Count == 0;

            if (!result)
                Logger.Device.LogWarning("JLog 1.X - CheckValidGraphicData = false");

            return result;
        }

        /// <summary>
        /// 12ter Schritt
        /// Graphikdaten umwandeln
        /// </summary>
        /// <param name="dataPackage">Datenpaket mit Daten</param>
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            // Builds one row of 18 sensor values plus the two break columns, then queues it
            // together with its timestamp in DbDataMultiInsert[0].
            StringBuilder stbData = new StringBuilder();
            // The type is read from the single character after '$', so "$1" yields 1.
            // CheckValidLogData has already restricted lines to exactly "$1".
            int type = Int32.Parse(dataPackage.DataString[1].ToString(CultureInfo.InvariantCulture));

            var datas = dataPackage.DataString.Split(Convert.ToChar(";"));
            //Zeit

            double number;
            // Field 2 is the time since start, split on the separator PreConvert produced, so
            // "12.345" gives 12 seconds and 345 ms. A time field with no separator has no [1]
            // part, and the lookup throws IndexOutOfRangeException.
            int seconds = int.Parse(datas[2].Split(Convert.ToChar(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator))[0]);
            int milisec = int.Parse(datas[2].Split(Convert.ToChar(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator))[1]);
            switch (type)
            {
                case 1:
                    // The leading comma follows the Date value, which is passed separately through
                    // AddTimeValue. This matches the Date-first column list built by
                    // CreateDbMultiInsertStart.
                    stbData.Append(",");
                    if (datas.Length == 22)
                    {
                        // Fields 3 to 20 map to Sensors[0] through Sensors[17], and field 21, the
                        // text after the last ';', is skipped. Each value is raw × Factor +
                        // OffsetSum, formatted in invariant culture and quoted; for example, a raw
                        // 123 for U-BEC becomes '12.3'.
                        for (int i = 3; i < datas.Length - 1; i++)
                        {
                            number = double.Parse(datas[i]);
                            number = number * Sensors[i - 3].Factor;
                            number += Sensors[i - 3].OffsetSum;

                            stbData.Append("'" + number.ToString(CultureInfo.InvariantCulture) + "',");
                        }
                    }
                    else
                    {
                        // This is the 17-field layout. Fields 3 to 10 fill sensors 0 to 7 (U-BEC
                        // through RPM-Motor) and Capacity gets NULL. Fields 11 to 15 then fill
                        // sensors 9 to 13 (Temp-PA through ImotMax) through the +1 index shift,
                        // and the four alarm sensors get NULL, keeping 18 values to match the
                        // column list. Field 16 is skipped.
                        for (int i = 3; i < 11; i++)
                        {
                            number = double.Parse(datas[i]);
                            number = number * Sensors[i - 3].Factor;
                            number += Sensors[i - 3].OffsetSum;

                            stbData.Append("'" + number.ToString(CultureInfo.InvariantCulture) + "',");
                        }
                        stbData.Append("NULL,");
                        for (int i = 11; i < 16; i++)
                        {
                            number = double.Parse(datas[i]);
                            number = number * Sensors[i - 3 + 1].Factor;
                            number += Sensors[i - 3 + 1].OffsetSum;

                            stbData.Append("'" + number.ToString(CultureInfo.InvariantCulture) + "',");
                        }
                        stbData.Append("NULL,NULL,NULL,NULL,");
                    }
                    // Only the first row of a new dataset carries Break = '1' and the dataset
                    // name, with single quotes doubled for SQL. Clearing the flag makes every
                    // later row write NULL,NULL.
                    if (DatasetChange[0])
                    {
                        stbData.Append("'1','" + (DatasetName[0] ?? string.Empty).Replace("'", "''") + "'");
                        DatasetChange[0] = false;
                    }
                    else
                        stbData.Append("NULL,NULL");

                    // The row time is StartTime plus the line's relative time; for a file source
                    // that is the creation time plus, for example, 12 s and 345 ms.
                    DbDataMultiInsert[0].AddTimeValue(StartTime.AddSeconds(seconds).AddMilliseconds(milisec));
                    DbDataMultiInsert[0].AddValues(stbData.ToString());

                    break;
            }

            // This is updated even when the switch matched no case, so CheckDatasetChange measures
            // the gap from the last line that reached this method.
            LastImportTime = DateTime.Now;
        }

        public override void ConvertNoGraphic(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// 13ter Schritt
        /// Überprüfung der zu speichernden Daten
        /// </summary>
        /// <param name="dataPackage">Datenpaket mit Daten</param>
        public override void PostConvert(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// 14ter Schritt
        /// Nicht gespeicherte Daten behandeln!
        /// </summary>
        /// <param name="dataPackage">Datenpaket mit Daten</param>
        public override void HandleNoLogData(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// 15ter und letzter Schritt
        /// Ungültige Daten behandeln!
        /// </summary>
        /// <param name="dataPackage">Datenpaket mit Daten</param>
        public override void HandleInvalidData(DataPackage dataPackage)
        {
            // Logs the whole rejected line and does nothing else with it.
            Logger.Device.LogWarning("JLog 1.X - Data invalid : " + dataPackage.DataString);
        }

        #endregion

        #region Event Handler Saveload XML, ToolBox

        public override void SaveToXml()
        {
        }

        public override void LoadFromXml()
        {
        }

        public override void ShowToolbox()
        {
        }
        #endregion
    }
}
