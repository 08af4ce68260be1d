/*
 * Builds the Net variant of the 12S charger. After Charger12S has run with the same two arguments,
 * the constructor overwrites Locked, Title, the model Guid and Image, then stamps fixed
 * identifiers onto sensors 0 through 86. The body never touches the connection string or the
 * enumeration flag, so every instance of this class, real or dummy, carries the same identifiers.
 * The structure matches Eos0610IDuo step for step, and only the literals and the resource image
 * differ, which is what keeps the two models separate.
 */
using System;
using System.Drawing;

namespace Hyperion
{
	/// <summary>
	/// Charger EOS 0610I Net
	/// </summary>
	public class Eos0610INet : Charger12S
	{
		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="connString">Connection string</param>
        /// <param name="enumSource">Set to true, if the source of the charger has been enumerated. Set to false, if you are creating a dummy</param>
		public Eos0610INet(string connString, bool enumSource) : base(connString, enumSource)
		{
            // This is assigned after the base constructor, so it replaces any value the base
            // chose. Each charger class in this document sets it to false in the same way.
            Locked = false;
            // Literal display text for this model. Change it here only; nothing else in this class
            // depends on it.
            Title = "EOS 0610I Net";
			// Model-level identifier, separate from the sensor identifiers below and different
			// from the Duo's model value. System.Guid is spelled out so the call plainly targets
			// the framework type, not the inherited member named Guid that receives the result.
			Guid = System.Guid.Parse("{26C511E7-9985-4453-9F40-0D92ADA15B03}");

            // The picture is fetched through the generated resource class. Renaming or removing
            // the resource turns this into a compile error rather than a run-time failure.
            Image = Hyperion.Properties.Resources.Hyperion_EOS_0610i_NET;

			// Every index from 0 to 86 receives its own fixed identifier, and that pairing is what
			// stored logs rely on to find each channel. Moving a value to another index, editing
			// it, or replacing it with a new one would break the match for data already recorded.
			// The identifiers differ from the Duo set at every index, so channels of the two
			// models are never confused with each other. Guid.Parse throws FormatException on a
			// malformed string, which would make this constructor fail for both enumerated and
			// dummy instances.
			Sensors[0].Guid = Guid.Parse("{C0B03174-DF73-486B-85C0-B3C63AD2B545}");
			// Only the Guid of each existing entry is written. Other settings the base put on that
			// sensor stay as they were, and a null entry would throw NullReferenceException here.
			Sensors[1].Guid = Guid.Parse("{4400D621-3D90-4074-9C02-78510A367E25}");
			Sensors[2].Guid = Guid.Parse("{DA8F1C73-5FD3-4E55-AB2B-149DD484E562}");
			Sensors[3].Guid = Guid.Parse("{BE223DCD-19F6-430E-A85E-9D70062F626A}");
			Sensors[4].Guid = Guid.Parse("{824E7230-8B0D-4E6C-A92D-78AC66E6129E}");
			Sensors[5].Guid = Guid.Parse("{A4BA6378-8AC9-4E7F-9462-58D4188F482B}");
			Sensors[6].Guid = Guid.Parse("{6332CD22-6C46-4B79-9DF6-600B26DD734F}");
			Sensors[7].Guid = Guid.Parse("{3531EFCC-FA59-4E00-9D8F-4739A96CFB10}");
			Sensors[8].Guid = Guid.Parse("{178DBF6D-B1DB-48F3-92C6-3AD0829565D1}");
			Sensors[9].Guid = Guid.Parse("{A34AAD0C-02EE-4174-AF2A-6E9EE66E6D3E}");
			Sensors[10].Guid = Guid.Parse("{FE145202-80F9-4779-AC45-8F076546EEFA}");
			// Indices 11 and up have no counterpart in the Eos0606I and Eos0606IAcDc classes,
			// which stop at index 10. Only the 12S models in this document reach this range.
			Sensors[11].Guid = Guid.Parse("{89ADF17A-AF6A-42D5-A13D-CEE0014D6AFE}");
			Sensors[12].Guid = Guid.Parse("{0CCB9683-CAF2-41B7-BF99-6B834CD5E27B}");
			Sensors[13].Guid = Guid.Parse("{191C4A31-7E08-40B6-8B13-EF9D28589ABB}");
			Sensors[14].Guid = Guid.Parse("{706B7E08-B2C7-4DB3-AF31-81948A2D33BF}");
			Sensors[15].Guid = Guid.Parse("{F6DB1A71-D15B-47F7-A514-C2989CB73CBB}");
			Sensors[16].Guid = Guid.Parse("{119D0CD1-B21E-4BF4-AE3F-063C2F3436AF}");
			Sensors[17].Guid = Guid.Parse("{7E8254F5-D0F9-4E16-BA51-3D92B2981854}");
			Sensors[18].Guid = Guid.Parse("{5D4987BA-2279-4FE2-9415-529A5F641228}");
			Sensors[19].Guid = Guid.Parse("{3D5089CD-2F7A-424A-BDC7-789345951A00}");
			Sensors[20].Guid = Guid.Parse("{D37B9EB3-A63D-43D3-90F2-AEACF7DDDFE5}");
			Sensors[21].Guid = Guid.Parse("{982DFB33-F612-4265-A51A-3CA557AED422}");
			Sensors[22].Guid = Guid.Parse("{45D1CC0D-8963-4D61-B8EC-10EF43D515FE}");
			Sensors[23].Guid = Guid.Parse("{CC567B79-DBD9-4633-88E9-4449C33FF85A}");
			Sensors[24].Guid = Guid.Parse("{0D10E3B5-DD7D-4580-842D-62C9870B8242}");
			Sensors[25].Guid = Guid.Parse("{14D98DFA-6B3F-47BA-9D53-1FA1C4C33CA4}");
			Sensors[26].Guid = Guid.Parse("{8C3BAC70-68D6-48CD-BC31-8928226CD77A}");
			Sensors[27].Guid = Guid.Parse("{DDEF908E-2B6D-4CCD-909C-83CDEA359071}");
			Sensors[28].Guid = Guid.Parse("{C6C61A4F-BB07-463A-8DBB-BC77D509BCC3}");
			Sensors[29].Guid = Guid.Parse("{EB6ED597-05AC-4CD7-87E0-EFEB73ABA041}");
			Sensors[30].Guid = Guid.Parse("{A0ED4BBA-31AD-4267-AA6F-2A97EE82AEF4}");
			// Example: index 31 here is 6DC9134B-…, while index 31 in the Duo list is C2E8098E-….
			// The same position holds a different value on each model.
			Sensors[31].Guid = Guid.Parse("{6DC9134B-AA81-4C00-8410-7E41CB727C0B}");
			Sensors[32].Guid = Guid.Parse("{2EE47E38-6497-483A-9521-8109EDD8B656}");
			Sensors[33].Guid = Guid.Parse("{586974C0-1977-4BE2-B134-50331EDE5BC2}");
			Sensors[34].Guid = Guid.Parse("{5EC056AA-6F16-4E5B-9C66-AAF7D331F9BF}");
			Sensors[35].Guid = Guid.Parse("{5DF83318-6659-42C6-95E1-3FF1B9133387}");
			Sensors[36].Guid = Guid.Parse("{5CCA3AA4-323E-4047-AD43-438301A3C40A}");
			Sensors[37].Guid = Guid.Parse("{08E1C1F2-7C5D-4649-A57F-F61DE5FCFFEF}");
			Sensors[38].Guid = Guid.Parse("{47F5D165-144A-4ED3-8C3C-AAC7BC6943B9}");
			Sensors[39].Guid = Guid.Parse("{E17EDEB3-B83A-4A38-B3BF-0888F8BED24A}");
			Sensors[40].Guid = Guid.Parse("{DCA69E6C-F7D2-492A-8276-5C625CA7A7DF}");
			Sensors[41].Guid = Guid.Parse("{BF348B21-8F84-45ED-AA08-B2C3F2057A72}");
			Sensors[42].Guid = Guid.Parse("{743C564B-994A-43BE-BE01-BDA208A400DA}");
			Sensors[43].Guid = Guid.Parse("{7EDF6F9C-9A6E-4598-9C0F-BDB83E421888}");
			Sensors[44].Guid = Guid.Parse("{7E0627CC-4023-4963-A09C-2619C597E947}");
			Sensors[45].Guid = Guid.Parse("{EBA78D61-C880-4985-BC57-90D3976C94B0}");
			// Indices run consecutively with no gaps. A skipped index would leave that entry with
			// whatever identifier the base gave it.
			Sensors[46].Guid = Guid.Parse("{057DEE55-5482-4BBC-BA2F-55B7F5095B0B}");
			Sensors[47].Guid = Guid.Parse("{9AD04379-1C5A-4C5B-AE67-517E878FA958}");
			Sensors[48].Guid = Guid.Parse("{7F332F7D-053B-42C1-8449-609E7BA03597}");
			Sensors[49].Guid = Guid.Parse("{F3CB6E64-0510-42DF-8416-A46FF5C92A77}");
			Sensors[50].Guid = Guid.Parse("{B74F7243-32E3-46D6-BA37-A2768F78BF90}");
			Sensors[51].Guid = Guid.Parse("{05951BFE-E74A-46C5-B1FC-DB406240C123}");
			Sensors[52].Guid = Guid.Parse("{C697F421-6133-480B-961C-B17B3B4934E4}");
			Sensors[53].Guid = Guid.Parse("{574CBE3E-D19F-46A5-995D-7E1ECA8F52C5}");
			Sensors[54].Guid = Guid.Parse("{CEF282C3-F42B-4896-8FCA-9CD05C8C5939}");
			Sensors[55].Guid = Guid.Parse("{364D7257-14BD-4F08-A24B-0CB58F53EF48}");
			Sensors[56].Guid = Guid.Parse("{0AF251D7-A96A-4B31-B66A-1AC18D5E45B3}");
			Sensors[57].Guid = Guid.Parse("{1BD081D5-0652-41F8-9B33-459857BC4315}");
			Sensors[58].Guid = Guid.Parse("{67CD08B6-7D4F-4E61-B053-C874287187C6}");
			Sensors[59].Guid = Guid.Parse("{F4FF0A00-7BAE-4493-9B5A-4978AE2DA3F8}");
			Sensors[60].Guid = Guid.Parse("{46571B92-C3D2-4B9A-A92E-C9025B983823}");
			// These strings are parsed again on every construction, 87 sensor parses plus the
			// model one. This happens for dummy instances too.
			Sensors[61].Guid = Guid.Parse("{89C9EB78-E4C5-4E3A-B266-3D7C9A962E5C}");
			Sensors[62].Guid = Guid.Parse("{A239416C-FFE7-46CD-946E-7380C46BE4EE}");
			Sensors[63].Guid = Guid.Parse("{BFE8B7C4-1018-4BCD-AA5C-B1601A287C5D}");
			Sensors[64].Guid = Guid.Parse("{ADA38B77-D256-4D4F-9CDF-44D49C5B456B}");
			Sensors[65].Guid = Guid.Parse("{02BCEE90-B002-4BBF-BF4E-4B91DA87D2D4}");
			Sensors[66].Guid = Guid.Parse("{D486937A-3A33-4C5D-81DF-81445A3222F9}");
			Sensors[67].Guid = Guid.Parse("{D278F802-A149-446A-93D9-B9C2F909602B}");
			Sensors[68].Guid = Guid.Parse("{8FEE0349-8C0C-48E7-871C-05CABA4F0E53}");
			Sensors[69].Guid = Guid.Parse("{78D2EC89-7D96-469A-9A8C-FACB4982AB5C}");
			Sensors[70].Guid = Guid.Parse("{50549B63-DA1D-410A-A251-FC2CB0139A7B}");
			Sensors[71].Guid = Guid.Parse("{3673E797-15F7-4F89-B2B8-4A955C2BD16C}");
			Sensors[72].Guid = Guid.Parse("{790FF69B-9DF7-4D6A-9D48-D139FF55355C}");
			Sensors[73].Guid = Guid.Parse("{4962860D-5E0C-4D55-80D7-DB446CB2C625}");
			Sensors[74].Guid = Guid.Parse("{65916646-B06A-4D76-8D22-0E93E3AA55EC}");
			Sensors[75].Guid = Guid.Parse("{39B18A0F-BCB6-4C65-8756-B7C4A3E1222A}");
			// If the base supplies fewer than 87 sensors, the first out-of-range index throws and
			// no object is returned.
			Sensors[76].Guid = Guid.Parse("{A08DE4BE-CE73-463F-9F97-56D7044DDF46}");
			Sensors[77].Guid = Guid.Parse("{5702EA36-6B84-4F08-A775-8DCCAFE17912}");
			Sensors[78].Guid = Guid.Parse("{D041B66B-DD36-479C-B7A2-2DBC29172240}");
			Sensors[79].Guid = Guid.Parse("{8447CBC5-9825-4A20-A2DA-A07A350F6937}");
			Sensors[80].Guid = Guid.Parse("{1888567B-227A-4658-A0FC-C9D0B5C8B2FA}");
			Sensors[81].Guid = Guid.Parse("{4F64398D-CFD9-47A6-AA39-1F9178D738FE}");
			Sensors[82].Guid = Guid.Parse("{56CE76C5-F66C-4DBC-B1DA-DE562C2BE7AD}");
			Sensors[83].Guid = Guid.Parse("{89AB7DA8-361D-4822-A5F8-6D326DEA991A}");
			Sensors[84].Guid = Guid.Parse("{BF7C1E42-DDF3-4770-BA27-4ED6BC35B337}");
			Sensors[85].Guid = Guid.Parse("{FF0677FB-4F5D-4D18-8EB2-6FD545CCA84C}");
			// Index 86 is the final assignment. Any entries the base creates beyond it keep
			// whatever identifier the base gave them.
			Sensors[86].Guid = Guid.Parse("{5556CCC7-54DE-45F7-A8E6-AE2FC502F262}");
        }
	}
}
