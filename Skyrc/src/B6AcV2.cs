/*
 * Presents a second charger model through the same HID base class and replaces only identity data:
 * Locked, title, device GUID, picture and the GUID of each base sensor. Reading, checking and
 * storing the data stay exactly as the base defines them.
 */
using System;
using Skyrc.Properties;

namespace Skyrc
{
    public class B6AcV2 : BaseHid
    {

        public B6AcV2(string connStrinng, bool enumSource) : base(connStrinng, enumSource)
        {
            // The base constructor sets Locked to true, and this model turns it off.
            Locked = false;
            Title = "B6 AC V2";
            Guid = new Guid("{6dcd0f46-7e71-4d0f-b838-c44227820971}");

            Image = Resources.B6AC_V2;

            // Reassigning by index keeps the sensor titles and units from the base while giving
            // this model its own sensor GUIDs.
            Sensors[0].Guid = new Guid("{18057546-2750-4850-9e09-554d7d0295ed}");
            Sensors[1].Guid = new Guid("{f326c219-dabf-423f-93e3-1f3443bf5c4d}");
            Sensors[2].Guid = new Guid("{b7c431a0-4bd2-4913-a3af-179f51aebf07}");
            Sensors[3].Guid = new Guid("{ef2ea917-5209-43c2-801d-006a64792345}");
            Sensors[4].Guid = new Guid("{9e5c96b3-de74-4373-8f23-cbda09cf790f}");
            Sensors[5].Guid = new Guid("{c54453f8-572f-4945-a263-6b15ee7af980}");
            Sensors[6].Guid = new Guid("{4bf2810d-c6a2-4c7e-b8f1-3f4633fcd3b6}");
            Sensors[7].Guid = new Guid("{5548bfda-e531-4943-9231-11e8c10143ae}");
            Sensors[8].Guid = new Guid("{84fbe461-23e6-4175-b863-e896e8b42f23}");
            Sensors[9].Guid = new Guid("{0e70a9ff-8964-4324-9bb8-759e054130f4}");
            Sensors[10].Guid = new Guid("{c1104ee9-f963-4ed9-8621-203162778680}");
            Sensors[11].Guid = new Guid("{565792e6-5c81-4fcb-ba5e-5660106c7113}");
            Sensors[12].Guid = new Guid("{6eac0727-83b9-4c96-a748-1f38b056c7ad}");
            Sensors[13].Guid = new Guid("{00cbec03-3d17-4de3-a7af-2ed4af2a06a8}");
        }
    }
}
