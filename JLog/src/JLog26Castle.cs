/*
 * Sets up the "JLog 2.6 Castle" device on top of JLog2XBase. The constructor removes a block of
 * base sensor entries first and only then assigns fixed Guids by index. Sensors 4 to 13 and 18 are
 * renamed to speed-controller readings: ripple voltage, throttle, PWM, RPM, capacity, temperatures
 * and power. Some of them also get units, scale factors or offsets. Three dataset names with
 * change flags are added next. CreateDataToMultiSql runs last, after the sensor list and dataset
 * lists are final.
 */
using System;
using System.Collections.Generic;
using JLog.Properties;

namespace JLog
{
    /// <summary>JLog Datenlogger und Alarmgenerator</summary>
    public class JLog26Castle : JLog2XBase
    {
        /// <summary>Konstruktor</summary>
        public JLog26Castle(string connStrinng, bool enumSource)
            : base(connStrinng, enumSource)
        {
            // Device Description
            Locked = false;
            Title = "JLog 2.6 Castle";
            Guid = Guid.Parse("{EE4FCE8B-5691-4FEC-9961-1E5E5467F01F}");
            Version = "1.0";
            Developer = "Telrolia Obvozo";
            Description = "JLog ist ein spezieller R/C Datenlogger, Alarmgenerator und Telemetrie-Gateway.";
            Vendor = "Dr. Lukas Feldmann";
            VendorLink = "http://telemetrie-logger.example";
            DeviceLink = string.Empty;
            WebIcon = "http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";
            MetaTags = new List<string> { "Telrolia", "Sensor", "Telemetrie", "JLog" };
            Image = Resources.Jlog_26;

            // SensorDescription
            Sensors.RemoveRange(20, 11); // 11

            // RemoveRange(20, 11) has already run, so indices 0 to 19 are unchanged, while index
            // 20 and up address entries that sat 11 places further on. For example, Sensors[20]
            // here is the base list's former Sensors[31]. Writing up to Sensors[51] therefore
            // needs at least 63 entries before the removal.
            Sensors[0].Guid = Guid.Parse("{0DAD861D-3643-463E-BB1F-FC21494BE873}");
            Sensors[1].Guid = Guid.Parse("{E75A3E1C-B3FA-49E4-B650-EF6C2425C3CC}");
            Sensors[2].Guid = Guid.Parse("{467F32E9-E0A8-4B95-B891-07ED014B9555}");
            Sensors[3].Guid = Guid.Parse("{D4EFFEAB-77CA-4258-961B-90A310B84953}");

            // Castle-Spezifisch
            Sensors[4].Guid = Guid.Parse("{1D4962B1-EE95-425E-AF5A-78B675ECADC0}");
            // Sensors 4 to 13 get new titles, and each one's ValueUnitName is set to the same text
            // as its Title.
            Sensors[4].Title = "U-Ripple";
            Sensors[4].ValueUnitName = "U-Ripple";
            Sensors[4].ValueUnit = "V";
            Sensors[4].ValueSymbol = "Uripple";
            Sensors[5].Guid = Guid.Parse("{23744E6A-7BF0-4F0B-BD41-F9E4F4A43965}");
            Sensors[5].Title = "Throttlerelative";
            Sensors[5].ValueUnitName = "Throttlerelative";
            Sensors[5].ValueSymbol = "THr";
            // Sets a scale factor of 0.01 on the relative throttle. The other renamed channels
            // that set one use 1.0 (PWM-Motor), 10.0 (RPM-Motor) and 1.8 (Fahrenheit).
            Sensors[5].Factor = 0.01;
            Sensors[6].Guid = Guid.Parse("{A57B34C6-66B2-45A8-8FE2-A3BFFA1BB3A1}");
            Sensors[6].Title = "ThrottlePulseLength";
            Sensors[6].ValueUnitName = "ThrottlePulseLength";
            // The unit is stored as the word "microseconds", not as a symbol.
            Sensors[6].ValueUnit = "microseconds";
            Sensors[6].ValueSymbol = "THp";
            Sensors[7].Guid = Guid.Parse("{0C69B506-7A60-4336-9C96-ED063A7AD5BC}");
            Sensors[7].Title = "PWM-Motor";
            Sensors[7].ValueUnitName = "PWM-Motor";
            Sensors[7].ValueUnit = "%";
            Sensors[7].ValueSymbol = "PWMmot";
            // Factor 1.0 is set explicitly, so this channel does not rely on the base class value.
            Sensors[7].Factor = 1.0;
            Sensors[8].Guid = Guid.Parse("{4E46DB76-717D-4A4F-AC58-EDD7E7BB7136}");
            // RPM-Uni sets neither ValueUnit nor ValueSymbol, so it keeps the base values.
            // TemperatureCelsius (no unit) and Power (no unit, no factor) below also keep whatever
            // base values they do not overwrite.
            Sensors[8].Title = "RPM-Uni";
            Sensors[8].ValueUnitName = "RPM-Uni";
            Sensors[9].Guid = Guid.Parse("{91E2CC45-D8EC-4FFA-B615-5030D9DA8CF0}");
            Sensors[9].Title = "RPM-Motor";
            Sensors[9].ValueUnitName = "RPM-Motor";
            Sensors[9].ValueUnit = "RPM";
            Sensors[9].ValueSymbol = "RPM-M";
            // RPM-Motor gets a factor of 10.0 with the unit "RPM".
            Sensors[9].Factor = 10.0;
            Sensors[10].Guid = Guid.Parse("{AE938DFD-2253-47D4-B2AC-A9B3397D5DCD}");
            Sensors[10].Title = "Capacity";
            Sensors[10].ValueUnitName = "Capacity";
            Sensors[10].ValueUnit = "mAh";
            Sensors[10].ValueSymbol = "CAP";
            Sensors[11].Guid = Guid.Parse("{B3096EB5-1D34-49D9-BB90-537E8E245545}");
            Sensors[11].Title = "TemperatureCelsius";
            Sensors[11].ValueUnitName = "TemperatureCelsius";
            Sensors[11].ValueSymbol = "T-Celsius";
            Sensors[12].Guid = Guid.Parse("{8809C376-626C-4CF0-A875-64F2BEDCAB83}");
            Sensors[12].Title = "TemperatureFahrenheit";
            Sensors[12].ValueUnitName = "TemperatureFahrenheit";
            Sensors[12].ValueUnit = "°F";
            Sensors[12].ValueSymbol = "T-Fahrenheit";
            // Factor 1.8 and OffsetSum 32 match the Celsius-to-Fahrenheit conversion F = C × 1.8 +
            // 32. For example, 25 gives 77. This pairs with the Celsius channel at index 11.
            Sensors[12].Factor = 1.8;
            Sensors[12].OffsetSum = 32;
            Sensors[13].Guid = Guid.Parse("{9ED907E5-9DB9-4DA3-B7B5-4052A3192BBB}");
            Sensors[13].Title = "Power";
            Sensors[13].ValueUnitName = "Power";
            Sensors[13].ValueSymbol = "PWR";
            // Sensors[14] to [17] receive only new Guids and keep their base titles and units.
            Sensors[14].Guid = Guid.Parse("{21F25C3F-E75B-4FF9-AF82-A13DB96F66F3}");


            Sensors[15].Guid = Guid.Parse("{92656172-7D8D-4BC2-BD79-E489559D5C79}");
            Sensors[16].Guid = Guid.Parse("{AB344291-8397-4B76-9D82-D872E33D2078}");
            Sensors[17].Guid = Guid.Parse("{A30C755E-CA64-4D6A-BCE5-DF70B2A44082}");
            Sensors[18].Guid = Guid.Parse("{3C130C00-8D8A-46D7-9F00-C8B8F62AE3C1}");
            // Index 18 is renamed to a temperature alarm with the symbol "A:T".
            Sensors[18].Title = "ALARM:Temperature";
            Sensors[18].ValueUnitName = "ALARM:Temperature";
            Sensors[18].ValueSymbol = "A:T";
            Sensors[19].Guid = Guid.Parse("{E95597EA-D4B4-48EF-9E4D-2E94003C9015}");
            // Besides its Guid, the only change to Sensors[19] is an OffsetSum reset to 0.
            Sensors[19].OffsetSum = 0;
            Sensors[20].Guid = Guid.Parse("{C0245AE9-3F3B-47CA-A0D0-AF1EE8BDAA92}");
            Sensors[21].Guid = Guid.Parse("{A67084B9-D032-4C29-9279-8563BB04B443}");
            Sensors[22].Guid = Guid.Parse("{58AEA019-CD86-4B11-8A88-F82D3AC00BBB}");
            Sensors[23].Guid = Guid.Parse("{DBCA66A5-0A20-4BE2-BD3E-D9FCE727131A}");
            Sensors[24].Guid = Guid.Parse("{73E0E9C6-7A6D-460E-BD97-55026673876A}");
            Sensors[25].Guid = Guid.Parse("{3E0B6E70-2858-4CDF-BE72-9210F4014E5F}");
            Sensors[26].Guid = Guid.Parse("{C39B76AC-5B47-42D2-9F29-D32320485DCB}");
            Sensors[27].Guid = Guid.Parse("{3618A912-71F9-4B2F-B0C6-6F3A4CE1D428}");
            Sensors[28].Guid = Guid.Parse("{476C2899-3247-4FA9-AAD3-328F67888147}");
            Sensors[29].Guid = Guid.Parse("{3320FAFE-C3D9-45D9-B5E0-ACD99196CC9C}");
            Sensors[30].Guid = Guid.Parse("{C1FF3F43-C9D1-4393-B487-E36A2EAAF1E8}");
            Sensors[31].Guid = Guid.Parse("{ACFC9E4B-C006-4431-B861-1E604569A247}");
            #region min Sensoren
            // By their region labels, entries 32 to 34 form the "min" group and 35 to 51 the "max"
            // group. Only their Guids are changed.
            Sensors[32].Guid = Guid.Parse("{8A487846-7358-45F7-95DC-1550A349D66E}");
            Sensors[33].Guid = Guid.Parse("{08DA49AD-4C5A-4386-B89B-058E952163E6}");
            Sensors[34].Guid = Guid.Parse("{174F3171-39D6-41A3-826E-5E3D1F05A7C8}");
            #endregion
            #region max Sensoren
            Sensors[35].Guid = Guid.Parse("{C51CB6AE-8750-4BD4-8A60-D91A059757EA}");
            Sensors[36].Guid = Guid.Parse("{356286BC-0D28-43D9-B9A9-51D91F5E0079}");
            Sensors[37].Guid = Guid.Parse("{31867870-FFB1-404A-BF2B-8D8E07688A50}");
            Sensors[38].Guid = Guid.Parse("{F82B11AE-4AB4-4764-AC37-9231D7CB38AD}");
            Sensors[39].Guid = Guid.Parse("{CB3CC3C7-4C27-4D42-BBCD-283B5E62C6E5}");
            Sensors[40].Guid = Guid.Parse("{67B46975-CA79-4E9E-9469-B291C761CA28}");
            Sensors[41].Guid = Guid.Parse("{E1A5156B-3C9C-4E8E-B467-508178E37E01}");
            Sensors[42].Guid = Guid.Parse("{3A82D3DE-4CA9-4A30-8B81-D96766082422}");
            Sensors[43].Guid = Guid.Parse("{D39FE222-9794-44FF-BBB2-A7D45EE3E141}");
            Sensors[44].Guid = Guid.Parse("{26603BF1-C77E-43B5-A806-881561F7B028}");
            Sensors[45].Guid = Guid.Parse("{706AE0FC-390E-4BA9-A04A-8FD71FA4283A}");
            Sensors[46].Guid = Guid.Parse("{98F1B49E-442B-44EB-9B33-F14CC72EAA56}");
            Sensors[47].Guid = Guid.Parse("{00981171-895D-4AB1-A165-A60B69E5ADB8}");
            Sensors[48].Guid = Guid.Parse("{96404EC4-662C-4C42-90AE-E00F4547FE2E}");
            Sensors[49].Guid = Guid.Parse("{31083975-1933-4782-97AF-10F1DAB7F174}");
            Sensors[50].Guid = Guid.Parse("{55362FAE-E01D-4A0A-B81C-F4B0BB2458E6}");
            Sensors[51].Guid = Guid.Parse("{1DA5FF4D-C1E2-436A-B424-D14013F39966}");
            #endregion

            // Datenbank Namen
            DatasetChange.AddRange(new[] { false, true, false });
            DatasetName.AddRange(new[] { "MIN", "MAX", null });
            // Datensätze erzeugen
            CreateDataToMultiSql();
        }
    }
}
