unsafe internal partial class Module1
{
    /// <summary>
    /// Returns the negation of amhe applied to the string stored at offset 4 of the favorites
    /// record. No other field is read.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsFavoritesEmpty(cpw_FavoritesDb* favorites) => !amhe((AtlStringView*)((nint)favorites+(nint)4));
    
    /// <summary>
    /// Yields true only when amhe reports false for the string at offset 4 and amgr returns zero
    /// when comparing that string with the text amfg takes from strCategory. A zero from amgr is
    /// the only match. Because &amp;&amp; short-circuits, amgr is not called when amhe reports
    /// true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool FavoritesContainsCategory(cpw_FavoritesDb* favorites, AtlNativeValue* strCategory)
    {
        bool result;
        cpw_FavoritesDb* storedCategory = (cpw_FavoritesDb*)((nint)favorites+(nint)4);
        result = !amhe((AtlStringView*)storedCategory) && amgr((AtlNativeValue*)storedCategory, amfg((AtlStringView*)strCategory)) == 0 ? true : false;
        return result;
    }
    
    /// <summary>
    /// The list sits at offset 8, right after the string at offset 4. Only the list goes to aeft;
    /// the string is left as it is.
    /// </summary>
    internal static void ClearFavoritesList(cpw_FavoritesDb* favorites) => aeft((std.FavoritesList*)((nint)favorites+(nint)8));
    
    /// <summary>
    /// Does what ClearFavoritesList does, plus an amho call on the string at offset 4. The string
    /// is handled first, then the list.
    /// </summary>
    internal static void ResetFavorites(cpw_FavoritesDb* favorites)
    {
        amho((AtlStringView*)((nint)favorites+(nint)4));
        aeft((std.FavoritesList*)((nint)favorites+(nint)8));
    }
    
    /// <summary>
    /// The holder's first 32-bit field is taken as the buffer address and passed to delete. The
    /// field itself is not reset.
    /// </summary>
    internal static void FreeBuffer(std.BufferHolder* holder) => delete((void*)*(int*)holder);
    
    /// <summary>
    /// count is ignored. The node block is released with a single delete whatever its size.
    /// </summary>
    internal static void FreeListNode(std.ListNodeAllocator* allocator, std.ItemList._Node* _Ptr, uint count) => delete((void*)_Ptr);
    
    /// <summary>
    /// Appends one 4-byte element. The vector keeps its start pointer at offset 0, the next free
    /// slot at offset 4 and the capacity end at offset 8. Offset 12 holds the allocator that aegq
    /// receives.
    /// </summary>
    internal static void PushBackListItem(std.ListItemVector* vector, ListItem* _Val)
    {
        uint last = (uint)(*(int*)((nint)vector+(nint)4));
        // inside is 1 when _Val points into [start, last), meaning the value to append is an
        // element of this same vector. Example: start 0x1000, last 0x100C and _Val 0x1004 give
        // inside 1 and element index 1.
        int inside = (nuint)(nint)_Val >= last || (uint)(*(int*)vector) > (nuint)(nint)_Val ? 0 : 1;
        if (inside != 0)
        {
            // The element index is taken before aeee runs. The source address is then rebuilt from
            // the start pointer read afterwards, so the copy still reads the right element if aeee
            // moved the storage.
            uint offset = (uint)((int)((nint)_Val-*(int*)vector)>>2);
            // aeee(vector, 1) runs only when the free slot has reached the capacity end. Both
            // branches then write at the free slot and advance it by 4 bytes.
            if ((int)last == *(int*)((nint)vector+(nint)8))
                aeee(vector, 1);
            // aegq receives the allocator, the free-slot address and the source element address
            // rebuilt as index times 4 plus the current start.
            aegq((std.ListItemAllocator*)((nint)vector+(nint)12), *(int*)((nint)vector+(nint)4), (int)(offset*4)+ *(int*)vector);
            *(int*)((nint)vector+(nint)4) = *(int*)((nint)vector+(nint)4)+4;
        }
        else
        {
            if ((int)last == *(int*)((nint)vector+(nint)8))
                aeee(vector, 1);
            // For a value held outside the vector, aegr gets the free-slot address and _Val
            // directly, since moving this vector's storage cannot affect it.
            aegr(*(int*)((nint)vector+(nint)4), _Val);
            *(int*)((nint)vector+(nint)4) = *(int*)((nint)vector+(nint)4)+4;
        }
    }

    /// <summary>
    /// Allocates a 452-byte block and builds the page in it with aegy. A null block returns null
    /// without calling aegy. If aegy throws, constructed stays false and the finally block passes
    /// the block to ___CxxCallUnwindDelDtor with FreeMemoryBlock, so the raw memory is released
    /// while the exception propagates. On success the caller owns the page.
    /// </summary>
    internal static CObject* CreateCalendarDatePage()
    {
        CObject* result;
        cpw_SetCalendarDatePage* page = (cpw_SetCalendarDatePage*)@new((uint)452);
        bool constructed = false;
        try
        {
            if (page != null)
            {
                result = (CObject*)aegy(page);
                constructed = true;
            }
            else
            {
                result = (CObject*)null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor(&FreeMemoryBlock, (void*)page);
        }

        return result;
    }
    
    internal static CRuntimeClass* GetCalendarDatePageRuntimeClass() => amnu();
    
    /// <summary>
    /// The page argument is not used; the map comes from aegx alone.
    /// </summary>
    internal static AFX_MSGMAP* GetCalendarDatePageMessageMap(cpw_SetCalendarDatePage* page) => aegx();
    
    /// <summary>
    /// Binds dialog control 14793 to the member at offset 188 and 14959 to the member at offset
    /// 304. A bound control's window handle lies 32 bytes into it, which is why
    /// InitializeCalendarDatePage reads offset 220.
    /// </summary>
    internal static void ExchangeCalendarDateControls(cpw_SetCalendarDatePage* page, CDataExchange* pDX)
    {
        DDX_Control(pDX, 14793, (CWnd*)((nint)page+(nint)188));
        DDX_Control(pDX, 14959, (CWnd*)((nint)page+(nint)304));
    }
    
    internal static int QueryCalendarPageState(cpw_SetCalendarDatePage* page) => amtz((CPropertyPage*)page);
    
    /// <summary>
    /// Calls amgf(page, 1) first. It then asks the control bound at offset 188 for its current
    /// selection and caches that index at offset 184.
    /// </summary>
    internal static void InitializeCalendarDatePage(cpw_SetCalendarDatePage* page)
    {
        amgf((CWnd*)page, 1);
        HWND__* handle = (HWND__*)*(int*)((nint)page+(nint)220);
        *(int*)((nint)page+(nint)184) = SendMessageW(handle, ComboGetCurSel, 0, 0);
    }

    internal static int QueryCalendarPageResult(cpw_SetCalendarDatePage* page) => amom((CPropertyPage*)page);
    
    internal static void OnCalendarDateCleanup(cpw_SetCalendarDatePage* page)
    {
    }

    /// <summary>
    /// Returns amnj(), the same call GetThumbnailRuntimeClass makes, so both panels report the same
    /// runtime class.
    /// </summary>
    internal static CRuntimeClass* GetTemplateSpreadRuntimeClass() => amnj();
    
    internal static AFX_MSGMAP* GetTemplateSpreadMessageMap(cpw_TemplateSpreadViewPanel* view) => aehs();
    
    /// <summary>
    /// Binds controls 4024, 4022 and 4023 to the members at offsets 152, 268 and 384. The first
    /// one's window handle is at offset 184, and every preview-index query below sends its messages
    /// to that handle.
    /// </summary>
    internal static void ExchangeTemplateSpreadControls(cpw_TemplateSpreadViewPanel* view, CDataExchange* pDX)
    {
        DDX_Control(pDX, 4024, (CWnd*)((nint)view+(nint)152));
        DDX_Control(pDX, 4022, (CWnd*)((nint)view+(nint)268));
        DDX_Control(pDX, 4023, (CWnd*)((nint)view+(nint)384));
    }
    
    /// <summary>
    /// The panel is stored at offset 500 before aein picks the spread for it. The result goes to
    /// the preview object whose pointer is at offset 148. GetPreviewPanel reads the same field
    /// back.
    /// </summary>
    internal static void SetPreviewPanel(cpw_TemplateSpreadViewPanel* view, cpw_TemplateSpreadViewPanel.PREVIEW_PANEL panel)
    {
        *(int*)((nint)view+(nint)500) = (int)panel;
        CSpread* spread = aein(view, panel);
        SetPreviewSpread((CSpreadPreview*)*(int*)((nint)view+(nint)148), spread);
    }

    internal static cpw_TemplateSpreadViewPanel.PREVIEW_PANEL GetPreviewPanel(cpw_TemplateSpreadViewPanel* view) => (cpw_TemplateSpreadViewPanel.PREVIEW_PANEL)(*(int*)((nint)view+(nint)500));
    
    /// <summary>
    /// After aeil, sends message 331 to the control at offset 184, clears the flag byte at 540 and
    /// sets the cached index at 536 to -1. GetCurrentPreviewIndex therefore reports -1 unless aeib
    /// changes these fields. With bPreviewFirstItem set, aeib(view, 0) follows.
    /// </summary>
    internal static void ResetPreviewList(cpw_TemplateSpreadViewPanel* view, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bPreviewFirstItem)
    {
        aeil(view);
        SendMessageW((HWND__*)*(int*)((nint)view+(nint)184), 331U, 0, 0);
        *(sbyte*)((nint)view+(nint)540) = (sbyte)0;
        *(int*)((nint)view+(nint)536) = -1;
        if (bPreviewFirstItem)
            aeib(view, 0);
    }

    /// <summary>
    /// The byte at offset 540 picks the source. Nonzero asks the control at offset 184 for its
    /// current selection; zero returns the index cached at offset 536.
    /// </summary>
    internal static int GetCurrentPreviewIndex(cpw_TemplateSpreadViewPanel* view) => *(sbyte*)((nint)view+(nint)540) != 0 ? SendMessageW((HWND__*)*(int*)((nint)view+(nint)184), ComboGetCurSel, 0, 0) : *(int*)((nint)view+(nint)536);
    
    /// <summary>
    /// Reads the index by the same rule as GetCurrentPreviewIndex and passes index minus 1 to aeib
    /// unchanged. From index 0, aeib receives -1; from the reset value -1, it receives -2.
    /// </summary>
    internal static void SelectPreviousPreviewItem(cpw_TemplateSpreadViewPanel* view)
    {
        aeib(view, (*(byte*)((nint)view+(nint)540) == 0 ? *(int*)((nint)view+(nint)536) : SendMessageW((HWND__*)*(int*)((nint)view+(nint)184), ComboGetCurSel, 0, 0))-1);
    }
    
    /// <summary>
    /// Same as SelectPreviousPreviewItem but adds 1. After a reset, the cached -1 becomes 0.
    /// </summary>
    internal static void SelectNextPreviewItem(cpw_TemplateSpreadViewPanel* view)
    {
        aeib(view, (*(byte*)((nint)view+(nint)540) == 0 ? *(int*)((nint)view+(nint)536) : SendMessageW((HWND__*)*(int*)((nint)view+(nint)184), ComboGetCurSel, 0, 0))+1);
    }
    
    /// <summary>
    /// After aeim, sets the panel field at offset 500 to 0 and shows the front panel's spread in
    /// the preview at offset 148. It then raises SELECTION_CLEARED through aeiu.
    /// </summary>
    internal static void ClearPreviewSelection(cpw_TemplateSpreadViewPanel* view)
    {
        aeim(view);
        *(int*)((nint)view+(nint)500) = 0;
        CSpread* spread = aein(view, cpw_TemplateSpreadViewPanel.PREVIEW_PANEL.FRONT_PANEL);
        SetPreviewSpread((CSpreadPreview*)*(int*)((nint)view+(nint)148), spread);
        aeiu(view, cpw_TemplateSpreadViewPanel.COMMAND_NOTIFICATION.SELECTION_CLEARED);
    }
    
    /// <summary>
    /// SELECTION_CHANGED is raised only when the current index, read by the GetCurrentPreviewIndex
    /// rule, is not -1.
    /// </summary>
    internal static void NotifySelectionChanged(cpw_TemplateSpreadViewPanel* view)
    {
        if ((*(byte*)((nint)view+(nint)540) == 0 ? *(int*)((nint)view+(nint)536) : SendMessageW((HWND__*)*(int*)((nint)view+(nint)184), ComboGetCurSel, 0, 0)) != -1)
            aeiu(view, cpw_TemplateSpreadViewPanel.COMMAND_NOTIFICATION.SELECTION_CHANGED);
    }

    /// <summary>
    /// amfk runs on every size change. The resize helper at offset 528 receives cx and cy only when
    /// that pointer is set. nType is not used.
    /// </summary>
    internal static void OnPreviewResize(cpw_TemplateSpreadViewPanel* view, uint nType, int cx, int cy)
    {
        amfk((CWnd*)view);
        cui_Resize* resize = (cui_Resize*)*(int*)((nint)view+(nint)528);
        if (resize != null)
            aend(resize, cx, cy);
    }

    /// <summary>
    /// Returns false when amhe reports true for the path, when the index is negative, or when aeir
    /// returns null. Otherwise the type code at offset 32 of the document type info decides: 8, 10
    /// and 11 give true, and any other code gives false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsValidDocumentIndex(AtlNativeValue* strLaxFilepath, int iIndex)
    {
        bool result = false;
        if (!amhe((AtlStringView*)strLaxFilepath) && iIndex >= 0)
        {
            CDocumentTypeInfo* documentTypeInfoAt = aeir(strLaxFilepath, iIndex);
            if (documentTypeInfoAt != null)
            {
                switch (*(int*)((nint)documentTypeInfoAt+(nint)32))
                {
                    case 8:
                    case 10:
                    case 11:
                        result = true;
                        break;
                    default:
                        result = false;
                        break;
                }
            }
        }

        return result;
    }
    
    /// <summary>
    /// Reads the holder's first field as the preview pointer; nothing is released or reset.
    /// </summary>
    internal static CSpreadPreview* GetSpreadPreviewPointer(std.SpreadPreviewHolder* holder) => (CSpreadPreview*)*(int*)holder;
    
    /// <summary>
    /// Uses the same append scheme as PushBackListItem, for CSpread pointers, with sux in place of
    /// aeee and the copy done inline. The index of an aliased _Val is taken before sux so the
    /// source can be rebuilt from the start pointer read afterwards.
    /// </summary>
    internal static void PushBackSpread(SpreadVector* vector, CSpread** _Val)
    {
        uint last = (uint)(*(int*)((nint)vector+(nint)4));
        int inside = (nuint)(nint)_Val >= last || (uint)(*(int*)vector) > (nuint)(nint)_Val ? 0 : 1;
        CSpread** slot;
        if (inside != 0)
        {
            nint offset = (nint)((byte*)_Val-*(int*)vector)>>2;
            if ((int)last == *(int*)((nint)vector+(nint)8))
                sux(vector, 1);
            CSpread** source = (CSpread**)(offset*4+ *(int*)vector);
            slot = (CSpread**)*(int*)((nint)vector+(nint)4);
            CSpread** target = slot;
            // stored is set on both paths of the try, so the finally delete runs only if the block
            // exits early. A null slot skips the write, but the end pointer still advances by 4.
            bool stored = false;
            try
            {
                if (slot == null)
                {
                    stored = true;
                }
                else
                {
                    *slot = *source;
                    stored = true;
                }
            }
            finally
            {
                if (!stored)
                    delete((void*)target, (void*)slot);
            }

            *(int*)((nint)vector+(nint)4) = *(int*)((nint)vector+(nint)4)+4;
        }
        else
        {
            // For a value outside the vector, the pointer is read straight from _Val after sux
            // returns.
            if ((int)last == *(int*)((nint)vector+(nint)8))
                sux(vector, 1);
            CSpread** end = (CSpread**)*(int*)((nint)vector+(nint)4);
            CSpread** target = end;
            bool stored = false;
            try
            {
                if (end == null)
                {
                    stored = true;
                }
                else
                {
                    *end = *_Val;
                    stored = true;
                }
            }
            finally
            {
                if (!stored)
                    delete((void*)target, (void*)end);
            }

            *(int*)((nint)vector+(nint)4) = *(int*)((nint)vector+(nint)4)+4;
        }
    }
    
    internal static CWnd* GetForegroundWindowObject() => amiz(GetForegroundWindow());
    
    /// <summary>
    /// These four wrappers take the HWND from the first field of the ATL window and return the
    /// Win32 result unchanged. A DC obtained through GetWindowDeviceContext should go back through
    /// ReleaseWindowDeviceContext for the same window.
    /// </summary>
    internal static int GetWindowClientRect(ATL.CWindow* window, tagRECT* lpRect) => GetClientRect((HWND__*)*(int*)window, lpRect);
    
    internal static int ConvertScreenToClient(ATL.CWindow* window, tagPOINT* lpPoint) => ScreenToClient((HWND__*)*(int*)window, lpPoint);
    
    internal static HDC__* GetWindowDeviceContext(ATL.CWindow* window) => GetDC((HWND__*)*(int*)window);
    
    internal static int ReleaseWindowDeviceContext(ATL.CWindow* window, HDC__* hDC) => ReleaseDC((HWND__*)*(int*)window, hDC);
    
    internal static CRuntimeClass* GetThumbnailRuntimeClass() => amnj();
    
    internal static AFX_MSGMAP* GetThumbnailMessageMap(cpw_TemplateThumbnailViewPanel* view) => aejh();
    
    /// <summary>
    /// aelc runs only when the zoom list pointer at offset 160 is set.
    /// </summary>
    internal static void ReleaseThumbnailList(cpw_TemplateThumbnailViewPanel* view)
    {
        cpw_ZoomListControl* zoomList = (cpw_ZoomListControl*)*(int*)((nint)view+(nint)160);
        if (zoomList == null)
            return;
        aelc(zoomList);
    }

    /// <summary>
    /// If iIndex is not below the value aekw returns, aekr receives 0. Otherwise ScrollToZoomItem
    /// runs with scrolling on. Example: if aekw gives 5, index 7 passes 0 to aekr and index 3
    /// scrolls to 3. Negative indexes take the second path.
    /// </summary>
    internal static void SetThumbnailSelection(cpw_TemplateThumbnailViewPanel* view, int iIndex)
    {
        if (aekw((cpw_ZoomListControl*)*(int*)((nint)view+(nint)160)) <= iIndex)
            aekr((cpw_ZoomListControl*)*(int*)((nint)view+(nint)160), 0);
        else
            ScrollToZoomItem((cpw_ZoomListControl*)*(int*)((nint)view+(nint)160), iIndex, true);
    }

    /// <summary>
    /// Returns the zoom list's field at offset 56 through GetZoomListSelectedIndex. This is the
    /// same field HandleZoomListCommand tests against -1.
    /// </summary>
    internal static int GetThumbnailCount(cpw_TemplateThumbnailViewPanel* view) => GetZoomListSelectedIndex((cpw_ZoomListControl*)*(int*)((nint)view+(nint)160));
    
    internal static void SetThumbnailZoom(cpw_TemplateThumbnailViewPanel* view, float fZoom) => aeks((cpw_ZoomListControl*)*(int*)((nint)view+(nint)160), fZoom);
    
    internal static void ExchangeThumbnailControls(cpw_TemplateThumbnailViewPanel* view, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Ownership of hMenu passes to the zoom list, which destroys its previous menu (see
    /// SetZoomListMenu).
    /// </summary>
    internal static void SetThumbnailMenu(cpw_TemplateThumbnailViewPanel* view, HMENU__* hMenu) => SetZoomListMenu((cpw_ZoomListControl*)*(int*)((nint)view+(nint)160), hMenu);
    
    /// <summary>
    /// The One variant raises SELECTION_CLEARED and the Two variant raises SELECTION_CHANGED, both
    /// through aekc.
    /// </summary>
    internal static void RaiseThumbnailNotificationOne(cpw_TemplateThumbnailViewPanel* view) => aekc(view, cpw_TemplateThumbnailViewPanel.COMMAND_NOTIFICATION.SELECTION_CLEARED);
    
    internal static void RaiseThumbnailNotificationTwo(cpw_TemplateThumbnailViewPanel* view) => aekc(view, cpw_TemplateThumbnailViewPanel.COMMAND_NOTIFICATION.SELECTION_CHANGED);
    
    /// <summary>
    /// Follows the same steps as OnPreviewResize, with the resize helper at offset 164.
    /// </summary>
    internal static void OnThumbnailResize(cpw_TemplateThumbnailViewPanel* view, uint nType, int cx, int cy)
    {
        amfk((CWnd*)view);
        cui_Resize* resize = (cui_Resize*)*(int*)((nint)view+(nint)164);
        if (resize == null)
            return;
        aend(resize, cx, cy);
    }

    /// <summary>
    /// Finds the parent of this window (handle at offset 32) and the message amsm returns. It
    /// resends that message's id, wParam and lParam (MSG offsets 4, 8 and 12) to the parent with
    /// SendMessageW, which waits until the parent has processed it. Nothing is sent if either
    /// lookup gives null.
    /// </summary>
    internal static void ForwardPendingMessageToParent(cpw_TemplateThumbnailViewPanel* view)
    {
        CWnd* parentWindow = amiz(GetParent((HWND__*)*(int*)((nint)view+(nint)32)));
        tagMSG* last = amsm();
        if (last == null || parentWindow == null)
            return;
        SendMessageW((HWND__*)*(int*)((nint)parentWindow+(nint)32), (uint)(*(int*)((nint)last+(nint)4)), (uint)(*(int*)((nint)last+(nint)8)), *(int*)((nint)last+(nint)12));
    }

    /// <summary>
    /// GDI+ calls return 0 for Ok. A nonzero status is kept in the wrapper's field at offset 4 and
    /// is not returned.
    /// </summary>
    internal static void ReleaseGraphicsDeviceContext(Gdiplus.Graphics* graphics, HDC__* hdc)
    {
        Gdiplus.Status status = GdipReleaseDC((Gdiplus.GpGraphics*)*(int*)graphics, hdc);
        if (status == 0)
            return;
        *(int*)((nint)graphics+(nint)4) = (int)status;
    }

    /// <summary>
    /// The colour's first field is its ARGB value. Success returns Ok without touching the stored
    /// status; a failure is both stored at offset 4 and returned.
    /// </summary>
    internal static Gdiplus.Status ClearGraphics(Gdiplus.Graphics* graphics, Gdiplus.Color* color)
    {
        Gdiplus.Status result;
        uint argb = (uint)(*(int*)color);
        Gdiplus.Status status = GdipGraphicsClear((Gdiplus.GpGraphics*)*(int*)graphics, argb);
        if (status == 0)
        {
            result = Gdiplus.Status.Ok;
        }
        else
        {
            *(int*)((nint)graphics+(nint)4) = (int)status;
            result = status;
        }

        return result;
    }
    
    /// <summary>
    /// The thunk sits at offset 8 of the window, and its handle at offset 12 of the thunk. andh is
    /// called only for a nonzero handle, and the field is not cleared. DestroyWndProcThunkAlt and
    /// DestroyThunkHandle follow the same steps.
    /// </summary>
    internal static void DestroyWndProcThunk(ATL.WindowImpl* window)
    {
        ATL.CWndProcThunk* thunk = (ATL.CWndProcThunk*)((nint)window+(nint)8);
        uint handle = (uint)(*(int*)((nint)thunk+(nint)12));
        if (handle == 0U)
            return;
        andh(handle);
    }

    /// <summary>
    /// -1 in this field is the value for which HandleZoomListCommand skips aely.
    /// </summary>
    internal static int GetZoomListSelectedIndex(cpw_ZoomListControl* zoomList) => *(int*)((nint)zoomList+(nint)56);
    
    /// <summary>
    /// aelr runs first only when bScrollIntoView is true; aekr(zoomList, iIndex) runs in either
    /// case.
    /// </summary>
    internal static void ScrollToZoomItem(cpw_ZoomListControl* zoomList, int iIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bScrollIntoView)
    {
        if (bScrollIntoView)
            aelr(zoomList, iIndex);
        aekr(zoomList, iIndex);
    }
    
    /// <summary>
    /// Converts a flat index to grid coordinates using the column count from aele, which must be
    /// positive. Example: 4 columns and index 10 give row 2 and column 2. aekv then fills rect,
    /// which is also the return value.
    /// </summary>
    internal static tagRECT* GetZoomItemRect(cpw_ZoomListControl* zoomList, tagRECT* rect, int iIndex)
    {
        int columns = aele(zoomList);
        int row = iIndex/columns;
        int column = iIndex % columns;
        aekv(zoomList, rect, column, row);
        return rect;
    }

    /// <summary>
    /// The zoom list owns the menu at offset 84. A previous nonzero menu is destroyed before hMenu
    /// is stored, so passing null only destroys the old one.
    /// </summary>
    internal static void SetZoomListMenu(cpw_ZoomListControl* zoomList, HMENU__* hMenu)
    {
        uint menu = (uint)(*(int*)((nint)zoomList+(nint)84));
        if (menu != 0U)
            DestroyMenu((HMENU__*)menu);
        *(int*)((nint)zoomList+(nint)84) = (int)hMenu;
    }

    /// <summary>
    /// InvalidateRect with a null rectangle marks the whole client area of the window at offset 4.
    /// Only when bErase is nonzero does the display buffer at offset 44, if present, go to aeda
    /// with 0 and false.
    /// </summary>
    internal static void InvalidateZoomList(cpw_ZoomListControl* zoomList, int bErase)
    {
        InvalidateRect((HWND__*)*(int*)((nint)zoomList+(nint)4), (tagRECT*)null, bErase);
        if (bErase == 0)
            return;
        cpw_DisplayBuffer* displayBuffer = (cpw_DisplayBuffer*)*(int*)((nint)zoomList+(nint)44);
        if (displayBuffer == null)
            return;
        aeda(displayBuffer, 0, false);
    }

    /// <summary>
    /// Dispatches on wParam minus 9, so a wParam below 9 goes to default. Every path returns 0.
    /// Only wParam 9 clears *bHandled, which lets the message pass on. wParam 13 calls aely when
    /// the field at offset 56 is not -1. wParam 35 to 40 call aelx, aelw, aels, aelu, aelt and aelv
    /// in that order.
    /// </summary>
    internal static int HandleZoomListCommand(cpw_ZoomListControl* zoomList, uint uMsg, uint wParam, int lParam, int* bHandled)
    {
        switch ((int)wParam-9)
        {
            case 0:
                *bHandled = 0;
                return 0;
            case 1:
            case 2:
            case 3:
                return 0;
            case 4:
                if (*(int*)((nint)zoomList+(nint)56) != -1)
                {
                    aely(zoomList);
                    return 0;
                }

                return 0;
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
            case 19:
            case 20:
            case 21:
            case 22:
            case 23:
            case 24:
            case 25:
                return 0;
            case 26:
                aelx(zoomList);
                return 0;
            case 27:
                aelw(zoomList);
                return 0;
            case 28:
                aels(zoomList);
                return 0;
            case 29:
                aelu(zoomList);
                return 0;
            case 30:
                aelt(zoomList);
                return 0;
            case 31:
                aelv(zoomList);
                return 0;
            default:
                return 0;
        }
    }

    /// <summary>
    /// The selection list is held behind a GC handle at offset 92. This returns whatever
    /// List&lt;int&gt; that handle targets, which is null until SetGcHandleTarget assigns one.
    /// </summary>
    internal static System.Collections.Generic.List<int> GetZoomListSelectionList(cpw_ZoomListControl* zoomList) => GetGcHandleList((GcHandleHolder*)((nint)zoomList+(nint)92));
    
    /// <summary>
    /// Only stores the flag at offset 88; nothing is redrawn here.
    /// </summary>
    internal static void SetMultiSelectionMode(cpw_ZoomListControl* zoomList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool isMultiSelectionMode) => *(bool*)((nint)zoomList+(nint)88) = isMultiSelectionMode;
    
    internal static void DestroyWndProcThunkAlt(ATL.WindowImplAlt* window)
    {
        ATL.CWndProcThunk* thunk = (ATL.CWndProcThunk*)((nint)window+(nint)8);
        uint handle = (uint)(*(int*)((nint)thunk+(nint)12));
        if (handle == 0U)
            return;
        andh(handle);
    }

    internal static void OnWindowAttached(ATL.WindowRoot* window, HWND__* hWnd)
    {
    }
    
    /// <summary>
    /// This method and GetZoomListDelegateRef read the same first field and return the same
    /// pointer.
    /// </summary>
    internal static cpw_IZoomListDelegate* GetZoomListDelegate(ZoomListDelegateHolder* holder) => (cpw_IZoomListDelegate*)*(int*)holder;
    
    internal static cpw_IZoomListDelegate* GetZoomListDelegateRef(ZoomListDelegateHolder* holder) => (cpw_IZoomListDelegate*)*(int*)holder;
    
    /// <summary>
    /// A null buffer is skipped. Otherwise aecu runs before delete frees the memory. The holder
    /// field is not reset.
    /// </summary>
    internal static void FreeDisplayBuffer(std.DisplayBufferHolder* holder)
    {
        cpw_DisplayBuffer* displayBuffer = (cpw_DisplayBuffer*)*(int*)holder;
        if (displayBuffer == null)
            return;
        aecu(displayBuffer);
        delete((void*)displayBuffer);
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and writes its value as a 32-bit int into the
    /// holder. SetGcHandleTarget later sets the object, and FreeGcHandle releases the handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static GcHandleHolder* AllocateGcHandle(GcHandleHolder* holder)
    {
        System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)holder = (int)handle.ToPointer();
        return holder;
    }

    /// <summary>
    /// Frees the handle and zeroes the holder. The holder must contain a handle from
    /// AllocateGcHandle that has not yet been freed.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void FreeGcHandle(GcHandleHolder* holder)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)holder);
        ((System.Runtime.InteropServices.GCHandle)intPtr).Free();
        *(int*)holder = 0;
    }

    /// <summary>
    /// Replaces the handle's target in place. The handle value in the holder stays the same, so
    /// later reads see the new list.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static GcHandleHolder* SetGcHandleTarget(GcHandleHolder* holder, System.Collections.Generic.List<int> t)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)holder);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gcHandle.Target = (object)t;
        return holder;
    }

    /// <summary>
    /// Casts the handle's target to List&lt;int&gt;; a null target yields null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static System.Collections.Generic.List<int> GetGcHandleList(GcHandleHolder* holder)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)holder);
        return (System.Collections.Generic.List<int>)((System.Runtime.InteropServices.GCHandle)intPtr).Target;
    }

    /// <summary>
    /// Performs the same read as GetGcHandleList and returns the same list instance. No copy is
    /// made, so changes through either result affect the one shared list.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static System.Collections.Generic.List<int> GetGcHandleListCopy(GcHandleHolder* holder)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)holder);
        return (System.Collections.Generic.List<int>)((System.Runtime.InteropServices.GCHandle)intPtr).Target;
    }

    internal static void DestroyThunkHandle(ATL.CWndProcThunk* thunk)
    {
        uint handle = (uint)(*(int*)((nint)thunk+(nint)12));
        if (handle == 0U)
            return;
        andh(handle);
    }

    /// <summary>
    /// Builds four percentages from the Type bits: bit 1 sets right to 100, bit 2 sets top, bit 4
    /// sets bottom1 and bit 8 sets bottom2. Bit 16 then sets right and top to 50, and bit 32 sets
    /// bottom1 and bottom2 to 50, overriding any earlier 100. Bit 128 becomes aenc's final flag.
    /// Type 0, and Type exactly 64, pass all zeros. Example: Type 19 (bits 1, 2 and 16) gives right
    /// 50 and top 50.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool SetAnchorFromType(cui_Resize* resize, int nID, uint Type, int nIDRelativeTo)
    {
        short bottom1 = 0;
        short bottom2 = 0;
        short right = 0;
        short top = 0;
        switch (Type)
        {
            case 0:
                return aenc(resize, nID, bottom1, bottom2, right, top, nIDRelativeTo, false);
            case 64:
                return aenc(resize, nID, bottom1, bottom2, right, top, nIDRelativeTo, false);
            default:
                if (((int)Type & 1) != 0)
                    right = (short)100;
                if (((int)Type & 2) != 0)
                    top = (short)100;
                if (((int)Type & 4) != 0)
                    bottom1 = (short)100;
                if (((int)Type & 8) != 0)
                    bottom2 = (short)100;
                if (((int)Type & 16) != 0)
                {
                    right = (short)50;
                    top = (short)50;
                }

                if (((int)Type & 32) != 0)
                {
                    bottom1 = (short)50;
                    bottom2 = (short)50;
                }

                return aenc(resize, nID, bottom1, bottom2, right, top, nIDRelativeTo, ((int)Type & 128) != 0);
        }
    }
    
    /// <summary>
    /// Starts from the stored rectangle at pInfo+20 and shifts each edge by its percentage of the
    /// size change, using truncating integer division. A percentage of zero or less leaves that
    /// edge alone. Left uses the short at pInfo+8, right +10, top +4 and bottom +6. Example: left
    /// percent 50 with nChangeW 30 moves left by 15; with nChangeW -7 it moves by -3.
    /// </summary>
    internal static CRect* ComputeResizedRect(cui_Resize* resize, CRect* rect, int nID, cui_Resize.TSizeInfo* pInfo, int nChangeW, int nChangeH)
    {
        CopyRect((tagRECT*)rect, (tagRECT*)((nint)pInfo+(nint)20));
        short leftPercent = *(short*)((nint)pInfo+(nint)8);
        if ((int)leftPercent > 0)
            *(int*)rect = *(int*)rect+(int)leftPercent*nChangeW/100;
        short rightPercent = *(short*)((nint)pInfo+(nint)10);
        if ((int)rightPercent > 0)
            *(int*)((nint)rect+(nint)8) = *(int*)((nint)rect+(nint)8)+(int)rightPercent*nChangeW/100;
        short topPercent = *(short*)((nint)pInfo+(nint)4);
        if ((int)topPercent > 0)
            *(int*)((nint)rect+(nint)4) = *(int*)((nint)rect+(nint)4)+(int)topPercent*nChangeH/100;
        short bottomPercent = *(short*)((nint)pInfo+(nint)6);
        if ((int)bottomPercent > 0)
            *(int*)((nint)rect+(nint)12) = *(int*)((nint)rect+(nint)12)+(int)bottomPercent*nChangeH/100;
        return rect;
    }

    /// <summary>
    /// For nCtlColor 4, returns the brush stored at offset 4 of resize. For 6, returns the same
    /// brush and also calls ameu(pDC, 1). Any other value, or a null resize, yields a null brush.
    /// </summary>
    internal static HBRUSH__* GetResizeCtlColorBrush(cui_Resize* resize, CDC* pDC, CWnd* pWnd, int nCtlColor)
    {
        HBRUSH__* result = (HBRUSH__*)0;
        if (nCtlColor == 4)
            result = (HBRUSH__*)((nint)resize!=(nint)0 ? *(int*)((nint)resize+(nint)4) : 0);
        else if (nCtlColor == 6)
        {
            result = (HBRUSH__*)((nint)resize!=(nint)0 ? *(int*)((nint)resize+(nint)4) : 0);
            ameu(pDC, 1);
        }

        return result;
    }
    
    /// <summary>
    /// Applies the smaller scale factor to both axes; the original sizes are read from offsets 16
    /// and 20. Example: an original of 200×100 with changes 100 and 20 gives factors 1.5 and 1.2.
    /// nChangeW becomes (int)(200*1.2)-200 = 40 and nChangeH stays 20. When the factors are equal,
    /// the width is the one recomputed.
    /// </summary>
    internal static void ClampResizeAspect(cui_Resize* resize, int* nChangeW, int* nChangeH)
    {
        int originalWidth = *(int*)((nint)resize+(nint)16);
        double scaleW = (double)(*nChangeW+ originalWidth)/(double)originalWidth;
        int originalHeight = *(int*)((nint)resize+(nint)20);
        double scaleH = (double)(*nChangeH+ originalHeight)/(double)originalHeight;
        if (scaleW < scaleH)
        {
            *nChangeH = (int)(originalHeight*scaleW)-originalHeight;
        }
        else
        {
            *nChangeW = (int)(originalWidth*scaleH)-originalWidth;
        }
    }

    /// <summary>
    /// Uses the same aliasing-aware append as PushBackSpread, for TSizeInfo pointers, with aenl
    /// before the write.
    /// </summary>
    internal static void PushBackSizeInfo(std.SizeInfoVector* vector, cui_Resize.TSizeInfo** _Val)
    {
        uint last = (uint)(*(int*)((nint)vector+(nint)4));
        int inside = (nuint)(nint)_Val >= last || (uint)(*(int*)vector) > (nuint)(nint)_Val ? 0 : 1;
        cui_Resize.TSizeInfo** slot;
        if (inside != 0)
        {
            nint offset = (nint)((byte*)_Val-*(int*)vector)>>2;
            if ((int)last == *(int*)((nint)vector+(nint)8))
                aenl(vector, 1);
            cui_Resize.TSizeInfo** source = (cui_Resize.TSizeInfo**)(offset*4+ *(int*)vector);
            slot = (cui_Resize.TSizeInfo**)*(int*)((nint)vector+(nint)4);
            cui_Resize.TSizeInfo** target = slot;
            bool stored = false;
            try
            {
                if (slot == null)
                {
                    stored = true;
                }
                else
                {
                    *slot = *source;
                    stored = true;
                }
            }
            finally
            {
                if (!stored)
                    delete((void*)target, (void*)slot);
            }

            *(int*)((nint)vector+(nint)4) = *(int*)((nint)vector+(nint)4)+4;
        }
        else
        {
            if ((int)last == *(int*)((nint)vector+(nint)8))
                aenl(vector, 1);
            cui_Resize.TSizeInfo** end = (cui_Resize.TSizeInfo**)*(int*)((nint)vector+(nint)4);
            cui_Resize.TSizeInfo** target = end;
            bool stored = false;
            try
            {
                if (end == null)
                {
                    stored = true;
                }
                else
                {
                    *end = *_Val;
                    stored = true;
                }
            }
            finally
            {
                if (!stored)
                    delete((void*)target, (void*)end);
            }

            *(int*)((nint)vector+(nint)4) = *(int*)((nint)vector+(nint)4)+4;
        }
    }
    
    /// <summary>
    /// The buffer is freed, after amfs, only when the start pointer is set. All three pointers are
    /// then zeroed in any case, leaving an empty vector.
    /// </summary>
    internal static void ClearSizeInfoList(std.SizeInfoVector* vector)
    {
        if (*(int*)vector != 0)
        {
            amfs((std._Container_base0*)vector);
            delete((void*)*(int*)vector);
        }

        *(int*)vector = 0;
        *(int*)((nint)vector+(nint)4) = 0;
        *(int*)((nint)vector+(nint)8) = 0;
    }

    internal static void FreeSizeInfoNode(std.SizeInfoAllocator* allocator, cui_Resize.TSizeInfo** _Ptr, uint count) => delete((void*)_Ptr);
    
    /// <summary>
    /// The byte count is the element count times 4, so 3 elements move 12 bytes. memmove handles
    /// overlapping ranges. The return value points just past the last moved element at the
    /// destination, which is _Ptr + 3 in that example.
    /// </summary>
    internal static cui_Resize.TSizeInfo** MoveSizeInfoRange(std.SizeInfoVector* vector, cui_Resize.TSizeInfo** _First, cui_Resize.TSizeInfo** _Last, cui_Resize.TSizeInfo** _Ptr)
    {
        uint byteCount = (uint)(int)(((nint)_Last - (nint)_First >> 2)*4);
        return (cui_Resize.TSizeInfo**)((nint)memmove((void*)_Ptr, (void*)_First, byteCount)+(int)byteCount);
    }

    internal static CRuntimeClass* GetResizablePropertySheetRuntimeClass() => andf();
    
    internal static AFX_MSGMAP* GetResizablePropertySheetMessageMap(cui_ResizablePropertySheet* sheet) => aenu();
    
    /// <summary>
    /// amfk runs first. When the field at offset 19040 is zero, the minimum tracking size in
    /// MINMAXINFO (offsets 24 and 28) is set from the sheet's offsets 19024 and 19028; otherwise
    /// lpMMI is not written here.
    /// </summary>
    internal static void OnGetMinMaxInfo(cui_ResizablePropertySheet* sheet, tagMINMAXINFO* lpMMI)
    {
        amfk((CWnd*)sheet);
        if (*(int*)((nint)sheet+(nint)19040) != 0)
            return;
        *(int*)((nint)lpMMI+(nint)24) = *(int*)((nint)sheet+(nint)19024);
        *(int*)((nint)lpMMI+(nint)28) = *(int*)((nint)sheet+(nint)19028);
    }
    
    internal static AFX_MSGMAP* GetResizeGripMessageMap(cui_ResizeGrip* grip) => aeod();
    
    /// <summary>
    /// Returns nonzero without painting, which tells the framework the background has been handled.
    /// </summary>
    internal static int OnEraseGripBackground(cui_ResizeGrip* grip, CDC* pDC) => 1;
    
    /// <summary>
    /// Returns 17 whatever the point is.
    /// </summary>
    internal static int OnGripHitTest(cui_ResizeGrip* grip, CPoint point) => 17;
    
    /// <summary>
    /// Returns the address of the name stored inline at offset 12, not a copy.
    /// </summary>
    internal static AtlNativeValue* GetBrowseItemName(brw_BrowseItem* item) => (AtlNativeValue*)((nint)item+(nint)12);
    
    /// <summary>
    /// Returns true without reading the collection; IsBrowseCategoryValid does the same for
    /// categories.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsBrowseCollectionValid(brw_BrowseCollection* collection) => true;
    
    internal static void OnBrowseCollectionInit(brw_BrowseCollection* collection)
    {
    }

    internal static void OnBrowseCollectionDone(brw_BrowseCollection* collection)
    {
    }
    
    /// <summary>
    /// Items are 4-byte pointers between begin (offset 16) and end (offset 20), so the count is the
    /// byte gap shifted right by 2. A gap of 16 bytes gives 4, and an empty collection gives 0.
    /// </summary>
    internal static uint GetBrowseCollectionCount(brw_BrowseCollection* collection) => (uint)(*(int*)((nint)collection+(nint)16+(nint)4) - *(int*)((nint)collection+(nint)16)>>2);
    
    /// <summary>
    /// The Begin and End overloads copy the raw begin or end pointer into the caller's iterator and
    /// return it. The const and non-const versions are identical.
    /// </summary>
    internal static std.BrowseItemIterator* GetBrowseCollectionBegin(brw_BrowseCollection* collection, std.BrowseItemIterator* iterator)
    {
        *(int*)iterator = *(int*)((nint)collection+(nint)16);
        return iterator;
    }

    internal static std.BrowseItemConstIterator* GetBrowseCollectionBegin(brw_BrowseCollection* collection, std.BrowseItemConstIterator* iterator)
    {
        *(int*)iterator = *(int*)((nint)collection+(nint)16);
        return iterator;
    }

    internal static std.BrowseItemIterator* GetBrowseCollectionEnd(brw_BrowseCollection* collection, std.BrowseItemIterator* iterator)
    {
        *(int*)iterator = *(int*)((nint)collection+(nint)20);
        return iterator;
    }

    internal static std.BrowseItemConstIterator* GetBrowseCollectionEnd(brw_BrowseCollection* collection, std.BrowseItemConstIterator* iterator)
    {
        *(int*)iterator = *(int*)((nint)collection+(nint)20);
        return iterator;
    }

    internal static void OnBrowseCategoryName(brw_BrowseCategory* category, AtlNativeValue* name)
    {
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsBrowseCategoryValid(brw_BrowseCategory* category) => true;
    
    internal static void OnBrowseCategoryInit(brw_BrowseCategory* category)
    {
    }

    internal static void OnBrowseCategoryDone(brw_BrowseCategory* category)
    {
    }

    /// <summary>
    /// Uses the same count rule as GetBrowseCollectionCount, with begin at offset 32 and end at
    /// offset 36.
    /// </summary>
    internal static uint GetBrowseCategoryCount(brw_BrowseCategory* category) => (uint)(*(int*)((nint)category+(nint)32+(nint)4) - *(int*)((nint)category+(nint)32)>>2);
    
    /// <summary>
    /// Category iterators are filled the same way, from offsets 32 and 36.
    /// </summary>
    internal static std.BrowseCategoryIterator* GetBrowseCategoryBegin(brw_BrowseCategory* category, std.BrowseCategoryIterator* iterator)
    {
        *(int*)iterator = *(int*)((nint)category+(nint)32);
        return iterator;
    }

    internal static std.BrowseCategoryConstIterator* GetBrowseCategoryBegin(brw_BrowseCategory* category, std.BrowseCategoryConstIterator* iterator)
    {
        *(int*)iterator = *(int*)((nint)category+(nint)32);
        return iterator;
    }

    internal static std.BrowseCategoryIterator* GetBrowseCategoryEnd(brw_BrowseCategory* category, std.BrowseCategoryIterator* iterator)
    {
        *(int*)iterator = *(int*)((nint)category+(nint)36);
        return iterator;
    }

    internal static std.BrowseCategoryConstIterator* GetBrowseCategoryEnd(brw_BrowseCategory* category, std.BrowseCategoryConstIterator* iterator)
    {
        *(int*)iterator = *(int*)((nint)category+(nint)36);
        return iterator;
    }

    /// <summary>
    /// Performs the same reset as ClearSizeInfoList: the buffer is freed only when set, then all
    /// three pointers are zeroed.
    /// </summary>
    internal static void ClearBrowseStorage(Allocator* storage)
    {
        if (*(int*)storage != 0)
        {
            amfs((std._Container_base0*)storage);
            delete((void*)*(int*)storage);
        }

        *(int*)storage = 0;
        *(int*)((nint)storage+(nint)4) = 0;
        *(int*)((nint)storage+(nint)8) = 0;
    }

    /// <summary>
    /// count is ignored; a single delete releases the block.
    /// </summary>
    internal static void FreeBrowseItemNode(std.BrowseItemAllocator* allocator, brw_BrowseItem** _Ptr, uint count) => delete((void*)_Ptr);
    
    /// <summary>
    /// True when end (offset 36) and begin (offset 32) differ by at least one 4-byte element.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HasFolderLayoutItems(brw_FolderLayoutCategory* category) => *(int*)((nint)category+(nint)32+(nint)4) - *(int*)((nint)category+(nint)32)>>2 != 0;
    
    /// <summary>
    /// Uses the same aliasing-aware append as PushBackSpread, for category pointers, with ytx
    /// before the write.
    /// </summary>
    internal static void PushBackBrowseCategory(CategoryVector* vector, brw_BrowseCategory** _Val)
    {
        uint last = (uint)(*(int*)((nint)vector+(nint)4));
        int inside = (nuint)(nint)_Val >= last || (uint)(*(int*)vector) > (nuint)(nint)_Val ? 0 : 1;
        brw_BrowseCategory** slot;
        if (inside != 0)
        {
            nint offset = (nint)((byte*)_Val-*(int*)vector)>>2;
            if ((int)last == *(int*)((nint)vector+(nint)8))
                ytx(vector, 1);
            brw_BrowseCategory** source = (brw_BrowseCategory**)(offset*4+ *(int*)vector);
            slot = (brw_BrowseCategory**)*(int*)((nint)vector+(nint)4);
            brw_BrowseCategory** target = slot;
            bool stored = false;
            try
            {
                if (slot == null)
                {
                    stored = true;
                }
                else
                {
                    *slot = *source;
                    stored = true;
                }
            }
            finally
            {
                if (!stored)
                    delete((void*)target, (void*)slot);
            }

            *(int*)((nint)vector+(nint)4) = *(int*)((nint)vector+(nint)4)+4;
        }
        else
        {
            if ((int)last == *(int*)((nint)vector+(nint)8))
                ytx(vector, 1);
            brw_BrowseCategory** end = (brw_BrowseCategory**)*(int*)((nint)vector+(nint)4);
            brw_BrowseCategory** target = end;
            bool stored = false;
            try
            {
                if (end == null)
                {
                    stored = true;
                }
                else
                {
                    *end = *_Val;
                    stored = true;
                }
            }
            finally
            {
                if (!stored)
                    delete((void*)target, (void*)end);
            }

            *(int*)((nint)vector+(nint)4) = *(int*)((nint)vector+(nint)4)+4;
        }
    }
}
