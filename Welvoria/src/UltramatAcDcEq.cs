/*
 * Reads fixed 56-character hex text frames from a charger over serial, checks them, decides where
 * one recorded dataset ends and the next begins, and turns each accepted frame into a row of a
 * batched SQL insert for the single channel. The constructor registers eleven sensors, two serial
 * sources (the first is the default) and one-entry dataset lists. Per frame, CheckValidData guards
 * length and characters, CheckValidLogData filters by operation mode, CheckDatasetChange sets
 * DatasetChange[0] and updates the remembered mode, cycle and time, GetDatasetName reads that flag
 * to build the name, and ConvertGraphicData writes the values. The column order set in
 * CreateDbMultiInsertStart must match the value order built in ConvertGraphicData.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO.Ports;

using SyleNo;
using SolsaFen.Device;
using LvLogger;

namespace Welvoria
{
    /// <summary>
    /// Ultramat AC/DC EQ Welvoria
    /// </summary>
    public class UltramatAcDcEq : DeviceBase
    {
        // Specific variables
        int lastOpMode;
        /// <summary>
        /// Cycle counter from the previous frame seen by CheckDatasetChange; it is compared with
        /// the current cycle together with lastOpMode, and both start at zero.
        /// </summary>
        int lastCycle;
        /// <summary>
        /// Time of the previous frame seen by CheckDatasetChange; a gap of more than 10 seconds
        /// forces a new dataset. It starts at DateTime.MinValue, but the first frame is caught by
        /// the null dataset name anyway.
        /// </summary>
        DateTime lastOkData;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connStrinng">Connection string to data source</param>
        /// <param name="enumSource">Enumerate data source</param>
        public UltramatAcDcEq(string connStrinng, bool enumSource)
            : base(connStrinng)
        {
#pragma warning disable 618
            // Strings
            Title = "Ultramat AC/DC EQ";
            // Fixed identifier of this device definition; every sensor below carries its own fixed
            // Guid as well.
            Guid = Guid.Parse("{8b2d01c2-8764-4d2b-a235-a02a63d963de}");
            Version = "1.0";
            LastUpdated = null;
            Developer = "Chris Sample";
            WebLink = String.Empty;
            Status = null;
            Description = String.Empty;
            Vendor = "Welvoria";
            VendorLink = "http://www.welvoria.de/";
            DeviceLink = String.Empty;
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            Image = Properties.Resources.UltramatAcDcEq;

            // Meta data (useful for searching)
            MetaTags = new List<String> { "Chris", "Welvoria" };

            // Location data
            LocationName = "Sample Road 1, 00000 Exampletown, Germany";
            // The location is declared as a fixed indoor physical place with coordinates and
            // elevation left at zero.
            LocationPhysical = true;
            LocationOutdoor = false;
            LocationStatic = true;
            LocationLatitude = 0;
            LocationLongitude = 0;
            LocationElevation = 0;
            LocationWaypoints = new List<object>();
            // One channel, matching the single entries added to DatasetChange and DatasetName and
            // the single case 0 in CreateDbMultiInsertStart.
            ChannelCount = 1;

            // Create all possible sensors
            Sensors = new List<Sensor>();

            // Sensors use Order 1 to 11, and the same order is used for the column list and the
            // values written per row. Input voltage is read from frame characters 7 to 10.
            Sensor sensorVin = new Sensor
            {
                Title = "Input Voltage",
                Channel = 1,
                Order = 1,
                Guid = Guid.Parse("{0bbac51e-8e84-465e-adba-047cfe1c19ee}"),
                Description = "input voltage[CH1]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.DC
            };
            Sensors.Add(sensorVin);

            // Output voltage is read from frame characters 15 to 18 and drawn wider and in blue by
            // default.
            Sensor sensorU = new Sensor
            {
                Title = "Voltage",
                Channel = 1,
                Order = 2,
                Guid = Guid.Parse("{f3f05c27-9f75-4b77-b84e-d3f4b59dc84a}"),
                Description = "output voltage[CH1]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                DefaultWidth = 2,
                DefaultColor = System.Drawing.Color.Blue,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Battery
            };
            Sensors.Add(sensorU);

            // Output current is read from frame characters 19 to 22 and scaled by 1/1000, giving
            // amperes.
            Sensor sensorI = new Sensor
            {
                Title = "Current",
                Channel = 1,
                Order = 3,
                Guid = Guid.Parse("{e23e55a5-37a7-4f52-8015-e87963798156}"),
                Description = "output current[CH1]",
                ValueUnitName = "Strom",
                ValueUnit = "A",
                ValueSymbol = "I",
                DefaultColor = System.Drawing.Color.Red,
                TypeBase = SensorTypesBase.Current,
                TypeDetail = SensorTypesDetail.Discharge
            };
            Sensors.Add(sensorI);

            // Capacity is read from frame characters 23 to 26 and stored unscaled, so the hex
            // number is taken directly as mAh.
            Sensor sensorCap = new Sensor
            {
                Title = "Capacity",
                Channel = 1,
                Order = 4,
                Guid = Guid.Parse("{27b5b80a-f2e7-462e-85fb-7087d9dbd5dd}"),
                Description = "output capacity[CH1]",
                ValueUnitName = "Ladung",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                DefaultColor = System.Drawing.Color.Green,
                TypeBase = SensorTypesBase.UsedCapacity,
                TypeDetail = SensorTypesDetail.Capacity
            };
            Sensors.Add(sensorCap);

            // Power is not part of the frame; ConvertGraphicData computes it as output voltage
            // times current.
            Sensor sensorPow = new Sensor
            {
                Title = "Power",
                Channel = 1,
                Order = 5,
                Guid = Guid.Parse("{dc67797e-6140-4647-a0cd-cd77f12c6707}"),
                Description = "Power for Channel 1",
                ValueUnitName = "Power",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SensorTypesBase.Power,
                TypeDetail = SensorTypesDetail.Power
            };
            Sensors.Add(sensorPow);

            // Only this cell sets OneAxisName, while all six cells share OneAxisGroup 1 so they
            // can be drawn on one common axis.
            Sensor sensorCell1 = new Sensor
            {
                Title = "Cell 1",
                Channel = 1,
                Order = 6,
                Guid = Guid.Parse("{9df46c32-75b0-480a-821d-a34a649651ca}"),
                Description = "lcb cell voltage[CH1] 1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Cell 1-6",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Cell
            };
            Sensors.Add(sensorCell1);

            // Cells 2 to 6 follow the same pattern; cell n is read from four characters starting
            // at 27 + 4·(n−1), for example cell 2 at 31 and cell 6 at 47.
            Sensor sensorCell2 = new Sensor
            {
                Title = "Cell 2",
                Channel = 1,
                Order = 7,
                Guid = Guid.Parse("{f10fb761-1bd0-4154-a49d-ca94a58de90e}"),
                Description = "lcb cell voltage[CH1] 2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Cell
            };
            Sensors.Add(sensorCell2);

            Sensor sensorCell3 = new Sensor
            {
                Title = "Cell 3",
                Channel = 1,
                Order = 8,
                Guid = Guid.Parse("{1545fbdb-b817-4145-951c-a3609b69fad1}"),
                Description = "lcb cell voltage[CH1] 3",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Cell
            };
            Sensors.Add(sensorCell3);

            Sensor sensorCell4 = new Sensor
            {
                Title = "Cell 4",
                Channel = 1,
                Order = 9,
                Guid = Guid.Parse("{c0ebdb48-fb98-41ea-a110-dcafae0cb7b6}"),
                Description = "lcb cell voltage[CH1] 4",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Cell
            };
            Sensors.Add(sensorCell4);

            Sensor sensorCell5 = new Sensor
            {
                Title = "Cell 5",
                Channel = 1,
                Order = 10,
                Guid = Guid.Parse("{dd239554-f968-4613-9b7b-38da4e2ad21c}"),
                Description = "lcb cell voltage[CH1] 5",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Cell
            };
            Sensors.Add(sensorCell5);

            Sensor sensorCell6 = new Sensor
            {
                Title = "Cell 6",
                Channel = 1,
                Order = 11,
                Guid = Guid.Parse("{05e0c228-0ebc-4e69-abbd-cf9bc8852a37}"),
                Description = "lcb cell voltage[CH1] 6",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.Cell
            };
            Sensors.Add(sensorCell6);


            // Create all possible sources
            Sources = new List<DsCore>();

            // Serial source configured for 9600 baud, 8 data bits, no parity, one stop bit, with
            // frames delimited by the SearchString data processor.
            DsSerial deviceSerial = new DsSerial
            {
                DataProcessorType = DataProcessorTypes.SearchString,
                Baudrate = 9600,
                DataBits = 8,
                Parity = Parity.None,
                StopBits = StopBits.One,
            };
            // The port list is refreshed only when the caller asks for source enumeration.
            if (enumSource)
                deviceSerial.UpdateDevices(true, false);

            // Added first, so it becomes SourceUsed below.
            Sources.Add(deviceSerial);

            // Create Source linux
            DsSerialLinux deviceSerialLinux = new DsSerialLinux
            {
                DataProcessorType = DataProcessorTypes.SearchString,
            };
            // The Linux source is configured through its Serial object rather than an initializer,
            // with the same 9600 8N1 settings so both sources read identical frames.
            deviceSerialLinux.Serial.BaudRate = 9600;
            deviceSerialLinux.Serial.DataBits = 8;
            deviceSerialLinux.Serial.Parity = Parity.None;
            deviceSerialLinux.Serial.StopBits = StopBits.One;  
            Sources.Add(deviceSerialLinux);

            // Set default source
            SourceUsed = Sources[0];
#pragma warning restore 618

            // Init dataset change list for all channels and set all to false
            DatasetChange.AddRange(new bool[1]);
            // One entry each for the single channel: DatasetChange starts false and DatasetName
            // null, and that null name is what CheckDatasetChange treats as no dataset started
            // yet.
            DatasetName.AddRange(new string[1]);

            // Create MultiInsert objects
            CreateDataToMultiSql();
        }

        //-----------------------------------------------------------------------------
        #region Base overrides

        /// <summary>
        /// Check the data file for validation
        /// </summary>
        /// <param name="file">File containing the data</param>
        /// <returns>True if file is valid</returns>
        public override bool PreCheckFile(string file)
        {
            // Any file is accepted; no file content check is done for this device.
            return true;
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Action after start reception from device
        /// </summary>
        /// <returns>True if ok</returns>
        public override bool ActionAfterStart()
        {
            // Nothing is sent at start, and RequireDataWithTimer is empty, so this class never
            // writes to the device.
            return true;
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Action before stop reception
        /// </summary>
        public override void ActionBeforeStop()
        {
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Create database multi-insert start string for source
        /// </summary>
        /// <param name="channelId">Channel ID</param>
        /// <remarks>Use this function if the source don't provide Sensorname or Guid info throw data containes in the data source</remarks>
        public override void CreateDbMultiInsertStart(int channelId)
        {
            // The table name comes from DbDataTableList for the channel; the columns follow with
            // backtick quoting.
            string start = "INSERT INTO " + DbDataTableList[channelId];

            // Only channel 0 exists; any other ID would begin the insert with just the table name.
            switch (channelId)
            {
                case 0: // Channel 1
                    start += " (`Date`";
                    start += ", `Input Voltage`,`Voltage`,`Current`,`Capacity`,`Power`";
                    start += ", `Cell 1`,`Cell 2`,`Cell 3`,`Cell 4`,`Cell 5`,`Cell 6`";
                    // Break and BreakName receive '1' and the dataset name on the first row of a
                    // new dataset, and NULL otherwise, as written by ConvertGraphicData.
                    start += ", `Break`,`BreakName`) VALUES ";
                    break;
            }

            // Starts the batch; rows are appended later through AddTimeValue and AddValues in
            // ConvertGraphicData.
            DbDataMultiInsert[channelId].Begin(start);
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Process periodic writing to devices
        /// E.g. request data from data logger with protocol
        /// </summary>
        /// <param name="dataPackage">Actual data package</param>
        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Handle raw binary data
        /// </summary>
        /// <param name="dataPackage">Actual data package</param>
        public override void HandleRawData(DataPackage dataPackage)
        {
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Check if data is valid, doesn't assert with end byte
        /// </summary>
        /// <param name="dataPackage">Actual data package</param>
        public override bool CheckValidData(DataPackage dataPackage)
        {
            // A frame is valid only if it has exactly 56 characters, starts with char 12 (form
            // feed), ends with a carriage return, and contains nothing but hex digits, CR and FF.
            // The fixed length is what keeps every later Substring call inside the string.
            if (dataPackage.DataString.Length != 56
                || dataPackage.DataString[0] != (char)12 // Header
                || dataPackage.DataString[55] != '\r' // EOT
                || Regex.Matches(dataPackage.DataString, "([^a-fA-F0-9\r\f])").Count > 0) // Check data only data chars
            {
                // The frame is rejected with a warning; the offending content is logged separately
                // by HandleInvalidData.
                Logger.Device.LogWarning("UmatACDC - CheckValidData = false");
                // Returning false stops this frame before any of the mode, dataset or conversion
                // steps.
                return false;
            }

            // Every character check passed, so the hex fields can be parsed by the later steps.
            return true;
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Handle Header lines
        /// </summary>
        /// <param name="dataPackage">Actual data package</param>
        public override void HandleHeaderLine(DataPackage dataPackage)
        {
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Extend database for source
        /// </summary>
        /// <param name="dataPackage">Actual data package</param>
        public override void ExtendDatabase(DataPackage dataPackage)
        {
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Handle changes on the sensor configuration
        /// </summary>
        /// <param name="dataPackage">Actual data package</param>
        public override void SensorReconfig(DataPackage dataPackage)
        {
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Check if log data is valid
        /// </summary>
        /// <param name="dataPackage">Actual data package</param>
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            // Only modes 1 (charge), 2 (discharge) and 4 (finished) are logged, using the codes
            // listed in DecodeName. For example, a mode field of "03" (delay time) or "05" (error)
            // is rejected.
            int[] iaOperationMode_Modes = { 0x01, 0x02, 0x04 };
            // The operation mode is the two hex characters at 11 and 12, giving 0 to 255; parsing
            // relies on CheckValidData having already checked length and hex content.
            int opMode = int.Parse(dataPackage.DataString.Substring(11, 2), NumberStyles.HexNumber);
            var retVal = iaOperationMode_Modes.Contains(opMode);
            if ( ! retVal)
            {
                Logger.Device.LogWarning("UmatACDC - CheckValidLogData = false");
            }
            // False here means the frame is not logged, and a warning has been written.
            return retVal;
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Pre convert actions
        /// </summary>
        /// <param name="dataPackage">Actual data package</param>
        public override void PreConvert(DataPackage dataPackage)
        {
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Check if dataset change for logging
        /// </summary>
        /// <param name="dataPackage">Actual data package</param>
        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            // Same accepted mode set as CheckValidLogData, so only charge, discharge and finished
            // frames can open a dataset.
            int[] iaOperationMode_Modes = { 0x01, 0x02, 0x04 };
            // The mode is taken from the same two hex characters used by CheckValidLogData.
            int opMode = int.Parse(dataPackage.DataString.Substring(11, 2), NumberStyles.HexNumber);
            // The cycle counter is the two hex characters at 13 and 14.
            int cycle = int.Parse(dataPackage.DataString.Substring(13, 2), NumberStyles.HexNumber);
            // Starts as false, so frames whose mode is outside the accepted set never mark a new
            // dataset.
            bool retVal = false;

            if (iaOperationMode_Modes.Contains(opMode))  // Accept only dataset with the content
            {
                // If the mode changes
                if (DatasetName[0] != null && // Not the first value
                    opMode == lastOpMode &&
                    cycle == lastCycle &&
                    DateTime.Now.Subtract(lastOkData).TotalSeconds <= 10)
                    retVal = false;
                else
                {
                    // A new dataset starts when no name exists yet, the mode differs from the
                    // previous frame, the cycle differs, or more than 10 seconds have passed since
                    // the previous frame. For example, mode 1 cycle 0 followed one second later by
                    // mode 2 starts a new dataset, and mode 1 again after a 12 second pause also
                    // does.
                    retVal = true;

                    // After this branch, the last mode, cycle and time are overwritten for every
                    // frame, including ones with rejected modes, so the 10 second window always
                    // runs from the most recent frame seen here.
                    Logger.Device.LogVerbose("UmatACDC - New Dataset on Channel 1");
                }
            }
            // Set DatasetChange
            DatasetChange[0] = retVal;

            // Set last operation mode
            lastOpMode = opMode;

            // Set last cyle
            lastCycle = cycle;

            // Last data ok
            lastOkData = DateTime.Now;

            // Return change boolean
            return DatasetChange[0];
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Get Dataset name from data
        /// </summary>
        /// <param name="dataPackage">Actual data package</param>
        public override void GetDatasetName(DataPackage dataPackage)
        {
            // GetDatasetName reads DatasetChange[0], which CheckDatasetChange sets for the same
            // frame, so it has to run after that method.
            int opMode = int.Parse(dataPackage.DataString.Substring(11, 2), NumberStyles.HexNumber);
            // The cycle is parsed again from characters 13 and 14 because it is not kept per
            // frame, only as lastCycle.
            int cycle = int.Parse(dataPackage.DataString.Substring(13, 2), NumberStyles.HexNumber);

            // If a new dataset start gegenerate the name
            if (DatasetChange[0])
            {
                // If dataset change calculate the new name
                DatasetName[0] = DecodeName(opMode);
                // For example, mode 2 with cycle 3 gives "Discharge mode Cycle : 3", and with
                // cycle 0 it gives just "Discharge mode". DatasetChange is true only for modes 1,
                // 2 and 4, so only those names are produced here.
                if (cycle != 0) // Only decode cycle when greater 0
                    DatasetName[0] += " Cycle : " + cycle;
                // When no new dataset starts, the previous name is kept and reused.
                Logger.Device.LogVerbose("UmatACDC - Dataset Name for Ch1 : " + DatasetName[0]);
            }
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Check if graphic data is valid
        /// </summary>
        /// <param name="dataPackage">Actual data package</param>
        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            // No extra check is done on graphic data beyond CheckValidData and CheckValidLogData.
            return true;
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Convert data for graphic
        /// </summary>
        /// <param name="dataPackage">Actual data package</param>
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            // Collects the quoted values of one row, in the same order as the columns after Date.
            var mbSql = new StringBuilder();

            // The mode decides below whether a row is written at all.
            int opMode = int.Parse(dataPackage.DataString.Substring(11, 2), NumberStyles.HexNumber);

            // Input voltage is four hex characters (0 to 65535) scaled by 1/1000, so the range is
            // 0 to 65.535 V. For example, "30D4" is 12500, which gives 12.5 V.
            double vin = int.Parse(dataPackage.DataString.Substring(7, 4), NumberStyles.HexNumber);
            vin = vin / 1000;

            // Output voltage uses the same 4-character, 1/1000 scaling as the input voltage.
            double u = int.Parse(dataPackage.DataString.Substring(15, 4), NumberStyles.HexNumber);
            u = u / 1000;

            // Current uses the same scaling, so "07D0" is 2000, which gives 2.0 A.
            double i = int.Parse(dataPackage.DataString.Substring(19, 4), NumberStyles.HexNumber);
            i = i / 1000;

            // Derived power; for example, 12.5 V times 2.0 A gives 25 W.
            double watt = u*i;

            // Capacity is kept as the raw integer, with no scaling.
            double cap = int.Parse(dataPackage.DataString.Substring(23, 4), NumberStyles.HexNumber);

            // Cells
            double cell1 = int.Parse(dataPackage.DataString.Substring(27, 4), NumberStyles.HexNumber);
            // Each cell voltage is a 4-character hex field at 27, 31, 35, 39, 43 and 47, scaled by
            // 1/1000 like the voltages above.
            cell1 = cell1 / 1000;
            double cell2 = int.Parse(dataPackage.DataString.Substring(31, 4), NumberStyles.HexNumber);
            cell2 = cell2 / 1000;
            double cell3 = int.Parse(dataPackage.DataString.Substring(35, 4), NumberStyles.HexNumber);
            cell3 = cell3 / 1000;
            double cell4 = int.Parse(dataPackage.DataString.Substring(39, 4), NumberStyles.HexNumber);
            cell4 = cell4 / 1000;
            double cell5 = int.Parse(dataPackage.DataString.Substring(43, 4), NumberStyles.HexNumber);
            cell5 = cell5 / 1000;
            double cell6 = int.Parse(dataPackage.DataString.Substring(47, 4), NumberStyles.HexNumber);
            cell6 = cell6 / 1000;


            // Mode 0 frames write no row. Every mode accepted by CheckValidLogData is above zero,
            // so for those frames this condition holds.
            if (opMode > 0) // Skip when operation mode is not active
            // Write channel 1 to database -------------
            {
                // The en-GB culture gives a '.' decimal separator on any machine culture, so the
                // numbers stay valid in SQL. The leading comma places these values after the Date
                // column of the column list.
                mbSql.Append(",'" + vin.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                mbSql.Append("'" + u.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                mbSql.Append("'" + i.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                mbSql.Append("'" + cap.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                mbSql.Append("'" + watt.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                mbSql.Append("'" + cell1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                mbSql.Append("'" + cell2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                mbSql.Append("'" + cell3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                mbSql.Append("'" + cell4.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                mbSql.Append("'" + cell5.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                mbSql.Append("'" + cell6.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");

                // On the first row of a new dataset, the Break flag '1' and the dataset name close
                // the row; otherwise both columns get NULL. The final value has no trailing comma,
                // which closes the list.
                if (DatasetChange[0])
                    mbSql.Append("'1','" + DatasetName[0] + "'");
                else
                    mbSql.Append("NULL,NULL");

                // Write timestamp
                DbDataMultiInsert[0].AddTimeValue(dataPackage.ReceiveTime);

                // Write values
                DbDataMultiInsert[0].AddValues(mbSql.ToString());
            }
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Convert other values from unswept data
        /// </summary>
        /// <param name="dataPackage">Actual data package</param>
        public override void ConvertNoGraphic(DataPackage dataPackage)
        {
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Post convert action
        /// </summary>
        /// <param name="dataPackage">Actual data package</param>
        public override void PostConvert(DataPackage dataPackage)
        {
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Nohandle none log data
        /// </summary>
        /// <param name="dataPackage">Actual data package</param>
        public override void HandleNoLogData(DataPackage dataPackage)
        {
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Handle invalid data
        /// </summary>
        /// <param name="dataPackage">Actual data package</param>
        public override void HandleInvalidData(DataPackage dataPackage)
        {
            // Invalid frames are logged in their hex form from DataBinaryHex.
            Logger.Device.LogWarning("UmatACDC - Data invalid : " + dataPackage.DataBinaryHex);
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Show the devices toolbox
        /// </summary>
        public override void ShowToolbox()
        {
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Save device custom XML
        /// </summary>
        public override void SaveToXml()
        {
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Load device custom XML
        /// </summary>
        public override void LoadFromXml()
        {
        }

        //-----------------------------------------------------------------------------
        #endregion

        //-----------------------------------------------------------------------------
        #region Private functions

        /// <summary>
        /// Decode the name of the mode / cycle
        /// </summary>
        /// <param name="mode">Mode value</param>
        /// <returns>Decoded name</returns>
        private String DecodeName(int mode)
        {
            // 0      : Not operation
            // 1      : Charge mode(0c mode=1)
            // 2      : Discharge mode(0c mode=2)
            // 3      : Delay time(between discharge and charge) (cycle 0c = 3 times(max 3))
            // 4      : Finish OP mode(0c mode=4)
            // 5      : ERROR mode(0c mode=5)
            // 7      : Balance mode (0c mode=7)
            // 11     : Store mode(Charge) (related to cycle) (0c mode=2)
            // 12     : Store mode(Discharge) (related to cycle) (0c mode=2)

            String retVal = "Undefined (Mode : " + mode + ")";

            // Maps the device mode code to a readable name. Codes with no case, such as 6 or 9,
            // keep the default "Undefined (Mode : 6)" form set above.
            switch (mode)
            {
                case 0:
                    retVal = "Not operation";
                    break;
                case 1:
                    retVal = "Charge mode";
                    break;
                case 2:
                    retVal = "Discharge mode";
                    break;
                case 3:
                    retVal = "Delay time (between discharge and charge)";
                    break;
                case 4:
                    retVal = "OP mode finished";
                    break;
                case 5:
                    retVal = "Error mode";
                    break;
                case 7:
                    retVal = "Blance mode";
                    break;
                case 11:
                    retVal = "Store mode(Charge)";
                    break;
                case 12:
                    retVal = "Store mode(Discharge)";
                    break;
            }

            // Returns either the mapped name or the Undefined text containing the numeric code.
            return retVal;
        }

        //-----------------------------------------------------------------------------

        #endregion
    }
}
