/*
 * Builds the JLog 2.6 device variant that shows temperatures in Fahrenheit. The constructor lets
 * the base class set up first, then calls SetConstructor to overwrite the metadata and give each
 * of the 63 inherited sensor slots a fixed GUID. Slots 10, 11 and 25 to 29 get a °F unit and
 * linear scaling constants, and slot 18 gets alarm labels. Three blank entries are then appended
 * to each dataset list, and CreateDataToMultiSql runs last.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using JLog.Properties;

namespace JLog
{
	//=============================================================================================================
	public class JLog26Fahrenheit : JLog2XBase
	{
		//=========================================================================================================
		public JLog26Fahrenheit(string connStrinng, bool enumSource) : base(connStrinng, enumSource)
		{
			// Runs after the base constructor, so Sensors and the dataset lists already exist when
			// they are indexed and extended.
			SetConstructor();			
		}
		//=========================================================================================================
		void SetConstructor()
		{				
			// The constant Guid gives this variant a stable identity that differs from the
			// Celsius-kph variant; the other values are plain descriptive text.
			this.Locked				= false;
			this.Title 				= "JLog 2.6 Fahrenheit";
			this.Guid 				= Guid.Parse("{A0E908B5-16A5-4544-AD55-15CB5F1D6C3B}");
			this.Version 			= "1.0";
			this.Developer			= "Erik Beispiel";
			this.Description 		= "JLog ist ein spezieller R/C Datenlogger, Alarmgenerator und Telemetrie-Gateway.";
			this.Vendor 			= "Dr. Hans Muster"; 	
			this.VendorLink			= "http://vendor.example";
			this.DeviceLink 		= string.Empty;
			this.WebIcon 			= "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
			// Replaces any tag list set by the base instead of adding to it.
			this.MetaTags = new List<string>() { "Erik", "Sensor", "Telemetrie", "JLog" };
			
			this.Image 				= JLog.Properties.Resources.Jlog_26;
			
			// Each slot 0 to 62 gets a hard-coded GUID, which requires at least 63 sensors from
			// the base; Guid.Parse throws FormatException on a malformed literal and would stop
			// construction.
			this.Sensors[0].Guid 	= Guid.Parse("{EFD70D59-EDA5-4F65-A22A-614C70358679}");
			this.Sensors[1].Guid 	= Guid.Parse("{40528A10-CDBB-48EF-8AD3-817B5CAA79B9}");
			this.Sensors[2].Guid 	= Guid.Parse("{2354D1B8-5D74-403C-B3FC-E1B143387179}");
			this.Sensors[3].Guid 	= Guid.Parse("{BC50BC71-55DF-4DEF-B3B2-434EDB0E600F}");
			this.Sensors[4].Guid 	= Guid.Parse("{5825CF5C-5E7B-4308-9148-E8FBBABE71E6}");
			this.Sensors[5].Guid 	= Guid.Parse("{A37EFAB3-3892-40E5-81AB-A2536354F41B}");
			this.Sensors[6].Guid 	= Guid.Parse("{6DF6BA85-B3A5-4FFC-8907-DC09AFEAF0D3}");
			this.Sensors[7].Guid 	= Guid.Parse("{08DB0534-EEBE-4798-9933-001E52416302}");
			this.Sensors[8].Guid 	= Guid.Parse("{F281C4D1-0F4C-46B2-A468-E68D0864F145}");
			this.Sensors[9].Guid 	= Guid.Parse("{700EF046-1D50-4A68-B44C-347B2795DE6A}");
			
			// Slot 10 is relabelled with its own title and a short symbol, and its unit name is
			// copied from the title at this point, so a later Title change does not carry over.
			this.Sensors[10].Guid 	= Guid.Parse("{1DD4D865-6091-45B8-BCEA-9D0DFE7D55C8}");
			this.Sensors[10].Title        						= "Temp-FET";
			this.Sensors[10].ValueUnitName 						= this.Sensors[10].Title;
			this.Sensors[10].ValueUnit    						= "°F";
			this.Sensors[10].ValueSymbol  						= "T-FET";
			// 1.8 and 32 are the slope and offset of °F = °C × 1.8 + 32; for example 100 °C gives
			// 100 × 1.8 + 32 = 212 °F.
			this.Sensors[10].Factor 							= 1.8;
			this.Sensors[10].OffsetSum							= 32;
			
			// Slot 11 gets the same unit and conversion constants as slot 10 but keeps the base
			// title, unit name and symbol.
			this.Sensors[11].Guid 	= Guid.Parse("{DCD1FF50-C1EC-4C48-B7FF-68D62EBE0A1C}");
			this.Sensors[11].ValueUnit    						= "°F";
			this.Sensors[11].Factor 							= 1.8;
			this.Sensors[11].OffsetSum							= 32;
			
			this.Sensors[12].Guid 	= Guid.Parse("{796DE0BF-711F-41D1-9B7D-D0AE531594E6}");
			this.Sensors[13].Guid 	= Guid.Parse("{82BEBF4F-ACF6-4FCE-BB30-0562E5E45469}");
			this.Sensors[14].Guid 	= Guid.Parse("{A297E455-E66C-4AE1-8DF5-126533A58F03}");
			this.Sensors[15].Guid 	= Guid.Parse("{BFBD8704-38A9-47CE-A82F-73DDD0CF4495}");
			this.Sensors[16].Guid 	= Guid.Parse("{C19E85E1-86C4-4E7F-8A58-57763799681A}");
			this.Sensors[17].Guid 	= Guid.Parse("{E230EFB9-7B93-40D3-8BCD-259CEF807A7F}");
			
			this.Sensors[18].Guid 	= Guid.Parse("{724E9AFD-B708-4DB8-A1D2-E5D5FAED3820}");
			// Only the labels change for this alarm slot; its unit, factor and offset remain as
			// the base set them, so it is not converted to °F.
			this.Sensors[18].Title         						= "ALARM:TempFET";
			this.Sensors[18].ValueUnitName 						= this.Sensors[18].Title;	
			this.Sensors[18].ValueSymbol  						= "A:Tfet";
			
			this.Sensors[19].Guid 	= Guid.Parse("{A07577BC-2DC5-4524-9D7A-5ABAD53244A9}");
			this.Sensors[20].Guid 	= Guid.Parse("{49ECF50B-9613-4D7F-90B0-567EC232E7D9}");
			this.Sensors[21].Guid 	= Guid.Parse("{FA91909D-7EB4-4295-9444-53DB3F4792CF}");
			this.Sensors[22].Guid 	= Guid.Parse("{B53CDE96-5047-4023-A0A8-2E69E1B64B39}");
			this.Sensors[23].Guid 	= Guid.Parse("{10228B0A-C247-4652-920C-EDA0920EB856}");
			this.Sensors[24].Guid 	= Guid.Parse("{FEC9AB9D-6F63-412B-A1FA-8FC27FBB1F93}");
			
			// Slots 25 to 29 use a factor ten times smaller than slots 10 and 11 but the same
			// offset, so the same °F result comes from a reading ten times larger: 250 × 0.18 + 32
			// = 77, the same as 25 × 1.8 + 32.
			this.Sensors[25].Guid 	= Guid.Parse("{9FA57CCD-F75C-4C68-8EB9-6C7E8D599FF3}");
			this.Sensors[25].ValueUnit    						= "°F";
			this.Sensors[25].Factor 							= 0.18;
			this.Sensors[25].OffsetSum							= 32;
			
			this.Sensors[26].Guid 	= Guid.Parse("{4433D580-E0F5-4933-B15F-AFE9432FB0D6}");
			this.Sensors[26].ValueUnit    						= "°F";
			this.Sensors[26].Factor 							= 0.18;
			this.Sensors[26].OffsetSum							= 32;
			
			this.Sensors[27].Guid 	= Guid.Parse("{577F04BC-93F9-4E54-87B7-E55675F14C40}");
			this.Sensors[27].ValueUnit    						= "°F";
			this.Sensors[27].Factor 							= 0.18;
			this.Sensors[27].OffsetSum							= 32;
			
			this.Sensors[28].Guid 	= Guid.Parse("{A0E98490-D869-4F0B-836D-5A9C35ABA626}");
			this.Sensors[28].ValueUnit    						= "°F";
			this.Sensors[28].Factor 							= 0.18;
			this.Sensors[28].OffsetSum							= 32;
			
			this.Sensors[29].Guid 	= Guid.Parse("{69654DFE-C093-4C15-A1BC-C5BA88F52DBA}");
			this.Sensors[29].ValueUnit    						= "°F";
			this.Sensors[29].Factor 							= 0.18;
			this.Sensors[29].OffsetSum							= 32;
			
			// The remaining slots get only GUIDs and keep the base's titles, units and scaling.
			this.Sensors[30].Guid 	= Guid.Parse("{CBB74C22-2A5C-4BC9-9B6B-9AFB3E9CD058}");
			this.Sensors[31].Guid 	= Guid.Parse("{28C958CE-0C9B-4CF5-9BCA-B0FC917C9C3A}");
			this.Sensors[32].Guid 	= Guid.Parse("{B9EC268F-9E58-4C6F-8D2C-E61C1A11D6C8}");
			this.Sensors[33].Guid 	= Guid.Parse("{31AF7A55-4FCE-4697-BB0B-F7549E3164D0}");
			this.Sensors[34].Guid 	= Guid.Parse("{ACFEFB67-5059-4015-8288-A1D5581E9D70}");
			this.Sensors[35].Guid 	= Guid.Parse("{13B8BACF-5DDB-411D-A4BC-C9EADD6A86C5}");
			this.Sensors[36].Guid 	= Guid.Parse("{27D10489-9A9C-4573-B61B-10A741C8C4FA}");
			this.Sensors[37].Guid 	= Guid.Parse("{0D9DBA7A-C740-4E3B-9518-87DFFEA3E6BA}");
			this.Sensors[38].Guid 	= Guid.Parse("{A4685D0B-9EFC-40A1-B94A-13DCE779506F}");
			this.Sensors[39].Guid 	= Guid.Parse("{0649DD04-3B7B-4645-8940-1FD25DDD0EE7}");
			this.Sensors[40].Guid 	= Guid.Parse("{03655B63-C771-4915-A818-42DD78B406AC}");
			this.Sensors[41].Guid 	= Guid.Parse("{18DE58DA-0083-4BED-9E1D-FABCC575E048}");
			this.Sensors[42].Guid 	= Guid.Parse("{2188D3C9-F9E2-4E6B-90DC-E8491F2B41B6}");
			this.Sensors[43].Guid 	= Guid.Parse("{06B5C292-F828-481E-8A30-C8DB4D568621}");
			this.Sensors[44].Guid 	= Guid.Parse("{8B6D6947-3C76-4D2A-9319-B114C4E5DFA4}");
			this.Sensors[45].Guid 	= Guid.Parse("{2CFFDD4B-DD27-4D5A-B73D-20C2AD42DED8}");
			this.Sensors[46].Guid 	= Guid.Parse("{7403A14D-BF69-4C20-9928-9032A5279F57}");
			this.Sensors[47].Guid 	= Guid.Parse("{72A67439-1518-4D90-AFFB-79AAB8D79BD0}");
			this.Sensors[48].Guid 	= Guid.Parse("{52D13FFD-0D71-4F4C-AD5E-FABB50174DF9}");
			this.Sensors[49].Guid 	= Guid.Parse("{12620F49-3287-495A-9743-ED4AF5F0BA2E}");
			this.Sensors[50].Guid 	= Guid.Parse("{A052E75E-ACAF-43B7-8BEE-BCB7F2AF3422}");
			this.Sensors[51].Guid 	= Guid.Parse("{DAFE210A-523D-4CE3-846A-C8DF0C402521}");
			this.Sensors[52].Guid 	= Guid.Parse("{EE749162-9ABC-44D8-9330-F4CDC857C1EC}");
			this.Sensors[53].Guid 	= Guid.Parse("{92853B3A-03D7-497E-AB79-B7F137DD5A04}");
			this.Sensors[54].Guid 	= Guid.Parse("{10E05F20-A938-40ED-B315-E37309E0F0C2}");
			this.Sensors[55].Guid 	= Guid.Parse("{49E0B248-98B9-4669-BF6B-EE8575F49439}");
			this.Sensors[56].Guid 	= Guid.Parse("{FC2BCBA8-EC77-4941-A349-D400B8D9EB27}");
			this.Sensors[57].Guid 	= Guid.Parse("{2C2E6AA6-FA4B-437F-BD68-38BFADE6BEE4}");
			this.Sensors[58].Guid 	= Guid.Parse("{04A47440-DEAE-42CE-9DD3-105A559C5B9A}");
			this.Sensors[59].Guid 	= Guid.Parse("{1CC504C6-297D-45B1-89D2-16D6A3C0B8C3}");
			this.Sensors[60].Guid 	= Guid.Parse("{45AD839B-84A4-45BC-914C-4AD9F4F4A1EA}");
			this.Sensors[61].Guid 	= Guid.Parse("{1F7C2327-95D3-452C-BAF1-059544AC2831}");
			this.Sensors[62].Guid 	= Guid.Parse("{80325BB3-00FB-4698-80EE-A755BF8DF29D}");
			
			// Appends three false entries and three null entries to lists that may already hold
			// entries from the base; nothing is cleared first.
			this.DatasetChange.AddRange(new bool[3]);
			this.DatasetName.AddRange(new string[3]);
			
			// Called only after all sensor settings and both dataset lists are in place, as the
			// final step of construction.
			CreateDataToMultiSql();
		}
	}
}
