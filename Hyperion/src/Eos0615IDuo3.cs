/*
 * Gives one charger model its fixed identity on top of Charger12S: a display title, a model GUID,
 * an image from the project's resources, and one GUID for each of the first 87 entries of the
 * inherited Sensors collection. The constructor passes its arguments straight to the base
 * constructor. That constructor runs first, so Sensors must already be filled by the time this
 * body indexes into it. Every identifier is a literal, so each construction yields the same
 * values, unlike GUIDs generated at run time.
 */
using System;

namespace Hyperion
{
    /// <summary>
    /// Declares no members of its own; every property assigned below is inherited from Charger12S.
    /// </summary>
    public class Eos0615IDuo3 : Charger12S
    {
        /// <summary>
        /// Both arguments go unchanged to Charger12S, and this constructor neither reads nor checks
        /// them. How a null or malformed connection string is handled is left to the base
        /// constructor.
        /// </summary>
        public Eos0615IDuo3(string connStrinng, bool enumSource)
            : base(connStrinng, enumSource)
        {
            // The body runs only after the base constructor returns, so these assignments take
            // effect over any values the base gave the same properties.
            Locked = false;

            // Title is a literal here; nothing in this class derives it from the connection string
            // or the enumSource flag.
            Title = "EOS 0615I Duo3";
            // Guid.Parse accepts the braced, hyphenated form used throughout this file and throws
            // FormatException on a malformed literal. A typo in any of these strings therefore
            // makes the constructor throw rather than produce a wrong identifier.
            Guid = Guid.Parse("{3D8A0022-69D5-4992-A9AB-D16278C614D0}");
            // Image comes from the strongly typed resource class generated for the project, so
            // renaming or removing that resource entry breaks compilation here rather than failing
            // at run time.
            Image = Properties.Resources.Hyperion_EOS_0615i_DUO3;

            // Each index is a position in the inherited Sensors collection, so a GUID is tied to
            // whichever sensor the base placed at that position. Reordering these lines keeps the
            // pairing because the index travels with the literal. Reordering the sensors in the
            // base would attach these identifiers to different sensors.
            Sensors[0].Guid = Guid.Parse("{EC7FB777-2804-43A6-BE05-804FE58535CC}");
            Sensors[1].Guid = Guid.Parse("{6EBA92A8-B969-4510-9CBA-D63C0474ADA3}");
            Sensors[2].Guid = Guid.Parse("{4FA3EB31-A081-4F03-9703-BA3C5B96EC76}");
            Sensors[3].Guid = Guid.Parse("{0E37C5EB-953B-4EC1-BD09-3EAB2D100304}");
            Sensors[4].Guid = Guid.Parse("{51FD0860-8C06-4BAE-8BC0-C4A89600E3D2}");
            Sensors[5].Guid = Guid.Parse("{EAF9510B-13F4-4D97-A4C9-CB41B331D754}");
            Sensors[6].Guid = Guid.Parse("{D9585B13-5B17-4270-991D-06D701690747}");
            Sensors[7].Guid = Guid.Parse("{6150749F-2B92-4AA3-96C1-652A3BE03832}");
            Sensors[8].Guid = Guid.Parse("{3E3C98B4-708F-4E58-9C5B-7B32A82A6017}");
            Sensors[9].Guid = Guid.Parse("{30242AD5-0EA7-41D7-901C-78C28CF1AF1D}");
            Sensors[10].Guid = Guid.Parse("{9C12D33C-15AB-4220-BFA8-115A9337A945}");
            Sensors[11].Guid = Guid.Parse("{7B19BB34-1B97-47D6-9495-EE990659444B}");
            Sensors[12].Guid = Guid.Parse("{3B8089ED-2221-407F-8085-0F6A42FBAD44}");
            Sensors[13].Guid = Guid.Parse("{871727DA-D138-4396-A159-851EDF25092D}");
            Sensors[14].Guid = Guid.Parse("{AA2AC054-053C-4258-A14F-1671BB648006}");
            Sensors[15].Guid = Guid.Parse("{ADE405B9-5EEE-4200-A340-E5EA85FD32C1}");
            Sensors[16].Guid = Guid.Parse("{FAB02B86-59F2-4C42-A085-D9FBECE10649}");
            Sensors[17].Guid = Guid.Parse("{59DE2C7C-DF73-40E0-946E-C11E56C3A349}");
            Sensors[18].Guid = Guid.Parse("{5B166DAE-54D3-47E0-996A-29D6BFA9B4DB}");
            Sensors[19].Guid = Guid.Parse("{BC50A59A-C4D6-4F73-A39C-110E65CE7370}");
            Sensors[20].Guid = Guid.Parse("{F1DF2DEA-B187-4E93-83A8-274975125B1F}");
            Sensors[21].Guid = Guid.Parse("{1E327608-3BC8-40C8-826E-D1640A60DFE0}");
            Sensors[22].Guid = Guid.Parse("{DE44C208-E10F-4399-BF49-FBBEA7A049AF}");
            Sensors[23].Guid = Guid.Parse("{63054878-BD45-43EC-AEEB-A062C85BEF87}");
            Sensors[24].Guid = Guid.Parse("{A4CD904D-8E98-45AD-B8A3-6D33CD029ABF}");
            Sensors[25].Guid = Guid.Parse("{8F822835-A1C4-4125-8B62-C040CBC3A259}");
            Sensors[26].Guid = Guid.Parse("{0A96BDDA-8C9A-4284-B5ED-0737DE73D105}");
            Sensors[27].Guid = Guid.Parse("{E2586B53-5BEE-45B3-BA94-ABBF6059F142}");
            Sensors[28].Guid = Guid.Parse("{CA2E41F5-56EC-4771-94C7-EBF4CB3F1350}");
            Sensors[29].Guid = Guid.Parse("{D96D4FB2-D3AF-49B0-BF6F-4AF45C029D2D}");
            Sensors[30].Guid = Guid.Parse("{61A6D7A5-2540-45A7-9641-598DB591C888}");
            Sensors[31].Guid = Guid.Parse("{64739A90-3C24-4668-8C12-929310CAF907}");
            Sensors[32].Guid = Guid.Parse("{D1876F76-BDC8-4674-AEA3-D0BF86FAC3B2}");
            Sensors[33].Guid = Guid.Parse("{9A2BAEF7-6C85-4C03-97BA-E9284189B591}");
            Sensors[34].Guid = Guid.Parse("{FA4C8C54-7D62-4197-9B77-BE4DAFAF66C3}");
            Sensors[35].Guid = Guid.Parse("{C3493D57-4389-4B43-9786-CFADEE46A744}");
            Sensors[36].Guid = Guid.Parse("{E432583D-246F-4E24-BF62-98CB1B0B12AE}");
            Sensors[37].Guid = Guid.Parse("{FF552029-6C43-46EE-862E-68D01320B127}");
            Sensors[38].Guid = Guid.Parse("{E274AD79-1F56-432E-8CC3-839C93E6FA4A}");
            Sensors[39].Guid = Guid.Parse("{42B3C6C2-03CD-4ED9-9A1D-D6656AEFBF4E}");
            Sensors[40].Guid = Guid.Parse("{6DCB87C5-2DE5-4FAC-A5E1-4F9EBB210A45}");
            Sensors[41].Guid = Guid.Parse("{D3D0242E-E7FE-4509-B8CA-0E470900DA9B}");
            Sensors[42].Guid = Guid.Parse("{5F8CEE4D-F329-41BE-828D-9DF6455A8912}");
            Sensors[43].Guid = Guid.Parse("{789E29CC-56EF-4CD1-A94D-ABBD663B52EC}");
            Sensors[44].Guid = Guid.Parse("{A1F1E72F-CE92-490F-9C26-7292FF197900}");
            Sensors[45].Guid = Guid.Parse("{03D49818-578A-43BF-8E4B-119F2853542B}");
            Sensors[46].Guid = Guid.Parse("{9CAFBEA9-A2BE-42B4-BF1E-675E5AE86EFA}");
            Sensors[47].Guid = Guid.Parse("{A25B7C74-938D-4056-A5F7-D7F0F55A211B}");
            Sensors[48].Guid = Guid.Parse("{8580702D-3E63-4188-815B-970D8F3C2810}");
            Sensors[49].Guid = Guid.Parse("{F7E7A692-340C-4B16-8FF2-C474DCCADD64}");
            Sensors[50].Guid = Guid.Parse("{D9330237-3164-425D-A34D-9608AF150000}");
            Sensors[51].Guid = Guid.Parse("{A4FA6798-76E4-448A-88A3-73C5A7DB54BF}");
            Sensors[52].Guid = Guid.Parse("{8CB88BFE-F73F-496D-8DC2-99CE290C11A9}");
            Sensors[53].Guid = Guid.Parse("{6F28A92B-C96C-43F0-9F66-480D687C82A3}");
            Sensors[54].Guid = Guid.Parse("{D1BA9439-8103-4CB1-B32B-13A700F4A3EB}");
            Sensors[55].Guid = Guid.Parse("{198C77D2-6426-4B6C-BD55-DF8CEDD0E3EB}");
            Sensors[56].Guid = Guid.Parse("{5795E6ED-5875-4F32-8307-5C7306BA8477}");
            Sensors[57].Guid = Guid.Parse("{EDAB5BC1-5E7C-46DE-A5D0-447C4439EA26}");
            Sensors[58].Guid = Guid.Parse("{49EE67C4-43E4-497C-8811-92FFF6A2AF4B}");
            Sensors[59].Guid = Guid.Parse("{F75A49E6-1CDD-403A-8374-D5C5891A844B}");
            Sensors[60].Guid = Guid.Parse("{DF9E24FA-30A2-4417-90A1-8172273B8974}");
            Sensors[61].Guid = Guid.Parse("{7E3F454A-4B3D-4599-8CAC-9CDD0F6D3361}");
            Sensors[62].Guid = Guid.Parse("{27376543-6318-4D6B-9ACA-579D214149BE}");
            Sensors[63].Guid = Guid.Parse("{FE28F8D0-6095-401A-96F1-4097D3BA5084}");
            Sensors[64].Guid = Guid.Parse("{456B3932-DEFF-418F-AFB7-72436BDE5339}");
            Sensors[65].Guid = Guid.Parse("{307968D2-F4AB-45B4-A554-95F9B9232246}");
            Sensors[66].Guid = Guid.Parse("{9120B904-DFC8-4091-823D-37B46407BBBE}");
            Sensors[67].Guid = Guid.Parse("{0CAA427C-2086-4CD6-9D1B-6891C94A3740}");
            Sensors[68].Guid = Guid.Parse("{A50D9D17-9B24-486E-819A-8BC0683827AD}");
            Sensors[69].Guid = Guid.Parse("{95DFCF70-4EC8-4CD9-BC33-0AD8FE8F5CFA}");
            Sensors[70].Guid = Guid.Parse("{5B3F38D5-9939-4927-B4C0-607F32F465AF}");
            Sensors[71].Guid = Guid.Parse("{803542D3-3474-472C-AAAC-A1C5F71C67AD}");
            Sensors[72].Guid = Guid.Parse("{07C9F7E3-1057-4C7C-94F8-20AE4AE2E9F4}");
            Sensors[73].Guid = Guid.Parse("{569D2A66-7DC2-45F4-A91F-E2B55746CE5E}");
            Sensors[74].Guid = Guid.Parse("{1FECBD93-937B-4CE8-8642-5445C5AA495E}");
            Sensors[75].Guid = Guid.Parse("{DFB9E33F-F747-43AE-9717-BEE57669CC7B}");
            Sensors[76].Guid = Guid.Parse("{ADD100DB-14AC-4A21-A931-FAC3E9EEFBB5}");
            Sensors[77].Guid = Guid.Parse("{322E2E18-10B8-45E2-9B8E-A09F461A2D9B}");
            Sensors[78].Guid = Guid.Parse("{66C1F00A-4435-443F-9409-CE6A7CD471C0}");
            Sensors[79].Guid = Guid.Parse("{1EFAA981-FF93-4165-82A8-571B8D35836F}");
            Sensors[80].Guid = Guid.Parse("{69CA13F9-43EA-4206-A8DE-D9ECAAD6B9F7}");
            Sensors[81].Guid = Guid.Parse("{C74AEABE-A00D-4D9A-A439-91B00A4BCF31}");
            Sensors[82].Guid = Guid.Parse("{AA7C26D3-2D99-47C9-A1F7-49C96DC02131}");
            Sensors[83].Guid = Guid.Parse("{46E0F914-A7DD-4F15-8CA8-E90A325B0245}");
            Sensors[84].Guid = Guid.Parse("{3B82ADF2-9F7B-409B-9EFB-90906955E8AC}");
            Sensors[85].Guid = Guid.Parse("{55736E2A-492C-4E5D-8FF6-966A843A4548}");
            // Index 86 is the highest one written, so Sensors must hold at least 87 entries once
            // the base constructor has run, or this indexing throws. Entries past index 86, if
            // there are any, are not touched by this constructor.
            Sensors[86].Guid = Guid.Parse("{F8CBF96E-EBC0-4A89-963F-A4D7D167E4D0}");
        }
    }
}
