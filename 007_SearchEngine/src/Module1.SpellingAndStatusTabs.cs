/*
 * Supplies the native object glue for several document-editor classes: allocation helpers,
 * runtime-class and message-map accessors, a spell-checker options page, spread geometry and
 * layers, status-tab and text-tab windows, text selection ranges, red-black tree node accessors
 * and a few rectangle and vector helpers. Fields are reached by fixed byte offsets from each
 * object pointer, so a layout change in any native class means updating every offset used here.
 * Several objects are lazily created singletons held in static fields (the shared spell checker,
 * the status tab window, the text tab window). Spell options pass from a session into the options
 * page fields, then through DDX into the dialog controls, and back through the setters when
 * applied. Status-tab tracking reads the selection of the document set through
 * SetStatusTabDocView, so that call must come before tracking starts.
 */
#define DEBUG
using CommonUtil;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using std;

internal unsafe partial class Module1 {
    internal static unsafe void ExchangeSelImgDevData(CSelImgDevDlg* dialog, CDataExchange* pDX) {
    }
    /// <summary>
    /// Allocates a 104-byte block and constructs a selection in it; a null allocation yields null,
    /// and if the constructor throws, the finally block frees the raw block through the unwind
    /// helper, because constructed is still false at that point.
    /// </summary>
    internal static unsafe CObject* NewSelection() {
        CSelection* memory = (CSelection*)@new(104u);
        bool constructed = false;
        CSelection* selection;
        try {
            if (memory != null) {
                selection = ConstructSelection(memory);
            } else {
                selection = null;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory);
            }
        }
        return (CObject*)selection;
    }
    internal static unsafe CRuntimeClass* GetSelectionRuntimeClass() {
        return GetObjectRuntimeClass();
    }
    /// <summary>
    /// Despite its name, returns the document's index for the spread pointer stored at offset 92,
    /// or 0 when that pointer is null, so a missing spread and a spread at index 0 give the same
    /// result.
    /// </summary>
    internal static unsafe int GetSelectionCount(CSelection* selection) {
        CSpread* spread = *(CSpread**)((nint)selection + 92);
        int index;
        if (spread != null) {
            index = FindSpreadIndex(*(CDrawPlusDoc**)((nint)selection + 56), spread);
        } else {
            index = 0;
        }
        return index;
    }
    /// <summary>
    /// Searches the pointer array embedded at offset 24, whose data pointer sits at 24+4 and
    /// element count at 24+8, for pObj and returns whatever Find reports.
    /// </summary>
    internal static unsafe int FindSelectionIndex(CSelection* selection, CBaseDo* pObj) {
        return Find(*(void***)((nint)selection + 24 + 4), *(int*)((nint)selection + 24 + 8), (void*)pObj);
    }
    internal static unsafe void ResetSelectionStart(CSelection* selection) {
        *(int*)((nint)selection + 24) = 0;
    }
    /// <summary>
    /// The session id lives in the first short of the session; a negative id means there is no open
    /// session, so nothing is closed.
    /// </summary>
    internal static unsafe void CloseSpellSession(SSCE_Session* session) {
        short sessionId = *(short*)session;
        if (sessionId >= 0) {
            SSCE_CloseSession(sessionId);
        }
    }
    /// <summary>
    /// Each option getter ignores its checker argument and reads one flag from the current session
    /// returned by SSCE_GetSid; the unsigned result is cast to int for the options page fields.
    /// </summary>
    internal static unsafe int GetCheckRepeatedWordsOption(CSentrySpellChecker* spellChecker) {
        return (int)SSCE_GetOption(SSCE_GetSid(), 1u);
    }
    internal static unsafe int GetCheckCapitalizationOption(CSentrySpellChecker* spellChecker) {
        return (int)SSCE_GetOption(SSCE_GetSid(), 8u);
    }
    internal static unsafe int GetCheckMixedCaseOption(CSentrySpellChecker* spellChecker) {
        return (int)SSCE_GetOption(SSCE_GetSid(), 4u);
    }
    internal static unsafe int GetIgnoreUpperCaseOption(CSentrySpellChecker* spellChecker) {
        return (int)SSCE_GetOption(SSCE_GetSid(), 2u);
    }
    internal static unsafe int GetCheckHyphenationOption(CSentrySpellChecker* spellChecker) {
        return (int)SSCE_GetOption(SSCE_GetSid(), 262144u);
    }
    internal static unsafe int GetSkipEmailOption(CSentrySpellChecker* spellChecker) {
        return (int)SSCE_GetOption(SSCE_GetSid(), 256u);
    }
    internal static unsafe int GetSkipUrlOption(CSentrySpellChecker* spellChecker) {
        return (int)SSCE_GetOption(SSCE_GetSid(), 512u);
    }
    internal static unsafe int GetSkipHtmlOption(CSentrySpellChecker* spellChecker) {
        return (int)SSCE_GetOption(SSCE_GetSid(), 16384u);
    }
    internal static unsafe int GetSkipXmlOption(CSentrySpellChecker* spellChecker) {
        return (int)SSCE_GetOption(SSCE_GetSid(), 32768u);
    }
    internal static unsafe int GetSkipCodeOption(CSentrySpellChecker* spellChecker) {
        return (int)SSCE_GetOption(SSCE_GetSid(), 8192u);
    }
    /// <summary>
    /// The auto-correct level is read through its own call rather than the option flags.
    /// </summary>
    internal static unsafe int GetAutoCorrectLevel(CSentrySpellChecker* spellChecker) {
        return SSCE_GetAutoCorrect();
    }
    /// <summary>
    /// Each option setter writes bSet reinterpreted as unsigned to the current session, so 1 stays
    /// 1 while -1 becomes the all-ones value.
    /// </summary>
    internal static unsafe void SetCheckRepeatedWordsOption(CSentrySpellChecker* spellChecker, int bSet) {
        SSCE_SetOption(SSCE_GetSid(), 1u, (uint)bSet);
    }
    internal static unsafe void SetCheckCapitalizationOption(CSentrySpellChecker* spellChecker, int bSet) {
        SSCE_SetOption(SSCE_GetSid(), 8u, (uint)bSet);
    }
    internal static unsafe void SetCheckMixedCaseOption(CSentrySpellChecker* spellChecker, int bSet) {
        SSCE_SetOption(SSCE_GetSid(), 4u, (uint)bSet);
    }
    internal static unsafe void SetIgnoreUpperCaseOption(CSentrySpellChecker* spellChecker, int bSet) {
        SSCE_SetOption(SSCE_GetSid(), 2u, (uint)bSet);
    }
    internal static unsafe void SetCheckHyphenationOption(CSentrySpellChecker* spellChecker, int bSet) {
        SSCE_SetOption(SSCE_GetSid(), 262144u, (uint)bSet);
    }
    internal static unsafe void SetSkipEmailOption(CSentrySpellChecker* spellChecker, int bSet) {
        SSCE_SetOption(SSCE_GetSid(), 256u, (uint)bSet);
    }
    internal static unsafe void SetSkipUrlOption(CSentrySpellChecker* spellChecker, int bSet) {
        SSCE_SetOption(SSCE_GetSid(), 512u, (uint)bSet);
    }
    internal static unsafe void SetSkipHtmlOption(CSentrySpellChecker* spellChecker, int bSet) {
        SSCE_SetOption(SSCE_GetSid(), 16384u, (uint)bSet);
    }
    internal static unsafe void SetSkipXmlOption(CSentrySpellChecker* spellChecker, int bSet) {
        SSCE_SetOption(SSCE_GetSid(), 32768u, (uint)bSet);
    }
    internal static unsafe void SetSkipCodeOption(CSentrySpellChecker* spellChecker, int bSet) {
        SSCE_SetOption(SSCE_GetSid(), 8192u, (uint)bSet);
    }
    /// <summary>
    /// The level is truncated to a short before it is stored, so for example 65537 becomes 1.
    /// </summary>
    internal static unsafe void SetAutoCorrectLevel(CSentrySpellChecker* spellChecker, int bSet) {
        SSCE_SetAutoCorrect((short)bSet);
    }
    /// <summary>
    /// Creates the shared 12-byte checker on first use, freeing the block if construction throws;
    /// later calls return the same object. Each call with a non-null window also replaces the
    /// parent window stored at offset 8, so the most recent caller's window wins.
    /// </summary>
    internal static unsafe CSentrySpellChecker* GetSharedSpellChecker(CWnd* pParentWnd) {
        if (sharedSpellChecker == null) {
            CSentrySpellChecker* memory = (CSentrySpellChecker*)@new(12u);
            bool constructed = false;
            CSentrySpellChecker* checker;
            try {
                if (memory != null) {
                    checker = ConstructSentrySpellChecker(memory, pParentWnd);
                } else {
                    checker = null;
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    delete((void*)memory);
                }
            }
            sharedSpellChecker = checker;
        }
        if (pParentWnd != null) {
            *(CWnd**)((nint)sharedSpellChecker + 8) = pParentWnd;
        }
        return sharedSpellChecker;
    }
    /// <summary>
    /// Stores the document pointer in the first field of share and returns the same pointer so the
    /// call can be chained.
    /// </summary>
    internal static unsafe ShareOnFacebook* InitShareOnFacebook(ShareOnFacebook* share, CDrawPlusDoc* pParent) {
        *(CDrawPlusDoc**)share = pParent;
        return share;
    }
    /// <summary>
    /// Allocates 176 bytes and constructs the dialog with three zero arguments; the same null check
    /// and unwind-free pattern as NewSelection applies.
    /// </summary>
    internal static unsafe CObject* NewSpellCheckBodyTextDlg() {
        CSpellCheckBodyTextDlg* memory = (CSpellCheckBodyTextDlg*)@new(176u);
        bool constructed = false;
        CSpellCheckBodyTextDlg* dialog;
        try {
            if (memory != null) {
                dialog = ConstructSpellCheckBodyTextDlg(memory, 0, 0, 0);
            } else {
                dialog = null;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory);
            }
        }
        return (CObject*)dialog;
    }
    internal static unsafe CRuntimeClass* GetSpellCheckBodyTextRuntimeClass() {
        return GetBaseDialogRuntimeClass();
    }
    internal static unsafe void ExchangeSpellCheckBodyTextData(CSpellCheckBodyTextDlg* dialog, CDataExchange* pDX) {
    }
    internal static unsafe AFX_MSGMAP* GetSpellCheckBodyTextMessageMap(CSpellCheckBodyTextDlg* dialog) {
        return GetSpellCheckBodyTextThisMessageMap();
    }
    internal static unsafe int PreTranslateSpellCheckBodyTextMessage(CSpellCheckBodyTextDlg* dialog, tagMSG* pMsg) {
        return DialogPreTranslateMessage((CDialog*)dialog, pMsg);
    }
    internal static unsafe CRuntimeClass* GetSpellCheckBodyTextClass() {
        return GetDialogThisClass();
    }
    /// <summary>
    /// Initialises the base dialog, pulls the controls into the fields, overwrites the twelve
    /// fields at 516 through 560 from the shared checker, then calls UpdateWindowData with 0 so the
    /// check boxes that ExchangeSpellingOptionsData binds to those fields show the checker's
    /// values. The dependent controls are enabled or disabled last, after the check states are in
    /// place; returning 1 is the usual result of dialog initialisation.
    /// </summary>
    internal static unsafe int OnInitSpellingOptionsPage(CSpellingOptionsPg* page) {
        DialogOnInitDialog((CDialog*)page);
        CSentrySpellChecker* spellChecker = GetSharedSpellChecker((CWnd*)page);
        UpdateWindowData((CWnd*)page, 1);
        *(int*)((nint)page + 516) = GetCheckRepeatedWordsOption(spellChecker);
        *(int*)((nint)page + 520) = GetCheckCapitalizationOption(spellChecker);
        *(int*)((nint)page + 524) = GetCheckMixedCaseOption(spellChecker);
        *(int*)((nint)page + 528) = GetIgnoreUpperCaseOption(spellChecker);
        *(int*)((nint)page + 532) = GetCheckHyphenationOption(spellChecker);
        *(int*)((nint)page + 536) = GetSkipEmailOption(spellChecker);
        *(int*)((nint)page + 540) = GetSkipUrlOption(spellChecker);
        *(int*)((nint)page + 544) = GetSkipHtmlOption(spellChecker);
        *(int*)((nint)page + 548) = GetSkipXmlOption(spellChecker);
        *(int*)((nint)page + 552) = GetSkipCodeOption(spellChecker);
        *(int*)((nint)page + 556) = GetAutoCorrectLevel(spellChecker);
        *(int*)((nint)page + 560) = GetAdditionalSpellOption(spellChecker);
        UpdateWindowData((CWnd*)page, 0);
        UpdateSpellingOptionsControls(page);
        return 1;
    }
    /// <summary>
    /// Binds each option field to its check box with DDX_Check, in the same field order that
    /// OnInitSpellingOptionsPage and ApplySpellingOptions use, and binds the three control objects
    /// at 168, 284 and 400 that UpdateSpellingOptionsControls enables or disables.
    /// </summary>
    internal static unsafe void ExchangeSpellingOptionsData(CSpellingOptionsPg* page, CDataExchange* pDX) {
        DDX_Check(pDX, 15549, (int*)((nint)page + 516));
        DDX_Check(pDX, 15552, (int*)((nint)page + 520));
        DDX_Check(pDX, 15551, (int*)((nint)page + 524));
        DDX_Check(pDX, 15556, (int*)((nint)page + 528));
        DDX_Check(pDX, 15558, (int*)((nint)page + 532));
        DDX_Check(pDX, 15550, (int*)((nint)page + 536));
        DDX_Check(pDX, 15553, (int*)((nint)page + 540));
        DDX_Check(pDX, 15554, (int*)((nint)page + 544));
        DDX_Check(pDX, 15557, (int*)((nint)page + 548));
        DDX_Check(pDX, 15555, (int*)((nint)page + 552));
        DDX_Check(pDX, 15559, (int*)((nint)page + 556));
        DDX_Check(pDX, 15041, (int*)((nint)page + 560));
        DDX_Control(pDX, 15549, (CWnd*)((nint)page + 168));
        DDX_Control(pDX, 15552, (CWnd*)((nint)page + 284));
        DDX_Control(pDX, 15556, (CWnd*)((nint)page + 400));
    }
    /// <summary>
    /// Writes every field back to the session through the setters, so the fields must already hold
    /// the dialog's values (for example after a data exchange from the controls) when this runs.
    /// </summary>
    internal static unsafe void ApplySpellingOptions(CSpellingOptionsPg* page) {
        CSentrySpellChecker* spellChecker = GetSharedSpellChecker((CWnd*)page);
        SetCheckRepeatedWordsOption(spellChecker, *(int*)((nint)page + 516));
        SetCheckCapitalizationOption(spellChecker, *(int*)((nint)page + 520));
        SetCheckMixedCaseOption(spellChecker, *(int*)((nint)page + 524));
        SetIgnoreUpperCaseOption(spellChecker, *(int*)((nint)page + 528));
        SetCheckHyphenationOption(spellChecker, *(int*)((nint)page + 532));
        SetSkipEmailOption(spellChecker, *(int*)((nint)page + 536));
        SetSkipUrlOption(spellChecker, *(int*)((nint)page + 540));
        SetSkipHtmlOption(spellChecker, *(int*)((nint)page + 544));
        SetSkipXmlOption(spellChecker, *(int*)((nint)page + 548));
        SetSkipCodeOption(spellChecker, *(int*)((nint)page + 552));
        SetAutoCorrectLevel(spellChecker, *(int*)((nint)page + 556));
        SetAdditionalSpellOption(spellChecker, *(int*)((nint)page + 560));
    }
    internal static unsafe AFX_MSGMAP* GetSpellingOptionsMessageMap(CSpellingOptionsPg* page) {
        return GetSpellingOptionsThisMessageMap();
    }
    /// <summary>
    /// Runs default handling first, then calls UpdateWindowData with 1 to refresh the fields from
    /// the controls whenever the page gets focus.
    /// </summary>
    internal static unsafe void OnSpellingOptionsSetFocus(CSpellingOptionsPg* page, CWnd* pNewWnd) {
        DefaultWindowProc((CWnd*)page);
        UpdateWindowData((CWnd*)page, 1);
    }
    /// <summary>
    /// Enables the three bound controls only when the check box with ID 15553, which is tied to the
    /// field at offset 540, reports a nonzero state; a missing control counts as unchecked, so the
    /// controls end up disabled.
    /// </summary>
    internal static unsafe void UpdateSpellingOptionsControls(CSpellingOptionsPg* page) {
        int isChecked;
        CButton* button = (CButton*)GetDialogItem((CWnd*)page, 15553);
        // The control's window handle is read from offset 32 of the button object and queried
        // directly with SendMessageW.
        if (button != null && SendMessageW(*(int*)((nint)button + 32), 240u, 0u, 0) != 0) {
            isChecked = 1;
        } else {
            isChecked = 0;
        }
        bool enable = (byte)isChecked != 0;
        if (enable) {
            EnableWnd((CWnd*)((nint)page + 168), 1);
            EnableWnd((CWnd*)((nint)page + 284), 1);
            EnableWnd((CWnd*)((nint)page + 400), 1);
        } else {
            EnableWnd((CWnd*)((nint)page + 168), 0);
            EnableWnd((CWnd*)((nint)page + 284), 0);
            EnableWnd((CWnd*)((nint)page + 400), 0);
        }
    }
    internal static unsafe AFX_MSGMAP* GetSplashWndMessageMap(CSplashWnd* splash) {
        return GetSplashWndThisMessageMap();
    }
    internal static unsafe CRuntimeClass* GetSplashWndRuntimeClass() {
        return GetWndRuntimeClass();
    }
    /// <summary>
    /// The flag is always stored, but only disabling hides a splash window, and only when one
    /// exists.
    /// </summary>
    internal static unsafe void SetSplashEnabled(int bEnable) {
        splashEnabled = bEnable;
        if (bEnable == 0 && splashWindow != null) {
            HideSplashWindow(splashWindow);
        }
    }
    internal static unsafe void OnSplashLButtonDown(CSplashWnd* splash, uint nFlags, CPoint point) {
        HideSplashWindow(splash);
    }
    internal static unsafe CRuntimeClass* GetSplashRuntimeClass() {
        return GetObjectRuntimeClass();
    }
    internal static unsafe void SetSpreadRectId(CSpreadRect* spreadRect, int spreadId) {
        *(int*)((nint)spreadRect + 20) = spreadId;
    }
    internal static unsafe CObject* NewSpread() {
        CSpread* memory = (CSpread*)@new(56u);
        bool constructed = false;
        CSpread* spread;
        try {
            if (memory != null) {
                spread = ConstructSpread(memory);
            } else {
                spread = null;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory);
            }
        }
        return (CObject*)spread;
    }
    internal static unsafe CRuntimeClass* GetSpreadRuntimeClass() {
        return GetObjectRuntimeClass();
    }
    internal static unsafe void ClearSpread(CSpread* spread) {
    }
    /// <summary>
    /// Zeroes the rectangle first, so an early return or a spread with no pages gives an empty
    /// rectangle. When the document's flag at offset 380 is nonzero the bounds stay empty.
    /// </summary>
    internal static unsafe CRect* GetSpreadBounds(CSpread* spread, CRect* bounds) {
        *(int*)bounds = 0;
        *(int*)((nint)bounds + 4) = 0;
        *(int*)((nint)bounds + 8) = 0;
        *(int*)((nint)bounds + 12) = 0;
        CDrawPlusDoc* doc = *(CDrawPlusDoc**)((nint)spread + 48);
        if (doc != null && *(int*)((nint)doc + 380) != 0) {
            return bounds;
        }
        // The page count is 0, 1 or 2, one for each nonzero field at offsets 8 and 12; with only
        // the field at 8 set, the loop runs once, for index 0.
        int* firstPage = (int*)((nint)spread + 8);
        int* secondPage = (int*)((nint)spread + 12);
        int index = 0;
        while (true) {
            int firstCount = *firstPage == 0 ? 0 : 1;
            int secondCount = *secondPage == 0 ? 0 : 1;
            if (index >= secondCount + firstCount) {
                break;
            }
            CPage* page = GetSpreadPage(spread, index);
            // Each page's rectangle at offset 12 is merged in; UnionRect ignores an empty source
            // rectangle, so the zeroed start value does not pull the result toward the origin.
            UnionRect((tagRECT*)bounds, (tagRECT*)bounds, (tagRECT*)((nint)page + 12));
            index = index + 1;
        }
        return bounds;
    }
    /// <summary>
    /// Counts how many of the two page fields at offsets 8 and 12 are nonzero, giving 0, 1 or 2,
    /// the same count GetSpreadBounds loops over.
    /// </summary>
    internal static unsafe int GetSpreadVisibleCount(CSpread* spread) {
        int firstCount;
        if (*(int*)((nint)spread + 8) == 0) {
            firstCount = 0;
        } else {
            firstCount = 1;
        }
        int secondCount;
        if (*(int*)((nint)spread + 12) == 0) {
            secondCount = 0;
        } else {
            secondCount = 1;
        }
        return secondCount + firstCount;
    }
    /// <summary>
    /// SetAtGrow at the current count (offset 16+8) places the layer at the end of the layer array,
    /// which grows as needed; the layer also becomes the one recorded at offset 36.
    /// </summary>
    internal static unsafe void AddSpreadLayer(CSpread* spread, CLayer* pLayer) {
        SetPtrArrayAtGrow((CPtrArray*)((nint)spread + 16), *(int*)((nint)spread + 16 + 8), (void*)pLayer);
        *(CLayer**)((nint)spread + 36) = pLayer;
    }
    /// <summary>
    /// Inserts one copy of the layer at index i and records it as the layer at offset 36, as
    /// AddSpreadLayer does.
    /// </summary>
    internal static unsafe void InsertSpreadLayer(CSpread* spread, int i, CLayer* pLayer) {
        InsertPtrArrayAt((CPtrArray*)((nint)spread + 16), i, (void*)pLayer, 1);
        *(CLayer**)((nint)spread + 36) = pLayer;
    }
    /// <summary>
    /// Looks up the layer's index with Find over the array's data and count, then removes by that
    /// index.
    /// </summary>
    internal static unsafe void RemoveSpreadLayer(CSpread* spread, CLayer* pLayer) {
        RemoveSpreadLayerAt(spread, Find(*(void***)((nint)spread + 16 + 4), *(int*)((nint)spread + 16 + 8), (void*)pLayer));
    }
    internal static unsafe ushort GetSpreadDisplayRotation(CSpread* spread) {
        return *(ushort*)((nint)spread + 52);
    }
    internal static unsafe void SetSpreadDisplayRotation(CSpread* spread, ushort displayRotation) {
        *(ushort*)((nint)spread + 52) = displayRotation;
    }
    /// <summary>
    /// Removes every unit, starting at index 0 and covering the count stored at offset 8.
    /// </summary>
    internal static unsafe void ClearUnitList(CountedBuffer* buffer) {
        RemoveUnitRange(buffer, 0, *(int*)((nint)buffer + 8));
    }
    internal static unsafe int DrawPolygon(CDC* dc, tagPOINT* lpPoints, int nCount) {
        return Polygon(*(int*)((nint)dc + 4), lpPoints, nCount);
    }
    /// <summary>
    /// Halves the width rather than the sum of the edges; integer division truncates, so left 10
    /// and right 31 give 10 + 10 = 20.
    /// </summary>
    internal static unsafe int GetCenterX(tagRECT* r) {
        int left = *(int*)r;
        return (*(int*)((nint)r + 8) - left) / 2 + left;
    }
    /// <summary>
    /// Shrinks the rectangle to the nWidth:nHeight ratio while keeping its top-left corner.
    /// Example: a 200x100 rectangle with 4:3 gives width MulDiv(100, 4, 3) = 133, which fits, so
    /// the result is 133x100. A 100x100 rectangle gives 133, which is too wide, so the width
    /// becomes 100 and the height MulDiv(100, 3, 4) = 75.
    /// </summary>
    internal static unsafe void gbMatchAspectRatio(CRect* rect, int nWidth, int nHeight) {
        if (nWidth != 0 && nHeight != 0) {
            int width;
            int height = *(int*)((nint)rect + 12) - *(int*)((nint)rect + 4);
            width = MulDiv(height, nWidth, nHeight);
            int availableWidth = *(int*)((nint)rect + 8) - *(int*)rect;
            if (width > availableWidth) {
                width = availableWidth;
                height = MulDiv(width, nHeight, nWidth);
            }
            // A non-positive result, as with an empty or inverted rectangle, falls back to the raw
            // nWidth or nHeight so the rectangle still gets a positive size.
            if (width <= 0) {
                width = nWidth;
            }
            if (height <= 0) {
                height = nHeight;
            }
            *(int*)((nint)rect + 12) = *(int*)((nint)rect + 4) + height;
            *(int*)((nint)rect + 8) = *(int*)rect + width;
        } else {
            // A zero ratio term cannot be used as a divisor, so the rectangle is emptied instead.
            SetRectEmpty((tagRECT*)rect);
        }
    }
    /// <summary>
    /// Stores the spread at offset 164 and repaints the whole client area with erase, but only when
    /// the handle at offset 32 is a live window, so the setter can be used before the window is
    /// created.
    /// </summary>
    internal static unsafe void SetPreviewSpread(CSpreadPreview* preview, CSpread* pSpread) {
        *(CSpread**)((nint)preview + 164) = pSpread;
        if (IsWindow(*(int*)((nint)preview + 32)) != 0) {
            InvalidateRect(*(int*)((nint)preview + 32), 0, 1);
        }
    }
    internal static unsafe CRuntimeClass* GetSpreadPreviewRuntimeClass() {
        return GetSpreadPreviewBaseRuntimeClass();
    }
    internal static unsafe void ReleaseOleDropSource(COleDropSource* dropSource) {
        DestroyCmdTarget((CCmdTarget*)dropSource);
    }
    internal static unsafe void ReleaseDpOleDropSource(CDpOleDropSource* dropSource) {
        DestroyCmdTarget((CCmdTarget*)dropSource);
    }
    internal static unsafe CRuntimeClass* GetOleDropSourceRuntimeClass() {
        return GetCmdTargetRuntimeClass();
    }
    /// <summary>
    /// Creates the 1024-byte status tab window once; on creation it also clears the cached
    /// document, view and created flag, so ApplyStatusTabUnits does nothing until that flag is set
    /// again.
    /// </summary>
    internal static unsafe CStatusTabWnd* GetStatusTabWnd() {
        if (statusTabWnd == null) {
            CStatusTabWnd* memory = (CStatusTabWnd*)@new(1024u);
            bool constructed = false;
            CStatusTabWnd* wnd;
            try {
                if (memory != null) {
                    wnd = ConstructStatusTabWnd(memory);
                } else {
                    wnd = null;
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory);
                }
            }
            statusTabWnd = wnd;
            statusTabDoc = null;
            statusTabView = null;
            statusTabCreated = 0;
        }
        return statusTabWnd;
    }
    internal static unsafe AFX_MSGMAP* GetStatusTabMessageMap(CStatusTabWnd* wnd) {
        return GetStatusTabThisMessageMap();
    }
    internal static unsafe void OnStatusTabSize(CStatusTabWnd* wnd, uint nType, int cx, int cy) {
        OnTabWndSize((CTabWnd*)wnd, nType, cx, cy);
    }
    /// <summary>
    /// Control slots 0 to 5 each take the pair of ints at 852 + 8 * slot and 856 + 8 * slot; for
    /// slot 3 these are 876 and 880.
    /// </summary>
    internal static unsafe void RepositionStatusTabControls(CStatusTabWnd* wnd) {
        RePosCtrl(0, 0, *(int*)((nint)wnd + 852), *(int*)((nint)wnd + 856));
        RePosCtrl(1, 0, *(int*)((nint)wnd + 860), *(int*)((nint)wnd + 864));
        RePosCtrl(2, 0, *(int*)((nint)wnd + 868), *(int*)((nint)wnd + 872));
        RePosCtrl(3, 0, *(int*)((nint)wnd + 876), *(int*)((nint)wnd + 880));
        RePosCtrl(4, 0, *(int*)((nint)wnd + 884), *(int*)((nint)wnd + 888));
        RePosCtrl(5, 0, *(int*)((nint)wnd + 892), *(int*)((nint)wnd + 896));
    }
    /// <summary>
    /// Only key codes 37 through 40 pick a control: 37 and 39 pick the edit at 852, and 38 and 40
    /// the edit at 860, unless the high bit of GetKeyState(16) shows that key held down, in which
    /// case they pick 868 or 876. Any other code returns null.
    /// </summary>
    internal static unsafe CTPUnitEdit* GetNextStatusTabControl(CStatusTabWnd* wnd, uint vk) {
        CTPUnitEdit* edit = null;
        switch ((int)vk - 37) {
        case 0:
        case 2:
            if ((ushort)(GetKeyState(16) & 32768) != 0) {
                edit = *(CTPUnitEdit**)((nint)wnd + 868);
            } else {
                edit = *(CTPUnitEdit**)((nint)wnd + 852);
            }
            break;
        case 1:
        case 3:
            if ((ushort)(GetKeyState(16) & 32768) != 0) {
                edit = *(CTPUnitEdit**)((nint)wnd + 876);
            } else {
                edit = *(CTPUnitEdit**)((nint)wnd + 860);
            }
            break;
        }
        return edit;
    }
    /// <summary>
    /// Horizontal units go to the edits at 852 and 868 and vertical units to 860 and 876. This call
    /// can create the window object as a side effect, but it applies units only after the created
    /// flag is set.
    /// </summary>
    internal static unsafe void ApplyStatusTabUnits(eUnit hUnit, eUnit vUnit) {
        CStatusTabWnd* wnd = GetStatusTabWnd();
        if (wnd != null && statusTabCreated != 0) {
            SetUnitEditUnit(*(CTPUnitEdit**)((nint)wnd + 852), hUnit);
            SetUnitEditUnit(*(CTPUnitEdit**)((nint)wnd + 860), vUnit);
            SetUnitEditUnit(*(CTPUnitEdit**)((nint)wnd + 868), hUnit);
            SetUnitEditUnit(*(CTPUnitEdit**)((nint)wnd + 876), vUnit);
        }
    }
    internal static unsafe void SetStatusTabDocView(CDrawPlusDoc* pDoc, CDrawPlusView* pView) {
        statusTabDoc = pDoc;
        statusTabView = pView;
    }
    /// <summary>
    /// Each of the four Begin methods sets the mode field at offset 900 to 2, then starts or ends
    /// tracking according to one edit's tracking state; they differ only in which edit they read.
    /// </summary>
    internal static unsafe void BeginHorizontalUnitTracking(CStatusTabWnd* wnd) {
        *(int*)((nint)wnd + 900) = 2;
        SetStatusTabTracking(wnd, GetUnitEditTrackingState(*(CTPUnitEdit**)((nint)wnd + 852)));
    }
    internal static unsafe void BeginVerticalUnitTracking(CStatusTabWnd* wnd) {
        *(int*)((nint)wnd + 900) = 2;
        SetStatusTabTracking(wnd, GetUnitEditTrackingState(*(CTPUnitEdit**)((nint)wnd + 860)));
    }
    internal static unsafe void BeginHorizontalUnitTrackingAlt(CStatusTabWnd* wnd) {
        *(int*)((nint)wnd + 900) = 2;
        SetStatusTabTracking(wnd, GetUnitEditTrackingState(*(CTPUnitEdit**)((nint)wnd + 868)));
    }
    internal static unsafe void BeginVerticalUnitTrackingAlt(CStatusTabWnd* wnd) {
        *(int*)((nint)wnd + 900) = 2;
        SetStatusTabTracking(wnd, GetUnitEditTrackingState(*(CTPUnitEdit**)((nint)wnd + 876)));
    }
    /// <summary>
    /// Needs statusTabDoc and statusTabView set through SetStatusTabDocView, since both are used
    /// without a check.
    /// </summary>
    internal static unsafe void SetStatusTabTracking(CStatusTabWnd* wnd, int isTracking) {
        if (isTracking != 0) {
            // The flag at 904 tells the first activation apart: only then is the document's
            // selection (its pointer at doc offset 464) copied into the outline at offset 952 and
            // the field at 1008 set to 1, before the outline is first updated and drawn.
            if (*(int*)((nint)wnd + 904) == 0) {
                *(int*)((nint)wnd + 904) = 1;
                PrepareStatusTabTracking(wnd);
                GetSelectionOutline(*(CSelection**)((nint)statusTabDoc + 464), (COutline*)((nint)wnd + 952));
                *(int*)((nint)wnd + 1008) = 1;
                UpdateTrackingOutline(wnd);
                DrawTrackingOutline(wnd);
            } else {
                // On later calls the same draw routine runs on the outline before and after it is
                // updated, so it is applied to both the old and the new shape.
                DrawTrackingOutline(wnd);
                UpdateTrackingOutline(wnd);
                DrawTrackingOutline(wnd);
            }
            NotifyView(statusTabView, 18);
        } else {
            EndStatusTabTracking(wnd);
        }
    }
    internal static unsafe void RegisterCleanupOnExit() {
        _atexit_m((delegate*<void>)(&CleanupOnExit));
    }
    internal static unsafe CRuntimeClass* GetDialogRuntimeClass() {
        return GetBaseDialogRuntimeClass();
    }
    internal static unsafe void ExchangeStockInfoData(CStockInfo* stockInfo, CDataExchange* pDX) {
    }
    internal static unsafe AFX_MSGMAP* GetStockInfoMessageMap(CStockInfo* stockInfo) {
        return GetStockInfoThisMessageMap();
    }
    /// <summary>
    /// Records whether a layout was passed before asserting on it.
    /// </summary>
    internal static unsafe void SetStockInfoLayout(CStockInfo* stockInfo, Telranix.CalroriaLayoutXml.CalroriaLayout layout) {
        byte hasLayout;
        if ((object)layout == null) {
            hasLayout = 0;
        } else {
            hasLayout = 1;
        }
        // DEBUG is defined at the top of the file, so this Debug.Assert call is kept and a null
        // layout fails the assertion; the handle at offset 148 is assigned afterwards in either
        // case.
        System.Diagnostics.Debug.Assert(hasLayout != 0);
        GcHandleRefAssign((GcHandleRef*)((nint)stockInfo + 148), layout);
    }
    internal static unsafe CRuntimeClass* GetPropertyPageRuntimeClass2() {
        return GetBasePropertyPageRuntimeClass();
    }
    internal static unsafe AFX_MSGMAP* GetTabWndMessageMap(CTabWnd* wnd) {
        return GetTabWndThisMessageMap();
    }
    /// <summary>
    /// Ignores the new size and repaints the whole window with erase.
    /// </summary>
    internal static unsafe void OnTabWndSize(CTabWnd* wnd, uint nType, int cx, int cy) {
        InvalidateRect(*(int*)((nint)wnd + 32), 0, 1);
    }
    internal static unsafe void ResetTabWnd(CTabWnd* wnd) {
    }
    internal static unsafe CRuntimeClass* GetTabWndRuntimeClass() {
        return GetBaseDialogRuntimeClass();
    }
    /// <summary>
    /// Copies the three strings held at offsets 148, 152 and 156 into controls 14496, 16267 and
    /// 16261, then returns 1 like the other dialog initialisers.
    /// </summary>
    internal static unsafe int OnInitTemplateProperties(CTemplateProperties* properties) {
        DialogOnInitDialog((CDialog*)properties);
        SetWindowTextOf(GetDialogItem((CWnd*)properties, 14496), GetStringBuffer((ATL.AtlStringView*)((nint)properties + 148)));
        SetWindowTextOf(GetDialogItem((CWnd*)properties, 16267), GetStringBuffer((ATL.AtlStringView*)((nint)properties + 152)));
        SetWindowTextOf(GetDialogItem((CWnd*)properties, 16261), GetStringBuffer((ATL.AtlStringView*)((nint)properties + 156)));
        return 1;
    }
    internal static unsafe void ExchangeTemplatePropertiesData(CTemplateProperties* properties, CDataExchange* pDX) {
    }
    /// <summary>
    /// The pane selected is the base index at offset 180 plus nPane; with base 3 and nPane 2 this
    /// is 5. The active pane at offset 184 changes only when the selection succeeds.
    /// </summary>
    internal static unsafe void SetTextArtActivePane(CTextArtPage* page, int nPane) {
        bool selected = true;
        if (TrySelectPane(*(int*)((nint)page + 168), *(int*)((nint)page + 180) + nPane) == selected) {
            *(int*)((nint)page + 184) = nPane;
        }
    }
    internal static unsafe void EnableTextArtPageCheck(CTextArtPage* page) {
        EnableWnd(GetDialogItem((CWnd*)page, 14560), 1);
    }
    internal static unsafe CKRichText* GetTextArtRichText(CBodyTextDo* bodyText) {
        return *(CKRichText**)((nint)bodyText + 172);
    }
    internal static unsafe CRuntimeClass* GetBodyTextRuntimeClass() {
        return GetBodyTextBaseRuntimeClass();
    }
    internal static unsafe void ResetTextSs(CTextSs* textSs) {
    }
    /// <summary>
    /// Both ends are set to -1 after the selection changes, which makes GetTextSsLength use the
    /// length from the text data rather than a stale range.
    /// </summary>
    internal static unsafe void SetTextSsSelection(CTextSs* textSs, CSelection* pSel) {
        SetSelection((CBaseSs*)textSs, pSel);
        *(int*)((nint)textSs + 12) = -1;
        *(int*)((nint)textSs + 8) = -1;
    }
    internal static unsafe void SetTextSsRange(CTextSs* textSs, int p, int e) {
        *(int*)((nint)textSs + 8) = p;
        *(int*)((nint)textSs + 12) = e;
    }
    /// <summary>
    /// With a non-negative start, the length is the distance between the two ends in either order:
    /// start 10 and end 4 give 6. A negative start, as left by SetTextSsSelection, takes the int at
    /// offset 36 of the text data instead.
    /// </summary>
    internal static unsafe int GetTextSsLength(CTextSs* textSs) {
        int start = *(int*)((nint)textSs + 8);
        int length;
        if (start >= 0) {
            int end = *(int*)((nint)textSs + 12);
            if (start > end) {
                length = start - end;
            } else {
                length = end - start;
            }
        } else {
            length = *(int*)((nint)GetTextSsData(textSs, default(Tss_Action)) + 36);
        }
        return length;
    }
    internal static unsafe void ApplyTextSsAttributes(CTextSs* textSs, CCharAttributes* attributes, uint mask) {
    }
    internal static unsafe CRuntimeClass* GetTextSsRuntimeClass() {
        return GetCmdTargetRuntimeClass();
    }
    /// <summary>
    /// Creates the 12812-byte text tab window on first use and frees the block if construction
    /// throws; later calls return the cached instance.
    /// </summary>
    internal static unsafe CTextTabWnd* GetTextTabWnd() {
        if (textTabWnd == null) {
            CTextTabWnd* memory = (CTextTabWnd*)@new(12812u);
            bool constructed = false;
            CTextTabWnd* wnd;
            try {
                if (memory != null) {
                    wnd = ConstructTextTabWnd(memory);
                } else {
                    wnd = null;
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory);
                }
            }
            textTabWnd = wnd;
        }
        return textTabWnd;
    }
    internal static unsafe AFX_MSGMAP* GetTextTabWndMessageMap(CTextTabWnd* wnd) {
        return GetTextTabWndThisMessageMap();
    }
    internal static unsafe void ClearStdTree(std.StdMap* map) {
        EraseStdTree((std.StdTree*)map);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsStdIteratorNotEqual(std.StdTreeIterator* iterator, std.StdTreeIterator* _Right) {
        return *(int*)iterator != *(int*)_Right;
    }
    /// <summary>
    /// Takes the node pointer at offset 4 of the tree, handled as a 32-bit int, and returns the
    /// address of that node's field at offset 4.
    /// </summary>
    internal static unsafe std.StdTreeNodes._Node** GetStdNodeHead(std.StdTree* tree) {
        return (std.StdTreeNodes._Node**)(*(int*)((nint)tree + 4) + 4);
    }
    internal static unsafe void FreeStdHead(std.StdTreeValue* treeValue) {
        delete(*(void**)((nint)treeValue + 4));
    }
    /// <summary>
    /// The node layout used by these accessors is: left link at 0, right at 4, parent at 8, stored
    /// value at 12, nil flag byte at 20 and color byte at 21.
    /// </summary>
    internal static unsafe sbyte* GetStdNodeColor(std.StdTreeNodes._Node* _Pnode) {
        return (sbyte*)((nint)_Pnode + 21);
    }
    internal static unsafe std.StdTreeNodes._Node** GetStdNodeLeft(std.StdTreeNodes._Node* _Pnode) {
        return (std.StdTreeNodes._Node**)_Pnode;
    }
    internal static unsafe std.StdTreeNodes._Node** GetStdNodeRight(std.StdTreeNodes._Node* _Pnode) {
        return (std.StdTreeNodes._Node**)((nint)_Pnode + 4);
    }
    internal static unsafe std.StdTreeNodes._Node** GetStdNodeParent(std.StdTreeNodes._Node* _Pnode) {
        return (std.StdTreeNodes._Node**)((nint)_Pnode + 8);
    }
    internal static unsafe std.StdMapPair* GetStdNodeValue(std.StdTreeNodes._Node* _Pnode) {
        return (std.StdMapPair*)((nint)_Pnode + 12);
    }
    internal static unsafe void DeallocateStdNode(std.StdNodeAllocator* allocator, std.StdTreeNodes._Node* _Ptr, uint count) {
        delete((void*)_Ptr);
    }
    internal static unsafe sbyte* GetStdNodeIsNil(std.StdTreeNodes._Node* _Pnode) {
        return (sbyte*)((nint)_Pnode + 20);
    }
    /// <summary>
    /// Builds a node holding _Val, hands it to InsertStdNode with false as the last argument, and
    /// returns the same result pointer that InsertStdNode filled in.
    /// </summary>
    internal static unsafe std.StdInsertResult* InsertIntoStdTree(std.StdTree* tree, std.StdInsertResult* result, std.StdMapEntry* _Val) {
        InsertStdNode(tree, result, BuyStdNode((std.StdTreeValue*)tree, _Val), false);
        return result;
    }
    internal static unsafe std.StdMapPair* ForwardStdValue(std.StdMapPair* _Val) {
        return _Val;
    }
    internal static unsafe AFX_MSGMAP* GetThumbnailMessageMap(CThumbnailDlg* dialog) {
        return GetThumbnailThisMessageMap();
    }
    /// <summary>
    /// Binds the controls at offsets 164 and 280; the handle at 196 read by
    /// RefreshThumbnailSelection is 32 bytes into the control at 164, the handle offset used
    /// elsewhere in this file.
    /// </summary>
    internal static unsafe void ExchangeThumbnailData(CThumbnailDlg* dialog, CDataExchange* pDX) {
        DDX_Control(pDX, 14965, (CWnd*)((nint)dialog + 164));
        DDX_Control(pDX, 14969, (CWnd*)((nint)dialog + 280));
    }
    internal static unsafe void RefreshThumbnailSelection(CThumbnailDlg* dialog) {
        // The list's current selection index is used as a custom thumbnail index, which maps to
        // the id that gets selected.
        CThumbnailOptions.THUMB_INDEX index = (CThumbnailOptions.THUMB_INDEX)SendMessageW(*(int*)((nint)dialog + 196), ComboGetCurSel, 0u, 0);
        int thumbnailId = GetThumbnailId(CThumbnailOptions.THUMB_CLASS.THUMB_CLASS_CUSTOM, index);
        SelectThumbnail(dialog, thumbnailId);
    }
    internal static unsafe void UpdateThumbnailPreviewState(CThumbnailDlg* dialog) {
        // Only a result of exactly 1 counts as checked; any other value disables the control at
        // 280 and clears the document's custom thumbnail flag.
        if (1u == IsDialogButtonChecked((CWnd*)dialog, 14968)) {
            EnableWnd((CWnd*)((nint)dialog + 280), 1);
            SetUsingCustomThumbnail(*(CDrawPlusDoc**)((nint)dialog + 152), true);
        } else {
            EnableWnd((CWnd*)((nint)dialog + 280), 0);
            SetUsingCustomThumbnail(*(CDrawPlusDoc**)((nint)dialog + 152), false);
        }
    }
    internal static unsafe void InvalidateThumbnailDialog(CThumbnailDlg* dialog) {
        InvalidateDialog((CDialog*)dialog);
    }
    internal static unsafe void RegisterExitCleanupOne() {
        _atexit_m((delegate*<void>)(&ExitCleanupOne));
    }
    internal static unsafe void RegisterExitCleanupTwo() {
        _atexit_m((delegate*<void>)(&ExitCleanupTwo));
    }
    internal static unsafe void RegisterExitCleanupThree() {
        _atexit_m((delegate*<void>)(&ExitCleanupThree));
    }
    internal static unsafe void RegisterExitCleanupFour() {
        _atexit_m((delegate*<void>)(&ExitCleanupFour));
    }
    internal static unsafe void SetTaskDialogHandle(HWND__* hWndDialog) {
        taskDialogHandle = hWndDialog;
    }
    internal static unsafe void ReleaseCachedThumbnail(CThumbnailProcessor._CachedThumbnailInfo* info) {
        ReleaseAtlValue((ATL.AtlNativeValue*)((nint)info + 8));
    }
    /// <summary>
    /// Works like gbMatchAspectRatio but has no zero check. If nHeight is 0, MulDiv returns -1, so
    /// the width falls back to nWidth.
    /// </summary>
    internal static unsafe void FitRectToAspectRatio(CRect* rect, int nWidth, int nHeight) {
        int width;
        int height = *(int*)((nint)rect + 12) - *(int*)((nint)rect + 4);
        width = MulDiv(height, nWidth, nHeight);
        int availableWidth = *(int*)((nint)rect + 8) - *(int*)rect;
        if (availableWidth < width) {
            width = availableWidth;
            height = MulDiv(width, nHeight, nWidth);
        }
        if (0 >= width) {
            width = nWidth;
        }
        if (0 >= height) {
            height = nHeight;
        }
        *(int*)((nint)rect + 12) = *(int*)((nint)rect + 4) + height;
        *(int*)((nint)rect + 8) = *(int*)rect + width;
    }
    /// <summary>
    /// Appends a copy of _Val at the end pointer (offset 4) and then moves the end forward by one
    /// 4-byte element, after growing capacity when end equals capacity (offset 8).
    /// </summary>
    internal static unsafe void InsertVectorElement(std.PointerVector* vector, ATL.AtlNativeValue* _Val) {
        uint last = (uint)(*(int*)((nint)vector + 4));
        // Checks whether _Val points into the vector's own storage between begin and end. In that
        // case its element index is saved before any reserve, because reserving can move the
        // storage and leave _Val dangling.
        bool isInside = !((nuint)(nint)_Val >= last) && !((uint)(*(int*)vector) > (nuint)(nint)_Val);
        if (isInside) {
            nint index = (nint)_Val - *(int*)vector >> 2;
            if ((int)last == *(int*)((nint)vector + 8)) {
                ReserveVectorCapacity(vector, 1u);
            }
            // The source is rebuilt from the saved index against the possibly new begin pointer,
            // so the copy reads the moved element.
            ATL.AtlNativeValue* source = (ATL.AtlNativeValue*)(index * 4 + *(int*)vector);
            ATL.AtlNativeValue* target = *(ATL.AtlNativeValue**)((nint)vector + 4);
            bool constructed = false;
            try {
                if (target != null) {
                    ConstructAtlValue(target, source);
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    // If the copy constructor throws, the target slot is released and the end
                    // pointer is not advanced.
                    delete((void*)target, (void*)target);
                }
            }
            *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 4;
        } else {
            if ((int)last == *(int*)((nint)vector + 8)) {
                ReserveVectorCapacity(vector, 1u);
            }
            ATL.AtlNativeValue* target = *(ATL.AtlNativeValue**)((nint)vector + 4);
            bool constructed = false;
            try {
                if (target != null) {
                    ConstructAtlValue(target, _Val);
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    delete((void*)target, (void*)target);
                }
            }
            *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 4;
        }
    }
    /// <summary>
    /// Assigns each element of [_First, _Last) to consecutive slots from _Dest and returns the slot
    /// after the last one written; an empty range returns _Dest unchanged.
    /// </summary>
    internal static unsafe ATL.AtlNativeValue* CopyRange(ATL.AtlNativeValue* _First, ATL.AtlNativeValue* _Last, ATL.AtlNativeValue* _Dest) {
        ATL.AtlNativeValue* source;
        ATL.AtlNativeValue* dest = _Dest;
        source = _First;
        if ((nint)_First != (nint)_Last) {
            do {
                AssignAtlValue(dest, source);
                dest = (ATL.AtlNativeValue*)((nint)dest + 4);
                source = (ATL.AtlNativeValue*)((nint)source + 4);
            } while ((nint)source != (nint)_Last);
        }
        return dest;
    }
    /// <summary>
    /// Copy-constructs [_First, _Last) into the slots starting at _Ptr using the allocator at
    /// offset 12 of the vector, and returns whatever CopyConstructRange returns.
    /// </summary>
    internal static unsafe ATL.AtlNativeValue* InsertAtPointer(std.PointerVector* vector, ATL.AtlNativeValue* _First, ATL.AtlNativeValue* _Last, ATL.AtlNativeValue* _Ptr) {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return CopyConstructRange(_First, _Last, _Ptr, (std.NativeCodecFacet*)((nint)vector + 12), tag);
    }
    internal static unsafe CRuntimeClass* GetDrawTileRuntimeClass() {
        return GetTileModelRuntimeClass();
    }
    internal static unsafe void ResetDrawTile(CDrawTile* tile) {
        ResetTileModel((CTileModel*)tile);
    }
    /// <summary>
    /// These four checks report that tiling is possible in every case, without looking at the tile.
    /// </summary>
    internal static unsafe int CanTileAllHorizontal(CTileAll* tile) {
        return 1;
    }
    internal static unsafe int CanTileAllVertical(CTileAll* tile) {
        return 1;
    }
    internal static unsafe int CanTile1Horizontal(CTile1* tile) {
        return 1;
    }
    internal static unsafe int CanTile1Vertical(CTile1* tile) {
        return 1;
    }
}
