/*
 * Gives one more charger model its own name, device GUID, picture and sensor GUIDs, while all
 * device behaviour comes from the HID base class. Because the base constructor has already run,
 * these assignments replace the base values rather than adding new ones.
 */
using System;
using Skyrc.Properties;

namespace Skyrc
{
    public class SixX80Plus : BaseHid
    {
        public SixX80Plus(string connStrinng, bool enumSource) : base(connStrinng, enumSource)
        {
            Locked = false;
            Title = "6x80 +";
            Guid = new Guid("{d5b1e687-f411-4ca5-a3ac-ba3ef8f7ee4c}");

            Image = Resources._6x80_;

            // The fourteen indices map one to one onto the base sensors, from output voltage at 0
            // to the sixth cell voltage at 13.
            Sensors[0].Guid = new Guid("{b08785b8-d0ee-406a-8194-46b77e220662}");
            Sensors[1].Guid = new Guid("{f88a90b1-8485-4187-b108-b37f74677ecd}");
            Sensors[2].Guid = new Guid("{9ec6c652-5b31-4731-8298-04e71e14927b}");
            Sensors[3].Guid = new Guid("{d7818ee1-3f34-4756-add5-f1870ab75dea}");
            Sensors[4].Guid = new Guid("{0531e64c-5bfb-46b0-8b61-865cf5ed4509}");
            Sensors[5].Guid = new Guid("{363ae1a6-97aa-47fa-90b9-c436e4cceff8}");
            Sensors[6].Guid = new Guid("{65390609-5af4-4672-8a40-efca7b40c2ad}");
            Sensors[7].Guid = new Guid("{44f3eb4b-fd49-406b-80ae-a62f483cd04c}");
            Sensors[8].Guid = new Guid("{a9d38d89-df29-440c-915c-fa8b9db22e74}");
            Sensors[9].Guid = new Guid("{580b6521-a323-4311-b106-2b66d3c63b89}");
            Sensors[10].Guid = new Guid("{1add96a0-86d5-4696-a277-56dc1104a690}");
            Sensors[11].Guid = new Guid("{f24b5e42-83b4-41f8-9dac-d27ac0bf06cd}");
            Sensors[12].Guid = new Guid("{8d5296ec-fd9e-4f39-8063-413888ecbf64}");
            Sensors[13].Guid = new Guid("{8f23feb3-65d3-4ae7-8b6e-86c572e0f140}");
        }
    }
}
