// Stand-in for the host program's own native functions and globals that 007's Module1 calls and that
// are not in this repository. Each does nothing and returns the default value.

internal static unsafe partial class Module1
{
    internal static CTPToolTip* ActiveToolTip;
    internal static uint ButtonStateColor;
    internal static CWnd* CommandTargetWnd;
        internal static nint FracBitsPtr;
    internal static int FracGrain;
    internal static int FracRecursion1;
    internal static int FracRecursionLevel;
    internal static int FracShiftValue;
    internal static nint FracWidth;
    internal static double MAX_SKEW_ANGLE;
    internal static double MIN_SKEW_ANGLE;
    internal static double PI_OVER_2;
        internal static int ToolTipMouseHook;
    internal static uint UnitEditDoneMessage;
    internal static CBitmapGallery* brt;
    internal static CWnd* bta;
    internal static CColorTabWnd* colorTabWindowInstance;
    internal static CCalroriaLayout* currentLayout;
    internal static CCurveStyles* defaultCurveStyles;
    internal static int* dockDefaultSizePointer;
    internal static int documentTypesLoaded;
    internal static ColorManager* dqq;
    internal static CEffectTabWnd* effectTabWndInstance;
    internal static uint enTabStyle;
    internal static int gqa;
    internal static int gqb;
    internal static int gqd;
    internal static int gqe;
    internal static char* jnt;
    internal static int mau;
    internal static int mbq;
    internal static int mck;
    internal static int mcv;
    internal static int mdz;
    internal static int mfs;
    internal static int mgw;
    internal static int mhn;
    internal static int mjh;
    internal static int mlo;
    internal static int mns;
    internal static int mxm;
    internal static int nClipPos;
    internal static int nEndPos;
    internal static int obr;
    internal static CBitmap* obs;
    internal static CDC* obt;
    internal static int p1;
    internal static int p2;
    internal static int p3;
    internal static int p4;
    internal static int p5;
    internal static int p6;
    internal static int p7;
    internal static int p8;
    internal static int p9;
    internal static void* pcy;
    internal static int pdj;
    internal static CWnd* pke;
    internal static int plo;
    internal static int plp;
    internal static eUnit pmd;
    internal static eUnit pme;
    internal static int pmw;
    internal static int prv;
    internal static int psa;
    internal static int psb;
    internal static int psf;
    internal static int qos;
    internal static byte* qot;
    internal static CLineEndStyles* qpv;
    internal static CWnd* quq;
    internal static HINSTANCE__* resourceInstanceHandle;
    internal static TagPolyFillMode rna;
    internal static byte* row1Ptr;
    internal static byte* row2Ptr;
    internal static byte* row3Ptr;
    internal static int rqi;
    internal static CScrapTabWnd* scrapTabWindowInstance;
    internal static CSentrySpellChecker* sharedSpellChecker;
    internal static int splashEnabled;
    internal static CSplashWnd* splashWindow;
    internal static int statusTabCreated;
    internal static CDrawPlusDoc* statusTabDoc;
    internal static CDrawPlusView* statusTabView;
    internal static CStatusTabWnd* statusTabWnd;
    internal static HWND__* taskDialogHandle;
    internal static CTextTabWnd* textTabWnd;
    internal static void ActivateView(CDrawPlusView* a0) { }
    internal static void AddContextMenuCommand(CContextMenu* a0, int a1, int a2, int a3) { }
    internal static void AddRibbonElementToList(RibbonElementList* a0, CMFCRibbonBaseElement* a1) { }
    internal static CEffectTabWnd* AllocateMemoryBlock(uint a0) => default;
    internal static NativeStringBuffer* AppendChars(NativeStringBuffer* a0, uint a1, char a2) => default;
    internal static void AppendFlattenedCurve(CCurve* a0, CArrayPoint* a1, CLtBase* a2, int a3, int a4, int a5) { }
    internal static void ApplyCalroriaLayout(CDrawPlusDoc* a0, int a1, CCalroriaLayout* a2) { }
    internal static void ApplyEditorTool(CPhtEdtr* a0, int a1) { }
    internal static void ApplyEnvelope(CEnvelope* a0, CPoint* a1, CPoint* a2, int a3) { }
    internal static void ApplyFillTypeFromUser(CColorTabWnd* a0, FILLTYPES_BITMASK a1) { }
    internal static void ApplyReferenceColour(CDrawPlusDoc* a0, CRefColour* a1) { }
    internal static void ApplyShadowBlur(CDropShadowDlgPropSheet* a0, int a1) { }
    internal static void ApplyShadowColor(CDropShadowDlgPropSheet* a0, int a1) { }
    internal static void ApplyShadowOpacity(CDropShadowDlgPropSheet* a0, int a1) { }
    internal static void ApplyTemplateName(CWnd* a0, char* a1) { }
    internal static void ApplyXFormR(TagLXForm* a0, TagRect* a1, TagRect* a2) { }
    internal static uint ArchiveRead(CArchive* a0, char* a1, uint a2) => default;
    internal static uint ArchiveRead(CArchive* a0, void* a1, uint a2) => default;
    internal static uint ArchiveReadCount(CArchive* a0) => default;
    internal static void ArchiveWrite(CArchive* a0, char* a1, uint a2) { }
    internal static void ArchiveWrite(CArchive* a0, void* a1, uint a2) { }
    internal static void ArchiveWriteCount(CArchive* a0, uint a1) { }
    internal static void AssignAtlValue(ATL.AtlNativeValue* a0, ATL.AtlNativeValue* a1) { }
    internal static void AssignBlockFrom(LongCurveBlock* a0, LongCurveBlock* a1) { }
    internal static void AssignColourTable(CColourTable* a0, CColourTable* a1) { }
    internal static void AssignCombineObject(CCombineDo* a0, CObjectWa* a1) { }
    internal static void AssignCountsFrom(ArrowHead* a0, ArrowHead* a1) { }
    internal static void AssignCurveText(CCurveTextDo* a0, CObjectWa* a1) { }
    internal static void AssignDayCalendar(CDayCalendarDo* a0, CObjectWa* a1) { }
    internal static void AssignEnvelope(CEnvelopeDo* a0, CObjectWa* a1) { }
    internal static void AssignFilled(CFilledDo* a0, CObjectWa* a1) { }
    internal static void AssignGroup(CGroupDo* a0, CObjectWa* a1) { }
    internal static void AssignMonthCalendar(CMonthCalendarDo* a0, CObjectWa* a1) { }
    internal static void AssignOle(COleDo* a0, CObjectWa* a1) { }
    internal static std.NativeStringBuffer* AssignWideString(std.NativeStringBuffer* a0, char* a1, uint a2) => default;
    internal static IWiaPropertyStorage* AtlComPtrAssign(IUnknown** a0, IUnknown* a1) => default;
    internal static int AtlStringViewGetText(AtlStringView* a0) => default;
    internal static void AttachChildControl(CColorTabWnd* a0, CWnd* a1) { }
    internal static void AttachCommandTarget(CBaseCommandTarget* a0, CDocument* a1, CView* a2) { }
    internal static void AttachDispatchDriver(COleDispatchDriver* a0, IDispatch* a1, int a2) { }
    internal static int AttachGdiObject(CGdiObject* a0, HBRUSH__* a1) => default;
    internal static int AttachGdiObject(CGdiObject* a0, HBITMAP__* a1) => default;
    internal static int AttachMenu(CMenu* a0, int a1) => default;
    internal static int BaseHandleKeyDown(CBaseMt* a0, uint a1, uint a2, uint a3) => default;
    internal static int BasePageQueryState(CPropertyPage* a0) => default;
    internal static int BaseWizardPageQueryState(CPropertyPage* a0) => default;
    internal static void BeginAppWaitCursor(int a0) { }
    internal static CRuntimeClass* BitmapButtonGetThisClass() => default;
    internal static ushort BlendDeg100(ushort a0, ushort a1, int a2, int a3, int a4) => default;
    internal static CRuntimeClass* ButtonGetThisClass() => default;
    internal static int BuyStdNode(std.StdTreeValue* a0, std.StdMapEntry* a1) => default;
    internal static void CallBaseDialogHandler(CDialog* a0) { }
    internal static int CallBaseWindowProc(CWnd* a0, uint a1, uint a2, int a3) => default;
    internal static void CallDefault(CWnd* a0) { }
    internal static void CallDefaultHandler(CWnd* a0) { }
    internal static int CallDefaultProc(CWnd* a0) => default;
    internal static void CallDefaultWindowHandler(CWnd* a0) { }
    internal static void CallDefaultWindowProc(CWnd* a0) { }
    internal static void CenterWindow(CWnd* a0, int a1) { }
    internal static bool CheckPlatformFlag(int a0, int a1, int a2, int a3, int a4) => default;
    internal static int CheckSpreadEditable(CDrawPlusView* a0, CPoint a1) => default;
    internal static void CleanupOnExit() { }
    internal static void ClearIdTextTree(std.IdTextTree* a0) { }
    internal static void ClearLongValues(ArrowHead* a0) { }
    internal static void ClearPointValues(ListHolder* a0) { }
    internal static void ClearStdObj() { }
    internal static void ClosePreviewView(CPreviewViewEx* a0) { }
    internal static int CombinePolyCurves(CPolyCurve* a0, CPolyCurve* a1, CPolyCurve* a2, int a3, int a4, int a5, CProgress* a6, uint a7, gpc_op a8, bool a9) => default;
    internal static int ComboBoxCreate(CComboBox* a0, uint a1, tagRECT* a2, CWnd* a3, uint a4) => default;
    internal static CRuntimeClass* ComboBoxGetThisClass() => default;
    internal static void CommitInsertText(CInsertTextDlg* a0) { }
    internal static int CompareStrings(AtlNativeValue* a0, char* a1) => default;
    internal static CPhtAdjstClrPg* ConstructAdjustColorPage(CPhtAdjstClrPg* a0) => default;
    internal static void ConstructAtlValue(ATL.AtlNativeValue* a0, ATL.AtlNativeValue* a1) { }
    internal static CColorPage* ConstructColorPage(CColorPage* a0) => default;
    internal static CColorTabWnd* ConstructColorTabWindow(CColorTabWnd* a0) => default;
    internal static CColourIcon* ConstructColourIcon(CColourIcon* a0, CRefColour* a1, CSize* a2, AtlNativeValue* a3) => default;
    internal static int ConstructCurveSelection(CCurveSs* a0) => default;
    internal static CCurveStyles* ConstructCurveStyles(CCurveStyles* a0) => default;
    internal static int ConstructDocumentStyle(CDocStyle* a0) => default;
    internal static CObject* ConstructDrawPlusDoc(CDrawPlusDoc* a0, int a1) => default;
    internal static CObject* ConstructDrawPlusView(CDrawPlusView* a0) => default;
    internal static CEffectTabWnd* ConstructEffectTabWnd(CEffectTabWnd* a0) => default;
    internal static CPhtFcsTonePg* ConstructFcsTonePage(CPhtFcsTonePg* a0) => default;
    internal static CImageStyle* ConstructImageStyle(CImageStyle* a0) => default;
    internal static CInsShadowPage* ConstructInsShadowPage(CInsShadowPage* a0) => default;
    internal static CInsShapePage* ConstructInsShapePage(CInsShapePage* a0) => default;
    internal static CInsTextPage* ConstructInsTextPage(CInsTextPage* a0) => default;
    internal static CLabelDocument* ConstructLabelDocument(CLabelDocument* a0) => default;
    internal static CPage* ConstructPage(CPage* a0, int a1) => default;
    internal static CPageSizes* ConstructPageSizes(CPageSizes* a0) => default;
    internal static QsNodeBase* ConstructQsNode(QsNodeBase* a0) => default;
    internal static CResizingDialog* ConstructResizingDialog(CResizingDialog* a0) => default;
    internal static CKRichText* ConstructRichText(CKRichText* a0) => default;
    internal static CSaveAsHTMLDlg* ConstructSaveAsHtmlDialog(CSaveAsHTMLDlg* a0) => default;
    internal static CScrapTabWnd* ConstructScrapTabWnd(CScrapTabWnd* a0) => default;
    internal static CAQHelpSearchComboBox* ConstructSearchComboBox(CAQHelpSearchComboBox* a0) => default;
    internal static CSelection* ConstructSelection(CSelection* a0) => default;
    internal static CSentrySpellChecker* ConstructSentrySpellChecker(CSentrySpellChecker* a0, CWnd* a1) => default;
    internal static COleServerItem* ConstructServerItem(CDrawPlusSrvrItem* a0, CDrawPlusDoc* a1) => default;
    internal static CSpellCheckBodyTextDlg* ConstructSpellCheckBodyTextDlg(CSpellCheckBodyTextDlg* a0, int a1, int a2, int a3) => default;
    internal static CSpread* ConstructSpread(CSpread* a0) => default;
    internal static CStatusTabWnd* ConstructStatusTabWnd(CStatusTabWnd* a0) => default;
    internal static CTextTabWnd* ConstructTextTabWnd(CTextTabWnd* a0) => default;
    internal static void CopyArtTextFrom(CArtTextDo* a0, CObjectWa* a1) { }
    internal static void CopyBaseDoFrom(CBaseDo* a0, CObjectWa* a1) { }
    internal static void CopyBitmapDoFrom(CBitmapDo* a0, CObjectWa* a1) { }
    internal static void CopyBodyTextFrom(CBodyTextDo* a0, CObjectWa* a1) { }
    internal static void CopyBorderDoFrom(CBorderDo* a0, CObjectWa* a1) { }
    internal static void CopyCalendarDoFrom(CCalendarDo* a0, CObjectWa* a1) { }
    internal static ATL.AtlNativeValue* CopyConstructRange(ATL.AtlNativeValue* a0, ATL.AtlNativeValue* a1, ATL.AtlNativeValue* a2, std.NativeCodecFacet* a3, std._Nonscalar_ptr_iterator_tag a4) => default;
    internal static void CopyNativeValue(AtlNativeValue* a0, AtlNativeValue* a1) { }
    internal static int CountCharsFrom(CKRichText* a0, int a1, int a2) => default;
    internal static void CreateViewCaret(CDrawPlusView* a0, CSize a1) { }
    internal static int CreateXmlInstance(XmlDocumentPtr* a0, _GUID* a1, IUnknown* a2, uint a3) => default;
    internal static AFX_MSGMAP* CustomPageThisMessageMap() => default;
    internal static int CustomSliderCreate(CTPCustomSlider* a0, tagRECT* a1, CWnd* a2, uint a3, uint a4, uint a5, int a6, int a7) => default;
    internal static CRuntimeClass* CustomSliderGetThisClass() => default;
    internal static CDC* DCFromHandle(HDC__* a0) => default;
    internal static void DecrementTreeIterator(std.IdTextIteratorBase* a0) { }
    internal static int DefaultWindowProc(CWnd* a0, uint a1, uint a2, int a3) => default;
    internal static int DefaultWindowProc(CWnd* a0) => default;
    internal static void DeleteBlock(void* a0) { }
    internal static void DeleteGdiObject(CGdiObject* a0) { }
    internal static void DeleteSelectedCustomColor(CCustomColor* a0) { }
    internal static void DestroyCmdTarget(CCmdTarget* a0) { }
    internal static void DestroyDefaultCurveStyles() { }
    internal static void DestroyDevNames(CDevNames* a0) { }
    internal static void DestroyDocumentTypes() { }
    internal static void DestroyLtGeneral(CLtGeneral* a0) { }
    internal static void DestroyString(AtlNativeValue* a0) { }
    internal static void DestroyVector(CVector* a0) { }
    internal static void DialogOnCancel(CDialog* a0) { }
    internal static void DialogOnInitDialog(CDialog* a0) { }
    internal static void DialogOnOK(CDialog* a0) { }
    internal static void DialogOnOk(CDialog* a0) { }
    internal static int DialogPreTranslateMessage(CDialog* a0, tagMSG* a1) => default;
    internal static void Draw3dRectangle(CDC* a0, tagRECT* a1, uint a2, uint a3) { }
    internal static void DrawBaseBarBorder(CMFCVisualManagerWindows* a0, CDC* a1, CBasePane* a2, CRect a3, int a4) { }
    internal static void DrawBasePaneSeparator(CMFCVisualManagerWindows* a0, CDC* a1, CBasePane* a2, CRect* a3) { }
    internal static void DrawPolyPolygon(CDC* a0, CArrayPoint* a1, CArrayLong* a2) { }
    internal static void DrawPolyPolyline(CDC* a0, CArrayPoint* a1, CArrayLong* a2) { }
    internal static void DrawTrackingOutline(CStatusTabWnd* a0) { }
    internal static CObject* DynamicDownCastCore(CRuntimeClass* a0, CObject* a1) => default;
    internal static AFX_MSGMAP* EditUnitThisMessageMap() => default;
    internal static AFX_MSGMAP* EffectTabThisMessageMap() => default;
    internal static void EmptyString(AtlStringView* a0) { }
    internal static AFX_MSGMAP* EnTabThisMessageMap() => default;
    internal static void EnableChildWindow(CWnd* a0, int a1) { }
    internal static void EnableControl(CWnd* a0, int a1) { }
    internal static void EnableWindowHandle(HWND__* a0, int a1) { }
    internal static void EnableWindowState(CWnd* a0, int a1) { }
    internal static void EnableWnd(CWnd* a0, int a1) { }
    internal static void EndCollecting(RPE_PrintInfoCollector* a0) { }
    internal static void EndDialogWithResult(CDialog* a0, int a1) { }
    internal static void EndStatusTabTracking(CStatusTabWnd* a0) { }
    internal static AFX_MSGMAP* EnvWizardThisMessageMap() => default;
    internal static void EraseFace(CDC* a0, CRect* a1) { }
    internal static void EraseFrom(NativeStringBuffer* a0, uint a1, uint a2) { }
    internal static void EraseStdTree(std.StdTree* a0) { }
    internal static void ExchangeUnitDouble(CEditUnit* a0, CDataExchange* a1, int a2, double a3, eUnit a4, int a5, int a6) { }
    internal static void ExitCleanupFour() { }
    internal static void ExitCleanupOne() { }
    internal static void ExitCleanupThree() { }
    internal static void ExitCleanupTwo() { }
    internal static void FFlat(TagBitmapBits* a0, uint a1) { }
    internal static AFX_MSGMAP* FacePageThisMessageMap() => default;
    internal static AFX_MSGMAP* FeedPageThisMessageMap() => default;
    internal static void FillBitmap32(TagBitmapBits* a0, TagBitmapBits* a1, TagPoint* a2, TagPoint* a3, TagPoint* a4) { }
    internal static void FillBitmapInverted(TagBitmapBits* a0, TagBitmapBits* a1, TagPoint* a2, TagPoint* a3, TagPoint* a4) { }
    internal static void FillBitmapInverted32(TagBitmapBits* a0, TagBitmapBits* a1, TagPoint* a2, TagPoint* a3, TagPoint* a4) { }
    internal static void FillBitmapPlain(TagBitmapBits* a0, TagBitmapBits* a1, TagPoint* a2, TagPoint* a3, TagPoint* a4) { }
    internal static void FillEllipticalMultiColour(TagBitmapBits* a0, TagPoint* a1, TagPoint* a2, TagPoint* a3, uint* a4, int* a5, int a6) { }
    internal static void FillEllipticalTwoColour(TagBitmapBits* a0, TagPoint* a1, TagPoint* a2, TagPoint* a3, uint* a4, int* a5, int a6) { }
    internal static void FillRadialMultiColour(TagBitmapBits* a0, TagPoint* a1, TagPoint* a2, uint* a3, int* a4, int a5) { }
    internal static void FillRadialTwoColour(TagBitmapBits* a0, TagPoint* a1, TagPoint* a2, uint* a3, int* a4, int a5) { }
    internal static void FillTabBackground(CImageStyle* a0, CDC* a1, CRect a2, CWnd* a3, int a4, int a5) { }
    internal static int FindColourInTable(CColourTable* a0, AtlNativeValue* a1) => default;
    internal static int FindColourInTable(CColourTable* a0, AtlNativeValue* a1, uint a2) => default;
    internal static CDocumentTypeInfo* FindDocumentTypeByExtension(char* a0) => default;
    internal static int FindNamedEntry(int a0, AtlNativeValue* a1) => default;
    internal static void FormatUnits(AtlNativeValue* a0, double a1, eUnit a2, int a3, int a4) { }
    internal static int FrameWndDestroyWindow(CWnd* a0) => default;
    internal static void FrameWndExOnWindowPosChanged(CFrameWndEx* a0, tagWINDOWPOS* a1) { }
    internal static void FreeArray(uint a0) { }
    internal static void FreeArrayData(uint a0) { }
    internal static CWnd* FromWindowHandle(HWND__* a0) => default;
    internal static CWnd* FromWindowHandle(uint a0) => default;
    internal static AFX_MSGMAP* GetAboutThisMessageMap() => default;
    internal static int GetAcceptedRuntimeClass() => default;
    internal static nint GetActiveDrawDocument() => default;
    internal static CDrawPlusView* GetActiveDrawView() => default;
    internal static int GetActiveLayerIndex(CSpread* a0) => default;
    internal static byte* GetActiveView(CFrameWnd* a0) => default;
    internal static AFX_MSGMAP* GetAddEmailThisMessageMap() => default;
    internal static int GetAdditionalSpellOption(CSentrySpellChecker* a0) => default;
    internal static AFX_MSGMAP* GetAdjustColorThisMessageMap() => default;
    internal static int GetAlignCount(int a0) => default;
    internal static int GetAlignMaximum(int a0, int a1) => default;
    internal static AFX_MSGMAP* GetAlignThisMessageMap() => default;
    internal static Sqss_Align GetAlignType(int a0, int a1) => default;
    internal static int GetAlignValue(int a0, int a1) => default;
    internal static CRuntimeClass* GetArtTextBaseRuntimeClass() => default;
    internal static AFX_MSGMAP* GetBackgroundImageThisMessageMap() => default;
    internal static CRuntimeClass* GetBaseDialogRuntimeClass() => default;
    internal static CRuntimeClass* GetBasePropertyPageRuntimeClass() => default;
    internal static CRuntimeClass* GetBodyTextBaseRuntimeClass() => default;
    internal static DOCFILETYPE GetCalroriaLayoutFileType(CCalroriaLayout* a0) => default;
    internal static int GetCheckedRadio(CWnd* a0, int a1, int a2) => default;
    internal static CWnd* GetChildControl(CWnd* a0, int a1) => default;
    internal static CRuntimeClass* GetCmdTargetRuntimeClass() => default;
    internal static CRuntimeClass* GetColorPageThisClass() => default;
    internal static AFX_MSGMAP* GetColorPageThisMessageMap() => default;
    internal static AFX_MSGMAP* GetColorTabThisMessageMap() => default;
    internal static CRefColour* GetColourAt(int a0, int a1) => default;
    internal static CContextMenu* GetContextMenu() => default;
    internal static uint GetControlId(CWnd* a0) => default;
    internal static int GetCurrentSpreadId(CDrawPlusView* a0) => default;
    internal static int GetCurrentView() => default;
    internal static CRuntimeClass* GetCurveSelectionStaticClass() => default;
    internal static CRuntimeClass* GetCurveSelectionThisClass() => default;
    internal static AFX_MSGMAP* GetCustomColorThisMessageMap() => default;
    internal static AFX_MSGMAP* GetCustomizeDialogThisMessageMap() => default;
    internal static CCalroriaLayout* GetDefaultCalroriaLayout() => default;
    internal static int GetDefaultCharAttributes(DefaultCa a0) => default;
    internal static CWnd* GetDialogItem(CWnd* a0, int a1) => default;
    internal static CRuntimeClass* GetDialogThisClass() => default;
    internal static System.IntPtr GetDibBits(tagBITMAPINFOHEADER* a0) => default;
    internal static AFX_MSGMAP* GetDocumentMessageMapCore() => default;
    internal static CRuntimeClass* GetDocumentStyleThisClass() => default;
    internal static CRuntimeClass* GetDocumentThisClass() => default;
    internal static CRuntimeClass* GetDropDownListRuntimeClass() => default;
    internal static AFX_MSGMAP* GetEditorThisMessageMap() => default;
    internal static CRuntimeClass* GetEnvelopeClassInfo() => default;
    internal static CRuntimeClass* GetFrameWndExThisClass() => default;
    internal static CRuntimeClass* GetGalleryThisClass() => default;
    internal static CRuntimeClass* GetImageStyleRuntimeClass() => default;
    internal static AFX_MSGMAP* GetInsShapeThisMessageMap() => default;
    internal static AFX_MSGMAP* GetInsTextThisMessageMap() => default;
    internal static AFX_MSGMAP* GetInsertTextThisMessageMap() => default;
    internal static AFX_MSGMAP* GetJpegThisMessageMap() => default;
    internal static CLayer* GetLayerAt(CSpread* a0, int a1) => default;
    internal static CRuntimeClass* GetLayoutThisClass() => default;
    internal static int GetLevel(int a0) => default;
    internal static CRuntimeClass* GetNodeThisClass() => default;
    internal static CRuntimeClass* GetObjectClassInfo() => default;
    internal static CRuntimeClass* GetObjectRuntimeClass() => default;
    internal static CRuntimeClass* GetObjectThisClass() => default;
    internal static AFX_MSGMAP* GetPageBaseThisMessageMap() => default;
    internal static int GetPaletteSize(tagBITMAPINFOHEADER* a0) => default;
    internal static int GetPaneRuntimeClass() => default;
    internal static CFrameWnd* GetParentFrame(CWnd* a0) => default;
    internal static CRuntimeClass* GetPhotoPageThisClass() => default;
    internal static CRuntimeClass* GetPickerThisClass() => default;
    internal static AFX_MSGMAP* GetPickerThisMessageMap() => default;
    internal static void GetPointBounds(CArrayPoint* a0, CRect* a1) { }
    internal static CRuntimeClass* GetPolyCurveClassInfo() => default;
    internal static CPreferences* GetPreferences() => default;
    internal static CRuntimeClass* GetPreviewViewExRuntimeClass() => default;
    internal static AFX_MSGMAP* GetProgressThisMessageMap() => default;
    internal static CRuntimeClass* GetPropertyPageThisClass() => default;
    internal static CWnd* GetPropertySheetActivePage(CPropertySheet* a0) => default;
    internal static CRuntimeClass* GetQsNodeThisClass() => default;
    internal static int GetRasterSize(tagBITMAPINFOHEADER* a0) => default;
    internal static AFX_MSGMAP* GetRegisterOnlineThisMessageMap() => default;
    internal static CRuntimeClass* GetRibbonBaseElementThisClass() => default;
    internal static AFX_MSGMAP* GetRibbonEditThisMessageMap() => default;
    internal static CRuntimeClass* GetRichTextBaseClass() => default;
    internal static CRuntimeClass* GetRichTextThisClass() => default;
    internal static CRuntimeClass* GetScrapTabThisClass() => default;
    internal static CRuntimeClass* GetSearchComboBoxRuntimeClass() => default;
    internal static CObject* GetSelectionObject(CSelection* a0) => default;
    internal static void GetSelectionOutline(CSelection* a0, COutline* a1) { }
    internal static CRuntimeClass* GetServerDocRuntimeClass() => default;
    internal static int GetServerDocState(COleServerDoc* a0) => default;
    internal static AFX_MSGMAP* GetShadowPageThisMessageMap() => default;
    internal static int GetShadowType(CInsShadowPage* a0) => default;
    internal static CRuntimeClass* GetSharedRuntimeClass() => default;
    internal static AFX_MSGMAP* GetSpellCheckBodyTextThisMessageMap() => default;
    internal static AFX_MSGMAP* GetSpellingOptionsThisMessageMap() => default;
    internal static AFX_MSGMAP* GetSplashWndThisMessageMap() => default;
    internal static CSpread* GetSpreadById(int a0, int a1) => default;
    internal static CPage* GetSpreadPage(CSpread* a0, int a1) => default;
    internal static CRuntimeClass* GetSpreadPreviewBaseRuntimeClass() => default;
    internal static AFX_MSGMAP* GetStatusTabThisMessageMap() => default;
    internal static int GetStdBrush(int a0) => default;
    internal static CPalette* GetStdPalette() => default;
    internal static AFX_MSGMAP* GetStockInfoThisMessageMap() => default;
    internal static AtlNativeValue* GetStringBuffer(AtlStringView* a0) => default;
    internal static AtlNativeValue* GetStringBuffer(ATL.AtlStringView* a0) => default;
    internal static char* GetStringChars(AtlStringView* a0) => default;
    internal static CCharAttributes* GetStringLength(AtlStringView* a0) => default;
    internal static char* GetStringViewData(ATL.AtlStringView* a0) => default;
    internal static char* GetStringViewText(AtlStringView* a0) => default;
    internal static CRuntimeClass* GetSwatchThisClass() => default;
    internal static AFX_MSGMAP* GetTabWndThisMessageMap() => default;
    internal static AFX_MSGMAP* GetTextPageThisMessageMap() => default;
    internal static nint GetTextSsData(CTextSs* a0, Tss_Action a1) => default;
    internal static AFX_MSGMAP* GetTextTabWndThisMessageMap() => default;
    internal static int GetThumbnailId(CThumbnailOptions.THUMB_CLASS a0, CThumbnailOptions.THUMB_INDEX a1) => default;
    internal static AFX_MSGMAP* GetThumbnailThisMessageMap() => default;
    internal static CRuntimeClass* GetTileModelRuntimeClass() => default;
    internal static int GetUnitEditTrackingState(CTPUnitEdit* a0) => default;
    internal static int GetUsageTracker(int a0) => default;
    internal static AFX_MSGMAP* GetViewMessageMapCore() => default;
    internal static ushort* GetWideString(AtlStringView* a0) => default;
    internal static int GetWindowScrollInfo(CWnd* a0, int a1, tagSCROLLINFO* a2, uint a3) => default;
    internal static CRuntimeClass* GetWndRuntimeClass() => default;
    internal static CKRichText* GetWrappedObject(CObjectWa* a0) => default;
    internal static void GrowBaseDoBuffer(std.BaseDoVector* a0, uint a1) { }
    internal static void GrowDocTypeVector(std.DocTypeVector* a0, int a1) { }
    internal static void GrowPaneBuffer(std.PaneVector* a0, uint a1) { }
    internal static void GrowResizeItems(std.ResizeItemVector* a0, uint a1) { }
    internal static void GrowStorage(std.TextureCategoryPtrVector* a0, uint a1) { }
    internal static bool GrowString(NativeStringBuffer* a0, uint a1, bool a2) => default;
    internal static void HandleShadowMessage(CDropShadowDlgPropSheet* a0, int a1, int a2) { }
    internal static void HandleToolDragStart(CBaseMt* a0, uint a1, CPoint a2) { }
    internal static int HasSelectedItems(CAddEmailAddressDlg* a0, CListBox* a1) => default;
    internal static void HideSplashWindow(CSplashWnd* a0) { }
    internal static int HitTestCurveSegment(CCurveNodeMt* a0, CPoint a1, int a2) => default;
    internal static int HitTestHandle(QsNodeBase* a0, CPoint a1) => default;
    internal static int IDist(CPoint a0, CPoint a1) => default;
    internal static void IPolyPolygon(int a0, TagPoint* a1, int* a2, int a3, TagLXForm* a4, TagDrawQuality a5) { }
    internal static CImageList* ImageListFromHandle(int a0) => default;
    internal static void IncrementTreeIterator(std.IdTextIteratorBase* a0) { }
    internal static void InitDialogBase(CDialog* a0) { }
    internal static CEnvelope* InitEnvelope(CEnvelope* a0) => default;
    internal static void InitNativeValue(ATL.AtlNativeValue* a0) { }
    internal static CArrayPoint* InitPointArray(CArrayPoint* a0, int a1) => default;
    internal static void InitializeDockablePane(CDockablePane* a0) { }
    internal static void InsertArrayElements(ArrayBase* a0, int a1, ArrayBase* a2) { }
    internal static void InsertBlockElements(LongCurveBlockBase* a0, int a1, LongCurveBlockBase* a2) { }
    internal static void InsertBlockElements(LongCurveBlockBase* a0, int a1, short a2, int a3) { }
    internal static int InsertListItem(CListCtrl* a0, uint a1, int a2, char* a3, uint a4, uint a5, int a6, int a7) => default;
    internal static void InsertObjectElements(ObjectArrayBase* a0, int a1, ObjectArrayBase* a2) { }
    internal static void InsertObjectElements(ObjectArrayBase* a0, int a1, CPoint a2, int a3) { }
    internal static void InsertPtrArrayAt(CPtrArray* a0, int a1, void* a2, int a3) { }
    internal static void InsertStdNode(std.StdTree* a0, std.StdInsertResult* a1, int a2, bool a3) { }
    internal static void InsertStringAt(PointerVector* a0, VectorIterator* a1, ConstVectorIterator a2, AtlNativeValue* a3) { }
    internal static void InsertStringRangeCore(NativePairValue* a0, std.CharIterator a1, std.CharIterator a2, std.CharIterator a3, std.forward_iterator_tag a4) { }
    internal static void InsertTabItem(CTabCtrl* a0, uint a1, int a2, char* a3, int a4, int a5) { }
    internal static void InsertValuesBase(LongCurveBlockBase* a0, int a1, short a2, int a3) { }
    internal static void InsertWordValuesBase(WordBlockBase* a0, int a1, char a2, int a3) { }
    internal static void InvalidateDialog(CDialog* a0) { }
    internal static void InvalidatePicker(CColorPickerControl* a0) { }
    internal static uint IsButtonChecked(CWnd* a0, int a1) => default;
    internal static uint IsDialogButtonChecked(CWnd* a0, int a1) => default;
    internal static int IsKindOfClass(CObject* a0, int a1) => default;
    internal static int IsObjectKindOf(CObject* a0, int a1) => default;
    internal static bool IsStringEmpty(AtlStringView* a0) => default;
    internal static CRuntimeClass* LineComboBaseGetThisClass() => default;
    internal static void LineEndsComboPopulate(CTPCbLineEnds* a0) { }
    internal static CLeBase* LineEndsListGetAt(CLineEndsList* a0, int a1) => default;
    internal static void LineStyleComboPopulate(CTPCbLineStyle* a0) { }
    internal static CLsBase* LineStylesListGetAt(CLineStylesList* a0, int a1) => default;
    internal static void LoadDocumentTypes() { }
    internal static void LoadLayoutData(cpw_xmlLayoutDataSource* a0) { }
    internal static void LoadLineStyle(int a0, CLsBase* a1, uint a2) { }
    internal static int LowerBoundString(std.WideStringSetHead* a0, char** a1) => default;
    internal static void MakeStringIterator(std.WideStringSet* a0, std.WideStringSetPosition* a1, int a2, bool a3) { }
    internal static void MarkArtTextDirty(CArtTextDo* a0) { }
    internal static CMenu* MenuFromHandle(int a0) => default;
    internal static void ModifyStyle(CWnd* a0, uint a1, uint a2, uint a3) { }
    internal static AFX_MSGMAP* MouseSensitiveButtonGetThisMessageMap() => default;
    internal static bool MouseSensitiveButtonHitTest(CTPMouseSensitiveButton* a0, tagPOINT a1) => default;
    internal static void MouseSensitiveButtonSetBitmaps(CTPMouseSensitiveButton* a0, uint a1, uint a2, uint a3, uint a4, uint a5, bool a6) { }
    internal static void MoveWindowBounds(CWnd* a0, int a1, int a2, int a3, int a4, int a5) { }
    internal static double NewtonRaphsonRootFind(CParametricBezier* a0, CPoint a1, double a2) => default;
    internal static void NotifyPaletteControl(ToolPaletteControl* a0, int a1, uint a2, uint a3) { }
    internal static void NotifyView(int a0, int a1) { }
    internal static void NotifyView(CDrawPlusView* a0, int a1) { }
    internal static AFX_MSGMAP* OffsetControlThisMessageMap() => default;
    internal static void OnCheckBoxCleared(CColorPage* a0) { }
    internal static void OnDestroyWindow(CWnd* a0) { }
    internal static int OnNewLinkingDocument(COleLinkingDoc* a0) => default;
    internal static void OnPickerNotify(CColorPickerControl* a0) { }
    internal static void OnPrintwizCreate(CMainFrame* a0, int a1, uint a2, uint a3) { }
    internal static void OnTextPageDocChange(CMergeTextPage* a0) { }
    internal static void OnTextureSelectionChanged(CColorTabWnd* a0) { }
    internal static void OrphanAllIterators(std._Container_base0* a0) { }
    internal static void OrphanIterators(std._Container_base0* a0) { }
    internal static int PointInPolyPolygon(CPoint a0, CArrayPoint* a1, CArrayLong* a2) => default;
    internal static int PointNearPolyPolygon(CPoint a0, CPoint* a1, int* a2, int a3, int a4) => default;
    internal static void PrepareStatusTabTracking(CStatusTabWnd* a0) { }
    internal static AFX_MSGMAP* PresetPageThisMessageMap() => default;
    internal static AFX_MSGMAP* PrinterTypeThisMessageMap() => default;
    internal static int ProcessTWMessage(tagMSG* a0, HWND__* a1) => default;
    internal static AFX_MSGMAP* PropSheetThisMessageMap() => default;
    internal static int PropertyPageOnSetActive(CPropertyPage* a0) => default;
    internal static void PushUndoEvent(int a0, CUndoEvent* a1, char* a2) { }
    internal static void RePosCtrl(int a0, int a1, int a2, int a3) { }
    internal static uint ReadArchive(CArchive* a0, void* a1, uint a2) => default;
    internal static uint ReadArchiveBytes(CArchive* a0, void* a1, uint a2) => default;
    internal static uint ReadArchiveCount(CArchive* a0) => default;
    internal static uint ReadArchiveData(CArchive* a0, CPoint* a1, uint a2) => default;
    internal static void RebuildSwatches(CColourSwatchWnd* a0) { }
    internal static void RecalcPickerLayout(CColorPickerControl* a0) { }
    internal static void RecalcTabLayout(CColorTabWnd* a0) { }
    internal static void RedrawGalleryItem(CTPGalleryWindow* a0, int a1) { }
    internal static void RefreshCurveSelection(CCurveSs* a0) { }
    internal static void RefreshInsertTextDlg(CInsertTextDlg* a0) { }
    internal static void ReleaseAtlValue(ATL.AtlNativeValue* a0) { }
    internal static void ReleaseDispatchDriver(COleDispatchDriver* a0) { }
    internal static void ReleaseDocumentCore(CDocument* a0) { }
    internal static void ReleaseDragInputFocus(CDpOleDropTarget* a0) { }
    internal static void ReleaseDropHilight(WinPaintContext* a0) { }
    internal static void ReleaseModuleResources() { }
    internal static void ReleaseNativeValue(AtlNativeValue* a0) { }
    internal static void ReleaseStaticResources() { }
    internal static void ReleaseString(AtlNativeValue* a0) { }
    internal static void ReleaseVisitor(CVisitor* a0) { }
    internal static void ReloadSettings(CDrawPlusView* a0) { }
    internal static void RemoveAllIntersects(IntersectArrayBase* a0) { }
    internal static void RemoveAllLineSegments(LineSegmentArrayBase* a0) { }
    internal static void RemoveBlockItems(LongCurveBlock* a0, int a1, int a2) { }
    internal static void RemoveEntriesAt(EntryList* a0, int a1, int a2) { }
    internal static void RemoveOutlineItems(OutlineRecord* a0, int a1, int a2) { }
    internal static void RemoveSpreadLayerAt(CSpread* a0, int a1) { }
    internal static void RemoveSpreadsAt(SpreadList* a0, int a1, int a2) { }
    internal static void RemoveUnitRange(CountedBuffer* a0, int a1, int a2) { }
    internal static void RenderLinePosition(CAtCompositor* a0, CAtLine* a1, int a2, int a3, int a4, CRect a5) { }
    internal static void RenderLineTail(CAtCompositor* a0, CAtLine* a1, int a2, int a3, CRect a4) { }
    internal static void ReplaceText(CKRichText* a0, int a1, int a2, AtlNativeValue* a3, CCharAttributes* a4, CCharAttributes* a5) { }
    internal static void ReportMissingControl(int a0, byte a1) { }
    internal static void ReserveRecipients(TileVector* a0, uint a1) { }
    internal static void ReserveSpreadCapacity(SpreadVector* a0, uint a1) { }
    internal static void ReserveStrings(std.WideStringVector* a0, uint a1) { }
    internal static void ReserveVectorCapacity(std.PointerVector* a0, uint a1) { }
    internal static void ResetBitmapPreview(CBitmapPreview* a0, int a1) { }
    internal static void ResetDropDownListBox(CMFCDropDownListBox* a0) { }
    internal static void ResetShapeDialog(CInsertShapeDlg* a0) { }
    internal static void ResetTileModel(CTileModel* a0) { }
    internal static void ResizeArchivedElements(ArchivedElementArray* a0, int a1, int a2) { }
    internal static void ResizePointerArray(PointerArrayHeader* a0, int a1, int a2) { }
    internal static void ResizeUndoStack(UndoStackList* a0, int a1, int a2) { }
    internal static AFX_MSGMAP* ResizingDialogMessageMap() => default;
    internal static AFX_MSGMAP* RotationMessageMap() => default;
    internal static void RunExitCleanupA() { }
    internal static void RunExitCleanupB() { }
    internal static AFX_MSGMAP* SaveAsHtmlMessageMap() => default;
    internal static AFX_MSGMAP* SaveAsPdfMessageMap() => default;
    internal static AFX_MSGMAP* ScrapTabMessageMap() => default;
    internal static CRuntimeClass* ScrollBarGetThisClass() => default;
    internal static CPalette* SelectDCPalette(CDC* a0, CPalette* a1, int a2) => default;
    internal static CGdiObject* SelectGdiHandle(void* a0, void* a1) => default;
    internal static void SelectLineWidth(int a0, int a1, int a2) { }
    internal static void SelectThumbnail(CThumbnailDlg* a0, int a1) { }
    internal static void SerializeDocumentContent(CDrawPlusDoc* a0, CArchive* a1) { }
    internal static void SerializeHandleListItems(HandleList* a0, CArchive* a1) { }
    internal static void SerializeIntersectBase(IntersectArrayBase* a0, CArchive* a1) { }
    internal static void SerializeLineSegmentBase(LineSegmentArrayBase* a0, CArchive* a1) { }
    internal static void SerializeLongArrayBase(ArrowHead* a0, CArchive* a1) { }
    internal static void SerializeParamBase(ParamArray* a0, CArchive* a1) { }
    internal static void SerializePointArrayBase(ListHolder* a0, CArchive* a1) { }
    internal static void SerializeRawBlocks(RawBlockBuffer* a0, CArchive* a1) { }
    internal static void SerializeShortListItems(LongCurveBlock* a0, CArchive* a1) { }
    internal static void SerializeWordBlockBase(WordBlock* a0, CArchive* a1) { }
    internal static void SetActiveTool(CDrawPlusView* a0, int a1) { }
    internal static void SetAdditionalSpellOption(CSentrySpellChecker* a0, int a1) { }
    internal static void SetArraySize(pf* a0, int a1, int a2) { }
    internal static void SetArraySize(ObjectArrayBase* a0, int a1, int a2) { }
    internal static void SetAtGrow(CPtrArray* a0, int a1, void* a2) { }
    internal static void SetBlockSize(LongCurveBlock* a0, int a1) { }
    internal static void SetCategoryText(uint a0, AtlNativeValue* a1, int a2) { }
    internal static void SetColourEntry(int a0, CRefColour* a1) { }
    internal static void SetControlText(CWnd* a0, char* a1) { }
    internal static void SetCurveSelectionPoint(CCurveSs* a0, int a1) { }
    internal static void SetCurveShapeVisible(CCurveTextDo* a0, int a1) { }
    internal static void SetCurveTextTransparent(CCurveTextDo* a0, int a1) { }
    internal static void SetDoubleArraySize(DoubleArray* a0, int a1, int a2) { }
    internal static void SetDwordArraySize(ArrayBase* a0, int a1, int a2) { }
    internal static void SetEditSelection(int a0, int a1, int a2) { }
    internal static void SetHandleArraySize(HandleArray2* a0, int a1, int a2) { }
    internal static void SetIntersectArraySize(IntersectArray* a0, int a1, int a2) { }
    internal static void SetJpegPreviewEnabled(CJPEGOptions* a0, int a1) { }
    internal static void SetLineSegmentArraySize(LineSegmentArray* a0, int a1, int a2) { }
    internal static void SetListSize(ListHolder* a0, int a1) { }
    internal static void SetObjectAtGrow(CObArray* a0, int a1, CObject* a2) { }
    internal static void SetParamCount(ParamArray* a0, int a1) { }
    internal static void SetPickerColour(CColorPickerControl* a0, CRefColour* a1) { }
    internal static void SetPtrArrayAtGrow(CPtrArray* a0, int a1, void* a2) { }
    internal static void SetRibbonButtonAccData(CMFCRibbonButton* a0, CWnd* a1, CAccessibilityData* a2) { }
    internal static void SetSelectionPanel(int a0, int a1) { }
    internal static void SetShadowAngle(int a0, ushort a1) { }
    internal static void SetShadowBlurX(int a0, int a1) { }
    internal static void SetShadowBlurY(int a0, int a1) { }
    internal static void SetShadowHorizontal(int a0, int a1) { }
    internal static void SetShadowOpacity(int a0, ushort a1) { }
    internal static void SetShadowType(CInsShadowPage* a0, int a1) { }
    internal static void SetShadowVertical(int a0, int a1) { }
    internal static void SetShortArraySize(LongCurveBlockBase* a0, int a1, int a2) { }
    internal static void SetSliderPos(CMFCRibbonSlider* a0, int a1, int a2) { }
    internal static void SetSliderRange(CSliderCtrl* a0, int a1, int a2, int a3) { }
    internal static void SetStringAtGrow(CStringArray* a0, int a1, AtlNativeValue* a2) { }
    internal static void SetTextLayout(CInsTextPage* a0, int a1) { }
    internal static void SetTextOption(CInsTextPage* a0, uint a1, bool a2) { }
    internal static void SetTileListSize(TileList* a0, int a1, int a2) { }
    internal static void SetUnitEditUnit(CTPUnitEdit* a0, eUnit a1) { }
    internal static void SetUnitStep(CEditUnit* a0, double a1) { }
    internal static void SetViewCaretPos(CDrawPlusView* a0, CPoint a1) { }
    internal static void SetViewCursor(CDrawPlusView* a0, int a1) { }
    internal static void SetViewMode(CDrawPlusView* a0, int a1) { }
    internal static void SetViewState(int a0, int a1) { }
    internal static void SetViewTool(CDrawPlusView* a0, Ht_Type a1) { }
    internal static int SetWindowScrollInfo(CWnd* a0, int a1, tagSCROLLINFO* a2, int a3) => default;
    internal static void SetWindowTextOf(CWnd* a0, AtlNativeValue* a1) { }
    internal static void SetWordArraySize(WordBlockBase* a0, int a1, int a2) { }
    internal static uint ShadeColour(uint a0, int a1) => default;
    internal static void ShowApplicationHelp(CWinApp* a0, uint a1, int a2) { }
    internal static void ShowChildWindow(CWnd* a0, int a1) { }
    internal static void ShowControl(CWnd* a0, int a1) { }
    internal static void ShowFrameCustomizeMenu(CFrameImpl* a0, CMFCPopupMenu* a1, uint a2) { }
    internal static void ShowInsertTextHelp(CInsertTextDlg* a0) { }
    internal static void ExportPagesForSharing(CDrawPlusDoc* a0, System.Collections.Specialized.StringCollection a1) { }
    internal static void ShowWindowHandle(HWND__* a0, int a1) { }
    internal static int ShowWindowMessage(CWnd* a0, char* a1, char* a2, uint a3) => default;
    internal static void ShowWnd(int a0, int a1) { }
    internal static int SimplifyPoints(CPoint* a0, CPoint* a1, int a2, int a3) => default;
    internal static void SimplifyPolyPolygon(CArrayPoint* a0, CArrayLong* a1, int a2) { }
    internal static int SinDeg100s(ushort a0) => default;
    internal static void StartCollecting(RPE_PrintInfoCollector* a0, CollectMode a1) { }
    internal static void StopProgressTimer(CAnalyzeFileProgressDlg* a0) { }
    internal static void StoreHtmlOptions(CSaveAsHTMLDlg* a0) { }
    internal static void StoreListBoxRecipients(CAddEmailAddressDlg* a0, CListBox* a1, uint a2) { }
    internal static void StreamOutRange(CKRichText* a0, void* a1, int a2, int a3) { }
    internal static CRuntimeClass* TPComboBoxGetThisClass() => default;
    internal static void TPComboBoxSetText(CTPComboBox* a0, int a1, int a2) { }
    internal static CRuntimeClass* TPEditGetThisClass() => default;
    internal static void ToolPaletteControlHide(ToolPaletteControl* a0) { }
    internal static void ToolPaletteControlNotify(ToolPaletteControl* a0, int a1, uint a2, uint a3) { }
    internal static AFX_MSGMAP* ToolTipGetThisMessageMap() => default;
    internal static void TrackPrintUsage(int a0) { }
    internal static void TransferDoubles(CArchive* a0, double* a1, int a2) { }
    internal static void TransformPoints(CLtBase* a0, CArrayPoint* a1, CArrayPoint* a2) { }
    internal static void TransformPolyCurve(CPolyCurve* a0, CLtBase* a1) { }
    internal static AFX_MSGMAP* TrayPosPageThisMessageMap() => default;
    internal static bool TrySelectPane(int a0, int a1) => default;
    internal static void UE_Log(UserExpEventType a0, UE_Event a1, int a2) { }
    internal static void UIThemeWrapperUnloadTheme(CUIThemeWrapper* a0) { }
    internal static CRuntimeClass* UnitComboBaseGetThisClass() => default;
    internal static CRuntimeClass* UnitEditGetThisClass() => default;
    internal static AFX_MSGMAP* UnitEditGetThisMessageMap() => default;
    internal static int UnitToIndex(eUnit a0) => default;
    internal static void UpdateAdjustColorPreview(CPhtAdjstClrPg* a0) { }
    internal static void UpdateAllViews(CDocument* a0, int a1, int a2, int a3) { }
    internal static void UpdateBackgroundPreview(CBackgndImageDlg* a0) { }
    internal static int UpdateData(CWnd* a0, int a1) => default;
    internal static void UpdateDialogData(CWnd* a0, int a1) { }
    internal static void UpdateEnvelope(CEnvelope* a0) { }
    internal static void UpdateHandleRects(CCurveNodeMt* a0, int a1) { }
    internal static void UpdateInsertTextDialog(CInsertTextDlg* a0, CKRichText* a1) { }
    internal static void UpdatePointRects(CCurveNodeMt* a0, int a1) { }
    internal static void UpdateShapeDialog(CInsertShapeDlg* a0) { }
    internal static void UpdateTextPreview(CInsertTextDlg* a0, CKRichText* a1) { }
    internal static void UpdateTextToDo(int a0) { }
    internal static void UpdateTrackingOutline(CStatusTabWnd* a0) { }
    internal static void UpdateWindowData(CWnd* a0, int a1) { }
    internal static void UpdateWindowsSystemColors(CMFCVisualManagerWindows* a0) { }
    internal static int WaitForDblClk(CWnd* a0) => default;
    internal static uint WaitForMouseMove(CWnd* a0, int a1) => default;
    internal static AFX_MSGMAP* WideTallPageThisMessageMap() => default;
    internal static CWnd* WindowFromHandle(HWND__* a0) => default;
    internal static CWnd* WindowFromHandle(uint a0) => default;
    internal static int WndCreate(CWnd* a0, int a1, char* a2, uint a3, tagRECT* a4, CWnd* a5, uint a6, CCreateContext* a7) => default;
    internal static int WndDefault(CWnd* a0) => default;
    internal static void WndEnable(CWnd* a0, int a1) { }
    internal static CWnd* WndFromHandle(HWND__* a0) => default;
    internal static CWnd* WndFromHandle(int a0) => default;
    internal static uint WndGetDlgCtrlId(CWnd* a0) => default;
    internal static int WndGetNextDlgTabItem(CWnd* a0, CWnd* a1, int a2) => default;
    internal static int WndOnChildNotify(CWnd* a0, uint a1, uint a2, int a3, int* a4) => default;
    internal static void WndOnDestroy(CWnd* a0) { }
    internal static int WndPreTranslateMessage(CWnd* a0, tagMSG* a1) => default;
    internal static void WndSetFocus(int a0) { }
    internal static void WndShowWindow(CWnd* a0, int a1) { }
    internal static void WriteArchive(CArchive* a0, void* a1, uint a2) { }
    internal static void WriteArchiveBytes(CArchive* a0, void* a1, uint a2) { }
    internal static void WriteArchiveCount(CArchive* a0, uint a1) { }
    internal static void WriteArchiveData(CArchive* a0, CPoint* a1, uint a2) { }
    internal static void WriteResourceText(CKRichText* a0, AtlNativeValue* a1, int a2, int a3) { }
    internal static void aabe(PointerArrayHolder* a0, int a1, int a2) { }
    internal static AFX_MSGMAP* aabx() => default;
    internal static AFX_MSGMAP* aacp() => default;
    internal static CMainFrame* aacq(CMainFrame* a0) => default;
    internal static void aaet(CMainFrame* a0, int a1) { }
    internal static int aaiy() => default;
    internal static int aapa() => default;
    internal static CRuntimeClass* aapz() => default;
    internal static AFX_MSGMAP* aawc() => default;
    internal static void aawq(CPhtFcsTonePg* a0) { }
    internal static void aaxj(FcsEntryArray* a0, int a1, int a2) { }
    internal static FlowEffectsPage* aaxp(FlowEffectsPage* a0) => default;
    internal static AFX_MSGMAP* aaxu() => default;
    internal static void aaza(FlowEffectsPage* a0) { }
    internal static void aazs(FlwEntryArray* a0, int a1, int a2) { }
    internal static ImagePage* aazz(ImagePage* a0) => default;
    internal static AFX_MSGMAP* abae() => default;
    internal static void abbw(EntryArray* a0, int a1, int a2) { }
    internal static PaintToolsPage* abcc(PaintToolsPage* a0) => default;
    internal static void abcg(UndoStackPaintEntry* a0) { }
    internal static AFX_MSGMAP* abcj() => default;
    internal static void abfe(PaintEntryArray* a0, int a1, int a2) { }
    internal static CPhtSpclEfctsPg* abga(CPhtSpclEfctsPg* a0) => default;
    internal static AFX_MSGMAP* abgh() => default;
    internal static void abhs(SplEntryArray* a0, int a1, int a2) { }
    internal static void abhu(BitmapHandleArray* a0, int a1, int a2) { }
    internal static AFX_MSGMAP* abie() => default;
    internal static int abim(CPlaceable* a0, CDrawPlusView* a1, int a2, CurveObjectList* a3) => default;
    internal static CGeneralPg* abjn(CGeneralPg* a0) => default;
    internal static void abkq(CGeneralPg* a0, CPreferences* a1) { }
    internal static AFX_MSGMAP* abkv() => default;
    internal static void abkz(CLayoutPg* a0, CPreferences* a1) { }
    internal static void abli(CSnappingPg* a0, CPreferences* a1) { }
    internal static void ablj(CSnappingPg* a0, CPreferences* a1) { }
    internal static AFX_MSGMAP* ablz() => default;
    internal static void abma(CPrefsSheet* a0) { }
    internal static CPreferences* abmm() => default;
    internal static void abnb(CPreferences* a0, CAutoSave* a1) { }
    internal static int abni(CPreferences* a0) => default;
    internal static int abnj(CPreferences* a0) => default;
    internal static int abnm(CPreferences* a0) => default;
    internal static int abnn(CPreferences* a0) => default;
    internal static void abpj(CPreferences* a0, int a1) { }
    internal static void abtc(CDevMode* a0) { }
    internal static AFX_MSGMAP* abue() => default;
    internal static CProjectNavBottom* abuj(CProjectNavBottom* a0) => default;
    internal static void abus(CProjectNavBottom* a0) { }
    internal static void abvn(CProjectNavBottom* a0, int a1, int a2) { }
    internal static AFX_MSGMAP* abvw() => default;
    internal static AFX_MSGMAP* abwb() => default;
    internal static void abwj(CPageSetupDlg* a0, bool a1) { }
    internal static void acbm(CKRichText* a0, int a1, int a2, CCharAttributes* a3, uint a4) { }
    internal static void acbz(LongCurveBlockBase* a0, int a1, LongCurveBlockBase* a2) { }
    internal static void accc(ArrowHead* a0, ArrowHead* a1) { }
    internal static void ackg(CSelection* a0) { }
    internal static int ackj(int a0) => default;
    internal static void ackr(int a0, CPoint a1) { }
    internal static CObject* ackx(CSelection* a0) => default;
    internal static CObject* acky(CSelection* a0) => default;
    internal static void acpl(CSpread* a0, Telranix.CalroriaLayoutXml.CalroriaLayout a1, CSize* a2) { }
    internal static int acpt(CSpread* a0) => default;
    internal static void acsq(CStatusTabWnd* a0) { }
    internal static void acsr(CStatusTabWnd* a0) { }
    internal static int acwn() => default;
    internal static AFX_MSGMAP* adej() => default;
    internal static AFX_MSGMAP* adfw() => default;
    internal static void adgn(CMyEditCtrl* a0) { }
    internal static CTextNodeMt* adhb(CTextNodeMt* a0) => default;
    internal static void adhj(CTextNodeMt* a0, int a1) { }
    internal static void adhk(CTextNodeMt* a0) { }
    internal static void adhl(CTextNodeMt* a0) { }
    internal static void adhm(CTextNodeMt* a0) { }
    internal static CArtTextDo* adhn(CTextNodeMt* a0) => default;
    internal static void adjc(vu* a0, int a1) { }
    internal static void adje(wc* a0, int a1, int a2) { }
    internal static void adjg(vu* a0, CArchive* a1) { }
    internal static CUndoEdit* adke(CUndoEdit* a0, CSelection* a1) => default;
    internal static CUndoStack* adlw(CUndoStack* a0) => default;
    internal static void admp(ur* a0, int a1, int a2) { }
    internal static AFX_MSGMAP* adnx() => default;
    internal static void adql(aft* a0) { }
    internal static void adrs(agc* a0) { }
    internal static void aduh(std.agt* a0, uint a1) { }
    internal static AFX_MSGMAP* adup() => default;
    internal static void aduv(CZOrderDlg* a0) { }
    internal static AFX_MSGMAP* advq() => default;
    internal static void adwa(cpw_BrowseFavoritesPage* a0, int a1) { }
    internal static void adwh(cpw_BrowseFavoritesPage* a0, cpw_IBrowsePage.PREVIEW_STYLE a1) { }
    internal static void adwq(cpw_BrowseFavoritesPage* a0) { }
    internal static AFX_MSGMAP* adwz() => default;
    internal static AFX_MSGMAP* adxw() => default;
    internal static AFX_MSGMAP* adys() => default;
    internal static void adze(cpw_BrowseTemplatesPage* a0, int a1) { }
    internal static int adzf(cpw_BrowseTemplatesPage* a0) => default;
    internal static void adzp(cpw_BrowseTemplatesPage* a0) { }
    internal static void adzq(cpw_BrowseTemplatesPage* a0, cpw_IBrowsePage.PREVIEW_STYLE a1) { }
    internal static void aebc(std.ahr* a0) { }
    internal static AFX_MSGMAP* aebk() => default;
    internal static void aebp(cpw_ChooseTemplateWizard* a0) { }
    internal static void aecn(cpw_ChooseTemplateWizard* a0, cpw_ChooseTemplateWizard.SCREEN_ACTION a1) { }
    internal static void aecu(cpw_DisplayBuffer* a0) { }
    internal static void aeda(cpw_DisplayBuffer* a0, int a1, bool a2) { }
    internal static void aedk(int a0, ATL.AtlNativeValue* a1) { }
    internal static void aedl(int a0) { }
    internal static void aeee(std.ListItemVector* a0, int a1) { }
    internal static void aeef(std.ahy* a0) { }
    internal static ListItem* aees(ListItem* a0, ListItem* a1, ListItem* a2, std.aia* a3, int a4, std._Nonscalar_ptr_iterator_tag a5) => default;
    internal static void aeet(std.aia* a0, ListItem* a1, ListItem* a2) { }
    internal static cpw_FavoritesDb* aeff() => default;
    internal static void aeft(std.FavoritesList* a0) { }
    internal static void aegf(int a0, brw_BrowseCategory* a1) { }
    internal static void aegq(std.ListItemAllocator* a0, int a1, int a2) { }
    internal static void aegr(int a0, ListItem* a1) { }
    internal static AFX_MSGMAP* aegx() => default;
    internal static CObject* aegy(cpw_SetCalendarDatePage* a0) => default;
    internal static AFX_MSGMAP* aehs() => default;
    internal static void aeib(cpw_TemplateSpreadViewPanel* a0, int a1) { }
    internal static void aeil(cpw_TemplateSpreadViewPanel* a0) { }
    internal static void aeim(cpw_TemplateSpreadViewPanel* a0) { }
    internal static CSpread* aein(cpw_TemplateSpreadViewPanel* a0, cpw_TemplateSpreadViewPanel.PREVIEW_PANEL a1) => default;
    internal static CDocumentTypeInfo* aeir(AtlNativeValue* a0, int a1) => default;
    internal static void aeiu(cpw_TemplateSpreadViewPanel* a0, cpw_TemplateSpreadViewPanel.COMMAND_NOTIFICATION a1) { }
    internal static AFX_MSGMAP* aejh() => default;
    internal static void aekc(cpw_TemplateThumbnailViewPanel* a0, cpw_TemplateThumbnailViewPanel.COMMAND_NOTIFICATION a1) { }
    internal static void aekr(cpw_ZoomListControl* a0, int a1) { }
    internal static void aeks(cpw_ZoomListControl* a0, float a1) { }
    internal static void aekv(cpw_ZoomListControl* a0, tagRECT* a1, int a2, int a3) { }
    internal static int aekw(cpw_ZoomListControl* a0) => default;
    internal static void aelc(cpw_ZoomListControl* a0) { }
    internal static int aele(cpw_ZoomListControl* a0) => default;
    internal static void aeln(cpw_ZoomListControl* a0, int a1) { }
    internal static void aelr(cpw_ZoomListControl* a0, int a1) { }
    internal static void aels(cpw_ZoomListControl* a0) { }
    internal static void aelt(cpw_ZoomListControl* a0) { }
    internal static void aelu(cpw_ZoomListControl* a0) { }
    internal static void aelv(cpw_ZoomListControl* a0) { }
    internal static void aelw(cpw_ZoomListControl* a0) { }
    internal static void aelx(cpw_ZoomListControl* a0) { }
    internal static void aely(cpw_ZoomListControl* a0) { }
    internal static cui_Resize* aena(cui_Resize* a0, CWnd* a1, int a2, uint a3) => default;
    internal static void aenb(cui_Resize* a0) { }
    internal static bool aenc(cui_Resize* a0, int a1, short a2, short a3, short a4, short a5, int a6, bool a7) => default;
    internal static void aend(int a0, int a1, int a2) { }
    internal static void aend(cui_Resize* a0, int a1, int a2) { }
    internal static void aenl(std.SizeInfoVector* a0, int a1) { }
    internal static CRuntimeClass* aenr() => default;
    internal static AFX_MSGMAP* aenu() => default;
    internal static void aeoa(cui_ResizablePropertySheet* a0, uint a1, int a2, int a3) { }
    internal static AFX_MSGMAP* aeod() => default;
    internal static void aeqz(brw_LaxItem* a0, AtlNativeValue* a1, int a2) { }
    internal static void aeqz(brw_LaxItem* a0, ATL.AtlNativeValue* a1, int a2) { }
    internal static int aere(brw_LaxItem* a0) => default;
    internal static CXMLArchive* aerq(CXMLArchive* a0, CFile* a1, uint a2, int a3, int a4, void* a5) => default;
    internal static bool aetg(_variant_t* a0, tagVARIANT* a1) => default;
    internal static AtlStringView* aeuc() => default;
    internal static CArtTextDo* aeuf(CArtTextDo* a0) => default;
    internal static void aeuv(CArtTextDo* a0) { }
    internal static CRuntimeClass* aevr() => default;
    internal static CBaseDo* aevv(CBaseDo* a0) => default;
    internal static void aevy(CBaseDo* a0) { }
    internal static void aewr(CBaseDo* a0, CWnd* a1, CDrawContext* a2) { }
    internal static void aexc(CBaseDo* a0) { }
    internal static void aexh(CBaseDo* a0, CPoint a1) { }
    internal static void aexi(CBaseDo* a0, ushort a1) { }
    internal static CBaseDo* aexu(CBaseDo* a0) => default;
    internal static CBitmapDo* aeye(CBitmapDo* a0) => default;
    internal static void aeyz(CurveRecord* a0, int a1, int a2) { }
    internal static CBodyTextDo* aezh(CBodyTextDo* a0) => default;
    internal static CBorderDo* afbe(CBorderDo* a0) => default;
    internal static void afca(CBorderDo* a0, int a1, int a2, int a3, int a4, ushort a5, CurveList* a6) { }
    internal static void afcb(CBorderDo* a0, int a1, int a2, int a3, int a4, ushort a5, CurveList* a6) { }
    internal static void afcd(CBorderDo* a0, CurveList* a1) { }
    internal static void afcf(CBorderDo* a0, CDrawContext* a1, int a2, int a3, int a4, int a5, ushort a6) { }
    internal static void afcg(CBorderDo* a0, CDrawContext* a1, int a2, int a3, int a4, int a5, ushort a6) { }
    internal static uint afdl(CMapTime* a0) => default;
    internal static CRuntimeClass* afdr() => default;
    internal static CCalendarDo* afdu(CCalendarDo* a0) => default;
    internal static void affh(MapBase* a0) { }
    internal static void afgo(std.MapBase* a0, std.MapEntry* a1, int a2, bool a3) { }
    internal static void afgr(AssocHashMap* a0) { }
    internal static int afgv(std.MapKeyTraits* a0, std.MapKeyValue* a1) => default;
    internal static CCombineDo* afhe(CCombineDo* a0) => default;
    internal static void afiv(ObjectList* a0, int a1, int a2) { }
    internal static int afjc() => default;
    internal static CCurveTextDo* afjf(CCurveTextDo* a0) => default;
    internal static void afkz(CCurveTextDo* a0) { }
    internal static void aflg(CCurveTextDo* a0) { }
    internal static void aflh(CCurveTextDo* a0) { }
    internal static void afli(CCurveTextDo* a0) { }
    internal static CDayCalendarDo* aflp(CDayCalendarDo* a0) => default;
    internal static int afmv() => default;
    internal static CEnvelopeDo* afmy(CEnvelopeDo* a0) => default;
    internal static CRuntimeClass* afor() => default;
    internal static CFilledDo* afou(CFilledDo* a0) => default;
    internal static void afqa(CFilledDo* a0) { }
    internal static void afqb(CFilledDo* a0, CRefColour* a1) { }
    internal static void afqm(PolyPolygonArray* a0, int a1, int a2) { }
    internal static CGroupDo* afqo(CGroupDo* a0) => default;
    internal static void afrr(CGroupDo* a0, CLsBase* a1, uint a2) { }
    internal static void afrx(CGroupDo* a0, CSsBase* a1, uint a2) { }
    internal static CRuntimeClass* afsh() => default;
    internal static void afsp(CGroupDo* a0, CLtBase* a1) { }
    internal static void afsq(CGroupDo* a0, ushort a1) { }
    internal static void afst(CGroupDo* a0, CurveList* a1) { }
    internal static CMonthCalendarDo* afup(CMonthCalendarDo* a0) => default;
    internal static COleDo* afvp(COleDo* a0) => default;
    internal static int afwn() => default;
    internal static CPolyCurveDo* afwq(CPolyCurveDo* a0) => default;
    internal static void ageq(ObjectArrayBase* a0, int a1, ObjectArrayBase* a2) { }
    internal static void ageq(ObjectArrayBase* a0, int a1, CPoint a2, int a3) { }
    internal static void agia(akb* a0, int a1, int a2) { }
    internal static void agic(aka* a0, CArchive* a1) { }
    internal static CRuntimeClass* agih() => default;
    internal static CQShapeDo* agik(CQShapeDo* a0) => default;
    internal static void agin(CQShapeDo* a0) { }
    internal static void agit(CQShapeDo* a0, int a1) { }
    internal static void agji(CQShapeDo* a0, CObjectWa* a1) { }
    internal static nint agkg(CRefCalendarDo* a0, int a1) => default;
    internal static CWeekCalendarDo* agkp(CWeekCalendarDo* a0) => default;
    internal static void agkt(CWeekCalendarDo* a0, CObjectWa* a1) { }
    internal static CYearCalendarDo* aglo(CYearCalendarDo* a0) => default;
    internal static void agls(CYearCalendarDo* a0, CObjectWa* a1) { }
    internal static CRuntimeClass* agmi() => default;
    internal static AFX_MSGMAP* agmw() => default;
    internal static int agnc(CCurveEditCt* a0) => default;
    internal static int agnd(CCurveEditCt* a0) => default;
    internal static int agne(CCurveEditCt* a0) => default;
    internal static void agno(CCurveEditCt* a0) { }
    internal static void agnp(CCurveEditCt* a0) { }
    internal static void agnq(CCurveEditCt* a0) { }
    internal static void agns(CCurveEditCt* a0) { }
    internal static void agnt(CCurveEditCt* a0) { }
    internal static void agoc(CCurveEditCt* a0, int a1) { }
    internal static AFX_MSGMAP* agol() => default;
    internal static void agos(CDebugCT* a0, CCmdUI* a1) { }
    internal static AFX_MSGMAP* agox() => default;
    internal static AFX_MSGMAP* agpq() => default;
    internal static CEditCt* agpr(CEditCt* a0) => default;
    internal static void agqk(CEditCt* a0) { }
    internal static AFX_MSGMAP* agqv() => default;
    internal static AFX_MSGMAP* agrg() => default;
    internal static AFX_MSGMAP* agsu() => default;
    internal static CFillsCT* agsv(CFillsCT* a0) => default;
    internal static AFX_MSGMAP* agto() => default;
    internal static CGroupCt* agtp(CGroupCt* a0) => default;
    internal static CGroupCt.GroupType agts(CGroupCt* a0) => default;
    internal static void agud(CGroupCt* a0) { }
    internal static void aguh(CGroupCt* a0) { }
    internal static AFX_MSGMAP* agvk() => default;
    internal static CLinesCT* agwm(CLinesCT* a0) => default;
    internal static AFX_MSGMAP* agwq() => default;
    internal static AFX_MSGMAP* agxm() => default;
    internal static AFX_MSGMAP* agxt() => default;
    internal static CSpecialCT* agye(CSpecialCT* a0) => default;
    internal static AFX_MSGMAP* agyj() => default;
    internal static AFX_MSGMAP* agzt() => default;
    internal static AFX_MSGMAP* ahal() => default;
    internal static CTextCt* aham(CTextCt* a0) => default;
    internal static void ahbr(int a0, int a1) { }
    internal static CToolCt* ahcd(CToolCt* a0) => default;
    internal static AFX_MSGMAP* ahci() => default;
    internal static AFX_MSGMAP* ahds() => default;
    internal static CTransformCt* ahdt(CTransformCt* a0) => default;
    internal static AFX_MSGMAP* ahez() => default;
    internal static CViewCt* ahfa(CViewCt* a0) => default;
    internal static void ahfq(CViewCt* a0) { }
    internal static AFX_MSGMAP* ahgd() => default;
    internal static void ahhi(CViewCt* a0, int a1) { }
    internal static AFX_MSGMAP* ahho() => default;
    internal static CRuntimeClass* ahif() => default;
    internal static CBaseMt* ahii(CBaseMt* a0) => default;
    internal static int ahiy(CBaseMt* a0, HICON__** a1) => default;
    internal static int ahja(CBaseMt* a0, AtlNativeValue* a1) => default;
    internal static void ahjc(CBaseMt* a0, uint a1, CPoint a2) { }
    internal static int ahjn(CBaseMt* a0, uint a1, uint a2, uint a3) => default;
    internal static void ahjq(CBaseMt* a0, uint a1, CPoint a2) { }
    internal static void ahjt(CBaseMt* a0, uint a1, CPoint a2) { }
    internal static void ahka(CBaseMt* a0) { }
    internal static void ahkd(CBaseMt* a0, uint a1) { }
    internal static int ahke(CBaseMt* a0, uint a1, CPoint a2) => default;
    internal static void ahkf(CBaseMt* a0) { }
    internal static int ahkh(CBaseMt* a0, CPoint a1, int a2) => default;
    internal static CCurveMt* ahkr(CCurveMt* a0) => default;
    internal static void ahkv(CCurveMt* a0) { }
    internal static void ahlc(CCurveMt* a0) { }
    internal static void ahle(CCurveMt* a0, CPoint a1) { }
    internal static void ahlf(CCurveMt* a0) { }
    internal static CCurveOutlineMt* ahmb(CCurveOutlineMt* a0) => default;
    internal static int ahmp(CCurveOutlineMt* a0, CPoint a1) => default;
    internal static void ahmu(CCurveOutlineMt* a0, int a1, int a2) { }
    internal static int ahnc(CPoint a0, CPoint a1) => default;
    internal static CFormatMt* ahnk(CFormatMt* a0) => default;
    internal static int ahns(CFormatMt* a0, CPoint a1) => default;
    internal static CFreehandMt* ahog(CFreehandMt* a0) => default;
    internal static void ahom(CFreehandMt* a0) { }
    internal static void ahpu(ObjectArrayBase* a0, ObjectArrayBase* a1) { }
    internal static void ahpv(FreehandHandleList* a0, int a1, int a2) { }
    internal static void ahpx(FreehandBuffer* a0, CArchive* a1) { }
    internal static CLineMt* ahqe(CLineMt* a0) => default;
    internal static void ahrk(LineHandleList* a0, int a1, int a2) { }
    internal static void ahrm(LineBuffer* a0, CArchive* a1) { }
    internal static CRuntimeClass* ahrq() => default;
    internal static CPlaceMt* ahsg(CPlaceMt* a0) => default;
    internal static CQShapeMt* ahtc(CQShapeMt* a0) => default;
    internal static CRotateMt* ahty(CRotateMt* a0) => default;
    internal static void ahuo(CRotateMt* a0, uint a1) { }
    internal static void ahup(CRotateMt* a0, uint a1) { }
    internal static void ahup(int a0, uint a1) { }
    internal static void ahuq(CRotateMt* a0, uint a1) { }
    internal static void ahur(CRotateMt* a0, uint a1) { }
    internal static void ahus(CRotateMt* a0, uint a1) { }
    internal static Rmt_Handle ahut(CRotateMt* a0, CPoint a1) => default;
    internal static void ahvc(OutlineArray* a0, int a1, int a2) { }
    internal static AFX_MSGMAP* ahvg() => default;
    internal static int ahvj() => default;
    internal static CRulerMt* ahvl(CRulerMt* a0) => default;
    internal static void ahwa(CRulerMt* a0, int a1, int a2) { }
    internal static void ahwc(CRulerMt* a0, int a1, uint a2, CPoint a3) { }
    internal static CSelectMt* ahwr(CSelectMt* a0) => default;
    internal static void ahxe(CSelectMt* a0) { }
    internal static void ahxg(CSelectMt* a0, uint a1) { }
    internal static void ahxj(CSelectMt* a0) { }
    internal static Smt_Handle ahxl(CSelectMt* a0, CPoint a1) => default;
    internal static AFX_MSGMAP* ahyf() => default;
    internal static CTextMt* ahyg(CTextMt* a0) => default;
    internal static void ahzd(CTextMt* a0, uint a1, CPoint a2) { }
    internal static void ahzf(CTextMt* a0) { }
    internal static void ahzg(CTextMt* a0, uint a1) { }
    internal static void ahzh(CTextMt* a0, uint a1) { }
    internal static void ahzi(CTextMt* a0) { }
    internal static void ahzj(CTextMt* a0, uint a1) { }
    internal static void ahzk(CTextMt* a0) { }
    internal static void ahzm(CTextMt* a0, int a1, bool a2) { }
    internal static void ahzt(CTextMt* a0, bool a1) { }
    internal static void ahzu(CTextMt* a0, int a1) { }
    internal static void ahzw(CTextMt* a0, bool a1) { }
    internal static void ahzz(CTextMt* a0) { }
    internal static int aicf(RPE_Manager* a0, int a1) => default;
    internal static int aidf(RPE_PrintInfoCollector* a0) => default;
    internal static AFX_MSGMAP* aifh() => default;
    internal static AFX_MSGMAP* aigh() => default;
    internal static void aigy(RPE_PrintSetupDlg_Options* a0) { }
    internal static void aihb(RPE_PrintSetupDlg_Options* a0) { }
    internal static AFX_MSGMAP* aihk() => default;
    internal static AFX_MSGMAP* aihy() => default;
    internal static void aiig() { }
    internal static void aiim(int a0, char* a1, int a2) { }
    internal static void aiip() { }
    internal static int aiiq() => default;
    internal static int aikc(int a0, int a1) => default;
    internal static int aikd(int a0, int a1) => default;
    internal static void aikw(CAEX2Reader* a0) { }
    internal static void ailk(CAEXReader* a0) { }
    internal static int aimu(CKStorage* a0, char* a1, uint a2) => default;
    internal static void aine(CConfigurable* a0) { }
    internal static int aink(CParseStringList* a0, int a1, int a2, int a3) => default;
    internal static void aint(CPaintContext* a0, CPaintContext* a1) { }
    internal static void ainy(CFraction* a0, int a1, int a2) { }
    internal static void ainz(CFraction* a0, long a1, long a2) { }
    internal static void aiol() { }
    internal static CRuntimeClass* aiov() => default;
    internal static CLsBase* aioz(CObjectWa* a0) => default;
    internal static AFX_MSGMAP* aipf() => default;
    internal static void aipu(CKScrollView* a0) { }
    internal static void aipx(CKScrollView* a0, CRect* a1, int a2) { }
    internal static void aipz(CKScrollView* a0, CPoint a1, int a2) { }
    internal static CSnapGrid* airl(CSnapGrid* a0) => default;
    internal static AFX_MSGMAP* aisa() => default;
    internal static void aisn(CRuler* a0, CPoint a1) { }
    internal static void aiso(CRuler* a0, CRect* a1) { }
    internal static void aisq(CRuler* a0, CLtGeneral* a1, CLtGeneral* a2) { }
    internal static AFX_MSGMAP* aisx() => default;
    internal static void aitc(CRulerMan* a0) { }
    internal static void aitf(CRulerMan* a0) { }
    internal static void aiwf(HWND__* a0) { }
    internal static void aiwg(HWND__* a0) { }
    internal static void aiwh(HWND__* a0) { }
    internal static CRuntimeClass* aiwk() => default;
    internal static CArrayLong* aiwn(CArrayLong* a0, int a1) => default;
    internal static CArrayShort* aiwu(CArrayShort* a0, int a1) => default;
    internal static CRuntimeClass* aiwx() => default;
    internal static void aixi(CLtBase* a0, CLtBase* a1) { }
    internal static int aiyk(CLtGeneral* a0, int a1) => default;
    internal static int aiyl(CLtGeneral* a0, int a1) => default;
    internal static CPolyPolygon* aizz(CPolyPolygon* a0) => default;
    internal static void ajaq(CArrayPoint* a0, CRect* a1) { }
    internal static void ajax(COutline* a0, CPolyPolygon* a1, int a2) { }
    internal static void ajba(COutline* a0, int a1) { }
    internal static void ajbq(CPolyCurve* a0, CPolyPolygon* a1, int a2, int a3, uint a4, uint a5) { }
    internal static void ajbr(int a0, int a1) { }
    internal static void ajhp(int a0, CPolyPolygon* a1, CPolyPolygon* a2, int a3) { }
    internal static void ajhz(CPolyPolygon* a0, int a1) { }
    internal static CRuntimeClass* ajms() => default;
    internal static CTransparentBitmap* ajsu(CTransparentBitmap* a0) => default;
    internal static int ajsv(CTransparentBitmap* a0) => default;
    internal static CRuntimeClass* ajxv() => default;
    internal static CLsBase* ajxz(CLsBase* a0) => default;
    internal static void ajym(CLsBase* a0, CObjectWa* a1) { }
    internal static void ajyq(CLsBase* a0, CDrawContext* a1, CArrayPoint* a2, CArrayLong* a3) { }
    internal static int ajyz(CLsBase* a0, CLsBase* a1, uint a2) => default;
    internal static CRuntimeClass* ajzm() => default;
    internal static CSsBase* ajzp(CSsBase* a0) => default;
    internal static AtlStringView* akav() => default;
    internal static CLsDotted* akay(CLsDotted* a0, CRuntimeClass* a1) => default;
    internal static void akbc(CLsDotted* a0, int a1, int* a2) { }
    internal static int akbd(ql* a0) => default;
    internal static int akbp(ArrowHead* a0, ArrowHead* a1) => default;
    internal static void akbu(PolyLineStyle* a0, int a1, int a2) { }
    internal static AtlStringView* akbx() => default;
    internal static void akck() { }
    internal static CLineEndStyles* akcl(CLineEndStyles* a0) => default;
    internal static CLsNone* akdb(CLsNone* a0) => default;
    internal static CRuntimeClass* akdn() => default;
    internal static CSsSlanted* akej(CSsSlanted* a0) => default;
    internal static void akfh(InkFill* a0, int a1) { }
    internal static void akfj() { }
    internal static CLsBase* akfn(int a0, int a1) => default;
    internal static void akfy() { }
    internal static CRuntimeClass* akgn() => default;
    internal static void akgs(CLeBase* a0) { }
    internal static CView* akhg(ToolPaletteControl* a0) => default;
    internal static void akhh(ToolPaletteControl* a0, int a1, uint a2, uint a3) { }
    internal static void akhi(ToolPaletteControl* a0, int a1, uint a2, uint a3) { }
    internal static CRuntimeClass* akhl() => default;
    internal static ToolPaletteControlWindow* akhn(ToolPaletteControlWindow* a0, TPCOwnerType a1) => default;
    internal static CRuntimeClass* akij() => default;
    internal static AFX_MSGMAP* akip() => default;
    internal static void akis(CTPGalleryWindow* a0, int a1) { }
    internal static void akiv(CTPGalleryWindow* a0, int a1) { }
    internal static int akiw(CTPGalleryWindow* a0, int a1) => default;
    internal static int akiz(CTPGalleryWindow* a0, CDC* a1) => default;
    internal static void akji(CTPGalleryWindow* a0, uint a1, CPoint a2) { }
    internal static void akjk(CTPGalleryWindow* a0, uint a1, CPoint a2) { }
    internal static void akjm(CTPGalleryWindow* a0) { }
    internal static int akjn(CTPGalleryWindow* a0, CPoint a1) => default;
    internal static void akjo(CTPGalleryWindow* a0, CPoint a1) { }
    internal static void akkb(IconList* a0, int a1, int a2) { }
    internal static void akld(CTPColourSlider* a0, uint a1, int a2) { }
    internal static AFX_MSGMAP* aklj() => default;
    internal static AFX_MSGMAP* akms() => default;
    internal static void akne(ColourPairList* a0, int a1, int a2) { }
    internal static AFX_MSGMAP* aknq() => default;
    internal static void akqa(int a0, CDocument* a1, CView* a2) { }
    internal static void akqb(CBaseCommandTarget* a0) { }
    internal static CMFCButton* akqd(CBaseCommandTarget* a0, CCmdUI* a1) => default;
    internal static int akqe(CBaseCommandTarget* a0) => default;
    internal static void akyd(TagBitmapBits* a0, TagRect* a1, byte a2) { }
    internal static void akye(TagBitmapBits* a0, TagRect* a1, uint a2) { }
    internal static void akyf(TagBitmapBits* a0, TagRect* a1, uint a2) { }
    internal static LockedLTB* akzs(LockedLTB* a0, LockedLTB.ColourOrder a1, LockedLTB.Origin a2) => default;
    internal static void alal(CRefColour* a0, int a1) { }
    internal static void alan(CRefColour* a0) { }
    internal static int alaq(CRefColour* a0, AtlNativeValue* a1) => default;
    internal static void alar(CRefColour* a0) { }
    internal static CObject* alav(CRefColour* a0) => default;
    internal static uint albo(int a0, AtlNativeValue* a1) => default;
    internal static void aldp(WinDEFill* a0, CArchive* a1) { }
    internal static WinDEFillSolid* alep(WinDEFillSolid* a0) => default;
    internal static WinDEFillGradient* alfh(WinDEFillGradient* a0) => default;
    internal static WinDEFillRadial* alha(WinDEFillRadial* a0, int a1) => default;
    internal static WinDEFillEllipse* alhp(WinDEFillEllipse* a0, int a1) => default;
    internal static WinDEFillConical* alih(WinDEFillConical* a0, int a1) => default;
    internal static WinDEFillBitmap* aliy(WinDEFillBitmap* a0, int a1) => default;
    internal static WinDEFillFractal* aljs(WinDEFillFractal* a0, int a1) => default;
    internal static WinDEFillBlend* alkl(WinDEFillBlend* a0, WinDEFill* a1, WinDEFill* a2, int a3) => default;
    internal static void allr(WinPaintContext* a0, int a1, int a2) { }
    internal static void almx(RectArray* a0, int a1, int a2) { }
    internal static void almy(BitmapTable* a0, int a1, int a2) { }
    internal static LockedDIB* alnk(LockedDIB* a0) => default;
    internal static WinDETransLinear* alqs(WinDETransLinear* a0) => default;
    internal static WinDETransRadial* alri(WinDETransRadial* a0) => default;
    internal static WinDETransEllipse* alrx(WinDETransEllipse* a0) => default;
    internal static WinDETransConical* alsn(WinDETransConical* a0) => default;
    internal static WinDETransBitmap* altd(WinDETransBitmap* a0) => default;
    internal static WinDETransFractal* altv(WinDETransFractal* a0) => default;
    internal static WinDETransBlendMultiply* alvy(WinDETransBlendMultiply* a0) => default;
    internal static WinDETrans* alwf(WinDETransBlendMultiply* a0) => default;
    internal static WinDETrans* alwg(WinDETransBlendMultiply* a0) => default;
    internal static void alyk(ras_PathSelectionTool* a0) { }
    internal static void alyp(std.qw* a0, ras_PathSelectionSegment* a1) { }
    internal static void alyy(std.ann* a0) { }
    internal static bool alyz(std.ann* a0, uint a1) => default;
    internal static void amao(std.rj* a0, uint a1) { }
    internal static void amaw(std.qt* a0, uint a1, std.qt* a2, std.rg* a3, int a4, std._Nonscalar_ptr_iterator_tag a5) { }
    internal static std.qt* ambd(std.qt* a0, std.qt* a1, std.qt* a2, std.rg* a3, int a4, std._Nonscalar_ptr_iterator_tag a5) => default;
    internal static ras_PathSelectionSegment* ambe(ras_PathSelectionSegment* a0, ras_PathSelectionSegment* a1, ras_PathSelectionSegment* a2, std.qy* a3, int a4, std._Nonscalar_ptr_iterator_tag a5) => default;
    internal static void ambg(StructBlock* a0, uint a1, StructBlock* a2, std.qx* a3, int a4, std._Nonscalar_ptr_iterator_tag a5) { }
    internal static void ambk(StructBlock* a0, StructBlock* a1, StructBlock* a2, int a3, int a4) { }
    internal static void ambp(ras_Image* a0, ras_Image* a1) { }
    internal static void ambx(ras_Image* a0) { }
    internal static void amet(int a0, AtlNativeValue* a1) { }
    internal static void ameu(CDC* a0, int a1) { }
    internal static void amey(CDialog* a0) { }
    internal static void amez(CWnd* a0, int a1) { }
    internal static void amfa(int a0, int a1, int a2, int a3, int a4, int a5, int a6) { }
    internal static CWnd* amfb(CWnd* a0, int a1) => default;
    internal static int amfc(CDialog* a0) => default;
    internal static void amff(AtlNativeValue* a0, AtlNativeValue* a1) { }
    internal static void amff(ATL.AtlNativeValue* a0) { }
    internal static char* amfg(AtlStringView* a0) => default;
    internal static char* amfg(ATL.AtlStringView* a0) => default;
    internal static void amfh(CDialog* a0) { }
    internal static void amfi(uint a0) { }
    internal static void amfi(int a0) { }
    internal static void amfi(ushort* a0) { }
    internal static void amfi(void* a0) { }
    internal static int amfk(CWnd* a0) => default;
    internal static uint amfl(AtlStringView* a0) => default;
    internal static uint amfl(ATL.AtlStringView* a0) => default;
    internal static void amfm(ATL.AtlNativeValue* a0) { }
    internal static void amfm(AtlNativeValue* a0) { }
    internal static void amfm(_BITMAPHANDLE** a0) { }
    internal static void amfp(ATL.AtlNativeValue* a0, char* a1) { }
    internal static void amfp(ATL.AtlNativeValue* a0, ATL.AtlNativeValue* a1) { }
    internal static void amfp(AtlNativeValue* a0, AtlNativeValue* a1) { }
    internal static void amfp(AtlNativeValue* a0, char* a1) { }
    internal static void amfs(std._Container_base0* a0) { }
    internal static void amfs(_Container_base0* a0) { }
    internal static void amft(CWnd* a0, int a1) { }
    internal static void amft(CButton* a0, int a1) { }
    internal static void amge(CWnd* a0, int a1) { }
    internal static int amgf(CWnd* a0, int a1) => default;
    internal static int amgr(int a0, char* a1) => default;
    internal static int amgr(AtlNativeValue* a0, void* a1) => default;
    internal static CLayerInfo* amgs(uint a0) => default;
    internal static bool amhe(AtlStringView* a0) => default;
    internal static bool amhe(ATL.AtlStringView* a0) => default;
    internal static int amhn(AtlStringView* a0, AtlStringView* a1) => default;
    internal static int amhn(CObject* a0, AtlStringView* a1) => default;
    internal static void amho(AtlStringView* a0) { }
    internal static void amho(ATL.AtlStringView* a0) { }
    internal static void amhq(CWnd* a0, uint a1, uint a2, CScrollBar* a3) { }
    internal static void amhv(CWnd* a0) { }
    internal static int amiq(CGdiObject* a0, void* a1) => default;
    internal static void amiv(CObArray* a0, int a1, int a2) { }
    internal static void amiv(CObArray* a0, int a1, CObject* a2) { }
    internal static CWnd* amiz(HWND__* a0) => default;
    internal static CWnd* amiz(int a0) => default;
    internal static void amjm(CWnd* a0, void* a1) { }
    internal static void amjm(CWnd* a0, char* a1) { }
    internal static void amjz(AtlNativeValue* a0, int a1) { }
    internal static void amku(CArchive* a0, uint a1) { }
    internal static uint amkv(CArchive* a0) => default;
    internal static void amkw(CArchive* a0, void* a1, uint a2) { }
    internal static void amkw(CArchive* a0, int* a1, uint a2) { }
    internal static void amkw(CArchive* a0, CLayerInfo* a1, uint a2) { }
    internal static void amkw(CArchive* a0, CTextNodeMtHandle* a1, uint a2) { }
    internal static void amkw(CArchive* a0, CRect* a1, uint a2) { }
    internal static void amkw(CArchive* a0, byte* a1, uint a2) { }
    internal static uint amkx(CArchive* a0, void* a1, uint a2) => default;
    internal static uint amkx(CArchive* a0, int* a1, uint a2) => default;
    internal static uint amkx(CArchive* a0, CLayerInfo* a1, uint a2) => default;
    internal static uint amkx(CArchive* a0, CTextNodeMtHandle* a1, uint a2) => default;
    internal static uint amkx(CArchive* a0, CRect* a1, uint a2) => default;
    internal static uint amkx(CArchive* a0, tagPOINT* a1, uint a2) => default;
    internal static uint amkx(CArchive* a0, byte* a1, uint a2) => default;
    internal static int amkz(CWnd* a0, uint a1, char* a2, void* a3, uint a4, tagRECT* a5, CWnd* a6, uint a7, int a8) => default;
    internal static void amlg(CDialog* a0) { }
    internal static int amlh(ATL.AtlNativeValue* a0, char* a1) => default;
    internal static int amlh(AtlNativeValue* a0, char* a1) => default;
    internal static int amlh(AtlNativeValue* a0, void* a1) => default;
    internal static uint amlm(CWnd* a0) => default;
    internal static CRuntimeClass* amlq() => default;
    internal static int amlr(CArchive* a0, void* a1) => default;
    internal static CRuntimeClass* amls() => default;
    internal static CFont* amlt(int a0) => default;
    internal static void amlu(CWnd* a0, int a1, int a2, int a3) { }
    internal static void amlw(CWnd* a0) { }
    internal static CBitmap* amma(uint a0, void* a1) => default;
    internal static int ammc(CDC* a0, int a1) => default;
    internal static void ammh(CPtrArray* a0, int a1, CBitmapThumbnail* a2) { }
    internal static void ammh(CPtrArray* a0, int a1, CGalleryIcon* a2) { }
    internal static void ammh(CPtrArray* a0, int a1, void* a2) { }
    internal static void ammh(CPtrArray* a0, int a1, CBaseDo* a2) { }
    internal static void ammh(CPtrArray* a0, int a1, CLayer* a2) { }
    internal static void ammk(CPtrArray* a0, int a1, int a2) { }
    internal static void amml(CStringArray* a0, int a1, int a2) { }
    internal static CPalette* amms(CDC* a0, CPalette* a1, int a2) => default;
    internal static void ammu(CWnd* a0, int a1, int a2, int a3) { }
    internal static int ammw(CWnd* a0, int a1) => default;
    internal static CDC* ammx(HDC__* a0) => default;
    internal static void amnd(CWnd* a0) { }
    internal static CRuntimeClass* amnj() => default;
    internal static void amnm(CArchive* a0, int a1, int a2) { }
    internal static int amnr(CPropertyPage* a0) => default;
    internal static void amns(CPropertyPage* a0) { }
    internal static CRuntimeClass* amnu() => default;
    internal static void amnz(CArchive* a0, CObject* a1) { }
    internal static void amog(CWnd* a0, int a1) { }
    internal static void amoh(CDialog* a0, int a1) { }
    internal static CRuntimeClass* amoj() => default;
    internal static int amom(CPropertyPage* a0) => default;
    internal static int amoo(CPropertyPage* a0, tagMSG* a1) => default;
    internal static int amoq(CPropertySheet* a0) => default;
    internal static void amow(CWnd* a0, int a1, int a2, int a3) { }
    internal static void amow(CWnd* a0, int a1, int a2, uint a3) { }
    internal static HBRUSH__* amoz(CWnd* a0, CDC* a1, CWnd* a2, uint a3) => default;
    internal static CRuntimeClass* ampe() => default;
    internal static CImageList* ampg(int a0) => default;
    internal static int ampk(CWnd* a0, uint a1, uint a2, int a3) => default;
    internal static CRuntimeClass* amps() => default;
    internal static CView* ampu(CFrameWnd* a0) => default;
    internal static int amqg(CDialog* a0, tagMSG* a1) => default;
    internal static void amqh(CDC* a0, int a1) { }
    internal static void amqi(CDC* a0, int a1) { }
    internal static CRuntimeClass* amqv() => default;
    internal static void amqy(std._Container_base0* a0, std._Container_base0* a1) { }
    internal static CRuntimeClass* amrb() => default;
    internal static tagMSG* amsm() => default;
    internal static CMenu* amsu(int a0) => default;
    internal static int amtz(CPropertyPage* a0) => default;
    internal static int amua(CWnd* a0, int a1) => default;
    internal static void amub(CCommonDialog* a0) { }
    internal static void** amuh(CMapStringToPtr* a0, char* a1) => default;
    internal static int amuk(CComboBox* a0, uint a1, tagRECT* a2, CWnd* a3, uint a4) => default;
    internal static void amvf(AFX_DOCK_TYPE a0, AFX_SMARTDOCK_THEME a1) { }
    internal static CRuntimeClass* amvo() => default;
    internal static void amwd(COleDataObject* a0) { }
    internal static void amwf(CPtrArray* a0, int a1, void* a2, int a3) { }
    internal static brw_BrowseCategory* amwi(CTreeCtrl* a0, _TREEITEM* a1) => default;
    internal static CWnd* amwr(CPropertySheet* a0) => default;
    internal static int amxd(CWnd* a0, tagMSG* a1) => default;
    internal static int amxf(CListCtrl* a0, int a1) => default;
    internal static void amxg(CListCtrl* a0, int a1, int a2) { }
    internal static void amxp(CFrameWndEx* a0, int a1) { }
    internal static void amxr(CFrameWnd* a0, CWnd* a1) { }
    internal static void amxs(int a0, uint a1, uint a2, int a3, int a4, int a5) { }
    internal static int amxt(CWnd* a0, uint a1, int a2) => default;
    internal static CObject* amxy(int a0, uint a1) => default;
    internal static void amyc(CFrameWndEx* a0) { }
    internal static int amyd(CFrameWndEx* a0, uint a1, uint a2, CWnd* a3, CCreateContext* a4) => default;
    internal static int amzt(CFrameWndEx* a0, tagMSG* a1) => default;
    internal static CRuntimeClass* anaj() => default;
    internal static HBRUSH__* anbm(CPropertyPage* a0, CDC* a1, CWnd* a2, uint a3) => default;
    internal static int anbq(CPropertySheet* a0, tagMSG* a1) => default;
    internal static CRuntimeClass* anbr() => default;
    internal static void anbs(CPropertyPage* a0) { }
    internal static CRuntimeClass* anbu() => default;
    internal static HWND__* ancx(CDataExchange* a0, int a1) => default;
    internal static CRuntimeClass* andf() => default;
    internal static void andg(cpw_FavoritesDataSource* a0) { }
    internal static void andh(uint a0) { }
    internal static CRuntimeClass* anen() => default;
    internal static void aneo(CPropertyPage* a0, int a1) { }
    internal static CRuntimeClass* anfa() => default;
    internal static int anfj(CView* a0, tagCREATESTRUCTW* a1) => default;
    internal static int ange(CButton* a0, uint a1, uint a2, int a3, int* a4) => default;
    internal static int angf(CButton* a0, char* a1, uint a2, tagRECT* a3, CWnd* a4, uint a5) => default;
    internal static CRuntimeClass* angg() => default;
    internal static void angn(CWordArray* a0, int a1, int a2) { }
    internal static void ango(CWordArray* a0, int a1, ushort a2) { }
    internal static CArchive* anjx(CArchive* a0, int a1) => default;
    internal static void anke(CArchive* a0, uint a1) { }
    internal static void ankf(CArchive* a0, uint* a1) { }
    internal static CCurveSs* ankj(int a0, CObject* a1) => default;
    internal static char* ankm(char* a0, char a1) => default;
    internal static nint ankp(CSpread* a0, int a1) => default;
    internal static ras_PathSelectionSegment* anle(ras_PathSelectionTool* a0) => default;
    internal static ras_PathSelectionSegment* anlf(ras_PathSelectionTool* a0, uint a1) => default;
    internal static char* calloc(uint a0, uint a1) => default;
    internal static void free(void* a0) { }
    internal static void free(uint* a0) { }
    internal static void free(int* a0) { }
    internal static void free(byte* a0) { }
    internal static int lstrcmpiW(char* a0, char* a1) => default;
    internal static int lstrlenA(sbyte* a0) => default;
    internal static sbyte* malloc(uint a0) => default;
    internal static int memcpy_s(void* a0, uint a1, void* a2, uint a3) => default;
    internal static int memmove_s(void* a0, uint a1, void* a2, uint a3) => default;
    internal static int rand() => default;
    internal static void sps(int a0, int a1) { }
    internal static void sux(SpreadVector* a0, int a1) { }
    internal static void teo(CLtBase* a0, CArrayPoint* a1, CArrayPoint* a2) { }
    internal static void tew(CAtCompositor* a0, CArchive* a1, CRect* a2) { }
    internal static void tfb(CAtCompositor* a0, CAtLine* a1, int a2, int a3, int a4, CRect a5) { }
    internal static void tfk(CAtCompositor* a0, CLine* a1, int a2, int a3, int a4, CRect a5) { }
    internal static void tfl(CAtCompositor* a0, CRect* a1, int a2) { }
    internal static void tfm(CAtCompositor* a0, CRect* a1, int a2) { }
    internal static void tfn(CAtCompositor* a0, CArrayPoint* a1, int a2, int a3) { }
    internal static CArchive* tgv(CArchive* a0, int* a1) => default;
    internal static void tgv(CArchive* a0, byte* a1) { }
    internal static void tgv(CArchive* a0, ushort* a1) { }
    internal static void tgv(CArchive* a0, float* a1) { }
    internal static void tgw(CArchive* a0, int a1) { }
    internal static void tgw(CArchive* a0, byte a1) { }
    internal static void tgw(CArchive* a0, ushort a1) { }
    internal static void tgw(CArchive* a0, float a1) { }
    internal static void tha(ArrayBase* a0, int a1, int a2) { }
    internal static CAutoSave* tiz(CAutoSave* a0, CDrawPlusDoc* a1) => default;
    internal static int tjg(CAutoSave* a0) => default;
    internal static void tjk(CLayerInfo* a0, int a1) { }
    internal static AFX_MSGMAP* tkl() => default;
    internal static void tlr(LayerInfoArray2* a0, int a1, int a2) { }
    internal static CRuntimeClass* tlz() => default;
    internal static AFX_MSGMAP* tnn() => default;
    internal static int tos(CDC* a0, int a1) => default;
    internal static CBitmapGallery* tpc(CBitmapGallery* a0) => default;
    internal static void tpl(CBitmapGallery* a0) { }
    internal static void tpq() { }
    internal static AFX_MSGMAP* tqf() => default;
    internal static void trb(CThumbnailGalleryWindow* a0, uint a1, CPoint a2) { }
    internal static void tre(CThumbnailGalleryWindow* a0) { }
    internal static int trf(CThumbnailGalleryWindow* a0, CPoint a1) => default;
    internal static void trg(CThumbnailGalleryWindow* a0, CPoint a1) { }
    internal static AFX_MSGMAP* ttm() => default;
    internal static void ttq(CBitmapPreview* a0, void* a1) { }
    internal static int tvh(CRegistry* a0, char* a1, char* a2, uint* a3) => default;
    internal static int tvs(CRefBitmap* a0) => default;
    internal static LockedBitmap* tvu(CRefBitmap* a0) => default;
    internal static CBitmapTableEntry* txe(CBitmapTableEntry* a0) => default;
    internal static void txz(NativeStringBuffer* a0, NativeStringBuffer* a1, uint a2, uint a3) { }
    internal static void tyb(PointerVector* a0, uint a1) { }
    internal static void tyj(CArchive* a0, ATL.AtlNativeValue* a1) { }
    internal static AtlNativeValue* tyv(AtlNativeValue* a0, AtlNativeValue* a1, AtlNativeValue* a2, NativeCodecFacet* a3, int a4, std._Nonscalar_ptr_iterator_tag a5) => default;
    internal static AFX_MSGMAP* tzm() => default;
    internal static void tzw(CBitmapViewPanel* a0, int a1) { }
    internal static void ual(CBitmapViewPanel* a0, char* a1, int a2, int* a3, int a4, AtlNativeValue* a5) { }
    internal static void ubk() { }
    internal static int ubp(CRegistry* a0, char* a1, char* a2, int a3) => default;
    internal static HKEY__* ubz(CRegistry* a0, char* a1) => default;
    internal static CBorderCreator* uce(CBorderCreator* a0) => default;
    internal static void ucg(BorderEntry* a0) { }
    internal static void uch(BorderEntry* a0) { }
    internal static AFX_MSGMAP* ucl() => default;
    internal static void ucu(CBorderCreator* a0) { }
    internal static void udi(HandleArray* a0, int a1, int a2) { }
    internal static AFX_MSGMAP* udy() => default;
    internal static AFX_MSGMAP* ueq() => default;
    internal static _TREEITEM* ufv(CTreeCtrl* a0, uint a1, char* a2, int a3, int a4, uint a5, uint a6, int a7, _TREEITEM* a8, _TREEITEM* a9) => default;
    internal static CCalendarDailyPage* uhj(CCalendarDailyPage* a0) => default;
    internal static AFX_MSGMAP* uho() => default;
    internal static AFX_MSGMAP* uis() => default;
    internal static void ujt(IntArrayHolder* a0, int a1, int a2) { }
    internal static void uju(CArchive* a0, int a1, int a2) { }
    internal static CCalendarProperties* uko(CCalendarProperties* a0) => default;
    internal static void ukp(CCalendarProperties* a0, CCalendarProperties* a1) { }
    internal static AFX_MSGMAP* ulb() => default;
    internal static void ulf(CCalendarPropsDlg* a0, int a1) { }
    internal static CCalendarTextPage* ull(CCalendarTextPage* a0) => default;
    internal static AFX_MSGMAP* ulq() => default;
    internal static void umh(CCalendarTextPage* a0, uint a1, bool a2, int a3) { }
    internal static CCharAttributes* unj(CCharAttributes* a0) => default;
    internal static void unr(CCharAttributes* a0, CObjectWa* a1) { }
    internal static CGlyphSet* uof(CCharAttributes* a0) => default;
    internal static void uoo(CCharAttributes* a0) { }
    internal static AFX_MSGMAP* uou() => default;
    internal static AFX_MSGMAP* upv() => default;
    internal static void uqp(CChooseAProject* a0) { }
    internal static void uqq(CChooseAProject* a0, int a1) { }
    internal static void urm(ButtonVector* a0, uint a1) { }
    internal static void urn(ImageInfoVector* a0, uint a1) { }
    internal static AFX_MSGMAP* usk() => default;
    internal static AFX_MSGMAP* utq() => default;
    internal static CKColorDialog* utx(CKColorDialog* a0, uint a1, int a2) => default;
    internal static int uub(CKColorDialog* a0) => default;
    internal static ColorManager* uvl(ColorManager* a0) => default;
    internal static void uwb(ColorManager* a0) { }
    internal static void uwh(ObserverVector* a0, uint a1) { }
    internal static CColorOutlinePage* uxp(CColorOutlinePage* a0) => default;
    internal static AFX_MSGMAP* uxu() => default;
    internal static void uyg(CColorOutlinePage* a0) { }
    internal static void uyh(CColorOutlinePage* a0) { }
    internal static void uyk(CColorOutlinePage* a0) { }
    internal static void uzz(CustomTextureList* a0, int a1, int a2) { }
    internal static void vdo(CWnd* a0, int a1, int a2, int a3, int a4, int a5) { }
    internal static int vdz(CColorPickerControl* a0, CRefColour* a1) => default;
    internal static void vnf(std.qc* a0) { }
    internal static qd* vnp(qd* a0, qd* a1, qd* a2, std.qe* a3, int a4, std._Nonscalar_ptr_iterator_tag a5) => default;
    internal static void vnq(std.qe* a0, qd* a1, qd* a2) { }
    internal static AFX_MSGMAP* vod() => default;
    internal static void voe(CCreateNewCardDialog* a0) { }
    internal static void vof(CCreateNewCardDialog* a0) { }
    internal static void vog(CCreateNewCardDialog* a0) { }
    internal static void voh(CCreateNewCardDialog* a0) { }
    internal static void von(CCreateNewCardDialog* a0) { }
    internal static void vop(CCreateNewCardDialog* a0) { }
    internal static CCropDlg* vpf(CCropDlg* a0, int a1) => default;
    internal static AFX_MSGMAP* vpo() => default;
    internal static void vpr(CCropDlg* a0, int a1, int a2) { }
    internal static void vqi(CCropDlg* a0) { }
    internal static CCropPreviewPane* vrv(CCropPreviewPane* a0, int a1) => default;
    internal static AFX_MSGMAP* vrz() => default;
    internal static void vsk(uint a0, int a1, int a2) { }
    internal static void vtc(uint a0, int a1, int a2, int a3) { }
    internal static CPolyCurveDo* vtj(uint a0) => default;
    internal static void vtt(std.qq* a0) { }
    internal static bool vtu(std.qq* a0, uint a1) => default;
    internal static void vup(StructBlock* a0, StructBlock* a1, StructBlock* a2) { }
    internal static void vuu(RectArray2* a0, int a1, int a2) { }
    internal static void vuv(CArchive* a0, int a1, int a2) { }
    internal static void vuw(CurveList* a0, int a1, int a2) { }
    internal static StructBlock* vux(StructBlock* a0, StructBlock* a1, StructBlock* a2, std.qx* a3, std._Nonscalar_ptr_iterator_tag a4) => default;
    internal static void vwb(std.sf* a0, uint a1) { }
    internal static CCurveNodeMt* vxc(CCurveNodeMt* a0) => default;
    internal static int vye(CCurveNodeMt* a0, CPoint a1, int a2) => default;
    internal static void vyk(LongCurveBlock* a0) { }
    internal static void vyz(int a0, int a1) { }
    internal static int wac() => default;
    internal static void waj(CCurveSs* a0, Css_Action a1) { }
    internal static void wap(CCurveSs* a0) { }
    internal static void wcscpy_s(char* a0, uint a1, char* a2) { }
    internal static void wgg(CDoContainer* a0) { }
    internal static void wgi(CDoContainer* a0, CRefColour* a1) { }
    internal static CDrawPlusDoc* wkv() => default;
    internal static CDrawPlusView* wkw() => default;
    internal static nint wmh(CBaseDo* a0) => default;
    internal static void wog(CDrawPlusDoc* a0, CRect* a1, int a2) { }
    internal static CSpread* won(CDrawPlusDoc* a0, int a1) => default;
    internal static void wot(CDrawPlusDoc* a0) { }
    internal static void wou(CDrawPlusDoc* a0) { }
    internal static void wpe(CDrawPlusDoc* a0, Hint_Type a1, int a2) { }
    internal static void wxu(CDrawPlusView* a0, int a1) { }
    internal static void wxv(CDrawPlusView* a0, int a1) { }
    internal static void wxw(CDrawPlusView* a0, int a1) { }
    internal static int wxz(CDrawPlusView* a0) => default;
    internal static void wyl(CDrawPlusView* a0, TileMode a1) { }
    internal static CDC* wym(CDrawPlusView* a0) => default;
    internal static void wyn(CDrawPlusView* a0, CDC* a1) { }
    internal static void wys(CDrawPlusView* a0) { }
    internal static void wzl(CDrawPlusView* a0, int a1) { }
    internal static void xad(CDrawPlusView* a0) { }
    internal static void xrx(CEdgeTrace* a0) { }
    internal static void xsj(uint a0) { }
    internal static StructBlock* xub(std.qn a0, std.qn a1, StructBlock* a2, std.qx* a3, std._Nonscalar_ptr_iterator_tag a4) => default;
    internal static StructBlock* xuc(StructBlock* a0, StructBlock* a1, StructBlock* a2, std.qx* a3, int a4, std._Nonscalar_ptr_iterator_tag a5) => default;
    internal static PointerBlock* xuf(PointerBlock* a0, PointerBlock* a1, PointerBlock* a2, std.rp* a3, int a4, std._Nonscalar_ptr_iterator_tag a5) => default;
    internal static AFX_MSGMAP* xuu() => default;
    internal static double xvl(CExportAsImage* a0) => default;
    internal static double xvm(CExportAsImage* a0) => default;
    internal static int xvn(CExportAsImage* a0) => default;
    internal static int xvo(CExportAsImage* a0) => default;
    internal static int xvp(CExportAsImage* a0) => default;
    internal static int xvr(CExportAsImage* a0, char* a1) => default;
    internal static CFillTable* xxs(CFillTable* a0) => default;
    internal static AFX_MSGMAP* xyh() => default;
    internal static void xyk(CFolderComboBox* a0) { }
    internal static AFX_MSGMAP* xyz() => default;
    internal static AFX_MSGMAP* xzs() => default;
    internal static AFX_MSGMAP* yaj() => default;
    internal static void yap(CFoldTypeWzSheet* a0, CRect* a1, int a2) { }
    internal static AFX_MSGMAP* yav() => default;
    internal static void yaw(CFontCombo* a0, tagDRAWITEMSTRUCT* a1) { }
    internal static void yax(CFontCombo* a0) { }
    internal static void ybt(CFontNameComboBox* a0) { }
    internal static void ybv(int a0, tagLOGFONTW* a1, int a2) { }
    internal static void ycc(we* a0, int a1, int a2) { }
    internal static void ycy(CFontIcon* a0, CDC* a1, CRect* a2, uint a3, bool a4, uint a5) { }
    internal static void ydf(int a0, tagLOGFONTW* a1, int a2) { }
    internal static AFX_MSGMAP* yel() => default;
    internal static void yez(CFreeHandShapeDlg* a0, FillType a1, WinDEFillGradient* a2, int a3, int a4) { }
    internal static void yfc(CFreeHandShapeDlg* a0) { }
    internal static void yfw(uint a0) { }
    internal static CGlyph* yfy(CGlyphSet* a0, char a1) => default;
    internal static void yge(CGlyph* a0) { }
    internal static CPolyPolygon* ygg(CGlyph* a0, CLsBase* a1) => default;
    internal static void ygh(std.RedBlackTreeBase* a0) { }
    internal static CGuides* yif(CGuides* a0, int a1) => default;
    internal static NativeStringBuffer* yje(NativeStringBuffer* a0, NativeStringBuffer* a1, uint a2, uint a3) => default;
    internal static AFX_MSGMAP* yjk() => default;
    internal static CDrawPlusApp* yjl(CDrawPlusApp* a0) => default;
    internal static void yjv(CDrawPlusApp* a0, int a1, int a2) { }
    internal static void ykh(int a0) { }
    internal static void ykj(int a0, uint a1, int a2) { }
    internal static int ynl(int a0, HDC__* a1, tagHANDLETABLE* a2, tagENHMETARECORD* a3, int a4) => default;
    internal static void yob(DCModeStorage* a0, int a1, int a2) { }
    internal static void yod(DCModeList* a0, CArchive* a1) { }
    internal static void yos(CImportGdi* a0, CRect* a1, CDIBitmap* a2) { }
    internal static void yot(CImportGdi* a0, CRect* a1, CTransparentBitmap* a2) { }
    internal static void yot(CImportGdi* a0, CRect* a1, CTransparentBitmap* a2, int a3) { }
    internal static void yox(CurveObjectList* a0, int a1, int a2) { }
    internal static AFX_MSGMAP* yqr() => default;
    internal static void yqx(CInsertBorderDlg* a0) { }
    internal static CInsertBorderPage* yrb(CInsertBorderPage* a0) => default;
    internal static AFX_MSGMAP* yri() => default;
    internal static void yrk(CInsertBorderPage* a0) { }
    internal static AFX_MSGMAP* yst() => default;
    internal static AFX_MSGMAP* ysz() => default;
    internal static void ytx(CategoryVector* a0, int a1) { }
    internal static void ytx(CategoryVector* a0, uint a1) { }
    internal static AFX_MSGMAP* yuf() => default;
    internal static void yuu(CInsertGraphicDlg* a0) { }
    internal static AFX_MSGMAP* ywo() => default;
    internal static void ywu(CInsertLineDlg* a0) { }
    internal static int yxn(ATL.CCommandBase* a0, ATL.CSession* a1, char* a2, _GUID* a3) => default;
    internal static AFX_MSGMAP* yxz() => default;
    internal static void yze(CInsertSentimentDlg* a0) { }
    internal static int yzy(ATL.PrimaryCommandTable* a0, void* a1, bool a2) => default;
    internal static int zad(ATL.SecondaryCommandTable* a0, void* a1, bool a2) => default;
    internal static int zai(ATL.TertiaryCommandTable* a0, void* a1, bool a2) => default;
    internal static void zak(std.SentSetVector* a0, int a1) { }
    internal static void zal(std.IgnoreWordVector* a0, int a1) { }
    internal static void zam(std.SentimentVector* a0, int a1) { }
    internal static int zbm(ATL.PrimaryCommand* a0, IUnknown** a1, int a2, tagDBPROPSET* a3, int* a4, uint a5) => default;
    internal static int zbo(ATL.SecondaryCommand* a0, IUnknown** a1, int a2, tagDBPROPSET* a3, int* a4, uint a5) => default;
    internal static int zbq(ATL.TertiaryCommand* a0, IUnknown** a1, int a2, tagDBPROPSET* a3, int* a4, uint a5) => default;
    internal static int zbx(ATL.SecondaryAccessorBase* a0, IUnknown* a1) => default;
    internal static void zca(ATL.PrimaryAccessorBase* a0) { }
    internal static int zcb(ATL.PrimaryAccessorBase* a0, int a1, int a2, IUnknown* a3) => default;
    internal static void zcd(ATL.TertiaryAccessorBase* a0) { }
    internal static int zce(ATL.TertiaryAccessorBase* a0, int a1, int a2, IUnknown* a3) => default;
    internal static void zdo() { }
    internal static AFX_MSGMAP* zdv() => default;
    internal static void zej(CInsertShapeDlg* a0, FillType a1, WinDEFillGradient* a2, int a3, int a4) { }
    internal static void zeu(CInsertShapeDlg* a0) { }
    internal static void zfb(std.PointVector* a0, int a1) { }
    internal static std.PointEntry* zfh(std.PointEntry* a0, std.PointEntry* a1, std.PointEntry* a2, std.PointAllocator* a3, int a4, std._Nonscalar_ptr_iterator_tag a5) => default;
    internal static CInsertShapePage* zfl(CInsertShapePage* a0) => default;
    internal static CInstalledFontMgr* znm() => default;
    internal static CLayer* zrj(CLayer* a0) => default;
    internal static void zsx(int a0) { }
    internal static void zsy(int a0) { }
    internal static void ztx(CLayerManagerDlg* a0) { }
    internal static AFX_MSGMAP* ztz() => default;
    internal static AFX_MSGMAP* zuy() => default;
    internal static CLineStylesPage* zvw(CLineStylesPage* a0) => default;
    internal static AFX_MSGMAP* zwb() => default;
    internal static void zwh(CLineStylesPage* a0) { }
    internal static void zwv(CLineIcon* a0, CDC* a1, CRect* a2, uint a3, int a4, int a5, uint a6, bool a7) { }
    internal static void zyr() { }
    internal static void zzv(std.TreeContainer* a0) { }    internal static void ExitHandler2() { }
    internal static void ToolTipCleanup() { }
}
