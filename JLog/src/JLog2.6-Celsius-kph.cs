/*
 * Builds the JLog 2.6 device variant that keeps Celsius readings and relabels one sensor as a km/h
 * speed channel. The constructor lets the base class set up first, then calls SetConstructor to
 * overwrite the device metadata and give each of the 63 inherited sensor slots a fixed GUID. Only
 * slot 25 gets new labels and a new unit. Three blank entries are then appended to each dataset
 * list, and CreateDataToMultiSql runs as the final step.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using JLog.Properties;

namespace JLog
{
	//=============================================================================================================
	public class JLog26CelsiusKph : JLog2XBase
	{
		//=========================================================================================================
		public JLog26CelsiusKph(string connStrinng, bool enumSource) : base(connStrinng, enumSource)
		{
			// Runs after the base constructor has finished, so the Sensors collection and dataset
			// lists already exist when SetConstructor indexes into them and appends to them.
			SetConstructor();
			
		}
		//=========================================================================================================
		void SetConstructor()
		{				
			// These descriptive fields identify the variant, and the Guid literal is constant, so
			// this class gets the same identity on every construction and a different one from the
			// Fahrenheit variant.
			this.Locked				= false;
			this.Title 				= "JLog 2.6 Celsius kph";
			this.Guid 				= Guid.Parse("{63C0833F-02C3-4B9C-8825-9F85BFCC7F6E}");
			this.Version 			= "1.0";
			this.Developer			= "Erik Beispiel";
			this.Description 		= "JLog ist ein spezieller R/C Datenlogger, Alarmgenerator und Telemetrie-Gateway.";
			this.Vendor 			= "Dr. Hans Muster"; 	
			this.VendorLink			= "http://vendor.example";
			this.DeviceLink 		= string.Empty;
			this.WebIcon 			= "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
			// Assigns a new list rather than adding to an existing one, so any tags set by the
			// base are replaced.
			this.MetaTags = new List<string>() { "Erik", "Sensor", "Telemetrie", "JLog" };
			
			// Uses the same resource image as the Fahrenheit variant, so the two variants are not
			// told apart by their picture.
			this.Image 				= JLog.Properties.Resources.Jlog_26;
			
			// Every slot from 0 to 62 gets its own hard-coded GUID, which requires the base to
			// have created at least 63 sensors beforehand; Guid.Parse throws FormatException on a
			// malformed literal, and that would abort construction.
			this.Sensors[0].Guid 	= Guid.Parse("{41C08B1A-1EAA-462A-923D-D7D885ABEF44}");
			this.Sensors[1].Guid 	= Guid.Parse("{872422F6-8DAA-494E-AEA0-2EF69701A698}");
			this.Sensors[2].Guid 	= Guid.Parse("{AE382878-43DF-4729-AD2D-3B96D6ADD046}");
			this.Sensors[3].Guid 	= Guid.Parse("{BCE5BD57-176A-457B-B8E5-0EB15AE5CED7}");
			this.Sensors[4].Guid 	= Guid.Parse("{247EF694-32F0-4913-A459-2AAC9DC7FD2D}");
			this.Sensors[5].Guid 	= Guid.Parse("{663A0906-4664-47EF-9D41-E34844DAFEA4}");
			this.Sensors[6].Guid 	= Guid.Parse("{A7A2B17B-5F92-4C10-BF76-FB7B5CE505B4}");
			this.Sensors[7].Guid 	= Guid.Parse("{D199C568-1F47-457A-9520-6D10790FA92A}");
			this.Sensors[8].Guid 	= Guid.Parse("{0DA97110-3C25-46A9-829D-42233B055E23}");
			this.Sensors[9].Guid 	= Guid.Parse("{0545B814-BA71-4405-8ADC-98940B6BDAA0}");
			this.Sensors[10].Guid 	= Guid.Parse("{D668968B-9C5E-4EBD-8D60-D3051DD3ABF9}");
			this.Sensors[11].Guid 	= Guid.Parse("{C397DDD1-FB5A-4660-99A1-00966E04C685}");
			this.Sensors[12].Guid 	= Guid.Parse("{196D2FEB-1B8A-4862-9C39-8F32B9893C00}");
			this.Sensors[13].Guid 	= Guid.Parse("{21F612A2-D6D6-4B86-9548-A3971A94AED8}");
			this.Sensors[14].Guid 	= Guid.Parse("{71F5D8D8-9E58-4E99-A9E6-242E5108FDE5}");
			this.Sensors[15].Guid 	= Guid.Parse("{25706E0A-52E4-4DEA-8328-86F1E08F9556}");
			this.Sensors[16].Guid 	= Guid.Parse("{E8AF23F9-55F6-4D65-BB15-8B055288175F}");
			this.Sensors[17].Guid 	= Guid.Parse("{42C82FF0-4ED8-45A3-804C-05E555FE0F15}");
			this.Sensors[18].Guid 	= Guid.Parse("{A43B3753-FBD1-4D07-9435-6A5088318E3A}");
			this.Sensors[19].Guid 	= Guid.Parse("{C06ACACA-8CDF-41DF-B222-8E2F28E082BE}");
			this.Sensors[20].Guid 	= Guid.Parse("{2EA51E4D-5E99-4CEF-97D3-D601CBA760B0}");
			this.Sensors[21].Guid 	= Guid.Parse("{024BC607-B957-4E67-9799-FD07BF56429B}");
			this.Sensors[22].Guid 	= Guid.Parse("{8E299887-4B32-459E-8F93-B56ED1ADF044}");
			this.Sensors[23].Guid 	= Guid.Parse("{7B9A5DCE-6D93-4F4D-B500-7E0BFB71D9C4}");
			this.Sensors[24].Guid 	= Guid.Parse("{005EAC79-F77A-45F7-812C-463E1F3CA42C}");
			this.Sensors[25].Guid 	= Guid.Parse("{82EFDF81-68DB-4651-877B-87DDFCF1A14E}");
			// The unit name and symbol are copied from the title at this moment, so all three
			// labels read the same; changing Title later does not update the other two.
			this.Sensors[25].Title         						= "EXT:Speed";
			this.Sensors[25].ValueUnitName 						= this.Sensors[25].Title;
			// No Factor or OffsetSum is set for this slot, so they keep whatever the base gave it.
			this.Sensors[25].ValueUnit   						= "km/h";
			this.Sensors[25].ValueSymbol  						= this.Sensors[25].Title;
			
			// From here on the slots receive only GUIDs, so their titles, units and scaling stay
			// as the base configured them.
			this.Sensors[26].Guid 	= Guid.Parse("{8B24464E-574D-41F1-81CE-340130EEC889}");
			this.Sensors[27].Guid 	= Guid.Parse("{42DED723-BE77-48CB-9B17-BA0BA715D451}");
			this.Sensors[28].Guid 	= Guid.Parse("{A4285AAD-1F3C-465C-8DC2-9F8100FE99ED}");
			this.Sensors[29].Guid 	= Guid.Parse("{5BA308EC-4FCE-42E0-BBAD-10524C495FF2}");
			this.Sensors[30].Guid 	= Guid.Parse("{D9586DF2-45CC-4233-9E9A-0F1BD8145B96}");
			this.Sensors[31].Guid 	= Guid.Parse("{2F023CDB-AD04-46E3-AD57-25B5F4459AF6}");
			this.Sensors[32].Guid 	= Guid.Parse("{167797B0-301C-4DB0-B984-D50A36C07755}");
			this.Sensors[33].Guid 	= Guid.Parse("{99D6D3D6-12C1-4636-8ECA-8391E7F16F7A}");
			this.Sensors[34].Guid 	= Guid.Parse("{2D77DB72-B6AE-4E5F-9EE6-6F9F5B92EEDF}");
			this.Sensors[35].Guid 	= Guid.Parse("{E38D7828-5F7C-41F5-8A9D-94396A1EBE17}");
			this.Sensors[36].Guid 	= Guid.Parse("{1A5290E4-498F-40E1-8E88-359ED55EA22E}");
			this.Sensors[37].Guid 	= Guid.Parse("{968A134C-936B-4623-A4D7-513CB13AB49E}");
			this.Sensors[38].Guid 	= Guid.Parse("{F2FB5745-839D-4D10-B522-0002249A7C0C}");
			this.Sensors[39].Guid 	= Guid.Parse("{CE1062BF-FAC8-496E-BBD4-130B55D7EEDB}");
			this.Sensors[40].Guid 	= Guid.Parse("{0EB9FD36-B0D0-470D-8E1D-94588FA4BB96}");
			this.Sensors[41].Guid 	= Guid.Parse("{B8F1A54A-7A90-4961-A0D5-31947F7DBC5E}");
			this.Sensors[42].Guid 	= Guid.Parse("{63E371E7-D1DF-4F64-9C0D-5C0DBF7928E4}");
			this.Sensors[43].Guid 	= Guid.Parse("{2C4E5F2D-3CEC-4A8C-B2C4-A327CEC1AC6F}");
			this.Sensors[44].Guid 	= Guid.Parse("{7D0B0089-C4E3-42E4-8A7D-E49D9090BA28}");
			this.Sensors[45].Guid 	= Guid.Parse("{A87D46B9-89B2-4929-81C6-E1F0039EB89B}");
			this.Sensors[46].Guid 	= Guid.Parse("{DA748F0A-C1AF-4C09-9F9C-16A6AA9E21BC}");
			this.Sensors[47].Guid 	= Guid.Parse("{4083E65D-C8E6-485F-910A-9472EF71612F}");
			this.Sensors[48].Guid 	= Guid.Parse("{F5859C0B-E3C8-49D1-8AE7-D0C45F409868}");
			this.Sensors[49].Guid 	= Guid.Parse("{77CDA450-1564-4727-BA81-8A77C7C1F0D8}");
			this.Sensors[50].Guid 	= Guid.Parse("{4FF3DED9-C6B4-4E92-B6AE-80E477CA64EF}");
			this.Sensors[51].Guid 	= Guid.Parse("{5F974F40-20C2-4918-BD00-0937BF329D17}");
			this.Sensors[52].Guid 	= Guid.Parse("{99E3A501-18CA-474D-8FC9-1420A1A9F6D2}");
			this.Sensors[53].Guid 	= Guid.Parse("{9E56D163-2612-44A2-9E49-C4AA14BDEC62}");
			this.Sensors[54].Guid 	= Guid.Parse("{C61ED58A-F95E-4D84-92CE-F149CFBD385E}");
			this.Sensors[55].Guid 	= Guid.Parse("{46981079-50AB-4120-BAB4-8511DA97F1E4}");
			this.Sensors[56].Guid 	= Guid.Parse("{7B0EA8A6-4A70-4651-A9F1-D6A3E28CAF7F}");
			this.Sensors[57].Guid 	= Guid.Parse("{B05CB179-747E-43FF-BE7F-64638D66967E}");
			this.Sensors[58].Guid 	= Guid.Parse("{8CD50478-050B-4B9A-9DA3-65E7EF723C8A}");
			this.Sensors[59].Guid 	= Guid.Parse("{68C58DA3-67F8-47A0-8508-857CEC28660A}");
			this.Sensors[60].Guid 	= Guid.Parse("{394F57A9-7C6A-4EF6-AA36-F4CF01231B4E}");
			this.Sensors[61].Guid 	= Guid.Parse("{C472A8EA-9829-4B1F-A188-8DE10AFF6008}");
			this.Sensors[62].Guid 	= Guid.Parse("{9CAEE78C-E232-4AE9-A1B3-73A5F718F060}");
			
			// AddRange appends rather than replaces: the bool list gains three false entries and
			// the string list three null entries, in addition to anything the base already placed
			// there.
			this.DatasetChange.AddRange(new bool[3]);
			this.DatasetName.AddRange(new string[3]);
			
			// Called last, after every sensor field and both dataset lists have been filled in.
			CreateDataToMultiSql();
		}
	}
}
