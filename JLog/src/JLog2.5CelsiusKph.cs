/*
 * Builds a device profile on top of JLog2XBase that assigns its own Guid to each of the first 31
 * inherited sensor slots. Only slot 25 is otherwise changed, becoming an external speed value in
 * km/h. After the base constructor runs, the constructor replaces metadata and rewrites sensors,
 * then trims the list to 31 entries and declares one dataset named Data. CreateDataToMultiSql
 * comes last so it sees the finished configuration.
 */
using System;
using System.Collections.Generic;
using LvLogger;
namespace JLog
{
    public class JLog25CelsiusKph : JLog2XBase
    {
        /// <summary>
        /// Both arguments pass straight to the base; everything below mutates the sensor list it
        /// built, which must hold at least 63 entries.
        /// </summary>
        public JLog25CelsiusKph(string connStrinng, bool enumSource)
            : base(connStrinng, enumSource)
        {
            Locked = false;
            Title = "JLog 2.5 Celsius kph";
            // Profile Guid, distinct from each sibling profile's literal in these files.
            Guid = Guid.Parse("{A03BF168-380F-4113-B711-52FCF0022583}");

            Version = "1.0";
            Developer = "Max Mustermann";
            Description = "JLog ist ein spezieller R/C Datenlogger, Alarmgenerator und Telemetrie-Gateway.";
            Vendor = "Dr. Erika Beispiel";
            VendorLink = "http://vendor.example";
            DeviceLink = string.Empty;
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            MetaTags = new List<string>() { "Max", "Sensor", "Telemetrie", "JLog" };
            Image = JLog.Properties.Resources.Jlog_25;


            // One channel, paired with the one dataset flag and name added below.
            ChannelCount = 1;

            //0
            Sensors[0].Guid = Guid.Parse("{8263241C-202A-423C-AA9B-442FFB9E3CDC}");


            //Analog 2
            Sensors[1].Guid = Guid.Parse("{E9EC7946-83B0-42ED-B291-78615F002606}");


            //Digital 3
            Sensors[2].Guid = Guid.Parse("{3E5C0000-7080-43E5-AC0D-8E8DEA598980}");

            //Digital 4
            Sensors[3].Guid = Guid.Parse("{FE55BD5E-860B-4CEB-9F45-FAB8EF720F36}");


            //TempFET
            Sensors[4].Guid = Guid.Parse("{7693125D-AA68-4AB6-8DE5-C8A3A7B471A4}");

            //ESC_Current
            Sensors[5].Guid = Guid.Parse("{4F3AC77F-D0A9-4D02-BCAF-4D8D6CFA02B5}");

            //Voltage
            Sensors[6].Guid = Guid.Parse("{A2B1AFE3-BD5B-476A-B569-1691F5D712BC}");

            //Current
            Sensors[7].Guid = Guid.Parse("{39670785-6480-4123-BA8B-627A5B521C8A}");

            //Error
            Sensors[8].Guid = Guid.Parse("{A613F88B-87C1-4F18-874C-B12599B7AC1E}");

            //RCvR
            Sensors[9].Guid = Guid.Parse("{0DA0CFF9-5AF0-4137-9D78-A252BB7CF566}");

            //Throttle
            Sensors[10].Guid = Guid.Parse("{42217887-C46E-4F4A-8BE1-4879A7BED472}");

            //Pulse
            Sensors[11].Guid = Guid.Parse("{0BBBB94B-9238-4990-A19A-D41C2942E81E}");

            //Speed_Hz
            Sensors[12].Guid = Guid.Parse("{339A56D1-9AC6-4C4F-B83B-154D63E58975}");

            //Speed_RPM_3
            Sensors[13].Guid = Guid.Parse("{9A3C5666-95EB-4C54-B8A2-9A77D208EEDE}");

            //Speed_RPM
            Sensors[14].Guid = Guid.Parse("{E0BDB79F-5C12-489E-8561-499787F95C8A}");

            //Current_Continu
            Sensors[15].Guid = Guid.Parse("{2022CF96-4FF2-421F-B6DD-D0A70FA7E185}");

            //Voltage_Input
            Sensors[16].Guid = Guid.Parse("{5241DE38-FFE4-4F29-9B7E-BEB73FCBAB93}");

            //In_Current
            Sensors[17].Guid = Guid.Parse("{2968747A-31F6-4D4C-862A-E5532A35FFDE}");

            //Cell_1
            Sensors[18].Guid = Guid.Parse("{C29A97D6-7B66-41D3-8870-30EC0F1DBDE8}");

            //Cell_2
            Sensors[19].Guid = Guid.Parse("{D612711C-FD1C-4304-918F-4EE6FD53227B}");

            //Cell_3
            Sensors[20].Guid = Guid.Parse("{5CE8972A-348B-49D5-80D4-2A5EDEA93683}");

            //Cell_4
            Sensors[21].Guid = Guid.Parse("{9149C053-862C-4173-9EC8-E1599437B00D}");

            //Cell_5
            Sensors[22].Guid = Guid.Parse("{6F5C227F-2B1C-4FB1-88B4-57AB1D02788B}");

            //Cell_6
            Sensors[23].Guid = Guid.Parse("{D5F37C06-3432-43F5-AD8E-2817430210C7}");

            //Cell_Aver
            Sensors[24].Guid = Guid.Parse("{A3C82621-3268-4D68-9F6E-597A609A1A4D}");

            //Speed three sensor units
            Sensors[25].Guid = Guid.Parse("{49741015-9994-45A6-B348-A26D80ED80CD}");
            // Slot 25 is the only slot here given a new title, unit and symbol. No Factor is set,
            // so its scaling stays as the base left it. JLog25Celsius leaves this same slot with
            // just a Guid.
            Sensors[25].Title = "EXT:Speed";
            Sensors[25].ValueUnitName = "EXT:Speed";
            Sensors[25].ValueUnit = "km/h";
            // Title, unit name and symbol share one string here, unlike most retitled slots
            // elsewhere, which use a shorter symbol.
            Sensors[25].ValueSymbol = "EXT:Speed";

            //Cell_Min
            Sensors[26].Guid = Guid.Parse("{9A424817-CB54-41A6-B752-46EEF4496611}");

            //Cell_delta
            Sensors[27].Guid = Guid.Parse("{CE25D899-E3ED-4F7E-9017-1932DFE96E49}");

            //Motor_IntBase
            Sensors[28].Guid = Guid.Parse("{219B4422-BE68-4A78-8804-5E19F4FCD2FA}");

            //Motor_IntLoad
            Sensors[29].Guid = Guid.Parse("{4A865A0E-6DFA-4B39-99B6-1FE31EE8E24B}");

            //Line_Impedanz
            Sensors[30].Guid = Guid.Parse("{6B32EEF9-D1A8-412C-9549-AF5653639BD5}");


            // Keeps indexes 0 to 30 by removing 32 entries from index 31. It throws
            // ArgumentException if fewer than 63 entries exist, and it leaves any entries past 62
            // moved to index 31 onward.
            Sensors.RemoveRange(31, 32);


            // Single false flag at index 0, the counterpart of the single dataset name below.
            DatasetChange.AddRange(new bool[1] { false });

            DatasetName.AddRange(new string[1] { "Data" });

          


            // Runs after the trim and dataset setup so it works on the final 31 sensors.
            CreateDataToMultiSql();
        }


    }

 
}
