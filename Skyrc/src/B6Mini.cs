/*
 * Registers a further charger model as a thin subclass of the HID base, which has already built
 * fourteen sensors and two sources by the time this constructor body runs.
 */
using System;
using Skyrc.Properties;

namespace Skyrc
{
    public class B6Mini : BaseHid
    {
        public B6Mini(string connStrinng, bool enumSource) : base(connStrinng, enumSource)
        {
            Locked = false;
            Title = "B6 Mini";
            Guid = new Guid("{fc2f6976-8ab9-45f0-966e-1fb7bcb1bb57}");

            // Only the picture and the identity fields below differ from the other models; the
            // request and parsing code is inherited unchanged.
            Image = Resources.B6Mini;

            // Each index must exist in the base list, so adding or removing a base sensor shifts
            // which sensor these GUIDs land on.
            Sensors[0].Guid = new Guid("{15b5923d-1781-4c43-8a0a-9ceac367211d}");
            Sensors[1].Guid = new Guid("{ed17fb91-071d-4b0b-9b79-9f4b2e92c9ce}");
            Sensors[2].Guid = new Guid("{f72afe85-ed14-4610-8c2d-36a45d1cfcc4}");
            Sensors[3].Guid = new Guid("{81d35251-ade3-4f6f-b662-d1faad20a9fb}");
            Sensors[4].Guid = new Guid("{e9850455-65ac-4b2a-a1ae-bfba0faeb615}");
            Sensors[5].Guid = new Guid("{9c19dc37-f505-4ae8-b128-bd3cf452481c}");
            Sensors[6].Guid = new Guid("{c6b1e9bb-362a-42f2-9889-3895c23b6c60}");
            Sensors[7].Guid = new Guid("{45ff6306-88e8-44ca-9d7b-4fea61925697}");
            Sensors[8].Guid = new Guid("{adc46788-1a22-4399-95ca-b528fdc0b0d4}");
            Sensors[9].Guid = new Guid("{52ebece5-ef01-46b3-8d32-1a612da5c2c2}");
            Sensors[10].Guid = new Guid("{d6ed7589-bd6a-4788-8a40-cd63dca5eeb8}");
            Sensors[11].Guid = new Guid("{b9591f1f-e0ef-4e7b-8ae9-d99f168706ee}");
            Sensors[12].Guid = new Guid("{9b363ec2-9da6-4459-a513-ce18e1f48f1d}");
            Sensors[13].Guid = new Guid("{d0878b16-005f-4af7-b63a-bbb615adf0cb}");
        }
    }
}
