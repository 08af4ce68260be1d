/*
 * Defines a charger model as a subclass of Charger28S whose only code is a constructor that writes
 * fixed identity data onto the state the base class builds. The base constructor runs first with
 * the connection string and flag. This constructor then overwrites the lock flag, display title,
 * model GUID and image. Finally it gives each sensor entry at indexes 0 through 150 its own GUID
 * literal. Communication and any other behaviour come from Charger28S, so this class depends on
 * the base having already filled Sensors with at least 151 entries. The System import supplies
 * both Guid and Boolean.
 */
using System;

namespace Hyperion
{
    /// <summary>
    /// Adds no fields or methods of its own. It differs from Charger28S only in the values its
    /// constructor writes, so this model is told apart from others built on the same base by its
    /// Title, Guid, Image and per-sensor GUIDs.
    /// </summary>
    public class Eos1420INet3 : Charger28S
    {
        /// <summary>
        /// Both arguments go unchanged to the base constructor, and the parameter name is kept as
        /// spelled. C# runs the base constructor before this body, so any Locked, Title, Guid,
        /// Image or sensor GUID that Charger28S sets is replaced here. Code running inside the base
        /// constructor that reads these members sees the base values, not the ones assigned below.
        /// </summary>
        public Eos1420INet3(string connStrinng, Boolean enumSource) :base (connStrinng, enumSource)
        {
            // Runs after the base constructor, so this value overrides whatever Charger28S chose.
            // Removing the line would leave the base value in place.
            Locked = false;
            // Display name for this model, set over any title the base class assigned.
            Title = "EOS 1420I Net3";
            // Inside this class, Guid names both the property and the System.Guid type. Because
            // the property's type is itself Guid, C# resolves Guid.Parse to the static method on
            // the type, so the property needs no qualifying prefix. Guid.Parse accepts the braced
            // form used here, and a malformed literal would throw FormatException each time an
            // instance is constructed.
            Guid = Guid.Parse("{B4587299-38E8-4A82-9826-4FBB725C74B5}");  
            // Properties.Resources is the project's strongly typed resource class, so this reads
            // an image embedded at build time. Renaming or removing that resource breaks
            // compilation here rather than failing at run time.
            Image = Properties.Resources.Hyperion_EOS_1420i_NET3;
            // Sensor GUIDs start here and run through indexes 0 to 150 with no gaps, one literal
            // per entry. These lines only set Guid on entries that already exist and never add to
            // Sensors, so every index used must already be present when the base constructor
            // returns. Changing a literal changes the identity of that sensor slot. Swapping two
            // lines moves those identities to other indexes.
            Sensors[0].Guid = Guid.Parse("{69eb9f7b-2952-41f6-b5cb-91cdc63484e2}");
            Sensors[1].Guid = Guid.Parse("{f46a7f57-8a4a-4d92-a8b5-8d9cad4ff0e0}");
            Sensors[2].Guid = Guid.Parse("{292d774e-87d1-4998-aa7a-7df01200f4ad}");
            Sensors[3].Guid = Guid.Parse("{ac91fbd0-753b-429b-bd2e-e29aa6d1e556}");
            Sensors[4].Guid = Guid.Parse("{fdb9e456-f8fc-4e4a-8296-5e60d682bb89}");
            Sensors[5].Guid = Guid.Parse("{f9d5ef6c-1749-4327-ae67-c42ccf2c9f52}");
            Sensors[6].Guid = Guid.Parse("{2a966502-427d-4598-b9c5-e97c8c19d6f8}");
            Sensors[7].Guid = Guid.Parse("{9a4696a1-1d72-40d2-b2cc-c09aa4117400}");
            Sensors[8].Guid = Guid.Parse("{b7c6b966-d039-4d0a-a914-4caad159dac6}");
            Sensors[9].Guid = Guid.Parse("{4b589b52-d4b4-49ef-bdda-41bb4a045285}");
            Sensors[10].Guid = Guid.Parse("{f0385b61-0064-4139-9858-712ce95ca7fa}");
            Sensors[11].Guid = Guid.Parse("{eaa8b9b2-784f-45f7-85be-7d2b1bcdfbe8}");
            Sensors[12].Guid = Guid.Parse("{386660c4-c398-4734-9e22-c24ea6ea679e}");
            Sensors[13].Guid = Guid.Parse("{2385518e-882c-49ba-89f8-41c89d31e680}");
            Sensors[14].Guid = Guid.Parse("{ca84636b-dd32-4564-9ccd-200feb985fbe}");
            Sensors[15].Guid = Guid.Parse("{b11e94e6-a489-4a24-b772-f571720a0a94}");
            Sensors[16].Guid = Guid.Parse("{33709998-d758-4516-acb9-11ef1ed4a7fa}");
            Sensors[17].Guid = Guid.Parse("{ab01af2e-37f3-407c-871a-c42d82b4add9}");
            Sensors[18].Guid = Guid.Parse("{88c87162-b1f3-4354-876d-5b5dc0e2b283}");
            Sensors[19].Guid = Guid.Parse("{dcc8d14e-7248-43ae-a49e-42bcb8aaca3e}");
            Sensors[20].Guid = Guid.Parse("{1b81e928-c09c-4ec4-a904-850b8c9d35e8}");
            Sensors[21].Guid = Guid.Parse("{bccc4084-a4d1-45fb-b7eb-c36bb2ea9693}");
            Sensors[22].Guid = Guid.Parse("{1a16155c-1d04-4523-84e3-a1aca5c65ba2}");
            Sensors[23].Guid = Guid.Parse("{db41c48d-070b-4e08-8568-f18b6bec537a}");
            Sensors[24].Guid = Guid.Parse("{6ba74a70-9844-44ad-802c-11b06d6dc570}");
            Sensors[25].Guid = Guid.Parse("{ded373aa-29ac-4a3a-bb48-3dfd740aab54}");
            Sensors[26].Guid = Guid.Parse("{af1fc3a3-26c8-49cc-8a24-a2c9b17f9a92}");
            Sensors[27].Guid = Guid.Parse("{c5600086-fa69-49c1-8d6d-e29416c9f622}");
            Sensors[28].Guid = Guid.Parse("{ec4d69a2-860f-430a-b208-813a246a20e8}");
            Sensors[29].Guid = Guid.Parse("{fb234c5e-fc5b-417f-8c10-4089ea3a67db}");
            Sensors[30].Guid = Guid.Parse("{a46d3a06-06b2-4529-8f54-f8631be8d222}");
            Sensors[31].Guid = Guid.Parse("{bf373cba-3166-4dc3-b197-2d126bc148a2}");
            Sensors[32].Guid = Guid.Parse("{7eee3809-aa02-4af1-9240-a22297610214}");
            Sensors[33].Guid = Guid.Parse("{baf17d11-39a4-49bd-8f37-b799b11a977e}");
            Sensors[34].Guid = Guid.Parse("{2037f12b-b804-4341-9575-c421e2a53819}");
            Sensors[35].Guid = Guid.Parse("{fa0a4cef-1f48-4469-aa9f-139778a70da7}");
            Sensors[36].Guid = Guid.Parse("{f71d71bc-4db1-41c0-af19-d55a58216d67}");
            Sensors[37].Guid = Guid.Parse("{366a7ac8-e6f7-40c0-a66f-c63e68aaf8f7}");
            Sensors[38].Guid = Guid.Parse("{78026647-da64-4931-88a4-9c7a5e461c40}");
            Sensors[39].Guid = Guid.Parse("{4f2b80d7-12b5-451f-960d-45ca605be853}");
            Sensors[40].Guid = Guid.Parse("{0e9bc7ca-97cf-4f22-b336-9b79a6bf1df5}");
            Sensors[41].Guid = Guid.Parse("{921f1954-fef7-412e-8f01-c9a53f449c62}");
            Sensors[42].Guid = Guid.Parse("{47ace4f6-db69-4633-a303-de2052478d7d}");
            Sensors[43].Guid = Guid.Parse("{881f955d-1e72-43cf-b284-c39efd5b9a89}");
            Sensors[44].Guid = Guid.Parse("{0eb3c6cb-59f8-4c9e-9f56-12941471f41f}");
            Sensors[45].Guid = Guid.Parse("{a759e24d-d500-4ca8-abfb-406dbe3c0dae}");
            Sensors[46].Guid = Guid.Parse("{5d1a481d-b553-4d83-9f43-2e951e1a0e68}");
            Sensors[47].Guid = Guid.Parse("{f5ea9e12-3022-450b-8d2a-1926a839fd11}");
            Sensors[48].Guid = Guid.Parse("{80a86275-7f22-4636-be21-6b795552ea86}");
            Sensors[49].Guid = Guid.Parse("{f3987519-b9c9-4925-bd2b-acbd168e48c1}");
            // Each Guid.Parse call runs on every construction. The strings are constants, so each
            // instance gets identical values, and any bad literal would fail on the first instance
            // created.
            Sensors[50].Guid = Guid.Parse("{2b812162-0404-417b-85e3-27550af1a7cf}");
            Sensors[51].Guid = Guid.Parse("{34fde402-7f24-41e2-a417-ad7752afac2e}");
            Sensors[52].Guid = Guid.Parse("{28a0a984-6ac0-4805-98eb-83c0a5fdbc52}");
            Sensors[53].Guid = Guid.Parse("{035de4c2-dad1-4e33-b8dd-8f3a6e7e21c0}");
            Sensors[54].Guid = Guid.Parse("{227eb38c-d624-4a54-8099-ef9bb291d604}");
            Sensors[55].Guid = Guid.Parse("{68e30d89-095d-430c-bc48-4da9ce3df325}");
            Sensors[56].Guid = Guid.Parse("{82a8d675-00ef-4e6a-83fc-da3e809cd5cf}");
            Sensors[57].Guid = Guid.Parse("{a0a28d9f-f878-415b-a89d-1e742e09c639}");
            Sensors[58].Guid = Guid.Parse("{2c80883d-d539-46ec-9394-12452b4fd765}");
            Sensors[59].Guid = Guid.Parse("{b14dd6d8-44af-419f-ab12-d54f37a578ba}");
            Sensors[60].Guid = Guid.Parse("{865e35b0-8e5a-48f3-bb56-cf0bf05936f8}");
            Sensors[61].Guid = Guid.Parse("{4dc7171d-ce8a-4787-9fc2-506d584d8644}");
            Sensors[62].Guid = Guid.Parse("{fbe28e73-0308-4d9a-a906-75437591751b}");
            Sensors[63].Guid = Guid.Parse("{914ab8ee-6dbe-4b45-bf24-0ebb3d210c14}");
            Sensors[64].Guid = Guid.Parse("{815074b4-e81f-47fa-8bd0-d80f3357a15e}");
            Sensors[65].Guid = Guid.Parse("{9c5a66f6-8de0-4efa-a0e7-d3ffcb9fe2bb}");
            Sensors[66].Guid = Guid.Parse("{6dac3b2c-3758-4148-b7c4-5787179845e5}");
            Sensors[67].Guid = Guid.Parse("{17c080a2-08fb-47f1-9356-e6f33951dfc4}");
            Sensors[68].Guid = Guid.Parse("{c8e8e3f6-e3d1-4b27-9475-1ad69c9c429f}");
            Sensors[69].Guid = Guid.Parse("{cfcc772a-b1f1-45b1-a937-0ad399101328}");
            Sensors[70].Guid = Guid.Parse("{40bfd67f-e78d-4f46-a806-61327176d221}");
            Sensors[71].Guid = Guid.Parse("{a0d2ecdb-3216-43db-be9a-405b090fa041}");
            Sensors[72].Guid = Guid.Parse("{122ca744-d6cd-42d6-bf35-c225d2320c50}");
            Sensors[73].Guid = Guid.Parse("{79d36ff5-8373-4e91-b1fe-fae6c6dc81d5}");
            Sensors[74].Guid = Guid.Parse("{98cbd0d4-ade7-4f82-aa9c-c65d308d94ed}");
            // Every line follows the same pattern: parse a constant and store it on Sensors[i],
            // replacing any GUID the base class gave that slot. Only the Guid member of each entry
            // is touched, so other sensor settings from the base stay as they were.
            Sensors[75].Guid = Guid.Parse("{4bc7be3b-806b-4b98-937a-c4d90fedba52}");
            Sensors[76].Guid = Guid.Parse("{879f618b-ea49-4fdd-9494-0c94f576f14e}");
            Sensors[77].Guid = Guid.Parse("{f11f3db6-9bc9-4e2b-92d5-f4b22dc51d91}");
            Sensors[78].Guid = Guid.Parse("{bbaf949b-449e-4723-8c51-ad45f0dcfdd7}");
            Sensors[79].Guid = Guid.Parse("{009c9683-13e4-4bff-841f-c2a66a61b027}");
            Sensors[80].Guid = Guid.Parse("{27e2ecda-5e5a-485c-884d-90619bb8c208}");
            Sensors[81].Guid = Guid.Parse("{5bc80aa6-1995-4df4-80bb-74591ccc449f}");
            Sensors[82].Guid = Guid.Parse("{f24f4f3c-da30-4e42-b191-16395e4e0075}");
            Sensors[83].Guid = Guid.Parse("{c1f91fd6-7448-4a08-8c49-0d7fa9a059ba}");
            Sensors[84].Guid = Guid.Parse("{6cede27f-13fa-40fe-8eb8-90e7518c4cfc}");
            Sensors[85].Guid = Guid.Parse("{63f8052b-47d4-4cd2-b523-9c0d2a11d527}");
            Sensors[86].Guid = Guid.Parse("{c9010198-7740-4c4b-ab6b-63d6403175c5}");
            Sensors[87].Guid = Guid.Parse("{0bde1419-98c7-49a8-92aa-1e7e3a667b04}");
            Sensors[88].Guid = Guid.Parse("{95dc035a-9580-40d5-b20c-0ad3b9099488}");
            Sensors[89].Guid = Guid.Parse("{d912fa8f-110a-4525-944b-836cd87dc98e}");
            Sensors[90].Guid = Guid.Parse("{2c9db914-1ec0-42d5-b53b-7cb7a6be4be6}");
            Sensors[91].Guid = Guid.Parse("{a0036f6b-0bb2-450d-9b24-a663312cda96}");
            Sensors[92].Guid = Guid.Parse("{f22d0811-e4eb-4453-a5ba-9ba21e31df10}");
            Sensors[93].Guid = Guid.Parse("{1428fd02-592b-4c8a-9a1d-3705455f1c04}");
            Sensors[94].Guid = Guid.Parse("{5656cc93-47fa-4484-b0bf-6955e670de9e}");
            Sensors[95].Guid = Guid.Parse("{df55f56c-6a31-47bc-b4b5-2da6dd26538c}");
            Sensors[96].Guid = Guid.Parse("{2b78b256-406e-42c0-919a-81bc1ba58aad}");
            Sensors[97].Guid = Guid.Parse("{20e7a268-f4de-4f6e-99d0-551e02d3d86a}");
            Sensors[98].Guid = Guid.Parse("{ee741411-3e1a-4bf6-82bd-d5d1c8c8ceb2}");
            Sensors[99].Guid = Guid.Parse("{46e0fedb-2d5e-4f88-b88c-7c73fa05f2bc}");
            // Indexes here are plain integer literals rather than a loop over a table. A GUID for
            // one slot can therefore be changed or looked up by its index alone, and the order of
            // the lines has no effect beyond which value lands on which index.
            Sensors[100].Guid = Guid.Parse("{ee31e05f-9dfb-47c0-94b2-a5c2359a7041}");
            Sensors[101].Guid = Guid.Parse("{1a734847-321c-4976-bb96-992e51266fa5}");
            Sensors[102].Guid = Guid.Parse("{605f304f-8b44-44af-959b-a7f9e728c04c}");
            Sensors[103].Guid = Guid.Parse("{f8a8d11d-27b8-4580-9c79-254b4f060746}");
            Sensors[104].Guid = Guid.Parse("{c73d315b-3eb4-4304-bce7-3e6042c380e7}");
            Sensors[105].Guid = Guid.Parse("{4940c7c8-39dd-43ec-9daf-4a3ad0e1645e}");
            Sensors[106].Guid = Guid.Parse("{37d0af54-cc87-4fcc-8e22-4474b1d8517f}");
            Sensors[107].Guid = Guid.Parse("{cf42e3ed-a6e9-41f5-80ed-f54e892f4c14}");
            Sensors[108].Guid = Guid.Parse("{ce9b3046-35d9-46d4-98fa-27e865f92480}");
            Sensors[109].Guid = Guid.Parse("{5b516b79-f69b-4e98-b8ea-771c087e010a}");
            Sensors[110].Guid = Guid.Parse("{cf798d51-a1e4-41f0-a327-a5681ce92b37}");
            Sensors[111].Guid = Guid.Parse("{91fe314b-43da-4afc-a246-10ae32734f36}");
            Sensors[112].Guid = Guid.Parse("{56ed1aa9-da82-4eec-8fef-ec77cf68cf85}");
            Sensors[113].Guid = Guid.Parse("{53a2c191-dec6-4b98-870a-c7fff618ba5a}");
            Sensors[114].Guid = Guid.Parse("{789a1f4d-aef8-40e2-b330-646eb00c5a2a}");
            Sensors[115].Guid = Guid.Parse("{9f93c5ad-2d72-4907-867b-e3c1c8ee0bf9}");
            Sensors[116].Guid = Guid.Parse("{ddfe5e84-3073-44e4-882f-133aa51a5273}");
            Sensors[117].Guid = Guid.Parse("{40edf20f-c5c6-40b3-bf66-625b33306ad5}");
            Sensors[118].Guid = Guid.Parse("{0dc82bc3-33e4-48bd-b680-ba079a9ef79c}");
            Sensors[119].Guid = Guid.Parse("{63634086-2644-4778-ae3b-1d8917c0c137}");
            Sensors[120].Guid = Guid.Parse("{87c7487e-6118-4a05-b347-02e68652558e}");
            Sensors[121].Guid = Guid.Parse("{4780560f-3a27-42e6-8d8a-cb6427c6ff48}");
            Sensors[122].Guid = Guid.Parse("{0bb42f23-74c5-4d10-8865-9dd1dcd5ef26}");
            Sensors[123].Guid = Guid.Parse("{a9ce4ae0-7283-43c1-9044-aa29167cbdc9}");
            Sensors[124].Guid = Guid.Parse("{ba6dc425-b685-4227-9dd7-e15d62c527b6}");
            // When adding a slot beyond 150, the base must first provide that entry. Otherwise
            // Sensors[151] would index past the end during construction, and no object would be
            // created.
            Sensors[125].Guid = Guid.Parse("{78ec0072-63a9-412e-94f1-fdc90453d8f9}");
            Sensors[126].Guid = Guid.Parse("{2e35d498-bcca-411a-9a0f-6809012d2145}");
            Sensors[127].Guid = Guid.Parse("{bd2e536c-bd05-4911-9355-460ed7e689f7}");
            Sensors[128].Guid = Guid.Parse("{c736dd2b-6e1e-4a08-b91e-1c5437a705de}");
            Sensors[129].Guid = Guid.Parse("{f2f7b514-337a-4b3b-9db6-7a1cb99000e8}");
            Sensors[130].Guid = Guid.Parse("{9ea8b25a-854b-4b9b-8b79-877233cbece1}");
            Sensors[131].Guid = Guid.Parse("{eb366dce-9747-4c1a-9695-8795b295c66b}");
            Sensors[132].Guid = Guid.Parse("{94395a73-5d76-45a1-9850-98854b5fe0b8}");
            Sensors[133].Guid = Guid.Parse("{aadd7f9b-df0d-4632-8189-848923efb822}");
            Sensors[134].Guid = Guid.Parse("{216eacb1-bfaf-49d5-973b-1e46ce55c773}");
            Sensors[135].Guid = Guid.Parse("{315184e2-09e5-43b3-bf21-1ad319347842}");
            Sensors[136].Guid = Guid.Parse("{3efe974f-2a1f-49ff-be59-c3c8ec61b822}");
            Sensors[137].Guid = Guid.Parse("{26647237-1d33-4255-a428-c1992bb54b4b}");
            Sensors[138].Guid = Guid.Parse("{634f9a3c-ef69-4976-a056-ec6305ba1808}");
            Sensors[139].Guid = Guid.Parse("{11353c9a-ea06-4f72-b6e4-6f6ef9d4ce9f}");
            Sensors[140].Guid = Guid.Parse("{b9cc96c7-7da8-4159-bbc7-a8eae4823667}");
            Sensors[141].Guid = Guid.Parse("{ee79747d-b53f-468e-9471-c7b0cdf54730}");
            Sensors[142].Guid = Guid.Parse("{c772636b-726d-4ec5-84f4-deaf30241f44}");
            Sensors[143].Guid = Guid.Parse("{6c17eb7e-92c3-4906-94ec-2938ef8b4f9e}");
            Sensors[144].Guid = Guid.Parse("{d3fc5363-abce-475e-8c0e-579f937ac510}");
            Sensors[145].Guid = Guid.Parse("{ba0d81e0-2658-4d9d-9ea1-298580550633}");
            Sensors[146].Guid = Guid.Parse("{13a2fe94-c8ee-4c75-8828-a66968834a2d}");
            Sensors[147].Guid = Guid.Parse("{e1c68cd5-0583-4a83-9984-d3ae2ec7c081}");
            Sensors[148].Guid = Guid.Parse("{d9566d03-1ead-4418-8c46-89fa63bb7fd7}");
            Sensors[149].Guid = Guid.Parse("{9bda2b38-bda5-4424-bc1e-fe5b263ae1f1}");
            // The last index is 150, so this model names 151 sensor slots. If Sensors holds more
            // entries, those beyond 150 keep whatever GUID the base constructor gave them.
            Sensors[150].Guid = Guid.Parse("{efaeeb0d-2b38-4809-8f0a-b64750522420}");
        }
    }
}
