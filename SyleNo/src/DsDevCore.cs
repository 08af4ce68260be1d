namespace SyleNo
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Provides access to the device core class
    /// </summary>
    public class DsDevCore
    {
        /// <summary>
        /// The registry properties of the device
        /// </summary>
        private SyleNo.Spdrp.SPDRP_Properties spdrp;

        /// <summary>
        /// Stores all driver entries for the device
        /// </summary>
        private System.Collections.Generic.List<String> deviceDriver;

        /// <summary>
        /// Stores the device instance identifier.
        /// </summary>
        /// <remarks>
        /// For example: <c>System Device Controller\Hardware ID:USB\VID_0451&amp;PID_E001\3&amp;13c0b0c5&amp;0&amp;21</c>
        /// </remarks>
        private string instanceId;

        /// <summary>
        /// Stores the device instance handle.
        /// </summary>
        /// <remarks>
        /// For example: <c>3595648</c>
        /// </remarks>
        private uint devInst;

        /// <summary>
        /// Stores the device instance GUID class.
        /// </summary>
        /// <remarks>
        /// For example: <c>{36FC9E60-C465-11CF-8056-444553540000}</c>
        /// </remarks>
        private Guid guidClass;

        /// <summary>
        /// Holds a complete array of instance ids of all devices that the current device relates.
        /// </summary>
        private string[] busRelations;

        /// <summary>
        /// The device registry key
        /// </summary>
        private string regKey;

        /// <summary>
        /// The device serial port name.
        /// </summary>
        /// <remarks>
        /// For example: <c>COM14</c>
        /// </remarks>
        private string portName;

        /// <summary>
        /// The device friendly name.
        /// </summary>
        private string friendlyName;

        /// <summary>
        /// Manufacturer name.
        /// </summary>
        private string manufacturer;

        /// <summary>
        /// Product name.
        /// </summary>
        /// <remarks>
        /// For example: <c>Simple USB Device</c>
        /// </remarks>
        private string productString;

        /// <summary>
        /// The serial number, if there is one
        /// </summary>
        private string serialNumberString;

        /// <summary>
        /// To be used in CreateFile()
        /// </summary>
        /// <remarks>
        /// For example: <c>\\?\hid#vid_22d4&amp;pid_1103&amp;mi_05#9&amp;2eceb497&amp;0&amp;0000#{4d1e55b2-f16f-11cf-88cb-001111000030}</c>
        /// </remarks>
        private string devicePath;

        /// <summary>
        /// Vendor ID
        /// </summary>
        private string vid;

        /// <summary>
        /// Product ID
        /// </summary>
        private string pid;

        /// <summary>
        /// Version Number
        /// </summary>
        private short ver;

        /// <summary>
        /// Initializes a new instance of the <see cref="SyleNo.DsDevCore"/> class.
        /// </summary>
        public DsDevCore()
        {
            // The properties object and the driver list are created up front so callers can read
            // them or add to them without a null check. Every other reference field starts as
            // null, DevInst and Version as zero, and GuidClass as Guid.Empty.
            this.SPDRP = new SyleNo.Spdrp.SPDRP_Properties();
            this.DeviceDriver = new System.Collections.Generic.List<String>();
            // PortName starts as an empty string rather than null, so a device with no serial port
            // reads as empty. Vid and Pid below start as null instead, so code that tests for "no
            // value" must check these two ways differently.
            this.PortName = System.String.Empty;
            // Null here marks the vendor and product IDs as not yet known. Only this class or a
            // derived class can set them.
            this.Vid = null;
            this.Pid = null;
        }

        public SyleNo.Spdrp.SPDRP_Properties SPDRP
        {
            get
            {
                return this.spdrp;
            }

            // This accepts null, which replaces the instance made in the constructor.
            set
            {
                this.spdrp = value;
            }
        }

        public System.Collections.Generic.List<String> DeviceDriver
        {
            get
            {
                return this.deviceDriver;
            }

            // The setter takes any list, null included, so a caller that replaces it drops the
            // list made in the constructor.
            set
            {
                this.deviceDriver = value;
            }
        }

        public System.String InstanceId
        {
            get
            {
                return this.instanceId;
            }

            // With internal protected, code in the same assembly or in a derived class may set the
            // instance ID; all other callers can only read it.
            internal protected set
            {
                this.instanceId = value;
            }
        }

        public System.UInt32 DevInst
        {
            get
            {
                return this.devInst;
            }

            set
            {
                this.devInst = value;
            }
        }

        public System.Guid GuidClass
        {
            get
            {
                return this.guidClass;
            }

            // This has the same access as InstanceId: only this assembly or a derived class may
            // set the class GUID.
            internal protected set
            {
                this.guidClass = value;
            }
        }

        public System.String[] BusRelations
        {
            get
            {
                // This returns the stored array itself, so changes a caller makes to its elements
                // show up in this object.
                return this.busRelations;
            }

            set
            {
                this.busRelations = value;
            }
        }

        public System.String RegKey
        {
            get
            {
                return this.regKey;
            }

            set
            {
                this.regKey = value;
            }
        }

        public System.String PortName
        {
            get
            {
                return this.portName;
            }

            set
            {
                this.portName = value;
            }
        }

        public System.String FriendlyName
        {
            get
            {
                return this.friendlyName;
            }

            set
            {
                this.friendlyName = value;
            }
        }

        public System.String Manufacturer
        {
            get
            {
                return this.manufacturer;
            }

            // Only this class or a derived class may set the maker, product, serial number, IDs
            // and version; other code in the assembly cannot.
            protected set
            {
                this.manufacturer = value;
            }
        }

        public System.String ProductString
        {
            get
            {
                return this.productString;
            }

            protected set
            {
                this.productString = value;
            }
        }

        public System.String SerialNumberString
        {
            get
            {
                return this.serialNumberString;
            }

            protected set
            {
                this.serialNumberString = value;
            }
        }

        public System.String DevicePath
        {
            get
            {
                return this.devicePath;
            }

            set
            {
                this.devicePath = value;
            }
        }

        public System.String Vid
        {
            get
            {
                return this.vid;
            }

            protected set
            {
                this.vid = value;
            }
        }

        public System.String Pid
        {
            get
            {
                return this.pid;
            }

            protected set
            {
                this.pid = value;
            }
        }

        public System.Int16 Version
        {
            get
            {
                return this.ver;
            }

            protected set
            {
                this.ver = value;
            }
        }
    }
}
