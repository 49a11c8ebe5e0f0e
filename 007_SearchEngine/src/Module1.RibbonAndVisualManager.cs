/*
 * Gives typed access to native MFC and Win32 objects by reading and writing 32-bit fields at fixed
 * byte offsets from the pointers passed in, then forwards to Win32 calls or other Module1 helpers.
 * Callers hand in live object pointers; nothing here keeps its own state, though IsClipped reads
 * the class-level nClipPos and nEndPos. The helpers cover appending to a pointer vector,
 * bounds-checked array access, the background-image dialog's data exchange and enabling,
 * image-style visual-manager colours and drawing, ribbon element property getters, rect and GDI
 * helpers, and resetting and serializing point and long arrays in chunks.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Appends one 4-byte pointer to a vector whose first, last and end-of-capacity addresses sit
    /// at offsets 0, 4 and 8. When _Val points into the vector's own live elements, it saves the
    /// element as an index before growing, because ReserveSpreadCapacity may move the buffer. For
    /// example, with first at 0x1000 and _Val at 0x1008 the index is 2, and after a move to 0x2000
    /// the source becomes 0x2008.
    /// </summary>
    internal static unsafe void PushBackSpread2(SpreadVector* a, CSpread** _Val)
    {
        uint x = *(uint*)((byte*)a + 4);
        // True only when _Val lies in [first, last), meaning the value to append is already an
        // element of this vector.
        if ((nuint)_Val < x && *(uint*)a <= (nuint)_Val)
        {
            // Byte distance shifted right by 2 turns the address into an element index, since each
            // slot is 4 bytes.
            nint index = ((nint)_Val - *(int*)a) >> 2;
            // last equal to end-of-capacity means no free slot, so one more slot is reserved
            // before writing.
            if (x == *(uint*)((byte*)a + 8))
            {
                ReserveSpreadCapacity(a, 1u);
            }
            // The source address is rebuilt from the current first pointer, which reserve may have
            // changed.
            CSpread** src = (CSpread**)(index * 4 + *(int*)a);
            // Writes go to the slot at the old last address, which is then advanced by 4 bytes.
            CSpread** dest = (CSpread**)(*(int*)((byte*)a + 4));
            if (dest != null)
            {
                *(int*)dest = *(int*)src;
            }
            *(int*)((byte*)a + 4) = *(int*)((byte*)a + 4) + 4;
        }
        else
        {
            // _Val is outside the buffer here, so reading it after a reserve still sees the right
            // value and no index is needed.
            if (x == *(uint*)((byte*)a + 8))
            {
                ReserveSpreadCapacity(a, 1u);
            }
            CSpread** dest2 = (CSpread**)(*(int*)((byte*)a + 4));
            if (dest2 != null)
            {
                *(int*)dest2 = *(int*)_Val;
            }
            *(int*)((byte*)a + 4) = *(int*)((byte*)a + 4) + 4;
        }
    }

    /// <summary>
    /// Frees the whole block at _Ptr and ignores both the owner and the element count.
    /// </summary>
    internal static unsafe void FreeSpreadBuffer(NativeErrorCategory* a, CSpread** _Ptr, uint __unnamed001)
    {
        @delete((void*)_Ptr);
    }

    /// <summary>
    /// The element count is kept at offset 8.
    /// </summary>
    internal static unsafe int GetCount(CountedBuffer* a)
    {
        return *(int*)((byte*)a + 8);
    }

    /// <summary>
    /// The copy length is the element count times 4 bytes. memmove tolerates overlapping ranges,
    /// and the returned pointer is one past the last copied slot: copying 3 elements returns _Ptr +
    /// 12.
    /// </summary>
    internal static unsafe CSpread** CopySpreadRange(SpreadVector* a, CSpread** _First, CSpread** _Last, CSpread** _Ptr)
    {
        uint num = (uint)(((byte*)_Last - (byte*)_First >> 2) * 4);
        return (CSpread**)((byte*)memmove(_Ptr, _First, num) + (int)num);
    }

    /// <summary>
    /// Appends at index equal to the current count and returns that index, so an empty array gives
    /// 0. SetStringAtGrow enlarges the storage as needed.
    /// </summary>
    internal static unsafe int AddString(CStringArray* a, AtlNativeValue* newElement)
    {
        int num = *(int*)((byte*)a + 8);
        SetStringAtGrow(a, num, newElement);
        return num;
    }

    /// <summary>
    /// Gives the address of element nIndex inside the data block at offset 4, with the count at
    /// offset 8. A negative index or one at or past the count goes to AfxThrowInvalidArgException,
    /// and the null return is reached only if that call returns.
    /// </summary>
    internal static unsafe AtlNativeValue* GetStringPtrAt(CStringArray* a, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((byte*)a + 8))
        {
            return (AtlNativeValue*)(nIndex * 4 + *(int*)((byte*)a + 4));
        }

        AfxThrowInvalidArgException();
        return null;
    }

    internal static unsafe int GetStringCount(CStringArray* a)
    {
        return *(int*)((byte*)a + 8);
    }

    /// <summary>
    /// Bit 0 of the flag word at offset 24 is set while loading, so this returns 1 when that bit is
    /// clear. IsLoading returns the bit itself.
    /// </summary>
    internal static unsafe int IsStoring(CArchive* a)
    {
        return ~*(int*)((byte*)a + 24) & 1;
    }

    /// <summary>
    /// Attaches each dialog control ID to the control object embedded at the given offset, then
    /// exchanges the member values. Control IDs 16252, 16257 and 16258 are bound both as controls
    /// and as a text, slider or text value, so the controls are bound first and their values
    /// exchanged afterwards.
    /// </summary>
    internal static unsafe void DoBackgroundDataExchange(CBackgndImageDlg* a, CDataExchange* pDX)
    {
        DDX_Control(pDX, 16247, (CWnd*)((byte*)a + 184));
        DDX_Control(pDX, 16248, (CWnd*)((byte*)a + 2148));
        DDX_Control(pDX, 16249, (CWnd*)((byte*)a + 2380));
        DDX_Control(pDX, 16250, (CWnd*)((byte*)a + 2496));
        DDX_Control(pDX, 16257, (CWnd*)((byte*)a + 2612));
        DDX_Control(pDX, 16252, (CWnd*)((byte*)a + 2728));
        DDX_Control(pDX, 16253, (CWnd*)((byte*)a + 2844));
        DDX_Control(pDX, 16258, (CWnd*)((byte*)a + 2264));
        DDX_Check(pDX, 16255, (int*)((byte*)a + 2968));
        DDX_Text(pDX, 16252, (AtlNativeValue*)((byte*)a + 2960));
        DDX_Slider(pDX, 16257, (int*)((byte*)a + 2972));
        DDX_Text(pDX, 16258, (AtlNativeValue*)((byte*)a + 2976));
    }

    internal static unsafe AFX_MSGMAP* GetBackgroundImageMessageMap(CBackgndImageDlg* a)
    {
        return GetBackgroundImageThisMessageMap();
    }

    /// <summary>
    /// Calls UpdateDialogData with 1 before reading the check value at 2968, so the check reflects
    /// what is on screen. An unchecked box enables the controls at 2844 and 2728. A checked box
    /// disables them and empties the text at 2960, which is bound to the control at 2728. The
    /// preview is redrawn last, after the text is changed.
    /// </summary>
    internal static unsafe void UpdateControlStates(CBackgndImageDlg* a)
    {
        UpdateDialogData((CWnd*)a, 1);
        bool flag = *(int*)((byte*)a + 2968) == 0;
        EnableChildWindow((CWnd*)((byte*)a + 2844), flag ? 1 : 0);
        EnableChildWindow((CWnd*)((byte*)a + 2728), flag ? 1 : 0);
        if (*(int*)((byte*)a + 2968) != 0)
        {
            EmptyString((AtlStringView*)((byte*)a + 2960));
        }
        UpdateBackgroundPreview(a);
    }

    internal static unsafe void RefreshState(CBackgndImageDlg* a)
    {
        UpdateBackgroundPreview(a);
    }

    /// <summary>
    /// A null CDC gives a null handle; otherwise the handle at offset 4 is returned.
    /// </summary>
    internal static unsafe HDC__* GetSafeHdc(CDC* a)
    {
        return (a == null) ? ((HDC__*)null) : ((HDC__*)(*(int*)((byte*)a + 4)));
    }

    /// <summary>
    /// The resource handle is read from offset 12 of the current module state.
    /// </summary>
    internal static unsafe HINSTANCE__* AfxGetResourceHandle()
    {
        return (HINSTANCE__*)(*(int*)((byte*)AfxGetModuleState() + 12));
    }

    internal static unsafe void InvalidateWindowRect(CWnd* a, tagRECT* lpRect, int bErase)
    {
        InvalidateRect(*(int*)((byte*)a + 32), lpRect, bErase);
    }

    internal static unsafe int ShowMessageBox(CWnd* a, char* lpszText, char* lpszCaption, uint nType)
    {
        return ShowWindowMessage(a, lpszText, lpszCaption, nType);
    }

    /// <summary>
    /// Sends message 1029 to the window handle at offset 32, with wParam 1 and the new position as
    /// lParam.
    /// </summary>
    internal static unsafe void SetSliderPosition(CSliderCtrl* a, int nPos)
    {
        SendMessageW(*(int*)((byte*)a + 32), 1029u, 1u, nPos);
    }

    internal static unsafe int GetStyleFlags(CImageStyle* a)
    {
        return 0;
    }

    /// <summary>
    /// Allocates 400 bytes and constructs an image style in place. If the constructor throws,
    /// success stays false and the finally block frees the raw block through the unwind helper. A
    /// null allocation returns null without constructing.
    /// </summary>
    internal static unsafe CObject* CreateImageStyle()
    {
        CImageStyle* ptr = (CImageStyle*)@new(400u);
        bool success = false;
        CImageStyle* result;
        try
        {
            if (ptr != null)
            {
                CImageStyle* ptr2 = ConstructImageStyle(ptr);
                result = ptr2;
                success = true;
            }
            else
            {
                result = null;
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                ___CxxCallUnwindDelDtor(&FreeMemoryBlock, ptr);
            }
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetImageStyleClass()
    {
        return GetImageStyleRuntimeClass();
    }

    /// <summary>
    /// The system colours are refreshed first so that the overrides below are not overwritten. Each
    /// brush is deleted before the new one is attached, so the object never holds two handles at
    /// once. The brush at 312 is built from the colour at 228 after that colour is set, and the
    /// colour at 232 copies it for the brush at 320. The colour at 260 is the one DrawButtonBorder
    /// draws with.
    /// </summary>
    internal static unsafe void InitializeColors(CImageStyle* a)
    {
        UpdateWindowsSystemColors((CMFCVisualManagerWindows*)a);
        *(int*)((byte*)a + 228) = 11911810;
        CImageStyle* ptr = (CImageStyle*)((byte*)a + 312);
        DeleteGdiObject((CGdiObject*)ptr);
        uint cr = (uint)(*(int*)((byte*)a + 228));
        AttachGdiObject((CGdiObject*)ptr, CreateSolidBrush(cr));
        *(int*)((byte*)a + 232) = *(int*)((byte*)a + 228);
        CImageStyle* ptr2 = (CImageStyle*)((byte*)a + 320);
        DeleteGdiObject((CGdiObject*)ptr2);
        uint cr2 = (uint)(*(int*)((byte*)a + 232));
        AttachGdiObject((CGdiObject*)ptr2, CreateSolidBrush(cr2));
        *(int*)((byte*)a + 260) = 11899933;
    }

    /// <summary>
    /// Delegates to the shared tab background fill with both trailing flags set to 0.
    /// </summary>
    internal static unsafe void DrawTabFrame(CImageStyle* a, CDC* pDC, CRect rect, CMFCBaseTabCtrl* pTabWnd)
    {
        FillTabBackground(a, pDC, rect, (CWnd*)pTabWnd, 0, 0);
    }

    internal static unsafe void DrawGripper(CImageStyle* a, CDC* pDC, CRect rectGripper, int bHorz, CPane* pBar)
    {
    }

    /// <summary>
    /// Draws a border only when one of the button fields at 160 or 168 is nonzero. Passing the
    /// colour at 260 for both the top-left and the bottom-right edges gives a flat, single-colour
    /// frame.
    /// </summary>
    internal static unsafe void DrawButtonBorder(CImageStyle* a, CDC* pDC, CRect* rect, CMFCButton* pButton, uint uiState, CMFCBaseTabCtrl* pWndTab)
    {
        if (*(int*)((byte*)pButton + 160) != 0 || *(int*)((byte*)pButton + 168) != 0)
        {
            uint cr = (uint)(*(int*)((byte*)a + 260));
            Draw3dRectangle(pDC, (tagRECT*)rect, cr, cr);
        }
    }

    /// <summary>
    /// Only panes whose runtime class matches GetPaneRuntimeClass get the base-class border; any
    /// other bar is left undrawn.
    /// </summary>
    internal static unsafe void DrawBarBorder(CImageStyle* a, CDC* pDC, CPane* pBar, CRect rect, int bIsHoriz)
    {
        if (IsObjectKindOf((CObject*)pBar, GetPaneRuntimeClass()) != 0)
        {
            DrawBaseBarBorder((CMFCVisualManagerWindows*)a, pDC, (CBasePane*)pBar, rect, bIsHoriz);
        }
    }

    /// <summary>
    /// The base separator is drawn only when the pane's field at 128 is nonzero.
    /// </summary>
    internal static unsafe void DrawPaneSeparator(CImageStyle* a, CDC* pDC, CPane* pBar, CRect* rect)
    {
        if (*(int*)((byte*)pBar + 128) != 0)
        {
            DrawBasePaneSeparator((CMFCVisualManagerWindows*)a, pDC, (CBasePane*)pBar, rect);
        }
    }

    /// <summary>
    /// Returns the same ButtonStateColor value for every button and state.
    /// </summary>
    internal static unsafe uint GetButtonStateColor(CImageStyle* a, CMFCToolBarButton* pButton, CMFCVisualManager.AFX_BUTTON_STATE state)
    {
        return ButtonStateColor;
    }

    /// <summary>
    /// Reads the int at offset 192, the same field that GetPanelMenuOffset returns.
    /// </summary>
    internal static unsafe int GetFrameThickness(CMFCVisualManager* a)
    {
        return *(int*)((byte*)a + 192);
    }

    /// <summary>
    /// The field at 372 is read here, and also tested by IsNotDocked and HasDockingFrame.
    /// </summary>
    internal static unsafe int GetRibbonMargin(CMFCVisualManagerWindows* a)
    {
        return *(int*)((byte*)a + 372);
    }

    /// <summary>
    /// This and the getters below it return fixed values and ignore their arguments, so their
    /// answers never depend on the object.
    /// </summary>
    internal static unsafe int IsFlatMode(CMFCVisualManager* a)
    {
        return 1;
    }

    internal static unsafe int GetCornerStyle(CMFCVisualManager* a)
    {
        return 2;
    }

    /// <summary>
    /// Fills the CRect fields in left, top, right, bottom order with 2, 1, 0, 2, and returns b so
    /// the call can be chained.
    /// </summary>
    internal static unsafe CRect* GetDefaultMargins(CMFCVisualManager* a, CRect* b)
    {
        *(int*)b = 2;
        *(int*)((byte*)b + 4) = 1;
        *(int*)((byte*)b + 8) = 0;
        *(int*)((byte*)b + 12) = 2;
        return b;
    }

    /// <summary>
    /// Returns the opposite of whether the field at 372 is nonzero: 0 there gives 1.
    /// </summary>
    internal static unsafe int IsNotDocked(CMFCVisualManagerWindows* a)
    {
        return (*(int*)((byte*)a + 372) != 0) ? 0 : 1;
    }

    internal static unsafe int GetOfficeXPStyle(CMFCVisualManagerOfficeXP* a)
    {
        return 3;
    }

    internal static unsafe int HasGradientFill(CMFCVisualManager* a)
    {
        return 0;
    }

    internal static unsafe int GetPanelMenuOffset(CMFCVisualManager* a, CMFCRibbonPanelMenu* b)
    {
        return *(int*)((byte*)a + 192);
    }

    internal static unsafe int ShouldDrawShadow(CMFCVisualManager* a)
    {
        return 0;
    }

    internal static unsafe int UseLargeIcons(CMFCVisualManager* a)
    {
        return 0;
    }

    internal static unsafe int IsGlassEnabled(CMFCVisualManager* a)
    {
        return 0;
    }

    internal static unsafe AFX_SMARTDOCK_THEME GetSmartDockTheme(CMFCVisualManager* a)
    {
        return AFX_SMARTDOCK_THEME.AFX_SDT_VS2005;
    }

    internal static unsafe int IsTabOverlapEnabled(CMFCVisualManager* a)
    {
        return 0;
    }

    internal static unsafe int GetNoFocusIndex(CMFCVisualManager* a)
    {
        return -1;
    }

    internal static unsafe int GetNoSelectionIndex(CMFCVisualManager* a)
    {
        return -1;
    }

    internal static unsafe int IsTabBarVisible(CMFCVisualManager* a, CMFCBaseTabCtrl* b)
    {
        return 0;
    }

    internal static unsafe uint GetTabInactiveColor(CMFCVisualManager* a, CMFCBaseTabCtrl* b, int c, int d)
    {
        // All 32 bits set.
        return 4294967295u;
    }

    internal static unsafe int IsCaptionBarVisible(CMFCVisualManagerWindows* a)
    {
        // Normalizes the field at 64 to 0 or 1.
        return (*(int*)((byte*)a + 64) == 0) ? 0 : 1;
    }

    internal static unsafe int IsHighlightEnabled(CMFCVisualManager* a)
    {
        return 0;
    }

    internal static unsafe uint GetOfficeXPAccentColor(CMFCVisualManagerOfficeXP* a)
    {
        return (uint)(*(int*)((byte*)a + 228));
    }

    internal static unsafe int IsToolbarCustomizable(CMFCVisualManager* a, CMFCToolBar* b)
    {
        return 0;
    }

    internal static unsafe uint GetDefaultColor(CMFCVisualManager* a)
    {
        return 4294967295u;
    }

    internal static unsafe int IsTextShadowEnabled(CMFCVisualManager* a)
    {
        return 0;
    }

    /// <summary>
    /// 1 when either the field at 372 or the one at 72 is nonzero.
    /// </summary>
    internal static unsafe int HasDockingFrame(CMFCVisualManagerWindows* a)
    {
        return (*(int*)((byte*)a + 372) != 0 || *(int*)((byte*)a + 72) != 0) ? 1 : 0;
    }

    internal static unsafe int HasBackground(CMFCVisualManagerWindows* a)
    {
        // Tests the field at offset 4 and normalizes it to 0 or 1.
        return (*(int*)((byte*)a + 4) != 0) ? 1 : 0;
    }

    internal static unsafe tagRECT* AsNativeRect(CRect* a)
    {
        // CRect and tagRECT share the same four-int layout, so a plain pointer cast is enough to
        // pass it to Win32 rectangle calls.
        return (tagRECT*)a;
    }

    internal static unsafe CPoint* InitPoint(CPoint* a, int initX, int initY)
    {
        *(int*)a = initX;
        *(int*)((byte*)a + 4) = initY;
        return a;
    }

    internal static unsafe int GetDeviceCapsValue(CDC* a, int nIndex)
    {
        return GetDeviceCaps(*(int*)((byte*)a + 8), nIndex);
    }

    /// <summary>
    /// The resource ID is cut to 16 bits and used both to find the module holding resource type 2
    /// and as the name passed to LoadBitmapW. The loaded handle is attached to the CBitmap.
    /// </summary>
    internal static unsafe int LoadBitmapFromResource(CBitmap* a, uint nIDResource)
    {
        ushort num = (ushort)nIDResource;
        return AttachGdiObject((CGdiObject*)a, LoadBitmapW(AfxFindResourceHandle(num, 2), num));
    }

    internal static unsafe HINSTANCE__* AfxGetInstanceHandle()
    {
        // The instance handle sits at offset 8 of the module state, next to the resource handle at
        // 12.
        return (HINSTANCE__*)(*(int*)((byte*)AfxGetModuleState() + 8));
    }

    internal static unsafe CSize* InitSize(CSize* a, int initCX, int initCY)
    {
        *(int*)a = initCX;
        *(int*)((byte*)a + 4) = initCY;
        return a;
    }

    internal static unsafe int GetObject(void* h, int c, void* pv)
    {
        return GetObjectW(h, c, pv);
    }

    internal static unsafe void* GetSafeGdiHandle(CGdiObject* a)
    {
        // A null wrapper gives a null handle instead of reading offset 4.
        return (a == null) ? ((void*)null) : ((void*)(*(int*)((byte*)a + 4)));
    }

    internal static unsafe void FillRectWithBrush(CDC* a, tagRECT* lpRect, CBrush* pBrush)
    {
        // A null brush is passed on as a null HBRUSH; otherwise the brush handle at offset 4 is
        // used, together with the device context at offset 4.
        FillRect(*(int*)((byte*)a + 4), lpRect, (pBrush == null) ? ((HBRUSH__*)null) : ((HBRUSH__*)(*(int*)((byte*)pBrush + 4))));
    }

    /// <summary>
    /// Inflating by negated amounts shrinks every side: (0,0,10,10) deflated by 2,3 becomes
    /// (2,3,8,7).
    /// </summary>
    internal static unsafe void DeflateRectBy(CRect* a, int x, int y)
    {
        InflateRect((tagRECT*)a, -x, -y);
    }

    internal static unsafe int CreateRectRegion(RegionHandle* a, tagRECT* lpRect)
    {
        // Creates the region from the rectangle and attaches the new handle to the wrapper; the
        // result is AttachGdiObject's return value.
        return AttachGdiObject((CGdiObject*)a, CreateRectRgnIndirect(lpRect));
    }

    internal static unsafe int CreateSolidColorBrush(CBrush* a, uint crColor)
    {
        return AttachGdiObject((CGdiObject*)a, CreateSolidBrush(crColor));
    }

    internal static unsafe CSize* ResetSize(CSize* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        return a;
    }

    internal static unsafe AtlNativeValue* GetColourValuePtr(CRefColour* a)
    {
        // Returns the address of the value embedded at offset 4, not a copy of it.
        return (AtlNativeValue*)((byte*)a + 4);
    }

    internal static unsafe void CopyColourTable(CAppColourTable* a, CColourTable* ct)
    {
        AssignColourTable((CColourTable*)a, ct);
    }

    internal static unsafe void RegisterShutdownHandler()
    {
        // Queues ReleaseStaticResources to run at module exit; each call queues it once more.
        _atexit_m(&ReleaseStaticResources);
    }

    /// <summary>
    /// Same append pattern as AddString: the new object goes at index equal to the old count, and
    /// that index is returned.
    /// </summary>
    internal static unsafe int AddObject(CObArray* a, CObject* newElement)
    {
        int num = *(int*)((byte*)a + 8);
        SetObjectAtGrow(a, num, newElement);
        return num;
    }

    internal static unsafe AtlNativeValue* GetBitmapHandlePtr(CBitmapTableEntry* a)
    {
        return (AtlNativeValue*)((byte*)a + 16);
    }

    internal static unsafe void RegisterModuleShutdown()
    {
        // Queues ReleaseModuleResources for module exit.
        _atexit_m(&ReleaseModuleResources);
    }

    internal static unsafe int GetLength(HeaderBuffer* a)
    {
        return *(int*)((byte*)a + 8);
    }

    internal static unsafe void ResetDropDownList(AQHelpSearchDropDownList* a)
    {
        ResetDropDownListBox((CMFCDropDownListBox*)a);
    }

    internal static unsafe CRuntimeClass* GetDropDownListClass()
    {
        return GetDropDownListRuntimeClass();
    }

    /// <summary>
    /// Same guarded construction as CreateImageStyle, using a 508-byte block. A throwing
    /// constructor frees the block, and a null allocation returns null.
    /// </summary>
    internal static unsafe CObject* CreateSearchComboBox()
    {
        CAQHelpSearchComboBox* ptr = (CAQHelpSearchComboBox*)@new(508u);
        bool success = false;
        CAQHelpSearchComboBox* result;
        try
        {
            if (ptr != null)
            {
                CAQHelpSearchComboBox* ptr2 = ConstructSearchComboBox(ptr);
                result = ptr2;
                success = true;
            }
            else
            {
                result = null;
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                ___CxxCallUnwindDelDtor(&FreeMemoryBlock, ptr);
            }
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetSearchComboBoxClass()
    {
        return GetSearchComboBoxRuntimeClass();
    }

    internal static unsafe int ShouldCloseOnClick(CMFCPopupMenu* a)
    {
        return 0;
    }

    internal static unsafe int IsListEmpty(CMFCDropDownListBox* a)
    {
        // The list is reported empty when the count field at 4312 is zero.
        return (*(int*)((byte*)a + 4312) == 0) ? 1 : 0;
    }

    internal static unsafe int IsMenuDisplayed(CMFCPopupMenu* a)
    {
        return 0;
    }

    internal static unsafe int IsSubmenuOpen(CMFCPopupMenu* a)
    {
        // 1 only when the field at 3816 is nonzero and the field at 3864 is zero.
        return (*(int*)((byte*)a + 3816) != 0 && *(int*)((byte*)a + 3864) == 0) ? 1 : 0;
    }

    internal static unsafe CMFCPopupMenuBar* GetMenuBar(CMFCPopupMenu* a)
    {
        // The menu bar is embedded at offset 332, so the returned pointer lives only as long as
        // the popup menu.
        return (CMFCPopupMenuBar*)((byte*)a + 332);
    }

    internal static unsafe int GetEditMarginLeft(CMFCRibbonEdit* a)
    {
        return *(int*)((byte*)a + 368);
    }

    internal static unsafe int GetEditMarginTop(CMFCRibbonEdit* a)
    {
        return *(int*)((byte*)a + 364);
    }

    internal static unsafe int GetEditMaxLength(CMFCRibbonEdit* a)
    {
        return *(int*)((byte*)a + 384);
    }

    internal static unsafe int GetButtonIconIndex(CMFCRibbonButton* a)
    {
        return *(int*)((byte*)a + 188);
    }

    internal static unsafe int IsButtonEnabled(CMFCRibbonButton* a)
    {
        return 1;
    }

    internal static unsafe int IsButtonVisible(CMFCRibbonButton* a)
    {
        return 1;
    }

    internal static unsafe int GetButtonImageIndex(CMFCRibbonButton* a)
    {
        return *(int*)((byte*)a + 292);
    }

    internal static unsafe int IsButtonChecked(CMFCRibbonButton* a)
    {
        return 0;
    }

    internal static unsafe int IsButtonDefault(CMFCRibbonButton* a)
    {
        return 0;
    }

    internal static unsafe int GetElementHitCode(CMFCRibbonBaseElement* a, uint b)
    {
        return 0;
    }

    internal static unsafe void OnElementResize(CMFCRibbonBaseElement* a, int b)
    {
    }

    internal static unsafe void OnElementMove(CMFCRibbonBaseElement* a, CPoint b)
    {
    }

    internal static unsafe int IsElementSelected(CMFCRibbonBaseElement* a)
    {
        return 0;
    }

    internal static unsafe void OnAddToPanelMenu(CMFCRibbonBaseElement* a, CMFCRibbonPanelMenuBar* b, CMFCRibbonBaseElement* c)
    {
    }

    internal static unsafe int IsElementEnabled(CMFCRibbonBaseElement* a)
    {
        // Inverts the field at 40: zero means enabled.
        return (*(int*)((byte*)a + 40) == 0) ? 1 : 0;
    }

    internal static unsafe int CanHandleKey(CMFCRibbonBaseElement* a, uint b)
    {
        return 0;
    }

    internal static unsafe uint GetElementId(CMFCRibbonBaseElement* a)
    {
        // Reads the same offset 72 that GetElementCommandId returns.
        return (uint)(*(int*)((byte*)a + 72));
    }

    internal static unsafe int IsElementFocusable(CMFCRibbonBaseElement* a)
    {
        return 1;
    }

    internal static unsafe void OnElementFocus(CMFCRibbonBaseElement* a)
    {
    }

    internal static unsafe int IsElementDragging(CMFCRibbonBaseElement* a)
    {
        return 0;
    }

    internal static unsafe int IsComboDropped(CMFCRibbonComboBox* a)
    {
        return 0;
    }

    internal static unsafe int GetEditCaretPos(CMFCRibbonEdit* a)
    {
        return *(int*)((byte*)a + 388);
    }

    internal static unsafe int IsElementDisabled(CMFCRibbonBaseElement* a)
    {
        return 0;
    }

    internal static unsafe int TryGetElementValue(CMFCRibbonBaseElement* a, int* b)
    {
        return 0;
    }

    internal static unsafe uint GetElementCommandId(CMFCRibbonBaseElement* a)
    {
        return (uint)(*(int*)((byte*)a + 72));
    }

    internal static unsafe int IsElementGrouped(CMFCRibbonBaseElement* a)
    {
        return 0;
    }

    internal static unsafe int IsComboEditable(CMFCRibbonComboBox* a)
    {
        return 1;
    }

    internal static unsafe int IsElementVisible(CMFCRibbonBaseElement* a)
    {
        return 1;
    }

    internal static unsafe int IsElementCollapsed(CMFCRibbonBaseElement* a)
    {
        return 0;
    }

    internal static unsafe int IsEditEnabled(CMFCRibbonEdit* a)
    {
        return 1;
    }

    internal static unsafe int IsButtonNotEmpty(CMFCRibbonButton* a)
    {
        // Nonzero when the string embedded at offset 4 is not empty.
        return (!IsStringEmpty((AtlStringView*)((byte*)a + 4))) ? 1 : 0;
    }

    internal static unsafe int IsEditMultiline(CMFCRibbonEdit* a)
    {
        return 0;
    }

    internal static unsafe int IsButtonHotTracked(CMFCRibbonButton* a)
    {
        // Hot-tracked when the field at 148 is set, or when the field at 232 is non-negative while
        // the one at 228 is negative.
        return (*(int*)((byte*)a + 148) != 0 || (*(int*)((byte*)a + 232) >= 0 && *(int*)((byte*)a + 228) < 0)) ? 1 : 0;
    }

    internal static unsafe int GetElementLeft(CMFCRibbonBaseElement* a)
    {
        return *(int*)((byte*)a + 124);
    }

    internal static unsafe int GetElementTop(CMFCRibbonBaseElement* a)
    {
        return *(int*)((byte*)a + 116);
    }

    internal static unsafe int GetElementX(CMFCRibbonBaseElement* a)
    {
        return *(int*)((byte*)a + 112);
    }

    internal static unsafe int HasEditContent(CMFCRibbonEdit* a)
    {
        // 1 when either the field at 108 or the caret position at 388 is nonzero.
        return (*(int*)((byte*)a + 108) != 0 || *(int*)((byte*)a + 388) != 0) ? 1 : 0;
    }

    internal static unsafe CWnd* GetParentCWnd(CWnd* a)
    {
        // Gets the parent of the window handle at offset 32 and maps it back to a CWnd wrapper.
        return FromWindowHandle(GetParent(*(int*)((byte*)a + 32)));
    }

    internal static unsafe CWnd* GetOwnerOrParentWnd(CWnd* a)
    {
        uint num = *(uint*)((byte*)a + 84);
        // A nonzero owner handle at offset 84 is used first; zero falls back to the window's
        // parent.
        return (num == 0) ? FromWindowHandle(GetParent(*(int*)((byte*)a + 32))) : FromWindowHandle(num);
    }

    internal static unsafe int IsEmptyRect(CRect* a)
    {
        return IsRectEmpty((tagRECT*)a);
    }

    internal static unsafe int GetElementWidth(CMFCRibbonBaseElement* a)
    {
        return *(int*)((byte*)a + 120);
    }

    internal static unsafe int GetElementHeight(CMFCRibbonBaseElement* a)
    {
        return *(int*)((byte*)a + 132);
    }

    internal static unsafe int ContainsPoint(CRect* a, tagPOINT point)
    {
        return PtInRect((tagRECT*)a, point);
    }

    internal static unsafe int GetListCount(CStringList* a)
    {
        return *(int*)((byte*)a + 12);
    }

    internal static unsafe int PostWindowMessage(CWnd* a, uint message, uint wParam, int lParam)
    {
        return PostMessageW(*(int*)((byte*)a + 32), message, wParam, lParam);
    }

    internal static unsafe int SendWindowMessage(CWnd* a, uint message, uint wParam, int lParam)
    {
        return SendMessageW(*(int*)((byte*)a + 32), message, wParam, lParam);
    }

    internal static unsafe AFX_MSGMAP* GetRibbonEditMessageMap(CAQRibbonEditCtrl* a)
    {
        return GetRibbonEditThisMessageMap();
    }

    internal static unsafe void ResetRibbonEdit(CAQRibbonEditCtrl* a)
    {
        // Sends message 1091 with lParam 16777215 to the edit control's handle, then lets default
        // processing run for the current message.
        SendMessageW(*(int*)((byte*)a + 32), 1091u, 0u, 16777215);
        CallDefault((CWnd*)a);
    }

    internal static unsafe int RedrawWindowRegion(CWnd* a, tagRECT* lpRectUpdate, RegionHandle* prgnUpdate, uint flags)
    {
        return RedrawWindow(*(int*)((byte*)a + 32), lpRectUpdate, (prgnUpdate == null) ? ((HRGN__*)null) : ((HRGN__*)(*(int*)((byte*)prgnUpdate + 4))), flags);
    }

    internal static unsafe void NotifyWindowChange(CWnd* a, CWnd* pNewWnd)
    {
        CallDefault(a);
    }

    /// <summary>
    /// The base part is assigned first, then the floats at 4, 8, 24 and 28 and the doubles at 16
    /// and 32; bytes 12 to 15 are not copied. Returns a so assignments can be chained.
    /// </summary>
    internal static unsafe CLtGeneral* CopyLtGeneral(CLtGeneral* a, CLtGeneral* b)
    {
        AssignLtBase((CLtBase*)a, (CLtBase*)b);
        *(float*)((byte*)a + 4) = *(float*)((byte*)b + 4);
        *(float*)((byte*)a + 8) = *(float*)((byte*)b + 8);
        *(double*)((byte*)a + 16) = *(double*)((byte*)b + 16);
        *(float*)((byte*)a + 24) = *(float*)((byte*)b + 24);
        *(float*)((byte*)a + 28) = *(float*)((byte*)b + 28);
        *(double*)((byte*)a + 32) = *(double*)((byte*)b + 32);
        return a;
    }

    internal static unsafe void SetPaneWidth(CArtDOPane* a, int b)
    {
        *(int*)((byte*)a + 132) = b;
    }

    internal static unsafe void SetPaneHeight(CArtDOPane* a, int bFrom)
    {
        *(int*)((byte*)a + 148) = bFrom;
    }

    internal static unsafe void ReleaseDrawState(CDrawContext* a)
    {
        // Destroys the object embedded at offset 8; the context itself is not freed.
        DestroyLtGeneral((CLtGeneral*)((byte*)a + 8));
    }

    internal static unsafe void ReleasePaintState(CPaintContext* a)
    {
        DestroyLtGeneral((CLtGeneral*)((byte*)a + 8));
    }

    internal static unsafe CWaitCursor* InitWaitCursor(CWaitCursor* a)
    {
        // Starts the wait cursor through the pointer at offset 4 of the module state and returns a
        // unchanged. No matching end call is made here.
        BeginAppWaitCursor(*(int*)((byte*)AfxGetModuleState() + 4));
        return a;
    }

    internal static unsafe void FrameRectWithBrush(CDC* a, tagRECT* lpRect, CBrush* pBrush)
    {
        // Like FillRectWithBrush, but only draws the brush outline around the rectangle.
        FrameRect(*(int*)((byte*)a + 4), lpRect, (pBrush == null) ? ((HBRUSH__*)null) : ((HBRUSH__*)(*(int*)((byte*)pBrush + 4))));
    }

    internal static unsafe void OffsetRectBy(CRect* a, int x, int y)
    {
        OffsetRect((tagRECT*)a, x, y);
    }

    internal static unsafe void SetRectBounds2(CRect* a, int x1, int y1, int x2, int y2)
    {
        SetRect((tagRECT*)a, x1, y1, x2, y2);
    }

    /// <summary>
    /// Width is right minus left and height is bottom minus top: (10,20,50,80) gives 40 by 60.
    /// </summary>
    internal static unsafe CSize* GetRectSize(CRect* a, CSize* b)
    {
        *(int*)b = *(int*)((byte*)a + 8) - *(int*)a;
        *(int*)((byte*)b + 4) = *(int*)((byte*)a + 12) - *(int*)((byte*)a + 4);
        return b;
    }

    internal static unsafe void InflateRectBy(CRect* a, int x, int y)
    {
        InflateRect((tagRECT*)a, x, y);
    }

    internal static unsafe void InvalidateWindow(CWnd* a, int bErase)
    {
        // A null rectangle invalidates the whole client area.
        InvalidateRect(*(int*)((byte*)a + 32), null, bErase);
    }

    internal static unsafe int GetRichTextFlags(CKRichText* a)
    {
        return *(int*)((byte*)a + 36);
    }

    internal static unsafe float GetCharSpacing(CCharAttributes* a, int wantAbs)
    {
        // The flag at 36 records which form the stored spacing at 40 is in. When the requested
        // form matches, the value is returned as stored. Otherwise it is divided or multiplied by
        // the scale at 16. For example, a stored 4.0 with the flag set, a scale of 2.0 and wantAbs
        // 0 gives 2.0.
        return ((wantAbs == 0) == (*(int*)((byte*)a + 36) == 0)) ? (*(float*)((byte*)a + 40)) : ((wantAbs == 0) ? (*(float*)((byte*)a + 40) / (*(float*)((byte*)a + 16))) : (*(float*)((byte*)a + 40) * (*(float*)((byte*)a + 16))));
    }

    internal static unsafe ushort GetCharFlags(CCharAttributes* a)
    {
        return *(ushort*)((byte*)a + 30);
    }

    internal static unsafe float GetCharWidth(CCharAttributes* a)
    {
        // With the field at 32 set, the width is the value at 20 divided by the int at 4.
        // Otherwise that value is first scaled by the float at 16: 12 times 1.5 divided by 3 gives
        // 6.
        return (*(int*)((byte*)a + 32) != 0) ? (*(float*)((byte*)a + 20) / (float)(*(int*)((byte*)a + 4))) : (*(float*)((byte*)a + 20) * (*(float*)((byte*)a + 16)) / (float)(*(int*)((byte*)a + 4)));
    }

    /// <summary>
    /// Renders at logPos and then at the line's last position, which is the count at 52 minus 1.
    /// The max with 0 keeps an empty line at position 0 instead of -1.
    /// </summary>
    internal static unsafe void RenderLineEdges(CAtCompositor* a, CAtLine* pLine, int logPos, int nClipPos, int bWordWrap, CRect SelBBox)
    {
        RenderLinePosition(a, pLine, logPos, nClipPos, bWordWrap, SelBBox);
        int num = *(int*)((byte*)pLine + 52) - 1;
        int logPos2 = (0 <= num) ? num : 0;
        RenderLinePosition(a, pLine, logPos2, nClipPos, bWordWrap, SelBBox);
    }

    internal static unsafe void RenderLineRange(CAtCompositor* a, CAtLine* pLine, int logPos, int nClipPos, int bWordWrap, CRect SelBBox)
    {
        // Renders the starting position first, then the rest of the line.
        RenderLinePosition(a, pLine, logPos, nClipPos, bWordWrap, SelBBox);
        RenderLineTail(a, pLine, nClipPos, bWordWrap, SelBBox);
    }

    internal static unsafe void ClearLineArray(CAtLine* a)
    {
        // The line's long array is embedded at offset 72.
        CArrayLong* a2 = (CArrayLong*)((byte*)a + 72);
        ClearLongValues((ArrowHead*)a2);
    }

    internal static unsafe void ClearPointArray(CArrayPoint* a)
    {
        ClearPointValues((ListHolder*)a);
    }

    internal static unsafe void ClearLongArray(CArrayLong* a)
    {
        ClearLongValues((ArrowHead*)a);
    }

    internal static unsafe int IsClipped(CAtCompositor* a)
    {
        // 1 only when the clip position lies strictly between 0 and nEndPos.
        return (nClipPos < nEndPos && nClipPos > 0) ? 1 : 0;
    }

    internal static unsafe int GetPointCount(ListHolder* a)
    {
        return *(int*)((byte*)a + 28);
    }

    internal static unsafe void ResetPointArray(ListHolder* a)
    {
        // Frees the buffer at offset 4 if there is one, and zeroes the pointer so a later reset
        // does not free it again. The size at 8, the field at 12 and the counts at 24 and 28 are
        // then cleared.
        uint num = *(uint*)((byte*)a + 4);
        if (num != 0)
        {
            FreeArray(num);
            *(int*)((byte*)a + 4) = 0;
        }
        *(int*)((byte*)a + 12) = 0;
        *(int*)((byte*)a + 8) = 0;
        *(int*)((byte*)a + 24) = 0;
        *(int*)((byte*)a + 28) = 0;
    }

    internal static unsafe int* GetIntAt2(ArrayBase* a, int nIndex)
    {
        // Same bounds check as GetStringPtrAt, over 4-byte ints.
        if (nIndex >= 0 && nIndex < *(int*)((byte*)a + 8))
        {
            return (int*)(nIndex * 4 + *(int*)((byte*)a + 4));
        }

        AfxThrowInvalidArgException();
        return null;
    }

    internal static unsafe void ResetPointBuffer(ObjectArrayBase* a)
    {
        // Like ResetPointArray, but only the buffer, size and field at 12 are reset.
        uint num = *(uint*)((byte*)a + 4);
        if (num != 0)
        {
            FreeArray(num);
            *(int*)((byte*)a + 4) = 0;
        }
        *(int*)((byte*)a + 12) = 0;
        *(int*)((byte*)a + 8) = 0;
    }

    internal static unsafe void SerializePointBuffer(ObjectArrayBase* a, CArchive* b)
    {
        // When storing, the element count is written first. When loading, the count is read and
        // the array is resized before the buffer pointer and size are read for SerializePoints, so
        // the points land in storage big enough to hold them.
        if ((*(int*)((byte*)b + 24) & 1) == 0)
        {
            WriteArchiveCount(b, (uint)(*(int*)((byte*)a + 8)));
        }
        else
        {
            uint num = ReadArchiveCount(b);
            SetArraySize(a, (int)num, -1);
        }
        SerializePoints(b, (CPoint*)(*(int*)((byte*)a + 4)), *(int*)((byte*)a + 8));
    }

    internal static unsafe void WriteRawPoints(ListHolder* a, void* p, int n)
    {
    }

    internal static unsafe void SerializePointArray(ListHolder* a, CArchive* ar)
    {
        SerializePointArrayBase(a, ar);
    }

    internal static unsafe void WriteRawLongs(ArrowHead* a, void* p, int n)
    {
    }

    internal static unsafe void SerializeLongArray(ArrowHead* a, CArchive* ar)
    {
        SerializeLongArrayBase(a, ar);
    }

    internal static unsafe void SetPointSize(ListHolder* a, int sz)
    {
        // Resizes the array and then records sz at offset 24; GetPointCount reads a different
        // field, at 28.
        SetArraySize((ObjectArrayBase*)a, sz, -1);
        *(int*)((byte*)a + 24) = sz;
    }

    internal static unsafe void SerializePoints(CArchive* ar, CPoint* pElements, int nCount)
    {
        // A null buffer is rejected only when there is something to copy, so a zero count with a
        // null pointer passes.
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }

        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            uint num = (uint)nCount;
            CPoint* ptr = pElements;
            if (num > 0)
            {
                do
                {
                    // Each chunk holds at most 268435455 points; at 8 bytes a point that is
                    // 2147483640 bytes, which still fits in the int used to advance the pointer.
                    uint num2 = (num >= 268435455) ? 268435455u : num;
                    WriteArchiveData(ar, ptr, num2 * 8);
                    num -= num2;
                    ptr = (CPoint*)((byte*)ptr + (int)(num2 * 8));
                }
                while (num > 0);
            }
        }
        else
        {
            uint num3 = (uint)nCount;
            CPoint* ptr2 = pElements;
            while (num3 > 0)
            {
                uint chunk = (num3 >= 268435455) ? 268435455u : num3;
                uint num4 = chunk * 8;
                // A short read throws archive exception 3; the break is reached only if that call
                // returns.
                if (ReadArchiveData(ar, ptr2, num4) != num4)
                {
                    AfxThrowArchiveException(3, null);
                    break;
                }

                num3 -= chunk;
                ptr2 = (CPoint*)((byte*)ptr2 + (int)num4);
            }
        }
    }

    internal static unsafe int GetLongCount(ArrowHead* a)
    {
        return *(int*)((byte*)a + 28);
    }

    internal static unsafe int* GetIntBuffer(ArrayBase* a)
    {
        return (int*)(*(int*)((byte*)a + 4));
    }

    internal static unsafe CPoint* GetPointBuffer(ObjectArrayBase* a)
    {
        return (CPoint*)(*(int*)((byte*)a + 4));
    }

    internal static unsafe int IsLoading(CArchive* a)
    {
        // Returns bit 0 of the flag word at offset 24, the complement of IsStoring.
        return *(int*)((byte*)a + 24) & 1;
    }

    internal static unsafe int GetXmlFlags(CXMLArchive* a)
    {
        // The XML archive keeps its flags at offset 76.
        return *(int*)((byte*)a + 76);
    }
}
