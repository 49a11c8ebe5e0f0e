using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Telranix.WABContact
{
    public static unsafe class Helper
    {
        /// <summary>Where Windows records the Windows Address Book library (the key's default value).</summary>
        private const string WABDllPathKey = @"HKEY_LOCAL_MACHINE\Software\Microsoft\WAB\DLLPath";

        private static IntPtr _location;

        /// <summary>
        /// The recorded path of the Windows Address Book library as a NUL-terminated string, or
        /// null when none is recorded. The string stays valid until the next read.
        /// </summary>
        public static char* WABDllLocation
        {
            get
            {
                string path = Registry.GetValue(WABDllPathKey, "", null) as string;
                IntPtr location = path == null ? IntPtr.Zero : Marshal.StringToHGlobalUni(path);
                IntPtr old = _location;
                _location = location;
                if (old != IntPtr.Zero)
                    Marshal.FreeHGlobal(old);
                return (char*)location;
            }
        }
    }
}
