/*
 * Reads fixed-length hex text frames from a charger over a serial link and turns each frame into
 * one database row of input voltage, output voltage, current, capacity, power and six cell
 * voltages. A frame is accepted by CheckValidData, filtered by operating mode in
 * CheckValidLogData, then CheckDatasetChange decides whether a new dataset starts, GetDatasetName
 * labels it, and ConvertGraphicData appends the row to the single channel's multi-insert. These
 * steps share DatasetChange[0] and DatasetName[0], and the change check must run before naming and
 * converting the same frame because both read the flag it sets. Two subclasses reuse all parsing
 * and only swap title, identifier, image and sensor identifiers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using LvLogger;
using SolsaFen.Device;
using SyleNo;
using System.Drawing;
using System.IO.Ports;
using System.Text.RegularExpressions;

namespace Welvoria
{
    /// <summary>
    /// Single-channel device: all per-channel lists and inserts use index 0, and the frame layout
    /// read below is fixed by character offsets rather than by delimiters.
    /// </summary>
    public class Ultramat16 : DeviceBase
    {
        /// <summary>
        /// Operating mode of the previous frame; compared with the next frame's mode to detect a
        /// new dataset.
        /// </summary>
        private  int lastOpMode;
        /// <summary>
        /// Charge cycle number of the previous frame; a change also starts a new dataset.
        /// </summary>
        private int lastCycle;
        /// <summary>
        /// Time the previous frame reached CheckDatasetChange, whatever its mode; it starts at
        /// DateTime.MinValue, so the first frame always exceeds the 10 second gap.
        /// </summary>
        private DateTime lastOkData;

        public Ultramat16(string connStrinng, bool enumSource)
            : base(connStrinng)
        {
            Title = "Ultramat 16";
            Guid = Guid.Parse("{8AF95E42-297C-4E46-ABDC-1A6531FF5296}");
            Version = "1.0";
            LastUpdated = null;
            Developer = "Alex Sample";
            WebLink = string.Empty;
            Status = null;
            Description = string.Empty;

            Vendor = "Welvoria";
            VendorLink = "http://www.welvoria.example/";
            DeviceLink = string.Empty;
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            Image = Properties.Resources.Ultramat_16;

            MetaTags = new List<string>() { "Alex", "Welvoria" };
            LocationName = "Example Street 1, 12345 Sampletown, Germany";
            LocationPhysical = true;
            LocationOutdoor = false;
            LocationStatic = true;
            LocationLatitude = 0;
            LocationLongitude = 0;
            LocationElevation = 0;
            LocationWaypoints = new List<object>();

            // One channel, matching the single slots added to DatasetChange and DatasetName and
            // the single case in CreateDbMultiInsertStart.
            ChannelCount = 1;

            // ############ Dataset
            Sensors = new List<Sensor>();
            // Sensors are added in a fixed order; the subclasses reassign identifiers by index 0
            // to 10, so inserting, removing or reordering a sensor here shifts which sensor each
            // subclass identifier lands on.
            Sources = new List<DsCore>();

            Sensor sChannel1Power = new Sensor
            {
                Title = "Input Voltage",
                Channel = 1,
                Order = 1,
                Guid = Guid.Parse("{3716D69A-17BF-4B8D-8B7B-EA124CF380E2}"),
                Description = "input voltage[CH1]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SensorTypesBase.baseVoltage,
                TypeDetail = SensorTypesDetail.OneAxis
            };
            // Index 0. The sensor Titles double as database column names in
            // CreateDbMultiInsertStart, so a title change needs the same change there.
            Sensors.Add(sChannel1Power);

            Sensor sChan1Voltage = new Sensor
            {
                Title = "Voltage",
                Channel = 1,
                Order = 2,
                Guid = Guid.Parse("{D1AE678F-0266-4114-8546-E14A9B03250E}"),
                Description = "output voltage[CH1]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                DefaultWidth = 2,
                DefaultColor = Color.Blue,
                TypeBase = SensorTypesBase.baseVoltage,
                TypeDetail = SensorTypesDetail.Default
            };
            Sensors.Add(sChan1Voltage);

            Sensor sChan1Current = new Sensor
            {
                Title = "Current",
                Channel = 1,
                Order = 3,
                Guid = Guid.Parse("{6776B7E9-956C-44CC-B5FE-4F37CAF423CD}"),
                Description = "output current[CH1]",
                ValueUnitName = "Strom",
                ValueUnit = "A",
                ValueSymbol = "I",
                DefaultColor = Color.Red,
                TypeBase = SensorTypesBase.baseCurrent,
                TypeDetail = SensorTypesDetail.CurrentOptional
            };
            Sensors.Add(sChan1Current);

            Sensor sChan1Capacity = new Sensor
            {
                Title = "Capacity",
                Channel = 1,
                Order = 4,
                Guid = Guid.Parse("{308C87AB-5DD9-450F-ABFF-9622D5C414B5}"),
                Description = "output capacity[CH1]",
                ValueUnitName = "Ladung",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                DefaultColor = Color.Green,
                TypeBase = SensorTypesBase.baseCapacitiy,
                TypeDetail = SensorTypesDetail.CapacityOptional
            };
            Sensors.Add(sChan1Capacity);

            Sensor sChan1Power = new Sensor
            {
                Title = "Power",
                Channel = 1,
                Order = 5,
                Guid = Guid.Parse("{B5C5DCC6-14E0-4584-8852-EDC6F95BBE5D}"),
                Description = "Power for Channel 1",
                ValueUnitName = "Power",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SensorTypesBase.basePower,
                TypeDetail = SensorTypesDetail.PowerOptional
            };
            Sensors.Add(sChan1Power);

            Sensor sChan1Cell1 = new Sensor
            {
                Title = "Cell 1",
                Channel = 1,
                Order = 6,
                Guid = Guid.Parse("{08BAF2D6-9312-4584-A28C-40663D1FBD51}"),
                Description = "lcb cell voltage[CH1] 1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Cell 1-6",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.baseVoltage,
                TypeDetail = SensorTypesDetail.CellNumber
            };
            // Cells 1 to 6 share OneAxisGroup 1, and only this first one names the shared axis.
            Sensors.Add(sChan1Cell1);

            Sensor sChan1Cell2 = new Sensor
            {
                Title = "Cell 2",
                Channel = 1,
                Order = 7,
                Guid = Guid.Parse("{88410437-215A-434E-884F-B7864DC2B0C8}"),
                Description = "lcb cell voltage[CH1] 2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.baseVoltage,
                TypeDetail = SensorTypesDetail.CellNumber
            };
            Sensors.Add(sChan1Cell2);

            Sensor sChan1Cell3 = new Sensor
            {
                Title = "Cell 3",
                Channel = 1,
                Order = 8,
                Guid = Guid.Parse("{BF35261F-4E94-497C-B588-0E5D64072C37}"),
                Description = "lcb cell voltage[CH1] 3",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.baseVoltage,
                TypeDetail = SensorTypesDetail.CellNumber
            };
            Sensors.Add(sChan1Cell3);

            Sensor sChan1Cell4 = new Sensor
            {
                Title = "Cell 4",
                Channel = 1,
                Order = 9,
                Guid = Guid.Parse("{838D4969-9D1E-41C5-BA7A-6AA8653312CE}"),
                Description = "lcb cell voltage[CH1] 4",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.baseVoltage,
                TypeDetail = SensorTypesDetail.CellNumber
            };
            Sensors.Add(sChan1Cell4);

            Sensor sChan1Cell5 = new Sensor
            {
                Title = "Cell 5",
                Channel = 1,
                Order = 10,
                Guid = Guid.Parse("{112EFAC5-AB64-4390-893E-EAD0BDAC19BF}"),
                Description = "lcb cell voltage[CH1] 5",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.baseVoltage,
                TypeDetail = SensorTypesDetail.CellNumber
            };
            Sensors.Add(sChan1Cell5);

            Sensor sChan1Cell6 = new Sensor
            {
                Title = "Cell 6",
                Channel = 1,
                Order = 11,
                Guid = Guid.Parse("{94DFB206-1E77-4AF5-BC7B-19242B7105A1}"),
                Description = "lcb cell voltage[CH1] 6",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.baseVoltage,
                TypeDetail = SensorTypesDetail.CellNumber
            };
            Sensors.Add(sChan1Cell6);


            // SerialPort
            DsSerial dsSerial1 = new DsSerial()
            {
                Baudrate = 9600,
                DataBits = 8,
                Parity = Parity.None,
                StopBits = StopBits.One,
                DataProcessorType = DataProcessorTypes.Serial
            };

            // Enumerating the serial ports is optional so callers that only need the device
            // description can skip it.
            if (enumSource)
                dsSerial1.UpdateDevices(true, false);

            Sources.Add(dsSerial1);

            // Second source with the same 9600 8N1 settings; it is added but not selected by
            // default.
            DsSerialLinux dsLin1 = new DsSerialLinux();
            dsLin1.Serial.BaudRate = 9600;
            dsLin1.Serial.DataBits = 8;
            dsLin1.Serial.Parity = Parity.None;
            dsLin1.Serial.StopBits = StopBits.One;
            dsLin1.DataProcessorType = DataProcessorTypes.Serial;
            Sources.Add(dsLin1);

            // The first source, the DsSerial one, is the default.
            SourceUsed = Sources[0];


            // One change flag and one dataset name, both for channel 0; CheckDatasetChange,
            // GetDatasetName and ConvertGraphicData index these with 0, so they must exist before
            // any frame arrives.
            DatasetChange.AddRange(new bool[1]);
            DatasetName.AddRange(new string[1]);
            CreateDataToMultiSql();
        }

        public override bool PreCheckFile(string file)
        {
            return true;
        }

        public override bool ActionAfterStart()
        {
            // nothing for this device
            return true;
        }

        public override void ActionBeforeStop()
        {
            // nothing for this device
        }

        public override void CreateDbMultiInsertStart(int channelId)
        {
            // Builds the column list for the multi-row insert; the value rows come from
            // ConvertGraphicData and must follow this column order.
            string insertSql = "INSERT INTO " + DbDataTableList[channelId];
            switch (channelId)
            {
                case 0: //U,I,P
                    // Capacity comes before Power here, and ConvertGraphicData appends them in
                    // that same order, so the two lists must change together.
                    insertSql +=
                        " (`Date`"
                        + ", `Input Voltage`,`Voltage`,`Current`,`Capacity`,`Power`"
                        + ", `Cell 1`,`Cell 2`,`Cell 3`,`Cell 4`,`Cell 5`,`Cell 6`"
                        + ", `Break`,`BreakName`) VALUES ";
                    break;
            }

            DbDataMultiInsert[channelId].Begin(insertSql);
        }

        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
            //nothing for this device
        }

        public override void HandleRawData(DataPackage dataPackage)
        {
            //nothing for this device
        }

        /// <summary>
        /// A frame is 52 characters: a form feed at index 0, a carriage return at index 51, and hex
        /// digits between.
        /// </summary>
        public override bool CheckValidData(DataPackage dataPackage)
        {
            // The length test runs first and && short-circuits, so index 51 is only read on a
            // 52-character string; the regex counts any character other than hex digits, CR and
            // form feed, so one stray character rejects the frame.
            bool valid =
                dataPackage.DataString.Length == 52 &&
                dataPackage.DataString[0] == 0x0c &&
                dataPackage.DataString[51] == 0x0D &&
                Regex.Matches(dataPackage.DataString, "([^a-fA-F0-9\r\f])").Count == 0;

            if (valid == false)
                Logger.Device.LogWarning("Umat16 - CheckValidData = false");

            return valid;
        }

        public override void HandleHeaderLine(DataPackage dataPackage)
        {
            // not implemented
        }

        public override void ExtendDatabase(DataPackage dataPackage)
        {
            // not implemented
        }

        public override void SensorReconfig(DataPackage dataPackage)
        {
            // dont need
        }

       
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            int[] allowdOpMode = new[] { 1, 2, 4 };
            // Operating mode is the two hex digits at offset 7 (1 + 3 * 2); only modes 1, 2 and 4
            // are logged, so for example "03" gives 3 and the frame is rejected with a warning.
            int op = Int32.Parse(dataPackage.DataString.Substring((1 + 3 * 2), 2), NumberStyles.HexNumber);
            bool isLoggedMode = allowdOpMode.Contains(op);
            if (isLoggedMode == false)
                Logger.Device.LogWarning("Umat16 - CheckValidLogData = false");
            return isLoggedMode;
        }

        public override void PreConvert(DataPackage dataPackage)
        {       
            //nothing
        }

        /// <summary>
        /// Sets DatasetChange[0] for this frame and returns it; GetDatasetName and
        /// ConvertGraphicData rely on that flag, so this must run first for each frame.
        /// </summary>
        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            int[] allowdOpMode = new[] {1, 2, 4};
            int op = Int32.Parse(dataPackage.DataString.Substring((1 + 3*2), 2), NumberStyles.HexNumber);
            // Cycle number is the two hex digits at offset 9, right after the mode.
            int cycle = Int32.Parse(dataPackage.DataString.Substring((1 + 4 * 2), 2), NumberStyles.HexNumber);
            bool newDataset = false;

            if (allowdOpMode.Contains(op))
            {
                // A new dataset starts on the first frame (no name yet), on a mode or cycle
                // change, or after more than 10 seconds without a frame; e.g. mode 1 cycle 2
                // following mode 1 cycle 1 starts a new one.
                newDataset = (DatasetName[0] == null || op != lastOpMode || cycle != lastCycle) ||
                                DateTime.Now.Subtract(lastOkData).TotalSeconds > 10;
                if (newDataset)
                    Logger.Device.LogVerbose("Umat16 - New Dataset on Channel 1");
            }

            // Modes outside 1, 2 and 4 always clear the flag, yet the stored mode, cycle and time
            // below still update, so returning from such a mode to a logged one counts as a mode
            // change.
            DatasetChange[0] = newDataset;
            lastOpMode = op;
            lastCycle = cycle;
            lastOkData = DateTime.Now;
            return DatasetChange[0];
        }

        public override void GetDatasetName(DataPackage dataPackage)
        {
            var op = Int32.Parse(dataPackage.DataString.Substring((1 + 3 * 2), 2), NumberStyles.HexNumber);
            var cycle = Int32.Parse(dataPackage.DataString.Substring((1 + 4 * 2), 2), NumberStyles.HexNumber);

            // The name only changes when a new dataset started; otherwise the previous name stays
            // in DatasetName[0].
            if (DatasetChange[0])
            {
                DatasetName[0] = DecodeName(op);

                // Cycle 0 adds no suffix; e.g. mode 2 with cycle 3 gives "Discharge mode Cycle :
                // 3".
                if (cycle != 0)
                    DatasetName[0] += " Cycle : " + cycle;
                
                Logger.Device.LogVerbose("Umat16 - Dataset Name for Ch1 : " + DatasetName[0]);
            }
        }

        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            return true;
        }

        // every data sample
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            var t = new StringBuilder();

            int opMode = Int32.Parse(dataPackage.DataString.Substring((1 + 3 * 2), 2), NumberStyles.HexNumber);

            // Characters 3 to 6 hold the input voltage in millivolts; e.g. "30D4" is 12500, stored
            // as 12.5 V.
            double inputVoltage = Int32.Parse(dataPackage.DataString.Substring(3, 4), NumberStyles.HexNumber);
            inputVoltage /= 1000;

            double voltage = Int32.Parse(dataPackage.DataString.Substring(11, 4), NumberStyles.HexNumber);
            voltage /= 1000;

            double current = Int32.Parse(dataPackage.DataString.Substring(15, 4), NumberStyles.HexNumber);
            current /= 1000;

            // Power is derived, not read: 12.5 V times 2.0 A gives 25 W.
            double power = voltage*current;

            // Capacity is not divided by 1000, so the raw count is kept in mAh.
            double capacity = Int32.Parse(dataPackage.DataString.Substring(19, 4), NumberStyles.HexNumber);

            double cell1 = Int32.Parse(dataPackage.DataString.Substring(23, 4), NumberStyles.HexNumber);
            cell1 /= 1000;

            double cell2 = Int32.Parse(dataPackage.DataString.Substring(27, 4), NumberStyles.HexNumber);
            cell2 /= 1000;

            double cell3 = Int32.Parse(dataPackage.DataString.Substring(31, 4), NumberStyles.HexNumber);
            cell3 /= 1000;

            double cell4 = Int32.Parse(dataPackage.DataString.Substring(35, 4), NumberStyles.HexNumber);
            cell4 /= 1000;

            double cell5 = Int32.Parse(dataPackage.DataString.Substring(39, 4), NumberStyles.HexNumber);
            cell5 /= 1000;

            double cell6 = Int32.Parse(dataPackage.DataString.Substring(43, 4), NumberStyles.HexNumber);
            cell6 /= 1000;

            // Mode 0 frames produce no row at all; higher modes write one row even if
            // CheckValidLogData would reject them.
            if (opMode > 0)
            {
                // en-GB formatting fixes the decimal separator to a point whatever the machine's
                // culture, so values like 12.5 stay valid SQL literals.
                var ci = CultureInfo.GetCultureInfo("en-GB");

                // The leading comma separates these values from the Date value that AddTimeValue
                // supplies for the first column.
                t.Append(",'" + inputVoltage.ToString(ci) + "', ");
                t.Append("'" + voltage.ToString(ci) + "',");
                t.Append("'" + current.ToString(ci) + "',");
                t.Append("'" + capacity.ToString(ci) + "',");
                t.Append("'" + power.ToString(ci) + "',");

                t.Append("'" + cell1.ToString(ci) + "',");
                t.Append("'" + cell2.ToString(ci) + "',");
                t.Append("'" + cell3.ToString(ci) + "',");
                t.Append("'" + cell4.ToString(ci) + "',");
                t.Append("'" + cell5.ToString(ci) + "',");
                t.Append("'" + cell6.ToString(ci) + "',");
                // Break is '1' with the dataset name only on the first row of a new dataset; every
                // other row writes NULL for both columns.
                if (DatasetChange[0])
                    t.Append("'1','" + DatasetName[0] + "'");
                else
                    t.Append("NULL,NULL");


                // The row is stamped with the time the frame was received, not with the time of
                // conversion.
                DbDataMultiInsert[0].AddTimeValue(dataPackage.ReceiveTime);
                DbDataMultiInsert[0].AddValues(t.ToString());
            }
        }

        public override void ConvertNoGraphic(DataPackage dataPackage)
        {
            // not implemented
        }

        public override void PostConvert(DataPackage dataPackage)
        {
            // not implemented
        }

        public override void HandleNoLogData(DataPackage dataPackage)
        {
            // ignore !
        }

        public override void HandleInvalidData(DataPackage dataPackage)
        {
            // The full frame text is logged so the rejected content can be inspected.
            Logger.Device.LogWarning("Umat16 - Data invalid : " + dataPackage.DataString);
        }

        public override void ShowToolbox()
        {
        }

        public override void SaveToXml()
        {
        }

        public override void LoadFromXml()
        {
        }

        /// <summary>
        /// Maps an operating mode number to a readable name; unlisted values such as 7 become
        /// "Undefined (Mode : 7)".
        /// </summary>
        private string DecodeName(int mode)
        {
            string name = "Undefined (Mode : " + mode + ")";
            switch (mode)
            {
                case 0:
                    name = "Not operation";
                    break;
                case 1:
                    name = "Charge mode";
                    break;
                case 2:
                    name = "Discharge mode";
                    break;
                case 3:
                    name = "Delay time (between discharge and charge)";
                    break;
                case 4:
                    name = "OP mode finished";
                    break;
                case 5:
                    name = "Error mode";
                    break;
                case 6:
                    name = "Blance mode";
                    break;
                case 11:
                    name = "Store mode(Charge)";
                    break;
                case 12:
                    name = "Store mode(Discharge)";
                    break;
            }
            return name;
        }
    }
   
    /// <summary>
    /// Same frame format, parsing and sensor layout as Ultramat16; only the display data and
    /// identifiers differ.
    /// </summary>
    public class Ultramat12Plus : Ultramat16 
    {
        public Ultramat12Plus(string connString, bool enumSource) : base(connString, enumSource)
        {
            Title = "Ultramat 12 Plus";
            Guid = Guid.Parse("{10E238C8-0621-4C7C-9C8D-FD846CA78197}");
            Image = Properties.Resources.Ultramat_12_Plus_Pocket;

            // Indices 0 to 10 follow the order the base constructor added the sensors: input
            // voltage, voltage, current, capacity, power, then cells 1 to 6.
            Sensors[0].Guid = Guid.Parse("{343348EC-7A7B-4633-AF3E-08D63C93BB39}");
            Sensors[1].Guid = Guid.Parse("{216FE521-4B3D-4D51-A2FC-106A81D6D55C}");
            Sensors[2].Guid = Guid.Parse("{91F68EF6-19F5-4573-A842-BC14AC3E0BCF}");
            Sensors[3].Guid = Guid.Parse("{CBA119AC-856A-4B15-A865-1F77D8ED34E9}");
            Sensors[4].Guid = Guid.Parse("{03BF73FE-3FEE-4A9E-9057-F660A99DC775}");
            Sensors[5].Guid = Guid.Parse("{B4E5EE7F-5000-4443-9001-04B9002FEB70}");
            Sensors[6].Guid = Guid.Parse("{243E8FF6-E771-480D-80FF-7426F61AE0C8}");
            Sensors[7].Guid = Guid.Parse("{7FDDB66A-673C-45BB-9A25-8068077D5C8D}");
            Sensors[8].Guid = Guid.Parse("{0D7699A2-1CF7-4176-AB63-A9D72DEBC712}");
            Sensors[9].Guid = Guid.Parse("{CEADD6CD-56AD-49C6-8586-A8FFCB2C4B4E}");
            Sensors[10].Guid = Guid.Parse("{6D70D7ED-55B3-4C3A-A480-8666554BC4ED}");
        }
    }

    /// <summary>
    /// Shares everything with Ultramat16 except title, identifier, image and sensor identifiers.
    /// </summary>
    public class Ultramat16S : Ultramat16
    {
        public Ultramat16S(string connString, bool enumSource)
            : base(connString, enumSource)
        {
            Title = "Ultramat 16S";
            Guid = Guid.Parse("{9B46CA99-FA0E-49B1-A9E2-36B6C2E6EDAC}");
            Image = Properties.Resources.Ultramat_16S;

            // Same index order as the base sensor list, so each new identifier replaces that of
            // the matching sensor.
            Sensors[0].Guid = Guid.Parse("{68C98BAE-7F34-4ED5-BF67-3BFE62B07568}");
            Sensors[1].Guid = Guid.Parse("{E2C36774-DF3B-4070-81AA-9585F3C3196A}");
            Sensors[2].Guid = Guid.Parse("{BF5DDA59-8366-41FB-8320-094EC0461706}");
            Sensors[3].Guid = Guid.Parse("{491ABD2E-48CB-436C-97DE-044E4D824786}");
            Sensors[4].Guid = Guid.Parse("{1E5028E9-04BB-4178-9127-940CC4B0051B}");
            Sensors[5].Guid = Guid.Parse("{4BE0756B-C8C3-4B7F-AA36-4D346EB313B5}");
            Sensors[6].Guid = Guid.Parse("{CE68BDDB-8080-4114-B44D-BF7A0D52035B}");
            Sensors[7].Guid = Guid.Parse("{B8EBE937-1512-48DF-BA9C-28739F4BD974}");
            Sensors[8].Guid = Guid.Parse("{AC2F0EFF-2246-46D9-8A39-D72F3113C2AB}");
            Sensors[9].Guid = Guid.Parse("{BC721BFC-120F-4A86-9815-79FA42923F39}");
            Sensors[10].Guid = Guid.Parse("{86624E6E-E03A-4131-B9B2-B32BE523E4A4}");
        }
    }
}
