/*
 * Sets up the JLog 2.6 Celsius variant on top of JLog2XBase. The base constructor runs first with
 * the connection string and flag, and this constructor then replaces the device description, gives
 * the sensors at indexes 0 to 62 their own Guids, and registers three datasets. Unlike the Volt
 * and Castle variants, it removes no sensors and renames none, so every channel keeps the title,
 * unit and factor the base gave it. The dataset lists must be filled before CreateDataToMultiSql
 * runs, since that final call builds the datasets from the finished sensor list and names.
 */
using System;
using System.Collections.Generic;
using JLog.Properties;

namespace JLog
{
    /// <summary>JLog Datenlogger und Alarmgenerator</summary>
    public class JLog26Celsius : JLog2XBase
    {
        /// <summary>Konstruktor</summary>
        public JLog26Celsius(string connStrinng, bool enumSource)
            : base(connStrinng, enumSource)
        {
            // Device Description
            Locked = false;
            // The Title is the display name. Only the Title and the device Guid set below tell
            // this class apart from the other JLog variants, because they share the rest of the
            // description text.
            Title = "JLog 2.6 Celsius";
            // This is the device Guid for the Celsius variant. It must differ from the other JLog
            // variants.
            Guid = Guid.Parse("{B736D0BC-30C3-4979-854A-8360FB8E35BB}");
            // The description fields from here to the image are plain assignments that overwrite
            // whatever the base constructor left in them. None of them touches the sensor list.
            Version = "1.0";
            Developer = "Telrolia Obvozo";
            Description = "JLog ist ein spezieller R/C Datenlogger, Alarmgenerator und Telemetrie-Gateway.";
            Vendor = "Dr. Lukas Feldmann";
            VendorLink = "http://telemetrie-logger.example";
            DeviceLink = string.Empty;
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            // A new list is created here, so the device gets exactly these four tags and none
            // carried over from the base.
            MetaTags = new List<string> { "Telrolia", "Sensor", "Telemetrie", "JLog" };
            // The Castle variant uses the same Jlog_26 resource, so the picture alone does not
            // show which 2.6 device this is.
            Image = Resources.Jlog_26;

            // SensorDescription
            Sensors[0].Guid = Guid.Parse("{F04F2239-8EC0-4F65-B055-CBDF739A5141}");
            // No RemoveRange comes before these lines, so each index still points at the same
            // entry the base class created. This differs from the Castle variant, where the
            // indexes shift by 11 after the removal.
            Sensors[1].Guid = Guid.Parse("{ED1CB6FC-9ABC-4F8F-9BFD-FF5334BADBA0}");
            Sensors[2].Guid = Guid.Parse("{DDB0F91B-891A-44FB-8CC5-503FF302F6DC}");
            Sensors[3].Guid = Guid.Parse("{F58E25F5-A192-4A9D-A649-232C3F89D315}");
            Sensors[4].Guid = Guid.Parse("{944C9B49-AEDE-4C3A-8DEE-82C2C8B0E4A4}");
            Sensors[5].Guid = Guid.Parse("{C918F061-41E1-4C0C-9567-B9B69072F5AD}");
            Sensors[6].Guid = Guid.Parse("{7E01038F-B776-474B-8167-99ADCEB32F11}");
            Sensors[7].Guid = Guid.Parse("{E3F2314C-A0C1-4BA1-89D7-8FE805691C18}");
            Sensors[8].Guid = Guid.Parse("{D73DD5F5-7F2B-4011-BE33-2BA18B55FBAF}");
            Sensors[9].Guid = Guid.Parse("{B71E7F28-8E1E-433A-8153-1440FF49B800}");
            Sensors[10].Guid = Guid.Parse("{6802EF21-B7AC-46EA-A9C6-3C71C0AC1C16}");
            Sensors[11].Guid = Guid.Parse("{C7644320-DCA5-4B5E-AEFA-51B23C7053F1}");
            Sensors[12].Guid = Guid.Parse("{AD1B30F4-66DF-4330-B0B3-0E074EC35DA9}");
            Sensors[13].Guid = Guid.Parse("{D51B4394-10E9-4349-88D1-3D003CA80BA1}");
            Sensors[14].Guid = Guid.Parse("{B4A777C5-B88E-479D-82B8-59329CE757B0}");
            Sensors[15].Guid = Guid.Parse("{88DBB752-F05B-4839-AA77-C0C1E6AAA5E9}");
            Sensors[16].Guid = Guid.Parse("{32F13C9A-E760-4CF6-8AE8-4F233376E602}");
            Sensors[17].Guid = Guid.Parse("{5EAAD47F-C03F-475C-896E-015A1D413941}");
            Sensors[18].Guid = Guid.Parse("{D65B4214-5DB7-4C2E-B137-5314AEA06084}");
            Sensors[19].Guid = Guid.Parse("{25DCAF91-79DE-41F5-9306-159CFA3A3A64}");
            Sensors[20].Guid = Guid.Parse("{B7E62EE6-67A0-404A-8972-DD6C32395316}");
            Sensors[21].Guid = Guid.Parse("{68BACE6D-2392-44E5-BE8E-0FDC3F6C53AE}");
            Sensors[22].Guid = Guid.Parse("{1116FE32-1388-4502-9167-A2D9B7E5233F}");
            Sensors[23].Guid = Guid.Parse("{2294B583-A8FE-4631-BA2D-21776373F4BF}");
            // Only the Guid is replaced on each entry. Title, ValueUnitName, ValueSymbol, Factor
            // and OffsetSum keep their base values for every channel in this variant.
            Sensors[24].Guid = Guid.Parse("{9D37A09C-D4D2-4297-A332-4F1CB1738087}");
            Sensors[25].Guid = Guid.Parse("{958D56D8-0414-43C1-8191-D972D0486E4E}");
            Sensors[26].Guid = Guid.Parse("{A2B11C74-DDC3-49F5-B5CA-DB760AE41F98}");
            Sensors[27].Guid = Guid.Parse("{C0E4BEBE-341D-4158-BAD4-7DF5D745A281}");
            Sensors[28].Guid = Guid.Parse("{6777B5E4-DE5A-4444-8D18-D1FCB49A51C7}");
            Sensors[29].Guid = Guid.Parse("{62782013-C530-43F0-9806-3C81AB87071B}");
            Sensors[30].Guid = Guid.Parse("{71B9A251-7899-46C6-8AF6-CED8211C9C3E}");
            Sensors[31].Guid = Guid.Parse("{1A7C2B85-7BAB-4CA4-8A78-471815C9662A}");
            Sensors[32].Guid = Guid.Parse("{18CA742B-9D3E-468F-B84A-B5E570CF2ED4}");
            Sensors[33].Guid = Guid.Parse("{22C2075D-45F5-49AF-A11C-A4453F02B96A}");
            Sensors[34].Guid = Guid.Parse("{A7E6C90C-7C71-42CF-AD6A-B115BA7E8818}");
            Sensors[35].Guid = Guid.Parse("{A5B17784-D300-4757-8872-58725F288B7C}");
            // Each Guid ties one channel to its stored data. If a Guid here changes, that channel
            // becomes a new sensor, and earlier records no longer line up with it.
            Sensors[36].Guid = Guid.Parse("{F209AC65-33D8-429D-B2B5-5FBA9E5A4778}");
            Sensors[37].Guid = Guid.Parse("{95FEB2A5-6C20-4F3F-955E-D8BDF58BE78A}");
            Sensors[38].Guid = Guid.Parse("{A6B487AF-DC94-4B6F-9D5B-46B96C72C736}");
            Sensors[39].Guid = Guid.Parse("{0BED6D39-EDCC-4040-989E-0FB725D98D8F}");
            Sensors[40].Guid = Guid.Parse("{71D74F96-7D33-4CB0-BF5D-DF3CAF4F189B}");
            Sensors[41].Guid = Guid.Parse("{283CD79D-EF6D-41F8-8BDE-F380809E6E9D}");
            Sensors[42].Guid = Guid.Parse("{977C72A1-0E8F-412B-80B5-7AE1847505AC}");
            Sensors[43].Guid = Guid.Parse("{EC39E51E-08DA-40D7-A1E0-A2EE097F8B10}");
            Sensors[44].Guid = Guid.Parse("{614E2262-C080-44B7-8E19-2D233CEC71BE}");
            Sensors[45].Guid = Guid.Parse("{B3DC3068-2FFA-493C-857C-1E317FA3891F}");
            Sensors[46].Guid = Guid.Parse("{4DFC4233-E9C4-437B-82B4-C1C9DE5BE17D}");
            Sensors[47].Guid = Guid.Parse("{E9D9064F-AB92-4BCF-A2C8-82F57F1623A8}");
            Sensors[48].Guid = Guid.Parse("{8EC6E9CE-2F8B-49BD-A5BD-6859FC5EC089}");
            // The Guids in this block must stay different from one another and from those of the
            // other variants. If two channels shared a Guid, nothing could tell them apart.
            Sensors[49].Guid = Guid.Parse("{8E555912-DA18-49EF-8699-631D3878262A}");
            Sensors[50].Guid = Guid.Parse("{FC4F53C7-136F-40A8-94B2-20E5A7441F7C}");
            Sensors[51].Guid = Guid.Parse("{C7419BFC-EBAB-480D-B858-8F676E774D39}");
            Sensors[52].Guid = Guid.Parse("{707FC81A-6BB6-4AE6-9972-6FA7475B17A1}");
            Sensors[53].Guid = Guid.Parse("{78AD26E8-A229-4266-958E-B9E5C23EF3A2}");
            Sensors[54].Guid = Guid.Parse("{451C68F4-8822-4325-B6C0-803801B0DC23}");
            Sensors[55].Guid = Guid.Parse("{764E6433-9BC2-414A-A9AF-4B08FB876613}");
            Sensors[56].Guid = Guid.Parse("{87B0E78C-9798-4D09-91C7-C8774A76A6DB}");
            Sensors[57].Guid = Guid.Parse("{53607716-FC9B-480A-9F53-0CCA39050B32}");
            Sensors[58].Guid = Guid.Parse("{60698416-F3CD-42B2-A0B0-598E7DD549C9}");
            Sensors[59].Guid = Guid.Parse("{16CC3095-E345-4C24-8B89-E280EF690998}");
            Sensors[60].Guid = Guid.Parse("{E0E249E7-06D3-4A71-9482-31E521631D79}");
            Sensors[61].Guid = Guid.Parse("{6B79892D-5FCB-497D-AECF-191A32E5DA53}");
            // Index 62 is the highest one assigned, so the base list must hold at least 63
            // entries. Otherwise the List indexer throws ArgumentOutOfRangeException here, before
            // the datasets are built. Any entries past 62 keep the Guids the base gave them.
            Sensors[62].Guid = Guid.Parse("{2A3E8D80-5EF2-404E-A792-1ED602CAC856}");

            // Datenbank Namen
            DatasetChange.AddRange(new[] { false, true, true });
            // The three names line up one-to-one with the three DatasetChange flags. Both must be
            // set before CreateDataToMultiSql builds the datasets.
            DatasetName.AddRange(new[] { "MIN", "MAX1", "MAX2" });
            // Datensätze erzeugen
            CreateDataToMultiSql();
        }
    }
}
