/*
 * Decodes the serial text frames of a two-channel charger whose channels can be linked into one
 * 14-cell pack, and turns each accepted frame into rows for up to three database tables. The
 * constructor declares sensors for channel 1, channel 2 and the combined channel, registers two
 * serial sources and prepares the insert statements. For each frame, HandleRawData picks a layout,
 * CheckValidData checks framing, CheckValidLogData reads mode, status, cycle and link state,
 * CheckDatasetChange and GetDatasetName mark and name datasets, and ConvertGraphicData reads
 * values at fixed offsets and appends rows. These steps pass state through fields, so each relies
 * on the earlier ones having run for the same frame.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using System.Globalization;
using System.Resources;
using System.Drawing;


using SyleNo;
using LvLogger;

namespace Hyperion
{
    /// <summary>
    /// Keeps per-frame decoding state in fields instead of passing it between the overridden steps.
    /// The akt arrays hold the current frame's values and the last arrays the previous frame's,
    /// both indexed 0 for channel 1 and 1 for channel 2, while Protocol and Networked describe the
    /// frame as a whole.
    /// </summary>
    public class Charger14S : SolsaFen.Device.DeviceBase
    {
        // Enum
        private enum ProtocolType : int
        {
            /// <summary>
            /// Value 0, which is also the default of the Protocol property, so a new instance
            /// reports Unknown until HandleRawData classifies a frame. CheckValidData rejects
            /// frames with this value, and both CheckValidLogData and ConvertGraphicData return
            /// early on it.
            /// </summary>
            Unknown = 0,
            /// <summary>
            /// Chosen when the frame, after ACK removal, contains a space and is exactly 163
            /// characters long. Its fields are separated by spaces, so its offsets step by five
            /// characters instead of four.
            /// </summary>
            Old,
            /// <summary>
            /// Chosen only when the version word is exactly 0x20. This layout has no link flag, so
            /// CheckValidLogData infers linking from mode and status.
            /// </summary>
            Ver32,
            /// <summary>
            /// Chosen for version words 0x21 to 0x27. It is the first layout with a link flag at
            /// position 19, which pushes every later field four characters further than in Ver32.
            /// </summary>
            Ver33,
            /// <summary>
            /// Chosen for version words 0x28 to 0x30. It adds one TCS word per channel, which moves
            /// channel 2's block four characters later.
            /// </summary>
            Ver4X,
            /// <summary>
            /// Chosen for version words 0x32 to 0x36. It adds one pack Ri word per channel.
            /// </summary>
            Ver50,
            /// <summary>
            /// Chosen for version words 0x37 to 0x39. It adds a charge multiplier flag per channel
            /// between the charge and temperature words.
            /// </summary>
            Ver55,
            /// <summary>
            /// Chosen for version words 0x3A and 0x3B. It adds input current and seven cell
            /// resistances per channel, and is the only layout that fills all 48 slots of the
            /// offset table.
            /// </summary>
            Ver58,
        }


        // Vars
        private readonly int[] aktOpMode;
        /// <summary>
        /// Copied from the akt arrays at the end of every CheckDatasetChange call, so on the next
        /// frame they hold the previous frame's mode, status and cycle for the change test.
        /// </summary>
        private readonly int[] lastOpMode;
        /// <summary>
        /// Status code per channel as read by CheckValidLogData. GetName turns it into the second
        /// part of a dataset label, and in Old and Ver32 frames a value of 4 on both channels marks
        /// them as linked.
        /// </summary>
        private readonly int[] aktStatus;
        private readonly int[] lastStatus;
        /// <summary>
        /// Cycle counter per channel. It is used only in the dataset change test, where any
        /// difference from lastCycle starts a new dataset even when mode and status stay the same.
        /// </summary>
        private readonly int[] aktCycle;
        private readonly int[] lastCycle;
        /// <summary>
        /// Time of the last CheckDatasetChange call, kept per channel for the 10-second gap test.
        /// The entries start at the default DateTime value, but the first frame starts a dataset
        /// anyway because its DatasetName entry is still null.
        /// </summary>
        private readonly DateTime[] lastOkData;

        /// <summary>
        /// Set by HandleRawData for each frame and read by CheckValidData, CheckValidLogData and
        /// ConvertGraphicData. It selects both where mode, status and cycle are read and which
        /// 48-entry offset table is used.
        /// </summary>
        private ProtocolType Protocol { get; set; }
        /// <summary>
        /// Set by CheckValidLogData for each frame. When true, CheckDatasetChange tracks only the
        /// combined dataset, and ConvertGraphicData writes one row to table 2 instead of rows to
        /// tables 0 and 1.
        /// </summary>
        private bool Networked { get; set; }

        /// <summary>
        /// Fixed arrays of 2 hold the per-channel state for the two physical channels; the combined
        /// channel reuses index 0.
        /// </summary>
        public Charger14S(string connStrinng, bool enumSource)
            : base(connStrinng)
        {
            // In each of these arrays, index 0 is channel 1 and index 1 is channel 2; nothing ever
            // writes an index 2.
            aktOpMode = new int[2];
            lastOpMode = new int[2];
            aktStatus = new int[2];
            lastStatus = new int[2];
            aktCycle = new int[2];
            lastCycle = new int[2];
            lastOkData = new DateTime[2];

            //this object cannot be edited in UI
            Locked = true;

            //the title of the device is shown in combo box
            Title = "Hyperion Base 14S";

            //guid is uniquely identifing the device (e.g. by register procedure, when starting)
            //guid should be renerated when source code is changed (new GUID)
            //use tools -> GUID Generator (guidgen.exe)
            Guid = new Guid("{6C6B278C-5D6D-4B32-A724-171B1537972F}");

            //current version of the driver
            //please increase version when changing the source code (tread carefully with the version! format = <major>.<minor>[.clr])
            Version = "1.0";

            //last updated timestamp
            LastUpdated = null;

            //developer of this driver (mail, capital initial)
            Developer = "Max Mustermann";

            //weblink to thread, support or other is shown when clicking the ? icon
            WebLink = String.Empty;

            //can be set in ActionWhenStart
            Status = null;

            //description of the device
            Description = "Base Implementation for all Hyperion Charger which support 14S.\r\n" +
                "This includes linked charger (7S+7S).";

            //vendor title is shown in "new project" dialog in the "Logger" column
            Vendor = "Hyperion";
            VendorLink = "http://www.charger-vendor.example/";

            //Device link
            DeviceLink = String.Empty;

            //Webicon shown next to vendor ("data acquisition component T.connector" from: besteprogramme.com)
            WebIcon = @"http://ico.besteprogramme.com/data-acquisition-component-tconnector.jpg";


            //MetaTags
            MetaTags = new List<string>();
            MetaTags.Add("Max");
            MetaTags.Add("Hyperion");
            MetaTags.Add("14S");


            //the name of the location, where this device is placed (freetext)
            LocationName = "Hyperion HK Ltd.";
            //device is physical
            LocationPhysical = true;
            //device is outdoor capable
            LocationOutdoor = false;
            //device is static in current location
            LocationStatic = true;
            //null or the coordinates of the location (ISO-Format): WGS84
            LocationLatitude = 0.0;
            //null or the coordinates of the location (ISO-Format): WGS84
            LocationLongitude = 0.0;
            //null or the elevation of the location in meters (ISO-Format: WGS84)
            LocationElevation = 0.0;
            //way points to other devices (advanced)
            LocationWaypoints = new List<object>();


            //number of the channels on this device (useful for detailed device selection in project)
            ChannelCount = 3;


            //sensor types
            Sensors = new List<SolsaFen.Device.Sensor>();

            //sources
            Sources = new List<DsCore>();


            // Titles double as database column names in CreateDbMultiInsertStart, and each Guid
            // identifies its sensor, so neither should change without changing the other side as
            // well.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Spannung",
                Channel = 1,
                Order = 1,
                Guid = Guid.Parse("2e9d7b20-87cc-4e12-a683-431ccead5dfa"),
                ValueUnitName = "Spannung",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Voltage
            });
            // ConvertGraphicData divides current by 1000, so a raw word of 0x09C4 = 2500 is stored
            // as 2.5 A.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Strom",
                Channel = 1,
                Order = 2,
                Guid = Guid.Parse("3558e124-d12b-4b8f-ab57-2705b1475a31"),
                ValueUnitName = "Strom",
                ValueUnit = "A",
                ValueSymbol = "I",
                TypeBase = SolsaFen.Device.SensorTypesBase.LoadInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Current
            });
            // Charge is the raw word times the channel's charge multiplier, with no division. For
            // example, 0x07D0 = 2000 is stored as 2000 mAh, or as 20000 mAh when a Ver55 or Ver58
            // flag word is 1.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Ladung",
                Channel = 1,
                Order = 3,
                Guid = Guid.Parse("1d7cd4fa-bc26-4d4a-b67a-792b65694ab1"),
                ValueUnitName = "Ladung",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                TypeBase = SolsaFen.Device.SensorTypesBase.Size,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Charge
            });
            // Power has no field in the frame. ConvertGraphicData computes it as this channel's
            // voltage times its current.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Leistung",
                Channel = 1,
                Order = 4,
                Guid = Guid.Parse("a36f8572-15b6-413a-a33b-61afa73ef8c6"),
                ValueUnitName = "Leistung",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SolsaFen.Device.SensorTypesBase.PowerRate,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Power
            });
            // Input voltage is read from the first slot of the channel's offset block and divided
            // by 1000, like the output voltage.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Spannung (In)",
                Channel = 1,
                Order = 6,
                Guid = Guid.Parse("9d9aec61-0b40-4a3d-aa21-4a9c0dcd80d7"),
                ValueUnitName = "Spannung (In)",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.InputVoltage
            });
            // Only the Ver58 layout has an input current word. For every other layout, this column
            // receives SQL NULL.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Strom (In)",
                Channel = 1,
                Order = 7,
                Guid = Guid.Parse("db4b7388-22de-4436-8e4b-84bde4597ccf"),
                ValueUnitName = "Strom (In)",
                ValueUnit = "A",
                ValueSymbol = "I",
                TypeBase = SolsaFen.Device.SensorTypesBase.LoadInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.InputCurrent
            });
            // Temperature is in tenths of a degree, with separate sign and unit words. For
            // example, raw 770 with a unit flag of 1 becomes 77.0 and then (77.0 - 32) × 5 / 9 =
            // 25.0 °C.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Temperatur",
                Channel = 1,
                Order = 8,
                Guid = Guid.Parse("7f01ff19-b140-41a5-94ec-0a2553d2edd2"),
                ValueUnitName = "Temperatur",
                ValueUnit = "°C",
                ValueSymbol = "T",
                TypeBase = SolsaFen.Device.SensorTypesBase.HumidityTemperatureDewpoint,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Temperature
            });
            // Only the first cell sensor carries OneAxisName; cells 2 to 7 join the same axis
            // through OneAxisGroup 1 alone. Cell voltage is divided by 1000, so 0x1068 = 4200
            // becomes 4.2 V.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 1",
                Channel = 1,
                Order = 9,
                Guid = Guid.Parse("78b51cb4-1684-4302-8c25-57be543ff129"),
                ValueUnitName = "Zelle 1",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Zelle 1-7 [V]",
                OneAxisGroup = 1,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            // Cells 2 to 7 differ from cell 1 only in title, order and Guid. Their values come
            // from slots 9 to 14 of channel 1's offset block.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 2",
                Channel = 1,
                Order = 10,
                Guid = Guid.Parse("43065711-6f49-4911-aad3-687a47d9098b"),
                ValueUnitName = "Zelle 2",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 3",
                Channel = 1,
                Order = 11,
                Guid = Guid.Parse("6a9b07eb-7fac-4955-8faa-4e650072fea8"),
                ValueUnitName = "Zelle 3",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 4",
                Channel = 1,
                Order = 12,
                Guid = Guid.Parse("02e1c502-88cf-46bc-807f-57715391095d"),
                ValueUnitName = "Zelle 4",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 5",
                Channel = 1,
                Order = 13,
                Guid = Guid.Parse("8984c3bd-7522-4319-b7cd-32641668690b"),
                ValueUnitName = "Zelle 5",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 6",
                Channel = 1,
                Order = 14,
                Guid = Guid.Parse("d15b53ac-adff-428a-8ed5-15b8cb479931"),
                ValueUnitName = "Zelle 6",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 7",
                Channel = 1,
                Order = 15,
                Guid = Guid.Parse("bce60a32-08a9-4c93-852f-389f05cf5a7c"),
                ValueUnitName = "Zelle 7",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            // Cell resistance is stored as the raw word without scaling and is present only in
            // Ver58 frames; other layouts write NULL. The seven Ri sensors share OneAxisGroup 2
            // and carry no ValueSymbol.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 1 Ri",
                Channel = 1,
                Order = 16,
                Guid = Guid.Parse("cb243119-de43-446a-b117-5e3faa55baa6"),
                ValueUnitName = "Zelle 1 Ri",
                ValueUnit = "mOhm",
                OneAxisName = "Zelle 1-7 [Ri]",
                OneAxisGroup = 2,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 2 Ri",
                Channel = 1,
                Order = 17,
                Guid = Guid.Parse("81182689-ee3a-49ff-b185-69e89d241a01"),
                ValueUnitName = "Zelle 2 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 3 Ri",
                Channel = 1,
                Order = 18,
                Guid = Guid.Parse("d232949b-72a0-4026-9191-7143ef120787"),
                ValueUnitName = "Zelle 3 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 4 Ri",
                Channel = 1,
                Order = 19,
                Guid = Guid.Parse("10b25a01-902e-4bc7-ba36-11457d3486fb"),
                ValueUnitName = "Zelle 4 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 5 Ri",
                Channel = 1,
                Order = 20,
                Guid = Guid.Parse("24f9c961-fd83-4e87-ab02-a78a3d6625c9"),
                ValueUnitName = "Zelle 5 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 6 Ri",
                Channel = 1,
                Order = 21,
                Guid = Guid.Parse("535fc42b-a91e-41e4-a3d1-ae0f367487cc"),
                ValueUnitName = "Zelle 6 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 7 Ri",
                Channel = 1,
                Order = 22,
                Guid = Guid.Parse("d8e4be02-bdc6-4d1d-a3e6-5677a0e6b84c"),
                ValueUnitName = "Zelle 7 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            // Pack Ri comes from slot 23 of the offset table, which is filled from Ver50 on. It is
            // stored unscaled and belongs to no axis group.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Pack Ri",
                Channel = 1,
                Order = 23,
                Guid = Guid.Parse("1a5a40ed-28c5-4b65-9d2a-b2d6dc68c3c6"),
                ValueUnitName = "Pack Ri",
                ValueUnit = "mOhm",
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Resistance
            });
            // TCS comes from slot 22, which is filled from Ver4X on, and is stored as the raw word
            // without scaling.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "TCS Ladung",
                Channel = 1,
                Order = 24,
                Guid = Guid.Parse("0016572e-ff96-4330-af8b-695250897214"),
                ValueUnitName = "TCS Ladung",
                ValueUnit = "%",
                ValueSymbol = "%",
                TypeBase = SolsaFen.Device.SensorTypesBase.Size,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ChargeProcentage
            });
            // Channel 2 repeats channel 1's sensor set with its own Guids. Its values come from
            // slots 24 to 47 of the offset table and go to table 1 when the channels are not
            // linked.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Spannung",
                Channel = 2,
                Order = 1,
                Guid = Guid.Parse("d27e3212-77d0-4bab-9fc0-e30a9a559097"),
                ValueUnitName = "Spannung",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Voltage
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Strom",
                Channel = 2,
                Order = 2,
                Guid = Guid.Parse("e848deca-c9fb-42d1-be29-5ca811c6b665"),
                ValueUnitName = "Strom",
                ValueUnit = "A",
                ValueSymbol = "I",
                TypeBase = SolsaFen.Device.SensorTypesBase.LoadInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Current
            });
            // Channel 2's charge uses chargeMult1, set from its own flag word, never from channel
            // 1's.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Ladung",
                Channel = 2,
                Order = 3,
                Guid = Guid.Parse("7c3b5194-6252-46db-9722-0365856bee5b"),
                ValueUnitName = "Ladung",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                TypeBase = SolsaFen.Device.SensorTypesBase.Size,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Charge
            });
            // Computed from voltage_1 and current_1 in the same way as channel 1's power.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Leistung",
                Channel = 2,
                Order = 4,
                Guid = Guid.Parse("f6604f8d-781e-4e6e-b8a3-660f04aab156"),
                ValueUnitName = "Leistung",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SolsaFen.Device.SensorTypesBase.PowerRate,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Power
            });
            // Read from offsets[24], the first word of channel 2's block. The mode word read in
            // CheckValidLogData follows it directly in every hex layout.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Spannung (In)",
                Channel = 2,
                Order = 6,
                Guid = Guid.Parse("f8e30d2b-63e3-4c20-84c7-46fcc19882ef"),
                ValueUnitName = "Spannung (In)",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.InputVoltage
            });
            // Filled only from slot 25, which Ver58 sets to 155; otherwise this column receives
            // NULL.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Strom (In)",
                Channel = 2,
                Order = 7,
                Guid = Guid.Parse("3d8da125-e16f-4057-9225-90620ed150d7"),
                ValueUnitName = "Strom (In)",
                ValueUnit = "A",
                ValueSymbol = "I",
                TypeBase = SolsaFen.Device.SensorTypesBase.LoadInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.InputCurrent
            });
            // Channel 2's temperature uses slots 29 to 31, or positions 111, 116 and 119 in the
            // Old layout.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Temperatur",
                Channel = 2,
                Order = 8,
                Guid = Guid.Parse("dfe170f9-1208-4d08-b9ff-df808615d73f"),
                ValueUnitName = "Temperatur",
                ValueUnit = "°C",
                ValueSymbol = "T",
                TypeBase = SolsaFen.Device.SensorTypesBase.HumidityTemperatureDewpoint,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Temperature
            });
            // Channel 2's cell voltages come from offsets[32] to offsets[38] and are divided by
            // 1000 like channel 1's.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 1",
                Channel = 2,
                Order = 9,
                Guid = Guid.Parse("e707121c-1747-4bfd-aa99-161e8509ad4c"),
                ValueUnitName = "Zelle 1",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Zelle 1-7 [V]",
                OneAxisGroup = 1,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 2",
                Channel = 2,
                Order = 10,
                Guid = Guid.Parse("cf709aeb-f2cb-41f1-8e13-ae3468bbffbf"),
                ValueUnitName = "Zelle 2",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 3",
                Channel = 2,
                Order = 11,
                Guid = Guid.Parse("708cb7fc-cc96-43ca-8ac8-f9055bdbb01b"),
                ValueUnitName = "Zelle 3",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 4",
                Channel = 2,
                Order = 12,
                Guid = Guid.Parse("3990455a-4005-4c5d-a1da-0d675a759bc8"),
                ValueUnitName = "Zelle 4",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 5",
                Channel = 2,
                Order = 13,
                Guid = Guid.Parse("a62d1082-0f19-4443-ac68-798d559da45b"),
                ValueUnitName = "Zelle 5",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 6",
                Channel = 2,
                Order = 14,
                Guid = Guid.Parse("f6adfae4-eb4a-476e-9b8a-691e6ee3fa95"),
                ValueUnitName = "Zelle 6",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 7",
                Channel = 2,
                Order = 15,
                Guid = Guid.Parse("b997a0b2-ecbf-4edd-9b1a-6146b82ab851"),
                ValueUnitName = "Zelle 7",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            // Filled from cell8R to cell14R, which ConvertGraphicData reads from slots 39 to 45.
            // In an unlinked row they appear as this channel's cells 1 to 7.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 1 Ri",
                Channel = 2,
                Order = 16,
                Guid = Guid.Parse("be0a6d89-f8c4-4e30-b832-c3c4892e5da6"),
                ValueUnitName = "Zelle 1 Ri",
                ValueUnit = "mOhm",
                OneAxisName = "Zelle 1-7 [Ri]",
                OneAxisGroup = 2,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 2 Ri",
                Channel = 2,
                Order = 17,
                Guid = Guid.Parse("b6273b72-037a-4abd-bbb5-b421e93500da"),
                ValueUnitName = "Zelle 2 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 3 Ri",
                Channel = 2,
                Order = 18,
                Guid = Guid.Parse("7b097704-4783-4184-8e4b-8547800f8f76"),
                ValueUnitName = "Zelle 3 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 4 Ri",
                Channel = 2,
                Order = 19,
                Guid = Guid.Parse("fb75851f-2046-4dc2-932b-55054f22212b"),
                ValueUnitName = "Zelle 4 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 5 Ri",
                Channel = 2,
                Order = 20,
                Guid = Guid.Parse("6e0a1035-1e9c-43d1-a720-478bc4440157"),
                ValueUnitName = "Zelle 5 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 6 Ri",
                Channel = 2,
                Order = 21,
                Guid = Guid.Parse("44577055-14b0-409a-9b56-64b09c09b528"),
                ValueUnitName = "Zelle 6 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 7 Ri",
                Channel = 2,
                Order = 22,
                Guid = Guid.Parse("65e72e6b-8d44-4ec8-b610-2d2569225b1e"),
                ValueUnitName = "Zelle 7 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 2,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            // Channel 2's pack Ri comes from slot 47 and is NULL before Ver50.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Pack Ri",
                Channel = 2,
                Order = 23,
                Guid = Guid.Parse("cef5d6b6-b020-41c9-a4e5-d3de7cbbd424"),
                ValueUnitName = "Pack Ri",
                ValueUnit = "mOhm",
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Resistance
            });
            // Channel 2's TCS comes from slot 46 and is NULL before Ver4X.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "TCS Ladung",
                Channel = 2,
                Order = 24,
                Guid = Guid.Parse("bd02e490-1f7b-49ff-af7e-e99f3da7ccb4"),
                ValueUnitName = "TCS Ladung",
                ValueUnit = "%",
                ValueSymbol = "%",
                TypeBase = SolsaFen.Device.SensorTypesBase.Size,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ChargeProcentage
            });
            // Channel 3 sensors describe the combined rows. These are written to table 2 only when
            // CheckValidLogData found the channels linked and channel 1's mode is above 0. Total
            // voltage is the sum of both channel voltages; for example, 25.2 V + 25.2 V = 50.4 V.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Spannung Ges",
                Channel = 3,
                Order = 1,
                Guid = Guid.Parse("3114f162-898c-4ebd-8539-b519566339d3"),
                ValueUnitName = "Spannung Ges",
                ValueUnit = "V",
                ValueSymbol = "U",
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.BatteryTotalVoltage
            });
            // Each K1/K2 pair shares an axis group, and only the first sensor of each pair carries
            // the axis name.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Spannung K1",
                Channel = 3,
                Order = 2,
                Guid = Guid.Parse("e8b1884f-528e-4518-831d-540384ecf9bc"),
                ValueUnitName = "Spannung K1",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Spannung",
                OneAxisGroup = 1,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Voltage
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Spannung K2",
                Channel = 3,
                Order = 3,
                Guid = Guid.Parse("db8cba6f-7ac8-4569-92ca-57e8c218b806"),
                ValueUnitName = "Spannung K2",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 1,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Voltage
            });
            // Total current is current_0 plus current_1; for example, 2.5 A + 2.4 A = 4.9 A.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Strom Ges",
                Channel = 3,
                Order = 4,
                Guid = Guid.Parse("ad0f1f56-e878-4e13-87f6-4f2d5c30615c"),
                ValueUnitName = "Strom Ges",
                ValueUnit = "A",
                ValueSymbol = "I",
                TypeBase = SolsaFen.Device.SensorTypesBase.LoadInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.BatteryTotalCurrent
            });
            // The channel 1 current written here is the same value as channel 1's own Strom
            // column.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Strom K1",
                Channel = 3,
                Order = 5,
                Guid = Guid.Parse("2ede7d7a-9295-4c4b-8627-b2f2e8d62376"),
                ValueUnitName = "Strom K1",
                ValueUnit = "A",
                ValueSymbol = "I",
                OneAxisName = "Strom",
                OneAxisGroup = 2,
                TypeBase = SolsaFen.Device.SensorTypesBase.LoadInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Current
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Strom K2",
                Channel = 3,
                Order = 6,
                Guid = Guid.Parse("c3152c3c-7a36-42a9-bf5e-0c772bd18dad"),
                ValueUnitName = "Strom K2",
                ValueUnit = "A",
                ValueSymbol = "I",
                OneAxisGroup = 2,
                TypeBase = SolsaFen.Device.SensorTypesBase.LoadInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Current
            });
            // Charges are not summed. Each channel's charge is written on its own, already scaled
            // by its own multiplier.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Ladung K1",
                Channel = 3,
                Order = 7,
                Guid = Guid.Parse("58ad7d13-7119-4ab6-bf8d-84281370fd18"),
                ValueUnitName = "Ladung K1",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                OneAxisName = "Ladung",
                OneAxisGroup = 3,
                TypeBase = SolsaFen.Device.SensorTypesBase.Size,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Charge
            });
            // Receives charge_1, including chargeMult1.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Ladung K2",
                Channel = 3,
                Order = 8,
                Guid = Guid.Parse("ee0f06d6-1167-4ca8-a47b-b23a3fa81bfd"),
                ValueUnitName = "Ladung K2",
                ValueUnit = "mAh",
                ValueSymbol = "Q",
                OneAxisGroup = 3,
                TypeBase = SolsaFen.Device.SensorTypesBase.Size,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Charge
            });
            // Total power is power_0 plus power_1, each being that channel's voltage times its
            // current.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Leistung Ges",
                Channel = 3,
                Order = 9,
                Guid = Guid.Parse("a76d428f-17ba-4f3a-9b35-551137be8740"),
                ValueUnitName = "Leistung Ges",
                ValueUnit = "W",
                ValueSymbol = "P",
                TypeBase = SolsaFen.Device.SensorTypesBase.PowerRate,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.BatteryTotalPower
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Leistung K1",
                Channel = 3,
                Order = 10,
                Guid = Guid.Parse("2b4ec64d-694d-47ce-aeb5-f065056ab47f"),
                ValueUnitName = "Leistung K1",
                ValueUnit = "W",
                ValueSymbol = "P",
                OneAxisName = "Leistung",
                OneAxisGroup = 4,
                TypeBase = SolsaFen.Device.SensorTypesBase.PowerRate,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Power
            });
            // Receives power_1 as computed for channel 2's own row.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Leistung K2",
                Channel = 3,
                Order = 11,
                Guid = Guid.Parse("fe9849f1-eb1f-43c3-a7bf-a24a9a953d9e"),
                ValueUnitName = "Leistung K2",
                ValueUnit = "W",
                ValueSymbol = "P",
                OneAxisGroup = 4,
                TypeBase = SolsaFen.Device.SensorTypesBase.PowerRate,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Power
            });
            // The two input voltages are written separately; there is no total for input values.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Spannung (In) K1",
                Channel = 3,
                Order = 12,
                Guid = Guid.Parse("814b5891-a5cc-4268-87ea-f15ba300841b"),
                ValueUnitName = "Spannung (In) K1",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Spannung (In)",
                OneAxisGroup = 5,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.InputVoltage
            });
            // Receives voltageIn_1, read from offsets[24].
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Spannung (In) K2",
                Channel = 3,
                Order = 13,
                Guid = Guid.Parse("44e36837-0055-4442-a6b8-95d1636caf37"),
                ValueUnitName = "Spannung (In) K2",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 5,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.InputVoltage
            });
            // NULL unless the frame is Ver58, as for the single channels.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Strom (In) K1",
                Channel = 3,
                Order = 14,
                Guid = Guid.Parse("66eceadd-8960-4cc0-8075-c6a62a1a5195"),
                ValueUnitName = "Strom (In) K1",
                ValueUnit = "A",
                ValueSymbol = "I",
                OneAxisName = "Strom (In)",
                OneAxisGroup = 6,
                TypeBase = SolsaFen.Device.SensorTypesBase.LoadInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.InputCurrent
            });
            // Receives currentIn_1, which stays null outside Ver58.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Strom (In) K2",
                Channel = 3,
                Order = 15,
                Guid = Guid.Parse("e773296f-1698-44e4-b12f-7a3e3bc4c535"),
                ValueUnitName = "Strom (In) K2",
                ValueUnit = "A",
                ValueSymbol = "I",
                OneAxisGroup = 6,
                TypeBase = SolsaFen.Device.SensorTypesBase.LoadInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.InputCurrent
            });
            // Temperatures of both channels are written side by side, each converted to °C in the
            // same way as for the single channels.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Temperatur K1",
                Channel = 3,
                Order = 16,
                Guid = Guid.Parse("1103c6c5-d309-454c-bc11-18c5274a7081"),
                ValueUnitName = "Temperatur K1",
                ValueUnit = "°C",
                ValueSymbol = "T",
                OneAxisName = "Temperatur",
                OneAxisGroup = 7,
                TypeBase = SolsaFen.Device.SensorTypesBase.HumidityTemperatureDewpoint,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Temperature
            });
            // Receives temperature_1.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Temperatur K2",
                Channel = 3,
                Order = 17,
                Guid = Guid.Parse("61aec553-ec01-4d75-ac7d-08afb6313b6f"),
                ValueUnitName = "Temperatur K2",
                ValueUnit = "°C",
                ValueSymbol = "T",
                OneAxisGroup = 7,
                TypeBase = SolsaFen.Device.SensorTypesBase.HumidityTemperatureDewpoint,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Temperature
            });
            // Zelle 1 to 7 take channel 1's cells and Zelle 8 to 14 take channel 2's cells 1 to 7,
            // in that order, so the 14 values cover the whole linked pack.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 1",
                Channel = 3,
                Order = 18,
                Guid = Guid.Parse("2401e6b4-ea96-4e0a-af91-d2d7ce4e34ed"),
                ValueUnitName = "Zelle 1",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisName = "Zelle 1-14 [V]",
                OneAxisGroup = 8,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 2",
                Channel = 3,
                Order = 19,
                Guid = Guid.Parse("ed45d756-6711-48a8-873c-af4396f69be6"),
                ValueUnitName = "Zelle 2",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 3",
                Channel = 3,
                Order = 20,
                Guid = Guid.Parse("4f8ef961-e473-4a67-adcd-955770f596c8"),
                ValueUnitName = "Zelle 3",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 4",
                Channel = 3,
                Order = 21,
                Guid = Guid.Parse("0e4a9b25-ecb6-4d74-a515-b8d2d7d40a0c"),
                ValueUnitName = "Zelle 4",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 5",
                Channel = 3,
                Order = 22,
                Guid = Guid.Parse("ffb7c871-f5ef-4b5c-954a-9dba859e9deb"),
                ValueUnitName = "Zelle 5",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 6",
                Channel = 3,
                Order = 23,
                Guid = Guid.Parse("0694176d-59fa-4db3-8aa9-15b20dd60243"),
                ValueUnitName = "Zelle 6",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 7",
                Channel = 3,
                Order = 24,
                Guid = Guid.Parse("f25a03cd-d8fd-427f-b495-da18c1ea1d4a"),
                ValueUnitName = "Zelle 7",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            // Zelle 8 is filled from cell1_1, the first cell of channel 2.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 8",
                Channel = 3,
                Order = 25,
                Guid = Guid.Parse("bf8baff9-22cf-4780-8dd1-b9450704f5f5"),
                ValueUnitName = "Zelle 8",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            // Zelle 9 is channel 2's second cell, cell2_1.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 9",
                Channel = 3,
                Order = 26,
                Guid = Guid.Parse("e1977c11-c117-46c3-b0db-3740e3fd5294"),
                ValueUnitName = "Zelle 9",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 10",
                Channel = 3,
                Order = 27,
                Guid = Guid.Parse("86ed7d72-d82d-4ca1-b0de-ce69dc5faa7b"),
                ValueUnitName = "Zelle 10",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 11",
                Channel = 3,
                Order = 28,
                Guid = Guid.Parse("64d12768-adf5-45c7-ac46-6ce4e9c4e6b9"),
                ValueUnitName = "Zelle 11",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 12",
                Channel = 3,
                Order = 29,
                Guid = Guid.Parse("52a45911-a97e-4119-94cb-17c5e395a1b2"),
                ValueUnitName = "Zelle 12",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 13",
                Channel = 3,
                Order = 30,
                Guid = Guid.Parse("0925254e-97c5-4a2f-b434-adfbb82849d4"),
                ValueUnitName = "Zelle 13",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 14",
                Channel = 3,
                Order = 31,
                Guid = Guid.Parse("d93c2392-6b85-48e8-a003-386ef94db98e"),
                ValueUnitName = "Zelle 14",
                ValueUnit = "V",
                ValueSymbol = "U",
                OneAxisGroup = 8,
                TypeBase = SolsaFen.Device.SensorTypesBase.BatteryPackInformation,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.VoltageSingleCell
            });
            // Ri values 1 to 14 come from cell1R to cell14R. Only Ver58 frames fill them, so other
            // layouts write NULL in all 14 columns.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 1 Ri",
                Channel = 3,
                Order = 32,
                Guid = Guid.Parse("73737fc6-c071-4c11-9401-0308f36999d1"),
                ValueUnitName = "Zelle 1 Ri",
                ValueUnit = "mOhm",
                OneAxisName = "Zelle 1-14 [Ri]",
                OneAxisGroup = 9,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 2 Ri",
                Channel = 3,
                Order = 33,
                Guid = Guid.Parse("c9e86b5a-ea75-4d05-aa89-10029a30ead0"),
                ValueUnitName = "Zelle 2 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 3 Ri",
                Channel = 3,
                Order = 34,
                Guid = Guid.Parse("61499c1d-0231-412c-81a2-e1ac242a0e7b"),
                ValueUnitName = "Zelle 3 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 4 Ri",
                Channel = 3,
                Order = 35,
                Guid = Guid.Parse("d9a45413-0896-4ac8-b607-dd88b98cba93"),
                ValueUnitName = "Zelle 4 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 5 Ri",
                Channel = 3,
                Order = 36,
                Guid = Guid.Parse("088ffd2b-502c-4adc-99a2-484c602cacfd"),
                ValueUnitName = "Zelle 5 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 6 Ri",
                Channel = 3,
                Order = 37,
                Guid = Guid.Parse("8b62a4e0-06ef-4778-942e-15ce665738a1"),
                ValueUnitName = "Zelle 6 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 7 Ri",
                Channel = 3,
                Order = 38,
                Guid = Guid.Parse("9b06be8c-dc70-4c79-aab9-938db81de9bd"),
                ValueUnitName = "Zelle 7 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            // Zelle 8 Ri is cell8R, the first cell resistance of channel 2.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 8 Ri",
                Channel = 3,
                Order = 39,
                Guid = Guid.Parse("bfe8c17f-3c73-4b86-a85a-92880a898aa9"),
                ValueUnitName = "Zelle 8 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            // Zelle 9 Ri is cell9R, channel 2's second cell resistance.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 9 Ri",
                Channel = 3,
                Order = 40,
                Guid = Guid.Parse("de0aa484-ccda-4200-8bb7-2c0774c8ce2b"),
                ValueUnitName = "Zelle 9 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 10 Ri",
                Channel = 3,
                Order = 41,
                Guid = Guid.Parse("483d2252-fc03-45ed-92dc-f82529153cb9"),
                ValueUnitName = "Zelle 10 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 11 Ri",
                Channel = 3,
                Order = 42,
                Guid = Guid.Parse("006ce9ef-df55-41e2-af1d-eea687babb8c"),
                ValueUnitName = "Zelle 11 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 12 Ri",
                Channel = 3,
                Order = 43,
                Guid = Guid.Parse("f7101ba0-af85-4a05-9953-0afc2b4a4eb5"),
                ValueUnitName = "Zelle 12 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 13 Ri",
                Channel = 3,
                Order = 44,
                Guid = Guid.Parse("defa2142-3146-4882-bfb4-9886e9859f70"),
                ValueUnitName = "Zelle 13 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Zelle 14 Ri",
                Channel = 3,
                Order = 45,
                Guid = Guid.Parse("d383d3f4-72bd-457d-9737-723756bbd02d"),
                ValueUnitName = "Zelle 14 Ri",
                ValueUnit = "mOhm",
                OneAxisGroup = 9,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ResistanceSingleCell
            });
            // Receives packR_0 and, in the next sensor, packR_1. Both are NULL before Ver50.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Pack Ri K1",
                Channel = 3,
                Order = 46,
                Guid = Guid.Parse("9e1220d1-1d4c-4cc2-adc4-8fa82cd400cc"),
                ValueUnitName = "Pack Ri K1",
                ValueUnit = "mOhm",
                OneAxisName = "Pack Ri",
                OneAxisGroup = 10,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Resistance
            });
            // Receives packR_1 from slot 47.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "Pack Ri K2",
                Channel = 3,
                Order = 47,
                Guid = Guid.Parse("ec8ed9d3-3965-4cdc-aea0-b04b58bdb4ef"),
                ValueUnitName = "Pack Ri K2",
                ValueUnit = "mOhm",
                OneAxisGroup = 10,
                TypeBase = SolsaFen.Device.SensorTypesBase.ElectricalResistance,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.Resistance
            });
            // Receives tcs_0 and, in the next sensor, tcs_1. Both are NULL before Ver4X.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "TCS Ladung K1",
                Channel = 3,
                Order = 48,
                Guid = Guid.Parse("fb361a1a-d30a-493a-92e5-7980dd469471"),
                ValueUnitName = "TCS Ladung K1",
                ValueUnit = "%",
                ValueSymbol = "%",
                OneAxisName = "TCS Ladung",
                OneAxisGroup = 11,
                TypeBase = SolsaFen.Device.SensorTypesBase.Size,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ChargeProcentage
            });
            // Receives tcs_1 from slot 46, the last of the 49 combined values before the break
            // columns.
            Sensors.Add(new SolsaFen.Device.Sensor()
            {
                Title = "TCS Ladung K2",
                Channel = 3,
                Order = 49,
                Guid = Guid.Parse("ed550416-edaf-4f50-a6d6-b9ff46c2fbcc"),
                ValueUnitName = "TCS Ladung K2",
                ValueUnit = "%",
                ValueSymbol = "%",
                OneAxisGroup = 11,
                TypeBase = SolsaFen.Device.SensorTypesBase.Size,
                TypeDetail = SolsaFen.Device.SensorTypesDetail.ChargeProcentage
            });


            //serial port connection is available ==> add as possible source (more sources can be added)
            //1. DsCore source
            var src_serial = new SyleNo.DsSerial()
            {
                Baudrate = 9600,
                DataBits = 8,
                Parity = Parity.None,
                StopBits = StopBits.One,
                DataProcessorType = SyleNo.DataProcessorTypes.Streaming,
                Encoding = Encoding.GetEncoding(1252)
            };

            // Enumerating ports is optional, so the object can be built without touching the
            // hardware.
            if (enumSource)
                src_serial.UpdateDevices(true, false);

            // Sources[0] becomes SourceUsed once this list is filled, so this serial source is the
            // default. When enumSource was true, UpdateDevices has already run on it above.
            Sources.Add(src_serial);

            //2. DsCore source with Linux Serial
            var src_serial_linux = new SyleNo.DsSerialLinux()
            {
                Serial =
                {
                    BaudRate = 9600,
                    DataBits = 8,
                    Parity = Parity.None,
                    StopBits = StopBits.One
                },
                DataProcessorType = SyleNo.DataProcessorTypes.Streaming,
                Encoding = Encoding.GetEncoding(1252)
            };

            // The second source has the same line settings, configured through its Serial member,
            // and is not enumerated here. The three-entry DatasetChange and DatasetName lists
            // added below provide indices 0 to 2, one per channel, which CheckDatasetChange,
            // GetDatasetName and ConvertGraphicData index directly.
            Sources.Add(src_serial_linux);

            //sets the current source (for first initialization)
            SourceUsed = Sources[0];

            //dataset changed (uses external file)
            DatasetChange.AddRange(new bool[3]);

            //dataset change names
            DatasetName.AddRange(new string[3]);

            //setting up the required db structures
            CreateDataToMultiSql();

        }

        /// <summary>
        /// Returns true for every file, so no file is filtered out before processing.
        /// </summary>
        public override bool PreCheckFile(string file)
        {
            // true: Weiterverarbeitung der Datei (gleicher Parameter)
            // false: Datei wird nicht weiterverarbeitet.
            return true;
        }

        /// <summary>
        /// Returns true with no setup, so start-up always reports success.
        /// </summary>
        public override bool ActionAfterStart()
        {
            //Initialisation after start.
            return true;
        }

        /// <summary>
        /// Does nothing before stopping.
        /// </summary>
        public override void ActionBeforeStop()
        {
        }

        /// <summary>
        /// This must list columns in the same order as the value strings built in
        /// ConvertGraphicData for the same channel. Column names equal the sensor titles defined in
        /// the constructor.
        /// </summary>
        public override void CreateDbMultiInsertStart(int channelId)
        {
            // Builds the fixed prefix of a multi-row INSERT for one table. ConvertGraphicData
            // later adds the rows through the same DbDataMultiInsert entry.
            StringBuilder sb = new StringBuilder();
            // channelId selects the table name from DbDataTableList: 0 and 1 are the separate
            // channels and 2 is the combined one.
            sb.Append("INSERT INTO " + DbDataTableList[channelId]);
            // Date is always the first column. Each row's first value comes from AddTimeValue, and
            // the value strings built later start with a comma so that they follow it.
            sb.Append(" (`Date`,");
            // Only the ids 0, 1 and 2 add sensor columns.
            switch (channelId)
            {
                // Lists 23 sensor columns: seven pack values, seven cell voltages, seven cell Ri
                // values, pack Ri and TCS. That is the same count and order that sb_0 appends.
                case 0:
                    sb.Append("`Spannung`,`Strom`,`Ladung`,`Leistung`,`Spannung (In)`,`Strom (In)`,`Temperatur`,");
                    sb.Append("`Zelle 1`,`Zelle 2`,`Zelle 3`,`Zelle 4`,`Zelle 5`,`Zelle 6`,`Zelle 7`,");
                    sb.Append("`Zelle 1 Ri`,`Zelle 2 Ri`,`Zelle 3 Ri`,`Zelle 4 Ri`,`Zelle 5 Ri`,`Zelle 6 Ri`,`Zelle 7 Ri`,");
                    sb.Append("`Pack Ri`,`TCS Ladung`");
                    break;

                // Identical to case 0, because channel 2 writes to its own table with the same
                // column names.
                case 1:
                    sb.Append("`Spannung`,`Strom`,`Ladung`,`Leistung`,`Spannung (In)`,`Strom (In)`,`Temperatur`,");
                    sb.Append("`Zelle 1`,`Zelle 2`,`Zelle 3`,`Zelle 4`,`Zelle 5`,`Zelle 6`,`Zelle 7`,");
                    sb.Append("`Zelle 1 Ri`,`Zelle 2 Ri`,`Zelle 3 Ri`,`Zelle 4 Ri`,`Zelle 5 Ri`,`Zelle 6 Ri`,`Zelle 7 Ri`,");
                    sb.Append("`Pack Ri`,`TCS Ladung`");
                    break;

                // Lists 49 sensor columns: 17 totals and K1/K2 pairs, 14 cells, 14 cell Ri values,
                // two pack Ri and two TCS. This matches sb_C value by value.
                case 2:
                    sb.Append("`Spannung Ges`,`Spannung K1`,`Spannung K2`,`Strom Ges`,`Strom K1`,`Strom K2`,");
                    sb.Append("`Ladung K1`,`Ladung K2`,`Leistung Ges`,`Leistung K1`,`Leistung K2`,`Spannung (In) K1`,`Spannung (In) K2`,");
                    sb.Append("`Strom (In) K1`,`Strom (In) K2`,`Temperatur K1`,`Temperatur K2`,");
                    sb.Append("`Zelle 1`,`Zelle 2`,`Zelle 3`,`Zelle 4`,`Zelle 5`,`Zelle 6`,`Zelle 7`,`Zelle 8`,`Zelle 9`,`Zelle 10`,`Zelle 11`,`Zelle 12`,`Zelle 13`,`Zelle 14`,");
                    sb.Append("`Zelle 1 Ri`,`Zelle 2 Ri`,`Zelle 3 Ri`,`Zelle 4 Ri`,`Zelle 5 Ri`,`Zelle 6 Ri`,`Zelle 7 Ri`,`Zelle 8 Ri`,`Zelle 9 Ri`,`Zelle 10 Ri`,`Zelle 11 Ri`,`Zelle 12 Ri`,`Zelle 13 Ri`,`Zelle 14 Ri`,");
                    sb.Append("`Pack Ri K1`,`Pack Ri K2`,`TCS Ladung K1`,`TCS Ladung K2`");
                    break;
            }

            // Break and BreakName close every row, so the builders in ConvertGraphicData must
            // always append a value for both.
            sb.Append(",`Break`,`BreakName`) VALUES ");

            // Passes the finished prefix to the table's multi-insert, which ConvertGraphicData
            // extends row by row with AddTimeValue and AddValues.
            DbDataMultiInsert[channelId].Begin(sb.ToString());
        }

        /// <summary>
        /// Empty, so this driver sends no request on a timer.
        /// </summary>
        public override void RequireDataWithTimer(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Runs first for each frame and only classifies it; the Protocol it sets is then read by
        /// CheckValidData, CheckValidLogData and ConvertGraphicData. Apart from removing ACK
        /// characters, it leaves the frame text unchanged. Positions count the leading form feed as
        /// character 0.
        /// </summary>
        public override void HandleRawData(DataPackage dataPackage)
        {
            // A match means the frame holds some character other than hex digits, whitespace, CR,
            // form feed or ACK (0x06). Only frames made purely of those characters get a protocol;
            // anything else is marked Unknown and later rejected by CheckValidData.
            if (!Regex.Match(dataPackage.DataString, "[^0-9a-fA-F\\s\\r\\f\\x06]+").Success)
            {
                // ACK characters are removed before the length test and all offset parsing. Every
                // fixed position used later assumes they are gone, so removing this shifts every
                // field.
                dataPackage.DataString = dataPackage.DataString.Replace(((char)6).ToString(CultureInfo.InvariantCulture), string.Empty);
                // Reset on every frame, so a frame that matches no rule below never inherits the
                // protocol of the previous frame.
                Protocol = ProtocolType.Unknown;
                // Only the oldest format separates its fields with spaces, and it is exactly 163
                // characters long. Newer formats are contiguous hex and carry a version word
                // instead.
                if (dataPackage.DataString.Contains(" ") && dataPackage.DataString.Length == 163)
                {
                    // Old frames skip the version word lookup entirely.
                    Protocol = ProtocolType.Old;
                }
                else
                {
                    // The 4-digit hex word at position 11 selects the layout. For example, "0038"
                    // is 0x38, which falls in 0x37..0x39 and gives Ver55. A string shorter than
                    // 15 characters has header 0 and stays Unknown.
                    int header = dataPackage.DataString.Length < 15 ? 0 : Int32.Parse(dataPackage.DataString.Substring(11, 4), NumberStyles.HexNumber);
                    // The ranges are checked independently. Values that no rule covers (0x31, 0x3C
                    // and above, below 0x20) leave Protocol as Unknown.
                    if (header == 0x20) Protocol = ProtocolType.Ver32;
                    // These bounds decide which offset table in ConvertGraphicData is used. Moving
                    // a boundary re-maps every value read from frames of that firmware.
                    if (header >= 0x21 && header < 0x28) Protocol = ProtocolType.Ver33;
                    // Each test covers its own range, so at most one matches and the order of
                    // these tests does not change the result. For example, a version word of 002A
                    // is 0x2A = 42 and gives Ver4X.
                    if (header >= 0x28 && header < 0x31) Protocol = ProtocolType.Ver4X;
                    // For example, 0034 is 0x34 and falls in 0x32 to 0x36, giving Ver50.
                    if (header >= 0x32 && header < 0x37) Protocol = ProtocolType.Ver50;
                    if (header >= 0x37 && header < 0x3A) Protocol = ProtocolType.Ver55;
                    // 003A and 003B are the only words that give Ver58.
                    if (header >= 0x3A && header < 0x3C) Protocol = ProtocolType.Ver58;
                }
            }
            else
            {
                // Non-hex content cannot be parsed at fixed positions, so the frame is forced to
                // Unknown.
                Protocol = ProtocolType.Unknown;
            }
        }

        /// <summary>
        /// Runs on the same frame after HandleRawData. For example, a 176-character frame that
        /// starts with a form feed and ends with CR still fails when its version word is 0x31,
        /// because Protocol is then Unknown.
        /// </summary>
        public override bool CheckValidData(DataPackage dataPackage)
        {
            // These are the only frame lengths accepted after ACK removal. 163 is the Old layout;
            // the others are the hex layouts. A new firmware length must be added here as well as
            // in HandleRawData.
            int[] sizes = { 163, 172, 176, 180, 212, 220, 284 };
            // This relies on Protocol as last set by HandleRawData for this frame. A frame must
            // begin with form feed (0x0C) and end with CR.
            Boolean valid = sizes.Contains(dataPackage.DataString.Length) && dataPackage.DataString.StartsWith("\x0C") && dataPackage.DataString.EndsWith("\r") && Protocol != ProtocolType.Unknown;

            if (valid)
            {
                // The Old layout may contain whitespace between fields. All other layouts must be
                // pure hex plus CR, form feed and ACK, so a stray space rejects them.
                if (dataPackage.DataString.Length == 163)
                    valid = !Regex.Match(dataPackage.DataString, "[^0-9a-fA-F\\s\\r\\f\\x06]+").Success;
                else
                    valid = !Regex.Match(dataPackage.DataString, "[^0-9a-fA-F\\r\\f\\x06]+").Success;
            }
            // The warning does not say which test failed; HandleInvalidData logs the whole frame
            // text.
            if (!valid)
                Logger.Device.LogWarning("Hyp14s - CheckValidData = false");
            return valid;
        }

        /// <summary>
        /// Empty, as are ExtendDatabase and SensorReconfig below; the sensor set stays as defined
        /// in the constructor.
        /// </summary>
        public override void HandleHeaderLine(DataPackage dataPackage)
        {
        }
        public override void ExtendDatabase(DataPackage dataPackage)
        {
        }
        public override void SensorReconfig(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Reads mode, status and cycle of both channels into the akt arrays and decides Networked.
        /// CheckDatasetChange, GetDatasetName and ConvertGraphicData use these values, so this must
        /// run on a frame before them.
        /// </summary>
        public override bool CheckValidLogData(DataPackage dataPackage)
        {
            // A frame is logged only if at least one channel is in mode 1, 2, 7 or 8 (Charge,
            // Discharge, Balancing, Store in GetName). Mode 5 (Finished) is accepted only by
            // CheckDatasetChange.
            int[] validModes = { 1, 2, 7, 8 };
            // Recomputed for every frame, so the linked state can switch between frames and decide
            // which table the next row goes to.
            Networked = false;

            // Each case reads three words per channel at positions specific to the layout, then
            // sets Networked either by inference or from the link flag.
            switch (Protocol)
            {
                // Logs the four characters where the version word would be, to help identify
                // frames from new firmware.
                case ProtocolType.Unknown:
                    // Unknown frames stop here before any fixed-offset parsing is attempted.
                    Logger.Device.LogWarning("Unknown Protocol Type : " + dataPackage.DataString.Substring(11, 4));
                    return false;

                // In the Old layout, input voltage occupies positions 7 to 10 with a space at 11.
                // Mode is at 12-13, status at 15-16 and cycle at 18-19, and output voltage starts
                // at 21, as in ConvertGraphicData's Old table.
                case ProtocolType.Old:
                    // The Old layout stores mode, status and cycle as 2-digit hex fields separated
                    // by single spaces (positions 12, 15, 18). Channel 2's block starts at 87.
                    aktOpMode[0] = Int32.Parse(dataPackage.DataString.Substring(12, 2), NumberStyles.HexNumber);
                    aktStatus[0] = Int32.Parse(dataPackage.DataString.Substring(15, 2), NumberStyles.HexNumber);
                    aktCycle[0] = Int32.Parse(dataPackage.DataString.Substring(18, 2), NumberStyles.HexNumber);

                    // Channel 2 repeats the pattern: input voltage at 82, mode at 87, status at
                    // 90, cycle at 93, and output voltage at 96.
                    aktOpMode[1] = Int32.Parse(dataPackage.DataString.Substring(87, 2), NumberStyles.HexNumber);
                    aktStatus[1] = Int32.Parse(dataPackage.DataString.Substring(90, 2), NumberStyles.HexNumber);
                    aktCycle[1] = Int32.Parse(dataPackage.DataString.Substring(93, 2), NumberStyles.HexNumber);

                    // The Old and Ver32 layouts have no link flag. Linking is inferred when both
                    // channels charge or discharge with status 4, which GetName labels "SYNC
                    // Mode".
                    Networked = (aktOpMode[0] == 1 || aktOpMode[0] == 2) && (aktOpMode[1] == 1 || aktOpMode[1] == 2) && aktStatus[0] == 4 && aktStatus[1] == 4;
                    break;

                case ProtocolType.Ver32:
                    // From Ver32 on, every field is a 4-digit hex word. Each channel's
                    // mode/status/cycle triple is consecutive: offset, offset+4, offset+8.
                    aktOpMode[0] = Int32.Parse(dataPackage.DataString.Substring(23, 4), NumberStyles.HexNumber);
                    aktStatus[0] = Int32.Parse(dataPackage.DataString.Substring(27, 4), NumberStyles.HexNumber);
                    aktCycle[0] = Int32.Parse(dataPackage.DataString.Substring(31, 4), NumberStyles.HexNumber);

                    // Channel 2's mode word directly follows its input voltage word at offsets[24]
                    // = 91, so it is read at 95.
                    aktOpMode[1] = Int32.Parse(dataPackage.DataString.Substring(95, 4), NumberStyles.HexNumber);
                    aktStatus[1] = Int32.Parse(dataPackage.DataString.Substring(99, 4), NumberStyles.HexNumber);
                    aktCycle[1] = Int32.Parse(dataPackage.DataString.Substring(103, 4), NumberStyles.HexNumber);

                    // Uses the same inference as the Old layout: both channels in mode 1 or 2, and
                    // both with status 4.
                    Networked = (aktOpMode[0] == 1 || aktOpMode[0] == 2) && (aktOpMode[1] == 1 || aktOpMode[1] == 2) && aktStatus[0] == 4 && aktStatus[1] == 4;
                    break;

                case ProtocolType.Ver33:
                    // Channel 1's block starts at 23 instead of 19, because the link flag occupies
                    // positions 19 to 22. Input voltage is at 23, and mode follows at 27.
                    aktOpMode[0] = Int32.Parse(dataPackage.DataString.Substring(27, 4), NumberStyles.HexNumber);
                    aktStatus[0] = Int32.Parse(dataPackage.DataString.Substring(31, 4), NumberStyles.HexNumber);
                    aktCycle[0] = Int32.Parse(dataPackage.DataString.Substring(35, 4), NumberStyles.HexNumber);

                    // Channel 2's input voltage is at 95, so its mode is at 99.
                    aktOpMode[1] = Int32.Parse(dataPackage.DataString.Substring(99, 4), NumberStyles.HexNumber);
                    aktStatus[1] = Int32.Parse(dataPackage.DataString.Substring(103, 4), NumberStyles.HexNumber);
                    aktCycle[1] = Int32.Parse(dataPackage.DataString.Substring(107, 4), NumberStyles.HexNumber);

                    // Ver33 and later carry an explicit link flag at position 19. Only the value 1
                    // counts as linked.
                    Networked = Int32.Parse(dataPackage.DataString.Substring(19, 4), NumberStyles.HexNumber) == 1;
                    break;

                // Channel 1 is read at the same positions as in Ver33. Only channel 2 moves, four
                // characters later, because channel 1's TCS word now sits at 95.
                case ProtocolType.Ver4X:
                    aktOpMode[0] = Int32.Parse(dataPackage.DataString.Substring(27, 4), NumberStyles.HexNumber);
                    aktStatus[0] = Int32.Parse(dataPackage.DataString.Substring(31, 4), NumberStyles.HexNumber);
                    aktCycle[0] = Int32.Parse(dataPackage.DataString.Substring(35, 4), NumberStyles.HexNumber);

                    // Channel 2's block moves with each firmware, because fields were added to
                    // channel 1. These offsets must stay consistent with the tables in
                    // ConvertGraphicData.
                    aktOpMode[1] = Int32.Parse(dataPackage.DataString.Substring(103, 4), NumberStyles.HexNumber);
                    aktStatus[1] = Int32.Parse(dataPackage.DataString.Substring(107, 4), NumberStyles.HexNumber);
                    aktCycle[1] = Int32.Parse(dataPackage.DataString.Substring(111, 4), NumberStyles.HexNumber);

                    Networked = Int32.Parse(dataPackage.DataString.Substring(19, 4), NumberStyles.HexNumber) == 1;
                    break;

                // Channel 1 is unchanged. Channel 2's input voltage moves to 115 and its mode to
                // 119, behind channel 1's TCS at 95 and pack Ri at 99.
                case ProtocolType.Ver50:
                    aktOpMode[0] = Int32.Parse(dataPackage.DataString.Substring(27, 4), NumberStyles.HexNumber);
                    aktStatus[0] = Int32.Parse(dataPackage.DataString.Substring(31, 4), NumberStyles.HexNumber);
                    aktCycle[0] = Int32.Parse(dataPackage.DataString.Substring(35, 4), NumberStyles.HexNumber);

                    aktOpMode[1] = Int32.Parse(dataPackage.DataString.Substring(119, 4), NumberStyles.HexNumber);
                    aktStatus[1] = Int32.Parse(dataPackage.DataString.Substring(123, 4), NumberStyles.HexNumber);
                    aktCycle[1] = Int32.Parse(dataPackage.DataString.Substring(127, 4), NumberStyles.HexNumber);

                    Networked = Int32.Parse(dataPackage.DataString.Substring(19, 4), NumberStyles.HexNumber) == 1;
                    break;

                // Channel 1's mode, status and cycle stay at 27, 31 and 35. Channel 2 is four
                // characters later than in Ver50, as is everything after channel 1's charge word,
                // because the flag word at 55 now sits there.
                case ProtocolType.Ver55:
                    aktOpMode[0] = Int32.Parse(dataPackage.DataString.Substring(27, 4), NumberStyles.HexNumber);
                    aktStatus[0] = Int32.Parse(dataPackage.DataString.Substring(31, 4), NumberStyles.HexNumber);
                    aktCycle[0] = Int32.Parse(dataPackage.DataString.Substring(35, 4), NumberStyles.HexNumber);

                    aktOpMode[1] = Int32.Parse(dataPackage.DataString.Substring(123, 4), NumberStyles.HexNumber);
                    aktStatus[1] = Int32.Parse(dataPackage.DataString.Substring(127, 4), NumberStyles.HexNumber);
                    aktCycle[1] = Int32.Parse(dataPackage.DataString.Substring(131, 4), NumberStyles.HexNumber);

                    Networked = Int32.Parse(dataPackage.DataString.Substring(19, 4), NumberStyles.HexNumber) == 1;
                    break;

                case ProtocolType.Ver58:
                    // In Ver58, channel 1's block starts four characters later than in earlier hex
                    // layouts, because another word precedes it (offsets[1] in
                    // ConvertGraphicData).
                    aktOpMode[0] = Int32.Parse(dataPackage.DataString.Substring(31, 4), NumberStyles.HexNumber);
                    aktStatus[0] = Int32.Parse(dataPackage.DataString.Substring(35, 4), NumberStyles.HexNumber);
                    aktCycle[0] = Int32.Parse(dataPackage.DataString.Substring(39, 4), NumberStyles.HexNumber);

                    // Channel 2's input voltage at 151 and input current at 155 come before its
                    // mode word at 159.
                    aktOpMode[1] = Int32.Parse(dataPackage.DataString.Substring(159, 4), NumberStyles.HexNumber);
                    aktStatus[1] = Int32.Parse(dataPackage.DataString.Substring(163, 4), NumberStyles.HexNumber);
                    aktCycle[1] = Int32.Parse(dataPackage.DataString.Substring(167, 4), NumberStyles.HexNumber);

                    Networked = Int32.Parse(dataPackage.DataString.Substring(19, 4), NumberStyles.HexNumber) == 1;
                    break;
            }

            // Either channel being active is enough. When only one is active, ConvertGraphicData
            // still writes a row only for a channel whose mode is above 0.
            Boolean valid = validModes.Contains(aktOpMode[0]) || validModes.Contains(aktOpMode[1]);

            // For example, channel 1 in mode 5 with channel 2 in mode 0 gives false, so the frame
            // is not logged.
            if (!valid)
                Logger.Device.LogWarning("Hyp14s - CheckValidLogData = false");
            return valid;
        }

        public override void PreConvert(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Decides for each channel whether this frame starts a new dataset and stores the flags in
        /// DatasetChange, where GetDatasetName and ConvertGraphicData read them. It then saves this
        /// frame's values as the previous ones.
        /// </summary>
        public override bool CheckDatasetChange(DataPackage dataPackage)
        {
            // Mode 5 (Finished) is included here, so a session's end state opens its own named
            // dataset. Balancing (7) is logged but never starts a new dataset.
            int[] validModes = { 1, 2, 5, 8 };

            bool change = false;
            // When not linked, channels 1 and 2 are tracked independently. When linked, only
            // channel 1's state drives the combined dataset 3.
            if (!Networked)
            {
                // A channel whose mode is not listed never starts a dataset, so its flag ends
                // false.
                if (validModes.Contains(aktOpMode[0]))
                {
                    // A new dataset starts when none has been named yet, when mode, status or
                    // cycle differ from the previous frame, or after more than 10 s without a
                    // processed frame. For example, a 12 s gap splits one charge into two
                    // datasets.
                    change = DatasetName[0] == null || aktOpMode[0] != lastOpMode[0] || aktStatus[0] != lastStatus[0] || aktCycle[0] != lastCycle[0] || DateTime.Now.Subtract(lastOkData[0]).TotalSeconds > 10;
                    if (change)
                        Logger.Device.LogVerbose("Hyp14s - New Dataset on Channel 1");
                }

                // Always written, so a channel in a non-listed mode clears its flag. This stops a
                // previous "new dataset" marker from repeating.
                DatasetChange[0] = change;

                // Reset before channel 2's test, so channel 1's result cannot carry over into
                // DatasetChange[1].
                change = false;
                if (validModes.Contains(aktOpMode[1]))
                {
                    // Same rule as for channel 1, using index 1 of each array. For example, a
                    // cycle count going from 1 to 2 while mode and status stay the same still
                    // starts a dataset.
                    change = DatasetName[1] == null || aktOpMode[1] != lastOpMode[1] || aktStatus[1] != lastStatus[1] || aktCycle[1] != lastCycle[1] || DateTime.Now.Subtract(lastOkData[1]).TotalSeconds > 10;
                    if (change)
                        Logger.Device.LogVerbose("Hyp14s - New Dataset on Channel 2");
                }

                DatasetChange[1] = change;
            }
            else
            {
               // For example, a linked pair moving from Charge (1) to Finished (5) differs in
               // mode, so a new combined dataset is flagged.
               if (validModes.Contains(aktOpMode[0]))
               {
                   // DatasetName[2] belongs to the combined channel. The linked session is keyed
                   // on channel 1's mode, status and cycle only.
                   change = DatasetName[2] == null || aktOpMode[0] != lastOpMode[0] || aktStatus[0] != lastStatus[0] || aktCycle[0] != lastCycle[0] || DateTime.Now.Subtract(lastOkData[0]).TotalSeconds > 10;
                    if (change)
                        Logger.Device.LogVerbose("Hyp14s - New Dataset on Channel 3");
               }

                // Only entry 2 is assigned in this branch; entries 0 and 1 keep the values from
                // the last unlinked frame.
                DatasetChange[2] = change;
            }

            // The previous values are updated after comparison and regardless of which branch ran.
            // This means switching between linked and unlinked compares against the last frame,
            // whatever its channel use.
            lastOpMode[0] = aktOpMode[0];
            lastOpMode[1] = aktOpMode[1];
            lastStatus[0] = aktStatus[0];
            lastStatus[1] = aktStatus[1];
            lastCycle[0] = aktCycle[0];
            lastCycle[1] = aktCycle[1];
            // Both timestamps are refreshed on every call, even for a channel in an inactive mode.
            // The 10 s gap therefore measures time since any frame reached this point, not since
            // that channel was active.
            lastOkData[0] = DateTime.Now;
            lastOkData[1] = DateTime.Now;

            // True if any of the three channels starts a new dataset; GetDatasetName then names
            // only the flagged ones.
            return DatasetChange[0] || DatasetChange[1] || DatasetChange[2];
        }

        /// <summary>
        /// This builds a readable label from the mode and status codes. Unlisted codes still
        /// produce a name that contains the raw number, so dataset naming never fails on new
        /// firmware codes.
        /// </summary>
        private string GetName(int mode, int status)
        {
            // Every branch of the switch assigns name, so the result is never null.
            string name;
            // For example, mode 1 with status 4 gives "Charge SYNC Mode", and mode 9 gives
            // "UNKNOWN MODE : 9" whatever the status.
            switch (mode)
            {
                // Mode 0 knows statuses 0 and 1; for example, status 1 gives "No Operation Key
                // stop".
                case 0:
                    name = "No Operation";
                    switch (status)
                    {
                        case 0:
                            name += " Auto finihed";
                            break;
                        case 1:
                            name += " Key stop";
                            break;
                        // For example, mode 0 with status 7 gives "No Operation UNKNWON STATUS :
                        // 7".
                        default:
                            name += " UNKNWON STATUS : " + status;
                            break;
                    }
                    break;

                // Charge knows statuses 0 to 5; for example, status 2 gives "Charge Linear".
                case 1:
                    name = "Charge";
                    switch (status)
                    {
                        case 0:
                            name += " Automatic";
                            break;
                        case 1:
                            name += " Normal";
                            break;
                        case 2:
                            name += " Linear";
                            break;
                        case 3:
                            name += " Solo";
                            break;
                        case 4:
                            name += " SYNC Mode";
                            break;
                        case 5:
                            name += " CVCC";
                            break;
                        default:
                            name += " UNKNWON STATUS : " + status;
                            break;
                    }
                    break;

                // Discharge knows statuses 0 to 4, so status 5 reaches the default branch, unlike
                // in Charge.
                case 2:
                    name = "Discharge";
                    switch (status)
                    {
                        case 0:
                            name += " Automatic";
                            break;
                        case 1:
                            name += " Normal";
                            break;
                        case 2:
                            name += " Linear";
                            break;
                        case 3:
                            name += " Solo";
                            break;
                        case 4:
                            name += " SYNC Mode";
                            break;
                        default:
                            name += " UNKNWON STATUS : " + status;
                            break;
                    }
                    break;

                // Modes 3, 4, 7 and 8 ignore the status value.
                case 3:
                    name = "Delay time";
                    break;

                case 4:
                    name = "Pause time (charger too hot)";
                    break;

                // Finished knows statuses 0 to 8; for example, status 2 gives "Finished CCCV
                // Full".
                case 5:
                    name = "Finished";
                    switch (status)
                    {
                        case 0:
                            name += " Delta-peak";
                            break;
                        case 1:
                            name += " Zero delta-peak";
                            break;
                        case 2:
                            name += " CCCV Full";
                            break;
                        case 3:
                            name += " Cut-off discharge";
                            break;
                        case 4:
                            name += " Temp";
                            break;
                        case 5:
                            name += " Max cap";
                            break;
                        case 6:
                            name += " Flat limited";
                            break;
                        case 7:
                            name += " Time limited";
                            break;
                        case 8:
                            name += " Charge rate";
                            break;
                        default:
                            name += " UNKNWON STATUS : " + status;
                            break;
                    }
                    break;

                // Error knows statuses 0 to 13; for example, status 2 gives "Error Reverse
                // polarity".
                case 6:
                    name = "Error";
                    switch (status)
                    {
                        case 0:
                            name += " Input V";
                            break;
                        case 1:
                            name += " No battery";
                            break;
                        case 2:
                            name += " Reverse polarity";
                            break;
                        case 3:
                            name += " Open circuit";
                            break;
                        case 4:
                            name += " Circuit";
                            break;
                        case 5:
                            name += " Battery V low";
                            break;
                        case 6:
                            name += " Battery V high";
                            break;
                        case 7:
                            name += " Temp Sensor";
                            break;
                        case 8:
                            name += " Temp Low";
                            break;
                        case 9:
                            name += " Temp High";
                            break;
                        case 10:
                            name += " Internal Temp";
                            break;
                        case 11:
                            name += " Over V";
                            break;
                        case 12:
                            name += " Sync";
                            break;
                        case 13:
                            name += " Calibration";
                            break;
                        default:
                            name += " UNKNWON STATUS : " + status;
                            break;
                    }
                    break;

                // Modes 7 and 8 return a fixed label, so a new status does not change the name.
                // CheckDatasetChange still starts a new dataset when the status changes in mode 8.
                case 7:
                    name = "Balancing";
                    break;

                case 8:
                    name = "Store";
                    break;

                // Any mode below 0 or above 8 ends up here.
                default:
                    name = "UNKNOWN MODE : " + mode;
                    break;
            }

            return name;
        }

        /// <summary>
        /// This must run after CheckDatasetChange for the same frame, because it reads the
        /// DatasetChange flags set there.
        /// </summary>
        public override void GetDatasetName(DataPackage dataPackage)
        {
            // Only channels flagged by CheckDatasetChange for this frame are renamed. Other
            // entries keep the name of their running dataset, which ConvertGraphicData writes only
            // on that dataset's first row.
            if (DatasetChange[0])
            {
                // For example, a channel starting in mode 2 with status 1 is named "Discharge
                // Normal".
                DatasetName[0] = GetName(aktOpMode[0], aktStatus[0]);
                Logger.Device.LogVerbose("Hyp14s - Dataset Name for Ch1 : " + DatasetName[0]);
            }
            if (DatasetChange[1])
            {
                DatasetName[1] = GetName(aktOpMode[1], aktStatus[1]);
                Logger.Device.LogVerbose("Hyp14s - Dataset Name for Ch2 : " + DatasetName[1]);
            }
            if (DatasetChange[2])
            {
                // The combined channel is named from channel 1's mode and status, matching how
                // CheckDatasetChange detects its changes.
                DatasetName[2] = GetName(aktOpMode[0], aktStatus[0]);
                Logger.Device.LogVerbose("Hyp14s - Dataset Name for Ch3 : " + DatasetName[2]);
            }
        }

        /// <summary>
        /// Returns true for every frame, so no frame is dropped at this stage.
        /// </summary>
        public override bool CheckValidGraphicData(DataPackage dataPackage)
        {
            return true;
        }

        /// <summary>
        /// This decodes one frame into channel rows. Rows go to table 2 (combined) when linked;
        /// otherwise they go to tables 0 and 1 separately, each only if that channel's mode is
        /// above 0.
        /// </summary>
        public override void ConvertGraphicData(DataPackage dataPackage)
        {
            // sb_0, sb_1 and sb_C build the value lists for tables 0, 1 and 2. A linked frame
            // fills only sb_C, and an unlinked one at most sb_0 and sb_1.
            StringBuilder sb_0 = new StringBuilder();
            StringBuilder sb_1 = new StringBuilder();
            StringBuilder sb_C = new StringBuilder();

            // Each table below has 48 entries. Indices 0..23 are channel 1 and 24..47 are channel
            // 2, with the same slot order: input voltage, input current, voltage, current, charge,
            // temperature value/sign/unit, cells 1-7, cell Ri 1-7, TCS, pack Ri. The value -1
            // means the field is absent in that firmware.
            int[] offsets = { };
            // Scratch value for the sign and unit words of each temperature.
            int temp;
            // This is channel 1's temperature. It stays 0 for layouts that carry
            // no temperature fields.
            double temperature_0 = 0;
            // Channel 2's temperature, filled in the same way as temperature_0.
            double temperature_1 = 0;
            // cell1R..cell7R belong to channel 1 and cell8R..cell14R to channel 2. They stay null
            // when the layout lacks them, and null is written as SQL NULL.
            double? cell1R = null;
            double? cell2R = null;
            double? cell3R = null;
            double? cell4R = null;
            double? cell5R = null;
            double? cell6R = null;
            double? cell7R = null;
            double? cell8R = null;
            double? cell9R = null;
            double? cell10R = null;
            double? cell11R = null;
            double? cell12R = null;
            double? cell13R = null;
            double? cell14R = null;
            // Pack resistance per channel; null before Ver50.
            double? packR_0 = null;
            double? packR_1 = null;
            // TCS per channel; null before Ver4X.
            double? tcs_0 = null;
            double? tcs_1 = null;
            // Input current per channel; set only in Ver58 frames.
            double? currentIn_0 = null;
            double? currentIn_1 = null;
            // This stays 1 unless the Ver55/Ver58 flag word is 1. It scales only the charge value.
            int chargeMult0 = 1;
            // Channel 2's multiplier, set from its own flag word.
            int chargeMult1 = 1;

            // The switch only selects the offsets and multipliers, plus the Old temperatures. All
            // other values are read after it from the chosen table.
            switch (Protocol)
            {
                // This is only a guard: CheckValidData already rejects Unknown frames.
                case ProtocolType.Unknown:
                    Logger.Device.LogWarning("Unknown Protocol Type : " + dataPackage.DataString.Substring(11, 4));
                    return;

                // Old fields are five characters apart: a 4-digit field plus a space. For example,
                // voltage is at 21, current at 26 and charge at 31, while the hex layouts step by
                // four.
                case ProtocolType.Old:
                    // The Old layout reads temperatures separately below, so slots 5-7 and 29-31
                    // are -1 here to skip the generic temperature block.
                    offsets = new[] { 7, -1, 21, 26, 31, -1, -1, -1, 47, 52, 57, 62, 67, 72, 77, -1, -1, -1, -1, -1, -1, -1, -1, -1, 82, -1, 96, 101, 106, -1, -1, -1, 122, 127, 132, 137, 142, 147, 152, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
                    // The raw value is tenths of a degree. For example, 0x00FA = 250 gives 25.0.
                    temperature_0 = Int32.Parse(dataPackage.DataString.Substring(36, 4), NumberStyles.HexNumber);
                    temperature_0 /= 10d;
                    // The sign field is 2 digits at 41 and the unit field 2 digits at 44, unlike
                    // the 4-digit words of the hex layouts.
                    temp = Int32.Parse(dataPackage.DataString.Substring(41, 2), NumberStyles.HexNumber);
                    // A sign field of 0 makes the temperature negative; any other value keeps it
                    // positive.
                    if (temp == 0) temperature_0 *= -1;
                    temp = Int32.Parse(dataPackage.DataString.Substring(44, 2), NumberStyles.HexNumber);
                    // A unit flag of 1 converts from °F to °C. For example, raw 0x0302 = 770 is
                    // 77.0 and gives (77.0 - 32) × 5 / 9 = 25.0.
                    if (temp == 1) temperature_0 = (temperature_0 - 32) * 5.0 / 9.0;

                    // Channel 2's Old temperature is at 111, with the sign at 116 and the unit at
                    // 119, the same spacing as channel 1.
                    temperature_1 = Int32.Parse(dataPackage.DataString.Substring(111, 4), NumberStyles.HexNumber);
                    temperature_1 /= 10d;
                    temp = Int32.Parse(dataPackage.DataString.Substring(116, 2), NumberStyles.HexNumber);
                    if (temp == 0) temperature_1 *= -1;
                    temp = Int32.Parse(dataPackage.DataString.Substring(119, 2), NumberStyles.HexNumber);
                    if (temp == 1) temperature_1 = (temperature_1 - 32) * 5.0 / 9.0;
                    break;

                case ProtocolType.Ver32:
                    // Ver32 places channel 1's input voltage at 19 and its seven cells at 63 to
                    // 87, four apart. Channel 2 starts at 91 and has no Ri, TCS or pack Ri slots.
                    offsets = new[] { 19, -1, 39, 43, 47, 51, 55, 59, 63, 67, 71, 75, 79, 83, 87, -1, -1, -1, -1, -1, -1, -1, -1, -1, 91, -1, 111, 115, 119, 123, 127, 131, 135, 139, 143, 147, 151, 155, 159, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
                    break;

                case ProtocolType.Ver33:
                    // Every entry is Ver32's plus 4, because the link flag inserted at 19 shifts
                    // the rest of the frame.
                    offsets = new[] { 23, -1, 43, 47, 51, 55, 59, 63, 67, 71, 75, 79, 83, 87, 91, -1, -1, -1, -1, -1, -1, -1, -1, -1, 95, -1, 115, 119, 123, 127, 131, 135, 139, 143, 147, 151, 155, 159, 163, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
                    break;

                // Compared with Ver33, channel 2's block moves from 95 to 99, because channel 1's
                // TCS word now sits at 95.
                case ProtocolType.Ver4X:
                    // Ver4X adds only TCS (slots 22 and 46). Pack Ri stays null.
                    offsets = new[] { 23, -1, 43, 47, 51, 55, 59, 63, 67, 71, 75, 79, 83, 87, 91, -1, -1, -1, -1, -1, -1, -1, 95, -1, 99, -1, 119, 123, 127, 131, 135, 139, 143, 147, 151, 155, 159, 163, 167, -1, -1, -1, -1, -1, -1, -1, 171, -1 };
                    break;

                // Channel 1 matches Ver4X except for the pack Ri word at 99.
                case ProtocolType.Ver50:
                    // Ver50 adds pack Ri at 99 and 191. Channel 2 therefore starts at 115, which
                    // matches the 119 mode offset in CheckValidLogData.
                    offsets = new[] { 23, -1, 43, 47, 51, 55, 59, 63, 67, 71, 75, 79, 83, 87, 91, -1, -1, -1, -1, -1, -1, -1, 95, 99, 115, -1, 135, 139, 143, 147, 151, 155, 159, 163, 167, 171, 175, 179, 183, -1, -1, -1, -1, -1, -1, -1, 187, 191 };
                    break;

                case ProtocolType.Ver55:
                    // Ver55 skips positions 55 and 151 in the table, because those words hold the
                    // charge multiplier flags read just below.
                    offsets = new[] { 23, -1, 43, 47, 51, 59, 63, 67, 71, 75, 79, 83, 87, 91, 95, -1, -1, -1, -1, -1, -1, -1, 99, 103, 119, -1, 139, 143, 147, 155, 159, 163, 167, 171, 175, 179, 183, 187, 191, -1, -1, -1, -1, -1, -1, -1, 195, 199 };
                    // A flag of 1 multiplies channel 1's charge by 10. For example, raw 0x0BB8 =
                    // 3000 is stored as 30000 mAh.
                    if (Int32.Parse(dataPackage.DataString.Substring(55, 4), NumberStyles.HexNumber) == 1)
                        chargeMult0 = 10;
                    // Channel 2's flag at 151 sits between its charge at 147 and its temperature
                    // at 155, mirroring channel 1's flag between 51 and 59.
                    if (Int32.Parse(dataPackage.DataString.Substring(151, 4), NumberStyles.HexNumber) == 1)
                        chargeMult1 = 10;
                    break;

                case ProtocolType.Ver58:
                    // Only Ver58 fills every slot, including input current and all 14 cell
                    // resistances.
                    offsets = new[] { 23, 27, 47, 51, 55, 63, 67, 71, 75, 79, 83, 87, 91, 95, 99, 103, 107, 111, 115, 119, 123, 127, 131, 135, 151, 155, 175, 179, 183, 191, 195, 199, 203, 207, 211, 215, 219, 223, 227, 231, 235, 239, 243, 247, 251, 255, 259, 263 };
                    // Ver58's flag words are at 59 and 187, each between the channel's charge word
                    // (55, 183) and temperature word (63, 191).
                    if (Int32.Parse(dataPackage.DataString.Substring(59, 4), NumberStyles.HexNumber) == 1)
                        chargeMult0 = 10;
                    if (Int32.Parse(dataPackage.DataString.Substring(187, 4), NumberStyles.HexNumber) == 1)
                        chargeMult1 = 10;
                    break;
            }

            // Channel 1 values
            double voltageIn_0 = Int32.Parse(dataPackage.DataString.Substring(offsets[0], 4), NumberStyles.HexNumber);
            // The raw value is in millivolts. For example, 0x3A98 = 15000 gives 15.0 V.
            voltageIn_0 /= 1000d;

            // Only Ver58 gives slot 1 an offset (27); every other layout leaves currentIn_0 null.
            if (offsets[1] != -1)
                currentIn_0 = Int32.Parse(dataPackage.DataString.Substring(offsets[1], 4), NumberStyles.HexNumber);

            // A lifted operation on a nullable value: if the field is absent, the value stays null
            // instead of becoming 0.
            currentIn_0 /= 1000d;

            // Output voltage is in millivolts; for example, 0x41A0 = 16800 gives 16.8 V.
            double voltage_0 = Int32.Parse(dataPackage.DataString.Substring(offsets[2], 4), NumberStyles.HexNumber);
            voltage_0 /= 1000d;

            // Current is divided by 1000 like voltage, so the raw word is in thousandths of an
            // ampere.
            double current_0 = Int32.Parse(dataPackage.DataString.Substring(offsets[3], 4), NumberStyles.HexNumber);
            current_0 /= 1000d;

            // Read from slot 4, which every layout fills.
            double charge_0 = Int32.Parse(dataPackage.DataString.Substring(offsets[4], 4), NumberStyles.HexNumber);
            // Charge is stored in mAh with no scaling other than the multiplier, unlike the
            // voltage and current fields, which are divided by 1000.
            charge_0 *= chargeMult0;

            // Only the value offset is tested. Slots 6 and 7 must be filled whenever slot 5 is.
            if (offsets[5] != -1)
            {
                // Used by every hex layout. The Old layout leaves slot 5 at -1 and keeps the value
                // read in the switch.
                temperature_0 = Int32.Parse(dataPackage.DataString.Substring(offsets[5], 4), NumberStyles.HexNumber);
                temperature_0 /= 10d;
                // Here the sign and unit are full 4-digit words, read from slots 6 and 7.
                temp = Int32.Parse(dataPackage.DataString.Substring(offsets[6], 4), NumberStyles.HexNumber);
                if (temp == 0) temperature_0 *= -1;
                temp = Int32.Parse(dataPackage.DataString.Substring(offsets[7], 4), NumberStyles.HexNumber);
                if (temp == 1) temperature_0 = (temperature_0 - 32) * 5.0 / 9.0;
            }

            // CELLEN
            double cell1_0 = Int32.Parse(dataPackage.DataString.Substring(offsets[8], 4), NumberStyles.HexNumber);
            // Cells 1 to 7 use slots 8 to 14, which every layout fills, so these values are always
            // present.
            cell1_0 /= 1000d;

            double cell2_0 = Int32.Parse(dataPackage.DataString.Substring(offsets[9], 4), NumberStyles.HexNumber);
            cell2_0 /= 1000d;

            double cell3_0 = Int32.Parse(dataPackage.DataString.Substring(offsets[10], 4), NumberStyles.HexNumber);
            cell3_0 /= 1000d;

            double cell4_0 = Int32.Parse(dataPackage.DataString.Substring(offsets[11], 4), NumberStyles.HexNumber);
            cell4_0 /= 1000d;

            double cell5_0 = Int32.Parse(dataPackage.DataString.Substring(offsets[12], 4), NumberStyles.HexNumber);
            cell5_0 /= 1000d;

            double cell6_0 = Int32.Parse(dataPackage.DataString.Substring(offsets[13], 4), NumberStyles.HexNumber);
            cell6_0 /= 1000d;

            double cell7_0 = Int32.Parse(dataPackage.DataString.Substring(offsets[14], 4), NumberStyles.HexNumber);
            cell7_0 /= 1000d;

            // Slots 15 to 21 hold cell resistances and are filled only in Ver58. Each value is
            // kept as the raw number, without division.
            if (offsets[15] != -1)
                cell1R = Int32.Parse(dataPackage.DataString.Substring(offsets[15], 4), NumberStyles.HexNumber);

            if (offsets[16] != -1)
                cell2R = Int32.Parse(dataPackage.DataString.Substring(offsets[16], 4), NumberStyles.HexNumber);

            if (offsets[17] != -1)
                cell3R = Int32.Parse(dataPackage.DataString.Substring(offsets[17], 4), NumberStyles.HexNumber);

            if (offsets[18] != -1)
                cell4R = Int32.Parse(dataPackage.DataString.Substring(offsets[18], 4), NumberStyles.HexNumber);

            if (offsets[19] != -1)
                cell5R = Int32.Parse(dataPackage.DataString.Substring(offsets[19], 4), NumberStyles.HexNumber);

            if (offsets[20] != -1)
                cell6R = Int32.Parse(dataPackage.DataString.Substring(offsets[20], 4), NumberStyles.HexNumber);

            if (offsets[21] != -1)
                cell7R = Int32.Parse(dataPackage.DataString.Substring(offsets[21], 4), NumberStyles.HexNumber);

            // Slot 22 is -1 before Ver4X.
            if (offsets[22] != -1)
                tcs_0 = Int32.Parse(dataPackage.DataString.Substring(offsets[22], 4), NumberStyles.HexNumber);

            // Slot 23 is -1 before Ver50.
            if (offsets[23] != -1)
                packR_0 = Int32.Parse(dataPackage.DataString.Substring(offsets[23], 4), NumberStyles.HexNumber);

            // Channel 2 values
            double voltageIn_1 = Int32.Parse(dataPackage.DataString.Substring(offsets[24], 4), NumberStyles.HexNumber);
            // Channel 2 reads the same kinds of values from slots 24 to 47, in the same order as
            // channel 1's slots 0 to 23.
            voltageIn_1 /= 1000d;

            // Slot 25 is filled only in Ver58, at 155.
            if (offsets[25] != -1)
                currentIn_1 = Int32.Parse(dataPackage.DataString.Substring(offsets[25], 4), NumberStyles.HexNumber);

            // Stays null when slot 25 was -1.
            currentIn_1 /= 1000d;

            double voltage_1 = Int32.Parse(dataPackage.DataString.Substring(offsets[26], 4), NumberStyles.HexNumber);
            voltage_1 /= 1000d;

            double current_1 = Int32.Parse(dataPackage.DataString.Substring(offsets[27], 4), NumberStyles.HexNumber);
            current_1 /= 1000d;

            double charge_1 = Int32.Parse(dataPackage.DataString.Substring(offsets[28], 4), NumberStyles.HexNumber);
            // Uses chargeMult1, so each channel's multiplier scales only its own charge.
            charge_1 *= chargeMult1;

            // Skipped for the Old layout, whose channel 2 temperature was read in the switch.
            if (offsets[29] != -1)
            {
                temperature_1 = Int32.Parse(dataPackage.DataString.Substring(offsets[29], 4), NumberStyles.HexNumber);
                temperature_1 /= 10d;
                temp = Int32.Parse(dataPackage.DataString.Substring(offsets[30], 4), NumberStyles.HexNumber);
                if (temp == 0) temperature_1 *= -1;
                temp = Int32.Parse(dataPackage.DataString.Substring(offsets[31], 4), NumberStyles.HexNumber);
                if (temp == 1) temperature_1 = (temperature_1 - 32) * 5.0 / 9.0;
            }

            // CELLEN
            double cell1_1 = Int32.Parse(dataPackage.DataString.Substring(offsets[32], 4), NumberStyles.HexNumber);
            cell1_1 /= 1000d;

            double cell2_1 = Int32.Parse(dataPackage.DataString.Substring(offsets[33], 4), NumberStyles.HexNumber);
            cell2_1 /= 1000d;

            double cell3_1 = Int32.Parse(dataPackage.DataString.Substring(offsets[34], 4), NumberStyles.HexNumber);
            cell3_1 /= 1000d;

            double cell4_1 = Int32.Parse(dataPackage.DataString.Substring(offsets[35], 4), NumberStyles.HexNumber);
            cell4_1 /= 1000d;

            double cell5_1 = Int32.Parse(dataPackage.DataString.Substring(offsets[36], 4), NumberStyles.HexNumber);
            cell5_1 /= 1000d;

            double cell6_1 = Int32.Parse(dataPackage.DataString.Substring(offsets[37], 4), NumberStyles.HexNumber);
            cell6_1 /= 1000d;

            double cell7_1 = Int32.Parse(dataPackage.DataString.Substring(offsets[38], 4), NumberStyles.HexNumber);
            cell7_1 /= 1000d;

            // cell8R to cell14R hold channel 2's seven cell resistances. The unlinked row for
            // channel 2 writes them as Zelle 1 to 7 Ri.
            if (offsets[39] != -1)
                cell8R = Int32.Parse(dataPackage.DataString.Substring(offsets[39], 4), NumberStyles.HexNumber);

            if (offsets[40] != -1)
                cell9R = Int32.Parse(dataPackage.DataString.Substring(offsets[40], 4), NumberStyles.HexNumber);

            if (offsets[41] != -1)
                cell10R = Int32.Parse(dataPackage.DataString.Substring(offsets[41], 4), NumberStyles.HexNumber);

            if (offsets[42] != -1)
                cell11R = Int32.Parse(dataPackage.DataString.Substring(offsets[42], 4), NumberStyles.HexNumber);

            if (offsets[43] != -1)
                cell12R = Int32.Parse(dataPackage.DataString.Substring(offsets[43], 4), NumberStyles.HexNumber);

            if (offsets[44] != -1)
                cell13R = Int32.Parse(dataPackage.DataString.Substring(offsets[44], 4), NumberStyles.HexNumber);

            if (offsets[45] != -1)
                cell14R = Int32.Parse(dataPackage.DataString.Substring(offsets[45], 4), NumberStyles.HexNumber);

            // Slot 46 (TCS) and slot 47 (pack Ri) follow the same rules as slots 22 and 23.
            if (offsets[46] != -1)
                tcs_1 = Int32.Parse(dataPackage.DataString.Substring(offsets[46], 4), NumberStyles.HexNumber);

            if (offsets[47] != -1)
                packR_1 = Int32.Parse(dataPackage.DataString.Substring(offsets[47], 4), NumberStyles.HexNumber);

            // Power is derived rather than read from the frame. For example, 16.8 V × 2.5 A = 42.0
            // W.
            double power_0 = voltage_0 * current_0;
            // Both powers are computed even when only one channel's row is written.
            double power_1 = voltage_1 * current_1;
            // Total power sums both channel powers; for example, 42.0 W + 40.0 W = 82.0 W.
            double totalPower = power_0 + power_1;
            // The two channel voltages are added because a linked pair is treated as two packs in
            // series (7S+7S).
            double totalVoltage = voltage_0 + voltage_1;
            // Currents are summed as well; for example, 2.5 A + 2.4 A = 4.9 A.
            double totalCurrent = current_0 + current_1;

            // Networked, set by CheckValidLogData for this frame, decides the target: one combined
            // row in table 2, or up to two separate rows in tables 0 and 1.
            if (Networked)
            {
                // Channel 3
                if (aktOpMode[0] > 0)
                {
                    // Each value is formatted with en-GB so the decimal separator is always '.',
                    // whatever the host culture. The leading comma follows the Date value that
                    // AddTimeValue adds.
                    sb_C.Append(",'" + totalVoltage.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    // The order so far is total voltage, then channel 1's and channel 2's voltage,
                    // matching Spannung Ges, Spannung K1 and Spannung K2.
                    sb_C.Append("'" + voltage_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + voltage_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + totalCurrent.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + current_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + current_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + charge_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + charge_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    // Total, channel 1 and channel 2 power follow the two charges, matching the
                    // three Leistung columns.
                    sb_C.Append("'" + totalPower.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + power_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + power_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + voltageIn_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + voltageIn_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");

                    // A null input current becomes an unquoted NULL, so the column receives SQL
                    // NULL rather than text.
                    if (currentIn_0.HasValue)
                        sb_C.Append("'" + ((double)currentIn_0).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    if (currentIn_1.HasValue)
                        sb_C.Append("'" + ((double)currentIn_1).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    // The value order must match the column list for channel 2 in
                    // CreateDbMultiInsertStart exactly, or values land in the wrong columns.
                    sb_C.Append("'" + temperature_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + temperature_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    // Channel 1's cells fill Zelle 1 to 7, and channel 2's cells that follow fill
                    // Zelle 8 to 14.
                    sb_C.Append("'" + cell1_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + cell2_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + cell3_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + cell4_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + cell5_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + cell6_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + cell7_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + cell1_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + cell2_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + cell3_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + cell4_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + cell5_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + cell6_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_C.Append("'" + cell7_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");

                    // The 14 resistances follow in cell order, each as a quoted number or NULL.
                    if (cell1R.HasValue)
                        sb_C.Append("'" + ((double)cell1R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    if (cell2R.HasValue)
                        sb_C.Append("'" + ((double)cell2R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    if (cell3R.HasValue)
                        sb_C.Append("'" + ((double)cell3R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    if (cell4R.HasValue)
                        sb_C.Append("'" + ((double)cell4R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    if (cell5R.HasValue)
                        sb_C.Append("'" + ((double)cell5R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    if (cell6R.HasValue)
                        sb_C.Append("'" + ((double)cell6R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    if (cell7R.HasValue)
                        sb_C.Append("'" + ((double)cell7R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    if (cell8R.HasValue)
                        sb_C.Append("'" + ((double)cell8R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    if (cell9R.HasValue)
                        sb_C.Append("'" + ((double)cell9R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    if (cell10R.HasValue)
                        sb_C.Append("'" + ((double)cell10R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    if (cell11R.HasValue)
                        sb_C.Append("'" + ((double)cell11R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    if (cell12R.HasValue)
                        sb_C.Append("'" + ((double)cell12R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    if (cell13R.HasValue)
                        sb_C.Append("'" + ((double)cell13R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    if (cell14R.HasValue)
                        sb_C.Append("'" + ((double)cell14R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    // Pack Ri for both channels comes next, then TCS for both, completing the 49
                    // sensor values.
                    if (packR_0.HasValue)
                        sb_C.Append("'" + ((double)packR_0).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    if (packR_1.HasValue)
                        sb_C.Append("'" + ((double)packR_1).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    if (tcs_0.HasValue)
                        sb_C.Append("'" + ((double)tcs_0).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    if (tcs_1.HasValue)
                        sb_C.Append("'" + ((double)tcs_1).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_C.Append("NULL, ");

                    // '1' fills the Break column on a dataset's first row, and its name goes into
                    // BreakName with quotes doubled for SQL. Other rows get NULL for both.
                    if (DatasetChange[2])
                        sb_C.Append("'1','" + (DatasetName[2] ?? string.Empty).Replace("'", "''") + "'");
                    else
                        sb_C.Append("NULL,NULL");

                    // AddTimeValue supplies the Date value that the leading comma of sb_C follows;
                    // together, the two calls add one row.
                    DbDataMultiInsert[2].AddTimeValue(dataPackage.ReceiveTime);
                    DbDataMultiInsert[2].AddValues(sb_C.ToString());
                }
            }
            else
            {
                // Channel 1
                if (aktOpMode[0] > 0)
                {
                    // The order must match the column list for channel 0 in
                    // CreateDbMultiInsertStart.
                    sb_0.Append(",'" + voltage_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_0.Append("'" + current_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_0.Append("'" + charge_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_0.Append("'" + power_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    // Input voltage follows power, matching Spannung (In) after Leistung in case
                    // 0.
                    sb_0.Append("'" + voltageIn_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");

                    if (currentIn_0.HasValue)
                        sb_0.Append("'" + ((double)currentIn_0).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_0.Append("NULL, ");

                    // For Old frames this is the temperature read in the switch; for other
                    // layouts, the value from slots 5 to 7.
                    sb_0.Append("'" + temperature_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_0.Append("'" + cell1_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_0.Append("'" + cell2_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_0.Append("'" + cell3_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_0.Append("'" + cell4_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_0.Append("'" + cell5_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_0.Append("'" + cell6_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_0.Append("'" + cell7_0.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");

                    // Seven cell Ri values follow, NULL outside Ver58.
                    if (cell1R.HasValue)
                        sb_0.Append("'" + ((double)cell1R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_0.Append("NULL, ");

                    if (cell2R.HasValue)
                        sb_0.Append("'" + ((double)cell2R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_0.Append("NULL, ");

                    if (cell3R.HasValue)
                        sb_0.Append("'" + ((double)cell3R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_0.Append("NULL, ");

                    if (cell4R.HasValue)
                        sb_0.Append("'" + ((double)cell4R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_0.Append("NULL, ");

                    if (cell5R.HasValue)
                        sb_0.Append("'" + ((double)cell5R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_0.Append("NULL, ");

                    if (cell6R.HasValue)
                        sb_0.Append("'" + ((double)cell6R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_0.Append("NULL, ");

                    if (cell7R.HasValue)
                        sb_0.Append("'" + ((double)cell7R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_0.Append("NULL, ");

                    // Pack Ri comes before TCS in the column list, although the offset table has
                    // TCS in slot 22 and pack Ri in slot 23.
                    if (packR_0.HasValue)
                        sb_0.Append("'" + ((double)packR_0).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_0.Append("NULL, ");

                    if (tcs_0.HasValue)
                        sb_0.Append("'" + ((double)tcs_0).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_0.Append("NULL, ");

                    // The break marker uses the flag from CheckDatasetChange, and a null name is
                    // written as an empty name.
                    if (DatasetChange[0])
                        sb_0.Append("'1','" + (DatasetName[0] ?? string.Empty).Replace("'", "''") + "'");
                    else
                        sb_0.Append("NULL,NULL");

                    // This adds a row to table 0 only; the channel 1 branch adds nothing to tables
                    // 1 or 2.
                    DbDataMultiInsert[0].AddTimeValue(dataPackage.ReceiveTime);
                    DbDataMultiInsert[0].AddValues(sb_0.ToString());
                }

                // Channel 2
                if (aktOpMode[1] > 0)
                {
                    // Channel 2's unlinked row uses cell8R..cell14R as its cell 1-7 Ri values, and
                    // temperature_1 as its temperature.
                    sb_1.Append(",'" + voltage_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_1.Append("'" + current_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    // Channel 2's charge already includes chargeMult1.
                    sb_1.Append("'" + charge_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_1.Append("'" + power_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_1.Append("'" + voltageIn_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");

                    if (currentIn_1.HasValue)
                        sb_1.Append("'" + ((double)currentIn_1).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_1.Append("NULL, ");

                    sb_1.Append("'" + temperature_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_1.Append("'" + cell1_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_1.Append("'" + cell2_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_1.Append("'" + cell3_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_1.Append("'" + cell4_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_1.Append("'" + cell5_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_1.Append("'" + cell6_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");
                    sb_1.Append("'" + cell7_1.ToString(CultureInfo.GetCultureInfo("en-GB")) + "',");

                    if (cell8R.HasValue)
                        sb_1.Append("'" + ((double)cell8R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_1.Append("NULL, ");

                    if (cell9R.HasValue)
                        sb_1.Append("'" + ((double)cell9R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_1.Append("NULL, ");

                    if (cell10R.HasValue)
                        sb_1.Append("'" + ((double)cell10R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_1.Append("NULL, ");

                    if (cell11R.HasValue)
                        sb_1.Append("'" + ((double)cell11R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_1.Append("NULL, ");

                    if (cell12R.HasValue)
                        sb_1.Append("'" + ((double)cell12R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_1.Append("NULL, ");

                    if (cell13R.HasValue)
                        sb_1.Append("'" + ((double)cell13R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_1.Append("NULL, ");

                    if (cell14R.HasValue)
                        sb_1.Append("'" + ((double)cell14R).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_1.Append("NULL, ");

                    // Channel 2's pack Ri comes first, then its TCS, in the same order as channel
                    // 1's row.
                    if (packR_1.HasValue)
                        sb_1.Append("'" + ((double)packR_1).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_1.Append("NULL, ");

                    if (tcs_1.HasValue)
                        sb_1.Append("'" + ((double)tcs_1).ToString(CultureInfo.GetCultureInfo("en-GB")) + "', ");
                    else
                        sb_1.Append("NULL, ");

                    // Uses DatasetChange[1] and DatasetName[1], independent of channel 1's marker.
                    if (DatasetChange[1])
                        sb_1.Append("'1','" + (DatasetName[1] ?? string.Empty).Replace("'", "''") + "'");
                    else
                        sb_1.Append("NULL,NULL");

                    // Adds a row to table 1. When channel 1 is also active, this frame adds one
                    // row to each of tables 0 and 1 with the same ReceiveTime.
                    DbDataMultiInsert[1].AddTimeValue(dataPackage.ReceiveTime);
                    DbDataMultiInsert[1].AddValues(sb_1.ToString());
                }
            }
        }

        /// <summary>
        /// Does nothing; in this driver, only ConvertGraphicData produces rows.
        /// </summary>
        public override void ConvertNoGraphic(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Empty, so no step runs after conversion.
        /// </summary>
        public override void PostConvert(DataPackage dataPackage)
        {
        }

        /// <summary>
        /// Empty, so frames that are not logged get no further handling here.
        /// </summary>
        public override void HandleNoLogData(DataPackage dataPackage)
        {
        }

        public override void HandleInvalidData(DataPackage dataPackage)
        {
            // The whole frame is logged so that unsupported firmware lengths or headers can be
            // identified.
            Logger.Device.LogWarning("Hyp14s - Data invalid : " + dataPackage.DataString);
        }

        /// <summary>
        /// Empty, as is LoadFromXml below, so nothing of this driver is written or read here.
        /// </summary>
        public override void SaveToXml()
        {
        }

        public override void LoadFromXml()
        {
        }

        /// <summary>
        /// Empty, so the driver opens no toolbox.
        /// </summary>
        public override void ShowToolbox()
        {
        }
    }
}
