// Stand-in for the C APIs of the native libraries the host program bundles: LEADTOOLS (L_*), the
// Sentry spelling engine (SSCE_*) and TWAIN (TW*). Each does nothing and returns the default value.

internal static unsafe partial class Module1
{
    internal static HPALETTE__* L_CreatePaintPalette(int a0, _BITMAPHANDLE* a1) => default;
    internal static void L_SetDisplayMode(uint a0, uint a1) { }
    internal static void SSCE_CloseSession(short a0) { }
    internal static int SSCE_GetAutoCorrect() => default;
    internal static int SSCE_GetOption(int a0, uint a1) => default;
    internal static int SSCE_GetSid() => default;
    internal static void SSCE_SetAutoCorrect(short a0) { }
    internal static void SSCE_SetOption(int a0, uint a1, uint a2) { }
    internal static int TWCloseDS() => default;
    internal static void TWCloseDSM(int a0) { }
    internal static int TWDisableDS() => default;
    internal static short TWEnableDS(ushort a0) => default;
    internal static int TWOpenDS() => default;
    internal static int TWOpenDSM() => default;
    internal static int TWXferMech(HWND__* a0) => default;
}
