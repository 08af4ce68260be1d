/*
 * Sets up the one-channel "JLog 2.5 Volt" device on top of JLog2XBase. The constructor fills in
 * the device description and gives fixed Guids to the sensor entries the base class created.
 * Indices 20 to 24 become external alarm channels and 25 to 29 become external measurement
 * channels. Everything past index 30 is then removed from the list. After one dataset name is
 * registered, CreateDataToMultiSql runs last, so it sees the trimmed sensor list and that dataset
 * entry.
 */
using System;
using System.Collections.Generic;
using JLog.Properties;

namespace JLog
{
    /// <summary>JLog Datenlogger und Alarmgenerator</summary>
    public class JLog25Volt : JLog2XBase
    {
        /// <summary>Konstruktor</summary>
        public JLog25Volt(string connStrinng, bool enumSource)
            : base(connStrinng, enumSource)
        {
            // Device Description
            Locked = false;
            Title = "JLog 2.5 Volt";
            Guid = Guid.Parse("{C9D242E5-EEA0-4B17-B1A0-74DFD85786E7}");
            Version = "1.0";
            Developer = "Telrolia Obvozo";
            Description = "JLog ist ein spezieller R/C Datenlogger, Alarmgenerator und Telemetrie-Gateway.";
            Vendor = "Dr. Lukas Feldmann";
            VendorLink = "http://telemetrie-logger.example";
            DeviceLink = string.Empty;
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            MetaTags = new List<string> { "Telrolia", "Sensor", "Telemetrie", "JLog" };
            Image = Resources.Jlog_25;

            // SensorDescription
            ChannelCount = 1;
            // Sensors 0 to 20 get only fixed Guids here; their titles, units and symbols stay as
            // the base class set them.
            Sensors[0].Guid = Guid.Parse("{6F63B53E-D592-4C71-9722-7B88E0074F20}");
            Sensors[1].Guid = Guid.Parse("{1D3D9874-97BE-45F2-AFD0-AF26BD534405}");
            Sensors[2].Guid = Guid.Parse("{C4FDE367-A8A4-4B12-8019-4B6B75B4A438}");
            Sensors[3].Guid = Guid.Parse("{3701550B-7403-4164-905C-04FD2373FD24}");
            Sensors[4].Guid = Guid.Parse("{894ADE0F-9309-4CAC-A6E4-3D9B9DA9C5C8}");
            Sensors[5].Guid = Guid.Parse("{2800D9D3-89BC-4C3C-8F57-EE107776640A}");
            Sensors[6].Guid = Guid.Parse("{03E5B0F5-A7B8-4071-A65E-4EB4BEDE805A}");
            Sensors[7].Guid = Guid.Parse("{B97ED245-D970-4FE8-B981-B347D135D1DC}");
            Sensors[8].Guid = Guid.Parse("{D23D80C4-68A9-459A-B9BC-BFA42B215E12}");
            Sensors[9].Guid = Guid.Parse("{8797CC61-85CB-4088-8C58-410B2A035D9D}");
            Sensors[10].Guid = Guid.Parse("{5432B477-DCAF-4FDF-977C-E43DF81CB5D3}");
            Sensors[11].Guid = Guid.Parse("{7FC76166-BE93-4783-B7EF-B6E75138E12F}");
            Sensors[12].Guid = Guid.Parse("{751D18B5-90E9-47B7-803E-E9D3A39E9235}");
            Sensors[13].Guid = Guid.Parse("{DFFE5450-FF86-4112-8D94-B0DA2F6A3F6D}");
            Sensors[14].Guid = Guid.Parse("{3FFE1651-A566-4D09-89EF-EDC46E71DF97}");
            Sensors[15].Guid = Guid.Parse("{3EDD03F3-199D-4762-9FC8-1451C4B40C07}");
            Sensors[16].Guid = Guid.Parse("{69BC1D9B-DAB1-4931-A0B0-E380E6DF013B}");
            Sensors[17].Guid = Guid.Parse("{C6395FEE-E3E9-499A-879F-DB5178355BF2}");
            Sensors[18].Guid = Guid.Parse("{181177D9-D73F-4835-B404-015E4F64DAF3}");
            Sensors[19].Guid = Guid.Parse("{3B19FDB3-FC50-4F15-A3A2-4A3449FEA11D}");
            // Sensors[20] gets its Guid here because the alarm loop below sets no Guid for i == 0,
            // though it still overwrites that entry's title, unit name and symbol.
            Sensors[20].Guid = Guid.Parse("{298C6755-DA45-42AE-A3C3-4148A0C87DF8}");
            // External Spannung
            // external Alarm 0-4: -t Alarm:Ext:Volt, -t Alarm:Ext:Temp1 ...
            for (int i = 0; i < 5; i++)
            {
                // For i = 0 this gives "Volt" and for i = 1..4 it gives "Temp1".."Temp4", so the
                // titles run from ALARM:EXT:Volt to ALARM:EXT:Temp4.
                string alarmType = i == 0 ? "Volt" : string.Format("Temp{0}", i);
                if (i > 0)
                    Sensors[20 + i].Guid = Guid.Parse(
                        i == 1
                        ? "{0703E81A-AD64-461F-A5C1-36F10F4716C7}"
                        : i == 2
                        ? "{8CDDB747-5DDD-4214-B157-BF629600A003}"
                        : i == 3
                        ? "{3A816DEA-C09E-468B-A0B0-0B569AE9A202}"
                        : "{53735D3E-3BA3-445B-9274-577A20A1C5C6}");
                // Example for i = 2: index 22 gets Title and ValueUnitName "ALARM:EXT:Temp2" and
                // ValueSymbol "A:ExtTemp2".
                Sensors[20 + i].Title = string.Format("ALARM:EXT:{0}", alarmType);
                Sensors[20 + i].ValueUnitName = string.Format("ALARM:EXT:{0}", alarmType);
                Sensors[20 + i].ValueSymbol = string.Format("A:Ext{0}", alarmType);
            }
            // external normal 0-4 Spannung: -t EXT:Volt, -t EXT:Temp1, -t EXT:Temp2 ...
            for (int i = 0; i < 5; i++)
            {
                // The outer string.Format gets a format text with no placeholders, so it returns
                // that text unchanged and ignores the trailing i. The result is the same "Volt" or
                // "TempN" naming as the alarm loop.
                string lowerEnventType = string.Format(
                    i == 0
                    ? "Volt"
                    : string.Format("Temp{0}", i),
                    i);
                // Unlike the alarm loop, this loop sets a Guid for every i, including 0 (index
                // 25).
                Sensors[25 + i].Guid = Guid.Parse(
                    i == 0 ? "{63C14508-8FDE-42A0-A596-7676FA49B318}"
                    : i == 1 ? "{E7BE29BB-717C-47BE-BB88-991616782E13}"
                    : i == 2 ? "{17FBE884-DB84-4C7F-922C-F502D35A133B}"
                    : i == 3 ? "{CB29BB94-173E-4F33-BFA8-967D3B001843}"
                    : "{7BD00E43-1037-4A61-9D36-4EE89CC00A0C}");
                Sensors[25 + i].Title = string.Format("EXT:{0}", lowerEnventType);
                Sensors[25 + i].ValueUnitName = string.Format("EXT:{0}", lowerEnventType);
                // Only the voltage channel gets the unit "V"; the four temperature channels keep
                // whatever ValueUnit they already had.
                if (i == 0) Sensors[25 + i].ValueUnit = "V";
                // Example symbols: i = 0 gives "EXT:V" and i = 3 gives "EXT:T3".
                Sensors[25 + i].ValueSymbol = string.Format("EXT:{0}", i == 0 ? "V" : string.Format("T{0}", i));
            }
            Sensors[30].Guid = Guid.Parse("{723E498A-CF48-4BF3-B807-9F75D6F8D8D6}");
            // Removes the 32 entries that start at index 31 and keeps indices 0 to 30.
            // List.RemoveRange throws ArgumentException unless the list holds at least 63 entries.
            // It runs after all indexed writes, so every index above refers to a position in the
            // untrimmed base list.
            Sensors.RemoveRange(31, 32);

            // Datenbank Namen
            DatasetChange.AddRange(new[] { false });
            // One name, "EXT", is added together with one change flag, false, so both lists grow
            // by the same count.
            DatasetName.AddRange(new[] { "EXT" });
            // Datensätze erzeugen
            CreateDataToMultiSql();
        }
    }
}
