// Stand-in for the Microsoft C++ libraries under 007's Module1: MFC classes, ATL, the C++ standard
// library, GDI+'s C++ classes and MSXML wrappers, as opaque structs with only the fields the code reads.

internal enum AFX_DOCK_TYPE { DT_SMART }
internal unsafe struct AFX_EXCEPTION_LINK { }
internal unsafe struct AFX_MODULE_STATE { }
internal unsafe struct AFX_MSGMAP { }
internal enum AFX_SMARTDOCK_THEME { AFX_SDT_DEFAULT, AFX_SDT_VS2005 }
internal unsafe struct CArchive { internal long field_18; internal int m_nMode; }
internal unsafe struct CBasePane { }
internal unsafe struct CBaseTabCtrl { internal int field_78; internal int field_20; }
internal unsafe struct CBitmap { internal void* field_4; }
internal unsafe struct CBrush { }
internal unsafe struct CButton { }
internal unsafe struct CByteArray { }
internal unsafe struct CCmdTarget { }
internal unsafe struct CCmdUI { }
internal unsafe struct CComboBox { internal int field_20; }
internal unsafe struct CComboBoxEx { }
internal unsafe struct CDC { internal uint field_4; internal int m_hAttribDC; internal HDC__* m_hDC; }
internal unsafe struct CDataExchange { }
internal unsafe struct CDialog { }
internal unsafe struct CDialogBar { }
internal unsafe struct CDockablePane { }
internal unsafe struct CDocument {
internal unsafe struct CDocumentAdapter { }
 }
internal unsafe struct CDumpContext { }
internal unsafe struct CEdit { }
internal unsafe struct CFile { }
internal unsafe struct CFont { }
internal unsafe struct CFrameWnd { }
internal unsafe struct CFrameWndEx { }
internal unsafe struct CGdiObject { }
internal unsafe struct CImageList { }
internal unsafe struct CListBox { internal int field_20; internal int m_hWnd; }
internal unsafe struct CListCtrl { }
internal unsafe struct CMFCBaseTabCtrl { }
internal unsafe struct CMFCButton { }
internal unsafe struct CMFCDropDownListBox { }
internal unsafe struct CMFCPopupMenu { }
internal unsafe struct CMFCPopupMenuBar { }
internal unsafe struct CMFCRibbonApplicationButton { }
internal unsafe struct CMFCRibbonBar { }
internal unsafe struct CMFCRibbonBaseElement {
internal unsafe struct RibbonImageType { }
 }
internal unsafe struct CMFCRibbonButton { }
internal unsafe struct CMFCRibbonComboBox { }
internal unsafe struct CMFCRibbonCommandsListBox { }
internal unsafe struct CMFCRibbonEdit { }
internal unsafe struct CMFCRibbonPanelMenu { }
internal unsafe struct CMFCRibbonPanelMenuBar { }
internal unsafe struct CMFCRibbonSlider { }
internal unsafe struct CMFCToolBar { }
internal unsafe struct CMFCToolBarButton { }
internal unsafe struct CMFCVisualManager {
internal unsafe struct AFX_BUTTON_STATE { }
 }
internal unsafe struct CMFCVisualManagerOfficeXP { }
internal unsafe struct CMFCVisualManagerWindows { }
internal unsafe struct CMapStringToPtr { }
internal unsafe struct CMenu { }
internal unsafe struct CMonthCalCtrl { }
internal unsafe struct CObArray { }
internal unsafe struct CObject { }
internal unsafe struct COleDispatchDriver { }
internal unsafe struct COleIPFrameWnd { }
internal unsafe struct COleServerDoc { }
internal unsafe struct COleServerItem { }
internal unsafe struct CPalette { }
internal unsafe struct CPane { }
internal unsafe struct CPoint { internal int x; internal int y; }
internal unsafe struct CPrintInfo { }
internal unsafe struct CProgressCtrl { }
internal unsafe struct CPropertyPage { }
internal unsafe struct CPropertySheet { }
internal unsafe struct CPtrArray { internal int field_8; }
internal unsafe struct CRect { internal int left; internal int right; internal int top; internal int bottom; }
internal unsafe struct CRichEditCtrl { }
internal unsafe struct CRuntimeClass { }
internal unsafe struct CScrollBar { }
internal unsafe struct CSize { }
internal unsafe struct CSliderCtrl { }
internal unsafe struct CSpinButtonCtrl { }
internal unsafe struct CStatic { }
internal unsafe struct CStatusBarCtrl { }
internal unsafe struct CStringArray { internal int field_8; internal int field_4; }
internal unsafe struct CStringList { }
internal unsafe struct CTabCtrl { }
internal unsafe struct CTreeCtrl { internal int m_hWnd; }
internal unsafe struct CView { }
internal unsafe struct CWinApp { internal int m_bHideRibbonImages; }
internal unsafe struct CWinAppEx { }
internal unsafe struct CWnd { internal int field_20; internal HWND__* m_hWnd; }
internal unsafe struct CWordArray { }
internal unsafe struct _AFX_WIN_STATE { }
internal unsafe struct _bstr_t {
internal unsafe struct Data_t { }
 }
internal unsafe struct _com_error { }
internal unsafe struct _variant_t { }
namespace ATL
{
internal unsafe struct AtlNativeValue { }
internal unsafe struct AtlStringView { }
internal unsafe struct BstrHolder { }
internal unsafe struct BstrHolderAlt { }
internal unsafe struct CComBSTR { }
internal unsafe struct CCommandBase { }
internal unsafe struct CSession { }
internal unsafe struct CTime { }
internal unsafe struct CWindow { }
internal unsafe struct CWndProcThunk { }
internal unsafe struct CXMLAccessor { }
internal unsafe struct CoTaskMemPtr { }
internal unsafe struct CoTaskMemPtrAlt { }
internal unsafe struct IDocument { }
internal unsafe struct PrimaryAccessorBase { }
internal unsafe struct PrimaryCommand { }
internal unsafe struct PrimaryCommandTable { }
internal unsafe struct PrimaryRowsetAccessor { }
internal unsafe struct SecondaryAccessorBase { }
internal unsafe struct SecondaryCommand { }
internal unsafe struct SecondaryCommandTable { }
internal unsafe struct SecondaryRowsetAccessor { }
internal unsafe struct TertiaryAccessorBase { }
internal unsafe struct TertiaryCommand { }
internal unsafe struct TertiaryCommandTable { }
internal unsafe struct TertiaryRowsetAccessor { }
internal unsafe struct WideConversionString { }
internal unsafe struct WindowImpl { }
internal unsafe struct WindowImplAlt { }
internal unsafe struct WindowRoot { }
internal unsafe struct afn { }
internal unsafe struct afp { }
internal unsafe struct afq { }
internal unsafe struct afr { }
internal unsafe struct afs { }
internal unsafe struct afx { }
internal unsafe struct agb { }
internal unsafe struct agd { }
internal unsafe struct age { }
internal unsafe struct agf { }
internal unsafe struct agg { }
internal unsafe struct agh { }
internal unsafe struct agi { }
internal unsafe struct agj { }
internal unsafe struct agk { }
internal unsafe struct agl { }
internal unsafe struct agm { }
internal unsafe struct agn { }
internal unsafe struct ago { }
internal unsafe struct ln {
internal unsafe struct Wrapper { }
 }
internal unsafe struct ms { }
internal unsafe struct mt { }
}
namespace Gdiplus
{
internal unsafe struct Bitmap { }
internal unsafe struct BitmapData { }
internal unsafe struct Brush { }
internal unsafe struct Color { }
internal unsafe struct EncoderParameters { }
internal unsafe struct GpBitmap { }
internal unsafe struct GpGraphics { }
internal unsafe struct GpImage { }
internal unsafe struct Graphics { }
internal unsafe struct Image { }
internal unsafe struct ImageCodecInfo { }
internal unsafe struct Rect { }
internal unsafe struct RectF { }
internal unsafe struct RotateFlipType { }
internal enum Status { Ok }
}
namespace MSXML2
{
internal unsafe struct IXMLDOMDocument { }
internal unsafe struct IXMLDOMNode { }
internal unsafe struct IXMLDOMNodeList { }
}
namespace std
{
internal unsafe struct BaseDoAllocator { }
internal unsafe struct BaseDoVector { }
internal unsafe struct BrowseCategoryConstIterator { }
internal unsafe struct BrowseCategoryIterator { }
internal unsafe struct BrowseItemAllocator { }
internal unsafe struct BrowseItemConstIterator { }
internal unsafe struct BrowseItemIterator { }
internal unsafe struct BufferHolder { }
internal unsafe struct ByteAllocator { }
internal unsafe struct CharIterator { }
internal unsafe struct DevNamesAutoPtr { }
internal unsafe struct DisplayBufferHolder { }
internal unsafe struct DocTypeAllocator { }
internal unsafe struct DocTypeVector { }
internal unsafe struct FavoritesList { }
internal unsafe struct HandleHolder { }
internal unsafe struct IdTextIterator { }
internal unsafe struct IdTextIteratorBase { }
internal unsafe struct IdTextMap { }
internal unsafe struct IdTextNodeAllocator { }
internal unsafe struct IdTextPair { }
internal unsafe struct IdTextTree { }
internal unsafe struct IdTextTreeHead { }
internal unsafe struct IdTextTreeIterator { }
internal unsafe struct IdTextTreeTraits {
internal unsafe struct _Node { }
 }
internal unsafe struct IgnoreWordAllocator { }
internal unsafe struct IgnoreWordVector { }
internal unsafe struct IntAllocator { }
internal unsafe struct ItemList {
internal unsafe struct _Node { }
 }
internal unsafe struct ListItemAllocator { }
internal unsafe struct ListItemVector { }
internal unsafe struct ListNodeAllocator { }
internal unsafe struct MapBase { }
internal unsafe struct MapEntry { }
internal unsafe struct MapKeyTraits { }
internal unsafe struct MapKeyValue { }
internal unsafe struct NativeCodecFacet { }
internal unsafe struct NativeStringBuffer { }
internal unsafe struct NodeAllocator { }
internal unsafe struct NodeAllocator2 { }
internal unsafe struct NodeAllocatorB { }
internal unsafe struct NodeContainer2 {
internal unsafe struct _Node { }
 }
internal unsafe struct NodeContainerB {
internal unsafe struct _Node { }
 }
internal unsafe struct NodeDeleter { }
internal unsafe struct PairAllocator { }
internal unsafe struct PairSource { }
internal unsafe struct PairStorage { }
internal unsafe struct PaneAllocator { }
internal unsafe struct PaneVector { }
internal unsafe struct PointAllocator { }
internal unsafe struct PointEntry { }
internal unsafe struct PointVector { }
internal unsafe struct PointerAllocator { }
internal unsafe struct PointerVector { }
internal unsafe struct RecipientConstIterator { }
internal unsafe struct RecipientIterator { }
internal unsafe struct RedBlackTreeBase { }
internal unsafe struct RedBlackTreeNodes {
internal unsafe struct _Node { }
 }
internal unsafe struct ResizeItemAllocator { }
internal unsafe struct ResizeItemIterator { }
internal unsafe struct ResizeItemVector { }
internal unsafe struct RichTextAutoPtr { }
internal unsafe struct SentSetAllocator { }
internal unsafe struct SentSetVector { }
internal unsafe struct SentimentAllocator { }
internal unsafe struct SentimentVector { }
internal unsafe struct SizeInfoAllocator { }
internal unsafe struct SizeInfoVector { }
internal unsafe struct SpreadPreviewHolder { }
internal unsafe struct StdInsertResult { }
internal unsafe struct StdMap { }
internal unsafe struct StdMapEntry { }
internal unsafe struct StdMapPair { }
internal unsafe struct StdNodeAllocator { }
internal unsafe struct StdTree { }
internal unsafe struct StdTreeIterator { }
internal unsafe struct StdTreeNodes {
internal unsafe struct _Node { }
 }
internal unsafe struct StdTreeValue { }
internal unsafe struct TextureCategoryPtrAllocator { }
internal unsafe struct TextureCategoryPtrVector { }
internal unsafe struct TreeContainer { }
internal unsafe struct TreeHead { }
internal unsafe struct TreeNode {
internal unsafe struct _Node { }
 }
internal unsafe struct TreeNodeAllocator { }
internal unsafe struct TreeRootHolder { }
internal unsafe struct TreeWrapper { }
internal unsafe struct UIntLess { }
internal unsafe struct VectorIterator { }
internal unsafe struct WideBufferAllocator { }
internal unsafe struct WideDataBuffer { }
internal unsafe struct WideNodeAllocator { }
internal unsafe struct WideNodeTraits {
internal unsafe struct _Node { }
 }
internal unsafe struct WideStringAllocator { }
internal unsafe struct WideStringNodeAllocator { }
internal unsafe struct WideStringSet { }
internal unsafe struct WideStringSetConstIterator { }
internal unsafe struct WideStringSetHead { }
internal unsafe struct WideStringSetIterator { }
internal unsafe struct WideStringSetPosition { }
internal unsafe struct WideStringSetTraits {
internal unsafe struct _Node { }
 }
internal unsafe struct WideStringVector { }
internal unsafe struct WideStringVectorIterator { }
internal unsafe struct _Container_base0 { }
internal unsafe struct _Nonscalar_ptr_iterator_tag { }
internal unsafe struct aav {
internal unsafe struct _Node { }
 }
internal unsafe struct aba {
internal unsafe struct _Node { }
 }
internal unsafe struct ags { }
internal unsafe struct agt { }
internal unsafe struct agv { }
internal unsafe struct aha { }
internal unsafe struct ahb { }
internal unsafe struct ahl { }
internal unsafe struct ahm { }
internal unsafe struct ahn { }
internal unsafe struct ahp { }
internal unsafe struct ahq {
internal unsafe struct _Node { }
 }
internal unsafe struct ahr { }
internal unsafe struct ahx { }
internal unsafe struct ahy { }
internal unsafe struct aia { }
internal unsafe struct anb { }
internal unsafe struct ann { }
internal unsafe struct anp { }
internal unsafe struct forward_iterator_tag { }
internal unsafe struct lw { }
internal unsafe struct lx { }
internal unsafe struct qc { }
internal unsafe struct qe { }
internal unsafe struct qn { }
internal unsafe struct qq { }
internal unsafe struct qt { }
internal unsafe struct qw { }
internal unsafe struct qx { }
internal unsafe struct qy { }
internal unsafe struct ra { }
internal unsafe struct rg { }
internal unsafe struct rh { }
internal unsafe struct rj { }
internal unsafe struct rk { }
internal unsafe struct rl { }
internal unsafe struct rm { }
internal unsafe struct rn {
internal unsafe struct _Node { }
 }
internal unsafe struct ro { }
internal unsafe struct rp { }
internal unsafe struct sf { }
internal unsafe struct sh { }
internal unsafe struct xs { }
internal unsafe struct xz { }
}
namespace cli { }
namespace CommonUtil { }
