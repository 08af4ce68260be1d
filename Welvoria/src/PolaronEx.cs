/*
 * Adapts a two-channel battery charger to the DeviceBase framework by describing its sensors,
 * serial sources and frame handling. The constructor registers thirteen sensors per channel, a
 * Windows and a Linux serial source that both use fixed 289-byte frames, and small per-channel
 * state arrays. The overrides all read one frame layout of 16-bit little-endian words, and each
 * channel 2 field sits exactly 114 bytes after its channel 1 counterpart. CheckValidData and
 * CheckValidLogData filter frames by length, header bytes and operating mode. CheckDatasetChange
 * decides per channel whether a new run begins, GetDatasetName names it, and ConvertGraphicData
 * scales the raw words into SQL value rows. GetDatasetName and ConvertGraphicData read the
 * DatasetChange flags, so CheckDatasetChange must run first on the same frame for the break
 * markers and names to line up.
 */
namespace Welvoria
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO.Ports;
    using System.Linq;
    using System.Text;
    using LvLogger;
    using SolsaFen.Device;
    using SyleNo;

    #endregion

    /// <summary>
    /// This class represents the polaron ex device class, derived from DeviceBase.
    /// </summary>
    public class PolaronEx : DeviceBase
    {
        #region Private Fields

        /// <summary>
        /// Operating mode word of the previous frame, one slot per channel (index 0 is channel 1,
        /// index 1 is channel 2). CheckDatasetChange compares the new frame against it and then
        /// overwrites it. The slots start at 0, which is not one of the active modes.
        /// </summary>
        private readonly int[] lastOpMode;
        /// <summary>
        /// Status word of the previous frame per channel, compared and overwritten by
        /// CheckDatasetChange in the same way as the mode word.
        /// </summary>
        private readonly int[] lastStatus;
        /// <summary>
        /// Cycle counter word of the previous frame per channel. A different cycle value alone is
        /// enough to start a new dataset.
        /// </summary>
        private readonly int[] lastCycle;
        /// <summary>
        /// Time of the previous CheckDatasetChange call, stored for both channels on every call. A
        /// gap of more than 10 seconds forces a new dataset. The slots start at DateTime.MinValue,
        /// so the very first comparison always exceeds 10 seconds.
        /// </summary>
        private readonly DateTime[] lastOkData;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connStrinng">
        /// The connection String
        /// </param>
        /// <param name="enumSource">
        /// True to enumerate. 
        /// </param>
        public PolaronEx(string connStrinng, bool enumSource)
            : base(connStrinng)
        {
            // Each array holds two slots to match the ChannelCount of 2 set below. All code here
            // indexes them with the literal values 0 and 1 only.
            this.lastOpMode = new int[2];
            this.lastStatus = new int[2];
            this.lastCycle = new int[2];
            this.lastOkData = new DateTime[2];

            this.Title = "Polaron EX";
            // Fixed identifier for this device type, parsed from a literal rather than generated,
            // so every instance reports the same value.
            this.Guid = Guid.Parse("{f01f066d-37a6-40cf-86cd-cede6d1da064}");
            this.Version = "1.0";
            this.LastUpdated = null;
            this.Developer = "Max Mustermann";
            this.WebLink = string.Empty;
            this.Status = null;
            this.Description =
                "Das Welvoria/SJ POLARON EX COMBO Ladegerät ist mit einem DOCKING SMPS Netzteil "
                + "ausgestattet. Der POLARON PRO hat zwei Ladean"
                + "schlüsse und hat folgende Merkmale: Je Ausgang Max 400W/24V (Max220W/12V). Ausge"
                + "stattet mit einem 3.0 Farbtouchdisplay.";
            this.Vendor = "Welvoria";
            this.VendorLink = "http://www.vendor.example/";
            this.DeviceLink = string.Empty;
            this.WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            this.Image = Properties.Resources.PolaronEx;
            this.MetaTags = new List<string> { "Max", "Welvoria", "Polaron EX" };
            this.LocationName = "Musterstraße 1, 12345 Musterstadt, Germany";
            this.LocationPhysical = true;
            this.LocationOutdoor = false;
            this.LocationStatic = true;
            this.LocationLatitude = 0.0;
            this.LocationLongitude = 0.0;
            this.LocationElevation = 0.0;
            this.LocationWaypoints = new List<object>();
            // ChannelCount sets how many entries DatasetChange and DatasetName receive at the end
            // of the constructor. The two-slot arrays above and the hard-coded indexes 0 and 1
            // throughout also assume exactly 2 channels.
            this.ChannelCount = 2;

            // Initilize the sensor list
            this.Sensors = new List<Sensor>();
            // Starts empty and is filled in the source section below. SourceUsed is then picked
            // from this list by index, so the order of the Add calls matters.
            this.Sources = new List<DsCore>();
            // Turns on timed requests with an interval value of 1000. RequireDataWithTimer is the
            // override that writes the request bytes to SourceUsed.
            this.RequestTimerActive = true;
            this.RequestTimerInterval = 1000;

            #region Sensor initialization

            // Channel 1 sensors use Order 1 to 13. That sequence is input voltage, output voltage,
            // current, capacity, power, temperature and cells 1 to 7, the same order as the
            // database columns in CreateDbMultiInsertStart and the values in ConvertGraphicData.
            Sensor sensorInputU1 = new Sensor
                                       {
                                           Title = "Input Voltage",
                                           Channel = 1,
                                           Order = 1,
                                           Guid = Guid.Parse("{c5584373-0f60-4674-a3b4-7c5f66507eeb}"),
                                           Description = "input voltage[CH1]",
                                           ValueUnitName = "Volt",
                                           ValueUnit = "V",
                                           ValueSymbol = "U",
                                           TypeBase = SensorTypesBase.Voltage,
                                           TypeDetail = SensorTypesDetail.Input,
                                       };
            // Each sensor is added right after it is created, so its position in Sensors follows
            // its Order within the channel.
            this.Sensors.Add(sensorInputU1);

            // Output voltage is the only sensor given a DefaultWidth, here 2. Its value is the
            // word at bytes 31/32 divided by 1000.
            Sensor sensorOutputU1 = new Sensor
                                        {
                                            Title = "Output Voltage",
                                            Channel = 1,
                                            Order = 2,
                                            Guid = Guid.Parse("{bdb09f50-2f15-4a67-aa87-418ad699aaf1}"),
                                            Description = "output voltage[CH1]",
                                            ValueUnitName = "Volt",
                                            ValueUnit = "V",
                                            ValueSymbol = "U",
                                            DefaultWidth = 2,
                                            DefaultColor = Color.Blue,
                                            TypeBase = SensorTypesBase.Voltage,
                                            TypeDetail = SensorTypesDetail.Output,
                                        };
            this.Sensors.Add(sensorOutputU1);

            // Current is read from bytes 33/34 and divided by 1000, so a raw 2500 is stored as 2.5
            // A.
            Sensor sensorOutputI1 = new Sensor
                                        {
                                            Title = "Output Current",
                                            Channel = 1,
                                            Order = 3,
                                            Guid = Guid.Parse("{a599a19a-87f0-463c-a3e9-2ce65773380a}"),
                                            Description = "output current[CH1]",
                                            ValueUnitName = "Strom",
                                            ValueUnit = "A",
                                            ValueSymbol = "I",
                                            DefaultColor = Color.Red,
                                            TypeBase = SensorTypesBase.Current,
                                            TypeDetail = SensorTypesDetail.Charge,
                                        };
            this.Sensors.Add(sensorOutputI1);

            // Capacity is the only measured value stored without scaling. The raw word at bytes
            // 35/36 goes straight into the row, matching the mAh unit declared here.
            Sensor sensorLoad1 = new Sensor
                                     {
                                         Title = "Output Capacity",
                                         Channel = 1,
                                         Order = 4,
                                         Guid = Guid.Parse("{61b81ae7-3fcc-462d-9f5d-835ac090cad2}"),
                                         Description = "output capacity[CH1]",
                                         ValueUnitName = "Ladung",
                                         ValueUnit = "mAh",
                                         ValueSymbol = "Q",
                                         DefaultColor = Color.Green,
                                         TypeBase = SensorTypesBase.Capacity,
                                         TypeDetail = SensorTypesDetail.Load,
                                     };
            this.Sensors.Add(sensorLoad1);

            // Power has no field of its own in the frame. ConvertGraphicData derives it as output
            // voltage times output current.
            Sensor sensorPower1 = new Sensor
                                      {
                                          Title = "Power",
                                          Channel = 1,
                                          Order = 5,
                                          Guid = Guid.Parse("{60772638-8fbb-4e7c-b6cd-bcf7f6a778af}"),
                                          Description = "Power for Channel 1",
                                          ValueUnitName = "Power",
                                          ValueUnit = "W",
                                          ValueSymbol = "P",
                                          TypeBase = SensorTypesBase.Power,
                                          TypeDetail = SensorTypesDetail.Total,
                                      };
            this.Sensors.Add(sensorPower1);

            // Temperature arrives in tenths of a degree. It can be negated by a sign word and
            // converted from Fahrenheit by a unit word before it is stored, so the value always
            // ends up in the °C unit declared here.
            Sensor sensorTemp1 = new Sensor
                                     {
                                         Title = "Battery Temperature",
                                         Channel = 1,
                                         Order = 6,
                                         Guid = Guid.Parse("{ed0626a4-7918-4945-bce2-c9b6053c6667}"),
                                         Description = "battery temperature[CH1]",
                                         ValueUnitName = "Temperatur",
                                         ValueUnit = "°C",
                                         ValueSymbol = "T",
                                         TypeBase = SensorTypesBase.Temperature,
                                         TypeDetail = SensorTypesDetail.Battery,
                                     };
            this.Sensors.Add(sensorTemp1);

            // Of the seven cell sensors, only Cell 1 sets OneAxisName, while all seven share
            // OneAxisGroup 1. Cell values are the words from bytes 45/46 up to 57/58 divided by
            // 1000.
            Sensor sensorCellU11 = new Sensor
                                       {
                                           Title = "Cell 1",
                                           Channel = 1,
                                           Order = 7,
                                           Guid = Guid.Parse("{9393d684-f312-462b-920e-8e2739da4da6}"),
                                           Description = "lcb cell voltage[CH1] 1",
                                           ValueUnitName = "Volt",
                                           ValueUnit = "V",
                                           ValueSymbol = "U",
                                           OneAxisName = "Cell 1-7",
                                           OneAxisGroup = 1,
                                           TypeBase = SensorTypesBase.Voltage,
                                           TypeDetail = SensorTypesDetail.Cell,
                                       };
            this.Sensors.Add(sensorCellU11);

            Sensor sensorCellU21 = new Sensor
                                       {
                                           Title = "Cell 2",
                                           Channel = 1,
                                           Order = 8,
                                           Guid = Guid.Parse("{bd72662c-9ad0-4137-b05b-a68f1fef8986}"),
                                           Description = "lcb cell voltage[CH1] 2",
                                           ValueUnitName = "Volt",
                                           ValueUnit = "V",
                                           ValueSymbol = "U",
                                           OneAxisGroup = 1,
                                           TypeBase = SensorTypesBase.Voltage,
                                           TypeDetail = SensorTypesDetail.Cell,
                                       };
            this.Sensors.Add(sensorCellU21);

            Sensor sensorCellU31 = new Sensor
                                       {
                                           Title = "Cell 3",
                                           Channel = 1,
                                           Order = 9,
                                           Guid = Guid.Parse("{1998e3b0-7e89-431e-ae92-bbe97f689e64}"),
                                           Description = "lcb cell voltage[CH1] 3",
                                           ValueUnitName = "Volt",
                                           ValueUnit = "V",
                                           ValueSymbol = "U",
                                           OneAxisGroup = 1,
                                           TypeBase = SensorTypesBase.Voltage,
                                           TypeDetail = SensorTypesDetail.Cell,
                                       };
            this.Sensors.Add(sensorCellU31);

            Sensor sensorCellU41 = new Sensor
                                       {
                                           Title = "Cell 4",
                                           Channel = 1,
                                           Order = 10,
                                           Guid = Guid.Parse("{4ff2f244-60cf-4928-9675-b01f5b252abe}"),
                                           Description = "lcb cell voltage[CH1] 4",
                                           ValueUnitName = "Volt",
                                           ValueUnit = "V",
                                           ValueSymbol = "U",
                                           OneAxisGroup = 1,
                                           TypeBase = SensorTypesBase.Voltage,
                                           TypeDetail = SensorTypesDetail.Cell,
                                       };
            this.Sensors.Add(sensorCellU41);

            Sensor sensorCellU51 = new Sensor
                                       {
                                           Title = "Cell 5",
                                           Channel = 1,
                                           Order = 11,
                                           Guid = Guid.Parse("{a05d2ea4-d623-4564-8b98-1e842f69af49}"),
                                           Description = "lcb cell voltage[CH1] 5",
                                           ValueUnitName = "Volt",
                                           ValueUnit = "V",
                                           ValueSymbol = "U",
                                           OneAxisGroup = 1,
                                           TypeBase = SensorTypesBase.Voltage,
                                           TypeDetail = SensorTypesDetail.Cell,
                                       };
            this.Sensors.Add(sensorCellU51);

            Sensor sensorCellU61 = new Sensor
                                       {
                                           Title = "Cell 6",
                                           Channel = 1,
                                           Order = 12,
                                           Guid = Guid.Parse("{e5a486cf-83b0-4801-a21d-747b55038efa}"),
                                           Description = "lcb cell voltage[CH1] 6",
                                           ValueUnitName = "Volt",
                                           ValueUnit = "V",
                                           ValueSymbol = "U",
                                           OneAxisGroup = 1,
                                           TypeBase = SensorTypesBase.Voltage,
                                           TypeDetail = SensorTypesDetail.Cell,
                                       };
            this.Sensors.Add(sensorCellU61);

            Sensor sensorCellU71 = new Sensor
                                       {
                                           Title = "Cell 7",
                                           Channel = 1,
                                           Order = 13,
                                           Guid = Guid.Parse("{8ec1009b-bf1a-40c7-aa2d-0ee7faf1b299}"),
                                           Description = "lcb cell voltage[CH1] 7",
                                           ValueUnitName = "Volt",
                                           ValueUnit = "V",
                                           ValueSymbol = "U",
                                           OneAxisGroup = 1,
                                           TypeBase = SensorTypesBase.Voltage,
                                           TypeDetail = SensorTypesDetail.Cell,
                                       };
            this.Sensors.Add(sensorCellU71);

            // CH2
            Sensor sensorInputU2 = new Sensor
                                      {
                                          Title = "Input Voltage",
                                          Channel = 2,
                                          Order = 1,
                                          Guid = Guid.Parse("{9d845610-2666-423f-ac33-ad18b01e4042}"),
                                          Description = "input voltage[CH2]",
                                          ValueUnitName = "Volt",
                                          ValueUnit = "V",
                                          ValueSymbol = "U",
                                          TypeBase = SensorTypesBase.Voltage,
                                          TypeDetail = SensorTypesDetail.Input,
                                      };
            // Channel 2 repeats the channel 1 set with Channel = 2, identical titles and Order 1
            // to 13, but separate Guids. Its values come from frame offsets 114 bytes higher.
            this.Sensors.Add(sensorInputU2);

            Sensor sensorOutputU2 = new Sensor
                                        {
                                            Title = "Output Voltage",
                                            Channel = 2,
                                            Order = 2,
                                            Guid = Guid.Parse("{df6e075a-5c70-4f08-b265-f1afe6832ec6}"),
                                            Description = "output voltage[CH2]",
                                            ValueUnitName = "Volt",
                                            ValueUnit = "V",
                                            ValueSymbol = "U",
                                            DefaultWidth = 2,
                                            DefaultColor = Color.Blue,
                                            TypeBase = SensorTypesBase.Voltage,
                                            TypeDetail = SensorTypesDetail.Output,
                                        };
            this.Sensors.Add(sensorOutputU2);

            Sensor sensorOutputI2 = new Sensor
                                        {
                                            Title = "Output Current",
                                            Channel = 2,
                                            Order = 3,
                                            Guid = Guid.Parse("{9f53fe8f-8b03-4f4f-a826-0e50c50bd49b}"),
                                            Description = "output current[CH2]",
                                            ValueUnitName = "Strom",
                                            ValueUnit = "A",
                                            ValueSymbol = "I",
                                            DefaultColor = Color.Red,
                                            TypeBase = SensorTypesBase.Current,
                                            TypeDetail = SensorTypesDetail.Charge,
                                        };
            this.Sensors.Add(sensorOutputI2);

            Sensor sensorLoad2 = new Sensor
                                     {
                                         Title = "Output Capacity",
                                         Channel = 2,
                                         Order = 4,
                                         Guid = Guid.Parse("{b5ddab34-5136-4a2b-916e-0bf2e43b0693}"),
                                         Description = "output capacity[CH2]",
                                         ValueUnitName = "Ladung",
                                         ValueUnit = "mAh",
                                         ValueSymbol = "Q",
                                         DefaultColor = Color.Green,
                                         TypeBase = SensorTypesBase.Capacity,
                                         TypeDetail = SensorTypesDetail.Load,
                                     };
            this.Sensors.Add(sensorLoad2);

            Sensor sensorPower2 = new Sensor
                                      {
                                          Title = "Power",
                                          Channel = 2,
                                          Order = 5,
                                          Guid = Guid.Parse("{6674cae1-9ea2-4e1a-8f8f-b546ea9e3c32}"),
                                          Description = "Power for Channel 1",
                                          ValueUnitName = "Power",
                                          ValueUnit = "W",
                                          ValueSymbol = "P",
                                          TypeBase = SensorTypesBase.Power,
                                          TypeDetail = SensorTypesDetail.Total,
                                      };
            this.Sensors.Add(sensorPower2);

            Sensor sensorTemp2 = new Sensor
                                     {
                                         Title = "Battery Temperature",
                                         Channel = 2,
                                         Order = 6,
                                         Guid = Guid.Parse("{9413d50b-38c3-4728-ae05-3818a82039d7}"),
                                         Description = "battery temperature[CH2]",
                                         ValueUnitName = "Temperatur",
                                         ValueUnit = "°C",
                                         ValueSymbol = "T",
                                         TypeBase = SensorTypesBase.Temperature,
                                         TypeDetail = SensorTypesDetail.Battery,
                                     };
            this.Sensors.Add(sensorTemp2);

            // As on channel 1, only this first cell sensor carries the OneAxisName, and all seven
            // cells share OneAxisGroup 1. The values are read from bytes 159/160 up to 171/172.
            Sensor sensorCellU12 = new Sensor
                                       {
                                           Title = "Cell 1",
                                           Channel = 2,
                                           Order = 7,
                                           Guid = Guid.Parse("{8228e3fd-6e8c-4fa6-99b8-e7faa15f943b}"),
                                           Description = "lcb cell voltage[CH2] 1",
                                           ValueUnitName = "Volt",
                                           ValueUnit = "V",
                                           ValueSymbol = "U",
                                           OneAxisName = "Cell 1-7",
                                           OneAxisGroup = 1,
                                           TypeBase = SensorTypesBase.Voltage,
                                           TypeDetail = SensorTypesDetail.Cell,
                                       };
            this.Sensors.Add(sensorCellU12);

            Sensor sensorCellU22 = new Sensor
                                       {
                                           Title = "Cell 2",
                                           Channel = 2,
                                           Order = 8,
                                           Guid = Guid.Parse("{126ecc4a-b6c8-4179-adad-7c42ee0ce29c}"),
                                           Description = "lcb cell voltage[CH2] 2",
                                           ValueUnitName = "Volt",
                                           ValueUnit = "V",
                                           ValueSymbol = "U",
                                           OneAxisGroup = 1,
                                           TypeBase = SensorTypesBase.Voltage,
                                           TypeDetail = SensorTypesDetail.Cell,
                                       };
            this.Sensors.Add(sensorCellU22);

            Sensor sensorCellU32 = new Sensor
                                       {
                                           Title = "Cell 3",
                                           Channel = 2,
                                           Order = 9,
                                           Guid = Guid.Parse("{f186cff3-76fe-47f4-864b-8b5df0783081}"),
                                           Description = "lcb cell voltage[CH2] 3",
                                           ValueUnitName = "Volt",
                                           ValueUnit = "V",
                                           ValueSymbol = "U",
                                           OneAxisGroup = 1,
                                           TypeBase = SensorTypesBase.Voltage,
                                           TypeDetail = SensorTypesDetail.Cell,
                                       };
            this.Sensors.Add(sensorCellU32);

            Sensor sensorCellU42 = new Sensor
                                       {
                                           Title = "Cell 4",
                                           Channel = 2,
                                           Order = 10,
                                           Guid = Guid.Parse("{6c1cc990-e308-4fc3-becc-4a0856901599}"),
                                           Description = "lcb cell voltage[CH2] 4",
                                           ValueUnitName = "Volt",
                                           ValueUnit = "V",
                                           ValueSymbol = "U",
                                           OneAxisGroup = 1,
                                           TypeBase = SensorTypesBase.Voltage,
                                           TypeDetail = SensorTypesDetail.Cell,
                                       };
            this.Sensors.Add(sensorCellU42);

            Sensor sensorCellU52 = new Sensor
                                       {
                                           Title = "Cell 5",
                                           Channel = 2,
                                           Order = 11,
                                           Guid = Guid.Parse("{25f21571-a63a-475b-b335-3c6bef72b082}"),
                                           Description = "lcb cell voltage[CH2] 5",
                                           ValueUnitName = "Volt",
                                           ValueUnit = "V",
                                           ValueSymbol = "U",
                                           OneAxisGroup = 1,
                                           TypeBase = SensorTypesBase.Voltage,
                                           TypeDetail = SensorTypesDetail.Cell,
                                       };
            this.Sensors.Add(sensorCellU52);

            Sensor sensorCellU62 = new Sensor
                                       {
                                           Title = "Cell 6",
                                           Channel = 2,
                                           Order = 12,
                                           Guid = Guid.Parse("{4eb27653-3d98-4ec2-a3d8-bd67140412e6}"),
                                           Description = "lcb cell voltage[CH2] 6",
                                           ValueUnitName = "Volt",
                                           ValueUnit = "V",
                                           ValueSymbol = "U",
                                           OneAxisGroup = 1,
                                           TypeBase = SensorTypesBase.Voltage,
                                           TypeDetail = SensorTypesDetail.Cell,
                                       };
            this.Sensors.Add(sensorCellU62);

            Sensor sensorCellU72 = new Sensor
                                       {
                                           Title = "Cell 7",
                                           Channel = 2,
                                           Order = 13,
                                           Guid = Guid.Parse("{6c631d73-2017-42f8-872e-0ae244ec4a5a}"),
                                           Description = "lcb cell voltage[CH2] 7",
                                           ValueUnitName = "Volt",
                                           ValueUnit = "V",
                                           ValueSymbol = "U",
                                           OneAxisGroup = 1,
                                           TypeBase = SensorTypesBase.Voltage,
                                           TypeDetail = SensorTypesDetail.Cell,
                                       };
            this.Sensors.Add(sensorCellU72);

            #endregion

            #region Source initialization

            // Windows serial source running at 115200 baud, 8 data bits, no parity and one stop
            // bit. It uses fixed-length processing with a length of 289, the exact DataBinary
            // length that CheckValidData later requires.
            DsSerial tempDsSerialWin = new DsSerial
                                           {
                                               Baudrate = 115200,
                                               DataBits = 8,
                                               Parity = Parity.None,
                                               StopBits = StopBits.One,
                                               DataProcessorType = DataProcessorTypes.FixedFieldLengthTile,
                                               DataProcFixedLength = 289,
                                           };
            // Only the Windows source is enumerated, and only when the caller passes true for
            // enumSource. Otherwise UpdateDevices is not called here.
            if (enumSource)
            {
                tempDsSerialWin.UpdateDevices(true, false);
            }

            // Added first, so this source sits at index 0 and becomes SourceUsed below.
            this.Sources.Add(tempDsSerialWin);
            // Linux source configured through its Serial object with the same line settings and
            // the same 289-byte fixed length, so frames from either source have the same layout.
            DsSerialLinux tmpLinSerial = new DsSerialLinux();
            tmpLinSerial.Serial.BaudRate = 115200;
            tmpLinSerial.Serial.DataBits = 8;
            tmpLinSerial.Serial.Parity = Parity.None;
            tmpLinSerial.Serial.StopBits = StopBits.One;
            tmpLinSerial.DataProcessorType = DataProcessorTypes.FixedFieldLengthTile;
            tmpLinSerial.DataProcFixedLength = 289;
            this.Sources.Add(tmpLinSerial);

            // Defaults to the Windows source at index 0. The Linux source stays available at index
            // 1.
            this.SourceUsed = this.Sources[0];

            #endregion

            // Adds one false flag and one null name per channel, so indexes 0 and 1 exist before
            // CheckDatasetChange and GetDatasetName write to them. The initial null name makes the
            // first active frame on each channel start a dataset.
            this.DatasetChange.AddRange(new bool[this.ChannelCount]);
            this.DatasetName.AddRange(new string[this.ChannelCount]);

            // Runs last, once the sensors, sources, channel count and per-channel lists are all in
            // place.
            this.CreateDataToMultiSql();
        }

        #endregion

        #region Public Methods

        public override bool PreCheckFile(string file)
        {
            // Accepts any file without looking at it.
            return true;
        }

        /// <summary>
        /// Action after all simulation are READY for Start
        /// </summary>
        /// <returns>True, if after operation was successful, otherwise False</returns>
        public override bool ActionAfterStart()
        {
            // Nothing needs preparing after start, so this always reports success.
            return true;
        }

        /// <summary>
        /// Action after all simulation are STOPPED
        /// </summary>
        public override void ActionBeforeStop()
        {
        }

        public override void CreateDbMultiInsertStart(int channelId)
        {
            // channelId is used as the index into both DbDataTableList and DbDataMultiInsert, so
            // only 0 and 1 match the lists this device sets up.
            string sqlCommand = "INSERT INTO " + this.DbDataTableList[channelId];

            switch (channelId)
            {
                // Both channels share one column schema. For any other id no column list is added,
                // and the prefix stays just "INSERT INTO" plus the table name.
                case 0:
                case 1:
                    // The column order here must match the order in which ConvertGraphicData
                    // appends values. That order is Date, the six measured values, cells 1 to 7,
                    // and then Break and BreakName; reordering one side without the other shifts
                    // every value into the wrong column.
                    sqlCommand += " (`Date`";
                    sqlCommand += ",`Input Voltage`,`Output Voltage`";
                    sqlCommand += ",`Output Current`,`Output Capacity`,`Power`,`Battery Temperature`";
                    sqlCommand += ",`Cell 1`,`Cell 2`,`Cell 3`,`Cell 4`,`Cell 5`,`Cell 6`,`Cell 7`";
                    // Break and BreakName receive '1' and the dataset name on the row that starts
                    // a dataset, and NULL on every other row.
                    sqlCommand += ",`Break`,`BreakName`) VALUES ";
                    break;
            }

            // Hands this prefix to the channel's multi-insert builder. ConvertGraphicData later
            // adds rows to it through AddTimeValue and AddValues.
            this.DbDataMultiInsert[channelId].Begin(sqlCommand);
        }

        /// <summary>
        /// Set the send timer active, if the device support it, to request data
        /// </summary>
        /// <param name="dataPackage">The data package, to set additional data inside, like the timer intereval time, if changeable</param>
        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
            // Send 0001FE000000999012
            this.SourceUsed.WriteBytes(new byte[] { 0x00, 0x01, 0xFE, 0x00, 0x00, 0x00, 0x99, 0x90, 0x12 });
        }

        /// <summary>
        /// Do something with received raw data
        /// </summary>
        /// <param name="dataPackage">The data package, within the raw data</param>
        public override void HandleRawData(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Check the possible validation of the data package (Used to check an ack)
        /// </summary>
        /// <param name="dataPackage">The data package to check for possible validation</param>
        /// <returns>True if the data package is valid, otherwise False</returns>
        public override bool CheckValidData(DataPackage dataPackage)
        {
            // A frame is valid only when it is exactly 289 bytes long, byte 0 is 0x00, byte 5 is 0
            // and byte 6 is 1. The length test comes first and && stops early, so the indexed
            // reads never run on a shorter array.
            bool valid = dataPackage.DataBinary.Length == 289
                         && dataPackage.DataBinary[0] == 0x00
                         && dataPackage.DataBinary[5] == 0
                         && dataPackage.DataBinary[6] == 1;

            if (!valid)
            {
                // The warning does not include the frame bytes; HandleInvalidData is the override
                // that logs the hex dump.
                Logger.Device.LogWarning("Polaron - CheckValidData = false");
            }

            return valid;
        }

        /// <summary>
        /// This function handle a CSV header line, if file, if TCP, then the CheckValidData function will be used
        /// </summary>
        /// <param name="dataPackage">The data package, to set additional data inside, like the timer intereval time, if changeable</param>
        public override void HandleHeaderLine(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Extend the Database
        /// </summary>
        /// <param name="dataPackage">The data package, to set additional data inside, like the timer intereval time, if changeable</param>
        public override void ExtendDatabase(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Reconfigure the sensor list because they are changeable
        /// </summary>
        /// <param name="dataPackage">The data package, to set additional data inside, like the timer intereval time, if changeable</param>
        public override void SensorReconfig(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Check the possible validation of the data package - Only for Logs and ValidData equal true
        /// </summary>
        /// <param name="dataPackage">The data package to check for possible validation</param>
        /// <returns>True if the data package is valid, otherwise False</returns>
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            // Betriebs-/Programmstatus
            int[] mode = new[] { 0x01, 0x02, 0x07 };
            // Mode words are 16-bit little-endian: the high byte at index 14 is multiplied by 256
            // and the low byte at index 13 is added. For example, bytes 13 = 0x02 and 14 = 0x00
            // give mode 2. Channel 2's word sits 114 bytes later, at 127/128, and reading it needs
            // at least 129 bytes, which the 289-byte length test covers.
            var modeCh1 = (dataPackage.DataBinary[14] * 256) + dataPackage.DataBinary[13];
            var modeCh2 = (dataPackage.DataBinary[128] * 256) + dataPackage.DataBinary[127];

            // The frame is rejected only when neither channel is in mode 1, 2 or 7, so one active
            // channel is enough. For example, channel 1 in mode 2 with channel 2 in mode 0 passes,
            // while both channels in mode 5 fails.
            if (mode.Contains(modeCh1) == false && mode.Contains(modeCh2) == false)
            {
                Logger.Device.LogWarning("Polaron - CheckValidLogData = false");
                return false;
            }

            // Reaching this point means at least one channel is in an active mode, though the
            // other may be idle.
            return true;
        }

        /// <summary>
        /// Calculate some additional values within the data package to convert it correct
        /// </summary>
        /// <param name="dataPackage">The data package, to preconvert the data</param>
        public override void PreConvert(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Set a new DatasetChange (only if you need it, else don't overwrite the function)
        /// </summary>
        /// <param name="dataPackage">The data package with the raw data inside</param>
        /// <returns>True if there was a change, else false if this is the same dataset</returns>
        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            // Betriebs-/Programmstatus
            int[] mode = new[] { 0x01, 0x02, 0x07 };
            // changed stays false for a channel whose mode is not 1, 2 or 7, so an idle or
            // finished channel never starts a dataset.
            bool changed = false;
            // Channel 1 words: mode at bytes 13/14, status at 15/16 and cycle at 17/18, each with
            // the high byte second.
            var opMode = (dataPackage.DataBinary[14] * 256) + dataPackage.DataBinary[13];
            var stat = (dataPackage.DataBinary[16] * 256) + dataPackage.DataBinary[15];
            var cycle = (dataPackage.DataBinary[18] * 256) + dataPackage.DataBinary[17];
            if (mode.Contains(opMode))
            {
                // A channel starts a new dataset when it has no name yet, when its mode, status or
                // cycle differs from the previous frame, or when more than 10 seconds passed since
                // the previous call. For example, mode 1 status 4 cycle 1 followed by mode 1
                // status 4 cycle 2 counts as changed, while identical values one second later do
                // not.
                changed = this.DatasetName[0] == null || opMode != this.lastOpMode[0] || stat != this.lastStatus[0] || cycle != this.lastCycle[0]
                          || DateTime.Now.Subtract(this.lastOkData[0]).TotalSeconds > 10;
                if (changed)
                {
                    Logger.Device.LogVerbose("Polaron - New Dataset on Channel 1");
                }
            }

            // The flag is stored per channel so that GetDatasetName and ConvertGraphicData can act
            // on it for this same frame.
            this.DatasetChange[0] = changed;

            // Channel 2 reads the same three words 114 bytes later, at 127/128, 129/130 and
            // 131/132.
            opMode = (dataPackage.DataBinary[128] * 256) + dataPackage.DataBinary[127];
            stat = (dataPackage.DataBinary[130] * 256) + dataPackage.DataBinary[129];
            cycle = (dataPackage.DataBinary[132] * 256) + dataPackage.DataBinary[131];
            // Reset here so channel 1's result cannot carry over when channel 2's mode is not
            // active.
            changed = false;
            if (mode.Contains(opMode))
            {
                changed = this.DatasetName[1] == null || opMode != this.lastOpMode[1] || stat != this.lastStatus[1] || cycle != this.lastCycle[1]
                          || DateTime.Now.Subtract(this.lastOkData[1]).TotalSeconds > 10;
                if (changed)
                {
                    Logger.Device.LogVerbose("Polaron - New Dataset on Channel 2");
                }
            }

            this.DatasetChange[1] = changed;
            // Values are recorded for both channels on every call, active or not. This means a
            // channel that leaves an active mode and returns with different values is detected as
            // a change.
            this.lastOpMode[0] = (dataPackage.DataBinary[14] * 256) + dataPackage.DataBinary[13];
            this.lastOpMode[1] = (dataPackage.DataBinary[128] * 256) + dataPackage.DataBinary[127];
            this.lastStatus[0] = (dataPackage.DataBinary[16] * 256) + dataPackage.DataBinary[15];
            this.lastStatus[1] = (dataPackage.DataBinary[130] * 256) + dataPackage.DataBinary[129];
            this.lastCycle[0] = (dataPackage.DataBinary[18] * 256) + dataPackage.DataBinary[17];
            this.lastCycle[1] = (dataPackage.DataBinary[132] * 256) + dataPackage.DataBinary[131];
            // Stamped every time the method runs, so the 10-second test measures the gap between
            // calls rather than the time since a channel was last active.
            this.lastOkData[0] = DateTime.Now;
            this.lastOkData[1] = DateTime.Now;

            // Returns true when either channel starts a dataset. The per-channel detail stays in
            // DatasetChange.
            return this.DatasetChange[0] || this.DatasetChange[1];
        }

        /// <summary>
        /// Get a DatasetName in case of DatasetChange was true
        /// </summary>
        /// <param name="dataPackage">The received data package, to analyse it for the dataset name</param>
        public override void GetDatasetName(DataPackage dataPackage)
        {
            // Re-reads the same words that CheckDatasetChange compared. Names are rebuilt only for
            // channels it flagged, and other channels keep their current name.
            var opMode1 = (dataPackage.DataBinary[14] * 256) + dataPackage.DataBinary[13];
            var status1 = (dataPackage.DataBinary[16] * 256) + dataPackage.DataBinary[15];
            var cycle1 = (dataPackage.DataBinary[18] * 256) + dataPackage.DataBinary[17];
            var opMode2 = (dataPackage.DataBinary[128] * 256) + dataPackage.DataBinary[127];
            var status2 = (dataPackage.DataBinary[130] * 256) + dataPackage.DataBinary[129];
            var cycle2 = (dataPackage.DataBinary[132] * 256) + dataPackage.DataBinary[131];

            if (this.DatasetChange[0])
            {
                // The cycle suffix is added only when the cycle is above 1. For example, mode 1,
                // status 4 and cycle 3 give "CVCC Charge Cycle : 3", while cycle 1 or 0 leaves
                // plain "CVCC Charge".
                this.DatasetName[0] = this.DecodeName(opMode1, status1);
                if (cycle1 > 1)
                {
                    this.DatasetName[0] += " Cycle : " + cycle1;
                }

                Logger.Device.LogVerbose("Polaron - Dataset Name for Ch1 : " + this.DatasetName[0]);
            }

            if (this.DatasetChange[1])
            {
                // Channel 2 is named the same way, from its words 114 bytes further on, and is
                // handled independently of channel 1.
                this.DatasetName[1] = this.DecodeName(opMode2, status2);
                if (cycle2 > 1)
                {
                    this.DatasetName[1] += " Cycle : " + cycle2;
                }

                Logger.Device.LogVerbose("Polaron - Dataset Name for Ch2 : " + this.DatasetName[1]);
            }
        }

        /// <summary>
        /// Check the possible validation of the data package, only for Graphic Data
        /// </summary>
        /// <param name="dataPackage">The data package to check for possible validation</param>
        /// <returns>True if the data package is valid, otherwise False</returns>
        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            // Performs no filtering itself. Length and mode checks are made in CheckValidData and
            // CheckValidLogData.
            return true;
        }

        /// <summary>
        /// Convert the data package that all sensors inside are filled with the correct data
        /// </summary>
        /// <param name="dataPackage">The data package, to convert the data</param>
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            // One value string per channel. Each is added to its channel's multi-insert only when
            // that channel's mode word is above 0.
            var valuesCh1 = new StringBuilder();
            var valuesCh2 = new StringBuilder();

            // These mode words decide only whether a row is written. The actual values are read
            // below whatever the mode.
            var mod = (dataPackage.DataBinary[14] * 256) + dataPackage.DataBinary[13];
            var modCh2 = (dataPackage.DataBinary[128] * 256) + dataPackage.DataBinary[127];

            // Input voltage is the word at 11/12 divided by 1000. For example, bytes 11 = 0xE0 and
            // 12 = 0x2E give 12000, which becomes 12 V.
            double u = (dataPackage.DataBinary[12] * 256) + dataPackage.DataBinary[11];
            u = u / 1000;
            // Output voltage is the word at 31/32, scaled by 1000 like the input voltage.
            double v = (dataPackage.DataBinary[32] * 256) + dataPackage.DataBinary[31];
            v = v / 1000;

            // Output current is the word at 33/34 divided by 1000.
            double a = (dataPackage.DataBinary[34] * 256) + dataPackage.DataBinary[33];
            a = a / 1000;
            // Power is computed from the already scaled values rather than read: 12.6 V times 2.5
            // A gives 31.5 W.
            double p = v * a;
            // Capacity is stored unscaled, so a raw 1500 becomes 1500 mAh.
            double loadCh1 = (dataPackage.DataBinary[36] * 256) + dataPackage.DataBinary[35];
            // Temperature in tenths of a degree: a raw 253 becomes 25.3.
            double tempCh1 = (dataPackage.DataBinary[38] * 256) + dataPackage.DataBinary[37];
            tempCh1 = tempCh1 / 10;
            // The word at 39/40 selects the sign. A value of 0 negates the temperature and any
            // other value keeps it, so 25.3 becomes -25.3 when the word is 0.
            double sign = (dataPackage.DataBinary[40] * 256) + dataPackage.DataBinary[39];
            if (sign == 0)
            {
                tempCh1 *= -1;
            }

            // When the word at 41/42 equals 1, the value is converted from Fahrenheit to Celsius
            // with (t − 32) × 5 / 9, so 77.0 becomes 25.0. This step runs after the sign step and
            // works on the already signed value.
            sign = (dataPackage.DataBinary[42] * 256) + dataPackage.DataBinary[41];
            if (sign == 1)
            {
                tempCh1 = (tempCh1 - 32) * 5 / 9;
            }

            // Cell voltages are seven consecutive words from 45/46 to 57/58, each divided by 1000,
            // so a raw 4150 becomes 4.15 V.
            double cell1Ch1 = (dataPackage.DataBinary[46] * 256) + dataPackage.DataBinary[45];
            cell1Ch1 /= 1000;
            double cell2Ch1 = (dataPackage.DataBinary[48] * 256) + dataPackage.DataBinary[47];
            cell2Ch1 /= 1000;
            double cell3Ch1 = (dataPackage.DataBinary[50] * 256) + dataPackage.DataBinary[49];
            cell3Ch1 /= 1000;
            double cell4Ch1 = (dataPackage.DataBinary[52] * 256) + dataPackage.DataBinary[51];
            cell4Ch1 /= 1000;
            double cell5Ch1 = (dataPackage.DataBinary[54] * 256) + dataPackage.DataBinary[53];
            cell5Ch1 /= 1000;
            double cell6Ch1 = (dataPackage.DataBinary[56] * 256) + dataPackage.DataBinary[55];
            cell6Ch1 /= 1000;
            double cell7Ch1 = (dataPackage.DataBinary[58] * 256) + dataPackage.DataBinary[57];
            cell7Ch1 /= 1000;

            // Channel 2 input voltage sits at 125/126. Dividing the int by 1000d forces
            // floating-point division, so 12345 gives 12.345 rather than being truncated to 12.
            var ui = (dataPackage.DataBinary[126] * 256) + dataPackage.DataBinary[125];
            double uiv = ui / 1000d;
            // Channel 2 output voltage, current and capacity use offsets 145/146, 147/148 and
            // 149/150, each 114 above channel 1, with the same scaling.
            double voltOutCh2 = (dataPackage.DataBinary[146] * 256) + dataPackage.DataBinary[145];
            voltOutCh2 = voltOutCh2 / 1000;
            double currentCh2 = (dataPackage.DataBinary[148] * 256) + dataPackage.DataBinary[147];
            currentCh2 = currentCh2 / 1000;
            double loadCh2 = (dataPackage.DataBinary[150] * 256) + dataPackage.DataBinary[149];

            double tempCh2 = (dataPackage.DataBinary[152] * 256) + dataPackage.DataBinary[151];
            tempCh2 /= 10;
            // Derived the same way as channel 1's power, from the scaled voltage and current.
            double power2 = voltOutCh2 * currentCh2;
            // Channel 2's sign word at 153/154 follows the same rule: a value of 0 negates the
            // temperature.
            sign = (dataPackage.DataBinary[154] * 256) + dataPackage.DataBinary[153];
            if (sign == 0)
            {
                tempCh2 *= -1;
            }

            // The unit word at 155/156 equal to 1 triggers the same Fahrenheit-to-Celsius
            // conversion.
            sign = (dataPackage.DataBinary[156] * 256) + dataPackage.DataBinary[155];
            if (sign == 1)
            {
                tempCh2 = (tempCh2 - 32) * 5 / 9;
            }

            // Channel 2 cells come from 159/160 through 171/172, each divided by 1000.
            double cell1Ch2 = (dataPackage.DataBinary[160] * 256) + dataPackage.DataBinary[159];
            cell1Ch2 = cell1Ch2 / 1000;
            double cell2Ch2 = (dataPackage.DataBinary[162] * 256) + dataPackage.DataBinary[161];
            cell2Ch2 = cell2Ch2 / 1000;
            double cell3Ch2 = (dataPackage.DataBinary[164] * 256) + dataPackage.DataBinary[163];
            cell3Ch2 = cell3Ch2 / 1000;
            double cell4Ch2 = (dataPackage.DataBinary[166] * 256) + dataPackage.DataBinary[165];
            cell4Ch2 = cell4Ch2 / 1000;
            double cell5Ch2 = (dataPackage.DataBinary[168] * 256) + dataPackage.DataBinary[167];
            cell5Ch2 = cell5Ch2 / 1000;
            double cell6Ch2 = (dataPackage.DataBinary[170] * 256) + dataPackage.DataBinary[169];
            cell6Ch2 = cell6Ch2 / 1000;
            double cell7Ch2 = (dataPackage.DataBinary[172] * 256) + dataPackage.DataBinary[171];
            cell7Ch2 = cell7Ch2 / 1000;

            // Rows are written for any mode above 0, a wider test than the mode set 1, 2 and 7
            // used for dataset changes. A channel in another non-zero mode therefore still logs
            // rows, with Break and BreakName left NULL.
            if (mod > 0)
            {
                // The leading comma follows the Date value supplied by AddTimeValue, which matches
                // the Date column listed first. en-GB formatting keeps "." as the decimal
                // separator regardless of the machine culture, so a value such as 12.5 is never
                // written as "12,5".
                valuesCh1.Append(",'" + u.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                valuesCh1.Append("'" + v.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh1.Append("'" + a.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                // Capacity comes before power, matching the column order built in
                // CreateDbMultiInsertStart rather than the order in which the values were
                // computed.
                valuesCh1.Append("'" + loadCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh1.Append("'" + p.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh1.Append("'" + tempCh1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh1.Append("'" + cell1Ch1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh1.Append("'" + cell2Ch1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh1.Append("'" + cell3Ch1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh1.Append("'" + cell4Ch1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh1.Append("'" + cell5Ch1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh1.Append("'" + cell6Ch1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh1.Append("'" + cell7Ch1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                // On a dataset start, Break gets '1' and BreakName gets the name set by
                // GetDatasetName for this frame. On every other row both are NULL.
                if (this.DatasetChange[0])
                {
                    valuesCh1.Append("'1','" + this.DatasetName[0] + "'");
                }
                else
                {
                    valuesCh1.Append("NULL,NULL");
                }

                // The row time is the package's ReceiveTime, not the time of conversion.
                this.DbDataMultiInsert[0].AddTimeValue(dataPackage.ReceiveTime);
                this.DbDataMultiInsert[0].AddValues(valuesCh1.ToString());
            }

            // Channel 2 builds its row with the same column layout and its own mode test, so it
            // can log while channel 1 is idle.
            if (modCh2 > 0)
            {
                // Uses uiv, the already scaled input voltage, while ui remains the raw word.
                valuesCh2.Append(",'" + uiv.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                valuesCh2.Append("'" + voltOutCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh2.Append("'" + currentCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh2.Append("'" + loadCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh2.Append("'" + power2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh2.Append("'" + tempCh2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh2.Append("'" + cell1Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh2.Append("'" + cell2Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh2.Append("'" + cell3Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh2.Append("'" + cell4Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh2.Append("'" + cell5Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh2.Append("'" + cell6Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valuesCh2.Append("'" + cell7Ch2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                // The Break marker depends on channel 2's own flag, independent of whether channel
                // 1 started a dataset.
                if (this.DatasetChange[1])
                {
                    valuesCh2.Append("'1','" + this.DatasetName[1] + "'");
                }
                else
                {
                    valuesCh2.Append("NULL,NULL");
                }

                // Rows go to builder index 1, matching the channel 2 prefix that
                // CreateDbMultiInsertStart started.
                this.DbDataMultiInsert[1].AddTimeValue(dataPackage.ReceiveTime);
                this.DbDataMultiInsert[1].AddValues(valuesCh2.ToString());
            }
        }

        /// <summary>
        /// Convert the data package that all sensors inside are filled with the correct data, only for NOT graphical data
        /// </summary>
        /// <param name="dataPackage">The data package, to convert the data</param>
        public override void ConvertNoGraphic(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Do something after the data was converted and stored in the sensors
        /// </summary>
        /// <param name="dataPackage">The data package, to do something after data conversion</param>
        public override void PostConvert(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// This function handle the received data, if no LogData
        /// </summary>
        /// <param name="dataPackage">The data package with the no graphical package inside</param>
        public override void HandleNoLogData(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// This function handle the received data, if invalid
        /// </summary>
        /// <param name="dataPackage">The data package with the invalid package inside</param>
        public override void HandleInvalidData(DataPackage dataPackage)
        {
            // Logs the whole rejected frame as hex, which adds the byte content that the warning
            // in CheckValidData leaves out.
            Logger.Device.LogWarning("Polaron - Data invalid : " + dataPackage.DataBinaryHex);
        }

        /// <summary>
        /// Show the toolbox
        /// </summary>
        public override void ShowToolbox()
        {
        }

        /// <summary>
        /// Save the settings to XML
        /// </summary>
        public override void SaveToXml()
        {
        }

        /// <summary>
        /// Load the settings from XML
        /// </summary>
        public override void LoadFromXml()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Maps a mode word and a status word to a dataset name. Modes 1, 2 and 5 look up the
        /// status, while modes 7, 8 and 9 ignore it.
        /// </summary>
        private string DecodeName(int mode, int status)
        {
            // This fallback is kept whenever the mode or status has no case. For example, mode 1
            // with status 0x0E yields "Undefined (Mode : 1 - Status : 14)".
            var name = "Undefined (Mode : " + mode + " - Status : " + status + ")";

            switch (mode)
            {
                // Mode 1 uses statuses 0x0 to 0xD to select a charge program name.
                case 0x01:
                    switch (status)
                    {
                        case 0x0:
                            name = "NiXX Automatic Charge";
                            break;
                        case 0x1:
                            name = "LiXX Automatic Charge";
                            break;
                        case 0x2:
                            name = "Normal Charge";
                            break;
                        case 0x3:
                            name = "Linear Charge";
                            break;
                        case 0x4:
                            name = "CVCC Charge";
                            break;
                        case 0x5:
                            name = "N-Store";
                            break;
                        case 0x6:
                            name = "CVLK Charge";
                            break;
                        case 0x7:
                            name = "Step Charge";
                            break;
                        case 0x8:
                            name = "Fast Charge";
                            break;
                        case 0x9:
                            name = "GM VIS Charge";
                            break;
                        case 0xA:
                            name = "Impuls Charge";
                            break;
                        case 0xB:
                            name = "Reflex Charge";
                            break;
                        case 0xC:
                            name = "Repeak Charge";
                            break;
                        case 0xD:
                            name = "Q-Store";
                            break;
                    }

                    break;

                // Mode 2 uses statuses 0x0 to 0x8 to select a discharge program name. Higher
                // statuses keep the fallback.
                case 0x02:
                    switch (status)
                    {
                        case 0x0:
                            name = "NiXX Automatic discharge";
                            break;
                        case 0x1:
                            name = "LiXX Automatic discharge";
                            break;
                        case 0x2:
                            name = "Normal discharge";
                            break;
                        case 0x3:
                            name = "Linear discharge";
                            break;
                        case 0x4:
                            name = "LiXX Linked discharge";
                            break;
                        case 0x5:
                            name = "Match discharge";
                            break;
                        case 0x6:
                            name = "Step discharge";
                            break;
                        case 0x7:
                            name = "N-Store discharge";
                            break;
                        case 0x8:
                            name = "Q-Store discharge";
                            break;
                    }

                    break;

                // Mode 5 uses statuses 0x0 to 0xA to select the reason a run finished.
                case 0x05:
                    switch (status)
                    {
                        case 0x0:
                            name = "delta-peak finish";
                            break;
                        case 0x1:
                            name = "zero delta-peak finish";
                            break;
                        case 0x2:
                            name = "cc-cv full finish";
                            break;
                        case 0x3:
                            name = "cut-off discharge finish";
                            break;
                        case 0x4:
                            name = "temperature finish";
                            break;
                        case 0x5:
                            name = "max capacity finish";
                            break;
                        case 0x6:
                            name = "flat limited finish";
                            break;
                        case 0x7:
                            name = "time limited finish";
                            break;
                        case 0x8:
                            name = "charge rate finish";
                            break;
                        case 0x9:
                            name = "Tyre warmer finish";
                            break;
                        case 0xA:
                            name = "Motor finish";
                            break;
                    }

                    break;

                // Modes 7, 8 and 9 give a fixed name whatever the status. Of these, only mode 7 is
                // in the set that CheckDatasetChange treats as active.
                case 0x07:
                    name = "Balance Mode";
                    break;
                case 0x08:
                    name = "Tyre Heater mode";
                    break;
                case 0x09:
                    name = "Motor mode";
                    break;
            }

            // The returned name is the fallback text whenever no case matched, so it is never
            // empty.
            return name;
        }

        #endregion
    }
}
