/*
 * Reads status frames from a two-channel charger, each a 140-character hex string, and turns every
 * usable frame into one database row per active channel. The constructor registers 20 sensors for
 * channel 1 and 10 for channel 2, adds two serial sources with 9600 8N1 settings and creates one
 * dataset flag and one name slot per channel. It then calls CreateDataToMultiSql. For each frame,
 * CheckValidData checks length, delimiters and hex content, and CheckValidLogData keeps frames
 * where either channel is in a logged mode. CheckDatasetChange compares mode, status, cycle and
 * arrival time with the previous frame to set DatasetChange, GetDatasetName turns those flags into
 * names, and ConvertGraphicData decodes fixed offsets and queues SQL rows. The last-frame arrays
 * and the DatasetChange and DatasetName lists are shared state, so CheckDatasetChange must run
 * before the other two on the same frame.
 */
namespace Welvoria
{
     
#region using

using SyleNo;
using SolsaFen.Device;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using LvLogger;

#endregion

    /// <summary>
    /// Device definition built on DeviceBase. Many of its hooks are empty or just return true, so
    /// the real work sits in the constructor, the two validity checks, the dataset tracking and the
    /// conversion into SQL values.
    /// </summary>
    public class UltraDuoPlus40 : DeviceBase
    {
        /// <summary>
        /// Per-channel state from the previous frame, used by CheckDatasetChange to detect session
        /// boundaries. Index 0 is channel 1 and index 1 is channel 2.
        /// </summary>
        private readonly int[] lastOpMode;
        /// <summary>
        /// Status byte of each channel from the previous frame. On a channel in a logged mode, any
        /// change in this value starts a new dataset.
        /// </summary>
        private readonly int[] lastStatus;
        /// <summary>
        /// Only channel 1 keeps a cycle value.
        /// </summary>
        private readonly int[] lastCycle;
        /// <summary>
        /// These stay at DateTime.MinValue until the first frame, which guarantees that the first
        /// frame starts a dataset.
        /// </summary>
        private readonly DateTime[] lastOkData;
        /// <summary>
        /// The connection string goes straight to the base class. enumSource only decides whether
        /// the first serial source's UpdateDevices is called during construction.
        /// </summary>
        public UltraDuoPlus40(string connStrinng, bool enumSource)
            : base(connStrinng)
        {
            // New int arrays are zero-filled, so both channels begin with mode, status and cycle
            // 0. The first dataset is still triggered by the null names and the DateTime.MinValue
            // timestamps, not by these zeros.
            lastOpMode = new int[2];
            lastStatus = new int[2];
            // Sized for one channel, because only channel 1's cycle is tracked.
            lastCycle = new int[1];
            // Stays at DateTime.MinValue per channel until CheckDatasetChange writes the current
            // time.
            lastOkData = new DateTime[2];

            // Descriptive metadata. None of these values is read anywhere else in this class.
            Title = "Ultra Duo Plus 40 (UDP 40)";
            Guid = new Guid("{37760848-9C4A-4CD8-88AD-E73179418406}");
            Version = "1.0";
            LastUpdated = null;

            Developer = "Jan Beispiel";
            WebLink = string.Empty;  
            Status = null;  
            // The description text is German, as are several unit names on the sensors below
            // (Strom, Ladung, Temperatur).
            Description = "Computergesteuertes Universal-Schnellladegerät mit integriertem leichten Schaltnetzteil für 100 ... 240 V und 12 DC-Eingang. Damit ist dieses Ladegerät für alle Einsatzorte unterwegs und auch im Ausland (USA/Japan) optimal geeignet. Zwei gleichwertige unabhängige oder abhängige (CV-Verb. Modus) Ladeausgänge";  
            Vendor = "Welvoria";
            VendorLink = "http://www.welvoria.example/";
            DeviceLink = string.Empty;
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            // Large icon/image
            Image = Welvoria.Properties.Resources.Ultra_Duo_Plus_40;  
          
            MetaTags = new List<string> { "Jan", "Welvoria", "UDP40" };
            // The location fields describe a physical, indoor, static device. Latitude, longitude
            // and elevation are all set to zero, and the waypoint list is empty.
            LocationName = "Musterstraße 1, 12345 Beispielstadt, Germany";
            LocationPhysical = true;
            LocationOutdoor = false;
            LocationStatic = true;
            LocationLatitude = 0.000000;
            LocationLongitude = 0.000000;
            LocationElevation = 0.000000;
            LocationWaypoints = new List<object>();
            

            // Must match the two entries added to DatasetChange and DatasetName, and the two
            // channel cases in CreateDbMultiInsertStart.
            ChannelCount = 2;
            // create list und add sensors
            Sensors = new List<Sensor>();
            // Filled further down with two serial sources. Index 0 of this list becomes
            // SourceUsed.
            Sources = new List<DsCore>();

            // The sensor Order within each channel follows the column order of that channel's
            // INSERT statement.
            var sensor1 = new Sensor
                {
                    Title = "Input Voltage",
                    Channel = 1,
                    Order = 1,
                    Guid = new Guid("{4175FF80-80E7-4348-93C1-6A64D73E9AA4}"),
                    Description = "input voltage[CH1]",
                    ValueUnitName = "Volt",
                    ValueUnit = "V",
                    ValueSymbol = "U",
                    TypeBase = SensorTypesBase.Voltage,
                    TypeDetail = SensorTypesDetail.Voltage
                };
            // Channel 1 sensors are added with Order 1 to 20 and channel 2 sensors with Order 1 to
            // 10. The variable names jump from sensor20 to sensor29, which has no effect, since
            // only the property values are registered.
            Sensors.Add(sensor1);

            // Output voltage is the only sensor here with DefaultWidth 2, and it is drawn in blue.
            // Current is red and capacity is green.
            var sensor2 = new Sensor
            {
                Title = "Output Voltage",
                Channel = 1,
                Order = 2,
                Guid = new Guid("{61249803-4F64-40F0-8197-CC61EF7511C2}"),
                Description = "output voltage[CH1]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                DefaultWidth = 2,
                DefaultColor = Color.Blue,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_High
            };
            Sensors.Add(sensor2);

            // Filled from the frame value in thousandths, so 2000 becomes 2.0 A.
            var sensor3 = new Sensor
            {
                Title = "Output Current",
                Channel = 1,
                Order = 3,
                Guid = new Guid("{5D73DE83-70C5-45EF-934C-5CF542D397FD}"),
                Description = "output current[CH1]",
                ValueUnitName = "Strom",
                ValueUnit = "A",
                ValueSymbol = "I",
                DefaultColor = Color.Red,
                TypeBase = SensorTypesBase.Current,
                TypeDetail = SensorTypesDetail.Current_High
            };
            Sensors.Add(sensor3);

            // Stored unscaled in mAh. A raw field of "03E8" is written as 1000.
            var sensor4 = new Sensor
            {
                Title = "Output Capacity",
                Channel = 1,
                Order = 4,
                Guid = new Guid("{484914B6-83AB-4F61-BCF2-1AC6AF8A4A83}"),
                Description = "output capacity[CH1]",
                ValueUnitName = "Ladung",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                DefaultColor = Color.Green,
                TypeBase = SensorTypesBase.Capacity,
                TypeDetail = SensorTypesDetail.Capacity
            };
            Sensors.Add(sensor4);

            // Its value is not read from the frame. ConvertGraphicData multiplies output voltage
            // by output current.
            var sensor5 = new Sensor
            {
                Title = "Power",
                Channel = 1,
                Order = 5,
                Guid = new Guid("{75C4E7C2-C2CD-4E83-91CA-3E93EE061104}"),
                Description = "Power for Channel 1",
                ValueUnitName = "Power",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.Power
            };
            Sensors.Add(sensor5);

            // Always stored in Celsius, because ConvertGraphicData converts Fahrenheit readings
            // before writing the row.
            var sensor6 = new Sensor
            {
                Title = "Battery Temperature",
                Channel = 1,
                Order = 6,
                Guid = new Guid("{E03F4FD5-3F14-469F-B629-B5BB1FE5D625}"),
                Description = "battery temperature[CH1]",
                ValueUnitName = "Temperatur",
                ValueUnit = "°C",
                ValueSymbol = "T",
                TypeBase = SensorTypesBase.Temperature,
                TypeDetail = SensorTypesDetail.Temperature
            };
            Sensors.Add(sensor6);

            // Only the first cell sensor names the shared axis. The others join it through
            // OneAxisGroup 1.
            var sensor7 = new Sensor
            {
                Title = "Cell 1",
                Channel = 1,
                Order = 7,
                Guid = new Guid("{B7B21F5A-0688-4F70-9B8D-703A9302E493}"),
                Description = "lcb cell voltage[CH1] 1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Cell 1-14",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_Low
            };
            Sensors.Add(sensor7);
            // Carries no OneAxisName of its own. OneAxisGroup 1 places it with Cell 1, which names
            // the axis.
            var sensor8 = new Sensor
            {
                Title = "Cell 2",
                Channel = 1,
                Order = 8,
                Guid = new Guid("{4C3ABCB5-69C8-4A63-A238-2DB475EB24C5}"),
                Description = "lcb cell voltage[CH1] 2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_Low
            };
            Sensors.Add(sensor8);

            var sensor9 = new Sensor
            {
                Title = "Cell 3",
                Channel = 1,
                Order = 9,
                Guid = new Guid("{A8950797-ECFF-45FD-A672-445624819D47}"),
                Description = "lcb cell voltage[CH1] 3",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_Low
            };
            Sensors.Add(sensor9);

            var sensor10 = new Sensor
            {
                Title = "Cell 4",
                Channel = 1,
                Order = 10,
                Guid = new Guid("{CA43E65B-04BC-45FC-A276-E6A9855977D9}"),
                Description = "lcb cell voltage[CH1] 4",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_Low
            };
            Sensors.Add(sensor10);

            var sensor11 = new Sensor
            {
                Title = "Cell 5",
                Channel = 1,
                Order = 11,
                Guid = new Guid("{A666D7EF-20CB-415D-A97B-BE0BF45C86DB}"),
                Description = "lcb cell voltage[CH1] 5",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_Low
            };
            Sensors.Add(sensor11);

            var sensor12 = new Sensor
            {
                Title = "Cell 6",
                Channel = 1,
                Order = 12,
                Guid = new Guid("{DF6ACB72-A2A2-4F75-8E22-22BA8BCC8BA0}"),
                Description = "lcb cell voltage[CH1] 6",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_Low
            };
            Sensors.Add(sensor12);

            var sensor13 = new Sensor
            {
                Title = "Cell 7",
                Channel = 1,
                Order = 13,
                Guid = new Guid("{BE502462-D22B-4292-B49C-3EE24C341601}"),
                Description = "lcb cell voltage[CH1] 7",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_Low
            };
            Sensors.Add(sensor13);

            var sensor14 = new Sensor
            {
                Title = "Cell 8",
                Channel = 1,
                Order = 14,
                Guid = new Guid("{028E18BC-4180-4F82-AB85-E17959FDEF7C}"),
                Description = "lcb cell voltage[CH1] 8",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_Low
            };
            Sensors.Add(sensor14);

            var sensor15 = new Sensor
            {
                Title = "Cell 9",
                Channel = 1,
                Order = 15,
                Guid = new Guid("{D73B7D12-162D-444D-A734-3BDA0EE2F2C6}"),
                Description = "lcb cell voltage[CH1] 9",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_Low
            };
            Sensors.Add(sensor15);

            var sensor16 = new Sensor
            {
                Title = "Cell 10",
                Channel = 1,
                Order = 16,
                Guid = new Guid("{30A85807-202F-4535-86ED-BB6F120600E3}"),
                Description = "lcb cell voltage[CH1] 10",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_Low
            };
            Sensors.Add(sensor16);

            var sensor17 = new Sensor
            {
                Title = "Cell 11",
                Channel = 1,
                Order = 17,
                Guid = new Guid("{917BB57C-53AF-4690-9123-53B9CA276ED7}"),
                Description = "lcb cell voltage[CH1] 11",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_Low
            };
            Sensors.Add(sensor17);

            var sensor18 = new Sensor
            {
                Title = "Cell 12",
                Channel = 1,
                Order = 18,
                Guid = new Guid("{DB91D91F-4574-4F06-B7E0-35E5FAA9B5F4}"),
                Description = "lcb cell voltage[CH1] 12",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_Low
            };
            Sensors.Add(sensor18);

            var sensor19 = new Sensor
            {
                Title = "Cell 13",
                Channel = 1,
                Order = 19,
                Guid = new Guid("{AFA77938-31D5-4B4B-BBC0-F0776DC7A36F}"),
                Description = "lcb cell voltage[CH1] 13",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_Low
            };
            Sensors.Add(sensor19);

            // The last channel 1 cell, Order 20. It pairs with the `Cell 14` column, the last data
            // column before `Break`.
            var sensor20 = new Sensor
            {
                Title = "Cell 14",
                Channel = 1,
                Order = 20,
                Guid = new Guid("{480E45AF-E920-47EA-A842-0E2A50C04C0A}"),
                Description = "lcb cell voltage[CH1] 14",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_Low
            };
            Sensors.Add(sensor20);



            // Channel 2 repeats channel 1's first six sensors with their own Guids, followed by
            // only four cell sensors.
            var sensor29 = new Sensor
            {
                Title = "Input Voltage",
                Channel = 2,
                Order = 1,
                Guid = new Guid("{0ACE776A-ECE0-4538-B23C-C8A200BB7769}"),
                Description = "input voltage[CH2]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage
            };
            Sensors.Add(sensor29);

            var sensor30 = new Sensor
            {
                Title = "Output Voltage",
                Channel = 2,
                Order = 2,
                Guid = new Guid("{519327CE-B06E-4E97-8513-76E4261CA820}"),
                Description = "output voltage[CH2]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                DefaultWidth = 2,
                DefaultColor = Color.Blue,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_High
            };
            Sensors.Add(sensor30);

            var sensor31 = new Sensor
            {
                Title = "Output Current",
                Channel = 2,
                Order = 3,
                Guid = new Guid("{B14C9A2E-4C4F-4C0B-BEAC-B94320D7158D}"),
                Description = "output current[CH2]",
                ValueUnitName = "Strom",
                ValueUnit = "A",
                ValueSymbol = "I",
                DefaultColor = Color.Red,
                TypeBase = SensorTypesBase.Current,
                TypeDetail = SensorTypesDetail.Current_High
            };
            Sensors.Add(sensor31);

            var sensor32 = new Sensor
            {
                Title = "Output Capacity",
                Channel = 2,
                Order = 4,
                Guid = new Guid("{FD64CBAA-CD29-4035-9A8C-1D9D433501A2}"),
                Description = "output capacity[CH2]",
                ValueUnitName = "Ladung",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                DefaultColor = Color.Green,
                TypeBase = SensorTypesBase.Capacity,
                TypeDetail = SensorTypesDetail.Capacity
            };
            Sensors.Add(sensor32);

            var sensor33 = new Sensor
            {
                Title = "Power",
                Channel = 2,
                Order = 5,
                Guid = new Guid("{86F3C20D-93F9-4117-A466-97232C9AA43B}"),
                Description = "Power for Channel 1",
                ValueUnitName = "Power",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.Power
            };
            Sensors.Add(sensor33);

            var sensor34 = new Sensor
            {
                Title = "Battery Temperature",
                Channel = 2,
                Order = 6,
                Guid = new Guid("{71E15C7E-0F02-4A83-B156-2450F71F927D}"),
                Description = "battery temperature[CH2]",
                ValueUnitName = "Temperatur",
                ValueUnit = "°C",
                ValueSymbol = "T",
                TypeBase = SensorTypesBase.Temperature,
                TypeDetail = SensorTypesDetail.Temperature
            };
            Sensors.Add(sensor34);

            // Channel 2's cell group also uses OneAxisGroup 1. Its axis name reflects that this
            // channel has four cells.
            var sensor35 = new Sensor
            {
                Title = "Cell 1",
                Channel = 2,
                Order = 7,
                Guid = new Guid("{0B3AB711-64B2-4BC0-A298-E41E5579901D}"),
                Description = "lcb cell voltage[CH2] 1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Cell 1-4",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_Low
            };
            Sensors.Add(sensor35);
            var sensor36 = new Sensor
            {
                Title = "Cell 2",
                Channel = 2,
                Order = 8,
                Guid = new Guid("{9C4366AF-7D20-40D3-8B44-2DFCDE6EED33}"),
                Description = "lcb cell voltage[CH2] 2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_Low
            };
            Sensors.Add(sensor36);

            var sensor37 = new Sensor
            {
                Title = "Cell 3",
                Channel = 2,
                Order = 9,
                Guid = new Guid("{4EB9B06F-BEDB-439F-A7DE-170B0425E05E}"),
                Description = "lcb cell voltage[CH2] 3",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_Low
            };
            Sensors.Add(sensor37);

            // The last channel 2 sensor, Order 10. It pairs with the `Cell 4` column in the
            // channel 2 INSERT header.
            var sensor38 = new Sensor
            {
                Title = "Cell 4",
                Channel = 2,
                Order = 10,
                Guid = new Guid("{33785031-96FB-4636-A559-BA881D78E4D9}"),
                Description = "lcb cell voltage[CH2] 4",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Voltage_Low
            };
            Sensors.Add(sensor38);  
            
            // add sources

            var source1 = new DsSerial
            {
                Baudrate = 9600,
                DataBits = 8,
                Parity = Parity.None,
                StopBits = StopBits.One,
                DataProcessorType = DataProcessorTypes.StringCommands
            };
            // Port enumeration runs only when requested by the caller.
            if (enumSource)
            {
                // Runs only during construction and only when enumSource is true. Otherwise the
                // source keeps whatever device list it starts with.
                source1.UpdateDevices(true, false);
            }
            
            // As the first entry, this DsSerial source is the one picked up by SourceUsed =
            // Sources[0] below.
            Sources.Add(source1);

            // An alternative source with the same 9600 8N1 settings. The first source is the one
            // selected by default.
            var source2 = new DsSerialLinux
            {
                Serial =
                {
                    BaudRate = 9600,
                    DataBits = 8,
                    Parity = Parity.None,
                    StopBits = StopBits.One
                },
                DataProcessorType = DataProcessorTypes.StringCommands
            };
           
            // Added second, so it is used only if SourceUsed is changed to it after construction.
            Sources.Add(source2);
            
            // Set Source used ...

            SourceUsed = Sources[0];

            // One change flag and one name slot per channel. Names start as null, which
            // CheckDatasetChange treats as "no dataset yet".
            DatasetChange.AddRange(new bool[2]);
            DatasetName.AddRange(new string[2]);
            // Runs last, after the sensors and channel slots exist.
            CreateDataToMultiSql();
        }

        /// <summary>
        /// Accepts any file without inspecting it.
        /// </summary>
        public override bool PreCheckFile(string file)
        {
            return true;
        }

        /// <summary>
        /// Returns true without doing anything.
        /// </summary>
        public override bool ActionAfterStart()
        {
            return true;
        }

        /// <summary>
        /// Nothing to release or send before stopping.
        /// </summary>
        public override void ActionBeforeStop()
        {
            
        }

        /// <summary>
        /// Builds the INSERT header per channel. Channel 1 has 14 cell columns and channel 2 only
        /// 4, which must stay in step with the values appended in ConvertGraphicData.
        /// </summary>
        public override void CreateDbMultiInsertStart(int channelId)
        {
            // channelId indexes DbDataTableList and DbDataMultiInsert, so only 0 and 1 are
            // expected. Any other value leaves the column list empty.
            var sql = "INSERT INTO " + DbDataTableList[channelId];

            // Both cases begin with `Date` and end with `Break`,`BreakName`. Channel 1 lists 23
            // columns: Date, six measurements, 14 cells and the two break columns. Channel 2 lists
            // 13.
            switch (channelId)
            {
                // Channel 1 header. Its 22 columns after `Date` must equal the 22 values
                // ConvertGraphicData appends into vals.
                case 0:
                    sql += " (`Date`";
                    sql +=
                        ", `Input Voltage`,`Output Voltage`";
                    sql +=
                        ", `Output Current`,`Output Capacity`,`Power`,`Battery Temperature`,`Cell 1`,`Cell 2`";
                    sql +=
                        ", `Cell 3`,`Cell 4`,`Cell 5`,`Cell 6`,`Cell 7`";
                    sql +=
                        ", `Cell 8`,`Cell 9`,`Cell 10`,`Cell 11`,`Cell 12`,`Cell 13`,`Cell 14`";
                    sql +=
                        ", `Break`,`BreakName`) VALUES ";
                    break;
                // Channel 2 header with only `Cell 1` to `Cell 4`. That leaves 12 columns after
                // `Date`, matching the 12 values appended into vals2.
                case 1:
                    sql += " (`Date`";
                    sql +=
                        ", `Input Voltage`,`Output Voltage`";
                    sql +=
                        ", `Output Current`,`Output Capacity`,`Power`,`Battery Temperature`,`Cell 1`,`Cell 2`";
                    sql +=
                        ", `Cell 3`,`Cell 4`";
                    sql +=
                        ", `Break`,`BreakName`) VALUES ";
                    break;
            }

            // Hands the header to this channel's multi-insert buffer. ConvertGraphicData later
            // adds rows to the same buffer through AddTimeValue and AddValues.
            DbDataMultiInsert[channelId].Begin(sql);
        }

        /// <summary>
        /// No request is sent on a timer. This class only reacts to frames it receives.
        /// </summary>
        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Raw data gets no special handling here. Frames are processed through the validity and
        /// conversion hooks instead.
        /// </summary>
        public override void HandleRawData(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// A frame counts as valid only if it is exactly 140 characters, starts with a form feed
        /// (12), ends with a carriage return (13) and holds nothing but hex digits besides those
        /// two. Every later Substring offset relies on this, so a shorter frame would otherwise
        /// throw in int.Parse or Substring.
        /// </summary>
        public override bool CheckValidData(DataPackage dataPackage)
        {
            // The regex matches any character outside hex digits, \r and \f, so a count of zero
            // means the whole payload can be parsed as hex.
            bool valid = dataPackage.DataString.Length  == 140
                         && dataPackage.DataString[0] == 12
                         && dataPackage.DataString[139] == 13
                         && Regex.Matches(dataPackage.DataString, @"([^a-fA-F0-9\r\f])").Count == 0;

            // A rejected frame is only logged here as a warning. HandleInvalidData logs the full
            // payload.
            if (!valid)
            {
                Logger.Device.LogWarning("UDP40 - CheckValidData = false");
            }

            // True only if all four conditions hold. The && chain stops at the first failing one,
            // so a short string never reaches the index 139 check.
            return valid;
        }

        /// <summary>
        /// Frames carry no header line, so there is nothing to handle.
        /// </summary>
        public override void HandleHeaderLine(DataPackage dataPackage)
        { 
        }

        /// <summary>
        /// The database schema is not extended at runtime. The columns are fixed by the INSERT
        /// headers above.
        /// </summary>
        public override void ExtendDatabase(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// Sensors are never reconfigured from incoming data. The sensor list built in the
        /// constructor stays fixed.
        /// </summary>
        public override void SensorReconfig(DataPackage dataPackage)
        {
            
        } 

        /// <summary>
        /// A frame is logged when either channel is in one of the listed modes. The other channel
        /// may still be idle, and ConvertGraphicData then skips it through its own opmode check.
        /// </summary>
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            // This mode list must match the one in CheckDatasetChange, or a frame could be logged
            // without the dataset state being tracked for it.
            int[] ops = { 1, 2, 5, 7, 8, 9 };

            // Channel 1's mode is the two hex characters at 9 and channel 2's at 95, so "01" at
            // offset 9 gives mode 1.
            int opmode = int.Parse(dataPackage.DataString.Substring(9, 2), NumberStyles.HexNumber);
            // Channel 2's mode sits 86 characters after channel 1's. This offset is repeated in
            // CheckDatasetChange, GetDatasetName and ConvertGraphicData.
            int opmode2 = int.Parse(dataPackage.DataString.Substring(95, 2), NumberStyles.HexNumber);


            // Only one channel needs a listed mode. For example, mode 1 on channel 1 and 0 on
            // channel 2 passes, while 0 and 3 fails.
            bool valid = ops.Contains(opmode) || ops.Contains(opmode2);

            // A frame rejected here produces only this warning. No dataset state is updated for
            // it, since CheckDatasetChange then does not see it.
            if (!valid)
            {
                Logger.Device.LogWarning("UDP40 - CheckValidLogData = false");
            } 
            return valid;
        }    
        
        /// <summary>
        /// No preparation is needed before conversion.
        /// </summary>
        public override void PreConvert(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// Decides, per channel, whether this frame starts a new named session. GetDatasetName and
        /// ConvertGraphicData read the resulting DatasetChange flags, so this must run before them.
        /// </summary>
        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            // The same list as in CheckValidLogData. A mode outside it, such as 3, never opens a
            // dataset even if that frame is logged because of the other channel.
            int[] ops = { 1, 2, 5, 7, 8, 9 };

            // Reused for both channels and reset between them.
            var changed = false;

            // Channel 1's mode, status and cycle are consecutive two-character hex fields at
            // offsets 9, 11 and 13. For example, "010203" gives mode 1, status 2, cycle 3.
            int opmode = int.Parse(dataPackage.DataString.Substring(9, 2), NumberStyles.HexNumber);
            int status = int.Parse(dataPackage.DataString.Substring(11, 2), NumberStyles.HexNumber);
            int cycle = int.Parse(dataPackage.DataString.Substring(13, 2), NumberStyles.HexNumber);

            // Channel 2's mode and status sit at 95 and 97. Channel 2 has no cycle field in this
            // layout.
            int opmode2 = int.Parse(dataPackage.DataString.Substring(95, 2), NumberStyles.HexNumber);
            int status2 = int.Parse(dataPackage.DataString.Substring(97, 2), NumberStyles.HexNumber);

    
            // A channel whose mode is not in the list never starts a dataset and keeps
            // DatasetChange false.
            if (ops.Contains(opmode))
            {
                // A new dataset starts on the first named frame, on any change of mode, status or
                // cycle, or after a gap of more than 10 seconds. lastOkData starts at
                // DateTime.MinValue, so the very first frame always exceeds the gap.
                changed = (DatasetName[0] == null || opmode != lastOpMode[0] || status != lastStatus[0] || cycle != lastCycle[0]) | (DateTime.Now.Subtract(lastOkData[0]).TotalSeconds > 10);
                // Example: mode 1 and status 2 arrive again 2 seconds after the previous frame, so
                // nothing changes. If status becomes 3 on the next frame, a new dataset is logged
                // here.
                if (changed) Logger.Device.LogVerbose("UDP40 - New Dataset on Channel 1");
            }

            // Written on every call, so the flag from the previous frame never carries over, even
            // for an idle channel.
            DatasetChange[0] = changed;


            // Reset so that channel 1's result cannot leak into channel 2's flag.
            changed = false;

            // The non-short-circuit | in the condition below evaluates the time check too, but the
            // result is the same as with ||.
            if (ops.Contains(opmode2))
            {
                // Channel 2 has no cycle field here, so only mode, status and the 10-second gap
                // can split its sessions.
                changed = (DatasetName[1] == null || opmode2 != lastOpMode[1] || status2 != lastStatus[1]) | (DateTime.Now.Subtract(lastOkData[1]).TotalSeconds > 10);
                // Logged only on the frame that opens the dataset, not on the rows that follow it.
                if (changed) Logger.Device.LogVerbose("UDP40 - New Dataset on Channel 2");
            }

            DatasetChange[1] = changed;

            // The last values are stored for both channels even when a channel is idle. A channel
            // returning from an unlisted mode therefore registers a mode change.
            lastOpMode[0] = opmode;
            // Stored even when the mode is unlisted or 0. A charge that ends through an idle state
            // therefore always opens a new dataset when it resumes.
            lastOpMode[1] = opmode2;

            // Status is tracked for both channels in the same way as mode.
            lastStatus[0] = status;
            lastStatus[1] = status2;
            // Only channel 1 has a cycle to remember. lastCycle has a single slot.
            lastCycle[0] = cycle;

            // Both timestamps are refreshed on every frame that reaches this method, so the
            // 10-second rule only fires after a pause in valid frames, not after a pause in one
            // channel's activity.
            lastOkData[0] = DateTime.Now;
            lastOkData[1] = DateTime.Now;
            

            // True if either channel starts a new dataset on this frame.
            return (DatasetChange[0] || DatasetChange[1]);
        }

        /// <summary>
        /// Maps a mode and status pair to a readable session name. Unknown pairs keep the fallback
        /// text with both numbers, so they never produce an empty name.
        /// </summary>
        private string DecodeName(int mode, int status)
        {
            // The fallback covers any status not listed for modes 1, 2 and 5. Mode 1 with status
            // 13 gives "Undefined (Mode : 1 - Status : 13)". Modes outside the logged list never
            // reach this method, because their DatasetChange flag stays false.
            var name = $"Undefined (Mode : {mode} - Status : {status})";
            // Modes 1, 2 and 5 choose their name by status. Modes 7, 8 and 9 have one fixed name
            // each.
            switch (mode)
            {
                // Charge programmes, status 0 to 12.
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
                            // Modes 7, 8 and 9 ignore the status byte entirely.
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
                // Discharge programmes, status 0 to 7.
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
                // Mode 5 names the way a programme finished, status 0 to 10, so a finish counts as
                // its own dataset.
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
            // Never null or empty. Either a listed name or the fallback text is returned.
            return name;
        }
        
        /// <summary>
        /// Only channels flagged by CheckDatasetChange get a new name. Other channels keep the
        /// previous name so that later rows can be grouped under it.
        /// </summary>
        public override void GetDatasetName(DataPackage dataPackage)
        {
            // Reads the same frame and offsets as CheckDatasetChange, so the name always describes
            // the values that triggered the change.
            int opmode = int.Parse(dataPackage.DataString.Substring(9, 2), NumberStyles.HexNumber);
            int status = int.Parse(dataPackage.DataString.Substring(11, 2), NumberStyles.HexNumber);
            // The cycle is used only as a suffix for channel 1's name.
            int cycle = int.Parse(dataPackage.DataString.Substring(13, 2), NumberStyles.HexNumber);

            int opmode2 = int.Parse(dataPackage.DataString.Substring(95, 2), NumberStyles.HexNumber);
            int status2 = int.Parse(dataPackage.DataString.Substring(97, 2), NumberStyles.HexNumber);
           

            // DatasetName[0] is overwritten only here. Between changes it keeps the last name, and
            // CheckDatasetChange uses that name's non-null state.
            if (DatasetChange[0]) {
                DatasetName[0] = DecodeName(opmode, status);
                // A non-zero cycle is appended, e.g. mode 1, status 2, cycle 3 gives "Normal
                // Charge Cycle : 3".
                if (cycle != 0) DatasetName[0] += " Cycle : "+cycle;

                Logger.Device.LogVerbose("UDP40 - Dataset Name for Ch1 : "+DatasetName[0]);
            }
              
            // No cycle suffix is added for channel 2, since its frame section has no cycle field.
            if (DatasetChange[1])
            {
                DatasetName[1] = DecodeName(opmode2, status2);
                Logger.Device.LogVerbose("UDP40 - Dataset Name for Ch2 : " + DatasetName[1]);
            }


        }

        /// <summary>
        /// Every frame passes, so frames with an idle channel are filtered inside
        /// ConvertGraphicData by opmode.
        /// </summary>
        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            return true;
        }

        /// <summary>
        /// Decodes both channels from the fixed-offset hex fields and queues one row per active
        /// channel. The value order must match the column list built in CreateDbMultiInsertStart.
        /// </summary>
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            // One builder per channel. Each becomes the value list of one row, without the Date
            // value.
            var vals = new StringBuilder();
            var vals2 = new StringBuilder();

            // Both modes are parsed again here only to decide which channel gets a row.
            int opmode = int.Parse(dataPackage.DataString.Substring(9, 2), NumberStyles.HexNumber);
            int opmode2 = int.Parse(dataPackage.DataString.Substring(95, 2), NumberStyles.HexNumber);

            // Voltages, currents and cell voltages are sent in thousandths, e.g. "3A98" = 15000,
            // which becomes 15.0 V.
            double inputVoltage = int.Parse(dataPackage.DataString.Substring(5, 4), NumberStyles.HexNumber);
            // Dividing by 1000 turns thousandths into whole units, e.g. 12600 becomes 12.6 V.
            inputVoltage /= 1000;
            double outputVoltage = int.Parse(dataPackage.DataString.Substring(15, 4), NumberStyles.HexNumber);
            outputVoltage /= 1000;
            double outputCurrent = int.Parse(dataPackage.DataString.Substring(19, 4), NumberStyles.HexNumber);
            outputCurrent /= 1000;
            // Power is derived rather than read, e.g. 12.6 V × 2.0 A = 25.2 W.
            double outputpower = outputCurrent* outputVoltage;
            // Capacity is taken as-is, in mAh, with no scaling.
            double outputCapacity = int.Parse(dataPackage.DataString.Substring(23, 4), NumberStyles.HexNumber);

            // Temperature is sent in tenths, e.g. "00FA" = 250, which becomes 25.0.
            double batTemp = int.Parse(dataPackage.DataString.Substring(27, 4), NumberStyles.HexNumber);
            // A raw value of 250 becomes 25.0 before the sign and unit bytes are applied.
            batTemp /= 10;

            // A sign byte of 0 at offset 31 makes the temperature negative.
            int tempSymbol = int.Parse(dataPackage.DataString.Substring(31, 2), NumberStyles.HexNumber);
            // Example: raw "00FA" with sign byte 0 gives -25.0. Any other sign byte leaves the
            // value positive.
            if (tempSymbol == 0) batTemp *= -1;

            // A unit byte of 1 at offset 33 means the value is in Fahrenheit and is converted to
            // Celsius, e.g. 77.0 gives (77 - 32) × 0.5556 = 25.0 °C. The sign is applied before
            // this conversion.
            tempSymbol = int.Parse(dataPackage.DataString.Substring(33, 2), NumberStyles.HexNumber);
            if (tempSymbol == 1) batTemp = (batTemp - 32) * 0.5555555555555556;

            // Cell n starts at offset 35 + 4 × (n - 1). Cell 14 therefore starts at 87 and ends at
            // 90, and channel 2's data begins at 91.
            double lcbCell1 = int.Parse(dataPackage.DataString.Substring(35, 4), NumberStyles.HexNumber);
            lcbCell1 /= 1000;
            double lcbCell2 = int.Parse(dataPackage.DataString.Substring(39, 4), NumberStyles.HexNumber);
            lcbCell2 /= 1000;
            double lcbCell3 = int.Parse(dataPackage.DataString.Substring(43, 4), NumberStyles.HexNumber);
            lcbCell3 /= 1000;
            double lcbCell4 = int.Parse(dataPackage.DataString.Substring(47, 4), NumberStyles.HexNumber);
            lcbCell4 /= 1000;
            double lcbCell5 = int.Parse(dataPackage.DataString.Substring(51, 4), NumberStyles.HexNumber);
            lcbCell5 /= 1000;
            double lcbCell6 = int.Parse(dataPackage.DataString.Substring(55, 4), NumberStyles.HexNumber);
            lcbCell6 /= 1000;
            double lcbCell7 = int.Parse(dataPackage.DataString.Substring(59, 4), NumberStyles.HexNumber);
            lcbCell7 /= 1000;
            double lcbCell8 = int.Parse(dataPackage.DataString.Substring(63, 4), NumberStyles.HexNumber);
            lcbCell8 /= 1000;
            double lcbCell9 = int.Parse(dataPackage.DataString.Substring(67, 4), NumberStyles.HexNumber);
            lcbCell9 /= 1000;
            double lcbCell10 = int.Parse(dataPackage.DataString.Substring(71, 4), NumberStyles.HexNumber);
            lcbCell10 /= 1000;
            double lcbCell11 = int.Parse(dataPackage.DataString.Substring(75, 4), NumberStyles.HexNumber);
            lcbCell11 /= 1000;
            double lcbCell12 = int.Parse(dataPackage.DataString.Substring(79, 4), NumberStyles.HexNumber);
            lcbCell12 /= 1000;
            double lcbCell13 = int.Parse(dataPackage.DataString.Substring(83, 4), NumberStyles.HexNumber);
            lcbCell13 /= 1000;
            double lcbCell14 = int.Parse(dataPackage.DataString.Substring(87, 4), NumberStyles.HexNumber);
            lcbCell14 /= 1000;

            // Channel 2 repeats channel 1's layout starting at offset 91, but it has only four
            // cell fields, ending at offset 134 just before the trailing characters.
            double inputVoltage2 = int.Parse(dataPackage.DataString.Substring(91, 4), NumberStyles.HexNumber);
            // Channel 2's input voltage is scaled like channel 1's.
            inputVoltage2 /= 1000;
            // Output voltage and current follow the mode and status at 95 and 97, at 99 and 103.
            double ouputVoltage2 = int.Parse(dataPackage.DataString.Substring(99, 4), NumberStyles.HexNumber);
            ouputVoltage2 /= 1000;
            double ouputCurrent2 = int.Parse(dataPackage.DataString.Substring(103, 4), NumberStyles.HexNumber);
            ouputCurrent2 /= 1000;
            // Channel 2 power is derived like channel 1's, e.g. 8.4 V × 1.5 A = 12.6 W.
            double ouputpower2 = ouputVoltage2*ouputCurrent2;
            double outputCapacity2 = int.Parse(dataPackage.DataString.Substring(107, 4), NumberStyles.HexNumber);

            // Channel 2 temperature at 111, with its sign byte at 115 and unit byte at 117,
            // handled exactly like channel 1's.
            double batTemp2 = int.Parse(dataPackage.DataString.Substring(111, 4), NumberStyles.HexNumber);
            batTemp2 /= 10;

            // A sign byte of 0 negates channel 2's temperature.
            tempSymbol = int.Parse(dataPackage.DataString.Substring(115, 2), NumberStyles.HexNumber);
            if (tempSymbol == 0) batTemp2 *= -1;

            // A unit byte of 1 triggers the same Fahrenheit to Celsius conversion as on channel 1.
            tempSymbol = int.Parse(dataPackage.DataString.Substring(117, 2), NumberStyles.HexNumber);
            if (tempSymbol == 1) batTemp2 = (batTemp2 - 32)*0.5555555555555556;

            // Channel 2 cell n starts at offset 119 + 4 × (n - 1). Cell 4 starts at 131.
            double lcbCell1_2 = int.Parse(dataPackage.DataString.Substring(119, 4), NumberStyles.HexNumber);
            lcbCell1_2 /= 1000;
            double lcbCell2_2 = int.Parse(dataPackage.DataString.Substring(123, 4), NumberStyles.HexNumber);
            lcbCell2_2 /= 1000;
            double lcbCell3_2 = int.Parse(dataPackage.DataString.Substring(127, 4), NumberStyles.HexNumber);
            lcbCell3_2 /= 1000;
            double lcbCell4_2 = int.Parse(dataPackage.DataString.Substring(131, 4), NumberStyles.HexNumber);
            lcbCell4_2 /= 1000;  

            // An opmode of 0 means the channel is idle, and no row is written for it.
            if (opmode > 0)
            {
                // The en-GB culture forces a dot as the decimal separator, independent of the
                // machine's locale, so the SQL literals parse the same everywhere. The leading
                // comma separates these values from the Date value written by AddTimeValue.
                vals.Append(",'" + inputVoltage.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                // Each value is quoted and followed by a comma. The comma after the last cell
                // separates it from the break columns.
                vals.Append("'" + outputVoltage.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals.Append("'" + outputCurrent.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");   
                // Capacity comes before power here to match the column order `Output
                // Capacity`,`Power`.
                vals.Append("'" + outputCapacity.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                // Written in the `Power` position, after capacity, as the header requires.
                vals.Append("'" + outputpower.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");                        
                // The temperature here already includes the sign and any Fahrenheit conversion.
                vals.Append("'" + batTemp.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals.Append("'" + lcbCell1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals.Append("'" + lcbCell2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals.Append("'" + lcbCell3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals.Append("'" + lcbCell4.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals.Append("'" + lcbCell5.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals.Append("'" + lcbCell6.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals.Append("'" + lcbCell7.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals.Append("'" + lcbCell8.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals.Append("'" + lcbCell9.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals.Append("'" + lcbCell10.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals.Append("'" + lcbCell11.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals.Append("'" + lcbCell12.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',"); 
                vals.Append("'" + lcbCell13.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                // The 14th cell value. This is the last of the 20 measurement values for channel
                // 1.
                vals.Append("'" + lcbCell14.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
               
               
                // The Break marker and name are written only on the first row of a dataset. All
                // other rows get NULL in both columns.
                if (DatasetChange[0])
                {
                    // Example: a new dataset named "Normal Charge Cycle : 3" appends '1','Normal
                    // Charge Cycle : 3'. A channel in a mode above 0 but outside the logged list
                    // never gets here and always writes NULLs.
                    vals.Append("'1','" + DatasetName[0] + "'");
                }
                else
                {
                    // Ongoing rows carry no break marker, so only the first row of a session holds
                    // its name.
                    vals.Append("NULL,NULL");
                }


                // The timestamp is added before the values so that the row lines up with the
                // `Date` column first.
                DbDataMultiInsert[0].AddTimeValue(dataPackage.ReceiveTime);
                // The row is only queued in the channel's multi-insert buffer, which was opened by
                // CreateDbMultiInsertStart.
                DbDataMultiInsert[0].AddValues(vals.ToString());

            }

            // Channel 2 goes to its own table, through DbDataMultiInsert[1], with a shorter column
            // list.
            if (opmode2 > 0)
            {
                // Same format as channel 1 but with only four cells. The result is 10 measurement
                // values plus the two break columns.
                vals2.Append(",'" + inputVoltage2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                vals2.Append("'" + ouputVoltage2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals2.Append("'" + ouputCurrent2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals2.Append("'" + outputCapacity2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals2.Append("'" + ouputpower2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals2.Append("'" + batTemp2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals2.Append("'" + lcbCell1_2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals2.Append("'" + lcbCell2_2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals2.Append("'" + lcbCell3_2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                vals2.Append("'" + lcbCell4_2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");

                // Uses channel 2's own flag and name, independent of channel 1.
                if (DatasetChange[1])
                {
                    vals2.Append("'1','" + DatasetName[1] + "'");
                }
                else
                {
                    vals2.Append("NULL,NULL");
                }


                // Channel 2's row is timestamped with the same ReceiveTime as channel 1's row from
                // this frame.
                DbDataMultiInsert[1].AddTimeValue(dataPackage.ReceiveTime);
                DbDataMultiInsert[1].AddValues(vals2.ToString());
            }
            
             
        }

        /// <summary>
        /// Nothing is converted for non-graphic output.
        /// </summary>
        public override void ConvertNoGraphic(DataPackage dataPackage)
        {
           
        }

        /// <summary>
        /// No work is needed after conversion.
        /// </summary>
        public override void PostConvert(DataPackage dataPackage)
        {
           
        }

        /// <summary>
        /// Frames rejected by CheckValidLogData get no further handling beyond that method's
        /// warning.
        /// </summary>
        public override void HandleNoLogData(DataPackage dataPackage)
        {
            
        }

        public override void HandleInvalidData(DataPackage dataPackage)
        {
            // Logs the complete payload, so the rejected frame can be checked against the
            // 140-character layout.
            Logger.Device.LogWarning("UDP40 - Data invalid : "+dataPackage.DataString);
        }

        /// <summary>
        /// No toolbox is shown for this device.
        /// </summary>
        public override void ShowToolbox()
        {
           
        }

        /// <summary>
        /// Nothing is persisted. The configuration lives in the constructor.
        /// </summary>
        public override void SaveToXml()
        {
            
        }

        /// <summary>
        /// Nothing is loaded. Every setting comes from the constructor.
        /// </summary>
        public override void LoadFromXml()
        {
           
        }
    }
}
