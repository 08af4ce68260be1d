/*
 * Turns semicolon-separated text lines from a serial device into rows for five database tables,
 * one per sensor channel: per-cell voltages, charge and discharge currents, amp-hours, watt-hours
 * and four delta voltages. The constructor declares two serial sources, 36 sensors and five
 * dataset slots, and CreateDbMultiInsertStart opens one multi-row INSERT per table. Lines starting
 * with "§8" carry four flag fields, which CheckDatasetChange stores in lastFlags and uses to
 * decide when a new dataset begins. CheckValidGraphicData admits "$" lines only while those stored
 * flags are not all zero. ConvertGraphicData then scales their fields and appends them to the
 * matching insert, tagging the first row after a dataset change with the name from GetDatasetName.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using SyleNo;
using LvLogger;
using SolsaFen.Device;

namespace VelbeLia
{
    /// <summary>
    /// Device plugin built on DeviceBase; the base class calls the overrides below. Sensor channel
    /// n (1 to 5) corresponds to index n-1 in DatasetChange, DbDataMultiInsert and the table list.
    /// </summary>
    public class Av4Ms : DeviceBase
    {
        #region device meta data - update for each plugin

        /// <summary>
        /// Four flag bytes from the most recent "§8" line, overwritten on every such line. While
        /// all four are zero, CheckValidGraphicData rejects every "$" line, so no rows are stored.
        /// Before the first "§8" line arrives, the array is all zero.
        /// </summary>
        private readonly byte[] lastFlags;

        #endregion

        #region class members

        /// <summary>
        /// Time of the last "§8" line with at least one nonzero flag. It starts at
        /// DateTime.MinValue, so the first nonzero flag line is always more than 5 seconds after it
        /// and starts a new dataset.
        /// </summary>
        private DateTime LastOkData { get; set; }

        /// <summary>
        /// Set when CheckDatasetChange detects a new dataset, and cleared by the next call that
        /// would otherwise return false. That call returns true instead, so a detected change is
        /// reported on two consecutive "§8" lines.
        /// </summary>
        private bool resendChange { get; set; }

        #endregion

        #region constructor

        /// <summary>
        /// enumSource only controls whether the first serial source enumerates devices at
        /// construction time. The remaining setup is the same either way.
        /// </summary>
        public Av4Ms(string connStrinng, bool enumSource)
            : base(connStrinng)
        {
            // Exactly four entries, matching the four flag fields (3 to 6) read by
            // CheckDatasetChange.
            lastFlags = new byte[4];
            
            Title = "AV4m";
            // A fixed GUID that identifies this device type. Changing it gives the plugin a new
            // identity.
            Guid = new Guid("{212FF7F3-6C26-4C76-AFEE-7B5901CE7DFF}");
            Version = "1.0";
            LastUpdated = null;

            Developer = "Jan Beispiel";

            WebLink = "http://www.charger.example/preise.htm#AV4m";
            Status = null;
            Description = string.Empty;

            Vendor = "Example Vendor GmbH";
            VendorLink = "http://www.vendor.example/";
            DeviceLink = "http://www.charger.example/preise.htm#AV4m";
            WebIcon = "http://icons.example/data-acquisition-component-tconnector.jpg";

            Image = Properties.Resources.Av4ms_Accu_Select;

            MetaTags = new List<string> { "Jan", "Cellcare" };

            LocationName = string.Empty;
            LocationPhysical = true;
            LocationOutdoor = false;
            LocationStatic = true;
            LocationLatitude = 0;
            LocationLongitude = 0;
            LocationElevation = 0;
            LocationWaypoints = new List<object> { };

            // Must agree with the Channel values used below (1 to 5) and with the five entries
            // added to DatasetChange and DatasetName at the end of the constructor.
            ChannelCount = 5;

            Sensors = new List<Sensor>();
            Sources = new List<SyleNo.DsCore>();

            // First source: line settings for the serial port, 115200 baud, 8 data bits, no
            // parity, one stop bit. Input is split into lines by the NewLineWithHead processor and
            // decoded with code page 1252.
            var source1 = new DsSerial
                                 {
                                     Baudrate = 115200,
                                     DataBits = 8,
                                     Parity = System.IO.Ports.Parity.None,
                                     StopBits = System.IO.Ports.StopBits.One,
                                     DataProcessorType = DataProcessorTypes.NewLineWithHead,
                                     Encoding = Encoding.GetEncoding(1252), //Western European (Windows) Codepage
                                 };
            if (enumSource)
            {
                // Device enumeration is done only for this first source, and only when the caller
                // asks for it.
                source1.UpdateDevices(true, false);
            }
            Sources.Add(source1);

            // Second source with the same port settings and decoding, set through its Serial
            // member. It is added after the first source, so it sits at index 1 and is not
            // selected by default.
            var source2 = new DsSerialLinux()
                                 {
                                     Serial = {
                                                  BaudRate = 115200,
                                                  DataBits = 8,
                                                  Parity = System.IO.Ports.Parity.None,
                                                  StopBits = System.IO.Ports.StopBits.One
                                              },
                                     DataProcessorType = DataProcessorTypes.NewLineWithHead,
                                     Encoding = Encoding.GetEncoding(1252), //Western European (Windows) Codepage
                                 };
            Sources.Add(source2);
            // The first source is the default selection.
            SourceUsed = Sources[0];

            #region Channel 1

            // Channel 1 holds eight sensors in cell order: a voltage and an "I-EIN" voltage for
            // each of cells 1 to 4. Their Order values 1 to 8 line up with raw fields 3 to 10 of a
            // "$1" line and with the column order in CreateDbMultiInsertStart.
            var chn1sensor1 = new Sensor
            {
                Title = "Spannung (Zelle 1)",
                Channel = 1,
                Order = 1,
                Guid = new Guid("1f36e99d-99c1-49c8-b544-74f7103046f9"),
                ValueUnitName = "Spannung (Zelle 1)",
                ValueUnit = "V",
                ValueSymbol = "U1",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn1sensor1);

            var chn1sensor2 = new Sensor
            {
                Title = "Spannung I-EIN (Zelle 1)",
                Channel = 1,
                Order = 2,
                Guid = new Guid("da12e2a3-aed5-4041-a0e3-6a3debd6798e"),
                ValueUnitName = "Spannung I-EIN (Zelle 1)",
                ValueUnit = "V",
                ValueSymbol = "U1 (I-EIN)",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn1sensor2);

            var chn1sensor3 = new Sensor
            {
                Title = "Spannung (Zelle 2)",
                Channel = 1,
                Order = 3,
                Guid = new Guid("e12a8f96-c549-4dce-bc17-e991439cf63d"),
                ValueUnitName = "Spannung (Zelle 2)",
                ValueUnit = "V",
                ValueSymbol = "U2",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn1sensor3);

            var chn1sensor4 = new Sensor
            {
                Title = "Spannung I-EIN (Zelle 2)",
                Channel = 1,
                Order = 4,
                Guid = new Guid("463be9e2-c230-4d89-a80d-29377f6d3759"),
                ValueUnitName = "Spannung I-EIN (Zelle 2)",
                ValueUnit = "V",
                ValueSymbol = "U2 (I-EIN)",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn1sensor4);

            var chn1sensor5 = new Sensor
            {
                Title = "Spannung (Zelle 3)",
                Channel = 1,
                Order = 5,
                Guid = new Guid("27a17c33-636f-43e6-adad-f36ccd49268c"),
                ValueUnitName = "Spannung (Zelle 3)",
                ValueUnit = "V",
                ValueSymbol = "U3",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn1sensor5);

            var chn1sensor6 = new Sensor
            {
                Title = "Spannung I-EIN (Zelle 3)",
                Channel = 1,
                Order = 6,
                Guid = new Guid("169b5631-62a6-44e7-96b5-1ce5797592d7"),
                ValueUnitName = "Spannung I-EIN (Zelle 3)",
                ValueUnit = "V",
                ValueSymbol = "U3 (I-EIN)",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn1sensor6);

            var chn1sensor7 = new Sensor
            {
                Title = "Spannung (Zelle 4)",
                Channel = 1,
                Order = 7,
                Guid = new Guid("1cbacfd2-5b0e-44c4-96d4-88152008a701"),
                ValueUnitName = "Spannung (Zelle 4)",
                ValueUnit = "V",
                ValueSymbol = "U4",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn1sensor7);

            var chn1sensor8 = new Sensor
            {
                Title = "Spannung I-EIN (Zelle 4)",
                Channel = 1,
                Order = 8,
                Guid = new Guid("653bb06a-8949-466c-9545-3b3644462cdc"),
                ValueUnitName = "Spannung I-EIN (Zelle 4)",
                ValueUnit = "V",
                ValueSymbol = "U4 (I-EIN)",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn1sensor8);

            #endregion

            #region Channel 2

            // Channel 2 alternates the charge and discharge current for each cell. Order 1 to 8
            // corresponds to raw fields 3 to 10 of a "$2" line, which ConvertGraphicData scales by
            // 0.0001.
            var chn2sensor1 = new Sensor
            {
                Title = "Ladestrom (Zelle 1)",
                Channel = 2,
                Order = 1,
                Guid = new Guid("e2ff68e9-c38b-43a8-8455-39a035511896"),
                ValueUnitName = "Ladestrom (Zelle 1)",
                ValueUnit = "A",
                ValueSymbol = "I-CHG1",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn2sensor1);

            var chn2sensor2 = new Sensor
            {
                Title = "Entladestrom (Zelle 1)",
                Channel = 2,
                Order = 2,
                Guid = new Guid("596dccde-8db2-4db2-a5e5-51b2e9e73e93"),
                ValueUnitName = "Entladestrom (Zelle 1)",
                ValueUnit = "A",
                ValueSymbol = "I-DIS1",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn2sensor2);

            var chn2sensor3 = new Sensor
            {
                Title = "Ladestrom (Zelle 2)",
                Channel = 2,
                Order = 3,
                Guid = new Guid("28f7a241-c9ca-4feb-b6fc-a4010467f179"),
                ValueUnitName = "Ladestrom (Zelle 2)",
                ValueUnit = "A",
                ValueSymbol = "I-CHG2",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn2sensor3);

            var chn2sensor4 = new Sensor
            {
                Title = "Entladestrom (Zelle 2)",
                Channel = 2,
                Order = 4,
                Guid = new Guid("a902214f-bbca-43ef-a87b-c35bf0e18c5a"),
                ValueUnitName = "Entladestrom (Zelle 2)",
                ValueUnit = "A",
                ValueSymbol = "I-DIS2",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn2sensor4);

            var chn2sensor5 = new Sensor
            {
                Title = "Ladestrom (Zelle 3)",
                Channel = 2,
                Order = 5,
                Guid = new Guid("018ccb68-8fb8-4163-bb65-1715f06ee97d"),
                ValueUnitName = "Ladestrom (Zelle 3)",
                ValueUnit = "A",
                ValueSymbol = "I-CHG3",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn2sensor5);

            var chn2sensor6 = new Sensor
            {
                Title = "Entladestrom (Zelle 3)",
                Channel = 2,
                Order = 6,
                Guid = new Guid("5d70c776-85d4-4ac8-a886-1402fdafe1e3"),
                ValueUnitName = "Entladestrom (Zelle 3)",
                ValueUnit = "A",
                ValueSymbol = "I-DIS3",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn2sensor6);

            var chn2sensor7 = new Sensor
            {
                Title = "Ladestrom (Zelle 4)",
                Channel = 2,
                Order = 7,
                Guid = new Guid("6a7e53da-01a0-474f-a5ab-d994db7d8b3d"),
                ValueUnitName = "Ladestrom (Zelle 4)",
                ValueUnit = "A",
                ValueSymbol = "I-CHG4",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn2sensor7);

            var chn2sensor8 = new Sensor
            {
                Title = "Entladestrom (Zelle 4)",
                Channel = 2,
                Order = 8,
                Guid = new Guid("77a70913-4010-4228-8035-527d04b34a93"),
                ValueUnitName = "Entladestrom (Zelle 4)",
                ValueUnit = "A",
                ValueSymbol = "I-DIS4",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn2sensor8);

            #endregion

            #region Channel 3

            // Channel 3 alternates charge and discharge amp-hours per cell. These come from "$3"
            // lines, scaled by 0.001.
            var chn3sensor1 = new Sensor
            {
                Title = "Lade-Ah (Zelle 1)",
                Channel = 3,
                Order = 1,
                Guid = new Guid("1e36c015-4990-4992-ac69-029afc201f2c"),
                ValueUnitName = "Lade-Ah (Zelle 1)",
                ValueUnit = "Ah",
                ValueSymbol = "Ql1",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn3sensor1);

            var chn3sensor2 = new Sensor
            {
                Title = "Entlade-Ah (Zelle 1)",
                Channel = 3,
                Order = 2,
                Guid = new Guid("43911a5c-a479-4fce-8a2e-ddce370a389d"),
                ValueUnitName = "Entlade-Ah (Zelle 1)",
                ValueUnit = "Ah",
                ValueSymbol = "Qe1",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn3sensor2);

            var chn3sensor3 = new Sensor
            {
                Title = "Lade-Ah (Zelle 2)",
                Channel = 3,
                Order = 3,
                Guid = new Guid("9a4a4256-8191-451e-b2db-3a767c237308"),
                ValueUnitName = "Lade-Ah (Zelle 2)",
                ValueUnit = "Ah",
                ValueSymbol = "Ql2",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn3sensor3);

            var chn3sensor4 = new Sensor
            {
                Title = "Entlade-Ah (Zelle 2)",
                Channel = 3,
                Order = 4,
                Guid = new Guid("6d38afa5-35db-40fe-a67e-855983e8bd2b"),
                ValueUnitName = "Entlade-Ah (Zelle 2)",
                ValueUnit = "Ah",
                ValueSymbol = "Qe2",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn3sensor4);

            var chn3sensor5 = new Sensor
            {
                Title = "Lade-Ah (Zelle 3)",
                Channel = 3,
                Order = 5,
                Guid = new Guid("266d4938-3c7a-47f4-a89f-2418de45c343"),
                ValueUnitName = "Lade-Ah (Zelle 3)",
                ValueUnit = "Ah",
                ValueSymbol = "Ql3",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn3sensor5);

            var chn3sensor6 = new Sensor
            {
                Title = "Entlade-Ah (Zelle 3)",
                Channel = 3,
                Order = 6,
                Guid = new Guid("2ed18522-809e-4718-a34d-d1a73f7a3647"),
                ValueUnitName = "Entlade-Ah (Zelle 3)",
                ValueUnit = "Ah",
                ValueSymbol = "Qe3",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn3sensor6);

            var chn3sensor7 = new Sensor
            {
                Title = "Lade-Ah (Zelle 4)",
                Channel = 3,
                Order = 7,
                Guid = new Guid("f14205c6-7b21-4872-abe5-41a2e7be98f6"),
                ValueUnitName = "Lade-Ah (Zelle 4)",
                ValueUnit = "Ah",
                ValueSymbol = "Ql4",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn3sensor7);

            var chn3sensor8 = new Sensor
            {
                Title = "Entlade-Ah (Zelle 4)",
                Channel = 3,
                Order = 8,
                Guid = new Guid("ab84abfd-8291-425e-abf3-7023fcf2af90"),
                ValueUnitName = "Entlade-Ah (Zelle 4)",
                ValueUnit = "Ah",
                ValueSymbol = "Qe4",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn3sensor8);

            #endregion

            #region Channel 4

            // Channel 4 alternates charge and discharge watt-hours per cell. These values are fed
            // by lines whose channel character is '5', not '4', and go to table index 3.
            var chn4sensor1 = new Sensor
            {
                Title = "Lade Watt-Stunden (Zelle 1)",
                Channel = 4,
                Order = 1,
                Guid = new Guid("7bd1f3d4-9131-4968-b439-5c889a34caad"),
                ValueUnitName = "Lade Watt-Stunden (Zelle 1)",
                ValueUnit = "Wh",
                ValueSymbol = "Q1-CHG",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn4sensor1);

            var chn4sensor2 = new Sensor
            {
                Title = "Entlade Watt-Stunden (Zelle 1)",
                Channel = 4,
                Order = 2,
                Guid = new Guid("95d2976e-9887-47a2-a04f-5eb268d4cce8"),
                ValueUnitName = "Entlade Watt-Stunden (Zelle 1)",
                ValueUnit = "Wh",
                ValueSymbol = "Q1-DIS",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn4sensor2);

            var chn4sensor3 = new Sensor
            {
                Title = "Lade Watt-Stunden (Zelle 2)",
                Channel = 4,
                Order = 3,
                Guid = new Guid("6aba1a38-468a-495b-948f-3698363e4da0"),
                ValueUnitName = "Lade Watt-Stunden (Zelle 2)",
                ValueUnit = "Wh",
                ValueSymbol = "Q2-CHG",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn4sensor3);

            var chn4sensor4 = new Sensor
            {
                Title = "Entlade Watt-Stunden (Zelle 2)",
                Channel = 4,
                Order = 4,
                Guid = new Guid("bb430db6-713e-43d5-bc80-6502f16e4067"),
                ValueUnitName = "Entlade Watt-Stunden (Zelle 2)",
                ValueUnit = "Wh",
                ValueSymbol = "Q2-DIS",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn4sensor4);

            var chn4sensor5 = new Sensor
            {
                Title = "Lade Watt-Stunden (Zelle 3)",
                Channel = 4,
                Order = 5,
                Guid = new Guid("b088c2e7-caac-400c-b81e-18a81ac3bb3d"),
                ValueUnitName = "Lade Watt-Stunden (Zelle 3)",
                ValueUnit = "Wh",
                ValueSymbol = "Q3-CHG",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn4sensor5);

            var chn4sensor6 = new Sensor
            {
                Title = "Entlade Watt-Stunden (Zelle 3)",
                Channel = 4,
                Order = 6,
                Guid = new Guid("40e4fbc1-698a-4c7c-a929-3490deacff38"),
                ValueUnitName = "Entlade Watt-Stunden (Zelle 3)",
                ValueUnit = "Wh",
                ValueSymbol = "Q3-DIS",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn4sensor6);

            var chn4sensor7 = new Sensor
            {
                Title = "Lade Watt-Stunden (Zelle 4)",
                Channel = 4,
                Order = 7,
                Guid = new Guid("1b023efa-14fa-4eb0-9d6a-939fc9f386eb"),
                ValueUnitName = "Lade Watt-Stunden (Zelle 4)",
                ValueUnit = "Wh",
                ValueSymbol = "Q4-CHG",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn4sensor7);

            var chn4sensor8 = new Sensor
            {
                Title = "Entlade Watt-Stunden (Zelle 4)",
                Channel = 4,
                Order = 8,
                Guid = new Guid("5bd1dbd2-9a9d-456d-acc4-3b2f2cf1a97c"),
                ValueUnitName = "Entlade Watt-Stunden (Zelle 4)",
                ValueUnit = "Wh",
                ValueSymbol = "Q4-DIS",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn4sensor8);

            #endregion

            #region Channel 5

            // Channel 5 has only four sensors, one delta voltage per cell. They are fed by lines
            // whose channel character is '6', and only raw fields 3 to 6 are used.
            var chn5sensor1 = new Sensor
            {
                Title = "Delta-U Spannung (Zelle 1)",
                Channel = 5,
                Order = 1,
                Guid = new Guid("8821faaf-339d-4d6d-955d-cc6b07a887bc"),
                ValueUnitName = "Delta-U Spannung (Zelle 1)",
                ValueUnit = "V",
                ValueSymbol = "U1 (DU)",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn5sensor1);

            var chn5sensor2 = new Sensor
            {
                Title = "Delta-U Spannung (Zelle 2)",
                Channel = 5,
                Order = 2,
                Guid = new Guid("0cc2d594-75fc-4da6-ac91-0f7ac9dd3af6"),
                ValueUnitName = "Delta-U Spannung (Zelle 2)",
                ValueUnit = "V",
                ValueSymbol = "U2 (DU)",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn5sensor2);

            var chn5sensor3 = new Sensor
            {
                Title = "Delta-U Spannung (Zelle 3)",
                Channel = 5,
                Order = 3,
                Guid = new Guid("da78157d-4ff4-4e18-be5e-a515ce6bb975"),
                ValueUnitName = "Delta-U Spannung (Zelle 3)",
                ValueUnit = "V",
                ValueSymbol = "U3 (DU)",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn5sensor3);

            var chn5sensor4 = new Sensor
            {
                Title = "Delta-U Spannung (Zelle 4)",
                Channel = 5,
                Order = 4,
                Guid = new Guid("b80d47d4-a0d4-4492-a703-9238c8e53a7a"),
                ValueUnitName = "Delta-U Spannung (Zelle 4)",
                ValueUnit = "V",
                ValueSymbol = "U4 (DU)",

                TypeBase = SensorTypesBase.Value,
                TypeDetail = SensorTypesDetail.Normal,
            };
            Sensors.Add(chn5sensor4);

            #endregion

            // Creates five slots, all false, that CheckDatasetChange sets and ConvertGraphicData
            // clears one channel at a time. Indexes 0 to 4 correspond to sensor channels 1 to 5.
            DatasetChange.AddRange(new bool[5]);
            // Creates five null names. GetDatasetName fills only index 0, and every channel reads
            // index 0.
            DatasetName.AddRange(new string[5]);

            // Called last, after the sensor list and the dataset lists are filled.
            CreateDataToMultiSql();
        }

        #endregion

        #region device specific methods

        /// <summary>
        /// Accepts every file; no content check is made here.
        /// </summary>
        public override bool PreCheckFile(string file)
        {
            // Returns true for every input, so no file is rejected at this step.
            return true;
        }

        public override bool ActionAfterStart()
        {
            // Nothing needs to happen after start, so this always reports success.
            return true;
        }

        public override void ActionBeforeStop()
        {
        }

        /// <summary>
        /// Writes the column part of the INSERT for one table and passes it to that table's
        /// multi-insert builder. Values are appended later by ConvertGraphicData. Example:
        /// channelId 4 gives INSERT INTO &lt;table&gt; (`Date`,&lt;four Delta-U
        /// columns&gt;,`Break`,`BreakName`) VALUES.
        /// </summary>
        public override void CreateDbMultiInsertStart(int channelId)
        {
            var query = new StringBuilder();
            // DbDataTableList is indexed by channelId, so channelId 0 is the table for sensor
            // channel 1.
            query.Append("INSERT INTO " + DbDataTableList[channelId]);
            query.Append(" (`Date`,");
            // Column names are the same text as the sensor Titles in the constructor. Their order
            // must match the order in which ConvertGraphicData appends values: cell 1 first, then
            // the paired column, and so on.
            switch (channelId)
            {
                // Only channelIds 0 to 4 add sensor columns. Cases 0 to 3 list eight columns each
                // and case 4 lists four, matching the value counts in ConvertGraphicData.
                case 0:
                    query.Append("`Spannung (Zelle 1)`,`Spannung I-EIN (Zelle 1)`,`Spannung (Zelle 2)`,`Spannung I-EIN (Zelle 2)`,");
                    query.Append("`Spannung (Zelle 3)`,`Spannung I-EIN (Zelle 3)`,`Spannung (Zelle 4)`,`Spannung I-EIN (Zelle 4)`");
                    break;
                case 1:
                    query.Append("`Ladestrom (Zelle 1)`,`Entladestrom (Zelle 1)`,`Ladestrom (Zelle 2)`,`Entladestrom (Zelle 2)`,");
                    query.Append("`Ladestrom (Zelle 3)`,`Entladestrom (Zelle 3)`,`Ladestrom (Zelle 4)`,`Entladestrom (Zelle 4)`");
                    break;
                case 2:
                    query.Append("`Lade-Ah (Zelle 1)`,`Entlade-Ah (Zelle 1)`,`Lade-Ah (Zelle 2)`,`Entlade-Ah (Zelle 2)`,");
                    query.Append("`Lade-Ah (Zelle 3)`,`Entlade-Ah (Zelle 3)`,`Lade-Ah (Zelle 4)`,`Entlade-Ah (Zelle 4)`");
                    break;
                case 3:
                    query.Append("`Lade Watt-Stunden (Zelle 1)`,`Entlade Watt-Stunden (Zelle 1)`,`Lade Watt-Stunden (Zelle 2)`,`Entlade Watt-Stunden (Zelle 2)`,");
                    query.Append("`Lade Watt-Stunden (Zelle 3)`,`Entlade Watt-Stunden (Zelle 3)`,`Lade Watt-Stunden (Zelle 4)`,`Entlade Watt-Stunden (Zelle 4)`");
                    break;
                case 4:

                    query.Append("`Delta-U Spannung (Zelle 1)`,`Delta-U Spannung (Zelle 2)`,`Delta-U Spannung (Zelle 3)`,`Delta-U Spannung (Zelle 4)`");
                    break;
            }
            // Every table ends with the Break and BreakName columns. ConvertGraphicData fills them
            // with '1' and a name on the first row after a dataset change, and with NULL
            // otherwise.
            query.Append(",`Break`,`BreakName`) VALUES ");
            // The finished header is handed to the builder for this channel. ConvertGraphicData
            // later adds rows to the same DbDataMultiInsert entry.
            DbDataMultiInsert[channelId].Begin(query.ToString());
        }

        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
        }

        public override void HandleRawData(DataPackage dataPackage)
        {
        }

        public override bool CheckValidData(DataPackage dataPackage)
        {
            // A line is accepted only if it begins with one of the four markers "$", "§", "&" or
            // "#" and ends with CRLF. For example, "$1;...\r\n" passes, while the same line
            // without the trailing "\r\n" fails.
            var valid = (dataPackage.DataString.StartsWith("$") || dataPackage.DataString.StartsWith("§") || dataPackage.DataString.StartsWith("&") || dataPackage.DataString.StartsWith("#")) && dataPackage.DataString.EndsWith("\r\n");
            if (!valid)
            {
                // A rejected line is logged here as a warning. The line content itself is logged
                // in HandleInvalidData.
                Logger.Device.LogWarning("Av4ms - CheckValidData = false");
            }
            return valid;
        }

        public override void HandleHeaderLine(DataPackage dataPackage)
        {
        }

        public override void ExtendDatabase(DataPackage dataPackage)
        {
        }

        public override void SensorReconfig(DataPackage dataPackage)
        {
        }

        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            // Only "$" data lines and "§" flag lines count as log data. Lines starting with "&" or
            // "#" pass CheckValidData but are not accepted here.
            var valid = dataPackage.DataString.StartsWith("$") || dataPackage.DataString.StartsWith("§");
            return valid;
        }

        public override void PreConvert(DataPackage dataPackage)
        {
        }

        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            // Only "§8" lines carry the dataset flags. Every other line returns false and leaves
            // lastFlags, LastOkData and resendChange unchanged.
            if (!dataPackage.DataString.StartsWith("§8"))
            {
                return false;
            }

            // Flag for new measurement
            // Get flags on ; - element 3-6
            // 0x00 0x00 0x00 0x00
            // if all are 0x00 then no new data
            var tmpFlags = new byte[4];
            // Needs at least seven parts. With fewer, indexing throws IndexOutOfRangeException,
            // and a field that is not an integer makes int.Parse throw.
            var stringparts = dataPackage.DataString.Split(';');
            // The cast to byte keeps only the low 8 bits of each parsed value. For example, 1
            // stays 1, and 256 becomes 0.
            tmpFlags[0] = (byte)int.Parse(stringparts[3]);
            tmpFlags[1] = (byte)int.Parse(stringparts[4]);
            tmpFlags[2] = (byte)int.Parse(stringparts[5]);
            tmpFlags[3] = (byte)int.Parse(stringparts[6]);

            bool flagChanged = false;
            // All four flags at zero means the device reports no current data. In that case
            // LastOkData is left untouched and no new dataset can start.
            if (tmpFlags[0] != 0x00 || tmpFlags[1] != 0x00 || tmpFlags[2] != 0x00 || tmpFlags[3] != 0x00)
            {
                // A nonzero flag starts a new dataset only after more than 5 seconds without a
                // nonzero flag line. Trace: nonzero at t=0 gives true (first time), at t=2 gives
                // false (2 s), and at t=10 gives true (8 s since t=2). Because LastOkData is
                // refreshed on every nonzero line, a steady stream never triggers again.
                flagChanged = (DateTime.Now.Subtract(LastOkData).TotalSeconds > 5);
                LastOkData = DateTime.Now;
            }
            if (flagChanged)
            {
                // Marks all five channels, so the next stored row of each table carries the break
                // marker. ConvertGraphicData clears each slot on its own.
                for (int i = 0; i < 5; i++)
                {
                    DatasetChange[i] = true;
                }
                resendChange = true;
                Logger.Device.LogVerbose("Av4ms - New Dataset on Channels 1-5");
            }

            // Copied on every "§8" line, including zero-flag lines. Zero flags therefore
            // immediately stop CheckValidGraphicData from admitting "$" lines.
            for (int i = 0; i < 4; i++)
            {
                lastFlags[i] = tmpFlags[i];
            }

            // Delivers the pending second report. After a change, the following "§8" call returns
            // true even without a new change. It then clears resendChange, so the third call
            // returns false again.
            if (!flagChanged && resendChange)
            {
                flagChanged = true;
                resendChange = false;
            }

            return flagChanged;
        }

        public override void GetDatasetName(DataPackage dataPackage)
        {
            // Only slot 0 is written, and all five channels use it. The name is a fixed prefix
            // plus the current short time string, so its format depends on the current culture.
            DatasetName[0] = "Zellenbehandlung " + DateTime.Now.ToShortTimeString();
        }

        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            // A "$" line is stored only while the last "§8" line had at least one nonzero flag.
            // Before any "§8" line arrives, lastFlags is all zero, so every "$" line is rejected.
            return dataPackage.DataString.StartsWith("$") && (lastFlags[0] != 0 || lastFlags[1] != 0 || lastFlags[2] != 0 || lastFlags[3] != 0);
        }

        /// <summary>
        /// Parses one "$" line, scales its raw fields, and appends one row to the table chosen by
        /// the channel character. The scale factor and value count depend on that character. The
        /// first row after a dataset change also gets the break marker and the dataset name.
        /// </summary>
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            var query = new StringBuilder();
            // The leading comma separates these values from the `Date` value that comes first in
            // the column list. The receive time is passed separately through AddTimeValue.
            query.Append(",");
            // Holds eight values. Entries not read from the line keep their default of 0, so short
            // lines store zeros in fields 7 to 10.
            double[] val = new double[8];

            // The character right after the "$" marker selects the channel. For example, "$3;..."
            // yields '3'.
            var channel = dataPackage.DataString[1];
            string[] stringparts = dataPackage.DataString.Split(';');
            // Fields 3 to 6 are always read. Fields 7 to 10 are read only when the split gives
            // more than 10 parts, and otherwise stay 0 in the stored row.
            val[0] = double.Parse(stringparts[3]);
            val[1] = double.Parse(stringparts[4]);
            val[2] = double.Parse(stringparts[5]);
            val[3] = double.Parse(stringparts[6]);
            // Count() comes from LINQ and equals the array length here. A split needs 11 or more
            // parts for the second group of four values to be read.
            if (stringparts.Count() > 10)
            {
                val[4] = double.Parse(stringparts[7]);
                val[5] = double.Parse(stringparts[8]);
                val[6] = double.Parse(stringparts[9]);
                val[7] = double.Parse(stringparts[10]);
            }

            // Characters '1', '2' and '3' map to tables 0, 1 and 2. '5' maps to table 3 and '6'
            // maps to table 4. Any other character, including '4', is only logged.
            switch (channel)
            {
                case '1':
                    // U
                    for (int i = 0; i < 8; i++)
                    {
                        // Raw integers are scaled by 0.0001; for example, a raw 37512 becomes
                        // 3.7512 V. The en-GB culture always writes '.' as the decimal separator,
                        // so the SQL text is the same on any machine.
                        val[i] = val[i] * 0.0001;
                        query.Append("'" + val[i].ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    }
                    // store data
                    if (DatasetChange[0])
                    {
                        // The first row after a dataset change carries '1' and the shared name
                        // from DatasetName[0]. Clearing the flag here means only that one row of
                        // this table is marked.
                        query.Append("'1','" + DatasetName[0] + "'");
                        DatasetChange[0] = false;
                    } else
                    {
                        query.Append("NULL,NULL");
                    }
                    // The row time comes from the package receive time, not from the device line.
                    DbDataMultiInsert[0].AddTimeValue(dataPackage.ReceiveTime);
                    DbDataMultiInsert[0].AddValues(query.ToString());

                    break;
                case '2':

                    // I
                    for (int i = 0; i < 8; i++)
                    {
                        // Currents use the same 0.0001 factor as voltages; for example, a raw
                        // 12000 becomes 1.2 A.
                        val[i] = val[i] * 0.0001;
                        query.Append("'" + val[i].ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    }
                    // store data
                    if (DatasetChange[1])
                    {
                        // Channel 2 has its own change flag, but it uses the same name slot 0 as
                        // every other channel.
                        query.Append("'1','" + DatasetName[0] + "'");
                        DatasetChange[1] = false;
                    } else
                    {
                        query.Append("NULL,NULL");
                    }

                    DbDataMultiInsert[1].AddTimeValue(dataPackage.ReceiveTime);
                    DbDataMultiInsert[1].AddValues(query.ToString());

                    break;
                case '3':
                    // Ah
                    for (int i = 0; i < 8; i++)
                    {
                        // Amp-hours are scaled by 0.001; for example, a raw 1250 becomes 1.25 Ah.
                        val[i] = val[i] * 0.001;
                        query.Append("'" + val[i].ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    }
                    // store data
                    if (DatasetChange[2])
                    {
                        query.Append("'1','" + DatasetName[0] + "'");
                        DatasetChange[2] = false;
                    } else
                    {
                        query.Append("NULL,NULL");
                    }
                    DbDataMultiInsert[2].AddTimeValue(dataPackage.ReceiveTime);
                    DbDataMultiInsert[2].AddValues(query.ToString());

                    break;
                // Watt-hour lines arrive with channel character '5'. They are written to table
                // index 3, which belongs to sensor channel 4.
                case '5':
                    //Wh
                    for (int i = 0; i < 8; i++)
                    {
                        // The raw value is multiplied by 0.016666666666666666; for example, a raw
                        // 60 gives approximately 1 Wh. Because of floating-point rounding, the
                        // stored text may differ in the last digits.
                        val[i] = val[i] * 0.016666666666666666;
                        query.Append("'" + val[i].ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    }
                    // store data
                    if (DatasetChange[3])
                    {
                        query.Append("'1','" + DatasetName[0] + "'");
                        DatasetChange[3] = false;
                    } else
                    {
                        query.Append("NULL,NULL");
                    }
                    DbDataMultiInsert[3].AddTimeValue(dataPackage.ReceiveTime);
                    DbDataMultiInsert[3].AddValues(query.ToString());

                    break;
                // Delta voltage lines arrive with channel character '6' and fill table index 4,
                // which belongs to sensor channel 5.
                case '6':
                    //Differenz
                    for (int i = 0; i < 4; i++)
                    {
                        // Delta voltages are scaled by 0.001, a coarser factor than the 0.0001
                        // used for the voltages on channel 1. For example, a raw 15 becomes 0.015
                        // V.
                        val[i] = val[i] * 0.001;
                        query.Append("'" + val[i].ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    }
                    // store data
                    if (DatasetChange[4])
                    {
                        query.Append("'1','" + DatasetName[0] + "'");
                        DatasetChange[4] = false;
                    } else
                    {
                        query.Append("NULL,NULL");
                    }
                    DbDataMultiInsert[4].AddTimeValue(dataPackage.ReceiveTime);
                    DbDataMultiInsert[4].AddValues(query.ToString());

                    break;
                default:
                    // Nothing is stored for an unhandled channel character; the line is only
                    // logged with that character. Lines with character '4' end up here.
                    Logger.Device.LogWarning("Av4ms - Channel wird nicht ausgwertet : " + channel);
                    break;
            }
        }

        /// <summary>
        /// All storing for "$" lines happens in ConvertGraphicData, so there is nothing left to do
        /// here.
        /// </summary>
        public override void ConvertNoGraphic(DataPackage dataPackage)
        {
            // everything is done in ConvertGraphicData
        }

        public override void PostConvert(DataPackage dataPackage)
        {
        }

        public override void HandleNoLogData(DataPackage dataPackage)
        {
        }

        public override void HandleInvalidData(DataPackage dataPackage)
        {
            // Logs the full rejected line. The reason for rejection was already logged as a
            // separate warning in CheckValidData.
            Logger.Device.LogWarning("Av4ms - Data invalid : " + dataPackage.DataString);
        }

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
