// Stand-ins for the Windows Address Book types that the contact reader uses only through
// pointers: the loaded module, the address book and WAB object (COM interfaces), and a MAPI
// property value. The Windows Address Book is a host component that is not here; these are
// opaque.
namespace Telranix.WABContact
{
    public struct HINSTANCE__ { }
    public struct IAddrBook { }
    public struct IWABObject { }
    public struct _SPropValue { }
}
