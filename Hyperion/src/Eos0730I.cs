/*
 * Supplies a device type that reuses the Charger14S behaviour and only gives it an identity: a
 * display title, a fixed Guid, a picture, and a fixed Guid for each of 95 sensor slots. Building
 * an instance first runs the Charger14S constructor with the same two arguments. That means the
 * sensor entries must already exist when this constructor overwrites their Guid values. The class
 * declares only this constructor, so everything after construction stays with the base class.
 */
using System;

namespace Hyperion
{
    /// <summary>
    /// EOS 0730I Net
    /// Guid: 4D336821-4EF6-44A4-AC8F-5C3504EA4260
    /// </summary>
    public class Eos0730I
        : Charger14S
    {
        /// <summary>
        /// Both arguments pass unchanged to the Charger14S constructor, which finishes before any
        /// line of this body runs. Nothing here reads connStrinng or enumSource, so their meaning
        /// and any checks on them belong to the base class.
        /// </summary>
        public Eos0730I(string connStrinng, bool enumSource)
            : base(connStrinng, enumSource)
        {
			// These identity assignments run after the base constructor returns, so each one
			// replaces whatever value the base class gave Locked, Title, Guid and Image.
			this.Locked = false;
			this.Title = "EOS 0730I Net";
			// Guid.Parse accepts the braced hex form used here. A malformed literal would throw
			// FormatException and stop every Eos0730I from being constructed. The same value is
			// written in the summary above, so the two must be edited together.
			this.Guid = global::System.Guid.Parse("{4D336821-4EF6-44A4-AC8F-5C3504EA4260}");
			// The picture comes from the project's generated resource class, so renaming that
			// resource entry makes this line fail to compile rather than fail at run time.
			this.Image = global::Hyperion.Properties.Resources.Hyperion_EOS_0730i_NET;

			// Indices 0 through 94 are written in order, 95 assignments in all. This relies on
			// Sensors already holding entries at each of those indices once the base constructor
			// returns. A null entry at any index would throw NullReferenceException when its Guid
			// is set.
			this.Sensors[0].Guid = global::System.Guid.Parse("{B8FF52CA-E4CB-4430-BBF8-3B43F1F665E6}");
			this.Sensors[1].Guid = global::System.Guid.Parse("{23BE7D6C-FDD6-4287-A3E4-B85ADD796494}");
			this.Sensors[2].Guid = global::System.Guid.Parse("{EE918844-6F08-493F-AE2F-38F36C486C14}");
			this.Sensors[3].Guid = global::System.Guid.Parse("{C1455B41-02C0-4CA6-A2F0-F50E16F180BB}");
			this.Sensors[4].Guid = global::System.Guid.Parse("{4F532E78-ADDF-4617-A7FC-7C9DE76D1C8B}");
			this.Sensors[5].Guid = global::System.Guid.Parse("{79D73B99-508E-4520-A55F-955C90D0A07B}");
			this.Sensors[6].Guid = global::System.Guid.Parse("{1632BFFC-ACBC-4579-885F-39AA4D207E6C}");
			this.Sensors[7].Guid = global::System.Guid.Parse("{4AAB1889-7911-4466-B7B3-F1703D78CAA6}");
			this.Sensors[8].Guid = global::System.Guid.Parse("{4190BF94-4397-4F11-A550-EE15A1BC9103}");
			this.Sensors[9].Guid = global::System.Guid.Parse("{0DB0341D-B181-4675-AA8B-5D1AA55815C3}");
			this.Sensors[10].Guid = global::System.Guid.Parse("{048868B4-3322-4249-B585-8E0D56D19088}");
			this.Sensors[11].Guid = global::System.Guid.Parse("{509D0D17-89BC-4E89-AB48-96DBD7E5263E}");
			this.Sensors[12].Guid = global::System.Guid.Parse("{83D35F3E-34AC-4F93-8F67-BE77A5DD4289}");
			this.Sensors[13].Guid = global::System.Guid.Parse("{3D4245BB-1F73-4B53-BD5B-5709B83BDCBB}");
			this.Sensors[14].Guid = global::System.Guid.Parse("{06EA9705-FC6C-4CC9-9024-5D15EBD90C79}");
			this.Sensors[15].Guid = global::System.Guid.Parse("{B7DA649E-7790-4B6A-8800-74D3B6340523}");
			this.Sensors[16].Guid = global::System.Guid.Parse("{C822C170-DEA9-4FF8-91FF-4F29FF21300D}");
			this.Sensors[17].Guid = global::System.Guid.Parse("{E70FBE95-DE77-4715-90DC-9CE70770C2DF}");
			this.Sensors[18].Guid = global::System.Guid.Parse("{7C0CF29F-9D58-4547-9787-140CF3B1A89F}");
			// Each Guid is bound to the literal index on its own line, not to its position in this
			// list. If two lines both wrote Sensors[19], the later literal would win and the
			// earlier one would be lost. An index left out would keep the Guid the base class gave
			// it.
			this.Sensors[19].Guid = global::System.Guid.Parse("{A3AB7754-1663-4629-91D9-D3A0E5D39D0A}");
			this.Sensors[20].Guid = global::System.Guid.Parse("{82D777D2-E00D-4E58-9CCE-C24D14B4B6AB}");
			this.Sensors[21].Guid = global::System.Guid.Parse("{63BE1F9A-B0AA-4199-974B-1E877036BFF2}");
			this.Sensors[22].Guid = global::System.Guid.Parse("{828F9479-0F5E-4FD3-B46A-D4A0F25BC552}");
			this.Sensors[23].Guid = global::System.Guid.Parse("{C9B6A29F-B2EA-4E30-BE8F-2DC3A751C9F2}");
			this.Sensors[24].Guid = global::System.Guid.Parse("{F68BBBCB-A0FF-46F6-ABD8-F4D76E04583B}");
			this.Sensors[25].Guid = global::System.Guid.Parse("{C49E4883-9EEE-483F-9E2A-90AC92E67D8A}");
			this.Sensors[26].Guid = global::System.Guid.Parse("{5D0F4FC0-DD0F-4F9C-BF0D-FF0D6FDC0687}");
			this.Sensors[27].Guid = global::System.Guid.Parse("{31E127D8-6C1B-417A-8C19-2509ED8C3088}");
			this.Sensors[28].Guid = global::System.Guid.Parse("{F86E4CFC-97E6-447E-AFAD-7A66762A7BCC}");
			this.Sensors[29].Guid = global::System.Guid.Parse("{A93634D4-F00D-49CB-9EBC-9B8C6032742B}");
			this.Sensors[30].Guid = global::System.Guid.Parse("{E4609245-8090-4EC1-A44B-A865E2450992}");
			this.Sensors[31].Guid = global::System.Guid.Parse("{DE0B6A8B-3ABC-41FD-A91F-7C4E33E4DFF5}");
			this.Sensors[32].Guid = global::System.Guid.Parse("{B2A8B9F5-5028-404C-8130-B677D5A44D39}");
			this.Sensors[33].Guid = global::System.Guid.Parse("{24097F49-6924-4414-9C84-65CFE7994FDA}");
			this.Sensors[34].Guid = global::System.Guid.Parse("{65632CBD-02A2-4795-BAFE-DC15CFC2B7D8}");
			this.Sensors[35].Guid = global::System.Guid.Parse("{D42ABD29-E21C-4FEC-8A45-AAAD16B8B69F}");
			this.Sensors[36].Guid = global::System.Guid.Parse("{6418DF32-5B8B-4E56-91A1-2CC7282CA668}");
			this.Sensors[37].Guid = global::System.Guid.Parse("{7A8D4937-F178-4B4A-B9C0-6E9158FDDBCD}");
			this.Sensors[38].Guid = global::System.Guid.Parse("{FF1C109B-0B51-4128-AD03-8A30EED259A2}");
			// Guid.Parse ignores letter case in the hex digits, so rewriting a literal in lower
			// case yields the same Guid value. Changing any digit yields a different one.
			this.Sensors[39].Guid = global::System.Guid.Parse("{9FD8A3D3-477A-4781-A568-4EB6EA1154E5}");
			this.Sensors[40].Guid = global::System.Guid.Parse("{46AF5E90-27FF-48DE-9E4C-EEBC40BFADFE}");
			this.Sensors[41].Guid = global::System.Guid.Parse("{5E6610C4-AEB7-4143-81F9-D7E4F17915D7}");
			this.Sensors[42].Guid = global::System.Guid.Parse("{F5D62DDF-2414-49AE-80B6-0D7888C7E439}");
			this.Sensors[43].Guid = global::System.Guid.Parse("{C86F86E7-3F75-4741-86A2-8D93935854F5}");
			this.Sensors[44].Guid = global::System.Guid.Parse("{6D6E75E0-1198-4359-878E-FB3FA4D6B4B5}");
			this.Sensors[45].Guid = global::System.Guid.Parse("{A1EEFE86-3F4C-40F7-B5E6-2F66C35E50B8}");
			this.Sensors[46].Guid = global::System.Guid.Parse("{8057AED3-368A-491C-9731-00FC6166331F}");
			this.Sensors[47].Guid = global::System.Guid.Parse("{F2DC5467-2DCF-476A-B928-3C81DD31D02C}");
			this.Sensors[48].Guid = global::System.Guid.Parse("{76721418-9015-4BFB-ABAE-B82671EA5681}");
			this.Sensors[49].Guid = global::System.Guid.Parse("{697E8DA9-CCF0-4FAD-A52B-0782B7231507}");
			this.Sensors[50].Guid = global::System.Guid.Parse("{56BB1A0A-53A7-4F64-B754-F932946A2D71}");
			this.Sensors[51].Guid = global::System.Guid.Parse("{F3CF1DC8-D61B-472E-95EE-1C57484E9A04}");
			this.Sensors[52].Guid = global::System.Guid.Parse("{6BEC9B21-85C8-4DD8-B576-43BF02343AAA}");
			this.Sensors[53].Guid = global::System.Guid.Parse("{BD028E48-3948-4F4A-B3CF-8707F92AC6A9}");
			this.Sensors[54].Guid = global::System.Guid.Parse("{0A382BE1-79F2-4E5E-830D-484692023D97}");
			this.Sensors[55].Guid = global::System.Guid.Parse("{57094852-3910-46AA-91F9-F85A875C00F6}");
			this.Sensors[56].Guid = global::System.Guid.Parse("{26305342-50F8-4548-B7E7-E9C7A58D30F5}");
			this.Sensors[57].Guid = global::System.Guid.Parse("{1EEE712F-C847-431A-B4B6-48E7D25AF960}");
			this.Sensors[58].Guid = global::System.Guid.Parse("{0FC2FB26-1EFB-4265-9A81-BDB5F4D577A5}");
			// Only the Guid property of each entry is touched here, and every other property of a
			// sensor entry stays as the base class set it.
			this.Sensors[59].Guid = global::System.Guid.Parse("{14444C3C-CE5F-41B1-B521-3189E8787536}");
			this.Sensors[60].Guid = global::System.Guid.Parse("{42969840-2D26-4F99-A4F7-889EE70C2F0B}");
			this.Sensors[61].Guid = global::System.Guid.Parse("{84C2872D-6CFD-4138-BF71-14FDF1ED098E}");
			this.Sensors[62].Guid = global::System.Guid.Parse("{89B02FA4-F39C-4B28-93E8-0B2A64DCDB14}");
			this.Sensors[63].Guid = global::System.Guid.Parse("{2181378C-1051-498D-9BF7-36BE7B21F209}");
			this.Sensors[64].Guid = global::System.Guid.Parse("{9AD32305-241E-43BE-A621-FAE47D10676D}");
			this.Sensors[65].Guid = global::System.Guid.Parse("{D3D1BF45-96CB-48FF-A18F-AD30EA0B1779}");
			this.Sensors[66].Guid = global::System.Guid.Parse("{4494D622-3BAC-4B2D-826B-69492C2FBB90}");
			this.Sensors[67].Guid = global::System.Guid.Parse("{A6485A93-A1A7-4C61-9F6C-4C7F397438F8}");
			this.Sensors[68].Guid = global::System.Guid.Parse("{6741CF95-58A8-4B6F-988C-C95A895CB143}");
			this.Sensors[69].Guid = global::System.Guid.Parse("{8642948D-E1A5-430C-A38D-D14A1E5BD011}");
			this.Sensors[70].Guid = global::System.Guid.Parse("{029D8A83-4C53-4EE4-8FCB-B4CDBC59A95C}");
			this.Sensors[71].Guid = global::System.Guid.Parse("{B037066E-5E39-464D-B149-A8E8CCB13A6A}");
			this.Sensors[72].Guid = global::System.Guid.Parse("{F73EF08C-EFEE-4A10-BF4E-B52C2D6E99C6}");
			this.Sensors[73].Guid = global::System.Guid.Parse("{DE51D4DA-A32A-45D0-8A41-B55499EFE8AC}");
			this.Sensors[74].Guid = global::System.Guid.Parse("{04E53977-A428-43DC-9FC3-C21481CF5F2F}");
			this.Sensors[75].Guid = global::System.Guid.Parse("{C6100202-16D1-4069-AE5C-6B044F35FA59}");
			this.Sensors[76].Guid = global::System.Guid.Parse("{DB522659-B8CE-4572-A0C4-921E886F02B7}");
			this.Sensors[77].Guid = global::System.Guid.Parse("{A22D0431-E368-44C6-8DCF-3B7347205535}");
			this.Sensors[78].Guid = global::System.Guid.Parse("{6E654A52-E203-4AA6-B949-B228D486D938}");
			this.Sensors[79].Guid = global::System.Guid.Parse("{C789C906-B6E8-485F-932C-359607F5545D}");
			this.Sensors[80].Guid = global::System.Guid.Parse("{B5A083FC-5AEC-445E-8E1C-4A9C7E2BE27F}");
			this.Sensors[81].Guid = global::System.Guid.Parse("{7CA51CA8-E8A9-410B-851B-1610FAD861AC}");
			this.Sensors[82].Guid = global::System.Guid.Parse("{64D163B7-92D3-482D-B15C-95D552D52DDE}");
			this.Sensors[83].Guid = global::System.Guid.Parse("{ED19BAF8-D251-43B2-A7FA-5115340C3BD6}");
			this.Sensors[84].Guid = global::System.Guid.Parse("{878E18C1-D05D-4E71-B84D-00B950B76A7B}");
			this.Sensors[85].Guid = global::System.Guid.Parse("{574DCE4C-2C07-4E13-A0A5-76484AE09D91}");
			this.Sensors[86].Guid = global::System.Guid.Parse("{E5C29966-D98D-4665-B12F-F4737B51194C}");
			this.Sensors[87].Guid = global::System.Guid.Parse("{54C40E94-656F-4F5C-9521-17824255ED68}");
			this.Sensors[88].Guid = global::System.Guid.Parse("{39CCB587-EED2-4FB3-8E5A-F5EC5A3122E8}");
			this.Sensors[89].Guid = global::System.Guid.Parse("{E308BF57-E49C-42C9-BFB1-50C5D02C5C8B}");
			this.Sensors[90].Guid = global::System.Guid.Parse("{9E5E92E8-464B-46ED-A1F9-D4A26BD6EB1D}");
			this.Sensors[91].Guid = global::System.Guid.Parse("{4FBEB5BB-255E-49DB-9CEF-9ABFFBAE46C9}");
			this.Sensors[92].Guid = global::System.Guid.Parse("{485E8D5A-B69B-4430-BD17-2823ACD52C59}");
			this.Sensors[93].Guid = global::System.Guid.Parse("{A0DD98D9-3EBC-40F9-90CF-22F017C36514}");
			// Index 94 is the last slot written; counting from 0, that makes the 95 entries the
			// Sensors collection must provide. Any entries past 94 keep the Guid the base class
			// gave them.
			this.Sensors[94].Guid = global::System.Guid.Parse("{07EF9D97-6E36-4614-BFBA-E52465AEFFCF}");
		}
    }
}
