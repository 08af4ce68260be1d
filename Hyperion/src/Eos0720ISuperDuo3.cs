/*
 * Sets up one charger model on top of Charger14S. The constructor passes the connection string and
 * enumSource flag to the base, then overwrites the Locked flag, title, model identifier and
 * picture, and finally stamps a fixed identifier onto each sensor from index 0 through 94. C# runs
 * the base constructor before this body, and the code depends on that, because every sensor write
 * reaches into an element the base already put into Sensors. The class adds no members of its own,
 * so its effect is entirely the values it leaves in base properties once construction ends.
 */
using System;

namespace Hyperion
{
    /// <summary>
    /// EOS 0720I Super Duo3
    /// Guid: 72F6ACC6-299D-4B3B-BF07-5176B043CB33
    /// </summary>
    public class Eos0720ISuperDuo3
        : Charger14S
    {
        /// <summary>
        /// Builds on Charger14S in the same way as the other model, so the base must supply at
        /// least ninety-five sensors before this body runs. The connection string and enumSource
        /// flag are forwarded as received.
        /// </summary>
        public Eos0720ISuperDuo3(string connStrinng, bool enumSource)
            : base(connStrinng, enumSource)
        {
			// Locked is forced to false for this model no matter what the base set.
			this.Locked = false;
			// The title is a bare literal that nothing in code ties to the model identifier or the
			// picture. Renaming the model means editing this string, the class summary and the
			// resource reference together, and the compiler only checks the last of the three.
			this.Title = "EOS 0720I Super Duo3";
			// The braced form parses to the value repeated in the class summary. A malformed
			// literal throws FormatException while the object is being built.
			this.Guid = global::System.Guid.Parse("{72F6ACC6-299D-4B3B-BF07-5176B043CB33}");
			// The resource is referenced through the generated Properties.Resources class, so a
			// missing entry is caught at compile time.
			this.Image = global::Hyperion.Properties.Resources.Hyperion_EOS_0720i_Super_DUO3;

			// These literals are lowercase, unlike the other model's uppercase ones. Guid.Parse
			// ignores hex case, so the resulting values compare equal regardless. As in the other
			// model, the identifier belongs to a position in Sensors, and the base's order of
			// sensors must stay fixed for it to keep meaning the same sensor. The values also have
			// to stay distinct from every other sensor identifier, which nothing here enforces.
			this.Sensors[0].Guid = global::System.Guid.Parse("{3c70a6c2-43da-4709-8733-6c0c7ef82c17}");
			// Only the Guid of each element changes here. The elements themselves, and anything
			// else the base stored on them, come from Charger14S and are left as they were.
			this.Sensors[1].Guid = global::System.Guid.Parse("{06e991ac-a4e5-4949-b7e2-ba155d7ce84e}");
			// Index 0 above carries a different literal from index 0 in Eos0730I, so the same base
			// position gets a model-specific identifier rather than a shared one.
			this.Sensors[2].Guid = global::System.Guid.Parse("{db98a8d3-70be-46ab-a5d2-b536eae44481}");
			this.Sensors[3].Guid = global::System.Guid.Parse("{0b68247c-347a-42a9-b5aa-7035a51be91d}");
			this.Sensors[4].Guid = global::System.Guid.Parse("{b5c9058e-435d-4807-a36f-9f6521dd63e5}");
			this.Sensors[5].Guid = global::System.Guid.Parse("{f1008c1d-371b-434f-9bab-900f6bd2cb4e}");
			this.Sensors[6].Guid = global::System.Guid.Parse("{f4b6bb84-8287-45c6-b31c-9bf58445831a}");
			this.Sensors[7].Guid = global::System.Guid.Parse("{c7d104dd-db1d-400b-b811-906c17e18abd}");
			this.Sensors[8].Guid = global::System.Guid.Parse("{4bdeaf00-939b-403e-baf5-76939e1d282a}");
			this.Sensors[9].Guid = global::System.Guid.Parse("{3450be1c-5d15-4cf7-b730-ce79b9c39c7d}");
			this.Sensors[10].Guid = global::System.Guid.Parse("{0dbe5c02-e8b8-4646-b294-5218dc7e6ce0}");
			this.Sensors[11].Guid = global::System.Guid.Parse("{c9070091-b5cc-46c2-b07c-43bd54db364e}");
			// The literals are constants, so every instance of this class, in every run, gives the
			// same sensor position the same identifier. Two objects of this model therefore carry
			// identical sensor identifiers.
			this.Sensors[12].Guid = global::System.Guid.Parse("{b7071797-27d8-4a94-9a9d-520f1c9e0d86}");
			this.Sensors[13].Guid = global::System.Guid.Parse("{6f94b89f-e05f-4a2f-83ae-42dd509cc3ac}");
			this.Sensors[14].Guid = global::System.Guid.Parse("{0fe4098a-090b-447a-adaa-5dc5155568d0}");
			this.Sensors[15].Guid = global::System.Guid.Parse("{3b7b600e-5dbd-4c45-bf3e-acc953aca909}");
			this.Sensors[16].Guid = global::System.Guid.Parse("{f216e717-0493-456e-a178-6889baa43ff8}");
			this.Sensors[17].Guid = global::System.Guid.Parse("{9d88f1d0-90c3-4e37-911a-7eb2879d1337}");
			this.Sensors[18].Guid = global::System.Guid.Parse("{fc07a06c-2173-47c1-af07-d96c9285f8c9}");
			this.Sensors[19].Guid = global::System.Guid.Parse("{a0213f00-697f-4335-9bf4-b87dce6810b2}");
			this.Sensors[20].Guid = global::System.Guid.Parse("{05f2f441-a757-41ef-9c75-465032a0e2b1}");
			this.Sensors[21].Guid = global::System.Guid.Parse("{60e79b3c-2eb9-4941-8ee2-05ccdc84875d}");
			this.Sensors[22].Guid = global::System.Guid.Parse("{887af598-b0b0-47d0-bd8a-0c1821b8f965}");
			this.Sensors[23].Guid = global::System.Guid.Parse("{b9a15a9c-4920-4d1f-9d25-a6ba5241ef5f}");
			// Each index is written by hand rather than in a loop. If a line is copied and its
			// index is not updated, the same element is written twice, with the later literal
			// silently replacing the earlier one. The element that was meant to change keeps the
			// base's identifier.
			this.Sensors[24].Guid = global::System.Guid.Parse("{2127d489-dd12-45cd-89f3-ac0d17301f27}");
			this.Sensors[25].Guid = global::System.Guid.Parse("{d6d4cdd7-a0f2-4fb3-b1a9-4f2b35ea3aa0}");
			this.Sensors[26].Guid = global::System.Guid.Parse("{734fff11-7be6-45b4-9373-0386e695a271}");
			this.Sensors[27].Guid = global::System.Guid.Parse("{7f1adee2-5afb-4913-ac91-c82557203dab}");
			this.Sensors[28].Guid = global::System.Guid.Parse("{d7d688d4-d6ca-4be8-8026-9ee9974c13fa}");
			this.Sensors[29].Guid = global::System.Guid.Parse("{9240d09c-f453-400b-8b65-25b7d364ae86}");
			this.Sensors[30].Guid = global::System.Guid.Parse("{44f057ac-c2ad-4f7c-ae3d-364ec2289d3c}");
			this.Sensors[31].Guid = global::System.Guid.Parse("{476b2737-d055-4bab-8eb8-5ed533805d08}");
			this.Sensors[32].Guid = global::System.Guid.Parse("{b835b711-1e30-44c6-9591-7cd53df18800}");
			this.Sensors[33].Guid = global::System.Guid.Parse("{2b878a50-160b-46df-92e0-be6cf7a5e365}");
			this.Sensors[34].Guid = global::System.Guid.Parse("{f2b0cb69-6206-474b-aedb-fa1b7068c111}");
			this.Sensors[35].Guid = global::System.Guid.Parse("{2e63d16e-ab6c-4595-8a96-040ee6157c7a}");
			this.Sensors[36].Guid = global::System.Guid.Parse("{ee6854fd-fa81-4f81-9784-9e3b49c1d057}");
			this.Sensors[37].Guid = global::System.Guid.Parse("{6e09113b-8c5d-4016-b653-466b330e9029}");
			this.Sensors[38].Guid = global::System.Guid.Parse("{5587371b-fe56-41d2-b6c8-55348c417ca7}");
			// Statements run top to bottom. If a parse or an index fails partway, the exception
			// leaves the constructor after the earlier elements were already written, and the
			// caller never receives the partly configured object.
			this.Sensors[39].Guid = global::System.Guid.Parse("{934e90bd-8d4c-47c6-9280-bcd43137cfcd}");
			this.Sensors[40].Guid = global::System.Guid.Parse("{a92ba741-a945-4d9f-9448-88f82c83c010}");
			this.Sensors[41].Guid = global::System.Guid.Parse("{4548218d-70df-45a3-8c85-53ca65686be2}");
			this.Sensors[42].Guid = global::System.Guid.Parse("{9426d7de-4bc8-4c49-99ff-82d864cae4eb}");
			this.Sensors[43].Guid = global::System.Guid.Parse("{aa84de58-60a2-474e-a95f-6a5da4eb1c47}");
			this.Sensors[44].Guid = global::System.Guid.Parse("{556c5569-b275-4fa7-aec4-bcec21096bad}");
			this.Sensors[45].Guid = global::System.Guid.Parse("{da7a22e9-836f-4976-9992-4cfda51db76b}");
			this.Sensors[46].Guid = global::System.Guid.Parse("{6f1947d4-44dd-4939-ba4f-48f272499ece}");
			this.Sensors[47].Guid = global::System.Guid.Parse("{f9cef1ce-fbed-4b6b-8186-15fcea017d4c}");
			this.Sensors[48].Guid = global::System.Guid.Parse("{87adaf0f-5826-4a3a-9ddd-5f8dd398e7bc}");
			// The count of writes is fixed at ninety-five, and nothing compares it with the size
			// of Sensors. Extra sensors supplied by the base keep whatever identifier the base
			// gave them.
			this.Sensors[49].Guid = global::System.Guid.Parse("{604ef5e0-1ee2-4035-8c61-72b0b5c0485d}");
			this.Sensors[50].Guid = global::System.Guid.Parse("{40b4b90a-7f9f-46e2-a6ea-25d3f0940c66}");
			this.Sensors[51].Guid = global::System.Guid.Parse("{39fa741f-11ed-48bb-97bb-6d35699154bc}");
			this.Sensors[52].Guid = global::System.Guid.Parse("{900a367e-5691-48ee-b634-3929dacf24df}");
			this.Sensors[53].Guid = global::System.Guid.Parse("{f8af6347-c5e3-4eaf-ba5c-b9b76ee53b31}");
			this.Sensors[54].Guid = global::System.Guid.Parse("{415359ff-5930-45f5-af71-5504db571f12}");
			this.Sensors[55].Guid = global::System.Guid.Parse("{e815f1d5-a1a7-408e-9e1f-1275df83866e}");
			this.Sensors[56].Guid = global::System.Guid.Parse("{f15881ec-58b7-4e16-804f-18179c798a4a}");
			this.Sensors[57].Guid = global::System.Guid.Parse("{3231a7db-f6bf-4a1a-9728-52e2f494858b}");
			this.Sensors[58].Guid = global::System.Guid.Parse("{fa201c0b-5bfe-4d6b-9acc-6512d893a16b}");
			this.Sensors[59].Guid = global::System.Guid.Parse("{7c1634ad-3dc3-4b8b-a8f2-0e8348e075b8}");
			this.Sensors[60].Guid = global::System.Guid.Parse("{5e1e3eb8-12be-4bf7-80f7-9a369bde10a7}");
			this.Sensors[61].Guid = global::System.Guid.Parse("{13bc9182-dcfa-4434-af1e-5a47d0e6b9a1}");
			this.Sensors[62].Guid = global::System.Guid.Parse("{018f4411-a869-4a9f-8f7b-b101f8fde9e9}");
			this.Sensors[63].Guid = global::System.Guid.Parse("{919ded05-f99d-44c2-800b-4734a799dfac}");
			// Nothing in this class reads these identifiers back. They only matter to code that
			// later reads Sensors on this object.
			this.Sensors[64].Guid = global::System.Guid.Parse("{2855d2ec-2cb2-4120-afcb-2e13c84dfd4e}");
			this.Sensors[65].Guid = global::System.Guid.Parse("{2099eb70-916f-4fe7-a9e2-97fc95f5fc2e}");
			this.Sensors[66].Guid = global::System.Guid.Parse("{b1a28b06-46a9-4f2e-b980-f1e1d1a60bd0}");
			this.Sensors[67].Guid = global::System.Guid.Parse("{164f24f9-cb98-4fe5-b337-4a185f128e74}");
			this.Sensors[68].Guid = global::System.Guid.Parse("{41a0621e-672b-4c8e-ada2-32a16b25993b}");
			this.Sensors[69].Guid = global::System.Guid.Parse("{bf5cf971-3780-4add-8b49-f4c28254026e}");
			this.Sensors[70].Guid = global::System.Guid.Parse("{01f5eca9-2597-4373-b8f5-c7c347bd337d}");
			this.Sensors[71].Guid = global::System.Guid.Parse("{62a06429-5bf4-450e-932a-3dd6e5e256ba}");
			this.Sensors[72].Guid = global::System.Guid.Parse("{a70188d5-529f-42b2-91d6-0c7fb3989119}");
			this.Sensors[73].Guid = global::System.Guid.Parse("{e3179940-7340-47ef-8715-99e54c7055ac}");
			this.Sensors[74].Guid = global::System.Guid.Parse("{3ed11677-a1a9-4127-a00f-991a9ebc16cb}");
			this.Sensors[75].Guid = global::System.Guid.Parse("{62cb7ad7-1d09-44e6-a7da-203b4770ca32}");
			this.Sensors[76].Guid = global::System.Guid.Parse("{c48d0111-a929-4fec-be86-055709232814}");
			// Each call parses a 38-character braced string at run time, ninety-five times per
			// construction. Nothing caches the parsed values, so the cost repeats for every new
			// instance.
			this.Sensors[77].Guid = global::System.Guid.Parse("{6a8a09c5-8e63-455a-abdc-b1c7e6548468}");
			this.Sensors[78].Guid = global::System.Guid.Parse("{cdbbd3f2-61c5-4503-a074-e60d01827be4}");
			this.Sensors[79].Guid = global::System.Guid.Parse("{2690d9d7-814f-4919-b7d3-901c07fcbb97}");
			this.Sensors[80].Guid = global::System.Guid.Parse("{032da4e0-e36d-45b3-97e0-ec8b18d68fb9}");
			this.Sensors[81].Guid = global::System.Guid.Parse("{39a4d6bb-942c-4449-b3e4-8a3e30311c58}");
			this.Sensors[82].Guid = global::System.Guid.Parse("{182a7e44-a9c8-4391-a2f4-2b9a2af67464}");
			this.Sensors[83].Guid = global::System.Guid.Parse("{c22a40fb-38de-4913-bcb8-6e012196429a}");
			this.Sensors[84].Guid = global::System.Guid.Parse("{2a430371-dc0d-4c14-a2a0-06a89cffc784}");
			this.Sensors[85].Guid = global::System.Guid.Parse("{0a9815ab-f1c5-4b94-b37f-4bed37fa51a3}");
			this.Sensors[86].Guid = global::System.Guid.Parse("{6ae2fbdf-a3f2-4668-8865-1c31a0661e4b}");
			this.Sensors[87].Guid = global::System.Guid.Parse("{b96dd96d-7ca1-4ad2-88a8-3ae6abb47ba4}");
			this.Sensors[88].Guid = global::System.Guid.Parse("{e1f24215-ffd9-4982-90df-fcb155b6f42e}");
			this.Sensors[89].Guid = global::System.Guid.Parse("{1cd3cbd1-3385-4e22-ad12-f5e6f32e7f50}");
			// With a base that supplied only 90 sensors, for example, indexes 0 to 89 would be set
			// and this write at index 90 would throw. The shortfall therefore surfaces at the
			// first missing position instead of as silently absent identifiers.
			this.Sensors[90].Guid = global::System.Guid.Parse("{9ffb9ba0-6cfb-487b-b414-c1633a9713fb}");
			this.Sensors[91].Guid = global::System.Guid.Parse("{5e78e658-4bdf-4df1-8eb7-81576ec4cd53}");
			this.Sensors[92].Guid = global::System.Guid.Parse("{486f6404-9c5b-4336-8a30-c547c7239af3}");
			// Index 93 is second to last. Adding a sensor for this model means appending a write
			// after the index 94 line, and the base must also supply that extra element, or the
			// new write throws.
			this.Sensors[93].Guid = global::System.Guid.Parse("{3980331b-3485-4f4d-9e08-e38e65c1acaf}");
			// This is the final assignment, at index 94, matching the other model's count of
			// ninety-five sensors.
			this.Sensors[94].Guid = global::System.Guid.Parse("{54033afc-2b07-409f-a256-23b28bdfe126}");
		}
    }
}
