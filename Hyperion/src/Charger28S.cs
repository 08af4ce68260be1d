/*
 * Decodes fixed-layout hex telegrams from a two-unit battery charger and turns them into SQL
 * insert rows for three channels: unit 1, unit 2, and a linked view that combines both units' 28
 * cells. The constructor registers 151 sensors whose titles match the insert column lists, adds
 * two serial sources, and creates one dataset flag and one dataset name per channel. For each
 * package, HandleRawData removes 0x06 bytes and picks a protocol from the firmware word, and
 * CheckValidData checks the length and the framing. CheckValidLogData then reads each unit's mode,
 * status and cycle plus the linked flag, CheckDatasetChange and GetDatasetName decide when a named
 * dataset starts, and ConvertGraphicData decodes every field through a per-protocol offset table
 * and hands rows to the multi-insert. These steps share Protocol, Networked and the akt/last
 * arrays, so for a given package each step reads what the previous step wrote.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Threading;
using LvLogger;
using SolsaFen.Device;

namespace Hyperion
{
    /// <summary>
    /// Overrides the DeviceBase hooks. Most hooks are empty or return true, and only the raw-data,
    /// validity, dataset and conversion hooks do real work. The instance fields carry the previous
    /// telegram's mode, status, cycle and time from one call to the next, so an instance keeps
    /// state across packages rather than treating each package alone.
    /// </summary>
    public class Charger28S : DeviceBase
    {
        #region Enumeratzion

        // Declarathion Enum
        enum ProtocolType
        {
            /// <summary>
            /// Unknown is 0, so the Protocol auto-property starts as Unknown before any telegram
            /// arrives. CheckValidData therefore rejects packages until HandleRawData has
            /// recognised a firmware word.
            /// </summary>
            Unknown = 0,
            /// <summary>
            /// HandleRawData assigns Ver50 for firmware words 50 to 54. Its offset table has no
            /// input-current or cell-Ri entries and no charge scale flag, so charge is never
            /// multiplied under this protocol.
            /// </summary>
            Ver50 = 1,
            /// <summary>
            /// Ver55 covers firmware 55 to 57. Up to the charge word its layout matches Ver50. From
            /// the charge scale flag word onward (offset 55 for unit 1), every later field sits 4
            /// characters further on.
            /// </summary>
            Ver55 = 2,
            /// <summary>
            /// Ver58 covers firmware 58 and 59. In ConvertGraphicData it is the only protocol whose
            /// offset table has no -1 entry, so input current and all 14 cell Ri values per unit
            /// are read only here.
            /// </summary>
            Ver58 = 3
        }

        #endregion

        #region Private Property

        /// <summary>
        /// Gets a value indicating the Protocol to use
        /// </summary>
        private ProtocolType Protocol { get; set; }

        /// <summary>
        /// Gets a value indicating if networked
        /// </summary>
        private bool Networked { get; set; }

        #endregion

        #region Private value

        /// <summary>
        /// Gives a fixed decimal point for values written into SQL, independent of the machine's
        /// culture.
        /// </summary>
        private static readonly CultureInfo DbCulture = CultureInfo.GetCultureInfo("en-GB");

        /// <summary>
        /// Index 0 holds unit 1 and index 1 holds unit 2. The akt* arrays hold the current telegram
        /// and the last* arrays the previous one, for the comparison in CheckDatasetChange.
        /// </summary>
        private readonly int[] aktOpMode;
        /// <summary>
        /// The last* arrays start at zero, so on the first telegram the comparison runs against
        /// mode, status and cycle 0. A new dataset is forced anyway, because DatasetName is still
        /// null and lastOkData is still DateTime.MinValue.
        /// </summary>
        private readonly int[] lastOpMode;
        /// <summary>
        /// CheckValidLogData fills this from the word after the mode word. GetName combines it with
        /// the mode to form the dataset name, for example mode 1 with status 2 gives "Charge
        /// Linear".
        /// </summary>
        private readonly int[] aktStatus;
        private readonly int[] lastStatus;
        /// <summary>
        /// The cycle word is not decoded any further. It only takes part in the change comparison,
        /// so a change in the cycle count alone, with mode and status unchanged, starts a new
        /// dataset.
        /// </summary>
        private readonly int[] aktCycle;
        private readonly int[] lastCycle;
        /// <summary>
        /// Holds the time of the previous CheckDatasetChange call for each unit. Its default,
        /// DateTime.MinValue, makes the 10-second gap test true on the first call.
        /// </summary>
        private readonly DateTime[] lastOkData;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the static description in a fixed order: state arrays, metadata, the sensor list,
        /// the serial sources, one dataset slot per channel, and finally the multi-insert setup.
        /// The connection string goes unchanged to DeviceBase. enumSource only decides whether the
        /// Windows serial source lists the available devices during construction.
        /// </summary>
        public Charger28S(string connStrinng, bool enumSource) : base (connStrinng)
        {
            // Init arraays
            aktOpMode = new int[2];
            // Each state array has two slots because the telegram carries two units. The linked
            // channel 3 has no slot of its own and reuses index 0, meaning unit 1, in
            // CheckDatasetChange and GetDatasetName.
            lastOpMode = new int[2];
            aktStatus = new int[2];
            lastStatus = new int[2];
            aktCycle = new int[2];
            lastCycle = new int[2];
            lastOkData = new DateTime[2];
            #region Metadataen

            // The assignments from here to the location block set descriptive DeviceBase
            // properties. No parsing or conversion method in this class reads any of them.
            this.Locked = true;
            this.Title = "Hyperion Base 28S";
            this.Guid = Guid.Parse("{FD767A20-6BC5-437C-8D7F-3324A0A619CB}");
            this.Version = "1.0";
            this.LastUpdated = null;
            this.Developer = "Jonas Weber";
            this.WebLink = string.Empty;
            this.Status = null;
            this.Description = "Base Implementation for all Hyperion Charger which support 28S.\r\nThis includes linked charger (14S+14S).";
            this.Vendor = "Hyperion";
            this.VendorLink = "http://www.hyperion-eu.com/";
            this.DeviceLink = string.Empty;
            this.WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            this.MetaTags = new List<string>
                                   {
                                       "Jonas",
                                       "Hyperion",
                                       "28S"
                                   };
            // The location values are fixed: zero coordinates, zero elevation and an empty
            // waypoint list. Nothing in this class changes them after construction.
            this.LocationName = "Hyperion HK Ltd.";
            this.LocationPhysical = true;
            this.LocationOutdoor = false;
            this.LocationStatic = true;
            this.LocationLatitude = 0;
            this.LocationLongitude = 0;
            this.LocationElevation = 0;
            this.LocationWaypoints = new List<object>();
            // Channels 1 and 2 are the separate units, and channel 3 is the linked 28-cell view.
            // DatasetChange and DatasetName are indexed 0–2 accordingly.
            this.ChannelCount = 3;

            #endregion
            #region Sensoren

            // Sensors are added in channel order 1, 2, 3 and, within a channel, by the same
            // sequence as the insert column list. That gives 37 sensors for channel 1, 37 for
            // channel 2 and 77 for channel 3, one per measurement column.
            this.Sensors = new List<Sensor>();

            // Channel 1
            // Value
            Sensor sen1 = new Sensor
            {
                Title = "Spannung",
                Channel = 1,
                Order = 1,
                Guid = Guid.Parse("ae5b587f-9787-4812-8f2d-97ac7f04daae"),
                ValueUnitName = "Spannung",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricMilliVolt
            };
            // The sensor Titles must equal the column names used in CreateDbMultiInsertStart.
            // Order 5 is skipped on channels 1 and 2.
            Sensors.Add(sen1);
            // Strom receives i_1, the word at table entry 3 divided by 1000, so a raw 2500 becomes
            // 2.5. The same value is one factor of Leistung below.
            Sensor sen2 = new Sensor
                              {
                                  Title = "Strom",
                                  Channel = 1,
                                  Order = 2,
                                  Guid = Guid.Parse("22ad2918-3aaa-494d-8321-e8252f255b31"),
                                  ValueUnitName = "Strom",
                                  ValueUnit = "A",
                                  ValueSymbol = "I",
                                  TypeBase = SensorTypesBase.Current,
                                  TypeDetail = SensorTypesDetail.ElectricMilliAmpere
                              };
            Sensors.Add(sen2);
            // Ladung receives q_1 from table entry 4 without any division. Under Ver55 and Ver58
            // it is multiplied by 10 when that unit's scale flag word equals 1, so a raw 500
            // becomes 5000.
            Sensor sen3 = new Sensor
                              {
                                  Title = "Ladung",
                                  Channel = 1,
                                  Order = 3,
                                  Guid = Guid.Parse("b5309775-013e-4c77-9a80-e33946d811fa"),
                                  ValueUnitName = "Ladung",
                                  ValueUnit = "mAh",
                                  ValueSymbol = "Q",
                                  TypeBase = SensorTypesBase.Power ,
                                  TypeDetail = SensorTypesDetail.ElectricMilliAmpereHour
                              };
            Sensors.Add(sen3);
            // Leistung is not read from the telegram. ConvertGraphicData computes it as u_1 * i_1,
            // where u_1 is table entry 2 divided by 1000, so 16.8 and 2.5 give 42.
            Sensor sen4 = new Sensor
                              {
                                  Title = "Leistung",
                                  Channel = 1,
                                  Order = 4,
                                  Guid = Guid.Parse("6e714dae-cb0d-4b55-adcf-74ae17e24fd9"),
                                  ValueUnitName = "Leistung",
                                  ValueUnit = "W",
                                  ValueSymbol = "P",
                                  TypeBase = SensorTypesBase.Watts ,
                                  TypeDetail = SensorTypesDetail.WattsMilliWatt
                              };
            Sensors.Add(sen4);

            // Input 
            Sensor sen5 = new Sensor
                              {
                                  Title = "Spannung (In)",
                                  Channel = 1,
                                  Order = 6,
                                  Guid = Guid.Parse("17334c13-53e8-495b-a7fc-485b9588de68"),
                                  ValueUnitName = "Spannung (In)",
                                  ValueUnit = "V",
                                  ValueSymbol = "U",
                                  TypeBase = SensorTypesBase.Electric,
                                  TypeDetail = SensorTypesDetail.ElectricVolt
                              };
            // Spannung (In) takes uIn_1 from table entry 0, which is offset 23 in all three
            // protocol tables, divided by 1000 like the output voltage.
            Sensors.Add(sen5);
            // Strom (In) takes iIn_1 from table entry 1. Only the Ver58 table has an offset there
            // (27), so under Ver50 and Ver55 this column is written as NULL.
            Sensor sen6 = new Sensor
                              {
                                  Title = "Strom (In)",
                                  Channel = 1,
                                  Order = 7,
                                  Guid = Guid.Parse("7e872c6e-4185-424d-b993-16ad48ffbd34"),
                                  ValueUnitName = "Strom (In)",
                                  ValueUnit = "A",
                                  ValueSymbol = "I",
                                  TypeBase = SensorTypesBase.Current,
                                  TypeDetail = SensorTypesDetail.ElectricAmpere
                              };
            Sensors.Add(sen6);

            // System
            Sensor sen7 = new Sensor
                              {
                                  Title = "Temperatur",
                                  Channel = 1,
                                  Order = 8,
                                  Guid = Guid.Parse("10d10212-6005-414f-a5d0-fa18983ee956"),
                                  ValueUnitName = "Temperatur",
                                  ValueUnit = "°C",
                                  ValueSymbol = "T",
                                  TypeBase = SensorTypesBase.Temperature,
                                  TypeDetail = SensorTypesDetail.TemperatureCelsius
                              };
            // Temperatur receives tr_1 from ParseTemperature using table entries 5, 6 and 7
            // (value, sign, unit), which are offsets 63, 67 and 71 under Ver58. A reading flagged
            // as Fahrenheit is converted before storage.
            Sensors.Add(sen7);

            // Zellen Max 14
            // Value
            Sensor sen8 = new Sensor
                              {
                                  Title = "Zelle 1",
                                  Channel = 1,
                                  Order = 9,
                                  Guid = Guid.Parse("f78d7040-7270-4ea4-9f5e-ee1e3842ff12"),
                                  ValueUnitName = "Zelle 1",
                                  ValueUnit = "V",
                                  ValueSymbol = "U",
                                  OneAxisName = "Zelle 1-14 [V]",
                                  OneAxisGroup = 1,
                                  TypeBase = SensorTypesBase.Electric,
                                  TypeDetail = SensorTypesDetail.ElectricVoltcell
                              };
            // Only this first cell sensor of group 1 sets OneAxisName. Zelle 2 to 14 below set
            // just OneAxisGroup = 1 and no axis name of their own.
            Sensors.Add(sen8);
            // Cell voltages start at table entry 8, one 4-digit word per cell, divided by 1000.
            // Zelle 2 is entry 9, which is offset 71, 75 or 79 under Ver50, Ver55 or Ver58.
            Sensor sen9 = new Sensor
                              {
                                  Title = "Zelle 2",
                                  Channel = 1,
                                  Order = 10,
                                  Guid = Guid.Parse("609c0df2-8699-4077-9592-4ccf5d1df05a"),
                                  ValueUnitName = "Zelle 2",
                                  ValueUnit = "V",
                                  ValueSymbol = "U",
                                  OneAxisGroup = 1,
                                  TypeBase = SensorTypesBase.Electric,
                                  TypeDetail = SensorTypesDetail.ElectricVoltcell
                              };
            Sensors.Add(sen9);
            // Zelle 3 is table entry 10. A raw word of 4150 is stored as 4.15 in this column.
            Sensor sen10 = new Sensor
                              {
                                  Title = "Zelle 3",
                                  Channel = 1,
                                  Order = 11,
                                  Guid = Guid.Parse("016fb1c6-90c0-4366-a9f8-859c8f11a16a"),
                                  ValueUnitName = "Zelle 3",
                                  ValueUnit = "V",
                                  ValueSymbol = "U",
                                  OneAxisGroup = 1,
                                  TypeBase = SensorTypesBase.Electric,
                                  TypeDetail = SensorTypesDetail.ElectricVoltcell
                              };
            Sensors.Add(sen10);
            // On channels 1 and 2, Order rises by one per cell starting from 9 for Zelle 1, so
            // Zelle n has Order n + 8, up to 22 for Zelle 14.
            Sensor sen11 = new Sensor
                               {
                                   Title = "Zelle 4",
                                   Channel = 1,
                                   Order = 12,
                                   Guid = Guid.Parse("eb72b3ac-bfc1-45d0-8edb-471fd27eff8b"),
                                   ValueUnitName = "Zelle 4",
                                   ValueUnit = "V",
                                   ValueSymbol = "U",
                                   OneAxisGroup = 1,
                                   TypeBase = SensorTypesBase.Electric,
                                   TypeDetail = SensorTypesDetail.ElectricVoltcell
                               };
            Sensors.Add(sen11);
            // Zelle 5 is table entry 12. Like every cell word it is read as an unsigned 0 to 65535
            // value, so the stored voltage lies between 0 and 65.535.
            Sensor sen12 = new Sensor
                               {
                                   Title = "Zelle 5",
                                   Channel = 1,
                                   Order = 13,
                                   Guid = Guid.Parse("8bcaa73e-1b51-4b8f-980f-89db43668823"),
                                   ValueUnitName = "Zelle 5",
                                   ValueUnit = "V",
                                   ValueSymbol = "U",
                                   OneAxisGroup = 1,
                                   TypeBase = SensorTypesBase.Electric,
                                   TypeDetail = SensorTypesDetail.ElectricVoltcell
                               };
            Sensors.Add(sen12);
            Sensor sen13 = new Sensor
                               {
                                   Title = "Zelle 6",
                                   Channel = 1,
                                   Order = 14,
                                   Guid = Guid.Parse("33938094-e8ad-4a83-ac49-9c72f48f22ae"),
                                   ValueUnitName = "Zelle 6",
                                   ValueUnit = "V",
                                   ValueSymbol = "U",
                                   OneAxisGroup = 1,
                                   TypeBase = SensorTypesBase.Electric,
                                   TypeDetail = SensorTypesDetail.ElectricVoltcell
                               };
            Sensors.Add(sen13);
            Sensor sen14 = new Sensor
                               {
                                   Title = "Zelle 7",
                                   Channel = 1,
                                   Order = 15,
                                   Guid = Guid.Parse("68c51e39-8114-4ac7-9ccc-f5c7c37bce61"),
                                   ValueUnitName = "Zelle 7",
                                   ValueUnit = "V",
                                   ValueSymbol = "U",
                                   OneAxisGroup = 1,
                                   TypeBase = SensorTypesBase.Electric,
                                   TypeDetail = SensorTypesDetail.ElectricVoltcell
                               };
            Sensors.Add(sen14);
            Sensor sen15 = new Sensor
                               {
                                   Title = "Zelle 8",
                                   Channel = 1,
                                   Order = 16,
                                   Guid = Guid.Parse("6e04e270-c417-4cae-b43a-109d9c13ddaa"),
                                   ValueUnitName = "Zelle 8",
                                   ValueUnit = "V",
                                   ValueSymbol = "U",
                                   OneAxisGroup = 1,
                                   TypeBase = SensorTypesBase.Electric,
                                   TypeDetail = SensorTypesDetail.ElectricVoltcell
                               };
            Sensors.Add(sen15);
            Sensor sen16 = new Sensor
                               {
                                   Title = "Zelle 9",
                                   Channel = 1,
                                   Order = 17,
                                   Guid = Guid.Parse("677e0fb7-a3f6-4b51-ac3a-bf38da30e587"),
                                   ValueUnitName = "Zelle 9",
                                   ValueUnit = "V",
                                   ValueSymbol = "U",
                                   OneAxisGroup = 1,
                                   TypeBase = SensorTypesBase.Electric,
                                   TypeDetail = SensorTypesDetail.ElectricVoltcell
                               };
            Sensors.Add(sen16);
            Sensor sen17 = new Sensor
                               {
                                   Title = "Zelle 10",
                                   Channel = 1,
                                   Order = 18,
                                   Guid = Guid.Parse("7a993f38-db1f-40b7-b0ea-9ccdb04ca31b"),
                                   ValueUnitName = "Zelle 10",
                                   ValueUnit = "V",
                                   ValueSymbol = "U",
                                   OneAxisGroup = 1,
                                   TypeBase = SensorTypesBase.Electric,
                                   TypeDetail = SensorTypesDetail.ElectricVoltcell
                               };
            Sensors.Add(sen17);
            Sensor sen18 = new Sensor
                               {
                                   Title = "Zelle 11",
                                   Channel = 1,
                                   Order = 19,
                                   Guid = Guid.Parse("77743c39-90c9-45c7-ab7d-a9919d603326"),
                                   ValueUnitName = "Zelle 11",
                                   ValueUnit = "V",
                                   ValueSymbol = "U",
                                   OneAxisGroup = 1,
                                   TypeBase = SensorTypesBase.Electric,
                                   TypeDetail = SensorTypesDetail.ElectricVoltcell
                               };
            Sensors.Add(sen18);
            Sensor sen19 = new Sensor
                               {
                                   Title = "Zelle 12",
                                   Channel = 1,
                                   Order = 20,
                                   Guid = Guid.Parse("e08e389b-a11f-4999-9e8a-51697f88a578"),
                                   ValueUnitName = "Zelle 12",
                                   ValueUnit = "V",
                                   ValueSymbol = "U",
                                   OneAxisGroup = 1,
                                   TypeBase = SensorTypesBase.Electric,
                                   TypeDetail = SensorTypesDetail.ElectricVoltcell
                               };
            Sensors.Add(sen19);
            Sensor sen20 = new Sensor
                               {
                                   Title = "Zelle 13",
                                   Channel = 1,
                                   Order = 21,
                                   Guid = Guid.Parse("22536f20-9286-4778-b576-6a21bcc2e18a"),
                                   ValueUnitName = "Zelle 13",
                                   ValueUnit = "V",
                                   ValueSymbol = "U",
                                   OneAxisGroup = 1,
                                   TypeBase = SensorTypesBase.Electric,
                                   TypeDetail = SensorTypesDetail.ElectricVoltcell
                               };
            Sensors.Add(sen20);
            Sensor sen21 = new Sensor
                               {
                                   Title = "Zelle 14",
                                   Channel = 1,
                                   Order = 22,
                                   Guid = Guid.Parse("26e94291-798b-413b-b05f-af6eac901855"),
                                   ValueUnitName = "Zelle 14",
                                   ValueUnit = "V",
                                   ValueSymbol = "U",
                                   OneAxisGroup = 1,
                                   TypeBase = SensorTypesBase.Electric,
                                   TypeDetail = SensorTypesDetail.ElectricVoltcell
                               };
            // Zelle 14 is table entry 21, the last cell voltage for unit 1: offset 119, 123 or 127
            // under Ver50, Ver55 or Ver58.
            Sensors.Add(sen21);
            // Value Ri
            Sensor sen22 = new Sensor
                               {
                                   Title = "Zelle 1 Ri",
                                   Channel = 1,
                                   Order = 23,
                                   Guid = Guid.Parse("44da9555-21b0-4d63-a14a-eb215fff1f0a"),
                                   ValueUnitName = "Zelle 1 Ri",
                                   ValueUnit = "mOhm",
                                   OneAxisName = "Zelle 1-14 [Ri]",
                                   OneAxisGroup = 2,
                                   TypeBase = SensorTypesBase.Resistance,
                                   TypeDetail = SensorTypesDetail.ResistanceMilliOhm
                               };
            // Zelle 1 Ri sets OneAxisName for group 2. The Ri values come from table entry 22
            // onward and are written raw, without the division that the cell voltages get.
            Sensors.Add(sen22);
            // Only the Ver58 table has offsets for the cell Ri words. Zelle 2 Ri is entry 23,
            // which is offset 135 there; under the other protocols it becomes NULL.
            Sensor sen23 = new Sensor
                               {
                                   Title = "Zelle 2 Ri",
                                   Channel = 1,
                                   Order = 24,
                                   Guid = Guid.Parse("9c9ae0bb-d3dd-4f6d-b58f-9296dff1b271"),
                                   ValueUnitName = "Zelle 2 Ri",
                                   ValueUnit = "mOhm",
                                   OneAxisGroup = 2,
                                   TypeBase = SensorTypesBase.Resistance,
                                   TypeDetail = SensorTypesDetail.ResistanceMilliOhm
                               };
            Sensors.Add(sen23);
            Sensor sen24 = new Sensor
                               {
                                   Title = "Zelle 3 Ri",
                                   Channel = 1,
                                   Order = 25,
                                   Guid = Guid.Parse("99e83adf-8f9f-4e49-bf4f-3e2fda2605b4"),
                                   ValueUnitName = "Zelle 3 Ri",
                                   ValueUnit = "mOhm",
                                   OneAxisGroup = 2,
                                   TypeBase = SensorTypesBase.Resistance,
                                   TypeDetail = SensorTypesDetail.ResistanceMilliOhm
                               };
            Sensors.Add(sen24);
            Sensor sen25 = new Sensor
                               {
                                   Title = "Zelle 4 Ri",
                                   Channel = 1,
                                   Order = 26,
                                   Guid = Guid.Parse("c6276413-d7da-4dd3-979e-0f3ae1b6e5c6"),
                                   ValueUnitName = "Zelle 4 Ri",
                                   ValueUnit = "mOhm",
                                   OneAxisGroup = 2,
                                   TypeBase = SensorTypesBase.Resistance,
                                   TypeDetail = SensorTypesDetail.ResistanceMilliOhm
                               };
            Sensors.Add(sen25);
            Sensor sen26 = new Sensor
                               {
                                   Title = "Zelle 5 Ri",
                                   Channel = 1,
                                   Order = 27,
                                   Guid = Guid.Parse("62b0658f-0711-457c-986b-987d901bdbaa"),
                                   ValueUnitName = "Zelle 5 Ri",
                                   ValueUnit = "mOhm",
                                   OneAxisGroup = 2,
                                   TypeBase = SensorTypesBase.Resistance,
                                   TypeDetail = SensorTypesDetail.ResistanceMilliOhm
                               };
            Sensors.Add(sen26);
            Sensor sen27 = new Sensor
                               {
                                   Title = "Zelle 6 Ri",
                                   Channel = 1,
                                   Order = 28,
                                   Guid = Guid.Parse("fb0404c8-e78a-493a-ad02-cee241ff6b02"),
                                   ValueUnitName = "Zelle 6 Ri",
                                   ValueUnit = "mOhm",
                                   OneAxisGroup = 2,
                                   TypeBase = SensorTypesBase.Resistance,
                                   TypeDetail = SensorTypesDetail.ResistanceMilliOhm
                               };
            Sensors.Add(sen27);
            Sensor sen28 = new Sensor
                               {
                                   Title = "Zelle 7 Ri",
                                   Channel = 1,
                                   Order = 29,
                                   Guid = Guid.Parse("541531b8-9e05-4c22-8324-a38c0b5b6768"),
                                   ValueUnitName = "Zelle 7 Ri",
                                   ValueUnit = "mOhm",
                                   OneAxisGroup = 2,
                                   TypeBase = SensorTypesBase.Resistance,
                                   TypeDetail = SensorTypesDetail.ResistanceMilliOhm
                               };
            Sensors.Add(sen28);
            Sensor sen29 = new Sensor
                               {
                                   Title = "Zelle 8 Ri",
                                   Channel = 1,
                                   Order = 30,
                                   Guid = Guid.Parse("b5ae0628-ef23-4b1f-bf54-9677cb5d37ac"),
                                   ValueUnitName = "Zelle 8 Ri",
                                   ValueUnit = "mOhm",
                                   OneAxisGroup = 2,
                                   TypeBase = SensorTypesBase.Resistance,
                                   TypeDetail = SensorTypesDetail.ResistanceMilliOhm
                               };
            Sensors.Add(sen29);
            Sensor sen30 = new Sensor
                               {
                                   Title = "Zelle 9 Ri",
                                   Channel = 1,
                                   Order = 31,
                                   Guid = Guid.Parse("e4831fe9-665d-43df-83e1-6f560d4b63ed"),
                                   ValueUnitName = "Zelle 9 Ri",
                                   ValueUnit = "mOhm",
                                   OneAxisGroup = 2,
                                   TypeBase = SensorTypesBase.Resistance,
                                   TypeDetail = SensorTypesDetail.ResistanceMilliOhm
                               };
            Sensors.Add(sen30);
            Sensor sen31 = new Sensor
                               {
                                   Title = "Zelle 10 Ri",
                                   Channel = 1,
                                   Order = 32,
                                   Guid = Guid.Parse("f3d2dd5a-ca93-4300-b5b6-51af7ae8f351"),
                                   ValueUnitName = "Zelle 10 Ri",
                                   ValueUnit = "mOhm",
                                   OneAxisGroup = 2,
                                   TypeBase = SensorTypesBase.Resistance,
                                   TypeDetail = SensorTypesDetail.ResistanceMilliOhm
                               };
            Sensors.Add(sen31);
            Sensor sen32 = new Sensor
                               {
                                   Title = "Zelle 11 Ri",
                                   Channel = 1,
                                   Order = 33,
                                   Guid = Guid.Parse("c3fce466-45cc-4b76-9056-ac6728485caa"),
                                   ValueUnitName = "Zelle 11 Ri",
                                   ValueUnit = "mOhm",
                                   OneAxisGroup = 2,
                                   TypeBase = SensorTypesBase.Resistance,
                                   TypeDetail = SensorTypesDetail.ResistanceMilliOhm
                               };
            Sensors.Add(sen32);
            Sensor sen33 = new Sensor
                               {
                                   Title = "Zelle 12 Ri",
                                   Channel = 1,
                                   Order = 34,
                                   Guid = Guid.Parse("32692bc3-1d62-4efb-aea5-06ded956720a"),
                                   ValueUnitName = "Zelle 12 Ri",
                                   ValueUnit = "mOhm",
                                   OneAxisGroup = 2,
                                   TypeBase = SensorTypesBase.Resistance,
                                   TypeDetail = SensorTypesDetail.ResistanceMilliOhm
                               };
            Sensors.Add(sen33);
            Sensor sen34 = new Sensor
                               {
                                   Title = "Zelle 13 Ri",
                                   Channel = 1,
                                   Order = 35,
                                   Guid = Guid.Parse("a393d6fc-e2d4-4ecb-8659-078c90141c39"),
                                   ValueUnitName = "Zelle 13 Ri",
                                   ValueUnit = "mOhm",
                                   OneAxisGroup = 2,
                                   TypeBase = SensorTypesBase.Resistance,
                                   TypeDetail = SensorTypesDetail.ResistanceMilliOhm
                               };
            Sensors.Add(sen34);
            Sensor sen35 = new Sensor
                               {
                                   Title = "Zelle 14 Ri",
                                   Channel = 1,
                                   Order = 36,
                                   Guid = Guid.Parse("2dce2bea-fe10-4612-a151-ca14b1d15ec9"),
                                   ValueUnitName = "Zelle 14 Ri",
                                   ValueUnit = "mOhm",
                                   OneAxisGroup = 2,
                                   TypeBase = SensorTypesBase.Resistance,
                                   TypeDetail = SensorTypesDetail.ResistanceMilliOhm
                               };
            // Zelle 14 Ri is table entry 35, offset 183 under Ver58. That is the last unit 1 field
            // before TCS and Pack Ri.
            Sensors.Add(sen35);
            // Pack Ri is table entry 37 and has an offset in every protocol (127, 131 or 191).
            // Unlike the per-cell Ri, it is therefore filled under Ver50 and Ver55 as well.
            Sensor sen36 = new Sensor
                               {
                                   Title = "Pack Ri",
                                   Channel = 1,
                                   Order = 37,
                                   Guid = Guid.Parse("e85e1b93-f758-46c8-b324-9bd7a4ae75ea"),
                                   ValueUnitName = "Pack Ri",
                                   ValueUnit = "mOhm",
                                   TypeBase = SensorTypesBase.Resistance,
                                   TypeDetail = SensorTypesDetail.ResistanceMilliOhmPack
                               };
            Sensors.Add(sen36);

            // Sonstiges
            Sensor sen37 = new Sensor
            {
                Title = "TCS Ladung",
                Channel = 1,
                Order = 38,
                Guid = Guid.Parse("3373a8d8-5364-476d-bb22-1d3166e91286"),
                ValueUnitName = "TCS Ladung",
                ValueUnit = "%",
                ValueSymbol = "%",
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.PowerPercent
            };
            // TCS Ladung is table entry 36, offset 123, 127 or 187, and is written as the raw word
            // without scaling.
            Sensors.Add(sen37);


            // Channel 2
            // Value
            Sensor sen38 = new Sensor
            {
                Title = "Spannung",
                Channel = 2,
                Order = 1,
                Guid = Guid.Parse("4f5247a5-5e56-4afb-95b7-d34e2b9fee76"),
                ValueUnitName = "Spannung",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricMilliVolt
            };
            // Channel 2 repeats channel 1's 37 titles and Orders with its own Guids. Its values
            // come from table entries 38 to 75; for example, Spannung is entry 40, offset 163, 167
            // or 231.
            Sensors.Add(sen38);
            // Strom for unit 2 is table entry 41 (offset 167, 171 or 235), divided by 1000 exactly
            // as for unit 1.
            Sensor sen39 = new Sensor
            {
                Title = "Strom",
                Channel = 2,
                Order = 2,
                Guid = Guid.Parse("5f428f25-f3c0-4a64-b85f-30da55efb0f6"),
                ValueUnitName = "Strom",
                ValueUnit = "A",
                ValueSymbol = "I",
                TypeBase = SensorTypesBase.Current,
                TypeDetail = SensorTypesDetail.ElectricMilliAmpere
            };
            Sensors.Add(sen39);
            // Ladung for unit 2 is table entry 42, multiplied by chargeMult2. That unit's flag
            // word is read at 179 under Ver55 and 243 under Ver58, independently of unit 1's flag.
            Sensor sen40 = new Sensor
            {
                Title = "Ladung",
                Channel = 2,
                Order = 3,
                Guid = Guid.Parse("d27bad2b-5c38-41b6-a339-c6dc3a5a71fe"),
                ValueUnitName = "Ladung",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.ElectricMilliAmpereHour
            };
            Sensors.Add(sen40);
            // Leistung for unit 2 is p_2 = u_2 * i_2, computed and not read from the telegram.
            Sensor sen41 = new Sensor
            {
                Title = "Leistung",
                Channel = 2,
                Order = 4,
                Guid = Guid.Parse("3e82a215-a68d-4453-b1eb-52c48f8e9167"),
                ValueUnitName = "Leistung",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SensorTypesBase.Watts,
                TypeDetail = SensorTypesDetail.WattsMilliWatt
            };
            Sensors.Add(sen41);

            // Input 
            Sensor sen42 = new Sensor
            {
                Title = "Spannung (In)",
                Channel = 2,
                Order = 6,
                Guid = Guid.Parse("1cdae792-ebdb-46d2-90a1-ef2e721caf86"),
                ValueUnitName = "Spannung (In)",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVolt
            };
            // Spannung (In) for unit 2 is table entry 38, the first field of the unit 2 block:
            // offset 143, 147 or 207.
            Sensors.Add(sen42);
            // Strom (In) for unit 2 is table entry 39. It exists only under Ver58 (offset 211) and
            // is NULL otherwise.
            Sensor sen43 = new Sensor
            {
                Title = "Strom (In)",
                Channel = 2,
                Order = 7,
                Guid = Guid.Parse("cf674e8c-1479-4511-ad56-cb6e404911cf"),
                ValueUnitName = "Strom (In)",
                ValueUnit = "A",
                ValueSymbol = "I",
                TypeBase = SensorTypesBase.Current,
                TypeDetail = SensorTypesDetail.ElectricAmpere
            };
            Sensors.Add(sen43);

            // System
            Sensor sen44 = new Sensor
            {
                Title = "Temperatur",
                Channel = 2,
                Order = 8,
                Guid = Guid.Parse("72eaf8f9-f512-491b-bc9b-d92dff471d8d"),
                ValueUnitName = "Temperatur",
                ValueUnit = "°C",
                ValueSymbol = "T",
                TypeBase = SensorTypesBase.Temperature,
                TypeDetail = SensorTypesDetail.TemperatureCelsius
            };
            // Temperatur for unit 2 uses table entries 43 to 45 for value, sign and unit, which
            // are offsets 247, 251 and 255 under Ver58.
            Sensors.Add(sen44);

            // Zellen Max 14
            // Value
            Sensor sen45 = new Sensor
            {
                Title = "Zelle 1",
                Channel = 2,
                Order = 9,
                Guid = Guid.Parse("70d3571e-bafe-450e-a927-d032f9c3dfae"),
                ValueUnitName = "Zelle 1",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Zelle 1-14 [V]",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            // Unit 2's cell voltages start at table entry 46, the same 14-word layout as unit 1
            // shifted by 38 table entries.
            Sensors.Add(sen45);
            Sensor sen46 = new Sensor
            {
                Title = "Zelle 2",
                Channel = 2,
                Order = 10,
                Guid = Guid.Parse("37d8db29-eafa-45c3-8617-5093258a05ae"),
                ValueUnitName = "Zelle 2",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen46);
            Sensor sen47 = new Sensor
            {
                Title = "Zelle 3",
                Channel = 2,
                Order = 11,
                Guid = Guid.Parse("8ea57cfa-7d14-46fb-81a2-05144b3eac5b"),
                ValueUnitName = "Zelle 3",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen47);
            Sensor sen48 = new Sensor
            {
                Title = "Zelle 4",
                Channel = 2,
                Order = 12,
                Guid = Guid.Parse("104ceb93-f105-4df5-9c43-d5a83db2eb74"),
                ValueUnitName = "Zelle 4",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen48);
            Sensor sen49 = new Sensor
            {
                Title = "Zelle 5",
                Channel = 2,
                Order = 13,
                Guid = Guid.Parse("84d10928-8d5f-4a82-9eef-066b56089f33"),
                ValueUnitName = "Zelle 5",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen49);
            Sensor sen50 = new Sensor
            {
                Title = "Zelle 6",
                Channel = 2,
                Order = 14,
                Guid = Guid.Parse("ba049742-5b31-4b42-86e4-ac05928bc2bc"),
                ValueUnitName = "Zelle 6",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen50);
            Sensor sen51 = new Sensor
            {
                Title = "Zelle 7",
                Channel = 2,
                Order = 15,
                Guid = Guid.Parse("d3d52b5e-cd10-4a79-aa18-29d05618ca81"),
                ValueUnitName = "Zelle 7",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen51);
            Sensor sen52 = new Sensor
            {
                Title = "Zelle 8",
                Channel = 2,
                Order = 16,
                Guid = Guid.Parse("7edbf9f4-d046-4853-8a97-da7d8a2eeed7"),
                ValueUnitName = "Zelle 8",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen52);
            Sensor sen53 = new Sensor
            {
                Title = "Zelle 9",
                Channel = 2,
                Order = 17,
                Guid = Guid.Parse("8ae3b93e-b98c-4ff4-be06-c35417947f3d"),
                ValueUnitName = "Zelle 9",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen53);
            Sensor sen54 = new Sensor
            {
                Title = "Zelle 10",
                Channel = 2,
                Order = 18,
                Guid = Guid.Parse("6a6e226d-62f2-47a7-bd71-f9dadfb913aa"),
                ValueUnitName = "Zelle 10",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen54);
            Sensor sen55 = new Sensor
            {
                Title = "Zelle 11",
                Channel = 2,
                Order = 19,
                Guid = Guid.Parse("89938609-db64-491c-b298-ef2b8748d579"),
                ValueUnitName = "Zelle 11",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen55);
            Sensor sen56 = new Sensor
            {
                Title = "Zelle 12",
                Channel = 2,
                Order = 20,
                Guid = Guid.Parse("5d5363a4-ba4e-44ea-ae5c-90d846c014e7"),
                ValueUnitName = "Zelle 12",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen56);
            Sensor sen57 = new Sensor
            {
                Title = "Zelle 13",
                Channel = 2,
                Order = 21,
                Guid = Guid.Parse("f269c3b0-b69b-4797-95a9-150e282d8b31"),
                ValueUnitName = "Zelle 13",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen57);
            Sensor sen58 = new Sensor
            {
                Title = "Zelle 14",
                Channel = 2,
                Order = 22,
                Guid = Guid.Parse("af63f9fa-9ac5-4fd6-95d4-f145bf22a3e7"),
                ValueUnitName = "Zelle 14",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            // Zelle 14 for unit 2 is table entry 59: offset 239, 247 or 311.
            Sensors.Add(sen58);
            // Value Ri
            Sensor sen59 = new Sensor
            {
                Title = "Zelle 1 Ri",
                Channel = 2,
                Order = 23,
                Guid = Guid.Parse("f2fb0c58-1f0a-4c1d-9c1d-6b82d431a286"),
                ValueUnitName = "Zelle 1 Ri",
                ValueUnit = "mOhm",
                OneAxisName = "Zelle 1-14 [Ri]",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            // Unit 2's cell Ri values start at table entry 60, offset 315 under Ver58. Like unit
            // 1's they are NULL under Ver50 and Ver55.
            Sensors.Add(sen59);
            Sensor sen60 = new Sensor
            {
                Title = "Zelle 2 Ri",
                Channel = 2,
                Order = 24,
                Guid = Guid.Parse("861aea13-6fc4-4707-85d4-f28c6f760df2"),
                ValueUnitName = "Zelle 2 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen60);
            Sensor sen61 = new Sensor
            {
                Title = "Zelle 3 Ri",
                Channel = 2,
                Order = 25,
                Guid = Guid.Parse("d5cd6d54-c92f-422d-912f-def15ff6b4ad"),
                ValueUnitName = "Zelle 3 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen61);
            Sensor sen62 = new Sensor
            {
                Title = "Zelle 4 Ri",
                Channel = 2,
                Order = 26,
                Guid = Guid.Parse("25c4fd98-0b24-4013-b143-563c43fa833b"),
                ValueUnitName = "Zelle 4 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen62);
            Sensor sen63 = new Sensor
            {
                Title = "Zelle 5 Ri",
                Channel = 2,
                Order = 27,
                Guid = Guid.Parse("4bd5f518-8846-4f66-8826-246208e6d9c4"),
                ValueUnitName = "Zelle 5 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen63);
            Sensor sen64 = new Sensor
            {
                Title = "Zelle 6 Ri",
                Channel = 2,
                Order = 28,
                Guid = Guid.Parse("11f791e9-e0e4-4a4a-8992-122459eeaed1"),
                ValueUnitName = "Zelle 6 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen64);
            Sensor sen65 = new Sensor
            {
                Title = "Zelle 7 Ri",
                Channel = 2,
                Order = 29,
                Guid = Guid.Parse("8c16b26a-3ea7-4167-9384-43f3d46bbcb0"),
                ValueUnitName = "Zelle 7 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen65);
            Sensor sen66 = new Sensor
            {
                Title = "Zelle 8 Ri",
                Channel = 2,
                Order = 30,
                Guid = Guid.Parse("853ed78b-8635-4bb3-86fa-d85a8bef2997"),
                ValueUnitName = "Zelle 8 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen66);
            Sensor sen67 = new Sensor
            {
                Title = "Zelle 9 Ri",
                Channel = 2,
                Order = 31,
                Guid = Guid.Parse("a4915b42-6df7-45ed-9bed-b23003ba3ece"),
                ValueUnitName = "Zelle 9 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen67);
            Sensor sen68 = new Sensor
            {
                Title = "Zelle 10 Ri",
                Channel = 2,
                Order = 32,
                Guid = Guid.Parse("32c38db1-6ca9-4aeb-9729-7bbfa1cd226b"),
                ValueUnitName = "Zelle 10 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen68);
            Sensor sen69 = new Sensor
            {
                Title = "Zelle 11 Ri",
                Channel = 2,
                Order = 33,
                Guid = Guid.Parse("d34cad1f-de0a-4482-8f12-2b98e8a3ca45"),
                ValueUnitName = "Zelle 11 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen69);
            Sensor sen70 = new Sensor
            {
                Title = "Zelle 12 Ri",
                Channel = 2,
                Order = 34,
                Guid = Guid.Parse("6cb72074-0f04-4d91-a319-d5ba7f84ab8e"),
                ValueUnitName = "Zelle 12 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen70);
            Sensor sen71 = new Sensor
            {
                Title = "Zelle 13 Ri",
                Channel = 2,
                Order = 35,
                Guid = Guid.Parse("338ef1a7-4458-4ea1-bc51-dc6f6ee944c7"),
                ValueUnitName = "Zelle 13 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen71);
            Sensor sen72 = new Sensor
            {
                Title = "Zelle 14 Ri",
                Channel = 2,
                Order = 36,
                Guid = Guid.Parse("0942055d-b41b-448e-90d4-4d2c2203cc81"),
                ValueUnitName = "Zelle 14 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen72);
            Sensor sen73 = new Sensor
            {
                Title = "Pack Ri",
                Channel = 2,
                Order = 37,
                Guid = Guid.Parse("7765fecc-2fe1-4ee8-92a8-5169842b4623"),
                ValueUnitName = "Pack Ri",
                ValueUnit = "mOhm",
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhmPack
            };
            // Pack Ri for unit 2 is table entry 75, the last entry in every table: offset 247, 255
            // or 375.
            Sensors.Add(sen73);

            // Sonstiges
            Sensor sen74 = new Sensor
            {
                Title = "TCS Ladung",
                Channel = 2,
                Order = 38,
                Guid = Guid.Parse("02a6ec3a-d96e-41ff-abbb-a0a99a98761e"),
                ValueUnitName = "TCS Ladung",
                ValueUnit = "%",
                ValueSymbol = "%",
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.PowerPercent
            };
            // TCS Ladung for unit 2 is table entry 74: offset 243, 251 or 371.
            Sensors.Add(sen74);


            // Channel 3
            // Value
            Sensor sen75 = new Sensor
            {
                Title = "Spannung Ges",
                Channel = 3,
                Order = 1,
                Guid = Guid.Parse("42fd17b2-d569-422d-a919-9a4177270754"),
                ValueUnitName = "Spannung Ges",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricMilliVoltSystem
            };
            // Spannung Ges holds u_sum = u_1 + u_2; for example, 16.8 and 16.7 give 33.5.
            Sensors.Add(sen75);
            // Spannung K1 is unit 1's u_1. It and K2 form axis group 1, and only this sensor sets
            // that group's OneAxisName.
            Sensor sen76 = new Sensor
            {
                Title = "Spannung K1",
                Channel = 3,
                Order = 2,
                Guid = Guid.Parse("1450db2d-29c6-4d5d-a768-7855a73e9427"),
                ValueUnitName = "Spannung K1",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Spannung",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricMilliVolt
            };
            Sensors.Add(sen76);
            // On channel 3, every K2 value comes from the unit 2 half of the offset table, entries
            // 38 and above.
            Sensor sen77 = new Sensor
            {
                Title = "Spannung K2",
                Channel = 3,
                Order = 3,
                Guid = Guid.Parse("69ed62c3-2901-4e5d-9b65-25f64980240a"),
                ValueUnitName = "Spannung K2",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricMilliVolt
            };
            Sensors.Add(sen77);
            // Strom Ges holds i_sum = i_1 + i_2, computed in ConvertGraphicData from the two
            // divided currents.
            Sensor sen78 = new Sensor
            {
                Title = "Strom Ges",
                Channel = 3,
                Order = 4,
                Guid = Guid.Parse("479a7e93-b45d-4bab-b352-b3c0f2ef9b97"),
                ValueUnitName = "Strom Ges",
                ValueUnit = "A",
                ValueSymbol = "I",
                TypeBase = SensorTypesBase.Current,
                TypeDetail = SensorTypesDetail.ElectricAmpereSystem
            };
            Sensors.Add(sen78);
            // Order on channel 3 counts up without a gap, unlike channels 1 and 2, and ends at 77
            // with TCS Ladung K2.
            Sensor sen79 = new Sensor
            {
                Title = "Strom K1",
                Channel = 3,
                Order = 5,
                Guid = Guid.Parse("cbe10c60-f148-4f25-aa2a-d6946c0649a2"),
                ValueUnitName = "Strom K1",
                ValueUnit = "A",
                ValueSymbol = "I",
                OneAxisName = "Strom",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Current,
                TypeDetail = SensorTypesDetail.ElectricMilliAmpere
            };
            Sensors.Add(sen79);
            Sensor sen80 = new Sensor
            {
                Title = "Strom K2",
                Channel = 3,
                Order = 6,
                Guid = Guid.Parse("76809858-0cf4-4cba-b49d-1acb36102eff"),
                ValueUnitName = "Strom K2",
                ValueUnit = "A",
                ValueSymbol = "I",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Current,
                TypeDetail = SensorTypesDetail.ElectricMilliAmpere
            };
            Sensors.Add(sen80);
            // Channel 3 has no charge total. Ladung K1 and K2 share axis group 3 and carry the two
            // unit values, each scaled by its own flag.
            Sensor sen81 = new Sensor
            {
                Title = "Ladung K1",
                Channel = 3,
                Order = 7,
                Guid = Guid.Parse("6d3d63d2-44df-4982-9b95-08c5988db45c"),
                ValueUnitName = "Ladung K1",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                OneAxisName = "Ladung",
                OneAxisGroup = 3,
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.ElectricMilliAmpereHour
            };
            Sensors.Add(sen81);
            Sensor sen82 = new Sensor
            {
                Title = "Ladung K2",
                Channel = 3,
                Order = 8,
                Guid = Guid.Parse("c9d6fe72-7987-45e1-a171-8a7f7e898b45"),
                ValueUnitName = "Ladung K2",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                OneAxisGroup = 3,
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.ElectricMilliAmpereHour
            };
            Sensors.Add(sen82);
            // Leistung Ges holds p_sum = p_1 + p_2; for example, 42 and 40 give 82.
            Sensor sen83 = new Sensor
            {
                Title = "Leistung Ges",
                Channel = 3,
                Order = 9,
                Guid = Guid.Parse("b52ed213-15b2-4231-92de-527faa226453"),
                ValueUnitName = "Leistung Ges",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SensorTypesBase.Watts,
                TypeDetail = SensorTypesDetail.WattsSystem
            };
            Sensors.Add(sen83);
            Sensor sen84 = new Sensor
            {
                Title = "Leistung K1",
                Channel = 3,
                Order = 10,
                Guid = Guid.Parse("7dec3ad3-426b-4328-a3d4-38689a62461e"),
                ValueUnitName = "Leistung K1",
                ValueUnit = "W",
                ValueSymbol = "P",
                OneAxisName = "Leistung",
                OneAxisGroup = 4,
                TypeBase = SensorTypesBase.Watts,
                TypeDetail = SensorTypesDetail.WattsMilliWatt
            };
            Sensors.Add(sen84);
            Sensor sen85 = new Sensor
            {
                Title = "Leistung K2",
                Channel = 3,
                Order = 11,
                Guid = Guid.Parse("ed23873c-9bec-4e34-9ee7-987f21828482"),
                ValueUnitName = "Leistung K2",
                ValueUnit = "W",
                ValueSymbol = "P",
                OneAxisGroup = 4,
                TypeBase = SensorTypesBase.Watts,
                TypeDetail = SensorTypesDetail.WattsMilliWatt
            };
            Sensors.Add(sen85);

            // Input 
            Sensor sen86 = new Sensor
            {
                Title = "Spannung (In) K1",
                Channel = 3,
                Order = 12,
                Guid = Guid.Parse("b01165b5-c97f-4f14-9550-376ad863184e"),
                ValueUnitName = "Spannung (In) K1",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Spannung (In)",
                OneAxisGroup = 5,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVolt
            };
            // Input voltages stay per unit on the linked channel. uIn_1 and uIn_2 are written
            // separately and never summed.
            Sensors.Add(sen86);
            Sensor sen87 = new Sensor
            {
                Title = "Spannung (In) K2",
                Channel = 3,
                Order = 13,
                Guid = Guid.Parse("e9894b3d-b317-4919-947a-a695c8301bf2"),
                ValueUnitName = "Spannung (In) K2",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 5,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVolt
            };
            Sensors.Add(sen87);
            // Strom (In) K1 and K2 are NULL in the linked row unless the protocol is Ver58.
            Sensor sen88 = new Sensor
            {
                Title = "Strom (In) K1",
                Channel = 3,
                Order = 14,
                Guid = Guid.Parse("a07b60e9-42c6-4188-b1fc-d67b900ebef2"),
                ValueUnitName = "Strom (In) K1",
                ValueUnit = "A",
                ValueSymbol = "I",
                OneAxisName = "Strom (In)",
                OneAxisGroup = 6,
                TypeBase = SensorTypesBase.Current,
                TypeDetail = SensorTypesDetail.ElectricAmpere
            };
            Sensors.Add(sen88);
            Sensor sen89 = new Sensor
            {
                Title = "Strom (In) K2",
                Channel = 3,
                Order = 15,
                Guid = Guid.Parse("f53170d0-b386-48fb-91c1-22403e361c80"),
                ValueUnitName = "Strom (In) K2",
                ValueUnit = "A",
                ValueSymbol = "I",
                OneAxisGroup = 6,
                TypeBase = SensorTypesBase.Current,
                TypeDetail = SensorTypesDetail.ElectricAmpere
            };
            Sensors.Add(sen89);

            // System
            Sensor sen90 = new Sensor
            {
                Title = "Temperatur K1",
                Channel = 3,
                Order = 16,
                Guid = Guid.Parse("30c990f8-9722-4212-a4ca-bd04e04e6302"),
                ValueUnitName = "Temperatur K1",
                ValueUnit = "°C",
                ValueSymbol = "T",
                OneAxisName = "Temperatur",
                OneAxisGroup = 7,
                TypeBase = SensorTypesBase.Temperature,
                TypeDetail = SensorTypesDetail.TemperatureCelsius
            };
            // The two temperatures pass through ParseTemperature separately, each with its own
            // sign and unit word, so a Fahrenheit reading on either unit is converted by itself.
            Sensors.Add(sen90);
            Sensor sen91 = new Sensor
            {
                Title = "Temperatur K2",
                Channel = 3,
                Order = 17,
                Guid = Guid.Parse("a6b8600e-168e-49b7-a7f3-e0c4098391fd"),
                ValueUnitName = "Temperatur K2",
                ValueUnit = "°C",
                ValueSymbol = "T",
                OneAxisGroup = 7,
                TypeBase = SensorTypesBase.Temperature,
                TypeDetail = SensorTypesDetail.TemperatureCelsius
            };
            Sensors.Add(sen91);

            // Zellen Max 28
            // Value
            Sensor sen92 = new Sensor
            {
                Title = "Zelle 1",
                Channel = 3,
                Order = 18,
                Guid = Guid.Parse("109fd55b-e8d8-47a8-9fd5-9f465757c615"),
                ValueUnitName = "Zelle 1",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Zelle 1-28 [V]",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            // Zelle 1 to 28 form axis group 8. Entries 1 to 14 hold tz_1 and 15 to 28 hold tz_2,
            // in that order.
            Sensors.Add(sen92);
            Sensor sen93 = new Sensor
            {
                Title = "Zelle 2",
                Channel = 3,
                Order = 19,
                Guid = Guid.Parse("ce99d2e3-6146-4bfa-b33d-0c0ed8db360f"),
                ValueUnitName = "Zelle 2",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen93);
            Sensor sen94 = new Sensor
            {
                Title = "Zelle 3",
                Channel = 3,
                Order = 20,
                Guid = Guid.Parse("6fa84c12-abeb-4bf3-a86c-796491f87174"),
                ValueUnitName = "Zelle 3",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen94);
            Sensor sen95 = new Sensor
            {
                Title = "Zelle 4",
                Channel = 3,
                Order = 21,
                Guid = Guid.Parse("c3f6e13e-45bf-4f15-a007-22a05ff7b191"),
                ValueUnitName = "Zelle 4",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen95);
            Sensor sen96 = new Sensor
            {
                Title = "Zelle 5",
                Channel = 3,
                Order = 22,
                Guid = Guid.Parse("74ece2f6-9378-4516-be3a-46521ad2d566"),
                ValueUnitName = "Zelle 5",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen96);
            Sensor sen97 = new Sensor
            {
                Title = "Zelle 6",
                Channel = 3,
                Order = 23,
                Guid = Guid.Parse("bf7c0ba7-0fe6-4730-98ec-345653f9afb0"),
                ValueUnitName = "Zelle 6",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen97);
            Sensor sen98 = new Sensor
            {
                Title = "Zelle 7",
                Channel = 3,
                Order = 24,
                Guid = Guid.Parse("f4bb51f0-77c9-4ff3-b39b-d00219876a49"),
                ValueUnitName = "Zelle 7",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen98);
            Sensor sen99 = new Sensor
            {
                Title = "Zelle 8",
                Channel = 3,
                Order = 25,
                Guid = Guid.Parse("366691b9-ef25-40b5-bace-1f160cea5026"),
                ValueUnitName = "Zelle 8",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen99);
            Sensor sen100 = new Sensor
            {
                Title = "Zelle 9",
                Channel = 3,
                Order = 26,
                Guid = Guid.Parse("f87bcade-d3c0-42fe-848f-976bb25a4cb6"),
                ValueUnitName = "Zelle 9",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen100);
            Sensor sen101 = new Sensor
            {
                Title = "Zelle 10",
                Channel = 3,
                Order = 27,
                Guid = Guid.Parse("e9ecff8a-07a9-4750-95fd-e21a301b77de"),
                ValueUnitName = "Zelle 10",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen101);
            Sensor sen102 = new Sensor
            {
                Title = "Zelle 11",
                Channel = 3,
                Order = 28,
                Guid = Guid.Parse("7f18f527-c5bb-4a89-8594-ad0abfc47d30"),
                ValueUnitName = "Zelle 11",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen102);
            Sensor sen103 = new Sensor
            {
                Title = "Zelle 12",
                Channel = 3,
                Order = 29,
                Guid = Guid.Parse("2d6afba4-6384-4677-8c4a-7876c0c368a3"),
                ValueUnitName = "Zelle 12",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen103);
            Sensor sen104 = new Sensor
            {
                Title = "Zelle 13",
                Channel = 3,
                Order = 30,
                Guid = Guid.Parse("150f5ee0-c7d6-424d-84e5-c0db4d815a8b"),
                ValueUnitName = "Zelle 13",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen104);
            Sensor sen105 = new Sensor
            {
                Title = "Zelle 14",
                Channel = 3,
                Order = 31,
                Guid = Guid.Parse("89fb1a87-ce26-4bd0-a247-acb240ad754b"),
                ValueUnitName = "Zelle 14",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen105);
            // Zelle 15 is unit 2's first cell on the linked channel. Its value is tz_2[0], read
            // from table entry 46: offset 187, 195 or 259 depending on protocol.
            Sensor sen106 = new Sensor
            {
                Title = "Zelle 15",
                Channel = 3,
                Order = 32,
                Guid = Guid.Parse("43565cb6-f5ba-4749-b829-8c85e0a7c0dd"),
                ValueUnitName = "Zelle 15",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen106);
            Sensor sen107 = new Sensor
            {
                Title = "Zelle 16",
                Channel = 3,
                Order = 33,
                Guid = Guid.Parse("5b503516-e6cd-4999-b21d-b7dc203c2c24"),
                ValueUnitName = "Zelle 16",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen107);
            Sensor sen108 = new Sensor
            {
                Title = "Zelle 17",
                Channel = 3,
                Order = 34,
                Guid = Guid.Parse("d601cc17-7a00-41e5-b17b-cb5168d8089b"),
                ValueUnitName = "Zelle 17",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen108);
            Sensor sen109 = new Sensor
            {
                Title = "Zelle 18",
                Channel = 3,
                Order = 35,
                Guid = Guid.Parse("422de594-d0d1-49a9-b054-1a761aa1b3a2"),
                ValueUnitName = "Zelle 18",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen109);
            Sensor sen110 = new Sensor
            {
                Title = "Zelle 19",
                Channel = 3,
                Order = 36,
                Guid = Guid.Parse("ae745535-f5cc-4b8f-89d3-5357c192903a"),
                ValueUnitName = "Zelle 19",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen110);
            Sensor sen111 = new Sensor
            {
                Title = "Zelle 20",
                Channel = 3,
                Order = 37,
                Guid = Guid.Parse("2200936b-2e77-4de7-979f-43519004321f"),
                ValueUnitName = "Zelle 20",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen111);
            Sensor sen112 = new Sensor
            {
                Title = "Zelle 21",
                Channel = 3,
                Order = 38,
                Guid = Guid.Parse("38a4bbc5-e3a4-448a-81d9-9f01b6da3911"),
                ValueUnitName = "Zelle 21",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen112);
            Sensor sen113 = new Sensor
            {
                Title = "Zelle 22",
                Channel = 3,
                Order = 39,
                Guid = Guid.Parse("a9bb4ab1-e316-4de6-8b35-cb06df58d98e"),
                ValueUnitName = "Zelle 22",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen113);
            Sensor sen114 = new Sensor
            {
                Title = "Zelle 23",
                Channel = 3,
                Order = 40,
                Guid = Guid.Parse("d9fa2bb0-7c85-4778-a1cf-5fab1066ff69"),
                ValueUnitName = "Zelle 23",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen114);
            Sensor sen115 = new Sensor
            {
                Title = "Zelle 24",
                Channel = 3,
                Order = 41,
                Guid = Guid.Parse("3e0cd4f4-c7a7-4d99-8d09-cf951c8a7a6c"),
                ValueUnitName = "Zelle 24",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen115);
            Sensor sen116 = new Sensor
            {
                Title = "Zelle 25",
                Channel = 3,
                Order = 42,
                Guid = Guid.Parse("b5bd1665-d310-4f52-8a54-e1ec7a16e545"),
                ValueUnitName = "Zelle 25",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen116);
            Sensor sen117 = new Sensor
            {
                Title = "Zelle 26",
                Channel = 3,
                Order = 43,
                Guid = Guid.Parse("adc1a67e-6c41-414c-8c10-50879935c445"),
                ValueUnitName = "Zelle 26",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen117);
            Sensor sen118 = new Sensor
            {
                Title = "Zelle 27",
                Channel = 3,
                Order = 44,
                Guid = Guid.Parse("87a91d3c-ec9f-4f3d-a48c-eaf072c78d7a"),
                ValueUnitName = "Zelle 27",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen118);
            // Zelle 28 is tz_2[13], read from table entry 59: offset 239, 247 or 311.
            Sensor sen119 = new Sensor
            {
                Title = "Zelle 28",
                Channel = 3,
                Order = 45,
                Guid = Guid.Parse("f08ced21-761f-4489-a110-a03490f65a5a"),
                ValueUnitName = "Zelle 28",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.ElectricVoltcell
            };
            Sensors.Add(sen119);
            // Value Ri
            Sensor sen120 = new Sensor
            {
                Title = "Zelle 1 Ri",
                Channel = 3,
                Order = 46,
                Guid = Guid.Parse("d221364a-1561-46ad-a8e0-cd2af1edf9ff"),
                ValueUnitName = "Zelle 1 Ri",
                ValueUnit = "mOhm",
                OneAxisName = "Zelle 1-28 [Ri]",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            // Zelle 1 to 28 Ri form axis group 9 and are written from ri_1 and then ri_2. Under
            // Ver50 and Ver55 all 28 are NULL.
            Sensors.Add(sen120);
            Sensor sen121 = new Sensor
            {
                Title = "Zelle 2 Ri",
                Channel = 3,
                Order = 47,
                Guid = Guid.Parse("996d2235-fa04-4dd0-85ab-4044bc874301"),
                ValueUnitName = "Zelle 2 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen121);
            Sensor sen122 = new Sensor
            {
                Title = "Zelle 3 Ri",
                Channel = 3,
                Order = 48,
                Guid = Guid.Parse("53fc55d5-82ad-4783-b5ed-1d2c20f1f104"),
                ValueUnitName = "Zelle 3 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen122);
            Sensor sen123 = new Sensor
            {
                Title = "Zelle 4 Ri",
                Channel = 3,
                Order = 49,
                Guid = Guid.Parse("ebc45b67-2036-478f-99c2-b10aefc7b51e"),
                ValueUnitName = "Zelle 4 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen123);
            Sensor sen124 = new Sensor
            {
                Title = "Zelle 5 Ri",
                Channel = 3,
                Order = 50,
                Guid = Guid.Parse("385baa6a-b9b5-4a0a-a208-de0d17247407"),
                ValueUnitName = "Zelle 5 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen124);
            Sensor sen125 = new Sensor
            {
                Title = "Zelle 6 Ri",
                Channel = 3,
                Order = 51,
                Guid = Guid.Parse("010fec86-8069-4409-af25-4f42efa1bf52"),
                ValueUnitName = "Zelle 6 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen125);
            Sensor sen126 = new Sensor
            {
                Title = "Zelle 7 Ri",
                Channel = 3,
                Order = 52,
                Guid = Guid.Parse("130322f2-7fa8-40ed-a4cb-228c253cfc93"),
                ValueUnitName = "Zelle 7 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen126);
            Sensor sen127 = new Sensor
            {
                Title = "Zelle 8 Ri",
                Channel = 3,
                Order = 53,
                Guid = Guid.Parse("14638041-918e-4486-83b9-eb757a82e618"),
                ValueUnitName = "Zelle 8 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen127);
            Sensor sen128 = new Sensor
            {
                Title = "Zelle 9 Ri",
                Channel = 3,
                Order = 54,
                Guid = Guid.Parse("f2ea65b8-3f07-4108-9bee-f2f06770c585"),
                ValueUnitName = "Zelle 9 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen128);
            Sensor sen129 = new Sensor
            {
                Title = "Zelle 10 Ri",
                Channel = 3,
                Order = 55,
                Guid = Guid.Parse("55fc96b9-f512-41a1-b1fb-fa5cb862f2b7"),
                ValueUnitName = "Zelle 10 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen129);
            Sensor sen130 = new Sensor
            {
                Title = "Zelle 11 Ri",
                Channel = 3,
                Order = 56,
                Guid = Guid.Parse("194e5828-324d-40c2-9fc8-93b3069c0e5c"),
                ValueUnitName = "Zelle 11 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen130);
            Sensor sen131 = new Sensor
            {
                Title = "Zelle 12 Ri",
                Channel = 3,
                Order = 57,
                Guid = Guid.Parse("d3555de6-07c3-4080-a187-0c581e581e76"),
                ValueUnitName = "Zelle 12 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen131);
            Sensor sen132 = new Sensor
            {
                Title = "Zelle 13 Ri",
                Channel = 3,
                Order = 58,
                Guid = Guid.Parse("cb02f6aa-6e3f-4e29-9f50-de20c06ce11c"),
                ValueUnitName = "Zelle 13 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen132);
            Sensor sen133 = new Sensor
            {
                Title = "Zelle 14 Ri",
                Channel = 3,
                Order = 59,
                Guid = Guid.Parse("b627c17e-eed5-4ab0-9b02-ebcf89bd1be1"),
                ValueUnitName = "Zelle 14 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen133);
            // Zelle 15 Ri is ri_2[0], table entry 60, which is offset 315 under Ver58.
            Sensor sen134 = new Sensor
            {
                Title = "Zelle 15 Ri",
                Channel = 3,
                Order = 60,
                Guid = Guid.Parse("9b7f0daf-7e37-4e9c-b5f3-f158af353232"),
                ValueUnitName = "Zelle 15 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen134);
            Sensor sen135 = new Sensor
            {
                Title = "Zelle 16 Ri",
                Channel = 3,
                Order = 61,
                Guid = Guid.Parse("ba8d1eef-2f7b-4187-8606-8cfa51805e0b"),
                ValueUnitName = "Zelle 16 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen135);
            Sensor sen136 = new Sensor
            {
                Title = "Zelle 17 Ri",
                Channel = 3,
                Order = 62,
                Guid = Guid.Parse("17b5f27a-b0a4-427e-9264-311e30dcbe5a"),
                ValueUnitName = "Zelle 17 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen136);
            Sensor sen137 = new Sensor
            {
                Title = "Zelle 18 Ri",
                Channel = 3,
                Order = 63,
                Guid = Guid.Parse("5d24f868-72bc-4da4-8865-5cf19f99fc26"),
                ValueUnitName = "Zelle 18 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen137);
            Sensor sen138 = new Sensor
            {
                Title = "Zelle 19 Ri",
                Channel = 3,
                Order = 64,
                Guid = Guid.Parse("d3d91b24-fd7c-4df9-91ec-83ddf1e79f52"),
                ValueUnitName = "Zelle 19 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen138);
            Sensor sen139 = new Sensor
            {
                Title = "Zelle 20 Ri",
                Channel = 3,
                Order = 65,
                Guid = Guid.Parse("d7c567b5-5d31-4f5b-84ad-c6b52fc35ccd"),
                ValueUnitName = "Zelle 20 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen139);
            Sensor sen140 = new Sensor
            {
                Title = "Zelle 21 Ri",
                Channel = 3,
                Order = 66,
                Guid = Guid.Parse("fb5f6ecd-6911-4124-9c69-0d4916f7ab84"),
                ValueUnitName = "Zelle 21 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen140);
            Sensor sen141 = new Sensor
            {
                Title = "Zelle 22 Ri",
                Channel = 3,
                Order = 67,
                Guid = Guid.Parse("5c9bf698-0cc4-4a99-a4f6-989add5ce800"),
                ValueUnitName = "Zelle 22 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen141);
            Sensor sen142 = new Sensor
            {
                Title = "Zelle 23 Ri",
                Channel = 3,
                Order = 68,
                Guid = Guid.Parse("d5543966-15bb-485a-a6d8-c11347f600d1"),
                ValueUnitName = "Zelle 23 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen142);
            Sensor sen143 = new Sensor
            {
                Title = "Zelle 24 Ri",
                Channel = 3,
                Order = 69,
                Guid = Guid.Parse("c7998739-0113-40a3-880d-0e9ea94aa466"),
                ValueUnitName = "Zelle 24 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen143);
            Sensor sen144 = new Sensor
            {
                Title = "Zelle 25 Ri",
                Channel = 3,
                Order = 70,
                Guid = Guid.Parse("4920f583-2d61-40d0-8f62-c7ecd1ae091e"),
                ValueUnitName = "Zelle 25 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen144);
            Sensor sen145 = new Sensor
            {
                Title = "Zelle 26 Ri",
                Channel = 3,
                Order = 71,
                Guid = Guid.Parse("9982fe47-397c-43e5-8992-73c70d4fc102"),
                ValueUnitName = "Zelle 26 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen145);
            Sensor sen146 = new Sensor
            {
                Title = "Zelle 27 Ri",
                Channel = 3,
                Order = 72,
                Guid = Guid.Parse("8458ef8e-205a-4cf8-a12b-b0d9a9893ba0"),
                ValueUnitName = "Zelle 27 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen146);
            Sensor sen147 = new Sensor
            {
                Title = "Zelle 28 Ri",
                Channel = 3,
                Order = 73,
                Guid = Guid.Parse("d932dbf3-c6d5-46a7-949f-1a4cdd8d5a22"),
                ValueUnitName = "Zelle 28 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhm
            };
            Sensors.Add(sen147);
            // Pack Ri K1 is riPack_1 from table entry 37: offset 127, 131 or 191.
            Sensor sen148 = new Sensor
            {
                Title = "Pack Ri K1",
                Channel = 3,
                Order = 74,
                Guid = Guid.Parse("a7ebf1a0-5c8a-42f5-ada3-c9d6aef8901f"),
                ValueUnitName = "Pack Ri K1",
                ValueUnit = "mOhm",
                OneAxisName = "Pack Ri",
                OneAxisGroup = 10,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhmPack
            };
            Sensors.Add(sen148);
            // Pack Ri K2 is riPack_2 from table entry 75, the last field of each table: offset
            // 247, 255 or 375.
            Sensor sen149 = new Sensor
            {
                Title = "Pack Ri K2",
                Channel = 3,
                Order = 75,
                Guid = Guid.Parse("dcc1320a-7fdc-4d15-aaea-b931b2c56f7d"),
                ValueUnitName = "Pack Ri K2",
                ValueUnit = "mOhm",
                OneAxisGroup = 10,
                TypeBase = SensorTypesBase.Resistance,
                TypeDetail = SensorTypesDetail.ResistanceMilliOhmPack
            };
            Sensors.Add(sen149);

            // Sonstiges
            Sensor sen150 = new Sensor
            {
                Title = "TCS Ladung K1",
                Channel = 3,
                Order = 76,
                Guid = Guid.Parse("3c85bd17-fb1a-4b60-9e75-470b5064579e"),
                ValueUnitName = "TCS Ladung K1",
                ValueUnit = "%",
                ValueSymbol = "%",
                OneAxisName = "TCS Ladung",
                OneAxisGroup = 11,
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.PowerPercent
            };
            // TCS Ladung K1 is tcs_1 from table entry 36: offset 123, 127 or 187.
            Sensors.Add(sen150);
            // TCS Ladung K2 is tcs_2 from table entry 74: offset 243, 251 or 371. Its Order of 77
            // equals the number of measurement columns on channel 3.
            Sensor sen151 = new Sensor
            {
                Title = "TCS Ladung K2",
                Channel = 3,
                Order = 77,
                Guid = Guid.Parse("c490789e-9a1e-44de-a441-41a5b2652aac"),
                ValueUnitName = "TCS Ladung K2",
                ValueUnit = "%",
                ValueSymbol = "%",
                OneAxisGroup = 11,
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.PowerPercent
            };
            Sensors.Add(sen151);

            #endregion
            #region Source

            // Both serial back ends use 9600 baud, 8 data bits, no parity, one stop bit and
            // byte-wise processing with code page 1252 for turning bytes into the characters that
            // HandleRawData inspects.
            this.Sources = new List<SyleNo.DsCore>();

            // Src Serial
            var s1 = new SyleNo.DsSerial
                         {
                             Baudrate = 9600,
                             DataBits = 8,
                             Parity = Parity.None,
                             StopBits = StopBits.One,
                             DataProcessorType = SyleNo.DataProcessorTypes.Byte,
                             Encoding = Encoding.GetEncoding(1252)
                         };

            // When enumSource is set, the constructor only enumerates the available serial
            // devices.
            if (enumSource)
                s1.UpdateDevices(true, false); // enum only

            // The Windows serial source is added first, and SourceUsed takes index 0 below, so the
            // order of these Add calls decides the default source.
            this.Sources.Add(s1);

            // Src Serial Linux
            var s2 = new SyleNo.DsSerialLinux
                         {
                             Serial =
            {
                BaudRate = 9600,
                DataBits = 8,
                Parity = Parity.None,
                StopBits = StopBits.One,
            },
                             DataProcessorType = SyleNo.DataProcessorTypes.Byte,
                             Encoding = Encoding.GetEncoding(1252)
                         };

            // The Linux source sets the same port values through its nested Serial object rather
            // than through its own properties.
            this.Sources.Add(s2);

            // The Windows serial source is used by default. The Linux source is only an
            // alternative in the list.
            this.SourceUsed = this.Sources[0];
            #endregion

            // Both lists get one entry per channel, so indices 0–2 are valid in CheckDatasetChange
            // and GetDatasetName.
            this.DatasetChange.AddRange(new bool[ChannelCount]);
            // Both lists start with default entries, false flags and null names. A null
            // DatasetName makes CheckDatasetChange start a dataset for that channel on its first
            // logged telegram.
            this.DatasetName.AddRange(new string[ChannelCount]);

            // This runs after the sensors and channel lists are set up.
            this.CreateDataToMultiSql();
        }

        #endregion

        #region Implement DeviceBase

        /// <summary>
        /// Daten Prüfung VOR verarbeitung der Datei
        /// </summary>
        /// <remarks>nur bei Stream in Datei verfügbar</remarks>
        /// <param name="file">Aktuell geöffnete Datei</param>
        /// <returns>Prüfung OK</returns>
        public override bool PreCheckFile(string file)
        {
            // Accepts every file. No content check runs before file processing for this device.
            return true;
        }

        /// <summary>
        /// Actions after acquisition is started.
        /// </summary>
        /// <returns>true if successfully</returns>
        public override bool ActionAfterStart()
        {
            // Reports success straight away. The state arrays are not reset here, so they keep any
            // values from an earlier run of the same instance.
            return true;
        }

        /// <summary>
        /// Actions before acquisition is stopped.
        /// </summary>
        public override void ActionBeforeStop()
        {
        }

        /// <summary>
        /// Erstellt MultiSQL-Insert-String
        /// </summary>
        /// <param name="channelId">ID des Kanals für diesen MultiSQL-Insert-String</param>
        public override void CreateDbMultiInsertStart(int channelId)
        {
            // The header is built once per channel, and its column count must equal the number of
            // values a row supplies. That is 40 for ids 0 and 1 (Date, 37 measurements, Break,
            // BreakName) and 80 for id 2 (Date, 77 measurements, two break columns).
            var sb = new StringBuilder();
            // The column lists below must match the value order built in ConvertGraphicData and
            // AppendChannel. A change on one side must be made on the other.
            sb.Append("INSERT INTO " + DbDataTableList[channelId]);
            // Date is the first column. Its value is supplied through AddTimeValue in
            // AddChannelValues, not through the string that ConvertGraphicData builds.
            sb.Append(" (`Date`,");
            // channelId is zero-based: 0 and 1 are the separate units and 2 is the linked view.
            // Ids outside 0 to 2 match no case.
            switch (channelId)
            {
                // 37 measurement columns in sensor order: 7 scalars, 14 cell voltages, 14 cell Ri,
                // then Pack Ri and TCS Ladung.
                case 0: // CH1
                    sb.Append("`Spannung`,`Strom`,`Ladung`,`Leistung`,`Spannung (In)`,`Strom (In)`,`Temperatur`,");
                    sb.Append("`Zelle 1`,`Zelle 2`,`Zelle 3`,`Zelle 4`,`Zelle 5`,`Zelle 6`,`Zelle 7`,");
                    sb.Append("`Zelle 8`,`Zelle 9`,`Zelle 10`,`Zelle 11`,`Zelle 12`,`Zelle 13`,`Zelle 14`,");
                    sb.Append("`Zelle 1 Ri`,`Zelle 2 Ri`,`Zelle 3 Ri`,`Zelle 4 Ri`,`Zelle 5 Ri`,`Zelle 6 Ri`,`Zelle 7 Ri`,");
                    sb.Append("`Zelle 8 Ri`,`Zelle 9 Ri`,`Zelle 10 Ri`,`Zelle 11 Ri`,`Zelle 12 Ri`,`Zelle 13 Ri`,`Zelle 14 Ri`,");
                    sb.Append("`Pack Ri`,`TCS Ladung`");
                    break;
                // Unit 2 uses the same column names as unit 1. Only the target table,
                // DbDataTableList[1], differs.
                case 1: // CH2
                    sb.Append("`Spannung`,`Strom`,`Ladung`,`Leistung`,`Spannung (In)`,`Strom (In)`,`Temperatur`,");
                    sb.Append("`Zelle 1`,`Zelle 2`,`Zelle 3`,`Zelle 4`,`Zelle 5`,`Zelle 6`,`Zelle 7`,");
                    sb.Append("`Zelle 8`,`Zelle 9`,`Zelle 10`,`Zelle 11`,`Zelle 12`,`Zelle 13`,`Zelle 14`,");
                    sb.Append("`Zelle 1 Ri`,`Zelle 2 Ri`,`Zelle 3 Ri`,`Zelle 4 Ri`,`Zelle 5 Ri`,`Zelle 6 Ri`,`Zelle 7 Ri`,");
                    sb.Append("`Zelle 8 Ri`,`Zelle 9 Ri`,`Zelle 10 Ri`,`Zelle 11 Ri`,`Zelle 12 Ri`,`Zelle 13 Ri`,`Zelle 14 Ri`,");
                    sb.Append("`Pack Ri`,`TCS Ladung`");
                    break;
                // Linked view: 17 scalars, 28 cell voltages, 28 cell Ri, then two Pack Ri and two
                // TCS columns, 77 in all.
                case 2: // CH3
                    sb.Append("`Spannung Ges`,`Spannung K1`,`Spannung K2`,`Strom Ges`,`Strom K1`,`Strom K2`,");
                    sb.Append("`Ladung K1`,`Ladung K2`,`Leistung Ges`,`Leistung K1`,`Leistung K2`,`Spannung (In) K1`,`Spannung (In) K2`,");
                    sb.Append("`Strom (In) K1`,`Strom (In) K2`,`Temperatur K1`,`Temperatur K2`,");
                    // Zelle 15 to 28 receive tz_2 in ConvertGraphicData, so on this channel Zelle
                    // 15 is unit 2's first cell.
                    sb.Append("`Zelle 1`,`Zelle 2`,`Zelle 3`,`Zelle 4`,`Zelle 5`,`Zelle 6`,`Zelle 7`,`Zelle 8`,`Zelle 9`,`Zelle 10`,`Zelle 11`,`Zelle 12`,`Zelle 13`,`Zelle 14`,");
                    sb.Append("`Zelle 15`,`Zelle 16`,`Zelle 17`,`Zelle 18`,`Zelle 19`,`Zelle 20`,`Zelle 21`,`Zelle 22`,`Zelle 23`,`Zelle 24`,`Zelle 25`,`Zelle 26`,`Zelle 27`,`Zelle 28`,");
                    sb.Append("`Zelle 1 Ri`,`Zelle 2 Ri`,`Zelle 3 Ri`,`Zelle 4 Ri`,`Zelle 5 Ri`,`Zelle 6 Ri`,`Zelle 7 Ri`,`Zelle 8 Ri`,`Zelle 9 Ri`,`Zelle 10 Ri`,`Zelle 11 Ri`,`Zelle 12 Ri`,`Zelle 13 Ri`,`Zelle 14 Ri`,");
                    sb.Append("`Zelle 15 Ri`,`Zelle 16 Ri`,`Zelle 17 Ri`,`Zelle 18 Ri`,`Zelle 19 Ri`,`Zelle 20 Ri`,`Zelle 21 Ri`,`Zelle 22 Ri`,`Zelle 23 Ri`,`Zelle 24 Ri`,`Zelle 25 Ri`,`Zelle 26 Ri`,`Zelle 27 Ri`,`Zelle 28 Ri`,");
                    sb.Append("`Pack Ri K1`,`Pack Ri K2`,`TCS Ladung K1`,`TCS Ladung K2`");
                    break;
            }


            // Break and BreakName are always the last two columns, matching AddChannelValues.
            sb.Append(",`Break`,`BreakName`) VALUES ");
            // Begin receives the whole header ending in VALUES. AddChannelValues later adds rows
            // for this channel to the same DbDataMultiInsert entry, selected by the same channel
            // id.
            DbDataMultiInsert[channelId].Begin(sb.ToString());
        }

        /// <summary>
        /// Datenanforderung mittels Timer
        /// </summary>
        public override void RequireDataWithTimer(SyleNo.DataPackage dataPackage)
        {}
	
		///<summary>
		///Bereinigung von Rohdaten
		///</summary>
        public override void HandleRawData(SyleNo.DataPackage dataPackage)
		{
			// Only telegrams made up entirely of hex digits, CR, form feed and 0x06 are decoded.
			// Any other character leaves Protocol at Unknown, which makes CheckValidData reject
			// the package.
			if (!Regex.Match(dataPackage.DataString, @"[^0-9a-fA-F\r\f\x06]+").Success)
			{
				// The 0x06 bytes are removed before any offset is read, because every Substring
				// position below counts from a string that no longer contains them.
				dataPackage.DataString = dataPackage.DataString.Replace(Convert.ToChar(0x06).ToString(CultureInfo.InvariantCulture), string.Empty);
				
				
			    // The protocol is reset first, so a firmware value outside every range below
			    // leaves it Unknown instead of keeping the previous telegram's protocol.
			    Protocol = ProtocolType.Unknown;

                // Prüfe Protokoll
                // A telegram too short to hold the word has firmware 0 and stays Unknown.
                int firm = dataPackage.DataString.Length < 15 ? 0 : int.Parse(dataPackage.DataString.Substring(11, 4), System.Globalization.NumberStyles.HexNumber);
                // The ranges are half-open and do not overlap, so at most one of these assignments
                // applies. For example, hex "0037" = 55 gives Ver55, and 60 or above stays
                // Unknown.
                if (firm >= 50 && firm < 55)
                    Protocol = ProtocolType.Ver50;
                // For example, a firmware word of hex 0039 (57) falls in this range and selects
                // the Ver55 offsets.
                if (firm >= 55 && firm < 58)
                    Protocol = ProtocolType.Ver55;
                // Firmware 58 or 59, such as hex 003A, selects Ver58. Its last field ends at
                // character 379, so among the lengths CheckValidData accepts only 396 holds a
                // complete Ver58 telegram.
                if (firm >= 58 && firm < 60)
                    Protocol = ProtocolType.Ver58;
			}
			else
			{
				// Clearing the protocol here also makes CheckValidLogData and ConvertGraphicData
				// stop at their Unknown case for this package.
				Protocol = ProtocolType.Unknown;
			}
		}
		
		/// <summary>
		/// Datenpaket auf Gültigkeit prüfen
		/// </summary>
		/// <returns>Datenpaket ist gültig</returns>
		public override bool CheckValidData(SyleNo.DataPackage dataPackage)
		{
		    // A telegram is accepted only with one of the three known lengths, a leading form
		    // feed, a trailing CR and a protocol already set by HandleRawData. HandleRawData
		    // therefore has to run before this check.
		    bool isValid = 
                   	(new[] { 268, 276, 396 }.Contains(dataPackage.DataString.Length)
						&& dataPackage.DataString.StartsWith(Convert.ToChar(0x0C).ToString(CultureInfo.InvariantCulture))
						&& dataPackage.DataString.EndsWith(Convert.ToChar(0x0D).ToString(CultureInfo.InvariantCulture))
						&& Protocol != ProtocolType.Unknown);
		    // A rejection is only logged here. The method leaves Protocol and every state array
		    // unchanged.
		    if (!isValid)
		    {
                LvLogger.Logger.Device.LogWarning("Hyp28s - CheckValidData = false");
		    }

		    return isValid;
		}

		/// <summary>
		/// Header-Zeile aus Datei holen.
		/// </summary>
		/// <param name="dataPackage"></param>
		public override void HandleHeaderLine(SyleNo.DataPackage dataPackage)
		{
		}

		/// <summary>
		/// Ausbau der Datanbank
		/// </summary>
		/// <param name="dataPackage">benötigte Variablen</param>
		public override void ExtendDatabase(SyleNo.DataPackage dataPackage)
		{
		}

		/// <summary>
		/// Sensoren neu konfigurieren
		/// </summary>
		/// <param name="dataPackage"></param>
		public override void SensorReconfig(SyleNo.DataPackage dataPackage)
		{}

		/// <summary>
		/// Datenpaket auf Gültigkeit prüfen
		/// </summary>
		/// <returns>Datenpaket ist gültig</returns>
		public override bool CheckValidLogData(SyleNo.DataPackage dataPackage)
		{
		    // Logging continues only while either unit reports mode 1, 2, 7 or 8, which GetName
		    // names Charge, Discharge, Balancing and Store.
		    int[] modlist = {1, 2, 7, 8};
            // Networked is reset on every telegram so an Unknown protocol, which returns early,
            // never keeps an older linked state.
            Networked = false;

            // Each case reads mode, status and cycle as three consecutive 4-digit words per unit.
            // Only the start offsets differ: 27 and 147 under Ver50, 27 and 151 under Ver55, 31
            // and 215 under Ver58.
            switch (Protocol)
            {
                case ProtocolType.Unknown:
                    // The firmware field at offset 11 is logged so the unsupported value can be
                    // seen.
                    LvLogger.Logger.Device.LogWarning("Unknown Protocol Type : " + dataPackage.DataString.Substring(11, 4));
                    // Returning here skips the mode check. The akt* arrays keep the previous
                    // telegram's values, and Networked stays false.
                    return false;
                // Under Ver50, unit 2's block starts 120 characters after unit 1's (147 - 27), the
                // same spacing the Ver50 offset table in ConvertGraphicData uses (143 - 23).
                case ProtocolType.Ver50:
                    // Hole Operating Mode
                    aktOpMode[0] = int.Parse(dataPackage.DataString.Substring(27, 4), System.Globalization.NumberStyles.HexNumber);
                    aktStatus[0] = int.Parse(dataPackage.DataString.Substring(31, 4), System.Globalization.NumberStyles.HexNumber);
                    aktCycle[0] = int.Parse(dataPackage.DataString.Substring(35, 4), System.Globalization.NumberStyles.HexNumber);

                    aktOpMode[1] = int.Parse(dataPackage.DataString.Substring(147, 4), System.Globalization.NumberStyles.HexNumber);
                    aktStatus[1] = int.Parse(dataPackage.DataString.Substring(151, 4), System.Globalization.NumberStyles.HexNumber);
                    aktCycle[1] = int.Parse(dataPackage.DataString.Substring(155, 4), System.Globalization.NumberStyles.HexNumber);

                    // A value of 1 at offset 19 marks the two units as linked. All values then go
                    // to channel 3 instead of channels 1 and 2.
                    Networked = int.Parse(dataPackage.DataString.Substring(19, 4), System.Globalization.NumberStyles.HexNumber) == 1;
                    break;
                // Ver55 keeps unit 1's words at 27, 31 and 35, but unit 2's sit 4 characters later
                // than under Ver50. That matches the extra charge flag word that
                // ConvertGraphicData reads at offset 55.
                case ProtocolType.Ver55:
                    // Hole Operating Mode
                    aktOpMode[0] = int.Parse(dataPackage.DataString.Substring(27, 4), System.Globalization.NumberStyles.HexNumber);
                    aktStatus[0] = int.Parse(dataPackage.DataString.Substring(31, 4), System.Globalization.NumberStyles.HexNumber);
                    aktCycle[0] = int.Parse(dataPackage.DataString.Substring(35, 4), System.Globalization.NumberStyles.HexNumber);

                    aktOpMode[1] = int.Parse(dataPackage.DataString.Substring(151, 4), System.Globalization.NumberStyles.HexNumber);
                    aktStatus[1] = int.Parse(dataPackage.DataString.Substring(155, 4), System.Globalization.NumberStyles.HexNumber);
                    aktCycle[1] = int.Parse(dataPackage.DataString.Substring(159, 4), System.Globalization.NumberStyles.HexNumber);

                    // The linked flag is at offset 19 under all three protocols. Any value other
                    // than 1, for example 0 or 2, counts as not linked.
                    Networked = int.Parse(dataPackage.DataString.Substring(19, 4), System.Globalization.NumberStyles.HexNumber) == 1;
                    break;
                // Ver58 moves unit 1's words 4 characters later (31, 35, 39) than the older
                // protocols, and unit 2's start at 215.
                case ProtocolType.Ver58:
                    // Hole Operating Mode
                    aktOpMode[0] = int.Parse(dataPackage.DataString.Substring(31, 4), System.Globalization.NumberStyles.HexNumber);
                    aktStatus[0] = int.Parse(dataPackage.DataString.Substring(35, 4), System.Globalization.NumberStyles.HexNumber);
                    aktCycle[0] = int.Parse(dataPackage.DataString.Substring(39, 4), System.Globalization.NumberStyles.HexNumber);

                    aktOpMode[1] = int.Parse(dataPackage.DataString.Substring(215, 4), System.Globalization.NumberStyles.HexNumber);
                    aktStatus[1] = int.Parse(dataPackage.DataString.Substring(219, 4), System.Globalization.NumberStyles.HexNumber);
                    aktCycle[1] = int.Parse(dataPackage.DataString.Substring(223, 4), System.Globalization.NumberStyles.HexNumber);

                    Networked = int.Parse(dataPackage.DataString.Substring(19, 4), System.Globalization.NumberStyles.HexNumber) == 1;
                    break;
            }

		    // The package is valid if either unit is in a logged mode, so one idle unit does not
		    // block the other.
		    bool isValid = (modlist.Contains(aktOpMode[0]) || modlist.Contains(aktOpMode[1]));
            // For example, a telegram with unit 1 in mode 0 and unit 2 in mode 5 (Finished) fails
            // here, because neither mode is in {1, 2, 7, 8}.
            if (!isValid)
            {
                LvLogger.Logger.Device.LogWarning("Hyp28s - CheckValidLogData = false");
            }
            return isValid;
		}

		/// <summary>
		/// Aktion noch vor der Konvertierung
		/// </summary>
		public override void PreConvert(SyleNo.DataPackage dataPackage)
		{}

		/// <summary>
		/// Überprüfen ob ein neuer Datensatz vorhanden ist
		/// </summary>
		/// <returns>true wenn ein neuer Datensatz vorhanden ist</returns>
		public override bool CheckDatasetChange(SyleNo.DataPackage dataPackage)
		{
            // This list differs from the one in CheckValidLogData. It includes Finished (5) but
            // not Balancing (7), so a balancing run never starts a new dataset, while a finished
            // state can.
            int[] modlist = {1, 2, 5, 8};
            // When a unit's mode is not in the list, its DatasetChange flag is written as false,
            // not left from the previous telegram.
            bool isNewSet = false;

            // In linked operation only channel 3's flag is set, but it is driven by unit 1's state
            // in index 0. Channels 1 and 2 are then not touched by this method.
            if (Networked)
            {
                // Unit 2's mode is ignored while linked. If unit 1's mode is outside the list,
                // channel 3's flag ends false even when unit 2 is active.
                if (modlist.Contains(aktOpMode[0]))
                {
                    // A new dataset starts when channel 3 has no name yet, or when mode, status or
                    // cycle differ from the previous telegram.
                    isNewSet = !(base.DatasetName[2] != null && aktOpMode[0] == lastOpMode[0] && aktStatus[0] == lastStatus[0] && aktCycle[0] == lastCycle[0]);
                    // A gap of more than 10 s since the last accepted telegram also starts a new
                    // dataset. On the first call lastOkData is DateTime.MinValue, so this is
                    // always true then.
                    if (DateTime.Now.Subtract(lastOkData[0]).TotalSeconds > 10) isNewSet = true;

                    if (isNewSet) LvLogger.Logger.Device.LogVerbose("Hyp28s - New Dataset on Channel 3");
                }
                base.DatasetChange[2] = isNewSet;
            }
            else
            {
                if (modlist.Contains(aktOpMode[0]))
                {
                    // The same rule is applied to each unit separately, using its own state index.
                    isNewSet = !(base.DatasetName[0] != null && aktOpMode[0] == lastOpMode[0] && aktStatus[0] == lastStatus[0] && aktCycle[0] == lastCycle[0]);
                    // For example, two telegrams 12 seconds apart with identical mode, status and
                    // cycle still start a new dataset, because 12 is more than 10.
                    if (DateTime.Now.Subtract(lastOkData[0]).TotalSeconds > 10) isNewSet = true;

                    if (isNewSet) LvLogger.Logger.Device.LogVerbose("Hyp28s - New Dataset on Channel 1");
                }
                // A unit in Balancing (7) passes CheckValidLogData but gets false here. Its rows
                // are still written, with NULL break columns and no new name.
                base.DatasetChange[0] = isNewSet;

                // The flag is cleared so channel 2's decision does not inherit channel 1's result.
                isNewSet = false;
                if (modlist.Contains(aktOpMode[1]))
                {
                    // For example, unit 2 moves from Charge status 1 to Finished status 2. The
                    // mode differs, so isNewSet is true and GetDatasetName names channel 2
                    // "Finished CCCV Full".
                    isNewSet = !(base.DatasetName[1] != null && aktOpMode[1] == lastOpMode[1] && aktStatus[1] == lastStatus[1] && aktCycle[1] == lastCycle[1]);
                    if (DateTime.Now.Subtract(lastOkData[1]).TotalSeconds > 10) isNewSet = true;

                    if (isNewSet) LvLogger.Logger.Device.LogVerbose("Hyp28s - New Dataset on Channel 2");
                }
                base.DatasetChange[1] = isNewSet;
            }

		    // Set Last Stats in variables
            lastOpMode[0] = aktOpMode[0];
            // The current values are copied into last* on every call, whichever branch ran, so the
            // next call compares against this telegram.
            lastOpMode[1] = aktOpMode[1];
            lastStatus[0] = aktStatus[0];
            lastStatus[1] = aktStatus[1];
            lastCycle[0] = aktCycle[0];
            lastCycle[1] = aktCycle[1];
            // Both timestamps are refreshed on every call, including for a unit whose mode was not
            // in the list.
            lastOkData[0] = DateTime.Now;
            lastOkData[1] = DateTime.Now;

            // Returns true if any of the three channels begins a new dataset.
            return ((base.DatasetChange[0] || base.DatasetChange[1]) || base.DatasetChange[2]);
		}

        /// <summary>
        /// Builds a dataset name from the mode and status codes. An unmatched code becomes a text
        /// containing the raw number instead of throwing.
        /// </summary>
        private string GetName(int mode, int status)
        {
            string res;
            // The outer switch picks a base text from the mode, and the inner switches append the
            // status text after a space. For example, mode 1 with status 5 gives "Charge CVCC".
            switch (mode)
            {
                // Mode 0 has texts for statuses 0 and 1 only. Any other status is appended as its
                // decimal number after the fixed unknown-status text.
                case 0x00:
                    res = "No Operation";
                    switch (status)
                    {
                        case 0x00:
                            res += " Auto finihed";
                            break;
                        case 0x01:
                            res += " Key stop";
                            break;
                        default:
                            res += " UNKNWON STATUS : " + status;
                            break;
                    }
                    break;
                // Charge has texts for statuses 0 to 5. Discharge below stops at 4, so a discharge
                // status of 5 falls to the default text.
                case 0x01:
                    res = "Charge";
                    switch (status)
                    {
                        case 0x00:
                            res += " Automatic";
                            break;
                        case 0x01:
                            res += " Normal";
                            break;
                        case 0x02:
                            res += " Linear";
                            break;
                        case 0x03:
                            res += " Solo";
                            break;
                        case 0x04:
                            res += " SYNC Mode";
                            break;
                        case 0x05:
                            res += " CVCC";
                            break;
                        default:
                            res += " UNKNWON STATUS : " + status;
                            break;
                    }
                    break;
                case 0x02:
                    res = "Discharge";
                    switch (status)
                    {
                        case 0x00:
                            res += " Automatic";
                            break;
                        case 0x01:
                            res += " Normal";
                            break;
                        case 0x02:
                            res += " Linear";
                            break;
                        case 0x03:
                            res += " Solo";
                            break;
                        case 0x04:
                            res += " SYNC Mode";
                            break;
                        default:
                            res += " UNKNWON STATUS : " + status;
                            break;
                    }
                    break;
                case 0x03:
                    // Modes 3, 4, 7 and 8 carry no status text, so the status is ignored for them.
                    res = "Delay time";
                    break;
                case 0x04:
                    res = "Pause time (charger too hot)";
                    break;
                // Finished (5) is in CheckDatasetChange's mode list, so a unit entering it can
                // start a dataset named after its end reason; status 0 gives "Finished
                // Delta-peak". CheckValidLogData does not list 5, so such a telegram is kept only
                // when the other unit is in a logged mode.
                case 0x05:
                    res = "Finished";
                    switch (status)
                    {
                        case 0x00:
                            res += " Delta-peak";
                            break;
                        case 0x01:
                            res += " Zero delta-peak";
                            break;
                        case 0x02:
                            res += " CCCV Full";
                            break;
                        case 0x03:
                            res += " Cut-off discharge";
                            break;
                        case 0x04:
                            res += " Temp";
                            break;
                        case 0x05:
                            res += " Max cap";
                            break;
                        case 0x06:
                            res += " Flat limited";
                            break;
                        case 0x07:
                            res += " Time limited";
                            break;
                        case 0x08:
                            res += " Charge rate";
                            break;
                        default:
                            res += " UNKNWON STATUS : " + status;
                            break;
                    }
                    break;
                // Error has the widest status table, 0x00 to 0x0D (0 to 13). Status 14 or above
                // gives the default text with the number.
                case 0x06:
                    res = "Error";
                    switch (status)
                    {
                        case 0x00:
                            res += " Input V";
                            break;
                        case 0x01:
                            res += " No battery";
                            break;
                        case 0x02:
                            res += " Reverse polarity";
                            break;
                        case 0x03:
                            res += " Open circuit";
                            break;
                        case 0x04:
                            res += " Circuit";
                            break;
                        case 0x05:
                            res += " Battery V low";
                            break;
                        case 0x06:
                            res += " Battery V high";
                            break;
                        case 0x07:
                            res += " Temp Sensor";
                            break;
                        case 0x08:
                            res += " Temp Low";
                            break;
                        case 0x09:
                            res += " Temp High";
                            break;
                        case 0x0A:
                            res += " Internal Temp";
                            break;
                        case 0x0B:
                            res += " Over V";
                            break;
                        case 0x0C:
                            res += " Sync";
                            break;
                        case 0x0D:
                            res += " Calibration";
                            break;
                        default:
                            res += " UNKNWON STATUS : " + status;
                            break;
                    }
                    break;
                case 0x07:
                    res = "Balancing";
                    break;
                // Store (8) is in both mode lists, so a unit in this mode keeps rows logging and
                // can also start a new dataset.
                case 0x08:
                    res = "Store";
                    break;
                // An unknown mode is shown in decimal, so mode 9 yields "UNKNOWN MODE : 9". Every
                // path assigns res, so this method never returns null.
                default:
                    res = "UNKNOWN MODE : " + mode;
                    break;
            }
            return res;
        }

        /// <summary>
		/// Aktion zum setzen des neuen Dataset-Name
		/// </summary>
		/// <param name="dataPackage"></param>
		public override void GetDatasetName(SyleNo.DataPackage dataPackage)
		{
            // Names are set only for channels flagged by CheckDatasetChange, so a name stays
            // unchanged for the rest of a run.
            if (base.DatasetChange[0])
            {
                // The name comes from the same akt* values that set the change flag, so it
                // describes the unit's state in the first telegram of the dataset.
                base.DatasetName[0] = GetName(aktOpMode[0], aktStatus[0]);
                LvLogger.Logger.Device.LogVerbose("Hyp28s - Dataset Name for Ch1 : " + base.DatasetName[0]);
            }
		    if (base.DatasetChange[1])
		    {
                base.DatasetName[1] = GetName(aktOpMode[1], aktStatus[1]);
                LvLogger.Logger.Device.LogVerbose("Hyp28s - Dataset Name for Ch2 : " + base.DatasetName[1]);
		    }

            if (base.DatasetChange[2])
            {
                // Channel 3 is named from unit 1's mode and status, matching how its dataset
                // change is detected.
                base.DatasetName[2] = GetName(aktOpMode[0], aktStatus[0]);
                LvLogger.Logger.Device.LogVerbose("Hyp28s - Dataset Name for Ch3 : " + base.DatasetName[2]);
            }

		}

		/// <summary>
		/// Prüfung ob Daten für Statistikgraphen vorhanden sind
		/// </summary>
		/// <returns></returns>
		public override bool CheckValidGraphicData(SyleNo.DataPackage dataPackage)
		{
            // Accepts every package at this step. The protocol is checked again inside
            // ConvertGraphicData, which returns early for Unknown.
            return true;
		}

		/// <summary>
		/// Konvertierung von Daten für Statistikgraphen
		/// </summary>
		public override void ConvertGraphicData(SyleNo.DataPackage dataPackage)
		{
		    // One builder per channel. Only the builders for channels that actually write a row
		    // are filled, and the rest are dropped when the method returns.
		    StringBuilder sbC1 = new StringBuilder();
		    StringBuilder sbC2 = new StringBuilder();
		    StringBuilder sbC3 = new StringBuilder();

            // Each entry in part is the character offset of a 4-hex-digit field. Entries 0–37
            // describe unit 1 and 38–75 describe unit 2 in the same layout: input voltage, input
            // current, output voltage, current, charge, temperature value/sign/unit, 14 cell
            // voltages, 14 cell Ri, TCS, and pack Ri. The value -1 means the field does not exist
            // in that protocol.
            int[] part = new int[0];
		    // This is a multiplier for the charge value. It stays 1 unless the telegram sets the
		    // flag, and then charge is scaled by 10.
		    int chargeMult1 = 1;
		    int chargeMult2 = 1;

            // The switch picks the offset table and the charge flags. Ver50 has no flag word, so
            // both multipliers stay 1 under that protocol.
            switch (Protocol)
            {
                // Returning before any field is parsed means no channel gets a row for this
                // package.
                case ProtocolType.Unknown:
                    LvLogger.Logger.Device.LogWarning("Unknown Protocol Type : " + dataPackage.DataString.Substring(11, 4));
                    return;
                case ProtocolType.Ver50:
                    // Ver50 and Ver55 carry no input current, cell Ri or temperature sign/unit
                    // fields, so those entries are -1.
                    part = new[] { 23, -1, 43, 47, 51, 55, 59, 63, 67, 71, 75, 79, 83, 87, 91, 95, 99, 103, 107, 111, 115, 119, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 123, 127, 143, -1, 163, 167, 171, 175, 179, 183, 187, 191, 195, 199, 203, 207, 211, 215, 219, 223, 227, 231, 235, 239, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 243, 247 };
                    // In the Ver50 table, unit 2 starts at 143, 120 characters after unit 1's
                    // input voltage at 23, the same spacing as the mode words in
                    // CheckValidLogData.
                    break;
                case ProtocolType.Ver55:
                    // The Ver55 table matches Ver50 up to the charge word at 51 and then skips the
                    // flag word at 55. Unit 2 starts at 147.
                    part = new[] { 23, -1, 43, 47, 51, 59, 63, 67, 71, 75, 79, 83, 87, 91, 95, 99, 103, 107, 111, 115, 119, 123, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 127, 131, 147, -1, 167, 171, 175, 183, 187, 191, 195, 199, 203, 207, 211, 215, 219, 223, 227, 231, 235, 239, 243, 247, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 251, 255 };
                    // The charge scale flag is read from a per-unit field whose offset depends on
                    // the protocol.
                    if (int.Parse(dataPackage.DataString.Substring(55, 4), NumberStyles.HexNumber) == 1) chargeMult1 = 10;
                    // Unit 2's flag sits 124 characters after unit 1's (55 + 124 = 179), the same
                    // spacing as the Ver55 mode words (27 and 151).
                    if (int.Parse(dataPackage.DataString.Substring(179, 4), NumberStyles.HexNumber) == 1) chargeMult2 = 10;
                    break;
                case ProtocolType.Ver58:
                    // Only Ver58 provides every field, and its offsets fit inside the
                    // 396-character telegram.
                    part = new[] { 23, 27, 47, 51, 55, 63, 67, 71, 75, 79, 83, 87, 91, 95, 99, 103, 107, 111, 115, 119, 123, 127, 131, 135, 139, 143, 147, 151, 155, 159, 163, 167, 171, 175, 179, 183, 187, 191, 207, 211, 231, 235, 239, 247, 251, 255, 259, 263, 267, 271, 275, 279, 283, 287, 291, 295, 299, 303, 307, 311, 315, 319, 323, 327, 331, 335, 339, 343, 347, 351, 355, 359, 363, 367, 371, 375 };
                    // Under Ver58, unit 1's flag at 59 lies between charge (55) and temperature
                    // (63), and unit 2's at 243 lies between 239 and 247.
                    if (int.Parse(dataPackage.DataString.Substring(59, 4), NumberStyles.HexNumber) == 1) chargeMult1 = 10;
                    if (int.Parse(dataPackage.DataString.Substring(243, 4), NumberStyles.HexNumber) == 1) chargeMult2 = 10;
                    break;
            }

            string data = dataPackage.DataString;

            // Kanal 1
            double uIn_1 = ParseHex(data, part[0]) / 1000;
            // A -1 offset yields null, and null / 1000 stays null. The column is then written by
            // AppendNullable.
            double? iIn_1 = ParseHexOptional(data, part[1]) / 1000;
            // ParseHex returns a double, so dividing by 1000 keeps the decimals; a raw 16800 gives
            // 16.8.
            double u_1 = ParseHex(data, part[2]) / 1000;
            // Currents use the same scale, so a raw 5000 gives 5. The word is read unsigned, 0 to
            // 65535, so a negative current cannot be represented.
            double i_1 = ParseHex(data, part[3]) / 1000;
            // Charge is not divided. For example, "01F4" = 500 gives 500 or, with the flag set,
            // 5000.
            double q_1 = ParseHex(data, part[4]) * chargeMult1;
            // Under Ver50 and Ver55 the sign and unit offsets are -1. ParseTemperature only checks
            // the value offset, so any offset passed here must exist in the telegram.
            double tr_1 = ParseTemperature(data, part[5], part[6], part[7]);
            // Unit 1's 14 cell voltages come from table entries 8 to 21, each divided by 1000
            // inside ParseCells.
            double[] tz_1 = ParseCells(data, part, 8);
            // Entries 22 to 35 hold cell Ri. Under Ver50 and Ver55 all 14 are -1, so ri_1 becomes
            // 14 nulls.
            double?[] ri_1 = ParseOptionalCells(data, part, 22);
            // TCS is kept raw, without scaling, for the percentage column.
            double? tcs_1 = ParseHexOptional(data, part[36]);
            // Pack Ri is also kept raw, the same way as the per-cell Ri values.
            double? riPack_1 = ParseHexOptional(data, part[37]);

            // Kanal 2
            double uIn_2 = ParseHex(data, part[38]) / 1000;
            double? iIn_2 = ParseHexOptional(data, part[39]) / 1000;
            double u_2 = ParseHex(data, part[40]) / 1000;
            double i_2 = ParseHex(data, part[41]) / 1000;
            // Unit 2 uses its own multiplier, so one unit's charge can be scaled by 10 while the
            // other's is not.
            double q_2 = ParseHex(data, part[42]) * chargeMult2;
            double tr_2 = ParseTemperature(data, part[43], part[44], part[45]);
            // Unit 2's cells use entries 46 to 59, unit 1's layout shifted by 38 table entries.
            double[] tz_2 = ParseCells(data, part, 46);
            double?[] ri_2 = ParseOptionalCells(data, part, 60);
            double? tcs_2 = ParseHexOptional(data, part[74]);
            double? riPack_2 = ParseHexOptional(data, part[75]);

            // Gesamt
            double p_1 = u_1 * i_1;
            double p_2 = u_2 * i_2;
            // p_sum adds the two computed powers, for example 42 + 40 = 82.
            double p_sum = p_1 + p_2;
            double u_sum = u_1 + u_2;
            // i_sum adds the two currents in the same way. All three totals are written only on
            // channel 3.
            double i_sum = i_1 + i_2;

            // Linked operation writes one row to channel 3. Otherwise each unit writes its own row
            // to channel 1 or 2.
            if (Networked)
            {
                // Rows are written only while unit 1's mode is nonzero, which excludes No
                // Operation (0).
                if (aktOpMode[0] > 0)
                {
                    // The leading comma separates these values from the Date column, which comes
                    // first in the insert header.
                    sbC3.Append(",");
                    // The append order must match the column list for channel 3 in
                    // CreateDbMultiInsertStart, with 17 scalars, then 28 cells, 28 Ri values, 2
                    // pack Ri values and 2 TCS values.
                    AppendValue(sbC3, u_sum);
                    AppendValue(sbC3, u_1);
                    AppendValue(sbC3, u_2);
                    AppendValue(sbC3, i_sum);
                    AppendValue(sbC3, i_1);
                    AppendValue(sbC3, i_2);
                    // Charge goes in per unit only, and no charge total is computed.
                    AppendValue(sbC3, q_1);
                    AppendValue(sbC3, q_2);
                    AppendValue(sbC3, p_sum);
                    AppendValue(sbC3, p_1);
                    AppendValue(sbC3, p_2);
                    AppendValue(sbC3, uIn_1);
                    AppendValue(sbC3, uIn_2);
                    // The input currents are nullable because only Ver58 sends them.
                    // AppendNullable writes NULL for the other protocols.
                    AppendNullable(sbC3, iIn_1);
                    AppendNullable(sbC3, iIn_2);
                    AppendValue(sbC3, tr_1);
                    AppendValue(sbC3, tr_2);
                    // Unit 1's 14 cells fill Zelle 1 to 14, and unit 2's fill Zelle 15 to 28.
                    foreach (double cell in tz_1) AppendValue(sbC3, cell);
                    foreach (double cell in tz_2) AppendValue(sbC3, cell);
                    // Under Ver50 and Ver55 these two loops write 28 NULL entries.
                    foreach (double? ri in ri_1) AppendNullable(sbC3, ri);
                    foreach (double? ri in ri_2) AppendNullable(sbC3, ri);
                    // Pack Ri comes before TCS here, as in the channel 3 column list.
                    // AppendChannel uses the same order for the single units.
                    AppendNullable(sbC3, riPack_1);
                    AppendNullable(sbC3, riPack_2);
                    AppendNullable(sbC3, tcs_1);
                    AppendNullable(sbC3, tcs_2);
                    // Break columns are appended last because the column header ends with Break
                    // and BreakName.
                    AddChannelValues(sbC3, 2, dataPackage);
                }
            }
            else
            {
                // Each unit's row is written on its own terms. An idle unit (mode 0) writes
                // nothing while the other unit still writes.
                if (aktOpMode[0] > 0)
                {
                    // This order must match the column list for channels 1 and 2 in
                    // CreateDbMultiInsertStart.
                    AppendChannel(sbC1, u_1, i_1, q_1, p_1, uIn_1, iIn_1, tr_1, tz_1, ri_1, riPack_1, tcs_1);
                    AddChannelValues(sbC1, 0, dataPackage);
                }
                if (aktOpMode[1] > 0)
                {
                    // Unit 2's row goes to builder sbC2 and multi-insert index 1.
                    AppendChannel(sbC2, u_2, i_2, q_2, p_2, uIn_2, iIn_2, tr_2, tz_2, ri_2, riPack_2, tcs_2);
                    AddChannelValues(sbC2, 1, dataPackage);
                }
            }
		}

        /// <summary>
        /// Liest einen 4-stelligen Hex-Wert
        /// </summary>
        private static double ParseHex(string data, int position)
        {
            // Reads exactly 4 hex characters. An offset past the end of the data throws from
            // Substring.
            return int.Parse(data.Substring(position, 4), NumberStyles.HexNumber);
        }

        /// <summary>
        /// Liest einen 4-stelligen Hex-Wert, falls die Position vorhanden ist
        /// </summary>
        private static double? ParseHexOptional(string data, int position)
        {
            // -1 marks a field that the current protocol does not send.
            if (position == -1)
                return null;
            // The unsigned 4-digit value, 0 to 65535, becomes a double? through the implicit
            // int-to-nullable conversion.
            return int.Parse(data.Substring(position, 4), NumberStyles.HexNumber);
        }

        /// <summary>
        /// Liest die Temperatur inkl. Vorzeichen und Einheit (°C / °F)
        /// </summary>
        private static double ParseTemperature(string data, int valuePosition, int signPosition, int unitPosition)
        {
            // Returns 0 when the telegram has no temperature field.
            if (valuePosition == -1)
                return 0;

            // The value is in tenths of a degree. A sign field of 0 makes it negative.
            double temp = ParseHex(data, valuePosition) / 10;
            // Any sign word other than 0 leaves the value positive. For example, value 235 with
            // sign word 0 gives -23.5.
            if (ParseHex(data, signPosition) == 0)
                temp = temp * (-1);
            // A unit field of 1 means Fahrenheit, which is converted to Celsius. For example, 986
            // → 98.6 → 37.0.
            if (ParseHex(data, unitPosition) == 1)
                temp = (temp - 32) * 5 / 9;
            return temp;
        }

        /// <summary>
        /// Liest 14 Zellspannungen in V
        /// </summary>
        private static double[] ParseCells(string data, int[] part, int start)
        {
            // Always 14 cells per unit. The caller's part table must hold 14 offsets starting at
            // start.
            double[] cells = new double[14];
            for (int n = 0; n < cells.Length; n++)
                cells[n] = ParseHex(data, part[start + n]) / 1000;
            return cells;
        }

        /// <summary>
        /// Liest 14 optionale Werte (Zell-Ri)
        /// </summary>
        private static double?[] ParseOptionalCells(string data, int[] part, int start)
        {
            // A slot is null wherever the table entry is -1, so the array length stays 14 under
            // every protocol and the row's value count does not change with the protocol.
            double?[] cells = new double?[14];
            for (int n = 0; n < cells.Length; n++)
                cells[n] = ParseHexOptional(data, part[start + n]);
            return cells;
        }

        /// <summary>
        /// en-GB formats with a decimal point, as the SQL literal needs. The trailing comma expects
        /// another value to follow, which the break columns always provide.
        /// </summary>
        private static void AppendValue(StringBuilder sb, double value)
        {
            // Every number is written as a quoted SQL literal. For example, 4.15 becomes '4.15',
            // and 1234.5 becomes '1234.5' because the default numeric format uses no group
            // separator.
            sb.Append("'" + value.ToString(DbCulture) + "',");
        }

        /// <summary>
        /// Writes the same quoted literal as AppendValue, or SQL NULL when there is no value. The
        /// space after its comma does not change the SQL.
        /// </summary>
        private static void AppendNullable(StringBuilder sb, double? value)
        {
            if (value.HasValue)
                sb.Append("'" + value.Value.ToString(DbCulture) + "', ");
            else
                sb.Append("NULL, ");
        }

        /// <summary>
        /// Werte eines einzelnen Ladeausgangs anhängen
        /// </summary>
        private static void AppendChannel(StringBuilder sb, double u, double i, double q, double p, double uIn, double? iIn, double temp, double[] cells, double?[] ri, double? riPack, double? tcs)
        {
            // Writes the 37 values in the column order of channels 1 and 2. Each helper leaves a
            // trailing separator, so AddChannelValues can append the break columns directly.
            sb.Append(",");
            AppendValue(sb, u);
            AppendValue(sb, i);
            AppendValue(sb, q);
            AppendValue(sb, p);
            AppendValue(sb, uIn);
            AppendNullable(sb, iIn);
            AppendValue(sb, temp);
            foreach (double cell in cells) AppendValue(sb, cell);
            foreach (double? r in ri) AppendNullable(sb, r);
            AppendNullable(sb, riPack);
            // TCS comes last, so the next text in the row is the break marker from
            // AddChannelValues.
            AppendNullable(sb, tcs);
        }

        /// <summary>
        /// Break-Informationen anhängen und Werte an den MultiSQL-Insert übergeben
        /// </summary>
        private void AddChannelValues(StringBuilder sb, int channelId, SyleNo.DataPackage dataPackage)
        {
            // The break marker and the dataset name are written only on the row that starts a new
            // dataset. Other rows get NULL for both columns.
            if (base.DatasetChange[channelId])
                sb.Append("'1','" + base.DatasetName[channelId] + "'");
            else
                sb.Append("NULL,NULL");

            // The receive time goes into the Date column before the remaining values are added.
            base.DbDataMultiInsert[channelId].AddTimeValue(dataPackage.ReceiveTime);
            // AddValues receives the whole value string, which starts with a comma and ends with
            // the break columns, for example ",'16.8','5',...,'1','Charge Normal'".
            base.DbDataMultiInsert[channelId].AddValues(sb.ToString());
        }

		/// <summary>
		/// Konvertierung von Daten für nicht Statistikgraphen
		/// </summary>
		public override void ConvertNoGraphic(SyleNo.DataPackage dataPackage)
		{}

		/// <summary>
		/// Aktion nach der Konvertierung
		/// </summary>
		public override void PostConvert(SyleNo.DataPackage dataPackage)
		{}

		/// <summary>
		/// Aktion wenn keine Log-Daten vorhanden sind
		/// </summary>
		public override void HandleNoLogData(SyleNo.DataPackage dataPackage)
		{}

		/// <summary>
		/// Aktion bei ungültigen Datensätzen.
		/// </summary>
		public override void HandleInvalidData(SyleNo.DataPackage dataPackage)
		{
            // Logs the whole package string, so the rejected telegram can be inspected from the
            // log.
            LvLogger.Logger.Device.LogWarning("Hyp28s - Data invalid : " + dataPackage.DataString);
		}

		/// <summary>
		/// Speichern von bestimmten Settings
		/// </summary>
		public override void SaveToXml()
		{}

		/// <summary>
		/// Laden von bestimmten Settings
		/// </summary>
		public override void LoadFromXml()
		{}

		#region Toolbox
        /// <summary>
        /// Öffnent eine Einstell-Dialog
        /// </summary>
        public override void ShowToolbox()
        { }
        #endregion

        #endregion
    }
}
