/*
 * Builds a device profile that keeps all the behavior of Charger14S and supplies only identity
 * data: a display title, a fixed Guid for the device, an embedded image, and a fixed Guid for each
 * sensor at indexes 0 through 94. The C# rules run the base constructor first, with the caller's
 * connStrinng and enumSource, so the Sensors collection it builds already exists when this
 * constructor overwrites the Guid on each entry. Every value is a literal, so each instance of
 * this class carries exactly the same identifiers as every other instance. The class adds no state
 * of its own beyond what the base exposes.
 */
using System;

namespace Hyperion
{
    /// <summary>
    /// The constructor is the only member, so this class holds identity data only. A change in
    /// behavior has to be made in Charger14S and reaches every class derived from it.
    /// </summary>
    public class Eos0720INet3 : Charger14S
    {
        /// <summary>
        /// connStrinng and enumSource are passed unchanged to the base constructor, and this class
        /// never reads or checks them. A null or empty value is therefore handled, or not handled,
        /// entirely by Charger14S.
        /// </summary>
        public Eos0720INet3(string connStrinng, bool enumSource)
            : base(connStrinng, enumSource)
        {
            // The base constructor body has already run by this point, so any value it gave Locked
            // is replaced here. Without this line, the base default would stay in effect for this
            // model.
            this.Locked = false;
            // This is the display text for the model. It differs from the sibling AD profile's
            // title only by the suffix.
            this.Title = "EOS 0720I Net3";
            // Guid.Parse accepts the braced, hyphenated form used here and throws FormatException
            // on a malformed literal. A typo in any of these strings therefore makes every
            // construction of this class throw rather than quietly produce a wrong id. The string
            // is parsed again for each new instance, but it always yields the same value.
            this.Guid = Guid.Parse("{65F79E8B-732C-4930-85F6-E72228704950}");
            // The image comes from the project's generated, strongly typed resources. Renaming or
            // removing that resource entry breaks the build rather than failing at run time.
            this.Image = Properties.Resources.Hyperion_EOS_0720i_NET3;
            // Indexing assumes the base constructor has already created an entry at every index
            // from 0 through 94. If it creates fewer, the first missing index throws and the
            // constructor does not complete. Position alone fixes the mapping: moving a literal to
            // another line moves that identity to a different sensor.
            this.Sensors[0].Guid = Guid.Parse("{1bff8923-8ce7-48af-bb65-ebb8f7e2d4c6}");
            this.Sensors[1].Guid = Guid.Parse("{c3cb63ef-6153-42b2-a305-0d4e3652339b}");
            this.Sensors[2].Guid = Guid.Parse("{49a4352a-96f9-4e78-8d57-26f3654bae41}");
            this.Sensors[3].Guid = Guid.Parse("{a9025233-7f3f-4d14-bd3b-693780da3af3}");
            this.Sensors[4].Guid = Guid.Parse("{571d32fc-69b8-4a80-ae35-e8d071dafb0b}");
            this.Sensors[5].Guid = Guid.Parse("{0b5cfc52-40c7-4569-aa75-771921d3ded8}");
            this.Sensors[6].Guid = Guid.Parse("{0c199d6d-2441-43aa-978d-be30c88168bf}");
            this.Sensors[7].Guid = Guid.Parse("{3bf0224f-3bfa-4479-99f3-4fcdc2cb9191}");
            this.Sensors[8].Guid = Guid.Parse("{f6f6b89a-9d6b-4da4-9ff2-8d67a5705451}");
            this.Sensors[9].Guid = Guid.Parse("{67de530f-317f-41c8-b7c4-7732c751e8f0}");
            this.Sensors[10].Guid = Guid.Parse("{896f05f3-54e7-4dac-a917-4ee07e1b5e8e}");
            this.Sensors[11].Guid = Guid.Parse("{540536e4-1927-4c6e-81b4-b5c55459bd83}");
            this.Sensors[12].Guid = Guid.Parse("{56fb0f3f-7d81-4102-9de0-64b7057fb587}");
            this.Sensors[13].Guid = Guid.Parse("{ac97cecf-83c9-4bd0-bac4-e5fcb6730327}");
            this.Sensors[14].Guid = Guid.Parse("{d232414a-475d-4930-8f60-1cb8dc294513}");
            this.Sensors[15].Guid = Guid.Parse("{29e64310-919d-48a1-b262-8e90384d4bdb}");
            this.Sensors[16].Guid = Guid.Parse("{f1d83ae0-93b3-4bc9-96c8-31b3165d4d5e}");
            this.Sensors[17].Guid = Guid.Parse("{29cc6036-6a03-4dcb-88cd-d44573f00329}");
            this.Sensors[18].Guid = Guid.Parse("{951f6c06-b7b3-4aec-956f-83df76a23c53}");
            this.Sensors[19].Guid = Guid.Parse("{306fc1c6-b1bb-4151-97a3-84d242cef39a}");
            this.Sensors[20].Guid = Guid.Parse("{7c8c82a3-b334-4577-92b9-639bfc722365}");
            this.Sensors[21].Guid = Guid.Parse("{ae1d7eaa-a496-4658-9d7b-c0e95f964feb}");
            this.Sensors[22].Guid = Guid.Parse("{cb6989a1-c910-4222-aebd-c8ad7c12186d}");
            this.Sensors[23].Guid = Guid.Parse("{f63fa52b-6894-4a6a-ba3b-350e659ebe79}");
            this.Sensors[24].Guid = Guid.Parse("{50fb3ee8-a14a-438c-86a9-a99c7402c598}");
            this.Sensors[25].Guid = Guid.Parse("{154b44f5-76cf-4e03-8ab9-0532e998256f}");
            this.Sensors[26].Guid = Guid.Parse("{bcb3d2ec-ce02-489c-b5ae-abd13c68133c}");
            this.Sensors[27].Guid = Guid.Parse("{4942ae65-e5ae-48d7-a320-8b04b19cb19f}");
            this.Sensors[28].Guid = Guid.Parse("{48b5a8b7-7b23-4d26-a83f-fe8a1680dbf1}");
            this.Sensors[29].Guid = Guid.Parse("{fe61d558-694c-4321-8fe7-759e3eb498e3}");
            this.Sensors[30].Guid = Guid.Parse("{3a5d7e5e-ff18-4be9-933b-5152ea2785fb}");
            this.Sensors[31].Guid = Guid.Parse("{4d10ad26-ce9e-43df-9469-4c36dde669dc}");
            this.Sensors[32].Guid = Guid.Parse("{649839ec-eb24-4889-9988-43b742cc4caa}");
            this.Sensors[33].Guid = Guid.Parse("{749d02da-85e1-4da7-8272-bf096de836c0}");
            this.Sensors[34].Guid = Guid.Parse("{4f0a8a96-e179-42ce-8c94-b2ec67ec2d17}");
            // Each index receives exactly one literal, and the assignments run in ascending order.
            // The order has no effect on the result, because no assignment reads any other.
            this.Sensors[35].Guid = Guid.Parse("{f313a59e-9aa3-4286-8b4d-fddd95ea644c}");
            this.Sensors[36].Guid = Guid.Parse("{af531a23-3925-4478-8421-95bfc282ce00}");
            this.Sensors[37].Guid = Guid.Parse("{5032e7e7-2f5e-4ce6-892d-533f0083c244}");
            this.Sensors[38].Guid = Guid.Parse("{d8998ef9-cc76-437e-8443-e9c7a7aa2a7d}");
            this.Sensors[39].Guid = Guid.Parse("{22a7597a-d93e-4f19-832a-e9cf743db8a8}");
            this.Sensors[40].Guid = Guid.Parse("{4efe42d6-cf51-4081-bf22-189f69d98919}");
            this.Sensors[41].Guid = Guid.Parse("{541821a0-dacb-4bcf-9470-e96b76c0e64b}");
            this.Sensors[42].Guid = Guid.Parse("{69a7417b-3448-4031-b666-d76ba0f2a708}");
            this.Sensors[43].Guid = Guid.Parse("{745567a0-68ab-421f-96c1-7f18996a4416}");
            this.Sensors[44].Guid = Guid.Parse("{d862ef83-f6d3-4050-a8bc-0f70e3e5769b}");
            this.Sensors[45].Guid = Guid.Parse("{e1172daf-26cb-41b8-9d0f-1f6ce400ec09}");
            this.Sensors[46].Guid = Guid.Parse("{6e6d1723-2b08-4bb3-a62d-4ea89d2d60b2}");
            this.Sensors[47].Guid = Guid.Parse("{98111623-734f-434f-8828-a422330ac354}");
            this.Sensors[48].Guid = Guid.Parse("{caf54738-8292-4d4f-a9a1-c6d9124ec280}");
            this.Sensors[49].Guid = Guid.Parse("{7385298e-3512-49e7-88ab-30c574d5fece}");
            this.Sensors[50].Guid = Guid.Parse("{31488adc-3e51-463a-b18f-e7041c04a150}");
            this.Sensors[51].Guid = Guid.Parse("{28251296-fc08-4696-9d10-0aa3ef19d9f7}");
            this.Sensors[52].Guid = Guid.Parse("{5a43b7cf-2408-4893-ae95-1ff5492c6a10}");
            this.Sensors[53].Guid = Guid.Parse("{0d2952b9-6609-49c5-a8fd-b2c7e6333869}");
            this.Sensors[54].Guid = Guid.Parse("{7f0a167a-d8d1-4c81-92c9-e551e87c50e3}");
            this.Sensors[55].Guid = Guid.Parse("{f79d2490-752f-4579-92c7-d216c1e4ff69}");
            this.Sensors[56].Guid = Guid.Parse("{0ce34db2-0d8e-4d43-8ef3-6f01ab3b354a}");
            this.Sensors[57].Guid = Guid.Parse("{5a92109d-32ec-4933-81f5-56d655503029}");
            this.Sensors[58].Guid = Guid.Parse("{9c3c2354-b687-4757-b8f1-bb33dcf8d6ea}");
            this.Sensors[59].Guid = Guid.Parse("{8658f212-2804-4db2-81e6-2c59d7f27efa}");
            this.Sensors[60].Guid = Guid.Parse("{3a8ad1f8-7b9e-4bb2-add6-50087185f5b4}");
            this.Sensors[61].Guid = Guid.Parse("{ab6f0e87-6671-4675-83ec-306c9a459dd1}");
            this.Sensors[62].Guid = Guid.Parse("{e83863a8-3808-40ef-82cc-4fb4c57d384b}");
            this.Sensors[63].Guid = Guid.Parse("{7671ce97-9bd3-4b4f-aa09-3192fff3b7c0}");
            this.Sensors[64].Guid = Guid.Parse("{769e496d-c095-4243-b4c1-2027ac67c6aa}");
            this.Sensors[65].Guid = Guid.Parse("{ae7e180f-d35b-47af-a68d-d0303faa8ec7}");
            this.Sensors[66].Guid = Guid.Parse("{2411261d-669b-4285-b1b7-bbade3727de3}");
            this.Sensors[67].Guid = Guid.Parse("{9548236f-4004-4f9d-9b9a-0141f66bc2e8}");
            this.Sensors[68].Guid = Guid.Parse("{eb4780c1-b457-47b1-8adb-c9478f5c44d1}");
            this.Sensors[69].Guid = Guid.Parse("{8577eaec-45d7-4a63-8ae4-9ca666f6170f}");
            this.Sensors[70].Guid = Guid.Parse("{afffb26e-3227-466a-9eb5-399ba53bf899}");
            this.Sensors[71].Guid = Guid.Parse("{99b8c9c0-d0c9-4083-851e-aa3f32501462}");
            this.Sensors[72].Guid = Guid.Parse("{cb529fd3-93a0-4648-a330-b474272bf0d7}");
            this.Sensors[73].Guid = Guid.Parse("{c4837275-1c09-405e-953d-13638e73818e}");
            this.Sensors[74].Guid = Guid.Parse("{c4bf9669-7d77-4d5b-8f09-c48639f598e2}");
            this.Sensors[75].Guid = Guid.Parse("{a561f1e3-8566-4726-9db1-ff9062be6161}");
            this.Sensors[76].Guid = Guid.Parse("{ccc88f19-b38d-4228-ab15-8e0912ecfd67}");
            this.Sensors[77].Guid = Guid.Parse("{9b045730-3022-43c2-83c8-29627a0d274e}");
            this.Sensors[78].Guid = Guid.Parse("{c6cbd9c7-218c-4f37-b217-a830564546c9}");
            this.Sensors[79].Guid = Guid.Parse("{77e0b3af-bd0d-458a-953f-23d9ce560752}");
            this.Sensors[80].Guid = Guid.Parse("{6a366f8e-c6e6-49eb-b069-c02127c346d9}");
            this.Sensors[81].Guid = Guid.Parse("{072e804a-c629-4c0c-9d7d-b8e9eb50895e}");
            this.Sensors[82].Guid = Guid.Parse("{5e482568-d619-4ef2-9234-54db1929bac4}");
            this.Sensors[83].Guid = Guid.Parse("{60f1403f-cb7f-4b27-83d1-d5dd30936d1e}");
            this.Sensors[84].Guid = Guid.Parse("{673c81a4-ff57-4130-a687-2989f690289c}");
            this.Sensors[85].Guid = Guid.Parse("{298aaa9c-cd0a-451c-b9e9-dd671513e022}");
            this.Sensors[86].Guid = Guid.Parse("{b292488c-5883-4e5f-bad5-319d861199ce}");
            this.Sensors[87].Guid = Guid.Parse("{bef0802e-0071-4ce7-a48a-722752f12e0f}");
            this.Sensors[88].Guid = Guid.Parse("{346e6e73-3098-4935-82d9-dc8e7ddb663a}");
            this.Sensors[89].Guid = Guid.Parse("{24c3ecd8-55d1-4f3c-b63f-5d1588404c24}");
            this.Sensors[90].Guid = Guid.Parse("{1cf811ac-1a1d-46e3-8496-a932a4e00ffb}");
            this.Sensors[91].Guid = Guid.Parse("{b53151aa-d269-4a1c-bcf7-3c66633aa310}");
            this.Sensors[92].Guid = Guid.Parse("{2bca3a5a-aee7-4e02-a6ee-0b853b853841}");
            this.Sensors[93].Guid = Guid.Parse("{e821b8b8-9b36-479e-9671-9e3024eecf91}");
            // This is the last of the 95 assignments. Any sensor the base adds beyond index 94
            // keeps whatever Guid the base gave it.
            this.Sensors[94].Guid = Guid.Parse("{ed686510-f867-48aa-823f-76805d7f0b52}");
        }
    }
}
