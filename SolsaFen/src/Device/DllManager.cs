using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using LvLogger;

namespace SolsaFen.Device
{
    /// <summary>
    /// Finds the device plug-in DLLs and creates their devices.
    /// </summary>
    public static class DllManager
    {
        /// <summary>
        /// A single device DLL if one is given, else the files in searchPath (relative to appPath;
        /// empty or "." is appPath itself) that match one of the ';'-separated patterns of filter.
        /// </summary>
        public static List<string> GetDeviceDlls(string appPath, string single, string searchPath, string filter)
        {
            var dlls = new List<string>();
            if (!string.IsNullOrEmpty(single))
            {
                dlls.Add(Path.IsPathRooted(single) ? single : Path.Combine(appPath, single));
            }
            else
            {
                string folder = string.IsNullOrEmpty(searchPath) || searchPath == "." ? appPath : Path.Combine(appPath, searchPath);
                foreach (var pattern in (string.IsNullOrEmpty(filter) ? "*.dll" : filter).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    dlls.AddRange(Directory.GetFiles(folder, pattern.Trim()).Where(f => !dlls.Contains(f)));
                }
            }
            foreach (var dll in dlls)
            {
                Logger.Device.LogVerbose("Device DLL : " + dll);
            }
            return dlls;
        }

        /// <summary>
        /// Full names of the creatable device classes in the DLL; empty for a DLL without any or
        /// one that can't be loaded.
        /// </summary>
        internal static List<string> GetDeviceClasses(string dll)
        {
            Type[] types;
            try
            {
                types = Assembly.LoadFrom(dll).GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null).ToArray();
            }
            catch (Exception ex)
            {
                Logger.Device.LogWarning("No device DLL : {0} ({1})", dll, ex.Message);
                return new List<string>();
            }
            return types.Where(t => t.IsClass && !t.IsAbstract && typeof(DeviceBase).IsAssignableFrom(t))
                        .Select(t => t.FullName).ToList();
        }

        /// <summary>
        /// Creates the device through its (connString, enumSource) constructor. Null if the DLL has
        /// no such device class.
        /// </summary>
        public static DeviceBase GetInstance(string assembly, string className, string connString, bool enumSource)
        {
            Type type = Assembly.LoadFrom(assembly).GetType(className);
            if (type == null || type.IsAbstract || !typeof(DeviceBase).IsAssignableFrom(type))
            {
                Logger.Device.LogError("Device class {0} not found in {1}", className, assembly);
                return null;
            }
            return (DeviceBase)Activator.CreateInstance(type, connString, enumSource);
        }
    }
}
