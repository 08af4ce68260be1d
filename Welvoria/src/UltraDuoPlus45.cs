/*
 * Turns the fixed-layout hex text frames of a two-channel charger into per-channel SQL rows
 * through the DeviceBase framework. The constructor declares the sensors for each channel, the
 * serial sources and one dataset slot per channel. The overrides then handle each frame in stages:
 * a format check, a check that it is worth logging, dataset-change detection, dataset naming and
 * conversion into values for the multi-row inserts. Both channels are decoded from fixed offsets
 * in the same 147-character frame. CheckDatasetChange, GetDatasetName and ConvertGraphicData share
 * the DatasetChange and DatasetName lists and the private last-value arrays, so for one frame the
 * change check must run before naming, and naming before conversion, for the Break columns to
 * carry the current name. The column lists opened in CreateDbMultiInsertStart and the value
 * strings built in ConvertGraphicData must stay in the same order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.IO.Ports;
using System.Drawing;
using System.Linq;
using SolsaFen.Device;
using SyleNo;
using LvLogger;
using Welvoria.Properties;

namespace Welvoria
{
    /// <summary>
    /// Index 0 of every array and list in this class stands for sensor Channel 1 and index 1 for
    /// Channel 2. The same holds for DbDataMultiInsert, DatasetChange and DatasetName.
    /// </summary>
    public class UltraDuoPlus45 : DeviceBase
    {

        // member variables
        private readonly int[] lastOpMode;
        /// <summary>
        /// Holds the status byte from the previous frame for each channel: index 0 is read from
        /// offset 17 and index 1 from offset 103. Together with lastOpMode it lets
        /// CheckDatasetChange notice a switch of mode or status.
        /// </summary>
        private readonly int[] lastStatus;
        /// <summary>
        /// Holds one entry because only channel 1 has a cycle field (offset 19) that is read and
        /// compared. Channel 2 has no cycle tracking here.
        /// </summary>
        private readonly int[] lastCycle;
        /// <summary>
        /// Time of the previous frame seen by CheckDatasetChange, one entry per channel. Before the
        /// first frame it holds the default DateTime value.
        /// </summary>
        private readonly DateTime[] lastOkData;


        /// <summary>
        /// Constructor of the device
        /// </summary>
        public UltraDuoPlus45(
            string connStrinng,
            bool enumSource)
            : base(connStrinng)
        {
            // init variables
            this.lastOpMode = new Int32[2];
            // Two slots, one per channel, matching ChannelCount. CheckDatasetChange writes both
            // indexes on every call.
            this.lastStatus = new Int32[2];
            // Sized 1 on purpose: CheckDatasetChange only stores lastCycle[0], and reading index 1
            // would throw.
            this.lastCycle = new Int32[1];
            this.lastOkData = new DateTime[2];

            // intialize the device datas
            Title = "Ultra Duo Plus 45 (UDP 45)";
            Guid = Guid.Parse("{392AA494-56CB-44D9-A9BC-0AAA35AD0772}");
            Version = "1.0";
            LastUpdated = null;
            Developer = "Alex Muster";
            WebLink = String.Empty;
            Status = null;
            Description = "Computergesteuertes Universal-Schnellladegerät mit integriertem leichten Schaltnetzteil für 100 ... 240 V und 12 DC-Eingang. Damit ist dieses Ladegerät für alle Einsatzorte unterwegs und auch im Ausland (USA/Japan) optimal geeignet. Zwei gleichwertige unabhängige oder abhängige (CV-Verb. Modus) Ladeausgänge";
            Vendor = "Welvoria";
            VendorLink = "http://www.welvoria.de/";
            DeviceLink = String.Empty;
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            Image = Resources.Ultra_Duo_Plus_45;
            MetaTags = new List<string>();
            MetaTags.Add("Alex");
            MetaTags.Add("Welvoria");
            MetaTags.Add("UDP45");

            //Location Informations
            LocationName = "Beispielweg 1, 00000 Musterort, Germany";
            // The coordinates stay at zero and no waypoints are added, so the location is
            // described only by its name and these flags.
            LocationPhysical = true;
            LocationOutdoor = false;
            LocationStatic = true;
            LocationLatitude = 0;
            LocationLongitude = 0;
            LocationElevation = 0;
            LocationWaypoints = new List<object>();

            // config of channel / records
            ChannelCount = 2;

            // init the sensors
            Sensors = new List<Sensor>();
            // Channel 1 sensors use Order 1 to 20 in this sequence: input voltage, output voltage,
            // output current, capacity, power, temperature, then cells 1 to 14. ConvertGraphicData
            // appends its values in this sequence, and CreateDbMultiInsertStart lists the channel
            // 1 columns in it.
            var sensor = new SolsaFen.Device.Sensor
            {
                Title = "Input Voltage",
                Channel = 1,
                Order = 1,
                Guid = Guid.Parse("{8E3EC389-B2EE-4E8C-9119-77620E3D1914}"),
                Description = "input voltage[CH1]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Input
            };

            Sensors.Add(sensor);

            // Output voltage is the only sensor given DefaultWidth 2, together with a fixed blue
            // colour. The current and capacity sensors below get red and green.
            sensor = new Sensor
            {
                Title = "Output Voltage",
                Channel = 1,
                Order = 2,
                Guid = Guid.Parse("{F94ABE87-3F20-4049-950E-991654C346F8}"),
                Description = "output voltage[CH1]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                DefaultWidth = 2,
                DefaultColor = Color.Blue,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Output
            };

            Sensors.Add(sensor);

            // The stored value is the raw field divided by 1000. For example '09C4' = 2500 becomes
            // 2.5.
            sensor = new Sensor
            {
                Title = "Output Current",
                Channel = 1,
                Order = 3,
                Guid = Guid.Parse("{145D34A9-2667-484B-A014-8A28AA0AB649}"),
                Description = "output current[CH1]",
                ValueUnitName = "Strom",
                ValueUnit = "A",
                ValueSymbol = "I",
                DefaultColor = Color.Red,
                TypeBase = SensorTypesBase.Current,
                TypeDetail = SensorTypesDetail.Area5
            };

            Sensors.Add(sensor);

            // Stored as the raw integer field with no scaling, unlike the voltages and the
            // current.
            sensor = new Sensor
            {
                Title = "Output Capacity",
                Channel = 1,
                Order = 4,
                Guid = Guid.Parse("{02681CC0-71FC-4257-AC34-39000BBB5A95}"),
                Description = "output capacity[CH1]",
                ValueUnitName = "Ladung",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                DefaultColor = Color.Green,
                TypeBase = SensorTypesBase.Capacity,
                TypeDetail = SensorTypesDetail.Ch1
            };

            Sensors.Add(sensor);

            // Not a field of the frame. ConvertGraphicData computes it as output voltage times
            // output current after both are scaled.
            sensor = new Sensor
            {
                Title = "Power",
                Channel = 1,
                Order = 5,
                Guid = Guid.Parse("{BBD68BA7-1678-4F2D-B282-FCC5088D6CD9}"),
                Description = "Power for Channel 1",
                ValueUnitName = "Power",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.Ch3
            };

            Sensors.Add(sensor);

            // The value is stored after ConvertGraphicData has applied the frame's sign byte and
            // unit flag to the raw tenths.
            sensor = new Sensor
            {
                Title = "Battery Temperature",
                Channel = 1,
                Order = 6,
                Guid = Guid.Parse("{CCB12A27-A8A3-4268-AB24-534FD490BD28}"),
                Description = "battery temperature[CH1]",
                ValueUnitName = "Temperatur",
                ValueUnit = "°C",
                ValueSymbol = "T",
                TypeBase = SensorTypesBase.Temperature,
                TypeDetail = SensorTypesDetail.None
            };

            Sensors.Add(sensor);

            // All 14 cells of channel 1 carry OneAxisGroup 1, but only this first cell sets
            // OneAxisName.
            sensor = new Sensor
            {
                Title = "Cell 1",
                Channel = 1,
                Order = 7,
                Guid = Guid.Parse("{9C1D99C9-6787-467C-BF2D-07FBE54C5E50}"),
                Description = "lcb cell voltage[CH1] 1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Cell 1-14",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Area1
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Cell 2",
                Channel = 1,
                Order = 8,
                Guid = Guid.Parse("{562F1DDD-59D4-4EED-A727-C3799ACD974C}"),
                Description = "lcb cell voltage[CH1] 2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Area1
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Cell 3",
                Channel = 1,
                Order = 9,
                Guid = Guid.Parse("{0B398BB2-581F-4F02-82BC-D3E4F86BB73F}"),
                Description = "lcb cell voltage[CH1] 3",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Area1
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Cell 4",
                Channel = 1,
                Order = 10,
                Guid = Guid.Parse("{115BD0C8-11BB-46C6-BFAA-F50ECA426947}"),
                Description = "lcb cell voltage[CH1] 4",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Area1
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Cell 5",
                Channel = 1,
                Order = 11,
                Guid = Guid.Parse("{BEBEC05E-B4F6-4CE2-AA7A-0510742128FE}"),
                Description = "lcb cell voltage[CH1] 5",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Area1
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Cell 6",
                Channel = 1,
                Order = 12,
                Guid = Guid.Parse("{E7FF46D7-316C-4BE9-98CC-E8A8B13DD36D}"),
                Description = "lcb cell voltage[CH1] 6",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Area1
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Cell 7",
                Channel = 1,
                Order = 13,
                Guid = Guid.Parse("{4A9369A5-8023-4D36-A770-52E9576DA8BF}"),
                Description = "lcb cell voltage[CH1] 7",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Area1
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Cell 8",
                Channel = 1,
                Order = 14,
                Guid = Guid.Parse("{FB1332F5-7FE8-44DD-B590-6A612E043DC9}"),
                Description = "lcb cell voltage[CH1] 8",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Area1
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Cell 9",
                Channel = 1,
                Order = 15,
                Guid = Guid.Parse("{245268A3-1032-4EF9-B847-D4E0925BFB8F}"),
                Description = "lcb cell voltage[CH1] 9",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Area1
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Cell 10",
                Channel = 1,
                Order = 16,
                Guid = Guid.Parse("{4217F3B0-8AA3-459D-88EA-CE89575E875E}"),
                Description = "lcb cell voltage[CH1] 10",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Area1
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Cell 11",
                Channel = 1,
                Order = 17,
                Guid = Guid.Parse("{ECB377D8-C76D-41E0-BB37-7A2B12308FA5}"),
                Description = "lcb cell voltage[CH1] 11",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Area1
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Cell 12",
                Channel = 1,
                Order = 18,
                Guid = Guid.Parse("{C8BF31CD-83A7-4BDF-8B59-79E7B03BD5D8}"),
                Description = "lcb cell voltage[CH1] 12",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Area1
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Cell 13",
                Channel = 1,
                Order = 19,
                Guid = Guid.Parse("{F120B4CE-4CF6-46FE-A143-93E6AFA6E593}"),
                Description = "lcb cell voltage[CH1] 13",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Area1
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Cell 14",
                Channel = 1,
                Order = 20,
                Guid = Guid.Parse("{5E6A3B01-1730-459D-8C6D-CE371B8A7602}"),
                Description = "lcb cell voltage[CH1] 14",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Area1
            };

            Sensors.Add(sensor);

            // Channel 2 repeats the first six channel 1 sensors with their own Guids, then adds
            // only cells 1 to 4. That gives 10 sensors against channel 1's 20, matching the
            // shorter channel 2 column list.
            sensor = new Sensor
            {
                Title = "Input Voltage",
                Channel = 2,
                Order = 1,
                Guid = Guid.Parse("{F5AC531C-DACE-4BF2-87BA-4FD151B3E76B}"),
                Description = "input voltage[CH2]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Input
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Output Voltage",
                Channel = 2,
                Order = 2,
                Guid = Guid.Parse("{2A92B59C-3C61-4CB9-8E27-97B14D219863}"),
                Description = "output voltage[CH2]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                DefaultWidth = 2,
                DefaultColor = Color.Blue,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Output
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Output Current",
                Channel = 2,
                Order = 3,
                Guid = Guid.Parse("{EEEEC27F-DBC7-4CBC-B3F2-B8075EA9B442}"),
                Description = "output current[CH2]",
                ValueUnitName = "Strom",
                ValueUnit = "A",
                ValueSymbol = "I",
                DefaultColor = Color.Red,
                TypeBase = SensorTypesBase.Current,
                TypeDetail = SensorTypesDetail.Area5
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Output Capacity",
                Channel = 2,
                Order = 4,
                Guid = Guid.Parse("{932EDA5B-7AD7-4995-8441-96A348DE4EC5}"),
                Description = "output capacity[CH2]",
                ValueUnitName = "Ladung",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                DefaultColor = Color.Green,
                TypeBase = SensorTypesBase.Capacity,
                TypeDetail = SensorTypesDetail.Ch1
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Power",
                Channel = 2,
                Order = 5,
                Guid = Guid.Parse("{2546D735-5B70-49D8-8A96-F2EED58CA037}"),
                Description = "Power for Channel 1",
                ValueUnitName = "Power",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.Ch3
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Battery Temperature",
                Channel = 2,
                Order = 6,
                Guid = Guid.Parse("{FE024D7B-D15A-47DB-B69E-E3509EB3728A}"),
                Description = "battery temperature[CH2]",
                ValueUnitName = "Temperatur",
                ValueUnit = "°C",
                ValueSymbol = "T",
                TypeBase = SensorTypesBase.Temperature,
                TypeDetail = SensorTypesDetail.None
            };


            Sensors.Add(sensor);

            // The first channel 2 cell is again the only cell that carries the shared axis name.
            sensor = new Sensor
            {
                Title = "Cell 1",
                Channel = 2,
                Order = 7,
                Guid = Guid.Parse("{4D3FDC0D-3196-494D-A59A-F70C299B0F98}"),
                Description = "lcb cell voltage[CH2] 1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Cell 1-4",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Area1
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Cell 2",
                Channel = 2,
                Order = 8,
                Guid = Guid.Parse("{A131909D-533A-4436-B36B-26A414F38ED0}"),
                Description = "lcb cell voltage[CH2] 2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Area1
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Cell 3",
                Channel = 2,
                Order = 9,
                Guid = Guid.Parse("{57DA93F7-F2DE-461A-BA79-1D0A97523106}"),
                Description = "lcb cell voltage[CH2] 3",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Area1
            };

            Sensors.Add(sensor);

            sensor = new Sensor
            {
                Title = "Cell 4",
                Channel = 2,
                Order = 10,
                Guid = Guid.Parse("{F18E0F5D-8F5E-4AC0-BAC8-2256AD8FD435}"),
                Description = "lcb cell voltage[CH2] 4",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Area1
            };

            Sensors.Add(sensor);

            // init the datasource and use the first deiced as active source
            Sources = new List<DsCore>();

            // Primary source: 9600 baud, 8 data bits, no parity, one stop bit, with a custom data
            // processor. Its end character is the one CheckValidData requires at index 146 of
            // every frame.
            var serialSrc = new DsSerial
            {
                Baudrate = 9600,
                DataBits = 8,
                Parity = Parity.None,
                StopBits = StopBits.One,
                DataProcessorType = DataProcessorTypes.Custom,
                DataProcCustomEnd = "\u0006"
            };

            // With enumSource false, construction skips the UpdateDevices call on the serial
            // source.
            if (enumSource)
            {
                serialSrc.UpdateDevices(true, false);
            }

            // Added first, so Sources[0] below refers to this DsSerial.
            Sources.Add(serialSrc);

            // Second source with the same line settings, set through its Serial property rather
            // than an object initializer.
            DsSerialLinux coreLinux = new DsSerialLinux();
            coreLinux.Serial.BaudRate = 9600;
            coreLinux.Serial.DataBits = 8;
            coreLinux.Serial.Parity = Parity.None;
            coreLinux.Serial.StopBits = StopBits.One;
            coreLinux.DataProcessorType = DataProcessorTypes.Custom;
            // Same end character as the first source, so frames from either source satisfy the
            // index 146 check in CheckValidData.
            coreLinux.DataProcCustomEnd = "\u0006";

            Sources.Add(coreLinux);

            // The order of the Add calls decides the default: the DsSerial becomes SourceUsed and
            // the Linux source remains in Sources.
            SourceUsed = Sources[0];

            // One change flag per channel, all false at first. These slots must exist because
            // CheckDatasetChange, GetDatasetName and ConvertGraphicData index [0] and [1]
            // directly.
            DatasetChange.AddRange(new bool[2]);
            // One dataset name per channel, null at first. A null name makes CheckDatasetChange
            // report a new dataset on that channel's first frame in a listed mode.
            DatasetName.AddRange(new string[2]);

            // Called last, after ChannelCount, Sensors and the dataset slots are set up.
            CreateDataToMultiSql();
        }


        /// <summary>
        /// Optional, if file or sourcen shouldn't be used, return false
        /// This method checks, if the file is right for this device...
        /// </summary>
        /// <param name="file">complete file path with extention</param>
        /// <returns>true, if file is accept, else false</returns>
        public override bool PreCheckFile(string file)
        {
            // Accepts every file; no content check is made.
            return true;
        }


        /// <summary>
        /// Optional actions after threads are started
        /// </summary>
        public override bool ActionAfterStart()
        {
            // Reports success without doing any work.
            return true;
        }


        /// <summary>
        /// Optional actions before process is stopping
        /// </summary>
        public override void ActionBeforeStop()
        {
        }


        /// <summary>
        /// Prepare Data to Multi Sql Insert
        /// </summary>
        /// <param name="channelId">id of channel</param>
        public override void CreateDbMultiInsertStart(Int32 channelId)
        {
            // define the insert command for the sensor data
            var data = "INSERT INTO " + DbDataTableList[channelId];
            // channelId 0 is charger channel 1 with 14 cell columns, and 1 is channel 2 with 4.
            // Any other id leaves the statement as just the INSERT INTO table prefix.
            switch (channelId)
            {
                case 0:
                    data += " (`Date`";
                    data += ", `Input Voltage`,`Output Voltage`";
                    data += ", `Output Current`,`Output Capacity`,`Power`,`Battery Temperature`,`Cell 1`,`Cell 2`";
                    data += ", `Cell 3`,`Cell 4`,`Cell 5`,`Cell 6`,`Cell 7`";
                    data += ", `Cell 8`,`Cell 9`,`Cell 10`,`Cell 11`,`Cell 12`,`Cell 13`,`Cell 14`";
                    // Break and BreakName receive '1' and the dataset name on the first row of a
                    // new dataset, and NULL otherwise, as built in ConvertGraphicData.
                    data += ", `Break`,`BreakName`) VALUES ";
                    break;

                case 1:
                    data += " (`Date`";
                    data += ", `Input Voltage`,`Output Voltage`";
                    data += ", `Output Current`,`Output Capacity`,`Power`,`Battery Temperature`,`Cell 1`,`Cell 2`";
                    data += ", `Cell 3`,`Cell 4`";
                    // Channel 2 has 10 value columns before Break, one per sensor, in the same
                    // order as channel 1's first ten.
                    data += ", `Break`,`BreakName`) VALUES ";
                    break;
            }

            // The column list goes to the builder for this channel. ConvertGraphicData later adds
            // the time and value string of each frame to DbDataMultiInsert at the same index.
            DbDataMultiInsert[channelId].Begin(data);
        }



        #region virtual Method Implementations


        /// <summary>
        /// Optional implementation to request device data with timer event
        /// </summary>
        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
        }


        /// <summary>
        /// Handle the received data without saving
        /// </summary>
        public override void HandleRawData(DataPackage dataPackage)
        {
        }


        /// <summary>
        /// Check datapackage if the data is for this device
        /// </summary>
        public override bool CheckValidData(DataPackage dataPackage)
        {
            // check if data is correct from controlling device (data reader)
            var isValid = ((dataPackage.DataString.Length == 147)
                && (dataPackage.DataString[0] == '\f')
                && (dataPackage.DataString[146] == '\x6')
                && (Regex.Matches(dataPackage.DataString, @"([^a-fA-F0-9\r\x0C\x06])").Count == 0));

            // At this point a frame counts as valid only if it meets four conditions. It is
            // exactly 147 characters long, starts with '\f' and has '\x6' at index 146. Every
            // other character is a hex digit, a carriage return or one of those two control
            // characters. Every fixed offset read by the later methods (up to index 140) lies
            // inside such a frame.
            if (!isValid)
            {
                Logger.Device.LogWarning("UDP45 - CheckValidData = false");
            }

            // The warning above has already been written, and the result is returned without
            // further handling of the frame here.
            return isValid;
        }


        /// <summary>
        /// Handle the line and calc the sensorvalues
        /// </summary>
        public override void HandleHeaderLine(DataPackage dataPackage)
        {
        }


        /// <summary>
        /// Optional for extending database with additional columns
        /// in this mehod u can modify the database definition of the device table
        /// </summary>
        /// <param name="dataPackage">first data package to spread to sensor number</param>
        public override void ExtendDatabase(DataPackage dataPackage)
        {
        }


        /// <summary>
        /// Optional for modify sensor config
        /// for example modify channels or colors
        /// </summary>
        public override void SensorReconfig(DataPackage dataPackage)
        {
        }


        /// <summary>
        /// Check datapackage if the data is logable for the device
        /// </summary>
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            // Modes that make a frame loggable: 1, 2, 5, 7, 8 and 9. These are the same set
            // CheckDatasetChange uses and the modes DecodeName names as charge, discharge, finish,
            // balance, tyre heater and motor.
            var opModes = new Int32[] { 0x01, 0x02, 0x05, 0x07, 0x08, 0x09 };

            // get mode of channel
            var opMode = Int32.Parse(dataPackage.DataString.Substring(15, 2), NumberStyles.HexNumber);
            // Channel 2's mode byte sits at offset 101, 86 characters after channel 1's at offset
            // 15. That is the same distance as between the two input voltage fields (11 and 97).
            var opMode2 = Int32.Parse(dataPackage.DataString.Substring(101, 2), NumberStyles.HexNumber);

            // A frame is kept if either channel is in a listed mode. For example, channel 1 '05'
            // with channel 2 '00' gives true, while '00' on both gives false.
            var isValid = opModes.Contains(opMode) || opModes.Contains(opMode2);

            // log error if valid data but datarow not valid
            if (!isValid)
            {
                Logger.Device.LogWarning("UDP45 - CheckValidLogData = false");
            }

            return isValid;
        }


        /// <summary>
        /// Optional converting methods of datapackage to prepare data (extending sensor count ...) 
        /// </summary>
        public override void PreConvert(DataPackage dataPackage)
        {
        }


        /// <summary>
        /// optional check when a different dataset occurse
        /// </summary>
        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            // Same list as CheckValidLogData, so a listed mode is the condition both for logging a
            // frame and for opening a dataset on that channel.
            var opModes = new Int32[] { 0x01, 0x02, 0x05, 0x07, 0x08, 0x09 };

            // reset flag
            var newDataset = false;

            // get values
            var opMode = Int32.Parse(dataPackage.DataString.Substring(15, 2), NumberStyles.HexNumber);
            // Status at offset 17 and cycle at offset 19 are the two hex bytes directly after
            // channel 1's mode.
            var status = Int32.Parse(dataPackage.DataString.Substring(17, 2), NumberStyles.HexNumber);
            var cycle = Int32.Parse(dataPackage.DataString.Substring(19, 2), NumberStyles.HexNumber);

            // Channel 2 reads only mode and status; no cycle byte is read for it.
            var opMode2 = Int32.Parse(dataPackage.DataString.Substring(101, 2), NumberStyles.HexNumber);
            var status2 = Int32.Parse(dataPackage.DataString.Substring(103, 2), NumberStyles.HexNumber);

            // check if valid opmode
            if (opModes.Contains(opMode))
            {
                // check if channel changed its opmode
                newDataset = !(DatasetName[0] != null
                          && opMode == this.lastOpMode[0]
                          && status == this.lastStatus[0]
                          && cycle == this.lastCycle[0]);

                // if no dataset, then check if last dataset came between 10 seconds
                if (!newDataset)
                {
                    // Reached only when the channel already has a name and its mode, status and
                    // cycle all equal the previous frame's. A pause of more than 10 seconds still
                    // starts a new dataset: frames 11 s apart give 11 > 10, so true, while frames
                    // 3 s apart continue the current dataset.
                    newDataset = DateTime.Now.Subtract(this.lastOkData[0]).TotalSeconds > 10;
                }

                if (newDataset)
                {
                    Logger.Device.LogVerbose("UDP45 - New Dataset on Channel 1");
                }
            }

            // A channel whose mode is not in the list always gets false, even if its mode just
            // changed, so an idle channel never opens a dataset.
            DatasetChange[0] = newDataset;

            // reset flag
            newDataset = false;

            // check if valid opmode
            if (opModes.Contains(opMode2))
            {
                // check if channel changed its opmode
                newDataset = !(DatasetName[1] != null
                          && opMode2 == this.lastOpMode[1]
                          && status2 == this.lastStatus[1]);

                // if no dataset, then check if last dataset came between 10 seconds
                if (!newDataset)
                {
                    // Same pause rule for channel 2, whose comparison above covers only mode and
                    // status.
                    newDataset = DateTime.Now.Subtract(this.lastOkData[1]).TotalSeconds > 10;
                }

                if (newDataset)
                {
                    Logger.Device.LogVerbose("UDP45 - New Dataset on Channel 2");
                }
            }

            DatasetChange[1] = newDataset;

            // save last vars
            this.lastOpMode[0] = opMode;
            // The last values are stored for both channels on every call, whether or not a
            // channel's mode was in the list. A channel coming out of an unlisted mode is
            // therefore compared against that unlisted mode and counts as changed.
            this.lastOpMode[1] = opMode2;
            this.lastStatus[0] = status;
            this.lastStatus[1] = status2;
            this.lastCycle[0] = cycle;

            // save time since last data
            this.lastOkData[0] = DateTime.Now;
            // Both timestamps are refreshed on every call. A channel's 10-second gap therefore
            // measures the time since the previous frame of either channel, not since that channel
            // was last active.
            this.lastOkData[1] = DateTime.Now;

            // True when at least one channel opens a new dataset. The per-channel flags stay in
            // DatasetChange for GetDatasetName and ConvertGraphicData to read for this same frame.
            return DatasetChange[0] || DatasetChange[1];
        }


        /// <summary>
        /// Decode the hex opmode to text
        /// </summary>
        private String DecodeName(Int32 mode, Int32 status)
        {
            // Fallback text when no case below matches, with mode and status printed in decimal.
            // For example, mode 0x03 with status 0x02 gives 'Undefined (Mode : 3 - Status : 2)'.
            var result = "Undefined (Mode : " + mode + " - Status : " + status + ")";
            // The status byte picks the sub-mode only under modes 1, 2 and 5. Modes 7, 8 and 9
            // return a fixed name whatever the status.
            switch (mode)
            {
                // For example, mode 0x01 with status 0x08 yields 'CVCC Charge'. A charge status
                // above 0x0B keeps the fallback text.
                case 0x01:
                    switch (status)
                    {
                        case 0x00: result = "NiCd/Mh Automatic Charge"; break;
                        case 0x01: result = "LiIo/Po/Fe Automatic Charge"; break;
                        case 0x02: result = "Normal Charge"; break;
                        case 0x03: result = "Linear Charge"; break;
                        case 0x04: result = "GM-VIS Charge"; break;
                        case 0x05: result = "Impulse Charge"; break;
                        case 0x06: result = "Reflex Charge"; break;
                        case 0x07: result = "RePeak Charge"; break;
                        case 0x08: result = "CVCC Charge"; break;
                        case 0x09: result = "CV-FAST charge"; break;
                        case 0x0A: result = "STEP Charge"; break;
                        case 0x0B: result = "STORE mode (charge)"; break;
                    }

                    break;

                // Discharge variants cover status 0x00 to 0x07; any higher status keeps the
                // fallback text.
                case 0x02:
                    switch (status)
                    {
                        case 0x00: result = "NiCd/Mh Automatic discharge"; break;
                        case 0x01: result = "LiIo/Po/Fe Automatic discharge"; break;
                        case 0x02: result = "Normal discharge"; break;
                        case 0x03: result = "Linear discharge"; break;
                        case 0x04: result = "MATCH discharge"; break;
                        case 0x05: result = "LINK discharge"; break;
                        case 0x06: result = "STEP discharge"; break;
                        case 0x07: result = "STORE discharge"; break;
                    }

                    break;

                // Under mode 5 the status names how a run finished. Status values 0x00 to 0x0A
                // each map to one reason text.
                case 0x05:
                    switch (status)
                    {
                        case 0x00: result = "delta-peak finish"; break;
                        case 0x01: result = "zero delta-peak finish"; break;
                        case 0x02: result = "cc-cv full finish"; break;
                        case 0x03: result = "cut-off discharge finish"; break;
                        case 0x04: result = "temperature finish"; break;
                        case 0x05: result = "max capacity finish"; break;
                        case 0x06: result = "flat limited finish"; break;
                        case 0x07: result = "time limited finish"; break;
                        case 0x08: result = "charge rate finish"; break;
                        case 0x09: result = "Tyre warmer finish"; break;
                        case 0x0A: result = "Motor finish"; break;
                    }

                    break;

                case 0x07: result = "Balance Mode"; break;
                case 0x08: result = "Tyre Heater mode"; break;
                case 0x09: result = "Motor mode"; break;
            }

            return result;
        }


        /// <summary>
        /// Optional for setting dataset name
        /// </summary>
        public override void GetDatasetName(DataPackage dataPackage)
        {
            // Reads the same offsets as CheckDatasetChange, so both methods see the same mode,
            // status and cycle for a frame.
            var opMode = Int32.Parse(dataPackage.DataString.Substring(15, 2), NumberStyles.HexNumber);
            var status = Int32.Parse(dataPackage.DataString.Substring(17, 2), NumberStyles.HexNumber);
            var cycle = Int32.Parse(dataPackage.DataString.Substring(19, 2), NumberStyles.HexNumber);

            var opMode2 = Int32.Parse(dataPackage.DataString.Substring(101, 2), NumberStyles.HexNumber);
            var status2 = Int32.Parse(dataPackage.DataString.Substring(103, 2), NumberStyles.HexNumber);

            // handle for first channel
            if (DatasetChange[0])
            {
                // Only channels flagged by CheckDatasetChange are renamed. An unflagged channel
                // keeps the name from its earlier dataset, which ConvertGraphicData ignores until
                // the next flagged frame.
                DatasetName[0] = this.DecodeName(opMode, status);

                // A cycle of 0 adds nothing. For example, mode 1, status 8, cycle 3 gives 'CVCC
                // Charge Cycle : 3'.
                if (cycle != 0)
                {
                    DatasetName[0] += " Cycle : " + cycle;
                }

                Logger.Device.LogVerbose("UDP45 - Dataset Name for Ch1 : " + DatasetName[0]);
            }

            // handle for second channel
            if (DatasetChange[1])
            {
                // Channel 2 names never carry a cycle suffix because no cycle is read for that
                // channel.
                DatasetName[1] = this.DecodeName(opMode2, status2);

                Logger.Device.LogVerbose("UDP45 - Dataset Name for Ch2 : " + DatasetName[1]);
            }
        }


        /// <summary>
        /// Optional to check if datarow is correct for RecordingGraphic
        /// </summary>
        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            // Every frame that reaches this check passes.
            return true;
        }


        /// <summary>
        /// convert the sensorvalues to data row for RecordingGraphic
        /// </summary>
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            // sb0 collects channel 1's value string and sb1 channel 2's. Each becomes at most one
            // row for its channel's insert builder.
            var sb0 = new StringBuilder();
            var sb1 = new StringBuilder();

            // get values
            var opMode = Int32.Parse(dataPackage.DataString.Substring(15, 2), NumberStyles.HexNumber);
            var opMode2 = Int32.Parse(dataPackage.DataString.Substring(101, 2), NumberStyles.HexNumber);

            // calc channel 1
            double inputVoltageCh1 = Int32.Parse(dataPackage.DataString.Substring(11, 4), NumberStyles.HexNumber);
            // Voltages and the current are hex counts in thousandths. For example '2EE0' = 12000
            // becomes 12.0 V.
            inputVoltageCh1 /= 1000;

            double outputVoltageCh1 = Int32.Parse(dataPackage.DataString.Substring(21, 4), NumberStyles.HexNumber);
            outputVoltageCh1 /= 1000;

            double outputCurrentCh1 = Int32.Parse(dataPackage.DataString.Substring(25, 4), NumberStyles.HexNumber);
            outputCurrentCh1 /= 1000;

            // Power is derived, not read. Because it is computed after the /1000 scaling it is
            // already in watts: 12.0 V times 2.5 A gives 30.0 W.
            var powerCh1 = outputVoltageCh1 * outputCurrentCh1;

            // Capacity stays an integer count with no scaling: '03E8' = 1000 is stored as 1000.
            var outputCapacityCh1 = Int32.Parse(dataPackage.DataString.Substring(29, 4), NumberStyles.HexNumber);

            double batteryTempCh1 = Int32.Parse(dataPackage.DataString.Substring(33, 4), NumberStyles.HexNumber);
            // Temperature is in tenths: '00FA' = 250 becomes 25.0.
            batteryTempCh1 /= 10;

            var batteryTempPlusMinCh1 = Int32.Parse(dataPackage.DataString.Substring(37, 2), NumberStyles.HexNumber);
            // A sign byte of 0 negates the value, so 25.0 with sign '00' becomes -25.0. Any other
            // sign byte keeps it positive.
            if (batteryTempPlusMinCh1 == 0) batteryTempCh1 *= -1;

            var batteryTempMetChCh1 = Int32.Parse(dataPackage.DataString.Substring(39, 2), NumberStyles.HexNumber);
            // Unit flag 1 applies the Fahrenheit-to-Celsius formula after the sign is applied:
            // 77.0 gives (77 - 32) * 5 / 9 = 25.0. Any other flag leaves the value as read.
            if (batteryTempMetChCh1 == 1) batteryTempCh1 = ((batteryTempCh1 - 32) * 5.0 / 9.0);

            // Channel 1's cells are 14 consecutive 4-character fields from offset 41 through 96,
            // each in thousandths of a volt. For example '0F6E' = 3950 gives 3.95 V.
            double cell1VoltageCh1 = Int32.Parse(dataPackage.DataString.Substring(41, 4), NumberStyles.HexNumber);
            cell1VoltageCh1 /= 1000;

            double cell2VoltageCh1 = Int32.Parse(dataPackage.DataString.Substring(45, 4), NumberStyles.HexNumber);
            cell2VoltageCh1 /= 1000;

            double cell3VoltageCh1 = Int32.Parse(dataPackage.DataString.Substring(49, 4), NumberStyles.HexNumber);
            cell3VoltageCh1 /= 1000;

            double cell4VoltageCh1 = Int32.Parse(dataPackage.DataString.Substring(53, 4), NumberStyles.HexNumber);
            cell4VoltageCh1 /= 1000;

            double cell5VoltageCh1 = Int32.Parse(dataPackage.DataString.Substring(57, 4), NumberStyles.HexNumber);
            cell5VoltageCh1 /= 1000;

            double cell6VoltageCh1 = Int32.Parse(dataPackage.DataString.Substring(61, 4), NumberStyles.HexNumber);
            cell6VoltageCh1 /= 1000;

            double cell7VoltageCh1 = Int32.Parse(dataPackage.DataString.Substring(65, 4), NumberStyles.HexNumber);
            cell7VoltageCh1 /= 1000;

            double cell8VoltageCh1 = Int32.Parse(dataPackage.DataString.Substring(69, 4), NumberStyles.HexNumber);
            cell8VoltageCh1 /= 1000;

            double cell9VoltageCh1 = Int32.Parse(dataPackage.DataString.Substring(73, 4), NumberStyles.HexNumber);
            cell9VoltageCh1 /= 1000;

            double cell10VoltageCh1 = Int32.Parse(dataPackage.DataString.Substring(77, 4), NumberStyles.HexNumber);
            cell10VoltageCh1 /= 1000;

            double cell11VoltageCh1 = Int32.Parse(dataPackage.DataString.Substring(81, 4), NumberStyles.HexNumber);
            cell11VoltageCh1 /= 1000;

            double cell12VoltageCh1 = Int32.Parse(dataPackage.DataString.Substring(85, 4), NumberStyles.HexNumber);
            cell12VoltageCh1 /= 1000;

            double cell13VoltageCh1 = Int32.Parse(dataPackage.DataString.Substring(89, 4), NumberStyles.HexNumber);
            cell13VoltageCh1 /= 1000;

            double cell14VoltageCh1 = Int32.Parse(dataPackage.DataString.Substring(93, 4), NumberStyles.HexNumber);
            cell14VoltageCh1 /= 1000;

            // calc channel 2
            double inputVoltageCh2 = Int32.Parse(dataPackage.DataString.Substring(97, 4), NumberStyles.HexNumber);
            // Channel 2 keeps channel 1's field order, but its offsets do not all shift by the
            // same amount. Input, mode and status move by 86 characters. Everything from output
            // voltage on moves by 84 (21 to 105), because channel 2 has no cycle byte.
            inputVoltageCh2 /= 1000;

            double outputVoltageCh2 = Int32.Parse(dataPackage.DataString.Substring(105, 4), NumberStyles.HexNumber);
            outputVoltageCh2 /= 1000;

            double outputCurrentCh2 = Int32.Parse(dataPackage.DataString.Substring(109, 4), NumberStyles.HexNumber);
            outputCurrentCh2 /= 1000;

            var powerCh2 = outputVoltageCh2 * outputCurrentCh2;

            var outputCapacityCh2 = Int32.Parse(dataPackage.DataString.Substring(113, 4), NumberStyles.HexNumber);

            double batteryTempCh2 = Int32.Parse(dataPackage.DataString.Substring(117, 4), NumberStyles.HexNumber);
            batteryTempCh2 /= 10;

            var batteryTempPlusMinCh2 = Int32.Parse(dataPackage.DataString.Substring(121, 2), NumberStyles.HexNumber);
            // Same sign and unit handling as channel 1, using the flag bytes at offsets 121 and
            // 123.
            if (batteryTempPlusMinCh2 == 0) batteryTempCh2 *= -1;

            var batteryTempMetChCh2 = Int32.Parse(dataPackage.DataString.Substring(123, 2), NumberStyles.HexNumber);
            if (batteryTempMetChCh2 == 1) batteryTempCh2 = ((batteryTempCh2 - 32) * 5.0 / 9.0);

            // Channel 2 has four cell fields, from offset 125 to 140; characters 141 to 145 of the
            // frame are not read.
            double cell1VoltageCh2 = Int32.Parse(dataPackage.DataString.Substring(125, 4), NumberStyles.HexNumber);
            cell1VoltageCh2 /= 1000;

            double cell2VoltageCh2 = Int32.Parse(dataPackage.DataString.Substring(129, 4), NumberStyles.HexNumber);
            cell2VoltageCh2 /= 1000;

            double cell3VoltageCh2 = Int32.Parse(dataPackage.DataString.Substring(133, 4), NumberStyles.HexNumber);
            cell3VoltageCh2 /= 1000;

            double cell4VoltageCh2 = Int32.Parse(dataPackage.DataString.Substring(137, 4), NumberStyles.HexNumber);
            cell4VoltageCh2 /= 1000;

            // check if valid mode
            if (opMode > 0)
            {
                // A row is written for any nonzero mode, a wider condition than the list in
                // CheckValidLogData; mode 0 skips channel 1 for this frame. The string starts with
                // a comma because it follows the time value. en-GB formatting writes '.' as the
                // decimal separator, so 12.5 stays '12.5' whatever the machine's culture.
                sb0.Append(",'" + inputVoltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                sb0.Append("'" + outputVoltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb0.Append("'" + outputCurrentCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb0.Append("'" + outputCapacityCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb0.Append("'" + powerCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb0.Append("'" + batteryTempCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb0.Append("'" + cell1VoltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb0.Append("'" + cell2VoltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb0.Append("'" + cell3VoltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb0.Append("'" + cell4VoltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb0.Append("'" + cell5VoltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb0.Append("'" + cell6VoltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb0.Append("'" + cell7VoltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb0.Append("'" + cell8VoltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb0.Append("'" + cell9VoltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb0.Append("'" + cell10VoltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb0.Append("'" + cell11VoltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb0.Append("'" + cell12VoltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb0.Append("'" + cell13VoltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb0.Append("'" + cell14VoltageCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                // Only a frame flagged as a new dataset writes the Break marker '1' and the name
                // set by GetDatasetName; other frames write NULL for both columns.
                if (DatasetChange[0])
                {
                    sb0.Append("'1','" + DatasetName[0] + "'");
                }
                else
                {
                    sb0.Append("NULL,NULL");
                }

                // insert for channel 1
                DbDataMultiInsert[0].AddTimeValue(dataPackage.ReceiveTime);
                // AddTimeValue is called before AddValues so the receive time fills the Date
                // column ahead of the comma-prefixed values.
                DbDataMultiInsert[0].AddValues(sb0.ToString());
            }

            // Channel 2 is checked independently, so one frame can add a row to one table, both or
            // neither.
            if (opMode2 > 0)
            {
                sb1.Append(",'" + inputVoltageCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                sb1.Append("'" + outputVoltageCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb1.Append("'" + outputCurrentCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb1.Append("'" + outputCapacityCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb1.Append("'" + powerCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb1.Append("'" + batteryTempCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb1.Append("'" + cell1VoltageCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb1.Append("'" + cell2VoltageCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb1.Append("'" + cell3VoltageCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb1.Append("'" + cell4VoltageCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                if (DatasetChange[1])
                {
                    sb1.Append("'1','" + DatasetName[1] + "'");
                }
                else
                {
                    sb1.Append("NULL,NULL");
                }

                // insert for channel 2
                DbDataMultiInsert[1].AddTimeValue(dataPackage.ReceiveTime);
                DbDataMultiInsert[1].AddValues(sb1.ToString());
            }
        }


        /// <summary>
        /// optional for convert no graphic data
        /// </summary>
        public override void ConvertNoGraphic(DataPackage dataPackage)
        {
        }


        /// <summary>
        /// Optional converting methods of datapackage to prepare data (extending sensor count ...) 
        /// </summary>
        public override void PostConvert(DataPackage dataPackage)
        {
        }


        /// <summary>
        /// Optional handling of not LogDatas (non graphic datas)
        /// </summary>
        public override void HandleNoLogData(DataPackage dataPackage)
        {
        }


        /// <summary>
        /// Optional handling of HandleInvalidData (for statistic)
        /// </summary>
        public override void HandleInvalidData(DataPackage dataPackage)
        {
            // log warning if receive valid data but could not process
            Logger.Device.LogWarning("UDP45 - Data invalid : " + dataPackage.DataString);
        }


        /// <summary>
        /// Optional device fonction to modify the device configuration
        /// </summary>
        public override void ShowToolbox()
        {
            // optional action
        }


        /// <summary>
        /// Optional action to save device informations to xml
        /// </summary>
        public override void SaveToXml()
        {
            // optional action
        }


        /// <summary>
        /// Optional action to load device informations to xml
        /// </summary>
        public override void LoadFromXml()
        {
            // optional action
        }



        #endregion

    }
}
