// Stand-in for the native classes of the host program that 007's Module1 belongs to: opaque structs
// with only the fields the code reads. The program itself is not in this repository.

internal unsafe struct AQHelpSearchDropDownList { }
internal unsafe struct Allocator { }
internal unsafe struct ArchiveEntry { }
internal unsafe struct ArchiveObject { }
internal unsafe struct ArchivedElementArray { }
internal unsafe struct ArchivedRecordA { }
internal unsafe struct ArchivedRecordB { }
internal unsafe struct ArrayBase { internal int field_8; internal int* field_4; }
internal unsafe struct ArrowHead { internal int* field_4; internal nint _Myhull; }
internal unsafe struct ArtTextArray { }
internal unsafe struct AssocHashMap {
internal unsafe struct CAssoc { }
 }
internal unsafe struct AtlNativeValue { }
internal unsafe struct AtlStringView { }
internal unsafe struct Base64CoderEx { }
internal unsafe struct BitmapHandleArray { }
internal unsafe struct BitmapTable { }
internal unsafe struct BorderData { }
internal unsafe struct BorderEntry { internal AtlNativeValue show; internal AtlNativeValue width; internal AtlNativeValue height; internal AtlNativeValue weight; internal int RGBValue; internal int binUse; }
internal unsafe struct BorderEntryArray { internal int m_nSize; }
internal enum BorderStyle {  }
internal unsafe struct Button { }
internal unsafe struct ButtonVector { }
internal unsafe struct ButtonVectorAllocator { }
internal unsafe struct CAEX2Reader { }
internal unsafe struct CAEXReader { }
internal unsafe struct CAQHelpSearchComboBox { }
internal unsafe struct CAQRibbonEditCtrl { }
internal unsafe struct CAboutDlg { }
internal unsafe struct CAccessibilityData { }
internal unsafe struct CAddEmailAddressDlg { }
internal unsafe struct CAlignDlg { }
internal unsafe struct CAnalyzeFileProgressDlg { }
internal unsafe struct CAppColourTable { }
internal enum CArchiveExceptionCause { endOfFile }
internal unsafe struct CArrayIntersect { }
internal unsafe struct CArrayLineSegment { }
internal unsafe struct CArrayLong { }
internal unsafe struct CArrayPoint { }
internal unsafe struct CArrayShort { }
internal unsafe struct CArtDOPane { }
internal unsafe struct CArtTextDo { }
internal unsafe struct CAtCompositor { }
internal unsafe struct CAtLine { internal int field_4; internal int field_8; internal tagRECT field_c; internal tagRECT field_1c; internal int field_2c; internal int field_30; internal int field_34; internal int field_38; internal int field_3c; internal int field_40; internal int field_44; internal CAtLine._field_48 field_48;
internal unsafe struct _field_48 { internal uint field_4; internal int field_c; internal int field_8; internal int field_18; internal int field_1c; }
 }
internal unsafe struct CAutoSave { internal int field_84; internal int field_80; internal uint field_20; internal int field_7c; }
internal unsafe struct CBSOleDropTarget { }
internal unsafe struct CBackGroundDlg { internal LayerInfoArray field_2dc; internal CWnd field_314; internal CWnd field_388; }
internal unsafe struct CBackgndImageDlg { }
internal unsafe struct CBaseComboBox { internal HWND__* field_20; }
internal unsafe struct CBaseCommandTarget { }
internal unsafe struct CBaseCt { }
internal unsafe struct CBaseDo { internal int field_3c; }
internal unsafe struct CBaseFbS { }
internal unsafe struct CBaseMt { }
internal unsafe struct CBaseSs { internal CSelection* field_4; }
internal unsafe struct CBitmapDo { }
internal unsafe struct CBitmapGallery { }
internal unsafe struct CBitmapIcon { }
internal unsafe struct CBitmapPreview { }
internal unsafe struct CBitmapTable { }
internal unsafe struct CBitmapTableEntry { internal int field_18; }
internal unsafe struct CBitmapThumbnail { internal _BITMAPHANDLE field_4; }
internal unsafe struct CBitmapViewPanel { }
internal unsafe struct CBodyTextDo { }
internal unsafe struct CBorderCreator { }
internal unsafe struct CBorderCustomPage { }
internal unsafe struct CBorderDo { }
internal unsafe struct CBrowseLayoutDialog { }
internal unsafe struct CButtonInfo { }
internal unsafe struct CCDROMLocator { }
internal unsafe struct CCalendarDailyPage { }
internal unsafe struct CCalendarDo { }
internal unsafe struct CCalendarFmtPage { }
internal unsafe struct CCalendarImportDlg { }
internal unsafe struct CCalendarProperties { }
internal unsafe struct CCalendarPropsDlg { }
internal unsafe struct CCalendarTextPage { }
internal unsafe struct CCalroriaLayout { }
internal unsafe struct CCalroriaPreviewView { }
internal unsafe struct CCalroriaPrintingDialog { }
internal unsafe struct CCalroriaRibbonCustomizeDialog { }
internal unsafe struct CCategoryManager { }
internal unsafe struct CCbffFont { }
internal unsafe struct CCharAttributes { internal float field_10; }
internal unsafe struct CCheckDocSizesOptionsDlg { }
internal unsafe struct CChooseAProject { }
internal unsafe struct CChooseAProjectButton { }
internal unsafe struct CChooseDateDlg { }
internal unsafe struct CColorOutlinePage { }
internal unsafe struct CColorPage { }
internal unsafe struct CColorPickerControl { }
internal unsafe struct CColorTabWnd { }
internal unsafe struct CColourIcon { }
internal unsafe struct CColourMapper { }
internal unsafe struct CColourSwatchWnd { }
internal unsafe struct CColourTable { }
internal unsafe struct CCombineDo { }
internal unsafe struct CCommonDialog { }
internal unsafe struct CConfigurable { }
internal unsafe struct CConstrainMan { }
internal unsafe struct CContactItem { }
internal unsafe struct CContextMenu { }
internal unsafe struct CCreateContext { }
internal unsafe struct CCreateNewCardDialog { }
internal unsafe struct CCropDlg { }
internal unsafe struct CCropPreviewPane { }
internal unsafe struct CCurve { }
internal unsafe struct CCurveEditCt { }
internal unsafe struct CCurveMt { }
internal unsafe struct CCurveNodeMt {
internal unsafe struct HandleInfo { }
 }
internal unsafe struct CCurveOutlineMt { }
internal unsafe struct CCurveSegment { }
internal unsafe struct CCurveSs { }
internal unsafe struct CCurveStyles { }
internal unsafe struct CCurveTextDo { }
internal unsafe struct CCustomClrEntry { }
internal unsafe struct CCustomColor { }
internal unsafe struct CCustomTextureEntry { }
internal unsafe struct CDCMode { internal CDCMode._m_ViewportOrg m_ViewportOrg; internal CDCMode._m_WindowOrg m_WindowOrg; internal CDCMode._m_ViewportExt m_ViewportExt; internal CDCMode._m_WindowExt m_WindowExt;
internal unsafe struct _m_ViewportExt { internal int cy; internal int cx; }
internal unsafe struct _m_ViewportOrg { internal int y; internal int x; }
internal unsafe struct _m_WindowExt { internal int cy; internal int cx; }
internal unsafe struct _m_WindowOrg { internal int y; internal int x; }
 }
internal unsafe struct CDIBitmap { }
internal unsafe struct CDPFeedBack { }
internal unsafe struct CDataCallback { }
internal unsafe struct CDatabase { }
internal unsafe struct CDayCalendarDo { }
internal unsafe struct CDebugCT { }
internal unsafe struct CDefNodeMt { }
internal unsafe struct CDepthCt { }
internal unsafe struct CDevMode { }
internal unsafe struct CDevNames { }
internal unsafe struct CDialogRegisterOnline { }
internal unsafe struct CDllIsolationWrapperBase { }
internal unsafe struct CDoContainer { }
internal unsafe struct CDoPane { }
internal unsafe struct CDocPreviewInfo { }
internal unsafe struct CDocStyle { }
internal unsafe struct CDockSite { }
internal unsafe struct CDocumentTypeInfo { internal DOCFILETYPE field_20; }
internal unsafe struct CDpOleDropSource { }
internal unsafe struct CDpOleDropTarget { }
internal unsafe struct CDrawContext { }
internal unsafe struct CDrawPlusApp { }
internal unsafe struct CDrawPlusDoc { internal int field_1bc; internal CCalroriaLayout* field_19c; internal CSelection* field_1d0; }
internal unsafe struct CDrawPlusSrvrItem { }
internal unsafe struct CDrawPlusView { internal CDrawPlusDoc* field_74; }
internal unsafe struct CDrawTile { }
internal unsafe struct CDropShadowDlgCustomPage { }
internal unsafe struct CDropShadowDlgPresetPage { }
internal unsafe struct CDropShadowDlgPropSheet { }
internal unsafe struct CDropshadowOffsetControl { }
internal unsafe struct CEdgeTrace { }
internal unsafe struct CEditCt { }
internal unsafe struct CEditDocColourDialog { }
internal unsafe struct CEditUnit { }
internal unsafe struct CEditZoomDlg { }
internal unsafe struct CEffectCt { }
internal unsafe struct CEffectIcon { }
internal unsafe struct CEffectTabWnd { }
internal unsafe struct CEnTabCtrl { }
internal unsafe struct CEnhMetafile { internal HENHMETAFILE__* m_hEMFile; }
internal unsafe struct CEnvWizBinPg { }
internal unsafe struct CEnvWizFacePg { }
internal unsafe struct CEnvWizFeedPg { }
internal unsafe struct CEnvWizPrinterType { }
internal unsafe struct CEnvWizTrayPosPg { }
internal unsafe struct CEnvWizWideTallPg { }
internal unsafe struct CEnvWizardSheet { }
internal unsafe struct CEnvelope { }
internal unsafe struct CEnvelopeDo { }
internal unsafe struct CExportAsImage { }
internal unsafe struct CFeedBack { }
internal unsafe struct CFileCt { }
internal unsafe struct CFileHeaderAEX2 { }
internal unsafe struct CFileName { }
internal unsafe struct CFillTable { }
internal unsafe struct CFilledDo { internal WinDEFill* field_50; internal int m_LinkedFillTrans; }
internal unsafe struct CFillsCT { }
internal unsafe struct CFoldTypeWzLandscape { }
internal unsafe struct CFoldTypeWzPortrait { }
internal unsafe struct CFoldTypeWzSheet { }
internal unsafe struct CFolderComboBox { }
internal unsafe struct CFontCombo { }
internal unsafe struct CFontIcon { }
internal unsafe struct CFontNameComboBox { }
internal unsafe struct CFontSwatchWnd { }
internal unsafe struct CFontTableEntry { }
internal unsafe struct CFormatMt { }
internal unsafe struct CFraction { internal int m_nDenominator; internal int m_nNumerator; }
internal unsafe struct CFrameImpl { }
internal unsafe struct CFreeHandShapeDlg { }
internal unsafe struct CFreehandMt {
internal unsafe struct HandleInfo { }
 }
internal unsafe struct CGalleryIcon { }
internal unsafe struct CGdiFile { internal CRect field_4; internal int field_14; }
internal unsafe struct CGeneralPg { }
internal unsafe struct CGenericTextDlg { }
internal unsafe struct CGlyph { }
internal unsafe struct CGlyphSet { }
internal unsafe struct CGroupCt {
internal enum GroupType { GROUP_TYPE_WORKS_ON_ANY_OBJECT, GROUP_TYPE_WORKS_ON_AUTOSHAPE, GROUP_TYPE_WORKS_ON_CLIP_VIDEO, GROUP_TYPE_WORKS_ON_CLIPS, GROUP_TYPE_WORKS_ON_MULTIPLE_CLIPS }
 }
internal unsafe struct CGroupDo { internal int m_numObjs; }
internal unsafe struct CGuides { }
internal unsafe struct CIgnoreWord { }
internal unsafe struct CImageInfo { }
internal unsafe struct CImageStyle { }
internal unsafe struct CImportDIBitmap { }
internal unsafe struct CImportGdi { internal CProgress* m_pProgMon; internal CurveObjectList* m_pObjects; internal CPoint* m_pPtAry; internal int m_nPtArySize; }
internal unsafe struct CImportMan { internal CDrawPlusDoc* m_pDoc; internal CDrawPlusView* m_pView; internal int m_Imd_Type; }
internal unsafe struct CImportMetafile { internal CImportMetafile._m_ViewRect m_ViewRect; internal CImportMetafile._m_clipBounds m_clipBounds;
internal unsafe struct _m_ViewRect { internal int right; internal int left; internal int bottom; internal int top; }
internal unsafe struct _m_clipBounds { internal int left; internal int right; internal int top; internal int bottom; }
 }
internal unsafe struct CImportTransparentBitmap { }
internal unsafe struct CInsShadowPage { }
internal unsafe struct CInsShapePage { }
internal unsafe struct CInsTextPage { }
internal unsafe struct CInsertBorderDlg { }
internal unsafe struct CInsertBorderPage { internal int m_bInCharge; }
internal unsafe struct CInsertCDDlg { internal int m_hitTestMessage; internal int m_hWnd; }
internal unsafe struct CInsertGraphicBrowsePropPage { internal CWnd m_CategoryList; internal CWnd m_TemplateList; }
internal unsafe struct CInsertGraphicDlg { }
internal unsafe struct CInsertLineDlg { }
internal unsafe struct CInsertSentimentDlg { }
internal unsafe struct CInsertShapeDlg { }
internal unsafe struct CInsertShapePage { }
internal unsafe struct CInsertTextDlg { }
internal unsafe struct CInstalledFontMgr { }
internal unsafe struct CIntersect { }
internal unsafe struct CItems { }
internal unsafe struct CJPEGOptions { }
internal unsafe struct CKColorDialog { }
internal unsafe struct CKFileDialog { }
internal unsafe struct CKRichText { }
internal unsafe struct CKScrollView { }
internal unsafe struct CKStorage { }
internal unsafe struct CLabelDocument { }
internal unsafe struct CLayer { internal ATL.AtlNativeValue field_8; internal CSpread* field_24; internal int field_c; internal int field_2c; }
internal unsafe struct CLayerInfo { internal int field_4; internal int field_8; internal int field_c; internal int field_10; internal int field_14; internal int field_18; internal int field_1c; internal int field_20; }
internal unsafe struct CLayerManagerDlg { }
internal unsafe struct CLayerNameDlg { }
internal unsafe struct CLayersCt { }
internal unsafe struct CLayersDlg { }
internal unsafe struct CLayoutPg { }
internal unsafe struct CLeBase { }
internal unsafe struct CLeTable { }
internal unsafe struct CLightenDlg { }
internal unsafe struct CLine { }
internal unsafe struct CLineEndStyles { }
internal unsafe struct CLineEndsList { }
internal unsafe struct CLineIcon { }
internal unsafe struct CLineMt {
internal unsafe struct HandleInfo { }
 }
internal unsafe struct CLineSegment { }
internal unsafe struct CLineStyleComboBox { }
internal unsafe struct CLineStyles { }
internal unsafe struct CLineStylesList { }
internal unsafe struct CLineStylesPage { }
internal unsafe struct CLineSwatchWnd { }
internal unsafe struct CLineTable { }
internal unsafe struct CLineTableEntry { }
internal unsafe struct CLinesCT { }
internal unsafe struct CLsBase { }
internal unsafe struct CLsDotted { }
internal unsafe struct CLsNone { }
internal unsafe struct CLsSolid { }
internal unsafe struct CLtBase { }
internal unsafe struct CLtGeneral { }
internal unsafe struct CLtRotate { }
internal unsafe struct CLtScale { }
internal unsafe struct CLtTranslate { }
internal unsafe struct CMAPIFolder { }
internal unsafe struct CMailMerge {
internal enum Type {  }
 }
internal unsafe struct CMailMergeDSourceDlg { }
internal unsafe struct CMailMergeRecDlg { }
internal unsafe struct CMainFrame { }
internal unsafe struct CMapTime { }
internal unsafe struct CMergeTextDo { }
internal unsafe struct CMergeTextPage { }
internal unsafe struct CMetafile { internal HMETAFILE__* field_28; }
internal unsafe struct CMonthCalendarDo { }
internal unsafe struct CMyEditCtrl { }
internal unsafe struct CMyRibbonSlider { }
internal unsafe struct CNameSpace { }
internal unsafe struct CNodeMt { }
internal unsafe struct CObjectWa { }
internal unsafe struct COleDataObject { }
internal unsafe struct COleDo { }
internal unsafe struct COleDoCntrItem { }
internal unsafe struct COleDropSource { }
internal unsafe struct COleLinkingDoc { }
internal unsafe struct COleMessageFilter { }
internal unsafe struct COleVariant { }
internal unsafe struct COpenDlg { }
internal unsafe struct COutline { internal int field_c; }
internal unsafe struct COutlookApplication { }
internal unsafe struct COutlookHelper { }
internal unsafe struct CPage { }
internal unsafe struct CPageCt { }
internal unsafe struct CPageSetupDlg { }
internal unsafe struct CPageSize { }
internal unsafe struct CPageSizes { }
internal unsafe struct CPaintContext { internal CDC* m_pCurDC; }
internal unsafe struct CPaneDivider { }
internal unsafe struct CPaneFrameWnd { }
internal unsafe struct CParametricBezier { }
internal unsafe struct CParseStringList { }
internal unsafe struct CPhtAdjstClrPg { }
internal unsafe struct CPhtEdtr { }
internal unsafe struct CPhtFcsTonePg { }
internal unsafe struct CPhtSheet { }
internal unsafe struct CPhtSpclEfctsPg { }
internal unsafe struct CPhtTab { }
internal unsafe struct CPlaceMt { }
internal unsafe struct CPlaceable { }
internal unsafe struct CPlaceableBaseDo { }
internal unsafe struct CPlaceableGdiFile { }
internal unsafe struct CPolyCurve { }
internal unsafe struct CPolyCurveDo { }
internal unsafe struct CPolyPolygon { internal CArrayPoint field_4; internal CArrayLong field_24; internal int field_20; }
internal unsafe struct CPrefConfig { }
internal unsafe struct CPreferences { }
internal unsafe struct CPrefsSheet { }
internal unsafe struct CPreviewDlg { }
internal unsafe struct CPreviewViewEx { }
internal unsafe struct CPrintPreviewState { }
internal unsafe struct CPrinterHelpMsgDlg { }
internal unsafe struct CProgress { }
internal unsafe struct CProjectNavBottom { }
internal unsafe struct CPromptForTransferPaperTypeDlg { }
internal unsafe struct CPropSpec { }
internal unsafe struct CPropVariant { }
internal unsafe struct CProperty { }
internal unsafe struct CQShapeDo { }
internal unsafe struct CQShapeMt { }
internal unsafe struct CQsGroup1Do { }
internal unsafe struct CQsGroup2Do { }
internal unsafe struct CQsGroup3Do { }
internal unsafe struct CRecipientTypeEmail { }
internal unsafe struct CRecordset { }
internal unsafe struct CRefBitmap { }
internal unsafe struct CRefCalendarDo { }
internal unsafe struct CRefColour { }
internal unsafe struct CRegKey { }
internal unsafe struct CRegistry { }
internal unsafe struct CResString { }
internal unsafe struct CResizeItem { }
internal unsafe struct CResizingDialog { }
internal unsafe struct CRotateMt { }
internal unsafe struct CRotationDlg { }
internal unsafe struct CRuler { }
internal unsafe struct CRulerMan { }
internal unsafe struct CRulerMt { }
internal unsafe struct CRulerOwner { }
internal unsafe struct CSaveAsHTMLDlg { }
internal unsafe struct CSaveAsHTMLProgress { }
internal unsafe struct CSaveAsPDF { }
internal unsafe struct CScrapTabWnd { }
internal unsafe struct CSelImgDevDlg { }
internal unsafe struct CSelectMt { }
internal unsafe struct CSelection { internal int m_numSelected; }
internal unsafe struct CSentSet { }
internal unsafe struct CSentiment { }
internal unsafe struct CSentrySpellChecker { }
internal unsafe struct CShadowCt { }
internal unsafe struct CSnapGrid { }
internal unsafe struct CSnapGridSlice { }
internal unsafe struct CSnappingPg { }
internal unsafe struct CSpecialCT { }
internal unsafe struct CSpellCheckBodyTextDlg { }
internal unsafe struct CSpellingOptionsPg { }
internal unsafe struct CSplashWnd { }
internal unsafe struct CSpread { internal CountedBuffer field_10; }
internal unsafe struct CSpreadPreview { }
internal unsafe struct CSpreadRect { }
internal unsafe struct CSsBase { }
internal unsafe struct CSsNone { }
internal unsafe struct CSsSimple { }
internal unsafe struct CSsSlanted { }
internal unsafe struct CStatusCt { }
internal unsafe struct CStatusInfo { internal int field_14; internal int field_10; internal int field_1c; internal int field_18; internal int field_20; }
internal unsafe struct CStatusTabWnd { }
internal unsafe struct CStockInfo { }
internal unsafe struct CSummaryInfo { }
internal unsafe struct CTPBitmapButton { }
internal unsafe struct CTPCbLineEnds { }
internal unsafe struct CTPCbLineStyle { }
internal unsafe struct CTPColourSlider { }
internal unsafe struct CTPComboBox { }
internal unsafe struct CTPCustomSlider { }
internal unsafe struct CTPEdit { }
internal unsafe struct CTPFancyCustomSlider { }
internal unsafe struct CTPGalleryWindow { }
internal unsafe struct CTPGradientBar { }
internal unsafe struct CTPGradientSlider { }
internal unsafe struct CTPMouseSensitiveButton { }
internal unsafe struct CTPSpinButton { }
internal unsafe struct CTPToolTip { }
internal unsafe struct CTPUnitEdit { }
internal unsafe struct CTabWnd { }
internal unsafe struct CTemplateProperties { }
internal unsafe struct CTextArtPage { }
internal unsafe struct CTextCt { }
internal unsafe struct CTextMt { }
internal unsafe struct CTextNodeMt { }
internal unsafe struct CTextNodeMtHandle { }
internal unsafe struct CTextSs { }
internal unsafe struct CTextStyleTable { }
internal unsafe struct CTextTabWnd { }
internal unsafe struct CThumbnailDlg { }
internal unsafe struct CThumbnailGalleryWindow { }
internal unsafe struct CThumbnailOptions {
internal enum THUMB_CLASS { THUMB_CLASS_CUSTOM }
internal enum THUMB_INDEX {  }
 }
internal unsafe struct CThumbnailProcessor {
internal unsafe struct _CachedThumbnailInfo { }
 }
internal unsafe struct CTile { internal int field_0; internal int field_4; internal int field_8; }
internal unsafe struct CTile1 { }
internal unsafe struct CTileAll { }
internal unsafe struct CTileInPlace { }
internal unsafe struct CTileModel { }
internal unsafe struct CTimeSpan { internal long m_timeSpan; }
internal unsafe struct CToolCt { }
internal unsafe struct CTransformCt { }
internal unsafe struct CTransparencyDlg { }
internal unsafe struct CTransparentBitmap { }
internal unsafe struct CUIPreferences { }
internal unsafe struct CUIThemeWrapper { }
internal unsafe struct CUndoAddLayer { }
internal unsafe struct CUndoColourTable { }
internal unsafe struct CUndoEdit { }
internal unsafe struct CUndoEvent { }
internal unsafe struct CUndoLevelsDlg { }
internal unsafe struct CUndoStack { }
internal unsafe struct CUpdateCheckDlg { }
internal unsafe struct CUpgradeNowDlg { }
internal unsafe struct CUserExpDlg { }
internal unsafe struct CVHitTesterGuide { }
internal unsafe struct CVHitTesterPoint { }
internal unsafe struct CVHitTesterRect { }
internal unsafe struct CVInvalidateGuides { }
internal unsafe struct CVOldBitmaps { }
internal unsafe struct CVector { }
internal unsafe struct CViewCt { }
internal unsafe struct CVisitor { }
internal unsafe struct CVisualFace { }
internal unsafe struct CWaitCursor { }
internal unsafe struct CWeekCalendarDo { }
internal unsafe struct CWiaProgressDlg { }
internal unsafe struct CWindowsContactsHelper { }
internal unsafe struct CWizardCt { }
internal unsafe struct CXMLArchive { }
internal unsafe struct CXMLDOMParser { }
internal unsafe struct CYearCalendarDo { }
internal unsafe struct CZOrderDlg { }
internal unsafe struct CZoomMt { }
internal enum CalendarType {  }
internal unsafe struct CalroriaPaperInfo { }
internal enum CalroriaPaperInfoUnit { TenthMillimeters, Twips }
internal unsafe struct CalroriaPrintData { }
internal unsafe struct CardPrintData { }
internal unsafe struct CategoryAllocator { }
internal unsafe struct CategoryHandle { }
internal unsafe struct CategoryMapHandle { }
internal unsafe struct CategoryVector { internal brw_BrowseCategory** _First; internal brw_BrowseCategory** _Last; internal brw_BrowseCategory** _End; }
internal enum CollectMode { CollectingForTraditional }
internal unsafe struct ColorManager { }
internal unsafe struct ColourHandler { }
internal unsafe struct ColourPair { }
internal unsafe struct ColourPairList { }
internal unsafe struct ConstVectorIterator { }
internal unsafe struct ConvertedString { }
internal unsafe struct CopyablePair { internal int _Myptr; internal int _Myproxy; }
internal unsafe struct CountedBuffer { }
internal enum Css_Action { CSS_EDIT_CURVE_CURVE, Css_ScrollToNode }
internal unsafe struct CurveList { }
internal unsafe struct CurveObjectList { internal int _Size; }
internal unsafe struct CurveRecord { }
internal unsafe struct CurveStyleState { }
internal unsafe struct CustomClrList { }
internal unsafe struct CustomTextureList { }
internal unsafe struct DCModeList { internal int _Indices; internal CDCMode* _Entries; internal int _ElmtAlloc; internal int _ElmtCount; internal int _Alloc; }
internal unsafe struct DCModeStorage { internal int _Alloc; internal CDCMode* _Entries; }
internal enum DOCFILETYPE {  }
internal unsafe struct DataTableHandle { }
internal enum Ddxuh_Type { Ddxuh_Int }
internal enum DefaultCa { LEFTCLICK }
internal unsafe struct DeviceContext { }
internal unsafe struct DibDesc { }
internal unsafe struct DoubleArray { }
internal unsafe struct EntryArray { }
internal unsafe struct EntryList { }
internal unsafe struct FAVORITE_ENTRY { }
internal enum FILLTYPES_BITMASK {  }
internal unsafe struct FcsEntryArray { }
internal unsafe struct FillMap { }
internal enum FillType { ConicalGradient, FT_LINEAR, FT_PATH, FT_RADIAL, LinearGradient, RadialGradient }
internal unsafe struct FlowEffectsPage { }
internal unsafe struct FlwEntryArray { }
internal unsafe struct FreehandBuffer { }
internal unsafe struct FreehandHandleList { }
internal unsafe struct GcHandleHolder { }
internal unsafe struct GcHandleRef { }
internal enum Gt_Type { Gt_Combo, Gt_Text, Gt_Win }
internal unsafe struct HandleArray { }
internal unsafe struct HandleArray2 { }
internal unsafe struct HandleList { }
internal unsafe struct HeaderBuffer { }
internal enum Hint_Type { Hint_PostEdit, Hint_PreEdit }
internal enum Ht_Type { Ht4CtxOp }
internal unsafe struct IContact { }
internal unsafe struct IContactCollection { }
internal unsafe struct IContactProperties { }
internal unsafe struct ICustomColorObserver { }
internal unsafe struct IDBInitialize { }
internal unsafe struct IDispatch { }
internal unsafe struct IconList { }
internal unsafe struct IconListBase { }
internal unsafe struct ImageInfoVector { }
internal unsafe struct ImageInfoVectorAllocator { }
internal unsafe struct ImagePage { }
internal enum Imd_Type {  }
internal unsafe struct InitializeHolder { }
internal unsafe struct InkFill { }
internal unsafe struct InnerObjectHolder { }
internal unsafe struct IntArrayHolder { }
internal unsafe struct IntensityMap { }
internal unsafe struct IntersectArray { }
internal unsafe struct IntersectArrayBase { }
internal unsafe struct LayerInfoArray { internal int field_18; internal int field_1c; internal int field_4; }
internal unsafe struct LayerInfoArray2 { internal int field_8; internal CLayerInfo* field_4; }
internal unsafe struct LayoutFileHandle { }
internal unsafe struct LayoutFrame { }
internal unsafe struct LayoutGroup { }
internal unsafe struct LayoutInfo { }
internal unsafe struct LineBuffer { }
internal unsafe struct LineEndMap { }
internal unsafe struct LineHandleList { }
internal unsafe struct LineSegmentArray { }
internal unsafe struct LineSegmentArrayBase { }
internal unsafe struct LineStyleMap { }
internal unsafe struct LinearTransform { }
internal unsafe struct ListHolder { internal CPoint* field_4; internal int field_1c; }
internal unsafe struct ListItem { }
internal unsafe struct LockedBitmap { }
internal unsafe struct LockedDIB { }
internal unsafe struct LockedLTB {
internal enum ColourOrder { RedGreenBlue }
internal enum Origin { AtTopLeft, topDown }
 }
internal unsafe struct LongCurveBlock { }
internal unsafe struct LongCurveBlockBase { internal int field_8; internal int field_4; }
internal unsafe struct MapBase { }
internal unsafe struct MapKeyTraits { }
internal unsafe struct MapKeyValue { }
internal unsafe struct NarrowStringBuffer { }
internal unsafe struct NativeAllocatorState { }
internal unsafe struct NativeBuffer { }
internal unsafe struct NativeCodecFacet { }
internal unsafe struct NativeErrorCategory { }
internal unsafe struct NativeIteratorState { }
internal unsafe struct NativeLocaleFacet { }
internal unsafe struct NativePairValue { }
internal unsafe struct NativeStringBuffer { }
internal unsafe struct NativeVector { }
internal unsafe struct NodeAllocator3 { }
internal unsafe struct ObjectArrayBase { }
internal unsafe struct ObjectHandle { }
internal unsafe struct ObjectList { }
internal unsafe struct ObserverVector { }
internal unsafe struct ObserverVectorAllocator { }
internal unsafe struct OutlineArray { }
internal unsafe struct OutlineRecord { }
internal unsafe struct PageBase { }
internal unsafe struct PaintEntryArray { }
internal unsafe struct PaintToolsPage { }
internal unsafe struct PairAllocator2 { }
internal enum PaperOrient { }
internal unsafe struct ParamArray { }
internal unsafe struct PersistentObject { }
internal unsafe struct PointF { internal int X; internal int Y; }
internal unsafe struct PointerArrayHeader { }
internal unsafe struct PointerArrayHolder { }
internal unsafe struct PointerBlock { }
internal unsafe struct PointerHolder { }
internal unsafe struct PointerVector { }
internal unsafe struct PolyLineStyle { }
internal unsafe struct PolyPolygonArray { }
internal enum PrintSide {  }
internal unsafe struct PrintSpreadPrintData { }
internal unsafe struct PropertyExchange { }
internal enum QsGroupId { Group1, QSIP_GROUP_AUTOSHAPE_1do, QSIP_GROUP_CANDLESTICKS_2do, QSIP_GROUP_DIRECTIONAL_3do }
internal unsafe struct QsNodeBase { }
internal unsafe struct RPE_DataMerger { }
internal unsafe struct RPE_LayoutReader { }
internal unsafe struct RPE_Manager { }
internal unsafe struct RPE_PrintDlg { }
internal unsafe struct RPE_PrintInfoCollector { }
internal unsafe struct RPE_PrintSetupDlg_Options { }
internal unsafe struct RPE_PrintSetupDlg_SkipCard { }
internal unsafe struct RPE_ProfileMerger { }
internal unsafe struct RawBlockBuffer { }
internal unsafe struct RectArray { }
internal unsafe struct RectArray2 { }
internal unsafe struct RectF { internal int X; internal int Y; internal int Width; internal int Height; }
internal unsafe struct RedBlackTreeBase { internal nint _Myhead; }
internal unsafe struct RedBlackTreeNodes {
internal unsafe struct _Node { }
 }
internal unsafe struct RefCountedBase { }
internal unsafe struct RefCountedHeader { }
internal unsafe struct RegionHandle { }
internal unsafe struct RibbonElementList { }
internal enum Rmt_Handle {  }
internal unsafe struct SQsState { }
internal unsafe struct SelectedRecords { }
internal unsafe struct SelectionBuffers { }
internal unsafe struct ShareOnFacebook { }
internal unsafe struct SizeF { internal int Width; internal int Height; }
internal unsafe struct SkippedCards { }
internal unsafe struct SliderList { }
internal enum Smt_Handle {  }
internal unsafe struct SourceRange { }
internal unsafe struct SplEntryArray { }
internal unsafe struct SpreadList { }
internal unsafe struct SpreadVector { }
internal enum Sqss_Align { Bottom, Left, Right, Top }
internal enum Sst_Type {  }
internal unsafe struct StructBlock { }
internal enum Sv_BarVisible { Sv_BarAlways }
internal enum TPCOwnerType { TPCO_CHILD }
internal unsafe struct TagBitmapBits { }
internal enum TagColourOrder { RedGreenBlue }
internal enum TagDrawQuality {  }
internal unsafe struct TagLXForm { }
internal unsafe struct TagPoint { }
internal unsafe struct TagPolyFillMode { }
internal unsafe struct TagRect { }
internal unsafe struct TargetRange { }
internal unsafe struct TextureCategoryInfo { }
internal unsafe struct TileList { }
internal enum TileMode {  }
internal unsafe struct TileVector { }
internal unsafe struct ToolPaletteControl { }
internal unsafe struct ToolPaletteControlWindow { }
internal unsafe struct TransparencyMap { }
internal enum TransparencyType {  }
internal unsafe struct TreeHandle { }
internal unsafe struct TreeIterator { }
internal unsafe struct TreeIteratorCompare { }
internal unsafe struct TreeNodeAllocator2 { }
internal unsafe struct TreeSet {
internal unsafe struct _Node { }
 }
internal unsafe struct TreeValue { }
internal unsafe struct Tss_Action { }
internal enum UE_Event { InsertTextEdit, InsertTextNew, UE_Prnt_Print_Begin, ViewActivated }
internal unsafe struct UIWindowHolder { }
internal unsafe struct UndoStackAdjEntry { }
internal unsafe struct UndoStackEntry { }
internal unsafe struct UndoStackFcsEntry { }
internal unsafe struct UndoStackFlwEntry { }
internal unsafe struct UndoStackList { }
internal unsafe struct UndoStackPaintEntry { }
internal unsafe struct UndoStackSplEntry { }
internal unsafe struct UnitFormatter { }
internal enum UserExpEventType { Dialog, UE_Op_Prnt_Print, View }
internal unsafe struct ValueBlockBase { }
internal unsafe struct VectorArray { }
internal unsafe struct VectorIterator { }
internal enum Visit_Result { Visit_Continue, Visit_Skip, Visit_SkipChildren }
internal unsafe struct WideCharBuffer { }
internal unsafe struct WideStringBuffer { }
internal unsafe struct WinDEFill { internal FillType field_c; }
internal unsafe struct WinDEFillBitmap { }
internal unsafe struct WinDEFillBlend { }
internal unsafe struct WinDEFillConical { }
internal unsafe struct WinDEFillEllipse { }
internal unsafe struct WinDEFillFractal { }
internal unsafe struct WinDEFillGradient { }
internal unsafe struct WinDEFillLinear { }
internal unsafe struct WinDEFillNone { }
internal unsafe struct WinDEFillRadial { }
internal unsafe struct WinDEFillSolid { }
internal unsafe struct WinDETrans { }
internal unsafe struct WinDETransBitmap { }
internal unsafe struct WinDETransBlend { }
internal unsafe struct WinDETransBlendMultiply { }
internal unsafe struct WinDETransConical { }
internal unsafe struct WinDETransEllipse { }
internal unsafe struct WinDETransFractal { }
internal unsafe struct WinDETransLinear { }
internal unsafe struct WinDETransNone { }
internal unsafe struct WinDETransRadial { }
internal unsafe struct WinDETransSolid { }
internal unsafe struct WinPaintContext { internal WinDEFill* field_58; internal WinDETrans* field_5c; }
internal unsafe struct WordBlock { }
internal unsafe struct WordBlockBase { }
internal unsafe struct XmlDocumentPtr { }
internal unsafe struct XmlNodeListPtr { }
internal unsafe struct XmlNodePtr { }
internal unsafe struct ZoomListDelegateHolder { }
internal unsafe struct _Container_base0 { }
internal unsafe struct _DOCINFOW { }
internal unsafe struct afk { }
internal unsafe struct aft { }
internal unsafe struct agc { }
internal unsafe struct aka { }
internal unsafe struct akb { }
internal unsafe struct brw_BrowseCategory { }
internal unsafe struct brw_BrowseCollection { }
internal unsafe struct brw_BrowseItem { }
internal unsafe struct brw_FolderLayoutCategory { }
internal unsafe struct brw_LaxCategory { }
internal unsafe struct brw_LaxItem { }
internal unsafe struct brw_LayoutItem { }
internal unsafe struct cpw_BrowseFavoritesPage { }
internal unsafe struct cpw_BrowsePage { }
internal unsafe struct cpw_BrowseSheet { }
internal unsafe struct cpw_BrowseTemplatesPage { }
internal unsafe struct cpw_ChooseTemplateWizard {
internal enum SCREEN_ACTION {  }
 }
internal unsafe struct cpw_DisplayBuffer { }
internal unsafe struct cpw_FavoritesDataSource { }
internal unsafe struct cpw_FavoritesDb { }
internal unsafe struct cpw_IBrowsePage {
internal enum PREVIEW_STYLE {  }
 }
internal unsafe struct cpw_IZoomListDelegate { }
internal unsafe struct cpw_PropertyPage { }
internal unsafe struct cpw_SetCalendarDatePage { }
internal unsafe struct cpw_TemplateSpreadViewPanel {
internal enum COMMAND_NOTIFICATION { SELECTION_CHANGED, SELECTION_CLEARED }
internal enum PREVIEW_PANEL { FRONT_PANEL }
 }
internal unsafe struct cpw_TemplateThumbnailViewPanel {
internal enum COMMAND_NOTIFICATION { SELECTION_CHANGED, SELECTION_CLEARED }
 }
internal unsafe struct cpw_ZoomListControl { }
internal unsafe struct cpw_xmlLayoutDataSource { }
internal unsafe struct cui_ResizablePropertySheet { }
internal unsafe struct cui_Resize {
internal unsafe struct TSizeInfo { }
 }
internal unsafe struct cui_ResizeGrip { }
internal enum eUnit { Degree, Degrees, eUNIT_INCHES, HorizontalPosition, none, Number, Percent, Radians, VerticalPosition }
internal enum gpc_op { GPC_DIFF, GPC_INT, GPC_UNION }
internal unsafe struct ly { }
internal unsafe struct nt { }
internal unsafe struct pf { }
internal unsafe struct qd { }
internal unsafe struct ql { }
internal unsafe struct qu { }
internal unsafe struct ras_Image { }
internal unsafe struct ras_PathSelectionSegment { }
internal unsafe struct ras_PathSelectionTool { }
internal unsafe struct ras_SpatialFilter { }
internal unsafe struct re { }
internal unsafe struct rf { }
internal unsafe struct si { }
internal unsafe struct typ_String { internal uint _Myres; internal typ_String.__Bx _Bx; internal int _Mysize;
internal unsafe struct __Bx { internal void* _Ptr; internal fixed char _Buf[8]; }
 }
internal unsafe struct ur { }
internal unsafe struct vu { }
internal unsafe struct wc { }
internal unsafe struct we { }
