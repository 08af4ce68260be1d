/*
 * Decodes a framed binary flight-log stream into rows of position, motion, heading and barometer
 * values, and adds them to a batched SQL insert. BinarySourceDataProcessor cuts packages out of
 * the raw byte buffer and queues them. HandleRawData verifies each checksum and updates the shared
 * timestamp and XOR masks, which CheckValidLogData and the conversion methods then read. Decoded
 * rows collect in Values until a GPS package brings a new timestamp; then every row except the
 * newest is written, with times spread evenly between the two timestamps. Barometer packages are
 * accepted only after a calibration package has been decoded.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using SolsaFen.Device;
using SyleNo;
using LvLogger;

namespace Flytrex
{
    /// <summary>
    /// Device driver with one channel and sixteen sensors. The sensors' Order values 1 to 16 match
    /// the column positions of every row in Values and the column list in CreateDbMultiInsertStart.
    /// </summary>
    public class Naza : DeviceBase
    {
        #region atribute

        /// <summary>
        /// Previous GPS altitude. ActionAfterStart sets it to Double.MinValue, and the code tests
        /// for that with `&lt; -99999` to recognise the first GPS sample.
        /// </summary>
        private double heightLast;
        /// <summary>
        /// Previous GPS latitude. Its Double.MinValue sentinel marks the first GPS sample for path,
        /// start point, distance and azimuth.
        /// </summary>
        private double latLast;
        private double lonLast;
        /// <summary>
        /// Latitude of the first GPS sample in a run. It is the reference point for distance from
        /// start and for azimuth.
        /// </summary>
        private double latFirst;
        private double lonFirst;
        /// <summary>
        /// Running horizontal path length in metres, carried from one GPS sample to the next.
        /// </summary>
        private double pogLast;
        /// <summary>
        /// Previous ascent. Adding each altitude step to it keeps ascent equal to the current
        /// altitude minus the first altitude.
        /// </summary>
        private double ascentLast;
        /// <summary>
        /// Running 3D path length in metres, carried from one GPS sample to the next.
        /// </summary>
        private double pthreeDLast;
        /// <summary>
        /// XOR mask taken from byte 59 of the latest 64-byte package. It unmasks that package's
        /// time, fix type, position and velocity bytes.
        /// </summary>
        private byte Mask10
        { 
            get;
            set;
        }
        /// <summary>
        /// XOR mask built by bit-mixing byte 8 of the latest 12-byte package. ConvertGraphicData
        /// uses it to unmask the compass words.
        /// </summary>
        private byte Mask20
        {
            get;
            set;
        }
        /// <summary>
        /// Timestamp decoded from the latest valid 64-byte package. DateTime.MinValue means no GPS
        /// time has been seen yet, and CheckValidLogData rejects data until it changes.
        /// </summary>
        private DateTime AktTime
        {
            get;
            set;
        }
        /// <summary>
        /// Timestamp of the previous burst. Rows are timed between LastTime and AktTime when they
        /// are flushed.
        /// </summary>
        private DateTime LastTime
        {
            get;
            set;
        }

        /// <summary>
        /// Pending rows of 16 nullable values each. Every package type fills only its own columns
        /// and leaves the rest null.
        /// </summary>
        private List<Double?[]> Values
        {
            get;
            set;
        }
        /// <summary>
        /// Set once the calibration package has been decoded. It switches acceptance from
        /// calibration packages to barometer packages.
        /// </summary>
        private bool BaroCalibRead
        {
            get;
            set;
        }
        /// <summary>
        /// Eleven calibration words read by ConvertNoGraphic and used by the pressure and
        /// temperature formulas in ConvertGraphicData.
        /// </summary>
        private int[] BaroCalib
        {
            get;
            set;
        }
        #endregion

        #region constructor

        /// <summary>
        /// Sets the descriptive metadata and defines the sixteen sensors in insert-column order. It
        /// registers one binary source whose user data processor is BinarySourceDataProcessor and
        /// prepares one dataset slot for channel index 0.
        /// </summary>
        public Naza(String connStrinng, bool enumSource)
            : base(connStrinng)
        {
            this.Title = "Flytrex Core";
            this.Guid = Guid.Parse("{C98D8A54-FFAD-4FA3-A194-F66B37e8C1A6}");
            this.Version = "1.1";
            this.LastUpdated = null;
            this.Developer = "Jan Muster";
            this.WebLink = String.Empty;
            this.Status = null;
            this.Description = "Flytrex Core Flight Tracker for Multicopter Flytrex is similar to a black box on an airplane. It records your flight data.";
            this.Vendor = "Flytrex Aviation, Ltd.";
            this.VendorLink = "http://www.flytrex.com";
            this.DeviceLink = String.Empty;
            this.Image = Flytrex.Properties.Resources.FlytrexV1;
            this.WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            this.MetaTags = new List<String>() { "Jan", "Flytrex", "NAZA", "DJI", "Logger" };

            this.LocationName = String.Empty;
            this.LocationPhysical = true;
            this.LocationOutdoor = false;
            this.LocationStatic = true;
            this.LocationLatitude = 0;
            this.LocationLongitude = 0;
            this.LocationElevation = 0;
            this.LocationWaypoints = new List<object>();
            this.ChannelCount = 1;
            this.Sensors = new List<Sensor>();
            this.Sources = new List<DsCore>();

            Sensor lon = new Sensor();
            lon.Title = "Longitude";
            lon.Channel = 1;
            lon.Order = 1;
            lon.Guid = Guid.Parse("{5775b3c3-347d-45d2-b13e-e9bf185b467e}");
            lon.ValueUnitName = "Grad";
            lon.ValueUnit = "°";
            lon.ValueSymbol = "LON";
            lon.TypeBase = SensorTypesBase.Length;
            lon.TypeDetail = SensorTypesDetail.Longitude;
            this.Sensors.Add(lon);
            Sensor lat = new Sensor();
            lat.Title = "Latitude";
            lat.Channel = 1;
            lat.Order = 2;
            lat.Guid = Guid.Parse("{7867c4bf-3a6e-4c51-a657-2f4b2cec142f}");
            lat.ValueUnitName = "Grad";
            lat.ValueUnit = "°";
            lat.ValueSymbol = "LAT";
            lat.TypeBase = SensorTypesBase.Length;
            lat.TypeDetail = SensorTypesDetail.Latitude;
            this.Sensors.Add(lat);
            Sensor alt = new Sensor();
            alt.Title = "Altitude";
            alt.Channel = 1;
            alt.Order = 3;
            alt.Guid = Guid.Parse("{07986db6-eb8f-4893-929e-a7b1fa799dc5}");
            alt.ValueUnitName = "Meter";
            alt.ValueUnit = "m";
            alt.ValueSymbol = "ALT";
            alt.TypeBase = SensorTypesBase.Length;
            alt.TypeDetail = SensorTypesDetail.Altitude;
            this.Sensors.Add(alt);
            Sensor asc = new Sensor();
            asc.Title = "Ascent";
            asc.Channel = 1;
            asc.Order = 4;
            asc.Guid = Guid.Parse("{48799ca8-fcd1-4c80-afe8-2b2efb621559}");
            asc.ValueUnitName = "Meter";
            asc.ValueUnit = "m";
            asc.ValueSymbol = "ASC";
            asc.TypeBase = SensorTypesBase.Unknown;
            asc.TypeDetail = SensorTypesDetail.Unknown;
            this.Sensors.Add(asc);                       
            Sensor ang = new Sensor();
            ang.Title = "Heading";
            ang.Channel = 1;
            ang.Order = 5;
            ang.Guid = Guid.Parse("{21d916eb-9d72-4961-9c1b-e8e312050d64}");
            ang.ValueUnitName = "Grad";
            ang.ValueUnit = "°";
            ang.ValueSymbol = "HDG";
            ang.TypeBase = SensorTypesBase.Length;
            ang.TypeDetail = SensorTypesDetail.Heading;
            this.Sensors.Add(ang);
            Sensor cogx = new Sensor();
            cogx.Title = "Course over ground";
            cogx.Channel = 1;
            cogx.Order = 6;
            cogx.Guid = Guid.Parse("{6d1701a4-0534-40a9-ae89-d568e85d1355}");
            cogx.ValueUnitName = "Grad";
            cogx.ValueUnit = "°";
            cogx.ValueSymbol = "COG";
            cogx.TypeBase = SensorTypesBase.Length;
            cogx.TypeDetail = SensorTypesDetail.Unknown;
            this.Sensors.Add(cogx);
            Sensor sogx = new Sensor();
            sogx.Title = "Speed over ground";
            sogx.Channel = 1;
            sogx.Order = 7;
            sogx.Guid = Guid.Parse("{00866e82-024c-4f78-853d-90e4d99c5ae3}");
            sogx.ValueUnitName = "Kilometer / stunde";
            sogx.ValueUnit = "km/h";
            sogx.ValueSymbol = "V";
            sogx.TypeBase = SensorTypesBase.Length;
            sogx.TypeDetail = SensorTypesDetail.Speed;
            this.Sensors.Add(sogx);
            Sensor sog3D = new Sensor();
            sog3D.Title = "Speed 3D";
            sog3D.Channel = 1;
            sog3D.Order = 8;
            sog3D.Guid = Guid.Parse("{58e4bba2-446f-446e-9fc3-726f249e2770}");
            sog3D.ValueUnitName = "Kilometer / stunde";
            sog3D.ValueUnit = "km/h";
            sog3D.ValueSymbol = "V 3D";
            sog3D.TypeBase = SensorTypesBase.Length;
            sog3D.TypeDetail = SensorTypesDetail.Unknown;
            this.Sensors.Add(sog3D);            
            Sensor pathx = new Sensor();
            pathx.Title = "Path over ground";
            pathx.Channel = 1;
            pathx.Order = 9;
            pathx.Guid = Guid.Parse("{bcf3e681-121c-40c4-818f-be8634638287}");
            pathx.ValueUnitName = "Meter";
            pathx.ValueUnit = "m";
            pathx.ValueSymbol = "pat";
            pathx.ValueType = typeof(int);
            pathx.TypeBase = SensorTypesBase.Unknown;
            pathx.TypeDetail = SensorTypesDetail.Unknown;
            this.Sensors.Add(pathx);
            Sensor patx3D = new Sensor();
            patx3D.Title = "Path 3D";
            patx3D.Channel = 1;
            patx3D.Order = 10;
            patx3D.Guid = Guid.Parse("{41cfcde6-92ea-4788-bd9a-475b3673feff}");
            patx3D.ValueUnitName = "Meter";
            patx3D.ValueUnit = "m";
            patx3D.ValueSymbol = "pat 3D";
            patx3D.TypeBase = SensorTypesBase.Unknown;
            patx3D.TypeDetail = SensorTypesDetail.Unknown;
            this.Sensors.Add(patx3D);
            Sensor dstStart = new Sensor();
            dstStart.Title = "Distance from Start (horizontal)";
            dstStart.Channel = 1;
            dstStart.Order = 11;
            dstStart.Guid = Guid.Parse("{30daf5b8-08b9-4fa0-bc5d-957a18a02f46}");
            dstStart.ValueUnitName = "Meter";
            dstStart.ValueUnit = "m";
            dstStart.ValueSymbol = "dst";
            dstStart.TypeBase = SensorTypesBase.Unknown;
            dstStart.TypeDetail = SensorTypesDetail.Unknown;
            this.Sensors.Add(dstStart);
            Sensor dstStart3D = new Sensor();
            dstStart3D.Title = "Distance from Start 3D";
            dstStart3D.Channel = 1;
            dstStart3D.Order = 12;
            dstStart3D.Guid = Guid.Parse("{e27cec6d-1983-4468-a267-91c15252a151}");
            dstStart3D.ValueUnitName = "Meter";
            dstStart3D.ValueUnit = "m";
            dstStart3D.ValueSymbol = "dst 3d";
            dstStart3D.TypeBase = SensorTypesBase.Unknown;
            dstStart3D.TypeDetail = SensorTypesDetail.Unknown;
            this.Sensors.Add(dstStart3D);    
            Sensor stangle = new Sensor();
            stangle.Title = "Azimuth";
            stangle.Channel = 1;
            stangle.Order = 13;
            stangle.Guid = Guid.Parse("{c6b49319-62cd-4e24-9d3f-0be6afd5c100}");
            stangle.ValueUnitName = "Grad";
            stangle.ValueUnit = "°";
            stangle.ValueSymbol = "AZ";
            stangle.TypeBase = SensorTypesBase.Unknown;
            stangle.TypeDetail = SensorTypesDetail.Unknown;
            this.Sensors.Add(stangle);

            Sensor sat = new Sensor();
            sat.Title = "Sat in View";
            sat.Channel = 1;
            sat.Order = 14;
            sat.Guid = Guid.Parse("{3356b0eb-9084-4e7e-ac41-1fb15efbb580}");
            sat.ValueUnit = "#";
            sat.ValueSymbol = "SAT";
            sat.ValueType = typeof(int);
            sat.TypeBase = SensorTypesBase.Length;
            sat.TypeDetail = SensorTypesDetail.SatView;
            this.Sensors.Add(sat);
            Sensor temp = new Sensor();
            temp.Title = "Temperatur";
            temp.Channel = 1;
            temp.Order = 15;
            temp.Guid = Guid.Parse("{e9a57fd4-2963-4552-8b43-0e41a65b1463}");
            temp.ValueUnitName = "Celsius";
            temp.ValueUnit = "°C";
            temp.ValueSymbol = "T";
            temp.TypeBase = SensorTypesBase.Temperature;
            temp.TypeDetail = SensorTypesDetail.TempAir;
            this.Sensors.Add(temp);
            Sensor pre = new Sensor();
            pre.Title = "Pressure";
            pre.Channel = 1;
            pre.Order = 16;
            pre.Guid = Guid.Parse("{c9173dbf-46ed-47cf-b955-30a9bbc4278d}");
            pre.ValueUnitName = "Hekto Pascal";
            pre.ValueUnit = "hPa";
            pre.ValueSymbol = "P"; 
            pre.TypeBase = SensorTypesBase.AirPressure;
            pre.TypeDetail = SensorTypesDetail.Unknown;
            this.Sensors.Add(pre);      

            DsBinary binarySource;
            binarySource = new DsBinary
            {
                DataProcessorType = DataProcessorTypes.USER
            };
            // The USER processor type routes raw buffers to BinarySourceDataProcessor, which does
            // the package framing for this device.
            binarySource.CustomDataProcessor += new DsCore.CustomProcEventHandler(BinarySourceDataProcessor);
            Sources.Add(binarySource);
            this.SourceUsed = Sources[0];

            // One entry per channel. ConvertGraphicData and GetDatasetName index both lists with
            // 0.
            this.DatasetChange.Add(false);
            this.DatasetName.Add(null);

            CreateDataToMultiSql();
        }

        #endregion

        #region virtual functions

        /// <summary>
        /// Resets all decoding state for a new run. AktTime and LastTime become DateTime.MinValue,
        /// so no rows are flushed and no data is accepted until a GPS time arrives. The
        /// Double.MinValue sentinels make the next GPS sample count as the first one.
        /// </summary>
        public override bool ActionAfterStart()
        {
            AktTime = new DateTime();
            LastTime = new DateTime();
            Values = new List<Double?[]>();
            BaroCalibRead = false;
            BaroCalib = new int[11];

            heightLast = Double.MinValue;
            latLast = Double.MinValue;
            lonLast = Double.MinValue;
            latFirst = Double.MinValue;
            lonFirst = Double.MinValue;
            pogLast = 0;
            pthreeDLast = 0;
            // The first row written after a start gets the Break marker and the dataset name.
            DatasetChange[0] = true;

            return true;
        }

        public override bool PreCheckFile(string file)
        {
            return true;
        }

        public override void ActionBeforeStop()
        {            
        }

        /// <summary>
        /// Opens the batched insert with the Date column, the sixteen sensor columns and the two
        /// break columns. This order must match the row strings that ConvertGraphicData builds.
        /// </summary>
        public override void CreateDbMultiInsertStart(Int32 channelId)
        {
            StringBuilder s = new StringBuilder();
            s.Append("INSERT INTO ");
            s.Append(this.DbDataTableList[channelId]);
            s.Append(" (`Date`");
            s.Append(",`Longitude`,`Latitude`,`Altitude`,`Ascent`,`Heading`");
            s.Append(",`Course over ground`,`Speed over ground`,`Speed 3D`,`Path over ground`");
            s.Append(",`Path 3D`,`Distance from Start (horizontal)`,`Distance from Start 3D`");
            s.Append(",`Azimuth`,`Sat in View`,`Temperatur`,`Pressure`");
            s.Append(",`Break`,`BreakName`) VALUES ");
            this.DbDataMultiInsert[channelId].Begin(s.ToString());
        }

        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Validates a package and updates the shared state from it. A bad checksum, or a 64-byte
        /// package whose time bytes 4 to 7 are all zero, empties DataBinary, so CheckValidData
        /// later rejects it by length. 64-byte packages update Mask10 and AktTime, and 12-byte
        /// packages update Mask20.
        /// </summary>
        public override void HandleRawData(DataPackage dataPackage)
        {
            // Two running sums over bytes 2 to Length-3, each kept to 8 bits at the end. For
            // example, the bytes 1, 2, 3 give A = 1, 3, 6 and B = 1, 4, 10, so the last two bytes
            // must be 6 and 10.
            int valA = 0;
            int valB = 0;
            for (int i = 2; i < dataPackage.DataBinary.Length - 2; i++)
            {
                valA = valA + dataPackage.DataBinary[i];
                valB = valB + valA;
            }
            valA = valA & 0xff;
            valB = valB & 0xff;

            if (dataPackage.DataBinary[dataPackage.DataBinary.Length - 2] != valA || dataPackage.DataBinary[dataPackage.DataBinary.Length - 1] != valB)
            {
                Logger.Device.LogWarning("Flytrex - Checksum invalid : " + dataPackage.DataBinaryHex);
                dataPackage.DataBinary = new byte[0];
            }

            if (dataPackage.DataBinary.Length == 64 && dataPackage.DataBinary[4] == 0 && dataPackage.DataBinary[5] == 0 && dataPackage.DataBinary[6] == 0 && dataPackage.DataBinary[7] == 0)
            {
                Logger.Device.LogWarning("Flytrex - Checksum invalid : " + dataPackage.DataBinaryHex);
                dataPackage.DataBinary = new byte[0];
            }

            if (dataPackage.DataBinary.Length == 64)
            {
                // Byte 59 is read unmasked and becomes the mask for the rest of this package.
                // Fields decoded later from the same package therefore use the new mask.
                this.Mask10 = dataPackage.DataBinary[59];
                // Builds a little-endian 32-bit word from bytes 4 to 7 after XOR with Mask10.
                int rohTime = (dataPackage.DataBinary[7] ^ Mask10) * 256 * 256 * 256 + (dataPackage.DataBinary[6] ^ Mask10) * 256 * 256 + (dataPackage.DataBinary[5] ^ Mask10) * 256 + (dataPackage.DataBinary[4] ^ Mask10);
                // Bit fields, from the top bit down: year since 2000 (7 bits), month (4), day (5),
                // hour (4), minute (6) and second (6).
                long y = (rohTime & 0xFE000000) >> 25;
                y = y + 2000;
                long m = (rohTime & 0x1E00000) >> 21;
                long d = (rohTime & 0x1F0000) >> 16;
                long hh = (rohTime & 0xF000) >> 12;
                long mm = (rohTime & 0xFC0) >> 6;
                long ss = (rohTime & 0x3F);
                // Adds 24 to a 4-bit hour field above 7 and 16 otherwise, and AddHours lets the
                // result roll over into the following day. For example, a field of 3 gives 19:00
                // on the stated day, and a field of 9 gives 33 hours, which is 09:00 on the next
                // day.
                if (hh > 0x07)
                {
                    hh = hh + 24;
                }
                else
                {
                    hh = hh + 16;
                }
                AktTime = new DateTime((int)y, (int)m, (int)d).AddHours(hh).AddMinutes(mm).AddSeconds(ss);
            }

            if (dataPackage.DataBinary.Length == 12)
            {
                // Each bit of the mask is an XOR of selected bits of byte 8. For example, mb[0] is
                // bit 0 XOR bit 4 and mb[7] is bit 4 XOR bit 0. The eight bits are then packed
                // into Mask20, bit 0 first.
                byte[] mb = new byte[8];
                byte dat = dataPackage.DataBinary[8];
                mb[0] = (byte)((dat ^ (dat >> 4)) & 1);
                mb[1] = (byte)(((dat >> 1) ^ (dat >> 5)) & 1);
                mb[2] = (byte)(((dat >> 2) ^ (dat >> 6)) & 1);
                mb[3] = (byte)(((dat >> 3) ^ (dat >> 7) ^ dat) & 1);
                mb[4] = (byte)((dat >> 1) & 1);
                mb[5] = (byte)((dat >> 2) & 1);
                mb[6] = (byte)((dat >> 3) & 1);
                mb[7] = (byte)(((dat >> 4) ^ dat) & 1);
                this.Mask20 = (byte)(mb[0] ^ (mb[1] << 1) ^ (mb[2] << 2) ^ (mb[3] << 3) ^ (mb[4] << 4) ^ (mb[5] << 5) ^ (mb[6] << 6) ^ (mb[7] << 7));
            }
        }

        /// <summary>
        /// Accepts only the four framed package lengths. Packages emptied by HandleRawData fail
        /// here with length 0.
        /// </summary>
        public override bool CheckValidData(DataPackage dataPackage)
        {
            int[] validLen = { 64, 12, 28, 11};
            return validLen.Contains(dataPackage.DataBinary.Length);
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
        /// Filters by the message id in byte 2. A GPS package (0x10) needs at least 3 satellites
        /// and a masked fix type of 3. Compass (0x20) is accepted and 0x30 is rejected. Calibration
        /// (0x85) is accepted until it has been read, and barometer (0x86) only afterwards. Any
        /// accepted package is still held back until AktTime holds a decoded GPS time.
        /// </summary>
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            bool b;
            switch (dataPackage.DataBinary[2])
            {
                case 0x10:
                    // Byte 52 is read without the mask. The same byte is stored as the Sat in View
                    // value.
                    byte satcount = dataPackage.DataBinary[52];
                    byte fixtype = (byte)(dataPackage.DataBinary[54] ^ this.Mask10);

                    if (satcount < 3)
                    {
                        Logger.Device.LogVerbose("Flytrex - ignore Data - Sat Count to low : " + satcount);
                    }
                    if (fixtype != 3)
                    {
                        Logger.Device.LogVerbose("Flytrex - ignore Data - Bad FixType : " + fixtype);
                    }

                    b = (satcount >= 3 && fixtype == 3);
                    break;
                case 0x20:
                    b = true;
                    break;
                case 0x30:
                    b = false;
                    break;
                case 0x85:
                    b = (!this.BaroCalibRead);
                    break;
                case 0x86:
                    b = this.BaroCalibRead;
                    if (!this.BaroCalibRead)
                    {
                        Logger.Device.LogVerbose("Flytrex - ignore Data - Baro Calibration not available yet");
                    }
                    break;
                default:
                    Logger.Device.LogWarning("Flytrex - UNKNOWN DATA : " + dataPackage.DataBinaryHex);
                    b = false;
                    break;
            }

            if (b)
            {
                b = (this.AktTime != DateTime.MinValue);
                if (!b)
                {
                    Logger.Device.LogWarning("Flytrex - ignore Data - Waiting for first GPS data package");
                }                
            }
            return b;
        }

        public override void PreConvert(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Reports the pending break flag. It is cleared only when ConvertGraphicData writes the
        /// first row of a new dataset.
        /// </summary>
        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            if (DatasetChange[0])
            {
                Logger.Device.LogVerbose("Flytrex - New Dataset on Channel 1");
            }

            return DatasetChange[0];
        }

        /// <summary>
        /// Names the dataset from the source file name and the current GPS time. For example, a
        /// file "flight1.bin" with AktTime 5 March 14:20 gives "flight1 (05.03 14:20)".
        /// </summary>
        public override void GetDatasetName(DataPackage dataPackage)
        {
            if (DatasetChange[0])
            {
                String str = System.IO.Path.GetFileNameWithoutExtension(((DsBinary)this.SourceUsed).FileName);
                DatasetName[0] = String.Format("{0} ({1:dd.MM HH:mm})", str, this.AktTime);
            }
        }

        /// <summary>
        /// GPS, compass and barometer packages produce rows. Calibration packages are handled by
        /// ConvertNoGraphic.
        /// </summary>
        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {            
            int[] validdCmds = { 0x10, 0x20, 0x86 };

            return validdCmds.Contains(dataPackage.DataBinary[2]);
        }

        /// <summary>
        /// Decodes one package into a row of Values, then flushes pending rows whenever AktTime has
        /// moved on since the last call. A GPS package also updates the running totals that the
        /// next GPS package continues from.
        /// </summary>
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            int val;

            if (dataPackage.DataBinary[2] == 0x10)
            {
                #region value conversion GPS
                // Little-endian 32-bit fields unmasked with Mask10. In the default unchecked
                // context a top byte of 0x80 or more wraps the int negative, so the fields read as
                // signed values. Longitude is in units of 1e-7 degrees: 85000000 becomes 8.5.
                val = (dataPackage.DataBinary[11] ^ this.Mask10) * 256 * 256 * 256 + (dataPackage.DataBinary[10] ^ this.Mask10) * 256 * 256 + (dataPackage.DataBinary[9] ^ this.Mask10) * 256 + (dataPackage.DataBinary[8] ^ this.Mask10);
                Double lon = ((double)val) / 10000000;
                val = (dataPackage.DataBinary[15] ^ this.Mask10) * 256 * 256 * 256 + (dataPackage.DataBinary[14] ^ this.Mask10) * 256 * 256 + (dataPackage.DataBinary[13] ^ this.Mask10) * 256 + (dataPackage.DataBinary[12] ^ this.Mask10);
                Double lat = ((double)val) / 10000000;
                val = (dataPackage.DataBinary[19] ^ this.Mask10) * 256 * 256 * 256 + (dataPackage.DataBinary[18] ^ this.Mask10) * 256 * 256 + (dataPackage.DataBinary[17] ^ this.Mask10) * 256 + (dataPackage.DataBinary[16] ^ this.Mask10);
                // Altitude in thousandths, so 123456 becomes 123.456 m.
                Double alt = ((double)val) / 1000;

                val = (dataPackage.DataBinary[35] ^ this.Mask10) * 256 * 256 * 256 + (dataPackage.DataBinary[34] ^ this.Mask10) * 256 * 256 + (dataPackage.DataBinary[33] ^ this.Mask10) * 256 + (dataPackage.DataBinary[32] ^ this.Mask10);
                // Velocity components in hundredths. They are scaled by 3.6 below into the km/h
                // speed columns.
                Double gspeedX = ((double)val) / 100;
                val = (dataPackage.DataBinary[39] ^ this.Mask10) * 256 * 256 * 256 + (dataPackage.DataBinary[38] ^ this.Mask10) * 256 * 256 + (dataPackage.DataBinary[37] ^ this.Mask10) * 256 + (dataPackage.DataBinary[36] ^ this.Mask10);
                Double gspeedY = ((double)val) / 100;
                val = (dataPackage.DataBinary[43] ^ this.Mask10) * 256 * 256 * 256 + (dataPackage.DataBinary[42] ^ this.Mask10) * 256 * 256 + (dataPackage.DataBinary[41] ^ this.Mask10) * 256 + (dataPackage.DataBinary[40] ^ this.Mask10);
                Double gspeedZ = ((double)val) / 100;

                int info = dataPackage.DataBinary[52];
                #endregion
                #region calculations

                Double ascent;
                // On the first GPS sample heightLast still holds the Double.MinValue sentinel, so
                // ascent starts at 0. Each later sample adds its altitude step. For example,
                // altitudes 100, 103 and 101 give ascents 0, 3 and 1.
                if (this.heightLast < -99999)
                {
                    ascent = 0;
                }
                else
                {
                    ascent = alt - this.heightLast + ascentLast;
                }

                // Course from the two horizontal velocity components, moved into 0 to 360 degrees.
                // X = 0 and Y = -5 give -90, which becomes 270.
                double heading = Math.Atan2(gspeedY, gspeedX) * 180 / Math.PI;
                if (heading < 0)
                {
                    heading = heading + 360;
                }

                // The horizontal speed and the 3D speed, both in km/h. They fill the Speed over
                // ground and Speed 3D slots, while heading fills Course over ground.
                double speedOverGround = Math.Sqrt(gspeedX * gspeedX + gspeedY * gspeedY) * 3.6;
                // X = 3 and Y = 4 give 5, or 18 km/h horizontally. A Z of 12 would give 13, or
                // 46.8 km/h in 3D.
                double speed3D = Math.Sqrt(Math.Pow(gspeedX, 2) + Math.Pow(gspeedY, 2) + Math.Pow(gspeedZ, 2)) * 3.6;

                double pog;
                if (this.latLast < -99999)
                {
                    pog = 0;
                }
                else
                {
                    // Adds the ellipsoid distance in metres from the previous fix to the running
                    // path.
                    pog = DistanceWgs84Km(this.latLast, this.lonLast, lat, lon) * 1000 + pogLast;
                }

                double pthreeD;
                if (this.latLast < -99999)
                {
                    pthreeD = 0;
                }
                else
                {
                    double pog2D = DistanceWgs84Km(this.latLast, this.lonLast, lat, lon) * 1000;
                    // Each 3D step combines the horizontal step with the altitude change, and the
                    // steps are summed into the running total.
                    pthreeD = Math.Sqrt(Math.Pow(pog2D, 2) + Math.Pow(alt - this.heightLast, 2)) + pthreeDLast;
                }

                // The first GPS fix after a start becomes the reference point for distance and
                // azimuth.
                if (this.latLast < -99999)
                {
                    latFirst = lat;
                    lonFirst = lon;
                }

                double dst;
                if (this.latLast < -99999)
                {
                    dst = 0;
                }
                else
                {
                    dst = DistanceWgs84Km(latFirst, lonFirst, lat, lon) * 1000;
                }
                // Uses ascent, the height above the first fix, as the vertical leg. For example,
                // dst 40 and ascent 30 give 50.
                double dst3D = Math.Sqrt(Math.Pow(dst, 2) + Math.Pow(ascent, 2));

                double az;
                if (this.latLast < -99999)
                {
                    az = 0;
                }
                else
                {
                    az = Azimuth(latFirst, lonFirst, lat, lon);
                }
                #endregion

                // Column order follows the sensor Order values and the insert column list.
                // Heading, temperature and pressure are left null because other package types
                // supply them.
                Values.Add(new Double?[16]
                {
                    lon,                     // 0  - Longitude
                    lat,                     // 1  - Latitude
                    alt,                     // 2  - Altitude
                    ascent,                  // 3  - Asc
                    null,                    // 4  - Heading
                    heading,                 // 5  - cog
                    speedOverGround,                     // 6  - sog
                    speed3D,                     // 7  - sog 3d
                    pog,                     // 8  - path
                    pthreeD,                 // 9  - path 3d
                    dst,                     // 10 - dst from start
                    dst3D,                   // 11 - dst from start 3d
                    az,                      // 12 - Angle
                    (double)info,            // 13 - SatInView - Zusatzbyte
                    null,                    // 14 - Barotemp
                    null                     // 15 - BaroBitMessure
                });
                // These values feed the next GPS sample's steps and running totals.
                this.latLast = lat;
                this.lonLast = lon;
                this.heightLast = alt;
                this.ascentLast = ascent;
                this.pogLast = pog;
                this.pthreeDLast = pthreeD;
            }

            if (dataPackage.DataBinary[2] == 0x20)
            {
                byte[] mb = new byte[2];
                // Bytes 4 to 7 hold two 16-bit compass values unmasked with Mask20. BitConverter
                // reads them in the machine's byte order, so on little-endian hosts the lower byte
                // comes first.
                mb[0] = (byte)(dataPackage.DataBinary[4] ^ this.Mask20);
                mb[1] = (byte)(dataPackage.DataBinary[5] ^ this.Mask20);
                Int16 headX = BitConverter.ToInt16(mb, 0);
                mb[0] = (byte)(dataPackage.DataBinary[6] ^ this.Mask20);
                mb[1] = (byte)(dataPackage.DataBinary[7] ^ this.Mask20);
                Int16 headY = BitConverter.ToInt16(mb, 0);


                // Y is negated before atan2 and the result is moved into 0 to 360 degrees. For
                // example, X = 0 and Y = 100 give -90, which becomes 270.
                double heading = Math.Atan2((double)-headY, (double)headX);

                heading = (heading * 180 / 3.14159265358979);
                if (heading < 0)
                {
                    heading = heading + 360;
                }

                Values.Add(new Double?[16]
                {
                    null,                    // 0  - Longitude
                    null,                    // 1  - Latitude
                    null,                    // 2  - Altitude
                    null,                    // 3  - Asc
                    heading,                 // 4  - Heading
                    null,                    // 5  - cog
                    null,                    // 6  - sog
                    null,                    // 7  - sog 3d
                    null,                    // 8  - path
                    null,                    // 9  - path 3d
                    null,                    // 10 - dst from start
                    null,                    // 11 - dst from start 3d
                    null,                    // 12 - Azimuth
                    null,                    // 13 - Zusatzbyte
                    null,                    // 14 - Barotemp
                    null                     // 15 - BaroBitMessure
                });
            }

            if (dataPackage.DataBinary[2] == 0x86)
            {
                #region value conversion airpressure

                // The raw reading is big-endian in bytes 4 and 5. The formulas below combine it
                // with the calibration words to derive B5, and B5 gives a temperature in °C.
                int UP = dataPackage.DataBinary[4] * 256 + dataPackage.DataBinary[5];
                double X1 = (UP - this.BaroCalib[5]) * this.BaroCalib[4] / Math.Pow(2, 15);
                double X2 = this.BaroCalib[9] * Math.Pow(2, 11) / (X1 + this.BaroCalib[10]);
                double B5 = X1 + X2;
                double T = (B5 + 8) / (Math.Pow(2, 4)) / 10;
                // Byte 8 is the XLSB and adds a fraction of one unit.
                double UT = dataPackage.DataBinary[6] * 256 + dataPackage.DataBinary[7] + dataPackage.DataBinary[8] / 256.0;
                double TM = B5 - 4000;
                double X3 = this.BaroCalib[7] * (TM * TM / Math.Pow(2, 12)) / Math.Pow(2, 11);
                double X4 = this.BaroCalib[1] * TM / Math.Pow(2, 11);
                double X5 = X3 + X4;
                // D2 is subtracted from the reading and scaled into B7. B6 and the correction
                // terms then give P, which is divided by 100 for the hPa column.
                double D2 = (this.BaroCalib[0] * 4 + X5 + 2) / 4;

                double X6 = this.BaroCalib[2] * TM / Math.Pow(2, 13);
                double X7 = this.BaroCalib[6] * (TM * TM / Math.Pow(2, 12)) / Math.Pow(2, 16);
                double X8 = (X6 + X7 + 2) / Math.Pow(2, 2);
                double X9 = this.BaroCalib[3] * (X8 + 32768) / Math.Pow(2, 15);
                double B7 = (UT - D2) * 50000;
                double B6 = (B7 < 2147483648) ? B7 * 2 / X9 : B7 / X9 * 2;
                double XB = (B6 / Math.Pow(2, 8) * (B6 / Math.Pow(2, 8)));
                double XE = XB * 3038 / Math.Pow(2, 16);
                double XF = -7357 * B6 / Math.Pow(2, 16);
                double P = B6 + (XE + XF + 3791) / Math.Pow(2, 4);
                double Pp = P / 100;

                Values.Add(new Double?[16]
                {
                    null,                    // 0  - Longitude
                    null,                    // 1  - Latitude
                    null,                    // 2  - Altitude
                    null,                    // 3  - Asc
                    null,                    // 4  - Heading
                    null,                    // 5  - cog
                    null,                    // 6  - sog
                    null,                    // 7  - sog 3d
                    null,                    // 8  - path
                    null,                    // 9  - path 3d
                    null,                    // 10 - dst from start
                    null,                    // 11 - dst from start 3d
                    null,                    // 12 - Angle
                    null,                    // 13 - Zusatzbyte
                    T,                       // 14 - Temp
                    Pp                       // 15 - Pressure
                });

                #endregion
            }

            // A change of AktTime marks a new burst. For example, LastTime 12:00:00, AktTime
            // 12:00:01 and five rows give 250 ms spacing, so rows 0 to 3 get 0, 250, 500 and 750
            // ms. Row 4, which came in with the new time, stays for the next burst. With only one
            // row the loop runs zero times. The first burst after a start is not flushed because
            // LastTime is still MinValue.
            if (AktTime != LastTime && LastTime != DateTime.MinValue)
            {
                double msPerBurst = (AktTime - LastTime).TotalMilliseconds;
                double msPerValues = msPerBurst / (this.Values.Count - 1);

                for (int i = 0; i < this.Values.Count - 1; i++)
                {
                    // Each row string starts with a comma, then holds the 16 values quoted with
                    // en-GB formatting (a point as decimal separator) or NULL, then the two break
                    // columns.
                    StringBuilder str = new StringBuilder();
                    str.Append(",");
                    for (int a = 0; a < 16; a++)
                    {
                        if (Values[i][a].HasValue)
                        {
                            str.Append("'" + ((double)Values[i][a]).ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                        }
                        else
                        {
                            str.Append("NULL,");
                        }
                    }

                    // Only the first row written after a dataset change carries '1' and the name,
                    // with single quotes doubled for SQL. Every later row gets NULL,NULL.
                    if (DatasetChange[0])
                    {
                        str.Append("'1','" + (DatasetName[0] ?? String.Empty).Replace("'", "''") + "'");
                        DatasetChange[0] = false;
                    }
                    else
                    {
                        str.Append("NULL,NULL");
                    }

                    this.DbDataMultiInsert[0].AddTimeValue(LastTime.AddMilliseconds(msPerValues * i));
                    this.DbDataMultiInsert[0].AddValues(str.ToString());
                }
                // Keeps only the newest row, whose timestamp is the start of the next burst.
                this.Values.RemoveRange(0, Values.Count - 1);
            }

            // Updated after every package, so the next time change is measured from this one.
            LastTime = AktTime;
        }

        /// <summary>
        /// Reads the first calibration package into BaroCalib as big-endian words and then ignores
        /// further ones. Words 1, 2, 8 and 9 have 65536 subtracted whatever their raw value, so
        /// they are stored as negative numbers.
        /// </summary>
        public override void ConvertNoGraphic(DataPackage dataPackage)
        {
            if (!BaroCalibRead)
            {
                if (dataPackage.DataBinary[2] == 0x85)
                {
                    BaroCalib[0] = dataPackage.DataBinary[4] * 256 + dataPackage.DataBinary[5];
                    BaroCalib[1] = dataPackage.DataBinary[6] * 256 + dataPackage.DataBinary[7] - 65536;
                    BaroCalib[2] = dataPackage.DataBinary[8] * 256 + dataPackage.DataBinary[9] - 65536;
                    BaroCalib[3] = dataPackage.DataBinary[10] * 256 + dataPackage.DataBinary[11];
                    BaroCalib[4] = dataPackage.DataBinary[12] * 256 + dataPackage.DataBinary[13];
                    BaroCalib[5] = dataPackage.DataBinary[14] * 256 + dataPackage.DataBinary[15];
                    BaroCalib[6] = dataPackage.DataBinary[16] * 256 + dataPackage.DataBinary[17];
                    BaroCalib[7] = dataPackage.DataBinary[18] * 256 + dataPackage.DataBinary[19];
                    BaroCalib[8] = dataPackage.DataBinary[20] * 256 + dataPackage.DataBinary[21] - 65536;
                    BaroCalib[9] = dataPackage.DataBinary[22] * 256 + dataPackage.DataBinary[23] - 65536;
                    BaroCalib[10] = dataPackage.DataBinary[24] * 256 + dataPackage.DataBinary[25];
                    this.BaroCalibRead = true;
                }
            }
        }

        public override void PostConvert(DataPackage dataPackage)
        {
        }

        public override void HandleNoLogData(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Empty packages were already logged by HandleRawData when they were cleared, so only
        /// non-empty packages of an unexpected length are reported here.
        /// </summary>
        public override void HandleInvalidData(DataPackage dataPackage)
        {
            if (dataPackage.DataBinary.Length > 0)
            {
                Logger.Device.LogWarning("Flytrex - Length invalid : " + dataPackage.DataBinaryHex);
            }            
        }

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

        #region datachecks

        /// <summary>
        /// Scans the whole buffer for frames that start with 0x55 0xAA followed by an id and a
        /// length byte. A frame counts only when the next 0x55 0xAA header begins right after it,
        /// which confirms its length. Matches are copied into packages and queued. The buffer is
        /// emptied at the end, so bytes not taken into a package, including a last frame with no
        /// header after it, are not kept for the next call.
        /// </summary>
        private void BinarySourceDataProcessor(Object sender, ProcessorEventArgs e)
        {
            if (e.Data.RestDataBinary.Length == 0) return;

            //Loop through the data buffer to find valid packages 
            for (int i = 0; i < e.Data.RestDataBinary.Count(); i++)
            {
                //flag to identify which package you found
                int goodFlag = 0;

                //check if a baro message is in the buffer (11 bytes)
                if (e.Data.RestDataBinary.Count() - 13 >= i)
                {
                    if (e.Data.RestDataBinary[i] == 0x55
                        && e.Data.RestDataBinary[i + 1] == 0xAA
                        && e.Data.RestDataBinary[i + 2] == 0x86
                        && e.Data.RestDataBinary[i + 3] == 5
                        && e.Data.RestDataBinary[i + 11] == 0x55
                        && e.Data.RestDataBinary[i + 12] == 0xAA)
                    {
                        goodFlag = 11;
                    }
                }

                //check if a compass message is in the buffer (12 bytes)
                if (e.Data.RestDataBinary.Count() - 14 >= i && goodFlag == 0)
                {
                    if (e.Data.RestDataBinary[i] == 0x55
                        && e.Data.RestDataBinary[i + 1] == 0xAA
                        && e.Data.RestDataBinary[i + 2] == 0x20
                        && e.Data.RestDataBinary[i + 3] == 6
                        && e.Data.RestDataBinary[i + 12] == 0x55
                        && e.Data.RestDataBinary[i + 13] == 0xAA)
                    {
                        goodFlag = 12;
                    }
                }

                //check if a calibration message is in the buffer (28 bytes)
                if (e.Data.RestDataBinary.Count() - 30 >= i && goodFlag == 0)
                {
                    if (e.Data.RestDataBinary[i] == 0x55
                        && e.Data.RestDataBinary[i + 1] == 0xAA
                        && e.Data.RestDataBinary[i + 2] == 0x85
                        && e.Data.RestDataBinary[i + 3] == 22
                        && e.Data.RestDataBinary[i + 28] == 0x55
                        && e.Data.RestDataBinary[i + 29] == 0xAA)
                    {
                        goodFlag = 28;
                    }
                }

                //check if a gps/vel/head message is in the buffer (64 bytes)
                if (e.Data.RestDataBinary.Count() - 66 >= i && goodFlag == 0)
                {
                    if (e.Data.RestDataBinary[i] == 0x55
                        && e.Data.RestDataBinary[i + 1] == 0xAA
                        && e.Data.RestDataBinary[i + 2] == 0x10
                        && e.Data.RestDataBinary[i + 3] == 58
                        && e.Data.RestDataBinary[i + 64] == 0x55
                        && e.Data.RestDataBinary[i + 65] == 0xAA)
                    {
                        goodFlag = 64;
                    }
                }

                //if a package is identified, take it out of the buffer, convert it and put it in the in queue
                if (goodFlag != 0)
                {
                    DataPackage dataPackage = new DataPackage
                    {
                        ReceiveTime = DateTime.Now,
                        DataType = DataType.Binary,
                        DataDirection = DataDirection.RX
                    };

                    MemoryStream mem = new MemoryStream();

                    // Copies goodFlag bytes starting at the header, so each package includes its
                    // header, id, length byte and the two checksum bytes at the end.
                    mem.Write(e.Data.RestDataBinary, i, goodFlag);

                    dataPackage.DataBinary = mem.ToArray();
                    dataPackage.DataString = string.Empty;


                    if (Logger.LogDataReceived)
                    {
                        Logger.FileBinary.LogDebug("Received : (Size:{1,2}) {0}", string.Concat(dataPackage.DataBinary.Select(b => b.ToString("X2") + " ")), dataPackage.DataBinary.Length);
                     }

                    // Output to LogWindow
                    if (e.OnLogDeviceMonitor != null)
                    {
                        DataLogEventArgs dataLog = new DataLogEventArgs(dataPackage.ReceiveTime, dataPackage.DataString, null, DataLogEventArgs.DataFlows.Received);
                        e.OnLogDeviceMonitor(null, dataLog);
                    }

                    // In terminal mode packages are logged but not queued for decoding.
                    if (!e.TerminalMode)
                    {
                        e.InQueue.Enqueue(dataPackage);
                    }
                }
            }
            e.Data.RestDataBinary = new byte[] { };
        }

        #endregion

        #region helper functions

        static private Double Rad2Deg(Double rad)
        {
            return rad / Math.PI * 180;
        }

        static private Double Deg2Rad(Double deg)
        {
            return deg * Math.PI / 180;
        }
        /// <summary>
        /// Ellipsoid distance in kilometres on WGS-84 (equatorial radius a, flattening f) from
        /// half-sums and half-differences of the coordinates. Identical points make ff nearly 0.
        /// The early return then gives 0 and avoids dividing by ff when computing h.
        /// </summary>
        private Double DistanceWgs84Km(Double latA, Double lonA, Double latB, Double lonB)
        {
            //WGS - 84
            double a = 6378.137;  // km Equator
            double f = 0.0033528106647474805;  // flattening

            double s;
            double d;
            double e;
            double q;
            double r;
            double c1;
            double c2;

            double ff;
            double hh;

            s = (latA + latB) / 2;
            d = (latA - latB) / 2;
            e = (lonA - lonB) / 2;

            s = Deg2Rad(s);
            d = Deg2Rad(d);
            e = Deg2Rad(e);

            r = Math.Sin(d) * Math.Sin(d) * Math.Cos(e) * Math.Cos(e) + Math.Cos(s) * Math.Cos(s) * Math.Sin(e) * Math.Sin(e);
            q = Math.Cos(d) * Math.Cos(d) * Math.Cos(e) * Math.Cos(e) + Math.Sin(s) * Math.Sin(s) * Math.Sin(e) * Math.Sin(e);

            ff = Math.Atan(Math.Sqrt(r / q));

            c1 = 2 * ff * a;
            if (Math.Abs(ff) < 1E-10)
            {
                return 0;
            }
            var h = Math.Sqrt(r * q) / ff;
            c2 = (3 * h - 1) / (2 * q);
            hh = (3 * h + 1) / (2 * r);

            // A spherical distance of 2·ff·a, corrected by flattening terms that depend on the
            // mean latitude s and half-difference d.
            return c1 * (1 + f * c2 * Math.Sin(s) * Math.Sin(s) * Math.Cos(d) * Math.Cos(d) - f * hh * Math.Cos(s) * Math.Cos(s) * Math.Sin(d) * Math.Sin(d));
        }

        /// <summary>
        /// Initial bearing in degrees, from 0 to 360 clockwise from north, from point A to point B.
        /// For example, B due north of A gives 0, and B due east along the equator gives 90.
        /// </summary>
        private Double Azimuth(Double latA, Double lonA, Double latB, Double lonB)
        {                 
            Double a = Deg2Rad(latA);
            Double a2 = Deg2Rad(lonA);
            Double b = Deg2Rad(latB);
            Double b2 = Deg2Rad(lonB);

            // c is the cosine of the central angle. The atan plus the c < 0 correction recovers
            // that angle over the full 0 to π range.
            Double c = Math.Cos(a2 - b2) * Math.Cos(a) * Math.Cos(b) + Math.Sin(a) * Math.Sin(b);
            Double c2 = Math.Atan(Math.Abs(Math.Sqrt(1 - c * c) / c));
            if (c < 0)
            {
                c2 = 3.14159265358979 - c2;
            }

            Double d = Math.Sin(b2 - a2) * Math.Cos(b) * Math.Cos(a);
            c = Math.Sin(b) - Math.Sin(a) * Math.Cos(c2);
            // The atan of the ratio gives 0 to π/2. The c < 0 and d < 0 checks put the angle in
            // the correct quadrant, and a negative result is then shifted into 0 to 2π.
            Double d2 = Math.Atan(Math.Abs(d / c));
            if (c < 0)
            {
                d2 = 3.14159265358979 - d2;
            }
            if (d < 0)
            {
                d2 = -d2;
            }
            if (d2 < 0)
            {
                d2 = d2 + 2 * 3.14159265358979;
            }
            return Rad2Deg(d2);
        }

        #endregion
    }
}
