/*
 * Bridges managed code and native MFC-style windows for a layout browser dialog, calendar property
 * pages, a calendar import dialog and character-attribute records, reaching every native field by
 * a fixed byte offset from the object pointer. Control wrappers hold their window handle 32 bytes
 * in, so a control bound at offset 500 has its handle at 532, which is why handlers compare
 * against and send to those derived offsets. The handle helpers keep a managed object alive inside
 * a 32-bit native slot: Init must run first, Assign and Get then use the slot, and Free releases
 * it and zeroes the slot. Other helpers send Win32 messages, serialize int arrays through an
 * archive, and reset, compare, merge and scale character attributes.
 */
using System;
using Telranix.CalroriaLayoutXml;
using ATL;
using std;

internal partial class Module1
{
    /// <summary>
    /// Gives the same bEnable value to each of six consecutive control IDs, looked up on the page
    /// by amfb; adding or removing a control means editing this list.
    /// </summary>
    internal static unsafe void EnableBorderControls(CBorderCustomPage* a, int bEnable)
    {
        amft(amfb((CWnd*)a, 14323), bEnable);
        amft(amfb((CWnd*)a, 14324), bEnable);
        amft(amfb((CWnd*)a, 14325), bEnable);
        amft(amfb((CWnd*)a, 14326), bEnable);
        amft(amfb((CWnd*)a, 14327), bEnable);
        amft(amfb((CWnd*)a, 14328), bEnable);
    }

    /// <summary>
    /// Returns what amoj returns; GetCalendarPropsDlgBaseClass uses the same call.
    /// </summary>
    internal static unsafe CRuntimeClass* GetBrowseLayoutDialogBaseClass()
    {
        return amoj();
    }

    internal static unsafe void BrowseLayoutDialogDoDataExchange(CBrowseLayoutDialog* a, CDataExchange* pDX)
    {
        // Binds each control ID to the wrapper at the given offset. The slider at 500 is why
        // OnHScroll and SetBrowseLayoutZoom read its window handle at 532 (500 + 32).
        DDX_Control(pDX, 16198, (CWnd*)((nint)a + 204));
        DDX_Control(pDX, 10433, (CWnd*)((nint)a + 320));
        DDX_Control(pDX, 4071, (CWnd*)((nint)a + 500));
        DDX_Control(pDX, 10434, (CWnd*)((nint)a + 616));
    }

    internal static unsafe AFX_MSGMAP* GetBrowseLayoutDialogMessageMap(CBrowseLayoutDialog* a)
    {
        return ueq();
    }

    internal static unsafe CalroriaLayout GetLayoutWithoutThumbnail(CBrowseLayoutDialog* a)
    {
        // The handle slot sits at offset 192. It is resolved twice: first to clear Thumbnail on
        // the object it yields, then again to return that object.
        CBrowseLayoutDialog* b = (CBrowseLayoutDialog*)((nint)a + 192);
        ResolveLayoutFromHandle((GcHandleRef*)b).Thumbnail = null;
        return ResolveLayoutFromHandle((GcHandleRef*)b);
    }

    internal static unsafe void BrowseLayoutDialogOnHScroll(CBrowseLayoutDialog* a, uint nSBCode, uint nPos, CScrollBar* pScrollBar)
    {
        // Scroll messages can arrive with no scroll bar; those are ignored, as are those from any
        // control other than the zoom slider.
        if (pScrollBar != null)
        {
            uint b = (uint)(*(int*)((nint)a + 532));
            if (*(int*)((nint)pScrollBar + 32) == (int)b)
            {
                // Message 1024 is the trackbar position query, the same one GetSliderPos sends.
                int c = SendMessageW(b, 1024u, 0u, 0);
                SetBrowseLayoutZoom(a, c);
                // Offset 812 is a flag; on the first zoom change after it is set, it is cleared
                // and the list held at 800 is released, so later changes skip this step.
                if (0 != *(int*)((nint)a + 812))
                {
                    *(int*)((nint)a + 812) = 0;
                    ReleaseThumbnailList((cpw_TemplateThumbnailViewPanel*)(*(int*)((nint)a + 800)));
                }
            }
        }
    }

    /// <summary>
    /// Clamps the value kept at offset 796 to 0..1000: -5 stores 0, 1200 stores 1000, 250 stores
    /// 250. The slider position and the panel scale below take iZoom as passed.
    /// </summary>
    internal static unsafe void SetBrowseLayoutZoom(CBrowseLayoutDialog* a, int iZoom)
    {
        int b;
        if (0 <= iZoom)
        {
            if (1000 >= iZoom)
            {
                b = iZoom;
            }
            else
            {
                b = 1000;
            }
        }
        else
        {
            b = 0;
        }

        *(int*)((nint)a + 796) = b;
        // Sending to the slider is skipped until its window exists; message 1029 sets the trackbar
        // position, with wParam 1 asking for a redraw.
        if (IsWindow(*(int*)((nint)a + 532)) != 0)
        {
            SendMessageW(*(int*)((nint)a + 532), 1029u, 1u, iZoom);
        }

        // The panel pointer at 800 may be zero; when present it gets iZoom / 1000 as a float, so
        // 250 becomes 0.25.
        b = *(int*)((nint)a + 800);
        if (b != 0)
        {
            SetThumbnailZoom((cpw_TemplateThumbnailViewPanel*)b, (float)((float)iZoom / 1000.0));
        }
    }

    internal static unsafe void BrowseLayoutDialogOnSize(CBrowseLayoutDialog* a, uint nType, int cx, int cy)
    {
        // Forwards the new client size to the object at offset 808 only when one is attached.
        int b = *(int*)((nint)a + 808);
        if (b != 0)
        {
            aend(b, cx, cy);
        }
    }

    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe LayoutFileHandle* LayoutFileHandleInit(LayoutFileHandle* a)
    {
        // Allocates a normal GCHandle with no target and stores its value truncated to 32 bits in
        // the first word, so the slot is valid before any Assign.
        IntPtr b = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)a = (int)b.ToPointer();
        return a;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void LayoutFileHandleFree(LayoutFileHandle* a)
    {
        // Rebuilds the GCHandle from the stored word, frees it and zeroes the slot; Get or Assign
        // after this no longer refer to a live handle.
        IntPtr ptr = new IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)ptr;
        gCHandle.Free();
        *(int*)a = 0;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe LayoutFileHandle* LayoutFileHandleAssign(LayoutFileHandle* a, LayoutFile t)
    {
        // Replaces the handle's target in place; the slot value stays the same, and the new object
        // is kept alive until Free or another Assign.
        IntPtr ptr = new IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)ptr;
        gCHandle.Target = t;
        return a;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe LayoutFile LayoutFileHandleGet(LayoutFileHandle* a)
    {
        // The cast throws if the target is not a LayoutFile; a null target returns null.
        IntPtr ptr = new IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (LayoutFile)gCHandle.Target;
    }

    /// <summary>
    /// Same Init, Free, Assign and Get pattern as the layout file handle, holding a
    /// string-to-Category dictionary.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe CategoryMapHandle* CategoryMapHandleInit(CategoryMapHandle* a)
    {
        IntPtr b = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)a = (int)b.ToPointer();
        return a;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void CategoryMapHandleFree(CategoryMapHandle* a)
    {
        IntPtr ptr = new IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)ptr;
        gCHandle.Free();
        *(int*)a = 0;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe CategoryMapHandle* CategoryMapHandleAssign(CategoryMapHandle* a, System.Collections.Generic.Dictionary<string, Category> t)
    {
        IntPtr ptr = new IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)ptr;
        gCHandle.Target = t;
        return a;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Collections.Generic.Dictionary<string, Category> CategoryMapHandleGet(CategoryMapHandle* a)
    {
        IntPtr ptr = new IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (System.Collections.Generic.Dictionary<string, Category>)gCHandle.Target;
    }

    /// <summary>
    /// Does exactly what CategoryMapHandleGet does.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Collections.Generic.Dictionary<string, Category> CategoryMapHandleTarget(CategoryMapHandle* a)
    {
        IntPtr ptr = new IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (System.Collections.Generic.Dictionary<string, Category>)gCHandle.Target;
    }

    /// <summary>
    /// Same handle pattern for a CalroriaLayout; GetLayoutWithoutThumbnail reads one of these slots
    /// at offset 192.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe GcHandleRef* GcHandleRefInit(GcHandleRef* a)
    {
        IntPtr b = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)a = (int)b.ToPointer();
        return a;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void GcHandleRefFree(GcHandleRef* a)
    {
        IntPtr ptr = new IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)ptr;
        gCHandle.Free();
        *(int*)a = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe GcHandleRef* GcHandleRefAssign(GcHandleRef* a, CalroriaLayout t)
    {
        IntPtr ptr = new IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)ptr;
        gCHandle.Target = t;
        return a;
    }

    /// <summary>
    /// Same handle pattern for a single Category.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe CategoryHandle* CategoryHandleInit(CategoryHandle* a)
    {
        IntPtr b = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)a = (int)b.ToPointer();
        return a;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void CategoryHandleFree(CategoryHandle* a)
    {
        IntPtr ptr = new IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)ptr;
        gCHandle.Free();
        *(int*)a = 0;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe CategoryHandle* CategoryHandleAssign(CategoryHandle* a, Category t)
    {
        IntPtr ptr = new IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)ptr;
        gCHandle.Target = t;
        return a;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Category CategoryHandleGet(CategoryHandle* a)
    {
        IntPtr ptr = new IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (Category)gCHandle.Target;
    }

    internal static unsafe _TREEITEM* GetTreeSelectedItem(CTreeCtrl* a)
    {
        // Message 4362 asks the tree for its next item; flag 9 selects the caret (selected) item,
        // and a null result means nothing is selected.
        return (_TREEITEM*)SendMessageW(*(int*)((nint)a + 32), 4362u, 9u, 0);
    }

    internal static unsafe int GetSliderPos(CSliderCtrl* a)
    {
        // Message 1024 returns the trackbar's current position.
        return SendMessageW(*(int*)((nint)a + 32), 1024u, 0u, 0);
    }

    internal static unsafe _TREEITEM* GetTreeRootItem(CTreeCtrl* a)
    {
        // The same tree query with flag 0 returns the first root item.
        return (_TREEITEM*)SendMessageW(*(int*)((nint)a + 32), 4362u, 0u, 0);
    }

    internal static unsafe int ExpandTreeItem(CTreeCtrl* a, _TREEITEM* hItem, uint nCode)
    {
        // Message 4354 expands or collapses hItem according to nCode and returns the tree's
        // result.
        return SendMessageW(*(int*)((nint)a + 32), 4354u, nCode, hItem);
    }

    internal static unsafe _TREEITEM* InsertTreeItem(CTreeCtrl* a, char* lpszItem, _TREEITEM* hParent, _TREEITEM* hInsertAfter)
    {
        // Passes 1 as the first option and zeros for the remaining item fields, so only the text,
        // parent and insert-after position come from the caller.
        return ufv(a, 1u, lpszItem, 0, 0, 0u, 0u, 0, hParent, hInsertAfter);
    }

    internal static unsafe brw_BrowseItem* GetBrowseItemParent(brw_BrowseItem* a)
    {
        // The parent pointer is the word at offset 8; a null result comes back as is.
        return (brw_BrowseItem*)(*(int*)((nint)a + 8));
    }

    internal static unsafe void SetBrowseItemDescription(brw_BrowseItem* a, ATL.AtlNativeValue* strDescription)
    {
        // Copies strDescription into the string held at offset 12 of the item.
        amfp((ATL.AtlNativeValue*)((nint)a + 12), strDescription);
    }

    internal static unsafe int GetLayoutItemDimensionIndex(brw_LayoutItem* a, int iDimension)
    {
        // Clamps the index from aikd to 0..count, where count is the byte span between the words
        // at 68 and 72 shifted right by 2, i.e. the number of 4-byte entries. With 3 entries, 5
        // gives 3 and -2 gives 0; with none, every call gives 0. The result can equal count.
        int b = (int)aikd(aere((brw_LaxItem*)a), iDimension);
        int num3 = *(int*)((nint)a + 68 + 4) - *(int*)((nint)a + 68) >> 2;
        int c;
        int d;
        if (num3 < b)
        {
            c = num3;
        }
        else
        {
            c = b;
        }

        if (c < 0)
        {
            d = 0;
        }
        else
        {
            d = c;
        }

        return d;
    }

    internal static unsafe int GetLayoutItemDimension(brw_LayoutItem* a, int iDimension)
    {
        return aikc(aere((brw_LaxItem*)a), iDimension);
    }

    /// <summary>
    /// A plain, non-interlocked increment of the count at offset 4, with no release counterpart in
    /// this file.
    /// </summary>
    internal static unsafe void AddRef(RefCountedBase* a)
    {
        *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + 1;
    }

    internal static unsafe void NativeVectorClear(NativeVector* a)
    {
        // A zero first word means no buffer, so nothing is freed; in either case all three words
        // at 0, 4 and 8 are zeroed, leaving an empty vector that this can clear again.
        if (*(int*)a != 0)
        {
            amfs((_Container_base0*)a);
            delete((void*)*(int*)a);
        }

        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
    }

    /// <summary>
    /// Deletes the buffer at offset 0 without testing it or zeroing the slot afterward.
    /// </summary>
    internal static unsafe void NativeBufferFree(NativeBuffer* a)
    {
        delete((void*)*(int*)a);
    }

    /// <summary>
    /// Behaves the same as NativeVectorClear.
    /// </summary>
    internal static unsafe void NativeVectorDestroy(NativeVector* a)
    {
        if (*(int*)a != 0)
        {
            amfs((_Container_base0*)a);
            delete((void*)*(int*)a);
        }

        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
    }

    internal static unsafe _BITMAPHANDLE** NativeVectorFill(NativeVector* a, _BITMAPHANDLE** _Ptr, uint _Count, _BITMAPHANDLE** _Pval)
    {
        _BITMAPHANDLE** ptr;
        uint num = _Count;
        // Writes the word at _Pval into _Count consecutive 4-byte slots, rereading it for each
        // slot.
        for (ptr = _Ptr; 0u < num; ptr = (_BITMAPHANDLE**)((nint)ptr + 4))
        {
            *(int*)ptr = *(int*)_Pval;
            num = num - 1u;
        }

        // Returns the slot just past the last one written: for _Count 3 that is _Ptr + 12, and for
        // 0 it is _Ptr itself.
        return (_BITMAPHANDLE**)((int)(_Count * 4u) + (nint)_Ptr);
    }

    internal static unsafe CRect* GetSelectionRect(CSelection* a)
    {
        // ackg runs before the address is returned, so the caller sees the rectangle at offset 8
        // after that call.
        ackg(a);
        return (CRect*)((nint)a + 8);
    }

    internal static unsafe uint DropTargetOnDragScroll(CBSOleDropTarget* a, CWnd* pWnd, uint dwKeyState, CPoint point)
    {
        // Always reports 0 for drag scrolling, whatever the keys or position.
        return 0u;
    }

    internal static unsafe uint DropTargetOnDragOver(CBSOleDropTarget* a, CWnd* pWnd, COleDataObject* pDataObject, uint dwKeyState, CPoint point)
    {
        // Always returns 2, the OLE move effect, whatever is dragged or where.
        return 2u;
    }

    /// <summary>
    /// Calendar properties fields by offset: 4 style, 8 first day, 12 start hour, 20 end hour, 24
    /// weekday name format, 96 character attributes, and flag bytes at 224, 225 and 226.
    /// </summary>
    internal static unsafe int GetCalendarStartHour(CCalendarProperties* a)
    {
        return *(int*)((nint)a + 12);
    }

    internal static unsafe void SetCalendarEndHour(CCalendarProperties* a, int nEndHour)
    {
        *(int*)((nint)a + 20) = nEndHour;
    }

    internal static unsafe CObject* CreateCalendarDailyPage()
    {
        // Allocates 420 raw bytes and runs uhj on them. A null allocation returns null without
        // constructing. flag stays false only if uhj throws, and then finally frees the memory
        // before the exception continues; CreateCalendarProperties, CreateCalendarTextPage and
        // CreateCharAttributes follow the same steps.
        CCalendarDailyPage* a = (CCalendarDailyPage*)@new(420u);
        bool flag = false;
        CCalendarDailyPage* result;
        try
        {
            if (a != null)
            {
                result = uhj(a);
                flag = true;
            }
            else
            {
                result = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)a);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetCalendarDailyPageBaseClass()
    {
        return amnu();
    }

    internal static unsafe void CalendarDailyPageDoDataExchange(CCalendarDailyPage* a, CDataExchange* pDX)
    {
        // Binds the two controls of the daily page to their wrappers at offsets 168 and 284.
        DDX_Control(pDX, 14668, (CWnd*)((nint)a + 168));
        DDX_Control(pDX, 14955, (CWnd*)((nint)a + 284));
    }

    internal static unsafe AFX_MSGMAP* GetCalendarDailyPageMessageMap(CCalendarDailyPage* a)
    {
        return uho();
    }

    internal static unsafe int CalendarDailyPageOnSetActive(CCalendarDailyPage* a)
    {
        return amom((CPropertyPage*)a);
    }

    internal static unsafe void CalendarDailyPageDefault(CCalendarDailyPage* a)
    {
        amnd((CWnd*)a);
    }

    internal static unsafe int AddComboString(CComboBox* a, char* lpszString)
    {
        // Message 323 adds a combo box string and returns its zero-based index, or a negative
        // value on failure.
        return SendMessageW(*(int*)((nint)a + 32), 323u, 0u, lpszString);
    }

    internal static unsafe void ResetComboContent(CComboBox* a)
    {
        // Message 331 removes every item from the combo box.
        SendMessageW(*(int*)((nint)a + 32), 331u, 0u, 0);
    }

    internal static unsafe void SetButtonCheck(CButton* a, int nCheck)
    {
        // Message 241 sets the check state to nCheck.
        SendMessageW(*(int*)((nint)a + 32), 241u, (uint)nCheck, 0);
    }

    internal static unsafe void SetButtonState(CButton* a, int bHighlight)
    {
        // Message 243 sets or clears the button's highlight state.
        SendMessageW(*(int*)((nint)a + 32), 243u, (uint)bHighlight, 0);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsCalendarPrimaryOptionSet(CCalendarProperties* a)
    {
        // Any nonzero byte at offset 224 counts as set.
        return *(byte*)((nint)a + 224) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsCalendarSecondaryOptionSet(CCalendarProperties* a)
    {
        return *(byte*)((nint)a + 226) != 0;
    }

    internal static unsafe int GetWeekdayNameFormat(CCalendarProperties* a)
    {
        return *(int*)((nint)a + 24);
    }

    internal static unsafe int GetCalendarFirstDay(CCalendarProperties* a)
    {
        return *(int*)((nint)a + 8);
    }

    internal static unsafe void SetWeekdayNameFormat(CCalendarProperties* a, int nWeekdayNameFmt)
    {
        *(int*)((nint)a + 24) = nWeekdayNameFmt;
    }

    internal static unsafe CRuntimeClass* GetCalendarFmtPageBaseClass()
    {
        return amnu();
    }

    internal static unsafe void CalendarFmtPageDoDataExchange(CCalendarFmtPage* a, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* GetCalendarFmtPageMessageMap(CCalendarFmtPage* a)
    {
        return uis();
    }

    /// <summary>
    /// Message 240 returns the check state: 0 unchecked, 1 checked, 2 indeterminate.
    /// </summary>
    internal static unsafe int GetButtonCheck(CButton* a)
    {
        return SendMessageW(*(int*)((nint)a + 32), 240u, 0u, 0);
    }

    internal static unsafe void CalendarImportDlgDoDataExchange(CCalendarImportDlg* a, CDataExchange* pDX)
    {
        // Control ID 1 is bound to the wrapper at 264, the one UpdateImportButton enables; the
        // control at 148 has its handle at 180.
        DDX_Control(pDX, 14793, (CWnd*)((nint)a + 148));
        DDX_Control(pDX, 1, (CWnd*)((nint)a + 264));
    }

    internal static unsafe void UpdateImportButton(CCalendarImportDlg* a)
    {
        HWND__* b = (HWND__*)(*(int*)((nint)a + 180));
        // Sends message 400 to the control at 148; a zero result passes 0 to amft for the button
        // at 264, any other result passes 1.
        if (0 == SendMessageW(b, 400u, 0u, 0))
        {
            amft((CWnd*)((nint)a + 264), 0);
        }
        else
        {
            amft((CWnd*)((nint)a + 264), 1);
        }
    }

    internal static unsafe CStringArray* GetImportFileNames(CCalendarImportDlg* a)
    {
        // Returns the address of the array embedded in the dialog at offset 380, so it lives only
        // as long as the dialog.
        return (CStringArray*)((nint)a + 380);
    }

    internal static unsafe void SerializeIntElements(CArchive* ar, int* pElements, int nCount)
    {
        // A null buffer is accepted only with a zero count; any other count with null throws
        // before the archive is touched.
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }

        // Bit 0 of the mode word at offset 24 picks reading, where each chunk's byte count is
        // checked, over writing.
        if ((*(int*)((nint)ar + 24) & 1) != 0)
        {
            int* ptr = pElements;
            while ((uint)nCount > 0U)
            {
                int num;
                // Chunks are capped at 536870911 elements so the byte count num * 4 fits in a
                // uint. A count of 600000000 is handled as 536870911 and then 63129089.
                if ((uint)nCount < 536870911U)
                {
                    num = nCount;
                }
                else
                {
                    num = 536870911;
                }

                // A short read throws an archive exception with cause 3; break is reached only if
                // that call returns.
                if (amkx(ar, ptr, (uint)(num * 4)) != (uint)(num * 4))
                {
                    AfxThrowArchiveException(3, null);
                    break;
                }

                // Advances both the remaining count and the buffer pointer by one chunk, so the
                // next chunk continues after this one.
                nCount -= num;
                ptr = (int*)((nint)ptr + num * 4);
            }
        }
        else
        {
            // Writing uses the same chunking, with no check on what amkw returns.
            int* ptr2 = pElements;
            while ((uint)nCount > 0U)
            {
                int num2;
                if ((uint)nCount < 536870911U)
                {
                    num2 = nCount;
                }
                else
                {
                    num2 = 536870911;
                }

                amkw(ar, ptr2, (uint)(num2 * 4));
                nCount -= num2;
                ptr2 = (int*)((nint)ptr2 + num2 * 4);
            }
        }
    }

    internal static unsafe void SerializeIntArray(IntArrayHolder* a, CArchive* b)
    {
        // When reading, the count comes from the archive and ujt is called with it before the
        // elements are read.
        if ((*(int*)((nint)b + 24) & 1) != 0)
        {
            uint num = amkv(b);
            ujt(a, (int)num, -1);
        }
        else
        {
            // When writing, the count at offset 8 goes out first, so a read finds it before the
            // elements.
            amku(b, (uint)(*(int*)((nint)a + 8)));
        }

        // Reads the buffer at offset 4 and the count at offset 8 only after the branch, so on
        // reading they reflect the state ujt left.
        SerializeIntElements(b, (int*)(*(int*)((nint)a + 4)), *(int*)((nint)a + 8));
    }

    internal static unsafe void CloseRegKey(CRegKey* a)
    {
        // Closes and zeroes the key only when one is open; the word at offset 4 is zeroed either
        // way, so a second call is harmless.
        uint num = (uint)(*(int*)a);
        if (num != 0)
        {
            RegCloseKey(num);
            *(int*)a = 0;
        }

        *(int*)((nint)a + 4) = 0;
    }

    internal static unsafe int GetCalendarStyle(CCalendarProperties* a)
    {
        return *(int*)((nint)a + 4);
    }

    internal static unsafe CCharAttributes* GetCalendarCharAttributes(CCalendarProperties* a)
    {
        return (CCharAttributes*)((nint)a + 96);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GetSerializeText(CCalendarProperties* a)
    {
        return *(byte*)((nint)a + 225) != 0;
    }

    internal static unsafe void SetSerializeText(CCalendarProperties* a, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bSerializeText)
    {
        *(bool*)((nint)a + 225) = bSerializeText;
    }

    /// <summary>
    /// Same guarded allocation as CreateCalendarDailyPage, with 228 bytes and uko as constructor.
    /// </summary>
    internal static unsafe CObject* CreateCalendarProperties()
    {
        CCalendarProperties* a = (CCalendarProperties*)@new(228u);
        bool flag = false;
        CCalendarProperties* result;
        try
        {
            if (a != null)
            {
                result = uko(a);
                flag = true;
            }
            else
            {
                result = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)a);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetCalendarPropertiesBaseClass()
    {
        return amls();
    }

    internal static unsafe CCalendarProperties* GetCalendarDoProperties(CCalendarDo* a)
    {
        // The properties block is embedded at offset 184, so the pointer is valid only while the
        // owning object exists.
        return (CCalendarProperties*)((nint)a + 184);
    }

    internal static unsafe CCalendarProperties* GetRefCalendarDoProperties(CRefCalendarDo* a)
    {
        // Uses the same offset 184 on whatever agkg(a, 0) returns.
        return (CCalendarProperties*)((nint)agkg(a, 0) + 184);
    }

    internal static unsafe CRuntimeClass* GetCalendarPropsDlgBaseClass()
    {
        return amoj();
    }

    internal static unsafe void CalendarPropsDlgDoDataExchange(CCalendarPropsDlg* a, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* GetCalendarPropsDlgMessageMap(CCalendarPropsDlg* a)
    {
        return ulb();
    }

    internal static unsafe void CalendarPropsDlgApply(CCalendarPropsDlg* a)
    {
        // Calls ulf with 0 on the dialog.
        ulf(a, 0);
    }

    internal static unsafe char* GetCharFaceName(CCharAttributes* a)
    {
        // Returns what amfg yields for the string at offset 12, the same string
        // ApplyCharAttributes copies under mask bit 256.
        return amfg((ATL.AtlStringView*)((nint)a + 12));
    }

    internal static unsafe uint GetCharStyleBits(CCharAttributes* a, uint mask)
    {
        // Masks the style word at offset 24: style 0b101 with mask 1 gives 1, with mask 2 gives 0.
        return (uint)(*(int*)((nint)a + 24)) & mask;
    }

    internal static unsafe CObject* CreateCalendarTextPage()
    {
        // Same guarded allocation with 680 bytes and ull as constructor.
        CCalendarTextPage* a = (CCalendarTextPage*)@new(680u);
        bool flag = false;
        CCalendarTextPage* result;
        try
        {
            if (a != null)
            {
                result = ull(a);
                flag = true;
            }
            else
            {
                result = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)a);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetCalendarTextPageBaseClass()
    {
        return amnu();
    }

    internal static unsafe void CalendarTextPageDoDataExchange(CCalendarTextPage* a, CDataExchange* pDX)
    {
        // Binds three controls to the wrappers at 168, 284 and 424.
        DDX_Control(pDX, 14951, (CWnd*)((nint)a + 168));
        DDX_Control(pDX, 14947, (CWnd*)((nint)a + 284));
        DDX_Control(pDX, 14954, (CWnd*)((nint)a + 424));
    }

    internal static unsafe AFX_MSGMAP* GetCalendarTextPageMessageMap(CCalendarTextPage* a)
    {
        return ulq();
    }

    /// <summary>
    /// The four click handlers share one pattern: a missing button or an unchecked one gives 0;
    /// checked or indeterminate gives 1. umh gets bit 1 for bold or 2 for italic, and a last
    /// argument of 0 for these controls or 1 for the alternate ones.
    /// </summary>
    internal static unsafe void OnTextBoldClicked(CCalendarTextPage* a)
    {
        int num = 0;
        CButton* ptr = (CButton*)amfb((CWnd*)a, 14949);
        if (ptr != null && SendMessageW(*(int*)((nint)ptr + 32), 240u, 0u, 0) != 0)
        {
            num = 1;
        }

        umh(a, 1u, (byte)num != 0, 0);
    }

    internal static unsafe void OnTextItalicClicked(CCalendarTextPage* a)
    {
        int num = 0;
        CButton* ptr = (CButton*)amfb((CWnd*)a, 14950);
        if (ptr != null && SendMessageW(*(int*)((nint)ptr + 32), 240u, 0u, 0) != 0)
        {
            num = 1;
        }

        umh(a, 2u, (byte)num != 0, 0);
    }

    internal static unsafe void OnAltTextBoldClicked(CCalendarTextPage* a)
    {
        int num = 0;
        CButton* ptr = (CButton*)amfb((CWnd*)a, 14952);
        if (ptr != null && SendMessageW(*(int*)((nint)ptr + 32), 240u, 0u, 0) != 0)
        {
            num = 1;
        }

        umh(a, 1u, (byte)num != 0, 1);
    }

    internal static unsafe void OnAltTextItalicClicked(CCalendarTextPage* a)
    {
        int num = 0;
        CButton* ptr = (CButton*)amfb((CWnd*)a, 14953);
        if (ptr != null && SendMessageW(*(int*)((nint)ptr + 32), 240u, 0u, 0) != 0)
        {
            num = 1;
        }

        umh(a, 2u, (byte)num != 0, 1);
    }

    internal static unsafe int CalendarTextPageOnSetActive(CCalendarTextPage* a)
    {
        return amom((CPropertyPage*)a);
    }

    internal static unsafe void CalendarTextPageDefault(CCalendarTextPage* a)
    {
        amnd((CWnd*)a);
    }

    internal static unsafe void CalendarTextPageOnUpdate(CCalendarTextPage* a)
    {
    }

    internal static int AsInt(double f)
    {
        int num;
        if (f > 0.0)
        {
            // Rounds half away from zero: 2.5 gives 3, -2.5 gives -3, 2.4 gives 2, and 0 gives 0
            // because -0.5 truncates to 0.
            num = (int)(f + 0.5);
        }
        else
        {
            num = (int)(f - 0.5);
        }

        return num;
    }

    internal static unsafe void SetWindowFont(CWnd* a, CFont* pFont, int bRedraw)
    {
        void* b;
        // A null font sends handle 0; otherwise the handle word at offset 4 of the font is sent.
        if (pFont == null)
        {
            b = null;
        }
        else
        {
            b = (void*)(*(int*)((nint)pFont + 4));
        }

        // Message 48 sets the window's font, with bRedraw asking for an immediate repaint.
        SendMessageW(*(int*)((nint)a + 32), 48u, (uint)b, bRedraw);
    }

    internal static unsafe int CreateFontFromLogFont(CFont* a, tagLOGFONTW* lpLogFont)
    {
        // Creates the GDI font from lpLogFont and hands the new handle to amiq on the wrapper,
        // returning amiq's result.
        return amiq((CGdiObject*)a, (void*)CreateFontIndirectW(lpLogFont));
    }

    internal static unsafe int GetFontLogFont(CFont* a, tagLOGFONTW* pLogFont)
    {
        // 92 is the byte size of a LOGFONTW; the result is the number of bytes copied, or 0 on
        // failure.
        return GetObjectW(*(int*)((nint)a + 4), 92, (void*)pLogFont);
    }

    internal static unsafe CObject* CreateCharAttributes()
    {
        // Same guarded allocation with 68 bytes and unj as constructor.
        CCharAttributes* a = (CCharAttributes*)@new(68u);
        bool flag = false;
        CCharAttributes* result;
        try
        {
            if (a != null)
            {
                result = unj(a);
                flag = true;
            }
            else
            {
                result = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)a);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetCharAttributesBaseClass()
    {
        return aiov();
    }

    /// <summary>
    /// Zeroes every field that CharAttributesEqual and ApplyCharAttributes use, clears both
    /// strings, and sets the word at offset 4 to 375.
    /// </summary>
    internal static unsafe void ResetCharAttributes(CCharAttributes* a)
    {
        *(int*)((nint)a + 24) = 0;
        *(float*)((nint)a + 20) = 0f;
        *(float*)((nint)a + 16) = 0f;
        *(float*)((nint)a + 40) = 0f;
        *(float*)((nint)a + 44) = 0f;
        amho((ATL.AtlStringView*)((nint)a + 8));
        amho((ATL.AtlStringView*)((nint)a + 12));
        *(sbyte*)((nint)a + 28) = 0;
        *(sbyte*)((nint)a + 29) = 0;
        *(int*)((nint)a + 36) = 0;
        *(int*)((nint)a + 32) = 0;
        *(int*)((nint)a + 48) = 0;
        *(float*)((nint)a + 56) = 0f;
        *(float*)((nint)a + 52) = 0f;
        *(short*)((nint)a + 30) = 0;
        *(int*)((nint)a + 4) = 375;
        *(int*)((nint)a + 60) = 0;
        // The value at offset 64 is passed to yfw only when nonzero and then zeroed, so a second
        // reset does not pass it again.
        uint num = (uint)(*(int*)((nint)a + 64));
        if (num != 0)
        {
            yfw(num);
            *(int*)((nint)a + 64) = 0;
        }
    }

    internal static unsafe void GetDefaultFontName(ATL.AtlNativeValue* strToolsEnabledDefaultFont)
    {
        // Copies the string at offset 24 of the object znm returns into the caller's string.
        CInstalledFontMgr* a = znm();
        amfp(strToolsEnabledDefaultFont, (ATL.AtlNativeValue*)((nint)a + 24));
    }

    internal static unsafe CCharAttributes* AssignCharAttributes(CCharAttributes* a, CCharAttributes* obj)
    {
        // Copies obj into a through unr and returns a, so assignments can be chained.
        unr(a, (CObjectWa*)obj);
        return a;
    }

    internal static unsafe int CharAttributesEqual(CCharAttributes* a, CCharAttributes* src)
    {
        // Both strings at offsets 8 and 12 must compare equal through amlh before any bytes are
        // compared.
        if (0 == amlh((ATL.AtlNativeValue*)((nint)a + 8), amfg((ATL.AtlStringView*)((nint)src + 8))) && 0 == amlh((ATL.AtlNativeValue*)((nint)a + 12), amfg((ATL.AtlStringView*)((nint)src + 12))))
        {
            // Then compares the 44 raw bytes from offset 16 to 59, covering the floats, style
            // word, flag bytes and ints up to offset 56; the words at 60 and 64 are left out.
            uint num = 44u;
            CCharAttributes* ptr = (CCharAttributes*)((nint)src + 16);
            CCharAttributes* ptr3 = ptr;
            for (CCharAttributes* ptr2 = (CCharAttributes*)((nint)a + 16); ; ptr2 = (CCharAttributes*)((nint)ptr2 + 1))
            {
                // Being a byte comparison, 0.0 and -0.0 differ, and floats with identical bits
                // match even if they are NaN.
                byte b = *(byte*)ptr2;
                byte b2 = *(byte*)ptr3;
                if (b < b2)
                {
                    break;
                }

                if (b > b2)
                {
                    break;
                }

                // Both pointers step one byte per pass; 1 is returned only after all 44 bytes
                // match.
                num -= 1u;
                if (num == 0)
                {
                    return 1;
                }

                ptr3 = (CCharAttributes*)((nint)ptr3 + 1);
            }
        }

        return 0;
    }

    /// <summary>
    /// Copies from pattern only the groups selected in mask. The style word at 24 takes pattern
    /// bits where mask is set and keeps its own elsewhere: own 0b0110, pattern 0b0001, mask 0b0011
    /// gives 0b0101. Every mask bit, the group bits included, takes part in that merge.
    /// </summary>
    internal static unsafe void ApplyCharAttributes(CCharAttributes* a, CCharAttributes* pattern, uint mask)
    {
        // Bit 256 copies both strings and the two flag bytes at 28 and 29 together.
        if ((mask & 256) != 0)
        {
            amfp((ATL.AtlNativeValue*)((nint)a + 8), (ATL.AtlNativeValue*)((nint)pattern + 8));
            amfp((ATL.AtlNativeValue*)((nint)a + 12), (ATL.AtlNativeValue*)((nint)pattern + 12));
            *(byte*)((nint)a + 28) = *(byte*)((nint)pattern + 28);
            *(byte*)((nint)a + 29) = *(byte*)((nint)pattern + 29);
        }

        *(int*)((nint)a + 24) = *(int*)((nint)pattern + 24) & (int)mask | ~(int)mask & *(int*)((nint)a + 24);
        if ((mask & 512) != 0)
        {
            *(float*)((nint)a + 16) = *(float*)((nint)pattern + 16);
        }

        // Bit 1024 copies the float at 20 with the int at 32 that GetScaledOffset uses to choose
        // how 20 is scaled.
        if ((mask & 1024) != 0)
        {
            *(float*)((nint)a + 20) = *(float*)((nint)pattern + 20);
            *(int*)((nint)a + 32) = *(int*)((nint)pattern + 32);
        }

        if ((mask & 4096) != 0)
        {
            *(float*)((nint)a + 40) = *(float*)((nint)pattern + 40);
            *(int*)((nint)a + 36) = *(int*)((nint)pattern + 36);
        }

        if ((mask & 2048) != 0)
        {
            *(float*)((nint)a + 44) = *(float*)((nint)pattern + 44);
        }

        if ((mask & 8192) != 0)
        {
            *(int*)((nint)a + 48) = *(int*)((nint)pattern + 48);
        }

        // Bit 16384 copies both scale factors that SetCharScale sets.
        if ((mask & 16384) != 0)
        {
            *(float*)((nint)a + 52) = *(float*)((nint)pattern + 52);
            *(float*)((nint)a + 56) = *(float*)((nint)pattern + 56);
        }

        if ((mask & 32768) != 0)
        {
            *(ushort*)((nint)a + 30) = *(ushort*)((nint)pattern + 30);
        }

        // 287 is 256 plus bits 1 to 16, so uoo runs when the string group or any of the low five
        // style bits is in the mask.
        if ((mask & 287) != 0)
        {
            uoo(a);
        }
    }

    internal static unsafe void SetLineSpacing(CCharAttributes* a, float ls)
    {
        *(float*)((nint)a + 44) = ls;
    }

    internal static unsafe void SetCharScale(CCharAttributes* a, float x, float y)
    {
        *(float*)((nint)a + 52) = x;
        *(float*)((nint)a + 56) = y;
    }

    internal static unsafe CSize* GetScaledOffset(CCharAttributes* a, CSize* b)
    {
        // The vertical part is round(float at 56 × float at 16), half away from zero: 0.5 × 12
        // gives 6.
        float num = *(float*)((nint)a + 16);
        float num2 = (float)((double)(*(float*)((nint)a + 56)) * (double)num);
        int num3;
        if (num2 > 0.0)
        {
            num3 = (int)(num2 + 0.5);
        }
        else
        {
            num3 = (int)(num2 - 0.5);
        }

        float num4;
        // A nonzero int at 32 uses the float at 20 as is; otherwise it is multiplied by the float
        // at 16 as well.
        if (*(int*)((nint)a + 32) != 0)
        {
            num4 = (float)((double)(*(float*)((nint)a + 20)));
        }
        else
        {
            num4 = (float)((double)(*(float*)((nint)a + 20)) * (double)(*(float*)((nint)a + 16)));
        }

        // The horizontal part is that value times the float at 52, rounded the same way: 0.25 × 12
        // × 2 gives 6. It is written to b's first word and the vertical part to its second.
        float num6 = (float)((double)(*(float*)((nint)a + 52)) * (double)num4);
        int num7;
        if (num6 > 0.0)
        {
            num7 = (int)(num6 + 0.5);
        }
        else
        {
            num7 = (int)(num6 - 0.5);
        }

        *(int*)b = num7;
        *(int*)((nint)b + 4) = num3;
        return b;
    }
}
