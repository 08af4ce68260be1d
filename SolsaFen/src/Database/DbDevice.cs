/*
 * Registers device classes found in plug-in assemblies in the MySQL tables devices and sensors,
 * keyed by each device's Guid. InsertDevice drives the flow: for each class it looks up the
 * device's own row with GetIdForDevice, inserts or updates that row with WriteDevice, then hands
 * every sensor to WriteSensor, which only adds sensors not stored yet. Every database helper opens
 * its own connection from connString and closes it before returning, so no connection is shared
 * between calls. Rows with Clone set are copies made by CloneDevice, and the Guid lookups skip
 * them. AddValue is a separate helper for building literal value lists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Devart.Data.MySql;
using LvLogger;
using SolsaFen.Device;
using SolsaFen.Export;

namespace SolsaFen.Database
{
    /// <summary>
    /// Registers the devices of the plug-in DLLs with their sensors in the tables devices and
    /// sensors.
    /// </summary>
    public static class DbDevice
    {
        /// <summary>
        /// Appends one SQL value, with ", " before it unless sb is empty. Kind 4 is a plain
        /// integer, kind 0 a quoted and escaped text. Null is NULL.
        /// </summary>
        public static void AddValue(object value, int kind, ref StringBuilder sb)
        {
            // The separator depends only on sb's length, so a builder that already holds text gets
            // ", " before the first value; e.g. 5 with kind 4, then O'Neil with kind 0, on an
            // empty builder gives 5, 'O''Neil'.
            if (sb.Length > 0)
                sb.Append(", ");
            // Null wins over kind, and any kind other than 4 is written as text. Convert.ToInt64
            // throws for values it cannot convert, and InvariantCulture keeps the digits free of
            // culture marks. Text has its backslashes and single quotes doubled, e.g. a\b'c
            // becomes 'a\\b''c'.
            if (value == null)
                sb.Append("NULL");
            else if (kind == 4)
                sb.Append(Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture));
            else
                sb.Append("'" + value.ToString().Replace("\\", "\\\\").Replace("'", "''") + "'");
        }

        /// <summary>
        /// Creates every device class of the DLLs, adds or updates its devices row, adds sensors
        /// not registered yet and lists the device in usableDevices. A locked class (a base class
        /// or an unfinished device) is left out.
        /// </summary>
        public static void InsertDevice(List<string> dllFiles, List<DeviceToFile> usableDevices, string connString, bool enumSource)
        {
            // Each DLL is scanned on its own. Errors are caught per class below, so the remaining
            // classes and DLLs still register.
            foreach (var dll in dllFiles)
            {
                foreach (var className in DllManager.GetDeviceClasses(dll))
                {
                    try
                    {
                        // The instance is built with connString and enumSource. A null result or a
                        // Locked device is skipped without touching the database and without an
                        // entry in usableDevices.
                        DeviceBase device = DllManager.GetInstance(dll, className, connString, enumSource);
                        if (device == null || device.Locked)
                            continue;
                        // A lookup result of -1 makes WriteDevice insert and return the new ID;
                        // otherwise it updates that row and returns the same ID. Either way, id
                        // ends as the device's own row.
                        int id = GetIdForDevice(connString, device.Guid);
                        id = WriteDevice(connString, device, id);
                        int sensorCount = 0;
                        // A null Sensors list counts as none. sensorCount counts every sensor
                        // passed to WriteSensor, including ones already in the table that are not
                        // inserted again.
                        foreach (var sensor in device.Sensors ?? new List<Sensor>())
                        {
                            WriteSensor(connString, id, sensor);
                            sensorCount++;
                        }
                        Logger.Database.LogVerbose("Device '{0}' (ID {1}) with {2} sensors", device.Title, id, sensorCount);
                        // DeviceZeroSensor is true when no sensor was passed on. The entry is
                        // added only after all writes succeeded, so a device whose registration
                        // throws never appears in usableDevices.
                        usableDevices.Add(new DeviceToFile
                        {
                            DeviceDatabaseId = id,
                            DeviceGuid = device.Guid,
                            DeviceName = device.Title,
                            DeviceVendor = device.Vendor,
                            DeviceClassName = className,
                            DeviceChannel = device.ChannelCount,
                            DeviceZeroSensor = sensorCount == 0,
                            DeviceAssembly = dll,
                            DeviceAssemblyMissing = false
                        });
                    }
                    catch (Exception ex)
                    {
                        // The failure is logged and the loop goes on with the next class; rows
                        // already written for this device remain in the tables.
                        Logger.Database.LogError("Device {0} in {1} not registered", className, dll);
                        Logger.Database.LogException(ex);
                    }
                }
            }
        }

        /// <summary>
        /// ID of the device's own row (not of a clone), or -1.
        /// </summary>
        public static int GetIdForDevice(string connString, Guid guid)
        {
            // Clone IS NULL limits the lookup to the device's own row. The Guid is compared in its
            // string form, the same form WriteDevice stores, and only the first row read is used.
            MySqlConnection conn = new MySqlConnection(connString);
            MySqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = "SELECT ID FROM devices WHERE Guid = :guid AND Clone IS NULL;";
            cmd.Parameters.Add(new MySqlParameter("guid", guid.ToString()));
            conn.Open();
            MySqlDataReader reader = cmd.ExecuteReader();
            int id = reader.Read() ? reader.GetInt32(0) : -1;
            reader.Close();
            conn.Close();
            return id;
        }

        /// <summary>
        /// Copies the devices row of a zero-sensor device; Clone holds the original ID. Returns
        /// the new ID.
        /// </summary>
        public static int CloneDevice(string connString, Guid guid)
        {
            // columns names every copied column once and serves as both the insert list and the
            // select list, so the two stay aligned. Clone takes the source row's ID, ID itself is
            // not copied, and the new row's ID is read from InsertId.
            const string columns = "Title, Guid, Version, LastUpdated, Creator, ChannelCount, DeviceUrl, Status, Description, Vendor, " +
                                   "VendorLink, Website, Icon, Metatags, LocationName, LocationPhysical, LocationOutdoor, LocationStatic, " +
                                   "LocationLatitude, LocationLongitude, LocationElevation, LocationWaypoints, Private, UserLogin";
            MySqlConnection conn = new MySqlConnection(connString);
            MySqlCommand cmd = conn.CreateCommand();
            // INSERT ... SELECT copies only the own row; if the Guid has no own row, nothing is
            // inserted.
            cmd.CommandText = "INSERT INTO devices (Clone, " + columns + ") SELECT ID, " + columns +
                              " FROM devices WHERE Guid = :guid AND Clone IS NULL;";
            cmd.Parameters.Add(new MySqlParameter("guid", guid.ToString()));
            conn.Open();
            cmd.ExecuteNonQuery();
            int id = (int)cmd.InsertId;
            conn.Close();
            Logger.Database.LogVerbose("Device {0} cloned to ID {1}", guid, id);
            return id;
        }

        /// <summary>
        /// One SET list serves both statements. With id below 0 it inserts a new row including
        /// Guid; otherwise it updates the row with that ID and leaves Guid as stored. Clone,
        /// Private and UserLogin are not in the list, so an update keeps their stored values.
        /// </summary>
        private static int WriteDevice(string connString, DeviceBase device, int id)
        {
            MySqlConnection conn = new MySqlConnection(connString);
            MySqlCommand cmd = conn.CreateCommand();
            const string values = "Title=:title, Version=:version, LastUpdated=:lastUpdated, Creator=:creator, ChannelCount=:channelCount, " +
                                  "DeviceUrl=:deviceUrl, Status=:status, Description=:description, Vendor=:vendor, VendorLink=:vendorLink, " +
                                  "Website=:website, Icon=:icon, Metatags=:metatags, LocationName=:locationName, LocationPhysical=:locationPhysical, " +
                                  "LocationOutdoor=:locationOutdoor, LocationStatic=:locationStatic, LocationLatitude=:locationLatitude, " +
                                  "LocationLongitude=:locationLongitude, LocationElevation=:locationElevation, LocationWaypoints=:locationWaypoints";
            cmd.CommandText = id < 0
                ? "INSERT INTO devices SET Guid=:guid, " + values + ";"
                : "UPDATE devices SET " + values + " WHERE ID=:id;";
            // Both id and guid are added for either statement, though the insert uses only guid
            // and the update only id.
            cmd.Parameters.Add(new MySqlParameter("id", id));
            cmd.Parameters.Add(new MySqlParameter("guid", device.Guid.ToString()));
            cmd.Parameters.Add(new MySqlParameter("title", device.Title));
            // Version, Developer and Vendor fall back to an empty string when null; the other text
            // values are passed as they are.
            cmd.Parameters.Add(new MySqlParameter("version", device.Version ?? string.Empty));
            cmd.Parameters.Add(new MySqlParameter("lastUpdated", device.LastUpdated));
            cmd.Parameters.Add(new MySqlParameter("creator", device.Developer ?? string.Empty));
            cmd.Parameters.Add(new MySqlParameter("channelCount", device.ChannelCount));
            cmd.Parameters.Add(new MySqlParameter("deviceUrl", device.DeviceLink));
            cmd.Parameters.Add(new MySqlParameter("status", device.Status));
            cmd.Parameters.Add(new MySqlParameter("description", device.Description));
            cmd.Parameters.Add(new MySqlParameter("vendor", device.Vendor ?? string.Empty));
            cmd.Parameters.Add(new MySqlParameter("vendorLink", device.VendorLink));
            cmd.Parameters.Add(new MySqlParameter("website", device.WebLink));
            cmd.Parameters.Add(new MySqlParameter("icon", device.WebIcon));
            // Lists are stored joined with ';', e.g. tags a and b become a;b, and a null list is
            // stored as NULL.
            cmd.Parameters.Add(new MySqlParameter("metatags", device.MetaTags == null ? null : string.Join(";", device.MetaTags)));
            cmd.Parameters.Add(new MySqlParameter("locationName", device.LocationName));
            cmd.Parameters.Add(new MySqlParameter("locationPhysical", device.LocationPhysical));
            cmd.Parameters.Add(new MySqlParameter("locationOutdoor", device.LocationOutdoor));
            cmd.Parameters.Add(new MySqlParameter("locationStatic", device.LocationStatic));
            cmd.Parameters.Add(new MySqlParameter("locationLatitude", device.LocationLatitude));
            cmd.Parameters.Add(new MySqlParameter("locationLongitude", device.LocationLongitude));
            cmd.Parameters.Add(new MySqlParameter("locationElevation", device.LocationElevation));
            cmd.Parameters.Add(new MySqlParameter("locationWaypoints", device.LocationWaypoints == null ? null : string.Join(";", device.LocationWaypoints)));
            conn.Open();
            cmd.ExecuteNonQuery();
            // InsertId is read only after an insert; for an update the given id is returned
            // unchanged.
            if (id < 0)
                id = (int)cmd.InsertId;
            conn.Close();
            return id;
        }

        /// <summary>
        /// Inserts the sensor unless the device already has a sensor with its Guid.
        /// </summary>
        private static void WriteSensor(string connString, int deviceId, Sensor sensor)
        {
            // The NOT EXISTS guard makes repeated registrations add only new sensors. An existing
            // row is never updated, so a known Guid keeps the title, unit and factor it was first
            // stored with.
            MySqlConnection conn = new MySqlConnection(connString);
            MySqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = "INSERT INTO sensors (DeviceID, Title, NewTitle, Channel, `Order`, Type, TypeBase, TypeDetail, Guid, Description, " +
                              "UnitName, Unit, Symbol, ColorArgb, LineWidth, OneAxisName, OneAxisNewName, OneAxisGroup, Visible, Metatags, " +
                              "Factor, OffsetValue, OffsetSum) " +
                              "SELECT :deviceId, :title, :newTitle, :channel, :order, :type, :typeBase, :typeDetail, :guid, :description, " +
                              ":unitName, :unit, :symbol, :color, :lineWidth, :oneAxisName, :oneAxisNewName, :oneAxisGroup, :visible, :metatags, " +
                              ":factor, :offsetValue, :offsetSum FROM DUAL " +
                              "WHERE NOT EXISTS (SELECT ID FROM sensors WHERE DeviceID = :deviceId AND Guid = :guid);";
            cmd.Parameters.Add(new MySqlParameter("deviceId", deviceId));
            cmd.Parameters.Add(new MySqlParameter("title", sensor.Title ?? string.Empty));
            // NewTitle starts as TitleNew, else the title, else an empty string, so it is never
            // NULL.
            cmd.Parameters.Add(new MySqlParameter("newTitle", sensor.TitleNew ?? sensor.Title ?? string.Empty));
            cmd.Parameters.Add(new MySqlParameter("channel", sensor.Channel));
            cmd.Parameters.Add(new MySqlParameter("order", sensor.Order));
            // Type holds the full .NET type name, and TypeBase and TypeDetail hold enum member
            // names; Enum.GetName returns null for a value with no name, which is then stored as
            // NULL.
            cmd.Parameters.Add(new MySqlParameter("type", sensor.ValueType.FullName));
            cmd.Parameters.Add(new MySqlParameter("typeBase", Enum.GetName(typeof(SensorTypesBase), sensor.TypeBase)));
            cmd.Parameters.Add(new MySqlParameter("typeDetail", Enum.GetName(typeof(SensorTypesDetail), sensor.TypeDetail)));
            cmd.Parameters.Add(new MySqlParameter("guid", sensor.Guid.ToString()));
            cmd.Parameters.Add(new MySqlParameter("description", sensor.Description));
            cmd.Parameters.Add(new MySqlParameter("unitName", sensor.ValueUnitName ?? string.Empty));
            cmd.Parameters.Add(new MySqlParameter("unit", sensor.ValueUnit ?? string.Empty));
            cmd.Parameters.Add(new MySqlParameter("symbol", sensor.ValueSymbol ?? string.Empty));
            // The default color is stored as hex RGB text through ColorHelper, or as NULL when the
            // sensor has none.
            cmd.Parameters.Add(new MySqlParameter("color", sensor.DefaultColor.HasValue ? ColorHelper.ColorToHexRGB(sensor.DefaultColor.Value) : null));
            cmd.Parameters.Add(new MySqlParameter("lineWidth", sensor.DefaultWidth));
            cmd.Parameters.Add(new MySqlParameter("oneAxisName", sensor.OneAxisName));
            cmd.Parameters.Add(new MySqlParameter("oneAxisNewName", sensor.OneAxisNameNew));
            cmd.Parameters.Add(new MySqlParameter("oneAxisGroup", sensor.OneAxisGroup));
            cmd.Parameters.Add(new MySqlParameter("visible", sensor.Visible));
            cmd.Parameters.Add(new MySqlParameter("metatags", sensor.MetaTags == null ? null : string.Join(";", sensor.MetaTags)));
            cmd.Parameters.Add(new MySqlParameter("factor", sensor.Factor));
            cmd.Parameters.Add(new MySqlParameter("offsetValue", sensor.OffsetValue));
            cmd.Parameters.Add(new MySqlParameter("offsetSum", sensor.OffsetSum));
            conn.Open();
            cmd.ExecuteNonQuery();
            conn.Close();
        }
    }
}
