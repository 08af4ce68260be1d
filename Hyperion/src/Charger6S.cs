/*
 * Acts as the driver for a single-channel charger that sends hex-ASCII frames over a serial line.
 * The constructor registers eleven sensors and two serial sources, one of them the Linux variant.
 * For each received frame, HandleRawData works out the protocol variant from the frame length and
 * reads the operating mode. The later validity checks, dataset splitting and conversion all read
 * the shared per-channel state that HandleRawData sets, so it must run before them for each frame.
 * ConvertGraphicData turns the fixed-width hex fields into scaled values and queues one row for
 * the channel's multi-row SQL insert.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using LvLogger;
using SolsaFen.Device;

namespace Hyperion
{
    public class Charger6S : DeviceBase
    {
        #region Fields

        /// <summary>
        /// Frame layout variant, chosen only by the frame length after any ACK characters are
        /// removed; Unknown blocks every later processing step.
        /// </summary>
        private enum ProtocolType
        {
            Unknown = 0,
            Len52 = 1,
            Len54 = 2
        }

        /// <summary>
        /// Each per-channel array has one slot, index 0, matching ChannelCount = 1. aktOpMode holds
        /// the mode from the current frame, or -1 when the length was not recognised.
        /// </summary>
        private readonly int[] aktOpMode;
        /// <summary>
        /// Holds the mode from the previous CheckDatasetChange call, so a switch between charge and
        /// discharge can be detected.
        /// </summary>
        private readonly int[] lastOpMode;
        /// <summary>
        /// Holds the time of the previous CheckDatasetChange call. It starts as DateTime.MinValue,
        /// so the first check always sees a gap of more than 10 seconds.
        /// </summary>
        private readonly DateTime[] lastOkData;
        private ProtocolType protocol;

        #endregion

        #region Properties

        private ProtocolType Protocol
        {
            get { return protocol; }
            set { protocol = value; }
        }

        #endregion

        // BaseConstructer!
        public Charger6S(string connStrinng, bool enumSource) : base(connStrinng)
        {
            aktOpMode = new int[1];
            lastOpMode = new int[1];
            lastOkData = new DateTime[1];

            Locked = true;

            Title = "Hyperion Base 6S";
            Guid = new Guid("{ADF0C4E8-F62A-4268-B2F2-FDFB2FBF4BD0}");
            Version = "1.0";
            LastUpdated = null;
            Developer = "Alex Sample";
            WebLink = String.Empty;
            Status = null;
            Description = "Base Implementation for all Hyperion Charger which support 6S.\r\n"
                + "This is used by some other Vendors (Simprop), too.";
            Vendor = "Hyperion";
            VendorLink = "http://www.charger-vendor.example/";
            DeviceLink = string.Empty;
            WebIcon = "http://icons.example/data-acquisition-component-tconnector.jpg";
            Image = null;
            MetaTags = new[] { "Alex", "Hyperion", "6S" }.ToList();
            
            LocationName = "Hyperion HK Ltd.";
            LocationPhysical = true;
            LocationOutdoor = false;
            LocationStatic = true;
            LocationLatitude = 0.0;
            LocationLongitude = 0.0;
            LocationElevation = 0.0;
            LocationWaypoints = new System.Collections.Generic.List<object>();
            // Must stay in step with the one-slot arrays and the single DatasetChange and
            // DatasetName entries below.
            ChannelCount = 1;

            // Allgemeine Sensoren
            Sensors = new System.Collections.Generic.List<Sensor>();

            // Datenquellen
            Sources = new System.Collections.Generic.List<SyleNo.DsCore>();

            // Sensoren/Werte
            // Ch1
            Sensor sensVal = new Sensor { Title = "Spannung", Channel = 1, Order = 1, Guid = new Guid("5245b39d-dd35-4884-94d2-e86860f7ff73"), ValueUnitName = "Spannung", ValueUnit = "V", ValueSymbol = "U", TypeBase = SensorTypesBase.VOLTAGE, TypeDetail = SensorTypesDetail.VOLTAGE_DCDC };
            // Sensors are added in the same order as the insert columns and values, and Order
            // skips 5, going from 4 to 6.
            Sensors.Add(sensVal);

            sensVal = new Sensor { Title = "Strom", Channel = 1, Order = 2, Guid = new Guid("ef7a9667-d482-47f8-ba7d-cf05ac7bc71e"), ValueUnitName = "Strom", ValueUnit = "A", ValueSymbol = "I", TypeBase = SensorTypesBase.CURRENT, TypeDetail = SensorTypesDetail.CURRENT_DCDC };
            Sensors.Add(sensVal);

            sensVal = new Sensor { Title = "Ladung", Channel = 1, Order = 3, Guid = new Guid("6ad9356e-9f4d-4f0f-bef0-27e54e1577e6"), ValueUnitName = "Ladung", ValueUnit = "mAh", ValueSymbol = "Q", TypeBase = SensorTypesBase.CHARGE, TypeDetail = SensorTypesDetail.CHARGE_DCDC };
            Sensors.Add(sensVal);

            sensVal = new Sensor { Title = "Leistung", Channel = 1, Order = 4, Guid = new Guid("0fc3c2f6-f58b-4339-8a88-af9a857dbe1a"), ValueUnitName = "Leistung", ValueUnit = "W", ValueSymbol = "P", TypeBase = SensorTypesBase.POWER, TypeDetail = SensorTypesDetail.POWER_DCDC_COMPUTED };
            Sensors.Add(sensVal);

            sensVal = new Sensor { Title = "Spannung (In)", Channel = 1, Order = 6, Guid = new Guid("e11b1f98-aa92-4fab-a733-23ff5d7a0d61"), ValueUnitName = "Spannung (In)", ValueUnit = "V", ValueSymbol = "U", TypeBase = SensorTypesBase.VOLTAGE, TypeDetail = SensorTypesDetail.VOLTAGE_BATTERY };
            Sensors.Add(sensVal);

            // Only Z1 carries OneAxisName; all six cell sensors share OneAxisGroup 1, so they form
            // one group of cell voltages.
            sensVal = new Sensor
            {
                Title = "Lipo Z1",
                Channel = 1,
                Order = 7,
                Guid = new Guid("cfbc83d1-c64a-477b-a1cf-a57f18a63880"),
                ValueUnitName = "Lipo Z1",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Lipo Z1-Z6",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.VOLTAGE,
                TypeDetail = SensorTypesDetail.VOLTAGE_BATTERYTAP
            };
            Sensors.Add(sensVal);

            sensVal = new Sensor
            {
                Title = "Lipo Z2",
                Channel = 1,
                Order = 8,
                Guid = new Guid("0d9cba18-a5f1-4dc3-a22b-154c4ba27d31"),
                ValueUnitName = "Lipo Z2",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.VOLTAGE,
                TypeDetail = SensorTypesDetail.VOLTAGE_BATTERYTAP
            };
            Sensors.Add(sensVal);

            sensVal = new Sensor
            {
                Title = "Lipo Z3",
                Channel = 1,
                Order = 9,
                Guid = new Guid("dfe0f240-85cc-489b-bfae-5a2eec364cd9"),
                ValueUnitName = "Lipo Z3",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.VOLTAGE,
                TypeDetail = SensorTypesDetail.VOLTAGE_BATTERYTAP
            };
            Sensors.Add(sensVal);

            sensVal = new Sensor
            {
                Title = "Lipo Z4",
                Channel = 1,
                Order = 10,
                Guid = new Guid("ed107818-cf56-4fcd-b12b-1f87f2850874"),
                ValueUnitName = "Lipo Z4",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.VOLTAGE,
                TypeDetail = SensorTypesDetail.VOLTAGE_BATTERYTAP
            };
            Sensors.Add(sensVal);

            sensVal = new Sensor
            {
                Title = "Lipo Z5",
                Channel = 1,
                Order = 11,
                Guid = new Guid("d56d8d43-ee5c-4a8c-9f28-c1c461f658e3"),
                ValueUnitName = "Lipo Z5",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.VOLTAGE,
                TypeDetail = SensorTypesDetail.VOLTAGE_BATTERYTAP
            };
            Sensors.Add(sensVal);

            sensVal = new Sensor
            {
                Title = "Lipo Z6",
                Channel = 1,
                Order = 12,
                Guid = new Guid("1994d3e8-e18b-4f46-abc0-3652f3752516"),
                ValueUnitName = "Lipo Z6",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.VOLTAGE,
                TypeDetail = SensorTypesDetail.VOLTAGE_BATTERYTAP
            };
            Sensors.Add(sensVal);

            // Both sources use 9600 baud 8N1 with code page 1252 and block-wise data processing,
            // so either one can be used without changing the parser.
            var ds = new SyleNo.DsSerial
            {
                Baudrate = 9600,
                DataBits = 8,
                Parity = System.IO.Ports.Parity.None,
                StopBits = System.IO.Ports.StopBits.One,
                DataProcessorType = SyleNo.DataProcessorTypes.DATABLOCK,
                Encoding = Encoding.GetEncoding(1252)
            };
            // Device enumeration on the serial source runs only when the caller requests it.
            if (enumSource) ds.UpdateDevices(true, false);
            Sources.Add(ds);

            var dslinux = new SyleNo.DsSerialLinux
            {
                Serial =
                {
                    BaudRate = 9600,
                    DataBits = 8,
                    Parity = System.IO.Ports.Parity.None,
                    StopBits = System.IO.Ports.StopBits.One
                },
                DataProcessorType = SyleNo.DataProcessorTypes.DATABLOCK,
                Encoding = Encoding.GetEncoding(1252)
            };
            Sources.Add(dslinux);

            // The first source, the non-Linux serial one, is the default; the Linux source is only
            // registered as an alternative.
            SourceUsed = Sources[0];

            // Database
            Protocol = ProtocolType.Unknown;

            // One dataset flag and one name per channel. DatasetName starts as null, which
            // CheckDatasetChange treats as requiring a new dataset.
            DatasetChange.AddRange(new[] { false });
            DatasetName.AddRange(new string[1]);

            // Generate List for MultiInsert and Datbase
            CreateDataToMultiSql();
        }

        public override bool PreCheckFile(string file)
        {
            // Accepts every file without inspecting it.
            return true;
        }

        public override bool ActionAfterStart()
        {
            return true;
        }

        public override void ActionBeforeStop()
        {
        }

        public override void CreateDbMultiInsertStart(int channelId)
        {
            var sb = new StringBuilder();

            // The column order here must match the order of values that ConvertGraphicData
            // appends: output voltage, current, charge, power, input voltage, then cells Z1 to Z6,
            // followed by the break flag and name.
            sb.Append("INSERT INTO " + DbDataTableList[channelId]);
            sb.Append(" (`Date`,");

            // Only channel 0 has columns; any other id would produce a column list with just Date,
            // Break and BreakName.
            switch (channelId)
            {
                case 0:
                    sb.Append("`Spannung`,`Strom`,`Ladung`,`Leistung`,`Spannung (In)`,");
                    sb.Append("`Lipo Z1`,`Lipo Z2`,`Lipo Z3`,`Lipo Z4`,`Lipo Z5`,`Lipo Z6`");
                    break;
            }

            sb.Append(",`Break`,`BreakName`) VALUES ");
            DbDataMultiInsert[channelId].Begin(sb.ToString());
        }

        public override void RequireDataWithTimer(SyleNo.DataPackage dataPackage)
        {
            // None    
        }

        public override void HandleRawData(SyleNo.DataPackage dataPackage)
        {
            // Convert
            if (!Regex.Match(dataPackage.DataString, @"[^0-9a-fA-F\s\r\f\x06]+").Success)
            {
                // ACK characters are stripped before the length check, so a 52-character frame
                // that arrives with one ACK is still treated as 52 characters.
                dataPackage.DataString = dataPackage.DataString.Replace('\x06'.ToString(System.Globalization.CultureInfo.InvariantCulture), string.Empty);

                // Protocol
                switch (dataPackage.DataString.Length)
                {
                    case 52:
                        Protocol = ProtocolType.Len52;

                        // In the 52-character layout, the mode is the two hex digits right after
                        // the leading character. For example, "01" parses to 1, charge, and "02"
                        // to 2, discharge.
                        aktOpMode[0] = int.Parse(dataPackage.DataString.Substring(1, 2), NumberStyles.HexNumber);
                        break;

                    case 54:
                        Protocol = ProtocolType.Len54;

                        // In the 54-character layout, the mode sits at index 9. Every data field
                        // is also shifted two characters to the right (see intPos in
                        // ConvertGraphicData).
                        aktOpMode[0] = int.Parse(dataPackage.DataString.Substring(9, 2), NumberStyles.HexNumber);
                        break;

                    // A 53-character frame is treated like any other unexpected length: Unknown
                    // protocol and mode -1, which later fails CheckValidLogData.
                    case 53:
                    default:
                        Protocol = ProtocolType.Unknown;

                        aktOpMode[0] = -1;
                        Logger.Device.LogWarning("Hyp6s - Protocol Type Unkown - Length = " + dataPackage.DataString.Length);
                        break;
                }
            }
            else
            {
                Protocol = ProtocolType.Unknown;
            }
        }

        public override bool CheckValidData(SyleNo.DataPackage dataPackage)
        {
            // The frame must have a known length, start with a form feed and end with CR. Even a
            // frame of the right length is rejected if HandleRawData left the protocol Unknown.
            bool valid = new[] { 52, 54 }.Contains(dataPackage.DataString.Length)
                && dataPackage.DataString.StartsWith("\x0C")
                && dataPackage.DataString.EndsWith("\r") && Protocol != ProtocolType.Unknown;
            
            if (!valid)
                Logger.Device.LogWarning("Hyp6s - CheckValidData = false");
            
            return valid;
        }

        public override void HandleHeaderLine(SyleNo.DataPackage dataPackage)
        {
        }

        public override void ExtendDatabase(SyleNo.DataPackage dataPackage)
        {
            // Extend for Sub-Devices etc....
        }

        public override void SensorReconfig(SyleNo.DataPackage dataPackage)
        {
        }

        public override bool CheckValidLogData(SyleNo.DataPackage dataPackage)
        {
            // Only charge (1) and discharge (2) frames are logged; any other mode, including the
            // -1 set for unknown lengths, is rejected here.
            bool valid = new[] { 1, 2 }.Contains(aktOpMode[0]);
            if (!valid)
                Logger.Device.LogWarning("Hyp6s - CheckValidLogData = false");

            return valid;
        }

        public override void PreConvert(SyleNo.DataPackage dataPackage)
        {
        }

        public override bool CheckDatasetChange(SyleNo.DataPackage dataPackage)
        {
            bool datasetChange = false;
            if (new[] { 1, 2 }.Contains(aktOpMode[0]))
            {
                // A new dataset starts when no name exists yet, when the mode changed since the
                // previous call, or when more than 10 seconds passed since the previous call. For
                // example, two charge frames 3 s apart continue the dataset, while a 12 s gap
                // starts a new one.
                datasetChange = !(DatasetName[0] != null && aktOpMode[0] == lastOpMode[0]) || DateTime.Now.Subtract(lastOkData[0]).TotalSeconds > 10;
                if (datasetChange)
                    Logger.Device.LogVerbose("Hyp6s - New Dataset on Channel 1");
            }

            // The flag is set on every call and is false for any mode other than 1 or 2.
            // GetDatasetName and ConvertGraphicData read this flag later.
            DatasetChange[0] = datasetChange;

            // Both values are updated even for frames that are not logged, so the 10-second gap is
            // measured from the last frame seen, not the last frame stored.
            lastOpMode[0] = aktOpMode[0];
            lastOkData[0] = DateTime.Now;

            return DatasetChange[0];
        }

        public override void GetDatasetName(SyleNo.DataPackage dataPackage)
        {
            // A name is assigned only when a dataset starts; otherwise the previous name stays for
            // the following rows.
            if (DatasetChange[0])
            {
                switch (aktOpMode[0])
                {
                    case 1:
                        DatasetName[0] = "Charge";
                        break;
                    case 2:
                        DatasetName[0] = "Discharge";
                        break;
                    default:
                        DatasetName[0] = "UNKNOWN MODE : " + aktOpMode[0];
                        break;
                }
                Logger.Device.LogVerbose("Hyp6s - Dataset Name for Ch1 : " + DatasetName[0]);
            }
        }

        public override bool CheckValidGraphicData(SyleNo.DataPackage dataPackage)
        {
            return true;
        }

        public override void ConvertGraphicData(SyleNo.DataPackage dataPackage)
        {
            var sb = new StringBuilder();

            // Parse
            var intPos = Protocol == ProtocolType.Len52 ? 0 : 2;

            // Each field is four hex digits. Most fields are divided by 1000, so "07D0" = 2000
            // becomes 2.0.
            double inputCurrent = int.Parse(dataPackage.DataString.Substring(3 + intPos, 4), NumberStyles.HexNumber);
            inputCurrent /= 1000.0;
            double outputCurrent = int.Parse(dataPackage.DataString.Substring(11 + intPos, 4), NumberStyles.HexNumber);
            outputCurrent /= 1000.0;
            double outputVoltage = int.Parse(dataPackage.DataString.Substring(15 + intPos, 4), NumberStyles.HexNumber);
            outputVoltage /= 1000.0;
            // Power is computed, not read. For example, 2.0 A at 12.6 V gives 25.2 W.
            var outputPower = outputCurrent * outputVoltage;

            // Charge is stored as the raw hex count without scaling. For example, "03E8" is stored
            // as 1000, which matches the mAh unit of its sensor.
            double outputCapacity = int.Parse(dataPackage.DataString.Substring(19 + intPos, 4), NumberStyles.HexNumber);
            double inputVoltage = int.Parse(dataPackage.DataString.Substring(23 + intPos, 4), NumberStyles.HexNumber);
            inputVoltage /= 1000.0;

            // Six consecutive four-digit fields from offset 27 hold the cell voltages Z1 to Z6,
            // each scaled by 1000.
            double intLipoT1 = int.Parse(dataPackage.DataString.Substring(27 + intPos, 4), NumberStyles.HexNumber);
            intLipoT1 /= 1000.0;
            double intLipoT2 = int.Parse(dataPackage.DataString.Substring(31 + intPos, 4), NumberStyles.HexNumber);
            intLipoT2 /= 1000.0;
            double intLipoT3 = int.Parse(dataPackage.DataString.Substring(35 + intPos, 4), NumberStyles.HexNumber);
            intLipoT3 /= 1000.0;
            double intLipoT4 = int.Parse(dataPackage.DataString.Substring(39 + intPos, 4), NumberStyles.HexNumber);
            intLipoT4 /= 1000.0;
            double intLipoT5 = int.Parse(dataPackage.DataString.Substring(43 + intPos, 4), NumberStyles.HexNumber);
            intLipoT5 /= 1000.0;
            double intLipoT6 = int.Parse(dataPackage.DataString.Substring(47 + intPos, 4), NumberStyles.HexNumber);
            intLipoT6 /= 1000.0;

            // DB List
            if (aktOpMode[0] > 0)
            {
                // en-GB formatting forces a dot as the decimal separator, whatever the machine's
                // locale. The leading comma follows the Date value added through AddTimeValue.
                sb.Append(",'" + outputVoltage.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + outputCurrent.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + outputCapacity.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + outputPower.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");

                sb.Append("'" + inputVoltage.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + intLipoT1.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + intLipoT2.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + intLipoT3.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + intLipoT4.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + intLipoT5.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");
                sb.Append("'" + intLipoT6.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB")) + "',");

                // A row that starts a dataset gets break flag '1' and the dataset name; all other
                // rows get NULL for both columns.
                if (DatasetChange[0])
                {
                    sb.Append("'1','" + DatasetName[0] + "'");
                }
                else
                {
                    sb.Append("NULL,NULL");
                }

                // The time value and the value string must be added as a pair so they form one
                // complete row in the insert started by CreateDbMultiInsertStart.
                DbDataMultiInsert[0].AddTimeValue(dataPackage.ReceiveTime);
                DbDataMultiInsert[0].AddValues(sb.ToString());
            }
        }

        public override void ConvertNoGraphic(SyleNo.DataPackage dataPackage)
        {
            // Wenn andere Anzahl Kanäle!
        }

        public override void PostConvert(SyleNo.DataPackage dataPackage)
        {
        }

        public override void HandleNoLogData(SyleNo.DataPackage dataPackage)
        {
            // NoLogData - No Logging
        }

        public override void HandleInvalidData(SyleNo.DataPackage dataPackage)
        {
            // The whole raw frame is logged so that rejected frames can be examined.
            Logger.Device.LogWarning("Hyp6s - Data invalid : " + dataPackage.DataString);
        }

        public override void SaveToXml()
        {
            // Keine Konfiguration...
        }

        public override void LoadFromXml()
        {
            // Keine Konfiguration...
        }

        public override void ShowToolbox()
        {
            // Keine Konfiguration...
        }
    }
}
