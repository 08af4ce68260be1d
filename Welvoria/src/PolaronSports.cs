/*
 * Reads fixed-length ASCII hex frames from a two-output charger over a serial line and turns each
 * frame into one database row per active output. The constructor registers thirteen sensors per
 * channel, two serial sources and two empty dataset slots, and most base-class hooks are left
 * empty. For each frame, CheckValidData checks length and framing, and CheckValidLogData requires
 * a listed operating mode on at least one output. CheckDatasetChange then compares mode, status
 * and cycle with the previous frame to flag a new dataset per channel, GetDatasetName turns
 * flagged channels into readable names, and ConvertGraphicData scales the fields and queues the
 * rows. DatasetChange is written by CheckDatasetChange and read by the two later steps, so names
 * and break markers are only correct when those run after it for the same frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;
using LvLogger;
using SyleNo;
using SolsaFen.Device;
using System.Drawing;

namespace Welvoria
{

    /// <summary>
    /// Every per-channel array in this class uses index 0 for output 1 and index 1 for output 2,
    /// matching DbDataMultiInsert and DbDataTableList indexes.
    /// </summary>
    public class PolaronSports : DeviceBase
    {
        /// <summary>
        /// Mode and status bytes of the previous frame, which CheckDatasetChange compares against
        /// to detect a new dataset. They start at zero.
        /// </summary>
        readonly int[] lastOpMode = new int[2];
        readonly int[] lastStatus = new int[2];
        /// <summary>
        /// Holds only channel 1's cycle byte, so only channel 1 can start a new dataset on a cycle
        /// change.
        /// </summary>
        readonly int[] lastCycle = new int[1];
        /// <summary>
        /// Time of the previous CheckDatasetChange call per channel. It starts at
        /// DateTime.MinValue, so the first frame is always more than 10 seconds later.
        /// </summary>
        readonly DateTime[] lastOkData = new DateTime[2];

        /// <summary>
        /// connStrinng is passed unchanged to the base class. enumSource only decides whether the
        /// first serial source scans for devices right away.
        /// </summary>
        public PolaronSports(string connStrinng, bool enumSource) : base(connStrinng)
        {
            //Device information
            Locked = true;
            // Descriptive metadata. Nothing in this class reads these values again.
            Title = "Polaron Sports";
            Guid = Guid.Parse("{fe92d84b-605d-417e-8175-4c50a39997af}");
            Version = "1.0";
            LastUpdated = null;
            Developer = "Alex Beispiel";
            WebLink = "";
            Status = null;

            Description = "Welvoria/SJ POLARON SPORTS Ladegerät. Der POLARON SPORTS hat zwei Ladeanschlüsse und hat folgende Merkmale: "
                 +"Je Ausgang Max DC 120W, AC 60W. Ausgestattet mit einem 128x64 graphic LCD-Touch Display.";

            Vendor = "Welvoria";
            VendorLink = "http://www.welvoria.example/";
            DeviceLink = "";
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            Image = Properties.Resources.PolaronSports;
            //Device meta tags
            MetaTags = new List<string>() { "Alex", "Welvoria", "Polaron Sports" };

            //Location
            LocationName = "Musterweg 1, 12345 Beispielstadt, Germany";
            // Fixed descriptive location values, with coordinates left at zero.
            LocationPhysical = true;
            LocationOutdoor = false;
            LocationStatic = true;
            LocationLatitude = 0.0;
            LocationLongitude = 0.0;
            LocationElevation = 0.0;
            LocationWaypoints = new List<object>() { };

            //Device configuration
            //Datalogger constants
            ChannelCount = 2; //2 "channels" but only in GRAPHIC - Mode
            //The datalogger is in general single channel, but due to the 2 channel graphic - mode.
            //For better analysis we differentiate between channel 1 and 2 here

            //List of sensors
            Sensors = new List<Sensor>();
            // Sensors ends up with 26 entries: 13 per channel in the same order, which is the
            // order of the values ConvertGraphicData writes.
            Sources = new List<DsCore>();
            Sensor sensor;

            // Sensor titles for orders 1 to 13 are the same strings as the column names in
            // CreateDbMultiInsertStart, so renaming a sensor or a column needs the matching change
            // in the other list and in the value order.
            sensor = new Sensor() { Title = "Input Voltage", Channel = 1, Order = 1, Guid = Guid.Parse("{cc971b62-198e-4792-9594-074d17464a0d}"), Description = "input voltage[CH1]", ValueUnitName = "Volt", ValueUnit = "V", ValueSymbol = "U", TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Voltage_DC };
            Sensors.Add(sensor);
            sensor = new Sensor() { Title = "Output Voltage", Channel = 1, Order = 2, Guid = Guid.Parse("{3b5f4c9b-347a-4297-9d75-3bb746045257}"), Description = "output voltage[CH1]", ValueUnitName = "Volt", ValueUnit = "V", ValueSymbol = "U", DefaultWidth = 2, DefaultColor = Color.Blue, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Voltage_Bat };
            Sensors.Add(sensor);
            sensor = new Sensor() { Title = "Output Current", Channel = 1, Order = 3, Guid = Guid.Parse("{06cd8ab5-e6ae-4179-9bb4-3584d462b625}"), Description = "output current[CH1]", ValueUnitName = "Strom", ValueUnit = "A", ValueSymbol = "I", DefaultColor = Color.Red, TypeBase = SensorTypesBase.Current, TypeDetail = SensorTypesDetail.Current_DC };
            Sensors.Add(sensor);
            // ConvertGraphicData stores capacity without scaling, so the raw hex count from the
            // frame is the mAh value.
            sensor = new Sensor() { Title = "Output Capacity", Channel = 1, Order = 4, Guid = Guid.Parse("{aae6dde2-1646-490d-b348-e64fae74ebc9}"), Description = "output capacity[CH1]", ValueUnitName = "Ladung", ValueUnit = "mAh", ValueSymbol = "Q", DefaultColor = Color.Green, TypeBase = SensorTypesBase.Battery, TypeDetail = SensorTypesDetail.Battery_BatCapacity };
            Sensors.Add(sensor);
            // The frame has no power field. ConvertGraphicData computes it as output current times
            // output voltage.
            sensor = new Sensor() { Title = "Power", Channel = 1, Order = 5, Guid = Guid.Parse("{342ab6c0-f26f-4b00-a4e7-e04f6f9697b1}"), Description = "Power for Channel 1", ValueUnitName = "Power", ValueUnit = "W", ValueSymbol = "P", TypeBase = SensorTypesBase.Power, TypeDetail = SensorTypesDetail.Power_DC };
            Sensors.Add(sensor);
            // Before storing, ConvertGraphicData applies the sign byte and converts Fahrenheit
            // readings to Celsius.
            sensor = new Sensor() { Title = "Battery Temperature", Channel = 1, Order = 6, Guid = Guid.Parse("{cdd62b17-9e7b-48eb-804b-d87b78ae9427}"), Description = "battery temperature[CH1]", ValueUnitName = "Temperatur", ValueUnit = "°C", ValueSymbol = "T", TypeBase = SensorTypesBase.Temperature, TypeDetail = SensorTypesDetail.Temperature_OnBoard };
            Sensors.Add(sensor);

            // Only Cell 1 carries OneAxisName, while all seven cell sensors share OneAxisGroup 1,
            // so the name is set once for the group.
            sensor = new Sensor() { Title = "Cell 1", Channel = 1, Order = 7, Guid = Guid.Parse("{ae80ac22-f745-459e-9175-e7ebbd02d78c}"), Description = "lcb cell voltage[CH1] 1", ValueUnitName = "Volt", ValueUnit = "V", ValueSymbol = "U", OneAxisName = "Cell 1-7", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Voltage_CellVoltage };
            Sensors.Add(sensor);
            sensor = new Sensor() { Title = "Cell 2", Channel = 1, Order = 8, Guid = Guid.Parse("{7c0899e2-a4ea-47d0-ab55-abf36bb4f57f}"), Description = "lcb cell voltage[CH1] 2", ValueUnitName = "Volt", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Voltage_CellVoltage };
            Sensors.Add(sensor);
            sensor = new Sensor() { Title = "Cell 3", Channel = 1, Order = 9, Guid = Guid.Parse("{d885eb72-44b7-4c2e-a453-681fbc16a0f7}"), Description = "lcb cell voltage[CH1] 3", ValueUnitName = "Volt", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Voltage_CellVoltage };
            Sensors.Add(sensor);
            sensor = new Sensor() { Title = "Cell 4", Channel = 1, Order = 10, Guid = Guid.Parse("{cc9b4899-a97f-42d2-b4ab-43425559ce75}"), Description = "lcb cell voltage[CH1] 4", ValueUnitName = "Volt", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Voltage_CellVoltage };
            Sensors.Add(sensor);
            sensor = new Sensor() { Title = "Cell 5", Channel = 1, Order = 11, Guid = Guid.Parse("{d387246e-1c4d-4c20-b230-f009d808cd22}"), Description = "lcb cell voltage[CH1] 5", ValueUnitName = "Volt", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Voltage_CellVoltage };
            Sensors.Add(sensor);
            sensor = new Sensor() { Title = "Cell 6", Channel = 1, Order = 12, Guid = Guid.Parse("{fb7099e5-7eaf-4479-a52d-1dabf64dc7ff}"), Description = "lcb cell voltage[CH1] 6", ValueUnitName = "Volt", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Voltage_CellVoltage };
            Sensors.Add(sensor);
            sensor = new Sensor() { Title = "Cell 7", Channel = 1, Order = 13, Guid = Guid.Parse("{84882324-7c51-4198-9d73-65b2358fa976}"), Description = "lcb cell voltage[CH1] 7", ValueUnitName = "Volt", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Voltage_CellVoltage };
            Sensors.Add(sensor);

            // Channel 2 repeats the channel 1 list with its own GUIDs and the same Order values,
            // so a sensor is identified by Channel plus Order, not Order alone.
            sensor = new Sensor() { Title = "Input Voltage", Channel = 2, Order = 1, Guid = Guid.Parse("{7afbbe22-d8d8-4a19-a45a-a58ae3db2f2d}"), Description = "input voltage[CH2]", ValueUnitName = "Volt", ValueUnit = "V", ValueSymbol = "U", TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Voltage_DC };
            Sensors.Add(sensor);
            sensor = new Sensor() { Title = "Output Voltage", Channel = 2, Order = 2, Guid = Guid.Parse("{02a0ef8d-4f72-4d14-b75b-5e02b7f54e63}"), Description = "output voltage[CH2]", ValueUnitName = "Volt", ValueUnit = "V", ValueSymbol = "U", DefaultWidth = 2, DefaultColor = Color.Blue, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Voltage_Bat };
            Sensors.Add(sensor);
            sensor = new Sensor() { Title = "Output Current", Channel = 2, Order = 3, Guid = Guid.Parse("{a0a1a909-2e75-4bb1-a911-34b41fd869f0}"), Description = "output current[CH2]", ValueUnitName = "Strom", ValueUnit = "A", ValueSymbol = "I", DefaultColor = Color.Red, TypeBase = SensorTypesBase.Current, TypeDetail = SensorTypesDetail.Current_DC };
            Sensors.Add(sensor);
            sensor = new Sensor() { Title = "Output Capacity", Channel = 2, Order = 4, Guid = Guid.Parse("{6c515230-b983-421c-8b6e-cfcbb8be181d}"), Description = "output capacity[CH2]", ValueUnitName = "Ladung", ValueUnit = "mAh", ValueSymbol = "Q", DefaultColor = Color.Green, TypeBase = SensorTypesBase.Battery, TypeDetail = SensorTypesDetail.Battery_BatCapacity };
            Sensors.Add(sensor);
            sensor = new Sensor() { Title = "Power", Channel = 2, Order = 5, Guid = Guid.Parse("{14950841-9a16-4464-9f6d-1a5bd103c27f}"), Description = "Power for Channel 1", ValueUnitName = "Power", ValueUnit = "W", ValueSymbol = "P", TypeBase = SensorTypesBase.Power, TypeDetail = SensorTypesDetail.Power_DC };
            Sensors.Add(sensor);
            sensor = new Sensor() { Title = "Battery Temperature", Channel = 2, Order = 6, Guid = Guid.Parse("{4d67a1b8-2d33-486a-809e-efe20f117a33}"), Description = "battery temperature[CH2]", ValueUnitName = "Temperatur", ValueUnit = "°C", ValueSymbol = "T", TypeBase = SensorTypesBase.Temperature, TypeDetail = SensorTypesDetail.Temperature_OnBoard };
            Sensors.Add(sensor);

            sensor = new Sensor() { Title = "Cell 1", Channel = 2, Order = 7, Guid = Guid.Parse("{d47a3c17-45fa-436c-b121-449ef5e13649}"), Description = "lcb cell voltage[CH2] 1", ValueUnitName = "Volt", ValueUnit = "V", ValueSymbol = "U", OneAxisName = "Cell 1-7", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Voltage_CellVoltage };
            Sensors.Add(sensor);
            sensor = new Sensor() { Title = "Cell 2", Channel = 2, Order = 8, Guid = Guid.Parse("{c5c59fb8-953f-470f-880f-bffb14621c8b}"), Description = "lcb cell voltage[CH2] 2", ValueUnitName = "Volt", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Voltage_CellVoltage };
            Sensors.Add(sensor);
            sensor = new Sensor() { Title = "Cell 3", Channel = 2, Order = 9, Guid = Guid.Parse("{33add0d1-4f2d-413b-a20c-ca2f0c268c91}"), Description = "lcb cell voltage[CH2] 3", ValueUnitName = "Volt", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Voltage_CellVoltage };
            Sensors.Add(sensor);
            sensor = new Sensor() { Title = "Cell 4", Channel = 2, Order = 10, Guid = Guid.Parse("{905819f8-8396-4aaf-b358-779b91ffe33f}"), Description = "lcb cell voltage[CH2] 4", ValueUnitName = "Volt", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Voltage_CellVoltage };
            Sensors.Add(sensor);
            sensor = new Sensor() { Title = "Cell 5", Channel = 2, Order = 11, Guid = Guid.Parse("{451e00fb-488b-4da5-a3f1-4e7703491b1d}"), Description = "lcb cell voltage[CH2] 5", ValueUnitName = "Volt", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Voltage_CellVoltage };
            Sensors.Add(sensor);
            sensor = new Sensor() { Title = "Cell 6", Channel = 2, Order = 12, Guid = Guid.Parse("{f817d1fc-aabc-4645-8c2d-f5ec1020dd82}"), Description = "lcb cell voltage[CH2] 6", ValueUnitName = "Volt", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Voltage_CellVoltage };
            Sensors.Add(sensor);
            sensor = new Sensor() { Title = "Cell 7", Channel = 2, Order = 13, Guid = Guid.Parse("{9ca75b09-5a99-4834-b0bc-e892973bada3}"), Description = "lcb cell voltage[CH2] 7", ValueUnitName = "Volt", ValueUnit = "V", ValueSymbol = "U", OneAxisGroup = 1, TypeBase = SensorTypesBase.Voltage, TypeDetail = SensorTypesDetail.Voltage_CellVoltage };
            Sensors.Add(sensor);


            // create source 1
            var source1 = new DsSerial
            {
                Baudrate = 9600,
                DataBits = 8,
                Parity = Parity.None,
                StopBits = StopBits.One,
                DataProcessorType = DataProcessorTypes.NMEA0183
            };
            // Only the first source is enumerated, and only when the caller asks for it.
            if (enumSource)
                source1.UpdateDevices(true, false);
            // Both sources use 9600 baud, 8 data bits, no parity and one stop bit. The second sets
            // them through its Serial member.
            Sources.Add(source1);
            // create source 2
            var source2 = new DsSerialLinux
            {
                Serial =
                {
                    BaudRate = 9600,
                    DataBits = 8,
                    Parity = Parity.None,
                    StopBits = StopBits.One
                },
                DataProcessorType = DataProcessorTypes.NMEA0183
            };
            Sources.Add(source2);
            // The first serial source is the default. The second is only listed as an alternative.
            SourceUsed = Sources[0];

            //Data tables
            DatasetChange.AddRange(new bool[ChannelCount]);
            // Each list gets two entries, false and null. The null names make CheckDatasetChange
            // flag a new dataset for each channel on its first frame with a listed mode.
            DatasetName.AddRange(new string[ChannelCount]);
            CreateDataToMultiSql();
        }

        /// <summary>
        /// Accepts every file without inspecting it.
        /// </summary>
        public override bool PreCheckFile(string file)
        {
            //Called only when a file is opened
            return true;
        }

        public override bool ActionAfterStart()
        {
            //nothing device specific
            return true;
        }

        public override void ActionBeforeStop()
        {
            //nothing device specific
        }

        /// <summary>
        /// channelId selects both the table name and the multi-insert object. Channels 0 and 1
        /// share the same column list, and any other id leaves the buffer as a bare INSERT INTO
        /// with no columns or VALUES.
        /// </summary>
        public override void CreateDbMultiInsertStart(int channelId)
        {
            string buffer = "INSERT INTO " + DbDataTableList[channelId];
            switch (channelId) {
            case 0:
            case 1:
                buffer += " (`Date`";
                buffer += ",`Input Voltage`,`Output Voltage`";
                buffer += ",`Output Current`,`Output Capacity`,`Power`,`Battery Temperature`,`Cell 1`,`Cell 2`";
                buffer += ",`Cell 3`,`Cell 4`,`Cell 5`,`Cell 6`,`Cell 7`";
                // ConvertGraphicData fills Break and BreakName with '1' and the dataset name on
                // the first row of a new dataset, and with NULL on later rows.
                buffer += ",`Break`,`BreakName`) VALUES ";
                break;
            }
            DbDataMultiInsert[channelId].Begin(buffer);
        }
      
        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
            //no device specific request        
        }

        public override void HandleRawData(DataPackage dataPackage)
        {
            //no raw data handling required
        }

        public override bool CheckValidData(DataPackage dataPackage)
        {
            // A frame must be exactly 150 characters, start with character 0x0C and have a
            // carriage return at index 149. The fixed length also keeps every later Substring
            // inside the string, since the highest field read ends at index 146.
            var valid = (
                dataPackage.DataString.Length == 150 &&
                dataPackage.DataString[0] == (char)0x0C &&
                dataPackage.DataString[149] == '\r');
            // Only a warning is logged here. The rejected frame itself is logged by
            // HandleInvalidData.
            if (!valid) Logger.Device.LogWarning("Polaron - CheckValidData = false");
                                     
            return valid;
        }

        public override void HandleHeaderLine(DataPackage dataPackage)
        {
            //no header line
        }

        public override void ExtendDatabase(DataPackage dataPackage)
        {
           // no extended database required
        }

        public override void SensorReconfig(DataPackage dataPackage)
        {
            //no sensor reconfig
        }

        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            // Modes accepted for logging. CheckDatasetChange repeats the same set, so a change
            // here needs the same change there. Modes 0, 3, 4, 6 and anything above 9 are not
            // listed.
            int[] deviceModes = { 0x01, 0x02, 0x05, 0x07, 0x08, 0x09 };
            
            //check for valid mode on channel 1
            int chan1Mode = int.Parse(dataPackage.DataString.Substring(9, 2), NumberStyles.HexNumber);
            //check for valid mode on channel 2
            int chan2Mode = int.Parse(dataPackage.DataString.Substring(93, 2), NumberStyles.HexNumber);
            // A frame passes if either output is in a listed mode, so a frame with one idle output
            // still goes through. For example, mode bytes "01" and "00" parse to 1 and 0, and 1 is
            // listed, so valid is true. Non-hex characters make int.Parse throw a FormatException
            // instead of returning false.
            bool valid = deviceModes.Contains(chan1Mode) || deviceModes.Contains(chan2Mode);

            if (!valid) Logger.Device.LogWarning("Polaron - CheckValidLogData = false");
            return valid;
        }

        public override void PreConvert(DataPackage dataPackage)
        {
            //no pre convert =this= device
        }

        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            // Same mode set as CheckValidLogData. block is the per-channel decision, written into
            // DatasetChange before being reused.
            int[] deviceModes = { 0x01, 0x02, 0x05, 0x07, 0x08, 0x09 };
            var block = false;
            //check for valid mode on channel 1
            int chan1OpMode = int.Parse(dataPackage.DataString.Substring(9, 2), NumberStyles.HexNumber);
            // Status sits at offset 11 and cycle at offset 13, each as two hex characters
            // following the mode byte at 9.
            int chan1Status = int.Parse(dataPackage.DataString.Substring(11, 2), NumberStyles.HexNumber);
            int chan1Cycle = int.Parse(dataPackage.DataString.Substring(13, 2), NumberStyles.HexNumber);
            //check for valid mode on channel 2
            int chan2OpMode = int.Parse(dataPackage.DataString.Substring(93, 2), NumberStyles.HexNumber);
            // For channel 2, only mode and status are read. No cycle field is parsed for it.
            int chan2Status = int.Parse(dataPackage.DataString.Substring(95, 2), NumberStyles.HexNumber);
       
            // Only a listed mode can flag a change. Otherwise block stays false and this channel
            // starts no new dataset in this frame.
            if (deviceModes.Contains(chan1OpMode) )
            {
                // A new dataset starts when the channel has no name yet, when mode, status or
                // cycle differ from the previous frame, or when more than 10 seconds passed since
                // the previous call. For example, previous mode 1 and status 8 followed by mode 5
                // and status 2 gives true.
                block = DatasetName[0] == null || chan1OpMode != lastOpMode[0] || chan1Status != lastStatus[0] || chan1Cycle != lastCycle[0] || DateTime.Now.Subtract(lastOkData[0]).TotalSeconds > 10;
                if (block)
                {
                    Logger.Device.LogVerbose("Polaron - New Dataset on Channel 1");  
                }
            }
            DatasetChange[0] = block;
            // Reset so channel 1's result cannot carry over into channel 2's flag.
            block = false;
            if (deviceModes.Contains(chan2OpMode))
            {
                // Same test as channel 1, but without the cycle comparison.
                block = DatasetName[1] == null || chan2OpMode != lastOpMode[1] || chan2Status != lastStatus[1] || DateTime.Now.Subtract(lastOkData[1]).TotalSeconds > 10;
                if (block)
                {
                    Logger.Device.LogVerbose("Polaron - New Dataset on Channel 2");
                }
            }
            DatasetChange[1] = block;

            // History is updated for both channels on every call, even when a mode was not listed,
            // so the next comparison is always against the immediately preceding frame.
            lastOpMode[0] = chan1OpMode;
            lastOpMode[1] = chan2OpMode;
            lastStatus[0] = chan1Status;
            lastStatus[1] = chan2Status;
            lastCycle[0] = chan1Cycle;
            // Both timestamps are refreshed on every call, so the 10-second test measures the gap
            // between calls, whatever mode each channel was in.
            lastOkData[0] = DateTime.Now;
            lastOkData[1] = DateTime.Now;

            // Returns true if either channel changed. The per-channel flags stay in DatasetChange
            // for GetDatasetName and ConvertGraphicData.
            return DatasetChange[0] || DatasetChange[1];
        }

        /// <summary>
        /// Reparses the same fields as CheckDatasetChange and renames only channels whose
        /// DatasetChange flag is set. The other channel keeps its previous name.
        /// </summary>
        public override void GetDatasetName(DataPackage dataPackage)
        {
            int chan1OpMode = int.Parse(dataPackage.DataString.Substring(9, 2), NumberStyles.HexNumber);
            int chan1Status = int.Parse(dataPackage.DataString.Substring(11, 2), NumberStyles.HexNumber);
            int chan1Cycle = int.Parse(dataPackage.DataString.Substring(13, 2), NumberStyles.HexNumber);

            int chan2OpMode = int.Parse(dataPackage.DataString.Substring(93, 2), NumberStyles.HexNumber);
            int chan2Status = int.Parse(dataPackage.DataString.Substring(95, 2), NumberStyles.HexNumber);

            //Calculates the Dataset name for each channel whose dataset changed
            if (DatasetChange[0])
            {
                DatasetName[0] = DecodeName(chan1OpMode, chan1Status);
                // A nonzero cycle is appended. For example, mode 1, status 2 and cycle 3 gives
                // "Normal Charge Cycle : 3". Channel 2 names never get a cycle suffix.
                if (chan1Cycle != 0) DatasetName[0] += " Cycle : " + chan1Cycle;
                Logger.Device.LogVerbose("Polaron - Dataset Name for Ch1 : " + DatasetName[0]);
            }
            if (DatasetChange[1])
            {
                DatasetName[1] = DecodeName(chan2OpMode, chan2Status);
                Logger.Device.LogVerbose("Polaron - Dataset Name for Ch2 : " + DatasetName[1]);
            }
        }

        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            // Every frame that reaches this point is treated as graphic data.
            return true;
        }

        /// <summary>
        /// All fields are ASCII hex at fixed offsets. Output 1 data starts around index 5 and
        /// output 2 data around index 89. Values are scaled to engineering units and queued as one
        /// database row per active output.
        /// </summary>
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            // One value buffer per channel, built only if that channel's mode byte is nonzero.
            var bufCh1 = new StringBuilder();
            var bufCh2 = new StringBuilder();
         
            int opMode1, opMode2;

#region Convert Channel 1   
            //check for valid mode on channel 1
            opMode1 = int.Parse(dataPackage.DataString.Substring(9, 2), NumberStyles.HexNumber);

            // Input voltage is four hex characters in thousandths of a volt: "2EE0" is 12000,
            // giving 12.0 V. Current, output voltage and the cell voltages use the same division
            // by 1000.
            double voltIn1 = int.Parse(dataPackage.DataString.Substring(5, 4), NumberStyles.HexNumber);
            voltIn1 /= 1000;
            double amp1 = int.Parse(dataPackage.DataString.Substring(15, 4),NumberStyles.HexNumber);
            amp1 /= 1000;
            double volt1 = int.Parse(dataPackage.DataString.Substring(19, 4),NumberStyles.HexNumber);
            volt1 /= 1000;
            // Power is derived rather than read. For example, 1.5 A times 12.0 V gives 18.0 W.
            double power1 = amp1 * volt1;
            // Capacity is kept as the raw count with no scaling.
            double capa1 = int.Parse(dataPackage.DataString.Substring(23, 4),NumberStyles.HexNumber);
            // Temperature is in tenths: "00FA" is 250, giving 25.0.
            double temp1 = int.Parse(dataPackage.DataString.Substring(27, 4),NumberStyles.HexNumber);
            temp1 /= 10;
            int tmpInt1 = int.Parse(dataPackage.DataString.Substring(31, 2),NumberStyles.HexNumber);
            // A sign byte of 0 makes the temperature negative. The sign is applied before any unit
            // conversion.
            if (tmpInt1 == 0) temp1 *= -1;
            tmpInt1 = int.Parse(dataPackage.DataString.Substring(33, 2), NumberStyles.HexNumber);
            // A unit byte of 1 converts from Fahrenheit. For example, 77.0 becomes (77-32)*5/9 =
            // 25.0, and any other value leaves the reading unchanged.
            if (tmpInt1 == 1) temp1 = (temp1-32) * 5 / 9; //in fahrenheit
            // The seven cell voltages follow each other at offsets 35, 39, ... 59, four hex
            // characters each.
            double cell1Ch1 = int.Parse(dataPackage.DataString.Substring(35, 4), NumberStyles.HexNumber);
            cell1Ch1 /= 1000;
            double cell2Ch1 = int.Parse(dataPackage.DataString.Substring(39, 4), NumberStyles.HexNumber);
            cell2Ch1 /= 1000;
            double cell3Ch1 = int.Parse(dataPackage.DataString.Substring(43, 4), NumberStyles.HexNumber);
            cell3Ch1 /= 1000;
            double cell4Ch1 = int.Parse(dataPackage.DataString.Substring(47, 4), NumberStyles.HexNumber);
            cell4Ch1 /= 1000;
            double cell5Ch1 = int.Parse(dataPackage.DataString.Substring(51, 4), NumberStyles.HexNumber);
            cell5Ch1 /= 1000;
            double cell6Ch1 = int.Parse(dataPackage.DataString.Substring(55, 4), NumberStyles.HexNumber);
            cell6Ch1 /= 1000;
            double cell7Ch1 = int.Parse(dataPackage.DataString.Substring(59, 4), NumberStyles.HexNumber);
            cell7Ch1 /= 1000;
#endregion

#region Convert Channel 2
            //check for valid mode on channel 2
            opMode2 = int.Parse(dataPackage.DataString.Substring(93, 2), NumberStyles.HexNumber);

            // Every channel 2 field sits exactly 84 characters after its channel 1 counterpart.
            // For example, input voltage is at 89 versus 5, and cells are at 119 to 143 versus 35
            // to 59.
            double voltIn2 = int.Parse(dataPackage.DataString.Substring(89, 4), NumberStyles.HexNumber);
            voltIn2 /= 1000;
            double amp2 = int.Parse(dataPackage.DataString.Substring(99, 4), NumberStyles.HexNumber);
            amp2 /= 1000;
            double volt2 = int.Parse(dataPackage.DataString.Substring(103, 4), NumberStyles.HexNumber);
            volt2 /= 1000;
            double power2 = amp2 * volt2;
            double capa2 = int.Parse(dataPackage.DataString.Substring(107, 4), NumberStyles.HexNumber);
            double temp2 = int.Parse(dataPackage.DataString.Substring(111, 4), NumberStyles.HexNumber);
            temp2 /= 10;
            // tmpInt1 is reused for channel 2's sign and unit bytes.
            tmpInt1 = int.Parse(dataPackage.DataString.Substring(115, 2), NumberStyles.HexNumber);
            if (tmpInt1 == 0) temp2 *= -1;
            tmpInt1 = int.Parse(dataPackage.DataString.Substring(117, 2), NumberStyles.HexNumber);
            if (tmpInt1 == 1) temp2 = (temp2 - 32) * 5 / 9; //in fahrenheit
            double cell1Ch2 = int.Parse(dataPackage.DataString.Substring(119, 4), NumberStyles.HexNumber);
            cell1Ch2 /= 1000;
            double cell2Ch2 = int.Parse(dataPackage.DataString.Substring(123, 4), NumberStyles.HexNumber);
            cell2Ch2 /= 1000;
            double cell3Ch2 = int.Parse(dataPackage.DataString.Substring(127, 4), NumberStyles.HexNumber);
            cell3Ch2 /= 1000;
            double cell4Ch2 = int.Parse(dataPackage.DataString.Substring(131, 4), NumberStyles.HexNumber);
            cell4Ch2 /= 1000;
            double cell5Ch2 = int.Parse(dataPackage.DataString.Substring(135, 4), NumberStyles.HexNumber);
            cell5Ch2 /= 1000;
            double cell6Ch2 = int.Parse(dataPackage.DataString.Substring(139, 4), NumberStyles.HexNumber);
            cell6Ch2 /= 1000;
            double cell7Ch2 = int.Parse(dataPackage.DataString.Substring(143, 4), NumberStyles.HexNumber);
            cell7Ch2 /= 1000;
#endregion

            // A row is queued for any nonzero mode byte, not only for the listed modes. Mode 0
            // leaves channel 1 out of this frame entirely.
            if (opMode1 > 0)
            {
#region Push values to db - buffer

                // Values follow the INSERT column order after Date, and the leading comma
                // separates them from the Date column. The en-GB culture always formats numbers
                // with a '.' decimal separator, so 12.5 stays "12.5" in the SQL whatever the
                // machine's culture.
                bufCh1.Append( ",'" + voltIn1.ToString(CultureInfo.GetCultureInfo("en-GB")) +"', ");
                bufCh1.Append("'" + volt1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh1.Append("'" + amp1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh1.Append("'" + capa1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh1.Append("'" + power1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh1.Append("'" + temp1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh1.Append("'" + cell1Ch1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh1.Append("'" + cell2Ch1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh1.Append("'" + cell3Ch1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh1.Append("'" + cell4Ch1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh1.Append("'" + cell5Ch1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh1.Append("'" + cell6Ch1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh1.Append("'" + cell7Ch1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                // Only the row that starts a new dataset carries the break marker '1' and the
                // name. Later rows write NULL into both columns.
                if (DatasetChange[0])
                    bufCh1.Append("'1','" + DatasetName[0] + "'");
                else
                    bufCh1.Append("NULL,NULL");
                // The row is stamped with the package's receive time, not the time of conversion.
                DbDataMultiInsert[0].AddTimeValue(dataPackage.ReceiveTime);
                DbDataMultiInsert[0].AddValues(bufCh1.ToString());
                #endregion
            }

            // Same row layout as channel 1, queued into the second multi-insert so it lands in
            // channel 2's table.
            if (opMode2 > 0)
            {
#region Push values to db - buffer
                bufCh2.Append(",'" + voltIn2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                bufCh2.Append("'" + volt2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh2.Append("'" + amp2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh2.Append("'" + capa2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh2.Append("'" + power2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh2.Append("'" + temp2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh2.Append("'" + cell1Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh2.Append("'" + cell2Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh2.Append("'" + cell3Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh2.Append("'" + cell4Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh2.Append("'" + cell5Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh2.Append("'" + cell6Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                bufCh2.Append("'" + cell7Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                if (DatasetChange[1])
                    bufCh2.Append("'1','" + DatasetName[1] + "'");
                else
                    bufCh2.Append("NULL,NULL");
                DbDataMultiInsert[1].AddTimeValue(dataPackage.ReceiveTime);
                DbDataMultiInsert[1].AddValues(bufCh2.ToString());
                #endregion
            }
        }

        public override void ConvertNoGraphic(DataPackage dataPackage)
        {
            //No not graphic required
        }

        public override void PostConvert(DataPackage dataPackage)
        {
            //no post convert required
        }

        public override void HandleNoLogData(DataPackage dataPackage)
        {
            //nothing to do
        }

        public override void HandleInvalidData(DataPackage dataPackage)
        {
            // Logs the frame in its hex form so a rejected frame can be inspected afterwards.
            Logger.Device.LogWarning("Polaron - Data invalid : " + dataPackage.DataBinaryHex);
        }

        public override void ShowToolbox()
        {
            //no toolbox available
        }

        /// <summary>
        /// No device settings beyond those of the base class are stored or loaded.
        /// </summary>
        public override void SaveToXml()
        {
            //no additional properties
        }

        public override void LoadFromXml()
        {
            //no additional properties
        }

        /// <summary>
        /// Maps mode and status bytes to a label. An unknown mode, or an unknown status under modes
        /// 1, 2 or 5, keeps the default, which prints both numbers in decimal: mode 0x03 and status
        /// 0x04 give "Undefined (Mode : 3 - Status : 4)".
        /// </summary>
        private string DecodeName(int mode, int status)
        {
            string opModeName = "Undefined (Mode : " + mode + " - Status : " + status + ")";
            switch (mode)
            {
                case 0x01 : //Modus: charge
                    switch (status) {
                        // For example, mode 1 with status 8 yields "CVCC Charge".
                        case 0x00: opModeName = "NiCd/Mh Automatic Charge"; break;
                        case 0x01: opModeName = "LiIo/Po/Fe Automatic Charge"; break;
                        case 0x02: opModeName = "Normal Charge"; break;
                        case 0x03: opModeName = "Linear Charge"; break;
                        case 0x04: opModeName = "GM-VIS Charge"; break;
                        case 0x05: opModeName = "Impulse Charge"; break;
                        case 0x06: opModeName = "Reflex Charge"; break;
                        case 0x07: opModeName = "RePeak Charge"; break;
                        case 0x08: opModeName = "CVCC Charge"; break;
                        case 0x09: opModeName = "CV-LINK Charge"; break;
                        case 0x0A: opModeName = "STEP Charge"; break;
                        case 0x0B: opModeName = "CV-FAST Charge"; break;
                        case 0x0C: opModeName = "STORE Charge"; break;
                    }
                    break;

                case 0x02 : //Modus: Entladen
                    switch (status) {
                        case 0x00: opModeName = "NiCd/Mh Automatic discharge"; break;
                        case 0x01: opModeName = "LiIo/Po/Fe Automatic discharge"; break;
                        case 0x02: opModeName = "Normal discharge"; break;
                        case 0x03: opModeName = "Linear discharge"; break;
                        case 0x04: opModeName = "MATCH discharge"; break;
                        case 0x05: opModeName = "LINK discharge"; break;
                        case 0x06: opModeName = "STEP discharge"; break;
                        case 0x07: opModeName = "STORE discharge"; break;
                    }
                    break;

                // Mode 5 names how a program ended. Because 5 is a listed mode and differs from
                // the running mode, reaching the end starts a new dataset under this name.
                case 0x05 : //Programm End
                    switch (status) {
                        case 0x00: opModeName = "delta-peak finish"; break;
                        case 0x01: opModeName = "zero delta-peak finish"; break;
                        case 0x02: opModeName = "cc-cv full finish"; break;
                        case 0x03: opModeName = "cut-off discharge finish"; break;
                        case 0x04: opModeName = "temperature finish"; break;
                        case 0x05: opModeName = "max capacity finish"; break;
                        case 0x06: opModeName = "flat limited finish"; break;
                        case 0x07: opModeName = "time limited finish"; break;
                        case 0x08: opModeName = "charge rate finish";break;
                        case 0x09: opModeName = "Tyre warmer finish"; break ;
                        case 0x0a: opModeName = "Motor finish"; break ;
                    }
                    break;

                // Modes 7, 8 and 9 ignore the status byte and always give one fixed label.
                case 0x07 : //Balacemodus
                    opModeName = "Balance Mode";
                    break;

                case 0x08 : //Tyreheater mode
                    opModeName = "Tyre Heater mode";
                    break;

                case 0x09 : //Motortest mode
                    opModeName = "Motor mode";
                    break;
            }
            return opModeName;
        }
    }
}
