// Stand-in for the native libraries the host program bundles (LEADTOOLS C API, Sentry spelling
// engine, TWAIN): opaque types only.

internal unsafe struct SSCE_Session { }
internal unsafe struct _BITMAPHANDLE { }
