/*
 * Decodes the 124-character hex status frame of a two-channel charger and turns each frame into
 * one database row per active channel. The constructor registers thirteen sensors per channel and
 * two serial sources at 9600 baud, and selects the first source. CheckValidData checks the frame's
 * shape and characters. CheckValidLogData then requires at least one channel to be in mode 1 or 2.
 * CheckDatasetChange compares each channel's mode, status and cycle with the previous frame, kept
 * in the last* arrays, and sets DatasetChange. GetDatasetName reads those flags, so it must run
 * after CheckDatasetChange on the same frame, and ConvertGraphicData writes values in the column
 * order built by CreateDbMultiInsertStart.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Linq;
using SyleNo;
using LvLogger;
using SolsaFen.Device;

namespace Welvoria
{
    /// <summary>
    /// Channel numbering depends on context: sensors use Channel 1 and 2, while the last* arrays,
    /// DatasetChange, DatasetName, DbDataTableList and DbDataMultiInsert use index 0 for channel 1
    /// and index 1 for channel 2.
    /// </summary>
    public class UltraDuoPlus80 : DeviceBase
    {
        /// <summary>
        /// Holds each channel's mode byte from the previous frame. CheckDatasetChange compares the
        /// new frame against it and then overwrites it, so between calls it holds the most recent
        /// frame's value.
        /// </summary>
        private readonly int[] lastOpMode;
        /// <summary>
        /// Holds each channel's previous status byte, with the same indexing and overwrite rule as
        /// lastOpMode; a different status alone is enough to start a new dataset.
        /// </summary>
        private readonly int[] lastStatus;
        /// <summary>
        /// Holds each channel's previous cycle byte; a new cycle number alone is enough to start a
        /// new dataset.
        /// </summary>
        private readonly int[] lastCycle;
        /// <summary>
        /// Holds the time of the previous frame seen by CheckDatasetChange for each channel. It
        /// starts at DateTime.MinValue, so the first frame always sees a gap of more than 10
        /// seconds.
        /// </summary>
        private readonly DateTime[] lastOkData;

        /// <summary>
        /// enumSource only decides whether the default serial source enumerates devices during
        /// construction; both sources are added to Sources in either case.
        /// </summary>
        public UltraDuoPlus80(string connStrinng, bool enumSource)
            : base(connStrinng)
        {
            // Each array has two slots, one per charger channel, matching ChannelCount set below.
            lastOpMode = new int[2];
            lastStatus = new int[2];
            lastCycle = new int[2];
            lastOkData = new DateTime[2];

            Title = "Ultra Duo Plus 80 (UDP 80)";
            Guid = Guid.Parse("{2B25D3A8-59B6-4258-96C5-87DEE5218789}");
            Version = "1.0";
            LastUpdated = null;
            Developer = "John Doe";
            WebLink = String.Empty;
            Status = null;
            Description = "Computergesteuertes Universal-Schnellladegerät mit integriertem leichten Schaltnetzteil für 100 ... 240 V und 12 DC-Eingang. Damit ist dieses Ladegerät für alle Einsatzorte unterwegs und auch im Ausland (USA/Japan) optimal geeignet. Zwei gleichwertige unabhängige oder abhängige (CV-Verb. Modus) Ladeausgänge";
            Vendor = "Welvoria";
            VendorLink = "http://www.vendor.example/";
            DeviceLink = "http://www.vendor.example/de/products/028062b2-f59e-4c91-9147-8b6e261b0774/6480/product.aspx";
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            Image = Properties.Resources.Ultra_Duo_Plus_80;
            MetaTags = new List<String> { "John", "Welvoria", "UDP80" };
            LocationName = "Sample Street 1, 12345 Sampletown, Germany";
            LocationPhysical = true;
            LocationOutdoor = false;
            LocationStatic = true;
            LocationLatitude = 0;
            LocationLongitude = 0;
            LocationElevation = 0;
            LocationWaypoints = new List<Object>();
            // There are two outputs, and each has its own sensor block, dataset flag, dataset
            // name, table and insert buffer.
            ChannelCount = 2;

            // Sensors are added channel by channel, with Order 1 to 13 inside each channel. Their
            // titles equal the column names in CreateDbMultiInsertStart, and their sequence
            // matches the value order written by ConvertGraphicData.
            Sensors = new List<Sensor>();
            Sources = new List<DsCore>();

            // Input voltage comes from frame characters 3 to 6 as four hex digits divided by 1000.
            Sensor sensorInputVoltageCh1 = new Sensor { 
                Title = "Input Voltage", 
                Channel = 1, 
                Order = 1, 
                Guid = Guid.Parse("{22DAC4EE-CB94-4A8B-9546-5DA10FFDEBB5}"), 
                Description = "input voltage[CH1]",
                ValueUnitName = "Volt",                
                ValueUnit = "V",
                ValueSymbol= "U",
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.Electric_Volt
            };
            Sensors.Add(sensorInputVoltageCh1);

            // Output voltage comes from characters 13 to 16 and is also the voltage used to
            // compute the Power value.
            Sensor sensorOutputVoltageCh1 = new Sensor {
                Title = "Output Voltage",
                Channel = 1,
                Order = 2,
                Guid = Guid.Parse("{7F31106A-93EC-4500-8F94-A28269743380}"),
                Description = "output voltage[CH1]",
                ValueUnitName = "Volt",  
                ValueUnit = "V",
                ValueSymbol= "U",
                DefaultWidth = 2,
                DefaultColor = Color.Blue,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.Electric_Volt_o,
            };
            Sensors.Add(sensorOutputVoltageCh1);

            // Output current comes from characters 17 to 20, divided by 1000 like the voltages.
            Sensor sensorOutputCurrentCh1 = new Sensor { 
                Title = "Output Current", 
                Channel = 1, 
                Order = 3, 
                Guid = Guid.Parse("{E4057770-D3FA-401A-8DD8-F58ABCB0AE7A}"),
                Description = "output current[CH1]",
                ValueUnitName = "Strom",
                ValueUnit = "A",
                ValueSymbol = "I",
                DefaultColor = Color.Red,
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.Power_Amper_o,
             };
            Sensors.Add(sensorOutputCurrentCh1);

            // Capacity comes from characters 21 to 24 and is stored without scaling, so "03E8" is
            // stored as 1000.
            Sensor sensorOutputCapacityInCh1 = new Sensor { 
                Title = "Output Capacity",
                Channel = 1,
                Order = 4, 
                Guid = Guid.Parse("{6FA68CEC-C583-431D-9D7D-5A6E2F009296}"), 
                Description = "output capacity[CH1]",
                ValueUnitName = "Ladung",
                ValueUnit = "mAh",
                ValueSymbol="Q",
                DefaultColor = Color.Green,
                TypeBase = SensorTypesBase.Battery,
                TypeDetail = SensorTypesDetail.Battery_mAh_o,
             };
            Sensors.Add(sensorOutputCapacityInCh1);

            // Power has no field in the frame; ConvertGraphicData computes it as output voltage
            // times output current.
            Sensor sensorCh1Power = new Sensor 
            {
                Title = "Power",
                Channel = 1,
                Order = 5,
                Guid = Guid.Parse("{07063121-C5AE-4C1E-A255-DA1EBAB1E4C6}"),
                Description = "Power for Channel 1",
                ValueUnitName = "Power",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SensorTypesBase.Performance,
                TypeDetail = SensorTypesDetail.Performance_W,
            };
            Sensors.Add(sensorCh1Power);


            // Temperature is read from characters 25 to 28 in tenths, with a sign flag at 29 to 30
            // and a Fahrenheit flag at 31 to 32, and is always stored in °C.
            Sensor sensorBatteryTemperatureChl = new Sensor { 
                Title = "Battery Temperature", 
                Channel = 1,
                Order = 6,
                Guid = Guid.Parse("{6C3427F9-58A2-41BA-B877-31D161DF1E3F}"), 
                Description = "battery temperature[CH1]", 
                ValueUnitName = "Temperatur",
                ValueUnit = "°C",
                ValueSymbol = "T",
                TypeBase = SensorTypesBase.Temperature,
                TypeDetail = SensorTypesDetail.Temperature_C
            };
            Sensors.Add(sensorBatteryTemperatureChl);
            
            // Cell 1 comes from characters 33 to 36, and each later cell is four characters
            // further, up to cell 7 at 57 to 60. OneAxisGroup 1 groups all seven cell sensors of
            // the channel, and only this first one carries the axis name.
            Sensor sensorCh1CellVoltage1 = new Sensor { 
                Title = "Cell 1", 
                Channel = 1, 
                Order = 7, 
                Guid = Guid.Parse("{5014ECA8-4B4C-4030-AD6E-44358F74C745}"), 
                Description = "lcb cell voltage[CH1] 1", 
                ValueUnitName = "Volt", 
                ValueUnit = "V",                
                ValueSymbol = "U",
                OneAxisName = "Cell 1-7",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.Electric_Volt_i,
            };
            Sensors.Add(sensorCh1CellVoltage1);
            
            Sensor sensorCh1CellVoltage2 = new Sensor
            {
                Title = "Cell 2",
                Channel = 1,
                Order = 8,
                Guid = Guid.Parse("{D0A62EB1-B5AF-4F43-95D5-C7554A8802E4}"), 
                Description = "lcb cell voltage[CH1] 2", 
                ValueUnitName = "Volt", 
                ValueUnit = "V",                
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.Electric_Volt_i,
            };
            Sensors.Add(sensorCh1CellVoltage2);

            Sensor sensorCh1CellVoltage3 = new Sensor
            {
                Title = "Cell 3",
                Channel = 1,
                Order = 9,
                Guid = Guid.Parse("{A1D5573A-6E8E-4EE3-BA19-6D11EA9CF619}"), 
                Description = "lcb cell voltage[CH1] 3", 
                ValueUnitName = "Volt", 
                ValueUnit = "V",                
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.Electric_Volt_i,
            };
            Sensors.Add(sensorCh1CellVoltage3);
            
            Sensor sensorCh1CellVoltage4 = new Sensor
            {
                Title = "Cell 4",
                Channel = 1,
                Order = 10,
                Guid = Guid.Parse("{87303424-C521-41D1-9F3B-D4F61F9EDC5D}"),
                Description = "lcb cell voltage[CH1] 4", 
                ValueUnitName = "Volt", 
                ValueUnit = "V",                
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.Electric_Volt_i,
            };
            Sensors.Add(sensorCh1CellVoltage4);
            
            Sensor sensorCh1CellVoltage5 = new Sensor
            {
                Title = "Cell 5",
                Channel = 1,
                Order = 11,
                Guid = Guid.Parse("{A0B7555D-E911-4F6D-8D0C-23981F691743}"), 
                Description = "lcb cell voltage[CH1] 5", 
                ValueUnitName = "Volt", 
                ValueUnit = "V",                
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.Electric_Volt_i,
            };
            Sensors.Add(sensorCh1CellVoltage5);
            
            Sensor sensorCh1CellVoltage6 = new Sensor
            {
                Title = "Cell 6", 
                Channel = 1,
                Order = 12, 
                Guid = Guid.Parse("{3E7E7DB6-D35B-43F1-90BE-1CBA4BBC3F2A}"), 
                Description = "lcb cell voltage[CH1] 6", 
                ValueUnitName = "Volt", 
                ValueUnit = "V",                
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.Electric_Volt_i,
            };
            Sensors.Add(sensorCh1CellVoltage6);

            Sensor sensorCh1CellVoltage7 = new Sensor
            {
                Title = "Cell 7",
                Channel = 1,
                Order = 13,
                Guid = Guid.Parse("{39478AB8-4495-406C-95D8-03F039448545}"),
                Description = "lcb cell voltage[CH1] 7", 
                ValueUnitName = "Volt", 
                ValueUnit = "V",                
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.Electric_Volt_i,
            };
            Sensors.Add(sensorCh1CellVoltage7);
            

            // Channel 2 sensors mirror channel 1 with Order 1 to 13. Their fields sit 58
            // characters later in the frame, so input voltage is read from characters 61 to 64.
            Sensor sensorInputVoltageCh2 = new Sensor { 
                Title = "Input Voltage", 
                Channel = 2, 
                Order = 1, 
                Guid = Guid.Parse("{A0A09A1A-D7F3-4DB2-83CE-48E5E23F8784}"), 
                Description = "input voltage[CH2]", 
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.Electric_Volt
            };
            Sensors.Add(sensorInputVoltageCh2);

            Sensor sensorOutputVoltageCh2 = new Sensor { 
                Title = "Output Voltage", 
                Channel = 2,
                Order = 2,
                Guid = Guid.Parse("{C8F8608A-6CB4-4514-BD2D-7C7CE42394DE}"), 
                Description = "output voltage[CH2]",
                ValueUnitName = "Volt", 
                ValueUnit = "V",
                ValueSymbol = "U",
                DefaultWidth = 2,
                DefaultColor = Color.Blue,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.Electric_Volt_o,                
            };
            Sensors.Add(sensorOutputVoltageCh2);

            Sensor sensorOutputCurrentCh2 = new Sensor { 
                Title = "Output Current", 
                Channel = 2,
                Order = 3, 
                Guid = Guid.Parse("{AADF3CD1-F865-4AE2-A77A-94D998671F1A}"), 
                Description = "output current[CH2]",
                ValueUnitName = "Strom",
                ValueUnit = "A",
                ValueSymbol = "I",
                DefaultColor = Color.Red,
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.Power_Amper_o,                
             };
            Sensors.Add(sensorOutputCurrentCh2);

            Sensor sensorOutputCapacityInCh2 = new Sensor { 
                Title = "Output Capacity",
                Channel = 2, 
                Order = 4, 
                Guid = Guid.Parse("{2CBC73EC-39BC-465D-B434-547EF93B7FF9}"), 
                Description = "output capacity[CH2]",
                ValueUnitName = "Ladung",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                DefaultColor = Color.Green,
                TypeBase = SensorTypesBase.Battery,
                TypeDetail = SensorTypesDetail.Battery_mAh_o,                
             };
            Sensors.Add(sensorOutputCapacityInCh2);

            Sensor sensorCh2Power = new Sensor 
            {
                Title = "Power",
                Channel = 2,
                Order = 5,
                Guid = Guid.Parse("{60AF75EF-8BF2-48EE-B701-17A39A11F158}"),
                Description = "Power for Channel 1",
                ValueUnitName = "Power",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SensorTypesBase.Performance,
                TypeDetail = SensorTypesDetail.Performance_W,
            };
            Sensors.Add(sensorCh2Power);

            // Channel 2 temperature comes from characters 83 to 86, with its sign flag at 87 to 88
            // and its Fahrenheit flag at 89 to 90.
            Sensor sensorBatteryTemperatureChl2 = new Sensor { 
                Title = "Battery Temperature",
                Channel = 2, 
                Order = 6,
                Guid = Guid.Parse("{F90E694D-420F-47E7-89E8-EEB505F96BEF}"),
                Description = "battery temperature[CH2]", 
                ValueUnitName = "Temperatur", 
                ValueUnit = "°C",
                ValueSymbol = "T",
                TypeBase = SensorTypesBase.Temperature,
                TypeDetail = SensorTypesDetail.Temperature_C,                
            };
            Sensors.Add(sensorBatteryTemperatureChl2);

            // Channel 2 cells start at character 91, each four characters wide, ending with cell 7
            // at 115 to 118.
            Sensor sensorCh2CellVoltage1 = new Sensor { 
                Title = "Cell 1",
                Channel = 2,
                Order = 7,
                Guid = Guid.Parse("{2548E4E7-140A-4F44-9B41-27FB795BA5CC}"), 
                Description = "lcb cell voltage[CH2] 1", 
                ValueUnitName = "Volt", 
                ValueUnit = "V",                
                ValueSymbol = "U",
                OneAxisName = "Cell 1-7",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.Electric_Volt_i,
            };
            Sensors.Add(sensorCh2CellVoltage1);

            Sensor sensorCh2CellVoltage2 = new Sensor
            {
                Title = "Cell 2",
                Channel = 2,
                Order = 8,
                Guid = Guid.Parse("{B7D9BD90-2063-4142-943D-A9A526856BB4}"), 
                Description = "lcb cell voltage[CH2] 2", 
                ValueUnitName = "Volt", 
                ValueUnit = "V",                
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.Electric_Volt_i,
            };
            Sensors.Add(sensorCh2CellVoltage2);

            Sensor sensorCh2CellVoltage3 = new Sensor
            {
                Title = "Cell 3",
                Channel = 2,
                Order = 9,
                Guid = Guid.Parse("{79F9D7E1-E972-4AFD-BBB8-7D32004F905C}"), 
                Description = "lcb cell voltage[CH2] 3", 
                ValueUnitName = "Volt", 
                ValueUnit = "V",                
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.Electric_Volt_i,
            };
            Sensors.Add(sensorCh2CellVoltage3);


            Sensor sensorCh2CellVoltage4 = new Sensor
            {
                Title = "Cell 4",
                Channel = 2,
                Order = 10,
                Guid = Guid.Parse("{382C8ECC-1428-49A9-B714-96BB3DE0051F}"), 
                Description = "lcb cell voltage[CH2] 4", 
                ValueUnitName = "Volt", 
                ValueUnit = "V",                
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.Electric_Volt_i,
            };
            Sensors.Add(sensorCh2CellVoltage4);
            
            Sensor sensorCh2CellVoltage5 = new Sensor
            {
                Title = "Cell 5",
                Channel = 2,
                Order = 11,
                Guid = Guid.Parse("{4FB3E970-DAA5-4852-A397-12E0902E289D}"),
                Description = "lcb cell voltage[CH2] 5", 
                ValueUnitName = "Volt", 
                ValueUnit = "V",                
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.Electric_Volt_i,
            };
            Sensors.Add(sensorCh2CellVoltage5);

            Sensor sensorCh2CellVoltage6 = new Sensor
            {
                Title = "Cell 6",
                Channel = 2,
                Order = 12, 
                Guid = Guid.Parse("{11EAD717-A10B-4652-B393-29DF2590E2C1}"),
                Description = "lcb cell voltage[CH2] 6", 
                ValueUnitName = "Volt", 
                ValueUnit = "V",                
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.Electric_Volt_i,
            };
            Sensors.Add(sensorCh2CellVoltage6);

            Sensor sensorCh2CellVoltage7 = new Sensor
            {
                Title = "Cell 7",
                Channel = 2,
                Order = 13, 
                Guid = Guid.Parse("{C2C99A0D-FD08-4D37-9609-F67B8DFE340D}"), 
                Description = "lcb cell voltage[CH2] 7", 
                ValueUnitName = "Volt", 
                ValueUnit = "V",                
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Electric,
                TypeDetail = SensorTypesDetail.Electric_Volt_i,
            };
            Sensors.Add(sensorCh2CellVoltage7);

            // Default Datasource
            var baseSource =
                new DsSerial
                {
                    Baudrate = 9600,
                    DataBits = 8,
                    Parity = Parity.None,
                    StopBits = StopBits.One,
                    DataProcessorType = DataProcessorTypes.Interval
                };
                
            // UpdateDevices(true) is called only when enumeration is requested; the source is
            // added to Sources below in both cases.
            if (enumSource)
            {
                baseSource.UpdateDevices(true);
            }

            // This source is added first, so it becomes Sources[0] and the source selected by
            // default.
            Sources.Add(baseSource);
            
            // LinuxSource
            // SerialLinux
            var linuxSource = new DsSerialLinux {
                    Serial = {
                        BaudRate = 9600,
                        DataBits = 8,
                        Parity = Parity.None,
                        StopBits = StopBits.One,
                },
                DataProcessorType = DataProcessorTypes.Interval,
            };

            // The Linux serial source is offered with the same 9600 baud, 8 data bits, no parity,
            // one stop bit and interval processing, but it is not selected by default.
            Sources.Add(linuxSource);

            // This selects the DsSerial source, the first entry, as the active one.
            SourceUsed = Sources[0];

            // Each list gets two entries: false flags and null names, one per channel. A null name
            // makes CheckDatasetChange report a change on that channel's first frame in mode 1 or
            // 2.
            DatasetChange.AddRange(new bool[2]);
            DatasetName.AddRange(new string[2]);

            // This call comes last, once Sensors and ChannelCount are set.
            CreateDataToMultiSql();
        }

        /// <summary>
        /// Every file is accepted; no file content is checked.
        /// </summary>
        public override bool PreCheckFile(String file)
        {
            return true;
        }

        /// <summary>
        /// No start-up work is needed for this device, so the method only reports success.
        /// </summary>
        public override bool ActionAfterStart()
        {
            return true;
        }

        /// <summary>
        /// No stop action is needed for this device.
        /// </summary>
        public override void ActionBeforeStop()
        {
        }
        
        /// <summary>
        /// Builds the INSERT prefix for one channel's table and hands it to that channel's
        /// multi-insert buffer.
        /// </summary>
        public override void CreateDbMultiInsertStart(int channelId)
        {
            // DbDataTableList is indexed by channelId, 0 for channel 1 and 1 for channel 2.
            var tmpInsert = "INSERT INTO " + DbDataTableList[channelId];
            switch (channelId)
            {
                // Add the insert sql string fpr each channel
                case 0:
                // Both channels share one column list: Date, then the values in the order
                // ConvertGraphicData appends them, then Break and BreakName. Changing one side
                // without the other misaligns every row.
                case 1:
                    tmpInsert = tmpInsert + " (`Date`";
                    tmpInsert = tmpInsert + ", `Input Voltage`,`Output Voltage`";
                    tmpInsert = tmpInsert + ", `Output Current`,`Output Capacity`,`Power`,`Battery Temperature`,`Cell 1`,`Cell 2`";
                    tmpInsert = tmpInsert + ", `Cell 3`,`Cell 4`,`Cell 5`,`Cell 6`,`Cell 7`";
                    tmpInsert = tmpInsert + ", `Break`,`BreakName`) VALUES ";
                    break;
            }    
            // Begin receives the prefix ending in VALUES; rows are added later through
            // AddTimeValue and AddValues in ConvertGraphicData.
            DbDataMultiInsert[channelId].Begin(tmpInsert);
        }

        /// <summary>
        /// No request is sent on the timer for this device.
        /// </summary>
        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Raw data gets no extra handling here.
        /// </summary>
        public override void HandleRawData(DataPackage dataPackage)
        {
        }

        public override bool CheckValidData(DataPackage dataPackage)
        {
            // A valid frame is exactly 124 characters, with a form feed (char 12) at index 0 and a
            // carriage return at index 123. The regex counts every character that is not a hex
            // digit, CR or form feed, so a single stray character rejects the frame.
            // ConvertGraphicData relies on this length for all its fixed-offset Substring calls.
            var result = (dataPackage.DataString.Length == 124)
                && (dataPackage.DataString[0] == (char)12)
                && (dataPackage.DataString[123] == '\r')
                && Regex.Matches(dataPackage.DataString, "([^a-fA-F0-9\r\x0C])").Count == 0;

            if (!result)
            {
                // Rejected frames leave only this generic warning; HandleInvalidData logs the full
                // string.
                Logger.Device.LogWarning("UDP80 - CheckValidData = false");
            }

            return result;
        }

        /// <summary>
        /// The frame has no header line to handle.
        /// </summary>
        public override void HandleHeaderLine(DataPackage dataPackage)
        {
        }

        public override void ExtendDatabase(DataPackage dataPackage)
        {
        }

        public override void SensorReconfig(DataPackage dataPackage)
        {
        }
        
        /// <summary>
        /// Decides whether a frame carries loggable data by checking both channels' mode bytes.
        /// </summary>
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            // Only modes 1 and 2 count; DecodeName names mode 1 statuses as charge programs and
            // mode 2 statuses as discharge programs.
            var opModes = new[] { 1, 2 }; // include only valid operationModes

            // Channel 1's mode byte is at characters 7 and 8 and channel 2's at 65 and 66, each
            // parsed as hex, so "02" gives 2.
            var opMode1 = Int32.Parse(dataPackage.DataString.Substring(7, 2), NumberStyles.HexNumber);
            var opMode2 = Int32.Parse(dataPackage.DataString.Substring(65, 2), NumberStyles.HexNumber);

            // A frame is accepted when either channel is in mode 1 or 2. Modes 00 and 00 reject
            // it, while 00 and 01 accept it even though channel 1 is idle.
            var result = opModes.Contains(opMode1) || opModes.Contains(opMode2);

            if (!result)
            {
                Logger.Device.LogWarning("UDP80 - CheckValidLogData = false");
            }

            return result;
        }


        public override void PreConvert(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Sets a per-channel flag that marks the start of a new dataset and stores this frame's
        /// values for the next comparison.
        /// </summary>
        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            var opModes = new[] { 1, 2 }; // include only valid operationModes
            var changed = false;

            //read values Ch1
            var opMode = Int32.Parse(dataPackage.DataString.Substring(7, 2), NumberStyles.HexNumber);
            // Status sits at characters 9 to 10 and cycle at 11 to 12, right after the mode byte;
            // channel 2's are at 67 to 68 and 69 to 70.
            var status = Int32.Parse(dataPackage.DataString.Substring(9, 2), NumberStyles.HexNumber);
            var cycle = Int32.Parse(dataPackage.DataString.Substring(11, 2), NumberStyles.HexNumber);

            //read values Ch2
            var opMode2 = Int32.Parse(dataPackage.DataString.Substring(65, 2), NumberStyles.HexNumber);
            var status2 = Int32.Parse(dataPackage.DataString.Substring(67, 2), NumberStyles.HexNumber);
            var cycle2 = Int32.Parse(dataPackage.DataString.Substring(69, 2), NumberStyles.HexNumber);

            // only include valid ops Modes
            if (opModes.Contains(opMode))
            {
                // Channel 1 counts as changed when it has no name yet, when mode, status or cycle
                // differ from the previous frame, or when more than 10 seconds passed since that
                // frame. For example, previous mode 1, status 0, cycle 0 and new cycle 1 gives
                // true. The single | also evaluates the time test, and the boolean result is the
                // same as with ||.
                changed = (DatasetName[0] == null) || ((opMode != lastOpMode[0]) || (status != lastStatus[0]) || (cycle != lastCycle[0])) | (DateTime.Now.Subtract(lastOkData[0]).TotalSeconds > 10);
                if (changed) Logger.Device.LogVerbose("UDP80 - New Dataset on Channel 1");
            }

            // A channel outside modes 1 and 2 is never flagged, so an idle channel keeps its
            // previous dataset name.
            DatasetChange[0] = changed;

            // The reset keeps channel 1's result from carrying over to channel 2 when channel 2 is
            // not in a valid mode.
            changed = false;
            if (opModes.Contains(opMode2))
            {
                changed = (DatasetName[1] == null) || ((opMode2 != lastOpMode[1]) || (status2 != lastStatus[1]) || (cycle2 != lastCycle[1])) | (DateTime.Now.Subtract(lastOkData[1]).TotalSeconds > 10);
                if (changed) Logger.Device.LogVerbose("UDP80 - New Dataset on Channel 2");
            }

            DatasetChange[1] = changed;

            //save next lastvalues
            lastOpMode[0] = opMode;
            // Previous values are stored for both channels on every call, even outside modes 1 and
            // 2. A channel that returns from mode 0 to mode 1 therefore differs from its stored
            // value and is flagged as changed.
            lastOpMode[1] = opMode2;
            lastStatus[0] = status;
            lastStatus[1] = status2;
            lastCycle[0] = cycle;
            lastCycle[1] = cycle2;
            // lastOkData is refreshed for both channels on every call, so the 10-second rule fires
            // only after a gap of more than 10 seconds between frames reaching this method.
            lastOkData[0] = DateTime.Now;
            lastOkData[1] = DateTime.Now;

            // The result is true if at least one channel starts a new dataset on this frame.
            return DatasetChange[0] || DatasetChange[1];
        }

        /// <summary>
        /// Turns a mode and status byte into a readable program name used as the dataset name.
        /// </summary>
        private string DecodeName(int mode, int status)
        {
            // This fallback is kept for modes other than 1 and 2, with numbers printed in decimal:
            // mode 3 and status 1 give "Undefined (Mode : 3 - Status : 1)".
            var name = "Undefined (Mode : " + mode + " - Status : " + status + ")";

            switch (mode)
            {
                case (1):
                    switch (status)
                    {
                        case 0x00: name = "Automatic charge";   break;
                        case 0x01: name = "Normal charge";      break;
                        case 0x02: name = "Linear charge";      break;
                        case 0x03: name = "Reflex charge";      break;
                        case 0x04: name = "CVCC Charge";      break;
                        // A mode 1 status outside 0 to 4 gives "UNKNOWN " plus the decimal status,
                        // so 5 gives "UNKNOWN 5".
                        default: name = "UNKNOWN " + status;
                            break;
                    }
                    break;
                case (2):
                    switch (status)
                    {
                        // Mode 2 knows only statuses 0 to 2; status 3 falls to the default and
                        // gives "UNKNOWN 3".
                        case 0x00: name = "Automatic discharge"; break;
                        case 0x01: name = "Normal discharge"; break;
                        case 0x02: name = "Linear discharge"; break;
                        default: name = "UNKNOWN " + status;
                            break;
                    }
                    break;
            }
            return name;
        }

        /// <summary>
        /// get the datasetname
        /// </summary>
        public override void GetDatasetName(DataPackage dataPackage)
        {
            //read values Ch1
            var opMode = Int32.Parse(dataPackage.DataString.Substring(7, 2), NumberStyles.HexNumber);
            // The same offsets as in CheckDatasetChange are read again here, because nothing is
            // kept between the two methods except the flags.
            var status = Int32.Parse(dataPackage.DataString.Substring(9, 2), NumberStyles.HexNumber);
            var cycle = Int32.Parse(dataPackage.DataString.Substring(11, 2), NumberStyles.HexNumber);
                                
            //read values Ch2
            var opMode2 = Int32.Parse(dataPackage.DataString.Substring(65, 2), NumberStyles.HexNumber);
            var status2 = Int32.Parse(dataPackage.DataString.Substring(67, 2), NumberStyles.HexNumber);
            var cycle2 = Int32.Parse(dataPackage.DataString.Substring(69, 2), NumberStyles.HexNumber);

            // Names are rebuilt only for channels that CheckDatasetChange flagged on this frame;
            // unflagged channels keep their previous name.
            if (DatasetChange[0])
            {              
                DatasetName[0] = DecodeName(opMode, status);
                // A cycle of 0 adds nothing; otherwise the decimal cycle is appended, so mode 1,
                // status 3 and cycle 0x0A give "Reflex charge Cycle : 10".
                if (cycle != 0x00)
                {
                    DatasetName[0] += " Cycle : " + cycle;
                }
                Logger.Device.LogVerbose("UDP80 - Dataset Name for Ch1 : " + DatasetName[0]);
            }

            if (DatasetChange[1])
            {
                DatasetName[1] = DecodeName(opMode2, status2);

                if (cycle2 != 0x00)
                {
                    DatasetName[1] += " Cycle : " + cycle2;
                }
                Logger.Device.LogVerbose("UDP80 - Dataset Name for Ch2 : " + DatasetName[1]);
            }
        }

        /// <summary>
        /// No check is added here; ConvertGraphicData assumes the 124-character layout that
        /// CheckValidData enforces.
        /// </summary>
        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            return true;
        }

        /// <summary>
        /// Decodes both channels' fields from fixed offsets and appends one row per channel whose
        /// mode is nonzero to that channel's insert buffer.
        /// </summary>
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            var tmpInsertCh1 = new StringBuilder();
            var tmpInsertCh2 = new StringBuilder();

            //read values Ch1
            var mode = Int32.Parse(dataPackage.DataString.Substring( 7, 2), NumberStyles.HexNumber);
            // Only the mode bytes are needed to decide which channels get a row; status and cycle
            // are not read here.
            var opMode2 = Int32.Parse(dataPackage.DataString.Substring(65, 2), NumberStyles.HexNumber);

            // Each voltage and current field is four hex digits divided by 1000; for example
            // "30D4" is 12500, which gives 12.5.
            double Ch1U1 = Int32.Parse(dataPackage.DataString.Substring(3, 4), NumberStyles.HexNumber);
            Ch1U1 = Ch1U1 / 1000;

            double Ch1U2 = Int32.Parse(dataPackage.DataString.Substring(13, 4), NumberStyles.HexNumber);
            Ch1U2 = Ch1U2 / 1000;

            double Ch1I = Int32.Parse(dataPackage.DataString.Substring(17, 4), NumberStyles.HexNumber);
            Ch1I = Ch1I / 1000;

            // Power is computed rather than read: output voltage times current, so 12.5 and 2.0
            // give 25.
            var Ch1Watt = (Ch1U2 * Ch1I);          

            // Capacity is written as read, with no scaling.
            double Ch1mAh = Int32.Parse(dataPackage.DataString.Substring(21, 4), NumberStyles.HexNumber);

            //read the temperature-values
            double Ch1degC = Int32.Parse(dataPackage.DataString.Substring(25, 4), NumberStyles.HexNumber);
            // The raw value is in tenths, so "00FA" is 250, which gives 25.0.
            Ch1degC = Ch1degC / 10;

            var Ch1degC_pos = Int32.Parse(dataPackage.DataString.Substring(29, 2), NumberStyles.HexNumber);
            // A sign flag of 0 makes the value negative; any other flag value leaves it positive.
            if (Ch1degC_pos == 0) Ch1degC = Ch1degC * (-1);

            var Ch1degF_pos = Int32.Parse(dataPackage.DataString.Substring(31, 2), NumberStyles.HexNumber);
            // Flag 1 marks a Fahrenheit reading, which is converted to Celsius after the sign
            // step. Raw 770 is 77.0, which gives 25.0; with sign flag 0 it becomes -77.0, which
            // gives about -60.6.
            if (Ch1degF_pos == 1) Ch1degC = (Ch1degC - 32) * 5 / 9;
            
            // read the cell-values
            double Ch1Cell1 = Int32.Parse(dataPackage.DataString.Substring(33, 4), NumberStyles.HexNumber);
            // Cells 1 to 7 are consecutive four-digit fields from character 33 to 60, scaled like
            // the voltages.
            Ch1Cell1 = Ch1Cell1 / 1000;

            double Ch1Cell2 = Int32.Parse(dataPackage.DataString.Substring(37, 4), NumberStyles.HexNumber);
            Ch1Cell2 = Ch1Cell2 / 1000;

            double Ch1Cell3 = Int32.Parse(dataPackage.DataString.Substring(41, 4), NumberStyles.HexNumber);
            Ch1Cell3 = Ch1Cell3 / 1000;
                      
            double Ch1Cell4 = Int32.Parse(dataPackage.DataString.Substring(45, 4), NumberStyles.HexNumber);
            Ch1Cell4 = Ch1Cell4 / 1000;

            double Ch1Cell5 = Int32.Parse(dataPackage.DataString.Substring(49, 4), NumberStyles.HexNumber);
            Ch1Cell5 = Ch1Cell5 / 1000;
           
            double Ch1Cell6 = Int32.Parse(dataPackage.DataString.Substring(53, 4), NumberStyles.HexNumber);
            Ch1Cell6 = Ch1Cell6 / 1000;

            double Ch1Cell7 = Int32.Parse(dataPackage.DataString.Substring(57, 4), NumberStyles.HexNumber);
            Ch1Cell7 = Ch1Cell7 / 1000;

            //read values Ch2
            double Ch2U1 = Int32.Parse(dataPackage.DataString.Substring(61, 4), NumberStyles.HexNumber);
            // Channel 2 repeats channel 1's layout shifted by 58 characters, so input voltage
            // moves from 3 to 61 and cell 1 from 33 to 91. Characters 119 to 122 are not read.
            Ch2U1 = Ch2U1 / 1000;

            double Ch2U2 = Int32.Parse(dataPackage.DataString.Substring(71, 4), NumberStyles.HexNumber);
            Ch2U2 = Ch2U2 / 1000;

            double Ch2I = Int32.Parse(dataPackage.DataString.Substring(75, 4), NumberStyles.HexNumber);
            Ch2I = Ch2I / 1000;

            var Ch2Watt = Ch2U2 * Ch2I;
            
            double Ch2mAh = Int32.Parse(dataPackage.DataString.Substring(79, 4), NumberStyles.HexNumber);

            //read the temperature-values
            double Ch2degC = Int32.Parse(dataPackage.DataString.Substring(83, 4), NumberStyles.HexNumber);
            Ch2degC = Ch2degC / 10;

            var Ch2degC_pos = Int32.Parse(dataPackage.DataString.Substring(87, 2), NumberStyles.HexNumber);
            if (Ch2degC_pos == 0) Ch2degC = Ch2degC * (-1);

            var Ch2degF_pos = Int32.Parse(dataPackage.DataString.Substring(89, 2), NumberStyles.HexNumber);
            if (Ch2degF_pos == 1) Ch2degC = (Ch2degC - 32) * 5 / 9;

            // read the cell-values
            double Ch2Cell1 = Int32.Parse(dataPackage.DataString.Substring(91, 4), NumberStyles.HexNumber);
            Ch2Cell1 = Ch2Cell1 / 1000;

            double Ch2Cell2 = Int32.Parse(dataPackage.DataString.Substring(95, 4), NumberStyles.HexNumber);
            Ch2Cell2 = Ch2Cell2 / 1000;
            
            double Ch2Cell3 = Int32.Parse(dataPackage.DataString.Substring(99, 4), NumberStyles.HexNumber);
            Ch2Cell3 = Ch2Cell3 / 1000;
            
            double Ch2Cell4 = Int32.Parse(dataPackage.DataString.Substring(103, 4), NumberStyles.HexNumber);
            Ch2Cell4 = Ch2Cell4 / 1000;
            
            double Ch2Cell5 = Int32.Parse(dataPackage.DataString.Substring(107, 4), NumberStyles.HexNumber);
            Ch2Cell5 = Ch2Cell5 / 1000;
           
            double Ch2Cell6 = Int32.Parse(dataPackage.DataString.Substring(111, 4), NumberStyles.HexNumber);
            Ch2Cell6 = Ch2Cell6 / 1000;

            double Ch2Cell7 = Int32.Parse(dataPackage.DataString.Substring(115, 4), NumberStyles.HexNumber);
            Ch2Cell7 = Ch2Cell7 / 1000;

            // A row is added for any nonzero mode, a wider rule than the modes 1 and 2 used for
            // dataset changes. A channel in mode 3, for example, gets values but is never flagged,
            // so it writes NULL for Break and BreakName.
            if (mode > 0)
            {
                // en-GB formatting gives a period as the decimal separator whatever the machine's
                // culture. Each value is quoted, and the leading comma separates these values from
                // the time value added before them.
                tmpInsertCh1.Append(",'" + Ch1U1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                tmpInsertCh1.Append("'" + Ch1U2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh1.Append("'" + Ch1I.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh1.Append("'" + Ch1mAh.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh1.Append("'" + Ch1Watt.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh1.Append("'" + Ch1degC.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh1.Append("'" + Ch1Cell1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh1.Append("'" + Ch1Cell2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh1.Append("'" + Ch1Cell3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh1.Append("'" + Ch1Cell4.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh1.Append("'" + Ch1Cell5.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh1.Append("'" + Ch1Cell6.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh1.Append("'" + Ch1Cell7.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");

                if (DatasetChange[0])
                {
                    // Break '1' and the dataset name mark the first row of a new dataset; the rows
                    // that follow write NULL for both.
                    tmpInsertCh1.Append("'1','" + DatasetName[0] + "'");
                }
                else
                {
                    tmpInsertCh1.Append("NULL,NULL");
                }

                // The time value goes in before the values so the row lines up with the Date-first
                // column list.
                DbDataMultiInsert[0].AddTimeValue(dataPackage.ReceiveTime);
                DbDataMultiInsert[0].AddValues(tmpInsertCh1.ToString());
            }

            // Channel 2 follows the same rule with index 1: a row only for a nonzero mode, and
            // Break set only when DatasetChange[1] is true.
            if (opMode2 > 0)
            {
                tmpInsertCh2.Append(",'" + Ch2U1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                tmpInsertCh2.Append("'" + Ch2U2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh2.Append("'" + Ch2I.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh2.Append("'" + Ch2mAh.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh2.Append("'" + Ch2Watt.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh2.Append("'" + Ch2degC.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh2.Append("'" + Ch2Cell1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh2.Append("'" + Ch2Cell2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh2.Append("'" + Ch2Cell3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh2.Append("'" + Ch2Cell4.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh2.Append("'" + Ch2Cell5.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh2.Append("'" + Ch2Cell6.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                tmpInsertCh2.Append("'" + Ch2Cell7.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");

                if (DatasetChange[1])
                {
                    tmpInsertCh2.Append("'1','" + DatasetName[1] + "'");
                }
                else
                {
                    tmpInsertCh2.Append("NULL,NULL");
                }

                DbDataMultiInsert[1].AddTimeValue(dataPackage.ReceiveTime);
                DbDataMultiInsert[1].AddValues(tmpInsertCh2.ToString());
            }

        }

        /// <summary>
        /// Frames take no path other than ConvertGraphicData for this device.
        /// </summary>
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
        /// The whole rejected string is logged, which shows what was received when length or
        /// characters fail CheckValidData.
        /// </summary>
        public override void HandleInvalidData(DataPackage dataPackage)
        {
            Logger.Device.LogWarning("UDP80 - Data invalid : " + dataPackage.DataString);
        }
        
        /// <summary>
        /// There is no toolbox to show for this device.
        /// </summary>
        public override void ShowToolbox()
        {
        }

        /// <summary>
        /// No settings are saved for this device.
        /// </summary>
        public override void SaveToXml()
        {

        }

        /// <summary>
        /// No settings are loaded for this device.
        /// </summary>
        public override void LoadFromXml()
        {

        }

    }
}
