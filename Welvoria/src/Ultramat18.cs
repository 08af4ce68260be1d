/*
 * Reads an Ultramat 18 charger over a 9600-baud serial line and turns each valid 78-character hex
 * frame into one database row for a single channel. The constructor declares seventeen channel-1
 * sensors and two serial sources, and sizes the one-element dataset lists that every processing
 * method indexes at 0. CheckDatasetChange compares each frame with the mode, cycle and time kept
 * from the previous frame, then overwrites them and sets DatasetChange[0]. GetDatasetName and
 * ConvertGraphicData read that flag, so their result depends on it having been set for the same
 * frame. ConvertGraphicData appends its values in the column order that CreateDbMultiInsertStart
 * writes into the statement head.
 */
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

namespace Welvoria
{
    /// <summary>
    /// All sensors, dataset slots and insert columns here belong to channel 1, which is stored at
    /// index 0 of the base-class lists.
    /// </summary>
    public class Ultramat18 : DeviceBase
    {
        /* **************************** */
        /* CREATE ALL VARAIBLES/OBJECST */
        /* **************************** */
        private int lastOpMode = 0; // Keep last Operationmode from Ultramat18
        /// <summary>
        /// The cycle number and, just above it, the operating mode from the previous frame.
        /// CheckDatasetChange compares the current frame with both and then overwrites both on
        /// every call, whatever the mode.
        /// </summary>
        private int lastCycle = 0; // Keep last Cycle of Ultramat18
        /// <summary>
        /// Time of the previous call to CheckDatasetChange, whatever mode that frame had. It starts
        /// as DateTime.MinValue, so the gap measured on the first frame is far over the 10-second
        /// limit.
        /// </summary>
        private DateTime lastOkData; // This is the last dataset timestamp 
        /* ********************** */
        /* CONSTRUCTOR OF CLASSES */
        /* ********************** */

        public Ultramat18(string connStrinng, bool enumSource) : base(connStrinng)
        {

            // Identity and descriptive properties of the device; none of the processing methods
            // below read them.
            Title = "Ultramat 18";
            Guid = Guid.Parse("{C579263E-0E23-4367-BF1F-C4BF1E9DF5D3}"); ;
            Version = "1.0";
            LastUpdated = null;
            Developer = "Alex Miller";
            WebLink = string.Empty;
            Status = null;
            Description = string.Empty;
            Vendor = "Welvoria";
            VendorLink = "http://www.welvoria.example/";
            DeviceLink = string.Empty;
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            Image = Properties.Resources.Ultramat_18;
            MetaTags = new List<string>() { "Alex", "Welvoria" };

            // The location is fixed and indoor, and the coordinates and elevation are left at
            // zero.
            LocationName = "Sample Street 1, 12345 Sampletown, Germany";
            LocationPhysical = true;
            LocationOutdoor = false;
            LocationStatic = true;
            LocationLatitude = 0.0;
            LocationLongitude = 0.0;
            LocationElevation = 0.0;
            LocationWaypoints = new List<object>();

            // The Order values 1 to 17 below follow the same sequence as the columns of the insert
            // statement: input voltage, voltage, current, capacity, power, then cells 1 to 12.
            ChannelCount = 1;
            Sensors = new List<Sensor>();

            Sources = new List<DsCore>();
            // Filled from frame characters 3-6 in ConvertGraphicData, read as hex and divided by
            // 1000.
            var sensorVoltInput = new Sensor
            {
                Title = "Input Voltage",
                Channel = 1,
                Order = 1,
                Guid = Guid.Parse("{B695E378-0F47-402A-BAE7-2DD67E104918}"),
                Description = "input voltage[CH1]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SensorTypesBase.BaseVoltage,
                TypeDetail = SensorTypesDetail.DetailMainVoltage
            };
            Sensors.Add(sensorVoltInput);


            // Filled from frame characters 11-14, read as hex and divided by 1000. It is the only
            // sensor given a default line width.
            var sensorVolt = new Sensor
            {
                Title = "Voltage",
                Channel = 1,
                Order = 2,
                Guid = Guid.Parse("{D37C1B9F-6294-4F16-926F-1E23C7B5B9B6}"),
                Description = "output voltage[CH1]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                 DefaultWidth = 2,
                DefaultColor = Color.Blue,
                TypeBase = SensorTypesBase.BaseVoltage,
                TypeDetail = SensorTypesDetail.DetailVoltage
            };
            Sensors.Add(sensorVolt);

            // Filled from frame characters 15-18, read as hex and divided by 1000.
            var sensorCurrent = new Sensor
            {
                Title = "Current",
                Channel = 1,
                Order = 3,
                Guid = Guid.Parse("{15FB19A0-8AB8-4B65-8EDD-1B1CBB34D99C}"),
                Description = "output current[CH1]",
                ValueUnitName = "Strom",
                ValueUnit = "A",
                ValueSymbol = "I",
                DefaultColor = Color.Red,
                TypeBase = SensorTypesBase.BaseCurrent,
                TypeDetail = SensorTypesDetail.DetailAmp
            };
            Sensors.Add(sensorCurrent);


            // Filled from frame characters 19-22, read as hex and stored without scaling.
            var sensorCapacity = new Sensor
            {
                Title = "Capacity",
                Channel = 1,
                Order = 4,
                Guid = Guid.Parse("{BF5AD145-5D0A-4683-A529-57BFE18F5585}"),
                Description = "output capacity[CH1]",
                ValueUnitName = "Ladung",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                DefaultColor = Color.Green,
                TypeBase = SensorTypesBase.BaseCapacity,
                TypeDetail = SensorTypesDetail.DetailMilliAmpHour
            };
            Sensors.Add(sensorCapacity);
            // The frame has no power field; ConvertGraphicData computes this value as scaled
            // voltage times scaled current.
            var sensorPower = new Sensor
            {
                Title = "Power",
                Channel = 1,
                Order = 5,
                Guid = Guid.Parse("{D8101104-99DF-4E0A-8547-78F6D731BD55}"),
                Description = "Power for Channel 1",
                ValueUnitName = "Power",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SensorTypesBase.BasePower,
                TypeDetail = SensorTypesDetail.DetailWatts
            };
            Sensors.Add(sensorPower);
            // Cells 1 to 12 each take four hex characters starting at index 23, so cell n starts
            // at 23 + 4 × (n − 1), and cell 12 takes 67-70. All twelve cells share OneAxisGroup 1,
            // and only this first one sets OneAxisName.
            var sensorLCBVoltageCell1 = new Sensor
            {
                Title = "Cell 1",
                Channel = 1,
                Order = 6,
                Guid = Guid.Parse("{A3E1B057-C2FA-4FB8-9D80-7DFC5949BF92}"),
                Description = "lcb cell voltage[CH1] 1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Cell 1-12",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.BaseVoltage,
                TypeDetail = SensorTypesDetail.DetailCellVoltage
            };
            Sensors.Add(sensorLCBVoltageCell1);
            var sensorLCBVoltageCell2 = new Sensor
            {
                Title = "Cell 2",
                Channel = 1,
                Order = 7,
                Guid = Guid.Parse("{D0B84857-B84E-41BD-8BA8-8DA83EB9BACC}"),
                Description = "lcb cell voltage[CH1] 2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.BaseVoltage,
                TypeDetail = SensorTypesDetail.DetailCellVoltage
            };
            Sensors.Add(sensorLCBVoltageCell2);
            var sensorLCBVoltageCell3 = new Sensor
            {
                Title = "Cell 3",
                Channel = 1,
                Order = 8,
                Guid = Guid.Parse("{CBBA471A-5FC5-437A-B6BF-CBE7ED701F24}"),
                Description = "lcb cell voltage[CH1] 3",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.BaseVoltage,
                TypeDetail = SensorTypesDetail.DetailCellVoltage
            };
            Sensors.Add(sensorLCBVoltageCell3);
            var sensorLCBVoltageCell4 = new Sensor
            {
                Title = "Cell 4",
                Channel = 1,
                Order = 9,
                Guid = Guid.Parse("{852ED41F-78B2-4963-9F3D-8864EFFBFF81}"),
                Description = "lcb cell voltage[CH1] 4",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.BaseVoltage,
                TypeDetail = SensorTypesDetail.DetailCellVoltage
            };
            Sensors.Add(sensorLCBVoltageCell4);
            var sensorLCBVoltageCell5 = new Sensor
            {
                Title = "Cell 5",
                Channel = 1,
                Order = 10,
                Guid = Guid.Parse("{CCA222E5-B061-402C-8D76-BB499E429795}"),
                Description = "lcb cell voltage[CH1] 5",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.BaseVoltage,
                TypeDetail = SensorTypesDetail.DetailCellVoltage
            };
            Sensors.Add(sensorLCBVoltageCell5);
            var sensorLCBVoltageCell6 = new Sensor
            {
                Title = "Cell 6",
                Channel = 1,
                Order = 11,
                Guid = Guid.Parse("{6A8B6861-B211-4E9A-B697-389B175F09C7}"),
                Description = "lcb cell voltage[CH1] 6",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.BaseVoltage,
                TypeDetail = SensorTypesDetail.DetailCellVoltage
            };
            Sensors.Add(sensorLCBVoltageCell6);
            var sensorLCBVoltageCell7 = new Sensor
            {
                Title = "Cell 7",
                Channel = 1,
                Order = 12,
                Guid = Guid.Parse("{9067BF7D-EB14-429C-87D6-3A5D2D0A7449}"),
                Description = "lcb cell voltage[CH1] 7",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.BaseVoltage,
                TypeDetail = SensorTypesDetail.DetailCellVoltage
            };
            Sensors.Add(sensorLCBVoltageCell7);
            var sensorLCBVoltageCell8 = new Sensor
            {
                Title = "Cell 8",
                Channel = 1,
                Order = 13,
                Guid = Guid.Parse("{C784A364-F900-4D4A-9C77-6834DE1DC389}"),
                Description = "lcb cell voltage[CH1] 8",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.BaseVoltage,
                TypeDetail = SensorTypesDetail.DetailCellVoltage
            };
            Sensors.Add(sensorLCBVoltageCell8);
            var sensorLCBVoltageCell9 = new Sensor
            {
                Title = "Cell 9",
                Channel = 1,
                Order = 14,
                Guid = Guid.Parse("{739D07E2-B66C-4542-B02E-AB54E244AC64}"),
                Description = "lcb cell voltage[CH1] 9",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.BaseVoltage,
                TypeDetail = SensorTypesDetail.DetailCellVoltage
            };
            Sensors.Add(sensorLCBVoltageCell9);
            var sensorLCBVoltageCell10 = new Sensor
            {
                Title = "Cell 10",
                Channel = 1,
                Order = 15,
                Guid = Guid.Parse("{42CB897D-C9DE-4613-9397-ED2D3F06B132}"),
                Description = "lcb cell voltage[CH1] 10",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.BaseVoltage,
                TypeDetail = SensorTypesDetail.DetailCellVoltage
            };
            Sensors.Add(sensorLCBVoltageCell10);
            var sensorLCBVoltageCell11 = new Sensor
            {
                Title = "Cell 11",
                Channel = 1,
                Order = 16,
                Guid = Guid.Parse("{91C2D765-40A0-42DD-97C7-5A5CACEFFF43}"),
                Description = "lcb cell voltage[CH1] 11",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.BaseVoltage,
                TypeDetail = SensorTypesDetail.DetailCellVoltage
            };
            Sensors.Add(sensorLCBVoltageCell11);
            var sensorLCBVoltageCell12 = new Sensor
            {
                Title = "Cell 12",
                Channel = 1,
                Order = 17,
                Guid = Guid.Parse("{BEF44520-6D0F-4E66-A7B0-5D3ADC62BA3B}"),
                Description = "lcb cell voltage[CH1] 12",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.BaseVoltage,
                TypeDetail = SensorTypesDetail.DetailCellVoltage
            };
            Sensors.Add(sensorLCBVoltageCell12);

            // Primary serial source: 9600 baud, 8 data bits, no parity, one stop bit. The Linux
            // source below uses the same settings and processor type.
            var sourceSerial02 = new DsSerial
            {
                Baudrate = 9600,
                DataBits = 8,
                Parity = Parity.None,
                StopBits = StopBits.One,
                DataProcessorType = DataProcessorTypes.VarDsProcessListner
            };

            if (enumSource)
            {
                // UpdateDevices is called only when the caller passes enumSource as true.
                // Otherwise the source is added without it.
                sourceSerial02.UpdateDevices(true, false);
            }
            Sources.Add(sourceSerial02);

            // Second source with the same 8N1, 9600-baud settings. Here they are set through its
            // Serial property rather than through an initialiser.
            var sourceSerialLinux = new DsSerialLinux();
            sourceSerialLinux.Serial.BaudRate = 9600;
            sourceSerialLinux.Serial.DataBits = 8;
            sourceSerialLinux.Serial.Parity = Parity.None;
            sourceSerialLinux.Serial.StopBits = StopBits.One;
            sourceSerialLinux.DataProcessorType = DataProcessorTypes.VarDsProcessListner;
            Sources.Add(sourceSerialLinux);

            // The DsSerial source added first is the one selected. The Linux source stays in
            // Sources but is not selected here.
            SourceUsed = Sources[0];

            /* ******************** */
            /* Variables for Init   */
            /* ******************** */
            DatasetChange.AddRange(new bool[] { false });
            // One slot each for the single channel. DatasetName[0] starts as null, which
            // CheckDatasetChange treats as a reason to open a dataset on the first loggable frame.
            // DatasetChange[0] stays false until that method sets it.
            DatasetName.AddRange(new string[] { null });
            /* ************************* */
            /* Structure for Database    */
            /* ************************* */
            CreateDataToMultiSql();
        }

        /* ********************** */
        /* INITALIZE BY CONSTRUKTOR  */
        /* ********************** */
        public override bool PreCheckFile(string file)
        {
            // Every file passes this check.
            return true;
        }

        #region "Device Communication"
        /// <summary>
        /// Nothing is sent to the device on start or stop, and start always reports success.
        /// </summary>
        public override bool ActionAfterStart()
        {
            return true;
        }

        public override void ActionBeforeStop()
        {

        }
        #endregion

        #region "Database Handling"
        public override void CreateDbMultiInsertStart(int channelId)
        {
            // Builds the statement head for the given channel and hands it to that channel's
            // multi-insert builder. ConvertGraphicData later adds rows to the same builder at
            // index 0.
            var insertSql = "INSERT INTO " + DbDataTableList[channelId];
            switch (channelId)
            {
                // Only channel 0 gets a column list; any other id leaves just INSERT INTO and the
                // table name. The columns are Date, the seventeen sensor columns in sensor Order,
                // then Break and BreakName.
                case 0:
                    insertSql += " (`Date`";
                    insertSql += ", `Input Voltage`,`Voltage`,`Current`,`Capacity`,`Power`";
                    insertSql += ", `Cell 1`,`Cell 2`,`Cell 3`,`Cell 4`,`Cell 5`,`Cell 6`";
                    insertSql += ", `Cell 7`,`Cell 8`,`Cell 9`,`Cell 10`,`Cell 11`,`Cell 12`";
                    insertSql += ", `Break`,`BreakName`) VALUES ";
                    break;

            }
            DbDataMultiInsert[channelId].Begin(insertSql);
        }
        #endregion

        #region "Data Processing"
        /// <summary>
        /// Empty, so this class sends no request on a timer. Frames are only processed as they
        /// arrive.
        /// </summary>
        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
        }
        public override void HandleRawData(DataPackage dataPackage)
        {
        }
        public override bool CheckValidData(DataPackage dataPackage)
        {
            /* ******************************************************* */
            /* Check the datalength and also only HEX is allowed       */
            /* While 0x0C and 0x0D escape chars are allowed            */
            /* ******************************************************* */
            var chkDataPackage = ((dataPackage.DataString.Length == 78) &&
                (dataPackage.DataString[0] == '\f') && (dataPackage.DataString[77] == '\r') &&
                (Regex.Matches(dataPackage.DataString, @"([^a-fA-F0-9\r\f])").Count == 0));

            // A frame passes only if it is exactly 78 characters, has form feed at index 0 and
            // carriage return at index 77, and holds nothing but hex digits, \f and \r. Example: a
            // 77-character line fails, and so does a line with a space or a 'G' anywhere; both are
            // logged here.
            if (!chkDataPackage)
            {
                Logger.Device.LogWarning("Umat18 - CheckValidData = false");
            }


            return chkDataPackage;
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
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            /* ********************************************* */
            /* SYS ST 1,2,4                                  */
            /* ********************************************* */
            var validModes = new[] { 1, 2, 4 };   // Charging : 1, Discharging : 2, OP Finished : 4
            // Characters 7-8 hold the operating mode as two hex digits. Example: "02" gives 2,
            // which is discharging. Only 1, 2 and 4 are logged; every other mode is reported as
            // not loggable.
            var valOpMode = int.Parse(dataPackage.DataString.Substring(7, 2), System.Globalization.NumberStyles.HexNumber);
            var isLoggedMode = validModes.Contains(valOpMode);

            if (!isLoggedMode)
            {
                Logger.Device.LogWarning("Umat18 - CheckValidLogData = false");
            }
            // Modes 0, 3, 5, 6, 11 and 12, and any value not in the list, return false.
            return isLoggedMode;
        }
        public override void PreConvert(DataPackage dataPackage)
        {
        }
        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            // Same set of loggable modes as CheckValidLogData. A frame in any other mode never
            // opens a dataset, but it still updates the stored mode, cycle and time below.
            var validModes = new[] { 1, 2, 4 };
            // Characters 9-10 hold the cycle number as two hex digits. Example: "05" gives cycle
            // 5.
            var valOpMode = int.Parse(dataPackage.DataString.Substring(7, 2), System.Globalization.NumberStyles.HexNumber);
            var valCycle = int.Parse(dataPackage.DataString.Substring(9, 2), System.Globalization.NumberStyles.HexNumber);
            var chgDataset = false;
            /* *********************************** */
            /* CHECK DATASET CHANGE                */
            /* *********************************** */
            if (validModes.Contains(valOpMode))
            {
                // A new dataset starts on the first loggable frame (no name yet), on a change of
                // mode or cycle, or when more than 10 seconds have passed since the previous
                // frame. Example: mode 1 cycle 2, then mode 1 cycle 2 three seconds later gives
                // false, then mode 2 cycle 2 gives true. A mode-3 frame between two mode-1 frames
                // makes the second mode-1 frame open a new dataset, since lastOpMode was 3.
                if ((DatasetName[0] == null) || (valOpMode != lastOpMode) || (valCycle != lastCycle) || (DateTime.Now.Subtract(lastOkData).TotalSeconds > 10))
                {
                    chgDataset = true;
                    Logger.Device.LogVerbose("Umat18 - New Dataset on Channel 1");
                }
            }
            // The flag is overwritten for every frame, so it stays true only for a frame that
            // opens a dataset. GetDatasetName and ConvertGraphicData read it for that same frame.
            DatasetChange[0] = chgDataset;
            // Stored after the comparison, whatever the mode, so the next frame is compared with
            // this one.
            lastOpMode = valOpMode;
            lastCycle = valCycle;
            lastOkData = DateTime.Now;
            /* *********************************** */
            return DatasetChange[0];
        }
        /// <summary>
        /// Maps a mode to a readable label; values not in the switch keep the default text, so 7
        /// gives "Undefined (Mode : 7)". The mode is parsed from hex before it arrives here, so the
        /// characters "0B" come in as 11 and give "Store mode(Charge)".
        /// </summary>
        private string DecodeName(int mode)
        {
            /* ***************************** */
            /* SYSTEM ST (Status : Mode)     */
            /*  0 : Not operation            */
            /*  1 : Charging                 */
            /*  2 : Discharging              */
            /*  3 : Delay                    */
            /*  4 : OP mode finished         */
            /*  5 : Error                    */
            /*  6 : Blance charging          */
            /* 11 : Store Mode(Charging)     */
            /* 12 : Store Mode(Discharge)    */
            /* ***************************** */
            var decMode = "Undefined (Mode : " + mode + ")";
            switch (mode)
            {
                case 0:
                    decMode = "Not operation";
                    break;
                case 1:
                    decMode = "Charge mode";
                    break;
                case 2:
                    decMode = "Discharge mode";
                    break;
                case 3:
                    decMode = "Delay time (between discharge and charge)";
                    break;
                case 4:
                    decMode = "OP mode finished";
                    break;
                case 5:
                    decMode = "Error mode";
                    break;
                case 6:
                    decMode = "Blance mode";
                    break;
                case 11:
                    decMode = "Store mode(Charge)";
                    break;
                case 12:
                    decMode = "Store mode(Discharge)";
                    break;
            }

            return decMode;
        }
        public override void GetDatasetName(DataPackage dataPackage)
        {
            /* ************************************* */
            /* GET DATASET NAME IF NEW DATASET IS ON */
            /* ************************************* */
            var valOpMode = int.Parse(dataPackage.DataString.Substring(7, 2), System.Globalization.NumberStyles.HexNumber);
            var valCycle = int.Parse(dataPackage.DataString.Substring(9, 2), System.Globalization.NumberStyles.HexNumber);
            // The name is rebuilt only when CheckDatasetChange has set the flag; otherwise the
            // previous name stays. Example: mode 2 cycle 3 gives "Discharge mode Cycle : 3", while
            // mode 1 cycle 0 gives just "Charge mode".
            if (true == DatasetChange[0])
            {
                DatasetName[0] = DecodeName(valOpMode);
                if (valCycle != 0)
                {
                    DatasetName[0] += " Cycle : " + valCycle;
                }
                Logger.Device.LogVerbose("Umat18 - Dataset Name for Ch1 : " + DatasetName[0]);
            }
            /* ************************************* */
        }
        /// <summary>
        /// All frames that reach this point are accepted for conversion.
        /// </summary>
        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            return true;
        }
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            // Collects the value list for one row. It starts with a comma and ends with the Break
            // and BreakName values, without a trailing comma.
            var query = new StringBuilder(); // For Database query

            var valOpMode = int.Parse(dataPackage.DataString.Substring(7, 2), System.Globalization.NumberStyles.HexNumber);
            /* ************************************************************** */
            /* INPUT VOLTAGE    DC VOLT         CHARACTER SIZE UNIT : X.X V   */
            /* ************************************************************** */
            double valVoltInput = int.Parse(dataPackage.DataString.Substring(3, 4), System.Globalization.NumberStyles.HexNumber);
            // Each four-hex-digit field is divided by 1000. Example: "2EE0" is 12000, which gives
            // 12 V.
            valVoltInput /= 1000L;
            /* ************************************************************** */
            /* VOLTAGE VOLT         CHARACTER SIZE Bit5 - Bit 6 UNIT : mV     */
            /* ************************************************************** */
            double valVolt = int.Parse(dataPackage.DataString.Substring(11, 4), System.Globalization.NumberStyles.HexNumber);
            valVolt /= 1000L;
            /* ************************************************************** */
            /* CURRENT          CHARACTER SIZE Bit 7 - Bit 8 UNIT : mA        */
            /* ************************************************************** */
            double valCurrent = int.Parse(dataPackage.DataString.Substring(15, 4), System.Globalization.NumberStyles.HexNumber);
            // Example: "09C4" is 2500, which gives a current of 2.5.
            valCurrent /= 1000L;
            /* ************************************************************** */
            /* CAPACITY         CHARACTER SIZE Bit 9 - Bit 12 UNIT : mAh      */
            /* ************************************************************** */
            double valCapacity = int.Parse(dataPackage.DataString.Substring(19, 4), System.Globalization.NumberStyles.HexNumber);
            /* ************************************************ */
            /* LCB VOLTAGE   CHARACTER SIZE Bit 15 - Bit 22 V   */
            /* ************************************************ */
            double valLCBCell01 = int.Parse(dataPackage.DataString.Substring(23, 4), System.Globalization.NumberStyles.HexNumber);
            // The capacity above keeps its raw count without division. The cells follow every four
            // characters from index 23 to 70 and are each divided by 1000 like the voltages.
            valLCBCell01 /= 1000L;
            double valLCBCell02 = int.Parse(dataPackage.DataString.Substring(27, 4), System.Globalization.NumberStyles.HexNumber);
            valLCBCell02 /= 1000L;
            double valLCBCell03 = int.Parse(dataPackage.DataString.Substring(31, 4), System.Globalization.NumberStyles.HexNumber);
            valLCBCell03 /= 1000L;
            double valLCBCell04 = int.Parse(dataPackage.DataString.Substring(35, 4), System.Globalization.NumberStyles.HexNumber);
            valLCBCell04 /= 1000L;
            double valLCBCell05 = int.Parse(dataPackage.DataString.Substring(39, 4), System.Globalization.NumberStyles.HexNumber);
            valLCBCell05 /= 1000L;
            double valLCBCell06 = int.Parse(dataPackage.DataString.Substring(43, 4), System.Globalization.NumberStyles.HexNumber);
            valLCBCell06 /= 1000L;
            double valLCBCell07 = int.Parse(dataPackage.DataString.Substring(47, 4), System.Globalization.NumberStyles.HexNumber);
            valLCBCell07 /= 1000L;
            double valLCBCell08 = int.Parse(dataPackage.DataString.Substring(51, 4), System.Globalization.NumberStyles.HexNumber);
            valLCBCell08 /= 1000L;
            double valLCBCell09 = int.Parse(dataPackage.DataString.Substring(55, 4), System.Globalization.NumberStyles.HexNumber);
            valLCBCell09 /= 1000L;
            double valLCBCell10 = int.Parse(dataPackage.DataString.Substring(59, 4), System.Globalization.NumberStyles.HexNumber);
            valLCBCell10 /= 1000L;
            double valLCBCell11 = int.Parse(dataPackage.DataString.Substring(63, 4), System.Globalization.NumberStyles.HexNumber);
            valLCBCell11 /= 1000L;
            double valLCBCell12 = int.Parse(dataPackage.DataString.Substring(67, 4), System.Globalization.NumberStyles.HexNumber);
            valLCBCell12 /= 1000L;

            // A row is written only when the mode is above 0, so a frame in mode 0 adds nothing to
            // the insert. Fields are still parsed first, so a bad hex field throws before this
            // check.
            if (valOpMode > 0)
            {
                // Every value is formatted with the en-GB culture, so the decimal separator is a
                // point whatever the machine's culture. Each value is wrapped in single quotes,
                // and the order matches the column list from CreateDbMultiInsertStart.
                query.Append(",'" + valVoltInput.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "', ");
                query.Append("'" + valVolt.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                query.Append("'" + valCurrent.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                query.Append("'" + valCapacity.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                // Power is computed from the already scaled values: 12 V × 2.5 gives 30.
                query.Append("'" + (valCurrent * valVolt).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                query.Append("'" + valLCBCell01.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                query.Append("'" + valLCBCell02.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                query.Append("'" + valLCBCell03.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                query.Append("'" + valLCBCell04.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                query.Append("'" + valLCBCell05.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                query.Append("'" + valLCBCell06.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                query.Append("'" + valLCBCell07.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                query.Append("'" + valLCBCell08.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                query.Append("'" + valLCBCell09.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                query.Append("'" + valLCBCell10.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                query.Append("'" + valLCBCell11.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                query.Append("'" + valLCBCell12.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                /* ***************************************************** */
                /* COMPATIBILITY FOR STARTCYCLE AND LOGGER               */
                /* ***************************************************** */
                if (DatasetChange[0])
                {
                    // The frame that opens a dataset writes Break as 1 and BreakName as the text
                    // held in DatasetName[0]. Every other frame writes NULL to both columns.
                    query.Append("'1','" + DatasetName[0] + "'");
                }
                else
                {
                    query.Append("NULL,NULL");
                }
                /* ***************************************************** */
                DbDataMultiInsert[0].AddTimeValue(dataPackage.ReceiveTime);
                // Adds the quoted value list as one row to channel 0's statement, after the time
                // value.
                DbDataMultiInsert[0].AddValues(query.ToString());
            }
        }
        /// <summary>
        /// Frames that are not graphic data, and frames that are not logged, get no handling here.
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
        /// Logs the whole raw string, so the rejected frame can be checked against the length,
        /// delimiter and hex rules.
        /// </summary>
        public override void HandleInvalidData(DataPackage dataPackage)
        {
            Logger.Device.LogWarning("Umat18 - Data invalid : " + dataPackage.DataString);
        }
        #endregion

        #region "Toolbox and Configuration Function"
        /// <summary>
        /// The toolbox and the XML save and load are empty, so this device keeps no settings beyond
        /// what the constructor sets.
        /// </summary>
        public override void ShowToolbox()
        {
        }

        public override void SaveToXml()
        {
        }

        public override void LoadFromXml()
        {
        }
        #endregion
    }
}
