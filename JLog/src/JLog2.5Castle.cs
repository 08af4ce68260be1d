/*
 * Builds one device profile on top of JLog2XBase. Once the base constructor has run with the
 * connection string and enumSource flag, it replaces the descriptive metadata and gives each of
 * the first twenty inherited sensor slots its own Guid. It then retitles or rescales some of those
 * slots and cuts the list down to them. It ends by declaring a single dataset named Data and
 * calling CreateDataToMultiSql, which comes after every sensor and dataset change so the call sees
 * the final lists.
 */
using LvLogger;
using System;
using System.Collections.Generic;
namespace JLog
{
    public class JLog25Castle : JLog2XBase
    {
        public JLog25Castle(string connStrinng, bool enumSource)
            : base(connStrinng, enumSource)
        {
            Locked = false;
            Title = "JLog 2.5 Castle";
            // Profile Guid; each sibling profile in these files uses a different literal, so a
            // copied profile needs its own.
            Guid = Guid.Parse("{5B25DB48-505E-414E-91C8-FDC242738834}");

            Version = "1.0";
            Developer = "Max Mustermann";
            Description = "JLog ist ein spezieller R/C Datenlogger, Alarmgenerator und Telemetrie-Gateway.";
            Vendor = "Dr. Erika Beispiel";
            VendorLink = "http://vendor.example";
            DeviceLink = string.Empty;
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            MetaTags = new List<string>() { "Max", "Sensor", "Telemetrie", "JLog" };
            Image = JLog.Properties.Resources.Jlog_25;


            // One channel, matching the single entry added to DatasetChange and DatasetName below.
            ChannelCount = 1;

            //0
            Sensors[0].Guid = Guid.Parse("{6440A630-AF02-4AE2-84D4-B6C9A00E34DD}");


            //Analog 2
            Sensors[1].Guid = Guid.Parse("{A536F9ED-7DA6-4031-A53A-14350BF1420A}");


            //Digital 3
            Sensors[2].Guid = Guid.Parse("{C36F1695-C19E-4960-9682-5E5255F6E782}");

            //Digital 4
            Sensors[3].Guid = Guid.Parse("{17A7CFAF-74B3-4477-86D0-BC1BC9280EA6}");



            //U-Ripple
            Sensors[4].Guid = Guid.Parse("{0105B4C8-DD42-4098-8A39-3505194B57A4}");
            // Only slots 4 to 13 and 18 get new titles, units or symbols; the other slots just get
            // a Guid and keep what the base constructor gave them.
            Sensors[4].Title = "U-Ripple";
            Sensors[4].ValueUnitName = "U-Ripple";
            Sensors[4].ValueUnit = "V";
            Sensors[4].ValueSymbol = "Uripple";

            //Throttlerelative
            Sensors[5].Guid = Guid.Parse("{797187C0-06EA-4FC9-A858-842A56C9C651}");
            Sensors[5].Title = "Throttlerelative";
            Sensors[5].ValueUnitName = "Throttlerelative";
            Sensors[5].ValueSymbol = "THr";
            // Factor 0.01 scales a hundredfold down, e.g. 5000 becomes 50 if readings are
            // multiplied by Factor.
            Sensors[5].Factor = 0.01;

            //ThrottlePulseLength
            Sensors[6].Guid = Guid.Parse("{A135B243-FBC0-4E49-AE44-73D7FFBCE83C}");
            Sensors[6].Title = "ThrottlePulseLength";
            Sensors[6].ValueUnitName = "ThrottlePulseLength";
            Sensors[6].ValueUnit = "microseconds";
            Sensors[6].ValueSymbol = "THp";

            //PWMmotor
            Sensors[7].Guid = Guid.Parse("{AC99856E-57BE-47DA-94F0-3424B631DB68}");
            Sensors[7].Title = "PWM-Motor";
            Sensors[7].ValueUnitName = "PWM-Motor";
            Sensors[7].ValueUnit = "%";
            Sensors[7].ValueSymbol = "PWMmot";
            Sensors[7].Factor = 1;

          

            //RPMUni
            Sensors[8].Guid = Guid.Parse("{45A044BC-8352-4F80-8FE1-5340AB2ABF4B}");
            Sensors[8].Title = "RPM-Uni";
            Sensors[8].ValueUnitName = "RPM-Uni";

            //Motor_RPM
            Sensors[9].Guid = Guid.Parse("{F5011672-D512-48E7-81E7-B0FD7552A852}");
            Sensors[9].Title = "RPM-Motor";
            Sensors[9].ValueUnitName = "RPM-Motor";
            Sensors[9].ValueUnit = "RPM";
            Sensors[9].ValueSymbol = "RPM-M";
            // Factor 10 scales tenfold up: 1234 would read as 12340.
            Sensors[9].Factor = 10;


            //Capacity
            Sensors[10].Guid = Guid.Parse("{A77A3A5D-C379-4734-A62F-93948600E2FC}");
            Sensors[10].Title = "Capacity";
            Sensors[10].ValueUnitName = "Capacity";
            Sensors[10].ValueUnit = "mAh";
            Sensors[10].ValueSymbol = "CAP";

            //TempCelscius
            Sensors[11].Guid = Guid.Parse("{9F4504B3-F672-4634-A239-E31E9E345681}");
            Sensors[11].Title = "TemperatureCelsius";
            Sensors[11].ValueUnitName = "TemperatureCelsius";
            Sensors[11].ValueSymbol = "T-Celsius";

            //TempFahrenheit
            Sensors[12].Guid = Guid.Parse("{A765E208-41AF-4083-8CB9-EC4EF4114F24}");
            Sensors[12].Title = "TemperatureFahrenheit";
            Sensors[12].ValueUnitName = "TemperatureFahrenheit";
            Sensors[12].ValueUnit = "°F";
            Sensors[12].ValueSymbol = "T-Fahrenheit";
            // With °F, factor 1.8 and offset 32, a value of 25 becomes 25 × 1.8 + 32 = 77 if
            // computed as value × Factor + OffsetSum.
            Sensors[12].Factor = 1.8; 
            Sensors[12].OffsetSum = 32;

             //Power
            Sensors[13].Guid = Guid.Parse("{DBD4E528-4C1A-422E-AECA-10BB589FAAFF}");
            Sensors[13].Title = "Power";
            Sensors[13].ValueUnitName = "Power";
            Sensors[13].ValueSymbol = "PWR";

            //Valocity kph
            Sensors[14].Guid = Guid.Parse("{6D127527-0B39-4455-90CF-4F27CDCFE961}");

            //Valocity mph
            Sensors[15].Guid = Guid.Parse("{C081F5D7-8537-4C41-B1CA-E264DDFE7A66}");

            //ATemperatureProtection °C
            Sensors[16].Guid = Guid.Parse("{7EB2C10F-16A6-4EC4-941B-5DCFA02F8E8E}");

            //ATemperatureProtection °F
            Sensors[17].Guid = Guid.Parse("{A1A96141-AC92-4384-9B14-3AF098167E29}");

            //ALARM_T
            Sensors[18].Guid = Guid.Parse("{9D68717A-AEA1-4746-BDEC-C31E99973E8B}");
            Sensors[18].Title = "ALARM:Temperature";
            Sensors[18].ValueUnitName = "ALARM:Temperature";
            Sensors[18].ValueSymbol = "A:T";

            //Consumption
            Sensors[19].Guid = Guid.Parse("{AF9A842D-E16E-46EB-885B-3EA772169FB1}");
            // Explicitly zeroes the offset, overriding whatever the base assigned.
            Sensors[19].OffsetSum=0;


            // Removes 43 entries from index 20, keeping indexes 0 to 19. It throws
            // ArgumentException when the list holds fewer than 63 entries, and it leaves any
            // entries past 62 shifted down to index 20.
            Sensors.RemoveRange(20, 43);


            DatasetChange.AddRange(new bool[1] { false });

            DatasetName.AddRange(new string[1] { "Data" });

          


            // Runs last so it sees the trimmed sensor list and the filled dataset lists; moved
            // earlier, it would see 63 or more sensors.
            CreateDataToMultiSql();
        }


    }

    

}
