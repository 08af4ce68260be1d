/*
 * Acquires semicolon-separated measurement lines from a serial port, a file or a TCP stream, and
 * stores them as rows of per-channel database tables whose columns come from an INI file.
 * InitiateDevice reads the INI into format settings, state names and a list of Sensor entries
 * ordered by channel, then creates any missing channel tables. Each line is validated by
 * CheckValidData, given a time stamp and split into datasets by CheckDatasetChange, named by
 * GetDatasetName and turned into an SQL value tuple by ConvertGraphicData. These steps share
 * per-channel arrays of eight slots indexed by channel number minus one. CheckDatasetChange fills
 * DataStrings, which GetStatus and ConvertGraphicData read afterwards, while ExtendDatabase adds
 * table columns and sensor rows for INI entries not yet in the schema.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SyleNo;
using Gurock.SmartInspect;
using LvLogger;
using SolsaFen.Database;
using SolsaFen.Device;
using SolsaFen.Helper;
using Devart.Data.MySql;

namespace OpenFormat
{
    /// <summary>
    /// Device driver derived from DeviceBase; its overrides are the per-package processing steps,
    /// and the empty overrides leave those steps without effect.
    /// </summary>
    public class OpenFormatIni : DeviceBase
    {
        #region VARIABLES (PRIVATE)

        /// <summary>
        /// Encoding of numeric fields and of the checksum; any INI word other than ascii or hex
        /// maps to Unknown, which the parsing code treats like Hex because it tests only for Ascii.
        /// </summary>
        private enum OfValueFormat
        {
            Unknown,
            Ascii,
            Hex
        }

        /// <summary>
        /// How the checksum at the end of a line is computed: none, XOR of all character codes, or
        /// their sum reduced to the low eight bits.
        /// </summary>
        private enum OfChecksumMode
        {
            None,
            Xor,
            Add
        }

        #endregion

        #region PROPERTIES (PRIVATE)

        /// <summary>
        /// Sensor definitions from the INI, appended channel by channel in Order, so a sensor's
        /// index equals the sum of the ValueCount entries of lower channels plus its position
        /// within its channel.
        /// </summary>
        private List<Sensor> ValueInfos { get; set; }
        /// <summary>
        /// True after a successful InitiateDevice until ExtendDatabase has run; CheckValidData
        /// copies it into IsHeader of each package.
        /// </summary>
        private bool DatabaseInsert { get; set; }
        /// <summary>
        /// Per-channel base time to which time offsets are added; moved to the last time stamp
        /// whenever a new dataset begins.
        /// </summary>
        private DateTime[] StartZeit { get; set; }
        /// <summary>
        /// Time stamp of the channel's previous data line; the default DateTime (year 1) means no
        /// line has been seen yet.
        /// </summary>
        private DateTime[] LastZeitWert { get; set; }
        /// <summary>
        /// State of the channel's current dataset, compared with each new line's state.
        /// </summary>
        private int[] LastStatus { get; set; }
        /// <summary>
        /// Set when a start line arrives on the channel, forcing the next data line to open a new
        /// dataset.
        /// </summary>
        private bool[] LastWasStart { get; set; }
        private int StatiAnzahl { get; set; }
        /// <summary>
        /// Names of states 1..StatiAnzahl at index state minus one; an entry stays null if its INI
        /// key is missing.
        /// </summary>
        private string[] StatusName { get; set; }
        /// <summary>
        /// Multiplier that turns the time field of a line into seconds.
        /// </summary>
        private double TimeScale { get; set; }
        private int TimeStepMs { get; set; }
        /// <summary>
        /// When true, field 2 of each line carries the time offset; otherwise lines are spaced
        /// TimeStepMs apart.
        /// </summary>
        private bool TimeGiven { get; set; }
        private int KanalAnzahl { get; set; }
        /// <summary>
        /// Number of sensor values per channel, one less than the channel's WerteAnzahl; zero for
        /// channels without that key.
        /// </summary>
        private int[] ValueCount { get; set; }
        private OfValueFormat WerteFormat { get; set; }
        private OfValueFormat PruefsummenFormat { get; set; }
        private OfChecksumMode PruefsummenMode { get; set; }

        #endregion

        /// <summary>
        /// Sets fixed device metadata and offers four sources: Windows serial, Linux serial, file
        /// and TCP client, each delivering strings decoded with code page 1252. The serial defaults
        /// are 9600 baud, 8 data bits, no parity and one stop bit. Port enumeration on the Windows
        /// serial source happens only when enumSource is true, and the first source is selected by
        /// default.
        /// </summary>
        public OpenFormatIni(string connString, bool enumSource) : base(connString)
        {
            #region Device Description

            Title = "OpenFormat INI";
            Guid = System.Guid.Parse("{fa75047a-2903-484e-a57f-244e60fe1df6}");
            Version = "1.0";
            LastUpdated = null;
            Developer = "Jan Muster";
            WebLink = string.Empty;
            Status = null;
            Description =
                "OpenFormat Implementation with old INI files as configuration - Runtime Generation / Extension of Table\r\n\r\nNOTE : It is recommended to use OpenFormat Zero for new implementations!";
            Vendor = "LorveNix.example";
            VendorLink = "http://www.lorvenix.example";
            DeviceLink = string.Empty;
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            MetaTags = new List<string> { "Jan", "INI", "Sensor", "OpenFormat" };

            LocationName = string.Empty;
            LocationPhysical = true;
            LocationOutdoor = false;
            LocationStatic = true;
            LocationLatitude = 0;
            LocationLongitude = 0;
            LocationElevation = 0;
            LocationWaypoints = new List<object>();

            // Starts with one channel; InitiateDevice raises it to KanalAnzahl from the INI.
            ChannelCount = 1;

            #endregion

            #region Device Sources

            Sensors = new List<Sensor>();
            Sources = new List<DsCore>();

            var serialSource = new DsSerial();
            serialSource.Baudrate = 9600;
            serialSource.DataBits = 8;
            serialSource.Parity = Parity.None;
            serialSource.StopBits = StopBits.One;
            serialSource.DataProcessorType = DataProcessorTypes.String;
            serialSource.Encoding = Encoding.GetEncoding(1252);

            if (enumSource) serialSource.UpdateDevices(true, false);
            Sources.Add(serialSource);

            var serialLinuxSource = new DsSerialLinux();
            serialLinuxSource.Serial.BaudRate = 9600;
            serialLinuxSource.Serial.DataBits = 8;
            serialLinuxSource.Serial.Parity = Parity.None;
            serialLinuxSource.Serial.StopBits = StopBits.One;
            serialLinuxSource.DataProcessorType = DataProcessorTypes.String;
            serialLinuxSource.Encoding = Encoding.GetEncoding(1252);
            Sources.Add(serialLinuxSource);

            var fileSource = new DsFile { DataProcessorType = DataProcessorTypes.String };
            fileSource.Encoding = Encoding.GetEncoding(1252);
            Sources.Add(fileSource);

            var tcpSource = new DsTcpClient {DataProcessorType = DataProcessorTypes.String};
            tcpSource.IpHost = "192.168.30.177";
            tcpSource.Port = 12345;
            tcpSource.Encoding = Encoding.GetEncoding(1252);
            Sources.Add(tcpSource);

            SourceUsed = Sources[0];

            #endregion

            #region Device Proc.

            // One slot per possible channel (1-8); CheckDatasetChange, GetDatasetName and
            // ConvertGraphicData index these lists by channel minus one.
            DatasetChange.AddRange(new bool[8]);
            DatasetName.AddRange(new string[8]);

            #endregion
        }

        /// <summary>
        /// Accepts any file without inspecting it.
        /// </summary>
        public override bool PreCheckFile(string file)
        {
            return true;
        }

        /// <summary>
        /// Resets all parsing state to defaults, asks the user for an INI path and loads device,
        /// state and channel settings from it, then creates missing channel tables and the insert
        /// builders. Returns false if the dialog is cancelled or any step throws; in both cases
        /// DatabaseInsert stays false.
        /// </summary>
        public bool InitiateDevice()
        {
            ValueInfos = new List<Sensor>();
            DatabaseInsert = false;
            // Eight slots cover the largest channel number CheckValidData accepts.
            StartZeit = new DateTime[8];
            LastZeitWert = new DateTime[8];
            LastStatus = new int[8];
            LastWasStart = new bool[8];
            StatiAnzahl = 1;
            TimeScale = 1;
            TimeStepMs = 1000;
            TimeGiven = false;
            KanalAnzahl = 1;
            ValueCount = new int[8];
            WerteFormat = OfValueFormat.Ascii;
            PruefsummenFormat = OfValueFormat.Ascii;
            PruefsummenMode = OfChecksumMode.None;

            try
            {
                string pathzuini = null;
                // Cancel aborts before any file is read; the defaults set above stay in effect.
                if (GuiHelper.InputBox("INI Path", "Please insert the complete INI Path", ref pathzuini) ==
                    DialogResult.Cancel) return false;

                Logger.Device.LogVerbose("Start reading INI : " + Path.GetFileName(pathzuini));
                var ini = new IniParser(pathzuini);

                //Timestamp
                var buffer = ini.GetSetting("Gerät", "TimeStep_ms");
                // Missing keys keep the defaults: 1000 ms step, no time field, scale 1, one
                // channel.
                if (buffer != null) TimeStepMs = Convert.ToInt32(buffer);
                buffer = ini.GetSetting("Gerät", "TimeGiven");
                // Any value other than "0" enables TimeGiven, including "false" or an empty
                // string.
                if (buffer != null) TimeGiven = buffer != "0";
                buffer = ini.GetSetting("Gerät", "TimeScale");
                // A dot is swapped for the current culture's decimal separator so "0.5" parses
                // under cultures that use a comma.
                if (buffer != null)
                    TimeScale =
                        Convert.ToDouble(buffer.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));

                //Values
                buffer = ini.GetSetting("Gerät", "KanalAnzahl");
                if (buffer != null)
                {
                    KanalAnzahl = Convert.ToInt32(buffer);
                    // ChannelCount follows the INI so the table creation below matches the number
                    // of configured channels.
                    ChannelCount = KanalAnzahl;
                }
                buffer = ini.GetSetting("Gerät", "WerteFormat");
                // Matching ignores case; an unrecognised word yields Unknown rather than keeping
                // the default.
                if (buffer != null)
                    switch (buffer.ToLower())
                    {
                        case "ascii":
                            WerteFormat = OfValueFormat.Ascii;
                            break;
                        case "hex":
                            WerteFormat = OfValueFormat.Hex;
                            break;
                        default:
                            WerteFormat = OfValueFormat.Unknown;
                            break;
                    }

                buffer = ini.GetSetting("Gerät", "PrüfsummenFormat");
                if (buffer != null)
                    switch (buffer.ToLower())
                    {
                        case "ascii":
                            PruefsummenFormat = OfValueFormat.Ascii;
                            break;
                        case "hex":
                            PruefsummenFormat = OfValueFormat.Hex;
                            break;
                        default:
                            PruefsummenFormat = OfValueFormat.Unknown;
                            break;
                    }
                buffer = ini.GetSetting("Gerät", "Prüfsummenberechnung");
                // German and English keywords are accepted; unlike the formats above, any other
                // word falls back to no checksum.
                if (buffer != null)
                    switch (buffer.ToLower())
                    {
                        case "none":
                        case "keine":
                            PruefsummenMode = OfChecksumMode.None;
                            break;
                        case "add":
                        case "addieren":
                            PruefsummenMode = OfChecksumMode.Add;
                            break;
                        case "xor":
                            PruefsummenMode = OfChecksumMode.Xor;
                            break;
                        default:
                            PruefsummenMode = OfChecksumMode.None;
                            break;
                    }

                //States
                buffer = ini.GetSetting("Stati", "StatiAnzahl");
                if (buffer != null) StatiAnzahl = Convert.ToInt32(buffer);
                // Sized after reading StatiAnzahl; without that key one state is allowed.
                StatusName = new string[StatiAnzahl];
                for (int x = 0; x < StatiAnzahl; x++)
                {
                    // State keys are three-digit numbers starting at 001, e.g. state 12 is read
                    // from key "012".
                    buffer = ini.GetSetting("Stati", String.Format("{0:000}", x + 1));
                    if (buffer != null) StatusName[x] = buffer;
                }

                //Measurements
                for (int x = 0; x < KanalAnzahl; x++)
                {
                    // Sections are named with a two-digit channel number, e.g. channel 3 reads
                    // "Anzeige Einstellungen Kanal 03".
                    buffer = ini.GetSetting(
                        String.Format("Anzeige Einstellungen Kanal {0:00}", x + 1),
                        "WerteAnzahl");
                    if (buffer != null)
                    {
                        // WerteAnzahl counts one more than the value fields, so WerteAnzahl=4
                        // gives three sensors read from Messgröße1..3, Einheit1..3 and so on.
                        ValueCount[x] = Convert.ToInt32(buffer) - 1;

                        for (int y = 1; y < ValueCount[x] + 1; y++)
                        {
                            // Order is the 1-based position of the value among the line's value
                            // fields.
                            var valueInfo = new Sensor { Channel = x + 1, Order = y };
                            buffer = ini.GetSetting(String.Format("Anzeige Einstellungen Kanal {0:00}", x + 1),
                                "Messgröße" + y);
                            // Title becomes the table column name used by CreateDbMultiInsertStart
                            // and ExtendDatabase.
                            if (buffer != null) valueInfo.Title = buffer;
                            buffer = ini.GetSetting(String.Format("Anzeige Einstellungen Kanal {0:00}", x + 1),
                                "Einheit" + y);
                            if (buffer != null) valueInfo.ValueUnit = buffer;
                            buffer = ini.GetSetting(String.Format("Anzeige Einstellungen Kanal {0:00}", x + 1),
                                "Symbol" + y);
                            if (buffer != null) valueInfo.ValueSymbol = buffer;
                            buffer = ini.GetSetting(String.Format("Anzeige Einstellungen Kanal {0:00}", x + 1),
                                "Faktor" + y);
                            // Factor and both offsets feed the conversion in ConvertGraphicData;
                            // missing keys leave whatever the Sensor object already holds.
                            if (buffer != null)
                                valueInfo.Factor =
                                    Convert.ToDouble(buffer.Replace(".",
                                        NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
                            buffer = ini.GetSetting(String.Format("Anzeige Einstellungen Kanal {0:00}", x + 1),
                                "OffsetWert" + y);
                            if (buffer != null)
                                valueInfo.OffsetValue =
                                    Convert.ToDouble(buffer.Replace(".",
                                        NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
                            buffer = ini.GetSetting(String.Format("Anzeige Einstellungen Kanal {0:00}", x + 1),
                                "OffsetSumme" + y);
                            if (buffer != null)
                                valueInfo.OffsetSum =
                                    Convert.ToDouble(buffer.Replace(".",
                                        NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
                            ValueInfos.Add(valueInfo);
                        }
                    }
                }

                // Creates a table for each channel number above the current table count, e.g. two
                // tables and four channels add channels 3 and 4, then reloads the id and name
                // lists from the database.
                var tables = DbProject.GetDataTables(DbConnectionString, ProjectId);
                if (tables.Count < ChannelCount)
                {
                    for (int i = 1; i < ChannelCount + 1; i++)
                    {
                        if (i > tables.Count)
                        {
                            AddChannel(i);
                        }
                    }
                    //Refresh List
                    tables = DbProject.GetDataTables(DbConnectionString, ProjectId);
                    DbDataTableList.Clear();
                    DbProjBaseChannelId.Clear();
                    foreach (var dbTable in tables)
                    {
                        DbProjBaseChannelId.Add(dbTable.Key);
                        DbDataTableList.Add(dbTable.Value);
                    }
                }
                CreateDataToMultiSql();

                Logger.Device.LogVerbose("INI Reading done !");
            }
            catch (Exception e)
            {
                // Any parse or database error ends initiation; DatabaseInsert stays false, so
                // ExtendDatabase does nothing.
                Logger.Device.LogError("Error while reading INI : " + e.Message);
                return false;
            }
            // Only a complete read arms the one-time schema extension.
            DatabaseInsert = true;
            return true;
        }

        /// <summary>
        /// Loads the INI, then sets each channel's start time: the creation time of the source file
        /// when reading a named file, otherwise the current time.
        /// </summary>
        public override bool ActionAfterStart()
        {
            InitiateDevice();

            if(SourceUsed.GetType() == typeof(DsFile))
            {
                var fileNameWithoutExt = Path.GetFileNameWithoutExtension(((DsFile) SourceUsed).FileName);
                // An empty file name uses the current time, and a MinValue creation time also
                // falls back to it.
                var date = !String.IsNullOrEmpty(fileNameWithoutExt)
                    ? File.GetCreationTime(((DsFile) SourceUsed).FileName)
                    : DateTime.Now;

                if(date == DateTime.MinValue)
                    date = DateTime.Now;

                for (int i = 0; i < 8; i++)
                {
                    StartZeit[i] = date;
                }
            }
            else
            {
                for (int i = 0; i < 8; i++)
                {
                    StartZeit[i] = DateTime.Now;
                }
            }

            // -1 matches no valid state, since states start at 1, so the first data line of each
            // channel counts as a state change and opens a dataset.
            for (int i = 0; i < 8; i++)
            {
                LastStatus[i] = -1;
                LastWasStart[i] = false;
            }
            return true;
        }

        public override void ActionBeforeStop()
        {

        }

        /// <summary>
        /// Begins the INSERT for a 0-based channel index: the column list is Date, the titles of
        /// that channel's sensors in ValueInfos order, then Break and BreakName. ConvertGraphicData
        /// appends values in the same order, e.g. sensors A and B give
        /// "(`Date`,`A`,`B`,`Break`,`BreakName`)".
        /// </summary>
        public override void CreateDbMultiInsertStart(int channelId)
        {
            var sb = new StringBuilder();
            sb.Append("INSERT INTO ");
            sb.Append(DbDataTableList[channelId]);
            sb.Append(" (`Date`");
            foreach (var valueInfo in ValueInfos.Where(sensor => sensor.Channel == (channelId + 1)))
            {
                sb.Append(String.Format(",`{0}`", valueInfo.Title));
            }
            sb.Append(",`Break`,`BreakName`) VALUES ");
            DbDataMultiInsert[channelId].Begin(sb.ToString());
        }

        public override void RequireDataWithTimer(DataPackage dataPackage)
        {

        }

        public override void HandleRawData(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// Accepts a start line, or a data line shaped as
        /// $&lt;channel&gt;;&lt;state&gt;;&lt;time&gt;;&lt;values...&gt;;&lt;checksum&gt; CR LF.
        /// The checks run in order: framing, channel range and field count, checksum, then state
        /// range and allowed characters; a failing stage logs a warning and skips the later ones.
        /// </summary>
        public override bool CheckValidData(DataPackage dataPackage)
        {
            var retVal = false;
            // A start sequence is recognised only with exactly 10 characters. Its channel digit
            // sits at index 1, as in data lines ("$1;start\r\n").
            if (dataPackage.DataString.ToLower().Contains("start") && dataPackage.DataString.Length == 10)
            {
                retVal = true;
                Logger.Device.LogVerbose("Detect a Start sequence for channel : " + dataPackage.DataString[1]);
            }
            else
            {
                // Framing: the line must begin with $ and end with CR LF.
                var checkStart = dataPackage.DataString.StartsWith("$");
                var checkEnd = dataPackage.DataString.EndsWith("\r\n");

                if (!checkStart) Logger.Device.LogWarning("Invalid : The first char from the data is not \"$\" (Dollar)");
                if (!checkEnd) Logger.Device.LogWarning("Invalid : The last chars are not <CR><LF>");

                if (checkStart && checkEnd)
                {
                    var channel = GetChannel(dataPackage); //Channel check (1-8)
                    var checkChannel = channel > 0 && channel < 9;
                    if (!checkChannel) Logger.Device.LogWarning("Invalid : The channel number is wrong [1-8] : " + channel);
                    // A line with n values has n+4 fields and n+3 semicolons, so subtracting three
                    // gives the value count; e.g. "$1;2;10;5;7;AB\r\n" has five semicolons and
                    // fits two sensors.
                    var delimiterCountMatch = dataPackage.DataString.Split(';').Length - 1 - 3; //Delimiter Check

                    // A channel with no sensors in the INI gives 0, so it matches only lines
                    // without value fields.
                    var sensorCount = ValueInfos.Count(valueInfo => valueInfo.Channel == channel);
                    var sensorMatch = (sensorCount == delimiterCountMatch);

                    if (!sensorMatch) Logger.Device.LogWarning("Invalid : The delimiter count did not match. IS : {0} MUST : {1}", delimiterCountMatch, sensorCount);

                    if (checkChannel && sensorMatch)
                    {
                        var dataparts = dataPackage.DataString.Split(';');
                        var checkSumOk = false;
                        //Checksum Check
                        if (PruefsummenMode != OfChecksumMode.None)
                        {
                            // The checksum is read from the first three characters of the last
                            // field with CR, LF and slashes removed, e.g. "AB\r\n" becomes "AB";
                            // that field needs at least three characters.
                            var buffer =
                                dataparts[dataparts.Count() - 1].Substring(0, 3).Replace("\r", String.Empty)
                                    .Replace("\n", String.Empty).Replace("/", string.Empty);
                            int pruefsum;
                            // Any non-Ascii checksum format, Unknown included, is parsed as
                            // hexadecimal.
                            if (PruefsummenFormat == OfValueFormat.Ascii)
                                pruefsum = Convert.ToInt32(buffer);
                            else
                                pruefsum = Int32.Parse(buffer, NumberStyles.AllowHexSpecifier);

                            // The checksum covers everything up to and including the last
                            // semicolon, so it includes the $ and the channel digit but not the
                            // checksum field itself.
                            var calcchecksum = PruefsummenMode == OfChecksumMode.Xor
                                ? GetXorChecksum(dataPackage.DataString.Substring(0, dataPackage.DataString.LastIndexOf(';') + 1))
                                : GetAddChecksum(dataPackage.DataString.Substring(0, dataPackage.DataString.LastIndexOf(';') + 1));

                            checkSumOk = pruefsum == calcchecksum;
                            if (!checkSumOk) Logger.Device.LogWarning("Invalid : Checksum was wrong. IS : {0} MUST : {1}", pruefsum, calcchecksum);
                        }
                        else
                        {
                            checkSumOk = true;
                        }

                        if (checkSumOk)
                        {
                            //State Check
                            var status = 1;
                            // An empty state field counts as state 1, the same rule GetStatus
                            // uses.
                            if (!string.IsNullOrEmpty(dataparts[1])) status = Convert.ToInt32(dataparts[1]);
                            var checkStatus = status > 0 && status <= StatiAnzahl;
                            if (!checkStatus) Logger.Device.LogWarning("Invalid : The state is unknown : {0}", status);

                            //Chars Check (Debug Issues)
                            var checkChars = Regex.IsMatch(dataPackage.DataString.Substring(0, dataPackage.DataString.LastIndexOf(';') + 1),
                                WerteFormat == OfValueFormat.Ascii ? @"^[0-9-;\$\.]+$" : @"^[A-Fa-f0-9-;\$\.]+$"); //Wichtig!
                            // The preceding character test looks only at the part before the
                            // checksum: Ascii allows digits, minus, semicolon, dollar and dot, and
                            // the other formats also allow hex letters.
                            if (!checkChars) Logger.Device.LogWarning("Invalid : There are invalid chars within the data");

                            retVal = checkStatus && checkChars;
                        }
                    }
                }
            }
            // Set on every return path, including rejected lines and start lines.
            dataPackage.IsHeader = DatabaseInsert;
            return retVal;
        }

        public override void HandleHeaderLine(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// Runs once after a successful InitiateDevice: for each channel it compares the table's
        /// columns with the channel's sensor titles in lowercase and, for each missing title,
        /// registers a sensors row and adds a nullable DOUBLE column. New columns are chained after
        /// Date in INI order, e.g. missing titles A then B end up as Date, A, B; columns already
        /// present do not move fieldBefore.
        /// </summary>
        public override void ExtendDatabase(DataPackage dataPackage)
        {
            if (DatabaseInsert)
            {
                Logger.Device.LogVerbose("Database extend");
                for (int i = 0; i < KanalAnzahl; i++)
                {
                    //Check if schema changed
                    var names = GetTableColumns(DbDataTableList[i]);
                    // New sensor rows continue numbering after the highest Order stored for this
                    // device and channel.
                    var order = GetLastSensorOrder(DeviceId, i + 1);
                    var fieldBefore = "Date";

                    for (int x = 0; x < ValueInfos.Count; x++)
                    {
                        if (ValueInfos[x].Channel == i + 1)
                        {
                            if (!names.Contains(ValueInfos[x].Title.ToLower()))
                            {
                                // Each added sensor opens its own connection; the same command
                                // object is reused for the ALTER statement after its parameters
                                // are cleared.
                                var connection = new MySqlConnection(DbConnectionString);
                                connection.Open();
                                order++;

                                var sql = "INSERT INTO `sensors` (`DeviceID`, `Title`, `Channel`, `Order`, `Type`, `Guid`, `Description`, `Unit`, `Symbol`, `TypeBase`, `TypeDetail`) VALUES (@deviceId, @title, @channel, @order, @type, @guid, @description, @unit, @symbol, @typeBase, @typeDetail);";

                                var insert = new MySqlCommand { Connection = connection, CommandText = sql };
                                insert.Parameters.AddWithValue("@deviceId", DeviceId);
                                insert.Parameters.AddWithValue("@title", ValueInfos[x].Title);
                                insert.Parameters.AddWithValue("@channel", i + 1);
                                insert.Parameters.AddWithValue("@order", order);
                                insert.Parameters.AddWithValue("@type", "System.Double");
                                insert.Parameters.AddWithValue("@guid", System.Guid.NewGuid().ToString());
                                insert.Parameters.AddWithValue("@description", "Auto generated OF Sensor entry");
                                insert.Parameters.AddWithValue("@unit", ValueInfos[x].ValueUnit ?? string.Empty);
                                insert.Parameters.AddWithValue("@symbol", ValueInfos[x].ValueSymbol ?? string.Empty);
                                insert.Parameters.AddWithValue("@typeBase", Enum.GetName(typeof (SensorTypesBase), SensorTypesBase.Other));
                                insert.Parameters.AddWithValue("@typeDetail", Enum.GetName(typeof (SensorTypesDetail), SensorTypesDetail.Other));
                                insert.ExecuteNonQuery();
                                connection.Close();

                                connection.Open();
                                // Identifiers cannot be parameters, so backticks inside the names
                                // are doubled to keep them within MySQL identifier quoting.
                                sql = string.Format("ALTER TABLE `{0}` ADD COLUMN `{1}` DOUBLE NULL DEFAULT NULL AFTER `{2}`;"
                                    , DbDataTableList[i]
                                    , ValueInfos[x].Title.Replace("`", "``")
                                    , fieldBefore.Replace("`", "``"));
                                insert.Parameters.Clear();
                                insert.CommandText = sql;
                                insert.ExecuteNonQuery();
                                connection.Close();

                                // The next missing column is placed right after this one.
                                fieldBefore = ValueInfos[x].Title;

                                Logger.Device.LogVerbose("Extend Database with Sensor {0} - OrderID {1}", ValueInfos[x].Title, order);
                            }
                        }
                    }
                }
                // Cleared so later packages neither repeat the extension nor get marked as header.
                DatabaseInsert = false;
            }
        }

        public override void SensorReconfig(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// Every line counts as log data.
        /// </summary>
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            return true;
        }

        public override void PreConvert(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// Splits the line into DataStrings, computes its time stamp and decides whether it opens a
        /// new dataset on its channel. A start line only sets LastWasStart. A data line opens a
        /// dataset after a start line, when its time goes backwards, or when its state differs from
        /// the previous one. Returns true while any channel's DatasetChange flag is still set,
        /// since only ConvertGraphicData clears them.
        /// </summary>
        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            dataPackage.DataStrings = dataPackage.DataString.Split(';').ToList();
            var channel = GetChannel(dataPackage) - 1; //Set for RingBuffer correct Channel
            var status = GetStatus(dataPackage);
            var fileSource = SourceUsed.GetType() == typeof (DsFile);
            // Start lines are detected by substring, the same test GetStatus, GetDatasetName and
            // CheckValidGraphicData use.
            var retVal = dataPackage.DataString.ToLower().Contains("start");
            if (retVal) //Only if it is a start sequence
            {
                LastWasStart[channel] = true;
            }
            else
            {
                double timeStep = -1;
                // The time field is scaled into seconds, e.g. "250" with TimeScale 0.01 is 2.5 s;
                // non-Ascii formats read it as a hexadecimal integer.
                if (TimeGiven)
                {
                    if (WerteFormat == OfValueFormat.Ascii)
                        timeStep = Convert.ToDouble(dataPackage.DataStrings[2].Replace(".",
                            NumberFormatInfo.CurrentInfo.NumberDecimalSeparator))*
                                   TimeScale;
                    else
                        timeStep = Int32.Parse(dataPackage.DataStrings[2], NumberStyles.AllowHexSpecifier)*TimeScale;
                }
                else
                {
                    // Without a time field, every line comes TimeStepMs after the channel's
                    // previous line (the first one TimeStepMs after StartZeit).
                    timeStep = TimeStepMs/1000d;
                }

                // File sources always use StartZeit (or the previous line) plus the offset,
                // because receive time carries no meaning when reading a file.
                if(fileSource)
                    dataPackage.DataTime = (TimeGiven || LastZeitWert[channel].Year == 1 ? StartZeit[channel] : LastZeitWert[channel]).AddSeconds(timeStep);
                else
                    dataPackage.DataTime = TimeGiven == false
                        ? dataPackage.ReceiveTime
                        : StartZeit[channel].AddSeconds(timeStep);

                //Status or Time("+1 Monat") changed
                DatasetChange[channel] = (LastWasStart[channel] || (LastZeitWert[channel] > dataPackage.DataTime)) || (LastStatus[channel] != status);
                // Worked case with TimeGiven on a live source: StartZeit 10:00:00 and time fields
                // 5 then 10 give 10:00:05 and 10:00:10. A following 3 would be 10:00:03, earlier
                // than the last stamp, so StartZeit moves to 10:00:10 and the line is stamped
                // 10:00:13.
                if (DatasetChange[channel])
                {
                    //Time Change
                    if (LastZeitWert[channel] > dataPackage.DataTime)
                    {
                        Logger.Device.LogVerbose("---> NEW DATASET TIME: ({0}) {1} > {2}", (channel + 1),
                            LastZeitWert[channel].ToString("d/M/yyyy HH:mm:ss:fff"), dataPackage.DataTime.ToString("d/M/yyyy HH:mm:ss:fff"));
                    }
                    // The new start time is the last time stamp of the previous dataset. If no
                    // line has been seen yet, LastZeitWert is still the default value with year 1,
                    // so the start time stays as it is.
                    StartZeit[channel] = LastZeitWert[channel].Year == 1 ? StartZeit[channel] : LastZeitWert[channel];

                    //Restart Time from new StartZeit
                    if (fileSource)
                    {
                        // Recomputed from the moved StartZeit so the new dataset continues after
                        // the previous one instead of jumping back.
                        dataPackage.DataTime = StartZeit[channel].AddSeconds(timeStep);
                    }
                    else
                    {
                        dataPackage.DataTime = TimeGiven == false
                            ? dataPackage.ReceiveTime
                            : StartZeit[channel].AddSeconds(timeStep);
                    }
                    if (LastStatus[channel] != status)
                    {
                        Logger.Device.LogVerbose("---> NEW DATASET STAT: ({0}) {1} != {2}", (channel + 1), LastStatus[channel], status);
                    }
                    if (LastWasStart[channel])
                    {
                        Logger.Device.LogVerbose("---> NEW DATASET STRT: ({0}) Start", (channel + 1));
                    }

                    // Stored only when a dataset opens; an unchanged state would not alter it
                    // anyway.
                    LastStatus[channel] = status;
                    LastWasStart[channel] = false;
                }
                // Stored for every data line, so the next backwards-time test and the file-source
                // time chain compare against this line.
                LastZeitWert[channel] = dataPackage.DataTime;
            }
            return DatasetChange[0] == true || DatasetChange[1] == true || DatasetChange[2] == true || DatasetChange[3] == true || DatasetChange[4] == true ||
                   DatasetChange[5] == true || DatasetChange[6] == true || DatasetChange[7] == true;
        }

        /// <summary>
        /// Names a freshly opened dataset after its state, e.g. state 2 takes StatusName[1]; states
        /// outside 1..StatiAnzahl get "UNKNOWN STATUS : n". Start lines and lines that open no
        /// dataset leave the previous name in place.
        /// </summary>
        public override void GetDatasetName(DataPackage dataPackage)
        {
            var channel = GetChannel(dataPackage) - 1;
            if (DatasetChange[channel] && !dataPackage.DataString.ToLower().Contains("start"))
            {
                var status = GetStatus(dataPackage) - 1;
                if (status < 0 || status >= StatusName.Count())
                    DatasetName[channel] = "UNKNOWN STATUS : " + (status + 1);
                else
                    DatasetName[channel] = StatusName[status]; //Set for RingBuffer last dataset name
            }
        }

        /// <summary>
        /// Start lines carry no values and are kept out of the graphic conversion.
        /// </summary>
        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            return !dataPackage.DataString.ToLower().Contains("start");
        }

        /// <summary>
        /// Builds the value part of one row: a leading comma after the Date value, then each value
        /// field as a quoted number or NULL, then Break and BreakName. Values come from DataStrings
        /// index 3 onwards, so CheckDatasetChange must have split the line first.
        /// </summary>
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            StringBuilder dataSql = new StringBuilder();
            dataSql.Append(",");
            //Measurements
            var channel = GetChannel(dataPackage) - 1;
            for (int x = 3; x < ValueCount[channel] + 3; x++)
            {
                // An empty field becomes NULL and skips the conversion.
                if (string.IsNullOrEmpty(dataPackage.DataStrings[x]))
                {
                    dataSql.Append("NULL,");
                }
                else
                {
                    double value;
                    // Both dot and comma are treated as the decimal mark, e.g. "1,5" and "1.5"
                    // both read 1.5.
                    if (WerteFormat == OfValueFormat.Ascii)
                        value =
                            double.Parse(
                                dataPackage.DataStrings[x].Replace(".",
                                    NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)
                                    .Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
                    else
                    {
                        // Hex values carry their sign as a leading minus, e.g. "-1A" gives -26;
                        // spaces are removed before parsing.
                        if (dataPackage.DataStrings[x].StartsWith("-"))
                        {
                            value = Int32.Parse(dataPackage.DataStrings[x].Replace(" ", string.Empty).Replace("-", string.Empty),
                                NumberStyles.AllowHexSpecifier);
                            value *= -1;
                        }
                        else
                        {
                            value = Int32.Parse(dataPackage.DataStrings[x].Replace(" ", string.Empty), NumberStyles.AllowHexSpecifier);
                        }
                    }
                    // Finds the Sensor for this field: the third value of channel 2 with
                    // ValueCount {4, 3} maps to index 4 + 2 = 6 in ValueInfos.
                    var ringOffset = 0;
                    for (int i = 0; i < channel; i++)
                    {
                        ringOffset += ValueCount[i];
                    }
                    ringOffset += (x - 3);
                    //Calcs
                    value = value + ValueInfos[ringOffset].OffsetValue;
                    value = value * ValueInfos[ringOffset].Factor;
                    value = value + ValueInfos[ringOffset].OffsetSum;

                    //Save to Database
                    dataSql.Append("'" + value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                }
            }
            // Only the first row of a dataset gets Break '1' and its name; clearing the flag here
            // makes later rows write NULL for both. The name is escaped for a MySQL string literal
            // by doubling backslashes and quotes.
            if (DatasetChange[channel])
            {
                dataSql.Append("'1','" + (DatasetName[channel] ?? string.Empty).Replace("\\", "\\\\").Replace("'", "''") + "'");
                DatasetChange[channel] = false;
            }
            else
            {
                dataSql.Append("NULL,NULL");
            }
            //Save dataset sql to worker and set sensor id to get right insertion
            DbDataMultiInsert[channel].AddTimeValue(dataPackage.DataTime);
            // The row time is added before its values, matching the Date column that opens the
            // column list.
            DbDataMultiInsert[channel].AddValues(dataSql.ToString());
        }

        public override void ConvertNoGraphic(DataPackage dataPackage)
        {

        }

        public override void PostConvert(DataPackage dataPackage)
        {

        }

        public override void HandleNoLogData(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// Logs the rejected line without its CR LF.
        /// </summary>
        public override void HandleInvalidData(DataPackage dataPackage)
        {
            Logger.Device.LogWarning("OF - Data invalid : " + dataPackage.DataString.Replace("\r\n", string.Empty));
        }

        public override void SaveToXml()
        {
            Logger.Device.LogVerbose("Save");
        }

        public override void LoadFromXml()
        {
            Logger.Device.LogVerbose("Load");
        }

        public override void ShowToolbox()
        {
        }

        #region HELPER

        /// <summary>
        /// Reads the channel digit at index 1, so only single-digit channels can be expressed; a
        /// semicolon there, as in "$;...", means channel 1. The line needs at least two characters.
        /// </summary>
        private int GetChannel(DataPackage dataPackage)
        {
            if (dataPackage.DataString[1] == ';') return 1;
            return Convert.ToInt32(dataPackage.DataString[1].ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Start lines return -1 and an empty state field returns 1; DataStrings must already be
        /// filled by CheckDatasetChange.
        /// </summary>
        private int GetStatus(DataPackage dataPackage)
        {
            if (dataPackage.DataString.ToLower().Contains("start")) return -1;
            if(String.IsNullOrEmpty(dataPackage.DataStrings[1])) return 1;
            return Convert.ToInt32(dataPackage.DataStrings[1]);
        }

        #endregion

        #region Checksum Methods

        /// <summary>
        /// Sums the character codes and keeps the low eight bits, e.g. "$1;" gives 36 + 49 + 59 =
        /// 144.
        /// </summary>
        private int GetAddChecksum(string input)
        {
            var checksum = 0;
            for (int x = 0; x < input.Length; x++)
            {
                checksum += input[x];
            }
            checksum &= 255;
            return checksum;
        }

        /// <summary>
        /// XORs the character codes, e.g. "$1;" gives 36 ^ 49 = 21, then 21 ^ 59 = 46; no reduction
        /// is needed for characters below 256.
        /// </summary>
        private int GetXorChecksum(string input)
        {
            var checksum = 0;
            for (int x = 0; x < input.Length; x++)
            {
                checksum ^= input[x];
            }
            return checksum;
        }

        #endregion
    }
}
