/*
 * Builds a device profile on top of JLog2XBase that gives each of the first 31 inherited sensor
 * slots its own Guid. It rescales several slots to °F with a factor and an offset of 32, and turns
 * slot 25 into an external speed in mph. Unchanged properties keep the base constructor's values.
 * The list is then cut to 31 entries and a single dataset named Data is declared before
 * CreateDataToMultiSql runs last.
 */
using System;
using System.Collections.Generic;
using LvLogger;
namespace JLog
{
    public class JLog25FarhenheitMph : JLog2XBase
    {
        /// <summary>
        /// Both arguments go straight to the base, which must leave at least 63 sensors for the
        /// RemoveRange call below.
        /// </summary>
        public JLog25FarhenheitMph(string connStrinng, bool enumSource)
            : base(connStrinng, enumSource)
        {
            Locked = false;
            Title = "JLog 2.5 Fahrenheit mph";
            // Profile Guid; each sibling profile in these files carries a different literal.
            Guid = Guid.Parse("{86B8AC25-8D42-4600-924D-BAD33A830543}");

            Version = "1.0";
            Developer = "Max Mustermann";
            Description = "JLog ist ein spezieller R/C Datenlogger, Alarmgenerator und Telemetrie-Gateway.";
            Vendor = "Dr. Erika Beispiel";
            VendorLink = "http://vendor.example";
            DeviceLink = string.Empty;
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            MetaTags = new List<string>() { "Max", "Sensor", "Telemetrie", "JLog" };
            Image = JLog.Properties.Resources.Jlog_25;


            // One channel, matching the single dataset entries added below.
            ChannelCount = 1;

            //0
            Sensors[0].Guid = Guid.Parse("{B343EB4F-B636-4EDF-B1D8-F698DE42933F}");


            //Analog 2
            Sensors[1].Guid = Guid.Parse("{A77F450F-5F90-4BD2-AE47-A673029AB20E}");


            //Digital 3
            Sensors[2].Guid = Guid.Parse("{65364B9C-C3B3-49CF-9238-74F97A5F9B6F}");

            //Digital 4
            Sensors[3].Guid = Guid.Parse("{5FEFDDBF-5B72-46C2-AE64-A4F627AC9DAF}");


            //TempFET
            Sensors[4].Guid = Guid.Parse("{974E78A2-C2C1-4ABC-8F55-97AFD8781419}");

            //ESC_Current
            Sensors[5].Guid = Guid.Parse("{29E60A20-A029-47C8-8154-7407D99B3894}");

            //Voltage
            Sensors[6].Guid = Guid.Parse("{4645586D-7423-4B43-848F-EE6959C276BA}");

            //Current
            Sensors[7].Guid = Guid.Parse("{B71CEA53-A3DB-4FDB-B6D9-B0C0154E4986}");

            //Error
            Sensors[8].Guid = Guid.Parse("{6F1C917D-1B7A-435C-8CF0-841FF528D7D7}");

            //RCvR
            Sensors[9].Guid = Guid.Parse("{C4C57E70-ED56-43EF-8D05-AA9CC83B1345}");

            //Temp-FET
            Sensors[10].Guid = Guid.Parse("{72BEAB8B-7363-4C93-B867-98F7A4247A44}");
            // Unit becomes °F with factor 1.8 and offset 32, but the title is left as the base set
            // it. Under value × Factor + OffsetSum, 25 becomes 77.
            Sensors[10].ValueUnit = "°F";
            Sensors[10].Factor = 1.8;
            Sensors[10].OffsetSum = 32;

            //Tp_ESC
            Sensors[11].Guid = Guid.Parse("{973868A5-DD92-4660-9981-1A909D979E7A}");
            // Slot 11 gets the same 1.8 and 32 conversion as slot 10.
            Sensors[11].ValueUnit = "°F";
            Sensors[11].Factor = 1.8;
            Sensors[11].OffsetSum = 32;

            //Throttle
            Sensors[12].Guid = Guid.Parse("{8BD00E5F-6A9E-4D57-874F-EDB0795F2797}");

            //Pulse
            Sensors[13].Guid = Guid.Parse("{C4FB2927-AD95-48EE-BC49-7A591500D58C}");

            //Speed_Hz
            Sensors[14].Guid = Guid.Parse("{A1D31525-766E-4057-99FA-2E5AE8150E9A}");

            //Speed_RPM
            Sensors[15].Guid = Guid.Parse("{4A053BAE-6C49-4AC2-8DE0-10B134D47E0D}");

            //Cont_Current
            Sensors[16].Guid = Guid.Parse("{C0B5DE1D-7209-4D4D-AC2A-B918362DB932}");

            //Volt_ESC
            Sensors[17].Guid = Guid.Parse("{E1CCA1BB-1FBE-4570-A339-F66705760595}");

            //In_Current
            Sensors[18].Guid = Guid.Parse("{595A33C9-F7D0-4B54-837B-C7F123555581}");

            //Cell_1
            Sensors[19].Guid = Guid.Parse("{56295A96-6BC8-456E-AF0E-62AA4C5F4452}");

            //Cell_2
            Sensors[20].Guid = Guid.Parse("{834E7637-53DB-4936-B975-EF0A5BE11B0E}");

            //Cell_3
            Sensors[21].Guid = Guid.Parse("{2F0FEE36-B5A6-4D0A-98A6-229D06DD22CD}");

            //Cell_4
            Sensors[22].Guid = Guid.Parse("{5C647FEE-54D2-461F-B98D-F550FA25B0A2}");

            //Cell_5
            Sensors[23].Guid = Guid.Parse("{0D2E62BD-CF44-4E05-9B36-C66CB3C1ED39}");

            //Cell_6
            Sensors[24].Guid = Guid.Parse("{AAF87BF2-A778-4584-A740-62D72C7DC4A9}");

            //Speed three sensor units
            Sensors[25].Guid = Guid.Parse("{F89C9969-5EAD-46BD-9A7A-3D4893C85DF5}");
            // Slot 25 is the only slot here given a new title and symbol; the other changed slots
            // keep the base titles.
            Sensors[25].Title = "EXT:Speed";
            Sensors[25].ValueUnitName = "EXT:Speed";
            Sensors[25].ValueUnit = "mph";
            Sensors[25].ValueSymbol = "EXT:Speed";
            // The factor equals one tenth of the miles-per-kilometre ratio 0.621371192237334, so a
            // value of 1000 multiplied by it gives about 62.14.
            Sensors[25].Factor = 0.0621371192237334;

            //Cell_Aver
            Sensors[26].Guid = Guid.Parse("{A666692E-1B51-4530-8F32-348CDAB0C15C}");
            // Slots 26 to 29 use factor 0.18, a tenth of 1.8. A value of 250 gives 250 × 0.18 + 32
            // = 77.
            Sensors[26].ValueUnit = "°F";
            Sensors[26].Factor = 0.18;
            Sensors[26].OffsetSum = 32;

            //Cell_Min
            Sensors[27].Guid = Guid.Parse("{97F86601-B4AE-4C31-8BB0-1D2EA10A05D5}");
            Sensors[27].ValueUnit = "°F";
            Sensors[27].Factor = 0.18;
            Sensors[27].OffsetSum = 32;

            //Cell_delta
            Sensors[28].Guid = Guid.Parse("{027D34CA-3FC5-4D5A-B300-FF0C80792E8F}");
            Sensors[28].ValueUnit = "°F";
            Sensors[28].Factor = 0.18;
            Sensors[28].OffsetSum = 32;

            //Motor_IntBase
            Sensors[29].Guid = Guid.Parse("{C6D35CA9-286C-4DBE-98BA-3908768B7595}");
            Sensors[29].ValueUnit = "°F";
            Sensors[29].Factor = 0.18;
            // Last slot with the 0.18 and 32 pair; slot 30 below gets only a Guid.
            Sensors[29].OffsetSum = 32;

            //Motor_IntLoad
            Sensors[30].Guid = Guid.Parse("{CD412E01-1D64-434B-BA02-724FD8F5466B}");

            // Removes 32 entries from index 31 so indexes 0 to 30 remain. It throws
            // ArgumentException if the list holds fewer than 63, and it shifts any extras down to
            // index 31.
            Sensors.RemoveRange(31, 32);


            // Exactly one flag, and below exactly one name, so both lists describe the single
            // dataset at index 0.
            DatasetChange.AddRange(new bool[1] { false });

            DatasetName.AddRange(new string[1] { "Data" });

            


            // Placed after all sensor and dataset edits so it works from the final 31-sensor
            // configuration.
            CreateDataToMultiSql();
        }


    }

    
}
