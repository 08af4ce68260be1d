/*
 * Identifies one charger model on top of the shared HID device, which keeps every request,
 * validation and conversion step. Only the title, device GUID, image and fourteen sensor GUIDs
 * change. The base constructor runs first and fills the sensor list, so each assignment here
 * overwrites a value it already set.
 */
using System;
using Skyrc.Properties;

namespace Skyrc
{
    public class B6AcPlus : BaseHid
    {

        public B6AcPlus(string connStrinng, bool enumSource) : base(connStrinng, enumSource)
        {
            Locked = false;
            Title = "B6 AC +";
            Guid = new Guid("{e85838a8-35f2-494d-9ba4-3431c208090e}");

            Image = Resources.B6AC_V21;

            // Indices 0 to 13 follow the order of the base constructor's Sensors.Add calls,
            // Voltage first and Cell Voltage 6 last.
            Sensors[0].Guid = new Guid("{47e9e368-7e30-40bd-b526-a8c6f3065d2f}");
            Sensors[1].Guid = new Guid("{b517ffaa-58d7-4bf1-a480-b5c755a03185}");
            Sensors[2].Guid = new Guid("{56abc033-8185-4035-9a36-d0df32b529d5}");
            Sensors[3].Guid = new Guid("{2792adda-ba6e-4aaf-a350-15050a48ddb4}");
            Sensors[4].Guid = new Guid("{e931b681-3daf-49f5-8c5f-3243b7e92227}");
            Sensors[5].Guid = new Guid("{d46a113f-101a-4629-a3a5-d9345e9e98d6}");
            Sensors[6].Guid = new Guid("{42b092af-60c5-41a7-be74-1046549488b1}");
            Sensors[7].Guid = new Guid("{371b5a3e-5e65-4f40-946c-8982b2ad1776}");
            Sensors[8].Guid = new Guid("{a39114af-a535-4aee-a4af-7f83df092ebc}");
            Sensors[9].Guid = new Guid("{0898c031-da0a-47bc-94b6-41473f549485}");
            Sensors[10].Guid = new Guid("{cf623eb7-246c-40e8-9431-d6493319723f}");
            Sensors[11].Guid = new Guid("{1409def3-dfbe-4348-b08c-e6b5a9bc77f1}");
            Sensors[12].Guid = new Guid("{6693ef67-2f8d-47ef-89ba-8ac02ec7e033}");
            Sensors[13].Guid = new Guid("{83521d5b-041a-483f-9b77-7c1369a0dfcd}");
        }
    }
}
