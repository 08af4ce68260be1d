/*
 * Turns fixed-length hex text frames from a two-output charger into database rows in three tables:
 * one per output, and a combined one used only while both outputs report the same linked mode. The
 * constructor declares the sensors of all three channels, two serial sources and one dataset flag
 * and name slot per channel. For each frame, CheckValidData checks the shape and CheckValidLogData
 * checks the mode bytes. CheckDatasetChange then sets DatasetChange from the history arrays,
 * GetDatasetName names the flagged datasets, and ConvertGraphicData parses the fields and appends
 * rows to DbDataMultiInsert. Each step reads what the previous one set from the same frame.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using SyleNo;
using Gurock.SmartInspect;
using LvLogger;
using SolsaFen.Device;

using Welvoria.Properties;
using System.Globalization;

#region UDP50

namespace Welvoria
{
    /// <summary>
    /// The work is done in the constructor, CreateDbMultiInsertStart, HandleInvalidData and the
    /// frame methods that read the mode, status and measurement fields. Every other override is
    /// empty or returns a constant. All frame methods read the frame at the same fixed character
    /// offsets, so a change to the layout has to be made in each of them.
    /// </summary>
    public class UltraDuoPlus50 : DeviceBase
    {

        /// <summary>
        /// Holds the last mode byte for each slot, which CheckDatasetChange compares with the next
        /// frame's mode. It starts at 0, which is not an accepted mode, so the first comparison
        /// with a real mode never matches. Slot 2 is written only on linked frames, and slots 0 and
        /// 1 only on the other frames.
        /// </summary>
        private readonly int[] lastOpMode;
        /// <summary>
        /// Holds the last status byte of each output. It is written on every non-linked frame, even
        /// for an output whose mode was rejected, so the next frame always compares against the
        /// latest value.
        /// </summary>
        private readonly int[] lastStatus;
        /// <summary>
        /// Holds the last cycle byte of each output. A different cycle with the same mode and
        /// status still starts a new dataset on that output.
        /// </summary>
        private readonly int[] lastCycle;
        /// <summary>
        /// Holds the time of the last handled frame for each slot. The default is
        /// DateTime.MinValue, so the first gap measured is far above 10 s and the first frame
        /// always opens a dataset. Slot 2 and slots 0 and 1 are updated on different branches. A
        /// linked run longer than 10 s therefore makes the next non-linked frame start new
        /// per-output datasets, and a non-linked run longer than 10 s does the same for the next
        /// linked frame.
        /// </summary>
        private readonly DateTime[] lastOkData;

        #region - Construktor -

        /// <summary>
        /// Fills the descriptive properties, the sensor list, the sources and the dataset slots, in
        /// that order. The connection string goes straight to the base constructor. Only port
        /// enumeration depends on enumSource, so building an instance with false touches no serial
        /// hardware here.
        /// </summary>
        public UltraDuoPlus50(string connStrinng, bool enumSource)
            : base(connStrinng)
        {
            // Index 2 of lastOpMode and lastOkData is the combined-table state. lastStatus and
            // lastCycle are only tracked for the two single outputs.
            lastOpMode = new int[3];
            // Only indexes 0 and 1 are ever read or written, because the linked branch of
            // CheckDatasetChange compares neither status nor cycle.
            lastStatus = new int[2];
            lastCycle = new int[2];
            lastOkData = new DateTime[3];

            #region - Define your device informations -

            // Title, Guid and the other descriptive values are constants, so every instance of
            // this class reports the same identity and text.
            Title = "Ultra Duo Plus 50 (UDP 50)";
            Guid = Guid.Parse("BC5BBE5C-19B0-41F1-AD59-D9D4EAE35236");
            Version = "1.0";
            LastUpdated = null;
            Developer = "Max Mustermann";
            WebLink = string.Empty;
            Status = null;
            Description = "Computergesteuertes Universal-Schnellladegerät mit integriertem leichten Schaltnetzteil für 100 ... 240 V und 12 DC-Eingang. Damit ist dieses Ladegerät für alle Einsatzorte unterwegs und auch im Ausland (USA/Japan) optimal geeignet. Zwei gleichwertige unabhängige oder abhängige (CV-Verb. Modus) Ladeausgänge";
            Vendor = "Welvoria";
            VendorLink = @"http://www.vendor.example/";
            DeviceLink = @"http://www.vendor.example/de/products/028062b2-f59e-4c91-9147-8b6e261b0774/6444/product.aspx";
            WebIcon = @"http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            // The picture comes from the project's embedded resources, not from a file path.
            Image = Resources.Ultra_Duo_Plus_50;

            #region Setup physical location information

            MetaTags = new List<string> { "Max", "Welvoria", "UDP50" };

            LocationName = "Musterstraße 1, 12345 Musterstadt, Germany";
            LocationPhysical = true;
            LocationOutdoor = false;
            LocationStatic = true;
            LocationLatitude = 0;
            LocationLongitude = 0;
            LocationElevation = 0;
            LocationWaypoints = new List<object>();

            #endregion

            // Three channels: output 1, output 2, and a combined view used when both outputs run a
            // linked mode. DbDataMultiInsert, DatasetChange and DatasetName are all indexed 0 to 2
            // to match.
            ChannelCount = 3;

            Sensors = new List<Sensor>();
            Sources = new List<DsCore>();

            #region Sensoren

            #region - Ch 1 - Range : 0 - 49 -

            // Channel 1 sensors take Order 1 to 13. Their Titles are spelled exactly like the
            // table-0 columns in CreateDbMultiInsertStart, in the same order in which
            // ConvertGraphicData writes the values. Renaming a Title without changing the column
            // list breaks that match.
            Sensor voltageCh1 = new Sensor
            {
                Title = "Input Voltage",
                Channel = 1,
                Order = 1,
                Guid = Guid.Parse("4DF0B912-20AE-4481-A28C-0CA99CA8AFA9"),
                Description = "input voltage[CH1]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Voltage
            };
            Sensors.Add(voltageCh1);

            // Of the channel 1 sensors, only output voltage, current and capacity set a
            // DefaultColor, and only output voltage sets a DefaultWidth of 2.
            Sensor voltageOutCh1 = new Sensor
            {
                Title = "Output Voltage",
                Channel = 1,
                Order = 2,
                Guid = Guid.Parse("ACDCFC77-6639-4747-88B5-4EAE07927A76"),
                Description = "output voltage[CH1]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                DefaultWidth = 2,
                DefaultColor = Color.Blue,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.ElectricPotentialOut
            };
            Sensors.Add(voltageOutCh1);

            // Current is read from the frame in thousandths, so a raw count of 2500 is stored here
            // as 2.5.
            Sensor currentOutCh1 = new Sensor
            {
                Title = "Output Current",
                Channel = 1,
                Order = 3,
                Guid = Guid.Parse("84E791D6-D26B-426A-9D8D-B223A806B0D2"),
                Description = "output current[CH1]",
                ValueUnitName = "Strom",
                ValueUnit = "A",
                ValueSymbol = "I",
                DefaultColor = Color.Red,
                TypeBase = SensorTypesBase.Current,
                TypeDetail = SensorTypesDetail.Current
            };
            Sensors.Add(currentOutCh1);

            // The value stored for this sensor is the raw count as parsed, without the division by
            // 1000 applied to voltages and currents.
            Sensor chargeOutCh1 = new Sensor
            {
                Title = "Output Capacity",
                Channel = 1,
                Order = 4,
                Guid = Guid.Parse("7D3667E3-B9F8-42B4-BB91-D175A2BBF98F"),
                Description = "output capacity[CH1]",
                ValueUnitName = "Ladung",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                DefaultColor = Color.Green,
                TypeBase = SensorTypesBase.Charge,
                TypeDetail = SensorTypesDetail.ChargeMilliampereHours
            };
            Sensors.Add(chargeOutCh1);

            // The frame has no power field. ConvertGraphicData computes this value as output
            // voltage times output current, for example 12.0 × 2.5 = 30.0.
            Sensor powerCh1 = new Sensor
            {
                Title = "Power",
                Channel = 1,
                Order = 5,
                Guid = Guid.Parse("{B474C7EC-2C76-4231-9C5B-3D5B8D05ACF2}"),
                Description = "Power for Channel 1",
                ValueUnitName = "Power",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.PowerWatt
            };
            Sensors.Add(powerCh1);

            // The temperature reaching this sensor has already been through the sign flag and,
            // when the unit flag is 1, the Fahrenheit-to-Celsius formula in ConvertGraphicData.
            Sensor batteryTemperatureCh1 = new Sensor
            {
                Title = "Battery Temperature",
                Channel = 1,
                Order = 6,
                Guid = Guid.Parse("{64BCA24F-1629-4C9B-B686-B64B4306002C}"),
                Description = "battery temperature[CH1]",
                ValueUnitName = "Temperatur",
                ValueUnit = "°C",
                ValueSymbol = "T",
                TypeBase = SensorTypesBase.Temperature,
                TypeDetail = SensorTypesDetail.None
            };
            Sensors.Add(batteryTemperatureCh1);

            // Cells 1 to 7 all use OneAxisGroup 1. Only Cell 1 carries the group's OneAxisName,
            // and the other six give just the group number.
            Sensor lcbCell1 = new Sensor
            {
                Title = "Cell 1",
                Channel = 1,
                Order = 7,
                Guid = Guid.Parse("{96EE259A-F63A-407C-BD5D-C33D09864482}"),
                Description = "lcb cell voltage[CH1] 1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Cell 1-7",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCell1);

            Sensor lcbCell2 = new Sensor
            {
                Title = "Cell 2",
                Channel = 1,
                Order = 8,
                Guid = Guid.Parse("{8C2564BF-C9D8-43A9-81A0-8921497291B3}"),
                Description = "lcb cell voltage[CH1] 2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCell2);

            Sensor lcbCell3 = new Sensor
            {
                Title = "Cell 3",
                Channel = 1,
                Order = 9,
                Guid = Guid.Parse("{7B5ED63B-57F9-4A63-91EB-1D29CC1E8A6A}"),
                Description = "lcb cell voltage[CH1] 3",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCell3);

            Sensor lcbCell4 = new Sensor
            {
                Title = "Cell 4",
                Channel = 1,
                Order = 10,
                Guid = Guid.Parse("{D49EF5F8-83E8-4381-BB02-161AD33A398B}"),
                Description = "lcb cell voltage[CH1] 4",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCell4);

            Sensor lcbCell5 = new Sensor
            {
                Title = "Cell 5",
                Channel = 1,
                Order = 11,
                Guid = Guid.Parse("{C9B51FB1-750A-4283-BB18-EFD7E7C06A8B}"),
                Description = "lcb cell voltage[CH1] 5",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCell5);

            Sensor lcbCell6 = new Sensor
            {
                Title = "Cell 6",
                Channel = 1,
                Order = 12,
                Guid = Guid.Parse("{BC433639-0BE0-4EDC-BDFA-B0E9307BC269}"),
                Description = "lcb cell voltage[CH1] 6",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCell6);

            Sensor lcbCell7 = new Sensor
            {
                Title = "Cell 7",
                Channel = 1,
                Order = 13,
                Guid = Guid.Parse("{6E80362E-CFCF-44DA-8151-A76AC487649A}"),
                Description = "lcb cell voltage[CH1] 7",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCell7);

            #endregion

            #region - Ch 2 - Range : 50 - 99 -

            // Channel 2 repeats channel 1's Titles, Order values, units, axis groups and styling
            // with its own Guids, so table 1 can use the same column list as table 0.
            Sensor voltageCh2 = new Sensor
            {
                Title = "Input Voltage",
                Channel = 2,
                Order = 1,
                Guid = Guid.Parse("{AE711939-B810-4E95-995A-684FCC0A425E}"),
                Description = "input voltage[CH2]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Voltage
            };
            Sensors.Add(voltageCh2);

            Sensor voltageOutCh2 = new Sensor
            {
                Title = "Output Voltage",
                Channel = 2,
                Order = 2,
                Guid = Guid.Parse("{B132E787-B024-46C3-8EF2-265C36470164}"),
                Description = "output voltage[CH2]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                DefaultWidth = 2,
                DefaultColor = Color.Blue,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.ElectricPotentialOut
            };
            Sensors.Add(voltageOutCh2);

            Sensor currentOutCh2 = new Sensor
            {
                Title = "Output Current",
                Channel = 2,
                Order = 3,
                Guid = Guid.Parse("{2D12FB69-CA46-427E-B90E-C50D592A075F}"),
                Description = "output current[CH2]",
                ValueUnitName = "Strom",
                ValueUnit = "A",
                ValueSymbol = "I",
                DefaultColor = Color.Red,
                TypeBase = SensorTypesBase.Current,
                TypeDetail = SensorTypesDetail.Current
            };
            Sensors.Add(currentOutCh2);

            Sensor chargeOutCh2 = new Sensor
            {
                Title = "Output Capacity",
                Channel = 2,
                Order = 4,
                Guid = Guid.Parse("{53667B7C-FAC3-451F-B025-F99645A43209}"),
                Description = "output capacity[CH2]",
                ValueUnitName = "Ladung",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                DefaultColor = Color.Green,
                TypeBase = SensorTypesBase.Charge,
                TypeDetail = SensorTypesDetail.ChargeMilliampereHours
            };
            Sensors.Add(chargeOutCh2);

            Sensor powerCh2 = new Sensor
            {
                Title = "Power",
                Channel = 2,
                Order = 5,
                Guid = Guid.Parse("{8C0C76D4-4B6D-4A1A-9404-83BD8546DD8F}"),
                Description = "Power for Channel 1",
                ValueUnitName = "Power",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.PowerWatt
            };
            Sensors.Add(powerCh2);

            Sensor batteryTemperatureCh2 = new Sensor
            {
                Title = "Battery Temperature",
                Channel = 2,
                Order = 6,
                Guid = Guid.Parse("{BBEF2FAC-31ED-4756-A4D0-DB2D4D17CB36}"),
                Description = "battery temperature[CH2]",
                ValueUnitName = "Temperatur",
                ValueUnit = "°C",
                ValueSymbol = "T",
                TypeBase = SensorTypesBase.Temperature,
                TypeDetail = SensorTypesDetail.None
            };
            Sensors.Add(batteryTemperatureCh2);

            Sensor lcbCell1Ch2 = new Sensor
            {
                Title = "Cell 1",
                Channel = 2,
                Order = 7,
                Guid = Guid.Parse("{74F26FA2-4298-4E48-9652-7D824E81F644}"),
                Description = "lcb cell voltage[CH2] 1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Cell 1-7",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCell1Ch2);

            Sensor lcbCell2Ch2 = new Sensor
            {
                Title = "Cell 2",
                Channel = 2,
                Order = 8,
                Guid = Guid.Parse("{4514EE10-85C5-45BE-ABEA-9A5ABCF75608}"),
                Description = "lcb cell voltage[CH2] 2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCell2Ch2);

            Sensor lcbCell3Ch2 = new Sensor
            {
                Title = "Cell 3",
                Channel = 2,
                Order = 9,
                Guid = Guid.Parse("{67DDE3C6-BF70-4474-B314-455718CBFFA5}"),
                Description = "lcb cell voltage[CH2] 3",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCell3Ch2);

            Sensor lcbCell4Ch2 = new Sensor
            {
                Title = "Cell 4",
                Channel = 2,
                Order = 10,
                Guid = Guid.Parse("{0D62C2FB-01FB-419F-A093-540FF95970DE}"),
                Description = "lcb cell voltage[CH2] 4",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCell4Ch2);

            Sensor lcbCell5Ch2 = new Sensor
            {
                Title = "Cell 5",
                Channel = 2,
                Order = 11,
                Guid = Guid.Parse("{6C36236D-DD9C-494D-986A-9471946EBBAD}"),
                Description = "lcb cell voltage[CH2] 5",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCell5Ch2);

            Sensor lcbCell6Ch2 = new Sensor
            {
                Title = "Cell 6",
                Channel = 2,
                Order = 12,
                Guid = Guid.Parse("{B3266785-CC82-4295-9357-11836D7336E6}"),
                Description = "lcb cell voltage[CH2] 6",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCell6Ch2);

            Sensor lcbCell7Ch2 = new Sensor
            {
                Title = "Cell 7",
                Channel = 2,
                Order = 13,
                Guid = Guid.Parse("{7E7F8F76-7A32-4DCA-A0F1-45D086792B54}"),
                Description = "lcb cell voltage[CH2] 7",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCell7Ch2);

            #endregion

            #region - Ch 3 - Range : 100 - 199 -

            // The combined channel's input voltage is filled from output 1's input field at offset
            // 5. Output 2's input field at offset 63 is never written to table 2.
            Sensor inputVoltage = new Sensor
            {
                Title = "Input Voltage",
                Channel = 3,
                Order = 1,
                Guid = Guid.Parse("{1A9C2808-E6B9-4B70-B348-7BCBB607C4FD}"),
                Description = "Input Voltage from Power Supply",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Voltage
            };
            Sensors.Add(inputVoltage);

            // Holds voltageCh1 + voltageCh2. It is the only voltage total in the combined row.
            Sensor outputVoltage = new Sensor
            {
                Title = "Voltage complete",
                Channel = 3,
                Order = 2,
                Guid = Guid.Parse("{8AE39991-42D7-450F-B206-76CC37A8EC57}"),
                Description = "Voltage from both channels",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                DefaultWidth = 2,
                DefaultColor = Color.Blue,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.ElectricPotentialOut
            };
            Sensors.Add(outputVoltage);

            // In the combined channel the two voltages share OneAxisGroup 1, the currents group 2,
            // the charges 3, the powers 4, the temperatures 5 and the fourteen cells 6. Each
            // group's OneAxisName is set only on its first sensor.
            Sensor outputVoltageCh1 = new Sensor
            {
                Title = "Voltage Ch1",
                Channel = 3,
                Order = 3,
                Guid = Guid.Parse("{C224FF60-C681-4E31-A352-81694CA0D4CB}"),
                Description = "Voltage from Ch1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Voltage Ch1 Ch1",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.ElectricPotentialOut
            };
            Sensors.Add(outputVoltageCh1);

            Sensor outputVoltageCh2 = new Sensor
            {
                Title = "Voltage Ch2",
                Channel = 3,
                Order = 4,
                Guid = Guid.Parse("{46D60B38-4221-4DFD-B6C3-86EBAF05C78C}"),
                Description = "Voltage from Ch2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.ElectricPotentialOut
            };
            Sensors.Add(outputVoltageCh2);

            // Voltage, charge and power each have a "complete" total, but current does not: only
            // the two per-output currents are stored, and the combined column list has no
            // total-current column either.
            Sensor outputCurrentCh1 = new Sensor
            {
                Title = "Current Ch1",
                Channel = 3,
                Order = 6,
                Guid = Guid.Parse("{968A45B7-D912-4EF8-9D0B-CD717D65ED8E}"),
                Description = "Current from Ch1",
                ValueUnitName = "Current",
                ValueUnit = "A",
                ValueSymbol = "I",
                OneAxisName = "Current Ch1 Ch1",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Current,
                TypeDetail = SensorTypesDetail.Current
            };
            Sensors.Add(outputCurrentCh1);

            Sensor outputCurrentCh2 = new Sensor
            {
                Title = "Current Ch2",
                Channel = 3,
                Order = 7,
                Guid = Guid.Parse("{FF8975ED-74B5-48D1-B5C9-9528B876A69F}"),
                Description = "Current from Ch2",
                ValueUnitName = "Current",
                ValueUnit = "A",
                ValueSymbol = "I",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Current,
                TypeDetail = SensorTypesDetail.Current
            };
            Sensors.Add(outputCurrentCh2);

            // Holds the sum of the two raw capacity counts, left unscaled like its parts.
            Sensor outputCapacityCompl = new Sensor
            {
                Title = "Charge complete",
                Channel = 3,
                Order = 8,
                Guid = Guid.Parse("{C5E16A68-6472-4183-BC88-B4F91883F100}"),
                Description = "Charge from both channels",
                ValueUnitName = "Charge",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                DefaultColor = Color.Green,
                TypeBase = SensorTypesBase.Charge,
                TypeDetail = SensorTypesDetail.ChargeMilliampereHours
            };
            Sensors.Add(outputCapacityCompl);

            Sensor outputCapacityCh1 = new Sensor
            {
                Title = "Charge Ch1",
                Channel = 3,
                Order = 9,
                Guid = Guid.Parse("{127C6494-2350-4771-98D4-4560519A05D0}"),
                Description = "Charge from Ch1",
                ValueUnitName = "Charge",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                OneAxisName = "Charge Ch1 Ch2",
                OneAxisGroup = 3,
                TypeBase = SensorTypesBase.Charge,
                TypeDetail = SensorTypesDetail.ChargeMilliampereHours
            };
            Sensors.Add(outputCapacityCh1);

            Sensor outputCapacityCh2 = new Sensor
            {
                Title = "Charge Ch2",
                Channel = 3,
                Order = 10,
                Guid = Guid.Parse("{3E239AF2-FD72-4B52-9DB7-CEA975D3C5CC}"),
                Description = "Charge from Ch2",
                ValueUnitName = "Charge",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                OneAxisGroup = 3,
                TypeBase = SensorTypesBase.Charge,
                TypeDetail = SensorTypesDetail.ChargeMilliampereHours
            };
            Sensors.Add(outputCapacityCh2);

            // Holds the sum of the two per-output products (voltage times current), not the
            // product of the summed voltage and a summed current.
            Sensor powerCompl = new Sensor
            {
                Title = "Power complete",
                Channel = 3,
                Order = 11,
                Guid = Guid.Parse("{BA0AA44C-C979-4AF0-871D-5BFD986ECF84}"),
                Description = "Power from both channels",
                ValueUnitName = "Power",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.PowerWatt
            };
            Sensors.Add(powerCompl);

            Sensor powerOutCh1 = new Sensor
            {
                Title = "Power Ch1",
                Channel = 3,
                Order = 12,
                Guid = Guid.Parse("{163A8FDF-3C8A-4A49-9673-6FE5C644F5B1}"),
                Description = "Power from Ch1",
                ValueUnitName = "Power",
                ValueUnit = "W",
                ValueSymbol = "P",
                OneAxisName = "Power Ch1 Ch1",
                OneAxisGroup = 4,
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.PowerWatt
            };
            Sensors.Add(powerOutCh1);

            Sensor powerOutCh2 = new Sensor
            {
                Title = "Power Ch2",
                Channel = 3,
                Order = 13,
                Guid = Guid.Parse("{9001A4A9-DEC3-4A79-A080-C89A73767B2E}"),
                Description = "Power from Ch2",
                ValueUnitName = "Power",
                ValueUnit = "W",
                ValueSymbol = "P",
                OneAxisGroup = 4,
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.PowerWatt
            };
            Sensors.Add(powerOutCh2);

            // Each temperature here has gone through its own output's sign and unit flags, so the
            // two may come from frames reporting different units.
            Sensor temperatureCh1 = new Sensor
            {
                Title = "Temperature Ch1",
                Channel = 3,
                Order = 14,
                Guid = Guid.Parse("{1B67F222-C50B-404F-9C2D-4CAD7D279A61}"),
                Description = "Temperature from Ch1",
                ValueUnitName = "Celsius",
                ValueUnit = "°C",
                ValueSymbol = "T",
                OneAxisName = "Temperature Ch1 Ch2",
                OneAxisGroup = 5,
                TypeBase = SensorTypesBase.Temperature,
                TypeDetail = SensorTypesDetail.None
            };
            Sensors.Add(temperatureCh1);

            Sensor temperatureCh2 = new Sensor
            {
                Title = "Temperature Ch2",
                Channel = 3,
                Order = 15,
                Guid = Guid.Parse("{C57B088B-347E-4DAA-A677-EB00FCA38D83}"),
                Description = "Temperature from Ch2",
                ValueUnitName = "Celsius",
                ValueUnit = "°C",
                ValueSymbol = "T",
                OneAxisGroup = 5,
                TypeBase = SensorTypesBase.Temperature,
                TypeDetail = SensorTypesDetail.None
            };
            Sensors.Add(temperatureCh2);

            // Cells A1 to A7 hold output 1's cells from offsets 35 to 59, and B1 to B7 hold output
            // 2's cells from offsets 93 to 117. ConvertGraphicData writes them in that order in
            // the combined row.
            Sensor lcbCellAll1 = new Sensor
            {
                Title = "Cell A1",
                Channel = 3,
                Order = 16,
                Guid = Guid.Parse("{0451B7F2-DC85-4D9A-9929-50003F3F3B0E}"),
                Description = "Cell Voltage 1 Ch1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Cell 1-14",
                OneAxisGroup = 6,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCellAll1);

            Sensor lcbCellAll2 = new Sensor
            {
                Title = "Cell A2",
                Channel = 3,
                Order = 17,
                Guid = Guid.Parse("{B14CEACB-DA4F-4C05-8B0E-7142141F9868}"),
                Description = "Cell Voltage 2 Ch1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 6,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCellAll2);

            Sensor lcbCellAll3 = new Sensor
            {
                Title = "Cell A3",
                Channel = 3,
                Order = 18,
                Guid = Guid.Parse("{5C110E22-8FFB-4524-A516-0CFE3312D34A}"),
                Description = "Cell Voltage 3 Ch1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 6,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCellAll3);

            Sensor lcbCellAll4 = new Sensor
            {
                Title = "Cell A4",
                Channel = 3,
                Order = 19,
                Guid = Guid.Parse("{CD109508-8E19-49EA-8B2F-CB77024D0916}"),
                Description = "Cell Voltage 4 Ch1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 6,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCellAll4);

            Sensor lcbCellAll5 = new Sensor
            {
                Title = "Cell A5",
                Channel = 3,
                Order = 20,
                Guid = Guid.Parse("{8B5D448D-7A10-4F1C-A658-10E7E9589F0B}"),
                Description = "Cell Voltage 5 Ch1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 6,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCellAll5);

            Sensor lcbCellAll6 = new Sensor
            {
                Title = "Cell A6",
                Channel = 3,
                Order = 21,
                Guid = Guid.Parse("{77306600-A89B-4C92-864A-58F40FF1D20D}"),
                Description = "Cell Voltage 6 Ch1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 6,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCellAll6);

            Sensor lcbCellAll7 = new Sensor
            {
                Title = "Cell A7",
                Channel = 3,
                Order = 22,
                Guid = Guid.Parse("{E592B951-3676-4A06-BD90-14A5D09DD921}"),
                Description = "Cell Voltage 7 Ch1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 6,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCellAll7);

            // B1 starts output 2's cells. Its Description counts on from 8, while its Title
            // restarts at 1.
            Sensor lcbCellAll8 = new Sensor
            {
                Title = "Cell B1",
                Channel = 3,
                Order = 23,
                Guid = Guid.Parse("{2F82BA91-4BB8-49C4-B2D8-0041526C79CE}"),
                Description = "Cell Voltage 8 Ch2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 6,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCellAll8);

            Sensor lcbCellAll9 = new Sensor
            {
                Title = "Cell B2",
                Channel = 3,
                Order = 24,
                Guid = Guid.Parse("{D5984EA0-3089-4EE8-A2F8-79E46BFA4E1F}"),
                Description = "Cell Voltage 9 Ch2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 6,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCellAll9);

            Sensor lcbCellAll10 = new Sensor
            {
                Title = "Cell B3",
                Channel = 3,
                Order = 25,
                Guid = Guid.Parse("{795773BA-DC52-44FF-899F-34EC2CE0801C}"),
                Description = "Cell Voltage 10 Ch2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 6,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCellAll10);

            Sensor lcbCellAll11 = new Sensor
            {
                Title = "Cell B4",
                Channel = 3,
                Order = 26,
                Guid = Guid.Parse("{99AB0087-0732-44B0-BAC0-54E2208A15D9}"),
                Description = "Cell Voltage 11 Ch2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 6,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCellAll11);

            Sensor lcbCellAll12 = new Sensor
            {
                Title = "Cell B5",
                Channel = 3,
                Order = 27,
                Guid = Guid.Parse("{156A9B0B-A6FA-426F-8ED9-BB30EA24B55B}"),
                Description = "Cell Voltage 12 Ch2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 6,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCellAll12);

            Sensor lcbCellAll13 = new Sensor
            {
                Title = "Cell B6",
                Channel = 3,
                Order = 28,
                Guid = Guid.Parse("{C694279E-DA04-4910-AD9F-94CDE8F25994}"),
                Description = "Cell Voltage 13 Ch2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 6,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCellAll13);

            Sensor lcbCellAll14 = new Sensor
            {
                Title = "Cell B7",
                Channel = 3,
                Order = 29,
                Guid = Guid.Parse("{5D4E055F-5243-4750-85F5-0CC6D9A309A0}"),
                Description = "Cell Voltage 14 Ch2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 6,
                TypeBase = SensorTypesBase.ElectricPotential,
                TypeDetail = SensorTypesDetail.Cells
            };
            Sensors.Add(lcbCellAll14);

            #endregion

            #endregion

            #endregion

            #region - Define your source device -

            // COM Port
            DsSerial com1 = new DsSerial
            {
                Baudrate = 9600,
                DataBits = 8,
                Parity = Parity.None,
                StopBits = StopBits.One,
                DataProcessorType = DataProcessorTypes.Text
            };

            // Ports are enumerated only when the caller asks, so building the device for listing
            // purposes does not probe hardware.
            if (enumSource)
                com1.UpdateDevices(true, false);
            // com1 is added first, so it becomes Sources[0], which is the source selected below.
            Sources.Add(com1);

            // Linux Serial port (USB/RS232)
            DsSerialLinux linuxSerial = new DsSerialLinux
            {
                Serial =
                {
                    BaudRate = 9600,
                    DataBits = 8,
                    Parity = Parity.None,
                    StopBits = StopBits.One
                },
                DataProcessorType = DataProcessorTypes.Text
            };
            // The Linux source gets the same 9600 baud, 8 data bits, no parity and one stop bit.
            // It is added second, so it is never enumerated here, even when enumSource is true,
            // and is not selected by default.
            Sources.Add(linuxSerial);

            // Select current source device
            SourceUsed = Sources[0];
            #endregion

            // DatasetChange and DatasetName get one slot per channel and start as false and null.
            // A null name is what makes CheckDatasetChange open the first dataset.
            DatasetChange.AddRange(new bool[3]);
            // DatasetName needs three null entries so that index 2 exists before the first linked
            // frame reads it.
            DatasetName.AddRange(new string[3]);

            // It runs last, once ChannelCount, Sensors, Sources and both dataset lists hold their
            // final contents.
            CreateDataToMultiSql();
        }
        #endregion

        #region - Pre checks -

        /// <summary>
        /// Every file path passes, and no content is inspected here.
        /// </summary>
        public override bool PreCheckFile(string file)
        {
            return true;
        }

        /// <summary>
        /// Nothing needs to run on start, and returning true reports success.
        /// </summary>
        public override bool ActionAfterStart()
        {
            return true;
        }

        /// <summary>
        /// Nothing runs on stop, and the history arrays are not reset. A restart more than 10 s
        /// later still opens new datasets through the time check in CheckDatasetChange.
        /// </summary>
        public override void ActionBeforeStop()
        {
        }
        #endregion

        /// <summary>
        /// Builds the INSERT prefix for one of the three tables. Indexes 0 and 1 share the
        /// per-output layout, and 2 is the combined layout. Any other id leaves the column list out
        /// and begins with only the table name.
        /// </summary>
        public override void CreateDbMultiInsertStart(int channelId)
        {
            // The table name is looked up before the switch, so channelId must be a valid index of
            // DbDataTableList.
            string insert = "INSERT INTO " + DbDataTableList[channelId];

            switch (channelId)
            {
                case 0:
                case 1:
                    // Rows of tables 0 and 1 have 16 columns: Date, thirteen measurements, then
                    // Break and BreakName.
                    insert += " (`Date`";
                    insert += ", `Input Voltage`,`Output Voltage`";
                    insert += ", `Output Current`,`Output Capacity`,`Power`,`Battery Temperature`,`Cell 1`,`Cell 2`";
                    insert += ", `Cell 3`,`Cell 4`,`Cell 5`,`Cell 6`,`Cell 7`";
                    // Break and BreakName come last in both layouts, matching the order in which
                    // ConvertGraphicData appends the dataset marker.
                    insert += ", `Break`,`BreakName`) VALUES ";
                    break;
                case 2:
                    // The combined layout has 31 columns: Date, fourteen measurement and total
                    // columns, fourteen cells, then Break and BreakName. ConvertGraphicData
                    // appends its 28 values and the break pair in exactly this order.
                    insert += " (`Date`";
                    insert += ", `Input Voltage`,`Voltage complete`,`Voltage Ch1`,`Voltage Ch2`";
                    insert += ", `Current Ch1`,`Current Ch2`";
                    insert += ", `Charge complete`,`Charge Ch1`,`Charge Ch2`";
                    insert += ", `Power complete`,`Power Ch1`,`Power Ch2`";
                    insert += ", `Temperature Ch1`,`Temperature Ch2`";
                    insert += ", `Cell A1`,`Cell A2`,`Cell A3`,`Cell A4`,`Cell A5`,`Cell A6`,`Cell A7`";
                    insert += ", `Cell B1`,`Cell B2`,`Cell B3`,`Cell B4`,`Cell B5`,`Cell B6`,`Cell B7`";
                    insert += ", `Break`,`BreakName`) VALUES ";
                    break;
            }

            // The prefix ends with "VALUES ". The rows that ConvertGraphicData adds through
            // AddTimeValue and AddValues follow after it.
            DbDataMultiInsert[channelId].Begin(insert);
        }

        #region - Receiving Data -

        /// <summary>
        /// Nothing is sent or requested on the timer.
        /// </summary>
        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Raw data gets no separate handling, and the later methods read each frame from
        /// DataString.
        /// </summary>
        public override void HandleRawData(DataPackage dataPackage)
        {
        }

        public override bool CheckValidData(DataPackage dataPackage)
        {
            // A frame is exactly 126 characters: a leading form feed (char 12), 124 hex digits,
            // and a closing carriage return at index 125. The regex rejects any character outside
            // hex, CR and form feed. Every later Substring offset, up to 117+4, relies on this
            // length check having passed.
            bool valid = dataPackage.DataString.Length == 126 &&
                         dataPackage.DataString[0] == 12 &&
                         dataPackage.DataString[125] == '\r' &&
                         Regex.Matches(dataPackage.DataString, "([^a-fA-F0-9\r\x0C])").Count == 0;

            // Only a fixed warning is written here, without the frame text. HandleInvalidData logs
            // the full string.
            if (!valid)
            {
                Logger.Device.LogWarning("UDP50 - CheckValidData = false");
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
        #endregion

        #region - Log data Procesing -
        /// <summary>
        /// Reads only the two mode bytes. It relies on CheckValidData having passed, so that both
        /// offsets exist and hold hex digits.
        /// </summary>
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            // Modes counted as loggable: 1 and 2 are charge and discharge, 5 is a finish state,
            // and 7, 8 and 9 are the named special modes in DecodeName. A frame is kept if either
            // output is in one of these modes.
            int[] validModes = { 1, 2, 5, 7, 8, 9 };
            // Mode byte of output 1 is at offset 9 and that of output 2 at offset 67. Each
            // output's block is 58 characters apart, and the same offsets are used in every
            // method.
            int currOpMode = int.Parse(dataPackage.DataString.Substring(9, 2), NumberStyles.HexNumber);
            int currOpModeCh2 = int.Parse(dataPackage.DataString.Substring(67, 2), NumberStyles.HexNumber);
            // For example, output 1 at mode 0 and output 2 at mode 2 give true, so the frame is
            // kept even though output 1 writes no row for it.
            bool valid = validModes.Contains(currOpMode) || validModes.Contains(currOpModeCh2);

            if (!valid)
            {
                Logger.Device.LogWarning("UDP50 - CheckValidLogData = false");
            }

            return valid;
        }

        public override void PreConvert(DataPackage dataPackage)
        {
        }

        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            // This must stay identical to the list in CheckValidLogData, so that a frame accepted
            // there can also open a dataset here.
            int[] validModes = { 1, 2, 5, 7, 8, 9 };

            // Status sits two characters after the mode, and cycle two after that: offsets 11 and
            // 13 for output 1, and 69 and 71 for output 2.
            int currOpMode = int.Parse(dataPackage.DataString.Substring(9, 2), NumberStyles.HexNumber);
            int currStatus = int.Parse(dataPackage.DataString.Substring(11, 2), NumberStyles.HexNumber);
            int currCycle = int.Parse(dataPackage.DataString.Substring(13, 2), NumberStyles.HexNumber);
            int currOpModeCh2 = int.Parse(dataPackage.DataString.Substring(67, 2), NumberStyles.HexNumber);
            int currStatusCh2 = int.Parse(dataPackage.DataString.Substring(69, 2), NumberStyles.HexNumber);
            int currCycleCh2 = int.Parse(dataPackage.DataString.Substring(71, 2), NumberStyles.HexNumber);

            // Both outputs report the same linked mode at once: mode 1 with status 9 (named
            // "CV-LINK Charge" by DecodeName) or mode 2 with status 5 (named "LINK discharge"). In
            // that case only the combined table (index 2) gets a row, and the per-output tables
            // are left alone.
            bool changeOnlyCh2 = (currOpMode == 1 & currOpModeCh2 == 1 & currStatus == 9 & currStatusCh2 == 9) ||
                (currOpMode == 2 & currOpModeCh2 == 2 & currStatus == 5 & currStatusCh2 == 5);

            // On linked frames the per-output history in slots 0 and 1 is neither compared nor
            // updated.
            if (changeOnlyCh2)
            {
                // Clearing both per-output flags ties the return value at the end of this branch
                // to the combined table alone. It also keeps GetDatasetName and ConvertGraphicData
                // from acting on a leftover per-output flag.
                DatasetChange[0] = false;
                DatasetChange[1] = false;
                // A new combined dataset starts when no name has been assigned yet, when the mode
                // byte changed, or when more than 10 s passed since the last frame. Status and
                // cycle are not compared here, unlike on the per-output branch.
                bool newDataset = !(DatasetName[2] != null && currOpMode == lastOpMode[2]) ||
                                  DateTime.Now.Subtract(lastOkData[2]).TotalSeconds > 10;
                // The log line is written only when a dataset opens, not on every frame.
                if (newDataset)
                    Logger.Device.LogVerbose("UDP50 - New Dataset on Channel 3");
                DatasetChange[2] = newDataset;
                // For example, a linked charge (mode 1, status 9) followed by a linked discharge
                // (mode 2, status 5) changes lastOpMode[2] from 1 to 2 on the first discharge
                // frame, and that frame sets newDataset.
                lastOpMode[2] = currOpMode;
                lastOkData[2] = DateTime.Now;
            }
            else
            {
                // Only one branch runs per frame, so the flag of the path not taken is cleared.
                // Otherwise a stale true would make ConvertGraphicData tag a row with an old name.
                DatasetChange[2] = false;

                // The variable is reset before each output's test, so one output's result never
                // carries into the other's flag.
                bool changeDataset = false;

                // An output whose mode is not in the accepted list keeps its flag false. Its
                // lastOpMode, lastStatus and lastCycle are still overwritten below, so returning
                // to an accepted mode counts as a change.
                if (validModes.Contains(currOpMode))
                {
                    // For a single output, any change in mode, status or cycle starts a new
                    // dataset, as does a gap of more than 10 s. For example, a charge at cycle 1
                    // followed by cycle 2 becomes two datasets.
                    changeDataset = !(DatasetName[0] != null && currOpMode == lastOpMode[0] && currStatus == lastStatus[0] && currCycle == lastCycle[0]) ||
                                    DateTime.Now.Subtract(lastOkData[0]).TotalSeconds > 10;
                    // For example, two frames with the same mode, status and cycle but 11 s apart
                    // still start a new dataset, because the time test is ORed with the
                    // comparison.
                    if (changeDataset)
                        Logger.Device.LogVerbose("UDP50 - New Dataset on Channel 1");
                }
                DatasetChange[0] = changeDataset;

                // This reset keeps output 1's result out of output 2's flag when output 2's mode
                // is rejected.
                changeDataset = false;

                if (validModes.Contains(currOpModeCh2))
                {
                    changeDataset = !(DatasetName[1] != null && currOpModeCh2 == lastOpMode[1] && currStatusCh2 == lastStatus[1] && currCycleCh2 == lastCycle[1]) ||
                                    DateTime.Now.Subtract(lastOkData[1]).TotalSeconds > 10;
                    if (changeDataset)
                        Logger.Device.LogVerbose("UDP50 - New Dataset on Channel 2");
                }
                // Output 2 follows the same rule as output 1, against slot 1 of each history array
                // and DatasetName[1].
                DatasetChange[1] = changeDataset;

                // History is updated only after both comparisons have used the old values. Moving
                // these assignments earlier would make every comparison see the current frame and
                // never detect a change.
                lastOpMode[0] = currOpMode;
                lastOpMode[1] = currOpModeCh2;
                lastStatus[0] = currStatus;
                lastStatus[1] = currStatusCh2;
                lastCycle[0] = currCycle;
                lastCycle[1] = currCycleCh2;
                // Both outputs get the same timestamp, including an output whose mode was
                // rejected, so the next gap is measured from this frame.
                lastOkData[0] = DateTime.Now;
                lastOkData[1] = DateTime.Now;
            }

            // True if any of the three tables starts a dataset. GetDatasetName and
            // ConvertGraphicData then read the individual DatasetChange entries.
            return DatasetChange[0] || DatasetChange[1] || DatasetChange[2];
        }

        /// <summary>
        /// Maps a mode and status pair to a readable session name. Modes 7, 8 and 9 ignore status.
        /// An unknown pair falls back to a text containing both numbers, so a name is never null.
        /// For example, mode 3 with status 4 gives "Undefined (Mode : 3 - Status : 4)".
        /// </summary>
        private string DecodeName(int mode, int status)
        {
            // The fallback is set first, and each switch arm overwrites it only for a listed pair.
            // GetDatasetName calls this only for accepted modes (1, 2, 5, 7, 8, 9), so the
            // fallback is in practice reached only through an unlisted status. For example, mode 2
            // with status 9 gives "Undefined (Mode : 2 - Status : 9)".
            string name = "Undefined (Mode : " + mode + " - Status : " + status + ")";

            switch (mode)
            {
                // Mode 1 has names for statuses 0 to 12. Status 9 is the one the linked test
                // requires on both outputs for a combined charge.
                case 1:
                    switch (status)
                    {
                        case 0:
                            name = "NiCd/Mh Automatic Charge";
                            break;
                        case 1:
                            name = "LiIo/Po/Fe Automatic Charge";
                            break;
                        case 2:
                            name = "Normal Charge";
                            break;
                        case 3:
                            name = "Linear Charge";
                            break;
                        case 4:
                            name = "GM-VIS Charge";
                            break;
                        case 5:
                            name = "Impulse Charge";
                            break;
                        case 6:
                            name = "Reflex Charge";
                            break;
                        case 7:
                            name = "RePeak Charge";
                            break;
                        case 8:
                            name = "CVCC Charge";
                            break;
                        case 9:
                            name = "CV-LINK Charge";
                            break;
                        case 10:
                            name = "STEP Charge";
                            break;
                        case 11:
                            name = "CV-FAST Charge";
                            break;
                        case 12:
                            name = "STORE Charge";
                            break;
                    }
                    break;
                // Mode 2 has names for statuses 0 to 7. Status 5 is the one the linked test
                // requires on both outputs for a combined discharge.
                case 2:
                    switch (status)
                    {
                        case 0:
                            name = "NiCd/Mh Automatic discharge";
                            break;
                        case 1:
                            name = "LiIo/Po/Fe Automatic discharge";
                            break;
                        case 2:
                            name = "Normal discharge";
                            break;
                        case 3:
                            name = "Linear discharge";
                            break;
                        case 4:
                            name = "MATCH discharge";
                            break;
                        case 5:
                            name = "LINK discharge";
                            break;
                        case 6:
                            name = "STEP discharge";
                            break;
                        case 7:
                            name = "STORE discharge";
                            break;
                    }
                    break;
                // Mode 5 has names for statuses 0 to 10, and any higher status falls back to the
                // text with both numbers.
                case 5:
                    switch (status)
                    {
                        case 0:
                            name = "delta-peak finish";
                            break;
                        case 1:
                            name = "zero delta-peak finish";
                            break;
                        case 2:
                            name = "cc-cv full finish";
                            break;
                        case 3:
                            name = "cut-off discharge finish";
                            break;
                        case 4:
                            name = "temperature finish";
                            break;
                        case 5:
                            name = "max capacity finish";
                            break;
                        case 6:
                            name = "flat limited finish";
                            break;
                        case 7:
                            name = "time limited finish";
                            break;
                        case 8:
                            name = "charge rate finish";
                            break;
                        case 9:
                            name = "Tyre warmer finish";
                            break;
                        case 10:
                            name = "Motor finish";
                            break;
                    }
                    break;
                // Modes 7, 8 and 9 return a fixed name for every status. A status change in these
                // modes still opens a new dataset in CheckDatasetChange, but that dataset gets the
                // same name as the previous one.
                case 7:
                    name = "Balance Mode";
                    break;
                case 8:
                    name = "Tyre Heater mode";
                    break;
                case 9:
                    name = "Motor mode";
                    break;
            }

            return name;
        }

        /// <summary>
        /// Names are set only for slots whose DatasetChange flag is true. The other slots keep
        /// their previous names, and ConvertGraphicData reads a name only on a row whose flag is
        /// true.
        /// </summary>
        public override void GetDatasetName(DataPackage dataPackage)
        {
            // Fields are read at the same offsets as in CheckDatasetChange, and this method
            // depends on DatasetChange having been set from the same frame just before.
            int operationCh1 = int.Parse(dataPackage.DataString.Substring(9, 2), NumberStyles.HexNumber),
                StatusCh1 = int.Parse(dataPackage.DataString.Substring(11, 2), NumberStyles.HexNumber),
                cycleCh1 = int.Parse(dataPackage.DataString.Substring(13, 2), NumberStyles.HexNumber),
                operationCh2 = int.Parse(dataPackage.DataString.Substring(67, 2), NumberStyles.HexNumber),
                StatusCh2 = int.Parse(dataPackage.DataString.Substring(69, 2), NumberStyles.HexNumber),
                cycleCh2 = int.Parse(dataPackage.DataString.Substring(71, 2), NumberStyles.HexNumber);
            bool changeOnlyCh2 = (operationCh1 == 1 & operationCh2 == 1 & StatusCh1 == 9 & StatusCh2 == 9) ||
                (operationCh1 == 2 & operationCh2 == 2 & StatusCh1 == 5 & StatusCh2 == 5);

            if (changeOnlyCh2)
            {
                // On a linked frame only slot 2 is named. Slots 0 and 1 keep their old names
                // because CheckDatasetChange cleared their flags.
                if (DatasetChange[2])
                {
                    // The combined dataset name uses output 1's mode and status only. Both outputs
                    // are equal in this branch, and no cycle suffix is added.
                    DatasetName[2] = DecodeName(operationCh1, StatusCh1);
                    Logger.Device.LogVerbose("UDP50 - Dataset Name for Ch3 : " + DatasetName[2]);
                }
            }
            else
            {
                if (DatasetChange[0])
                {
                    DatasetName[0] = DecodeName(operationCh1, StatusCh1);
                    // A cycle of 0 adds no suffix. Otherwise, for example, mode 1, status 2, cycle
                    // 3 gives "Normal Charge Cycle : 3".
                    if (cycleCh1 != 0)
                        DatasetName[0] += " Cycle : " + cycleCh1;
                    Logger.Device.LogVerbose("UDP50 - Dataset Name for Ch1 : " + DatasetName[0]);
                }

                if (DatasetChange[1])
                {
                    // Output 2's name follows the same rule as output 1's. For example, mode 5,
                    // status 2 and cycle 1 give "cc-cv full finish Cycle : 1".
                    DatasetName[1] = DecodeName(operationCh2, StatusCh2);
                    if (cycleCh2 != 0)
                        DatasetName[1] += " Cycle : " + cycleCh2;
                    Logger.Device.LogVerbose("UDP50 - Dataset Name for Ch2 : " + DatasetName[1]);
                }
            }

        }
        #endregion

        #region - Convert and insert data -
        /// <summary>
        /// Checks if the data is valid for conversion or insert into database
        /// </summary>
        /// <param name="dataPackage">incoming data package</param>
        /// <returns>if data valid true otherwise false</returns>
        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            // Every frame is accepted for conversion. The shape check is made only in
            // CheckValidData.
            return true;
        }

        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            // sb holds either the combined row or output 1's row, depending on the branch. sbCh2
            // is used only for output 2's row, so both outputs can add a row from the same frame.
            var sb = new StringBuilder();
            var sbCh2 = new StringBuilder();

            // Only mode and status are needed here, because the linked test ignores the cycle
            // byte.
            int operationCh1 = int.Parse(dataPackage.DataString.Substring(9, 2), NumberStyles.HexNumber),
                statusCh1 = int.Parse(dataPackage.DataString.Substring(11, 2), NumberStyles.HexNumber),
                operationCh2 = int.Parse(dataPackage.DataString.Substring(67, 2), NumberStyles.HexNumber),
                statusCh2 = int.Parse(dataPackage.DataString.Substring(69, 2), NumberStyles.HexNumber);
            // Same two-output test as in CheckDatasetChange and GetDatasetName. Any change to the
            // condition has to be made in all three places, or rows end up in a table whose
            // dataset flag was never set.
            bool changeOnlyCh2 = (operationCh1 == 1 & operationCh2 == 1 & statusCh1 == 9 & statusCh2 == 9) ||
                (operationCh1 == 2 & operationCh2 == 2 & statusCh1 == 5 & statusCh2 == 5);

            // Four-hex-digit fields are read as unsigned counts and scaled by 1/1000. For example,
            // "2EE0" = 12000 becomes 12.0. No field is sign-extended.
            double inputVoltageCh1 = int.Parse(dataPackage.DataString.Substring(5, 4), NumberStyles.HexNumber);
            inputVoltageCh1 /= 1000;
            double voltageCh1 = int.Parse(dataPackage.DataString.Substring(15, 4), NumberStyles.HexNumber);
            voltageCh1 /= 1000;
            double currentCh1 = int.Parse(dataPackage.DataString.Substring(19, 4), NumberStyles.HexNumber);
            currentCh1 /= 1000;
            // Power is the product of the two values parsed from offsets 15 and 19. For example,
            // 12.0 and 2.5 give 30.0.
            double powerCh1 = voltageCh1 * currentCh1;
            // Capacity is kept as the raw parsed count with no scaling, so "03E8" is stored as
            // 1000.
            double capacityCh1 = int.Parse(dataPackage.DataString.Substring(23, 4), NumberStyles.HexNumber);
            // Temperature is read in tenths, so "03E8" = 1000 becomes 100.0.
            double temperatureCh1 = int.Parse(dataPackage.DataString.Substring(27, 4), NumberStyles.HexNumber);
            temperatureCh1 /= 10;
            // tempFlag is reused for all four flag bytes, at offsets 31, 33, 89 and 91. Each is
            // parsed just before it is tested.
            int tempFlag = int.Parse(dataPackage.DataString.Substring(31, 2), NumberStyles.HexNumber);
            // A flag byte of 0 at offset 31 (offset 89 for output 2) makes the temperature negative.
            if (tempFlag == 0)
                temperatureCh1 *= -1;
            // A flag of 1 at offset 33 applies the Fahrenheit-to-Celsius formula, after the sign
            // step. For example, a raw 320 gives 32.0, a flag of 0 at offset 31 makes it -32.0,
            // and a flag of 1 here gives (-32 - 32) × 5 / 9 ≈ -35.56.
            tempFlag = int.Parse(dataPackage.DataString.Substring(33, 2), NumberStyles.HexNumber);
            if (tempFlag == 1)
                temperatureCh1 = (temperatureCh1 - 32) * 5 / 9;
            // Output 1's seven cells follow at offsets 35 to 59, four hex digits each and scaled
            // by 1/1000, so "0FA0" = 4000 becomes 4.0.
            double c1 = int.Parse(dataPackage.DataString.Substring(35, 4), NumberStyles.HexNumber);
            c1 /= 1000;
            double c2 = int.Parse(dataPackage.DataString.Substring(39, 4), NumberStyles.HexNumber);
            c2 /= 1000;
            double c3 = int.Parse(dataPackage.DataString.Substring(43, 4), NumberStyles.HexNumber);
            c3 /= 1000;
            double c4 = int.Parse(dataPackage.DataString.Substring(47, 4), NumberStyles.HexNumber);
            c4 /= 1000;
            double c5 = int.Parse(dataPackage.DataString.Substring(51, 4), NumberStyles.HexNumber);
            c5 /= 1000;
            double c6 = int.Parse(dataPackage.DataString.Substring(55, 4), NumberStyles.HexNumber);
            c6 /= 1000;
            double c7 = int.Parse(dataPackage.DataString.Substring(59, 4), NumberStyles.HexNumber);
            c7 /= 1000;
            // Output 2's block starts at offset 63, 58 characters after output 1's input field at
            // offset 5. Every later field of output 2 keeps that same distance from its output 1
            // counterpart.
            double inputVoltageCh2 = int.Parse(dataPackage.DataString.Substring(63, 4), NumberStyles.HexNumber);
            inputVoltageCh2 /= 1000;
            double voltageCh2 = int.Parse(dataPackage.DataString.Substring(73, 4), NumberStyles.HexNumber);
            voltageCh2 /= 1000;
            double currentCh2 = int.Parse(dataPackage.DataString.Substring(77, 4), NumberStyles.HexNumber);
            currentCh2 /= 1000;
            double powerCh2 = voltageCh2 * currentCh2;
            // Unlike the neighbouring four-digit fields, this value is stored without division by
            // 1000.
            double capacityCh2 = int.Parse(dataPackage.DataString.Substring(81, 4), NumberStyles.HexNumber);
            double temperatureCh2 = int.Parse(dataPackage.DataString.Substring(85, 4), NumberStyles.HexNumber);
            temperatureCh2 /= 10;
            // The sign and unit handling is the same as for output 1, using the flag bytes at
            // offsets 89 and 91.
            tempFlag = int.Parse(dataPackage.DataString.Substring(89, 2), NumberStyles.HexNumber);
            if (tempFlag == 0)
                temperatureCh2 *= -1;
            tempFlag = int.Parse(dataPackage.DataString.Substring(91, 2), NumberStyles.HexNumber);
            if (tempFlag == 1)
                temperatureCh2 = (temperatureCh2 - 32) * 5 / 9;
            // Output 2's cells run from offset 93 to 120, inside the 126-character frame that
            // CheckValidData accepts.
            double c1Ch2 = int.Parse(dataPackage.DataString.Substring(93, 4), NumberStyles.HexNumber);
            c1Ch2 /= 1000;
            double c2Ch2 = int.Parse(dataPackage.DataString.Substring(97, 4), NumberStyles.HexNumber);
            c2Ch2 /= 1000;
            double c3Ch2 = int.Parse(dataPackage.DataString.Substring(101, 4), NumberStyles.HexNumber);
            c3Ch2 /= 1000;
            double c4Ch2 = int.Parse(dataPackage.DataString.Substring(105, 4), NumberStyles.HexNumber);
            c4Ch2 /= 1000;
            double c5Ch2 = int.Parse(dataPackage.DataString.Substring(109, 4), NumberStyles.HexNumber);
            c5Ch2 /= 1000;
            double c6Ch2 = int.Parse(dataPackage.DataString.Substring(113, 4), NumberStyles.HexNumber);
            c6Ch2 /= 1000;
            double c7Ch2 = int.Parse(dataPackage.DataString.Substring(117, 4), NumberStyles.HexNumber);
            c7Ch2 /= 1000;

            // On a linked frame, one combined row goes to table 2, and tables 0 and 1 get nothing
            // from this frame.
            if (changeOnlyCh2)
            {
                // Combined values add output 1 and output 2 figures. For example, 12.0 + 11.8
                // gives 23.8 for the voltage column.
                double voltageChAll = voltageCh1 + voltageCh2;
                // The capacity total is the sum of the raw counts. For example, 1000 + 1200 gives
                // 2200.
                double capacityChAll = capacityCh1 + capacityCh2;
                // The power total adds the two products. For example, 30.0 and 20.0 give 50.0.
                double powerChAll = powerCh1 + powerCh2;
                // Values are formatted with the en-GB culture so decimals always use a point,
                // whatever the machine locale, and the SQL literals keep parsing. The column order
                // must match the list built in CreateDbMultiInsertStart for channel 2.
                sb.Append(",'" + inputVoltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                // The first value opens with a comma because it follows the Date value supplied by
                // AddTimeValue. Every value from here on ends with its own comma, so the break
                // pair follows without one.
                sb.Append("'" + voltageChAll.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + voltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + voltageCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + currentCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + currentCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + capacityChAll.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + capacityCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + capacityCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + powerChAll.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + powerCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + powerCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + temperatureCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + temperatureCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                // Seven cells from output 1 come first, then seven from output 2, matching the
                // Cell A and Cell B columns.
                sb.Append("'" + c1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + c2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + c3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + c4.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + c5.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + c6.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + c7.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + c1Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + c2Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + c3Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + c4Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + c5Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + c6Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + c7Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");

                // Only the first row of a dataset carries '1' and the name in Break and BreakName.
                // Every following row writes NULL, which marks where a session begins in the
                // table.
                if (DatasetChange[2])
                {
                    // The name comes from GetDatasetName for this same frame, because both methods
                    // test the same DatasetChange[2] flag.
                    sb.Append("'1','" + DatasetName[2] + "'");
                }
                else
                {
                    // NULL is written unquoted, so both columns hold SQL NULL rather than the text
                    // "NULL".
                    sb.Append("NULL,NULL");
                }
                // The time value is added before the values. Both calls append to the same
                // multi-insert, so they must stay paired and in this order for each row.
                DbDataMultiInsert[2].AddTimeValue(dataPackage.ReceiveTime);
                // Each linked frame adds exactly one row to table 2.
                DbDataMultiInsert[2].AddValues(sb.ToString());
            }
            else
            {
                // An output with a mode byte of 0 writes no row to its own table. Any other mode,
                // including ones rejected by CheckDatasetChange, still writes a row.
                if (operationCh1 > 0)
                {
                    // The column order must match the table-0 list in CreateDbMultiInsertStart:
                    // Date is added separately, and these 13 values plus Break and BreakName make
                    // up the 15 columns after it.
                    sb.Append(",'" + inputVoltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    sb.Append("'" + voltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb.Append("'" + currentCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb.Append("'" + capacityCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb.Append("'" + powerCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb.Append("'" + temperatureCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb.Append("'" + c1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb.Append("'" + c2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb.Append("'" + c3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb.Append("'" + c4.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb.Append("'" + c5.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb.Append("'" + c6.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb.Append("'" + c7.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    // For an output whose mode CheckDatasetChange rejected, the flag is false. Its
                    // rows still go in, but with NULL markers and no name of their own.
                    if (DatasetChange[0])
                    {
                        sb.Append("'1','" + DatasetName[0] + "'");
                    }
                    else
                    {
                        sb.Append("NULL,NULL");
                    }
                    DbDataMultiInsert[0].AddTimeValue(dataPackage.ReceiveTime);
                    // The call pair stays in the same order as for table 2: first the time, then
                    // the values.
                    DbDataMultiInsert[0].AddValues(sb.ToString());
                }

                if (operationCh2 > 0)
                {
                    // Output 2's row starts with the value at offset 63, before its own fields,
                    // filling the "Input Voltage" column of table 1.
                    sbCh2.Append(",'" + inputVoltageCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    sbCh2.Append("'" + voltageCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sbCh2.Append("'" + currentCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sbCh2.Append("'" + capacityCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sbCh2.Append("'" + powerCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sbCh2.Append("'" + temperatureCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sbCh2.Append("'" + c1Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sbCh2.Append("'" + c2Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sbCh2.Append("'" + c3Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sbCh2.Append("'" + c4Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sbCh2.Append("'" + c5Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sbCh2.Append("'" + c6Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sbCh2.Append("'" + c7Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    // Output 2's marker uses DatasetName[1], which GetDatasetName built from
                    // offsets 67, 69 and 71.
                    if (DatasetChange[1])
                    {
                        sbCh2.Append("'1','" + DatasetName[1] + "'");
                    }
                    else
                    {
                        sbCh2.Append("NULL,NULL");
                    }
                    DbDataMultiInsert[1].AddTimeValue(dataPackage.ReceiveTime);
                    // When both outputs are active, table 0 and table 1 each get one row from this
                    // frame, both with the same ReceiveTime.
                    DbDataMultiInsert[1].AddValues(sbCh2.ToString());
                }
            }
        }

        /// <summary>
        /// No other conversion runs here, and every row comes from ConvertGraphicData.
        /// </summary>
        public override void ConvertNoGraphic(DataPackage dataPackage)
        {
        }

        public override void PostConvert(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Frames that CheckValidLogData rejects get no further action here, apart from the warning
        /// that method already logged.
        /// </summary>
        public override void HandleNoLogData(DataPackage dataPackage)
        {
        }

        #endregion

        public override void HandleInvalidData(DataPackage dataPackage)
        {
            // The whole received string is logged, so a rejected frame can be inspected character
            // by character against the fixed offsets.
            Logger.Device.LogWarning("UDP50 - Data invalid : " + dataPackage.DataString);
        }

        public override void ShowToolbox()
        {
        }

        #region Functions with respect to XML

        /// <summary>
        /// Nothing is written to XML, and the sensors and line settings come from the constructor
        /// for each instance.
        /// </summary>
        public override void SaveToXml()
        {
        }

        /// <summary>
        /// Nothing is read from XML either, so any change to sources or sensors has to be made in
        /// the constructor.
        /// </summary>
        public override void LoadFromXml()
        {
        }

        #endregion

    }
}
#endregion
