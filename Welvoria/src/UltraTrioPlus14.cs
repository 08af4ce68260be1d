/*
 * Decodes fixed-width hex status lines from a three-channel battery charger and turns each line
 * into database rows, one row per active channel. The constructor registers the sensors for every
 * channel, two serial sources (9600 baud, 8N1, line-based) and three slots each for the
 * dataset-change flags and dataset names. For each line, CheckValidData checks the frame shape and
 * CheckValidLogData checks that at least one channel is in a tracked operating mode.
 * CheckDatasetChange then compares each channel's mode (and channel 1's cycle) with the previous
 * line and sets the per-channel DatasetChange flags. GetDatasetName reads those flags to name new
 * datasets, and ConvertGraphicData reads both to append value rows to the insert that
 * CreateDbMultiInsertStart began, so these three must run in that order on the same line.
 */
namespace Welvoria
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO.Ports;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    using SyleNo;

    using LvLogger;

    using SolsaFen.Device;

    /// <summary>
    ///     Ultra Trio Plus 14 Battery Charger Actor
    /// </summary>
    public class UltraTrioPlus14 : DeviceBase
    {
        /// <summary>
        /// Operating mode of each channel from the previous line; index 0, 1 and 2 are channels 1,
        /// 2 and 3. CheckDatasetChange compares against it and then overwrites all three entries.
        /// </summary>
        private readonly int[] lastOpMode;
        /// <summary>
        /// Has only one slot because only channel 1's cycle field (hex chars 11-12) is parsed and
        /// compared; channels 2 and 3 have no cycle tracking.
        /// </summary>
        private readonly int[] lastCycle;
        /// <summary>
        /// Time of the previous CheckDatasetChange call, kept per channel. The entries start at
        /// DateTime.MinValue, so the first comparison always exceeds the 10-second gap and counts
        /// as a new dataset.
        /// </summary>
        private readonly DateTime[] lastOkData;

        /// <summary>
        ///     Constructor with direct transfer of ConnString
        /// </summary>
        /// <param name="connStrinng">Connection String</param>
        /// <param name="enumSource">Enum all available Ports</param>
        public UltraTrioPlus14(string connStrinng, bool enumSource)
            : base(connStrinng)
        {
            // The sizes follow the three channels declared by ChannelCount below; lastCycle is the
            // single exception.
            this.lastOpMode = new int[3];
            this.lastCycle = new int[1];
            this.lastOkData = new DateTime[3];

            // Descriptive metadata stored on DeviceBase. No method in this class reads these
            // values back.
            this.Title = "Ultra Trio Plus 14 (UTP 14)";
            // Parsed from a constant, so every instance reports the same identifier.
            this.Guid = Guid.Parse("{4837787B-FE8E-4BB6-969A-4E8941406534}");
            this.Version = "1.0";
            // LastUpdated and Status are left null, and WebLink and Description are left empty,
            // instead of being given placeholder values.
            this.LastUpdated = null;
            this.Developer = "Telrolia Obvozo";
            this.WebLink = String.Empty;
            this.Status = null;
            this.Description = string.Empty;
            this.Vendor = "Welvoria";
            this.VendorLink = "http://www.welvoria.de/";
            this.DeviceLink = "http://www.welvoria.de/en/products/843d18cf-1eaa-4aa4-a3d0-fb05359d6f7f/6466/product.aspx";
            this.WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            // The device picture comes from the assembly's embedded resources.
            this.Image = Properties.Resources.Ultra_Trio_Plus_14;
            
            // Free-form tags attached to the device description.
            this.MetaTags = new List<string>
                                {
                                    "Telrolia", 
                                    "Welvoria", 
                                    "UTP14"
                                };
            
            // Location metadata marks the device as physical, indoor and stationary. Latitude,
            // longitude and elevation stay at zero and no waypoints are given.
            this.LocationName = "Hegelstraße 11, 73230 Kirchheim unter Teck, Germany";
            this.LocationPhysical = true;
            this.LocationOutdoor = false;
            this.LocationStatic = true;
            this.LocationLatitude = 0;
            this.LocationLongitude = 0;
            this.LocationElevation = 0;
            // An empty list rather than null, so code that walks the waypoints finds nothing
            // instead of failing.
            this.LocationWaypoints = new List<object>();
            
            // Three channels, which matches the three-slot arrays, the channelId cases 0-2 in
            // CreateDbMultiInsertStart and the three insert buffers used in ConvertGraphicData.
            this.ChannelCount = 3;
            // Sensors are added in channel order. Within a channel, Order runs from 1 upward, and
            // each Title is the same text as a column name in CreateDbMultiInsertStart.
            this.Sensors = new List<Sensor>();

            // Holds the two serial sources added at the end of the constructor.
            this.Sources = new List<DsCore>();

            // CH1
            Sensor ch1SensorInputVoltage = new Sensor
                                               {
                                                   Title = "Input Voltage",
                                                   Channel = 1,
                                                   Order = 1,
                                                   Guid = Guid.Parse("{5B4343B9-4229-4A55-B836-FC70907EED37}"),
                                                   Description = "input voltage[CH1]",
                                                   ValueUnitName = "Volt",
                                                   ValueUnit = "V",
                                                   ValueSymbol = "U",
                                                   TypeBase = SensorTypesBase.Electrical,
                                                   TypeDetail = SensorTypesDetail.Electrical_Voltage,
                                               };
            // Channel 1 input voltage, read from hex chars 5-8 of the line. The line has only this
            // one input-voltage field, and ConvertGraphicData writes the same value into the rows
            // of all three channels.
            this.Sensors.Add(ch1SensorInputVoltage);

            // Channel 1 output voltage, hex chars 13-16 divided by 1000. For example, "2EE0" is
            // 12000, which becomes 12.0 V.
            Sensor ch1SensorVoltage = new Sensor
                                          {
                                              Title = "Voltage",
                                              Channel = 1,
                                              Order = 2,
                                              Guid = Guid.Parse("{E304737D-6510-4CC8-BD83-E917F5AF00D8}"),
                                              Description = "output voltage[CH1]",
                                              ValueUnitName = "Volt",
                                              ValueUnit = "V",
                                              ValueSymbol = "U",
                                              DefaultWidth = 2,
                                              DefaultColor = Color.Blue,
                                              TypeBase = SensorTypesBase.Electrical,
                                              TypeDetail = SensorTypesDetail.Electrical_Voltage_DC
                                          };
            // Registered second so the Order of 2 matches its place in the channel 1 column list.
            this.Sensors.Add(ch1SensorVoltage);

            // Channel 1 current, hex chars 17-20 divided by 1000. For example, "05DC" is 1500,
            // which becomes 1.5 A.
            Sensor ch1SensorCurrent = new Sensor
                                          {
                                              Title = "Current",
                                              Channel = 1,
                                              Order = 3,
                                              Guid = Guid.Parse("{58EF97DD-C221-459A-BFBB-256747C7FAB2}"),
                                              Description = "output current[CH1]",
                                              ValueUnitName = "Strom",
                                              ValueUnit = "A",
                                              ValueSymbol = "I",
                                              DefaultColor = Color.Red,
                                              TypeBase = SensorTypesBase.Current,
                                              TypeDetail = SensorTypesDetail.Current_DC,
                                          };
            this.Sensors.Add(ch1SensorCurrent);

            // Channel 1 capacity, hex chars 21-24, stored unscaled. For example, "03E8" is stored
            // as 1000 in the mAh unit declared here.
            Sensor ch1SensorCapacity = new Sensor
                                           {
                                               Title = "Capacity",
                                               Channel = 1,
                                               Order = 4,
                                               Guid = Guid.Parse("{288A7099-65F6-4614-9677-7470CD33D8CB}"),
                                               Description = "output capacity[CH1]",
                                               ValueUnitName = "Ladung",
                                               ValueUnit = "mAh",
                                               ValueSymbol = "Q",
                                               DefaultColor = Color.Green,
                                               TypeBase = SensorTypesBase.Capacity,
                                               TypeDetail = SensorTypesDetail.Electrical_DischargedCapacity
                                           };
            this.Sensors.Add(ch1SensorCapacity);

            // Power has no field in the line. ConvertGraphicData computes it as voltage times
            // current, so 12.0 V at 1.5 A gives 18.0 W.
            Sensor ch1SensorPower = new Sensor
                                        {
                                            Title = "Power",
                                            Channel = 1,
                                            Order = 5,
                                            Guid = Guid.Parse("{31AD9ED4-1B5F-43CC-8284-B558D3F5052B}"),
                                            Description = "Power for Channel 1",
                                            ValueUnitName = "Power",
                                            ValueUnit = "W",
                                            ValueSymbol = "P",
                                            TypeBase = SensorTypesBase.Power,
                                            TypeDetail = SensorTypesDetail.Power_DC_C01
                                        };
            this.Sensors.Add(ch1SensorPower);

            // First of six channel 1 cell voltages, read from hex chars 25-28. Each later cell
            // takes the next four chars, ending at 45-48. OneAxisName is set only on this first
            // cell, while all six cells share OneAxisGroup 1.
            Sensor ch1SensorCell1 = new Sensor
                                        {
                                            Title = "Cell 1",
                                            Channel = 1,
                                            Order = 6,
                                            Guid = Guid.Parse("{11E9B0BA-B660-4C6A-9669-103027E9A10F}"),
                                            Description = "lcb cell voltage[CH1] 1",
                                            ValueUnitName = "Volt",
                                            ValueUnit = "V",
                                            ValueSymbol = "U",
                                            OneAxisName = "Cell 1-6",
                                            OneAxisGroup = 1,
                                            TypeBase = SensorTypesBase.Electrical,
                                            TypeDetail = SensorTypesDetail.Electrical_Cell_Voltage
                                        };
            // Cell 2 comes from hex chars 29-32.
            this.Sensors.Add(ch1SensorCell1);

            Sensor ch1SensorCell2 = new Sensor
                                        {
                                            Title = "Cell 2",
                                            Channel = 1,
                                            Order = 7,
                                            Guid = Guid.Parse("{BE9EE246-3BB5-456C-83E0-04A0AE9206A1}"),
                                            Description = "lcb cell voltage[CH1] 2",
                                            ValueUnitName = "Volt",
                                            ValueUnit = "V",
                                            ValueSymbol = "U",
                                            OneAxisGroup = 1,
                                            TypeBase = SensorTypesBase.Electrical,
                                            TypeDetail = SensorTypesDetail.Electrical_Cell_Voltage
                                        };
            // Cell 3 comes from hex chars 33-36.
            this.Sensors.Add(ch1SensorCell2);

            Sensor ch1SensorCell3 = new Sensor
                                        {
                                            Title = "Cell 3",
                                            Channel = 1,
                                            Order = 8,
                                            Guid = Guid.Parse("{6C5F4F2A-3DF8-4A48-B89D-4695EC32F8E2}"),
                                            Description = "lcb cell voltage[CH1] 3",
                                            ValueUnitName = "Volt",
                                            ValueUnit = "V",
                                            ValueSymbol = "U",
                                            OneAxisGroup = 1,
                                            TypeBase = SensorTypesBase.Electrical,
                                            TypeDetail = SensorTypesDetail.Electrical_Cell_Voltage
                                        };
            // Cell 4 comes from hex chars 37-40.
            this.Sensors.Add(ch1SensorCell3);

            Sensor ch1SensorCell4 = new Sensor
                                        {
                                            Title = "Cell 4",
                                            Channel = 1,
                                            Order = 9,
                                            Guid = Guid.Parse("{910D4271-B9F6-4472-AAF6-15717B2C33D6}"),
                                            Description = "lcb cell voltage[CH1] 4",
                                            ValueUnitName = "Volt",
                                            ValueUnit = "V",
                                            ValueSymbol = "U",
                                            OneAxisGroup = 1,
                                            TypeBase = SensorTypesBase.Electrical,
                                            TypeDetail = SensorTypesDetail.Electrical_Cell_Voltage
                                        };
            // Cell 5 comes from hex chars 41-44.
            this.Sensors.Add(ch1SensorCell4);

            Sensor ch1SensorCell5 = new Sensor
                                        {
                                            Title = "Cell 5",
                                            Channel = 1,
                                            Order = 10,
                                            Guid = Guid.Parse("{791FD944-4C70-42B5-92B1-3EB36EE4C502}"),
                                            Description = "lcb cell voltage[CH1] 5",
                                            ValueUnitName = "Volt",
                                            ValueUnit = "V",
                                            ValueSymbol = "U",
                                            OneAxisGroup = 1,
                                            TypeBase = SensorTypesBase.Electrical,
                                            TypeDetail = SensorTypesDetail.Electrical_Cell_Voltage
                                        };
            // Cell 6 comes from hex chars 45-48, the last field of the channel 1 block; channel
            // 2's mode follows at chars 49-50.
            this.Sensors.Add(ch1SensorCell5);

            Sensor ch1SensorCell6 = new Sensor
                                        {
                                            Title = "Cell 6",
                                            Channel = 1,
                                            Order = 11,
                                            Guid = Guid.Parse("{70AFAC51-749C-426E-A693-E5FBCA7A8AF7}"),
                                            Description = "lcb cell voltage[CH1] 6",
                                            ValueUnitName = "Volt",
                                            ValueUnit = "V",
                                            ValueSymbol = "U",
                                            OneAxisGroup = 1,
                                            TypeBase = SensorTypesBase.Electrical,
                                            TypeDetail = SensorTypesDetail.Electrical_Cell_Voltage
                                        };
            // Channel 1 ends up with eleven sensors, which matches the eleven value columns after
            // `Date` in the channel 1 insert, not counting `Break` and `BreakName`.
            this.Sensors.Add(ch1SensorCell6);

            // CH2
            Sensor ch2SensorInputVoltage = new Sensor
                                               {
                                                   Title = "Input Voltage",
                                                   Channel = 2,
                                                   Order = 1,
                                                   Guid = Guid.Parse("{A13A2EA5-E808-454E-AC3E-32656BAB5AA8}"),
                                                   Description = "input voltage[CH2]",
                                                   ValueUnitName = "Volt",
                                                   ValueUnit = "V",
                                                   ValueSymbol = "U",
                                                   TypeBase = SensorTypesBase.Electrical,
                                                   TypeDetail = SensorTypesDetail.Electrical_Voltage
                                               };
            // Channel 2 has no input-voltage field of its own. Its rows are filled with the
            // channel 1 reading from hex chars 5-8.
            this.Sensors.Add(ch2SensorInputVoltage);

            // Channel 2 output voltage, hex chars 51-54 divided by 1000.
            Sensor ch2SensorVoltage = new Sensor
                                          {
                                              Title = "Voltage",
                                              Channel = 2,
                                              Order = 2,
                                              Guid = Guid.Parse("{0C49D8F8-9881-403B-8046-2C6802AC6612}"),
                                              Description = "output voltage[CH2]",
                                              ValueUnitName = "Volt",
                                              ValueUnit = "V",
                                              ValueSymbol = "U",
                                              DefaultWidth = 2,
                                              DefaultColor = Color.Blue,
                                              TypeBase = SensorTypesBase.Electrical,
                                              TypeDetail = SensorTypesDetail.Electrical_Voltage_DC
                                          };
            this.Sensors.Add(ch2SensorVoltage);

            // Channel 2 current, hex chars 55-58 divided by 1000.
            Sensor ch2SensorCurrent = new Sensor
                                          {
                                              Title = "Current",
                                              Channel = 2,
                                              Order = 3,
                                              Guid = Guid.Parse("{D04A5635-8A04-4B4D-A562-9C27FCD208E6}"),
                                              Description = "output current[CH2]",
                                              ValueUnitName = "Strom",
                                              ValueUnit = "A",
                                              ValueSymbol = "I",
                                              DefaultColor = Color.Red,
                                              TypeBase = SensorTypesBase.Current,
                                              TypeDetail = SensorTypesDetail.Current_DC,
                                          };
            this.Sensors.Add(ch2SensorCurrent);

            // Channel 2 capacity, hex chars 59-62, stored unscaled like channel 1.
            Sensor ch2SensorCapacity = new Sensor
                                           {
                                               Title = "Capacity",
                                               Channel = 2,
                                               Order = 4,
                                               Guid = Guid.Parse("{5691C4CF-B8C3-45F1-B3C1-3383AB824920}"),
                                               Description = "output capacity[CH2]",
                                               ValueUnitName = "Ladung",
                                               ValueUnit = "mAh",
                                               ValueSymbol = "Q",
                                               DefaultColor = Color.Green,
                                               TypeBase = SensorTypesBase.Capacity,
                                               TypeDetail = SensorTypesDetail.Electrical_DischargedCapacity
                                           };
            this.Sensors.Add(ch2SensorCapacity);

            // Computed as channel 2 voltage times channel 2 current in ConvertGraphicData, not
            // read from the line.
            Sensor ch2SensorPower = new Sensor
                                        {
                                            Title = "Power",
                                            Channel = 2,
                                            Order = 5,
                                            Guid = Guid.Parse("{F2D60AA3-AA23-4B19-8EBA-FE268D81F919}"),
                                            Description = "Power for Channel 1",
                                            ValueUnitName = "Power",
                                            ValueUnit = "W",
                                            ValueSymbol = "P",
                                            TypeBase = SensorTypesBase.Power,
                                            TypeDetail = SensorTypesDetail.Power_DC_C01
                                        };
            this.Sensors.Add(ch2SensorPower);

            // Channel 2 has three cells, read from hex chars 63-66, 67-70 and 71-74. They share
            // OneAxisGroup 1, and the axis name is set only here.
            Sensor ch2SensorCell1 = new Sensor
                                        {
                                            Title = "Cell 1",
                                            Channel = 2,
                                            Order = 6,
                                            Guid = Guid.Parse("{3E6ACF93-6567-4D71-AE98-2BB479632370}"),
                                            Description = "lcb cell voltage[CH2] 1",
                                            ValueUnitName = "Volt",
                                            ValueUnit = "V",
                                            ValueSymbol = "U",
                                            OneAxisName = "Cell 1-3",
                                            OneAxisGroup = 1,
                                            TypeBase = SensorTypesBase.Electrical,
                                            TypeDetail = SensorTypesDetail.Electrical_Cell_Voltage
                                        };
            this.Sensors.Add(ch2SensorCell1);

            // Cell 2 comes from hex chars 67-70.
            Sensor ch2SensorCell2 = new Sensor
                                        {
                                            Title = "Cell 2",
                                            Channel = 2,
                                            Order = 7,
                                            Guid = Guid.Parse("{6A1CDC72-139F-4746-A3C4-08602AA9E84C}"),
                                            Description = "lcb cell voltage[CH2] 2",
                                            ValueUnitName = "Volt",
                                            ValueUnit = "V",
                                            ValueSymbol = "U",
                                            OneAxisGroup = 1,
                                            TypeBase = SensorTypesBase.Electrical,
                                            TypeDetail = SensorTypesDetail.Electrical_Cell_Voltage
                                        };
            this.Sensors.Add(ch2SensorCell2);

            // Cell 3 comes from hex chars 71-74; channel 3's mode follows at chars 75-76.
            Sensor ch2SensorCell3 = new Sensor
                                        {
                                            Title = "Cell 3",
                                            Channel = 2,
                                            Order = 8,
                                            Guid = Guid.Parse("{0B4BE808-C5E7-40C6-B174-D0278CB3B459}"),
                                            Description = "lcb cell voltage[CH2] 3",
                                            ValueUnitName = "Volt",
                                            ValueUnit = "V",
                                            ValueSymbol = "U",
                                            OneAxisGroup = 1,
                                            TypeBase = SensorTypesBase.Electrical,
                                            TypeDetail = SensorTypesDetail.Electrical_Cell_Voltage
                                        };
            // Channel 2 ends up with eight sensors, which matches the eight value columns in the
            // channel 2 insert.
            this.Sensors.Add(ch2SensorCell3);

            // CH3
            Sensor ch3SensorInputVoltage = new Sensor
                                               {
                                                   Title = "Input Voltage",
                                                   Channel = 3,
                                                   Order = 1,
                                                   Guid = Guid.Parse("{9A827569-02C7-4E52-B1A0-C90955D76B35}"),
                                                   Description = "Input Voltage from Power Supply",
                                                   ValueUnitName = "Volt",
                                                   ValueUnit = "V",
                                                   ValueSymbol = "U",
                                                   TypeBase = SensorTypesBase.Electrical,
                                                   TypeDetail = SensorTypesDetail.Electrical_Voltage
                                               };
            // Channel 3 rows also take their input voltage from hex chars 5-8, the same value used
            // for channels 1 and 2.
            this.Sensors.Add(ch3SensorInputVoltage);

            // Channel 3 output voltage, hex chars 77-80 divided by 1000.
            Sensor ch3SensorVoltage = new Sensor
                                          {
                                              Title = "Voltage",
                                              Channel = 3,
                                              Order = 2,
                                              Guid = Guid.Parse("{AAF008CD-843C-49B6-9130-6FC01A95A0BC}"),
                                              Description = "Voltage CH3",
                                              ValueUnitName = "Volt",
                                              ValueUnit = "V",
                                              ValueSymbol = "U",
                                              DefaultWidth = 2,
                                              DefaultColor = Color.Blue,
                                              TypeBase = SensorTypesBase.Electrical,
                                              TypeDetail = SensorTypesDetail.Electrical_Voltage_DC
                                          };
            this.Sensors.Add(ch3SensorVoltage);

            // Channel 3 current, hex chars 81-84 divided by 1000.
            Sensor ch3SensorCurrent = new Sensor
                                          {
                                              Title = "Current",
                                              Channel = 3,
                                              Order = 3,
                                              Guid = Guid.Parse("{F0B118B4-8525-416A-A3DC-26ED43CEF439}"),
                                              Description = "Current CH3",
                                              ValueUnitName = "Current",
                                              ValueUnit = "A",
                                              ValueSymbol = "I",
                                              DefaultColor = Color.Red,
                                              TypeBase = SensorTypesBase.Current,
                                              TypeDetail = SensorTypesDetail.Current_DC,
                                          };
            this.Sensors.Add(ch3SensorCurrent);

            // Channel 3 capacity, hex chars 85-88, stored unscaled.
            Sensor ch3SensorCapacity = new Sensor
                                           {
                                               Title = "Capacity",
                                               Channel = 3,
                                               Order = 4,
                                               Guid = Guid.Parse("{FD574E85-2D5B-4FD1-9C7F-301DCADEB559}"),
                                               Description = "Capacity CH3",
                                               ValueUnitName = "Capacity",
                                               ValueUnit = "mAh",
                                               ValueSymbol = "Q",
                                               DefaultColor = Color.Green,
                                               TypeBase = SensorTypesBase.Capacity,
                                               TypeDetail = SensorTypesDetail.Electrical_DischargedCapacity
                                           };
            this.Sensors.Add(ch3SensorCapacity);

            // Computed as channel 3 voltage times channel 3 current, using the same formula as the
            // other channels.
            Sensor ch3SensorPower = new Sensor
                                        {
                                            Title = "Power",
                                            Channel = 3,
                                            Order = 5,
                                            Guid = Guid.Parse("{3B6F829B-003E-4495-921D-6DE16594D127}"),
                                            Description = "Power from both channels",
                                            ValueUnitName = "Power",
                                            ValueUnit = "W",
                                            ValueSymbol = "P",
                                            TypeBase = SensorTypesBase.Power,
                                            TypeDetail = SensorTypesDetail.Power_DC_C01
                                        };
            this.Sensors.Add(ch3SensorPower);

            // Channel 3 cells come from hex chars 89-92, 93-96 and 97-100. Unlike the other
            // channels' cells they use OneAxisGroup 6. Chars 101-104 are never parsed.
            Sensor ch3SensorCell1 = new Sensor
                                        {
                                            Title = "Cell 1",
                                            Channel = 3,
                                            Order = 6,
                                            Guid = Guid.Parse("{F0098C2F-B513-4AE5-A4B4-C1D37242770F}"),
                                            Description = "Cell Voltage 1 Ch3",
                                            ValueUnitName = "Volt",
                                            ValueUnit = "V",
                                            ValueSymbol = "U",
                                            OneAxisName = "Cell 1-3",
                                            OneAxisGroup = 6,
                                            TypeBase = SensorTypesBase.Electrical,
                                            TypeDetail = SensorTypesDetail.Electrical_Cell_Voltage
                                        };
            // Cell 2 uses hex chars 93-96.
            this.Sensors.Add(ch3SensorCell1);

            Sensor ch3SensorCell2 = new Sensor
                                        {
                                            Title = "Cell 2",
                                            Channel = 3,
                                            Order = 7,
                                            Guid = Guid.Parse("{1EA12165-C295-4CFA-BFE6-0E32C4E4D0D5}"),
                                            Description = "Cell Voltage 2 Ch3",
                                            ValueUnitName = "Volt",
                                            ValueUnit = "V",
                                            ValueSymbol = "U",
                                            OneAxisGroup = 6,
                                            TypeBase = SensorTypesBase.Electrical,
                                            TypeDetail = SensorTypesDetail.Electrical_Cell_Voltage
                                        };
            // Cell 3 uses hex chars 97-100.
            this.Sensors.Add(ch3SensorCell2);

            Sensor ch3SensorCell3 = new Sensor
                                        {
                                            Title = "Cell 3",
                                            Channel = 3,
                                            Order = 8,
                                            Guid = Guid.Parse("{72275753-F84E-4ADF-90CE-4DB5D8EB4159}"),
                                            Description = "Cell Voltage 3 Ch3",
                                            ValueUnitName = "Volt",
                                            ValueUnit = "V",
                                            ValueSymbol = "U",
                                            OneAxisGroup = 6,
                                            TypeBase = SensorTypesBase.Electrical,
                                            TypeDetail = SensorTypesDetail.Electrical_Cell_Voltage
                                        };
            this.Sensors.Add(ch3SensorCell3);

            // Serial settings are 9600 baud, 8 data bits, no parity and one stop bit. Line
            // processing hands over one text line at a time, which is what the fixed-width checks
            // in CheckValidData expect.
            DsSerial dsSerial = new DsSerial
                                  {
                                      Baudrate = 9600,
                                      DataBits = 8,
                                      Parity = Parity.None,
                                      StopBits = StopBits.One,
                                      DataProcessorType = DataProcessorTypes.Line
                                  };
            // Port enumeration runs only when the caller asks for it, so building the object
            // without enumSource does no device discovery.
            if (enumSource)
            {
                // Fills the source's device list; the meaning of the two flags is defined by
                // DsSerial.
                dsSerial.UpdateDevices(true, false);
            }

            // The Windows-style serial source goes in first, at index 0.
            this.Sources.Add(dsSerial);
            // The same 8N1 settings at 9600 baud are set through the nested Serial object, which
            // is how this source exposes its port settings.
            DsSerialLinux dsSerialLinux = new DsSerialLinux
                                          {
                                              Serial =
                                                  {
                                                      BaudRate = 9600, 
                                                      DataBits = 8, 
                                                      Parity = Parity.None, 
                                                      StopBits = StopBits.One
                                                  }, 
                                              DataProcessorType = DataProcessorTypes.Line
                                          };
            // Added second, so it is at index 1 of Sources.
            this.Sources.Add(dsSerialLinux);
         
            // Defaults to the DsSerial source at index 0; choosing the Linux source means changing
            // SourceUsed to Sources[1].
            this.SourceUsed = this.Sources[0];
            
            // Adds three false flags and three null names, one per channel. CheckDatasetChange and
            // GetDatasetName index slots 0-2 directly, so these slots must exist before the first
            // line arrives. A null name also makes a channel's first tracked line count as a new
            // dataset.
            this.DatasetChange.AddRange(new bool[3]);
            this.DatasetName.AddRange(new string[3]);

            // Called last so that the channels, sensors and dataset slots above are already set
            // when it runs.
            this.CreateDataToMultiSql();
        }

        /// <summary>
        ///     Actions before import of Log-File
        /// </summary>
        /// <param name="file">Absolute Path of File</param>
        /// <returns>Continue after all check's</returns>
        public override bool PreCheckFile(string file)
        {
            // Accepts every file with no checks.
            return true;
        }

        /// <summary>
        ///     Action directly after connection is established
        /// </summary>
        /// <returns>Return true if all fine, false is something is wrong</returns>
        public override bool ActionAfterStart()
        {
            // Reports success without sending anything to the device.
            return true;
        }

        /// <summary>
        ///     Action directly before connetion is terminated
        /// </summary>
        public override void ActionBeforeStop()
        {
        }

        /// <summary>
        ///     Cereate the beginning of the InsertString
        /// </summary>
        /// <param name="channelId">Target Channel Id</param>
        public override void CreateDbMultiInsertStart(int channelId)
        {
            // Starts the statement with the table name for this channel from DbDataTableList,
            // which must have an entry at channelId.
            string insertStringStart = "INSERT INTO " + this.DbDataTableList[channelId];
            switch (channelId)
            {
                // Channel 1 gets fourteen columns: `Date`, five measurement columns, six cell
                // columns, then `Break` and `BreakName`. The values appended in ConvertGraphicData
                // must follow this exact order.
                case 0:
                    insertStringStart += " (`Date`";
                    insertStringStart += ", `Input Voltage`,`Voltage`,`Current`,`Capacity`,`Power`";
                    insertStringStart += ", `Cell 1`,`Cell 2`,`Cell 3`,`Cell 4`,`Cell 5`,`Cell 6`";
                    insertStringStart += ", `Break`,`BreakName`) VALUES ";
                    break;
                // Channels 2 and 3 share one column list with three cells, eleven columns in all.
                // A channelId outside 0-2 matches no case and gets only the "INSERT INTO table"
                // prefix with no column list.
                case 1:
                case 2:
                    insertStringStart += " (`Date`";
                    insertStringStart += ", `Input Voltage`,`Voltage`,`Current`,`Capacity`,`Power`";
                    insertStringStart += ", `Cell 1`,`Cell 2`,`Cell 3`";
                    insertStringStart += ", `Break`,`BreakName`) VALUES ";
                    break;
            }

            // Passes the prefix to this channel's multi-insert buffer; later AddTimeValue and
            // AddValues calls append rows to it.
            this.DbDataMultiInsert[channelId].Begin(insertStringStart);
        }

        /// <summary>
        ///     Action the response to the timer
        /// </summary>
        /// <param name="dataPackage">Input Data</param>
        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
        }

        /// <summary>
        ///     Action directly after data recieved on DataRecieve-Event
        /// </summary>
        /// <param name="dataPackage">Recieved Data</param>
        public override void HandleRawData(DataPackage dataPackage)
        {
        }

        /// <summary>
        ///     Check if recieved Data from LIVE stream is valid
        /// </summary>
        /// <param name="dataPackage">Input Data</param>
        /// <returns>True if data is valid</returns>
        public override bool CheckValidData(DataPackage dataPackage)
        {
            // A valid line is exactly 106 characters long, starts with a form feed (0x0C) at index
            // 0 and ends with a carriage return at index 105. The regex rejects any character
            // other than a hex digit, CR or form feed. Because every field is then hex, the
            // int.Parse calls in later methods cannot hit a format error on a line that passed
            // this check.
            bool isOk = dataPackage.DataString.Length == 106 && dataPackage.DataString[0] == 0xc
                        && dataPackage.DataString[105] == '\r'
                        && Regex.Matches(dataPackage.DataString, "([^a-fA-F0-9\r\u000c])").Count == 0;

            if (!isOk)
            {
                // Logs only that the check failed, not the content; HandleInvalidData logs the
                // full string.
                Logger.Device.LogWarning("UTP14 - CheckValidData = false");
            }

            // Callers use this result to decide whether the line goes on to the log-data checks.
            return isOk;
        }

        /// <summary>
        ///     Handle the Header Line of a LOG file
        /// </summary>
        /// <param name="dataPackage">Header Line</param>
        public override void HandleHeaderLine(DataPackage dataPackage)
        {
        }

        /// <summary>
        ///     Extend the database structure if required
        /// </summary>
        /// <param name="dataPackage">Input Data</param>
        public override void ExtendDatabase(DataPackage dataPackage)
        {
        }

        /// <summary>
        ///     Reconfigure Sensor Objects
        /// </summary>
        /// <param name="dataPackage">Input Data</param>
        public override void SensorReconfig(DataPackage dataPackage)
        {
        }

        /// <summary>
        ///     Check if datapackage is a valid one and should be converted
        /// </summary>
        /// <param name="dataPackage">Input Data</param>
        /// <returns>True if data is valid</returns>
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            // The tracked modes are charge, discharge, finished, balance and the two store modes,
            // as named by DecodeName. Modes 0, 3 and 5 and any unnamed value are not in the list.
            int[] opModes = new[] { 1, 2, 4, 6, 11, 12 };

            // Reads the two-hex-digit mode of each channel at offsets 9, 49 and 75. This method
            // does no length check of its own: a line shorter than 77 chars makes Substring throw
            // instead of returning false.
            int opMode1 = int.Parse(dataPackage.DataString.Substring(9, 2), System.Globalization.NumberStyles.HexNumber);
            int opMode2 = int.Parse(dataPackage.DataString.Substring(49, 2), System.Globalization.NumberStyles.HexNumber);
            int opMode3 = int.Parse(dataPackage.DataString.Substring(75, 2), System.Globalization.NumberStyles.HexNumber);
            
            // One channel in a tracked mode is enough. For example, modes 00, 00 and 01 pass
            // because channel 3 is charging.
            bool isValid = opModes.Contains(opMode1) || opModes.Contains(opMode2) || opModes.Contains(opMode3); 
            if (!isValid)
            {
                // Logged when all three channels are idle or in an untracked mode.
                Logger.Device.LogWarning("UTP14 - CheckValidLogData = false");
            }

            return isValid;
        }

        /// <summary>
        ///     Start of conversation before DB-insert
        /// </summary>
        /// <param name="dataPackage">Input Data</param>
        public override void PreConvert(DataPackage dataPackage)
        {
        }

        /// <summary>
        ///     Check if the dataset is changed and fill the DatasetChange Variable
        /// </summary>
        /// <param name="dataPackage">Input Data</param>
        /// <returns>True if fresh Data is Added</returns>
        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            // The same mode list as CheckValidLogData. A channel whose mode is outside it never
            // starts a new dataset here.
            int[] opModes = new[] { 1, 2, 4, 6, 11, 12 };

            // Channel 1 is the only channel whose cycle counter (hex chars 11-12) is read.
            int opMode1 = int.Parse(dataPackage.DataString.Substring(9, 2), System.Globalization.NumberStyles.HexNumber);
            int cycle1 = int.Parse(dataPackage.DataString.Substring(11, 2), System.Globalization.NumberStyles.HexNumber);

            int opMode2 = int.Parse(dataPackage.DataString.Substring(49, 2), System.Globalization.NumberStyles.HexNumber);

            int opMode3 = int.Parse(dataPackage.DataString.Substring(75, 2), System.Globalization.NumberStyles.HexNumber);

            // Reset before each channel, so a channel in an untracked mode ends up with a false
            // flag.
            bool tempChange = false;
            if (opModes.Contains(opMode1))
            {
                // Channel 1 starts a new dataset when it has no name yet, when its mode or cycle
                // differs from the previous line, or when more than 10 seconds have passed since
                // the last call. For example, mode 1 and cycle 2 following mode 1 and cycle 1 is a
                // change, while the same mode and cycle 3 s later is not.
                tempChange = !((this.DatasetName[0] != null) && (opMode1 == this.lastOpMode[0]) && (cycle1 == this.lastCycle[0]))
                             || (DateTime.Now.Subtract(this.lastOkData[0]).TotalSeconds > 10.0);
                if (tempChange)
                {
                    Logger.Device.LogVerbose("UTP14 - New Dataset on Channel 1");
                }
            }

            // This flag is later read by GetDatasetName to rename the dataset and by
            // ConvertGraphicData to write the `Break` marker.
            this.DatasetChange[0] = tempChange;

            tempChange = false;
            if (opModes.Contains(opMode2))
            {
                // Channel 2 ignores the cycle: only a missing name, a mode change or the 10-second
                // gap count.
                tempChange = !((this.DatasetName[1] != null) && (opMode2 == this.lastOpMode[1]))
                             || (DateTime.Now.Subtract(this.lastOkData[1]).TotalSeconds > 10.0);
                if (tempChange)
                {
                    Logger.Device.LogVerbose("UTP14 - New Dataset on Channel 2");
                }
            }

            this.DatasetChange[1] = tempChange;

            tempChange = false;
            if (opModes.Contains(opMode3))
            {
                // Channel 3 follows the same rule as channel 2.
                tempChange = !((this.DatasetName[2] != null) && (opMode3 == this.lastOpMode[2]))
                             || (DateTime.Now.Subtract(this.lastOkData[2]).TotalSeconds > 10.0);
                if (tempChange)
                {
                    Logger.Device.LogVerbose("UTP14 - New Dataset on Channel 3");
                }
            }

            this.DatasetChange[2] = tempChange;

            // State is saved only after all three comparisons, so each comparison sees the
            // previous line's values. The modes are stored even when they are untracked, so a
            // channel returning from mode 0 to mode 1 is seen as a change.
            this.lastOpMode[0] = opMode1;
            this.lastOpMode[1] = opMode2;
            this.lastOpMode[2] = opMode3;
            this.lastCycle[0] = cycle1;
            // All three timestamps are refreshed on every call, whatever each channel's mode. The
            // 10-second test therefore measures the gap since the previous line, not since that
            // channel was last active.
            this.lastOkData[0] = DateTime.Now;
            this.lastOkData[1] = DateTime.Now;
            this.lastOkData[2] = DateTime.Now;
            // True when at least one channel starts a new dataset.
            return this.DatasetChange[0] || this.DatasetChange[1] || this.DatasetChange[2];
        }

        /// <summary>
        /// Turns a numeric operating mode into readable text for dataset names. Any value without a
        /// case keeps the default text; mode 7, for example, gives "Undefined (Mode : 7)".
        /// </summary>
        private string DecodeName(int mode)
        {
            // The default is built first so that unmatched modes still get a name that shows the
            // number.
            string ret = "Undefined (Mode : " + mode + ")";

            switch (mode)
            {
                case 0:
                    ret = "Not operation";
                    break;
                case 1:
                    ret = "Charge mode";
                    break;
                case 2:
                    ret = "Discharge mode";
                    break;
                case 3:
                    ret = "Delay time (between discharge and charge)";
                    break;
                case 4:
                    ret = "OP mode finished";
                    break;
                case 5:
                    ret = "Error mode";
                    break;
                case 6:
                    ret = "Blance mode";
                    break;
                case 11:
                    ret = "Store mode(Charge)";
                    break;
                case 12:
                    ret = "Store mode(Discharge)";
                    break;
            }

            return ret;
        }

        /// <summary>
        ///     Get DatasetName if a new Dataset found
        /// </summary>
        /// <param name="dataPackage">Input Data</param>
        public override void GetDatasetName(DataPackage dataPackage)
        {
            // Parses the same offsets as CheckDatasetChange. It relies on the DatasetChange flags
            // that method set for this same line, so it has to run after it.
            int opMode1 = int.Parse(dataPackage.DataString.Substring(9, 2), System.Globalization.NumberStyles.HexNumber);
            int cycle1 = int.Parse(dataPackage.DataString.Substring(11, 2), System.Globalization.NumberStyles.HexNumber);

            int opMode2 = int.Parse(dataPackage.DataString.Substring(49, 2), System.Globalization.NumberStyles.HexNumber);

            int opMode3 = int.Parse(dataPackage.DataString.Substring(75, 2), System.Globalization.NumberStyles.HexNumber);

            // Only channels flagged as changed are renamed; the others keep their current name for
            // the `BreakName` column.
            if (this.DatasetChange[0])
            {
                this.DatasetName[0] = this.DecodeName(opMode1);
                // A zero cycle adds no suffix. Mode 1 with cycle 3 gives "Charge mode Cycle : 3",
                // and with cycle 0 gives just "Charge mode".
                if (cycle1 != 0)
                {
                    this.DatasetName[0] += " Cycle : " + cycle1;
                }

                Logger.Device.LogVerbose("UTP14 - Dataset Name for Ch1 : " + this.DatasetName[0]);
            }

            if (this.DatasetChange[1])
            {
                // Channel 2 and channel 3 names never carry a cycle suffix because their cycle is
                // not parsed.
                this.DatasetName[1] = this.DecodeName(opMode2);
                Logger.Device.LogVerbose("UTP14 - Dataset Name for Ch2 : " + this.DatasetName[1]);
            }

            if (this.DatasetChange[2])
            {
                this.DatasetName[2] = this.DecodeName(opMode3);
                Logger.Device.LogVerbose("UTP14 - Dataset Name for Ch3 : " + this.DatasetName[2]);
            }
        }

        /// <summary>
        ///     Check if datapackage is a valid one for only insert (no graphic is required)
        /// </summary>
        /// <param name="dataPackage">Input Data</param>
        /// <returns>True if data is valid</returns>
        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            // Every line is treated as graphic data, so ConvertGraphicData is the path that writes
            // rows.
            return true;
        }

        /// <summary>
        ///     Convert Data to values for Channels with enabled Graphic
        /// </summary>
        /// <param name="dataPackage">Input Data</param>
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            // One builder per channel, each holding the value part of a single row.
            StringBuilder c1InsertString = new StringBuilder();
            StringBuilder c2InsertString = new StringBuilder();
            StringBuilder c3InsertString = new StringBuilder();

            // The modes are parsed again here to decide which channels get a row on this line.
            int opMode1 = int.Parse(dataPackage.DataString.Substring(9, 2), System.Globalization.NumberStyles.HexNumber);
            int opMode2 = int.Parse(dataPackage.DataString.Substring(49, 2), System.Globalization.NumberStyles.HexNumber);
            int opMode3 = int.Parse(dataPackage.DataString.Substring(75, 2), System.Globalization.NumberStyles.HexNumber);
            
            // Every four-hex-digit field is a whole number of thousandths. For example, "3070" is
            // 12400, which becomes 12.4 V. The maximum "FFFF" gives 65.535, so int cannot
            // overflow.
            double c1Cauge = int.Parse(dataPackage.DataString.Substring(5, 4), System.Globalization.NumberStyles.HexNumber);
            c1Cauge /= 1000.0; // Input Voltage convert
            double c1VGauge = int.Parse(dataPackage.DataString.Substring(13, 4), System.Globalization.NumberStyles.HexNumber);
            c1VGauge /= 1000.0; // Voltage for Channel 1 convert
            double c1IGauge = int.Parse(dataPackage.DataString.Substring(17, 4), System.Globalization.NumberStyles.HexNumber);
            c1IGauge /= 1000.0; // Current for Channel 1 convert
            // For example, 12.0 V times 1.5 A gives 18.0 W. The value is computed from the already
            // scaled voltage and current, so it is in watts.
            double c1PGauge = c1VGauge * c1IGauge; // Power for Channel 1 convert
            // Capacity is not divided by 1000: "03E8" is written as 1000.
            double c1QGauge = int.Parse(dataPackage.DataString.Substring(21, 4), System.Globalization.NumberStyles.HexNumber);
            
            // Cell voltages use the same thousandths scaling, 4 chars each from offset 25.
            double c1L1Gauge = int.Parse(dataPackage.DataString.Substring(25, 4), System.Globalization.NumberStyles.HexNumber);
            c1L1Gauge /= 1000.0;
            double c1L2Gauge = int.Parse(dataPackage.DataString.Substring(29, 4), System.Globalization.NumberStyles.HexNumber);
            c1L2Gauge /= 1000.0;
            double c1L3Gauge = int.Parse(dataPackage.DataString.Substring(33, 4), System.Globalization.NumberStyles.HexNumber);
            c1L3Gauge /= 1000.0;
            double c1L4Gauge = int.Parse(dataPackage.DataString.Substring(37, 4), System.Globalization.NumberStyles.HexNumber);
            c1L4Gauge /= 1000.0;
            double c1L5Gauge = int.Parse(dataPackage.DataString.Substring(41, 4), System.Globalization.NumberStyles.HexNumber);
            c1L5Gauge /= 1000.0;
            double c1L6Gauge = int.Parse(dataPackage.DataString.Substring(45, 4), System.Globalization.NumberStyles.HexNumber);
            c1L6Gauge /= 1000.0;

            // The channel 2 block starts after its mode byte at 49-50.
            double c2VGauge = int.Parse(dataPackage.DataString.Substring(51, 4), System.Globalization.NumberStyles.HexNumber);
            c2VGauge /= 1000.0; // Voltage for Channel 2 convert
            double c2IGauge = int.Parse(dataPackage.DataString.Substring(55, 4), System.Globalization.NumberStyles.HexNumber);
            c2IGauge /= 1000.0; // Current for Channel 2 convert
            double c2PGauge = c2VGauge * c2IGauge; // Power for Channel 2 convert
            double c2QGauge = int.Parse(dataPackage.DataString.Substring(59, 4), System.Globalization.NumberStyles.HexNumber);

            double c2L1Gauge = int.Parse(dataPackage.DataString.Substring(63, 4), System.Globalization.NumberStyles.HexNumber);
            c2L1Gauge /= 1000.0;
            double c2L2Gauge = int.Parse(dataPackage.DataString.Substring(67, 4), System.Globalization.NumberStyles.HexNumber);
            c2L2Gauge /= 1000.0;
            double c2L3Gauge = int.Parse(dataPackage.DataString.Substring(71, 4), System.Globalization.NumberStyles.HexNumber);
            c2L3Gauge /= 1000.0;

            // The channel 3 block starts after its mode byte at 75-76.
            double c3VGauge = int.Parse(dataPackage.DataString.Substring(77, 4), System.Globalization.NumberStyles.HexNumber);
            c3VGauge /= 1000.0; // Voltage for Channel 3 convert
            double c3IGauge = int.Parse(dataPackage.DataString.Substring(81, 4), System.Globalization.NumberStyles.HexNumber);
            c3IGauge /= 1000.0; // Current for Channel 3 convert
            double c3PGauge = c3VGauge * c3IGauge; // Power for Channel 3 convert
            double c3QGauge = int.Parse(dataPackage.DataString.Substring(85, 4), System.Globalization.NumberStyles.HexNumber);

            double c3L1Gauge = int.Parse(dataPackage.DataString.Substring(89, 4), System.Globalization.NumberStyles.HexNumber);
            c3L1Gauge /= 1000.0;
            double c3L2Gauge = int.Parse(dataPackage.DataString.Substring(93, 4), System.Globalization.NumberStyles.HexNumber);
            c3L2Gauge /= 1000.0;
            double c3L3Gauge = int.Parse(dataPackage.DataString.Substring(97, 4), System.Globalization.NumberStyles.HexNumber);
            c3L3Gauge /= 1000.0;

            // Mode 0 adds no row for channel 1. Any non-zero mode adds one, including modes 3 and
            // 5, which are not in the tracked list; those rows get NULL break fields because their
            // flag stays false.
            if (opMode1 > 0)
            {
                // Add ,
                c1InsertString.Append(",'" + c1Cauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "', ");

                // Gauge 1
                c1InsertString.Append("'" + c1VGauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                c1InsertString.Append("'" + c1IGauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                // Capacity comes before power, matching the column order `Capacity`, `Power` in
                // CreateDbMultiInsertStart. The en-GB culture always gives a dot as the decimal
                // separator, so the SQL literal is the same whatever culture the machine uses.
                c1InsertString.Append("'" + c1QGauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                c1InsertString.Append("'" + c1PGauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");

                c1InsertString.Append("'" + c1L1Gauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                c1InsertString.Append("'" + c1L2Gauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                c1InsertString.Append("'" + c1L3Gauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                c1InsertString.Append("'" + c1L4Gauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                c1InsertString.Append("'" + c1L5Gauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                // The trailing comma here separates the last cell from the break fields that
                // follow.
                c1InsertString.Append("'" + c1L6Gauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");

                // A new dataset writes '1' and the dataset name into `Break` and `BreakName`;
                // every other row writes NULL into both. The name is inserted inside single quotes
                // exactly as DecodeName built it.
                if (this.DatasetChange[0])
                {
                    c1InsertString.Append("'1','" + this.DatasetName[0] + "'");
                }
                else
                {
                    c1InsertString.Append("NULL,NULL");
                }

                // The time value goes in first, and the value string then continues the row; this
                // is why each builder starts with a comma.
                this.DbDataMultiInsert[0].AddTimeValue(dataPackage.ReceiveTime);
                this.DbDataMultiInsert[0].AddValues(c1InsertString.ToString());
            }

            // Channel 2 gets a row under the same rule: any non-zero mode.
            if (opMode2 > 0)
            {
                // Add ,
                c2InsertString.Append(",'" + c1Cauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "', ");

                // Gauge 2
                c2InsertString.Append("'" + c2VGauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                // These are channel 2's own measurements; only the input voltage written just
                // before them comes from channel 1.
                c2InsertString.Append("'" + c2IGauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                c2InsertString.Append("'" + c2QGauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                c2InsertString.Append("'" + c2PGauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");

                c2InsertString.Append("'" + c2L1Gauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                c2InsertString.Append("'" + c2L2Gauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                c2InsertString.Append("'" + c2L3Gauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");

                // Uses channel 2's flag and name, which CheckDatasetChange and GetDatasetName set
                // independently of channel 1.
                if (this.DatasetChange[1])
                {
                    c2InsertString.Append("'1','" + this.DatasetName[1] + "'");
                }
                else
                {
                    c2InsertString.Append("NULL,NULL");
                }

                // Goes to the channel 2 buffer at index 1, which was opened with the eleven-column
                // list.
                this.DbDataMultiInsert[1].AddTimeValue(dataPackage.ReceiveTime);
                this.DbDataMultiInsert[1].AddValues(c2InsertString.ToString());
            }

            // Channel 3 follows the same row layout as channel 2.
            if (opMode3 > 0)
            {
                // Add ,
                c3InsertString.Append(",'" + c1Cauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "', ");

                // Gauge 3
                c3InsertString.Append("'" + c3VGauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                // The value order matches the channel 3 column list: voltage, current, capacity,
                // power, then three cells.
                c3InsertString.Append("'" + c3IGauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                c3InsertString.Append("'" + c3QGauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                c3InsertString.Append("'" + c3PGauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");

                c3InsertString.Append("'" + c3L1Gauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                c3InsertString.Append("'" + c3L2Gauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                c3InsertString.Append("'" + c3L3Gauge.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");

                // The break marker uses the channel 3 slot, index 2.
                if (this.DatasetChange[2])
                {
                    c3InsertString.Append("'1','" + this.DatasetName[2] + "'");
                }
                else
                {
                    c3InsertString.Append("NULL,NULL");
                }

                // Goes to the channel 3 buffer at index 2.
                this.DbDataMultiInsert[2].AddTimeValue(dataPackage.ReceiveTime);
                this.DbDataMultiInsert[2].AddValues(c3InsertString.ToString());
            }
        }

        /// <summary>
        ///     Convert Data to values for Channels with disabled Graphic
        /// </summary>
        /// <param name="dataPackage">Input Data</param>
        public override void ConvertNoGraphic(DataPackage dataPackage)
        {
        }

        /// <summary>
        ///     Convert Data to values for Channels with enabled Graphic
        ///     Create the end of the Insert String for ready to Insert
        /// </summary>
        /// <param name="dataPackage">Input Data</param>
        public override void PostConvert(DataPackage dataPackage)
        {
        }

        /// <summary>
        ///     Handle NOT valid LogData from DataPackage
        /// </summary>
        /// <param name="dataPackage">Input Data</param>
        public override void HandleNoLogData(DataPackage dataPackage)
        {
        }

        /// <summary>
        ///     Handle NOT valid LIVE stream
        /// </summary>
        /// <param name="dataPackage">Input Data</param>
        public override void HandleInvalidData(DataPackage dataPackage)
        {
            // Logs the whole rejected line, including its form feed and CR, so a bad frame can be
            // inspected in the device log.
            Logger.Device.LogWarning("UTP14 - Data invalid : " + dataPackage.DataString);
        }

        /// <summary>
        ///     Show user configuration form
        /// </summary>
        public override void ShowToolbox()
        {
        }

        /// <summary>
        ///     Save Configuration to file
        /// </summary>
        public override void SaveToXml()
        {
        }

        /// <summary>
        ///     Read Configuration from file
        /// </summary>
        public override void LoadFromXml()
        {
        }
    }
}
