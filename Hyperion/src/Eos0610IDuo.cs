/*
 * Sets up one 12S charger model on top of Charger12S. The constructor passes the connection string
 * and the enumerated-or-dummy flag straight to the base, then overwrites state the base exposes:
 * Locked, Title, the model Guid, the picture from the project resources, and a fixed Guid on each
 * sensor at indices 0 through 86. The body never reads the connection string or the flag, so a
 * dummy and a real instance end up with identical identifiers. Because the base constructor runs
 * first, the Sensors collection must already hold at least 87 non-null entries when this body
 * starts.
 */
using System;
using System.Drawing;

namespace Hyperion
{
	/// <summary>
	/// Charger EOS 0610I Duo
	/// </summary>
	public class Eos0610IDuo : Charger12S
	{
		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="connString">Connection string</param>
        /// <param name="enumSource">Set to true, if the source of the charger has been enumerated. Set to false, if you are creating a dummy</param>
		public Eos0610IDuo(string connString, bool enumSource) : base(connString, enumSource)
		{
            // This runs after the base constructor has finished, so the value replaces whatever
            // the base set. The same holds for every assignment in this body.
            Locked = false;
			// Fixed display text for this model. The Net class in this document follows the same
			// pattern with its own text.
			Title = "EOS 0610I Duo";
			// Model-level identifier, kept apart from the per-sensor identifiers below.
			// System.Guid is written out so the call plainly targets the framework type rather
			// than the member named Guid that is being assigned. A malformed literal would throw
			// FormatException each time an instance is built.
			Guid = System.Guid.Parse("{D8E0F9F3-B4C9-40D4-BB78-D8AC9F2EF888}");

            // The picture is read through the project's strongly typed resource class. If that
            // resource is renamed or removed, this line stops compiling instead of failing at run
            // time.
            Image = Hyperion.Properties.Resources.Hyperion_EOS_0610i_DUO;

			// Each index gets its own hard-coded literal, and its position in this list is the
			// only thing tying a value to a sensor. When editing, keep each literal on its index
			// rather than sorting or renumbering the lines.
			Sensors[0].Guid = Guid.Parse("{12C290F1-3935-40B8-ACD8-4E53E3AE83AA}");
			Sensors[1].Guid = Guid.Parse("{17FBE910-CC71-4D73-8A14-EC6BAA4C7EDA}");
			Sensors[2].Guid = Guid.Parse("{B186E774-BEF0-4FF5-9754-1B088B65FFD4}");
			Sensors[3].Guid = Guid.Parse("{A6FC8DA8-BE0D-40B6-BB09-E14A071E6191}");
			Sensors[4].Guid = Guid.Parse("{E3214BB9-46A2-4C62-A85A-57EDE1FB7695}");
			Sensors[5].Guid = Guid.Parse("{867A8EDB-E4A9-40C0-AFC4-EC439FA37E98}");
			Sensors[6].Guid = Guid.Parse("{99BB72CA-8382-426B-B284-427D05AEFB9F}");
			Sensors[7].Guid = Guid.Parse("{E94DF7C6-843B-40DA-8755-9114EB5B608E}");
			Sensors[8].Guid = Guid.Parse("{F68ECAF7-D82B-46DC-8906-73AF7D771372}");
			Sensors[9].Guid = Guid.Parse("{4EA7FDEC-26EC-4E8F-9D7F-5FF77CBF301E}");
			Sensors[10].Guid = Guid.Parse("{CE972C1A-0C62-423A-9172-934846ACA428}");
			Sensors[11].Guid = Guid.Parse("{7DB4C289-512D-4F3F-8C32-88DB5446BC01}");
			// Example: index 12 here is 573B5AF7-…, while index 12 in Eos0610INet is 0CCB9683-….
			// The same position carries a different value on each model.
			Sensors[12].Guid = Guid.Parse("{573B5AF7-FD0C-48B4-9AEE-2145E4C56814}");
			Sensors[13].Guid = Guid.Parse("{25EAF3F7-F0B4-4845-B82A-A06A39903DF2}");
			Sensors[14].Guid = Guid.Parse("{6A3A8D58-3B4C-4C78-B26A-B0018AA3728E}");
			Sensors[15].Guid = Guid.Parse("{42013E4B-8D3E-4DF1-8AB8-728362DE05A5}");
			Sensors[16].Guid = Guid.Parse("{66055C50-CB95-40C4-B460-AE7A6F022C03}");
			Sensors[17].Guid = Guid.Parse("{DA198158-9C31-464F-83FF-7BE6CAF43778}");
			Sensors[18].Guid = Guid.Parse("{4A36E3E8-99C1-423A-8F00-DE5EEEB10CC9}");
			Sensors[19].Guid = Guid.Parse("{8AF11B9D-BA0E-479C-BBAF-08B92F2FAB68}");
			Sensors[20].Guid = Guid.Parse("{13D43290-7025-40E9-8ADA-8705E9744DD0}");
			Sensors[21].Guid = Guid.Parse("{64D9352C-3A4D-4912-941E-0E4F3617B0C1}");
			Sensors[22].Guid = Guid.Parse("{E3721965-0FE9-4F03-ADB3-29D5E7EC0794}");
			Sensors[23].Guid = Guid.Parse("{87A24DDE-CE01-4F2E-B230-3839533C1B48}");
			// Only the Guid of each existing entry is assigned. Anything else the base configured
			// on that sensor is left as the base set it.
			Sensors[24].Guid = Guid.Parse("{48AB1104-086A-4160-9F13-F52FAC15A858}");
			Sensors[25].Guid = Guid.Parse("{DD87FBFE-9B16-4BF6-A2E8-BCE94010CBA3}");
			Sensors[26].Guid = Guid.Parse("{07D6FBE4-F298-4F50-84C7-9D794EF2662C}");
			Sensors[27].Guid = Guid.Parse("{5D716EF5-DB3D-4C60-8779-A15F4F715657}");
			Sensors[28].Guid = Guid.Parse("{A66BD74B-D095-4F61-BB29-5016C49D345F}");
			Sensors[29].Guid = Guid.Parse("{78F9D418-BF2F-43B7-9704-24727EC376BE}");
			Sensors[30].Guid = Guid.Parse("{C3E69485-21B0-4037-865C-F4923A179A5C}");
			Sensors[31].Guid = Guid.Parse("{C2E8098E-FE59-4CCB-A25F-915F04BBACBA}");
			Sensors[32].Guid = Guid.Parse("{F423FB69-8EE4-4787-9AC7-A066DA6E4215}");
			Sensors[33].Guid = Guid.Parse("{8F8B6FEF-48D7-4A29-9309-28A6E1EC25C0}");
			Sensors[34].Guid = Guid.Parse("{DF56B4CF-4BC5-4A58-892D-D21E2BE10E89}");
			Sensors[35].Guid = Guid.Parse("{824F2B8B-649F-4490-89BF-F6767572F06B}");
			Sensors[36].Guid = Guid.Parse("{3A9C21FE-F2BA-472B-ADFB-FCE77BC6225F}");
			Sensors[37].Guid = Guid.Parse("{9EE89478-5832-4EB6-BA4D-2129AA6DE08C}");
			Sensors[38].Guid = Guid.Parse("{7E04AC93-4953-4AC0-B06A-4BD9BF7A615C}");
			Sensors[39].Guid = Guid.Parse("{E471402B-C3F8-41A0-8954-BCB7C33F8D7D}");
			Sensors[40].Guid = Guid.Parse("{A6433B0A-A671-4ACC-96A5-2FA7A5799CE6}");
			Sensors[41].Guid = Guid.Parse("{9D225B61-1975-475B-B4F3-2B206906C90C}");
			Sensors[42].Guid = Guid.Parse("{3BAC6D32-B5D0-46E3-91AA-4F6EE6C5A1C1}");
			Sensors[43].Guid = Guid.Parse("{5B93B4AE-6C02-4F0B-9069-0FFB09334CEB}");
			Sensors[44].Guid = Guid.Parse("{CC518D20-B0F0-4C6A-A87C-6B0594078C46}");
			Sensors[45].Guid = Guid.Parse("{3473C575-87CC-4C82-8D3F-EDDCD807DC08}");
			Sensors[46].Guid = Guid.Parse("{E4A96326-F0D7-4336-80B9-778EA64EB7AD}");
			Sensors[47].Guid = Guid.Parse("{B5C19B7E-684C-4B60-B854-48B0D66C2E4C}");
			// Indices run consecutively with no gaps. A skipped index would leave that entry with
			// whatever identifier the base gave it.
			Sensors[48].Guid = Guid.Parse("{4AA25511-0DB4-4AFA-B683-10F352AEC132}");
			Sensors[49].Guid = Guid.Parse("{AD1A1C72-EA46-4F22-BEA8-3E2812DB7164}");
			Sensors[50].Guid = Guid.Parse("{9CE0ADB8-06F5-46B4-AB85-8816E10BBB7C}");
			Sensors[51].Guid = Guid.Parse("{8CA4BDB2-D85E-4A59-BE43-37449C543F89}");
			Sensors[52].Guid = Guid.Parse("{E3A4A6E5-F602-4D52-AE1D-05481E77AE75}");
			Sensors[53].Guid = Guid.Parse("{EA58F6F3-B6F1-4387-8D96-7C4E045D6958}");
			Sensors[54].Guid = Guid.Parse("{9224B622-3176-4752-804E-B5C1061A500C}");
			Sensors[55].Guid = Guid.Parse("{5AEAE09C-BC1D-46D1-A15C-9FFDC2709E0C}");
			Sensors[56].Guid = Guid.Parse("{D77B1572-9B38-400B-B4B0-1FFD04E9F6CA}");
			Sensors[57].Guid = Guid.Parse("{E249329D-88D0-40F1-9EB5-E86EF13F07D3}");
			Sensors[58].Guid = Guid.Parse("{5AE9AB68-FFA6-4D66-A58A-E10267D045FB}");
			Sensors[59].Guid = Guid.Parse("{1ACE907B-5536-4C73-BDD6-8B184D17FC48}");
			Sensors[60].Guid = Guid.Parse("{0799DB36-A1A5-44EA-B48F-1CF2057C7522}");
			Sensors[61].Guid = Guid.Parse("{3489111C-3A08-4353-869C-1522AEB5BFF5}");
			Sensors[62].Guid = Guid.Parse("{AC265A3E-9F28-45F8-B7A8-B5CD07D15D26}");
			Sensors[63].Guid = Guid.Parse("{2B77F4FF-0DBD-47F4-8318-DE0F9465C421}");
			Sensors[64].Guid = Guid.Parse("{C6EF5F40-6C65-4684-8B7F-359D504EE94A}");
			Sensors[65].Guid = Guid.Parse("{4E811ADA-AC20-4733-AB0F-AE245673C164}");
			Sensors[66].Guid = Guid.Parse("{B971FEEC-4945-4273-B5F4-3C2CE646197A}");
			Sensors[67].Guid = Guid.Parse("{C0F16CA9-BB35-4761-A648-CB464AA4BB25}");
			Sensors[68].Guid = Guid.Parse("{67A8223A-FF7C-47F5-AF6C-A0F21BCEECF9}");
			Sensors[69].Guid = Guid.Parse("{53A8797C-0710-41DF-959B-9ECC968B8EA2}");
			Sensors[70].Guid = Guid.Parse("{CCDA1901-14EA-46F8-BB65-DD0F715A932B}");
			Sensors[71].Guid = Guid.Parse("{F98368DF-840C-4E70-9743-3A9184471D78}");
			// Every construction parses all of these strings again. That is 87 sensor parses plus
			// one for the model, for dummies as well as enumerated instances.
			Sensors[72].Guid = Guid.Parse("{356660EB-7FB6-432D-8523-12589920EB25}");
			Sensors[73].Guid = Guid.Parse("{1D4D0975-BF03-4838-9F22-F1DE5798048F}");
			Sensors[74].Guid = Guid.Parse("{EE4530F4-706C-41F3-B698-12726D5894A5}");
			Sensors[75].Guid = Guid.Parse("{46653307-A53F-4EE9-B703-0A63029450E4}");
			Sensors[76].Guid = Guid.Parse("{CF2141C0-825E-40C2-87CA-79FA524724B6}");
			Sensors[77].Guid = Guid.Parse("{4B8EC42F-EDD4-4F7F-AF1A-6584C2076CBC}");
			Sensors[78].Guid = Guid.Parse("{A62918C3-C2D6-4714-B69B-2488870384F9}");
			Sensors[79].Guid = Guid.Parse("{C3263C73-B68A-4BB0-BDAF-92B5F0D46CBE}");
			Sensors[80].Guid = Guid.Parse("{7B60D1C6-3F39-40EC-8589-867760B5BE03}");
			Sensors[81].Guid = Guid.Parse("{3CB09E74-95FB-46D5-9660-EFAF89011253}");
			Sensors[82].Guid = Guid.Parse("{28F947B4-BC5B-44AE-B677-60FC68D13DA8}");
			Sensors[83].Guid = Guid.Parse("{4CC68C59-C9F0-428C-B05C-B61D9F8F4A1F}");
			Sensors[84].Guid = Guid.Parse("{DC6E1883-6236-4009-9E60-00029E9FCE95}");
			Sensors[85].Guid = Guid.Parse("{014215AC-9B20-487A-9883-82F184587A0D}");
			// Index 86 is the last assignment, so 87 sensors are stamped in all. If the base
			// supplies fewer than 87 entries, the first out-of-range index throws and the
			// constructor fails. Entries past 86, if any, keep the identifier the base gave them.
			Sensors[86].Guid = Guid.Parse("{0C342313-788B-4C01-B0DE-303ED5AB2E69}");
        }
	}
}
