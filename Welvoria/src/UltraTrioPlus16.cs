/*
 * Describes a three-channel charger to the host framework and turns its text status frames into
 * per-channel database rows. The constructor declares the device metadata, the sensor list for
 * each channel, two serial sources at 9600 baud 8N1, and three slots each in DatasetChange and
 * DatasetName. Each frame is a 114-character hex line. CheckValidData checks its shape,
 * CheckValidLogData and CheckDatasetChange read the three mode bytes, and GetDatasetName labels
 * new datasets. ConvertGraphicData scales the readings and appends one row per active channel to
 * the multi-insert buffers that CreateDbMultiInsertStart opens. The lastOpMode, lastCycle and
 * lastOkData arrays carry state between frames, and GetDatasetName and ConvertGraphicData read the
 * DatasetChange flags that CheckDatasetChange writes for the same frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SyleNo;
using SolsaFen.Device;
using LvLogger;
using System.Drawing;
using Gurock.SmartInspect;
using System.Globalization;

namespace Welvoria
{
    /// <summary>
    /// Index 0, 1 and 2 in the per-channel arrays and lists of this class stand for sensor Channel
    /// 1, 2 and 3: DatasetName[0] is logged as Ch1 and DbDataMultiInsert[0] receives the CH1 row.
    /// </summary>
    public class UltraTrioPlus16 : DeviceBase
    {

        /// <summary>
        /// Builds the full static description of the device. connStrinng is passed to the base
        /// class unchanged, and enumSource only decides whether the first serial source scans for
        /// ports during construction.
        /// </summary>
        public UltraTrioPlus16(string connStrinng, bool enumSource): base(connStrinng)
        {
            this.Title = "Ultra Trio Plus 16 (UTP 16)";
            this.Guid = new Guid("{EED7D01B-707A-40DD-B775-94D2E02B7C9F}");
            this.Version = "1.0";
            this.LastUpdated = null;
            this.Developer = "Max Example";
            this.WebLink = String.Empty;
            this.Status = null;
            this.Description = String.Empty;
            // Hardware
            this.Vendor = "Welvoria";
            this.VendorLink = "http://www.welvoria.example/";
            this.DeviceLink = "http://www.welvoria.example/de/products/028062b2-f59e-4c91-9147-8b6e261b0774/6469/product.aspx";
            this.WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            this.Image = Welvoria.Properties.Resources.Ultra_Trio_Plus_16;
            // Tags
            this.MetaTags = new List<string>()
            {
                "Max",
                "Welvoria",
                "UTP16"
            };
            // Location
            this.LocationName = "Musterweg 1, 12345 Musterstadt, Germany";
            this.LocationPhysical = true;
            this.LocationOutdoor = false;
            this.LocationStatic = true;
            // Coordinates stay at zero and the waypoint list is empty, so only the name and the
            // flags above describe the location.
            this.LocationLatitude = 0.0;
            this.LocationLongitude = 0.0;
            this.LocationElevation = 0.0;
            this.LocationWaypoints = new List<object>();

            // There is one slot per channel for mode and last-seen time but only one cycle slot,
            // because only channel 1's cycle byte is read from the frame.
            this.lastOpMode = new int[3];
            this.lastCycle = new int[1];
            this.lastOkData = new DateTime[3];

            // Three channels, matching the three mode bytes in each frame and the three
            // DbDataMultiInsert indexes written in ConvertGraphicData.
            this.ChannelCount = 3;
            // Within each channel, Order 1 to 5 follows the column order Input Voltage, Voltage,
            // Current, Capacity, Power of the INSERT statements, and the cell sensors come after
            // these.
            this.Sensors = new List<Sensor>();
            this.Sources = new List<DsCore>();
            #region Sensor definition

            // Channel 1 carries thirteen sensors, five measurements plus eight cell voltages,
            // matching the eight cell columns of its table.
            Sensor sensorInputVolatageCh1 = new Sensor
            {
                Title = "Input Voltage",
                Channel = 1,
                Order = 1,
                Guid = new Guid("{B2D04E8E-F0D0-4747-B662-3D47BC179D3D}"),
                Description = "input voltage[CH1]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_Input,
            };
            this.Sensors.Add(sensorInputVolatageCh1);

            // DefaultWidth is set only on the output voltage sensors, and DefaultColor only on
            // voltage, current and capacity. The other sensors take whatever defaults Sensor has.
            Sensor sensorVoltageCh1 = new Sensor()
            {
                Title = "Voltage",
                Channel = 1,
                Order = 2,
                Guid = new Guid("{615826E5-40A7-40E1-BE8B-46CFF8ADC212}"),
                Description = "output voltage[CH1]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                DefaultWidth = 2,
                DefaultColor = Color.Blue,
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_Output,
            };
            this.Sensors.Add(sensorVoltageCh1);

            Sensor sensorCurrentCh1 = new Sensor
            {
                Title = "Current",
                Channel = 1,
                Order = 3,
                Guid = new Guid("{0A56B6F8-4B7E-4E04-A4AE-9B3CB4F3DF8D}"),
                Description = "output current[CH1]",
                ValueUnitName = "Strom",
                ValueUnit = "A",
                ValueSymbol = "I",
                DefaultColor = Color.Red,
                TypeBase = SensorTypesBase.Operational,
                TypeDetail = SensorTypesDetail.Current,
            };
            this.Sensors.Add(sensorCurrentCh1);

            // ConvertGraphicData stores capacity without scaling, so the raw frame value is taken
            // as mAh directly.
            Sensor sensorCapacityCh1 = new Sensor
            {
                Title = "Capacity",
                Channel = 1,
                Order = 4,
                Guid = new Guid("{6ACCCD64-7564-4AB3-96B1-5EAE8826227E}"),
                Description = "output capacity[CH1]",
                ValueUnitName = "Ladung",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                DefaultColor = Color.Green,
                TypeBase = SensorTypesBase.Ladung,
                TypeDetail = SensorTypesDetail.Charge,
            };
            this.Sensors.Add(sensorCapacityCh1);

            // Power has no frame field of its own. ConvertGraphicData computes it as output
            // voltage times current for each channel.
            Sensor sensorPowerCh1 = new Sensor()
            {
                Title = "Power",
                Channel = 1,
                Order = 5,
                Guid = new Guid("{77EE29EA-E798-4C8E-979B-C3EED7BF408D}"),
                Description = "Power for Channel 1",
                ValueUnitName = "Power",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.Power_Power,
            };
            this.Sensors.Add(sensorPowerCh1);

            // OneAxisName appears only on the first cell of each channel, while every cell of that
            // channel carries the same OneAxisGroup value.
            Sensor sensorCell1 = new Sensor
            {
                Title = "Cell 1",
                Channel = 1,
                Order = 6,
                Guid = new Guid("{6EAA1F05-79DB-4F40-BF8A-9E3420B72A83}"),
                Description = "lcb cell voltage[CH1] 1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Cell 1-8",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_InCell
            };
            this.Sensors.Add(sensorCell1);

            Sensor sensorCell2 = new Sensor
            {
                Title = "Cell 2",
                Channel = 1,
                Order = 7,
                Guid = new Guid("{C5ED92EF-0DF4-4533-A01D-A1C9C2A61683}"),
                Description = "lcb cell voltage[CH1] 2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_InCell
            };
            this.Sensors.Add(sensorCell2);

            Sensor sensorCell3 = new Sensor
            {
                Title = "Cell 3",
                Channel = 1,
                Order = 8,
                Guid = new Guid("{0A80E152-C4FE-47D9-9EA5-72741D793DD3}"),
                Description = "lcb cell voltage[CH1] 3",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_InCell
            };
            this.Sensors.Add(sensorCell3);

            Sensor sensorCell4 = new Sensor
            {
                Title = "Cell 4",
                Channel = 1,
                Order = 9,
                Guid = new Guid("{184AA090-8F63-448E-87DA-11B119623854}"),
                Description = "lcb cell voltage[CH1] 4",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_InCell
            };
            this.Sensors.Add(sensorCell4);
            
            Sensor sensorCell5 = new Sensor
            {
                Title = "Cell 5",
                Channel = 1,
                Order = 10,
                Guid = new Guid("{500E962D-0F11-4B2F-9A0F-0419D528933B}"),
                Description = "lcb cell voltage[CH1] 5",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_InCell
            };
            this.Sensors.Add(sensorCell5);

            Sensor sensorCell6 = new Sensor
            {
                Title = "Cell 6",
                Channel = 1,
                Order = 11,
                Guid = new Guid("{B202A898-186C-4453-B522-3C16CBB85CD9}"),
                Description = "lcb cell voltage[CH1] 6",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_InCell
            };
            this.Sensors.Add(sensorCell6);

            Sensor sensorCell7 = new Sensor
            {
                Title = "Cell 7",
                Channel = 1,
                Order = 12,
                Guid = new Guid("{7A6FF358-6225-4BCB-88B3-8F78CBF907C6}"),
                Description = "lcb cell voltage[CH1] 7",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_InCell
            };
            this.Sensors.Add(sensorCell7);

            Sensor sensorCell8 = new Sensor
            {
                Title = "Cell 8",
                Channel = 1,
                Order = 13,
                Guid = new Guid("{64531528-7F18-4FA1-9F95-CB04E141DB53}"),
                Description = "lcb cell voltage[CH1] 8",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_InCell
            };
            this.Sensors.Add(sensorCell8);


            // CH2

            Sensor sensorInputVolatageCh2 = new Sensor
            {
                Title = "Input Voltage",
                Channel = 2,
                Order = 1,
                Guid = new Guid("{487A6EE8-EC4D-45D0-A4A2-B5FD99C108BF}"),
                Description = "input voltage[CH2]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_Input,
            };
            this.Sensors.Add(sensorInputVolatageCh2);

            // Channels 2 and 3 each repeat channel 1's five measurement sensors but have three
            // cells instead of eight, giving eight sensors per channel.
            Sensor sensorVoltageCh2 = new Sensor()
            {
                Title = "Voltage",
                Channel = 2,
                Order = 2,
                Guid = new Guid("{CD1134E4-0CB5-4313-9DF1-A59B8906A45A}"),
                Description = "output voltage[CH2]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                DefaultWidth = 2,
                DefaultColor = Color.Blue,
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_Output,
            };
            this.Sensors.Add(sensorVoltageCh2);

            Sensor sensorCurrentCh2 = new Sensor
            {
                Title = "Current",
                Channel = 2,
                Order = 3,
                Guid = new Guid("{BB54CD67-9AD0-4F64-999D-E0C2A559435D}"),
                Description = "output current[CH2]",
                ValueUnitName = "Strom",
                ValueUnit = "A",
                ValueSymbol = "I",
                DefaultColor = Color.Red,
                TypeBase = SensorTypesBase.Operational,
                TypeDetail = SensorTypesDetail.Current,
            };
            this.Sensors.Add(sensorCurrentCh2);

            Sensor sensorCapacityCh2 = new Sensor
            {
                Title = "Capacity",
                Channel = 2,
                Order = 4,
                Guid = new Guid("{FAC57516-2B28-494E-88DF-582E0C8D0B16}"),
                Description = "output capacity[CH2]",
                ValueUnitName = "Ladung",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                DefaultColor = Color.Green,
                TypeBase = SensorTypesBase.Ladung,
                TypeDetail = SensorTypesDetail.Charge,
            };
            this.Sensors.Add(sensorCapacityCh2);

            Sensor sensorPowerCh2 = new Sensor()
            {
                Title = "Power",
                Channel = 2,
                Order = 5,
                Guid = new Guid("{C3617DDA-F92D-4387-B866-F9069CA4D17C}"),
                Description = "Power for Channel 1",
                ValueUnitName = "Power",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.Power_Power,
            };
            this.Sensors.Add(sensorPowerCh2);

            // Channel 2's cells use OneAxisGroup 1 like channel 1, while channel 3's cells further
            // down use group 6.
            Sensor sensorCell1_Ch2 = new Sensor
            {
                Title = "Cell 1",
                Channel = 2,
                Order = 6,
                Guid = new Guid("{F5C92B0B-9EB9-4184-97AD-3B4B4937E2B6}"),
                Description = "lcb cell voltage[CH2] 1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Cell 1-3",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_InCell
            };
            this.Sensors.Add(sensorCell1_Ch2);

            Sensor sensorCell2_Ch2 = new Sensor
            {
                Title = "Cell 2",
                Channel = 2,
                Order = 7,
                Guid = new Guid("{9808B2B7-9311-4DD3-9E65-25BBA8ADB11A}"),
                Description = "lcb cell voltage[CH2] 2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_InCell
            };
            this.Sensors.Add(sensorCell2_Ch2);

            Sensor sensorCell3_Ch2 = new Sensor
            {
                Title = "Cell 3",
                Channel = 2,
                Order = 8,
                Guid = new Guid("{DEF486B2-5005-47AA-90B5-92E9A1374AF8}"),
                Description = "lcb cell voltage[CH2] 3",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_InCell
            };
            this.Sensors.Add(sensorCell3_Ch2);

            // CH3
            Sensor sensorInputVolatageCh3 = new Sensor
            {
                Title = "Input Voltage",
                Channel = 3,
                Order = 1,
                Guid = new Guid("{A1EFAD51-96A0-4A94-AE74-02BE032BCD39}"),
                Description = "Input Voltage from Power Supply",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_Input,
            };
            // ConvertGraphicData fills channel 3's input voltage from the same frame field as the
            // other channels, writing vInput into all three rows.
            this.Sensors.Add(sensorInputVolatageCh3);

            Sensor sensorVoltageCh3 = new Sensor()
            {
                Title = "Voltage",
                Channel = 3,
                Order = 2,
                Guid = new Guid("{9D2A5EA4-3B78-4A99-AA76-8608D8F5CFE0}"),
                Description = "Voltage CH3",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                DefaultWidth = 2,
                DefaultColor = Color.Blue,
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_Output,
            };
            this.Sensors.Add(sensorVoltageCh3);

            Sensor sensorCurrentCh3 = new Sensor
            {
                Title = "Current",
                Channel = 3,
                Order = 3,
                Guid = new Guid("{03D286D9-32CC-4596-8808-D51C13799FD4}"),
                Description = "Current CH3",
                ValueUnitName = "Current",
                ValueUnit = "A",
                ValueSymbol = "I",
                DefaultColor = Color.Red,
                TypeBase = SensorTypesBase.Operational,
                TypeDetail = SensorTypesDetail.Current,
            };
            this.Sensors.Add(sensorCurrentCh3);

            Sensor sensorCapacityCh3 = new Sensor
            {
                Title = "Capacity",
                Channel = 3,
                Order = 4,
                Guid = new Guid("{484BD7CB-66D5-4B47-8CB7-5FCA6D13DEB9}"),
                Description = "Capacity CH3",
                ValueUnitName = "Capacity",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                DefaultColor = Color.Green,
                TypeBase = SensorTypesBase.Ladung,
                TypeDetail = SensorTypesDetail.Charge,
            };
            this.Sensors.Add(sensorCapacityCh3);

            Sensor sensorPowerCh3 = new Sensor()
            {
                Title = "Power",
                Channel = 3,
                Order = 5,
                Guid = new Guid("{87732A5E-29BA-44CD-9F06-E4F20D330F9A}"),
                Description = "Power from both channels",
                ValueUnitName = "Power",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.Power_Power,
            };
            this.Sensors.Add(sensorPowerCh3);

            Sensor sensorCell1_Ch3 = new Sensor
            {
                Title = "Cell 1",
                Channel = 3,
                Order = 6,
                Guid = new Guid("{2C708C04-23CE-4AF8-BF72-C2D7C4809A72}"),
                Description = "Cell Voltage 1 Ch3",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Cell 1-3",
                OneAxisGroup = 6,
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_InCell
            };
            this.Sensors.Add(sensorCell1_Ch3);

            Sensor sensorCell2_Ch3 = new Sensor
            {
                Title = "Cell 2",
                Channel = 3,
                Order = 7,
                Guid = new Guid("{68BDA24E-59F3-41EE-8EA3-601CE7C0157B}"),
                Description = "Cell Voltage 2 Ch3",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 6,
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_InCell
            };
            this.Sensors.Add(sensorCell2_Ch3);

            Sensor sensorCell3_Ch3 = new Sensor
            {
                Title = "Cell 3",
                Channel = 3,
                Order = 8,
                Guid = new Guid("{EE0E8444-A07D-4747-8BD8-7DB034EFBC8A}"),
                Description = "Cell Voltage 3 Ch3",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 6,
                TypeBase = SensorTypesBase.Electrical,
                TypeDetail = SensorTypesDetail.Voltage_InCell
            };
            this.Sensors.Add(sensorCell3_Ch3);

            

            #endregion
            #region Source definition
            // The DsSerial source is added first and becomes SourceUsed. Both sources share 9600
            // baud, 8 data bits, no parity, one stop bit and the Binary data processor.
            DsSerial serialSource = new DsSerial
                {
                    Baudrate = 9600,
                    DataBits = 8,
                    Parity = System.IO.Ports.Parity.None,
                    StopBits = System.IO.Ports.StopBits.One,
                    DataProcessorType = DataProcessorTypes.Binary
                };
                // Port enumeration runs only when the caller passes enumSource as true. The second
                // source is not enumerated here.
                if (enumSource == true)
                    serialSource.UpdateDevices(true, false);
                this.Sources.Add(serialSource);

                // DsSerialLinux is configured through its Serial property rather than an
                // initializer, but with the same line settings as the first source.
                DsSerialLinux serialLinuxSource = new DsSerialLinux();
            serialLinuxSource.Serial.BaudRate = 9600;
            serialLinuxSource.Serial.DataBits = 8;
            serialLinuxSource.Serial.Parity = System.IO.Ports.Parity.None;
            serialLinuxSource.Serial.StopBits = System.IO.Ports.StopBits.One;
            serialLinuxSource.DataProcessorType = DataProcessorTypes.Binary;
            this.Sources.Add(serialLinuxSource);
            // Selects the DsSerial source by default, since it is at index 0 in Sources.
            this.SourceUsed = this.Sources[0];

            // Adds one entry per channel so that DatasetChange[0..2] and DatasetName[0..2] can be
            // indexed later. They start as false and null, and a null name makes
            // CheckDatasetChange open a new dataset on that channel's first accepted frame.
            this.DatasetChange.AddRange(new bool[3]); //Anzahl Channel
            this.DatasetName.AddRange(new string[3]);

            #endregion
            // Runs last, once sensors, sources and the per-channel lists are in place.
            this.CreateDataToMultiSql();
        }

        /// <summary>
        /// Accepts every file without inspecting it.
        /// </summary>
        public override bool PreCheckFile(string file)
        {
            return true;
        }

        /// <summary>
        /// Reports success with no start-up work.
        /// </summary>
        public override bool ActionAfterStart()
        {
            return true;
        }

        /// <summary>
        /// No stop-time work for this device.
        /// </summary>
        public override void ActionBeforeStop()
        {

        }

        /// <summary>
        /// Opens the multi-row INSERT for one channel's table: index 0 lists eight cell columns,
        /// while indexes 1 and 2 list three. The column list starts with `Date` and ends with
        /// `Break`,`BreakName`, which lines up with the time value plus the comma-led value string
        /// that ConvertGraphicData appends. Any other channelId falls through the switch and leaves
        /// the statement with no column list.
        /// </summary>
        public override void CreateDbMultiInsertStart(int channelId)
        {
            // DbDataTableList supplies the table name for each channel index, so channelId must be
            // a valid index both here and in DbDataMultiInsert.
            string sql = "INSERT INTO " + DbDataTableList[channelId];
            switch (channelId)
            {
                case 0:
                    sql += " (`Date`";
                    sql += ", `Input Voltage`,`Voltage`,`Current`,`Capacity`,`Power`";
                    sql += ", `Cell 1`,`Cell 2`,`Cell 3`,`Cell 4`,`Cell 5`,`Cell 6`,`Cell 7`,`Cell 8`";
                    sql += ", `Break`,`BreakName`) VALUES ";
                    break;
                // Channels 2 and 3 share one layout because both have three cell readings.
                case 1:
                case 2:
                    sql += " (`Date`";
                    sql += ", `Input Voltage`,`Voltage`,`Current`,`Capacity`,`Power`";
                    sql += ", `Cell 1`,`Cell 2`,`Cell 3`";
                    sql += ", `Break`,`BreakName`) VALUES ";
                    break;

            }
            // Begin receives only the statement head. ConvertGraphicData adds the rows later
            // through the same DbDataMultiInsert entry.
            DbDataMultiInsert[channelId].Begin(sql);
        }

        /// <summary>
        /// Operating mode of each channel from the previous frame, which CheckDatasetChange
        /// compares against the current one.
        /// </summary>
        private readonly int[] lastOpMode;
        /// <summary>
        /// Cycle counter of channel 1 only, from the previous frame.
        /// </summary>
        private readonly int[] lastCycle;
        /// <summary>
        /// Time each channel last passed through CheckDatasetChange; a gap of more than ten seconds
        /// starts a new dataset. All three entries are written together on every call.
        /// </summary>
        private readonly DateTime[] lastOkData;

        /// <summary>
        /// Empty: no timed request is sent for this device.
        /// </summary>
        override public void RequireDataWithTimer(DataPackage dataPackage)
        {

        }

        override public void HandleRawData(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Accepts only frames of exactly 114 characters that start with form feed '\f', end with
        /// carriage return '\r' and hold nothing but hex digits besides those two control
        /// characters. The fixed length lets the other methods read fields at absolute Substring
        /// offsets up to 108 without further checks. A frame of 113 or 115 characters fails the
        /// first test.
        /// </summary>
        public override bool CheckValidData(DataPackage dataPackage)
        {
            bool valid = true;
            // The regex counts characters outside a-f, A-F, 0-9, \r and \f, so a single space
            // makes Count 1 and the frame invalid. Because || short-circuits, the index checks at
            // 0 and 113 run only once the length is known to be 114.
            if ((dataPackage.DataString.Length != 114) || (dataPackage.DataString[0] != '\f') || (dataPackage.DataString[113] != '\r') || (Regex.Matches(dataPackage.DataString, @"([^a-fA-F0-9\r\f])").Count > 0))
                valid = false;
            if (!valid)
            {
                // Only the verdict is logged here; the frame text itself appears in
                // HandleInvalidData's warning.
                Logger.Device.LogWarning("UTP16 - CheckValidData = false");
            }
            return (valid);

        }

        override public void HandleHeaderLine(DataPackage dataPackage)
        {

        }

        override public void ExtendDatabase(DataPackage dataPackage)
        {
        }

        override public void SensorReconfig(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// A frame is worth logging when at least one channel reports mode 1, 2, 4, 6, 11 or 12.
        /// Modes 0, 3 and 5, which DecodeName names not operating, delay and error, do not count,
        /// so a frame with all three channels in those modes returns false. Example: mode bytes
        /// "00", "02" and "00" give 0, 2 and 0, and since 2 is in the list the result is true.
        /// </summary>
        override public bool CheckValidLogData(DataPackage dataPackage)
        {
            // This list is repeated in CheckDatasetChange. The two must stay equal for the logging
            // test and the dataset test to accept the same modes.
            int[] validVals = new int[] { 1, 2, 4, 6, 11, 12 };

            // Mode bytes sit at offsets 9, 57 and 83, two hex digits each, for channels 1, 2 and
            // 3. Every method in this class that reads them uses the same offsets.
            int mode1 = int.Parse(dataPackage.DataString.Substring(9, 2), System.Globalization.NumberStyles.HexNumber);
            int mode2 = int.Parse(dataPackage.DataString.Substring(57, 2), System.Globalization.NumberStyles.HexNumber);
            int mode3 = int.Parse(dataPackage.DataString.Substring(83, 2), System.Globalization.NumberStyles.HexNumber);

            // One channel in an accepted mode is enough; the other two may be in any mode.
            bool valid = (validVals.Contains(mode1) == true || validVals.Contains(mode2) == true || validVals.Contains(mode3) == true);
            if (!valid)
            {
                Logger.Device.LogWarning("UTP16 - CheckValidLogData = false");
            }
            return (valid);
        }

        override public void PreConvert(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// Decides for each channel whether the current frame opens a new dataset and stores the
        /// answer in DatasetChange[0..2]. A channel in an accepted mode keeps its current dataset
        /// only when it already has a name, its mode equals the previous frame's and the previous
        /// call came at most ten seconds ago; channel 1 also needs an unchanged cycle counter. A
        /// channel in any other mode gets false. Returns true when any channel starts a new
        /// dataset.
        /// </summary>
        override public bool CheckDatasetChange(DataPackage dataPackage)
        {
            int[] validVals = new int[] { 1, 2, 4, 6, 11, 12 };

            int mode1 = int.Parse(dataPackage.DataString.Substring(9, 2), System.Globalization.NumberStyles.HexNumber);
            // Channel 1's cycle counter is read at offset 11; no cycle byte is read for channels 2
            // and 3.
            int cycle1 = int.Parse(dataPackage.DataString.Substring(11, 2), System.Globalization.NumberStyles.HexNumber);
            int mode2 = int.Parse(dataPackage.DataString.Substring(57, 2), System.Globalization.NumberStyles.HexNumber);
            int mode3 = int.Parse(dataPackage.DataString.Substring(83, 2), System.Globalization.NumberStyles.HexNumber);

            bool newSet = false;

            if (validVals.Contains(mode1))
            {
                // The conditional operator binds more loosely than &&, so the whole chain is the
                // test and a match yields false. Trace: name set, mode 1 before and now, cycle 3
                // before and now, previous call 2 s ago gives false. The same frame 12 s later, or
                // with cycle 4, gives true. On the first frame DatasetName[0] is null and
                // lastOkData[0] is DateTime.MinValue, and either one alone makes the result true.
                newSet = (DatasetName[0] != null && (mode1 == this.lastOpMode[0]) && (cycle1 == this.lastCycle[0])) && (DateTime.Now.Subtract(this.lastOkData[0]).TotalSeconds <= 10) ? false : true;
                if (newSet)
                {
                    Logger.Device.LogVerbose("UTP16 - New Dataset on Channel 1");
                }
            }
            // The flag is written for every frame, so a channel that leaves the accepted modes has
            // its flag cleared instead of keeping the last value.
            DatasetChange[0] = newSet;

            newSet = false;
            if (validVals.Contains(mode2))
            {
                // Same rule as channel 1 without the cycle comparison, so a cycle change alone
                // never splits channel 2.
                newSet = (DatasetName[1] != null && (mode2 == this.lastOpMode[1])) && (DateTime.Now.Subtract(this.lastOkData[1]).TotalSeconds <= 10) ? false : true;
                if (newSet)
                {
                    Logger.Device.LogVerbose("UTP16 - New Dataset on Channel 2");
                }
            }
            DatasetChange[1] = newSet;

            newSet = false;
            if (validVals.Contains(mode3))
            {
                newSet = (DatasetName[2] != null && (mode3 == this.lastOpMode[2])) && (DateTime.Now.Subtract(this.lastOkData[2]).TotalSeconds <= 10) ? false : true;
                if (newSet)
                {
                    Logger.Device.LogVerbose("UTP16 - New Dataset on Channel 3");
                }
            }
            DatasetChange[2] = newSet;
            // History is updated only after all three decisions, so each comparison above sees the
            // previous frame's values. Modes are stored even when they are outside the accepted
            // list.
            this.lastOpMode[0] = mode1;
            this.lastOpMode[1] = mode2;
            this.lastOpMode[2] = mode3;
            this.lastCycle[0] = cycle1;

            // All three timestamps are refreshed together, so the ten-second gap measures time
            // since the last call here, not since a channel was last in an accepted mode.
            this.lastOkData[0] = DateTime.Now;
            this.lastOkData[1] = DateTime.Now;
            this.lastOkData[2] = DateTime.Now;

            
            // Combines the three flags just written.
            return (DatasetChange[0] || DatasetChange[1] || DatasetChange[2]);
        }

        /// <summary>
        /// Maps a mode number to the text used as the dataset name. A value without a case, such as
        /// 7, returns "Undefined (Mode : 7)".
        /// </summary>
        private string DecodeName(int mode)
        {
            string result = "Undefined (Mode : " + mode + ")";
            switch (mode)
            {
                case 0:
                    result = "Not operation";
                    break;
                case 1:
                    result = "Charge mode";
                    break;
                case 2:
                    result = "Discharge mode";
                    break;
                case 3:
                    result = "Delay time (between discharge and charge)";
                    break;
                case 4:
                    result = "OP mode finished";
                    break;
                case 5:
                    result = "Error mode";
                    break;
                case 6:
                    result = "Blance mode";
                    break;
                case 11:
                    result = "Store mode(Charge)";
                    break;
                case 12:
                    result = "Store mode(Discharge)";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Builds names only for channels whose DatasetChange flag is set, so it depends on
        /// CheckDatasetChange having run on the same frame; the other channels keep their previous
        /// name. Channel 1 gets the cycle number appended when it is not zero. For example, mode
        /// "01" with cycle "03" gives "Charge mode Cycle : 3".
        /// </summary>
        override public void GetDatasetName(DataPackage dataPackage)
        {

            int mode1 = int.Parse(dataPackage.DataString.Substring(9, 2), System.Globalization.NumberStyles.HexNumber);
            int cycle1 = int.Parse(dataPackage.DataString.Substring(11, 2), System.Globalization.NumberStyles.HexNumber);
            int mode2 = int.Parse(dataPackage.DataString.Substring(57, 2), System.Globalization.NumberStyles.HexNumber);
            int mode3 = int.Parse(dataPackage.DataString.Substring(83, 2), System.Globalization.NumberStyles.HexNumber);

            if (DatasetChange[0])
            {
                DatasetName[0] = DecodeName(mode1);
                // A zero cycle counter adds nothing, leaving only the mode text.
                if (cycle1 != 0) DatasetName[0] += " Cycle : " + cycle1;

                Logger.Device.LogVerbose("UTP16 - Dataset Name for Ch1 : " + DatasetName[0]);
            }
            if (DatasetChange[1])
            {
                DatasetName[1] = DecodeName(mode2);
                Logger.Device.LogVerbose("UTP16 - Dataset Name for Ch2 : " + DatasetName[1]);
            }
            if (DatasetChange[2])
            {
                DatasetName[2] = DecodeName(mode3);
                Logger.Device.LogVerbose("UTP16 - Dataset Name for Ch3 : " + DatasetName[2]);
            }
           
        }

        /// <summary>
        /// Every frame that reaches this point is treated as plottable.
        /// </summary>
        override public bool CheckValidGraphicData(DataPackage dataPackage)
        {
            return true;
        }

        /// <summary>
        /// Decodes all three channel blocks from fixed hex offsets, scales them, and appends one
        /// value row to each channel's multi-insert buffer whose mode is above zero. Each 4-digit
        /// field is read as an unsigned value from 0 to 65535, so a field divided by 1000 ranges
        /// from 0 to 65.535. Numbers are formatted with the en-GB culture, which gives a dot as the
        /// decimal separator whatever the machine culture is.
        /// </summary>
        override public void ConvertGraphicData(DataPackage dataPackage)
        {
            StringBuilder sbCh = new StringBuilder();
            StringBuilder sbCh2 = new StringBuilder();
            StringBuilder sbCh3 = new StringBuilder();

            double vCell1, vCell2, vCell3, vCell4, vCell5, vCell6, vCell7, vCell8;
            double vCh2Cell1, vCh2Cell2, vCh2Cell3;
            double vCh3Cell1, vCh3Cell2, vCh3Cell3;

            int mode1 = int.Parse(dataPackage.DataString.Substring(9, 2), System.Globalization.NumberStyles.HexNumber);
            int mode2 = int.Parse(dataPackage.DataString.Substring(57, 2), System.Globalization.NumberStyles.HexNumber);
            int mode3 = int.Parse(dataPackage.DataString.Substring(83, 2), System.Globalization.NumberStyles.HexNumber);

            // The input voltage at offset 5 is read once and written into all three channel rows.
            // Example: "3A98" is 15000, which divided by 1000 gives 15 V.
            double vInput = int.Parse(dataPackage.DataString.Substring(5, 4), System.Globalization.NumberStyles.HexNumber);
            vInput /= 1000;

            double vOut = int.Parse(dataPackage.DataString.Substring(13, 4), System.Globalization.NumberStyles.HexNumber);
            vOut /= 1000;

            // The raw value is divided by 1000 to give amps: "05DC" is 1500, so 1.5 A.
            double aCh1 = int.Parse(dataPackage.DataString.Substring(17, 4), System.Globalization.NumberStyles.HexNumber);
            aCh1 /= 1000;

            

            // Power is computed here rather than read from the frame: "0FA0" output (4 V) at 1.5 A
            // gives 6 W.
            double wCh = vOut * aCh1;

            // Capacity stays the raw integer with no division, so "01F4" is stored as 500.
            double qCh = int.Parse(dataPackage.DataString.Substring(21, 4), System.Globalization.NumberStyles.HexNumber);
            // The eight channel 1 cell voltages follow in 4-character steps from offset 25 to 53,
            // each divided by 1000.
            vCell1 = int.Parse(dataPackage.DataString.Substring(25, 4), System.Globalization.NumberStyles.HexNumber);
            vCell1 /= 1000;

            vCell2 = int.Parse(dataPackage.DataString.Substring(29, 4), System.Globalization.NumberStyles.HexNumber);
            vCell2 /= 1000;

            vCell3 = int.Parse(dataPackage.DataString.Substring(33, 4), System.Globalization.NumberStyles.HexNumber);
            vCell3 /= 1000;

            vCell4 = int.Parse(dataPackage.DataString.Substring(37, 4), System.Globalization.NumberStyles.HexNumber);
            vCell4 /= 1000;
            vCell5 = int.Parse(dataPackage.DataString.Substring(41, 4), System.Globalization.NumberStyles.HexNumber);
            vCell5 /= 1000;

            vCell6 = int.Parse(dataPackage.DataString.Substring(45, 4), System.Globalization.NumberStyles.HexNumber);
            vCell6 /= 1000;

            vCell7 = int.Parse(dataPackage.DataString.Substring(49, 4), System.Globalization.NumberStyles.HexNumber);
            vCell7 /= 1000;

            vCell8 = int.Parse(dataPackage.DataString.Substring(53, 4), System.Globalization.NumberStyles.HexNumber);
            vCell8 /= 1000;

            // --- Channel 2 ---
            double vOutCh2 = int.Parse(dataPackage.DataString.Substring(59, 4), System.Globalization.NumberStyles.HexNumber);
            // The channel 2 block follows its mode byte at 57: output voltage at 59, current at
            // 63, capacity at 67 and three cells from 71.
            vOutCh2 /= 1000;

            double aCh2 = int.Parse(dataPackage.DataString.Substring(63, 4), System.Globalization.NumberStyles.HexNumber);
            aCh2 /= 1000;



            // Computed the same way as channel 1's power.
            double wCh2 = vOutCh2 * aCh2;

            double qCh2 = int.Parse(dataPackage.DataString.Substring(67, 4), System.Globalization.NumberStyles.HexNumber);
            vCh2Cell1 = int.Parse(dataPackage.DataString.Substring(71, 4), System.Globalization.NumberStyles.HexNumber);
            vCh2Cell1 /= 1000;

            vCh2Cell2 = int.Parse(dataPackage.DataString.Substring(75, 4), System.Globalization.NumberStyles.HexNumber);
            vCh2Cell2 /= 1000;

            vCh2Cell3 = int.Parse(dataPackage.DataString.Substring(79, 4), System.Globalization.NumberStyles.HexNumber);
            vCh2Cell3 /= 1000;



            // --- Channel 3 ---
            double vOutCh3 = int.Parse(dataPackage.DataString.Substring(85, 4), System.Globalization.NumberStyles.HexNumber);
            // Channel 3 mirrors channel 2 starting after its mode byte at 83: output voltage at
            // 85, current at 89, capacity at 93 and cells at 97, 101 and 105.
            vOutCh3 /= 1000;

            double aCh3 = int.Parse(dataPackage.DataString.Substring(89, 4), System.Globalization.NumberStyles.HexNumber);
            aCh3 /= 1000;



            double wCh3 = vOutCh3 * aCh3;

            double qCh3 = int.Parse(dataPackage.DataString.Substring(93, 4), System.Globalization.NumberStyles.HexNumber);
            vCh3Cell1 = int.Parse(dataPackage.DataString.Substring(97, 4), System.Globalization.NumberStyles.HexNumber);
            vCh3Cell1 /= 1000;

            vCh3Cell2 = int.Parse(dataPackage.DataString.Substring(101, 4), System.Globalization.NumberStyles.HexNumber);
            vCh3Cell2 /= 1000;

            vCh3Cell3 = int.Parse(dataPackage.DataString.Substring(105, 4), System.Globalization.NumberStyles.HexNumber);
            vCh3Cell3 /= 1000;

 



            //CH1
            if (mode1 > 0)
            {

                // A row is written whenever the mode is above zero, which includes delay (3) and
                // error (5). CheckDatasetChange sets no flag for those modes, so such rows carry
                // NULL in Break and BreakName. The leading comma separates these values from the
                // Date value added by AddTimeValue.
                sbCh.Append(",'" + vInput.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                sbCh.Append("'" + vOut.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh.Append("'" + aCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                // Capacity is appended before power to match the column order Capacity, Power in
                // CreateDbMultiInsertStart.
                sbCh.Append("'" + qCh.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh.Append("'" + wCh.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh.Append("'" + vCell1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh.Append("'" + vCell2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh.Append("'" + vCell3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh.Append("'" + vCell4.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh.Append("'" + vCell5.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh.Append("'" + vCell6.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh.Append("'" + vCell7.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh.Append("'" + vCell8.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                // Break is '1' and BreakName holds the current dataset name only on the frame that
                // opened a new dataset. Every other row carries NULL in both fields.
                if (DatasetChange[0])
                    sbCh.Append("'1','" + DatasetName[0] + "'");
                else
                    sbCh.Append("NULL,NULL");

                // The row's Date is the package's ReceiveTime, not the time of conversion.
                DbDataMultiInsert[0].AddTimeValue(dataPackage.ReceiveTime);
                DbDataMultiInsert[0].AddValues(sbCh.ToString());
            }


            //CH2
            if (mode2 > 0)
            {

                // The channel 2 row has eight measurement values plus the two break fields,
                // matching its three-cell column list.
                sbCh2.Append(",'" + vInput.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                sbCh2.Append("'" + vOutCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh2.Append("'" + aCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh2.Append("'" + qCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh2.Append("'" + wCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh2.Append("'" + vCh2Cell1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh2.Append("'" + vCh2Cell2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh2.Append("'" + vCh2Cell3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                if (DatasetChange[1])
                    sbCh2.Append("'1','" + DatasetName[1] + "'");
                else
                    sbCh2.Append("NULL,NULL");

                DbDataMultiInsert[1].AddTimeValue(dataPackage.ReceiveTime);
                DbDataMultiInsert[1].AddValues(sbCh2.ToString());
            }

            //CH3
            if (mode3 > 0)
            {
                // Channel 3 repeats the channel 2 layout using its own block, DatasetChange[2] and
                // DatasetName[2].
                sbCh3.Append(",'" + vInput.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                sbCh3.Append("'" + vOutCh3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh3.Append("'" + aCh3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh3.Append("'" + qCh3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh3.Append("'" + wCh3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh3.Append("'" + vCh3Cell1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh3.Append("'" + vCh3Cell2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sbCh3.Append("'" + vCh3Cell3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                if (DatasetChange[2])
                    sbCh3.Append("'1','" + DatasetName[2] + "'");
                else
                    sbCh3.Append("NULL,NULL");

                DbDataMultiInsert[2].AddTimeValue(dataPackage.ReceiveTime);
                DbDataMultiInsert[2].AddValues(sbCh3.ToString());
            }
        }

        override public void ConvertNoGraphic(DataPackage dataPackage)
        {

        }



        

        override public void PostConvert(DataPackage dataPackage)
        {
        }

        override public void HandleNoLogData(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// Logs the whole frame text at warning level for diagnosis.
        /// </summary>
        override public void HandleInvalidData(DataPackage dataPackage)
        {
            Logger.Device.LogWarning("UTP16 - Data invalid : " + dataPackage.DataString);
        }

        public override void ShowToolbox()
        {
        }

        /// <summary>
        /// No settings are written to or read from XML for this device.
        /// </summary>
        public override void SaveToXml()
        {
        }

        public override void LoadFromXml()
        {
        }
    }
}
