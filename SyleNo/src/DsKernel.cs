using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace SyleNo {
    /// <summary>
    /// kernel32 CreateFile (Windows only). The System.IO FileAccess, FileShare and FileMode values
    /// equal the native FILE_READ_DATA/FILE_WRITE_DATA, FILE_SHARE_* and OPEN_* codes.
    /// </summary>
    public static class DsKernel {
        [Flags]
        public enum FileAttributes : uint { Overlapped = 0x40000000 }

        [DllImport("kernel32.dll", EntryPoint = "CreateFileW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern SafeFileHandle CreateFile(string fileName, FileAccess desiredAccess, FileShare shareMode, IntPtr securityAttributes,
            FileMode creationDisposition, FileAttributes flagsAndAttributes, IntPtr templateFile);
    }
}
