// Stand-in for the MFC, ATL and C runtime functions that 007's Module1 calls. Each does nothing and
// returns the default value; the framework is not rebuilt here.

internal static unsafe partial class Module1
{
    internal static HINSTANCE__* AfxFindResourceHandle(int a0, int a1) => default;
    internal static AFX_MODULE_STATE* AfxGetModuleState() => default;
    internal static int AfxMessageBox(int a0, int a1, uint a2) => default;
    internal static void AfxMessageBox(uint a0, uint a1, uint a2) { }
    internal static void AfxThrowArchiveException(int a0, int a1) { }
    internal static void AfxThrowArchiveException(int a0, void* a1) { }
    internal static void AfxThrowArchiveException(CArchiveExceptionCause a0, int a1) { }
    internal static void AfxThrowDBException(short a0, CDatabase* a1, void* a2) { }
    internal static void AfxThrowInvalidArgException() { }
    internal static void AfxThrowMemoryException() { }
    internal static void AfxThrowOleException(int a0) { }
    internal static void AfxTryCleanup() { }
    internal static void AfxWriteStringLength(CArchive* a0, uint a1, int a2) { }
    internal static void DDV_MinMax(CDataExchange* a0, double a1, eUnit a2, double a3, double a4) { }
    internal static void DDV_MinMaxInt(CDataExchange* a0, int a1, int a2, int a3) { }
    internal static void DDX_CBIndex(CDataExchange* a0, int a1, int* a2) { }
    internal static void DDX_CBString(CDataExchange* a0, int a1, ATL.AtlNativeValue* a2) { }
    internal static void DDX_Check(CDataExchange* a0, int a1, int* a2) { }
    internal static void DDX_Control(CDataExchange* a0, int a1, CWnd* a2) { }
    internal static void DDX_Radio(CDataExchange* a0, int a1, int* a2) { }
    internal static void DDX_Slider(CDataExchange* a0, int a1, int* a2) { }
    internal static void DDX_Text(CDataExchange* a0, int a1, int* a2) { }
    internal static void DDX_Text(CDataExchange* a0, int a1, AtlNativeValue* a2) { }
    internal static void DDX_Text(CDataExchange* a0, int a1, ATL.AtlNativeValue* a2) { }
    internal static void DDX_UnitHelper(CDataExchange* a0, HWND__* a1, eUnit a2, int* a3, double a4, int a5, int a6, Ddxuh_Type a7, Gt_Type a8) { }
    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> a0, void* a1) { }
    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> a0, CTextCt* a1) { }
    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> a0, CToolCt* a1) { }
    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> a0, CTransformCt* a1) { }
    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> a0, CViewCt* a1) { }
    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> a0, CBaseMt* a1) { }
    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> a0, CCurveMt* a1) { }
    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> a0, CCurveOutlineMt* a1) { }
    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> a0, CFormatMt* a1) { }
    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> a0, CFreehandMt* a1) { }
    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> a0, CImageStyle* a1) { }
    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> a0, CAQHelpSearchComboBox* a1) { }
    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> a0, CCurveSs* a1) { }
    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> a0, CDocStyle* a1) { }
    internal static void _atexit_m(delegate*<void> a0) { }
    internal static void _com_issue_error(int a0) { }
    internal static int _ltow_s(int a0, char* a1, uint a2, int a3) => default;
    internal static ushort* _recalloc(void* a0, uint a1, uint a2) => default;
    internal static void _set_invalid_parameter_handler(int a0) { }
    internal static long _time64(void* a0) => default;
    internal static int _wcsicmp(char* a0, char* a1) => default;
    internal static int CreateDialogById(CDialog* a0, ushort a1, CWnd* a2) => default;
    internal static void delete(void* a0, void* a1) { }
}
