using System;
using System.Runtime.InteropServices;

namespace Telranix.WABContact
{
    public unsafe partial class WABContactReader
    {
        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>Releases the address book and the WAB object, then unloads the WAB library.</summary>
        private void GC_CloseWAB()
        {
            if (_pAddrBook != null)
            {
                Marshal.Release((IntPtr)_pAddrBook);
                _pAddrBook = null;
            }
            if (_pWABObj != null)
            {
                Marshal.Release((IntPtr)_pWABObj);
                _pWABObj = null;
            }
            if (_hWAB != null)
            {
                FreeLibrary((IntPtr)_hWAB);
                _hWAB = null;
                _bWABLoaded = 0;
            }
        }
    }
}
