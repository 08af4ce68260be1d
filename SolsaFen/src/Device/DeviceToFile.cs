using System;

namespace SolsaFen.Device
{
    ///<summary>
    /// Hält die anzeige-relevanten Eigenschaften eines Messgerätes vor. 
    /// Wird vor allem beim LvBrowser, LvExplorer verwendet, um historische Messungen darzustellen
    ///</summary> 
    public class DeviceToFile
    {
      

        public DeviceToFile()
        {
            // Old files lack this XML property, so false keeps them loading as before.
            DeviceZeroSensor = false;
            // Starts as true, so the assembly counts as missing until something sets it to false.
            DeviceAssemblyMissing = true;
        }

        private int deviceDatabaseId;
        public int DeviceDatabaseId
        {
            get { return deviceDatabaseId; }
            set { deviceDatabaseId = value; }
        }

        private Guid deviceGuid;
        public Guid DeviceGuid
        {
            get { return deviceGuid; }
            set { deviceGuid = value; }
        }


        private string deviceName;
        public  string DeviceName
        {
            get { return deviceName; }
            set { deviceName = value; }
        }

        private string deviceVendor;
        
        public  string DeviceVendor
        {
            get { return deviceVendor; }
            set { deviceVendor = value; }
        }

        private string deviceClassName;
        
        public  string DeviceClassName
        {
            get { return deviceClassName; }
            set { deviceClassName = value; }
        }

        private int deviceChannel;
        public  int DeviceChannel
        {
            get { return deviceChannel; }
            set { deviceChannel = value; }
        }

        // This property is false by default, because old files don't have this Xml-property.
        // The decision to get old files working is based on default false
        private bool deviceZeroSensor;
        public  bool DeviceZeroSensor
        {
            get { return deviceZeroSensor; }
            set { deviceZeroSensor = value; }
        }

        private string deviceAssembly;
        public  string DeviceAssembly
        {
            get { return deviceAssembly; }
            set { deviceAssembly = value; }
        }

       
        /// <summary>
        /// Defaults to true in the constructor, unlike the other flags, which keep the default
        /// false.
        /// </summary>
        private bool deviceAssemblyMissing;
        public  bool DeviceAssemblyMissing
        {
            get { return deviceAssemblyMissing; }
            set { deviceAssemblyMissing = value; }
        }


        
    }
}
