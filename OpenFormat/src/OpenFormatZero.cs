/*
 * Parses a line-based text protocol in which every line starts with '$' and ends with CR LF.
 * Header lines become per-channel sensor lists, scaling and time settings; data lines become rows
 * queued for a MySQL multi-row insert. CheckValidData decodes a header's command, channel and
 * payload into Cmd, CmdData and Chn, and grows Channels, DatasetChange and DatasetName together.
 * HandleHeaderLine, ExtendDatabase, CheckDatasetChange and GetDatasetName then read that shared
 * state instead of the package, so they depend on running after it for the same line. For data
 * lines, CheckValidLogData sets ChnData, which ConvertGraphicData uses to pick the channel, scale
 * the values, stamp the row time and queue the row.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Devart.Data.MySql;
using SyleNo;
using Gurock.SmartInspect;
using LvLogger;
using SolsaFen.Database;
using SolsaFen.Device;

namespace OpenFormat
{
	//because this class is the base for a device, it must be derived from DeviceBase!
	public class OpenFormatZero : DeviceBase
	{
		#region Device Specific Stuff

		/// <summary>
		/// each channel needs additional informations. They will be saved here.
		/// </summary>
		public class ChannelInfo
		{
			/// <summary>
			/// Sensors of this channel in the order of the C header's column list; a sensor's
			/// position here is matched to a value's position in each data line, and F, O and S
			/// headers index it the same way.
			/// </summary>
			public List<Sensor> ValueInfos { get; set; }

			/// <summary>
			/// Set by a V header; when true each value field is parsed as a hexadecimal integer
			/// instead of a decimal number.
			/// </summary>
			public bool ValueIsHex { get; set; }

			public TimeMode TimeModeUsed { get; set; }
			/// <summary>
			/// Milliseconds added per row in the increment modes; -1 when no increment is set.
			/// </summary>
			public int TimeIncrementMs { get; set; }
			/// <summary>
			/// Running timestamp for the increment modes, advanced before it is written: with 100
			/// ms the first row gets base + 100 ms and the second base + 200 ms. Defaults to
			/// midnight on January 1 of the current year.
			/// </summary>
			public DateTime TimeIncrementActual { get; set; }
			/// <summary>
			/// Zero-based index of the time field in a data line in TimeGiven mode; -1 otherwise,
			/// which never equals a field index, so no field is skipped.
			/// </summary>
			public int TimePosition { get; set; }
			/// <summary>
			/// Exact format for the time field; it is parsed with the current culture because no
			/// provider is passed.
			/// </summary>
			public string TimeFormat { get; set; }

			public ChannelInfo()
			{
				ValueInfos = new List<Sensor>();
				ValueIsHex = false;

				TimeModeUsed = TimeMode.ReceiveDate;
				TimeIncrementMs = -1;
				TimeIncrementActual = new DateTime(DateTime.Now.Year, 1, 1);
				TimePosition = -1;
				TimeFormat = string.Empty;
			}
		}


		/// <summary>
		/// ReceiveDate uses the package receive time, Increment and IncrementStartTime add a fixed
		/// step per row (the latter from a start given in the header), and TimeGiven parses one
		/// field of the data line.
		/// </summary>
		public enum TimeMode
		{
			ReceiveDate,
			Increment,
			IncrementStartTime,
			TimeGiven
		}

		#endregion

		#region Pre Check - Invoked before device is finally loaded and executed - can be helpfull if you need to check something on the input file

		/// <summary>
		/// Accepts every file without checks.
		/// </summary>
		public override bool PreCheckFile(string file)
		{
			return true;
		}

		#endregion

		#region Private Vars

		/// <summary>
		/// One entry per channel, index 0 for channel 1; CheckValidData grows it in step with
		/// DatasetChange and DatasetName, so all three share indexes.
		/// </summary>
		public List<ChannelInfo> Channels
		{
			get;
			set;
		}

		/// <summary>
		/// Command letters of the last accepted header, e.g. C for '$C2$;...'.
		/// </summary>
		private string Cmd { get; set; }
		/// <summary>
		/// Trimmed payload after '$;' of the last header, such as a column list or dataset name.
		/// </summary>
		private string CmdData { get; set; }
		/// <summary>
		/// Zero-based channel of the last header. A header without digits leaves it unchanged, so
		/// it then refers to the channel addressed last, starting at 0.
		/// </summary>
		private int Chn { get; set; }
		/// <summary>
		/// Chn + 1; used in logs and stored in Sensor.Channel.
		/// </summary>
		private int ChnHuman { get; set; }
		/// <summary>
		/// Zero-based channel of the last data line, set by CheckValidLogData and read by
		/// ConvertGraphicData.
		/// </summary>
		private int ChnData { get; set; }
		#endregion

		/// <summary>
		/// Fills the device description, offers five data sources with the same framing and code
		/// page, and prepares channel 1; enumSource only decides whether the Windows serial source
		/// scans for ports.
		/// </summary>
		public OpenFormatZero(string connString, bool enumSource)
			: base(connString)
		{
			#region Device Templorary - Will be removed by Database

			Title = "OpenFormat Zero Sensor";
			Guid = new Guid("DF582288-0B95-4659-87AA-66260878CF74");
			Version = "2.0";
			LastUpdated = null;
			Developer = "Chris Sample";
			WebLink = string.Empty;
			Status = null;
			Description = "OpenFormat Implementation with Zero Sensors - Runtime Generation / Extension of Table. Multichannel Support";
			Vendor = "SampleVendor.example";
			VendorLink = "http://www.vendor.example";
			DeviceLink = string.Empty;
			WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
			MetaTags = new List<string> { "Chris", "BaseDevice", "Zero", "Sensor", "OpenFormat" };
			LocationName = string.Empty;
			LocationPhysical = true;
			LocationOutdoor = false;
			LocationStatic = true;
			LocationLatitude = 0.0d;
			LocationLongitude = 0.0d;
			LocationElevation = 0.0d;
			LocationWaypoints = new List<object>();
			// Starts at one channel; CheckValidData raises this when a header names a higher
			// channel.
			ChannelCount = 1;
			#endregion

			#region Sensor_infos
			// No fixed sensors: they are created at run time from C headers.
			Sensors = new List<Sensor>();
			#endregion

			#region Datasources

			Sources = new List<DsCore>();

			#region Serial

			var src1 = new DsSerial();
			src1.Baudrate = 9600;
			src1.DataBits = 8;
			src1.Parity = Parity.None;
			src1.StopBits = StopBits.One;
			src1.DataProcessorType = DataProcessorTypes.NeverStop;
			src1.Encoding = Encoding.GetEncoding(1252);
			if (enumSource)
			{
				src1.UpdateDevices(true, false);
			}
			Sources.Add(src1);
			#endregion

			#region Serial Linux
			var src1A = new DsSerialLinux();
			src1A.Serial.BaudRate = 9600;
			src1A.Serial.DataBits = 8;
			src1A.Serial.Parity = Parity.None;
			src1A.Serial.StopBits = StopBits.One;
			src1A.DataProcessorType = DataProcessorTypes.NeverStop;
			src1A.Encoding = Encoding.GetEncoding(1252);
			Sources.Add(src1A);
			#endregion

			#region File
			var src2 = new DsFile();
			src2.DataProcessorType = DataProcessorTypes.NeverStop;
			src2.Encoding = Encoding.GetEncoding(1252);
			Sources.Add(src2);
			#endregion

			#region TCP
			var src3 = new DsTcpClient();
			src3.DataProcessorType = DataProcessorTypes.NeverStop;
			src3.IpHost = "192.168.30.177";
			src3.Port = 12345;
			src3.Encoding = Encoding.GetEncoding(1252);
			Sources.Add(src3);
			#endregion

			#region UDP
			var src4 = new DsUdpReceiver();
			src4.DataProcessorType = DataProcessorTypes.NeverStop;
			src4.LocalPort = 12346;
			src4.RemoteHost = IPAddress.Any.ToString();
			src4.RemotePort = 0;
			src4.Encoding = Encoding.GetEncoding(1252);
			Sources.Add(src4);
			#endregion

			// The Windows serial source is the default source.
			SourceUsed = Sources[0];

			#endregion

			#region Datasets
			// Dataset state for channel 1; these lists grow per channel together with Channels.
			DatasetChange.Add(false);
			DatasetName.Add(null);
			#endregion

			CreateDataToMultiSql();

			// Channel 1; further channels are added as higher channel numbers appear in headers.
			Channels = new List<ChannelInfo>()
				{
					new ChannelInfo()
				};
		}


		/// <summary>
		/// Sends the start byte, logged as 'S', only when the source is neither a file nor a UDP
		/// receiver; it always reports success.
		/// </summary>
		public override bool ActionAfterStart()
		{
			//send start signal to zero
			if (SourceUsed.SourceType != SourceTypes.File && SourceUsed.SourceType != SourceTypes.UdpReceiver)
			{
				Logger.Device.LogVerbose("OFZ - Sending 'S' to Device for Start");
				SourceUsed.WriteBytes(new byte[] { 83 });
			}
			return true;
		}

		/// <summary>
		/// Sends the end byte, logged as 'E', under the same source rule as the start, and then
		/// clears the dataset name of channel 1 only.
		/// </summary>
		public override void ActionBeforeStop()
		{
			//send stop sign to zero only if the stop was given by the user - not if the datasource is a file because when the file was loaded, the stop is executed automatically
			//if the datasource is a udpreceiver we also do not allow the stop command
			if (SourceUsed.SourceType != SourceTypes.File && SourceUsed.SourceType != SourceTypes.UdpReceiver)
			{
				Logger.Device.LogVerbose("OFZ - Sending 'E' to Device for End");
				SourceUsed.WriteBytes(new byte[] { 69 });
				DatasetName[0] = string.Empty;
			}
		}

		/// <summary>
		/// Builds the column part of one channel's multi-row insert: Date, then that channel's
		/// sensors in list order, then Break and BreakName. With Temp and Hum it starts 'INSERT
		/// INTO &lt;table&gt; (`Date`,`Temp`,`Hum`,`Break`,`BreakName`) VALUES ', the order
		/// ConvertGraphicData's value fragments follow.
		/// </summary>
		public override void CreateDbMultiInsertStart(int channelId)
		{
			var sb = new StringBuilder();
			//create initial parts
			sb.Append("INSERT INTO ");
			sb.Append(DbDataTableList[channelId]);
			sb.Append(" (`Date`");
			// Sensor.Channel is one-based, so channelId + 1 matches the ChnHuman stored when the
			// sensor was created.
			foreach (var sensor in Channels[channelId].ValueInfos.Where(sensor => sensor.Channel == channelId + 1))
			{
				// Backticks in a title are doubled so the title stays one quoted identifier.
				sb.Append(string.Format(",`{0}`", EscapeSqlIdentifier(sensor.Title)));
			}
			sb.Append(",`Break`,`BreakName`) VALUES ");

			DbDataMultiInsert[channelId].Begin(sb.ToString());
		}

		public override void RequireDataWithTimer(DataPackage dataPackage)
		{

		}

		public override void HandleRawData(DataPackage dataPackage)
		{

		}

		/// <summary>
		/// Accepts a line that starts with '$' and ends with CR LF; for header lines it also
		/// decodes command, channel and payload into the shared fields the later steps read.
		/// </summary>
		public override bool CheckValidData(DataPackage dataPackage)
		{
			var valid = dataPackage.DataString[0] == '$' && dataPackage.DataString.EndsWith("\r\n");
			if (valid)
			{
				//Check for Header Line
				dataPackage.IsHeader = Regex.IsMatch(dataPackage.DataString, @"^\$[NCVLFOSRTI]{1}[0-9]{0,2}\$;", RegexOptions.IgnoreCase);
				if (dataPackage.IsHeader)
				{
					// The payload after '$;' must not be empty; '$C2$;Temp[°C,T];Hum[%]' yields
					// 'C', '2' and 'Temp[°C,T];Hum[%]'.
					var m = Regex.Match(dataPackage.DataString, @"^\$([A-Z]{1,3})([0-9]{0,2})\$;(.+)\r\n$", RegexOptions.IgnoreCase);
					// Channel 0 is rejected, and a missing channel number keeps the current Chn.
					if (m.Success && (m.Groups[2].Value.Trim() == string.Empty || int.Parse(m.Groups[2].Value.Trim()) > 0))
					{
						Cmd = m.Groups[1].Value.Trim();
						if (m.Groups[2].Value.Trim() != string.Empty)
						{
							Chn = int.Parse(m.Groups[2].Value.Trim()) - 1;
						}
						ChnHuman = Chn + 1;
						CmdData = m.Groups[3].Value.Trim();

						//analyse max channel count
						if (ChannelCount < ChnHuman)
						{
							// ChannelCount only grows; '$C3$' on a one-channel device raises it to
							// 3.
							ChannelCount = ChnHuman;
						}
						// Adds a ChannelInfo, dataset flag and name for each missing channel; for
						// channel 3 with one entry it adds two, keeping the lists index-aligned
						// with Chn.
						for (var i = DatasetChange.Count; i < ChnHuman; i++)
						{
							DatasetChange.Add(false);
							DatasetName.Add(null);
							Channels.Add(new ChannelInfo());
						}
					}
					else
					{
						Logger.Device.LogWarning("OFZ - Data is invalid (Command or Channel did not match)");
						valid = false;
					}
				}
			}

			//check for invalid data string
			if (!valid)
			{
				Logger.Device.LogWarning("OFZ - CheckValidData = false");
			}
			return valid;
		}

		/// <summary>
		/// Applies the header decoded by CheckValidData to channel Chn, so it has to run after that
		/// call for the same line.
		/// </summary>
		public override void HandleHeaderLine(DataPackage dataPackage)
		{
			switch (Cmd)
			{
				// N headers are handled by CheckDatasetChange and GetDatasetName.
				case "N":
					//Dataset detected - Symbols do not matter
					return;
				case "C":
					Logger.Device.LogVerbose("OFZ {0} Header : Column Names : {1}", ChnHuman, CmdData);
					// Columns are separated by ';'; blank entries, such as one after a trailing
					// ';', are skipped.
					var columns = CmdData.Split(';');
					//clear list to prevent appending 
					Channels[Chn].ValueInfos.Clear();
					// Each sensor is new, so a repeated C header also drops the factors and
					// offsets set earlier for this channel.
					foreach (var columnName in columns)
					{
						if (!String.IsNullOrEmpty(columnName.Trim()))
						{
							//Regex to split UnitName, Unit and Symbol
							var ma = Regex.Match(columnName,
								@"^(.+)\[(.+),(.+)\]", RegexOptions.IgnoreCase);
							// 'Name[unit,symbol]' is tried first; the greedy groups split
							// 'A[b,c,d]' into unit 'b,c' and symbol 'd'.
							if (ma.Success)
							{
								//no additional entries pls
								var sensor = new Sensor();
								sensor.Title = ma.Groups[1].Value.Trim();
								sensor.ValueUnit = ma.Groups[2].Value.Trim();
								sensor.ValueSymbol = ma.Groups[3].Value.Trim();
								sensor.Channel = ChnHuman;
								Channels[Chn].ValueInfos.Add(sensor);
							}
							else
							{//No second pattern
								// 'Hum[%]' has no comma and lands here with symbol N/A.
								ma = Regex.Match(columnName, @"^(.+)\[(.+)\]", RegexOptions.IgnoreCase);
								if (ma.Success)
								{
									//no additional entries pls
									var sensor = new Sensor();
									sensor.Title = ma.Groups[1].Value.Trim();
									sensor.ValueUnit = ma.Groups[2].Value.Trim();
									sensor.ValueSymbol = "N/A";
									sensor.Channel = ChnHuman;
									Channels[Chn].ValueInfos.Add(sensor);
								}
								else
								{//Not any pattern - just name defined - use it so
									//no additional entries pls
									var sensor = new Sensor();
									// A bare name such as 'Pressure' gets unit and symbol N/A.
									sensor.Title = columnName.Trim();
									sensor.ValueUnit = "N/A";
									sensor.ValueSymbol = "N/A";
									sensor.Channel = ChnHuman;
									Channels[Chn].ValueInfos.Add(sensor);
								}
							}
						}
					}
					break;
				case "V":
					// Checks the whole line case-insensitively, so any V header containing 'hex'
					// selects hex and anything else decimal.
					Channels[Chn].ValueIsHex = dataPackage.DataString.ToLower().Contains("hex");
					Logger.Device.LogVerbose(Channels[Chn].ValueIsHex ? "OFZ {0} Header : Set HEX Value Format" : "OFZ {0} Header : Set DECIMAL Value Format", ChnHuman);
					break;
				case "L":
					// One field is logged as verbose; two fields are a level e, w or v plus a
					// message, e.g. '$L$;w;Low battery' logs a warning. More fields are rejected,
					// so a message cannot contain ';'.
					var vs = CmdData.Split(';');
					switch (vs.Count())
					{
						case 1:
							Logger.Device.LogVerbose("OFZ {0} : {1}", ChnHuman, vs[0]);
							break;
						case 2:
							switch (vs[0].ToLower())
							{
								case "e":
									Logger.Device.LogError("OFZ {0} : {1}", ChnHuman, vs[1]);
									break;
								case "w":
									Logger.Device.LogWarning("OFZ {0} : {1}", ChnHuman, vs[1]);
									break;
								case "v":
									Logger.Device.LogVerbose("OFZ {0} : {1}", ChnHuman, vs[1]);
									break;
								default:
									Logger.Device.LogError("OFZ {0} : Wrong Logging Type : {1}", ChnHuman, vs[0]);
									break;
							}
							break;
						default:
							Logger.Device.LogError("OFZ {0} : Logging data not well formed", ChnHuman);
							break;
					}
					break;
				case "F":
					// Needs one factor per sensor, so it has to follow the C header; on a count
					// mismatch no factor changes.
					var fac = CmdData.Split(';');
					if (fac.Count() != Channels[Chn].ValueInfos.Count)
					{
						Logger.Device.LogError("OFZ {0} : Factor count did not match Column Count", ChnHuman);
					}
					else
					{
						Logger.Device.LogVerbose("OFZ {0} Header : Factors : {1}", ChnHuman, CmdData);
						for (var i = 0; i < fac.Count(); i++)
						{
							// Both '.' and ',' become the current decimal separator, so '0.5' and
							// '0,5' parse alike in any culture and digit grouping cannot be used.
							Channels[Chn].ValueInfos[i].Factor = Double.Parse(fac[i].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
						}
					}
					break;
				case "O":
					// Offsets are added to the raw value before the factor is applied.
					var off = CmdData.Split(';');
					if (off.Count() != Channels[Chn].ValueInfos.Count)
					{
						Logger.Device.LogError("OFZ {0} : Offset count did not match Column Count", ChnHuman);
					}
					else
					{
						Logger.Device.LogVerbose("OFZ {0} Header : Offset : {1}", ChnHuman, CmdData);
						for (var i = 0; i < off.Count(); i++)
						{
							Channels[Chn].ValueInfos[i].OffsetValue = Double.Parse(off[i].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
						}
					}
					break;
				case "S":
					// Sum offsets are added after the factor: (raw + offset) * factor + sum
					// offset.
					var sum = CmdData.Split(';');
					if (sum.Count() != Channels[Chn].ValueInfos.Count)
					{
						Logger.Device.LogError("OFZ {0} : SumOffset count did not match Column Count", ChnHuman);
					}
					else
					{
						Logger.Device.LogVerbose("OFZ {0} Header : SumOffset : {1}", ChnHuman, CmdData);
						for (var i = 0; i < sum.Count(); i++)
						{
							Channels[Chn].ValueInfos[i].OffsetSum = double.Parse(sum[i].Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
						}
					}
					break;
				case "T":
					//Notice that time given time always must have a format defined, else culture problems could happen
					var time = CmdData.Split(';');
					// Expects 'position;format'; '$T$;0;dd.MM.yyyy HH:mm:ss' takes field 0 of each
					// data line as its time.
					if (time.Count() != 2)
					{
						Logger.Device.LogError("OFZ {0} : Timesetting has wrong Settings count : {1}", ChnHuman, time.Count());
					}
					else
					{
						Logger.Device.LogVerbose("OFZ {0} Header : Time : {1}", ChnHuman, CmdData);
						Channels[Chn].TimeModeUsed = TimeMode.TimeGiven;
						// A non-numeric position makes int.Parse throw.
						Channels[Chn].TimePosition = int.Parse(time[0]);
						Channels[Chn].TimeFormat = time[1];
						Channels[Chn].TimeIncrementMs = -1;
					}
					break;
				case "I":
					var incMsAndDate = CmdData.Split(';');
					//$I$;100\r\n
					//$I$;100;D.MM.YYYY hh:mm:ss:SSS\r\n
					if (incMsAndDate.Count() != 1 && incMsAndDate.Count() != 2)
					{
						Logger.Device.LogError("OFZ {0} : Timesetting has wrong Settings count : {1}", ChnHuman, incMsAndDate.Count());
					}
					else
					{
						// With the step alone the current TimeIncrementActual stays the base, so
						// counting continues from the last stamp or from January 1.
						Logger.Device.LogVerbose("OFZ {0} Header : Increment Time : {1}", ChnHuman, CmdData);
						Channels[Chn].TimeModeUsed = TimeMode.Increment;
						Channels[Chn].TimeIncrementMs = int.Parse(incMsAndDate[0]);
						Channels[Chn].TimePosition = -1;
						Channels[Chn].TimeFormat = string.Empty;
						// A second field resets the base; it is parsed invariantly with a colon
						// before the milliseconds, and a mismatch throws FormatException.
						if (incMsAndDate.Count() == 2)
						{
							Channels[Chn].TimeModeUsed = TimeMode.IncrementStartTime;
							//start time from the second field, D.MM.YYYY hh:mm:ss:SSS (day with one or two digits)
							Channels[Chn].TimeIncrementActual = DateTime.ParseExact(incMsAndDate[1], "d.MM.yyyy HH:mm:ss:fff", CultureInfo.InvariantCulture);
						}
					}
					break;
				case "R":
					//Reset to receive time mode
					Logger.Device.LogWarning("OFZ {0} : Reset TimeMode to Received Time", ChnHuman);
					// Restores each time setting to the ChannelInfo defaults.
					Channels[Chn].TimeModeUsed = TimeMode.ReceiveDate;
					Channels[Chn].TimeIncrementMs = -1;
					Channels[Chn].TimeIncrementActual = new DateTime(DateTime.Now.Year, 1, 1);
					Channels[Chn].TimePosition = -1;
					Channels[Chn].TimeFormat = string.Empty;
					break;
				default:
					Logger.Device.LogWarning("OFZ {0} : Header unknown : {1}", ChnHuman, dataPackage.DataString);
					break;
			}
		}

		/// <summary>
		/// Runs only for C headers: it makes sure a data table exists for each known channel, then
		/// adds a sensor row and a DOUBLE column for each sensor of channel Chn whose title is not
		/// yet a column.
		/// </summary>
		public override void ExtendDatabase(DataPackage dataPackage)
		{
			if (dataPackage.DataString.StartsWith("$C"))
			{
				//extend database
				var dataTables = DbProject.GetDataTables(DbConnectionString, ProjectId);
				// Tables are created for channel numbers above the table count; one table and
				// ChannelCount 3 creates channels 2 and 3.
				if (dataTables.Count < ChannelCount)
				{
					//add one or more channels if needed
					for (int i = 1; i < ChannelCount + 1; i++)
					{
						if (i > dataTables.Count)
						{
							//create new datatable
							AddChannel(i);
						}
					}
					//reload databases if new ones were created
					dataTables = DbProject.GetDataTables(DbConnectionString, ProjectId);
					//clear all info values
					DbDataTableList.Clear();
					DbProjBaseChannelId.Clear();
					//copy new info values
					foreach (var kvp in dataTables)
					{
						// Both lists are rebuilt from the reloaded tables so the new tables get
						// entries.
						DbProjBaseChannelId.Add(kvp.Key);
						DbDataTableList.Add(kvp.Value);
					}
				}
				CreateDataToMultiSql();
				var columns = GetTableColumns(DbDataTableList[Chn]);
				//get order id start point
				var orderId = GetLastSensorOrder(DeviceId, Chn + 1); //the base is 1

				var inserts = string.Empty;
				var alter = string.Empty;
				string previousColumn;
				for (int i = 0; i < Channels[Chn].ValueInfos.Count; i++)
				{
					// The lowercased title is compared with the existing columns, so sensors
					// already stored are skipped and keep their order ids.
					if (columns.Contains(Channels[Chn].ValueInfos[i].Title.ToLower()))
					{
						continue;
					}
					// Order ids continue after the last one stored for this device and channel.
					orderId++;

					//add sensor to config
					var query =
						string.Format(
							"INSERT INTO `sensors` (`DeviceID`, `Title`, `Channel`, `Order`, `Type`, `Guid`, `Description`, `UnitName`, `Unit`, `Symbol`, `TypeBase`, `TypeDetail`) VALUES ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', '{8}', '{9}', '{10}', '{11}');",
							DeviceId, EscapeSqlValue(Channels[Chn].ValueInfos[i].Title), ChnHuman, orderId, typeof(Double), System.Guid.NewGuid(),
							"Auto generated Sensor entry", "N/A", EscapeSqlValue(Channels[Chn].ValueInfos[i].ValueUnit), EscapeSqlValue(Channels[Chn].ValueInfos[i].ValueSymbol),
							Enum.GetName(typeof(SensorTypesBase), SensorTypesBase.Unknown),
							Enum.GetName(typeof(SensorTypesDetail), SensorTypesDetail.Unknown));
					inserts += query;

					// Each new column goes after the previous sensor's column, or after Date for
					// the first. All inserts run before all ALTERs, and the ALTERs keep sensor
					// order, so a column added earlier in the same batch already exists when
					// referenced.
					previousColumn = i == 0 ? "Date" : Channels[Chn].ValueInfos[i - 1].Title;
					alter += string.Format(
						"ALTER TABLE `{0}` ADD COLUMN `{1}` DOUBLE NULL DEFAULT NULL AFTER `{2}`;",
						DbDataTableList[Chn], EscapeSqlIdentifier(Channels[Chn].ValueInfos[i].Title), EscapeSqlIdentifier(previousColumn));
					Logger.Device.LogVerbose("Extend Database with Sensor {0} - OrderID {1}", Channels[Chn].ValueInfos[i].Title, orderId);
				}

				if (!String.IsNullOrEmpty(inserts))
				{
					Logger.Device.LogVerbose("Database extend");
					// All statements are sent as one command text; the connection is opened only
					// when a sensor is new.
					var conn = new MySqlConnection(DbConnectionString);
					conn.Open();

					var cmd = new MySqlCommand { Connection = conn, CommandText = inserts + alter };
					cmd.ExecuteNonQuery();
					conn.Close();
				}
			}
		}

		public override void SensorReconfig(DataPackage dataPackage)
		{

		}

		/// <summary>
		/// Validates a data line and sets ChnData. Accepted starts are a single '$' with no second
		/// one, '$nn$', or '$N'. Headers such as '$C$;...' match none of these and are reported
		/// invalid, but their warnings are suppressed below.
		/// </summary>
		public override bool CheckValidLogData(DataPackage dataPackage)
		{
			byte problem = 0;
			var valid = (Regex.Match(dataPackage.DataString, @"^\$[^$]+\r\n$").Success
				|| Regex.Match(dataPackage.DataString, @"^\$[0-9]{1,2}\$").Success)
				|| Regex.Match(dataPackage.DataString, @"^\$[N][0-9]{0,2}\$.+$").Success;
			if (!valid)
			{
				problem = 1;
			}
			// Reset per line, so a line without channel digits belongs to channel 1.
			ChnData = 0;
			if (valid && !dataPackage.DataString.StartsWith("$N"))
			{
				// Two '$' mean a channel prefix: '$2$1.5;2.5' gives ChnData 1.
				if (dataPackage.DataString.Split('$').Length - 1 == 2)
				{
					ChnData = Convert.ToInt32(Regex.Match(dataPackage.DataString, @"^\$([0-9]{1,2})\$").Groups[1].Value) - 1;
				}
				if (ChnData >= 0 && ChnData + 1 <= Channels.Count)
				{
					// The count of ';' must equal the sensor count - 1, plus one for the time
					// field in TimeGiven mode. With two sensors '$1.5;2.5' has one ';' and passes;
					// with a time column '$12:00;1.5;2.5' needs two.
					var maxIndex = Channels[ChnData].ValueInfos.Count - 1;
					if (Channels[ChnData].TimeModeUsed == TimeMode.TimeGiven)
					{
						maxIndex += 1;
					}
					var items = dataPackage.DataString.Split(';');
					valid = items.Length - 1 == maxIndex;
					if (!valid)
					{
						problem = 2;
					}
					// -1 means no sensors and no time column, i.e. no C header yet.
					if (!valid && maxIndex == -1)
					{
						problem = 3;
					}
				}
				else
				{
					// Lines for channels no header has introduced are rejected.
					valid = false;
					//channel not supported
					problem = 4;
				}
			}

			//check for invalid data string
			if (!valid)
			{
				// Header lines also arrive here and fail the start patterns; they are not logged
				// as bad data.
				if (!dataPackage.IsHeader)
				{
					Logger.Device.LogWarning("OFZ {0} - Invalid LogData - {1}", ChnData + 1, dataPackage.DataString.Replace("\r\n", string.Empty));

					switch (problem)
					{
						case 1:
							Logger.Device.LogWarning("OFZ {0} - Problem : Data string beginning not well formed", ChnData + 1);
							break;
						case 2:
							Logger.Device.LogWarning("OFZ {0} - Problem : Data Items count is wrong (is : {1} - must : {2})", ChnData + 1, dataPackage.DataString.Split(';').Length - 1, Channels[ChnData].ValueInfos.Count - 1);
							break;
						case 3:
							Logger.Device.LogWarning("OFZ {0} - Problem : No Sensors defined. Maybe you missed sending $C$", ChnData + 1);
							break;
						case 4:
							Logger.Device.LogWarning("OFZ {0} - Problem : Channel not available. Maybe you missed sending $N$", ChnData + 1);
							break;
					}
				}
			}
			return valid;
		}

		public override void PreConvert(DataPackage dataPackage)
		{
		}

		/// <summary>
		/// '$N' marks channel Chn for a dataset break; ConvertGraphicData clears the flag when it
		/// writes that channel's next row.
		/// </summary>
		public override bool CheckDatasetChange(DataPackage dataPackage)
		{
			if (dataPackage.DataString.StartsWith("$N"))
			{
				DatasetChange[Chn] = true;
				if (DatasetChange[Chn])
				{
					//there is no dataset change to false ;). cause a new dataset change signal can be sent during the dataset 
					Logger.Device.LogVerbose("OFZ {0} - Dataset start detected", ChnHuman);
				}
			}
			return DatasetChange[Chn];
		}

		/// <summary>
		/// Takes the name from the N header's payload, with 'OpenFormat Data' when it is empty.
		/// </summary>
		public override void GetDatasetName(DataPackage dataPackage)
		{
			if (dataPackage.DataString.StartsWith("$N"))
			{
				DatasetName[Chn] = CmdData;
				if (string.IsNullOrEmpty(DatasetName[Chn]))
				{
					DatasetName[Chn] = "OpenFormat Data";
				}
				Logger.Device.LogVerbose("OFZ {0} - Dataset Name : {1}", ChnHuman, DatasetName[Chn]);
			}
		}

		/// <summary>
		/// Each line except an N header is handled as data to convert.
		/// </summary>
		public override bool CheckValidGraphicData(DataPackage dataPackage)
		{
			return !dataPackage.DataString.StartsWith("$N");
		}

		/// <summary>
		/// Converts one data line of channel ChnData into a value fragment and a row time; ChnData
		/// comes from CheckValidLogData for the same line.
		/// </summary>
		public override void ConvertGraphicData(DataPackage dataPackage)
		{
			//first extract channel
			string data;
			// A single '$' means no channel prefix, so the leading '$' and the line end are
			// stripped; otherwise the text after '$nn$' is taken.
			if (dataPackage.DataString.Split('$').Length - 1 == 1)
			{
				data = dataPackage.DataString.Remove(0, 1).Replace("\r\n", string.Empty);
			}
			else
			{
				data = Regex.Match(dataPackage.DataString, @"^\$[0-9]{1,2}\$(.+)\r\n$").Groups[1].Value;
			}

			var d = data.Split(';');
			var itemCount = d.Count();
			// The time field is not a sensor value, so it is left out of the count.
			if (Channels[ChnData].TimeModeUsed == TimeMode.TimeGiven)
			{
				itemCount--;
			}
			if (string.IsNullOrEmpty(DatasetName[ChnData]))
			{
				Logger.Device.LogWarning("OFZ {0} - Data will be ignored - no Dataset name detected", ChnData);
			}
			// A row is queued only when the count matches, sensors exist and a TimeGiven position
			// lies inside the line.
			if (itemCount != Channels[ChnData].ValueInfos.Count)
			{
				Logger.Device.LogWarning("OFZ {0} - Data Items count is wrong (is : {1} - must : {2})", ChnData, itemCount, Channels[ChnData].ValueInfos.Count);
			}
			else if (Channels[ChnData].ValueInfos.Count == 0)
			{
				Logger.Device.LogWarning("OFZ {0} - No Sensors defined - Count = 0)", ChnData);
			}
			else if (itemCount == 0)
			{
				Logger.Device.LogWarning("OFZ {0} - No Dataitems to process - Count = 0)", ChnData);
			}
			else if (Channels[ChnData].TimeModeUsed == TimeMode.TimeGiven && (Channels[ChnData].TimePosition < 0 || Channels[ChnData].TimePosition >= d.Length))
			{
				Logger.Device.LogWarning("OFZ {0} - Time position is out of range (is : {1} - items : {2})", ChnData, Channels[ChnData].TimePosition, d.Length);
			}
			else
			{
				var sbSql = new StringBuilder();
				// The fragment starts with a comma and ends with Break and BreakName, fitting
				// after Date in CreateDbMultiInsertStart's column order.
				sbSql.Append(",");
				// i counts raw fields and y counts sensors; only the time field advances i without
				// y. TimePosition 0 with fields '12:00', '1.5', '' gives sensor 0 the value 1.5
				// and sensor 1 NULL.
				var i = 0;
				var y = 0;
				foreach (var s in d)
				{
					//ignore time column
					if (i == Channels[ChnData].TimePosition) { i++; continue; }

					// Hex fields are read as 32-bit integers after spaces are removed ('1 A' gives
					// 26); decimal fields get the same separator handling as the F header.
					double val;
					//null entry is possible due to modulos encoded data
					if (!String.IsNullOrEmpty(s))
					{
						//number conversion
						if (Channels[ChnData].ValueIsHex)
						{
							//remove space (important for evb modul data)
							val = int.Parse((s.Replace(" ", String.Empty)), NumberStyles.AllowHexSpecifier);
						}
						else
						{
							val = Double.Parse(s.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
						}
						// Raw 100, offset -10, factor 0.5 and sum offset 2 give (100 - 10) * 0.5 +
						// 2 = 47; en-GB formatting then writes '.' as decimal separator whatever
						// the current culture.
						val += Channels[ChnData].ValueInfos[y].OffsetValue;
						val *= Channels[ChnData].ValueInfos[y].Factor;
						val += Channels[ChnData].ValueInfos[y].OffsetSum;
						y++;

						//write value
						sbSql.Append("'" + val.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
					}
					else
					{
						// An empty field writes NULL but still uses up a sensor slot.
						sbSql.Append("NULL,");
						y++;
					}
					i++;
				}

				//append dataset change information
				if (DatasetChange[ChnData])
				{
					if (string.IsNullOrEmpty(DatasetName[ChnData]))
					{
						DatasetName[ChnData] = "OpenFormat Data";
					}
					// The first row after an N header carries Break '1' and the dataset name;
					// clearing the flag makes later rows write NULL,NULL.
					sbSql.Append("'1','" + EscapeSqlValue(DatasetName[ChnData]) + "'");
					DatasetChange[ChnData] = false;
				}
				else
				{
					sbSql.Append("NULL,NULL");
				}

				//add time
				//the time must be added to handle increment etc. - due to faster stores we need to calculate this here
				switch (Channels[ChnData].TimeModeUsed)
				{
					case TimeMode.ReceiveDate:
						DbDataMultiInsert[ChnData].AddTimeValue(dataPackage.ReceiveTime);
						break;
					case TimeMode.Increment:
					case TimeMode.IncrementStartTime:
						// The step is added before writing, so the first row lies one step after
						// the base.
						Channels[ChnData].TimeIncrementActual = Channels[ChnData].TimeIncrementActual.AddMilliseconds(Channels[ChnData].TimeIncrementMs);
						DbDataMultiInsert[ChnData].AddTimeValue(Channels[ChnData].TimeIncrementActual);
						break;
					case TimeMode.TimeGiven:
						// Uses the header's format with the current culture; a field that does not
						// match throws.
						var realDate = DateTime.ParseExact(d[Channels[ChnData].TimePosition], Channels[ChnData].TimeFormat, null);
						DbDataMultiInsert[ChnData].AddTimeValue(realDate);
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
				DbDataMultiInsert[ChnData].AddValues(sbSql.ToString());
			}
		}

		public override void ConvertNoGraphic(DataPackage dataPackage)
		{//we have no other command in Open Format Zero
		}

		public override void PostConvert(DataPackage dataPackage)
		{

		}

		public override void HandleNoLogData(DataPackage dataPackage)
		{

		}

		public override void HandleInvalidData(DataPackage dataPackage)
		{

		}

		public override void SaveToXml()
		{

		}

		public override void LoadFromXml()
		{

		}

		public override void ShowToolbox()
		{
			// Opens a modal dialog that holds a reference to this device.
			var tlb = new OpenFormatZeroToolbox { ShowInTaskbar = false, OfzDevice = this };
			tlb.ShowDialog();
		}

		private static string EscapeSqlValue(string value)
		{
			// Doubles backslashes and single quotes for use inside '...' literals; null stays
			// null.
			return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
		}

		private static string EscapeSqlIdentifier(string value)
		{
			// Doubles backticks for use inside `...` identifiers; null stays null.
			return value == null ? null : value.Replace("`", "``");
		}
	}
}
