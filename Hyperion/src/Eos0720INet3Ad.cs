/*
 * Builds a second device profile on Charger14S with the same structure as the EOS 0720I Net3
 * profile but its own title, device Guid, image and set of sensor Guid literals. The base
 * constructor runs first with the caller's connStrinng and enumSource and creates the Sensors
 * collection. This constructor then overwrites the Guid at each index from 0 through 94. Index n
 * here refers to the same base-built position as index n in the sibling profile, but it receives
 * this class's own literal. Every value is fixed, so all instances of this class report identical
 * identifiers.
 */
using System;

namespace Hyperion
{
    /// <summary>
    /// The class adds no fields or methods, so all behavior comes from Charger14S. Only the values
    /// set in the constructor tell this profile apart from the sibling that also derives from
    /// Charger14S.
    /// </summary>
    public class Eos0720INet3Ad : Charger14S
    {
        /// <summary>
        /// Both arguments go straight to the base constructor without being read or checked here.
        /// Whatever Charger14S does with a null or empty connStrinng applies unchanged to this
        /// profile.
        /// </summary>
        public Eos0720INet3Ad(string connStrinng, bool enumSource)
            : base(connStrinng, enumSource)
        {
            // The base constructor body has already run, so this assignment replaces any value the
            // base gave Locked.
            this.Locked = false;
            // The title matches the sibling profile's title except for the trailing suffix. That
            // suffix is the only visible text that tells the two models apart.
            this.Title = "EOS 0720I Net3 AD";
            // A malformed literal would make Guid.Parse throw FormatException on every
            // construction of this class. A valid but copied value would silently give this
            // profile the same device id as another one.
            this.Guid = Guid.Parse("{664F8DC5-4281-4EBB-84ED-A19043CCD3D9}");
            // The image comes from the generated resource class, so the referenced entry must
            // exist when the project builds or compilation fails.
            this.Image = Properties.Resources.Hyperion_EOS_0720i_NET3_AD;
            // This sequence writes sensor identities by index into entries the base constructor
            // created. Each of indexes 0 through 94 must exist, or the first missing one throws
            // and the constructor does not complete. Swapping two lines swaps the identities of
            // those two sensors.
            this.Sensors[0].Guid = Guid.Parse("{d03978ac-67d3-45d7-8ad6-b47c1470236e}");
            this.Sensors[1].Guid = Guid.Parse("{5879f706-ecc8-4c46-86a8-e69e847e8ebd}");
            this.Sensors[2].Guid = Guid.Parse("{6105ef71-4dd7-492b-898c-496467560cd3}");
            this.Sensors[3].Guid = Guid.Parse("{27c6bf32-7c2c-4a53-8544-d320103f1231}");
            this.Sensors[4].Guid = Guid.Parse("{491f47fb-fb1e-4994-9be8-1bd2595ea629}");
            this.Sensors[5].Guid = Guid.Parse("{732a0cbf-798a-45e6-b163-e4b00882d53c}");
            this.Sensors[6].Guid = Guid.Parse("{7a3ed261-e3df-4617-b354-c60b2b43947c}");
            this.Sensors[7].Guid = Guid.Parse("{48a64972-22b5-48ff-9c04-3f8429c720f8}");
            this.Sensors[8].Guid = Guid.Parse("{30e30993-ae66-4d04-a035-26408f1cc2ca}");
            this.Sensors[9].Guid = Guid.Parse("{8e1ed2a5-75eb-4cf5-8f72-4b694bf09306}");
            this.Sensors[10].Guid = Guid.Parse("{31aa39b5-4a9a-49e8-9237-92228517e38c}");
            this.Sensors[11].Guid = Guid.Parse("{e5a69711-c101-4797-b291-734a49c5bc37}");
            this.Sensors[12].Guid = Guid.Parse("{b0611f51-c458-4865-a86b-a8ff5d1ee9e0}");
            this.Sensors[13].Guid = Guid.Parse("{5fbbf6ce-fcc9-4592-b3e7-43dcfb9045db}");
            this.Sensors[14].Guid = Guid.Parse("{da65cb5e-c8ad-4989-9023-c48a1fdd1356}");
            this.Sensors[15].Guid = Guid.Parse("{dde4572f-ad96-41f7-a2bc-45151d18c515}");
            this.Sensors[16].Guid = Guid.Parse("{bb77f425-860a-45ad-ad52-4ae04ccef0c5}");
            this.Sensors[17].Guid = Guid.Parse("{b82a1be3-b254-4540-aa32-a1d2d94da950}");
            this.Sensors[18].Guid = Guid.Parse("{64894fe6-498c-4776-99e1-75515eb18443}");
            this.Sensors[19].Guid = Guid.Parse("{bc9896af-c587-41f7-a4fb-718920a9158a}");
            this.Sensors[20].Guid = Guid.Parse("{c7c6016c-bdd5-4c06-8c5e-79eefbeaa76d}");
            this.Sensors[21].Guid = Guid.Parse("{9f277e44-35f8-417b-99af-5328080ef7eb}");
            this.Sensors[22].Guid = Guid.Parse("{4448546a-338a-408f-9172-7742f1d2a87e}");
            this.Sensors[23].Guid = Guid.Parse("{8aee8152-4f4c-423a-9c7d-067c78fd6424}");
            this.Sensors[24].Guid = Guid.Parse("{a6be33ac-2427-4db7-b29a-93a21eb8a83c}");
            this.Sensors[25].Guid = Guid.Parse("{bae76dce-2ea4-4a65-bb02-c88884ee5ad9}");
            this.Sensors[26].Guid = Guid.Parse("{178bf2f8-6b04-403d-bc98-e295f5cff5ca}");
            this.Sensors[27].Guid = Guid.Parse("{a4474cb8-ee63-4d8c-9468-747379ede486}");
            this.Sensors[28].Guid = Guid.Parse("{0d08f148-5c15-4469-b897-480c122780be}");
            this.Sensors[29].Guid = Guid.Parse("{cf92b52c-692e-48a3-b72b-3dcd24cfc6fe}");
            this.Sensors[30].Guid = Guid.Parse("{48ac178d-3790-4906-a00a-2ea735e740bd}");
            this.Sensors[31].Guid = Guid.Parse("{ec9fe813-5133-45bc-a7e5-dea67082b10e}");
            this.Sensors[32].Guid = Guid.Parse("{f06c2b55-ee53-45a2-92d7-80c18ca72338}");
            this.Sensors[33].Guid = Guid.Parse("{450054be-5987-414b-9ea2-66f77c3a1048}");
            this.Sensors[34].Guid = Guid.Parse("{6cabc0d9-3be7-45fc-8252-76484272588d}");
            this.Sensors[35].Guid = Guid.Parse("{0f4b3472-c0bb-457b-a464-510a8d315c2a}");
            this.Sensors[36].Guid = Guid.Parse("{6cf7b0e4-e161-448c-a3ac-6db6ef13f091}");
            this.Sensors[37].Guid = Guid.Parse("{130ffe45-5d5c-411b-ba6f-5538c9bd39dc}");
            this.Sensors[38].Guid = Guid.Parse("{62127b8c-ab11-4443-89e8-3f901a68db5b}");
            this.Sensors[39].Guid = Guid.Parse("{e5139aea-79ec-4b36-8ed0-57010c1e74fc}");
            this.Sensors[40].Guid = Guid.Parse("{281b1da8-3d5f-4b62-b2a6-94ba0d6469c1}");
            this.Sensors[41].Guid = Guid.Parse("{b4b93875-f44d-4367-b69f-f5b3b5fa81c8}");
            this.Sensors[42].Guid = Guid.Parse("{a91c4c49-28fb-4624-8b31-49daa6cb751d}");
            this.Sensors[43].Guid = Guid.Parse("{fb5be406-7dd9-4d9d-a20d-4ad3298cd8ca}");
            this.Sensors[44].Guid = Guid.Parse("{b741e523-0f1d-4eeb-b0b3-5a32f15ca009}");
            this.Sensors[45].Guid = Guid.Parse("{a7204d04-e379-42c7-87a3-4c70da297088}");
            this.Sensors[46].Guid = Guid.Parse("{0688645b-dced-47f2-a94e-c8da1dc82bfc}");
            // Each assignment only sets a property on an existing entry. The size of the Sensors
            // collection and the order of its entries are decided by Charger14S, not here.
            this.Sensors[47].Guid = Guid.Parse("{2dc95cf4-d6de-41c4-a3ff-d80e14df1c99}");
            this.Sensors[48].Guid = Guid.Parse("{6fdb0bee-ce88-4f52-9205-bae9540bb6af}");
            this.Sensors[49].Guid = Guid.Parse("{ce687146-aa94-4918-ba81-7862bea42654}");
            this.Sensors[50].Guid = Guid.Parse("{b374fb2d-77b6-498e-a314-3b80eba8a985}");
            this.Sensors[51].Guid = Guid.Parse("{6f3942da-fb08-47f4-a150-efab2bee0c91}");
            this.Sensors[52].Guid = Guid.Parse("{224e17a4-02a9-4d2e-8605-ef56aec88f49}");
            this.Sensors[53].Guid = Guid.Parse("{89f558f0-42da-4b44-91d9-a71648ffc860}");
            this.Sensors[54].Guid = Guid.Parse("{45c6c715-fed1-4280-8ad9-c4be64f9d5ca}");
            this.Sensors[55].Guid = Guid.Parse("{2a786048-7f7c-4b0c-ad7c-f2b5c199f26c}");
            this.Sensors[56].Guid = Guid.Parse("{15283004-302f-43a0-9919-78da4be046bb}");
            this.Sensors[57].Guid = Guid.Parse("{a439c4ba-ec98-4a2d-8d87-5fe7450e428a}");
            this.Sensors[58].Guid = Guid.Parse("{15cb1141-1b0c-4783-a760-651f96251469}");
            this.Sensors[59].Guid = Guid.Parse("{12c12940-e095-4f31-b062-8eec7ec5272b}");
            this.Sensors[60].Guid = Guid.Parse("{40e45191-118d-4a49-bc76-c672b49cfb40}");
            this.Sensors[61].Guid = Guid.Parse("{fbfc559a-65d1-45a5-b253-bc27f11091ef}");
            this.Sensors[62].Guid = Guid.Parse("{95df6a97-a89e-41ff-aa2c-061545fb6c61}");
            this.Sensors[63].Guid = Guid.Parse("{46298f86-8bfb-4915-b345-92e30f7816b6}");
            this.Sensors[64].Guid = Guid.Parse("{59869d70-01d9-4f33-97b9-c4a1076382e9}");
            this.Sensors[65].Guid = Guid.Parse("{78f485ac-211f-4908-82df-8f0e84919778}");
            this.Sensors[66].Guid = Guid.Parse("{fcb60b51-b0a1-4686-af60-d1044dee6203}");
            this.Sensors[67].Guid = Guid.Parse("{9776e18b-daa8-47a2-9309-59bc73b4339b}");
            this.Sensors[68].Guid = Guid.Parse("{9f0717dc-d759-4bb4-b67c-04ca2a6734d4}");
            this.Sensors[69].Guid = Guid.Parse("{6e894245-426f-4667-949d-39a33609562a}");
            this.Sensors[70].Guid = Guid.Parse("{21df6364-7a28-4201-b4ef-7770a9424ba1}");
            this.Sensors[71].Guid = Guid.Parse("{1ef15e22-7f2a-47b3-9d6f-dafcdc28013f}");
            this.Sensors[72].Guid = Guid.Parse("{0b11cace-60bc-485c-a391-ba83dcd37d7e}");
            this.Sensors[73].Guid = Guid.Parse("{41237f5c-3b4e-4a20-b2e9-132389ce1b5a}");
            this.Sensors[74].Guid = Guid.Parse("{a6b47427-dd5e-46b0-9888-11e4cb8ebdba}");
            this.Sensors[75].Guid = Guid.Parse("{426de5c9-6c4c-430e-ad57-77e705dc5ce4}");
            this.Sensors[76].Guid = Guid.Parse("{2e4ae11a-f9bb-44f3-8005-a919217645eb}");
            this.Sensors[77].Guid = Guid.Parse("{3cc4cd43-c536-48d0-a7b4-080e5fd5f5e3}");
            this.Sensors[78].Guid = Guid.Parse("{380f31b0-e5a3-4480-9b5e-e88f018fee7d}");
            this.Sensors[79].Guid = Guid.Parse("{8afed40f-2476-4ea6-877f-51132f8b1e65}");
            this.Sensors[80].Guid = Guid.Parse("{0949b65e-d04a-4b39-b665-90a1cc90698a}");
            this.Sensors[81].Guid = Guid.Parse("{d270f24a-3755-4d40-b779-8de8b0c00201}");
            this.Sensors[82].Guid = Guid.Parse("{b22df7d1-db70-431f-93fa-c39f62c3b29a}");
            this.Sensors[83].Guid = Guid.Parse("{bbc6fc0e-4b69-4140-9ca6-8cb6e259d356}");
            this.Sensors[84].Guid = Guid.Parse("{a4c83e98-ae95-4b2e-96f8-eddd5378cde1}");
            this.Sensors[85].Guid = Guid.Parse("{2e70fff0-3222-4cc6-a9a0-7275a176f29e}");
            this.Sensors[86].Guid = Guid.Parse("{fc74f556-a202-4e75-bb81-0ff5b6077da9}");
            this.Sensors[87].Guid = Guid.Parse("{9ef7c352-b31a-4ba7-96ef-845d45b3acd5}");
            this.Sensors[88].Guid = Guid.Parse("{d45fc924-6a70-450b-adfa-fcb4fbcbf2f9}");
            this.Sensors[89].Guid = Guid.Parse("{23104f54-0664-4a85-a9ad-90301c179058}");
            this.Sensors[90].Guid = Guid.Parse("{88e1e05b-50b9-4f7d-9742-9c567e638252}");
            this.Sensors[91].Guid = Guid.Parse("{1c1d17fc-2869-43b9-af36-62fa8a429864}");
            this.Sensors[92].Guid = Guid.Parse("{3bd17bf9-9bd2-4bd2-9806-f42bc782fe7f}");
            this.Sensors[93].Guid = Guid.Parse("{4e5e59cd-3962-40eb-914d-eb0687f76d46}");
            // The final assignment covers index 94. Any sensor past that index keeps the Guid the
            // base gave it.
            this.Sensors[94].Guid = Guid.Parse("{4dad2a4d-88b2-475c-86ed-2ef37b07a3c4}");
        }
    }
}
