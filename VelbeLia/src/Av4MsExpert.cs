/*
 * Turns semicolon-separated "DAT:" text lines from a four-channel measuring device into
 * per-channel SQL insert rows. A line counts as log data when it starts with "DAT:", ends with CR
 * LF, has at least 13 fields, a channel from 1 to 4 after the colon and a mode of 1, 2 or 3.
 * CheckDatasetChange updates the per-channel mode, wall-clock and time-anchor state.
 * GetDatasetName builds a name from the mode and the row time. ConvertGraphicData scales the raw
 * integers and appends a row, marking the first row of each dataset in the break columns.
 */
namespace VelbeLia
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO.Ports;
    using System.Linq;
    using System.Text;

    using SyleNo;
    using SolsaFen.Device;
    using LvLogger;
    using VelbeLia.Properties;

    /// <summary>
    /// Class to support the AV4m Expert.
    /// </summary>
    /// <remarks>
    /// This device has up to 4 (four) Channels. Each Channel has 7 measure values: 
    /// Voltage, Voltage I-EIN, Delta-U Voltage, Current, Charge, Watt hours and Power.
    /// </remarks>
    public class Av4MsExpert : DeviceBase
    {
        /// <summary>
        /// stored mode per channel
        /// </summary>
        private readonly byte[] lastMode = new byte[4];

        /// <summary>
        /// Smallest time-since-start value seen at a dataset change on each channel. It only
        /// decreases until PreCheckFile resets it, and together with startTime it forms the anchor
        /// from which every row time is computed. int.MaxValue means the channel has no anchor yet.
        /// </summary>
        private readonly int[] startSecond = new int[4];

        /// <summary>
        /// Local time that matches startSecond on each channel. It is the file's creation time when
        /// the source is a DsFile, and otherwise the wall clock at the moment the anchor was set.
        /// </summary>
        private readonly DateTime[] startTime = new DateTime[4];

        /// <summary>
        /// Wall-clock time of the last line CheckDatasetChange handled on each channel. A gap of
        /// more than 10 seconds starts a new dataset. The default DateTime.MinValue makes the first
        /// line on a channel count as a change.
        /// </summary>
        private readonly DateTime[] lastData = new DateTime[4];

        /// <summary>
        /// Initializes a new instance of the <see cref="Av4MsExpert"/> class.
        /// </summary>
        /// <param name="connStrinng">The Connection String for SmartInspect Log Connection.</param>
        /// <param name="enumSource">Whether the available serial devices are enumerated.</param>
        public Av4MsExpert(string connStrinng, bool enumSource) : base(connStrinng)
        {
            // Tab Infos
            this.Title = "AV4m Expert";
            // None of the methods in this class read these descriptive values; the parsing below
            // depends only on the sources, sensors and per-channel lists set up further down.
            this.Guid = Guid.Parse("{0433f95d-80e7-4594-b404-764c7f5fcfa7}");
            this.Version = "1.0";
            this.LastUpdated = null;
            this.Developer = "Sample Developer";
            this.WebLink = "http://www.vendor.example/preise.htm#AV4m";
            this.Status = null;
            this.Description = @"Uses the extended Dataformat 3 as protocol.";

            // Summary General
            this.Vendor = @"Sample Manufacturer GmbH";
            this.VendorLink = @"http://www.manufacturer.example/";
            this.DeviceLink = @"http://www.vendor.example/preise.htm#AV4m";
            this.WebIcon = @"http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            this.MetaTags = new List<string> { "Developer", "Vendor Brand" };

            this.Image = Resources.Av4ms_Accu_Select;

            // Summary Location
            this.LocationName = string.Empty;
            this.LocationPhysical = true;
            this.LocationOutdoor = false;
            this.LocationStatic = true;
            this.LocationLatitude = 0;
            this.LocationLongitude = 0;
            this.LocationElevation = 0;
            this.LocationWaypoints = new List<object>();

            // Summary Sensors
            this.ChannelCount = 4;
            // Filled below with seven sensors per channel, Order 1 to 7, in the same order as the
            // measure columns written by CreateDbMultiInsertStart and the values appended by
            // ConvertGraphicData.
            this.Sensors = new List<Sensor>();

            // Summary Source
            this.Sources = new List<DsCore>();
            // The serial source uses 115200 baud, 8 data bits, no parity, one stop bit and the
            // Windows-1252 code page. The Linux serial source below repeats these settings, so
            // both hand the same text to the raw-data processor.
            var ds = new DsSerial
            {
                Baudrate = 115200,
                DataBits = 8,
                Parity = Parity.None,
                StopBits = StopBits.One,
                DataProcessorType = DataProcessorTypes.RawData,
                Encoding = Encoding.GetEncoding(1252)
            };
            // Port enumeration runs only when the caller asks for it; otherwise the source is
            // added without refreshing its device list.
            if (enumSource)
            {
                ds.UpdateDevices(true, false);
            }
            this.Sources.Add(ds);
            var dsl = new DsSerialLinux
            {
                Serial = { BaudRate = 115200, DataBits = 8, Parity = Parity.None, StopBits = StopBits.One },
                DataProcessorType = DataProcessorTypes.RawData,
                Encoding = Encoding.GetEncoding(1252)
            };
            this.Sources.Add(dsl);
            // The file and TCP sources use the same raw processing and code page as the serial
            // ones. The TCP source defaults to the local host on port 12345.
            var dsf = new DsFile
            {
                DataProcessorType = DataProcessorTypes.RawData,
                Encoding = Encoding.GetEncoding(1252),
            };
            this.Sources.Add(dsf);
            var dst = new DsTcpClient()
            {
                DataProcessorType = DataProcessorTypes.RawData,
                IpHost = "127.0.0.1",
                Port = 12345,
                Encoding = Encoding.GetEncoding(1252)
            };
            this.Sources.Add(dst);

            // The serial source added first is the default. CheckDatasetChange checks the runtime
            // type of SourceUsed to choose between the file time and the wall clock as the time
            // anchor.
            this.SourceUsed = Sources[0];

            // Channel 1 Information
            var sensor = new Sensor
                             {
                                Title = "Spannung",
                                Channel = 1,
                                Order = 1,
                                Guid = Guid.Parse("{410c202c-0565-4214-a1be-d539dcffdf5d}"),
                                ValueUnitName = "Spannung",
                                ValueUnit = "V",
                                ValueSymbol = "U",
                                Factor = 0.0001,
                                TypeBase = SensorTypesBase.Voltage,
                                TypeDetail = SensorTypesDetail.TerminalVoltage
                             };
            // The factors 0.0001 for voltages and current and 0.001 for charge and energy are the
            // same scales ConvertGraphicData applies to the raw fields. For example, a raw voltage
            // of 123456 becomes 12.3456 V.
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Spannung I-EIN",
                             Channel = 1,
                             Order = 2,
                             Guid = Guid.Parse("{871cfeb9-7c82-4841-bb3e-4958705d3db7}"),
                             ValueUnitName = "Spannung I-EIN",
                             ValueUnit = "V",
                             ValueSymbol = "U (I-EIN)",
                             Factor = 0.0001,
                             TypeBase = SensorTypesBase.Voltage,
                             TypeDetail = SensorTypesDetail.ExtendedVoltage
                         };         
            
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Delta-U Spannung",
                             Channel = 1,
                             Order = 3,
                             Guid = Guid.Parse("{a86dff63-80dc-40b4-98af-1e8e93a56977}"),
                             ValueUnitName = "Delta-U Spannung",
                             ValueUnit = "V",
                             ValueSymbol = "U",
                             Factor = 0.0001,
                             TypeBase = SensorTypesBase.Voltage,
                             TypeDetail = SensorTypesDetail.OpenCircuitVoltage
                         };
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Strom",
                             Channel = 1,
                             Order = 4,
                             Guid = Guid.Parse("{61b7408a-808f-4044-8371-354aa89572a9}"),
                             ValueUnitName = "Strom",
                             ValueUnit = "A",
                             ValueSymbol = "I",
                             Factor = 0.0001,
                             TypeBase = SensorTypesBase.Current,
                             TypeDetail = SensorTypesDetail.Current
                         };
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Ladung",
                             Channel = 1,
                             Order = 5,
                             Guid = Guid.Parse("{e8a4ef08-1e67-42eb-a783-3db453154dfe}"),
                             ValueUnitName = "Ladung",
                             ValueUnit = "Ah",
                             ValueSymbol = "Q",
                             Factor = 0.001,
                             TypeBase = SensorTypesBase.EletricCharge,
                             TypeDetail = SensorTypesDetail.AccumulatedStored
                         };
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Watt-Stunden",
                             Channel = 1,
                             Order = 6,
                             Guid = Guid.Parse("{be2e507f-206b-4b69-87e0-f9ab773bf49d}"),
                             ValueUnitName = "Watt-Stunden",
                             ValueUnit = "Wh",
                             ValueSymbol = "Q",
                             Factor = 0.001,
                             TypeBase = SensorTypesBase.EnergyElectrical,
                             TypeDetail = SensorTypesDetail.AccumulatedStored
                         };
            this.Sensors.Add(sensor);

            // No Factor is set for power, because ConvertGraphicData stores it as a product of
            // voltage and current that are already scaled.
            sensor = new Sensor
                         {
                             Title = "Leistung",
                             Channel = 1,
                             Order = 7,
                             Guid = Guid.Parse("{aaa65abf-033f-4416-946a-1422415dc3d0}"),
                             ValueUnitName = "Leistung",
                             ValueUnit = "W",
                             ValueSymbol = "P",
                             TypeBase = SensorTypesBase.PowerElectrical,
                             TypeDetail = SensorTypesDetail.OnInput
                         };
            this.Sensors.Add(sensor);

            // Channel 2 Information
            sensor = new Sensor
                         {
                             Title = "Spannung",
                             Channel = 2,
                             Order = 1,
                             Guid = Guid.Parse("{beca8f8a-3fc3-4a8e-b6b6-fda4b2547f76}"),
                             ValueUnitName = "Spannung",
                             ValueUnit = "V",
                             ValueSymbol = "U",
                             Factor = 0.0001,
                             TypeBase = SensorTypesBase.Voltage,
                             TypeDetail = SensorTypesDetail.TerminalVoltage
                         };
            // Channels 2 to 4 repeat the channel 1 set with their own Guids. Channel holds the
            // 1-based number that appears after "DAT:" in the device lines.
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Spannung I-EIN",
                             Channel = 2,
                             Order = 2,
                             Guid = Guid.Parse("{387291f3-7118-47f1-92fa-103fe3429f2f}"),
                             ValueUnitName = "Spannung I-EIN",
                             ValueUnit = "V",
                             ValueSymbol = "U (I-EIN)",
                             Factor = 0.0001,
                             TypeBase = SensorTypesBase.Voltage,
                             TypeDetail = SensorTypesDetail.ExtendedVoltage
                         };         

            this.Sensors.Add(sensor);
            
            sensor = new Sensor
                         {
                             Title = "Delta-U Spannung",
                             Channel = 2,
                             Order = 3,
                             Guid = Guid.Parse("{be531876-949a-40b4-a461-59d1417a05a6}"),
                             ValueUnitName = "Delta-U Spannung",
                             ValueUnit = "V",
                             ValueSymbol = "U",
                             Factor = 0.0001,
                             TypeBase = SensorTypesBase.Voltage,
                             TypeDetail = SensorTypesDetail.OpenCircuitVoltage
                         };
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Strom",
                             Channel = 2,
                             Order = 4,
                             Guid = Guid.Parse("{966466d6-b4d0-4aa3-acb4-65be6ca4fb37}"),
                             ValueUnitName = "Strom",
                             ValueUnit = "A",
                             ValueSymbol = "I",
                             Factor = 0.0001,
                             TypeBase = SensorTypesBase.Current,
                             TypeDetail = SensorTypesDetail.Current
                         };
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Ladung",
                             Channel = 2,
                             Order = 5,
                             Guid = Guid.Parse("{d6e8e182-3855-4286-9393-9e162e15ed4e}"),
                             ValueUnitName = "Ladung",
                             ValueUnit = "Ah",
                             ValueSymbol = "Q",
                             Factor = 0.001,
                             TypeBase = SensorTypesBase.EletricCharge,
                             TypeDetail = SensorTypesDetail.AccumulatedStored
                         };
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Watt-Stunden",
                             Channel = 2,
                             Order = 6,
                             Guid = Guid.Parse("{f7a16797-914c-43cb-bb6e-da398dd6b88c}"),
                             ValueUnitName = "Watt-Stunden",
                             ValueUnit = "Wh",
                             ValueSymbol = "Q",
                             Factor = 0.001,
                             TypeBase = SensorTypesBase.EnergyElectrical,
                             TypeDetail = SensorTypesDetail.AccumulatedStored
                         };
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Leistung",
                             Channel = 2,
                             Order = 7,
                             Guid = Guid.Parse("{199991f9-a853-44a6-8bcf-c0176a37a835}"),
                             ValueUnitName = "Leistung",
                             ValueUnit = "W",
                             ValueSymbol = "P",
                             TypeBase = SensorTypesBase.PowerElectrical,
                             TypeDetail = SensorTypesDetail.OnInput
                         };
            this.Sensors.Add(sensor);

            // Channel 3 Information
            sensor = new Sensor
                         {
                             Title = "Spannung",
                             Channel = 3,
                             Order = 1,
                             Guid = Guid.Parse("{9381cab9-4fd0-4b44-86ae-61bf01a2b1e0}"),
                             ValueUnitName = "Spannung",
                             ValueUnit = "V",
                             ValueSymbol = "U",
                             Factor = 0.0001,
                             TypeBase = SensorTypesBase.Voltage,
                             TypeDetail = SensorTypesDetail.TerminalVoltage
                         };      
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Spannung I-EIN",
                             Channel = 3,
                             Order = 2,
                             Guid = Guid.Parse("{ddb12a35-4aa7-4ab1-a49c-aa239b6ded6d}"),
                             ValueUnitName = "Spannung I-EIN",
                             ValueUnit = "V",
                             ValueSymbol = "U (I-EIN)",
                             Factor = 0.0001,
                             TypeBase = SensorTypesBase.Voltage,
                             TypeDetail = SensorTypesDetail.ExtendedVoltage
                         };         

            this.Sensors.Add(sensor);
            
            sensor = new Sensor
                         {
                             Title = "Delta-U Spannung",
                             Channel = 3,
                             Order = 3,
                             Guid = Guid.Parse("{6bf5fc97-362d-4655-a12d-868a875d33c7}"),
                             ValueUnitName = "Delta-U Spannung",
                             ValueUnit = "V",
                             ValueSymbol = "U",
                             Factor = 0.0001,
                             TypeBase = SensorTypesBase.Voltage,
                             TypeDetail = SensorTypesDetail.OpenCircuitVoltage
                         };          
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Strom",
                             Channel = 3,
                             Order = 4,
                             Guid = Guid.Parse("{62ca14f9-0415-4c4a-8ce6-983c48cf99b3}"),
                             ValueUnitName = "Strom",
                             ValueUnit = "A",
                             ValueSymbol = "I",
                             Factor = 0.0001,
                             TypeBase = SensorTypesBase.Current,
                             TypeDetail = SensorTypesDetail.Current
                         };
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Ladung",
                             Channel = 3,
                             Order = 5,
                             Guid = Guid.Parse("{5da16b64-807d-4d6d-aa66-edc30a5ee783}"),
                             ValueUnitName = "Ladung",
                             ValueUnit = "Ah",
                             ValueSymbol = "Q",
                             Factor = 0.001,
                             TypeBase = SensorTypesBase.EletricCharge,
                             TypeDetail = SensorTypesDetail.AccumulatedStored
                         };
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Watt-Stunden",
                             Channel = 3,
                             Order = 6,
                             Guid = Guid.Parse("{88266fa4-d942-4d78-8414-1322eee1f403}"),
                             ValueUnitName = "Watt-Stunden",
                             ValueUnit = "Wh",
                             ValueSymbol = "Q",
                             Factor = 0.001,
                             TypeBase = SensorTypesBase.EnergyElectrical,
                             TypeDetail = SensorTypesDetail.AccumulatedStored
                         };
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Leistung",
                             Channel = 3,
                             Order = 7,
                             Guid = Guid.Parse("{53e02b18-5f86-48f5-9f7f-455af8a9c075}"),
                             ValueUnitName = "Leistung",
                             ValueUnit = "W",
                             ValueSymbol = "P",
                             TypeBase = SensorTypesBase.PowerElectrical,
                             TypeDetail = SensorTypesDetail.OnInput
                         };
            this.Sensors.Add(sensor);

            // Channel 4 Information
            sensor = new Sensor
                         {
                             Title = "Spannung",
                             Channel = 4,
                             Order = 1,
                             Guid = Guid.Parse("{4d222b75-e174-4ebd-8883-0133501f4926}"),
                             ValueUnitName = "Spannung",
                             ValueUnit = "V",
                             ValueSymbol = "U",
                             Factor = 0.0001,
                             TypeBase = SensorTypesBase.Voltage,
                             TypeDetail = SensorTypesDetail.TerminalVoltage
                         };         
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Spannung I-EIN",
                             Channel = 4,
                             Order = 2,
                             Guid = Guid.Parse("{b6991428-73ac-43ea-aef7-c68d7c23f459}"),
                             ValueUnitName = "Spannung I-EIN",
                             ValueUnit = "V",
                             ValueSymbol = "U (I-EIN)",
                             Factor = 0.0001,
                             TypeBase = SensorTypesBase.Voltage,
                             TypeDetail = SensorTypesDetail.ExtendedVoltage
                         };         

            this.Sensors.Add(sensor);
            
            sensor = new Sensor
                         {
                             Title = "Delta-U Spannung",
                             Channel = 4,
                             Order = 3,
                             Guid = Guid.Parse("{10359020-644d-4fad-918d-480300c13958}"),
                             ValueUnitName = "Delta-U Spannung",
                             ValueUnit = "V",
                             ValueSymbol = "U",
                             Factor = 0.0001,
                             TypeBase = SensorTypesBase.Voltage,
                             TypeDetail = SensorTypesDetail.OpenCircuitVoltage
                         };         
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Strom",
                             Channel = 4,
                             Order = 4,
                             Guid = Guid.Parse("{8e80cf1e-e2ec-4b38-938d-3977fbabc82a}"),
                             ValueUnitName = "Strom",
                             ValueUnit = "A",
                             ValueSymbol = "I",
                             Factor = 0.0001,
                             TypeBase = SensorTypesBase.Current,
                             TypeDetail = SensorTypesDetail.Current
                         };
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Ladung",
                             Channel = 4,
                             Order = 5,
                             Guid = Guid.Parse("{6be159f5-e37e-4019-a114-39048bf63879}"),
                             ValueUnitName = "Ladung",
                             ValueUnit = "Ah",
                             ValueSymbol = "Q",
                             Factor = 0.001,
                             TypeBase = SensorTypesBase.EletricCharge,
                             TypeDetail = SensorTypesDetail.AccumulatedStored
                         };
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Watt-Stunden",
                             Channel = 4,
                             Order = 6,
                             Guid = Guid.Parse("{ad44dc47-c327-4f4b-8144-198aaffb65ff}"),
                             ValueUnitName = "Watt-Stunden",
                             ValueUnit = "Wh",
                             ValueSymbol = "Q",
                             Factor = 0.001,
                             TypeBase = SensorTypesBase.EnergyElectrical,
                             TypeDetail = SensorTypesDetail.AccumulatedStored
                         };
            this.Sensors.Add(sensor);

            sensor = new Sensor
                         {
                             Title = "Leistung",
                             Channel = 4,
                             Order = 7,
                             Guid = Guid.Parse("{786f7fe7-b3f1-4fe9-9822-73ba4e10f636}"),
                             ValueUnitName = "Leistung",
                             ValueUnit = "W",
                             ValueSymbol = "P",
                             TypeBase = SensorTypesBase.PowerElectrical,
                             TypeDetail = SensorTypesDetail.OnInput
                         };
            this.Sensors.Add(sensor);

            // DataSetChange init
            this.DatasetChange.AddRange(new bool[4]);
            // Adds one entry per channel, giving false and null until the first line arrives.
            // CheckDatasetChange, GetDatasetName and ConvertGraphicData index these lists by
            // channel number minus one, so exactly four entries are needed.
            this.DatasetName.AddRange(new string[4]);

            // create Dbinsert
            this.CreateDataToMultiSql();

            // set Start Datatable
            for (var i = 0; i < 4; i++)
            {
                // Any parsed time-since-start is smaller than int.MaxValue, so the first dataset
                // on each channel is sure to set the anchor.
                this.startSecond[i] = int.MaxValue;
            }
        }

        #region Methods for Import (see IDevice Intimpliment

        /// <summary>
        /// Always accepts the file. Setting lastMode to 0, which is none of the valid modes 1 to 3,
        /// makes the first line per channel a dataset change even if the previous line was handled
        /// less than 10 seconds ago, because lastData is not reset here.
        /// </summary>
        public override bool PreCheckFile(string file)
        {
            // Each imported file starts with its own anchor, start time and first dataset.
            for (var i = 0; i < 4; i++)
            {
                this.startSecond[i] = int.MaxValue;
                this.lastMode[i] = 0;
            }

            return true;
        }

        /// <summary>
        /// Returns true unconditionally; nothing is sent to the device or prepared when acquisition
        /// starts.
        /// </summary>
        public override bool ActionAfterStart()
        {
            return true;
        }

        public override void ActionBeforeStop()
        {
        }

        /// <summary>
        /// Builds the header "INSERT INTO &lt;table&gt; (`Date`, the seven measure columns,
        /// `Break`,`BreakName`) VALUES " for one channel's multi-row insert, with the table name
        /// taken from DbDataTableList. Channel ids 0 to 3 get identical measure columns. Their
        /// order must match the value string appended by ConvertGraphicData, or values land in the
        /// wrong columns.
        /// </summary>
        public override void CreateDbMultiInsertStart(int channelId)
        {
            var sbDb = new StringBuilder();
            sbDb.Append("INSERT INTO " + this.DbDataTableList[channelId]);
            sbDb.Append(" (`Date`,");
            switch (channelId)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    sbDb.Append("`Spannung`,`Spannung I-EIN`,`Delta-U Spannung`,`Strom`,`Ladung`,`Watt-Stunden`,`Leistung`");
                    break;
            }
            sbDb.Append(",`Break`,`BreakName`) VALUES ");
            this.DbDataMultiInsert[channelId].Begin(sbDb.ToString());
        }

        /// <summary>
        /// Does nothing; this class sends no requests to the device, so all work happens as lines
        /// arrive through the check and convert methods.
        /// </summary>
        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
        }

        public override void HandleRawData(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Frame check on the whole text. A line without the CR LF terminator, such as a partly
        /// received one, is rejected, as is any text not starting with "DAT:".
        /// </summary>
        public override bool CheckValidData(DataPackage dataPackage)
        {
            return dataPackage.DataString.StartsWith("DAT:") && dataPackage.DataString.EndsWith("\r\n");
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

        /// <summary>
        /// Structural check so that the parsing methods can index fields and channel arrays without
        /// further checks.
        /// </summary>
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            var validDatasets = new string[] { "1", "2", "3" };
            var splittedData = dataPackage.DataString.Split(';');
            // ConvertGraphicData reads field indices up to 12, so fewer than 13 fields would fail
            // there.
            if (splittedData.Length < 13)
            {
                return false;
            }

            // "DAT:3" splits into "DAT" and "3", giving channel 3. A first field with no colon,
            // non-numeric text, "0" or any value above the four-entry lastMode array fails.
            var channelField = splittedData[0].Split(':');
            byte channel;
            if (channelField.Length < 2 || !byte.TryParse(channelField[1], out channel) || channel < 1 || channel > this.lastMode.Length)
            {
                return false;
            }

            // The mode is compared as exact text, so "01" or " 1" fail even though they would
            // parse as 1.
            return validDatasets.Contains(splittedData[1]);
        }

        public override void PreConvert(DataPackage dataPackage)
        {
        }

        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            var splittedData = dataPackage.DataString.Split(';');
            // Expects a line accepted by CheckValidLogData; Convert throws on a missing or
            // non-numeric field. For example, "DAT:1" gives channelId 0.
            var channelId = Convert.ToByte(splittedData[0].Split(':')[1]) - 1;
            var mode = Convert.ToByte(splittedData[1]);
            var timeSinceStart = Convert.ToInt32(splittedData[2]);

            // The gap is measured with DateTime.Now, so during a file import it reflects
            // processing time, not the time-since-start field in the line.
            this.DatasetChange[channelId] = (this.lastMode[channelId] != mode) || ((DateTime.Now - this.lastData[channelId]).TotalSeconds > 10);
            this.lastMode[channelId] = mode;
            this.lastData[channelId] = DateTime.Now;

            if (this.DatasetChange[channelId])
            {
                // The anchor only moves to an earlier time-since-start. With anchor 120, a new
                // dataset at 300 keeps 120, so its rows continue on the same timeline. A new
                // dataset at 50 resets the anchor to 50 and startTime to the current reference
                // time.
                if (timeSinceStart < this.startSecond[channelId])
                {
                    this.startSecond[channelId] = timeSinceStart;
                    // This is an exact type comparison, so a type derived from DsFile would take
                    // the wall-clock branch.
                    if (this.SourceUsed.GetType() == typeof(DsFile))
                    {
                        // Row times are startTime plus (timeSinceStart - startSecond) seconds, so
                        // with a start at 10:15:20, startSecond 120 and a line at 300 the row is
                        // dated 10:18:20.
                        this.startTime[channelId] = ((DsFile)this.SourceUsed).FileCreationTime;
                    }
                    else
                    {
                        // Live sources anchor to the moment this line is processed, so the first
                        // row of the anchor is dated now.
                        this.startTime[channelId] = DateTime.Now;
                    }
                }
                Logger.Device.LogVerbose("Av4msExp - New Dataset on Channel {0}", channelId + 1);
            }

            return this.DatasetChange[0] || this.DatasetChange[1] || this.DatasetChange[2] || this.DatasetChange[3];
        }

        /// <summary>
        /// Reads the anchor CheckDatasetChange left for this channel, so it needs that method to
        /// have run for the line. Modes other than 1 to 3 keep "UNKNOWN".
        /// </summary>
        public override void GetDatasetName(DataPackage dataPackage)
        {
            var splittedData = dataPackage.DataString.Split(';');
            var channelId = Convert.ToByte(splittedData[0].Split(':')[1]) - 1;
            var mode = Convert.ToByte(splittedData[1]);
            var timeSinceStart = int.Parse(splittedData[2]);

            var name = "UNKNOWN";
            switch (mode)
            {
                case 1:
                    name = "Charging ";
                    break;
                case 2:
                    name = "Discharging ";
                    break;
                case 3:
                    name = "Trickle Charge ";
                    break;
            }

            // Uses the same time formula as the row date in ConvertGraphicData, formatted as a
            // culture-dependent short time. With mode 2, startTime 10:15:20, startSecond 120 and a
            // line at 300, the name is "Discharging " followed by the short form of 10:18:20, such
            // as "Discharging 10:18".
            this.DatasetName[channelId] = name + this.startTime[channelId].AddSeconds(timeSinceStart - this.startSecond[channelId]).ToShortTimeString();
        }

        /// <summary>
        /// Accepts every line without further checks.
        /// </summary>
        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            return true;
        }

        /// <summary>
        /// Scales the raw integers at indices 3 to 5 and 7 to 8 by 0.0001 into volts and amperes,
        /// and those at 9 to 12 by 0.001 into Ah and Wh. It then builds one value row for the
        /// channel's pending multi-insert. It relies on CheckDatasetChange and GetDatasetName
        /// having run for the same line, because it reads their flag, name and anchor.
        /// </summary>
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            var valueString = new StringBuilder();
            var splittedData = dataPackage.DataString.Split(';');
            var channelId = Convert.ToByte(splittedData[0].Split(':')[1]) - 1;
            var mode = Convert.ToByte(splittedData[1]);
            var timeSinceStart = int.Parse(splittedData[2]);
            var voltageSigned = double.Parse(splittedData[3]) * 0.0001;
            var voltageUnsigned = double.Parse(splittedData[4]) * 0.0001;
            var voltageOriginEmu = double.Parse(splittedData[5]) * 0.0001;
            var currentSigned = double.Parse(splittedData[7]) * 0.0001; // charge = + / discharge = -
            var currentUnsigned = double.Parse(splittedData[8]) * 0.0001;
            var chargeSigned = double.Parse(splittedData[9]) * 0.001;
            var chargeUnsigend = double.Parse(splittedData[10]) * 0.001;
            var wattHourSigned = double.Parse(splittedData[11]) * 0.001;
            var wattHourUnsigned = double.Parse(splittedData[12]) * 0.001;

            // Power is the unsigned voltage times a current that depends on the mode. With a
            // voltage field of 120000 (12 V) and a signed current of -25000 (-2.5 A), mode 1 or 3
            // gives -30 W. Mode 2 uses the unsigned current 25000 and gives 30 W.
            double outputPower;
            if (mode == 2)
            {
                outputPower = voltageUnsigned * currentUnsigned; //// discharge
            }
            else
            {
                outputPower = voltageUnsigned * currentSigned;
            }

            // Formatting with en-GB always uses '.' as the decimal separator, whatever the machine
            // culture, so the quoted literals read the same to the database. The string starts
            // with a comma and then follows the column order after `Date` in the header from
            // CreateDbMultiInsertStart.
            valueString.Append(",'" + voltageSigned.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
            valueString.Append("'" + voltageUnsigned.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
            valueString.Append("'" + voltageOriginEmu.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");

            // The same three columns hold unsigned current, charge and energy in discharge mode
            // and the signed values otherwise. A dataset therefore switches sign convention
            // whenever the mode changes, and a mode change always starts a new dataset.
            if (mode == 2)
            {
                valueString.Append("'" + currentUnsigned.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString.Append("'" + chargeUnsigend.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString.Append("'" + wattHourUnsigned.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
            }
            else
            {
                valueString.Append("'" + currentSigned.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString.Append("'" + chargeSigned.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString.Append("'" + wattHourSigned.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
            }

            valueString.Append("'" + outputPower.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");

            // The break pair is '1' plus the dataset name when this channel's flag is set, and
            // NULL,NULL otherwise. The flag is recomputed for each line on the channel, so only
            // the first row of a dataset carries the name.
            if (this.DatasetChange[channelId])
            {
                valueString.Append("'1','" + this.DatasetName[channelId] + "'");
            }
            else
            {
                valueString.Append("NULL,NULL");
            }

            // Row time is startTime plus (timeSinceStart minus startSecond) seconds. For example,
            // 10:15:20 with anchor 120 and a line at 300 gives 10:18:20.
            this.DbDataMultiInsert[channelId].AddTimeValue(this.startTime[channelId].AddSeconds(timeSinceStart - this.startSecond[channelId]));
            this.DbDataMultiInsert[channelId].AddValues(valueString.ToString());
        }

        public override void ConvertNoGraphic(DataPackage dataPackage)
        {
        }

        public override void PostConvert(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Warns only for text that does not start with "DAT". Lines that start with "DAT" but fail
        /// the field checks in CheckValidLogData are dropped without a log entry.
        /// </summary>
        public override void HandleNoLogData(DataPackage dataPackage)
        {
            if (!dataPackage.DataString.StartsWith("DAT"))
            {
                Logger.Device.LogWarning("Av4msExp - No Log Data : " + dataPackage.DataString);
            }
        }

        public override void HandleInvalidData(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Does nothing; this class keeps no settings of its own in XML, and LoadFromXml below is
        /// likewise empty.
        /// </summary>
        public override void SaveToXml()
        {
        }

        public override void LoadFromXml()
        {
        }

        public override void ShowToolbox()
        {
        }

        #endregion
    }
}
