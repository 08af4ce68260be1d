/*
 * Holds process-wide state as static members: the usable device list, the current device, the
 * project path and settings, the remote address, the database type, path and state, and the
 * application directory. The static constructor sets the defaults once, before the class is first
 * used. Every property is a plain read-write pass-through with no validation or locking, so any
 * code can replace a value at any time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using LvLogger;
using SolsaFen.Database;
using SolsaFen.Device;

namespace LvCmd
{
    public static class Globals
    {
        /// <summary>
        /// A public field rather than a property, so callers can reassign the list as well as
        /// change its contents.
        /// </summary>
        public static List<DeviceToFile> UseableDevices = new List<DeviceToFile>();

        private static DeviceBase _device;

        public static DeviceBase Device
        {
            get
            {
                return _device;
            }
            set
            {
                _device = value;
            }
        }

        private static string _ProjectPath;

        public static string ProjectPath
        {
            get
            {
                return _ProjectPath;
            }
            set
            {
                _ProjectPath = value;
            }
        }

        private static SolsaFen.SettingsProject _Config;

        public static SolsaFen.SettingsProject Config
        {
            get
            {
                return _Config;
            }
            set
            {
                _Config = value;
            }
        }

        private static string _RemoteIp;

        public static string RemoteIp
        {
            get
            {
                return _RemoteIp;
            }

            set
            {
                _RemoteIp = value;
            }
        }

        private static string _RemotePort;

        public static string RemotePort
        {
            get
            {
                return _RemotePort;
            }

            set
            {
                _RemotePort = value;
            }
        }


        private static string _DatabaseType;

        public static string DatabaseType
        {
            get
            {
                return _DatabaseType;
            }
            set
            {
                _DatabaseType = value;
            }
        }


        private static string _DatabasePath;

        public static string DatabasePath
        {
            get
            {
                return _DatabasePath;
            }
            set
            {
                _DatabasePath = value;
            }
        }

        private static DbStates _DatabaseState;

        public static DbStates DatabaseState
        {
            get
            {
                return _DatabaseState;
            }
            set
            {
                _DatabaseState = value;
            }
        }


        private static string _AppPath;


        public static string AppPath
        {
            get
            {
                return _AppPath;
            }
            set
            {
                _AppPath = value;
            }
        }


        /// <summary>
        /// Defaults are no project, no remote endpoint and no database path, with database type
        /// mysql5.6 and state NotInstalled until other code changes them.
        /// </summary>
        static Globals()
        {
            try
            {
                ProjectPath = null;
                RemoteIp = null;
                RemotePort = null;
                DatabaseType = "mysql5.6";
                DatabasePath = null;
                DatabaseState = DbStates.NotInstalled;

                // AppPath is the directory of the executing assembly with a trailing separator, /
                // on Unix and \ elsewhere, so file names can be appended directly.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    AppPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "/";
                }
                else
                {
                    AppPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
                }
            }

            catch (Exception ex)
            {
                // Errors are printed and swallowed so the type still initializes. Members assigned
                // before the failure keep their values, and the rest stay null or at the enum
                // default.
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);

            }
        }
    }
}
