/*
 * Gives one charger model its fixed identity on top of Charger14S, following the same pattern as
 * Eos0615IDuo3 but with 95 sensor identifiers. The constructor forwards its arguments to the base
 * constructor, which runs first and must leave Sensors filled. It then assigns a title, a model
 * GUID, a resource image and one literal GUID per sensor index from 0 through 94. Because every
 * value is a literal, each construction produces identical identifiers.
 */
using System;


namespace Hyperion
{
    /// <summary>
    /// Declares no members of its own; the title, GUID, image and sensor identifiers it sets all
    /// belong to Charger14S or its ancestors.
    /// </summary>
    public class Eos0720I : Charger14S
    {
        /// <summary>
        /// The connection string and the enumSource flag pass unchanged to Charger14S, and this
        /// body never reads them. Any handling of null or malformed input is therefore the base
        /// constructor's.
        /// </summary>
        public Eos0720I(string connStrinng, bool enumSource)
            : base(connStrinng, enumSource)
        {
            // Runs after the base constructor has returned, so this and the following assignments
            // take effect over any values the base gave the same properties.
            Locked = false;

            // Title is a fixed literal, independent of the connection string passed in.
            Title = "EOS 0720I Net";
            // Guid.Parse throws FormatException on a malformed literal, so a mistyped identifier
            // in this constructor fails construction instead of silently yielding a different
            // value.
            Guid = Guid.Parse("{C88AE058-36AC-4710-B71A-8EAFB380A821}");
            // Image is read through the generated resource class, so a missing resource entry is a
            // compile-time error at this line.
            Image = Properties.Resources.Hyperion_EOS_0720i_NET;

            // The bracketed number is a position in the inherited Sensors collection, so each GUID
            // labels whatever sensor the base created at that position. Keeping the index and
            // literal on the same line means these lines can be reordered safely. Changing the
            // order of sensors in the base would move these identifiers onto different sensors.
            Sensors[0].Guid = Guid.Parse("{6CC8B13F-960E-4E54-9E01-82C41C5C5FF8}");
            Sensors[1].Guid = Guid.Parse("{5D687593-6DF0-44D9-B9A6-2264536C1619}");
            Sensors[2].Guid = Guid.Parse("{DF784850-3D59-485E-A376-1D2AF1A69F08}");
            Sensors[3].Guid = Guid.Parse("{06BA7754-D857-4349-BE17-C2361DB70AF7}");
            Sensors[4].Guid = Guid.Parse("{94A39A3C-B0A5-4162-BDAF-8104DD1769D5}");
            Sensors[5].Guid = Guid.Parse("{F26CFD2C-AC25-4911-BA1C-FDEB044E3D9D}");
            Sensors[6].Guid = Guid.Parse("{1CE60F4B-FB62-40CF-9CE2-4EF2535447A3}");
            Sensors[7].Guid = Guid.Parse("{5113BCB3-C669-45BF-B9F1-68EE370F6DC5}");
            Sensors[8].Guid = Guid.Parse("{A7CEA28E-BA1D-4C88-81E0-05AE3EE23BEC}");
            Sensors[9].Guid = Guid.Parse("{0AE6AC52-3E8D-46A2-A068-656F36221F52}");
            Sensors[10].Guid = Guid.Parse("{4AECEB4B-976D-46B4-AD7C-71FBAED60E91}");
            Sensors[11].Guid = Guid.Parse("{973ED3AF-66A0-4525-84CE-70AA75361350}");
            Sensors[12].Guid = Guid.Parse("{D69ED7F0-6BB8-42EC-B810-AC433A792593}");
            Sensors[13].Guid = Guid.Parse("{9A522BA7-3107-4F65-98F6-CB590707580C}");
            Sensors[14].Guid = Guid.Parse("{EC0EE2D7-848D-408C-8C2C-68ABF116DC60}");
            Sensors[15].Guid = Guid.Parse("{A7B38CC2-2142-4831-8FBC-BB2D120D0E22}");
            Sensors[16].Guid = Guid.Parse("{EF015070-0478-44DF-A847-5FCB3892B60F}");
            Sensors[17].Guid = Guid.Parse("{D1AAE050-7123-4FC1-9842-A8795F0C1473}");
            Sensors[18].Guid = Guid.Parse("{3B493E36-D93B-4776-B9A6-9A94FC49F080}");
            Sensors[19].Guid = Guid.Parse("{4D9E6788-6F71-428D-A933-B21AF07F7015}");
            Sensors[20].Guid = Guid.Parse("{1C964E6C-4818-4B6D-A40E-EAB8624A3E2E}");
            Sensors[21].Guid = Guid.Parse("{6148D878-3EB3-45D5-80FD-61FC5BF307FE}");
            Sensors[22].Guid = Guid.Parse("{B7771E03-98C2-47BD-A3B8-41724CD4F79E}");
            Sensors[23].Guid = Guid.Parse("{ABA947EE-09BA-40C3-87EE-EFEF5D02115C}");
            Sensors[24].Guid = Guid.Parse("{5C9232F4-824B-4574-B65F-1DABA5378C94}");
            Sensors[25].Guid = Guid.Parse("{E6209BF9-587C-49E7-A6F0-20B7223459A3}");
            Sensors[26].Guid = Guid.Parse("{452BAC25-8AF2-4D51-A2D6-901C61E1CF4C}");
            Sensors[27].Guid = Guid.Parse("{FF26E8EF-FDA7-4C0F-AC7F-811E536F0CB4}");
            Sensors[28].Guid = Guid.Parse("{6C3186F2-707D-46D7-9C15-79EC88DE7881}");
            Sensors[29].Guid = Guid.Parse("{516750A5-E023-44A7-95F8-E48582803E07}");
            Sensors[30].Guid = Guid.Parse("{06F70985-F4F4-4BB2-8BA0-C89EACED8E2D}");
            Sensors[31].Guid = Guid.Parse("{C0A37E28-24D6-45F6-8D77-9FD7829503C9}");
            Sensors[32].Guid = Guid.Parse("{832A2BAF-9C6C-44B1-98F4-674EA107D5D5}");
            Sensors[33].Guid = Guid.Parse("{84EAAD07-4C29-41BD-80E9-1B1AADED50C6}");
            Sensors[34].Guid = Guid.Parse("{FC966D0E-0920-42A5-A13B-43108C6AAAFF}");
            Sensors[35].Guid = Guid.Parse("{22ED8C42-45AB-4D67-8707-6C87B1B65BA6}");
            Sensors[36].Guid = Guid.Parse("{FB64A90C-E1C6-419A-8FB4-B38CA8A352F5}");
            Sensors[37].Guid = Guid.Parse("{EE0880DA-A2BA-4BCB-BDCC-286356CCB5D5}");
            Sensors[38].Guid = Guid.Parse("{FE2BB7BC-0C22-4B3C-8B42-7E15F2A451C9}");
            Sensors[39].Guid = Guid.Parse("{422515F8-E42F-44C9-89BE-1108799C3075}");
            Sensors[40].Guid = Guid.Parse("{3D544064-5CB4-4B34-AF26-A9C572FEE1B3}");
            Sensors[41].Guid = Guid.Parse("{3828236A-F951-4AE4-A8C9-4457A98872DB}");
            Sensors[42].Guid = Guid.Parse("{FDDECAA6-385D-488B-83B1-74FCABADF457}");
            Sensors[43].Guid = Guid.Parse("{AE90382B-2857-4B1C-8FD4-585B070EDECD}");
            Sensors[44].Guid = Guid.Parse("{3070BA53-B212-4888-956F-ED227CEF8442}");
            Sensors[45].Guid = Guid.Parse("{0A009C32-1A3A-448E-A01E-7EB8D7319289}");
            // From here on the literals use lowercase hex. Guid.Parse ignores letter case, so
            // these parse exactly as uppercase digits would. Guid.ToString also emits lowercase by
            // default, so the text form of every parsed value is lowercase whichever case the
            // literal used.
            Sensors[46].Guid = Guid.Parse("{17e13e91-f030-441b-b0f9-72255e44748c}");
            Sensors[47].Guid = Guid.Parse("{2553398f-5f33-4951-aea1-3ba67510748f}");
            Sensors[48].Guid = Guid.Parse("{08d1c713-17c8-42bf-8739-537552a74349}");
            Sensors[49].Guid = Guid.Parse("{96785406-aab1-4ea4-8c88-8f97cf25ac26}");
            Sensors[50].Guid = Guid.Parse("{84787900-167b-4b83-98b0-8fcce309c6bc}");
            Sensors[51].Guid = Guid.Parse("{21d07da0-0ac4-4c6b-8015-f967a10b1d2d}");
            Sensors[52].Guid = Guid.Parse("{ebe71131-104c-482f-b878-c0fe4a18073b}");
            Sensors[53].Guid = Guid.Parse("{a1fae204-3227-47b9-be5f-99d3afbdd5c5}");
            Sensors[54].Guid = Guid.Parse("{4e9c26cc-ff2e-4541-9394-b3c15727581c}");
            Sensors[55].Guid = Guid.Parse("{5fa46008-4511-4562-b330-03f3a26f9cc2}");
            Sensors[56].Guid = Guid.Parse("{e8c7e66f-59f4-477e-b300-057abccd9072}");
            Sensors[57].Guid = Guid.Parse("{6f926e36-c440-4379-b0a7-0d6000f1b7fd}");
            Sensors[58].Guid = Guid.Parse("{a8239354-a1ef-44ec-9fac-19dabd732b39}");
            Sensors[59].Guid = Guid.Parse("{77b91762-fb26-41d4-a359-3313af5b3dd2}");
            Sensors[60].Guid = Guid.Parse("{b744a3f4-e4b7-4441-87c5-3a742b19265b}");
            Sensors[61].Guid = Guid.Parse("{d37a2ad7-6bfc-4340-a2e6-0fd026695517}");
            Sensors[62].Guid = Guid.Parse("{a15f5d3a-3d2c-44a8-ae6b-6a2f4ce1c828}");
            Sensors[63].Guid = Guid.Parse("{9d172bbd-44fe-45bc-b22d-315454a38166}");
            Sensors[64].Guid = Guid.Parse("{4393fd10-aa42-469c-ad1c-ec89bc110d22}");
            Sensors[65].Guid = Guid.Parse("{984d244e-389f-4a6b-beab-98e3a99f99f3}");
            Sensors[66].Guid = Guid.Parse("{f2f6267c-2b3a-42c0-bbc0-cea689bc6589}");
            Sensors[67].Guid = Guid.Parse("{887a400f-f359-4572-ad0f-17aca3de066a}");
            Sensors[68].Guid = Guid.Parse("{09af71f0-0710-4de5-ade7-003b831ab834}");
            Sensors[69].Guid = Guid.Parse("{4eae50e8-4941-41e7-87ff-ba68baf55faf}");
            Sensors[70].Guid = Guid.Parse("{8c2dd9f7-b354-49fc-afdb-6ee7b30d473f}");
            Sensors[71].Guid = Guid.Parse("{e9cb6e18-4b7c-433e-81ed-20cb9531d3dc}");
            Sensors[72].Guid = Guid.Parse("{211bcb33-1f2b-4cba-9fe7-a0b7ad698a4c}");
            Sensors[73].Guid = Guid.Parse("{5672e004-4ef1-4b31-aec9-4de1155d5189}");
            Sensors[74].Guid = Guid.Parse("{fbaff732-6023-4ff4-8470-da0190dbe614}");
            Sensors[75].Guid = Guid.Parse("{54a7bc97-5e57-4ea2-96af-4f4a94f70d03}");
            Sensors[76].Guid = Guid.Parse("{3214f45a-fd44-48b5-88a5-eb2165b7ef0e}");
            Sensors[77].Guid = Guid.Parse("{7c4ed7f1-28ed-471b-8538-314c2adb418e}");
            Sensors[78].Guid = Guid.Parse("{9bf1b7e0-f279-4fd3-a0ed-d590eb6bb531}");
            Sensors[79].Guid = Guid.Parse("{091cb24b-457d-440d-8af0-eb63ca99c6dc}");
            Sensors[80].Guid = Guid.Parse("{58e598b6-5780-48b8-8ef0-2d0344063eba}");
            Sensors[81].Guid = Guid.Parse("{00deb8b7-fb70-4ae2-a1a9-34e53eca19d5}");
            Sensors[82].Guid = Guid.Parse("{f8d95152-7890-42b0-ae40-7f9775769ccc}");
            Sensors[83].Guid = Guid.Parse("{6fe9d80d-655a-4fa2-96bd-5335b451c1e4}");
            Sensors[84].Guid = Guid.Parse("{c115f1f3-0954-4b36-8bf8-a1135f86cb3f}");
            Sensors[85].Guid = Guid.Parse("{3a6bd5c8-8126-4ed1-9cba-e59138245053}");
            Sensors[86].Guid = Guid.Parse("{7d83e0bb-eb21-4b52-8178-b1e14f35fc94}");
            Sensors[87].Guid = Guid.Parse("{abd6e268-f07c-4aec-87a8-abb7cf110631}");
            Sensors[88].Guid = Guid.Parse("{650b9cc1-ae89-41ba-b450-8b0b0acb7248}");
            Sensors[89].Guid = Guid.Parse("{7c0e6d7e-d3b7-45e7-abba-af8cd364be9f}");
            Sensors[90].Guid = Guid.Parse("{50d776d5-e402-403f-ae67-cfe7d19b9ac3}");
            Sensors[91].Guid = Guid.Parse("{d8a41d4b-4d2b-4518-a436-7db592850e11}");
            Sensors[92].Guid = Guid.Parse("{85a8b289-5443-42bf-934c-1e7be0df181a}");
            Sensors[93].Guid = Guid.Parse("{1bbb4ca3-8b84-4f56-bd59-f4bbb98802cd}");
            // Index 94 is the highest one written, so Sensors must hold at least 95 entries after
            // the base constructor runs, or this indexing throws. Any entries beyond index 94 keep
            // whatever identifier they already had.
            Sensors[94].Guid = Guid.Parse("{52c004c4-4d77-473a-8e75-b940d7eeb6df}");
        }
    }
}
