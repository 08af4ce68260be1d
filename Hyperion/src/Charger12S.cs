/*
 * Reads status packets from a charger with two outputs over a serial line and turns them into SQL
 * value rows for three tables: one per output and one for both outputs run linked. Each package
 * needs this order: HandleRawData picks the packet layout from the version field and keeps it in
 * Protocol. CheckValidData tests length, frame characters and that the layout is known.
 * CheckValidLogData reads mode, status and cycle of both outputs and sets Networked.
 * CheckDatasetChange compares these with the previous package to set the DatasetChange flags, and
 * GetDatasetName names the new datasets. ConvertGraphicData decodes the readings through a
 * per-layout offset table and appends rows whose value order must match the column lists from
 * CreateDbMultiInsertStart.
 */
using SyleNo;
using LvLogger;
using SolsaFen.Device;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Hyperion
{
    /// <summary>
    /// Index 0 and 1 of the per-output state arrays, of DatasetChange, DatasetName and
    /// DbDataMultiInsert stand for output 1 and output 2. Index 2 of the dataset lists and insert
    /// builders is the linked view. It is fed only by packages where Networked is true, and it
    /// takes its mode and status from output 1.
    /// </summary>
    public class Charger12S : DeviceBase
    {
        /// <summary>
        /// Packet layouts the decoder knows. The value chosen in HandleRawData decides which hex
        /// offsets CheckValidLogData and ConvertGraphicData read. A new layout therefore needs a
        /// member here, a range test in HandleRawData, a case in both switches and, if its length
        /// differs, an entry in the length list of CheckValidData.
        /// </summary>
        private enum ProtocolType
        {
            /// <summary>
            /// Set when a package fails the character test in HandleRawData or its version falls in
            /// no range. CheckValidData then rejects the package, and CheckValidLogData and
            /// ConvertGraphicData log the version digits and return at once.
            /// </summary>
            Unknown,
            /// <summary>
            /// Layout of exactly 153 characters with spaces between fields. Its mode, status and
            /// cycle fields are two hex digits each. It is told apart from the newer layouts only
            /// by that length and the presence of a space.
            /// </summary>
            Old,
            Ver32,
            Ver33,
            Ver4X,
            Ver50,
            Ver55,
            Ver58,
        }

        /// <summary>
        /// Mode code of output 1 (index 0) and output 2 (index 1) for the current package, written
        /// by CheckValidLogData. It is read by CheckDatasetChange, by GetDatasetName through
        /// GetName and by ConvertGraphicData, which writes no row for an output whose mode is 0.
        /// </summary>
        private int[] aktOpMode;
        /// <summary>
        /// State of the previous package. CheckDatasetChange compares the akt arrays with these and
        /// then copies the akt values over, so after each call the two arrays agree until the next
        /// package is read.
        /// </summary>
        private int[] lastOpMode;
        private int[] aktStatus;
        private int[] lastStatus;
        /// <summary>
        /// Cycle counter of each output as read from the package. A change in this value alone is
        /// enough to open a new dataset.
        /// </summary>
        private int[] aktCycle;
        private int[] lastCycle;
        /// <summary>
        /// Time of the previous CheckDatasetChange call, stored for both outputs on every call. A
        /// gap of more than 10 seconds opens a new dataset even when mode, status and cycle have
        /// not changed.
        /// </summary>
        private DateTime[] lastOkData;

        /// <summary>
        /// Layout of the package being processed. HandleRawData writes it, and the later steps read
        /// it. Nothing else resets it, so each step sees whatever the most recent HandleRawData
        /// call chose.
        /// </summary>
        private ProtocolType Protocol { get; set; }
        /// <summary>
        /// True when the two outputs run linked. Their data then goes only to the combined table at
        /// index 2 instead of the two per-output tables. CheckValidLogData clears it and sets it
        /// again for every package.
        /// </summary>
        private bool Networked { get; set; }

        /// <summary>
        /// The enumSource flag only decides whether the serial source looks for ports during
        /// construction; all other setup is the same. CreateDataToMultiSql is called last, after
        /// the sensors, sources and three-entry dataset lists are in place.
        /// </summary>
        public Charger12S(string connStrinng, bool enumSource)
            : base(connStrinng)
        {
            // Every state array has two slots, one per output: index 0 is output 1 and index 1 is
            // output 2.
            this.aktOpMode = new[] { 0, 0 };
            // The last arrays start at -1, a value that parsing two or four hex digits never
            // yields. The first package therefore always differs from the stored state and opens a
            // dataset on every output whose mode qualifies.
            this.lastOpMode = new[] { -1, -1 };
            this.aktStatus = new[] { 0, 0 };
            this.lastStatus = new[] { -1, -1 };
            this.aktCycle = new[] { 0, 0 };
            this.lastCycle = new[] { -1, -1 };
            // Both timestamps start at construction time, so a first package arriving more than 10
            // seconds later also counts as a change through the time rule alone.
            this.lastOkData = new[] { DateTime.Now, DateTime.Now };

            #region Device Informations

            // Descriptive metadata for the host program; none of these values is read by the
            // decoding methods of this class.
            this.Locked = true;
            this.Title = "Hyperion Base 12S";
            this.Guid = Guid.Parse("{33A8E0A5-9983-4323-AAAD-F746D6809C5D}");
            this.Version = "1.0";
            this.LastUpdated = null;
            this.Developer = "John Doe";
            this.WebLink = String.Empty;
            this.Status = null;
            this.Description = "Base Implementation for all Hyperion Charger which support 12S.\r\n" +
                               "This includes linked charger (6S+6S).";
            this.Vendor = "Hyperion";
            this.VendorLink = "http://www.vendor.example/";
            this.DeviceLink = String.Empty;
            this.WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            this.MetaTags = new List<String>() { "John", "Hyperion", "12S" };

            #endregion Device Informations

            #region Location

            this.LocationName = "Hyperion HK Ltd.";
            this.LocationPhysical = true;
            this.LocationOutdoor = false;
            this.LocationStatic = true;
            this.LocationLatitude = 0;
            this.LocationLongitude = 0;
            this.LocationElevation = 0;
            this.LocationWaypoints = new List<object>();

            #endregion Location

            #region Channels & Sensors

            // Three logical channels: output 1, output 2 and the linked view of both. The Channel
            // numbers on the sensors below start at 1, while the table, dataset and insert lists
            // are indexed from 0.
            this.ChannelCount = 3;

            #region Sensors

            // Sensors are added in a fixed order, and the index of each is noted beside its Add.
            // Their Titles are the same strings as the column names in CreateDbMultiInsertStart,
            // so renaming a sensor here means renaming its column there too.
            this.Sensors = new List<Sensor>();

            // create sensors
            //Channel
            Sensor chan1Volt = new Sensor { Title = "Spannung", Channel = 1, Order = 1, Guid = Guid.Parse("1441514f-72f2-4bdc-8783-cf5883bc8126"), ValueUnitName = "Spannung", ValueUnit = "V", ValueSymbol = "U", TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.BatteryMeasure, };
            // Order runs 1 to 4 and then continues at 6 with the input values, so no sensor of
            // this channel has Order 5.
            Sensor chan1Amp = new Sensor { Title = "Strom", Channel = 1, Order = 2, Guid = Guid.Parse("d653b8c1-7644-4e63-9625-86898da16a6e"), ValueUnitName = "Strom", ValueUnit = "A", ValueSymbol = "I", TypeBase = SensorTypesBase.Current, TypeDetail = SensorTypesDetail.BatteryDischargeCurrent, };
            Sensor chan1Capa = new Sensor { Title = "Ladung", Channel = 1, Order = 3, Guid = Guid.Parse("beab6c9a-e9e5-4988-97e5-97f687564506"), ValueUnitName = "Ladung", ValueUnit = "mAh", ValueSymbol = "Q", TypeBase = SensorTypesBase.Capacity, TypeDetail = SensorTypesDetail.BatteryDischarge, };
            Sensor chan1Power = new Sensor { Title = "Leistung", Channel = 1, Order = 4, Guid = Guid.Parse("7e004251-ab24-490a-a58f-487952701d0a"), ValueUnitName = "Leistung", ValueUnit = "W", ValueSymbol = "P", TypeBase = SensorTypesBase.Power, TypeDetail = SensorTypesDetail.BatteryDischargePower, };
            // The two "(In)" sensors get their values from the first two offset slots of each
            // output in ConvertGraphicData. Both are scaled by 1000 like the battery values. The
            // current is stored as NULL on layouts whose offset table has -1 in that slot.
            Sensor chan1InputV = new Sensor { Title = "Spannung (In)", Channel = 1, Order = 6, Guid = Guid.Parse("9603ed22-75cf-4fbb-a8c6-15a99a8e7dc3"), ValueUnitName = "Spannung (In)", ValueUnit = "V", ValueSymbol = "U", TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Calculation, };
            Sensor chan1InputA = new Sensor { Title = "Strom (In)", Channel = 1, Order = 7, Guid = Guid.Parse("27f83c8c-f4c5-42c4-9f0f-a5860d019b05"), ValueUnitName = "Strom (In)", ValueUnit = "A", ValueSymbol = "I", TypeBase = SensorTypesBase.Current, TypeDetail = SensorTypesDetail.Calculated, };
            Sensor chan1Temp = new Sensor { Title = "Temperatur", Channel = 1, Order = 8, Guid = Guid.Parse("741989cf-4970-450b-ab34-ed9061923af7"), ValueUnitName = "Temperatur", ValueUnit = "°C", ValueSymbol = "T", TypeBase = SensorTypesBase.Temperature, TypeDetail = SensorTypesDetail.Temperature, };
            // Sensors are grouped by OneAxisGroup, and only the first member of a group sets
            // OneAxisName, which names the whole group; here that is the six cell voltages of
            // group 1.
            Sensor chan1VC1 = new Sensor { Title = "Zelle 1", Channel = 1, Order = 9, Guid = Guid.Parse("f95dab1f-c038-4e05-b565-9edd5fc29315"), ValueUnitName = "Zelle 1", ValueUnit = "V", ValueSymbol = "U", OneAxisName = "Zelle 1-6 [V]", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan1VC2 = new Sensor { Title = "Zelle 2", Channel = 1, Order = 10, Guid = Guid.Parse("ebc32483-fc2f-4e28-8cde-26eb980dc9dc"), ValueUnitName = "Zelle 2", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan1VC3 = new Sensor { Title = "Zelle 3", Channel = 1, Order = 11, Guid = Guid.Parse("03a7e47d-ca70-4cbd-bcf7-4b418c760fdb"), ValueUnitName = "Zelle 3", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan1VC4 = new Sensor { Title = "Zelle 4", Channel = 1, Order = 12, Guid = Guid.Parse("a28e5216-1032-44ea-84d8-a56c95813ff3"), ValueUnitName = "Zelle 4", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan1VC5 = new Sensor { Title = "Zelle 5", Channel = 1, Order = 13, Guid = Guid.Parse("ebc35080-9dc1-45c0-a542-09533217102e"), ValueUnitName = "Zelle 5", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan1VC6 = new Sensor { Title = "Zelle 6", Channel = 1, Order = 14, Guid = Guid.Parse("02cf7f98-a919-4a8f-b12c-6444bdb08326"), ValueUnitName = "Zelle 6", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            // The six Ri sensors form group 2 and have no ValueSymbol. Their values are the raw
            // integers from the package, written without scaling. Only the Ver58 layout has these
            // fields; for every other layout the columns get NULL.
            Sensor chan1RC1 = new Sensor { Title = "Zelle 1 Ri", Channel = 1, Order = 15, Guid = Guid.Parse("1f100d4d-9d96-4cbb-939d-8916ad2db037"), ValueUnitName = "Zelle 1 Ri", ValueUnit = "mOhm", OneAxisName = "Zelle 1-6 [Ri]", OneAxisGroup = 2, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan1RC2 = new Sensor { Title = "Zelle 2 Ri", Channel = 1, Order = 16, Guid = Guid.Parse("6d1da8f8-131a-4664-a528-bd816065749f"), ValueUnitName = "Zelle 2 Ri", ValueUnit = "mOhm", OneAxisGroup = 2, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan1RC3 = new Sensor { Title = "Zelle 3 Ri", Channel = 1, Order = 17, Guid = Guid.Parse("df68ca85-907b-422e-9066-af27976f552e"), ValueUnitName = "Zelle 3 Ri", ValueUnit = "mOhm", OneAxisGroup = 2, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan1RC4 = new Sensor { Title = "Zelle 4 Ri", Channel = 1, Order = 18, Guid = Guid.Parse("8e7717b8-6481-41f4-8ce3-1972583c54d0"), ValueUnitName = "Zelle 4 Ri", ValueUnit = "mOhm", OneAxisGroup = 2, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan1RC5 = new Sensor { Title = "Zelle 5 Ri", Channel = 1, Order = 19, Guid = Guid.Parse("8661a8e3-2211-4675-9bfa-32b32e49ad52"), ValueUnitName = "Zelle 5 Ri", ValueUnit = "mOhm", OneAxisGroup = 2, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan1RC6 = new Sensor { Title = "Zelle 6 Ri", Channel = 1, Order = 20, Guid = Guid.Parse("6973d715-a445-4ebf-827d-c86e1f51c164"), ValueUnitName = "Zelle 6 Ri", ValueUnit = "mOhm", OneAxisGroup = 2, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            // Pack Ri has a field only from the Ver50 layout on and is written as the raw integer;
            // older layouts leave its column NULL.
            Sensor chan1PackRi = new Sensor { Title = "Pack Ri", Channel = 1, Order = 21, Guid = Guid.Parse("0b109375-6f96-48df-9dc5-df95361c4a26"), ValueUnitName = "Pack Ri", ValueUnit = "mOhm", TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedInternalResistance };
            // TCS Ladung has a field from the Ver4X layout on and is written unscaled; Old, Ver32
            // and Ver33 packages leave it NULL.
            Sensor chan1Tcs = new Sensor { Title = "TCS Ladung", Channel = 1, Order = 22, Guid = Guid.Parse("0079abff-b356-4d7c-8ad0-6994a78a383d"), ValueUnitName = "TCS Ladung", ValueUnit = "%", ValueSymbol = "%", TypeBase = SensorTypesBase.Capacity, TypeDetail = SensorTypesDetail.BatteryCapacity, };

            // Indexes 0 to 20 belong to output 1. Output 2 repeats the same 21 sensors at 21 to
            // 41, and the linked view follows at 42 to 86.
            this.Sensors.Add(chan1Volt);  // 0
            this.Sensors.Add(chan1Amp);  // 1
            this.Sensors.Add(chan1Capa);  // 2
            this.Sensors.Add(chan1Power);  // 3
            this.Sensors.Add(chan1InputV);  // 4
            this.Sensors.Add(chan1InputA);  // 5
            this.Sensors.Add(chan1Temp);  // 6
            this.Sensors.Add(chan1VC1);  // 7
            this.Sensors.Add(chan1VC2);  // 8
            this.Sensors.Add(chan1VC3);  // 9
            this.Sensors.Add(chan1VC4);  // 10
            this.Sensors.Add(chan1VC5);  // 11
            this.Sensors.Add(chan1VC6);  // 12
            this.Sensors.Add(chan1RC1);  // 13
            this.Sensors.Add(chan1RC2);  // 14
            this.Sensors.Add(chan1RC3);  // 15
            this.Sensors.Add(chan1RC4);  // 16
            this.Sensors.Add(chan1RC5);  // 17
            this.Sensors.Add(chan1RC6);  // 18
            this.Sensors.Add(chan1PackRi);  // 19
            this.Sensors.Add(chan1Tcs);   // 20

            //Channel
            Sensor chan2Volt = new Sensor { Title = "Spannung", Channel = 2, Order = 1, Guid = Guid.Parse("b7608397-9ec6-4495-9f3a-b433af8dcdaa"), ValueUnitName = "Spannung", ValueUnit = "V", ValueSymbol = "U", TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.BatteryMeasure, };
            // Output 2 mirrors output 1 field for field, with its own Guids. Its values come from
            // the second half of the offset table in ConvertGraphicData, slots 22 to 43.
            Sensor chan2Amp = new Sensor { Title = "Strom", Channel = 2, Order = 2, Guid = Guid.Parse("eef265da-37a7-4907-ae66-1db5b68a5217"), ValueUnitName = "Strom", ValueUnit = "A", ValueSymbol = "I", TypeBase = SensorTypesBase.Current, TypeDetail = SensorTypesDetail.BatteryDischargeCurrent, };
            Sensor chan2Capa = new Sensor { Title = "Ladung", Channel = 2, Order = 3, Guid = Guid.Parse("b81dfb8c-7230-4b99-bfe5-5bfa24bcf132"), ValueUnitName = "Ladung", ValueUnit = "mAh", ValueSymbol = "Q", TypeBase = SensorTypesBase.Capacity, TypeDetail = SensorTypesDetail.BatteryDischarge, };
            Sensor chan2Power = new Sensor { Title = "Leistung", Channel = 2, Order = 4, Guid = Guid.Parse("d18c1535-3a3b-467c-9ea8-6afa1ab43b31"), ValueUnitName = "Leistung", ValueUnit = "W", ValueSymbol = "P", TypeBase = SensorTypesBase.Power, TypeDetail = SensorTypesDetail.BatteryDischargePower, };
            Sensor chan2InputV = new Sensor { Title = "Spannung (In)", Channel = 2, Order = 6, Guid = Guid.Parse("2ba03a52-f45e-4696-b2d7-3803dbb45fed"), ValueUnitName = "Spannung (In)", ValueUnit = "V", ValueSymbol = "U", TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Calculation, };
            Sensor chan2InputA = new Sensor { Title = "Strom (In)", Channel = 2, Order = 7, Guid = Guid.Parse("d01a0274-a4a7-41f7-9fd5-29b916988f7c"), ValueUnitName = "Strom (In)", ValueUnit = "A", ValueSymbol = "I", TypeBase = SensorTypesBase.Current, TypeDetail = SensorTypesDetail.Calculated, };
            Sensor chan2Temp = new Sensor { Title = "Temperatur", Channel = 2, Order = 8, Guid = Guid.Parse("1cf72541-52fc-413f-88c6-04b3408efdb4"), ValueUnitName = "Temperatur", ValueUnit = "°C", ValueSymbol = "T", TypeBase = SensorTypesBase.Temperature, TypeDetail = SensorTypesDetail.Temperature, };
            Sensor chan2VC1 = new Sensor { Title = "Zelle 1", Channel = 2, Order = 9, Guid = Guid.Parse("919342e3-2086-4478-ac1b-1098457ab586"), ValueUnitName = "Zelle 1", ValueUnit = "V", ValueSymbol = "U", OneAxisName = "Zelle 1-6 [V]", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan2VC2 = new Sensor { Title = "Zelle 2", Channel = 2, Order = 10, Guid = Guid.Parse("b0600388-2024-4074-8dbb-1ff29ecb5adc"), ValueUnitName = "Zelle 2", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan2VC3 = new Sensor { Title = "Zelle 3", Channel = 2, Order = 11, Guid = Guid.Parse("406eeb2a-16ec-4f05-9dab-0bb59f3006d6"), ValueUnitName = "Zelle 3", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan2VC4 = new Sensor { Title = "Zelle 4", Channel = 2, Order = 12, Guid = Guid.Parse("887d43d3-31ae-4432-84b5-acf815243046"), ValueUnitName = "Zelle 4", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan2VC5 = new Sensor { Title = "Zelle 5", Channel = 2, Order = 13, Guid = Guid.Parse("5f97e5b6-dc03-4c69-bbe8-906e17284b38"), ValueUnitName = "Zelle 5", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan2VC6 = new Sensor { Title = "Zelle 6", Channel = 2, Order = 14, Guid = Guid.Parse("73c2c84a-2ce1-4337-a7ab-0a20faaaa3f0"), ValueUnitName = "Zelle 6", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan2RC1 = new Sensor { Title = "Zelle 1 Ri", Channel = 2, Order = 15, Guid = Guid.Parse("52bcdba5-285e-42a6-87c6-6ac38c18df91"), ValueUnitName = "Zelle 1 Ri", ValueUnit = "mOhm", OneAxisName = "Zelle 1-6 [Ri]", OneAxisGroup = 2, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan2RC2 = new Sensor { Title = "Zelle 2 Ri", Channel = 2, Order = 16, Guid = Guid.Parse("59db58e3-54a4-4920-a5c6-4e75cdb7fc67"), ValueUnitName = "Zelle 2 Ri", ValueUnit = "mOhm", OneAxisGroup = 2, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan2RC3 = new Sensor { Title = "Zelle 3 Ri", Channel = 2, Order = 17, Guid = Guid.Parse("99f0f8c7-e198-4ce4-bfd5-111137103390"), ValueUnitName = "Zelle 3 Ri", ValueUnit = "mOhm", OneAxisGroup = 2, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan2RC4 = new Sensor { Title = "Zelle 4 Ri", Channel = 2, Order = 18, Guid = Guid.Parse("237a81e7-5695-41c8-8e0d-d458a8eb7d53"), ValueUnitName = "Zelle 4 Ri", ValueUnit = "mOhm", OneAxisGroup = 2, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan2RC5 = new Sensor { Title = "Zelle 5 Ri", Channel = 2, Order = 19, Guid = Guid.Parse("aa3677a4-fd11-4d5b-9e71-1ade70eaf264"), ValueUnitName = "Zelle 5 Ri", ValueUnit = "mOhm", OneAxisGroup = 2, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan2RC6 = new Sensor { Title = "Zelle 6 Ri", Channel = 2, Order = 20, Guid = Guid.Parse("5947d7e1-71e0-4e58-bab3-4da9608455c0"), ValueUnitName = "Zelle 6 Ri", ValueUnit = "mOhm", OneAxisGroup = 2, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan2PackRi = new Sensor { Title = "Pack Ri", Channel = 2, Order = 21, Guid = Guid.Parse("f0b80f6c-b139-4b4b-8fd1-ec861012ba17"), ValueUnitName = "Pack Ri", ValueUnit = "mOhm", TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedInternalResistance };
            Sensor chan2Tcs = new Sensor { Title = "TCS Ladung", Channel = 2, Order = 22, Guid = Guid.Parse("dc9dd7fa-ef80-440d-b0de-1d45f3ef3a77"), ValueUnitName = "TCS Ladung", ValueUnit = "%", ValueSymbol = "%", TypeBase = SensorTypesBase.Capacity, TypeDetail = SensorTypesDetail.BatteryCapacity, };

            // Indexes 21 to 41; after this block Sensors holds 42 entries.
            this.Sensors.Add(chan2Volt);  // 21
            this.Sensors.Add(chan2Amp);  // 22
            this.Sensors.Add(chan2Capa);  // 23
            this.Sensors.Add(chan2Power);  // 24
            this.Sensors.Add(chan2InputV);  // 25
            this.Sensors.Add(chan2InputA);  // 26
            this.Sensors.Add(chan2Temp);  // 27
            this.Sensors.Add(chan2VC1);  // 28
            this.Sensors.Add(chan2VC2);  // 29
            this.Sensors.Add(chan2VC3);  // 30
            this.Sensors.Add(chan2VC4);  // 31
            this.Sensors.Add(chan2VC5);  // 32
            this.Sensors.Add(chan2VC6);  // 33
            this.Sensors.Add(chan2RC1);  // 34
            this.Sensors.Add(chan2RC2);  // 35
            this.Sensors.Add(chan2RC3);  // 36
            this.Sensors.Add(chan2RC4);  // 37
            this.Sensors.Add(chan2RC5);  // 38
            this.Sensors.Add(chan2RC6);  // 39
            this.Sensors.Add(chan2PackRi);  // 40
            this.Sensors.Add(chan2Tcs);   // 41

            //Channel
            Sensor chan3Volt = new Sensor { Title = "Spannung Ges", Channel = 3, Order = 1, Guid = Guid.Parse("92cbe31c-bbea-4190-a296-a31113c0d114"), ValueUnitName = "Spannung Ges", ValueUnit = "V", ValueSymbol = "U", TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.BatteryParallel };
            // The linked view keeps K1 and K2 values side by side and adds totals. Spannung Ges,
            // Strom Ges and Leistung Ges are the sums of the two outputs' voltage, current and
            // power, computed in ConvertGraphicData. Capacity, input values and temperature have
            // no total.
            Sensor chan3Volt1 = new Sensor { Title = "Spannung K1", Channel = 3, Order = 2, Guid = Guid.Parse("4649d0f5-5d6b-446a-93ef-37426b91a6b3"), ValueUnitName = "Spannung K1", ValueUnit = "V", ValueSymbol = "U", OneAxisName = "Spannung", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.BatteryMeasure, };
            Sensor chan3Volt2 = new Sensor { Title = "Spannung K2", Channel = 3, Order = 3, Guid = Guid.Parse("d0d13b08-9625-4b0a-b2ef-525c69429f9a"), ValueUnitName = "Spannung K2", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.BatteryMeasure, };
            Sensor chan3Amp = new Sensor { Title = "Strom Ges", Channel = 3, Order = 4, Guid = Guid.Parse("7f0aa1f8-cbda-4189-a0e5-9139d4d253b8"), ValueUnitName = "Strom Ges", ValueUnit = "A", ValueSymbol = "I", TypeBase = SensorTypesBase.Current, TypeDetail = SensorTypesDetail.BatteryParallelDischargeCurrent, };
            Sensor chan3Amp1 = new Sensor { Title = "Strom K1", Channel = 3, Order = 5, Guid = Guid.Parse("0900e877-1c0c-4630-a952-3e222b5d7252"), ValueUnitName = "Strom K1", ValueUnit = "A", ValueSymbol = "I", OneAxisName = "Strom", OneAxisGroup = 2, TypeBase = SensorTypesBase.Current, TypeDetail = SensorTypesDetail.BatteryDischargeCurrent, };
            Sensor chan3Amp2 = new Sensor { Title = "Strom K2", Channel = 3, Order = 6, Guid = Guid.Parse("a05d3593-7295-40b0-9afb-dc2aa0a7b19f"), ValueUnitName = "Strom K2", ValueUnit = "A", ValueSymbol = "I", OneAxisGroup = 2, TypeBase = SensorTypesBase.Current, TypeDetail = SensorTypesDetail.BatteryDischargeCurrent, };
            Sensor chan3Capa1 = new Sensor { Title = "Ladung K1", Channel = 3, Order = 7, Guid = Guid.Parse("a4eb3857-6c90-4917-9754-f5067dc2410a"), ValueUnitName = "Ladung K1", ValueUnit = "mAh", ValueSymbol = "Q", OneAxisName = "Ladung", OneAxisGroup = 3, TypeBase = SensorTypesBase.Capacity, TypeDetail = SensorTypesDetail.BatteryDischarge, };
            Sensor chan3Capa2 = new Sensor { Title = "Ladung K2", Channel = 3, Order = 8, Guid = Guid.Parse("b099f686-288c-4286-a4cb-199f7eda611a"), ValueUnitName = "Ladung K2", ValueUnit = "mAh", ValueSymbol = "Q", OneAxisGroup = 3, TypeBase = SensorTypesBase.Capacity, TypeDetail = SensorTypesDetail.BatteryDischarge, };
            Sensor chan3Power = new Sensor { Title = "Leistung Ges", Channel = 3, Order = 9, Guid = Guid.Parse("a9e2ba84-0e7c-4720-8b76-f2a450576ef4"), ValueUnitName = "Leistung Ges", ValueUnit = "W", ValueSymbol = "P", TypeBase = SensorTypesBase.Power, TypeDetail = SensorTypesDetail.BatteryParallelDischargePower, };
            Sensor chan3Power1 = new Sensor { Title = "Leistung K1", Channel = 3, Order = 10, Guid = Guid.Parse("14d7bcfb-885b-40bd-a64f-a00a7306df31"), ValueUnitName = "Leistung K1", ValueUnit = "W", ValueSymbol = "P", OneAxisName = "Leistung", OneAxisGroup = 4, TypeBase = SensorTypesBase.Power, TypeDetail = SensorTypesDetail.BatteryDischargePower, };
            Sensor chan3Power2 = new Sensor { Title = "Leistung K2", Channel = 3, Order = 11, Guid = Guid.Parse("44ca6c18-e36c-426c-be92-20d8a19d87c6"), ValueUnitName = "Leistung K2", ValueUnit = "W", ValueSymbol = "P", OneAxisGroup = 4, TypeBase = SensorTypesBase.Power, TypeDetail = SensorTypesDetail.BatteryDischargePower, };
            Sensor chan3InputV1 = new Sensor { Title = "Spannung (In) K1", Channel = 3, Order = 12, Guid = Guid.Parse("0cba24a5-4228-43a9-9e6a-a013c2e5bb44"), ValueUnitName = "Spannung (In) K1", ValueUnit = "V", ValueSymbol = "U", OneAxisName = "Spannung (In)", OneAxisGroup = 5, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Calculation, };
            Sensor chan3InputV2 = new Sensor { Title = "Spannung (In) K2", Channel = 3, Order = 13, Guid = Guid.Parse("ae9d216d-a859-447b-9c10-93fb5409b886"), ValueUnitName = "Spannung (In) K2", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 5, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Calculation, };
            Sensor chan3InputA1 = new Sensor { Title = "Strom (In) K1", Channel = 3, Order = 14, Guid = Guid.Parse("c30dc2f9-ce58-4e0d-b161-3ae9177b3fa9"), ValueUnitName = "Strom (In) K1", ValueUnit = "A", ValueSymbol = "I", OneAxisName = "Strom (In)", OneAxisGroup = 6, TypeBase = SensorTypesBase.Current, TypeDetail = SensorTypesDetail.Calculated, };
            Sensor chan3InputA2 = new Sensor { Title = "Strom (In) K2", Channel = 3, Order = 15, Guid = Guid.Parse("37775d55-b92f-4d88-a661-9d52814522c7"), ValueUnitName = "Strom (In) K2", ValueUnit = "A", ValueSymbol = "I", OneAxisGroup = 6, TypeBase = SensorTypesBase.Current, TypeDetail = SensorTypesDetail.Calculated, };
            Sensor chan3Temp1 = new Sensor { Title = "Temperatur K1", Channel = 3, Order = 16, Guid = Guid.Parse("9be6771e-1ddf-4a79-aa12-614ffd8c2694"), ValueUnitName = "Temperatur K1", ValueUnit = "°C", ValueSymbol = "T", OneAxisName = "Temperatur", OneAxisGroup = 7, TypeBase = SensorTypesBase.Temperature, TypeDetail = SensorTypesDetail.Temperature, };
            Sensor chan3Temp2 = new Sensor { Title = "Temperatur K2", Channel = 3, Order = 17, Guid = Guid.Parse("83a2a434-3e0b-47c1-8461-f395485c3b0b"), ValueUnitName = "Temperatur K2", ValueUnit = "°C", ValueSymbol = "T", OneAxisGroup = 7, TypeBase = SensorTypesBase.Temperature, TypeDetail = SensorTypesDetail.Temperature, };

            // Cells 1 to 6 of the linked view hold output 1's cells and cells 7 to 12 hold output
            // 2's, in the order ConvertGraphicData appends them.
            Sensor chan3VC01 = new Sensor { Title = "Zelle 1", Channel = 3, Order = 18, Guid = Guid.Parse("f49d7a27-2bc1-4b5a-ba9f-e9efad4f0240"), ValueUnitName = "Zelle 1", ValueUnit = "V", ValueSymbol = "U", OneAxisName = "Zelle 1-12 [V]", OneAxisGroup = 8, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan3VC02 = new Sensor { Title = "Zelle 2", Channel = 3, Order = 19, Guid = Guid.Parse("7588cc68-27fe-42ae-abf0-65a7304f22ca"), ValueUnitName = "Zelle 2", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 8, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan3VC03 = new Sensor { Title = "Zelle 3", Channel = 3, Order = 20, Guid = Guid.Parse("70418cb6-4afb-434a-9ed2-a7dc638a5b29"), ValueUnitName = "Zelle 3", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 8, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan3VC04 = new Sensor { Title = "Zelle 4", Channel = 3, Order = 21, Guid = Guid.Parse("677bdb03-2522-4de5-8350-9e7e10cca00d"), ValueUnitName = "Zelle 4", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 8, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan3VC05 = new Sensor { Title = "Zelle 5", Channel = 3, Order = 22, Guid = Guid.Parse("ba1bc2d0-40b9-4a6f-8939-d8f6f937789f"), ValueUnitName = "Zelle 5", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 8, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan3VC06 = new Sensor { Title = "Zelle 6", Channel = 3, Order = 23, Guid = Guid.Parse("14028dd8-ae54-4558-bb83-ebf34ad88e57"), ValueUnitName = "Zelle 6", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 8, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan3VC07 = new Sensor { Title = "Zelle 7", Channel = 3, Order = 24, Guid = Guid.Parse("783ee858-45ba-4222-93c5-f1219c3d572f"), ValueUnitName = "Zelle 7", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 8, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan3VC08 = new Sensor { Title = "Zelle 8", Channel = 3, Order = 25, Guid = Guid.Parse("b218bc54-608f-4811-9e1f-418d017af11c"), ValueUnitName = "Zelle 8", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 8, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan3VC09 = new Sensor { Title = "Zelle 9", Channel = 3, Order = 26, Guid = Guid.Parse("45534ed7-dd07-4e39-8538-e7911cc73627"), ValueUnitName = "Zelle 9", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 8, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan3VC10 = new Sensor { Title = "Zelle 10", Channel = 3, Order = 27, Guid = Guid.Parse("938ce4ee-913c-4cb0-ae6f-547d18c36a34"), ValueUnitName = "Zelle 10", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 8, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan3VC11 = new Sensor { Title = "Zelle 11", Channel = 3, Order = 28, Guid = Guid.Parse("8e5c1a37-bfdd-494d-9ffb-ec749f7377b7"), ValueUnitName = "Zelle 11", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 8, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };
            Sensor chan3VC12 = new Sensor { Title = "Zelle 12", Channel = 3, Order = 29, Guid = Guid.Parse("ea8db4c5-2d97-4ae3-82e6-1afab26156fb"), ValueUnitName = "Zelle 12", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 8, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.CellMeasure, };

            // Internal resistance is split the same way: Ri 1 to 6 come from output 1 and 7 to 12
            // from output 2. Each is NULL unless the package uses the Ver58 layout.
            Sensor chan3RC01 = new Sensor { Title = "Zelle 1 Ri", Channel = 3, Order = 30, Guid = Guid.Parse("e450455c-7c54-403f-be01-4794af41c90e"), ValueUnitName = "Zelle 1 Ri", ValueUnit = "mOhm", OneAxisName = "Zelle 1-12 [Ri]", OneAxisGroup = 9, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan3RC02 = new Sensor { Title = "Zelle 2 Ri", Channel = 3, Order = 31, Guid = Guid.Parse("e4cac9e9-c72c-4b47-a8c0-bb1af6d51e80"), ValueUnitName = "Zelle 2 Ri", ValueUnit = "mOhm", OneAxisGroup = 9, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan3RC03 = new Sensor { Title = "Zelle 3 Ri", Channel = 3, Order = 32, Guid = Guid.Parse("c2f96172-95ef-4d9a-ae2e-91b5b3dfe84e"), ValueUnitName = "Zelle 3 Ri", ValueUnit = "mOhm", OneAxisGroup = 9, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan3RC04 = new Sensor { Title = "Zelle 4 Ri", Channel = 3, Order = 33, Guid = Guid.Parse("468f22d9-b98f-4aed-b84f-82aaac921706"), ValueUnitName = "Zelle 4 Ri", ValueUnit = "mOhm", OneAxisGroup = 9, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan3RC05 = new Sensor { Title = "Zelle 5 Ri", Channel = 3, Order = 34, Guid = Guid.Parse("9f47677e-2c67-4b57-b557-6bad181bec59"), ValueUnitName = "Zelle 5 Ri", ValueUnit = "mOhm", OneAxisGroup = 9, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan3RC06 = new Sensor { Title = "Zelle 6 Ri", Channel = 3, Order = 35, Guid = Guid.Parse("513bb29c-ce34-427a-ad2a-04789244deec"), ValueUnitName = "Zelle 6 Ri", ValueUnit = "mOhm", OneAxisGroup = 9, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan3RC07 = new Sensor { Title = "Zelle 7 Ri", Channel = 3, Order = 36, Guid = Guid.Parse("38224cca-a84b-4cf7-bf49-da5a1504d43d"), ValueUnitName = "Zelle 7 Ri", ValueUnit = "mOhm", OneAxisGroup = 9, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan3RC08 = new Sensor { Title = "Zelle 8 Ri", Channel = 3, Order = 37, Guid = Guid.Parse("1c2fde67-f380-48ef-a8a5-60bf3de55ed9"), ValueUnitName = "Zelle 8 Ri", ValueUnit = "mOhm", OneAxisGroup = 9, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan3RC09 = new Sensor { Title = "Zelle 9 Ri", Channel = 3, Order = 38, Guid = Guid.Parse("3a152607-f3bb-4b1a-b8b4-c5a1b75697c1"), ValueUnitName = "Zelle 9 Ri", ValueUnit = "mOhm", OneAxisGroup = 9, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan3RC10 = new Sensor { Title = "Zelle 10 Ri", Channel = 3, Order = 39, Guid = Guid.Parse("e32d2d7d-0c29-4d8a-b300-ad2fd7edf841"), ValueUnitName = "Zelle 10 Ri", ValueUnit = "mOhm", OneAxisGroup = 9, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan3RC11 = new Sensor { Title = "Zelle 11 Ri", Channel = 3, Order = 40, Guid = Guid.Parse("28f0e7f2-6269-4b5d-99a8-e941fc95395a"), ValueUnitName = "Zelle 11 Ri", ValueUnit = "mOhm", OneAxisGroup = 9, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };
            Sensor chan3RC12 = new Sensor { Title = "Zelle 12 Ri", Channel = 3, Order = 41, Guid = Guid.Parse("e9755952-095b-4ad2-a0c9-1a5a7a61e310"), ValueUnitName = "Zelle 12 Ri", ValueUnit = "mOhm", OneAxisGroup = 9, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedCellInternalResistance };

            // The linked view stores Pack Ri and TCS once per output rather than as a combined
            // value.
            Sensor chan3PackRi1 = new Sensor { Title = "Pack Ri K1", Channel = 3, Order = 42, Guid = Guid.Parse("2b1e341f-5be5-4fab-a30b-46446759ff3d"), ValueUnitName = "Pack Ri K1", ValueUnit = "mOhm", OneAxisName = "Pack Ri", OneAxisGroup = 10, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedInternalResistance };
            Sensor chan3PackRi2 = new Sensor { Title = "Pack Ri K2", Channel = 3, Order = 43, Guid = Guid.Parse("6e5e3f18-48f6-4567-a94f-31e8bb00767a"), ValueUnitName = "Pack Ri K2", ValueUnit = "mOhm", OneAxisGroup = 10, TypeBase = SensorTypesBase.Resistance, TypeDetail = SensorTypesDetail.CalculatedInternalResistance };

            Sensor chan3Tcs1 = new Sensor { Title = "TCS Ladung K1", Channel = 3, Order = 44, Guid = Guid.Parse("931e5308-2596-47de-9d58-a139e779b3e2"), ValueUnitName = "TCS Ladung K1", ValueUnit = "%", ValueSymbol = "%", OneAxisName = "TCS Ladung", OneAxisGroup = 11, TypeBase = SensorTypesBase.Capacity, TypeDetail = SensorTypesDetail.BatteryCapacity, };
            Sensor chan3Tcs2 = new Sensor { Title = "TCS Ladung K2", Channel = 3, Order = 45, Guid = Guid.Parse("c3b48ee0-4de5-46e6-bfb5-9c9a731150b5"), ValueUnitName = "TCS Ladung K2", ValueUnit = "%", ValueSymbol = "%", OneAxisGroup = 11, TypeBase = SensorTypesBase.Capacity, TypeDetail = SensorTypesDetail.BatteryCapacity, };

            // Indexes 42 to 86, 45 sensors, in exactly the column order of case 2 in
            // CreateDbMultiInsertStart.
            this.Sensors.Add(chan3Volt);    // 42
            this.Sensors.Add(chan3Volt1);  // 43
            this.Sensors.Add(chan3Volt2);  // 44
            this.Sensors.Add(chan3Amp);  // 45
            this.Sensors.Add(chan3Amp1);  // 46
            this.Sensors.Add(chan3Amp2);  // 47
            this.Sensors.Add(chan3Capa1);  // 48
            this.Sensors.Add(chan3Capa2);  // 49
            this.Sensors.Add(chan3Power);    // 50
            this.Sensors.Add(chan3Power1);  // 51
            this.Sensors.Add(chan3Power2);  // 52
            this.Sensors.Add(chan3InputV1);  // 53
            this.Sensors.Add(chan3InputV2);  // 54
            this.Sensors.Add(chan3InputA1);  // 55
            this.Sensors.Add(chan3InputA2);  // 56
            this.Sensors.Add(chan3Temp1);  // 57
            this.Sensors.Add(chan3Temp2);  // 58

            this.Sensors.Add(chan3VC01);  // 59
            this.Sensors.Add(chan3VC02);  // 60
            this.Sensors.Add(chan3VC03);  // 61
            this.Sensors.Add(chan3VC04);  // 62
            this.Sensors.Add(chan3VC05);  // 63
            this.Sensors.Add(chan3VC06);  // 64
            this.Sensors.Add(chan3VC07);  // 65
            this.Sensors.Add(chan3VC08);  // 66
            this.Sensors.Add(chan3VC09);  // 67
            this.Sensors.Add(chan3VC10);  // 68
            this.Sensors.Add(chan3VC11);  // 69
            this.Sensors.Add(chan3VC12);  // 70

            this.Sensors.Add(chan3RC01);  // 71
            this.Sensors.Add(chan3RC02);  // 72
            this.Sensors.Add(chan3RC03);  // 73
            this.Sensors.Add(chan3RC04);  // 74
            this.Sensors.Add(chan3RC05);  // 75
            this.Sensors.Add(chan3RC06);  // 76
            this.Sensors.Add(chan3RC07);  // 77
            this.Sensors.Add(chan3RC08);  // 78
            this.Sensors.Add(chan3RC09);  // 79
            this.Sensors.Add(chan3RC10);  // 80
            this.Sensors.Add(chan3RC11);  // 81
            this.Sensors.Add(chan3RC12);  // 82

            this.Sensors.Add(chan3PackRi1);  // 83
            this.Sensors.Add(chan3PackRi2);  // 84

            this.Sensors.Add(chan3Tcs1);   // 85
            this.Sensors.Add(chan3Tcs2);   // 86

            #endregion Sensors

            #region Datasources

            //FOR ALL
            this.Sources = new List<DsCore>();

            //UART
            DsSerial ser = new DsSerial
            {
                Baudrate = 9600,
                DataBits = 8,
                Parity = Parity.None,
                StopBits = StopBits.One,
                DataProcessorType = DataProcessorTypes.Process,
                Encoding = Encoding.GetEncoding(1252),
            };
            // Port enumeration runs only when the caller asks for it. With enumSource false, the
            // serial source is added without calling UpdateDevices.
            if (enumSource)
                ser.UpdateDevices(ignoreException: true);
            // Both sources use 9600 baud, 8 data bits, no parity, one stop bit and code page 1252.
            // The Windows serial source is added first, and that position makes it the default
            // through Sources.First() below.
            Sources.Add(ser);

            //UART LINUX
            DsSerialLinux serLnx = new DsSerialLinux
            {
                Serial =
                {
                    BaudRate = 9600,
                    DataBits = 8,
                    Parity = Parity.None,
                    StopBits = StopBits.One,
                },
                DataProcessorType = DataProcessorTypes.Process,
                Encoding = Encoding.GetEncoding(1252),
            };
            // The Linux source sets the same line parameters through its Serial member instead of
            // through its own properties.
            Sources.Add(serLnx);

            //Select Datasource
            this.SourceUsed = Sources.First();

            #endregion Datasources

            #region Database

            // Default Datasets
            this.DatasetChange.AddRange(new bool[3]);
            // Both lists get three entries, one per logical channel. DatasetChange starts as false
            // and DatasetName as null, and a null name is one of the conditions that makes
            // CheckDatasetChange open a dataset.
            this.DatasetName.AddRange(new string[3]);

            // Create DB Strings
            CreateDataToMultiSql();

            #endregion

            #endregion Channels & Sensors
        }

        /// <summary>
        /// Fired before loading a logfile.
        /// </summary>
        /// <param name="file">File to check.</param>
        /// <returns>True if processing can continue, false if method failed.</returns>
        public override bool PreCheckFile(string file)
        {
            // Log files need no pre-check for this device, so loading always continues.
            return true;
        }

        /// <summary>
        /// Fired after the device successfully started.
        /// </summary>
        /// <returns>True if processing can continue, false if method failed.</returns>
        public override bool ActionAfterStart()
        {
            // Nothing has to happen after start, so the method only reports success.
            return true;
        }

        /// <summary>
        /// Fired before the device will be shut down.
        /// </summary>
        public override void ActionBeforeStop()
        {

        }

        /// <summary>
        /// Create static part of InsertMultiStatement.
        /// </summary>
        /// <param name="channelId">Channel index.</param>
        public override void CreateDbMultiInsertStart(int channelId)
        {
            // Builds the fixed INSERT head for one table: the table name from DbDataTableList, the
            // Date column, the sensor columns of that channel and the two break columns. The value
            // rows that ConvertGraphicData adds must give their values in the same order.
            StringBuilder builder = new StringBuilder();

            builder.Append("INSERT INTO " + this.DbDataTableList[channelId]);
            builder.Append(" (`Date`,");
            // Channel ids 0 and 1 get the same 21 columns, and 2 gets the 45 linked columns. Any
            // other id matches no case and gets only Date, Break and BreakName.
            switch (channelId)
            {
                // Output 1 column order: voltage, current, capacity, power, input voltage, input
                // current, temperature, six cells, six Ri, Pack Ri, TCS.
                case 0:
                    builder.Append("`Spannung`,`Strom`,`Ladung`,`Leistung`,`Spannung (In)`,`Strom (In)`,`Temperatur`,");
                    builder.Append("`Zelle 1`,`Zelle 2`,`Zelle 3`,`Zelle 4`,`Zelle 5`,`Zelle 6`,");
                    builder.Append("`Zelle 1 Ri`,`Zelle 2 Ri`,`Zelle 3 Ri`,`Zelle 4 Ri`,`Zelle 5 Ri`,`Zelle 6 Ri`,");
                    builder.Append("`Pack Ri`,`TCS Ladung`");
                    break;
                // Output 2 uses the same column names as output 1; only the table name from
                // DbDataTableList tells the two apart.
                case 1:
                    builder.Append("`Spannung`,`Strom`,`Ladung`,`Leistung`,`Spannung (In)`,`Strom (In)`,`Temperatur`,");
                    builder.Append("`Zelle 1`,`Zelle 2`,`Zelle 3`,`Zelle 4`,`Zelle 5`,`Zelle 6`,");
                    builder.Append("`Zelle 1 Ri`,`Zelle 2 Ri`,`Zelle 3 Ri`,`Zelle 4 Ri`,`Zelle 5 Ri`,`Zelle 6 Ri`,");
                    builder.Append("`Pack Ri`,`TCS Ladung`");
                    break;
                // Linked column order: the voltage total and pair, the current total and pair, the
                // capacity pair, the power total and pair, the input and temperature pairs, 12
                // cells, 12 Ri, then the Pack Ri and TCS pairs. This is the order in which
                // ConvertGraphicData fills sb3.
                case 2:
                    builder.Append("`Spannung Ges`,`Spannung K1`,`Spannung K2`,`Strom Ges`,`Strom K1`,`Strom K2`,");
                    builder.Append("`Ladung K1`,`Ladung K2`,`Leistung Ges`,`Leistung K1`,`Leistung K2`,`Spannung (In) K1`,`Spannung (In) K2`,");
                    builder.Append("`Strom (In) K1`,`Strom (In) K2`,`Temperatur K1`,`Temperatur K2`,");
                    builder.Append("`Zelle 1`,`Zelle 2`,`Zelle 3`,`Zelle 4`,`Zelle 5`,`Zelle 6`,`Zelle 7`,`Zelle 8`,`Zelle 9`,`Zelle 10`,`Zelle 11`,`Zelle 12`,");
                    builder.Append("`Zelle 1 Ri`,`Zelle 2 Ri`,`Zelle 3 Ri`,`Zelle 4 Ri`,`Zelle 5 Ri`,`Zelle 6 Ri`,`Zelle 7 Ri`,`Zelle 8 Ri`,`Zelle 9 Ri`,`Zelle 10 Ri`,`Zelle 11 Ri`,`Zelle 12 Ri`,");
                    builder.Append("`Pack Ri K1`,`Pack Ri K2`,`TCS Ladung K1`,`TCS Ladung K2`");
                    break;
            }
            // Break and BreakName close every column list. Each value row ends with '1' and the
            // dataset name when a dataset starts, or with NULL,NULL otherwise.
            builder.Append(",`Break`,`BreakName`) VALUES ");

            //Push start-sql to Insert class
            DbDataMultiInsert[channelId].Begin(builder.ToString());
        }

        /// <summary>
        /// Fired if the storage type requires a timer-based request, for example the ED4 device. It gets executed a bit after (_timing + 100ms) until _endDevice is set to true.
        /// </summary>
        /// <param name="dataPackage">This method contains no usable data.</param>
        public override void RequireDataWithTimer(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// Fired after a data package was received and validated.
        /// </summary>
        /// <param name="dataPackage">Contains the data package.</param>
        public override void HandleRawData(DataPackage dataPackage)
        {

            // The package is handled further only if it holds nothing but hex digits, whitespace,
            // carriage return, form feed and character 0x06. Anything else sets the layout to
            // Unknown, which later makes CheckValidData fail.
            if (!Regex.Match(dataPackage.DataString, "[^0-9a-fA-F\\s\\r\\f\\x06]+").Success)
            {
                // The 0x06 characters are removed, and the result is written back to the package.
                // The lengths tested here and in CheckValidData therefore count only the remaining
                // characters.
                dataPackage.DataString = dataPackage.DataString.Replace(((char)0x06).ToString(CultureInfo.InvariantCulture), string.Empty);
                Protocol = ProtocolType.Unknown;
                // A length of 153 with at least one space selects the Old layout. At any other
                // length CheckValidData rejects spaces, so newer packages are read without
                // separators.
                if (dataPackage.DataString.Contains(" ") && dataPackage.DataString.Length == 153)
                {
                    Protocol = ProtocolType.Old;
                }
                else
                {
                    // The firmware version is the four hex digits at offset 11. For example "0037"
                    // is 55 and selects Ver55, and "0028" is 40 and selects Ver4X. A packet
                    // shorter than 15 characters has version 0 and stays Unknown.
                    int version = dataPackage.DataString.Length < 15 ? 0 : Int32.Parse(dataPackage.DataString.Substring(11, 4), NumberStyles.HexNumber);

                    // The range tests do not overlap, so at most one matches. Versions below 32,
                    // version 49 and versions of 60 and up match none and leave Protocol Unknown.
                    if (version == 32)
                    {
                        Protocol = ProtocolType.Ver32;
                    }
                    if (version >= 33 && version < 40)
                    {
                        Protocol = ProtocolType.Ver33;
                    }
                    if (version >= 40 && version < 49) //4.0 - 4.8
                    {
                        Protocol = ProtocolType.Ver4X;
                    }
                    if (version >= 50 && version < 55) //5.0 - 5.5
                    {
                        Protocol = ProtocolType.Ver50;
                    }
                    if (version >= 55 && version < 58) //5.5 - 5.8
                    {
                        Protocol = ProtocolType.Ver55;
                    }
                    if (version >= 58 && version < 60) //5.8 - 6.0
                    {
                        Protocol = ProtocolType.Ver58;
                    }
                }
            }
            else
            {
                // Any character outside the allowed set, for example a letter beyond F, leads
                // here. The 0x06 characters are then not removed.
                Protocol = ProtocolType.Unknown;
            }
        }

        /// <summary>
        /// Validation of package.
        /// </summary>
        /// <param name="dataPackage">Contains the data package.</param>
        /// <returns>Data is validated or not.</returns>
        public override bool CheckValidData(DataPackage dataPackage)
        {
            // Accepted total lengths, counting the leading form feed and the trailing carriage
            // return. 153 is the Old layout and the others belong to the newer layouts. A length
            // outside this list fails even when every character is allowed.
            int[] size = { 153, 164, 168, 172, 204, 212, 268 };
            // Besides the length, the package must start with form feed (0x0C), end with carriage
            // return (0x0D) and have a Protocol other than Unknown. That Protocol comes from the
            // HandleRawData call for this same package, so that call has to come first.
            bool result = size.Contains(dataPackage.DataString.Length) && dataPackage.DataString.StartsWith(((char)0x0C).ToString()) && dataPackage.DataString.EndsWith((((char)0x0D).ToString())) && Protocol != ProtocolType.Unknown;
            if (result)
            {
                // Only the 153-character layout may contain spaces and other whitespace. For every
                // other length the second pattern allows no whitespace except carriage return and
                // form feed, so one space makes the package invalid.
                if (dataPackage.DataString.Length == 153)
                {
                    result = !Regex.Match(dataPackage.DataString, "[^0-9a-fA-F\\s\\r\\f\\x06]+").Success;
                }
                else
                {
                    result = !Regex.Match(dataPackage.DataString, "[^0-9a-fA-F\\r\\f\\x06]+").Success;
                }
            }
            if (!result)
            {
                // Each rejection is logged as a warning without detail; HandleInvalidData, when
                // called, logs the whole string.
                Logger.Device.LogWarning("Hyp12s - CheckValidData = false");
            }
            return result;
        }

        /// <summary>
        /// Header only for special devices.
        /// </summary>
        /// <param name="dataPackage">Contains the data package.</param>
        public override void HandleHeaderLine(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Extend database with dynamic columns.
        /// </summary>
        /// <param name="dataPackage">Contains the data package.</param>
        public override void ExtendDatabase(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// Monitoring Header Line for Sensor reconfig.
        /// </summary>
        /// <param name="dataPackage">Contains the data package.</param>
        public override void SensorReconfig(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// Fired after the data validation.
        /// </summary>
        /// <param name="dataPackage">Contains the data package.</param>
        /// <returns>Data has log data or not.</returns>
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            // A package counts as log data when either output is in mode 1, 2, 7 or 8, which
            // GetName calls Charge, Discharge, Balancing and Store. If both outputs are in other
            // modes, such as 0, 3, 4, 5 or 6, the package is rejected.
            int[] validModes = { 1, 2, 7, 8 };

            // Cleared first so that every case starts from false. The Old and Ver32 cases derive
            // the flag from the modes, the newer cases read it from the package, and the Unknown
            // case returns with it still false.
            Networked = false; //Netton erkennen

            switch (Protocol)
            {
                // This case returns before the akt arrays are touched, so they keep the previous
                // package's values.
                case ProtocolType.Unknown:
                    Logger.Device.LogWarning("Unknown Protocol Type : " + dataPackage.DataString.Substring(11, 4));
                    return false;
                case ProtocolType.Old:
                    // Old layout: output 1's mode, status and cycle are two-digit hex fields at
                    // 12, 15 and 18, each followed by a space. Output 2's same fields sit 70
                    // characters later, at 82, 85 and 88. Example: "02" at 12 gives mode 2,
                    // Discharge.
                    this.aktOpMode[0] = Int32.Parse(dataPackage.DataString.Substring(12, 2), NumberStyles.HexNumber);
                    this.aktStatus[0] = Int32.Parse(dataPackage.DataString.Substring(15, 2), NumberStyles.HexNumber);
                    this.aktCycle[0] = Int32.Parse(dataPackage.DataString.Substring(18, 2), NumberStyles.HexNumber);

                    this.aktOpMode[1] = Int32.Parse(dataPackage.DataString.Substring(82, 2), NumberStyles.HexNumber);
                    this.aktStatus[1] = Int32.Parse(dataPackage.DataString.Substring(85, 2), NumberStyles.HexNumber);
                    this.aktCycle[1] = Int32.Parse(dataPackage.DataString.Substring(88, 2), NumberStyles.HexNumber);

                    // Old and Ver32 packages carry no link flag. Both outputs count as linked only
                    // when both are in mode 1 or 2 and both show status 4, which GetName calls
                    // SYNC Mode for those modes. Example: modes 1 and 1 with statuses 4 and 1 stay
                    // separate.
                    Networked = (aktOpMode[0] == 1 || aktOpMode[0] == 2) && (aktOpMode[1] == 1 || aktOpMode[1] == 2) && aktStatus[0] == 4 && aktStatus[1] == 4;

                    break;
                case ProtocolType.Ver32:
                    // From Ver32 on every field is four hex digits without separators. Output 1's
                    // mode, status and cycle sit at 23, 27 and 31, and output 2's sit 68
                    // characters later.
                    this.aktOpMode[0] = Int32.Parse(dataPackage.DataString.Substring(23, 4), NumberStyles.HexNumber);
                    this.aktStatus[0] = Int32.Parse(dataPackage.DataString.Substring(27, 4), NumberStyles.HexNumber);
                    this.aktCycle[0] = Int32.Parse(dataPackage.DataString.Substring(31, 4), NumberStyles.HexNumber);

                    this.aktOpMode[1] = Int32.Parse(dataPackage.DataString.Substring(91, 4), NumberStyles.HexNumber);
                    this.aktStatus[1] = Int32.Parse(dataPackage.DataString.Substring(95, 4), NumberStyles.HexNumber);
                    this.aktCycle[1] = Int32.Parse(dataPackage.DataString.Substring(99, 4), NumberStyles.HexNumber);

                    Networked = (aktOpMode[0] == 1 || aktOpMode[0] == 2) && (aktOpMode[1] == 1 || aktOpMode[1] == 2) && aktStatus[0] == 4 && aktStatus[1] == 4;

                    break;
                case ProtocolType.Ver33:
                    // Ver33 and later move output 1's fields to 27, 31 and 35. Output 2's fields
                    // follow 68 characters later in Ver33, 72 in Ver4X, 88 in Ver50 and 92 in
                    // Ver55. Ver58 moves output 1 to 31 and output 2 to 151.
                    this.aktOpMode[0] = Int32.Parse(dataPackage.DataString.Substring(27, 4), NumberStyles.HexNumber);
                    this.aktStatus[0] = Int32.Parse(dataPackage.DataString.Substring(31, 4), NumberStyles.HexNumber);
                    this.aktCycle[0] = Int32.Parse(dataPackage.DataString.Substring(35, 4), NumberStyles.HexNumber);

                    this.aktOpMode[1] = Int32.Parse(dataPackage.DataString.Substring(95, 4), NumberStyles.HexNumber);
                    this.aktStatus[1] = Int32.Parse(dataPackage.DataString.Substring(99, 4), NumberStyles.HexNumber);
                    this.aktCycle[1] = Int32.Parse(dataPackage.DataString.Substring(103, 4), NumberStyles.HexNumber);

                    // From Ver33 on, the four digits at offset 19 hold the link flag. Exactly 1
                    // sets Networked; any other value, such as 0 or 2, keeps the outputs separate.
                    Networked = (Int32.Parse(dataPackage.DataString.Substring(19, 4), NumberStyles.HexNumber) == 1);

                    break;
                case ProtocolType.Ver4X:
                    this.aktOpMode[0] = Int32.Parse(dataPackage.DataString.Substring(27, 4), NumberStyles.HexNumber);
                    this.aktStatus[0] = Int32.Parse(dataPackage.DataString.Substring(31, 4), NumberStyles.HexNumber);
                    this.aktCycle[0] = Int32.Parse(dataPackage.DataString.Substring(35, 4), NumberStyles.HexNumber);

                    this.aktOpMode[1] = Int32.Parse(dataPackage.DataString.Substring(99, 4), NumberStyles.HexNumber);
                    this.aktStatus[1] = Int32.Parse(dataPackage.DataString.Substring(103, 4), NumberStyles.HexNumber);
                    this.aktCycle[1] = Int32.Parse(dataPackage.DataString.Substring(107, 4), NumberStyles.HexNumber);

                    Networked = (Int32.Parse(dataPackage.DataString.Substring(19, 4), NumberStyles.HexNumber) == 1);

                    break;
                case ProtocolType.Ver50:
                    this.aktOpMode[0] = Int32.Parse(dataPackage.DataString.Substring(27, 4), NumberStyles.HexNumber);
                    this.aktStatus[0] = Int32.Parse(dataPackage.DataString.Substring(31, 4), NumberStyles.HexNumber);
                    this.aktCycle[0] = Int32.Parse(dataPackage.DataString.Substring(35, 4), NumberStyles.HexNumber);

                    // Ver50 reads output 2's state 16 characters after the Ver4X position, the
                    // same shift its larger output 1 block causes in ConvertGraphicData.
                    this.aktOpMode[1] = Int32.Parse(dataPackage.DataString.Substring(115, 4), NumberStyles.HexNumber);
                    this.aktStatus[1] = Int32.Parse(dataPackage.DataString.Substring(119, 4), NumberStyles.HexNumber);
                    this.aktCycle[1] = Int32.Parse(dataPackage.DataString.Substring(123, 4), NumberStyles.HexNumber);

                    Networked = (Int32.Parse(dataPackage.DataString.Substring(19, 4), NumberStyles.HexNumber) == 1);

                    break;
                case ProtocolType.Ver55:
                    this.aktOpMode[0] = Int32.Parse(dataPackage.DataString.Substring(27, 4), NumberStyles.HexNumber);
                    this.aktStatus[0] = Int32.Parse(dataPackage.DataString.Substring(31, 4), NumberStyles.HexNumber);
                    this.aktCycle[0] = Int32.Parse(dataPackage.DataString.Substring(35, 4), NumberStyles.HexNumber);

                    this.aktOpMode[1] = Int32.Parse(dataPackage.DataString.Substring(119, 4), NumberStyles.HexNumber);
                    this.aktStatus[1] = Int32.Parse(dataPackage.DataString.Substring(123, 4), NumberStyles.HexNumber);
                    this.aktCycle[1] = Int32.Parse(dataPackage.DataString.Substring(127, 4), NumberStyles.HexNumber);

                    Networked = (Int32.Parse(dataPackage.DataString.Substring(19, 4), NumberStyles.HexNumber) == 1);

                    break;
                case ProtocolType.Ver58:
                    // Every Ver58 output 1 state field sits 4 characters after its Ver55 position,
                    // and output 2's fields start at 151.
                    this.aktOpMode[0] = Int32.Parse(dataPackage.DataString.Substring(31, 4), NumberStyles.HexNumber);
                    this.aktStatus[0] = Int32.Parse(dataPackage.DataString.Substring(35, 4), NumberStyles.HexNumber);
                    this.aktCycle[0] = Int32.Parse(dataPackage.DataString.Substring(39, 4), NumberStyles.HexNumber);

                    this.aktOpMode[1] = Int32.Parse(dataPackage.DataString.Substring(151, 4), NumberStyles.HexNumber);
                    this.aktStatus[1] = Int32.Parse(dataPackage.DataString.Substring(155, 4), NumberStyles.HexNumber);
                    this.aktCycle[1] = Int32.Parse(dataPackage.DataString.Substring(159, 4), NumberStyles.HexNumber);

                    Networked = (Int32.Parse(dataPackage.DataString.Substring(19, 4), NumberStyles.HexNumber) == 1);

                    break;
            }

            // Either output in a logging mode is enough; the other may be idle, and
            // ConvertGraphicData then writes rows only for outputs whose mode is above 0. Example:
            // modes 1 and 0 pass, while modes 5 and 0 fail and log both values.
            bool result = validModes.Contains(aktOpMode[0]) || validModes.Contains(aktOpMode[1]);
            if (!result)
            {
                Logger.Device.LogWarning("Hyp12s - CheckValidLogData = false (Mode 1 : {0} | Mode 2 : {1})", aktOpMode[0], aktOpMode[1]);
            }
            return result;
        }

        /// <summary>
        /// Fired if all validations are done, the data gets prepared for further converts.
        /// </summary>
        /// <param name="dataPackage">Contains the data package.</param>
        public override void PreConvert(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// Fired if the received package can be converted out.
        /// </summary>
        /// <param name="dataPackage">Contains the data package.</param>
        /// <returns>A new dataset is created or not.</returns>
        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            // A dataset can open only while the output is in mode 1, 2, 5 or 8 (Charge, Discharge,
            // Finished, Store). In mode 7 packages are logged but never open a dataset, and in
            // every mode outside this list the flag is set to false.
            int[] newDatasetModes = { 1, 2, 5, 8 };

            bool oneChange = false;

            // In linked operation only output 1's state decides, and only the flag at index 2 is
            // assigned. DatasetChange[0] and [1] are left as they were in this branch, and all
            // three flags enter the return value.
            if (Networked) //Netton
            {
                if (newDatasetModes.Contains(aktOpMode[0]))
                {
                    // A dataset opens when the channel has no name yet, when mode, status or cycle
                    // differ from the previous package, or when more than 10 seconds passed since
                    // the last call. Example: status 4 after status 1 in mode 1 opens one;
                    // identical values 3 seconds apart do not.
                    oneChange = (this.DatasetName[2] == null || aktOpMode[0] != lastOpMode[0] || aktStatus[0] != lastStatus[0] || aktCycle[0] != lastCycle[0] || DateTime.Now.Subtract(lastOkData[0]).TotalSeconds > 10);
                    if (oneChange) Logger.Device.LogVerbose("Hyp12s - New Dataset on Channel 3");
                }
                // The flag is always assigned here, so a mode outside the list clears a flag that
                // an earlier package set.
                this.DatasetChange[2] = oneChange;
            }
            else //Seperat
            {
                // Separate operation tests each output against its own last values, name and
                // timestamp, using the same conditions the linked branch applies to output 1.
                if (newDatasetModes.Contains(aktOpMode[0]))
                {
                    oneChange = (this.DatasetName[0] == null || aktOpMode[0] != lastOpMode[0] || aktStatus[0] != lastStatus[0] || aktCycle[0] != lastCycle[0] || DateTime.Now.Subtract(lastOkData[0]).TotalSeconds > 10);
                    if (oneChange) Logger.Device.LogVerbose("Hyp12s - New Dataset on Channel 1");
                }
                this.DatasetChange[0] = oneChange;

                // Reset so that output 2's flag never inherits output 1's result when output 2's
                // mode is not in the list.
                oneChange = false;
                if (newDatasetModes.Contains(aktOpMode[1]))
                {
                    oneChange = (this.DatasetName[1] == null || aktOpMode[1] != lastOpMode[1] || aktStatus[1] != lastStatus[1] || aktCycle[1] != lastCycle[1] || DateTime.Now.Subtract(lastOkData[1]).TotalSeconds > 10);
                    if (oneChange) Logger.Device.LogVerbose("Hyp12s - New Dataset on Channel 2");
                }
                this.DatasetChange[1] = oneChange;
            }

            // In either branch the current state becomes the reference for the next package on
            // both outputs, even for an output whose mode did not qualify.
            lastOpMode[0] = aktOpMode[0];
            lastOpMode[1] = aktOpMode[1];
            lastStatus[0] = aktStatus[0];
            lastStatus[1] = aktStatus[1];
            lastCycle[0] = aktCycle[0];
            lastCycle[1] = aktCycle[1];
            // Both timestamps are refreshed on every call, so the 10-second rule measures the gap
            // between consecutive packages, not the age of a dataset.
            lastOkData[0] = DateTime.Now;
            lastOkData[1] = DateTime.Now;

            // return true if at least one change
            return DatasetChange[0] || DatasetChange[1] || DatasetChange[2];
        }

        /// <summary>
        /// Translates mode & status to readable text
        /// </summary>        
        /// <param name="mode">Current mode.</param>  
        /// <param name="status">Current status.</param>    
        /// <returns>Readable text.</returns>
        private string GetName(int mode, int status)
        {
            // Turns a mode code and a status code into a dataset name. Modes 0, 1, 2, 5 and 6 join
            // a mode word with a status word, modes 3, 4, 7 and 8 ignore the status, and an
            // unknown status or mode is written out with its number. Example: mode 5 with status 2
            // gives "Finished CCCV Full".
            string aktStateText;

            switch (mode)
            {
                case 0: //No Operation
                    aktStateText = "No Operation";

                    switch (status)
                    {
                        case 0:
                            aktStateText += " Auto finihed";
                            break;
                        case 1:
                            aktStateText += " Key stop";
                            break;
                        default:
                            aktStateText += " UNKNWON STATUS : " + status;
                            break;
                    }
                    break;
                case 1: //Charge
                    aktStateText = "Charge";

                    switch (status)
                    {
                        case 0:
                            aktStateText += " Automatic";
                            break;
                        case 1:
                            aktStateText += " Normal";
                            break;
                        case 2:
                            aktStateText += " Linear";
                            break;
                        case 3:
                            aktStateText += " Solo";
                            break;
                        // Status 4 of modes 1 and 2 is the value CheckValidLogData tests when it
                        // decides whether Old and Ver32 packages are linked.
                        case 4:
                            aktStateText += " SYNC Mode";
                            break;
                        case 5:
                            aktStateText += " CVCC";
                            break;
                        default:
                            aktStateText += " UNKNWON STATUS : " + status;
                            break;
                    }
                    break;
                case 2: //Discharge
                    aktStateText = "Discharge";

                    switch (status)
                    {
                        case 0:
                            aktStateText += " Automatic";
                            break;
                        case 1:
                            aktStateText += " Normal";
                            break;
                        case 2:
                            aktStateText += " Linear";
                            break;
                        case 3:
                            aktStateText += " Solo";
                            break;
                        case 4:
                            aktStateText += " SYNC Mode";
                            break;
                        default:
                            aktStateText += " UNKNWON STATUS : " + status;
                            break;
                    }
                    break;
                case 3: //Delay Time
                    aktStateText = "Delay time";
                    break;
                case 4: //Pause Time
                    aktStateText = "Pause time (charger too hot)";
                    break;
                case 5: //Finished
                    aktStateText = "Finished";

                    switch (status)
                    {
                        case 0:
                            aktStateText += " Delta-peak";
                            break;
                        case 1:
                            aktStateText += " Zero delta-peak";
                            break;
                        case 2:
                            aktStateText += " CCCV Full";
                            break;
                        case 3:
                            aktStateText += " Cut-off discharge";
                            break;
                        case 4:
                            aktStateText += " Temp";
                            break;
                        case 5:
                            aktStateText += " Max cap";
                            break;
                        case 6:
                            aktStateText += " Flat limited";
                            break;
                        case 7:
                            aktStateText += " Time limited";
                            break;
                        case 8:
                            aktStateText += " Charge rate";
                            break;
                        default:
                            aktStateText += " UNKNWON STATUS : " + status;
                            break;
                    }
                    break;
                // Mode 6 has fourteen known status codes, 0 to 13. Example: status 2 gives "Error
                // Reverse polarity", and status 20 gives "Error UNKNWON STATUS : 20".
                case 6: //Error
                    aktStateText = "Error";

                    switch (status)
                    {
                        case 0:
                            aktStateText += " Input V";
                            break;
                        case 1:
                            aktStateText += " No battery";
                            break;
                        case 2:
                            aktStateText += " Reverse polarity";
                            break;
                        case 3:
                            aktStateText += " Open circuit";
                            break;
                        case 4:
                            aktStateText += " Circuit";
                            break;
                        case 5:
                            aktStateText += " Battery V low";
                            break;
                        case 6:
                            aktStateText += " Battery V high";
                            break;
                        case 7:
                            aktStateText += " Temp Sensor";
                            break;
                        case 8:
                            aktStateText += " Temp Low";
                            break;
                        case 9:
                            aktStateText += " Temp High";
                            break;
                        case 10:
                            aktStateText += " Internal Temp";
                            break;
                        case 11:
                            aktStateText += " Over V";
                            break;
                        case 12:
                            aktStateText += " Sync";
                            break;
                        case 13:
                            aktStateText += " Calibration";
                            break;
                        default:
                            aktStateText += " UNKNWON STATUS : " + status;
                            break;
                    }
                    break;
                case 7: //Balancing
                    aktStateText = "Balancing";
                    break;
                case 8: //Storage
                    aktStateText = "Store";
                    break;
                // An unknown mode gives a text with its number and ignores the status; mode 9
                // gives "UNKNOWN MODE : 9".
                default: //Unknown
                    aktStateText = "UNKNOWN MODE : " + mode;
                    break;
            }
            return aktStateText;
        }

        /// <summary>
        /// Fired if the DatasetChangeFlag is set in the Check method.
        /// </summary>
        /// <param name="dataPackage">Contains the data package.</param>
        public override void GetDatasetName(DataPackage dataPackage)
        {
            // Only channels whose flag CheckDatasetChange set get a new name. The others keep
            // their previous name, which ConvertGraphicData writes only when the flag is set.
            if (this.DatasetChange[0])
            {
                this.DatasetName[0] = GetName(aktOpMode[0], aktStatus[0]);
                Logger.Device.LogVerbose("Hyp12s - Dataset Name for Ch1 : " + this.DatasetName[0]);
            }
            if (this.DatasetChange[1])
            {
                this.DatasetName[1] = GetName(aktOpMode[1], aktStatus[1]);
                Logger.Device.LogVerbose("Hyp12s - Dataset Name for Ch2 : " + this.DatasetName[1]);
            }
            // The linked channel is named from output 1's mode and status, the same values
            // CheckDatasetChange used to set its flag.
            if (this.DatasetChange[2])
            {
                this.DatasetName[2] = GetName(aktOpMode[0], aktStatus[0]);
                Logger.Device.LogVerbose("Hyp12s - Dataset Name for Ch3 : " + this.DatasetName[2]);
            }
        }

        /// <summary>
        /// Validation of graphical data.
        /// </summary>
        /// <param name="dataPackage">Contains the data package.</param>
        /// <returns>Data is validated or not.</returns>
        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            // Every package that reaches this point is converted; no further check is made here.
            return true;
        }

        /// <summary>
        /// Fired if the received package is a graphical line.
        /// </summary>
        /// <param name="dataPackage">Contains the data package.</param>
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            //pre-create graphic data sql
            StringBuilder sb = new StringBuilder();
            StringBuilder sb2 = new StringBuilder();
            StringBuilder sb3 = new StringBuilder();
            // matrix maps each field to its character offset in the current layout, and -1 marks a
            // field the layout lacks. Slots 0 to 21 are output 1 and 22 to 43 are output 2. Per
            // output the order is input voltage, input current, voltage, current, capacity,
            // temperature, sign flag, unit flag, cells 1 to 6, Ri 1 to 6, TCS, Pack Ri.
            int[] matrix = new int[0];

            // The Old case sets both temperatures inside the switch. All other layouts read them
            // through slots 5 to 7 and 27 to 29 below.
            double K1Temp = 0.0;
            double K2Temp = 0.0;
            // Fields a layout may lack are nullable. A value left null is written as SQL NULL
            // instead of 0.
            double? K1RC1 = default(double?), K1RC2 = default(double?), K1RC3 = default(double?), K1RC4 = default(double?), K1RC5 = default(double?), K1RC6 = default(double?),
                K2RC1 = default(double?), K2RC2 = default(double?), K2RC3 = default(double?), K2RC4 = default(double?), K2RC5 = default(double?), K2RC6 = default(double?),
                K1PackRi = default(double?), K2PackRi = default(double?), K1Tcs = default(double?), K2Tcs = default(double?),
                K1InputA = default(double?), K2InputA = default(double?);

            // Capacity multipliers. Each stays 1 unless a Ver55 or Ver58 package sets the flag for
            // that output, which makes it 10.
            int chargelimit = 1;
            int chargelimit2 = 1;
            int tempWert;

            // The switch only picks the offsets and reads the layout-specific extras; the decoding
            // after it is shared by every layout.
            switch (Protocol)
            {
                // Returns without adding any row, so a package of Unknown layout produces no data.
                case ProtocolType.Unknown:
                    Logger.Device.LogWarning("Unknown Protocol Type : " + dataPackage.DataString.Substring(11, 4));
                    return;
                case ProtocolType.Old:
                    // The Old table has no input current, no temperature slots (the temperature is
                    // read directly below) and no Ri, TCS or Pack Ri. Its other offsets step by 5
                    // because each four-digit field is followed by a space.
                    matrix = new[] { 7, -1, 21, 26, 31, -1, -1, -1, 47, 52, 57, 62, 67, 72, -1, -1, -1, -1, -1, -1, -1, -1, 77, -1, 91, 96, 101, -1, -1, -1, 117, 122, 127, 132, 137, 142, -1, -1, -1, -1, -1, -1, -1, -1 };
                    // Old temperature: four hex digits at 36 in tenths of a degree, a sign flag at
                    // 41 and a unit flag at 44. Example: "00FA" is 250, so 25.0. A sign flag of 0
                    // makes it -25.0, and a unit flag of 1 converts from Fahrenheit, so 77.0
                    // becomes 25.0.
                    K1Temp = Int32.Parse(dataPackage.DataString.Substring(36, 4), NumberStyles.HexNumber);
                    K1Temp /= 10.0;
                    tempWert = Int32.Parse(dataPackage.DataString.Substring(41, 2), NumberStyles.HexNumber);
                    if (tempWert == 0) K1Temp *= -1;
                    tempWert = Int32.Parse(dataPackage.DataString.Substring(44, 2), NumberStyles.HexNumber);
                    if (tempWert == 1) K1Temp = (K1Temp - 32) * 5.0 / 9.0;
                    // Output 2's temperature fields sit 70 characters after output 1's, at 106,
                    // 111 and 114.
                    K2Temp = Int32.Parse(dataPackage.DataString.Substring(106, 4), NumberStyles.HexNumber);
                    K2Temp /= 10.0;
                    tempWert = Int32.Parse(dataPackage.DataString.Substring(111, 2), NumberStyles.HexNumber);
                    if (tempWert == 0) K2Temp *= -1;
                    tempWert = Int32.Parse(dataPackage.DataString.Substring(114, 2), NumberStyles.HexNumber);
                    if (tempWert == 1) K2Temp = (K2Temp - 32) * 5.0 / 9.0;
                    break;
                case ProtocolType.Ver32:
                    // Ver32 and Ver33 have every field except input current, Ri, TCS and Pack Ri.
                    // Their offsets step by 4 because the fields are packed without separators.
                    matrix = new[] { 19, -1, 39, 43, 47, 51, 55, 59, 63, 67, 71, 75, 79, 83, -1, -1, -1, -1, -1, -1, -1, -1, 87, -1, 107, 111, 115, 119, 123, 127, 131, 135, 139, 143, 147, 151, -1, -1, -1, -1, -1, -1, -1, -1 };
                    break;
                case ProtocolType.Ver33:
                    matrix = new[] { 23, -1, 43, 47, 51, 55, 59, 63, 67, 71, 75, 79, 83, 87, -1, -1, -1, -1, -1, -1, -1, -1, 91, -1, 111, 115, 119, 123, 127, 131, 135, 139, 143, 147, 151, 155, -1, -1, -1, -1, -1, -1, -1, -1 };
                    break;
                case ProtocolType.Ver4X:
                    // Ver4X adds TCS at slot 20 (offset 91) and slot 42 (offset 163), which shifts
                    // output 2's block 4 characters further.
                    matrix = new[] { 23, -1, 43, 47, 51, 55, 59, 63, 67, 71, 75, 79, 83, 87, -1, -1, -1, -1, -1, -1, 91, -1, 95, -1, 115, 119, 123, 127, 131, 135, 139, 143, 147, 151, 155, 159, -1, -1, -1, -1, -1, -1, 163, -1 };
                    break;
                case ProtocolType.Ver50:
                    // Ver50 adds Pack Ri at slots 21 and 43 next to TCS, and its output 2 block
                    // starts 16 characters later than in Ver4X.
                    matrix = new[] { 23, -1, 43, 47, 51, 55, 59, 63, 67, 71, 75, 79, 83, 87, -1, -1, -1, -1, -1, -1, 91, 95, 111, -1, 131, 135, 139, 143, 147, 151, 155, 159, 163, 167, 171, 175, -1, -1, -1, -1, -1, -1, 179, 183 };
                    break;
                case ProtocolType.Ver55:
                    // Ver55 leaves a gap after each capacity field, at 55 for output 1 and 147 for
                    // output 2. Those four digits are not data columns; they are read below as the
                    // flag that multiplies capacity by 10.
                    matrix = new[] { 23, -1, 43, 47, 51, 59, 63, 67, 71, 75, 79, 83, 87, 91, -1, -1, -1, -1, -1, -1, 95, 99, 115, -1, 135, 139, 143, 151, 155, 159, 163, 167, 171, 175, 179, 183, -1, -1, -1, -1, -1, -1, 187, 191 };
                    // A flag of exactly 1 sets the multiplier. Example: raw capacity "01F4" is
                    // 500, stored as 5000 with the flag and 500 without it.
                    tempWert = Int32.Parse(dataPackage.DataString.Substring(55, 4), NumberStyles.HexNumber);
                    if (tempWert == 1) chargelimit = 10;    //10A inner limit
                    tempWert = Int32.Parse(dataPackage.DataString.Substring(147, 4), NumberStyles.HexNumber);
                    if (tempWert == 1) chargelimit2 = 10;   //10A inner limit
                    break;
                case ProtocolType.Ver58:
                    // Ver58 is the only layout with an offset in every slot, including input
                    // current and per-cell Ri. Its capacity flags sit at 59 and 179.
                    matrix = new[] { 23, 27, 47, 51, 55, 63, 67, 71, 75, 79, 83, 87, 91, 95, 99, 103, 107, 111, 115, 119, 123, 127, 143, 147, 167, 171, 175, 183, 187, 191, 195, 199, 203, 207, 211, 215, 219, 223, 227, 231, 235, 239, 243, 247 };
                    tempWert = Int32.Parse(dataPackage.DataString.Substring(59, 4), NumberStyles.HexNumber);
                    if (tempWert == 1) chargelimit = 10;    //10A inner limit
                    tempWert = Int32.Parse(dataPackage.DataString.Substring(179, 4), NumberStyles.HexNumber);
                    if (tempWert == 1) chargelimit2 = 10;   //10A inner limit
                    break;
            }

            //Channel 1
            double K1InputV = Int32.Parse(dataPackage.DataString.Substring(matrix[0], 4), NumberStyles.HexNumber);
            // Voltages and currents arrive as integers in thousandths. Example: "0FA0" is 4000 and
            // becomes 4.0.
            K1InputV /= 1000.0;
            // A missing input current stays null. Dividing a null double? by 1000 on the next step
            // still yields null, so the column gets NULL.
            if (matrix[1] != -1)
            {
                K1InputA = Int32.Parse(dataPackage.DataString.Substring(matrix[1], 4), NumberStyles.HexNumber);
            }
            K1InputA /= 1000.0;
            double K1Volt = Int32.Parse(dataPackage.DataString.Substring(matrix[2], 4), NumberStyles.HexNumber);
            K1Volt /= 1000.0;
            double K1Amp = Int32.Parse(dataPackage.DataString.Substring(matrix[3], 4), NumberStyles.HexNumber);
            K1Amp /= 1000.0;
            double K1Capa = Int32.Parse(dataPackage.DataString.Substring(matrix[4], 4), NumberStyles.HexNumber);
            // Capacity is not divided; it is stored as the raw integer times the layout's
            // multiplier.
            K1Capa *= chargelimit;
            // Slot 5 is -1 only in the Old layout, whose temperature the switch already set.
            // Otherwise temperature, sign flag and unit flag come from slots 5, 6 and 7 with the
            // same rules as the Old case, but the flags are four digits wide.
            if (matrix[5] != -1)
            {
                K1Temp = Int32.Parse(dataPackage.DataString.Substring(matrix[5], 4), NumberStyles.HexNumber);
                K1Temp /= 10.0;
                tempWert = Int32.Parse(dataPackage.DataString.Substring(matrix[6], 4), NumberStyles.HexNumber);
                if (tempWert == 0) K1Temp *= -1;
                tempWert = Int32.Parse(dataPackage.DataString.Substring(matrix[7], 4), NumberStyles.HexNumber);
                if (tempWert == 1) K1Temp = (K1Temp - 32) * 5.0 / 9.0;
            }
            // Six cell voltages in thousandths. Every layout has all six, so these slots need no
            // -1 test.
            double K1VC1 = Int32.Parse(dataPackage.DataString.Substring(matrix[8], 4), NumberStyles.HexNumber);
            K1VC1 /= 1000.0;
            double K1VC2 = Int32.Parse(dataPackage.DataString.Substring(matrix[9], 4), NumberStyles.HexNumber);
            K1VC2 /= 1000.0;
            double K1VC3 = Int32.Parse(dataPackage.DataString.Substring(matrix[10], 4), NumberStyles.HexNumber);
            K1VC3 /= 1000.0;
            double K1VC4 = Int32.Parse(dataPackage.DataString.Substring(matrix[11], 4), NumberStyles.HexNumber);
            K1VC4 /= 1000.0;
            double K1VC5 = Int32.Parse(dataPackage.DataString.Substring(matrix[12], 4), NumberStyles.HexNumber);
            K1VC5 /= 1000.0;
            double K1VC6 = Int32.Parse(dataPackage.DataString.Substring(matrix[13], 4), NumberStyles.HexNumber);
            K1VC6 /= 1000.0;
            // Cell Ri, TCS and Pack Ri stay null unless the layout has their slot. When present
            // they are stored unscaled.
            if (matrix[14] != -1)
            {
                K1RC1 = Int32.Parse(dataPackage.DataString.Substring(matrix[14], 4), NumberStyles.HexNumber);
            }
            if (matrix[15] != -1)
            {
                K1RC2 = Int32.Parse(dataPackage.DataString.Substring(matrix[15], 4), NumberStyles.HexNumber);
            }
            if (matrix[16] != -1)
            {
                K1RC3 = Int32.Parse(dataPackage.DataString.Substring(matrix[16], 4), NumberStyles.HexNumber);
            }
            if (matrix[17] != -1)
            {
                K1RC4 = Int32.Parse(dataPackage.DataString.Substring(matrix[17], 4), NumberStyles.HexNumber);
            }
            if (matrix[18] != -1)
            {
                K1RC5 = Int32.Parse(dataPackage.DataString.Substring(matrix[18], 4), NumberStyles.HexNumber);
            }
            if (matrix[19] != -1)
            {
                K1RC6 = Int32.Parse(dataPackage.DataString.Substring(matrix[19], 4), NumberStyles.HexNumber);
            }
            // Slot 20 holds TCS and slot 21 Pack Ri; the row builders below refer to them by
            // variable, so the slot order need not match the column order.
            if (matrix[20] != -1)
            {
                K1Tcs = Int32.Parse(dataPackage.DataString.Substring(matrix[20], 4), NumberStyles.HexNumber);
            }
            if (matrix[21] != -1)
            {
                K1PackRi = Int32.Parse(dataPackage.DataString.Substring(matrix[21], 4), NumberStyles.HexNumber);
            }

            //Channel 2
            double K2InputV = Int32.Parse(dataPackage.DataString.Substring(matrix[22], 4), NumberStyles.HexNumber);
            // Output 2 is decoded the same way from slots 22 to 43, with chargelimit2 as its
            // capacity multiplier.
            K2InputV /= 1000.0;
            if (matrix[23] != -1)
            {
                K2InputA = Int32.Parse(dataPackage.DataString.Substring(matrix[23], 4), NumberStyles.HexNumber);
            }
            K2InputA /= 1000.0;
            double K2Volt = Int32.Parse(dataPackage.DataString.Substring(matrix[24], 4), NumberStyles.HexNumber);
            K2Volt /= 1000.0;
            double K2Amp = Int32.Parse(dataPackage.DataString.Substring(matrix[25], 4), NumberStyles.HexNumber);
            K2Amp /= 1000.0;
            double K2Capa = Int32.Parse(dataPackage.DataString.Substring(matrix[26], 4), NumberStyles.HexNumber);
            K2Capa *= chargelimit2;
            if (matrix[27] != -1)
            {
                K2Temp = Int32.Parse(dataPackage.DataString.Substring(matrix[27], 4), NumberStyles.HexNumber);
                K2Temp /= 10.0;
                tempWert = Int32.Parse(dataPackage.DataString.Substring(matrix[28], 4), NumberStyles.HexNumber);
                if (tempWert == 0) K2Temp *= -1;
                tempWert = Int32.Parse(dataPackage.DataString.Substring(matrix[29], 4), NumberStyles.HexNumber);
                if (tempWert == 1) K2Temp = (K2Temp - 32) * 5.0 / 9.0;
            }
            double K2VC1 = Int32.Parse(dataPackage.DataString.Substring(matrix[30], 4), NumberStyles.HexNumber);
            K2VC1 /= 1000.0;
            double K2VC2 = Int32.Parse(dataPackage.DataString.Substring(matrix[31], 4), NumberStyles.HexNumber);
            K2VC2 /= 1000.0;
            double K2VC3 = Int32.Parse(dataPackage.DataString.Substring(matrix[32], 4), NumberStyles.HexNumber);
            K2VC3 /= 1000.0;
            double K2VC4 = Int32.Parse(dataPackage.DataString.Substring(matrix[33], 4), NumberStyles.HexNumber);
            K2VC4 /= 1000.0;
            double K2VC5 = Int32.Parse(dataPackage.DataString.Substring(matrix[34], 4), NumberStyles.HexNumber);
            K2VC5 /= 1000.0;
            double K2VC6 = Int32.Parse(dataPackage.DataString.Substring(matrix[35], 4), NumberStyles.HexNumber);
            K2VC6 /= 1000.0;
            if (matrix[36] != -1)
            {
                K2RC1 = Int32.Parse(dataPackage.DataString.Substring(matrix[36], 4), NumberStyles.HexNumber);
            }
            if (matrix[37] != -1)
            {
                K2RC2 = Int32.Parse(dataPackage.DataString.Substring(matrix[37], 4), NumberStyles.HexNumber);
            }
            if (matrix[38] != -1)
            {
                K2RC3 = Int32.Parse(dataPackage.DataString.Substring(matrix[38], 4), NumberStyles.HexNumber);
            }
            if (matrix[39] != -1)
            {
                K2RC4 = Int32.Parse(dataPackage.DataString.Substring(matrix[39], 4), NumberStyles.HexNumber);
            }
            if (matrix[40] != -1)
            {
                K2RC5 = Int32.Parse(dataPackage.DataString.Substring(matrix[40], 4), NumberStyles.HexNumber);
            }
            if (matrix[41] != -1)
            {
                K2RC6 = Int32.Parse(dataPackage.DataString.Substring(matrix[41], 4), NumberStyles.HexNumber);
            }
            if (matrix[42] != -1)
            {
                K2Tcs = Int32.Parse(dataPackage.DataString.Substring(matrix[42], 4), NumberStyles.HexNumber);
            }
            if (matrix[43] != -1)
            {
                K2PackRi = Int32.Parse(dataPackage.DataString.Substring(matrix[43], 4), NumberStyles.HexNumber);
            }

            // Power is computed rather than read: voltage times current per output. Example: 20.0
            // V at 5.0 A gives 100 W. The totals add both outputs and are used only in the linked
            // row.
            double K1Power = K1Volt * K1Amp;
            double K2Power = K2Volt * K2Amp;
            double totalPower = K1Power + K2Power;
            double totalVolt = K1Volt + K2Volt;
            double totalAmp = K1Amp + K2Amp;

            // A linked package writes one row to table index 2 and none to the per-output tables;
            // a separate package can write to index 0 and 1.
            if (this.Networked) //Netton
            {
                // The row is written only while output 1's mode is above 0; output 2's mode is not
                // tested here.
                if (this.aktOpMode[0] > 0)
                {
                    // Every number is formatted with the en-GB culture, so the decimal separator
                    // in the SQL text is a dot whatever the machine's culture. Each value is
                    // quoted. The leading comma follows the Date column, whose value goes in
                    // through AddTimeValue.
                    sb3.Append(",'" + totalVolt.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb3.Append("'" + K1Volt.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb3.Append("'" + K2Volt.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb3.Append("'" + totalAmp.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb3.Append("'" + K1Amp.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb3.Append("'" + K2Amp.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb3.Append("'" + K1Capa.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb3.Append("'" + K2Capa.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb3.Append("'" + totalPower.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //P
                    sb3.Append("'" + K1Power.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //P1
                    sb3.Append("'" + K2Power.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //P2
                    sb3.Append("'" + K1InputV.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb3.Append("'" + K2InputV.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    // A null value is written as an unquoted NULL so that the column stays empty
                    // rather than holding 0.
                    if (K1InputA != null)
                        sb3.Append("'" + K1InputA.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb3.Append("NULL, ");
                    if (K2InputA != null)
                        sb3.Append("'" + K2InputA.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb3.Append("NULL, ");
                    // Both temperatures are always written as numbers, since every layout supplies
                    // them.
                    sb3.Append("'" + (K1Temp).ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //T1
                    sb3.Append("'" + (K2Temp).ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //T2
                    // Cells 1 to 6 of the linked row come from output 1 and cells 7 to 12 from
                    // output 2, matching the column list.
                    sb3.Append("'" + K1VC1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //1
                    sb3.Append("'" + K1VC2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //2
                    sb3.Append("'" + K1VC3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //3
                    sb3.Append("'" + K1VC4.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //4
                    sb3.Append("'" + K1VC5.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //5
                    sb3.Append("'" + K1VC6.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //6
                    sb3.Append("'" + K2VC1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //7
                    sb3.Append("'" + K2VC2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //8
                    sb3.Append("'" + K2VC3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //9
                    sb3.Append("'" + K2VC4.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //10
                    sb3.Append("'" + K2VC5.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //11
                    sb3.Append("'" + K2VC6.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //12
                    // The Ri values follow the same split as the cells, output 1 first and then
                    // output 2.
                    if (K1RC1 != null)
                        sb3.Append("'" + K1RC1.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', "); //1
                    else
                        sb3.Append("NULL, ");
                    if (K1RC2 != null)
                        sb3.Append("'" + K1RC2.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', "); //2
                    else
                        sb3.Append("NULL, ");
                    if (K1RC3 != null)
                        sb3.Append("'" + K1RC3.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', "); //3
                    else
                        sb3.Append("NULL, ");
                    if (K1RC4 != null)
                        sb3.Append("'" + K1RC4.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', "); //4
                    else
                        sb3.Append("NULL, ");
                    if (K1RC5 != null)
                        sb3.Append("'" + K1RC5.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', "); //5
                    else
                        sb3.Append("NULL, ");
                    if (K1RC6 != null)
                        sb3.Append("'" + K1RC6.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', "); //6
                    else
                        sb3.Append("NULL, ");
                    if (K2RC1 != null)
                        sb3.Append("'" + K2RC1.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', "); //7
                    else
                        sb3.Append("NULL, ");
                    if (K2RC2 != null)
                        sb3.Append("'" + K2RC2.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', "); //8
                    else
                        sb3.Append("NULL, ");
                    if (K2RC3 != null)
                        sb3.Append("'" + K2RC3.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', "); //9
                    else
                        sb3.Append("NULL, ");
                    if (K2RC4 != null)
                        sb3.Append("'" + K2RC4.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', "); //10
                    else
                        sb3.Append("NULL, ");
                    if (K2RC5 != null)
                        sb3.Append("'" + K2RC5.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', "); //11
                    else
                        sb3.Append("NULL, ");
                    if (K2RC6 != null)
                        sb3.Append("'" + K2RC6.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', "); //12
                    else
                        sb3.Append("NULL, ");
                    // The Pack Ri pair comes before the TCS pair, as in the case 2 column list.
                    if (K1PackRi != null)
                        sb3.Append("'" + K1PackRi.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb3.Append("NULL, ");
                    if (K2PackRi != null)
                        sb3.Append("'" + K2PackRi.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb3.Append("NULL, ");
                    if (K1Tcs != null)
                        sb3.Append("'" + K1Tcs.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb3.Append("NULL, ");
                    if (K2Tcs != null)
                        sb3.Append("'" + K2Tcs.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb3.Append("NULL, ");
                    //Break
                    if (this.DatasetChange[2])
                    {
                        // A set flag closes the row with Break '1' and the quoted name from
                        // GetDatasetName; otherwise both columns are NULL.
                        sb3.Append("'1'," + "'" + this.DatasetName[2] + "'");
                    }
                    else
                    {
                        sb3.Append("NULL,NULL");
                    }
                    // The receive time and the value text go to the insert builder at index 2,
                    // which CreateDbMultiInsertStart(2) started with the linked column list.
                    this.DbDataMultiInsert[2].AddTimeValue(dataPackage.ReceiveTime);
                    this.DbDataMultiInsert[2].AddValues(sb3.ToString());
                }
            }
            else //Seperat
            {
                // In separate operation each output is written on its own, and only while its mode
                // is above 0, so an idle output adds no row.
                if (this.aktOpMode[0] > 0)
                {
                    // Per-output row order: voltage, current, capacity, power, input voltage,
                    // input current, temperature, six cells, six Ri, Pack Ri, TCS, then the break
                    // pair, as in case 0 and 1 of CreateDbMultiInsertStart.
                    sb.Append(",'" + K1Volt.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb.Append("'" + K1Amp.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb.Append("'" + K1Capa.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb.Append("'" + K1Power.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //P
                    sb.Append("'" + K1InputV.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    if (K1InputA != null)
                        sb.Append("'" + K1InputA.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb.Append("NULL, ");
                    // Channel 1 writes K1Temp, its temperature.
                    sb.Append("'" + (K1Temp).ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //T
                    sb.Append("'" + K1VC1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb.Append("'" + K1VC2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb.Append("'" + K1VC3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb.Append("'" + K1VC4.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb.Append("'" + K1VC5.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb.Append("'" + K1VC6.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    // The Ri columns get NULL on every layout except Ver58.
                    if (K1RC1 != null)
                        sb.Append("'" + K1RC1.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb.Append("NULL, ");
                    if (K1RC2 != null)
                        sb.Append("'" + K1RC2.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb.Append("NULL, ");
                    if (K1RC3 != null)
                        sb.Append("'" + K1RC3.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb.Append("NULL, ");
                    if (K1RC4 != null)
                        sb.Append("'" + K1RC4.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb.Append("NULL, ");
                    if (K1RC5 != null)
                        sb.Append("'" + K1RC5.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb.Append("NULL, ");
                    if (K1RC6 != null)
                        sb.Append("'" + K1RC6.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb.Append("NULL, ");
                    if (K1PackRi != null)
                        sb.Append("'" + K1PackRi.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb.Append("NULL, ");
                    if (K1Tcs != null)
                        sb.Append("'" + K1Tcs.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb.Append("NULL, ");
                    //Break
                    if (this.DatasetChange[0])
                    {
                        // The break pair uses channel index 0's flag and name, which
                        // CheckDatasetChange and GetDatasetName set for this package.
                        sb.Append("'1'," + "'" + this.DatasetName[0] + "'");
                    }
                    else
                    {
                        sb.Append("NULL,NULL");
                    }
                    // The row goes to the insert builder at index 0, the table for output 1.
                    this.DbDataMultiInsert[0].AddTimeValue(dataPackage.ReceiveTime);
                    this.DbDataMultiInsert[0].AddValues(sb.ToString());
                }

                // Output 2 gets its own row with the same column order and its own break flag, so
                // one package can add rows to both tables.
                if (this.aktOpMode[1] > 0)
                {
                    sb2.Append(",'" + K2Volt.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb2.Append("'" + K2Amp.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb2.Append("'" + K2Capa.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb2.Append("'" + K2Power.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //P
                    sb2.Append("'" + K2InputV.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    if (K2InputA != null)
                        sb2.Append("'" + K2InputA.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb2.Append("NULL, ");
                    // Channel 2 writes K2Temp, its temperature.
                    sb2.Append("'" + (K2Temp).ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); //T
                    sb2.Append("'" + K2VC1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb2.Append("'" + K2VC2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb2.Append("'" + K2VC3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb2.Append("'" + K2VC4.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb2.Append("'" + K2VC5.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb2.Append("'" + K2VC6.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    if (K2RC1 != null)
                        sb2.Append("'" + K2RC1.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb2.Append("NULL, ");
                    if (K2RC2 != null)
                        sb2.Append("'" + K2RC2.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb2.Append("NULL, ");
                    if (K2RC3 != null)
                        sb2.Append("'" + K2RC3.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb2.Append("NULL, ");
                    if (K2RC4 != null)
                        sb2.Append("'" + K2RC4.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb2.Append("NULL, ");
                    if (K2RC5 != null)
                        sb2.Append("'" + K2RC5.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb2.Append("NULL, ");
                    if (K2RC6 != null)
                        sb2.Append("'" + K2RC6.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb2.Append("NULL, ");
                    if (K2PackRi != null)
                        sb2.Append("'" + K2PackRi.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb2.Append("NULL, ");
                    if (K2Tcs != null)
                        sb2.Append("'" + K2Tcs.Value.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb2.Append("NULL, ");
                    //Break
                    if (this.DatasetChange[1])
                    {
                        // The break pair uses channel index 1's flag and name.
                        sb2.Append("'1'," + "'" + this.DatasetName[1] + "'");
                    }
                    else
                    {
                        sb2.Append("NULL,NULL");
                    }
                    // The row goes to the insert builder at index 1, the table for output 2.
                    this.DbDataMultiInsert[1].AddTimeValue(dataPackage.ReceiveTime);
                    this.DbDataMultiInsert[1].AddValues(sb2.ToString());
                }
            }
        }

        /// <summary>
        /// Fired when no graphical line is given.
        /// </summary>
        /// <param name="dataPackage">Contains the data package.</param>
        public override void ConvertNoGraphic(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// Fired if all convertion actions are done.
        /// </summary>
        /// <param name="dataPackage">Contains the data package.</param>
        public override void PostConvert(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// Fired if a no log dataset arrives or if no action is in the check.
        /// </summary>
        /// <param name="dataPackage">Contains the data package.</param>
        public override void HandleNoLogData(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// Fired when the incoming data is invalid.
        /// </summary>
        /// <param name="dataPackage">Contains the data package.</param>
        public override void HandleInvalidData(DataPackage dataPackage)
        {
            // Logs the whole rejected package text as a warning.
            Logger.Device.LogWarning("Hyp12s - Data invalid : " + dataPackage.DataString);
        }

        /// <summary>
        /// Fired when the device will be saved.
        /// </summary>
        public override void SaveToXml()
        {

        }

        /// <summary>
        /// Fired when the device will be loaded.
        /// </summary>
        public override void LoadFromXml()
        {

        }

        /// <summary>
        /// Fired when the user clicks to the menuitem "Proprties". Place here your toolbox window if you have one.
        /// </summary>
        public override void ShowToolbox()
        {

        }
    }
}
