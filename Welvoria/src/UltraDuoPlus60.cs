/*
 * Turns fixed-length hex text frames from a two-output charger into rows for three tables: one for
 * each output and one for a combined view of both. The constructor declares the sensors, two
 * serial sources with the same line settings, and one DatasetChange and DatasetName entry per
 * channel. CreateDbMultiInsertStart supplies the column lists, and ConvertGraphicData appends
 * values in that same order. CheckValidData checks a frame's length, end bytes and characters, and
 * CheckValidLogData checks its two mode bytes. CheckDatasetChange sets the per-channel change
 * flags and updates the history arrays; GetDatasetName and ConvertGraphicData read those flags for
 * the same frame, so it has to run before them. A frame where both outputs report the same linked
 * mode and status goes only to the combined table; otherwise each output with a non-zero mode gets
 * its own row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Globalization;

using LvLogger;
using SyleNo;

using SolsaFen.Device;

namespace Welvoria
{
    /// <summary>
    /// Extends DeviceBase by overriding its hooks, and many of those overrides are empty or only
    /// return true. The real work is in the constructor and in the frame methods CheckValidData,
    /// CheckValidLogData, CheckDatasetChange, GetDatasetName and ConvertGraphicData. The state they
    /// share is the three history arrays below, plus the DatasetChange and DatasetName lists that
    /// the constructor fills.
    /// </summary>
    public class UltraDuoPlus60 : DeviceBase
    {
        /// <summary>
        /// Last seen mode per channel. Index 0 and 1 are the outputs and index 2 is the combined
        /// view, which is why this array and lastOkData have three entries.
        /// </summary>
        private readonly int[] lastOpMode;
        /// <summary>
        /// Status and cycle are tracked only for the two outputs, because the combined channel does
        /// not compare them.
        /// </summary>
        private readonly int[] lastStatus;
        /// <summary>
        /// Cycle byte of each output from the previous per-channel frame. CheckDatasetChange
        /// compares it with the new byte at offset 19 or 83, so any step in the cycle count opens a
        /// new dataset for that output.
        /// </summary>
        private readonly int[] lastCycle;
        /// <summary>
        /// Time of the last frame used for each channel. It starts at DateTime.MinValue, so the
        /// 10-second rule treats the first frame as a new dataset.
        /// </summary>
        private readonly DateTime[] lastOkData;


        /// <summary>
        /// Builds the whole device description in one pass: reference data, three channels with
        /// their sensors, two serial sources and one DatasetChange and DatasetName entry per
        /// channel. connStrinng goes straight to the base constructor. enumSource only decides
        /// whether the first serial source scans for ports during construction.
        /// </summary>
        public UltraDuoPlus60(string connStrinng, bool enumSource)
            : base(connStrinng)
        {
            // Sizes must match ChannelCount for modes and times, and the number of outputs for
            // status and cycle.
            lastOpMode = new int[3];
            lastStatus = new int[2];
            lastCycle = new int[2];
            lastOkData = new DateTime[3];

            // Reference Informations
            Title = "Ultra Duo Plus 60 (UDP 60)";
            // A fixed literal, so every instance of this class reports the same identifier.
            Guid = Guid.Parse("{8E8E8A9D-7DE9-4CEA-B061-C4644234903B}");
            Version = "1.0";
            // LastUpdated and Status stay null and WebLink stays empty; no method in this class
            // reads any of them.
            LastUpdated = null;
            Developer = "Max Beispiel";
            WebLink = string.Empty;
            Status = null;
            Description = "Computergesteuertes Universal-Schnellladegerät mit integriertem leichten Schaltnetzteil für 100 ... 240 V und 12 DC-Eingang. Damit ist dieses Ladegerät für alle Einsatzorte unterwegs und auch im Ausland (USA/Japan) optimal geeignet. Zwei gleichwertige unabhängige oder abhängige (CV-Verb. Modus) Ladeausgänge";
            Vendor = "Welvoria";
            VendorLink = "http://www.vendor.example/";
            DeviceLink = "http://www.vendor.example/products/udp60.aspx";
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            // The picture is loaded from the project's embedded resources through the generated
            // Properties.Resources class.
            Image = Welvoria.Properties.Resources.Ultra_Duo_Plus_60;
            // Plain keywords for this device; nothing in this class reads them back.
            MetaTags = new List<string>
            {
                "Max",
                "Welvoria",
                "UDP60"
            };

            // Additional Location
            LocationName = "Musterweg 1, 00000 Musterstadt, Germany";
            // The location fields describe a fixed indoor installation. The coordinates and
            // elevation are left at zero.
            LocationPhysical = true;
            LocationOutdoor = false;
            LocationStatic = true;
            LocationLatitude = 0.0;
            LocationLongitude = 0.0;
            LocationElevation = 0.0;
            // An empty list rather than null.
            LocationWaypoints = new List<object>();

            // Channel Handling
            ChannelCount = 3;

            // Sensor Handling
            Sensors = new List<Sensor>();

            // Sensor titles on channels 1 and 2 match the column names in the first list that
            // CreateDbMultiInsertStart builds, and channel 3 titles match the combined list.
            // Renaming one side alone would leave the two apart. This sensor is filled from the
            // four hex digits at offset 11, divided by 1000. For example, "2EE0" is 12000 and
            // gives 12.0 V.
            Sensors.Add(
                new Sensor
                {
                    Title = "Input Voltage",
                    Channel = 1,
                    Order = 1,
                    Guid = Guid.Parse("{6BADD6BC-6BC2-4868-917C-EFA4E39B9A0A}"),
                    Description = "input voltage[CH1]",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_INPUT
                }
            );
            // Filled from offset 21 in millivolts divided by 1000. Among channel 1's sensors,
            // DefaultWidth is set only on this one.
            Sensors.Add(
                new Sensor
                {
                    Title = "Output Voltage",
                    Channel = 1,
                    Order = 2,
                    Guid = Guid.Parse("{79C28A5B-A87C-4AFE-9316-26FE2254065C}"),
                    Description = "output voltage[CH1]",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    DefaultWidth = 2,
                    DefaultColor = Color.Blue,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_OUTPUT
                }
            );
            // Read from offset 25 in milliamperes and divided by 1000. For example, "07D0" is 2000
            // and gives 2.0 A.
            Sensors.Add(
                new Sensor
                {
                    Title = "Output Current",
                    Channel = 1,
                    Order = 3,
                    Guid = Guid.Parse("{FE83C75E-6982-4AF9-83C2-C6A3BA8564EF}"),
                    Description = "output current[CH1]",
                    ValueUnitName = "Strom",
                    ValueUnit = "A",
                    ValueSymbol = "I",
                    DefaultColor = Color.Red,
                    TypeBase = SensorTypesBase.CURRENT,
                    TypeDetail = SensorTypesDetail.CURRENT_OUTPUT
        }
            );
            // Taken from offset 29 and stored as read, in mAh, with no scaling. For example,
            // "05DC" is stored as 1500.
            Sensors.Add(
                new Sensor
                {
                    Title = "Output Capacity",
                    Channel = 1,
                    Order = 4,
                    Guid = Guid.Parse("{A10E6A90-E028-409A-A294-A2B312874347}"),
                    Description = "output capacity[CH1]",
                    ValueUnitName = "Ladung",
                    ValueUnit = "mAh",
                    ValueSymbol = "Q",
                    DefaultColor = Color.Green,
                    TypeBase = SensorTypesBase.CHARGE,
                    TypeDetail = SensorTypesDetail.CHARGE_OUTPUT
                }
            );
            // Not present in the frame. ConvertGraphicData computes it as output voltage times
            // output current, after both are scaled to volts and amperes.
            Sensors.Add(
                new Sensor
                {
                    Title = "Power",
                    Channel = 1,
                    Order = 5,
                    Guid = Guid.Parse("{DD322964-C64E-4A53-9628-F41B5AFFBEB8}"),
                    Description = "Power for Channel 1",
                    ValueUnitName = "Power",
                    ValueUnit = "W",
                    ValueSymbol = "P",
                    TypeBase = SensorTypesBase.POWER,
                    TypeDetail = SensorTypesDetail.POWER_OUTPUT
                }
            );
            // Read from offset 33 in tenths of a degree. The flag at offset 37 sets its sign, and
            // it is turned from Fahrenheit into Celsius when the flag at offset 39 is 1.
            Sensors.Add(
                new Sensor
                {
                    Title = "Battery Temperature",
                    Channel = 1,
                    Order = 6,
                    Guid = Guid.Parse("{4CC8C7EB-41BA-44C1-A739-F0FED6164768}"),
                    Description = "battery temperature[CH1]",
                    ValueUnitName = "Temperatur",
                    ValueUnit = "°C",
                    ValueSymbol = "T",
                    TypeBase = SensorTypesBase.TEMPERATURE,
                    TypeDetail = SensorTypesDetail.TEMPERATURE_NOT_SET
                }
            );
            // The cells share one axis group so all seven are drawn on one scale.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell 1",
                    Channel = 1,
                    Order = 7,
                    Guid = Guid.Parse("{F5548E65-0E8A-4847-AE16-81CB7E74DAE4}"),
                    Description = "lcb cell voltage[CH1] 1",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisName = "Cell 1-7",
                    OneAxisGroup = 1,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Cells 2 to 7 carry OneAxisGroup 1 but no OneAxisName, so only Cell 1 names the
            // shared axis. Cell 2 is read from offset 45.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell 2",
                    Channel = 1,
                    Order = 8,
                    Guid = Guid.Parse("{DCB0C12B-71CE-4410-B67A-B489C4508900}"),
                    Description = "lcb cell voltage[CH1] 2",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 1,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Read from offset 49 in millivolts and divided by 1000.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell 3",
                    Channel = 1,
                    Order = 9,
                    Guid = Guid.Parse("{7BAF775A-2EF5-459E-A0E1-5E8BEE9DF75C}"),
                    Description = "lcb cell voltage[CH1] 3",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 1,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Offset 53, scaled the same way. For example, "0E10" is 3600 and becomes 3.6 V.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell 4",
                    Channel = 1,
                    Order = 10,
                    Guid = Guid.Parse("{DF81D330-07E9-45BB-B763-A7F7FA8B13DB}"),
                    Description = "lcb cell voltage[CH1] 4",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 1,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Offset 57, in millivolts divided by 1000.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell 5",
                    Channel = 1,
                    Order = 11,
                    Guid = Guid.Parse("{D2DAAD29-4402-4325-8F33-AEBCB99C4866}"),
                    Description = "lcb cell voltage[CH1] 5",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 1,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Offset 61, in millivolts divided by 1000.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell 6",
                    Channel = 1,
                    Order = 12,
                    Guid = Guid.Parse("{0AF5C4CF-ED16-4FB1-A206-2310D798F893}"),
                    Description = "lcb cell voltage[CH1] 6",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 1,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Offset 65, the last cell field of output 1. The next field ConvertGraphicData reads
            // is output 2's input voltage at offset 75.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell 7",
                    Channel = 1,
                    Order = 13,
                    Guid = Guid.Parse("{3B1E1681-8C20-492F-9004-4046F4F3407A}"),
                    Description = "lcb cell voltage[CH1] 7",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 1,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );

            // Configurie Sensor in Tabpage 2

            Sensors.Add(
                new Sensor
                {
                    Title = "Input Voltage",
                    Channel = 2,
                    Order = 1,
                    Guid = Guid.Parse("{9CBFFCD9-03DC-47D9-B387-55C2CBB110D8}"),
                    Description = "input voltage[CH2]",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_INPUT
                }
            );
            // Channel 2 sensors repeat channel 1's titles, so both per-channel tables share one
            // column list. This one is read from offset 85, which is channel 1's offset 21 plus
            // 64.
            Sensors.Add(
                new Sensor
                {
                    Title = "Output Voltage",
                    Channel = 2,
                    Order = 2,
                    Guid = Guid.Parse("{BC6C905F-CB6D-434C-AC0A-046A125F33F5}"),
                    Description = "output voltage[CH2]",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    DefaultWidth = 2,
                    DefaultColor = Color.Blue,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_OUTPUT
                }
            );
            // Read from offset 89 in milliamperes and divided by 1000.
            Sensors.Add(
                new Sensor
                {
                    Title = "Output Current",
                    Channel = 2,
                    Order = 3,
                    Guid = Guid.Parse("{13AEB1DD-109B-45B3-AB0E-B4388409CE90}"),
                    Description = "output current[CH2]",
                    ValueUnitName = "Strom",
                    ValueUnit = "A",
                    ValueSymbol = "I",
                    DefaultColor = Color.Red,
                    TypeBase = SensorTypesBase.CURRENT,
                    TypeDetail = SensorTypesDetail.CURRENT_OUTPUT
                }
            );
            // Read from offset 93 and stored as read, in mAh.
            Sensors.Add(
                new Sensor
                {
                    Title = "Output Capacity",
                    Channel = 2,
                    Order = 4,
                    Guid = Guid.Parse("{01E9B9A5-1C5F-4B38-B6B3-50CB37274C2F}"),
                    Description = "output capacity[CH2]",
                    ValueUnitName = "Ladung",
                    ValueUnit = "mAh",
                    ValueSymbol = "Q",
                    DefaultColor = Color.Green,
                    TypeBase = SensorTypesBase.CHARGE,
                    TypeDetail = SensorTypesDetail.CHARGE_OUTPUT
                }
            );
            // Computed as output 2's voltage times its current; the frame has no power field.
            Sensors.Add(
                new Sensor
                {
                    Title = "Power",
                    Channel = 2,
                    Order = 5,
                    Guid = Guid.Parse("{675FA30D-A3D5-4DA4-8D6C-ECB953E2498C}"),
                    Description = "Power for Channel 1",
                    ValueUnitName = "Power",
                    ValueUnit = "W",
                    ValueSymbol = "P",
                    TypeBase = SensorTypesBase.POWER,
                    TypeDetail = SensorTypesDetail.POWER_OUTPUT
                }
            );
            // Read from offset 97 in tenths of a degree, with the sign flag at 101 and the unit
            // flag at 103.
            Sensors.Add(
                new Sensor
                {
                    Title = "Battery Temperature",
                    Channel = 2,
                    Order = 6,
                    Guid = Guid.Parse("{B3740082-8A35-443E-AB24-E7E409CCC44A}"),
                    Description = "battery temperature[CH2]",
                    ValueUnitName = "Temperatur",
                    ValueUnit = "°C",
                    ValueSymbol = "T",
                    TypeBase = SensorTypesBase.TEMPERATURE,
                    TypeDetail = SensorTypesDetail.TEMPERATURE_NOT_SET
                }
            );
            // Output 2's first cell is read from offset 105 and held as cell08 in
            // ConvertGraphicData. It is still written to this channel's Cell 1 column.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell 1",
                    Channel = 2,
                    Order = 7,
                    Guid = Guid.Parse("{4EBAA488-20F2-468A-B37C-7CAA148BC869}"),
                    Description = "lcb cell voltage[CH2] 1",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisName = "Cell 1-7",
                    OneAxisGroup = 1,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Offset 109, held as cell09.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell 2",
                    Channel = 2,
                    Order = 8,
                    Guid = Guid.Parse("{EC3D754E-DA2E-43D3-A15E-865DE69D1EC2}"),
                    Description = "lcb cell voltage[CH2] 2",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 1,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Offset 113, held as cell10.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell 3",
                    Channel = 2,
                    Order = 9,
                    Guid = Guid.Parse("{FD0DC265-00FE-48DB-AB38-8BE55BBFEC52}"),
                    Description = "lcb cell voltage[CH2] 3",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 1,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Offset 117, held as cell11.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell 4",
                    Channel = 2,
                    Order = 10,
                    Guid = Guid.Parse("{9C9D40F9-A4BD-4BEB-A4B2-8DD11810F373}"),
                    Description = "lcb cell voltage[CH2] 4",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 1,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Offset 121, held as cell12.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell 5",
                    Channel = 2,
                    Order = 11,
                    Guid = Guid.Parse("{CA0ED9BE-CC74-426A-AF17-B8F90529F441}"),
                    Description = "lcb cell voltage[CH2] 5",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 1,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Offset 125, held as cell13.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell 6",
                    Channel = 2,
                    Order = 12,
                    Guid = Guid.Parse("{59F6D6F0-5BB0-408A-8FFA-991C5D0C90E8}"),
                    Description = "lcb cell voltage[CH2] 6",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 1,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Offset 129, held as cell14. This is the last field read, and it ends at offset 132,
            // before the closing carriage return at 137.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell 7",
                    Channel = 2,
                    Order = 13,
                    Guid = Guid.Parse("{353957BC-06B3-43FC-8C25-9BA9F24410C8}"),
                    Description = "lcb cell voltage[CH2] 7",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 1,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );

            // Configurie Sensor in Tabpage 3

            Sensors.Add(
                new Sensor
                {
                    Title = "Input Voltage",
                    Channel = 3,
                    Order = 1,
                    Guid = Guid.Parse("{31FB2E0F-7C35-4F98-8F9D-AE61E0CA47E6}"),
                    Description = "Input Voltage from Power Supply",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_INPUT
                }
            );
            // The sum of both outputs' voltages, for example 12.6 V + 12.6 V = 25.2 V. Like every
            // channel 3 value, it is written only for linked frames. The Input Voltage column
            // before it receives output 1's value from offset 11, not output 2's.
            Sensors.Add(
                new Sensor
                {
                    Title = "Voltage complete",
                    Channel = 3,
                    Order = 2,
                    Guid = Guid.Parse("{97516F29-7788-472B-88C2-2EA3E5B054E6}"),
                    Description = "Voltage from both channels",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    DefaultWidth = 2,
                    DefaultColor = Color.Blue,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_OUTPUT
                }
            );
            // The same value that channel 1's Output Voltage receives. On this channel, each
            // OneAxisGroup names its axis on its first sensor only.
            Sensors.Add(
                new Sensor
                {
                    Title = "Voltage Ch1",
                    Channel = 3,
                    Order = 3,
                    Guid = Guid.Parse("{BFB8999F-4844-4175-9E22-DD294161E0A0}"),
                    Description = "Voltage from Ch1",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisName = "Voltage Ch1 Ch1",
                    OneAxisGroup = 1,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_OUTPUT
                }
            );
            // Shares group 1 with Voltage Ch1, so both outputs' voltages sit on one axis.
            Sensors.Add(
                new Sensor
                {
                    Title = "Voltage Ch2",
                    Channel = 3,
                    Order = 4,
                    Guid = Guid.Parse("{16E25A9F-B6F6-46DE-AE84-1AFBB5088321}"),
                    Description = "Voltage from Ch2",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 1,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_OUTPUT
                }
            );
            // Group 2 holds the two currents, each in amperes after division by 1000.
            Sensors.Add(
                new Sensor
                {
                    Title = "Current Ch1",
                    Channel = 3,
                    Order = 6,
                    Guid = Guid.Parse("{7F61CFE1-F2F3-467E-9309-8F10AC28B68B}"),
                    Description = "Current from Ch1",
                    ValueUnitName = "Current",
                    ValueUnit = "A",
                    ValueSymbol = "I",
                    OneAxisName = "Current Ch1 Ch1",
                    OneAxisGroup = 2,
                    TypeBase = SensorTypesBase.CURRENT,
                    TypeDetail = SensorTypesDetail.CURRENT_OUTPUT
                }
            );
            // Output 2's current from offset 89.
            Sensors.Add(
                new Sensor
                {
                    Title = "Current Ch2",
                    Channel = 3,
                    Order = 7,
                    Guid = Guid.Parse("{D7D23BCD-C460-4C40-97E7-5DB3D777F647}"),
                    Description = "Current from Ch2",
                    ValueUnitName = "Current",
                    ValueUnit = "A",
                    ValueSymbol = "I",
                    OneAxisGroup = 2,
                    TypeBase = SensorTypesBase.CURRENT,
                    TypeDetail = SensorTypesDetail.CURRENT_OUTPUT
                }
            );
            // The sum of both capacities, for example 1500 + 1450 = 2950 mAh. Unlike the
            // per-output charges, it has no OneAxisGroup.
            Sensors.Add(
                new Sensor
                {
                    Title = "Charge complete",
                    Channel = 3,
                    Order = 8,
                    Guid = Guid.Parse("{49291D14-DA0C-43EB-A0C1-451DF20D58AE}"),
                    Description = "Charge from both channels",
                    ValueUnitName = "Charge",
                    ValueUnit = "mAh",
                    ValueSymbol = "Q",
                    DefaultColor = Color.Green,
                    TypeBase = SensorTypesBase.CHARGE,
                    TypeDetail = SensorTypesDetail.CHARGE_OUTPUT
                }
            );
            // Group 3 holds the two per-output charges.
            Sensors.Add(
                new Sensor
                {
                    Title = "Charge Ch1",
                    Channel = 3,
                    Order = 9,
                    Guid = Guid.Parse("{1DD77F19-0C0F-469C-9D8B-31A03EA5917A}"),
                    Description = "Charge from Ch1",
                    ValueUnitName = "Charge",
                    ValueUnit = "mAh",
                    ValueSymbol = "Q",
                    OneAxisName = "Charge Ch1 Ch2",
                    OneAxisGroup = 3,
                    TypeBase = SensorTypesBase.CHARGE,
                    TypeDetail = SensorTypesDetail.CHARGE_OUTPUT
                }
            );
            // Output 2's capacity from offset 93, unscaled.
            Sensors.Add(
                new Sensor
                {
                    Title = "Charge Ch2",
                    Channel = 3,
                    Order = 10,
                    Guid = Guid.Parse("{B6079BB9-4318-4747-A9D8-25A582620B24}"),
                    Description = "Charge from Ch2",
                    ValueUnitName = "Charge",
                    ValueUnit = "mAh",
                    ValueSymbol = "Q",
                    OneAxisGroup = 3,
                    TypeBase = SensorTypesBase.CHARGE,
                    TypeDetail = SensorTypesDetail.CHARGE_OUTPUT
                }
            );
            // The sum of the two computed powers, for example 25.2 W + 24.0 W = 49.2 W.
            Sensors.Add(
                new Sensor
                {
                    Title = "Power complete",
                    Channel = 3,
                    Order = 11,
                    Guid = Guid.Parse("{F17C25BE-EA12-463A-8270-2883EB5CB8FC}"),
                    Description = "Power from both channels",
                    ValueUnitName = "Power",
                    ValueUnit = "W",
                    ValueSymbol = "P",
                    TypeBase = SensorTypesBase.POWER,
                    TypeDetail = SensorTypesDetail.POWER_OUTPUT
                }
            );
            // Group 4 holds the two per-output powers.
            Sensors.Add(
                new Sensor
                {
                    Title = "Power Ch1",
                    Channel = 3,
                    Order = 12,
                    Guid = Guid.Parse("{85046A2F-0077-4C66-98FC-EEBE89E9C6E8}"),
                    Description = "Power from Ch1",
                    ValueUnitName = "Power",
                    ValueUnit = "W",
                    ValueSymbol = "P",
                    OneAxisName = "Power Ch1 Ch1",
                    OneAxisGroup = 4,
                    TypeBase = SensorTypesBase.POWER,
                    TypeDetail = SensorTypesDetail.POWER_OUTPUT
                }
            );
            // Output 2's power, computed from its scaled voltage and current.
            Sensors.Add(
                new Sensor
                {
                    Title = "Power Ch2",
                    Channel = 3,
                    Order = 13,
                    Guid = Guid.Parse("{965DFBFF-5E1F-4FC2-A1A9-E0CB5E4689D3}"),
                    Description = "Power from Ch2",
                    ValueUnitName = "Power",
                    ValueUnit = "W",
                    ValueSymbol = "P",
                    OneAxisGroup = 4,
                    TypeBase = SensorTypesBase.POWER,
                    TypeDetail = SensorTypesDetail.POWER_OUTPUT
                }
            );
            // Group 5 holds the two temperatures, each already converted to Celsius when its unit
            // flag was 1.
            Sensors.Add(
                new Sensor
                {
                    Title = "Temperature Ch1",
                    Channel = 3,
                    Order = 14,
                    Guid = Guid.Parse("{181B215D-D14F-4DB5-9066-7DB735B449DF}"),
                    Description = "Temperature from Ch1",
                    ValueUnitName = "Celsius",
                    ValueUnit = "°C",
                    ValueSymbol = "T",
                    OneAxisName = "Temperature Ch1 Ch2",
                    OneAxisGroup = 5,
                    TypeBase = SensorTypesBase.TEMPERATURE,
                    TypeDetail = SensorTypesDetail.TEMPERATURE_NOT_SET
                }
            );
            // Output 2's temperature from offset 97.
            Sensors.Add(
                new Sensor
                {
                    Title = "Temperature Ch2",
                    Channel = 3,
                    Order = 15,
                    Guid = Guid.Parse("{788323C5-6651-470A-BBCF-6DAC86EE0ADF}"),
                    Description = "Temperature from Ch2",
                    ValueUnitName = "Celsius",
                    ValueUnit = "°C",
                    ValueSymbol = "T",
                    OneAxisGroup = 5,
                    TypeBase = SensorTypesBase.TEMPERATURE,
                    TypeDetail = SensorTypesDetail.TEMPERATURE_NOT_SET
                }
            );
            // Cells A1 to A7 come from output 1 and B1 to B7 from output 2, all on one axis.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell A1",
                    Channel = 3,
                    Order = 16,
                    Guid = Guid.Parse("{201D76CB-54F9-4022-B18B-0EEF94F96230}"),
                    Description = "Cell Voltage 1 Ch1",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisName = "Cell 1-14",
                    OneAxisGroup = 6,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Cell A2 takes output 1's second cell at offset 45. The A cells follow offsets 41 to
            // 65 in steps of 4.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell A2",
                    Channel = 3,
                    Order = 17,
                    Guid = Guid.Parse("{387C0389-C690-49B1-A31A-C9E7A9ED0C09}"),
                    Description = "Cell Voltage 2 Ch1",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 6,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Output 1, offset 49.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell A3",
                    Channel = 3,
                    Order = 18,
                    Guid = Guid.Parse("{DA1EA72F-E618-43DE-8378-DFB8E2D8B850}"),
                    Description = "Cell Voltage 3 Ch1",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 6,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Output 1, offset 53.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell A4",
                    Channel = 3,
                    Order = 19,
                    Guid = Guid.Parse("{A0AE0965-BE8E-4637-A9E0-E3D30ACEAD8C}"),
                    Description = "Cell Voltage 4 Ch1",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 6,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Output 1, offset 57.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell A5",
                    Channel = 3,
                    Order = 20,
                    Guid = Guid.Parse("{E7BF55EE-C976-4880-9C93-D4EE34D201A1}"),
                    Description = "Cell Voltage 5 Ch1",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 6,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Output 1, offset 61.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell A6",
                    Channel = 3,
                    Order = 21,
                    Guid = Guid.Parse("{63F9CBDB-613B-4A20-BF47-155D3B08E133}"),
                    Description = "Cell Voltage 6 Ch1",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 6,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Output 1, offset 65.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell A7",
                    Channel = 3,
                    Order = 22,
                    Guid = Guid.Parse("{1774F561-1D01-4705-A106-1BA77CACC162}"),
                    Description = "Cell Voltage 7 Ch1",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 6,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Cell B1 is output 2's first cell at offset 105, the same value that channel 2's Cell
            // 1 receives. The B cells follow offsets 105 to 129.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell B1",
                    Channel = 3,
                    Order = 23,
                    Guid = Guid.Parse("{80871FA3-2278-48BD-9298-5BD06FFE8938}"),
                    Description = "Cell Voltage 8 Ch2",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 6,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Output 2, offset 109.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell B2",
                    Channel = 3,
                    Order = 24,
                    Guid = Guid.Parse("{91C1B4D2-2B67-4A58-A842-68737015A2CE}"),
                    Description = "Cell Voltage 9 Ch2",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 6,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Output 2, offset 113.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell B3",
                    Channel = 3,
                    Order = 25,
                    Guid = Guid.Parse("{5E6D7572-25DF-4BAB-8351-14149C34D96A}"),
                    Description = "Cell Voltage 10 Ch2",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 6,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Output 2, offset 117.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell B4",
                    Channel = 3,
                    Order = 26,
                    Guid = Guid.Parse("{5F8245C7-7479-4C7B-A46B-5A83D8448814}"),
                    Description = "Cell Voltage 11 Ch2",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 6,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Output 2, offset 121.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell B5",
                    Channel = 3,
                    Order = 27,
                    Guid = Guid.Parse("{1EE30833-4486-4219-9759-05AC42CCA25E}"),
                    Description = "Cell Voltage 12 Ch2",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 6,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Output 2, offset 125.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell B6",
                    Channel = 3,
                    Order = 28,
                    Guid = Guid.Parse("{5343D7DF-52DC-4FCF-AD15-40FA494F3497}"),
                    Description = "Cell Voltage 13 Ch2",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 6,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );
            // Output 2, offset 129, the last of the fourteen values on axis group 6.
            Sensors.Add(
                new Sensor
                {
                    Title = "Cell B7",
                    Channel = 3,
                    Order = 29,
                    Guid = Guid.Parse("{4F2B205D-6AD8-4D86-9F3B-B8A2B215E58E}"),
                    Description = "Cell Voltage 14 Ch2",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    OneAxisGroup = 6,
                    TypeBase = SensorTypesBase.VOLTAGE,
                    TypeDetail = SensorTypesDetail.VOLTAGE_CELL
                }
            );

            // Create Sources
            Sources = new List<DsCore>();

            // Create DsSerial
            DsSerial DsSerial = new DsSerial()
            {
                Baudrate = 9600,
                DataBits = 8,
                Parity = System.IO.Ports.Parity.None,
                StopBits = System.IO.Ports.StopBits.One,
                DataProcessorType = DataProcessorTypes.FixedLengthLines
            };

            // Scanning for serial ports only happens when the caller asks for it.
            if (enumSource)
                DsSerial.UpdateDevices(true, false);

            // Added first, so it sits at Sources[0] and becomes SourceUsed below. Both sources use
            // 9600 baud, 8 data bits, no parity, one stop bit, and FixedLengthLines as the data
            // processor type.
            Sources.Add(DsSerial);

            // Create DsSerialLinux
            DsSerialLinux DsSerialLinux = new DsSerialLinux()
            {
                Serial =
                {
                    BaudRate = 9600,
                    DataBits = 8,
                    Parity = System.IO.Ports.Parity.None,
                    StopBits = System.IO.Ports.StopBits.One,
                },
                DataProcessorType = DataProcessorTypes.FixedLengthLines
            };

            // The nested initializer without new sets properties on the Serial object the source
            // already holds rather than replacing it. Unlike the first source, this one is not
            // asked to scan for ports, even when enumSource is true.
            Sources.Add(DsSerialLinux);

            // Set selected source
            SourceUsed = Sources[0];

            // Special Tab Data
            DatasetChange.AddRange(new bool[ChannelCount]);
            // Each AddRange appends ChannelCount default entries: false for DatasetChange and null
            // for DatasetName. ChannelCount was set to 3 above, so indexes 0 to 2 exist when
            // CheckDatasetChange writes them. The null names make the first frame of every channel
            // open a dataset.
            DatasetName.AddRange(new string[ChannelCount]);

            // call required for member function HandleDataPackage
            CreateDataToMultiSql();
        }

        /// <summary>
        /// Accepts every file without looking at it.
        /// </summary>
        public override bool PreCheckFile(String file)
        {
            return true;
        }

        /// <summary>
        /// Reports success without doing any work after start.
        /// </summary>
        public override bool ActionAfterStart()
        {
            return true;
        }

        /// <summary>
        /// Does nothing before stop.
        /// </summary>
        public override void ActionBeforeStop()
        {

        }

        /// <summary>
        /// Starts a multi-row INSERT for one channel table. Index 0 and 1 share one layout of 16
        /// columns: Date, 13 measurements, Break and BreakName. Index 2 is the combined table with
        /// 29 values plus Date, Break and BreakName. Any change here must be mirrored in the value
        /// order in ConvertGraphicData.
        /// </summary>
        public override void CreateDbMultiInsertStart(int channelId)
        {
            // DbDataTableList gives the table name for the index. The statement ends in "VALUES ",
            // and ConvertGraphicData later adds rows through the same DbDataMultiInsert entry.
            string tmpDbMultiInsertValuesSql = "INSERT INTO " + DbDataTableList[channelId];

            switch (channelId)
            {
                // Both outputs share one column list because their rows have the same layout; only
                // the table name differs.
                case 0:
                case 1:
                    // Backticks quote each column name, which the names with spaces need. Date
                    // comes first and is filled by AddTimeValue, so each value string
                    // ConvertGraphicData builds starts with a comma.
                    tmpDbMultiInsertValuesSql += " (" + "`Date`";
                    tmpDbMultiInsertValuesSql += ", `Input Voltage`,`Output Voltage`";
                    tmpDbMultiInsertValuesSql += ", `Output Current`,`Output Capacity`,`Power`,`Battery Temperature`,`Cell 1`,`Cell 2`";
                    tmpDbMultiInsertValuesSql += ", `Cell 3`,`Cell 4`,`Cell 5`,`Cell 6`,`Cell 7`";
                    // Break and BreakName close the list. ConvertGraphicData fills them with '1'
                    // and the dataset name on a dataset's first row, and with NULL,NULL on every
                    // other row.
                    tmpDbMultiInsertValuesSql += ", `Break`,`BreakName`) VALUES ";
                    break;
                case 2:
                    // Between Date and Break the combined list has 28 measurement columns. They
                    // are in the order of the values appended in ConvertGraphicData's linked
                    // branch: input, three voltages, two currents, three charges, three powers,
                    // two temperatures and fourteen cells.
                    tmpDbMultiInsertValuesSql += " (" + "`Date`";
                    tmpDbMultiInsertValuesSql += ", `Input Voltage`,`Voltage complete`,`Voltage Ch1`,`Voltage Ch2`";
                    tmpDbMultiInsertValuesSql += ", `Current Ch1`,`Current Ch2`";
                    tmpDbMultiInsertValuesSql += ", `Charge complete`,`Charge Ch1`,`Charge Ch2`";
                    tmpDbMultiInsertValuesSql += ", `Power complete`,`Power Ch1`,`Power Ch2`";
                    tmpDbMultiInsertValuesSql += ", `Temperature Ch1`,`Temperature Ch2`";
                    // A1 to A7 receive cell01 to cell07 from output 1, and B1 to B7 receive cell08
                    // to cell14 from output 2.
                    tmpDbMultiInsertValuesSql += ", `Cell A1`,`Cell A2`,`Cell A3`,`Cell A4`,`Cell A5`,`Cell A6`,`Cell A7`";
                    tmpDbMultiInsertValuesSql += ", `Cell B1`,`Cell B2`,`Cell B3`,`Cell B4`,`Cell B5`,`Cell B6`,`Cell B7`";
                    tmpDbMultiInsertValuesSql += ", `Break`,`BreakName`) VALUES ";
                    break;
            }
            // Any other channelId would begin the insert with only the table name and no column
            // list.
            DbDataMultiInsert[channelId].Begin(tmpDbMultiInsertValuesSql);
        }

        /// <summary>
        /// Left empty, so this class sends no request on a timer.
        /// </summary>
        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
            // keep empty
        }

        // -----------------------------------------------------------------

        public override void HandleRawData(DataPackage dataPackage)
        {
            // keep empty
        }

        /// <summary>
        /// Rejects frames that are not well formed, so the later Substring and int.Parse calls
        /// receive fixed-length hex text.
        /// </summary>
        public override bool CheckValidData(DataPackage dataPackage)
        {
            // Starts false, so a frame fails unless both the shape test and the character test
            // pass.
            bool ret = false;

            // Check the length, the start as well as the end byte.
            if ((dataPackage.DataString.Length == 138) &&
               (dataPackage.DataString[0] == 0x0C) &&
               (dataPackage.DataString[137] == 0x0D))
            {
                // Create a regex expression and apply to the string
                Regex regex = new Regex("([^a-fA-F0-9\r\f])");
                // The pattern matches any character that is not a hex digit, carriage return or
                // form feed. The form feed at index 0 and the carriage return at index 137 are in
                // the allowed set, so they produce no match. A count of 0 means every one of the
                // 136 characters between them is a hex digit, which every int.Parse with HexNumber
                // in this class needs.
                MatchCollection match = regex.Matches(dataPackage.DataString);

                if (match.Count == 0)
                    ret = true;
            }

            // One warning is written per rejected frame, whether the length, the end bytes or a
            // character caused it.
            if (!ret)
                Logger.Device.LogWarning("UDP60 - CheckValidData = false");

            return ret;
        }

        /// <summary>
        /// No header lines are handled.
        /// </summary>
        public override void HandleHeaderLine(DataPackage dataPackage)
        {
            // keep empty
        }

        /// <summary>
        /// Nothing is added to the database per frame; the table layouts are fixed in
        /// CreateDbMultiInsertStart.
        /// </summary>
        public override void ExtendDatabase(DataPackage dataPackage)
        {
            // keep empty
        }

        /// <summary>
        /// The sensors are fixed in the constructor and are not changed by frames.
        /// </summary>
        public override void SensorReconfig(DataPackage dataPackage)
        {
            // keep empty
        }

        /// <summary>
        /// Decides whether a well-formed frame carries loggable data, based on the two mode bytes.
        /// </summary>
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            // ret is assigned in both branches below before it is returned.
            bool ret;
            // These are the mode codes DecodeName gives a name to: 0x01 charge, 0x02 discharge,
            // 0x05 finished, 0x07 balance, 0x08 tyre heater and 0x09 motor. The same list is
            // repeated in CheckDatasetChange.
            int[] validMode = { 0x01, 0x02, 0x05, 0x07, 0x08, 0x09 };

            // Mode bytes sit at offset 15 for channel 1 and at offset 79 for channel 2. The
            // channel 2 block sits 64 characters after channel 1. A frame is kept when at least
            // one channel is in a known mode, so an idle output does not drop the other output's
            // data.
            int mode1 = int.Parse(dataPackage.DataString.Substring(15, 2), NumberStyles.HexNumber);
            // Mode 0 is not in the list, so a frame with both outputs at mode 0 fails this check.
            int mode2 = int.Parse(dataPackage.DataString.Substring(79, 2), NumberStyles.HexNumber);

            // For example, mode1 0x00 with mode2 0x01 passes because output 2 is charging. Mode
            // 0x03 on both outputs fails.
            if ((validMode.Contains(mode1)) || (validMode.Contains(mode2)))
                ret = true;
            else
            {
                ret = false;
                // Logged once per frame that both mode bytes reject.
                Logger.Device.LogWarning("UDP60 - CheckValidLogData = false");
            }
            return ret;
        }

        /// <summary>
        /// No work before conversion.
        /// </summary>
        public override void PreConvert(DataPackage dataPackage)
        {
            // keep empty
        }

        /// <summary>
        /// Returns true when any channel starts a new dataset on this frame. The per-channel flags
        /// it leaves in DatasetChange are read afterwards by GetDatasetName and ConvertGraphicData
        /// for the same frame.
        /// </summary>
        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            // Kept in step with the list in CheckValidLogData. In the per-channel branch, a mode
            // outside this list leaves that channel's change flag false.
            int[] validMode = { 0x01, 0x02, 0x05, 0x07, 0x08, 0x09 };

            int mode1 = int.Parse(dataPackage.DataString.Substring(15, 2), NumberStyles.HexNumber);
            // Status at offset 17 and cycle at offset 19 follow the mode byte. Each is one byte
            // written as two hex digits, so its value is 0 to 255.
            int status1 = int.Parse(dataPackage.DataString.Substring(17, 2), NumberStyles.HexNumber);
            int cycle1 = int.Parse(dataPackage.DataString.Substring(19, 2), NumberStyles.HexNumber);

            // Output 2's mode, status and cycle sit 64 characters later, at offsets 79, 81 and 83.
            int mode2 = int.Parse(dataPackage.DataString.Substring(79, 2), NumberStyles.HexNumber);
            int status2 = int.Parse(dataPackage.DataString.Substring(81, 2), NumberStyles.HexNumber);
            int cycle2 = int.Parse(dataPackage.DataString.Substring(83, 2), NumberStyles.HexNumber);

            // A frame counts as one combined session only when both outputs report the same mode
            // and status at once: mode 0x01 with status 0x09, or mode 0x02 with status 0x05.
            // DecodeName turns these into "CV-LINK Charge" and "LINK discharge". In that case the
            // two outputs are logged together as channel index 2 rather than separately.
            // GetDatasetName and ConvertGraphicData repeat this exact test, so all three copies
            // must stay identical or names and rows will go to different channels.
            bool isLinked = (mode1 == 0x01) && (mode2 == 0x01) && (status1 == 0x09) && (status2 == 0x09) ||
                                        (mode1 == 0x02) && (mode2 == 0x02) && (status1 == 0x05) && (status2 == 0x05);

            // For example, both outputs at mode 0x01 and status 0x09 take this branch. Mode 0x01
            // on both with statuses 0x09 and 0x08 does not, and is judged per channel.
            if (isLinked)
            {
                // Per-channel breaks are suppressed while combined, because ConvertGraphicData
                // writes only the index 2 table for such frames.
                DatasetChange[0] = false;
                // Both per-output flags are cleared together, so neither table gets a Break row
                // from a linked frame.
                DatasetChange[1] = false;

                {
                    // The combined channel compares only the mode and the time gap, not status or
                    // cycle, so it keeps no status or cycle history. A new dataset starts when no
                    // name exists yet, when the mode differs from the last combined frame, or when
                    // more than 10 seconds have passed since that frame. At start lastOkData holds
                    // DateTime.MinValue, so the gap is huge and the first combined frame always
                    // opens a dataset.
                    if (DatasetName[2] != null && mode1 == lastOpMode[2] &&
                        DateTime.Now.Subtract(lastOkData[2]).TotalSeconds <= 10)
                        DatasetChange[2] = false;
                    else
                        DatasetChange[2] = true;
                }

                // The log uses the 1-based channel number, so index 2 appears as Channel 3.
                if (DatasetChange[2]) Logger.Device.LogVerbose("UDP60 - New Dataset on Channel 3");

                // Only the combined history is touched in this branch. The per-channel entries
                // keep their values from before the combined session, and the 10-second rule
                // usually forces new datasets on both outputs once separate logging resumes.
                lastOpMode[2] = mode1;
                // DateTime.Now is the local clock when the frame is processed, not the frame's
                // ReceiveTime. The 10-second gap is measured from that clock.
                lastOkData[2] = DateTime.Now;
            }
            else
            {
                // The combined channel is cleared so that a frame logged per channel never carries
                // a stale break flag for index 2.
                DatasetChange[2] = false;
                // Channel 1
                if (validMode.Contains(mode1))
                {
                    // Channel 1 stays in its current dataset only if a name was already given and
                    // mode, status and cycle all match the previous frame, with that frame no more
                    // than 10 seconds old. Any change of cycle number therefore starts a new
                    // dataset. For example, a repeat charge that moves from cycle 1 to cycle 2
                    // gets its own Break row and name.
                    if (DatasetName[0] != null && mode1 == lastOpMode[0] && status1 == lastStatus[0] &&
                        cycle1 == lastCycle[0] && DateTime.Now.Subtract(lastOkData[0]).TotalSeconds <= 10)
                        DatasetChange[0] = false;
                    else
                        DatasetChange[0] = true;

                    // For example, with frames at t = 0 s and t = 8 s and the same mode, status
                    // and cycle, the gap is 8 s and the dataset continues. A gap of 11 s opens a
                    // new one.
                    if (DatasetChange[0]) Logger.Device.LogVerbose("UDP60 - New Dataset on Channel 1");
                }
                else
                    DatasetChange[0] = false;

                // Channel 2
                if (validMode.Contains(mode2))
                {
                    // Same rule as for channel 1, applied to index 1 with output 2's bytes.
                    if (DatasetName[1] != null && mode2 == lastOpMode[1] && status2 == lastStatus[1] &&
                        cycle2 == lastCycle[1] && DateTime.Now.Subtract(lastOkData[1]).TotalSeconds <= 10)
                        DatasetChange[1] = false;
                    else
                        DatasetChange[1] = true;

                    // The log uses the 1-based channel number, so index 1 appears as Channel 2.
                    if (DatasetChange[1]) Logger.Device.LogVerbose("UDP60 - New Dataset on Channel 2");
                }
                else
                    DatasetChange[1] = false;

                // History is stored after both channels are judged, so each comparison above uses
                // the previous frame's values. It is stored even when a channel's mode is outside
                // validMode. If a channel leaves and re-enters the same mode and status within 10
                // seconds, no break is recorded.
                lastOpMode[0] = mode1;
                // Both outputs' history is overwritten on every per-channel frame, even for an
                // output whose mode is 0.
                lastOpMode[1] = mode2;
                lastStatus[0] = status1;
                lastStatus[1] = status2;
                lastCycle[0] = cycle1;
                lastCycle[1] = cycle2;
                // Both entries get the same clock reading, so the two outputs' gaps are measured
                // from the same instant.
                lastOkData[0] = DateTime.Now;
                lastOkData[1] = DateTime.Now;
            }

            // True when at least one of the three flags was set by this frame.
            if (DatasetChange[0] || DatasetChange[1] || DatasetChange[2]) return true; else return false;
        }

        /// <summary>
        /// Builds a readable session name from the mode and status bytes. Unknown pairs fall
        /// through to a text that shows both numbers in decimal, for example "Undefined (Mode : 1 -
        /// Status : 13)", so no frame is left without a name.
        /// </summary>
        private string DecodeName(int mode, int status)
        {
            // The default is built first and replaced by any matching case. A known mode with an
            // unknown status, such as mode 0x01 with status 13, keeps the default text.
            string retVal = "Undefined (Mode : " + mode + " - Status : " + status + ")";
            // Modes are compared as integers parsed from hex, so case 0x01 matches the two
            // characters "01".
            switch (mode)
            {
                case 0x01:
                    // Status cases are written in decimal. A status byte "0A" parses to 10 and
                    // selects STEP Charge.
                    switch (status)
                    {
                        case 0:
                            retVal = "NiCd/Mh Automatic Charge";
                            break;
                        case 1:
                            retVal = "LiIo/Po/Fe Automatic Charge";
                            break;
                        case 2:
                            retVal = "Normal Charge";
                            break;
                        case 3:
                            retVal = "Linear Charge";
                            break;
                        case 4:
                            retVal = "GM-VIS Charge";
                            break;
                        case 5:
                            retVal = "Impulse Charge";
                            break;
                        case 6:
                            retVal = "Reflex Charge";
                            break;
                        case 7:
                            retVal = "RePeak Charge";
                            break;
                        case 8:
                            retVal = "CVCC Charge";
                            break;
                        // Status 9 on mode 0x01 is the linked-charge pair that isLinked tests.
                        case 9:
                            retVal = "CV-LINK Charge";
                            break;
                        case 10:
                            retVal = "STEP Charge";
                            break;
                        case 11:
                            retVal = "CV-FAST Charge";
                            break;
                        case 12:
                            retVal = "STORE Charge";
                            break;
                    }
                    break;
                // Mode 0x02 with a status from 0 to 7 selects a named discharge program.
                case 0x02:
                    switch (status)
                    {
                        case 0:
                            retVal = "NiCd/Mh Automatic discharge";
                            break;
                        case 1:
                            retVal = "LiIo/Po/Fe Automatic discharge";
                            break;
                        case 2:
                            retVal = "Normal discharge";
                            break;
                        case 3:
                            retVal = "Linear discharge";
                            break;
                        case 4:
                            retVal = "MATCH discharge";
                            break;
                        // Status 5 on mode 0x02 is the linked-discharge pair that isLinked tests.
                        case 5:
                            retVal = "LINK discharge";
                            break;
                        case 6:
                            retVal = "STEP discharge";
                            break;
                        case 7:
                            retVal = "STORE discharge";
                            break;
                    }
                    break;
                // Mode 0x05 names how a program ended. Case 0x0A below is decimal 10.
                case 0x05:
                    switch (status)
                    {
                        case 0:
                            retVal = "delta-peak finish";
                            break;
                        case 1:
                            retVal = "zero delta-peak finish";
                            break;
                        case 2:
                            retVal = "cc-cv full finish";
                            break;
                        case 3:
                            retVal = "cut-off discharge finish";
                            break;
                        case 4:
                            retVal = "temperature finish";
                            break;
                        case 5:
                            retVal = "max capacity finish";
                            break;
                        case 6:
                            retVal = "flat limited finish";
                            break;
                        case 7:
                            retVal = "time limited finish";
                            break;
                        case 8:
                            retVal = "charge rate finish";
                            break;
                        case 9:
                            retVal = "Tyre warmer finish";
                            break;
                        case 0x0A:
                            retVal = "Motor finish";
                            break;
                    }
                    break;
                // Modes 0x07, 0x08 and 0x09 ignore the status byte and always produce the same
                // name.
                case 0x07:
                    retVal = "Balance Mode";
                    break;
                case 0x08:
                    retVal = "Tyre Heater mode";
                    break;
                case 0x09:
                    retVal = "Motor mode";
                    break;
            }
            // The result is never null, because retVal starts with the default text.
            return retVal;
        }

        public override void GetDatasetName(DataPackage dataPackage)
        {
            // The same offsets as in CheckDatasetChange, parsed again from the frame.
            int mode1 = int.Parse(dataPackage.DataString.Substring(15, 2), NumberStyles.HexNumber);
            int status1 = int.Parse(dataPackage.DataString.Substring(17, 2), NumberStyles.HexNumber);
            // The cycle byte is used here only for the name suffix.
            int cycle1 = int.Parse(dataPackage.DataString.Substring(19, 2), NumberStyles.HexNumber);

            int mode2 = int.Parse(dataPackage.DataString.Substring(79, 2), NumberStyles.HexNumber);
            int status2 = int.Parse(dataPackage.DataString.Substring(81, 2), NumberStyles.HexNumber);
            int cycle2 = int.Parse(dataPackage.DataString.Substring(83, 2), NumberStyles.HexNumber);

            bool isLinked = (mode1 == 0x01) && (mode2 == 0x01) && (status1 == 0x09) && (status2 == 0x09) ||
                                        (mode1 == 0x02) && (mode2 == 0x02) && (status1 == 0x05) && (status2 == 0x05);

            // Names are assigned only where CheckDatasetChange set a change flag for this frame,
            // so a name stays fixed for the whole dataset. That method must run first for the
            // flags to be current.
            if (isLinked)
            {
                // Flags set for an index only on the frame that opens a new dataset. The combined
                // name gets no cycle suffix, so it is always either "CV-LINK Charge" or "LINK
                // discharge".
                if (DatasetChange[2])
                {
                    // The combined name is built from channel 1's mode and status. In this branch
                    // both channels carry the same values.
                    DatasetName[2] = DecodeName(mode1, status1);
                    // Logged only when a new combined name is assigned.
                    Logger.Device.LogVerbose("UDP60 - Dataset Name for Ch3 : " + DatasetName[2]);
                }
            }
            else
            {
                // Outside the linked branch, CheckDatasetChange sets this flag only for a mode in
                // its validMode list, so DecodeName meets no other mode here.
                if (DatasetChange[0])
                {
                    // DatasetName[0] keeps this text until the next frame that sets
                    // DatasetChange[0].
                    DatasetName[0] = DecodeName(mode1, status1);
                    // The cycle number is appended only when it is non-zero, for example "Normal
                    // Charge Cycle : 3". A cycle of 0 leaves the plain name.
                    if (cycle1 != 0) DatasetName[0] += " Cycle : " + cycle1;
                    Logger.Device.LogVerbose("UDP60 - Dataset Name for Ch1 : " + DatasetName[0]);
                }
                // Judged separately from channel 1, so both outputs can get new names from one
                // frame.
                if (DatasetChange[1])
                {
                    DatasetName[1] = DecodeName(mode2, status2);
                    // Same suffix rule as channel 1, so a cycle byte "02" adds " Cycle : 2".
                    if (cycle2 != 0) DatasetName[1] += " Cycle : " + cycle2;
                    Logger.Device.LogVerbose("UDP60 - Dataset Name for Ch2 : " + DatasetName[1]);
                }
            }
        }

        /// <summary>
        /// Every frame is treated as graphic data.
        /// </summary>
        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            return true;
        }

        /// <summary>
        /// Decodes one frame and adds a row to the combined table, or to one or both per-channel
        /// tables.
        /// </summary>
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            // Builder for the combined row or for output 1's row.
            StringBuilder tmpDbGraphicData = new StringBuilder();
            // Output 2 gets its own builder because a per-channel frame can produce rows for both
            // outputs.
            StringBuilder tmpDbGraphicData2 = new StringBuilder();

            // Only mode and status are parsed here; they are needed for the linked test and for
            // the mode checks below.
            int mode1 = int.Parse(dataPackage.DataString.Substring(15, 2), NumberStyles.HexNumber);
            int status1 = int.Parse(dataPackage.DataString.Substring(17, 2), NumberStyles.HexNumber);
            int mode2 = int.Parse(dataPackage.DataString.Substring(79, 2), NumberStyles.HexNumber);
            int status2 = int.Parse(dataPackage.DataString.Substring(81, 2), NumberStyles.HexNumber);

            // Must give the same result as the test in CheckDatasetChange for this frame, so a row
            // goes to the index whose flag and name were just set.
            bool isLinked = (mode1 == 0x01) && (mode2 == 0x01) && (status1 == 0x09) && (status2 == 0x09) ||
                                        (mode1 == 0x02) && (mode2 == 0x02) && (status1 == 0x05) && (status2 == 0x05);

            // Each numeric field is four hex digits read as an unsigned 16-bit value from 0 to
            // 65535. For example, "0FA0" is 4000, which divided by 1000 gives 4.0.
            double inputVoltage = int.Parse(dataPackage.DataString.Substring(11, 4), NumberStyles.HexNumber);
            // For example, "2EE0" is 12000, which gives 12.0 V.
            inputVoltage = inputVoltage / 1000;

            // --- Channel 1 ------------------------------------------------------

            double voltOut = int.Parse(dataPackage.DataString.Substring(21, 4), NumberStyles.HexNumber);    // in mV
            voltOut = voltOut / 1000;
            double curr = int.Parse(dataPackage.DataString.Substring(25, 4), NumberStyles.HexNumber);    // in mA
            // For example, "07D0" is 2000, which gives 2.0 A.
            curr = curr / 1000;
            // Power is derived here and never read from the frame. For example, 12.6 V * 2.0 A =
            // 25.2 W. It uses the voltage and current after scaling to volts and amperes.
            double power = voltOut * curr;   // Leistung in W
            // Stored in mAh as read, without division.
            double capacity = int.Parse(dataPackage.DataString.Substring(29, 4), NumberStyles.HexNumber);    // in mAh
            // Temperature is sent in tenths of a degree. For example, "00FA" is 250, which becomes
            // 25.0.
            double temperature = int.Parse(dataPackage.DataString.Substring(33, 4), NumberStyles.HexNumber);    // in °C oder °F
            // Divided by 10 before the flags below are applied, so the sign and the unit
            // conversion act on whole degrees.
            temperature = temperature / 10;
            // tempType is reused for two different flags: first the sign byte at offset 37, then
            // the unit byte at offset 39.
            int tempType = int.Parse(dataPackage.DataString.Substring(37, 2), NumberStyles.HexNumber);
            // The byte at offset 37 is a sign flag: the value 0 negates the reading. The byte at
            // offset 39 selects Fahrenheit when it is 1. The sign is applied first, then the
            // conversion. For example, 77.0 °F becomes (77 - 32) * 5 / 9 = 25.0 °C.
            if (tempType == 0) temperature = temperature * (-1);    // C : negativ / F : positiv !
            // Read after the sign has been applied, so the unit conversion works on the signed
            // value.
            tempType = int.Parse(dataPackage.DataString.Substring(39, 2), NumberStyles.HexNumber);
            if (tempType == 1) temperature = (temperature - 32) * 5 / 9;    // Umrechnung in °C
            // For example, "1068" is 4200, which gives 4.2 V.
            double cell01 = int.Parse(dataPackage.DataString.Substring(41, 4), NumberStyles.HexNumber);    // in mV
            cell01 = cell01 / 1000;

            double cell02 = int.Parse(dataPackage.DataString.Substring(45, 4), NumberStyles.HexNumber);    // in mV
            cell02 = cell02 / 1000;

            double cell03 = int.Parse(dataPackage.DataString.Substring(49, 4), NumberStyles.HexNumber);    // in mV
            cell03 = cell03 / 1000;

            double cell04 = int.Parse(dataPackage.DataString.Substring(53, 4), NumberStyles.HexNumber);    // in mV
            cell04 = cell04 / 1000;

            double cell05 = int.Parse(dataPackage.DataString.Substring(57, 4), NumberStyles.HexNumber);    // in mV
            cell05 = cell05 / 1000;

            double cell06 = int.Parse(dataPackage.DataString.Substring(61, 4), NumberStyles.HexNumber);    // in mV
            cell06 = cell06 / 1000;

            double cell07 = int.Parse(dataPackage.DataString.Substring(65, 4), NumberStyles.HexNumber);    // in mV
            cell07 = cell07 / 1000;

            // --- Channel 2 ------------------------------------------------------

            double inputVoltage2 = int.Parse(dataPackage.DataString.Substring(75, 4), NumberStyles.HexNumber);        // in mV
            // Output 2's own input voltage from offset 75. It goes only into output 2's table; the
            // combined table uses the offset 11 value.
            inputVoltage2 = inputVoltage2 / 1000;

            // Channel 2 fields mirror channel 1 at +64 characters: output voltage at 85, current
            // at 89, capacity at 93, temperature at 97, and flags at 101 and 103.
            double voltOut2 = int.Parse(dataPackage.DataString.Substring(85, 4), NumberStyles.HexNumber);    // in mV
            voltOut2 = voltOut2 / 1000;
            double curr2 = int.Parse(dataPackage.DataString.Substring(89, 4), NumberStyles.HexNumber);    // in mA
            curr2 = curr2 / 1000;
            // Computed the same way as power, from scaled volts and amperes.
            double power2 = voltOut2 * curr2;   // Leistung in W
            // Stored as read in mAh.
            double capacity2 = int.Parse(dataPackage.DataString.Substring(93, 4), NumberStyles.HexNumber);    // in mAh
            double temperature2 = int.Parse(dataPackage.DataString.Substring(97, 4), NumberStyles.HexNumber);    // in °C oder °F
            temperature2 = temperature2 / 10;
            int tempType2 = int.Parse(dataPackage.DataString.Substring(101, 2), NumberStyles.HexNumber);
            if (tempType2 == 0) temperature2 = temperature2 * (-1);    // C : negativ / F : positiv !
            tempType2 = int.Parse(dataPackage.DataString.Substring(103, 2), NumberStyles.HexNumber);
            // Same sign-then-unit order as for channel 1.
            if (tempType2 == 1) temperature2 = (temperature2 - 32) * 5 / 9;    // Umrechnung in °C
            // Channel 2 cells 1 to 7 are stored as cell08 to cell14 so the combined table can hold
            // all fourteen in one row.
            double cell08 = int.Parse(dataPackage.DataString.Substring(105, 4), NumberStyles.HexNumber);    // in mV
            cell08 = cell08 / 1000;

            double cell09 = int.Parse(dataPackage.DataString.Substring(109, 4), NumberStyles.HexNumber);    // in mV
            cell09 = cell09 / 1000;

            double cell10 = int.Parse(dataPackage.DataString.Substring(113, 4), NumberStyles.HexNumber);    // in mV
            cell10 = cell10 / 1000;

            double cell11 = int.Parse(dataPackage.DataString.Substring(117, 4), NumberStyles.HexNumber);    // in mV
            cell11 = cell11 / 1000;

            double cell12 = int.Parse(dataPackage.DataString.Substring(121, 4), NumberStyles.HexNumber);    // in mV
            cell12 = cell12 / 1000;

            double cell13 = int.Parse(dataPackage.DataString.Substring(125, 4), NumberStyles.HexNumber);    // in mV
            cell13 = cell13 / 1000;

            double cell14 = int.Parse(dataPackage.DataString.Substring(129, 4), NumberStyles.HexNumber);    // in mV
            cell14 = cell14 / 1000;

            // In a combined frame only the index 2 table receives a row, with both channels'
            // values side by side. The per-channel tables get nothing for this frame.
            if (isLinked)
            {
                // For example, 1500 mAh plus 1450 mAh gives 2950.
                double capacityTotal = capacity + capacity2;
                // The two output voltages added together, for example 12.6 + 12.6 = 25.2.
                double voltOut3 = voltOut + voltOut2;
                // The sum of the two powers computed above.
                double power3 = power + power2;

                // The en-GB culture formats with a dot as the decimal separator. This keeps the
                // SQL literals the same whatever the machine's regional settings are; a comma
                // culture would split one value into two.
                CultureInfo ci = CultureInfo.GetCultureInfo("en-GB");

                // The leading comma follows the Date value that AddTimeValue supplies. SQL ignores
                // the space after this value.
                tmpDbGraphicData.Append(",'" + inputVoltage.ToString(ci) + "', ");
                // Totals come before the per-output values in each group, matching the column
                // order in CreateDbMultiInsertStart.
                tmpDbGraphicData.Append("'" + voltOut3.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + voltOut.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + voltOut2.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + curr.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + curr2.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + capacityTotal.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + capacity.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + capacity2.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + power3.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + power.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + power2.ToString(ci) + "',");
                // Temperatures reach this point already signed and converted to Celsius.
                tmpDbGraphicData.Append("'" + temperature.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + temperature2.ToString(ci) + "',");
                // Fourteen cell values follow, A1 to A7 from output 1 and then B1 to B7 from
                // output 2.
                tmpDbGraphicData.Append("'" + cell01.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + cell02.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + cell03.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + cell04.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + cell05.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + cell06.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + cell07.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + cell08.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + cell09.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + cell10.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + cell11.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + cell12.ToString(ci) + "',");
                tmpDbGraphicData.Append("'" + cell13.ToString(ci) + "',");
                // The trailing comma separates the last cell from the Break value appended next.
                tmpDbGraphicData.Append("'" + cell14.ToString(ci) + "',");

                // Break is '1' with the dataset name only on the first row of a dataset; later
                // rows get NULL in both columns. The name is inserted as text inside single
                // quotes.
                if (DatasetChange[2])
                {
                    // The name comes from GetDatasetName, which ran on this frame with the same
                    // flag set.
                    tmpDbGraphicData.Append("'1','" + DatasetName[2] + "'");
                }
                else
                {
                    // NULL without quotes stores SQL nulls, not the text "NULL".
                    tmpDbGraphicData.Append("NULL,NULL");
                }

                // The timestamp is added separately before the values. The value strings therefore
                // begin with a comma, continuing after the Date column named in
                // CreateDbMultiInsertStart.
                DbDataMultiInsert[2].AddTimeValue(dataPackage.ReceiveTime);
                // AddTimeValue is called before AddValues, matching Date coming first in the
                // column list. The time is the frame's ReceiveTime, while the 10-second rule in
                // CheckDatasetChange uses DateTime.Now.
                DbDataMultiInsert[2].AddValues(tmpDbGraphicData.ToString());
            }
            else
            {
                // A channel with mode 0 writes no row, so an idle output leaves no gaps of zero
                // values in its table. Any non-zero mode is written, including codes outside
                // validMode.
                if (mode1 > 0)
                {
                    // The order of appended values must match the column list that
                    // CreateDbMultiInsertStart builds for channel indexes 0 and 1.
                    tmpDbGraphicData.Append(",'" + inputVoltage.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    // CultureInfo.GetCultureInfo returns a cached read-only instance. Calling it
                    // for every value therefore gives the same dot-decimal formatting as the
                    // single ci in the linked branch.
                    tmpDbGraphicData.Append("'" + voltOut.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    tmpDbGraphicData.Append("'" + curr.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    tmpDbGraphicData.Append("'" + capacity.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    tmpDbGraphicData.Append("'" + power.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    tmpDbGraphicData.Append("'" + temperature.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    // cell01 to cell07 go into this table's Cell 1 to Cell 7 columns.
                    tmpDbGraphicData.Append("'" + cell01.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    tmpDbGraphicData.Append("'" + cell02.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    tmpDbGraphicData.Append("'" + cell03.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    tmpDbGraphicData.Append("'" + cell04.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    tmpDbGraphicData.Append("'" + cell05.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    tmpDbGraphicData.Append("'" + cell06.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    // The trailing comma leads into the Break value.
                    tmpDbGraphicData.Append("'" + cell07.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");

                    // For a non-zero mode outside validMode, CheckDatasetChange left this flag
                    // false. Such rows get NULL break values and stay in the dataset opened before
                    // them.
                    if (DatasetChange[0])
                    {
                        tmpDbGraphicData.Append("'1','" + DatasetName[0] + "'");
                    }
                    else
                    {
                        tmpDbGraphicData.Append("NULL,NULL");
                    }

                    // Index 0 is output 1's table, opened by CreateDbMultiInsertStart with the
                    // shared per-output column list.
                    DbDataMultiInsert[0].AddTimeValue(dataPackage.ReceiveTime);
                    DbDataMultiInsert[0].AddValues(tmpDbGraphicData.ToString());
                }

                // A separate builder is used for channel 2 because both channels may be written
                // from the same frame.
                if (mode2 > 0)
                {
                    // inputVoltage2 comes from offset 75, not from the offset 11 value used for
                    // output 1 and the combined table.
                    tmpDbGraphicData2.Append(",'" + inputVoltage2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    tmpDbGraphicData2.Append("'" + voltOut2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    tmpDbGraphicData2.Append("'" + curr2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    tmpDbGraphicData2.Append("'" + capacity2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    tmpDbGraphicData2.Append("'" + power2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    tmpDbGraphicData2.Append("'" + temperature2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    // cell08 to cell14 go into this table's Cell 1 to Cell 7 columns, because both
                    // output tables use the same names.
                    tmpDbGraphicData2.Append("'" + cell08.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    tmpDbGraphicData2.Append("'" + cell09.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    tmpDbGraphicData2.Append("'" + cell10.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    tmpDbGraphicData2.Append("'" + cell11.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    tmpDbGraphicData2.Append("'" + cell12.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    tmpDbGraphicData2.Append("'" + cell13.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    tmpDbGraphicData2.Append("'" + cell14.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");

                    // Read from index 1, which CheckDatasetChange set for output 2 on this frame.
                    if (DatasetChange[1])
                    {
                        tmpDbGraphicData2.Append("'1','" + DatasetName[1] + "'");
                    }
                    else
                    {
                        tmpDbGraphicData2.Append("NULL,NULL");
                    }

                    // Index 1 is output 2's table. A row can be added here on the same frame as
                    // one for index 0.
                    DbDataMultiInsert[1].AddTimeValue(dataPackage.ReceiveTime);
                    DbDataMultiInsert[1].AddValues(tmpDbGraphicData2.ToString());
                }
            }
        }

        /// <summary>
        /// Frames without graphic data get no extra handling.
        /// </summary>
        public override void ConvertNoGraphic(DataPackage dataPackage)
        {
            // keep empty
        }

        /// <summary>
        /// No work after conversion.
        /// </summary>
        public override void PostConvert(DataPackage dataPackage)
        {
            // keep empty
        }

        /// <summary>
        /// Frames rejected as log data get no extra handling here.
        /// </summary>
        public override void HandleNoLogData(DataPackage dataPackage)
        {
            // keep empty
        }


        // -----------------------------------------------------------------

        public override void HandleInvalidData(DataPackage dataPackage)
        {
            // The raw frame is logged so rejected data can be inspected.
            Logger.Device.LogWarning("UDP60 - Data invalid : " + dataPackage.DataString);
        }

        // -----------------------------------------------------------------

        public override void ShowToolbox()
        {
            // keine Einstellungsmöglichkeiten
        }

        /// <summary>
        /// Nothing is saved, since the class has no settings of its own.
        /// </summary>
        public override void SaveToXml()
        {
            // keine Einstellungsmöglichkeiten
        }

        /// <summary>
        /// Nothing is loaded, for the same reason.
        /// </summary>
        public override void LoadFromXml()
        {
            // keine Einstellungsmöglichkeiten
        }
    }
}
