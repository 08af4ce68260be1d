/*
 * Builds a device profile on top of JLog2XBase that gives each of the first 31 inherited sensor
 * slots its own Guid and changes nothing else about them, so their titles, units and scaling stay
 * as the base constructor set them. After the base constructor runs, the constructor replaces the
 * descriptive metadata and trims the sensor list to 31 entries. It then declares one dataset named
 * Data and finally calls CreateDataToMultiSql once all of that is in place.
 */
using System;
using System.Collections.Generic;
using LvLogger;
namespace JLog
{
    public class JLog25Celsius : JLog2XBase
    {
        /// <summary>
        /// Both arguments go unchanged to the base constructor, which must leave at least 63
        /// sensors in the list for the indexing and the RemoveRange call below to succeed.
        /// </summary>
        public JLog25Celsius(string connStrinng, bool enumSource)
            : base(connStrinng, enumSource)
        {
            Locked = false;
            Title = "JLog 2.5 Celsius";
            // Profile Guid; each sibling profile in these files uses a different literal here.
            Guid = Guid.Parse("{E1004475-E1B8-4B46-867A-8A52008B95C0}");

            Version = "1.0";
            Developer = "Max Mustermann";
            // Alone among these profiles, this description carries an extra sentence naming the
            // 2.0 model.
            Description = "JLog ist ein spezieller R/C Datenlogger, Alarmgenerator und Telemetrie-Gateway. Baugleich SM JLog 2.0";
            Vendor = "Dr. Erika Beispiel";
            VendorLink = "http://vendor.example";
            DeviceLink = string.Empty;
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            MetaTags = new List<string>() { "Max", "Sensor", "Telemetrie", "JLog" };
            // Every profile in these files reuses the same Jlog_25 image resource.
            Image = JLog.Properties.Resources.Jlog_25;


            // One channel, matching the single dataset added below.
            ChannelCount = 1;

            //0
            Sensors[0].Guid = Guid.Parse("{288C7C6A-8FA9-40E7-BAAB-F31CB7215E2F}");


            //Analog 2
            Sensors[1].Guid = Guid.Parse("{B605F0D4-F739-4FBE-9606-C3A0B1C1E38E}");


            //Digital 3
            Sensors[2].Guid = Guid.Parse("{EFF511D6-B920-4506-B142-CEA478CCB70C}");

            //Digital 4
            Sensors[3].Guid = Guid.Parse("{61DEBE92-8752-40E4-BA59-872BB2C62073}");


            //"TempFET"
            Sensors[4].Guid = Guid.Parse("{FBB13A25-869D-47AC-A184-3FBB1BC060F0}");

            //"ESCCurr"
            Sensors[5].Guid = Guid.Parse("{E913BFAE-D394-4830-AC1E-CFAEB8ADB18F}");

            //"Voltage"
            Sensors[6].Guid = Guid.Parse("{068E6707-CC54-4B62-8812-ED0A68B6DD48}");

            //"Current"
            Sensors[7].Guid = Guid.Parse("{BBE973A1-82B2-4E37-8D58-091B640B9D1B}");

            //"Error"
            Sensors[8].Guid = Guid.Parse("{40CAD384-72A2-4C71-A018-FE86AA435763}");

            //"RcvR"
            Sensors[9].Guid = Guid.Parse("{3F8FF7A2-CC4A-459A-B173-5B0369337DA4}");

            //"Throttle"
            Sensors[10].Guid = Guid.Parse("{F9BB45A7-2B3D-45DB-B677-C8487A1439CD}");

            //"Pulse"
            Sensors[11].Guid = Guid.Parse("{57FB70BF-EAAB-4CC3-92BF-5564E9574D2B}");

            //"Speed_Hz"
            Sensors[12].Guid = Guid.Parse("{105576DF-7451-4902-BE66-9CB244A3B078}");

            //"Speed_RPM3"
            Sensors[13].Guid = Guid.Parse("{360D991C-1E6A-408D-BE8D-CE94D78E9540}");

            //"Speed_RPM"
            Sensors[14].Guid = Guid.Parse("{AC280880-1715-46A9-B236-4C3F1229AE78}");

            //"Continuous Current"
            Sensors[15].Guid = Guid.Parse("{E467929A-3732-4157-AF2A-1E29DC6EA08A}");

            //"Voltage-Input"
            Sensors[16].Guid = Guid.Parse("{02E1910B-377C-4DBB-A7B7-FFE9A532CE8A}");

            //"Input Current"
            Sensors[17].Guid = Guid.Parse("{9A62FEBA-0B0C-4072-8593-2BC239564793}");

            //"Cell1"
            Sensors[18].Guid = Guid.Parse("{54E1D242-EFD5-4F6F-BFA2-36E32D125F5E}");

            //"Cell2"
            Sensors[19].Guid = Guid.Parse("{A351170B-AEB4-4999-A85A-C124CF90264F}");

            //"Cell3"
            Sensors[20].Guid = Guid.Parse("{CCA63816-4DE2-4B9B-A232-B39C291855A7}");

            //"Cell4"
            Sensors[21].Guid = Guid.Parse("{B563C5F8-0CCB-4113-BBB0-3BEBE8584519}");

            //"Cell5"
            Sensors[22].Guid = Guid.Parse("{EBD94591-4944-48E7-905B-FEC19EEDB42C}");

            //"Cell6"
            Sensors[23].Guid = Guid.Parse("{51D071C3-35EB-42B8-AF0E-3D388E02B8AD}");

            //"Cell Average"
            Sensors[24].Guid = Guid.Parse("{554D605E-AAAF-4607-BA3D-74C21F44F30E}");

            //"Cell Minimum"
            Sensors[25].Guid = Guid.Parse("{C59871A2-8612-4209-BB36-8680D0C27BC4}");

            //"Cell Delta"
            Sensors[26].Guid = Guid.Parse("{CD25F628-7EC5-4F6F-8766-F162F9AF2E87}");

            //"Motor Int. Base"
            Sensors[27].Guid = Guid.Parse("{6C619509-49B2-4861-9030-9E5F7F96D7C6}");

            //"Motor Int. Load"
            Sensors[28].Guid = Guid.Parse("{345BF413-21B1-47CF-8A1D-7CC0EBCF7DE7}");

            //"Line Impedance"
            Sensors[29].Guid = Guid.Parse("{825F09DF-090F-4030-B033-312A64225225}");

            //"Motor Ripple"
            Sensors[30].Guid = Guid.Parse("{5479C931-8044-4A17-A6EA-ED293C4CD56B}");



            // Drops indexes 31 to 62, leaving 31 sensors. It throws ArgumentException with fewer
            // than 63 entries, and any surplus beyond 63 moves down to index 31 onward.
            Sensors.RemoveRange(31, 32);


            // DatasetChange and DatasetName each get exactly one element, so both lists line up at
            // index 0 for the one dataset.
            DatasetChange.AddRange(new bool[1] { false });

            DatasetName.AddRange(new string[1] { "Data" });

            


            // Called after trimming and dataset setup so it works from the final 31-sensor list.
            CreateDataToMultiSql();
        }


    }

}
