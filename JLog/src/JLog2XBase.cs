/*
 * Describes a JLog 2.x device for the shared device framework and turns its semicolon-separated
 * telemetry lines into multi-row database inserts. The constructor registers 63 sensors on three
 * line channels and three data sources, with the file source selected by default. CheckValidData,
 * CheckValidLogData and CheckValidGraphicData accept or reject a line, and PreConvert normalises
 * its decimal separators. ConvertGraphicData scales each field and appends a row to the insert
 * that CreateDbMultiInsertStart opened for the same channel. CheckDatasetChange, GetDatasetName
 * and ConvertGraphicData share DatasetChange, DatasetName, StartTime and LastImportTime, so the
 * first row after an import gap carries a break marker and the dataset name.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using LvLogger;
using SolsaFen;
using SolsaFen.Device;
using SyleNo;
using System.Linq;
using System.IO.Ports;
using System.IO;
using System.Text;
using System.Globalization;

namespace JLog
{
	/// <summary>
	/// Sensor channels 1 to 3 map to index 0 to 2 of DbDataTableList, DbDataMultiInsert,
	/// DatasetChange and DatasetName. ChannelCount is set to 3 so the loops over those arrays cover
	/// exactly these three indices.
	/// </summary>
	public class JLog2XBase : DeviceBase
	{
		public JLog2XBase (string connStrinng, bool enumSource) : base (connStrinng)
		{

			this.Locked = true;

			this.Title = "JLog 2.x BASE";
			this.Guid = Guid.Parse ("{77B56D81-2B1D-4180-91F6-4DBE627D16F0}");
			this.Version = "1.0";
			this.LastUpdated = null;
			this.Developer = "Jan Beispiel";
			this.WebLink = string.Empty;
			this.Status = null;

			this.Description = "JLog ist ein spezieller R/C Datenlogger, Alarmgenerator und Telemetrie-Gateway.";

			this.Vendor = "Dr. Karl Muster"; 
			this.VendorLink = "http://device-vendor.example";

			this.DeviceLink = string.Empty;
			this.WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
			this.MetaTags = new List<string> () { "Jan", "Sensor", "Telemetrie", "JLog"};
			this.LocationName = string.Empty;

			this.LocationPhysical = true;
			this.LocationOutdoor = false;
			this.LocationStatic = true;
			this.LocationLatitude = 0;
			this.LocationLongitude = 0;
			this.LocationElevation = 0;
			this.LocationWaypoints = new List<object> ();

			this.ChannelCount = 3;
			this.Sensors = new List<Sensor> ();
			this.Sources = new List<DsCore> ();

			#region Sensoren BEC

			// The 31 channel-1 sensors must stay first in the list and in line order.
			// ConvertGraphicData maps value n of a "$1" line straight to Sensors[n] without
			// searching for the channel, and CreateDbMultiInsertStart builds the channel-0 column
			// list from these titles in the same order. Factor scales the raw field: a raw 52 for
			// U-BEC becomes 52 * 0.1 = 5.2 V.
			Sensor sen1 = new Sensor () {
				Title = "U-BEC",
				Channel = 1,
				Order = 1,
				Guid = Guid.Parse ("de480ff6-da3f-4f02-a284-b2929a729a0a"),
				ValueUnitName = "U-BEC",
				ValueUnit = "V",
				ValueSymbol = "Ubec",
				Factor = 0.1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen1);

			Sensor sen2 = new Sensor ()
			{
				Title = "I-BEC",
				Channel = 1,
				Order = 2,
				Guid = Guid.Parse ("bdcf20bd-e295-4355-8c95-68cba32a2eee"),
				ValueUnitName = "I-BEC",
				ValueUnit = "A",
				ValueSymbol = "Ibec",
				Factor = 0.1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen2);

			Sensor sen3 = new Sensor () {
				Title = "U-BAT",
				Channel = 1,
				Order = 3,
				Guid = Guid.Parse ("e66fc803-c497-4574-98cb-3ba2a9c89666"),
				ValueUnitName = "U-BAT",
				ValueUnit = "V",
				ValueSymbol = "Ubat",
				Factor = 0.1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen3);

			Sensor sen4 = new Sensor ()
			{
				Title = "I-Motor",
				Channel = 1,
				Order = 4,
				Guid = Guid.Parse ("78c9b860-cdb7-4008-861a-1cceef40254c"),
				ValueUnitName = "I-Motor",
				ValueUnit = "A",
				ValueSymbol = "Imot",
				Factor = 0.1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen4);

			Sensor sen5 = new Sensor () {
				Title = "I-Motor/Int",
				Channel = 1,
				Order = 5,
				Guid = Guid.Parse ("859bd2d0-7b06-439f-b85d-981561426216"),
				ValueUnitName = "I-Motor/Int",
				ValueUnit = "A",
				ValueSymbol = "ImotI",
				Factor = 0.1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen5);

			// Throttle and the sensors after it that set no Factor keep whatever default the
			// Sensor type gives, and ConvertGraphicData multiplies by that value unchanged.
			Sensor sen6 = new Sensor () {
				Title = "Throttle",
				Channel = 1,
				Order = 6,
				Guid = Guid.Parse ("0d5b37ac-b324-40ac-9453-756857955d9c"),
				ValueUnitName = "Throttle",
				ValueUnit = "%",
				ValueSymbol = "TH",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen6);

			Sensor sen7 = new Sensor () {
				Title = "PWM-Motor",
				Channel = 1,
				Order = 7,
				Guid = Guid.Parse ("5b1e81cb-83fe-42fc-970d-e7d58badcb99"),
				ValueUnitName = "PWM-Motor",
				ValueUnit = "%",
				ValueSymbol = "PWMmot",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen7);

			// A Factor of 10 turns a raw field of 350 into 3500 RPM.
			Sensor sen8 = new Sensor () {
				Title = "RPM-Uni",
				Channel = 1,
				Order = 8,
				Guid = Guid.Parse ("41172366-8e1b-45bd-86c2-ac779f0fff69"),
				ValueUnitName = "RPM-Uni",
				ValueUnit = "RPM",
				ValueSymbol = "RPM-U",
				Factor = 10,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen8);

			Sensor sen9 = new Sensor () {
				Title = "RPM-Motor",
				Channel = 1,
				Order = 9,
				Guid = Guid.Parse ("63e796f8-42bb-4811-a3e0-a8ce9013ad4b"),
				ValueUnitName = "RPM-Motor",
				ValueUnit = "RPM",
				ValueSymbol = "RPM-M",
				Factor = 10,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen9);

			Sensor sen10 = new Sensor () {
				Title = "Capacity",
				Channel = 1,
				Order = 10,
				Guid = Guid.Parse ("963d3799-e1db-46ef-9b98-af9347b96b65"),
				ValueUnitName = "Capacity",
				ValueUnit = "mAh",
				ValueSymbol = "CAP",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen10);

			Sensor sen11 = new Sensor () {
				Title = "Temp-PA",
				Channel = 1,
				Order = 11,
				Guid = Guid.Parse ("7dfa04cb-fbcb-4f5b-95b3-f7cdfa8aafc3"),
				ValueUnitName = "Temp-PA",
				ValueUnit = "°C",
				ValueSymbol = "T-PA",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen11);

			Sensor sen12 = new Sensor () {
				Title = "Temp-BEC",
				Channel = 1,
				Order = 12,
				Guid = Guid.Parse ("40c6ff90-4721-484d-ae7f-7f7e54204be0"),
				ValueUnitName = "Temp-BEC",
				ValueUnit = "°C",
				ValueSymbol = "T-BEC",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen12);

			Sensor sen13 = new Sensor () {
				Title = "Power",
				Channel = 1,
				Order = 13,
				Guid = Guid.Parse ("c22200a2-48dd-4cd9-b3f9-d17ba1f22c69"),
				ValueUnitName = "Power",
				ValueUnit = "W",
				ValueSymbol = "PWR",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen13);

			Sensor sen14 = new Sensor () {
				Title = "Power/Int",
				Channel = 1,
				Order = 14,
				Guid = Guid.Parse ("10f974af-4cd1-465b-bd0c-f4dbfabb78c7"),
				ValueUnitName = "Power/Int",
				ValueUnit = "W",
				ValueSymbol = "PwrI",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen14);

			Sensor sen15 = new Sensor () {
				Title = "IbecMax",
				Channel = 1,
				Order = 15,
				Guid = Guid.Parse ("431a58a5-f9f1-486d-a304-53c1da581b65"),
				ValueUnitName = "IbecMax",
				ValueUnit = "A",
				ValueSymbol = "IbecMax",
				Factor = 0.1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen15);

			Sensor sen16 = new Sensor () {
				Title = "ImotMax",
				Channel = 1,
				Order = 16,
				Guid = Guid.Parse ("16851882-e10f-4245-a286-21e22eef21c9"),
				ValueUnitName = "ImotMax",
				ValueUnit = "A",
				ValueSymbol = "ImotMax",
				Factor = 0.1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen16);

			Sensor sen17 = new Sensor () {
				Title = "ALARM: Capacity",
				Channel = 1,
				Order = 17,
				Guid = Guid.Parse ("d74a983c-9e84-43ff-94af-de1e503d557b"),
				ValueUnitName = "ALARM: Capacity",
				ValueUnit = "Sig",
				ValueSymbol = "A:Cap",
				Factor = 1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen17);

			Sensor sen18 = new Sensor () {
				Title = "ALARM: Ubat",
				Channel = 1,
				Order = 18,
				Guid = Guid.Parse ("b5a8364a-a8c7-4e8a-a4c2-0693f9c623cf"),
				ValueUnitName = "ALARM: Ubat",
				ValueUnit = "Sig",
				ValueSymbol = "A:Ubat",
				Factor = 1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen18);

			Sensor sen19 = new Sensor () {
				Title = "ALARM: TempPA",
				Channel = 1,
				Order = 19,
				Guid = Guid.Parse ("abf4ac9a-cd2e-41d9-b853-bbded9640e5e"),
				ValueUnitName = "ALARM: TempPA",
				ValueUnit = "Sig",
				ValueSymbol = "A:Tpa",
				Factor = 1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen19);

			Sensor sen20 = new Sensor () {
				Title = "ALARM: UbecDrop",
				Channel = 1,
				Order = 20,
				Guid = Guid.Parse ("5f20962c-f16d-436f-a65d-9116cdb12987"),
				ValueUnitName = "ALARM: UbecDrop",
				ValueUnit = "Sig",
				ValueSymbol = "A:UbecDrop",
				Factor = 1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen20);

			Sensor sen21 = new Sensor () {
				Title = "ALARM: EXT:Temp1",
				Channel = 1,
				Order = 21,
				Guid = Guid.Parse ("78496846-90c0-465e-9ddf-4c232d1da35b"),
				ValueUnitName = "ALARM: EXT:Temp1",
				ValueUnit = "Sig",
				ValueSymbol = "A:ExtTemp1",
				Factor = 1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen21);

			Sensor sen22 = new Sensor () {
				Title = "ALARM: EXT:Temp2",
				Channel = 1,
				Order = 22,
				Guid = Guid.Parse ("1ca2d364-3ef5-467f-a853-c0fb0bd48ef2"),
				ValueUnitName = "ALARM: EXT:Temp2",
				ValueUnit = "Sig",
				ValueSymbol = "A:ExtTemp2",
				Factor = 1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen22);

			Sensor sen23 = new Sensor () {
				Title = "ALARM: EXT:Temp3",
				Channel = 1,
				Order = 23,
				Guid = Guid.Parse ("26379022-7017-47b8-bc25-54ccc6c3cb0b"),
				ValueUnitName = "ALARM: EXT:Temp3",
				ValueUnit = "Sig",
				ValueSymbol = "A:ExtTemp3",
				Factor = 1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen23);

			Sensor sen24 = new Sensor () {
				Title = "ALARM: EXT:Temp4",
				Channel = 1,
				Order = 24,
				Guid = Guid.Parse ("7bad7469-0fb1-41b9-9e65-e6a2a765915f"),
				ValueUnitName = "ALARM: EXT:Temp4",
				ValueUnit = "Sig",
				ValueSymbol = "A:ExtTemp4",
				Factor = 1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen24);

			Sensor sen25 = new Sensor () {
				Title = "ALARM: EXT:Temp5",
				Channel = 1,
				Order = 25,
				Guid = Guid.Parse ("0836ca00-66d5-492f-8453-0d0fc62b3bf1"),
				ValueUnitName = "ALARM: EXT:Temp5",
				ValueUnit = "Sig",
				ValueSymbol = "A:ExtTemp5",
				Factor = 1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen25);

			Sensor sen26 = new Sensor () {
				Title = "EXT:Temp1",
				Channel = 1,
				Order = 26,
				Guid = Guid.Parse ("315c12ae-1dbd-4cfe-bab8-c293a20e71c4"),
				ValueUnitName = "EXT:Temp1",
				ValueUnit = "°C",
				ValueSymbol = "EXT:T1",
				Factor = 0.1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen26);

			Sensor sen27 = new Sensor () {
				Title = "EXT:Temp2",
				Channel = 1,
				Order = 27,
				Guid = Guid.Parse ("b4ce78ee-d519-46f9-998c-1d3548700fc4"),
				ValueUnitName = "EXT:Temp2",
				ValueUnit = "°C",
				ValueSymbol = "EXT:T2",
				Factor = 0.1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen27);

			Sensor sen28 = new Sensor () {
				Title = "EXT:Temp3",
				Channel = 1,
				Order = 28,
				Guid = Guid.Parse ("4f0c20ce-ee09-45ce-9134-5331a1a76cd1"),
				ValueUnitName = "EXT:Temp3",
				ValueUnit = "°C",
				ValueSymbol = "EXT:T3",
				Factor = 0.1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen28);

			Sensor sen29 = new Sensor () {
				Title = "EXT:Temp4",
				Channel = 1,
				Order = 29,
				Guid = Guid.Parse ("b99d1197-2c7d-494d-94af-5b014359227d"),
				ValueUnitName = "EXT:Temp4",
				ValueUnit = "°C",
				ValueSymbol = "EXT:T4",
				Factor = 0.1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen29);

			Sensor sen30 = new Sensor () {
				Title = "EXT:Temp5",
				Channel = 1,
				Order = 30,
				Guid = Guid.Parse ("92b47eb0-9c35-4cd7-b4bc-364f81bd8ebc"),
				ValueUnitName = "EXT:Temp5",
				ValueUnit = "°C",
				ValueSymbol = "EXT:T5",
				Factor = 0.1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen30);

			Sensor sen31 = new Sensor () {
				Title = "EXT:RPM",
				Channel = 1,
				Order = 31,
				Guid = Guid.Parse ("78eb6b5c-1665-4ede-9003-29be1ffd6f74"),
				ValueUnitName = "EXT:RPM",
				ValueUnit = "RPM",
				ValueSymbol = "EXT:R",
				Factor = 1,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen31);

			#endregion

			#region LCV
			// The 16 channel-2 sensors must keep this order and these titles.
			// CreateDbMultiInsertStart writes their column names as literal text, so renaming or
			// reordering one here also needs the matching change there. CheckValidLogData rejects
			// "$2" lines unless exactly 16 such sensors exist.
			Sensor sen32 = new Sensor () {
				Title = "Cell Number of LCV",
				Channel = 2,
				Order = 1,
				Guid = Guid.Parse ("8d1edf1b-5c2b-49a2-82de-92b16302a2dc"),
				ValueUnitName = "Cell Number of LCV",
				ValueUnit = "#",
				ValueSymbol = "LCN",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen32);

			// A Factor of 0.001 reads the field as millivolts: a raw 3712 becomes 3.712 V.
			Sensor sen33 = new Sensor () {
				Title = "Lowest Cell Voltage (LCV)",
				Channel = 2,
				Order = 2,
				Guid = Guid.Parse ("82c08773-1f5a-4b48-ab4e-b8be32cf9232"),
				ValueUnitName = "Lowest Cell Voltage (LCV)",
				ValueUnit = "V",
				ValueSymbol = "LCV",
				Factor = 0.001,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen33);

			Sensor sen34 = new Sensor () {
				Title = "Total Pack Voltage",
				Channel = 2,
				Order = 3,
				Guid = Guid.Parse ("e6300fcb-f7fc-4212-9d56-e42925995853"),
				ValueUnitName = "Total Pack Voltage",
				ValueUnit = "V",
				ValueSymbol = "TV",
				Factor = 0.001,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen34);

			Sensor sen35 = new Sensor () {
				Title = "Max Pin Voltage",
				Channel = 2,
				Order = 4,
				Guid = Guid.Parse ("699b4d3a-a264-4c8f-9b0c-274176b60053"),
				ValueUnitName = "Max Pin Voltage",
				ValueUnit = "V",
				ValueSymbol = "MPV",
				Factor = 0.01,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen35);

			Sensor sen36 = new Sensor () {
				Title = "Undercharge Alarm",
				Channel = 2,
				Order = 5,
				Guid = Guid.Parse ("404bafda-143d-4d42-afd0-d8af141ee1de"),
				ValueUnitName = "Undercharge Alarm",
				ValueUnit = "#",
				ValueSymbol = "UCA",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen36);

			Sensor sen37 = new Sensor () {
				Title = "Out of Balance Alarm",
				Channel = 2,
				Order = 6,
				Guid = Guid.Parse ("dcc7519a-5b72-45a2-8c89-54ca10f96d60"),
				ValueUnitName = "Out of Balance Alarm",
				ValueUnit = "#",
				ValueSymbol = "OOBA",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen37);

			Sensor sen38 = new Sensor () {
				Title = "Out of IR Dynamics Alarms",
				Channel = 2,
				Order = 7,
				Guid = Guid.Parse ("69d97a16-ad64-4706-a3b0-91ea48150ebd"),
				ValueUnitName = "Out of IR Dynamics Alarms",
				ValueUnit = "#",
				ValueSymbol = "OOIRDA",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen38);

			Sensor sen39 = new Sensor () {
				Title = "OOB Cell #1",
				Channel = 2,
				Order = 8,
				Guid = Guid.Parse ("a5e5a738-182c-4039-8804-4d9b27c08873"),
				ValueUnitName = "OOB Cell #1",
				ValueUnit = "#",
				ValueSymbol = "OOBN1",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen39);

			Sensor sen40 = new Sensor () {
				Title = "OOB Cell #2",
				Channel = 2,
				Order = 9,
				Guid = Guid.Parse ("34410157-0985-4e0b-add8-a5b8db857715"),
				ValueUnitName = "OOB Cell #2",
				ValueUnit = "#",
				ValueSymbol = "OOBN2",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen40);

			Sensor sen41 = new Sensor () {
				Title = "OOB Cell #3",
				Channel = 2,
				Order = 10,
				Guid = Guid.Parse ("04cee925-ed36-485b-9c25-c3a99c61c727"),
				ValueUnitName = "OOB Cell #3",
				ValueUnit = "#",
				ValueSymbol = "OOBN3",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen41);

			Sensor sen42 = new Sensor () {
				Title = "OOB Cell #4",
				Channel = 2,
				Order = 11,
				Guid = Guid.Parse ("bf621538-506f-4f95-98af-7f07a76b8d4e"),
				ValueUnitName = "OOB Cell #4",
				ValueUnit = "#",
				ValueSymbol = "OOBN4",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen42);

			Sensor sen43 = new Sensor () {
				Title = "OOIRD Cell #1",
				Channel = 2,
				Order = 12,
				Guid = Guid.Parse ("445745e6-0d8d-4231-b491-3ed293167eaf"),
				ValueUnitName = "OOIRD Cell #1",
				ValueUnit = "#",
				ValueSymbol = "OOIRDN1",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen43);

			Sensor sen44 = new Sensor () {
				Title = "OOIRD Cell #2",
				Channel = 2,
				Order = 13,
				Guid = Guid.Parse ("51d1c41a-e5ac-4b6a-8140-a94fef3ece21"),
				ValueUnitName = "OOIRD Cell #2",
				ValueUnit = "#",
				ValueSymbol = "OOIRDN2",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen44);

			Sensor sen45 = new Sensor () {
				Title = "OOIRD Cell #3",
				Channel = 2,
				Order = 14,
				Guid = Guid.Parse ("59925a78-f30a-44f5-8c76-9c3b5c8608fe"),
				ValueUnitName = "OOIRD Cell #3",
				ValueUnit = "#",
				ValueSymbol = "OOIRDN3",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen45);

			Sensor sen46 = new Sensor () {
				Title = "OOIRD Cell #4",
				Channel = 2,
				Order = 15,
				Guid = Guid.Parse ("014fac83-cb83-4bc5-a13e-283556e7d3af"),
				ValueUnitName = "OOIRD Cell #4",
				ValueUnit = "#",
				ValueSymbol = "OOIRDN4",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen46);

			Sensor sen47 = new Sensor () {
				Title = "Temperature",
				Channel = 2,
				Order = 16,
				Guid = Guid.Parse ("182004d8-c7c6-4aff-b48e-731cc07ae68e"),
				ValueUnitName = "Temperature",
				ValueUnit = "°C",
				ValueSymbol = "t",
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen47);
			#endregion

			#region LCV Detail
			// The 16 channel-3 sensors follow channel 2 in the list. ConvertGraphicData finds
			// their start with FindIndex, and the literal column list for DB channel 2 names them
			// in this order.
			Sensor sen48 = new Sensor () {
				Title = "Voltage Cell or Pin #1",
				Channel = 3,
				Order = 1,
				Guid = Guid.Parse ("4affb168-1f7f-440f-9ccf-1af82c7fe1c6"),
				ValueUnitName = "Voltage Cell or Pin #1",
				ValueUnit = "V",
				ValueSymbol = "V1",
				Factor = 0.001,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen48);

			Sensor sen49 = new Sensor () {
				Title = "Voltage Cell or Pin #2",
				Channel = 3,
				Order = 2,
				Guid = Guid.Parse ("f486c14f-9aa3-4675-9798-0adb77b00a79"),
				ValueUnitName = "Voltage Cell or Pin #2",
				ValueUnit = "V",
				ValueSymbol = "V2",
				Factor = 0.001,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen49);

			Sensor sen50 = new Sensor () {
				Title = "Voltage Cell or Pin #3",
				Channel = 3,
				Order = 3,
				Guid = Guid.Parse ("ec30e12d-8cc2-4947-8a5f-f99a9a3fe833"),
				ValueUnitName = "Voltage Cell or Pin #3",
				ValueUnit = "V",
				ValueSymbol = "V3",
				Factor = 0.001,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen50);

			Sensor sen51 = new Sensor () {
				Title = "Voltage Cell or Pin #4",
				Channel = 3,
				Order = 4,
				Guid = Guid.Parse ("96645abd-6cc6-4a92-a4b7-0d96f3520c51"),
				ValueUnitName = "Voltage Cell or Pin #4",
				ValueUnit = "V",
				ValueSymbol = "V4",
				Factor = 0.001,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen51);

			Sensor sen52 = new Sensor () {
				Title = "Voltage Cell or Pin #5",
				Channel = 3,
				Order = 5,
				Guid = Guid.Parse ("d0dc2751-024d-4ec3-b56c-914adaf615e3"),
				ValueUnitName = "Voltage Cell or Pin #5",
				ValueUnit = "V",
				ValueSymbol = "V5",
				Factor = 0.001,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen52);

			Sensor sen53 = new Sensor () {
				Title = "Voltage Cell or Pin #6",
				Channel = 3,
				Order = 6,
				Guid = Guid.Parse ("feaa03a2-984f-4eb3-99f9-67448769d30c"),
				ValueUnitName = "Voltage Cell or Pin #6",
				ValueUnit = "V",
				ValueSymbol = "V6",
				Factor = 0.001,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen53);

			Sensor sen54 = new Sensor () {
				Title = "Voltage Cell or Pin #7",
				Channel = 3,
				Order = 7,
				Guid = Guid.Parse ("e25d34ac-8f75-4e62-be78-24ccabacfe3b"),
				ValueUnitName = "Voltage Cell or Pin #7",
				ValueUnit = "V",
				ValueSymbol = "V7",
				Factor = 0.001,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen54);

			Sensor sen55 = new Sensor () {
				Title = "Voltage Cell or Pin #8",
				Channel = 3,
				Order = 8,
				Guid = Guid.Parse ("de8c9865-7578-4d2f-95da-21883858c9c8"),
				ValueUnitName = "Voltage Cell or Pin #8",
				ValueUnit = "V",
				ValueSymbol = "V8",
				Factor = 0.001,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen55);

			Sensor sen56 = new Sensor () {
				Title = "Voltage Cell or Pin #9",
				Channel = 3,
				Order = 9,
				Guid = Guid.Parse ("af69438d-8ea0-4c5e-90cf-5873b3e538ed"),
				ValueUnitName = "Voltage Cell or Pin #9",
				ValueUnit = "V",
				ValueSymbol = "V9",
				Factor = 0.001,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen56);

			Sensor sen57 = new Sensor () {
				Title = "Voltage Cell or Pin #10",
				Channel = 3,
				Order = 10,
				Guid = Guid.Parse ("d1d09433-5e25-4f10-bc45-8badf2f46210"),
				ValueUnitName = "Voltage Cell or Pin #10",
				ValueUnit = "V",
				ValueSymbol = "V10",
				Factor = 0.001,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen57);

			Sensor sen58 = new Sensor () {
				Title = "Voltage Cell or Pin #11",
				Channel = 3,
				Order = 11,
				Guid = Guid.Parse ("692a80f5-b775-4409-91c5-24fc7d78c673"),
				ValueUnitName = "Voltage Cell or Pin #11",
				ValueUnit = "V",
				ValueSymbol = "V11",
				Factor = 0.001,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen58);

			Sensor sen59 = new Sensor () {
				Title = "Voltage Cell or Pin #12",
				Channel = 3,
				Order = 12,
				Guid = Guid.Parse ("54efc7b8-3ea9-4b8e-966a-8cf0403ee320"),
				ValueUnitName = "Voltage Cell or Pin #12",
				ValueUnit = "V",
				ValueSymbol = "V12",
				Factor = 0.001,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen59);

			Sensor sen60 = new Sensor () {
				Title = "Voltage Cell or Pin #13",
				Channel = 3,
				Order = 13,
				Guid = Guid.Parse ("3d6621b7-1a0a-4680-85c0-de654b033b77"),
				ValueUnitName = "Voltage Cell or Pin #13",
				ValueUnit = "V",
				ValueSymbol = "V13",
				Factor = 0.001,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen60);

			Sensor sen61 = new Sensor () {
				Title = "Voltage Cell or Pin #14",
				Channel = 3,
				Order = 14,
				Guid = Guid.Parse ("6dc27fd8-13bc-4f32-827a-03f397989136"),
				ValueUnitName = "Voltage Cell or Pin #14",
				ValueUnit = "V",
				ValueSymbol = "V14",
				Factor = 0.001,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen61);

			Sensor sen62 = new Sensor () {
				Title = "Voltage Cell or Pin #15",
				Channel = 3,
				Order = 15,
				Guid = Guid.Parse ("f57d3785-3909-49f9-8033-bfcc18f257c5"),
				ValueUnitName = "Voltage Cell or Pin #15",
				ValueUnit = "V",
				ValueSymbol = "V15",
				Factor = 0.001,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen62);

			Sensor sen63 = new Sensor () {
				Title = "Voltage Cell or Pin #16",
				Channel = 3,
				Order = 16,
				Guid = Guid.Parse ("80f02a12-1a44-484a-be82-c09b32dc757b"),
				ValueUnitName = "Voltage Cell or Pin #16",
				ValueUnit = "V",
				ValueSymbol = "V16",
				Factor = 0.001,
				TypeBase = SensorTypesBase.Unknown,
				TypeDetail = SensorTypesDetail.None
			};
			Sensors.Add (sen63);
			#endregion

			#region Sourcen
			// Sources are indexed 0 for file, 1 for serial and 2 for Linux serial. All three read
			// with code page 1252 and the same data processor type. The serial settings of 115200
			// baud, 8 data bits, no parity and one stop bit are repeated for both serial sources.
			DsFile dsFile = new DsFile() {
				DataProcessorType = DataProcessorTypes.SmartInspect,
				Encoding = Encoding.GetEncoding(1252)
			};
			Sources.Add (dsFile);//0
			DsSerial dsSerial = new DsSerial() {
				Baudrate = 115200,
				DataBits = 8,
				Parity = Parity.None,
				StopBits = StopBits.One,
				DataProcessorType = DataProcessorTypes.SmartInspect,
				Encoding = Encoding.GetEncoding(1252)
			};
			// UpdateDevices is called on the serial source only when the caller passes enumSource
			// as true.
			if (enumSource)
				dsSerial.UpdateDevices(true, false);
			Sources.Add (dsSerial);//1
			DsSerialLinux dsSerialLinux = new DsSerialLinux() {
				Serial = {
					BaudRate = 115200,
					DataBits = 8,
					Parity = Parity.None,
					StopBits = StopBits.One
				},
				DataProcessorType = DataProcessorTypes.SmartInspect,
				Encoding = Encoding.GetEncoding(1252)
			};
			Sources.Add (dsSerialLinux);//2
			// The file source is selected by default. GetDatasetName only builds a name from the
			// file and its creation time when SourceUsed is exactly a DsFile.
			SourceUsed = Sources [0];
			#endregion

		}

		#region FIELDs

		/// <summary>
		/// Set at the end of each ConvertGraphicData call. Until then it is DateTime.MinValue, so
		/// the first CheckDatasetChange always reports a new dataset.
		/// </summary>
		private DateTime LastImportTime { get; set; }

		/// <summary>
		/// Base time for every row. Each row's Date is StartTime plus the seconds and milliseconds
		/// read from field 2 of the line.
		/// </summary>
		private DateTime StartTime { get; set; }

		#endregion

		/// <summary>
		/// Doubles backslashes and single quotes so a value can sit inside a single-quoted SQL
		/// literal, and passes null through as null. For example, a'b\c becomes a''b\\c. Only the
		/// dataset name passes through here; sensor values are formatted numbers.
		/// </summary>
		private static string EscapeSql(string value)
		{
			if (value == null)
				return null;
			return value.Replace ("\\", "\\\\").Replace ("'", "''");
		}

		#region DeviceBase Methoden

		/// <summary>
		/// Accepts every file without checking it.
		/// </summary>
		public override bool PreCheckFile(string file)
		{
			return true;
		}

		/// <summary>
		/// Reports success without doing any work after the start.
		/// </summary>
		public override bool ActionAfterStart()
		{
			return true;
		}

		public override void ActionBeforeStop()
		{
		}

		/// <summary>
		/// Opens the multi-row INSERT for DB channel channelId (0 to 2). The column order must
		/// equal the value order that ConvertGraphicData appends for the matching line channel.
		/// With the 31 base sensors the header reads INSERT INTO &lt;table&gt;
		/// (`Date`,`U-BEC`,…,`EXT:RPM`,`Break`,`BreakName`) VALUES.
		/// </summary>
		public override void CreateDbMultiInsertStart(int channelId)
		{
			StringBuilder stb = new StringBuilder();
			stb.Append ("INSERT INTO " + DbDataTableList [channelId]);
			stb.Append (" (`Date`,");

			switch (channelId)
			{
			case 0:
				// The columns come from the channel-1 sensor titles. A list with fewer channel-1
				// sensors therefore gets a matching, shorter header automatically.
				foreach (Sensor sensor in Sensors.Where(sensor => sensor.Channel == 1))
					stb.Append ("`" + sensor.Title + "`,");
				break;

			// These names are fixed text and must equal the channel-2 sensor titles in list order.
			// They do not follow later changes to the sensor list.
			case 1:
				stb.Append ("`Cell Number of LCV`,`Lowest Cell Voltage (LCV)`,`Total Pack Voltage`,`Max Pin Voltage`,`Undercharge Alarm`,`Out of Balance Alarm`,`Out of IR Dynamics Alarms`,");
				stb.Append ("`OOB Cell #1`,`OOB Cell #2`,`OOB Cell #3`,`OOB Cell #4`,`OOIRD Cell #1`,`OOIRD Cell #2`,`OOIRD Cell #3`,`OOIRD Cell #4`,`Temperature`,");
				break;

			case 2:
				stb.Append ("`Voltage Cell or Pin #1`,`Voltage Cell or Pin #2`,`Voltage Cell or Pin #3`,`Voltage Cell or Pin #4`,`Voltage Cell or Pin #5`,");
				stb.Append ("`Voltage Cell or Pin #6`,`Voltage Cell or Pin #7`,`Voltage Cell or Pin #8`,`Voltage Cell or Pin #9`,`Voltage Cell or Pin #10`,");
				stb.Append ("`Voltage Cell or Pin #11`,`Voltage Cell or Pin #12`,`Voltage Cell or Pin #13`,`Voltage Cell or Pin #14`,`Voltage Cell or Pin #15`,`Voltage Cell or Pin #16`,");
				break;
			}
			// Break and BreakName close every column list. They receive '1' and the dataset name
			// on the first row of a dataset and NULL otherwise.
			stb.Append ("`Break`,`BreakName`) VALUES ");

			DbDataMultiInsert[channelId].Begin(stb.ToString());
		}

		/// <summary>
		/// Left empty: this device does not poll for data on a timer.
		/// </summary>
		public override void RequireDataWithTimer(DataPackage dataPackage)
		{
			
		}

		public override void HandleRawData(DataPackage dataPackage)
		{
			
		}

		/// <summary>
		/// Accepts only lines that begin with "$" and end with CR LF. The last ';' field therefore
		/// always holds the line ending, and ConvertGraphicData skips it.
		/// </summary>
		public override bool CheckValidData(DataPackage dataPackage)
		{
			bool checkValidData = dataPackage.DataString.StartsWith ("$") && dataPackage.DataString.EndsWith ("\r\n");
			if (checkValidData == false)
				Logger.Device.LogWarning ("JLog 2.X Base - CheckValidData = false");
			return checkValidData;	
		}

		public override void HandleHeaderLine(DataPackage dataPackage)
		{
		}

		public override void ExtendDatabase(DataPackage dataPackage)
		{
			return;
		}

		public override void SensorReconfig(DataPackage dataPackage)
		{
		}

		/// <summary>
		/// Checks a line's channel tag and field count against the sensors that exist. A line for
		/// an unknown channel leaves lengthMatches false, and its tag also fails validList.
		/// </summary>
		public override bool CheckValidLogData(DataPackage dataPackage)
		{
			string[] validList = new string[3]{ "$1", "$2", "$3" };
			string[] dataList = dataPackage.DataString.Split(';');
			// The channel number is read from the first field with the "$" removed, so "$2" gives
			// 2.
			int channel = int.Parse (dataList [0].Replace ("$", string.Empty));
			bool lengthMatches = false;
			switch (channel)
			{
			case 1:
				// A 35-field line gives 31 values (fields 3 to 33) and a 24-field line 20. A
				// variant takes only the length whose values match its own channel-1 sensors,
				// which are the columns the INSERT header lists for channel 0.
				lengthMatches = (dataList.Length == 35 || dataList.Length == 24) && dataList.Length - 4 == Sensors.Count (sensor => sensor.Channel == 1);
				break;

			case 2:
				// 20 fields give 16 values (fields 3 to 18), matching the 16 channel-2 sensors and
				// the 16 column names in the channel-1 INSERT header. Variants without channel-2
				// sensors reject the line.
				lengthMatches = dataList.Length == 20 && Sensors.Count (sensor => sensor.Channel == 2) == 16;
				break;

			case 3:
				// This uses the same 20-field rule as channel 2, counted against the channel-3
				// cell voltage sensors.
				lengthMatches = dataList.Length == 20 && Sensors.Count (sensor => sensor.Channel == 3) == 16;
				break;

			}

			// Both conditions must hold. The exact tag check also rejects first fields such as
			// "$01" that int.Parse would still read as channel 1.
			bool checkValidLogData = validList.Contains (dataList [0]) && lengthMatches;
			if (checkValidLogData == false)
				Logger.Device.LogWarning ("JLog 2.X Base - CheckValidLogData = false");
			return checkValidLogData;
		}

		/// <summary>
		/// Both '.' and ',' become the current culture's decimal separator. This lets double.Parse
		/// and the time split in ConvertGraphicData use the current culture. Fields are split on
		/// ';', so no comma works as a separator. For example, "12.345" becomes "12,345" under a
		/// culture whose separator is a comma.
		/// </summary>
		public override void PreConvert(DataPackage dataPackage)
		{
			dataPackage.DataString = dataPackage.DataString.Replace (".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator).Replace (",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
		}

		public override bool CheckDatasetChange(DataPackage dataPackage)
		{
			bool checkDatasetChange = (DateTime.Now - LastImportTime).TotalSeconds > 7;
			if (checkDatasetChange)
			{
				Logger.Device.LogWarning ("JLog 2.X Base - New Dataset for all Channels");
				// All channels are flagged together. ConvertGraphicData clears each channel's flag
				// separately on that channel's next row, so each table gets its own break row.
				for (int loop = 0; loop < ChannelCount; loop++)
					DatasetChange [loop] = true;
			}
			return checkDatasetChange;
		}

		/// <summary>
		/// Resets StartTime to now and gives every channel the name "JLog Data". The name is
		/// replaced only when reading from a file with a non-empty name.
		/// </summary>
		public override void GetDatasetName(DataPackage dataPackage)
		{
			StartTime = DateTime.Now;
			for (int loop = 0; loop < ChannelCount; loop++)
				DatasetName[loop] = "JLog Data";

			// This is an exact type comparison, so a subclass of DsFile keeps the default name and
			// start time.
			if(SourceUsed.GetType() == typeof(DsFile))
			{
				string name = Path.GetFileNameWithoutExtension(((DsFile)SourceUsed).FileName);
				if (string.IsNullOrEmpty(name) == false)
				{
					// The file's creation time becomes the base for all row timestamps. Its day,
					// month, hour and minute go into the name without zero padding, so 7 minutes
					// past the hour prints as ":7".
					DateTime create = File.GetCreationTime (((DsFile)SourceUsed).FileName);
					StartTime = create;
					// Every "log" in the file name is removed. For example, "flightlog" gives
					// "Data - flight (…)".
					for (int loop = 0; loop < ChannelCount; loop++)
						DatasetName [loop] = "Data - " + name.Replace ("log", string.Empty) + " (" + create.Day + "." + create.Month + " " + create.Hour + ":" + create.Minute + ")";
				}
			}
			// Only channel 0's name is logged, since all channels receive the same name.
			Logger.Device.LogVerbose ("JLog 2.X Base - Dataset Name : " + DatasetName [0]);
		}

		/// <summary>
		/// Rejects any line that contains an ASCII letter. After PreConvert, a data line holds only
		/// "$", digits, separators, ';' and the line ending.
		/// </summary>
		public override bool CheckValidGraphicData(DataPackage dataPackage)
		{
			bool checkValidGraphicData = Regex.Matches (dataPackage.DataString, @"[a-zA-Z]").Count == 0;
			if (checkValidGraphicData == false)
				Logger.Device.LogWarning ("JLog 2.X Base - CheckValidGraphicData = false");
			return checkValidGraphicData;
		}

		/// <summary>
		/// Turns one line into a row of scaled values for the DB channel that matches its tag. Each
		/// value is raw * Factor + OffsetSum, formatted with the invariant culture so the decimal
		/// point is always '.'. The row is then queued with its timestamp.
		/// </summary>
		public override void ConvertGraphicData(DataPackage dataPackage)
		{
			StringBuilder stb = new StringBuilder ();
			StringBuilder stc = new StringBuilder ();
			StringBuilder std = new StringBuilder ();
			// The channel is the single character after "$". This assumes channels 1 to 9, which
			// the earlier checks limit to 1 to 3.
			int channel = int.Parse (dataPackage.DataString [1].ToString (CultureInfo.InvariantCulture));
			string[] data = dataPackage.DataString.Split (';');

			// Field 2 is the time in seconds, split at the decimal separator PreConvert inserted.
			// For example, "12,345" gives 12 s here and 345 ms on the next line.
			int sec = int.Parse (data [2].Split (Convert.ToChar (NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)) [0]);
			int ms = int.Parse (data [2].Split (Convert.ToChar (NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)) [1]);

			switch (channel)
			{
			case 1:
				
				// The leading comma places the first value after the Date column, which comes
				// first in the INSERT header.
				stb.Append (",");
				// Fields 3 up to the second-to-last hold values. The last field is the line ending
				// that CheckValidData requires.
				for (int loop = 3; loop < data.Length - 1; loop++)
				{
					double value = double.Parse (data[loop]);
					// Channel-1 values index Sensors from 0, so they rely on the channel-1 sensors
					// heading the list. For example, a raw 125 for U-BAT with an OffsetSum of 0
					// gives 12.5.
					value *= Sensors [loop - 3].Factor;
					value += Sensors [loop - 3].OffsetSum;
					stb.Append ("'" + value.ToString (CultureInfo.InvariantCulture) + "',");
				}
				// Only the first row after CheckDatasetChange flagged a new dataset carries '1'
				// and the escaped name. Clearing the flag makes every later row write NULL,NULL.
				if (DatasetChange [0])
				{
					stb.Append ("'1','" + EscapeSql (DatasetName [0]) + "'");
					DatasetChange [0] = false;
				}
				else
					stb.Append ("NULL,NULL");
				// The timestamp is StartTime shifted by the line's own time. Lines therefore keep
				// their logged spacing rather than their arrival time.
				DbDataMultiInsert [0].AddTimeValue (StartTime.AddSeconds (sec).AddMilliseconds (ms));

				DbDataMultiInsert [0].AddValues (stb.ToString ());
				break;

			case 2:

				// Channel 2 values start at the first channel-2 sensor, right after the channel-1
				// sensors (31 in the base list, 20 when a variant removed some).
				int first2 = Sensors.FindIndex (sensor => sensor.Channel == 2);
				stc.Append (",");
				for (int loop = 3; loop < data.Length - 1; loop++)
				{
					double value = double.Parse (data[loop]);
					value *= Sensors [loop - 3 + first2].Factor;
					value += Sensors [loop - 3 + first2].OffsetSum;
					stc.Append ("'" + value.ToString (CultureInfo.InvariantCulture) + "',");
				}
				if (DatasetChange [1])
				{
					stc.Append ("'1','" + EscapeSql (DatasetName [1]) + "'");
					DatasetChange [1] = false;
				}
				else
					stc.Append ("NULL,NULL");
				DbDataMultiInsert [1].AddTimeValue (StartTime.AddSeconds (sec).AddMilliseconds (ms));
				DbDataMultiInsert [1].AddValues (stc.ToString ());
				break;

			case 3:

				// Channel 3 values start at the first channel-3 sensor (47 in the base list). A
				// 20-field line gives exactly the 16 cell voltage sensors.
				int first3 = Sensors.FindIndex (sensor => sensor.Channel == 3);
				std.Append (",");
				for (int loop = 3; loop < data.Length - 1; loop++)
				{
					double value = double.Parse (data[loop]);
					value *= Sensors [loop - 3 + first3].Factor;
					value += Sensors [loop - 3 + first3].OffsetSum;
					std.Append ("'" + value.ToString (CultureInfo.InvariantCulture) + "',");
				}
				if (DatasetChange [2])
				{
					std.Append ("'1','" + EscapeSql (DatasetName [2]) + "'");
					DatasetChange [2] = false;
				}
				else
					std.Append ("NULL,NULL");
				DbDataMultiInsert [2].AddTimeValue (StartTime.AddSeconds (sec).AddMilliseconds (ms));
				DbDataMultiInsert [2].AddValues (std.ToString ());
				break;

			}

			// Updated after every converted line, including unknown channels. This restarts the
			// 7-second window that CheckDatasetChange measures.
			LastImportTime = DateTime.Now;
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
		/// The whole rejected line goes to the device log unchanged.
		/// </summary>
		public override void HandleInvalidData(DataPackage dataPackage)
		{
			Logger.Device.LogWarning ("JLog 2.X Base - Data invalid : " + dataPackage.DataString);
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

	}
}
