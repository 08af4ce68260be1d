/*
 * Device driver for a two-channel unit that reports one 126-character line of hexadecimal fields
 * per reading. Each channel carries a mode, a status, a cycle, voltage, current, charge,
 * temperature and seven cell voltages, and the driver turns each line into one database row per
 * channel. The constructor declares 13 sensors per channel, two 9600-baud line-based serial
 * sources and per-channel dataset lists, and CreateDbMultiInsertStart builds the matching column
 * list. Per line, CheckValidData checks the framing and sets the reconfig flag, CheckValidLogData
 * keeps lines in a logging mode, CheckDatasetChange compares against the previous line,
 * GetDatasetName names new datasets, and ConvertGraphicData scales the fields and queues the rows.
 * The history arrays and the DatasetChange, DatasetName and SensorRenameId lists carry state
 * between these calls. The flags written by CheckDatasetChange are read by GetDatasetName and
 * ConvertGraphicData, so for a given line it has to run before them.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SyleNo;
using LvLogger;
using SolsaFen.Device;

#endregion

namespace Welvoria
{
    /// <summary>
    /// Device definition with exactly two channels. Every per-channel array and list uses index 0
    /// for channel 1 and index 1 for channel 2. The line layout read by the parsing methods puts
    /// channel 1 fields at offsets 5 to 62 and channel 2 fields at offsets 63 to 120; offset 0 and
    /// offset 125 hold the framing characters.
    /// </summary>
    public class TestSensorReconfigUdp50 : DeviceBase
    {

        #region Declarations

        /// <summary>
        /// Operating mode of the previous line, one slot per channel. It starts at 0, which is not
        /// among the valid modes. CheckDatasetChange overwrites it on every call, whether or not
        /// the channel's mode is valid.
        /// </summary>
        private readonly int[] lastOpMode;
        /// <summary>
        /// Status byte of the previous line per channel. CheckDatasetChange compares against it, so
        /// a status change alone is enough to open a new dataset.
        /// </summary>
        private readonly int[] lastStatus;
        /// <summary>
        /// Cycle counter of the previous line per channel. A change in the cycle opens a new
        /// dataset, and GetDatasetName appends the current cycle to the dataset name.
        /// </summary>
        private readonly int[] lastCycle;
        /// <summary>
        /// Time the previous line passed through CheckDatasetChange, set for both channels at once.
        /// Its default DateTime.MinValue makes the first gap far larger than 10 seconds, so the
        /// first line with a valid mode always opens a dataset.
        /// </summary>
        private readonly DateTime[] lastOkData;

        #endregion

        #region Init Device

        /// <summary>
        /// Sets the metadata, the sensor list, the serial sources and the per-channel lists. The
        /// enumSource flag only decides whether the first source is asked to update its devices
        /// right away. CreateDataToMultiSql runs last, once sensors, sources and lists are all set.
        /// </summary>
        public TestSensorReconfigUdp50(string connStrinng, bool enumSource)
            : base(connStrinng)
        {

            // declarations
            lastOpMode = new int[2];
            // The four history arrays are sized with a literal 2, matching the ChannelCount of 2
            // set below. Both have to change together if the channel count changes.
            lastStatus = new int[2];
            lastCycle = new int[2];
            lastOkData = new DateTime[2];

            // Descriptive metadata for the device. Apart from ChannelCount, none of these
            // properties is read again by the parsing or database code in this class.
            Locked = true;
            Title = "Test Sensor Reconfig (UDP 50)";
            Guid = System.Guid.Parse("{7ca425e3-640b-4711-a65a-ee8042293286}");
            Version = "1.0";
            LastUpdated = null;
            Developer = "Alex Sample";
            WebLink = String.Empty;
            Status = null;
            Description = "TESTGERÄT !";
            Vendor = "LV";
            VendorLink = "http://www.logview.example/";
            DeviceLink = String.Empty;
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            MetaTags = new List<string> { "Alex", "Welvoria", "UDP50" };
            LocationName = String.Empty;
            // The location fields describe a fixed, indoor, physical installation with zero
            // coordinates and no waypoints.
            LocationPhysical = true;
            LocationOutdoor = false;
            LocationStatic = true;
            LocationLatitude = 0;
            LocationLongitude = 0;
            LocationElevation = 0;
            LocationWaypoints = new List<object>();

            // Two channels. DatasetChange, DatasetName and SensorRenameId get this many entries
            // below, and CreateDbMultiInsertStart builds column lists only for channel ids 0 and
            // 1.
            ChannelCount = 2;

            // Thirteen sensors per channel, listed in the same order as the column list in
            // CreateDbMultiInsertStart. Channel here is 1-based, while every array index in this
            // class is 0-based. SensorReconfig reaches the channel 1 output voltage and output
            // current by list positions 1 and 2, so inserting or reordering entries ahead of them
            // changes which sensors get renamed.
            Sensors = new List<Sensor>
                          {

                              // Channel 1
                              new Sensor
                                  {
                                      // Order runs from 1 to 13 again for each channel. The cell
                                      // sensors, orders 7 to 13, share OneAxisGroup 1, and only
                                      // the first cell of each channel carries the shared axis
                                      // name.
                                      Title = "Input Voltage",
                                      Channel = 1,
                                      Order = 1,
                                      Guid = Guid.Parse("{2b5a24c8-32bc-451b-bc09-d62c2a32321d}"),
                                      Description = "input voltage[CH1]",
                                      ValueUnitName = "Volt",
                                      ValueUnit = "V",
                                      ValueSymbol = "U",
                                      TypeBase =
                                          SensorTypesBase.Voltage,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .VoltageInput
                                  },
                              new Sensor
                                  {
                                      Title = "Output Voltage",
                                      Channel = 1,
                                      Order = 2,
                                      Guid = Guid.Parse("{542ab583-63eb-4782-8f0c-32e49494fc9c}"),
                                      Description = "output voltage[CH1]",
                                      ValueUnitName = "Volt",
                                      ValueUnit = "V",
                                      ValueSymbol = "U",
                                      DefaultWidth = 2,
                                      DefaultColor = Color.Blue,
                                      TypeBase = SensorTypesBase.Voltage,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .VoltageOutput
                                  },
                              new Sensor
                                  {
                                      Title = "Output Current",
                                      Channel = 1,
                                      Order = 3,
                                      Guid = Guid.Parse("{31e78ca2-5348-44cf-8fb5-2717d48125e6}"),
                                      Description = "output current[CH1]",
                                      ValueUnitName = "Strom",
                                      ValueUnit = "A",
                                      ValueSymbol = "I",
                                      DefaultColor = Color.Red,
                                      TypeBase =
                                          SensorTypesBase.Current,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .CurrentOutput
                                  },
                              new Sensor
                                  {
                                      Title = "Output Capacity",
                                      Channel = 1,
                                      Order = 4,
                                      Guid = Guid.Parse("{d90927df-dc0c-4bc0-8818-6ee86b84dc7a}"),
                                      Description = "output capacity[CH1]",
                                      ValueUnitName = "Ladung",
                                      ValueUnit = "mAh",
                                      ValueSymbol = "Q",
                                      DefaultColor =
                                          Color.Green,
                                      TypeBase =
                                          SensorTypesBase.Capacity,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .CapacityOutput
                                  },
                              new Sensor
                                  {
                                      Title = "Power",
                                      Channel = 1,
                                      Order = 5,
                                      Guid = Guid.Parse("{655c84a1-2fa5-4563-a1b0-126c0b28ed52}"),
                                      Description = "Power for Channel 1",
                                      ValueUnitName = "Power",
                                      ValueUnit = "W",
                                      ValueSymbol = "P",
                                      TypeBase = SensorTypesBase.Power,
                                      TypeDetail = SensorTypesDetail.Power
                                  },
                              new Sensor
                                  {
                                      Title = "Battery Temperature",
                                      Channel = 1,
                                      Order = 6,
                                      Guid = Guid.Parse("{2589cf63-d862-4360-8a86-4202a5206f08}"),
                                      Description = "battery temperature[CH1]",
                                      ValueUnitName = "Temperatur",
                                      ValueUnit = "°C",
                                      ValueSymbol = "T",
                                      TypeBase =
                                          SensorTypesBase.Temperature,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .TemperatureAmbient
                                  },

                              new Sensor
                                  {
                                      Title = "Cell 1",
                                      Channel = 1,
                                      Order = 7,
                                      Guid = Guid.Parse("{a298b541-6f70-4eb4-9b00-cfd15ccea83f}"),
                                      Description = "lcb cell voltage[CH1] 1",
                                      ValueUnitName = "Volt",
                                      ValueUnit = "V",
                                      ValueSymbol = "U",
                                      OneAxisName = "Cell 1-7",
                                      OneAxisGroup = 1,
                                      TypeBase = SensorTypesBase.Voltage,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .VoltageCell
                                  },
                              new Sensor
                                  {
                                      Title = "Cell 2",
                                      Channel = 1,
                                      Order = 8,
                                      Guid = Guid.Parse("{485c8ff2-4a87-474b-a2e3-c333186fc07d}"),
                                      Description = "lcb cell voltage[CH1] 2",
                                      ValueUnitName = "Volt",
                                      ValueUnit = "V",
                                      ValueSymbol = "U",
                                      OneAxisGroup = 1,
                                      TypeBase = SensorTypesBase.Voltage,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .VoltageCell
                                  },
                              new Sensor
                                  {
                                      Title = "Cell 3",
                                      Channel = 1,
                                      Order = 9,
                                      Guid = Guid.Parse("{478d9872-293c-414c-b908-9c01139676c1}"),
                                      Description = "lcb cell voltage[CH1] 3",
                                      ValueUnitName = "Volt",
                                      ValueUnit = "V",
                                      ValueSymbol = "U",
                                      OneAxisGroup = 1,
                                      TypeBase = SensorTypesBase.Voltage,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .VoltageCell
                                  },
                              new Sensor
                                  {
                                      Title = "Cell 4",
                                      Channel = 1,
                                      Order = 10,
                                      Guid = Guid.Parse("{666db5ce-8f1b-48da-a3ab-15002752417a}"),
                                      Description = "lcb cell voltage[CH1] 4",
                                      ValueUnitName = "Volt",
                                      ValueUnit = "V",
                                      ValueSymbol = "U",
                                      OneAxisGroup = 1,
                                      TypeBase = SensorTypesBase.Voltage,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .VoltageCell
                                  },
                              new Sensor
                                  {
                                      Title = "Cell 5",
                                      Channel = 1,
                                      Order = 11,
                                      Guid = Guid.Parse("{95f1d1dd-e0eb-45ac-94f8-419f230df5ad}"),
                                      Description = "lcb cell voltage[CH1] 5",
                                      ValueUnitName = "Volt",
                                      ValueUnit = "V",
                                      ValueSymbol = "U",
                                      OneAxisGroup = 1,
                                      TypeBase = SensorTypesBase.Voltage,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .VoltageCell
                                  },
                              new Sensor
                                  {
                                      Title = "Cell 6",
                                      Channel = 1,
                                      Order = 12,
                                      Guid = Guid.Parse("{02791c55-0dcd-4581-8fb4-08075ea35f4c}"),
                                      Description = "lcb cell voltage[CH1] 6",
                                      ValueUnitName = "Volt",
                                      ValueUnit = "V",
                                      ValueSymbol = "U",
                                      OneAxisGroup = 1,
                                      TypeBase = SensorTypesBase.Voltage,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .VoltageCell
                                  },
                              new Sensor
                                  {
                                      Title = "Cell 7",
                                      Channel = 1,
                                      Order = 13,
                                      Guid = Guid.Parse("{6ea484b4-1448-46a4-b58e-71e198d5eee3}"),
                                      Description = "lcb cell voltage[CH1] 7",
                                      ValueUnitName = "Volt",
                                      ValueUnit = "V",
                                      ValueSymbol = "U",
                                      OneAxisGroup = 1,
                                      TypeBase = SensorTypesBase.Voltage,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .VoltageCell
                                  },


                              // Channel 2
                              new Sensor
                                  {
                                      Title = "Input Voltage",
                                      Channel = 2,
                                      Order = 1,
                                      Guid = Guid.Parse("{04f19d9c-7ebf-4995-8ab7-94e55fdb4ab9}"),
                                      Description = "input voltage[CH2]",
                                      ValueUnitName = "Volt",
                                      ValueUnit = "V",
                                      ValueSymbol = "U",
                                      TypeBase =
                                          SensorTypesBase.Voltage,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .VoltageInput
                                  },
                              new Sensor
                                  {
                                      Title = "Output Voltage",
                                      Channel = 2,
                                      Order = 2,
                                      Guid = Guid.Parse("{8828cc0a-903e-41f5-9349-d6eb6fc2312c}"),
                                      Description = "output voltage[CH2]",
                                      ValueUnitName = "Volt",
                                      ValueUnit = "V",
                                      ValueSymbol = "U",
                                      DefaultWidth = 2,
                                      DefaultColor = Color.Blue,
                                      TypeBase = SensorTypesBase.Voltage,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .VoltageOutput
                                  },
                              new Sensor
                                  {
                                      Title = "Output Current",
                                      Channel = 2,
                                      Order = 3,
                                      Guid = Guid.Parse("{294da0fb-82a5-4bc5-9468-bfc092b02e79}"),
                                      Description = "output current[CH2]",
                                      ValueUnitName = "Strom",
                                      ValueUnit = "A",
                                      ValueSymbol = "I",
                                      DefaultColor = Color.Red,
                                      TypeBase =
                                          SensorTypesBase.Current,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .CurrentOutput
                                  },
                              new Sensor
                                  {
                                      Title = "Output Capacity",
                                      Channel = 2,
                                      Order = 4,
                                      Guid = Guid.Parse("{18577de3-d051-4987-9221-1008d8e3ae5d}"),
                                      Description = "output capacity[CH2]",
                                      ValueUnitName = "Ladung",
                                      ValueUnit = "mAh",
                                      ValueSymbol = "Q",
                                      DefaultColor =
                                          Color.Green,
                                      TypeBase =
                                          SensorTypesBase.Capacity,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .CapacityOutput
                                  },
                              new Sensor
                                  {
                                      Title = "Power",
                                      Channel = 2,
                                      Order = 5,
                                      Guid = Guid.Parse("{88d822a9-28c7-4bc2-a4ff-af56ce6ab02b}"),
                                      Description = "Power for Channel 1",
                                      ValueUnitName = "Power",
                                      ValueUnit = "W",
                                      ValueSymbol = "P",
                                      TypeBase = SensorTypesBase.Power,
                                      TypeDetail = SensorTypesDetail.Power
                                  },
                              new Sensor
                                  {
                                      Title = "Battery Temperature",
                                      Channel = 2,
                                      Order = 6,
                                      Guid = Guid.Parse("{042fd1b3-ca5c-4b98-bdf8-579b68bcfcbb}"),
                                      Description = "battery temperature[CH2]",
                                      ValueUnitName = "Temperatur",
                                      ValueUnit = "°C",
                                      ValueSymbol = "T",
                                      TypeBase =
                                          SensorTypesBase.Temperature,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .TemperatureAmbient
                                  },

                              new Sensor
                                  {
                                      Title = "Cell 1",
                                      Channel = 2,
                                      Order = 7,
                                      Guid = Guid.Parse("{11ccc5dc-fe37-4822-964e-0f68fc7846af}"),
                                      Description = "lcb cell voltage[CH2] 1",
                                      ValueUnitName = "Volt",
                                      ValueUnit = "V",
                                      ValueSymbol = "U",
                                      OneAxisName = "Cell 1-7",
                                      OneAxisGroup = 1,
                                      TypeBase = SensorTypesBase.Voltage,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .VoltageCell
                                  },
                              new Sensor
                                  {
                                      Title = "Cell 2",
                                      Channel = 2,
                                      Order = 8,
                                      Guid = Guid.Parse("{9a9cecc8-e304-4f56-a792-658f977ae09a}"),
                                      Description = "lcb cell voltage[CH2] 2",
                                      ValueUnitName = "Volt",
                                      ValueUnit = "V",
                                      ValueSymbol = "U",
                                      OneAxisGroup = 1,
                                      TypeBase = SensorTypesBase.Voltage,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .VoltageCell
                                  },
                              new Sensor
                                  {
                                      Title = "Cell 3",
                                      Channel = 2,
                                      Order = 9,
                                      Guid = Guid.Parse("{50070b4f-1a62-4a7c-bd9d-10b7fc161ba0}"),
                                      Description = "lcb cell voltage[CH2] 3",
                                      ValueUnitName = "Volt",
                                      ValueUnit = "V",
                                      ValueSymbol = "U",
                                      OneAxisGroup = 1,
                                      TypeBase = SensorTypesBase.Voltage,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .VoltageCell
                                  },
                              new Sensor
                                  {
                                      Title = "Cell 4",
                                      Channel = 2,
                                      Order = 10,
                                      Guid = Guid.Parse("{8594b319-0a29-4d7d-9e5b-3331caa85346}"),
                                      Description = "lcb cell voltage[CH2] 4",
                                      ValueUnitName = "Volt",
                                      ValueUnit = "V",
                                      ValueSymbol = "U",
                                      OneAxisGroup = 1,
                                      TypeBase = SensorTypesBase.Voltage,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .VoltageCell
                                  },
                              new Sensor
                                  {
                                      Title = "Cell 5",
                                      Channel = 2,
                                      Order = 11,
                                      Guid = Guid.Parse("{72426e31-2a53-48c8-a7ec-beb8a28a2219}"),
                                      Description = "lcb cell voltage[CH2] 5",
                                      ValueUnitName = "Volt",
                                      ValueUnit = "V",
                                      ValueSymbol = "U",
                                      OneAxisGroup = 1,
                                      TypeBase = SensorTypesBase.Voltage,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .VoltageCell
                                  },
                              new Sensor
                                  {
                                      Title = "Cell 6",
                                      Channel = 2,
                                      Order = 12,
                                      Guid = Guid.Parse("{60cca2b2-d0a6-426f-8a6e-1d209bd90db2}"),
                                      Description = "lcb cell voltage[CH2] 6",
                                      ValueUnitName = "Volt",
                                      ValueUnit = "V",
                                      ValueSymbol = "U",
                                      OneAxisGroup = 1,
                                      TypeBase = SensorTypesBase.Voltage,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .VoltageCell
                                  },
                              new Sensor
                                  {
                                      Title = "Cell 7",
                                      Channel = 2,
                                      Order = 13,
                                      Guid = Guid.Parse("{60dbfcab-b0fc-4dd4-86ae-b8afa7690496}"),
                                      Description = "lcb cell voltage[CH2] 7",
                                      ValueUnitName = "Volt",
                                      ValueUnit = "V",
                                      ValueSymbol = "U",
                                      OneAxisGroup = 1,
                                      TypeBase = SensorTypesBase.Voltage,
                                      TypeDetail =
                                          SensorTypesDetail
                                          .VoltageCell
                                  }

                          };

            // Two source options with identical settings: 9600 baud, 8 data bits, no parity, one
            // stop bit and line-based processing. Line-based processing fits the per-line framing
            // checked in CheckValidData. The second source sets its port values on its Serial
            // member instead of on itself.
            Sources = new List<DsCore>
                          {
                              new DsSerial
                                  {
                                      Baudrate = 9600,
                                      DataBits = 8,
                                      Parity = Parity.None,
                                      StopBits = StopBits.One,
                                      DataProcessorType = DataProcessorTypes.Line
                                  },
                              new DsSerialLinux
                                  {
                                      Serial =
                                          {
                                              BaudRate = 9600,
                                              DataBits = 8,
                                              Parity = Parity.None,
                                              StopBits = StopBits.One
                                          },
                                      DataProcessorType = DataProcessorTypes.Line
                                  }
                          };

            // The first source is asked to update its devices only when enumSource is true. The
            // flag has no other effect in this class.
            if (enumSource)
                Sources[0].UpdateDevices(true, false);
            // The first source, the plain serial one, is the one in use. The second stays in the
            // list only as an alternative.
            SourceUsed = Sources[0];

            // init dataset lists
            DatasetChange.AddRange(new bool[this.ChannelCount]);
            // Each list gets one default entry per channel (false, null and 0), so indexes 0 and 1
            // exist before any line arrives. A null DatasetName is what CheckDatasetChange treats
            // as a channel without a dataset yet.
            DatasetName.AddRange(new string[this.ChannelCount]);
            // SensorRenameId starts at 0. ConvertGraphicData writes that as NULL in the
            // SensorReconfig column until SensorReconfig stores a positive id.
            this.SensorRenameId.AddRange(new int[this.ChannelCount]);

            // create db-structure for multi-insert
            this.CreateDataToMultiSql();
        }
        #endregion

        #region Connect and Disconnect Device
        /// <summary>
        /// Accepts every file without inspecting it.
        /// </summary>
        public override bool PreCheckFile(string file)
        {
            return true;
        }

        /// <summary>
        /// Nothing runs after start; it returns true unconditionally.
        /// </summary>
        public override bool ActionAfterStart()
        {
            return true;
        }

        /// <summary>
        /// Nothing to release before stopping, because this class opens no resources of its own.
        /// </summary>
        public override void ActionBeforeStop()
        {

        }
        #endregion

        #region Sql Management
        /// <summary>
        /// Starts a multi-row insert for one channel's table. The header names the Date column, the
        /// 13 sensor columns in sensor order and three trailing columns, 17 columns in all. That
        /// matches what ConvertGraphicData adds per row: one time value plus 16 values in the value
        /// string.
        /// </summary>
        public override void CreateDbMultiInsertStart(int channelId)
        {
            var header = "INSERT INTO " + DbDataTableList[channelId];
            // Both channels share one column layout, so cases 0 and 1 fall together. Any other
            // channel id skips the column list, and the header then holds only the table name.
            switch (channelId)
            {
                case 0:
                case 1:
                    header += " (`Date`";
                    header += ", `Input Voltage`,`Output Voltage`";
                    // These names must match the table's column names exactly; the backticks quote
                    // them because several contain spaces.
                    header += ", `Output Current`,`Output Capacity`,`Power`,`Battery Temperature`,`Cell 1`,`Cell 2`";
                    header += ", `Cell 3`,`Cell 4`,`Cell 5`,`Cell 6`,`Cell 7`";
                    // Break and BreakName receive '1' and the dataset name on the row that opens a
                    // dataset. SensorReconfig receives the stored rename id, or NULL.
                    header += ", `Break`,`BreakName`,`SensorReconfig`) VALUES ";
                    break;
            }
            // The header goes to this channel's multi-insert object. ConvertGraphicData later
            // feeds the same object through AddTimeValue and AddValues.
            DbDataMultiInsert[channelId].Begin(header);
        }
        #endregion

        #region Handle RawData
        /// <summary>
        /// Empty; no request is sent to the device on a timer.
        /// </summary>
        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Empty; every decoding step reads the DataString of the package later on.
        /// </summary>
        public override void HandleRawData(DataPackage dataPackage)
        {

        }
        #endregion

        #region Handle Data in PreConvert
        /// <summary>
        /// Framing check. As a side effect, it also decides whether this package asks for a sensor
        /// reconfiguration.
        /// </summary>
        public override bool CheckValidData(DataPackage dataPackage)
        {
            // A line is accepted only if it has exactly 126 characters, starts with the 0x0C
            // character and ends with a carriage return at index 125. Every fixed offset read by
            // the later methods, up to index 120, relies on this length.
            var validPackage = dataPackage.DataString.Length == 126 &&
                               dataPackage.DataString[0] == 0x0C && dataPackage.DataString[125] == '\r';

            // The four hex digits at offset 5 are the channel 1 timer field; "4A38" parses to
            // 19000, which does not trigger, while "4A39" (19001) does. It is read only from a
            // line that passes the checks above; any other line leaves the flag false.
            var testValue = validPackage ? int.Parse(dataPackage.DataString.Substring(5, 4), NumberStyles.HexNumber) : 0;
            // The flag is assigned on every call. It is therefore true only for a line whose timer
            // field is above the threshold, and false again for the next ordinary line.
            dataPackage.DoSensorReconfig = testValue > 19000;

            // A warning is written only for rejected lines, and it does not include the line's
            // content.
            if (!validPackage)
                LvLogger.Logger.Device.LogWarning("Test UDP50 - CheckValidData = false");
            return validPackage;
        }
        /// <summary>
        /// No header lines are expected, so nothing is parsed here.
        /// </summary>
        public override void HandleHeaderLine(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// The table layout is fixed, so no columns are added.
        /// </summary>
        public override void ExtendDatabase(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// Renames the channel 1 output voltage and output current sensors, list positions 1 and 2,
        /// to fixed new titles. The id returned by RunSensorReconfigure is stored in
        /// SensorRenameId[0], and from then on ConvertGraphicData writes that id into the
        /// SensorReconfig column of each channel 1 row.
        /// </summary>
        public override void SensorReconfig(DataPackage dataPackage)
        {
            LvLogger.Logger.Device.LogDebug("Sensor Reconfig start ...");
            var newSensors = new List<Sensor>();

            // Id comes from looking up the stored Guid of the existing sensor; Title carries the
            // current name and TitleNew the new one. This sensor also receives new base and detail
            // types.
            var voltage = new Sensor
                              {
                                  Id = GetSensorIdbyGuid(Sensors[1].Guid),
                                  Channel = 1,
                                  Title = Sensors[1].Title,
                                  TitleNew = "Volta NEW",
                                  TypeBase = SensorTypesBase.Other,
                                  TypeDetail = SensorTypesDetail.TemperatureAmbient
                              };

            // The current sensor gets only a new title; no type values are given for it.
            var current = new Sensor
                              {
                                  Id = GetSensorIdbyGuid(Sensors[2].Guid),
                                  Channel = 1,
                                  Title = Sensors[2].Title,
                                  TitleNew = "Curr NEW"
                              };


            // Only these two sensors are passed; the other 24 keep their definitions.
            newSensors.Add(voltage);
            newSensors.Add(current);

            // Do Sensor Reconfig
            this.SensorRenameId[0] = this.RunSensorReconfigure(newSensors, DbDataTableList[0],
                                                                     null);
        }
        #endregion


        
        /// <summary>
        /// Keeps a line for logging when at least one channel is in mode 1, 2, 5, 7, 8 or 9, read
        /// from the hex mode bytes at offsets 9 and 67. For example, mode bytes 00 and 05 pass
        /// because channel 2 is in mode 5, while 00 and 03 fail.
        /// </summary>
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            // CheckDatasetChange uses the same six modes and opens datasets only for them.
            // Changing one list without the other makes logged lines and dataset detection
            // disagree.
            int[] validModes = { 1, 2, 5, 7, 8, 9 };

            // It expects a line that already passed CheckValidData, because Substring needs the
            // full length. A mode field with non-hex characters makes int.Parse throw a
            // FormatException.
            var opMode1 = int.Parse(dataPackage.DataString.Substring(9, 2), NumberStyles.HexNumber);
            var opMode2 = int.Parse(dataPackage.DataString.Substring(67, 2), NumberStyles.HexNumber);
            var valid = (validModes.Contains(opMode1) || validModes.Contains(opMode2));

            if (!valid)
                LvLogger.Logger.Device.LogWarning("Test UDP50 - CheckValidLogData = false");
            return valid;
        }

        public override void PreConvert(DataPackage dataPackage)
        {

        }

        /// <summary>
        /// Decides per channel whether this line starts a new dataset. The answers go into
        /// DatasetChange[0] and DatasetChange[1] for GetDatasetName and ConvertGraphicData, and the
        /// method returns true if either channel changed. A channel whose mode is not in the list
        /// is never flagged, whatever else differs.
        /// </summary>
        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            int[] validModes = { 1, 2, 5, 7, 8, 9 };

            // Mode, status and cycle are single hex bytes at offsets 9, 11 and 13 for channel 1,
            // and at 67, 69 and 71 for channel 2, each 58 characters further on.
            var opMode1 = int.Parse(dataPackage.DataString.Substring(9, 2), NumberStyles.HexNumber);
            var status1 = int.Parse(dataPackage.DataString.Substring(11, 2), NumberStyles.HexNumber);
            var cycle1 = int.Parse(dataPackage.DataString.Substring(13, 2), NumberStyles.HexNumber);
            var opMode2 = int.Parse(dataPackage.DataString.Substring(67, 2), NumberStyles.HexNumber);
            var status2 = int.Parse(dataPackage.DataString.Substring(69, 2), NumberStyles.HexNumber);
            var cycle2 = int.Parse(dataPackage.DataString.Substring(71, 2), NumberStyles.HexNumber);


            var newDataset = false;
            if (validModes.Contains(opMode1))
            {
                // A new dataset starts when the channel has no name yet, when mode, status or
                // cycle differ from the previous line, or when the previous line is more than 10
                // seconds old. Example: mode 1, status 8, cycle 0 on two lines one second apart
                // gives false; the same values after a 12-second gap give true.
                newDataset = ((this.DatasetName[0] == null) ||
                              opMode1 != lastOpMode[0] || status1 != lastStatus[0] || cycle1 != lastCycle[0] ||
                              DateTime.Now.Subtract(lastOkData[0]).TotalSeconds > 10);
                if (newDataset)
                    LvLogger.Logger.Device.LogVerbose("Test UDP50 - New Dataset on Channel 1");
            }
            // The flag is written even when the mode is not valid, so a true left over from an
            // earlier line never carries into this one.
            DatasetChange[0] = newDataset;

            // Reset so that channel 2's decision does not inherit channel 1's result.
            newDataset = false;
            if (validModes.Contains(opMode2))
            {
                newDataset = ((this.DatasetName[1] == null) ||
                              opMode2 != lastOpMode[1] || status2 != lastStatus[1] || cycle2 != lastCycle[1] ||
                              DateTime.Now.Subtract(lastOkData[1]).TotalSeconds > 10);
                if (newDataset)
                    LvLogger.Logger.Device.LogVerbose("Test UDP50 - New Dataset on Channel 2");
            }
            DatasetChange[1] = newDataset;

            // Both channels' history is updated after both decisions, including channels whose
            // mode was not valid. The next comparison is therefore always against the immediately
            // preceding line.
            lastOpMode[0] = opMode1;
            lastOpMode[1] = opMode2;

            lastStatus[0] = status1;
            lastStatus[1] = status2;

            lastCycle[0] = cycle1;
            lastCycle[1] = cycle2;

            // Both timestamps take the wall-clock time at this call. The 10-second gap therefore
            // measures time between calls to this method, not the package's ReceiveTime.
            lastOkData[0] = DateTime.Now;
            lastOkData[1] = DateTime.Now;

            // True if at least one channel opens a new dataset on this line.
            return (DatasetChange[0] || DatasetChange[1]);
        }

        /// <summary>
        /// Decode Name for Charging Mode and Status
        /// </summary>
        private string DecodeName(int mode, int status)
        {
            // Unknown modes, and unknown statuses within modes 1, 2 and 5, keep this fallback
            // text. For example, mode 3 with status 4 gives "Undefined (Mode : 3 - Status : 4)",
            // and mode 1 with status 13 also falls back to it.
            var result = "Undefined (Mode : " + mode + " - Status : " + status + ")";
            // Modes 1, 2 and 5 pick their text from the status byte; modes 7, 8 and 9 ignore the
            // status.
            switch (mode)
            {
                // Mode 1 covers statuses 0 to 12 with charge program names.
                case 1:
                    switch (status)
                    {
                        case 0:
                            result = "NiCd/Mh Automatic Charge";
                            break;
                        case 1:
                            result = "LiIo/Po/Fe Automatic Charge";
                            break;
                        case 2:
                            result = "Normal Charge";
                            break;
                        case 3:
                            result = "Linear Charge";
                            break;
                        case 4:
                            result = "GM-VIS Charge";
                            break;
                        case 5:
                            result = "Impulse Charge";
                            break;
                        case 6:
                            result = "Reflex Charge";
                            break;
                        case 7:
                            result = "RePeak Charge";
                            break;
                        case 8:
                            result = "CVCC Charge";
                            break;
                        case 9:
                            result = "CV-LINK Charge";
                            break;
                        case 10:
                            result = "STEP Charge";
                            break;
                        case 11:
                            result = "CV-FAST Charge";
                            break;
                        case 12:
                            result = "STORE Charge";
                            break;
                    }
                    break;
                // Mode 2 covers statuses 0 to 7 with discharge program names.
                case 2:
                    switch (status)
                    {
                        case 0:
                            result = "NiCd/Mh Automatic discharge";
                            break;
                        case 1:
                            result = "LiIo/Po/Fe Automatic discharge";
                            break;
                        case 2:
                            result = "Normal discharge";
                            break;
                        case 3:
                            result = "Linear discharge";
                            break;
                        case 4:
                            result = "MATCH discharge";
                            break;
                        case 5:
                            result = "LINK discharge";
                            break;
                        case 6:
                            result = "STEP discharge";
                            break;
                        case 7:
                            result = "STORE discharge";
                            break;
                    }
                    break;
                // Mode 5 covers statuses 0 to 10, each naming the condition under which the run
                // finished.
                case 5:
                    switch (status)
                    {
                        case 0:
                            result = "delta-peak finish";
                            break;
                        case 1:
                            result = "zero delta-peak finish";
                            break;
                        case 2:
                            result = "cc-cv full finish";
                            break;
                        case 3:
                            result = "cut-off discharge finish";
                            break;
                        case 4:
                            result = "temperature finish";
                            break;
                        case 5:
                            result = "max capacity finish";
                            break;
                        case 6:
                            result = "flat limited finish";
                            break;
                        case 7:
                            result = "time limited finish";
                            break;
                        case 8:
                            result = "charge rate finish";
                            break;
                        case 9:
                            result = "Tyre warmer finish";
                            break;
                        case 10:
                            result = "Motor finish";
                            break;
                    }
                    break;
                // Modes 7, 8 and 9 return one fixed text each, regardless of status.
                case 7:
                    result = "Balance Mode";
                    break;
                case 8:
                    result = "Tyre Heater mode";
                    break;
                case 9:
                    result = "Motor mode";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Builds a dataset name only for channels that CheckDatasetChange flagged on this line.
        /// Unflagged channels keep their previous name, which ConvertGraphicData writes only when
        /// the flag is set. Example: mode 1, status 8, cycle 3 gives "CVCC Charge Cycle : 3"; with
        /// cycle 0 the suffix is left off.
        /// </summary>
        public override void GetDatasetName(DataPackage dataPackage)
        {
            var opMode1 = int.Parse(dataPackage.DataString.Substring(9, 2), NumberStyles.HexNumber);
            var status1 = int.Parse(dataPackage.DataString.Substring(11, 2), NumberStyles.HexNumber);
            var cycle1 = int.Parse(dataPackage.DataString.Substring(13, 2), NumberStyles.HexNumber);
            var opMode2 = int.Parse(dataPackage.DataString.Substring(67, 2), NumberStyles.HexNumber);
            var status2 = int.Parse(dataPackage.DataString.Substring(69, 2), NumberStyles.HexNumber);
            var cycle2 = int.Parse(dataPackage.DataString.Substring(71, 2), NumberStyles.HexNumber);

            if (DatasetChange[0])
            {
                DatasetName[0] = DecodeName(opMode1, status1);
                // A cycle of 0 adds no suffix.
                if (cycle1 != 0)
                    DatasetName[0] += " Cycle : " + cycle1;
                // From here on the name is non-null, which stops CheckDatasetChange from treating
                // the channel as unnamed.
                LvLogger.Logger.Device.LogVerbose("Test UDP50 - Dataset Name for Ch1 : " + DatasetName[0]);
            }
            if (DatasetChange[1])
            {
                // Channel 2 uses the same decoding, fed from its own mode, status and cycle bytes.
                DatasetName[1] = DecodeName(opMode2, status2);
                if (cycle2 != 0)
                    DatasetName[1] += " Cycle : " + cycle2;
                LvLogger.Logger.Device.LogVerbose("Test UDP50 - Dataset Name for Ch2 : " + DatasetName[1]);
            }
        }
        #region Handle Data in PostConvert
        /// <summary>
        /// No extra check; returns true for every package.
        /// </summary>
        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            return true;
        }

        /// <summary>
        /// Decodes both channels from fixed four-digit hex fields and queues one row for each
        /// channel whose mode byte is above 0. Voltages, currents, cell voltages and timers are
        /// divided by 1000, temperatures by 10, and the charge is used unscaled. Rows take
        /// DatasetChange, DatasetName and SensorRenameId as the earlier steps left them for the
        /// same line.
        /// </summary>
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            var valueString0 = new StringBuilder();
            var valueString1 = new StringBuilder();

            // The mode bytes are read again here only to decide which channels produce a row.
            var opMode1 = int.Parse(dataPackage.DataString.Substring(9, 2), NumberStyles.HexNumber);
            var opMode2 = int.Parse(dataPackage.DataString.Substring(67, 2), NumberStyles.HexNumber);

            // Channel 1
            double timerValue = int.Parse(dataPackage.DataString.Substring(5, 4), NumberStyles.HexNumber); //TIMER
            // Example: timer field 0BB8 is 3000, giving 3.0.
            timerValue /= 1000;

            double b1_OutputVoltage = int.Parse(dataPackage.DataString.Substring(15, 4), NumberStyles.HexNumber); //UNET
            // Example: 0FA0 is 4000, giving 4.0.
            b1_OutputVoltage /= 1000;
            double b1_BatteryCurrent = int.Parse(dataPackage.DataString.Substring(19, 4), NumberStyles.HexNumber); //I
            // Example: 09C4 is 2500, giving 2.5.
            b1_BatteryCurrent /= 1000;

            // Power is derived rather than read: the example values 4.0 and 2.5 give 10.0.
            double b1_BatteryPower = b1_OutputVoltage * b1_BatteryCurrent;

            // The charge field is kept as the raw count, with no scaling.
            double b1_Charge = int.Parse(dataPackage.DataString.Substring(23, 4), NumberStyles.HexNumber); //Charge

            double b1_Temperature = int.Parse(dataPackage.DataString.Substring(27, 4), NumberStyles.HexNumber); //Irint
            // Example: 00FA is 250, giving 25.0 before the sign and unit handling.
            b1_Temperature /= 10;
            var tempSign = int.Parse(dataPackage.DataString.Substring(31, 2), NumberStyles.HexNumber); //Irint Sign
            // A sign byte of 0 makes the value negative, and any other value leaves it positive;
            // 25.0 with sign 00 becomes -25.0.
            if (tempSign == 0) b1_Temperature *= -1;

            // The sign is applied before the unit conversion below, so -4.0 with end byte 01
            // becomes (-4 - 32) × 5 / 9 = -20.0, and 77.0 becomes 25.0. Any end byte other than 1
            // leaves the value as read.
            var tempEnd = int.Parse(dataPackage.DataString.Substring(33, 2), NumberStyles.HexNumber); //Temp End
            // When the end byte is 1 the value is in Fahrenheit and is converted to Celsius.
            if (tempEnd == 1) b1_Temperature = (b1_Temperature - 32) * 5 / 9;

            // Seven cell voltages follow at offsets 35 to 59 in steps of 4, each in thousandths;
            // 0E74 is 3700, giving 3.7.
            double cell1No0 = int.Parse(dataPackage.DataString.Substring(35, 4), NumberStyles.HexNumber); //LCBU1
            cell1No0 /= 1000;
            double cell2No1 = int.Parse(dataPackage.DataString.Substring(39, 4), NumberStyles.HexNumber); //LCBU2
            cell2No1 /= 1000;
            double cell3No2 = int.Parse(dataPackage.DataString.Substring(43, 4), NumberStyles.HexNumber); //LCBU3
            cell3No2 /= 1000;
            double cell4No3 = int.Parse(dataPackage.DataString.Substring(47, 4), NumberStyles.HexNumber); //LCBU4
            cell4No3 /= 1000;
            double cell5No4 = int.Parse(dataPackage.DataString.Substring(51, 4), NumberStyles.HexNumber); //LCBU5
            cell5No4 /= 1000;
            double cell6No5 = int.Parse(dataPackage.DataString.Substring(55, 4), NumberStyles.HexNumber); //LCBU6
            cell6No5 /= 1000;
            double cell7No6 = int.Parse(dataPackage.DataString.Substring(59, 4), NumberStyles.HexNumber); //LCBU7
            cell7No6 /= 1000;
            // Channel 2 starts at offset 63 with its own timer. Its mode, status and cycle bytes
            // at 67 to 72 are not needed here, so the measured values resume at 73.
            double b2_timerValue = int.Parse(dataPackage.DataString.Substring(63, 4), NumberStyles.HexNumber); //TIMER
            b2_timerValue /= 1000;

            // Channel 2
            double b2_BatteryVoltage = int.Parse(dataPackage.DataString.Substring(73, 4), NumberStyles.HexNumber); //UInUSBValue
            // Channel 2 uses the same layout and scaling as channel 1, shifted by 58 characters:
            // 73 to 84 for voltage, current and charge, 85 to 92 for temperature, and 93 to 120
            // for the cells.
            b2_BatteryVoltage /= 1000;
            double b2_OutputCurrent = int.Parse(dataPackage.DataString.Substring(77, 4), NumberStyles.HexNumber); //UNetValue
            b2_OutputCurrent /= 1000;

            // Channel 2 power is the product of the two values read at offsets 73 and 77, the same
            // way as for channel 1.
            var b2_BatteryPower = b2_BatteryVoltage * b2_OutputCurrent;

            double b2_Charge = int.Parse(dataPackage.DataString.Substring(81, 4), NumberStyles.HexNumber); //Charge

            double b2_Temperature = int.Parse(dataPackage.DataString.Substring(85, 4), NumberStyles.HexNumber); //IntValue
            b2_Temperature /= 10;
            // tempSign and tempEnd are reused from channel 1, but both are reassigned before use,
            // so no channel 1 value carries over.
            tempSign = int.Parse(dataPackage.DataString.Substring(89, 2), NumberStyles.HexNumber); //IntSign
            if (tempSign == 0) b2_Temperature *= -1;

            tempEnd = int.Parse(dataPackage.DataString.Substring(91, 2), NumberStyles.HexNumber); //TempEnd
            // Same Fahrenheit-to-Celsius rule as channel 1, applied after the sign.
            if (tempEnd == 1) b2_Temperature = (b2_Temperature - 32) * 5 / 9;

            double b2_cell1No0 = int.Parse(dataPackage.DataString.Substring(93, 4), NumberStyles.HexNumber); //LCBVolt0
            b2_cell1No0 /= 1000;
            double b2_cell2No1 = int.Parse(dataPackage.DataString.Substring(97, 4), NumberStyles.HexNumber); //LCBVolt1
            b2_cell2No1 /= 1000;
            double b2_cell3No2 = int.Parse(dataPackage.DataString.Substring(101, 4), NumberStyles.HexNumber); //LCBVolt2
            b2_cell3No2 /= 1000;
            double b2_cell4No3 = int.Parse(dataPackage.DataString.Substring(105, 4), NumberStyles.HexNumber); //LCBVolt3
            b2_cell4No3 /= 1000;
            double b2_cell5No4 = int.Parse(dataPackage.DataString.Substring(109, 4), NumberStyles.HexNumber); //LCBVolt4
            b2_cell5No4 /= 1000;
            double b2_cell6No5 = int.Parse(dataPackage.DataString.Substring(113, 4), NumberStyles.HexNumber); //LCBVolt5
            b2_cell6No5 /= 1000;
            double b2_cell7No6 = int.Parse(dataPackage.DataString.Substring(117, 4), NumberStyles.HexNumber); //LCBVolt6
            b2_cell7No6 /= 1000;

            // ------------------ data valid ------------------- //
            if (opMode1 > 0)
            {
                // The row is built when the mode byte is above 0, a wider test than the mode list
                // used for logging and dataset detection, so a channel with mode 0 gets no row for
                // this line. Values are formatted with the en-GB culture, so the decimal separator
                // is a dot whatever the machine's culture. Each value is wrapped in single quotes,
                // and the leading comma separates the values from the time value added by
                // AddTimeValue.
                valueString0.Append(",'" + timerValue.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                valueString0.Append("'" + b1_OutputVoltage.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString0.Append("'" + b1_BatteryCurrent.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString0.Append("'" + b1_Charge.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                // Power is appended after charge and before temperature, matching the column order
                // Output Capacity, Power, Battery Temperature.
                valueString0.Append("'" + b1_BatteryPower.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString0.Append("'" + b1_Temperature.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString0.Append("'" + cell1No0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString0.Append("'" + cell2No1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString0.Append("'" + cell3No2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString0.Append("'" + cell4No3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString0.Append("'" + cell5No4.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString0.Append("'" + cell6No5.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString0.Append("'" + cell7No6.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                // Only the row on the line that opens a dataset writes '1' and the name into Break
                // and BreakName; every other row writes NULL for both.
                if (DatasetChange[0])
                    valueString0.Append("'1','" + DatasetName[0] + "'");
                else
                    valueString0.Append("NULL,NULL");
                // SensorRenameId[0] stays 0 until SensorReconfig runs. Rows before that get NULL,
                // and rows after it carry the returned id.
                if (this.SensorRenameId[0] > 0)
                    valueString0.Append(",'" + this.SensorRenameId[0] + "'");
                else
                    valueString0.Append(",NULL");
                // The package's receive time, not the device timer, supplies the Date value; it is
                // added before the value string.
                DbDataMultiInsert[0].AddTimeValue(dataPackage.ReceiveTime);
                DbDataMultiInsert[0].AddValues(valueString0.ToString());
            }

            // ------------------ data valid ------------------- //
            if (opMode2 > 0)
            {
                // Channel 2 rows follow the same pattern, using DatasetChange[1], DatasetName[1]
                // and SensorRenameId[1], and go into the second channel's insert.
                valueString1.Append(",'" + b2_timerValue.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                valueString1.Append("'" + b2_BatteryVoltage.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString1.Append("'" + b2_OutputCurrent.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString1.Append("'" + b2_Charge.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString1.Append("'" + b2_BatteryPower.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString1.Append("'" + b2_Temperature.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString1.Append("'" + b2_cell1No0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString1.Append("'" + b2_cell2No1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString1.Append("'" + b2_cell3No2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString1.Append("'" + b2_cell4No3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString1.Append("'" + b2_cell5No4.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString1.Append("'" + b2_cell6No5.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                valueString1.Append("'" + b2_cell7No6.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                if (DatasetChange[1])
                    valueString1.Append("'1','" + DatasetName[1] + "'");
                else
                    valueString1.Append("NULL,NULL");
                // Nothing in this class assigns SensorRenameId[1]; within this class it stays at
                // its initial 0, so this column gets NULL.
                if (this.SensorRenameId[1] > 0)
                    valueString1.Append(",'" + this.SensorRenameId[1] + "'");
                else
                    valueString1.Append(",NULL");
                // Channel 2's time value and values go only to the second multi-insert, started
                // with its own header.
                DbDataMultiInsert[1].AddTimeValue(dataPackage.ReceiveTime);
                DbDataMultiInsert[1].AddValues(valueString1.ToString());
            }
        }

        /// <summary>
        /// No separate non-graphic conversion; every value is handled in ConvertGraphicData.
        /// </summary>
        public override void ConvertNoGraphic(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Nothing remains to do after conversion.
        /// </summary>
        public override void PostConvert(DataPackage dataPackage)
        {
        }
        #endregion
        #region Handle Data after PostConvert
        /// <summary>
        /// No handling here; a line that fails CheckValidLogData has already produced a warning
        /// there.
        /// </summary>
        public override void HandleNoLogData(DataPackage dataPackage)
        {
        }

        public override void HandleInvalidData(DataPackage dataPackage)
        {
            // The whole raw line is logged so that its length and framing characters can be
            // inspected.
            LvLogger.Logger.Device.LogWarning("Test UDP50 - Data invalid : " + dataPackage.DataString);
        }
        #endregion

        #region Toolbox
        /// <summary>
        /// Opens the form modally; the call blocks until the form is closed.
        /// </summary>
        public override void ShowToolbox()
        {
            TestSensorReconfigForm settingForm = new TestSensorReconfigForm();
            settingForm.ShowDialog();
        }
        #endregion

        #region Settings
        /// <summary>
        /// Nothing is saved, because the serial parameters and sensors are fixed in the
        /// constructor.
        /// </summary>
        public override void SaveToXml()
        {
        }

        /// <summary>
        /// Nothing is loaded; the device keeps its constructor defaults.
        /// </summary>
        public override void LoadFromXml()
        {
        }
        #endregion
    }
}
