/*
 * Reads a Skyrc charger over HID within the SolsaFen device framework and stores its readings
 * through a multi-row SQL insert. The constructor declares fourteen sensors on one channel and two
 * sources, and RequireDataWithTimer writes a fixed request to the source in use. Reply packages
 * pass size, header and status checks, and CheckDatasetChange sets DatasetChange[0] from a time
 * counter. GetDatasetName and ConvertGraphicData both read that flag, so it must be set before
 * them for each package. ConvertGraphicData emits values in the same order as the column list in
 * CreateDbMultiInsertStart, and the two must change together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using SyleNo;
using LvLogger;
using SolsaFen.Device;

namespace Skyrc
{
    /// <summary>
    /// Base for the model subclasses here, which change only identity data, so all protocol
    /// handling lives in this class.
    /// </summary>
    public class BaseHid : SolsaFen.Device.DeviceBase
    {
        /// <summary>
        /// Sets the descriptive metadata, builds the sensor list, adds the HID sources and primes
        /// the per-channel dataset state. enumSource only decides whether the Windows source
        /// enumerates devices during construction.
        /// </summary>
        public BaseHid(string connStrinng, bool enumSource) : base(connStrinng)
        {
            // General informations

            Locked = true;
            Title = "Skyrc HID Basedevice";
            Guid = new Guid("{4e417884-918f-4980-b6fc-0a3f251a8294}");
            Version = "1.0";
            LastUpdated = null;
            Developer = "Jan Example";
            WebLink = string.Empty;
            Status = null;

            // Devicedescription
            Description = "Basedevice for B6 Mini, B6AC v2, B6AC +, 6x80 +, T6755, T6200";
            Vendor = "Skyrc";
            VendorLink = "http://www.skyrc.com/";
            DeviceLink = string.Empty;
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            MetaTags = new List<string>()
            {
                "Jan", "BaseHid", "Skyrc"
            };

            // locationdefinition
            LocationName =
                "1 Example Street, Example City 00000, Exampleland";
            LocationPhysical = true;
            LocationOutdoor = false;
            LocationStatic = true;
            LocationLatitude = 0;
            LocationLongitude = 0;
            LocationElevation = 0;
            LocationWaypoints = new List<object>();

            // DataSource settings
            ChannelCount = 1;

            // The order of the Sensors.Add calls below fixes sensor indices 0 to 13, which
            // subclasses use to replace GUIDs. Order runs from 1 to 14 along the same sequence.
            Sensors = new List<Sensor>();
            Sources = new List<DsCore>();

            // Turns on the request timer with an interval of 1000; RequireDataWithTimer builds the
            // request itself.
            RequestTimerActive = true;
            RequestTimerInterval = 1000;

            // Sensor titles match the column names in CreateDbMultiInsertStart, so renaming one
            // without the other leaves them out of step.
            var sensor = new SolsaFen.Device.Sensor
            {
                Title = "Voltage",
                Channel = 1,
                Order = 1,
                Guid = new Guid("{3ad34b05-c68e-4488-ad97-e7151b16983b}"),
                Description = "output voltage[CH1]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                DefaultColor = Color.Blue,
                DefaultWidth = 2,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.VoltageOutput
            };
            Sensors.Add(sensor);

            sensor = new SolsaFen.Device.Sensor
            {
                Title = "Current",
                Channel = 1,
                Order = 2,
                Guid = new Guid("{80d9ab6a-a556-4408-a76a-8ea778aeb493}"),
                Description = "output current[CH1]",
                ValueUnitName = "Strom",
                ValueUnit = "A",
                ValueSymbol = "I",
                DefaultColor = Color.Red,
                TypeBase = SensorTypesBase.Current,
                TypeDetail = SensorTypesDetail.CurrentAverage
            };
            Sensors.Add(sensor);

            sensor = new SolsaFen.Device.Sensor
            {
                Title = "Capacity",
                Channel = 1,
                Order = 3,
                Guid = new Guid("{5cc86ece-540f-450f-be15-7ba363c09b17}"),
                Description = "output capacity[CH1]",
                ValueUnitName = "Ladung",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                DefaultColor = Color.Green,
                TypeBase = SensorTypesBase.Charge,
                TypeDetail = SensorTypesDetail.ChargeOutput
            };
            Sensors.Add(sensor);

            sensor = new SolsaFen.Device.Sensor
            {
                Title = "Power",
                Channel = 1,
                Order = 4,
                Guid = new Guid("{97a0432e-aa08-4b5e-b091-45648e55d13d}"),
                Description = "power [CH1]",
                ValueUnitName = "Watt",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SensorTypesBase.Energy,
                TypeDetail = SensorTypesDetail.EnergyOutput
            };
            Sensors.Add(sensor);

            // Both temperatures and Intimpedance share OneAxisGroup 1, and only this first member
            // names the axis.
            sensor = new SolsaFen.Device.Sensor
            {
                Title = "Int. Temperatur",
                Channel = 1,
                Order = 5,
                Guid = new Guid("{cb09fa9b-cae7-405f-98c2-64de80699e40}"),
                Description = "Int. Temperatur [CH1]",
                ValueUnitName = "Temperature",
                ValueUnit = "°C",
                ValueSymbol = "T",
                OneAxisName = "Int. / Ext. Temperature",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Temperature,
                TypeDetail = SensorTypesDetail.Unknown,
            };
            Sensors.Add(sensor);

            sensor = new SolsaFen.Device.Sensor
            {
                Title = "Ext. Temperatur",
                Channel = 1,
                Order = 6,
                Guid = new Guid("{3a097fd8-a5fa-4f48-ab06-11970457c3cb}"),
                Description = "Ext. Temperatur [CH1]",
                ValueUnitName = "Temperature",
                ValueUnit = "°C",
                ValueSymbol = "T",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Temperature,
                TypeDetail = SensorTypesDetail.Unknown
            };
            Sensors.Add(sensor);

            sensor = new SolsaFen.Device.Sensor
            {
                Title = "Input Voltage",
                Channel = 1,
                Order = 7,
                Guid = new Guid("{7d148d00-a32f-44dd-aa25-9f383e4c1226}"),
                Description = "input voltage[CH1]",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.VoltageInput
            };
            Sensors.Add(sensor);

            // Filled in ConvertGraphicData from bytes 16 and 17 as a raw 16-bit number, without
            // scaling.
            sensor = new SolsaFen.Device.Sensor
            {
                Title = "Intimpedance",
                Channel = 1,
                Order = 8,
                Guid = new Guid("{73d6bfbc-61dc-4bd7-9fa2-b76a5bc8bc6c}"),
                Description = "WHAT IS THAT ??",
                ValueUnitName = "?",
                ValueUnit = "?",
                ValueSymbol = "?",
                OneAxisGroup = 1,
                TypeBase = SensorTypesBase.Generic,
                TypeDetail = SensorTypesDetail.Unknown
            };
            Sensors.Add(sensor);

            // The six cell sensors form OneAxisGroup 2. ConvertGraphicData stores any cell reading
            // under 2000 raw units, which is 2.000 after scaling, as 0.
            sensor = new SolsaFen.Device.Sensor
            {
                Title = "Cell Voltage 1",
                Channel = 1,
                Order = 9,
                Guid = new Guid("{609d363e-963c-498b-a477-eef78f8f0d75}"),
                Description = "cell voltage[CH1] 1",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Cell Voltage 1 - 6",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.VoltageCell
            };
            Sensors.Add(sensor);

            sensor = new SolsaFen.Device.Sensor
            {
                Title = "Cell Voltage 2",
                Channel = 1,
                Order = 10,
                Guid = new Guid("{528b1ebc-826f-47cc-a5ac-b38e27f7bf49}"),
                Description = "cell voltage[CH1] 2",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.VoltageCell
            };
            Sensors.Add(sensor);

            sensor = new SolsaFen.Device.Sensor
            {
                Title = "Cell Voltage 3",
                Channel = 1,
                Order = 11,
                Guid = new Guid("{de71c786-9189-48f2-8e41-2bfe1f2cc90a}"),
                Description = "cell voltage[CH1] 3",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.VoltageCell
            };
            Sensors.Add(sensor);

            sensor = new SolsaFen.Device.Sensor
            {
                Title = "Cell Voltage 4",
                Channel = 1,
                Order = 12,
                Guid = new Guid("{3dde391d-b7cd-43b6-88b1-4491b955d599}"),
                Description = "cell voltage[CH1] 4",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.VoltageCell
            };
            Sensors.Add(sensor);

            sensor = new SolsaFen.Device.Sensor
            {
                Title = "Cell Voltage 5",
                Channel = 1,
                Order = 13,
                Guid = new Guid("{a59d5907-fa06-4a2c-beef-09bfb32eb44c}"),
                Description = "cell voltage[CH1] 5",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.VoltageCell
            };
            Sensors.Add(sensor);

            sensor = new SolsaFen.Device.Sensor
            {
                Title = "Cell Voltage 6",
                Channel = 1,
                Order = 14,
                Guid = new Guid("{1fe3808f-9ca9-4beb-b0bb-1cb5670e4f17}"),
                Description = "cell voltage[CH1] 6",
                ValueUnitName = "Volt",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 2,
                TypeBase = SensorTypesBase.Voltage,
                TypeDetail = SensorTypesDetail.VoltageCell
            };
            Sensors.Add(sensor);


            // The Windows source stays first, SourceUsed takes Sources[0]. RequireDataWithTimer
            // sizes the request by the DsHid output report length, or sends the 7 request bytes
            // alone on the Linux source.
            var hidSource = new DsHid();

            // The DsHid lists devices during construction only when enumSource is set; otherwise
            // construction does no enumeration.
            if (enumSource)
            {
                hidSource.UpdateDevices(true, false);
            }

            Sources.Add(hidSource);

            // The Linux source sits at index 1 and is not selected here. RequireDataWithTimer
            // sends a 7-byte request for any source that is not a DsHid.
            var hidSourceLinux = new DsHidLinux();
            Sources.Add(hidSourceLinux);

            SourceUsed = Sources[0];

            // One entry per channel at index 0, starting with no dataset change and no name, which
            // CheckDatasetChange and GetDatasetName overwrite.
            DatasetChange.AddRange(new bool[] {false});
            DatasetName.AddRange(new string[] {null});

            // The 16-bit time counter can reach at most 65535, which is below this start value, so
            // the first package always counts as a new dataset.
            LastTimevalue = Int32.MaxValue;

            // Runs after the sensors, sources and dataset lists are in place.
            CreateDataToMultiSql();
        }

        /// <summary>
        /// Time counter from bytes 8 and 9 of the previous package, kept between calls of
        /// CheckDatasetChange.
        /// </summary>
        private int LastTimevalue { get; set; }

        /// <summary>
        /// Accepts every file without inspecting it.
        /// </summary>
        public override bool PreCheckFile(string file)
        {
            return true;
        }

        /// <summary>
        /// Nothing to prepare after start, and it always reports success.
        /// </summary>
        public override bool ActionAfterStart()
        {
            return true;
        }

        public override void ActionBeforeStop()
        {
        }

        /// <summary>
        /// Column order here must match the value order in ConvertGraphicData: Voltage, Current,
        /// Capacity, Power, the two temperatures, Input Voltage, Intimpedance, six cells, then
        /// Break and BreakName. Backticks quote the names that contain spaces and dots.
        /// </summary>
        public override void CreateDbMultiInsertStart(int channelId)
        {
            // DbDataTableList and DbDataMultiInsert are indexed by the same channelId.
            string sql = "INSERT INTO " + DbDataTableList[channelId];
            sql += " (`Date`";
            sql += ",`Voltage`,`Current`,`Capacity`,`Power`";
            sql += ",`Int. Temperatur`,`Ext. Temperatur`,`Input Voltage`,`Intimpedance`";
            sql += ",`Cell Voltage 1`,`Cell Voltage 2`,`Cell Voltage 3`";
            sql += ",`Cell Voltage 4`,`Cell Voltage 5`,`Cell Voltage 6`";
            sql += ",`Break`,`BreakName`) VALUES ";

            DbDataMultiInsert[channelId].Begin(sql);
        }

        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
            byte[] output = null;

            // Resizing a null array allocates a zeroed one of the HID output report length (7 on
            // DsHidLinux, which knows no report length). That length must be at least 7, or the
            // writes below go out of range.
            Array.Resize(ref output, SourceUsed is DsHid ? ((DsHid)SourceUsed).HidDevice.OutputReportByteLength : 7);

            // The checksum is the byte sum of bytes 3 and 4 with wraparound, so 0x55 + 0x00 gives
            // 0x55 in byte 5.
            byte checksum = 0;
            output[0] = 0x00;
            output[1] = 0x0F;
            output[2] = 0x03;
            output[3] = 0x55;
            output[4] = 0x00;
            checksum += output[3];
            checksum += output[4];
            output[5] = checksum;
            // In a longer report, any bytes past index 6 stay zero from the resize.
            output[6] = 0xFF;

            SourceUsed.WriteBytes(output);
        }

        /// <summary>
        /// There is no raw-data step; all parsing happens in the check and convert methods.
        /// </summary>
        public override void HandleRawData(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Accepts only packages of exactly 65 bytes whose first byte is 0x00. The other readers
        /// use indices up to 40, which this length covers.
        /// </summary>
        public override bool CheckValidData(DataPackage dataPackage)
        {
            var returnvalue = false;

            if (dataPackage.DataBinary.Length == 65)
            {
                if (dataPackage.DataBinary[0] == 0x00)
                {
                    returnvalue = true;
                }
            }

            if (!returnvalue)
            {
                // A rejection is logged as a warning whether it failed on length or on the first
                // byte.
                Logger.Device.LogWarning("SkyrcHid - CheckValidData = false");
            }

            return returnvalue;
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
        /// Valid only when bytes 1 to 3 read 0x0F, 0x27, 0x55 and status byte 5 is 0x01. Status
        /// 0x02 to 0x04 is refused without a warning. With a matching header, any other status logs
        /// an unknown-status warning, and statuses above 4 also log the general warning.
        /// </summary>
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            var returnvalue = false;
            // Read before the header test, since the warnings below depend on it even when the
            // header does not match.
            var status = dataPackage.DataBinary[5];

            if ((dataPackage.DataBinary[1] == 0x0F) &&
                (dataPackage.DataBinary[2] == 0x27) &&
                (dataPackage.DataBinary[3] == 0x55))
            {

                switch (status)
                {
                    case 0x01:
                        returnvalue = true;
                        break;

                    case 0x02:
                        break;

                    case 0x03:
                        break;

                    case 0x04:
                        break;

                    default:
                        // The status is logged in decimal, so 0x00 shows as 0.
                        Logger.Device.LogWarning("UNKNOWN Status (Byte 5) : " + status);
                        break;
                }
            }

            if (!returnvalue)
            {
                // Status 0 with a matching header has already logged the unknown-status warning in
                // the switch, and here it stays quiet like 2 to 4.
                if (status <= 4)
                {
                    // ok, we've had a short time-break between the data packages (logging)
                }
                else
                {
                    Logger.Device.LogWarning("SkyrcHid - CheckValidLogData = false");
                }
            }

            return returnvalue;
        }

        public override void PreConvert(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Detects a new dataset when the time counter goes backwards or jumps forward by more than
        /// 5. With a previous value of 100, a new value of 103 keeps the dataset, 110 starts one,
        /// and 50 starts one.
        /// </summary>
        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            // Big-endian 16-bit counter with byte 8 as the high byte, so 0x01, 0x2C gives 300.
            var newtimevalue = (dataPackage.DataBinary[8]*256) + dataPackage.DataBinary[9];

            // The flag is reset on each call so that it reports only this package.
            DatasetChange[0] = false;

            if (newtimevalue < LastTimevalue || (newtimevalue - LastTimevalue) > 5)
            {
                DatasetChange[0] = true;
                Logger.Device.LogVerbose("SkyrcHid - New Dataset Channel 1");
            }

            // Stored after the comparison, so the next package is judged against this one.
            LastTimevalue = newtimevalue;

            return DatasetChange[0];
        }

        /// <summary>
        /// Builds a dataset name only when CheckDatasetChange flagged this package; otherwise
        /// DatasetName[0] keeps the name from the last change.
        /// </summary>
        public override void GetDatasetName(DataPackage dataPackage)
        {
            if (DatasetChange[0])
            {
                // Bytes 36, 37 and 38 select chemistry, cell count and mode. For example, 0x02, 3,
                // 0x04 gives "LiFe - Balance Charge (3S)".
                var range = dataPackage.DataBinary[36];
                var cells = dataPackage.DataBinary[37];
                var mode = dataPackage.DataBinary[38];

                string datasetName;

                switch (range)
                {
                    case 0x00:
                        datasetName = "Lipo";
                        break;
                    case 0x01:
                        datasetName = "LiIon";
                        break;
                    case 0x02:
                        datasetName = "LiFe";
                        break;
                    case 0x03:
                        datasetName = "NiCD";
                        break;
                    case 0x04:
                        datasetName = "NiMH";
                        break;
                    case 0x05:
                        datasetName = "Pb";
                        break;

                    default:
                        datasetName = "UNKNOWN " + range;
                        break;
                }

                // Mode codes mean different things in each chemistry group, so the mode is read
                // after the chemistry. An unknown chemistry matches no case here and gets no mode
                // suffix, as in "UNKNOWN 7".
                switch (range)
                {
                    case 0x00:
                    case 0x01:
                    case 0x02:
                        switch (mode)
                        {
                            case 0x00:
                                datasetName += " - Charge";
                                break;
                            case 0x01:
                                datasetName += " - Discharge";
                                break;
                            case 0x02:
                                datasetName += " - Storage Charge";
                                break;
                            case 0x03:
                                datasetName += " - Fast Charge";
                                break;
                            case 0x04:
                                datasetName += " - Balance Charge";
                                break;
                            default:
                                datasetName += " - UNKNOWN - " + mode;
                                break;
                        }
                        break;
                    case 0x03:
                    case 0x04:
                        // This group uses mode 0x01 for automatic filling and 0x02 for discharge,
                        // unlike the first group, where 0x01 is discharge.
                        switch (mode)
                        {
                            case 0x00:
                                datasetName += " - Charge";
                                break;
                            case 0x01:
                                datasetName += " - Automatic filling";
                                break;
                            case 0x02:
                                datasetName += " - Discharge";
                                break;
                            case 0x03:
                                datasetName += " - RE-PEAK";
                                break;
                            case 0x04:
                                datasetName += " - cycle charge";
                                break;
                            default:
                                datasetName += " - UNKNOWN - " + mode;
                                break;
                        }
                        break;
                    case 0x05:
                        // The Pb case knows only modes 0 and 1, and any other mode gets the
                        // UNKNOWN suffix.
                        switch (mode)
                        {
                            case 0x00:
                                datasetName += " - Charge";
                                break;
                            case 0x01:
                                datasetName += " - Discharge";
                                break;

                            default:
                                datasetName += " - UNKNOWN - " + mode;
                                break;
                        }
                        break;
                }

                // A cell count of 0 adds no suffix.
                if (cells > 0)
                {
                    datasetName += " (" + cells + "S)";
                }

                DatasetName[0] = datasetName;
            }
        }

        /// <summary>
        /// Accepts the same status 0x01 as CheckValidLogData but does not look at the header bytes.
        /// </summary>
        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            var returnvalue = false;

            if (dataPackage.DataBinary[5] == 0x01)
            {
                returnvalue = true;
            }

            if (!returnvalue)
            {
                Logger.Device.LogWarning("SkyrcHid - CheckValidGraphicData = false");
            }

            return returnvalue;
        }

        /// <summary>
        /// Decodes big-endian 16-bit fields, high byte first, and single-byte temperatures into one
        /// SQL value list for channel 0, then queues it with the receive time.
        /// </summary>
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            var sb = new StringBuilder();

            // Capacity is stored as the raw counter, without scaling.
            var wert = (dataPackage.DataBinary[6]*256) + dataPackage.DataBinary[7];
            var capacity = (double) wert; // Capacity

            // Voltage is in thousandths: bytes 0x30, 0x39 give 12345, stored as 12.345.
            wert = (dataPackage.DataBinary[10]*256) + dataPackage.DataBinary[11];
            var volt = wert/1000.0; // Voltage

            // Current uses the same scale: 0x07, 0xD0 gives 2000, which becomes 2.0, and with
            // 12.345 V the computed power is 24.69.
            wert = (dataPackage.DataBinary[12]*256) + dataPackage.DataBinary[13];
            var amps = wert/1000.0; // Current

            var power = volt*amps; // Power = U x I

            // Byte 14 goes to temp2 and byte 15 to temp1. temp1 fills the Int. Temperatur column
            // and temp2 fills the Ext. Temperatur column.
            wert = dataPackage.DataBinary[14];
            var temp2 = (double) wert; // External Temp

            wert = dataPackage.DataBinary[15];
            var temp1 = (double) wert; // Internal Temp

            wert = (dataPackage.DataBinary[16]*256) + dataPackage.DataBinary[17];
            var intZiw = (double) wert; // Internal Ziw

            wert = (dataPackage.DataBinary[18]*256) + dataPackage.DataBinary[19];
            // Readings under 2000, such as 0x07, 0xCF = 1999, are written as 0, while 0x10, 0x68 =
            // 4200 becomes 4.2. The same cut-off applies to all six cells.
            if (wert < 2000)
            {
                wert = 0; // Cell Voltage 1
            }
            var cell1 = wert/1000.0; // Cell Voltage 1

            wert = (dataPackage.DataBinary[20]*256) + dataPackage.DataBinary[21];
            if (wert < 2000)
            {
                wert = 0; // Cell Voltage 2
            }
            var cell2 = wert/1000.0; // Cell Voltage 2

            wert = (dataPackage.DataBinary[22]*256) + dataPackage.DataBinary[23];
            if (wert < 2000)
            {
                wert = 0; // Cell Voltage 3
            }
            var cell3 = wert/1000.0; // Cell Voltage 3

            wert = (dataPackage.DataBinary[24]*256) + dataPackage.DataBinary[25];
            if (wert < 2000)
            {
                wert = 0; // Cell Voltage 4
            }
            var cell4 = wert/1000.0; // Cell Voltage 4

            wert = (dataPackage.DataBinary[26]*256) + dataPackage.DataBinary[27];
            if (wert < 2000)
            {
                wert = 0; // Cell Voltage 5
            }
            var cell5 = wert/1000.0; // Cell Voltage 5

            wert = (dataPackage.DataBinary[28]*256) + dataPackage.DataBinary[29];
            if (wert < 2000)
            {
                wert = 0; // Cell Voltage 6
            }
            var cell6 = wert/1000.0; // Cell Voltage 6


            // Input voltage comes from bytes 39 and 40, after the chemistry, cell and mode bytes
            // that GetDatasetName reads.
            wert = (dataPackage.DataBinary[39]*256) + dataPackage.DataBinary[40];
            var voltIn = wert/1000.0; // Input Voltage

            // The en-GB culture forces a dot as decimal separator whatever the machine's culture,
            // so SQL receives 12.345 and not 12,345. The list opens with a comma because Date
            // comes before Voltage in the column list.
            sb.Append(",'" + volt.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
            sb.Append("'" + amps.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
            sb.Append("'" + capacity.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
            sb.Append("'" + power.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
            sb.Append("'" + temp1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
            sb.Append("'" + temp2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
            sb.Append("'" + voltIn.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
            sb.Append("'" + intZiw.ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
            sb.Append("'" + cell1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
            sb.Append("'" + cell2.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
            sb.Append("'" + cell3.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
            sb.Append("'" + cell4.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
            sb.Append("'" + cell5.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
            sb.Append("'" + cell6.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");

            // Break is '1' with the dataset name only on the package that started a dataset; every
            // other row gets NULL in both columns.
            if (DatasetChange[0])
            {
                sb.Append("'1','" + DatasetName[0] + "'");
            }
            else
            {
                sb.Append("NULL,NULL");
            }

            // This is always channel 0, matching ChannelCount 1.
            DbDataMultiInsert[0].AddTimeValue(dataPackage.ReceiveTime);
            DbDataMultiInsert[0].AddValues(sb.ToString());
        }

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
        /// Logs every byte as two uppercase hex digits and a space, for example "00 0F 27 ".
        /// </summary>
        public override void HandleInvalidData(DataPackage dataPackage)
        {
            Logger.Device.LogDebug("SkyrcHid - Data Invalid : " +
                                   string.Concat(dataPackage.DataBinary.Select(b => $"{b:X2} ")));
        }

        /// <summary>
        /// Nothing is saved to or loaded from XML.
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
    }
}
