using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

using Gurock.SmartInspect;
using LvLogger;
using SolsaFen.Device;
using SyleNo;


namespace Eagletree
{
    /// <summary>
    /// Reads eLogger text logs line by line through the DsFile engine and writes one insert row per
    /// data line on channel 0. A file has header lines (model name, then dataset names paired with
    /// start indices), a title line beginning with "milliseconds", and space-separated data lines.
    /// </summary>
    public class ELogger : DeviceBase
    {
        /// <summary>
        /// Only V3Fdr, V4Fdr and V4Cdr are converted. The other values make ConvertGraphicData log
        /// a warning and add no row.
        /// </summary>
        enum FileTypes
        {
            UnknownLogger = 0,
            V3Bdr,
            V3Cdr,
            V3Fdr,
            V4Bdr,
            V4Cdr,
            V4Fdr
        };

        /// <summary>
        /// Set from the file extension and the column count of the title line. Until then it is
        /// UnknownLogger.
        /// </summary>
        FileTypes FileType { get; set; }

        /// <summary>
        /// Incremented for every line passed to CheckValidData, valid or not. Before the title line
        /// it is the 1-based line number. After it, it is the 0-based number of the lines following
        /// the title line, which is what DatasetStartIdx is compared with.
        /// </summary>
        int LineCounter { get; set; }
        string ModelName { get; set; }
        /// <summary>
        /// Zero-based positions after the title line where a new dataset begins, matched against
        /// LineCounter. Kept index-aligned with DatasetNames.
        /// </summary>
        List<int> DatasetStartIdx { get; set; }
        List<string> DatasetNames { get; set; }
        /// <summary>
        /// 0001-01-01 00:00 means no date read yet. The first converted data line replaces it, and
        /// later lines keep it.
        /// </summary>
        DateTime StartDate { get; set; }
        /// <summary>
        /// False up to the title line. It decides IsHeader and gates CheckValidLogData.
        /// </summary>
        bool TitleLineDetected { get; set; }
        string FileExtension { get; set; }

        public ELogger(string connStrinng, bool enumSource)
            : base(connStrinng)
        {
			// Setup LogView Special Device SDK components
			this.Title = "eLogger";								// Title of the device
			this.Guid = Guid.Parse("{53df47f5-163b-40bf-8f9b-91b89ddd8208}");		// Unique GUID
			this.Version = "1.0";								// Version format x.xxx.xxx.xxx
			this.LastUpdated = null;							// Date when device (driver) updated
			this.Developer = "Alex Example";					// Name of the developer
			this.WebLink = "";									// Link to developer information
			this.Status = null;									// Current development status

            this.Description =
                "EagleTree eLogger Logfile decoding (for Version V3, V4).\r\n Supported files : CRD, FDR, BDR";			// Description of the device
			this.Vendor = "EagleTree";							// Vendor manufacturing device
			this.VendorLink = "http://www.eagletreesystems.com/";	// Link to vendor trother
			this.DeviceLink = "";				// Link to a page about the device
			this.WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";		// URL which provides a device PNG file
			this.Image = Properties.Resources.eLoggerV4;							// Device picture

			// Meta tags (used to search within Virtual Logger Database)
            this.MetaTags = new List<string> { "Alex", "eLogger", "EagleTree" };

			// Location info
            this.LocationName = string.Empty;						// Name of the place where the physical device is located
            this.LocationPhysical = true;							// Information about device (true for live devices, false for none-live devices)
            this.LocationOutdoor = false;							// Flag if device is located outside or not
            this.LocationStatic = true;							// Flag if device is static or dyamic (moving)

			// Set default values (will be overwritten by dynamically by GPS coordinates)
			this.LocationLatitude = 0;								// Default latitude
			this.LocationLongitude = 0;								// Default longitude
			this.LocationElevation = 0;								// Default elevation (altitude)

			// Waypoints along the tracks
            this.LocationWaypoints = new List<object>();

			// Number of channels
            this.ChannelCount = 1;

			// Sensor details
            this.Sensors = new List<Sensor>();

			// Data sources
            this.Sources = new List<DsCore>();

            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "Altitude",							// Title
					Channel = 1,									// Which channel
                    Order = 1,										// Device channel order levels
                    Guid = Guid.Parse("f92e4805-df70-4b20-b640-50aa0fae558a"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
                    ValueUnitName = "Altitude",						// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "m",								// Value unit
					ValueSymbol = "h",							// Value symbol

                    TypeBase = SolsaFen.Device.SensorTypesBase.Altitude,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Undefined,

					});

            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "Airspeed",							// Title
					Channel = 1,									// Which channel
                    Order = 2,										// Device channel order levels
                    Guid = Guid.Parse("11da79d4-ea17-48aa-843f-0d37c91fb54f"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
                    ValueUnitName = "Airspeed",						// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "km/h",							// Value unit
					ValueSymbol = "V",							// Value symbol

                    TypeBase = SolsaFen.Device.SensorTypesBase.Speed,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Speed_AirSpeed,

					});

            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "Servo Current",					// Title
					Channel = 1,									// Which channel
                    Order = 3,										// Device channel order levels
                    Guid = Guid.Parse("9c449561-1e57-43f8-9421-a8ede2782f9a"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
                    ValueUnitName = "Servo Current",				// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "A",								// Value unit
					ValueSymbol = "I",							// Value symbol

                    TypeBase = SolsaFen.Device.SensorTypesBase.Current,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Undefined,

					});

            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "Throttle",							// Title
					Channel = 1,									// Which channel
                    Order = 4,										// Device channel order levels
                    Guid = Guid.Parse("824cd8aa-9d86-4cb5-aad7-d5ad858fde12"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
                    ValueUnitName = "Throttle",						// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "%",								// Value unit
					ValueSymbol = "THR",							// Value symbol

                    TypeBase = SolsaFen.Device.SensorTypesBase.Pressure,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Undefined,

					});

            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "Pack Voltage",						// Title
					Channel = 1,									// Which channel
                    Order = 5,										// Device channel order levels
                    Guid = Guid.Parse("dbdf55c2-1c97-4021-9c2e-b159a6f75da3"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
                    ValueUnitName = "PackVolt",						// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "V",								// Value unit
					ValueSymbol = "U",							// Value symbol

                    TypeBase = SolsaFen.Device.SensorTypesBase.Voltage,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Voltage_Power,

					});

            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "Amps",								// Title
					Channel = 1,									// Which channel
                    Order = 6,										// Device channel order levels
                    Guid = Guid.Parse("f45034de-b8c4-49f6-94df-724e6159b2d4"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
                    ValueUnitName = "Amps",							// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "A",								// Value unit
					ValueSymbol = "I",							// Value symbol

                    TypeBase = SolsaFen.Device.SensorTypesBase.Current,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Current_Strength,

					});

            // Temp 1 to 3 share OneAxisGroup 1. The axis name is set only on this first member.
            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "Temp 1",							// Title
					Channel = 1,									// Which channel
                    Order = 7,										// Device channel order levels
                    Guid = Guid.Parse("e9702e94-48d7-4fc6-bc81-fa4a1ab9af43"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
                    ValueUnitName = "Temp1",							// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "°C",								// Value unit
					ValueSymbol = "T1",							// Value symbol

					OneAxisName = "Temp 1-3",
					OneAxisGroup = 1,

                    TypeBase = SolsaFen.Device.SensorTypesBase.Temperature,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Temperature_Coolant,

					});

            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "Temp 2",							// Title
					Channel = 1,									// Which channel
                    Order = 8,										// Device channel order levels
                    Guid = Guid.Parse("e906691f-921c-4cf2-abab-1576ce81d3b3"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
                    ValueUnitName = "Temp2",							// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "°C",								// Value unit
					ValueSymbol = "T2",							// Value symbol

					OneAxisGroup = 1,

                    TypeBase = SolsaFen.Device.SensorTypesBase.Temperature,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Temperature_Coolant,

					});

            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "Temp 3",							// Title
					Channel = 1,									// Which channel
                    Order = 9,										// Device channel order levels
                    Guid = Guid.Parse("79c5063e-b4a4-46db-ad42-8f644dd90d20"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
                    ValueUnitName = "Temp3",							// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "°C",								// Value unit
					ValueSymbol = "T3",							// Value symbol

					OneAxisGroup = 1,

                    TypeBase = SolsaFen.Device.SensorTypesBase.Temperature,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Temperature_Coolant,

					});

            // RPM 1 and 2 share OneAxisGroup 2. The axis name is set only on this first member.
            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "RPM 1",							// Title
					Channel = 1,									// Which channel
                    Order = 10,										// Device channel order levels
                    Guid = Guid.Parse("82d6adc6-56f8-4a8a-af97-9a5d3019d390"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
                    ValueUnitName = "RPM",							// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "1/min",							// Value unit
					ValueSymbol = "",							// Value symbol

					OneAxisName = "RPM 1-2",
					OneAxisGroup = 2,

                    TypeBase = SolsaFen.Device.SensorTypesBase.Rpm,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Rpm_Wheel,

				});

            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "RPM 2",					// Title
					Channel = 1,									// Which channel
                    Order = 11,										// Device channel order levels
                    Guid = Guid.Parse("c482878a-b4db-48ed-b6d7-7763a939f056"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
                    ValueUnitName = "RPM2",						// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "1/min",							// Value unit
					ValueSymbol = "",							// Value symbol

					OneAxisGroup = 2,

                    TypeBase = SolsaFen.Device.SensorTypesBase.Rpm,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Rpm_Wheel,
					});

            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "GPS Latitude",						// Title
					Channel = 1,									// Which channel
                    Order = 12,										// Device channel order levels
                    Guid = Guid.Parse("e9a232c1-1739-452b-b7d5-657b0e2529f2"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
                    ValueUnitName = "GPSLat",					// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "°",							// Value unit
					ValueSymbol = "",							// Value symbol

                    TypeBase = SolsaFen.Device.SensorTypesBase.Position,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Position_Latitude,

					});

            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "GPS Longitude",						// Title
					Channel = 1,									// Which channel
                    Order = 13,										// Device channel order levels
                    Guid = Guid.Parse("68d20c22-7ad6-4544-a143-cb741dde23a2"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
                    ValueUnitName = "GPSLon",					// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "°",							// Value unit
					ValueSymbol = "",							// Value symbol

                    TypeBase = SolsaFen.Device.SensorTypesBase.Position,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Position_Longitude,
					});

            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "GPS Altitude",				// Title
					Channel = 1,									// Which channel
                    Order = 14,										// Device channel order levels
                    Guid = Guid.Parse("cd43da28-3e7e-46aa-a045-c7f4c721cb96"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
                    ValueUnitName = "GPSAlt",					// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "m",								// Value unit
					ValueSymbol = "h",							// Value symbol

                    TypeBase = SolsaFen.Device.SensorTypesBase.Position,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Altitude_Gps,
					});

            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "GPS Speed",							// Title
					Channel = 1,									// Which channel
                    Order = 15,										// Device channel order levels
                    Guid = Guid.Parse("69dcdad3-8de6-4c0a-88fe-3d7484e4832b"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
                    ValueUnitName = "GPSSpeed",						// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "m/s",							// Value unit
					ValueSymbol = "",							// Value symbol

                    TypeBase = SolsaFen.Device.SensorTypesBase.Position,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Speed_Gps,
					});

            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "GPS Course",				// Title
					Channel = 1,									// Which channel
                    Order = 16,										// Device channel order levels
                    Guid = Guid.Parse("ac31c600-2cd9-4fa3-a131-8d2013f70266"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
                    ValueUnitName = "GPSCourse",							// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "°",							// Value unit
					ValueSymbol = "",							// Value symbol

                    TypeBase = SolsaFen.Device.SensorTypesBase.Position,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Orientation_Angle,
					});

            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "GPS Distance",						// Title
					Channel = 1,									// Which channel
                    Order = 17,										// Device channel order levels
                    Guid = Guid.Parse("2494756b-0fd9-4a5f-8149-d7baab53320e"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
                    ValueUnitName = "GPSDist",						// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "m",							// Value unit
					ValueSymbol = "",							// Value symbol

                    TypeBase = SolsaFen.Device.SensorTypesBase.Position,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Distance_DrivenGps,
					});

            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "GPS Sat Count",					// Title
					Channel = 1,									// Which channel
                    Order = 19,										// Device channel order levels
                    Guid = Guid.Parse("9a0d14d7-f092-4a9e-8fa9-6466caea95c7"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
                    ValueUnitName = "NumSats",						// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "",							// Value unit
					ValueSymbol = "",							// Value symbol

                    TypeBase = SolsaFen.Device.SensorTypesBase.Position,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Position_Satellites,
					});

            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "G-Force X",							// Title
					Channel = 1,									// Which channel
                    Order = 20,										// Device channel order levels
                    Guid = Guid.Parse("{b57aa0be-a7fa-47d9-88e4-b2c272fd7dc0}"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
					ValueUnitName = "Force",						// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "m/s",								// Value unit
					ValueSymbol = "g",							// Value symbol

                    TypeBase = SolsaFen.Device.SensorTypesBase.Acceleration,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Acceleration_ForceGx,
					});

            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "G-Force Y",						// Title
					Channel = 1,									// Which channel
                    Order = 21,										// Device channel order levels
                    Guid = Guid.Parse("{8e158acd-783d-41d1-ab79-2888c122f2e4}"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
					ValueUnitName = "Force",						// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "m/s",								// Value unit
					ValueSymbol = "g",							// Value symbol

                    TypeBase = SolsaFen.Device.SensorTypesBase.Acceleration,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Acceleration_ForceGy,
					});

            this.Sensors.Add(
				new Sensor()
				{
					// Main Info
                    Title = "G-Force Z",										// Title
					Channel = 1,									// Which channel
                    Order = 22,										// Device channel order levels
                    Guid = Guid.Parse("{bfc4c917-998c-4fd7-80fc-849053317719}"),	// Specific GUID
					MetaTags = new List<string> { },

					// Sensor data
					ValueUnitName = "Force",						// Value name, e.g. G-Force (required for alarms)
					ValueUnit = "m/s",								// Value unit
					ValueSymbol = "g",							// Value symbol

                    TypeBase = SolsaFen.Device.SensorTypesBase.Acceleration,
                    TypeDetail = SolsaFen.Device.SensorTypesDetail.Acceleration_ForceGz,
					});

            // OutPut Sensordata in LogView-Tool
            SyleNo.DsFile source = new SyleNo.DsFile();
            source.DataProcessorType = SyleNo.DataProcessorTypes.HandleByTypedData;
            // Log text is decoded with code page 1252 (Windows-1252).
            source.Encoding = System.Text.Encoding.GetEncoding(1252);
            this.Sources.Add(source);

            //      The new file reading design allows for a device driver to support more than one file format 
            //      (as long as the user selects the right enumerator to store the data in the correct structure or 
            //      when the enumerator independently finds the right driver for the right file type).
            //      In both cases, at least one valid SourceUsed has to be defined.
            this.SourceUsed = this.Sources[0];

            // if devices has more then one data set then resize also DatasetChange and DatasetName
            this.DatasetChange.AddRange(new bool[1]);
            // One entry per channel, and only index 0 is used. DatasetName[0] starts as null,
            // which ConvertGraphicData turns into an empty string.
            this.DatasetName.AddRange(new string[1]);
            
            // Create 
            this.CreateDataToMultiSql();
        }

        /// <summary>
        /// Resets all parsing state, so a new run does not inherit the model name, dataset lists,
        /// start date or line count of an earlier one.
        /// </summary>
        public override bool ActionAfterStart()
        {
            // initialise variables
            FileType = FileTypes.UnknownLogger;
            LineCounter = 0;
            ModelName = string.Empty;
            DatasetStartIdx = new List<int>();
            DatasetNames = new List<string>();
            // Sentinel compared in ConvertGraphicData. It must stay equal to the value checked
            // there.
            StartDate = DateTime.MinValue;
            TitleLineDetected = false;
            // FileExtension is only updated for a DsFile source. HandleHeaderLine calls ToLower on
            // it when the title line arrives.
            if (this.SourceUsed.GetType() == typeof(DsFile))
                FileExtension = System.IO.Path.GetExtension(((DsFile)(this.SourceUsed)).FileName);
            return true;
        }


        public override bool PreCheckFile(string file)
        {
            return true; // return true for devices with now file size or count changes, they will be enumereated with other way
        }

        public override void ActionBeforeStop()
        {
        }

        public override void CreateDbMultiInsertStart(int channelId)
        {
            string commandStr = "INSERT INTO " + this.DbDataTableList[channelId];
            // Fields for insert:
            commandStr += " (`Date`";

            // This column order must match the order in which ConvertGraphicData appends values:
            // 21 sensor columns, then Break and BreakName. Adding or moving a column here needs
            // the same change in every file-type branch there.
            commandStr += ",`Altitude`,`Airspeed`,`Servo Current`,`Throttle`,`Pack Voltage`,`Amps`,`Temp 1`,`Temp 2`,`Temp 3`,`RPM 1`,`RPM 2`";
            commandStr += ",`GPS Latitude`,`GPS Longitude`,`GPS Altitude`,`GPS Speed`,`GPS Course`,`GPS Distance`,`GPS Sat Count`";
            commandStr += ",`G-Force X`,`G-Force Y`,`G-Force Z`";

            commandStr += ",`Break`,`BreakName`) VALUES ";
            this.DbDataMultiInsert[channelId].Begin(commandStr);
        }

        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
            // nothing todo, easy linebyline logger
        }

        public override void HandleRawData(DataPackage dataPackage)
        {
            // nothing todo, dataPackage.Destination will enumerated correctly by DsFile engine
        }

        /// <summary>
        /// Counts before validation, so LineCounter includes rejected lines.
        /// </summary>
        public override bool CheckValidData(DataPackage dataPackage)
        {
            // Count lines
            LineCounter++;

            // A line is valid when its first character is an ASCII letter or digit and it ends in
            // CRLF. Blank lines, lines starting with a space or a sign, and a last line without
            // CRLF are rejected, but still counted.
            bool validData = System.Text.RegularExpressions.Regex.IsMatch(dataPackage.DataString, @"^[a-zA-Z0-9]{1}") && dataPackage.DataString.EndsWith("\r\n");

            // Every valid line up to and including the title line is a header. All later ones are
            // log data.
            if (validData)
            {
                // toggle header detection after TitleLineDetected
                dataPackage.IsHeader = !TitleLineDetected;
            }
            else
            {
                Logger.Device.LogWarning("eLogger - CheckValidData = false");
            }

            return validData;
        }

        /// <summary>
        /// Parses the lines before the data. The first line holds the model name and the second is
        /// ignored. From the third line on, odd lines give dataset names and even lines give a
        /// start index as their first space-separated token, so each name pairs with the index on
        /// the line after it. The title line, starting with "milliseconds", switches to data mode
        /// and sets LineCounter to -1, so CheckValidData counts the next line as 0. Start indices
        /// are therefore zero-based positions after the title line.
        /// </summary>
        public override void HandleHeaderLine(DataPackage dataPackage)
        {
            if (LineCounter == 1)
            {
                // first line contains the model name
                ModelName = dataPackage.DataString.Replace("\r\n", string.Empty).Trim();
            }
            else if (dataPackage.DataString.ToLower().StartsWith("milliseconds"))
            {
                // this line activate data detection
                TitleLineDetected = true;

                // reset LineCounter (because of line0)
                LineCounter = -1;

                // Remove Dataset 1 if 0
                if (DatasetStartIdx.Count > 1 && DatasetStartIdx[0] == DatasetStartIdx[1])
                {
                    // If the first two datasets start at the same index, the first one has no data
                    // lines. It is removed from both lists together to keep them index-aligned.
                    // Only the first pair is checked.
                    Logger.Device.LogVerbose("Remove Dataset 1 : " + DatasetNames[0]);
                    DatasetNames.RemoveAt(0);
                    DatasetStartIdx.RemoveAt(0);
                }

                // Check File Type
                int numColumn = dataPackage.DataString.Split(' ').Length;
                // Column count is the number of space-separated tokens in the title line. A count
                // of 32 selects V3 for .fdr but V4 for .cdr. The .bdr extension sets
                // UnknownLogger, and any other extension keeps the UnknownLogger set in
                // ActionAfterStart, so no rows are written for them.
                switch (FileExtension.ToLower())
                {
                    case ".fdr":
                        FileType = numColumn == 32 ? FileTypes.V3Fdr : FileTypes.V4Fdr;
                        break;
                    case ".cdr":
                        FileType = numColumn == 32 ? FileTypes.V4Cdr : FileTypes.V3Cdr;
                        break;
                    case ".bdr":
                        FileType = FileTypes.UnknownLogger;
                        break;
                }
                Logger.Device.LogVerbose("Found File Type : {0}", Enum.GetName(typeof(FileTypes), FileType));
            }
            else if (LineCounter > 2)
            {
                // The first token must parse as Int32, otherwise Convert.ToInt32 throws
                // FormatException.
                if (LineCounter % 2 == 0)
                {
                    // even line -> negative LineCounter -> startindex
                    DatasetStartIdx.Add(Convert.ToInt32(dataPackage.DataString.Split(' ')[0]));
                }
                else
                {
                    // odd line -> string
                    DatasetNames.Add(dataPackage.DataString.Replace("\r\n", string.Empty).Trim());
                }
            }
        }

        public override void ExtendDatabase(DataPackage dataPackage)
        {
            // Nothing to extend
        }

        public override void SensorReconfig(DataPackage dataPackage)
        {
            // Nothing to reconfig
        }

        /// <summary>
        /// TitleLineDetected is already true once HandleHeaderLine has handled the title line. The
        /// title line itself is kept out by its prefix, compared case-insensitively.
        /// </summary>
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            bool validLogData = TitleLineDetected && !dataPackage.DataString.ToLower().StartsWith("milliseconds");
            if (!validLogData)
            {
                Logger.Device.LogDebug("eLogger - CheckValidLogData = false");
            }
            
            return validLogData;
        }

        public override void PreConvert(DataPackage dataPackage)
        {
        }

        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            // Reset on every line, so the break flag marks only the first line of a dataset.
            this.DatasetChange[0] = false;
            // A start index listed more than once still yields a single break.
            if (DatasetStartIdx.Any(i => i == LineCounter))
            {
                this.DatasetChange[0] = true;
                Logger.Device.LogVerbose("eLogger - New Dataset Channel 1");
            }
            return this.DatasetChange[0];
        }

        public override void GetDatasetName(DataPackage dataPackage)
        {
            // The first matching index wins. If DatasetNames is shorter than DatasetStartIdx, a
            // match past its end throws ArgumentOutOfRangeException.
            for (int i = 0; i < DatasetStartIdx.Count;i++ )
            {
                if (DatasetStartIdx[i] == LineCounter)
                {
                    // For example, model "Glider" and dataset "Flight 2" give "Glider - Flight 2".
                    this.DatasetName[0] = ModelName + " - " + DatasetNames[i];
                    Logger.Device.LogVerbose("eLogger - New Dataset Name : {0}", this.DatasetName[0]);
                    return;
                }
            }
        }

        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            // Split(' ').Length - 1 counts spaces, so a data line needs at least 27 tokens. Any
            // ASCII letter anywhere in the line rejects it.
            bool validGraphicData = dataPackage.DataString.Split(' ').Length - 1 > 25 && !System.Text.RegularExpressions.Regex.IsMatch(dataPackage.DataString, "[a-zA-Z]");
            if (!validGraphicData)
            {
                Logger.Device.LogWarning("eLogger - CheckValidGraphicData = false");
            }
            
            return validGraphicData;
        }

        /// <summary>
        /// Maps the tokens of one data line onto the sensor columns for the detected file type.
        /// Token 0 is milliseconds since the start date. Some tokens are scaled: in a /100 column a
        /// raw 1234 is stored as 12.34, and in a /10 column 253 becomes 25.3.
        /// </summary>
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            // sbValues holds one VALUES row without the Date. It starts with a comma because Date
            // comes first in the column list built in CreateDbMultiInsertStart. Then come the 21
            // sensor columns and the two Break columns, in that order.
            StringBuilder sbValues = new StringBuilder();

            string[] numbers = dataPackage.DataString.Split(' ');
            List<double> values = new List<double>();
            int ms = 0;

            switch(FileType)
            {
                case FileTypes.V3Fdr:
                case FileTypes.V4Cdr:
                    // The date comes from token 30 up to its first comma, read as month/day/year
                    // (dateString[0], [1], [2]). Only the first converted line of a run sets it.
                    // No time of day is taken, so every timestamp is midnight of that date plus
                    // token 0.
                    if (StartDate == DateTime.MinValue)
                    {
                        string[] dateString = numbers[30].Split(',')[0].Split('/');
                        this.StartDate = new DateTime(Convert.ToInt32(dateString[2]),Convert.ToInt32(dateString[0]),Convert.ToInt32(dateString[1]));
                    }

                    ms = Convert.ToInt32(numbers[0]);
                    
                    // Both '.' and ',' are replaced by the current culture's decimal separator
                    // before Double.Parse. So "12.5" and "12,5" both read as 12.5 under any
                    // culture.
                    values.Add(Double.Parse(numbers[4].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    values.Add(Double.Parse(numbers[5].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    // Token 6 feeds Servo Current, divided by 100.
                    values.Add(Double.Parse(numbers[6].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)) / 100.0);
                    values.Add(Double.Parse(numbers[7].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    // Tokens 8 and 9 feed Pack Voltage and Amps, each divided by 100.
                    values.Add(Double.Parse(numbers[8].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)) / 100.0);
                    values.Add(Double.Parse(numbers[9].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)) / 100.0);
                    // Tokens 10 to 12 feed Temp 1 to 3, divided by 10.
                    values.Add(Double.Parse(numbers[10].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)) / 10.0);
                    values.Add(Double.Parse(numbers[11].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)) / 10.0);
                    values.Add(Double.Parse(numbers[12].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)) / 10.0);
                    // Tokens 13 and 14 are RPM 1 and 2. Tokens 15 to 20 fill the first six GPS
                    // columns.
                    values.Add(Double.Parse(numbers[13].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    values.Add(Double.Parse(numbers[14].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    values.Add(Double.Parse(numbers[15].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    values.Add(Double.Parse(numbers[16].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    values.Add(Double.Parse(numbers[17].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    values.Add(Double.Parse(numbers[18].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    values.Add(Double.Parse(numbers[19].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    values.Add(Double.Parse(numbers[20].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    // Token 21 is skipped. Token 22 goes to GPS Sat Count.
                    values.Add(Double.Parse(numbers[22].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));

                    // Creata valuestring for pgsql
                    sbValues.Append(@",'" + values[0].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    // Values are written with the en-GB culture, so the SQL literal always uses
                    // '.' as decimal separator.
                    sbValues.Append(@"'" + values[1].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[2].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[3].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[4].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[5].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[6].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[7].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[8].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[9].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[10].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    // GPS columns are written only when both latitude and longitude are nonzero
                    // (beyond 1e-8). Otherwise all seven GPS columns are NULL, GPS altitude and
                    // satellite count included.
                    if (Math.Abs(values[11]) > 0.00000001 && Math.Abs(values[12]) > 0.00000001)
                    {
                        sbValues.Append(@"'" + values[11].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                        sbValues.Append(@"'" + values[12].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                        sbValues.Append(@"'" + values[13].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                        sbValues.Append(@"'" + values[14].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                        sbValues.Append(@"'" + values[15].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                        sbValues.Append(@"'" + values[16].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                        sbValues.Append(@"'" + values[17].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    }
                    else
                    {
                        sbValues.Append(@"NULL,NULL,NULL,NULL,NULL,NULL,NULL,");
                    }
                    // This layout carries no G-force tokens, so the three G-Force columns are
                    // NULL.
                    sbValues.Append(@"NULL,NULL,NULL,");
                break;
                
                // V4Fdr uses a different token layout: the date is at token 33, temperatures at 13
                // to 15, and G-forces at 10 to 12.
                case FileTypes.V4Fdr:
                    if (StartDate == DateTime.MinValue)
                    {
                        // Same month/day/year reading as for V3Fdr, taken from token 33.
                        string[] dateString = numbers[33].Split(',')[0].Split('/');
                        this.StartDate = new DateTime(Convert.ToInt32(dateString[2]),Convert.ToInt32(dateString[0]),Convert.ToInt32(dateString[1]));
                    }

                    ms = Convert.ToInt32(numbers[0]);
                    
                    values.Add(Double.Parse(numbers[4].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    values.Add(Double.Parse(numbers[5].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    values.Add(Double.Parse(numbers[6].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)) / 100.0);
                    values.Add(Double.Parse(numbers[7].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    values.Add(Double.Parse(numbers[8].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)) / 100.0);
                    values.Add(Double.Parse(numbers[9].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)) / 100.0);

                    // Temp 1 to 3 come from tokens 13 to 15, divided by 10.
                    values.Add(Double.Parse(numbers[13].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.

                        CurrentInfo.NumberDecimalSeparator)) / 10.0);
                    values.Add(Double.Parse(numbers[14].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.

                        CurrentInfo.NumberDecimalSeparator)) / 10.0);

                    values.Add(Double.Parse(numbers[15].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.

                        CurrentInfo.NumberDecimalSeparator)) / 10.0);
                    // RPM 1 and 2 come from tokens 16 and 17. GPS comes from tokens 18 to 23 and
                    // 25; token 24 is skipped.
                    values.Add(Double.Parse(numbers[16].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    values.Add(Double.Parse(numbers[17].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    
                    values.Add(Double.Parse(numbers[18].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    values.Add(Double.Parse(numbers[19].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    values.Add(Double.Parse(numbers[20].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    values.Add(Double.Parse(numbers[21].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    values.Add(Double.Parse(numbers[22].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    values.Add(Double.Parse(numbers[23].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    values.Add(Double.Parse(numbers[25].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)));
                    // G-Force X, Y and Z come from tokens 10 to 12, divided by 100. They are added
                    // last so values[18] to [20] line up with the last three sensor columns.
                    values.Add(Double.Parse(numbers[10].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)) / 100.0);
                    values.Add(Double.Parse(numbers[11].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)) / 100.0);
                    values.Add(Double.Parse(numbers[12].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)) / 100.0);

                    // Creata valuestring for pgsql
                    sbValues.Append(@",'" + values[0].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[1].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[2].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[3].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[4].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[5].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[6].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[7].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[8].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[9].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[10].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    if (Math.Abs(values[11]) > 0.00000001 && Math.Abs(values[12]) > 0.00000001)
                    {
                        sbValues.Append(@"'" + values[11].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                        sbValues.Append(@"'" + values[12].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                        sbValues.Append(@"'" + values[13].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                        sbValues.Append(@"'" + values[14].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                        sbValues.Append(@"'" + values[15].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                        sbValues.Append(@"'" + values[16].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                        sbValues.Append(@"'" + values[17].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    }
                    else
                    {
                        sbValues.Append(@"NULL,NULL,NULL,NULL,NULL,NULL,NULL,");
                    }
                    // G-forces are written whether or not the GPS columns are NULL.
                    sbValues.Append(@"'" + values[18].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[19].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                    sbValues.Append(@"'" + values[20].ToString(CultureInfo.GetCultureInfo("en-GB")) + @"',");
                break;
                
                // These types add no values, so the line produces no row. The warning is logged
                // again for every data line.
                case FileTypes.UnknownLogger:
                case FileTypes.V3Bdr:
                case FileTypes.V3Cdr:
                case FileTypes.V4Bdr:
                default:
                    Logger.Device.LogWarning("Loggertype {0} not implemented", Enum.GetName(typeof(FileTypes), FileType));
                    break;
            }
            
            // An empty values list means an unimplemented file type, and the insert is skipped.
            if (values.Count > 0)
            {
                if (this.DatasetChange[0])
                {
                    // Break = '1' marks the first line of a dataset. Single quotes in the name are
                    // doubled for the SQL literal.
                    sbValues.Append(@"'1','" + (this.DatasetName[0] ?? string.Empty).Replace("'", "''") + @"'");
                }
                else
                {
                    sbValues.Append(@"NULL,NULL");
                }
                // The timestamp is StartDate plus token 0 in milliseconds. For example, 90500
                // gives 00:01:30.5 on the start date.
                this.DbDataMultiInsert[0].AddTimeValue(StartDate.AddMilliseconds(ms));
                this.DbDataMultiInsert[0].AddValues(sbValues.ToString());
            }
        }

        public override void ConvertNoGraphic(DataPackage dataPackage)
        {
            // Nothing to do
        }

        public override void PostConvert(DataPackage dataPackage)
        {
        }

        public override void HandleNoLogData(DataPackage dataPackage)
        {
        }

        public override void HandleInvalidData(DataPackage dataPackage)
        {
            Logger.Device.LogDebug("eLogger - Data Invalid : " + dataPackage.DataString.Replace("\r\n",string.Empty));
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
    }
}
