/*
 * Builds a device profile on top of JLog2XBase that gives each of the first 31 inherited sensor
 * slots a Guid. It shows several temperature-type slots in °F through a multiplying factor plus an
 * offset of 32. Slots 10 and 18 are also retitled, and everything not set here keeps the base
 * constructor's values. After the sensor edits, the list is trimmed to 31 entries and one dataset
 * named Data is declared. CreateDataToMultiSql runs last.
 */
using System;
using System.Collections.Generic;
using LvLogger;
namespace JLog
{
    public class JLog25Fahrenheit : JLog2XBase
    {
        /// <summary>
        /// Arguments go unchanged to the base, whose sensor list must have at least 63 entries for
        /// the indexing and RemoveRange below.
        /// </summary>
        public JLog25Fahrenheit(string connStrinng, bool enumSource)
            : base(connStrinng, enumSource)
        {
            Locked = false;
            Title = "JLog 2.5 Fahrenheit";
            // Profile Guid, different from every sibling profile's literal in these files.
            Guid = Guid.Parse("{B443E7A8-2F5F-49DC-B57E-F927B97F1216}");

            Version = "1.0";
            Developer = "Max Mustermann";
            Description = "JLog ist ein spezieller R/C Datenlogger, Alarmgenerator und Telemetrie-Gateway.";
            Vendor = "Dr. Erika Beispiel";
            VendorLink = "http://vendor.example";
            DeviceLink = string.Empty;
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            MetaTags = new List<string>() { "Max", "Sensor", "Telemetrie", "JLog" };
            Image = JLog.Properties.Resources.Jlog_25;


            // One channel, matching the single dataset flag and name added below.
            ChannelCount = 1;

            //0
            Sensors[0].Guid = Guid.Parse("{EC5E2EC2-30C4-492D-B701-0CF7B8C78738}");


            //Analog 2
            Sensors[1].Guid = Guid.Parse("{61E9E0CB-1812-4E60-B1C4-5D8746C023FA}");


            //Digital 3
            Sensors[2].Guid = Guid.Parse("{0034B317-95C7-4129-98D6-24A61EBB0546}");

            //Digital 4
            Sensors[3].Guid = Guid.Parse("{E03E0A81-BCF5-42E4-BD0C-FC3A65EC7B2A}");

            //TempFET
            Sensors[4].Guid = Guid.Parse("{15FB3608-F5EB-44D9-AA4B-43F5CF20E2AD}");

            //ESCCurr
            Sensors[5].Guid = Guid.Parse("{2C8EEB96-6DFB-45BD-94E7-76458E7BBA52}");

            //Voltage
            Sensors[6].Guid = Guid.Parse("{FBF81332-1E3D-4DA2-8A44-CBF8FDC6E80A}");

            //Current
            Sensors[7].Guid = Guid.Parse("{A1C039A5-4C26-4B6B-8548-485284CA208C}");

            //Error
            Sensors[8].Guid = Guid.Parse("{D4A99781-CF2D-4274-8D59-C59F5EAEBEC5}");

            //RcvR
            Sensors[9].Guid = Guid.Parse("{AE82D97B-E49E-4E3A-97B5-F64C318FD2A0}");

            //Tp_FET
            Sensors[10].Guid = Guid.Parse("{9C170D49-2B15-41E0-A116-EC30D159019F}");
            // Slot 10 is retitled and switched to °F. If readings are scaled as value × Factor +
            // OffsetSum, 25 becomes 25 × 1.8 + 32 = 77.
            Sensors[10].Title = "Temp-FET";
            Sensors[10].ValueUnitName = "Temp-FET";
            Sensors[10].ValueUnit = "°F";
            Sensors[10].ValueSymbol = "T-FET";
            Sensors[10].Factor = 1.8;
            Sensors[10].OffsetSum = 32;

            //Tp_ESC
            Sensors[11].Guid = Guid.Parse("{18C9BAF9-B787-4D57-9EC7-1052A9C1EF7D}");
            // Same 1.8 and 32 conversion as slot 10, but the title and symbol stay as the base set
            // them.
            Sensors[11].ValueUnit = "°F";
            Sensors[11].Factor = 1.8;
            Sensors[11].OffsetSum = 32;

            //Throttle
            Sensors[12].Guid = Guid.Parse("{2E50BB7D-B9BC-452D-B8A7-A9D05D054BE3}");

            //Pulse
            Sensors[13].Guid = Guid.Parse("{D8CF59AF-67E1-4743-A051-95EA005883C4}");

            //Speed_Hz
            Sensors[14].Guid = Guid.Parse("{80155A22-19B7-4873-A792-2E1C51941350}");

            //Speed_RPM
            Sensors[15].Guid = Guid.Parse("{688F3BF8-7B4D-4AA6-9531-4EC958479F26}");

            //ESC_Curr
            Sensors[16].Guid = Guid.Parse("{DC179DFD-A90F-490E-AB90-ECE11D76AC42}");

            //Volt_ESC
            Sensors[17].Guid = Guid.Parse("{1643DE90-053B-45E0-B5E7-FC7E385BA76D}");

            //ALARM:TempFET
            Sensors[18].Guid = Guid.Parse("{1C27330B-3745-4C94-AB68-EE81EA7B0029}");
            // Retitled without a unit or factor, so its value is taken as the base leaves it.
            Sensors[18].Title = "ALARM:TempFET";
            Sensors[18].ValueUnitName = "ALARM:TempFET";
            Sensors[18].ValueSymbol = "A:Tfet";

            //Cell_1
            Sensors[19].Guid = Guid.Parse("{10ED77D6-C4C3-494F-B577-99EA2BE897D0}");

            //Cell_2
            Sensors[20].Guid = Guid.Parse("{29B6225F-7EFA-4213-99C2-9E3C9D1477F4}");

            //Cell_3
            Sensors[21].Guid = Guid.Parse("{07A80A67-1F2B-4095-BC65-1FFC92C05B78}");

            //Cell_4
            Sensors[22].Guid = Guid.Parse("{808DC1BF-B1BD-4F83-B370-CFC4335335E4}");

            //Cell_5
            Sensors[23].Guid = Guid.Parse("{B43C7E86-00AF-4702-B18A-09C4D7FF7C09}");

            //Cell_6
            Sensors[24].Guid = Guid.Parse("{8F8A8D91-C6AC-4B53-84EB-2B6A0EE1F6FD}");

            //Cell_Aver
            Sensors[25].Guid = Guid.Parse("{48700F73-553A-41D3-97DA-0ADBF5886FCA}");
            // Slots 25 to 29 use factor 0.18, a tenth of slot 10's 1.8. A value of 250 gives 250 ×
            // 0.18 + 32 = 77, the same result slot 10 gives for 25.
            Sensors[25].ValueUnit = "°F";
            Sensors[25].Factor = 0.18;
            Sensors[25].OffsetSum = 32;

            //Cell_Min
            Sensors[26].Guid = Guid.Parse("{395E30E4-2C5E-4052-8C9B-94516D1784A0}");
            Sensors[26].ValueUnit = "°F";
            Sensors[26].Factor = 0.18;
            Sensors[26].OffsetSum = 32;

            //Cell_delta
            Sensors[27].Guid = Guid.Parse("{C20DC3A8-B5B2-4653-BFA3-FC621C9EB074}");
            Sensors[27].ValueUnit = "°F";
            Sensors[27].Factor = 0.18;
            Sensors[27].OffsetSum = 32;

            //Motor_IntBase
            Sensors[28].Guid = Guid.Parse("{B3AA41D9-2C83-45FC-BA81-907E28142D57}");
            Sensors[28].ValueUnit = "°F";
            Sensors[28].Factor = 0.18;
            // Same 0.18 and 32 pair as slots 25 to 28; changing one of these leaves the others as
            // they are.
            Sensors[28].OffsetSum = 32;

            //Motor_IntLoad
            Sensors[29].Guid = Guid.Parse("{C82F0D40-0D9C-4CF7-8851-0A4AD296721A}");
            Sensors[29].ValueUnit = "°F";
            Sensors[29].Factor = 0.18;
            // Last converted slot; slot 30 below only receives a Guid.
            Sensors[29].OffsetSum = 32;

            //Line_Impedanz
            Sensors[30].Guid = Guid.Parse("{0D61128E-3884-485C-B6A4-2FF3688E7F59}");



            // Removes indexes 31 to 62, keeping 31 sensors. It throws ArgumentException with fewer
            // than 63 entries, and any extras move down to index 31.
            Sensors.RemoveRange(31, 32);


            // One flag and, below, one name, both at index 0 for the single dataset.
            DatasetChange.AddRange(new bool[1] { false });

            DatasetName.AddRange(new string[1] { "Data" });

            


            // Called after every sensor and dataset change so it sees the final lists.
            CreateDataToMultiSql();
        }


    }

}
