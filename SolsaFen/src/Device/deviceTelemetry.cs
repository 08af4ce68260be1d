using System.Collections.Generic;

namespace SolsaFen.Device
{
    /// <summary>
    /// Listing of used base telemetry sensors
    /// </summary>
    public enum SensorTypesBase
    {
        /// <summary>
        /// Zero is the default value of an unset field of this type.
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// Voltage
        /// </summary>
        Voltage = 1,
        /// <summary>
        /// Current
        /// </summary>
        Current = 2,
        /// <summary>
        /// Battery used in Amperes
        /// </summary>
        Charge = 3,
        /// <summary>
        /// Power in Watts
        /// </summary>
        Power = 4,
        /// <summary>
        /// Amount of Power used Ws
        /// </summary>
        Energy = 5,
        /// <summary>
        /// Temperature in °, normally also stored in Kelvin for calculation
        /// </summary>
        Temperature = 6,
        /// <summary>
        /// Air Pressure in hPa, also normally taken for height calculation
        /// </summary>
        Pressure = 7,
        /// <summary>
        /// Speed, if Couse or Height are not used for calculation
        /// </summary>
        Speed = 8,
        /// <summary>
        /// Speed of Rotation
        /// </summary>
        Rotation = 9,
        /// <summary>
        /// Acceleration on an one or multiple axis
        /// </summary>
        Acceleration = 10,
        /// <summary>
        /// Weighted value of something
        /// </summary>
        Weight = 11,
        /// <summary>
        /// Distance from Point to Point
        /// </summary>
        Distance = 12,
        /// <summary>
        /// Efficiency 0..Infinity, not in percent
        /// </summary>
        Efficiency = 13,
        /// <summary>
        /// Global Positioning System
        /// </summary>
        Gps = 14,
        /// <summary>
        /// Period between low filter value and high filter value, needs min and max in header
        /// </summary>
        Impuls = 15,
        /// <summary>
        /// Channel position from wide left 0 to wide right, needs min and max in header
        /// </summary>
        Position = 16,
        /// <summary>
        /// Vario, speed of climbing
        /// </summary>
        Vario = 17,
        /// <summary>
        /// Height in m above 0 or start point
        /// </summary>
        Height = 18,
        /// <summary>
        /// Resistance
        /// </summary>
        Resistance = 19,
        /// <summary>
        /// Humidity in percent
        /// </summary>
        Humidity = 20,
        /// <summary>
        /// Time for a cycle (100%...100%)
        /// </summary>
        Cycle = 21,
        /// <summary>
        /// Time, normally date as well
        /// </summary>
        Time = 22,
        /// <summary>
        /// Percent value
        /// </summary>
        Percent = 23,
        /// <summary>
        /// Generic sensor, not listed above
        /// </summary>
        Generic = 24,
        /// <summary>
        /// Count of Events
        /// </summary>
        Counter = 25,

        // Names used by the device plug-ins and views. They are stored as text and parsed back,
        // so every value keeps its own number.
        AirPressure = 26,
        Altitude = 27,
        baseCapacitiy = 28,
        BaseCapacity = 29,
        BaseCurrent = 30,
        baseCurrent = 31,
        BasePower = 32,
        basePower = 33,
        BaseVoltage = 34,
        baseVoltage = 35,
        Battery = 36,
        BatteryPackInformation = 37,
        Capacity = 38,
        CHARGE = 39,
        CURRENT = 40,
        Electric = 41,
        Electrical = 42,
        ElectricalResistance = 43,
        ElectricPotential = 44,
        EletricCharge = 45,
        EnergyElectrical = 46,
        GPS = 47,
        HumidityTemperatureDewpoint = 48,
        Ladung = 49,
        Length = 50,
        LoadInformation = 51,
        Location = 52,
        NULL = 53,
        Operational = 54,
        Other = 55,
        Performance = 56,
        POWER = 57,
        PowerElectrical = 58,
        PowerRate = 59,
        Rpm = 60,
        Size = 61,
        TEMPERATURE = 62,
        Unknown = 63,
        UsedCapacity = 64,
        Value = 65,
        VOLTAGE = 66,
        Watts = 67
    }

    /// <summary>
    /// Finer sensor kinds. The numbers are not grouped by base type; for example VoltageReceiver 23
    /// comes after PositionChannel 22. Every value is explicit, so entries can be added or
    /// reordered without shifting the others.
    /// </summary>
    public enum SensorTypesDetail
    {
        /// <summary>
        /// Zero is the default value of an unset field of this type.
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// Input Voltage
        /// </summary>
        VoltageInput = 1,
        /// <summary>
        /// Output Voltage
        /// </summary>
        VoltageOutput = 2,
        /// <summary>
        /// Voltage of a Battery Cell in mV, often taken for Scale Min or Max
        /// </summary>
        VoltageCell = 3,
        /// <summary>
        /// Voltage of the whole Battery in mV, often taken for Scale Min or Max
        /// </summary>
        VoltageComplete = 4,
        /// <summary>
        /// Voltage Difference between Cell with lowest and Cell with highest Voltage
        /// </summary>
        VoltageDifference = 5,

        /// <summary>
        /// Input Current (Current taken from the battery)
        /// </summary>
        CurrentInput = 6,
        /// <summary>
        /// Output Current (Current transferred to Motor or other Device)
        /// </summary>
        CurrentOutput = 7,

        /// <summary>
        /// NOT IN USE
        /// </summary>
        ChargeInput = 8,
        /// <summary>
        /// NOT IN USE
        /// </summary>
        ChargeOutput = 9,

        /// <summary>
        /// Power taken from the battery
        /// </summary>
        PowerInput = 10,
        /// <summary>
        /// Power transferred to Motor or other Device
        /// </summary>
        PowerOutput = 11,

        /// <summary>
        /// Energy taken from the battery
        /// </summary>
        EnergyInput = 12,
        /// <summary>
        /// Energy transferred to Motor or other Device
        /// </summary>
        EnergyOutput = 13,

        /// <summary>
        /// Longitude of GPS Device, needs a minimum 3D-Fix for various GPS-Logs
        /// </summary>
        GpsLongitude = 14,
        /// <summary>
        /// Latitude of GPS Device, needs a minimum 3D-Fix for various GPS-Logs
        /// </summary>
        GpsLatitude = 15,
        /// <summary>
        /// GPS Speed
        /// </summary>
        GpsSpeed = 16,
        /// <summary>
        /// GPS Height above 0 m
        /// </summary>
        GpsAltitude = 17,
        /// <summary>
        /// GPS Heading in degrees
        /// </summary>
        GpsHeading = 18,

        /// <summary>
        /// Rotations per Minute
        /// </summary>
        RotationRpm = 19,

        /// <summary>
        /// Range between max blink Value and max no Blink Value
        /// </summary>
        ImpulsPeriod = 20,
        /// <summary>
        /// Diffferent between Off and On
        /// </summary>
        ImpulsWidth = 21,

        /// <summary>
        /// Value between max Left and max Right Value
        /// </summary>
        PositionChannel = 22,

        /// <summary>
        /// Receiver Voltage
        /// </summary>
        VoltageReceiver = 23,
        /// <summary>
        /// Voltage from external Power source
        /// </summary>
        VoltageExternal = 24,

        /// <summary>
        /// Separate from GpsVario 29 and VarioPressure 50, which are other entries.
        /// </summary>
        VarioAltitude = 25,
        Vario = 26,
        VarioValue = 27,

        /// <summary>
        /// GPS Distance to Home in m
        /// </summary>
        GpsDistance = 28,

        /// <summary>
        /// GPS Altitude changed determined by Nav9022 FC
        /// </summary>
        GpsVario = 29,

        /// <summary>
        /// GPS Time
        /// </summary>
        GpsTime = 30,

        /// <summary>
        /// Battery Temperature
        /// </summary>
        TemperatureBattery = 31,
        /// <summary>
        /// Temparature of Device or other place measured
        /// </summary>
        TemperatureEnvironment = 32,

        /// <summary>
        /// Peak current
        /// </summary>
        CurrentPeak = 33,
        /// <summary>
        /// Average current
        /// </summary>
        CurrentAverage = 34,

        /// <summary>
        /// Resistance of an given Cell
        /// </summary>
        ResistanceCell = 35,
        /// <summary>
        /// Resistance of an given Pack
        /// </summary>
        ResistancePack = 36,

        /// <summary>
        /// Percent of charged/used power from battery
        /// </summary>
        ChargePercent = 37,

        /// <summary>
        /// Complete Current, Number of Cells taken into calculation
        /// </summary>
        CurrentComplete = 38,
        /// <summary>
        /// Complete Power, Number of Cells taken into calculation
        /// </summary>
        PowerComplete = 39,

        /// <summary>
        /// Air Speed
        /// </summary>
        SpeedAir = 40,

        /// <summary>
        /// Acceleration on X-Axis
        /// </summary>
        AccelerationX = 41,

        /// <summary>
        /// Acceleration on Y-Axis
        /// </summary>
        AccelerationY = 42,

        /// <summary>
        /// Acceleration on Z-Axis
        /// </summary>
        AccelerationZ = 43,

        /// <summary>
        /// Vibrations
        /// </summary>
        AccelerationVibration = 44,

        /// <summary>
        /// Accuracy diggit
        /// </summary>
        GpsHdop = 45,

        /// <summary>
        /// How many Satelites used for Computation
        /// </summary>
        GpsSatCount = 46,

        /// <summary>
        /// Accuracy digit
        /// </summary>
        GpsPdop = 47,

        /// <summary>
        /// Accuracy digit
        /// </summary>
        GpsVdop = 48,

        /// <summary>
        /// Height above 0-Point
        /// </summary>
        HeightRelative = 49,

        /// <summary>
        /// Vario b determined by barometer
        /// </summary>
        VarioPressure = 50,

        /// <summary>
        /// Accuracy digit
        /// </summary>
        GpsNdop = 51,

        /// <summary>
        /// Accuracy digit
        /// </summary>
        GpsEdop = 52,

        /// <summary>
        /// GPS Course
        /// </summary>
        GpsCourse = 53,

        // Names used by the device plug-ins and views. They are stored as text and parsed back,
        // so every value keeps its own number.
        Acceleration_ForceGx = 54,
        Acceleration_ForceGy = 55,
        Acceleration_ForceGz = 56,
        AccumulatedStored = 57,
        Altitude = 58,
        Altitude_Gps = 59,
        Area1 = 60,
        Area5 = 61,
        Battery = 62,
        Battery_BatCapacity = 63,
        Battery_mAh_o = 64,
        BatteryCapacity = 65,
        BatteryDischarge = 66,
        BatteryDischargeCurrent = 67,
        BatteryDischargePower = 68,
        BatteryMeasure = 69,
        BatteryParallel = 70,
        BatteryParallelDischargeCurrent = 71,
        BatteryParallelDischargePower = 72,
        BatteryTotalCurrent = 73,
        BatteryTotalPower = 74,
        BatteryTotalVoltage = 75,
        Calculated = 76,
        CalculatedCellInternalResistance = 77,
        CalculatedInternalResistance = 78,
        Calculation = 79,
        Capacity = 80,
        CapacityOptional = 81,
        CapacityOutput = 82,
        Cell = 83,
        CellMeasure = 84,
        CellNumber = 85,
        Cells = 86,
        Ch1 = 87,
        Ch3 = 88,
        Charge = 89,
        CHARGE_DCDC = 90,
        CHARGE_OUTPUT = 91,
        ChargeMilliampereHours = 92,
        ChargeProcentage = 93,
        Course = 94,
        Current = 95,
        Current_DC = 96,
        CURRENT_DCDC = 97,
        Current_High = 98,
        CURRENT_OUTPUT = 99,
        Current_Strength = 100,
        CurrentOptional = 101,
        DC = 102,
        Default = 103,
        DetailAmp = 104,
        DetailCellVoltage = 105,
        DetailMainVoltage = 106,
        DetailMilliAmpHour = 107,
        DetailVoltage = 108,
        DetailWatts = 109,
        Discharge = 110,
        Distance_DrivenGps = 111,
        DistanceTraveled = 112,
        Electric_Volt = 113,
        Electric_Volt_i = 114,
        Electric_Volt_o = 115,
        Electrical_Cell_Voltage = 116,
        Electrical_DischargedCapacity = 117,
        Electrical_Voltage = 118,
        Electrical_Voltage_DC = 119,
        ElectricAmpere = 120,
        ElectricAmpereSystem = 121,
        ElectricMilliAmpere = 122,
        ElectricMilliAmpereHour = 123,
        ElectricMilliVolt = 124,
        ElectricMilliVoltSystem = 125,
        ElectricPotentialOut = 126,
        ElectricVolt = 127,
        ElectricVoltcell = 128,
        ExtendedVoltage = 129,
        GPS_Alt = 130,
        GPS_Lat = 131,
        GPS_Long = 132,
        GPS_Speed = 133,
        Heading = 134,
        Input = 135,
        InputCurrent = 136,
        InputVoltage = 137,
        Latitude = 138,
        Load = 139,
        Longitude = 140,
        None = 141,
        Normal = 142,
        NULL = 143,
        OneAxis = 144,
        OnInput = 145,
        OpenCircuitVoltage = 146,
        Orientation_Angle = 147,
        Other = 148,
        Output = 149,
        Performance_W = 150,
        Position_Latitude = 151,
        Position_Longitude = 152,
        Position_Satellites = 153,
        Power = 154,
        Power_Amper_o = 155,
        Power_DC = 156,
        Power_DC_C01 = 157,
        POWER_DCDC_COMPUTED = 158,
        POWER_OUTPUT = 159,
        Power_Power = 160,
        PowerOptional = 161,
        PowerPercent = 162,
        PowerWatt = 163,
        Resistance = 164,
        ResistanceMilliOhm = 165,
        ResistanceMilliOhmPack = 166,
        ResistanceSingleCell = 167,
        Rpm_Wheel = 168,
        Satellites = 169,
        SatView = 170,
        Speed = 171,
        Speed_AirSpeed = 172,
        Speed_Gps = 173,
        SpeedKmh = 174,
        TempAir = 175,
        Temperature = 176,
        Temperature_C = 177,
        Temperature_Coolant = 178,
        TEMPERATURE_NOT_SET = 179,
        Temperature_OnBoard = 180,
        TemperatureAmbient = 181,
        TemperatureCelsius = 182,
        TerminalVoltage = 183,
        Total = 184,
        Unknown = 185,
        Voltage = 186,
        Voltage_Bat = 187,
        VOLTAGE_BATTERY = 188,
        VOLTAGE_BATTERYTAP = 189,
        VOLTAGE_CELL = 190,
        Voltage_CellVoltage = 191,
        Voltage_DC = 192,
        VOLTAGE_DCDC = 193,
        Voltage_High = 194,
        Voltage_InCell = 195,
        VOLTAGE_INPUT = 196,
        Voltage_Input = 197,
        Voltage_Low = 198,
        VOLTAGE_OUTPUT = 199,
        Voltage_Output = 200,
        Voltage_Power = 201,
        VoltageSingleCell = 202,
        WattsMilliWatt = 203,
        WattsSystem = 204
    }

    /// <summary>
    /// Three static string-to-int lookup tables. A duplicate key in any initializer makes the first
    /// access to this class throw a TypeInitializationException.
    /// </summary>
    internal class theValues
    {
        /// <summary>
        /// Keys are compared case-sensitively. Codes step by 10 from 100 to 150, then jump to 180,
        /// and "undefined" maps to 0.
        /// </summary>
        internal static Dictionary<string, int> SensorGroups = new Dictionary<string, int>()
              {
                  {"undefined", 0},
                  {"CellVoltages",100},
                  {"Temperatures",110},
                  {"Current",120},
                  {"Mah",130},
                  {"Power",140},
                  {"ReceiverStats",150},
                  {"Others",180},
              };

        /// <summary>
        /// Keys are compared case-sensitively. Codes are grouped by hundreds: names and dates in
        /// the 200s, blink keys in the 400s, ranges in the 600s and cell keys in the 700s. The 110
        /// here is unrelated to the 110 in SensorGroups.
        /// </summary>
        internal static Dictionary<string, int> SensorDescriptions = new Dictionary<string, int>()
                                                                  {
                                                                      {"memo", 110},
                                                                      {"name",200},
                                                                      {"date",210},
                                                                      {"time",220},
                                                                      {"mac",230},
                                                                      {"duration",240},
                                                                      {"logguid",250},
                                                                      {"artificialValues", 310},
                                                                      {"lastBlink", 400},
                                                                      {"lastNoBlink", 410},
                                                                      {"timeBlinkIgnore", 420},
                                                                      {"blinkWindow", 430},
                                                                      {"direction",500},
                                                                      {"timeRangeLow", 600},
                                                                      {"timeRangeHigh", 610},
                                                                      {"voltageRangeLow", 620},
                                                                      {"voltageRangeHigh", 630},
                                                                      {"cellCount",700},
                                                                      {"cellCountMax",710},
                                                                      {"cellMonitoring", 720},
                                                                  };

        /// <summary>
        /// Numbers are not unique. "8Bit", "mV", "m/s" and many others all map to 1, so a number
        /// alone cannot be turned back into a unit key.
        /// </summary>
        internal static Dictionary<string, int> SensorUnits = new Dictionary<string, int>()
                                                               {
                                                                   {"undefined",0},
                                                                   {"8Bit",1}, 
                                                                   {"8Bit sign",2}, 
                                                                   {"16Bit", 3},
                                                                   {"16Bit sign", 4},
                                                                   {"32Bit", 5},
                                                                   {"32Bit sign", 6},
                                                                   {"mV", 1},
                                                                   {"V", 2},
                                                                   {"0.1V", 3},
                                                                   {"°C", 4},
                                                                   {"A", 5},
                                                                   {"m/s", 1},
                                                                   {"mAh", 1},
                                                                   {"W", 1},
                                                                   {"m", 1},
                                                                   {"dBm", 1},
                                                                   {"h:m:s", 1},
                                                                   {"d.m.y", 2},
                                                                   {"%", 1},
                                                                   {"uS", 1},
                                                                   {"counts", 1},
                                                                   {"sec.ms", 2},
                                                                   {"ms", 1},
                                                                   {"1/s", 1},
                                                                   {"uS/mA", 2},
                                                                   {"N/A", 1},
                                                                   {"rpm", 1},
                                                                   {"km/h", 2},
                                                                   {"mW", 1},
                                                                   {"Ws", 1},
                                                                   {"ppm", 1},
                                                                   {"mikrosec", 1},
                                                                   {"Hz", 1},
                                                                   {"1000/°C", 1},
                                                                   {"Ohm", 1},
                                                                   {"1/100Ohm", 2},
                                                                   {"360°", 1},
                                                                   {"Satelites", 2},

                                                               };
    }
}
