/*
 * Handles mouse presses and the Delete key on curve nodes by hit-testing handle and point
 * rectangles. Results go into a three-index curve selection record, which each caller fetches from
 * the active document's selection at offset 464 and downcasts to CCurveSs. The rest is supporting
 * code: count-then-bytes archive serialization for 24-byte handle records and 16-bit values,
 * lazily created singletons and cached bitmaps, small-buffer wide-string and pointer-vector
 * helpers, and thin accessors for dialogs, panes, layouts and text objects. Serialization is split
 * in two steps: the count is stored or loaded (and the array resized) first, then one element
 * routine moves the raw bytes in whichever direction the archive flag selects.
 */
using System;

internal partial class Module1
{
    /// <summary>Handles a mouse press on a curve node according to the current tool mode.</summary>
    internal static unsafe void ProcessNodeSelection(CCurveNodeMt* a, uint nFlags, CPoint point)
    {
        // The tool mode is read from offset 44 of the node tool. Modes 6 and 12 skip hit-testing
        // entirely, and every other value falls to the default branch.
        int mode = *(int*)((nint)a + 44);
        switch (mode)
        {
            case 6:
                // State 13 is applied with the original flags and point before the selection is
                // refreshed, so the refresh sees the state change.
                ApplyStateAndRefresh((CBaseMt*)a, 13, nFlags, point);
                CSelection* sel1 = *(CSelection**)((nint)GetActiveDrawDocument() + 464);
                // The downcast yields the document's selection as a curve selection, or null when
                // it is some other kind. The pointer is passed on as is.
                RefreshCurveSelection((CCurveSs*)DynamicDownCastCore(GetCurveSelectionStaticClass(), (CObject*)GetSelectionObject(sel1)));
                break;
            case 12:
                // Same sequence as mode 6, differing only in the state number passed (14 instead
                // of 13).
                ApplyStateAndRefresh((CBaseMt*)a, 14, nFlags, point);
                CSelection* sel2 = *(CSelection**)((nint)GetActiveDrawDocument() + 464);
                RefreshCurveSelection((CCurveSs*)DynamicDownCastCore(GetCurveSelectionStaticClass(), (CObject*)GetSelectionObject(sel2)));
                break;
            default:
                // The selection state is cleared before the segment test, so a press that misses
                // the curve starts from a cleared state.
                ClearSelectionState((CBaseMt*)a);
                // On a segment hit, state 17 is applied. On a miss, the curve selection indices
                // are reset to -1 and the press is handed to the generic tool mouse-down handler.
                // Both paths end by clearing the hover state.
                if (HitTestCurveSegment(a, point, 1) != 0)
                {
                    ApplyStateAndRefresh((CBaseMt*)a, 17, nFlags, point);
                    CSelection* sel = *(CSelection**)((nint)GetActiveDrawDocument() + 464);
                    RefreshCurveSelection((CCurveSs*)DynamicDownCastCore(GetCurveSelectionStaticClass(), (CObject*)GetSelectionObject(sel)));
                }
                else
                {
                    CSelection* sel = *(CSelection**)((nint)GetActiveDrawDocument() + 464);
                    RefreshCurveSelection((CCurveSs*)DynamicDownCastCore(GetCurveSelectionStaticClass(), (CObject*)GetSelectionObject(sel)));
                    // Passing -1, -1 writes (-1, -1, -1) into the curve selection and clears the
                    // node's own indices at offsets 96 and 100.
                    ClearCurveSelection(a, -1, -1);
                    // Only the miss path forwards the press to the generic tool handler; a segment
                    // hit is consumed here.
                    HandleToolMouseDown((CBaseMt*)a, nFlags, point);
                }
                ClearHoverState((CBaseMt*)a);
                break;
        }
    }

    /// <summary>Hit-tests curve handles at a given point. Returns 1 if a handle is hit.</summary>
    internal static unsafe int HitTestAndSelectHandle(CCurveNodeMt* a, CPoint p, int set)
    {
        // The handle rectangles are updated with flag 1 before the loop reads the 24-byte records
        // at offset 144.
        UpdateHandleRects(a, 1);
        int idx = 0;
        // Offset 168 bounds the loop and offset 148 bounds the array. An index past the array size
        // throws instead of reading outside the records. The offset advances by 24 per step,
        // matching the record stride, so idx 3 reads the record at byte 72.
        for (int offset = 0; idx < *(int*)((nint)a + 168); idx++, offset += 24)
        {
            if (idx < 0 || idx >= *(int*)((nint)a + 148))
            {
                AfxThrowInvalidArgException();
            }
            nint base_ = *(int*)((nint)a + 144) + offset;
            // The first rectangle containing the point wins. Later records are never tested once a
            // hit returns 1.
            if (PtInRect((tagRECT*)base_, *(tagPOINT*)&p) != 0)
            {
                if (set != 0)
                {
                    if (idx < *(int*)((nint)a + 148))
                    {
                        nint curve = (idx * 24) + *(int*)((nint)a + 144);
                        CCurveNodeMt.HandleInfo* hi = (CCurveNodeMt.HandleInfo*)curve;
                        CSelection* sel = *(CSelection**)((nint)GetActiveDrawDocument() + 464);
                        // Fields at record offsets 16 and 20 become the first two selection
                        // indices, and the third is forced to -1. With set equal to 0 the method
                        // only reports the hit and leaves the selection untouched.
                        SetCurveSelection((CCurveSs*)DynamicDownCastCore(GetCurveSelectionStaticClass(), (CObject*)GetSelectionObject(sel)), *(int*)((nint)hi + 16), *(int*)((nint)hi + 20), -1);
                    }
                    else
                    {
                        AfxThrowInvalidArgException();
                    }
                }
                return 1;
            }
        }

        // A miss with set nonzero resets all three selection indices to -1. When the selection is
        // not a curve selection, the downcast result is passed to ResetCurveSelection unchecked.
        if (set != 0)
        {
            CSelection* sel = *(CSelection**)((nint)GetActiveDrawDocument() + 464);
            ResetCurveSelection((CCurveSs*)DynamicDownCastCore(GetCurveSelectionStaticClass(), (CObject*)GetSelectionObject(sel)));
        }
        return 0;
    }

    /// <summary>Hit-tests curve points at a given point. Returns 1 if a point is hit.</summary>
    internal static unsafe int HitTestAndSelectPoint(CCurveNodeMt* a, CPoint p, int set)
    {
        // The point rectangles are updated with flag 1 before the records at offset 176 are
        // scanned; the loop count is at 200 and the array size at 180.
        UpdatePointRects(a, 1);
        int idx = 0;
        for (int offset = 0; idx < *(int*)((nint)a + 200); idx++, offset += 24)
        {
            if (idx < 0 || idx >= *(int*)((nint)a + 180))
            {
                AfxThrowInvalidArgException();
            }
            nint base_ = *(int*)((nint)a + 176) + offset;
            if (PtInRect((tagRECT*)base_, *(tagPOINT*)&p) != 0)
            {
                if (set != 0)
                {
                    if (idx < *(int*)((nint)a + 180))
                    {
                        nint cp = *(int*)((nint)a + 176) + offset;
                        CCurveNodeMt.HandleInfo* h = (CCurveNodeMt.HandleInfo*)cp;
                        CSelection* sel = *(CSelection**)((nint)GetActiveDrawDocument() + 464);
                        // Only the field at record offset 20 is used here. SetCurveSelectionPoint
                        // receives it, unlike the handle version, which writes two indices.
                        SetCurveSelectionPoint((CCurveSs*)DynamicDownCastCore(GetCurveSelectionStaticClass(), (CObject*)GetSelectionObject(sel)), *(int*)((nint)h + 20));
                    }
                    else
                    {
                        AfxThrowInvalidArgException();
                    }
                }
                return 1;
            }
        }

        // A miss with set nonzero passes -1 to SetCurveSelectionPoint, and the method returns 0
        // whether or not set was given.
        if (set != 0)
        {
            CSelection* sel = *(CSelection**)((nint)GetActiveDrawDocument() + 464);
            SetCurveSelectionPoint((CCurveSs*)DynamicDownCastCore(GetCurveSelectionStaticClass(), (CObject*)GetSelectionObject(sel)), -1);
        }
        return 0;
    }

    /// <summary>Clears curve selection index and segment info.</summary>
    internal static unsafe void ClearCurveSelection(CCurveNodeMt* a, int curve, int index)
    {
        CCurveSs* sel;
        CSelection* s = *(CSelection**)((nint)GetActiveDrawDocument() + 464);
        // Unlike the hit-test methods, this path checks the downcast result and skips the write
        // when the selection is not a curve selection.
        sel = (CCurveSs*)DynamicDownCastCore(GetCurveSelectionStaticClass(), (CObject*)GetSelectionObject(s));
        // Writes curve and index as the first two fields and -1 as the third, so a call with (-1,
        // -1) empties the record.
        if (sel != null) SetCurveSelection(sel, curve, index, -1);
        *(int*)((nint)a + 96) = -1;
        *(int*)((nint)a + 100) = -1;
        // Both rectangle sets are updated with flag 0 after the indices at 96 and 100 are set to
        // -1.
        UpdateHandleRects(a, 0);
        UpdatePointRects(a, 0);
    }

    /// <summary>Handles the Delete key while a curve handle is selected.</summary>
    internal static unsafe int HandleDeleteKey(CCurveNodeMt* a, uint nChar, uint nRepCnt, uint nFlags)
    {
        // 46 is the virtual-key code for Delete. Other keys go straight to the base key handler.
        if (nChar == 46)
        {
            CCurveSs* sel;
            CSelection* s = *(CSelection**)((nint)GetActiveDrawDocument() + 464);
            sel = (CCurveSs*)DynamicDownCastCore(GetCurveSelectionStaticClass(), (CObject*)GetSelectionObject(s));
            // Offset 12 of the curve selection holds the second index, which the handle hit-test
            // fills from record offset 20. Delete is consumed only when that index is 0 or more.
            if (sel != null && *(int*)((nint)sel + 12) >= 0)
            {
                // Command 16056 goes to the parent of the active view, and returning 1 keeps the
                // base handler from also seeing the key.
                SendCommandToParent(GetActiveDrawView(), 16056);
                return 1;
            }
        }
        return BaseHandleKeyDown((CBaseMt*)a, nChar, nRepCnt, nFlags);
    }

    /// <summary>Returns a pointer to a HandleInfo at the given index in a collection.</summary>
    internal static unsafe CCurveNodeMt.HandleInfo* GetHandleAt(HandleArray2* a, int nIndex)
    {
        // Offset 8 holds the element count and offset 4 the data pointer. Index 2 resolves to data
        // + 48 with the 24-byte stride, and -1 or count and above throw.
        if (nIndex >= 0 && nIndex < *(int*)((nint)a + 8))
        {
            return (CCurveNodeMt.HandleInfo*)((nIndex * 24) + *(int*)((nint)a + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>Serializes HandleInfo array to/from an archive.</summary>
    internal static unsafe void SerializeHandles(HandleArray2* a, CArchive* b)
    {
        // Bit 0 of the archive flags at offset 24 selects the direction: clear means storing, set
        // means loading.
        if ((*(int*)((nint)b + 24) & 1) == 0)
        {
            // When storing, only the count is written here. The element bytes follow in
            // WriteHandleElements.
            WriteArchiveCount(b, (uint)(*(int*)((nint)a + 8)));
        }
        else
        {
            uint nCount = ReadArchiveCount(b);
            // When loading, the array is resized to the stored count before the bytes are read, so
            // the data pointer and count read on the next line describe the new buffer.
            SetHandleArraySize(a, (int)nCount, -1);
        }
        // Despite its name, this call both writes and reads, because WriteHandleElements checks
        // the archive direction itself.
        WriteHandleElements(b, *(CCurveNodeMt.HandleInfo**)((nint)a + 4), *(int*)((nint)a + 8));
    }

    internal static unsafe void WriteRawHandleBytes(HandleList* a, void* p, int n) { }

    /// <summary>Serializes a handle list.</summary>
    internal static unsafe void SerializeHandleList(HandleList* a, CArchive* ar) { SerializeHandleListItems(a, ar); }

    /// <summary>Returns a pointer to a short element at index.</summary>
    internal static unsafe short* GetShortAt(LongCurveBlockBase* a, int nIndex)
    {
        // Same bounds rule as GetHandleAt with a 2-byte stride, so index 5 resolves to data + 10.
        if (nIndex >= 0 && nIndex < *(int*)((nint)a + 8))
        {
            return (short*)((nIndex * 2) + *(int*)((nint)a + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>Serializes short element array to/from an archive.</summary>
    internal static unsafe void SerializeShorts(LongCurveBlockBase* a, CArchive* b)
    {
        // Mirrors SerializeHandles: the count goes first, then the 16-bit elements move in the
        // archive's direction.
        if ((*(int*)((nint)b + 24) & 1) == 0)
        {
            WriteArchiveCount(b, (uint)(*(int*)((nint)a + 8)));
        }
        else
        {
            uint nCount = ReadArchiveCount(b);
            SetShortArraySize(a, (int)nCount, -1);
        }
        WriteShortElements(b, *(short**)((nint)a + 4), *(int*)((nint)a + 8));
    }

    internal static unsafe void WriteRawShortBytes(LongCurveBlock* a, void* p, int n) { }

    /// <summary>Serializes a short list.</summary>
    internal static unsafe void SerializeShortList(LongCurveBlock* a, CArchive* ar) { SerializeShortListItems(a, ar); }

    /// <summary>Finds index of a short value in array; returns -1 if not found.</summary>
    internal static unsafe int FindShortIndex(LongCurveBlock* a, short* p)
    {
        // The search bound is read from offset 28, not from offset 8, which the other accessors in
        // this file use as the count.
        short* data = *(short**)((nint)a + 4);
        int i = 0;
        int count = *(int*)((nint)a + 28);
        // With a count of 0 or less, *p is never read and the result is -1.
        if (count > 0)
        {
            short value = *p;
            do
            {
                // A linear scan returns the first matching index. For data {4, 7, 7} and a value
                // of 7, the result is 1.
                if (*(short*)(i * 2 + (nint)data) == value)
                    return i;
                i++;
            } while (i < count);
        }
        return -1;
    }

    /// <summary>Checks if a value is within [lo, hi).</summary>
    internal static int IsInRange(int lo, int a, int hi)
    {
        // The range is half-open: IsInRange(0, 5, 5) is 0 and IsInRange(0, 4, 5) is 1.
        return (lo <= a && a < hi) ? 1 : 0;
    }

    /// <summary>Returns the data pointer of a short array.</summary>
    internal static unsafe short* GetShortData(LongCurveBlock* a) { return *(short**)((nint)a + 4); }

    /// <summary>Serializes an array of HandleInfo structures.</summary>
    internal static unsafe void WriteHandleElements(CArchive* ar, CCurveNodeMt.HandleInfo* pElements, int nCount)
    {
        // A null buffer is accepted only with a count of 0, in which case neither loop runs.
        if (nCount != 0 && pElements == null)
            AfxThrowInvalidArgException();

        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            // storing
            uint count = (uint)nCount;
            CCurveNodeMt.HandleInfo* elem = pElements;
            while (count > 0)
            {
                // Chunks are capped so the byte count fits a signed int: 89478485 × 24 =
                // 2147483640, just under int.MaxValue. For 100 records, one chunk of 2400 bytes is
                // written.
                uint chunk = count > 89478485 ? 89478485 : count;
                uint bytes = chunk * 24;
                WriteArchiveBytes(ar, (void*)elem, bytes);
                count -= chunk;
                // The pointer advances by the bytes just moved, so each chunk starts right after
                // the previous one.
                elem = (CCurveNodeMt.HandleInfo*)((int)bytes + (nint)elem);
            }
        }
        else
        {
            // loading
            uint count = (uint)nCount;
            CCurveNodeMt.HandleInfo* elem = pElements;
            while (count > 0)
            {
                uint chunk = count > 89478485 ? 89478485 : count;
                uint bytes = chunk * 24;
                // A short read of any chunk raises an archive exception, so a partially filled
                // buffer is never returned as success.
                if (ReadArchiveBytes(ar, (void*)elem, bytes) != bytes)
                    AfxThrowArchiveException(3, 0);
                count -= chunk;
                elem = (CCurveNodeMt.HandleInfo*)((int)bytes + (nint)elem);
            }
        }
    }

    /// <summary>Serializes an array of shorts.</summary>
    internal static unsafe void WriteShortElements(CArchive* ar, short* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
            AfxThrowInvalidArgException();

        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            uint count = (uint)nCount;
            short* elem = pElements;
            while (count > 0)
            {
                // The cap of 1073741823 keeps chunk × 2 at 2147483646, which still fits a signed
                // int for the pointer advance below.
                uint chunk = count > 1073741823 ? 1073741823 : count;
                WriteArchiveBytes(ar, (void*)elem, chunk * 2);
                count -= chunk;
                elem = (short*)((int)(chunk * 2) + (nint)elem);
            }
        }
        else
        {
            uint count = (uint)nCount;
            short* elem = pElements;
            while (count > 0)
            {
                uint chunk = count > 1073741823 ? 1073741823 : count;
                // As with the handle records, every chunk must be read in full or an archive
                // exception is thrown.
                if (ReadArchiveBytes(ar, (void*)elem, chunk * 2) != chunk * 2)
                    AfxThrowArchiveException(3, 0);
                count -= chunk;
                elem = (short*)((int)(chunk * 2) + (nint)elem);
            }
        }
    }

    /// <summary>Selects a GDI object into a device context, passing a null handle for a null object.</summary>
    internal static unsafe CGdiObject* SelectGdiObject(CDC* a, CGdiObject* pObject)
    {
        // The native handle is taken from offset 4 of the GDI object. A null object selects a null
        // handle instead of dereferencing.
        void* handle = pObject == null ? null : *(void**)((nint)pObject + 4);
        // The device context handle also sits at offset 4 of the CDC. The returned pointer comes
        // from SelectGdiHandle.
        return SelectGdiHandle(*(void**)((nint)a + 4), handle);
    }

    /// <summary>Checks if two rectangles are equal.</summary>
    internal static unsafe int RectsEqual(CRect* a, tagRECT* rect) { return EqualRect((tagRECT*)a, rect); }

    /// <summary>Dynamic downcast helper — returns the object pointer if it passes type check.</summary>
    internal static unsafe CObject* AfxDynamicDownCast(CRuntimeClass* pClass, CObject* pObject)
    {
        return DynamicDownCastCore(pClass, pObject);
    }

    /// <summary>Returns the singleton CCurveStyles, creating it if needed.</summary>
    internal static unsafe CCurveStyles* GetDefaultCurveStyles()
    {
        // After the first success, every later call returns the cached instance without
        // allocating.
        if (defaultCurveStyles != null)
            return defaultCurveStyles;

        // The 24 bytes are allocated before construction. If ConstructCurveStyles throws, ok stays
        // false and the finally block frees the raw block.
        CCurveStyles* tmp = (CCurveStyles*)@new(24);
        bool ok = false;
        try
        {
            if (tmp != null)
            {
                defaultCurveStyles = ConstructCurveStyles(tmp);
                ok = true;
                return defaultCurveStyles;
            }
            // When the allocation returns null, the cache stays null and the next call tries
            // again.
            defaultCurveStyles = null;
            ok = true;
        }
        finally
        {
            if (!ok)
                delete(tmp);
        }
        return defaultCurveStyles;
    }

    /// <summary>Registers an exit handler.</summary>
    internal static unsafe void RegisterCurveStylesCleanup() { _atexit_m(&DestroyDefaultCurveStyles); }

    internal static unsafe void SerializeCurveStyleState(CurveStyleState* a, CArchive* ar) { }

    /// <summary>Gets the polycurve polygon from a curve text doc.</summary>
    internal static unsafe CPolyCurveDo* GetPolyCurve(CCurveTextDo* a) { return *(CPolyCurveDo**)((nint)a + 108); }

    /// <summary>Creates a new CCurveSs with default values.</summary>
    internal static unsafe CObject* CreateCurveSelection()
    {
        // Allocates 40 bytes for the object. If the constructor throws, the unwind helper frees
        // the block with FreeMemoryBlock, and null is returned only when the allocation itself
        // returned null.
        CCurveSs* tmp = (CCurveSs*)@new(40);
        bool ok = false;
        try { if (tmp != null) { var r = ConstructCurveSelection(tmp); ok = true; return (CObject*)r; } ok = true; }
        finally { if (!ok) ___CxxCallUnwindDelDtor(&FreeMemoryBlock, tmp); }
        return null;
    }

    /// <summary>Returns the runtime class for CCurveSs.</summary>
    internal static unsafe CRuntimeClass* GetCurveSelectionClass() { return GetCurveSelectionThisClass(); }

    /// <summary>Sets the three indices of the curve selection record.</summary>
    internal static unsafe void SetCurveSelection(CCurveSs* a, int c, int h, int n)
    {
        *(int*)((nint)a + 8) = c; *(int*)((nint)a + 12) = h; *(int*)((nint)a + 16) = n;
    }

    /// <summary>Clears the 3-int curve segment record to -1.</summary>
    internal static unsafe void ResetCurveSelection(CCurveSs* a)
    {
        *(int*)((nint)a + 8) = -1; *(int*)((nint)a + 12) = -1; *(int*)((nint)a + 16) = -1;
    }

    /// <summary>
    /// Reads the selected index at offset 192 and, in the next accessor, the count at offset 228 of
    /// the gallery window, with no range check.
    /// </summary>
    internal static unsafe int GetThumbnailSelectedIndex(CThumbnailGalleryWindow* a) { return *(int*)((nint)a + 192); }

    internal static unsafe int GetThumbnailCount2(CThumbnailGalleryWindow* a) { return *(int*)((nint)a + 228); }

    /// <summary>Initializes a custom color entry.</summary>
    internal static unsafe CCustomClrEntry* ResetCustomClrEntry(CCustomClrEntry* a)
    {
        // Returns the same pointer it was given, so the call can be chained.
        InitNativeValue((ATL.AtlNativeValue*)a);
        return a;
    }

    /// <summary>No-op DDX override.</summary>
    internal static unsafe void DoCustomColorDataExchange(CCustomColor* a, CDataExchange* pDX) { }

    /// <summary>Returns the CCustomColor message map.</summary>
    internal static unsafe AFX_MSGMAP* GetCustomColorMessageMap(CCustomColor* a) { return GetCustomColorThisMessageMap(); }

    /// <summary>No-op OnUpdate handler.</summary>
    internal static unsafe void UpdateCustomColorUI(CCustomColor* a, CCmdUI* pCmdUI) { }

    /// <summary>WindowProc override delegating to the base window procedure.</summary>
    internal static unsafe int CustomColorWindowProc(CCustomColor* a, uint message, uint wParam, int lParam)
    {
        // Every message is forwarded unchanged to the base window procedure.
        return CallBaseWindowProc((CWnd*)a, message, wParam, lParam);
    }

    /// <summary>PreTranslateMessage override.</summary>
    internal static unsafe int PreTranslateCustomColorMessage(CCustomColor* a, tagMSG* pMsg)
    {
        // The dialog's window handle is at offset 32. The message and wParam are read from the MSG
        // structure at offsets 4 and 8.
        HWND__* hwnd = *(HWND__**)((nint)a + 32);
        int message = *(int*)((nint)pMsg + 4);
        int wParam = *(int*)((nint)pMsg + 8);
        // WM_KEYDOWN (0x100) with wParam 0x2E (Delete) is re-sent synchronously to the dialog
        // window itself, not only to the focused control.
        if (message == 0x100 && wParam == 0x2E)
            SendMessageW(hwnd, 0x100, 0x2E, 0);
        // WM_LBUTTONDBLCLK (0x203) and WM_LBUTTONDOWN (0x201) with only the left-button flag are
        // re-sent to the dialog with lParam rebuilt from the MSG point at offsets 20 (x) and 24
        // (y). For x 300 and y 200, lParam is (200 << 16) | 300 = 13107500.
        if (message == 0x203 && wParam == 1)
            SendMessageW(hwnd, 0x203, 1, ((ushort)(*(int*)((nint)pMsg + 24))) << 16 | (ushort)(*(int*)((nint)pMsg + 20)));
        if (message == 0x201 && wParam == 1)
            SendMessageW(hwnd, 0x201, 1, ((ushort)(*(int*)((nint)pMsg + 24))) << 16 | (ushort)(*(int*)((nint)pMsg + 20)));
        // None of the re-sent messages are consumed. The original message always continues through
        // the standard dialog pre-translation, whose result is returned.
        return DialogPreTranslateMessage((CDialog*)a, pMsg);
    }

    /// <summary>Handles WM_CHAR on custom color dialog.</summary>
    internal static unsafe void HandleCustomColorChar(CCustomColor* a, uint nChar, uint nRepCnt, uint nFlags)
    {
        // On nChar 46 the selected custom color is deleted first. The default window handler runs
        // for every character.
        if (nChar == 46)
            DeleteSelectedCustomColor(a);
        CallDefaultWindowHandler((CWnd*)a);
    }

    /// <summary>Adds a custom texture entry into the texture pointer array.</summary>
    internal static unsafe int AddCustomTextureEntry(CustomTextureList* a, CCustomTextureEntry* e)
    {
        // The entry is stored at index count through a grow-on-demand set, so it lands at the end.
        // With 3 entries it is stored at index 3, and 3 is returned.
        int nCount = *(int*)((nint)a + 8);
        SetPtrArrayAtGrow((CPtrArray*)a, nCount, (void*)e);
        return nCount;
    }

    internal static unsafe int AddCustomClrEntry(CustomClrList* a, CCustomClrEntry* e)
    {
        // Same append rule as the texture list, returning the index at which the color entry was
        // stored.
        int nCount = *(int*)((nint)a + 8);
        SetPtrArrayAtGrow((CPtrArray*)a, nCount, (void*)e);
        return nCount;
    }

    /// <summary>
    /// Each of these five methods forwards its own fixed argument set to CheckPlatformFlag and
    /// returns its result unchanged.
    /// </summary>
    internal static unsafe bool QueryPlatformFlagA() { return CheckPlatformFlag(0, 0, 5, 0, 0); }
    internal static unsafe bool QueryPlatformFlagB() { return CheckPlatformFlag(0, 0, 5, 1, 0); }
    internal static unsafe bool QueryPlatformFlagC() { return CheckPlatformFlag(0, 0, 6, 0, 0); }
    internal static unsafe bool QueryPlatformFlagD() { return CheckPlatformFlag(4, 90, 0, 0, 0); }
    internal static unsafe bool QueryPlatformFlagE() { return CheckPlatformFlag(4, 10, 0, 0, 0); }

    /// <summary>
    /// Wraps the wide-character Win32 CopyFileW. A nonzero bFailIfExists makes the copy fail when
    /// the target already exists.
    /// </summary>
    internal static unsafe int CopyFile(char* lpExistingFileName, char* lpNewFileName, int bFailIfExists)
    {
        return CopyFileW(lpExistingFileName, lpNewFileName, bFailIfExists);
    }

    /// <summary>
    /// Wraps the wide-character Win32 CreateDirectoryW and returns its result unchanged.
    /// </summary>
    internal static unsafe int CreateDirectory(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
    {
        return CreateDirectoryW(lpPathName, lpSecurityAttributes);
    }

    /// <summary>Gets the rich text of an art text object.</summary>
    internal static unsafe CKRichText* GetArtTextRichText(CArtTextDo* a) { return *(CKRichText**)((nint)a + 184); }
    internal static unsafe CArtTextDo* GetArtTextFromCurveText(CCurveTextDo* a) { return *(CArtTextDo**)((nint)a + 100); }
    internal static unsafe CRuntimeClass* GetDocumentRuntimeClass2() { return GetDocumentThisClass(); }
    internal static unsafe CRuntimeClass* GetNodeRuntimeClass() { return GetNodeThisClass(); }
    /// <summary>
    /// Accepts every object unconditionally.
    /// </summary>
    internal static unsafe int AcceptsBaseDo(CDefNodeMt* a, CBaseDo* pObj) { return 1; }
    internal static unsafe void DoRegisterOnlineDataExchange(CDialogRegisterOnline* a, CDataExchange* pDX) { }
    /// <summary>
    /// Returns 1 after base initialization, which in MFC lets the system set the initial focus.
    /// </summary>
    internal static unsafe int InitRegisterOnlineDialog(CDialogRegisterOnline* a) { DialogOnInitDialog((CDialog*)a); return 1; }
    internal static unsafe AFX_MSGMAP* GetRegisterOnlineMessageMap(CDialogRegisterOnline* a) { return GetRegisterOnlineThisMessageMap(); }
    /// <summary>
    /// These three handlers close the dialog with results 10, 11 and 12, so the modal caller can
    /// tell which step was chosen from the return value.
    /// </summary>
    internal static unsafe void ShowRegisterOnlineStepOne(CDialogRegisterOnline* a) { EndDialogWithResult((CDialog*)a, 10); }
    internal static unsafe void ShowRegisterOnlineStepTwo(CDialogRegisterOnline* a) { EndDialogWithResult((CDialog*)a, 11); }
    internal static unsafe void ShowRegisterOnlineStepThree(CDialogRegisterOnline* a) { EndDialogWithResult((CDialog*)a, 12); }
    /// <summary>
    /// Returns null for any container, and the three members after the next one do nothing.
    /// </summary>
    internal static unsafe CDoContainer* GetDoContainerStub(CDoContainer* a) { return null; }
    /// <summary>
    /// Permits every attach request.
    /// </summary>
    internal static unsafe int CanAttachDoContainer(CDoContainer* a, CBaseDo* pObj) { return 1; }
    internal static unsafe void DetachDoContainer(CDoContainer* a) { }
    internal static unsafe void AttachDoObject(CDoContainer* a, CBaseDo* pObj) { }

    /// <summary>Gets the preview thumbnail bitmap, loading it on first use.</summary>
    internal static unsafe HBITMAP__* GetPreviewThumbnailHandle(CDocPreviewInfo* a)
    {
        // The thumbnail handle is cached at offset 4 and loaded from the path stored at offset 12
        // on first use. A load that returns null is retried on the next call.
        if (*(HBITMAP__**)((nint)a + 4) == null)
            *(HBITMAP__**)((nint)a + 4) = LoadBitmapFromFile(GetStringViewData((ATL.AtlStringView*)((nint)a + 12)));
        return *(HBITMAP__**)((nint)a + 4);
    }

    /// <summary>Gets the preview icon bitmap, loading it on first use.</summary>
    internal static unsafe HBITMAP__* GetPreviewIconHandle(CDocPreviewInfo* a)
    {
        // Same lazy pattern for the icon: the handle is cached at offset 8 and its path stored at
        // offset 16.
        if (*(HBITMAP__**)((nint)a + 8) == null)
            *(HBITMAP__**)((nint)a + 8) = LoadBitmapFromFile(GetStringViewData((ATL.AtlStringView*)((nint)a + 16)));
        return *(HBITMAP__**)((nint)a + 8);
    }

    /// <summary>Creates a new CDocStyle.</summary>
    internal static unsafe CObject* CreateDocumentStyle()
    {
        // Allocates 104 bytes, with the same unwind-on-throw cleanup as CreateCurveSelection.
        CDocStyle* tmp = (CDocStyle*)@new(104);
        bool ok = false;
        try { if (tmp != null) { var r = ConstructDocumentStyle(tmp); ok = true; return (CObject*)r; } ok = true; }
        finally { if (!ok) ___CxxCallUnwindDelDtor(&FreeMemoryBlock, tmp); }
        return null;
    }

    internal static unsafe CRuntimeClass* GetDocumentStyleClass() { return GetDocumentStyleThisClass(); }

    /// <summary>Returns DOCFILETYPE for a file extension.</summary>
    internal static unsafe DOCFILETYPE GetDocFileTypeByExtension(char* ptszExtension)
    {
        // The document type table is loaded on the first lookup, when the loaded flag is still 0.
        if (documentTypesLoaded == 0) LoadDocumentTypes();
        CDocumentTypeInfo* p = FindDocumentTypeByExtension(ptszExtension);
        // An unknown extension maps to -1. Otherwise the type value is read from offset 32 of the
        // matching entry.
        if (p == null) return (DOCFILETYPE)(-1);
        return (DOCFILETYPE)(*(int*)((nint)p + 32));
    }

    /// <summary>
    /// Registers DestroyDocumentTypes to run at process exit.
    /// </summary>
    internal static unsafe void RegisterDocumentTypeCleanup() { _atexit_m(&DestroyDocumentTypes); }

    /// <summary>Appends a CDocumentTypeInfo* to the vector, also when the value lives inside it.</summary>
    internal static unsafe void InsertDocumentTypePointer(std.DocTypeVector* a, CDocumentTypeInfo** _Val)
    {
        // The vector layout is first at 0, last at 4 and capacity end at 8. _Idx holds the last
        // pointer, not a count.
        uint _Idx = (uint)(*(int*)((nint)a + 4));
        // Tests whether _Val points into the vector's own storage, that is, first <= _Val < last.
        bool _Inside = !((nuint)_Val >= _Idx) && !((uint)(*(int*)a) > (nuint)_Val);
        if (_Inside)
        {
            // The position is saved as an element offset before growing, because growth may
            // reallocate and leave _Val pointing at freed storage. For _Val = first + 8 bytes,
            // _Off is 2, and after growth the value is re-read from the new first + 8.
            nint _Off = (nint)_Val - *(int*)a >> 2;
            // Growth happens only when last equals the capacity end. Otherwise the slot at last is
            // already free.
            if ((int)_Idx == *(int*)((nint)a + 8)) { GrowDocTypeVector(a, 1); }
            CDocumentTypeInfo** _Orig_first = (CDocumentTypeInfo**)((_Off * 4) + *(int*)a);
            CDocumentTypeInfo** _Ptr = *(CDocumentTypeInfo***)((nint)a + 4);
            CDocumentTypeInfo** _Orig = _Ptr;
            bool _Done = false;
            try
            {
                if (_Ptr != null)
                {
                    *_Ptr = *_Orig_first;
                }
                _Done = true;
            }
            finally { if (!_Done) { delete(_Orig, _Ptr); } }
            *(int*)((nint)a + 4) += 4;
        }
        else
        {
            // For an outside value, _Val cannot move during growth, so it is dereferenced directly
            // after growing.
            if ((int)_Idx == *(int*)((nint)a + 8)) { GrowDocTypeVector(a, 1); }
            void* _Ptr = *(void**)((nint)a + 4);
            CDocumentTypeInfo** _Orig = (CDocumentTypeInfo**)_Ptr;
            bool _Done = false;
            try
            {
                if (_Ptr != null)
                {
                    *(CDocumentTypeInfo**)_Ptr = *_Val;
                }
                _Done = true;
            }
            finally { if (!_Done) { delete(_Orig, _Ptr); } }
            *(int*)((nint)a + 4) += 4;
        }
    }

    /// <summary>Move-assigns a wide string buffer.</summary>
    internal static unsafe std.NativeStringBuffer* AssignWideString(std.NativeStringBuffer* a, std.NativeStringBuffer* _Right)
    {
        std.NativeStringBuffer* self = a;
        // Self-assignment leaves the string unchanged.
        if (self != _Right)
        {
            // Offset 20 is the capacity and offset 16 the length. A capacity of 8 or more means
            // the characters live on the heap, so that buffer is freed before self is reset to an
            // empty inline string (capacity 7, length 0, first char 0).
            if (8 <= (uint)(*(int*)((nint)self + 20))) delete(*(void**)self);
            *(int*)((nint)self + 20) = 7; *(int*)((nint)self + 16) = 0; *(short*)self = 0;
            // A short source is copied inline, including its terminator: for "abc", the length of
            // 3 gives 3 × 2 + 2 = 8 bytes. A long source hands over its heap pointer instead.
            if ((uint)(*(int*)((nint)_Right + 20)) < 8) memmove(self, _Right, (uint)(*(int*)((nint)_Right + 16) * 2 + 2));
            else { *(int*)self = *(int*)_Right; *(int*)_Right = 0; }
            *(int*)((nint)self + 16) = *(int*)((nint)_Right + 16);
            *(int*)((nint)self + 20) = *(int*)((nint)_Right + 20);
            *(int*)((nint)_Right + 20) = 7; *(int*)((nint)_Right + 16) = 0; *(short*)_Right = 0;
        }
        return self;
    }

    /// <summary>Assigns a null-terminated wide string.</summary>
    internal static unsafe std.NativeStringBuffer* AssignWideString(std.NativeStringBuffer* a, char* _Ptr)
    {
        char* _Last = _Ptr;
        // Scans to the terminator. For an empty string, _Last stays at _Ptr and the count is 0.
        if (*(_Ptr) != 0) { do { _Last = _Last + 1; } while (*(_Last) != 0); }
        // The byte distance is halved to get a count of chars, so "abc" gives 6 bytes and a count
        // of 3.
        uint _Count = (uint)((nint)_Last - (nint)_Ptr >> 1);
        return AssignWideString(a, _Ptr, _Count);
    }

    /// <summary>Destructor helper — deletes a stored pointer.</summary>
    internal static unsafe void ReleaseByteBuffer(std.ByteAllocator* a)
    {
        // Frees the pointer stored at offset 0 of the allocator object.
        delete(*(void**)a);
    }

    /// <summary>Destructor helper — deletes a stored pointer.</summary>
    internal static unsafe void ReleaseWideBuffer(std.WideBufferAllocator* a)
    {
        delete(*(void**)a);
    }

    /// <summary>Frees storage obtained from the allocator.</summary>
    internal static unsafe void ReleaseDocTypeNodes(std.DocTypeAllocator* a, CDocumentTypeInfo** _Ptr, uint count)
    {
        // The count argument is ignored. Only the block pointer is freed, here and in the two node
        // versions below.
        delete(_Ptr);
    }

    /// <summary>Frees storage obtained from the allocator.</summary>
    internal static unsafe void ReleaseAllocatorNodes(std.NodeAllocator2* a, std.NodeContainer2._Node* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>Frees storage obtained from the allocator.</summary>
    internal static unsafe void ReleaseAllocatorNodesB(std.NodeAllocatorB* a, std.NodeContainerB._Node* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>Checks if a char* string is in valid range within a wide string buffer.</summary>
    internal static unsafe bool IsPointerInWideString(std.NativeStringBuffer* a, char* _Ptr)
    {
        if (_Ptr != null)
        {
            uint _Myres = (uint)(*(int*)((nint)a + 20));
            // The characters live inline when the capacity is under 8, and behind the stored
            // pointer otherwise.
            char* _Start = _Myres < 8 ? (char*)a : *(char**)a;
            if ((nuint)_Ptr >= (nuint)_Start)
            {
                char* _End = _Myres < 8 ? (char*)a : *(char**)a;
                // The valid range is [start, start + length). With a length of 5, start + 4 chars
                // is inside, but the terminator at start + 5 is not.
                if ((nuint)(*(int*)((nint)a + 16) * 2 + (nint)_End) > (nuint)_Ptr)
                    return true;
            }
        }
        return false;
    }

    /// <summary>Copy-and-move helper for CDocumentTypeInfo** arrays.</summary>
    internal static unsafe CDocumentTypeInfo** CopyDocumentTypePointers(std.DocTypeVector* a, CDocumentTypeInfo** _First, CDocumentTypeInfo** _Last, CDocumentTypeInfo** _Ptr)
    {
        // The distance in bytes is shifted right by 2 to get the pointer count. memmove allows the
        // source and destination ranges to overlap.
        uint _Count = (uint)((nint)_Last - (nint)_First >> 2);
        // Returns the slot just past the last copied pointer. Copying 3 pointers to _Ptr returns
        // _Ptr + 3.
        return (CDocumentTypeInfo**)((nint)memmove(_Ptr, _First, _Count << 2) + _Count * 4);
    }

    /// <summary>Allocator helper — copy-assign of int value into _Pdest.</summary>
    internal static unsafe void ConstructIntElement(std.IntAllocator* _Alval, int* _Pdest, int* _Src)
    {
        int* _Orig = _Pdest;
        int _Mylast = 0;
        try
        {
            // A null destination is skipped, and the value is copied only into real storage.
            if (_Pdest != null)
            {
                *_Pdest = *_Src;
            }
            _Mylast = 1;
        }
        finally { if (_Mylast == 0) { delete(_Orig, _Pdest); } }
    }

    /// <summary>Allocator helper — constructs a wide string at _Pdest.</summary>
    internal static unsafe void ConstructWideString(std.WideStringAllocator* _Alval, std.NativeStringBuffer* _Pdest, std.NativeStringBuffer* _Src)
    {
        std.NativeStringBuffer* _Orig = _Pdest;
        int _Mylast = 0;
        try
        {
            if (_Pdest != null)
            {
                *(int*)((nint)_Pdest + 20) = 7; *(int*)((nint)_Pdest + 16) = 0; *(short*)_Pdest = 0;
                // This resolves to the move overload, so _Src is left empty after its contents are
                // taken.
                AssignWideString(_Pdest, _Src);
            }
            _Mylast = 1;
        }
        finally { if (_Mylast == 0) { delete(_Orig, (void*)_Pdest); } }
    }

    /// <summary>Allocator helper — copy-assign value at _Pdest.</summary>
    internal static unsafe void ConstructIntElementSafe(std.IntAllocator* _Alval, int* _Pdest, int* _Src)
    {
        int* _Orig = _Pdest;
        int _Mylast = 0;
        try
        {
            // Same null-skipping copy as ConstructIntElement.
            if (_Pdest != null)
            {
                *_Pdest = *_Src;
            }
            _Mylast = 1;
        }
        finally { if (_Mylast == 0) { delete(_Orig, _Pdest); } }
    }

    /// <summary>Wide string comparison — returns -1, 0, or 1.</summary>
    internal static unsafe int CompareWideStrings(char* _First1, char* _First2, uint _Count)
    {
        uint _Remaining = _Count;
        char* _Last2 = _First2;
        char* _First = _First1;
        // Exactly _Count units are compared, so a terminator does not stop the scan. A count of 0
        // returns 0.
        if (0 < _Count)
        {
            do
            {
                if (*((ushort*)_First) != *((ushort*)_Last2))
                {
                    int _Diff = -1;
                    // The first differing unit decides, compared as unsigned 16-bit values: 'a'
                    // (97) against 'b' (98) gives -1, and 'b' against 'a' gives 1.
                    if ((uint)(*((ushort*)_First)) >= (uint)(*((ushort*)_Last2))) _Diff = -_Diff;
                    return _Diff;
                }
                _First = _First + 1;
                _Last2 = _Last2 + 1;
                _Remaining = _Remaining - 1;
            } while (0 < _Remaining);
        }
        return 0;
    }

    /// <summary>
    /// The three slot getters read consecutive ints at offsets 68, 72 and 76 of a type entry.
    /// </summary>
    internal static unsafe int GetDocTypeSlotA(CDocumentTypeInfo* a) { return *(int*)((nint)a + 68); }
    internal static unsafe int GetDocTypeSlotB(CDocumentTypeInfo* a) { return *(int*)((nint)a + 72); }
    internal static unsafe int GetDocTypeSlotC(CDocumentTypeInfo* a) { return *(int*)((nint)a + 76); }

    /// <summary>Registers the object type command IDs and their context menu entries.</summary>
    internal static unsafe void RegisterCommandHandlers()
    {
        // Fixes the command IDs for the object types before the menu entries are added. Two of
        // these IDs, 16065 and 16155, are also added to the context menu below.
        SetBaseDoId(16065);
        SetArtTextId(16060);
        SetGroupId(16067);
        SetEnvelopeId(16066);
        SetCurveTextId(16064);
        SetBorderDoId(16062);
        SetCalendarId(16155);
        CContextMenu* menu = GetContextMenu();
        // Every entry shares the 15002 argument, and the last argument differs for each of the six
        // entries.
        AddContextMenuCommand(menu, 16069, 15002, 1);
        AddContextMenuCommand(menu, 16065, 15002, 2);
        AddContextMenuCommand(menu, 16068, 15002, 3);
        AddContextMenuCommand(menu, 16122, 15002, 9);
        AddContextMenuCommand(menu, 16118, 15002, 10);
        AddContextMenuCommand(menu, 16155, 15002, 12);
    }

    /// <summary>Sets the displayed object and repaints the pane.</summary>
    internal static unsafe void SetPaneObjectAndRedraw(CDoPane* a, CBaseDo* pObj)
    {
        *(CBaseDo**)((nint)a + 148) = pObj;
        // A null rectangle with erase 1 invalidates the whole client area, so the new object at
        // offset 148 is painted on the next paint cycle.
        InvalidateRect(*(HWND__**)((nint)a + 32), null, 1);
    }

    /// <summary>
    /// Stores the mode at offset 140 without repainting, unlike SetPaneObjectAndRedraw.
    /// </summary>
    internal static unsafe void SetPaneMode(CDoPane* a, int b) { *(int*)((nint)a + 140) = b; }

    /// <summary>Sets the background color of a DoPane.</summary>
    internal static unsafe void SetPaneBackgroundColor(CDoPane* a, uint colBackground) { *(int*)((nint)a + 152) = (int)colBackground; }

    /// <summary>Gets the background color of a DoPane.</summary>
    internal static unsafe uint GetPaneBackgroundColor(CDoPane* a) { return (uint)(*(int*)((nint)a + 152)); }

    /// <summary>Sends STM_SETIMAGE to a static control.</summary>
    internal static unsafe HBITMAP__* SetStaticBitmap(CStatic* a, HBITMAP__* hBitmap)
    {
        // A wParam of 0 is IMAGE_BITMAP. The result is the image handle the control held before.
        return (HBITMAP__*)SendMessageW(*(HWND__**)((nint)a + 32), 0x172, 0, (int)hBitmap);
    }

    /// <summary>Calls GdipAlloc (GDI+ internal allocation).</summary>
    internal static unsafe void* AllocGdiPlusMemory(uint in_size) { return GdipAlloc(in_size); }

    /// <summary>Posts PSM_SETWIZBUTTONS to a property sheet.</summary>
    internal static unsafe void PostPropertySheetMessage(CPropertySheet* a, uint dwFlags)
    {
        // 0x400 + 0x70 is WM_USER + 112. Because the message is posted, the sheet applies the
        // flags after this call returns.
        PostMessageW(*(HWND__**)((nint)a + 32), 0x400 + 0x70, 0, (int)dwFlags);
    }

    /// <summary>Sets the drop and no-drop cursors and enables them.</summary>
    internal static unsafe void SetDragCursors(CDPFeedBack* a, HICON__* drop, HICON__* nodrop)
    {
        *(HICON__**)((nint)a + 20) = drop; *(HICON__**)((nint)a + 24) = nodrop; *(sbyte*)((nint)a + 28) = 1;
    }

    /// <summary>
    /// Returns the layout runtime class from GetLayoutThisClass.
    /// </summary>
    internal static unsafe CRuntimeClass* GetLayoutRuntimeClass2() { return GetLayoutThisClass(); }

    /// <summary>Gets the document file type of the active document's layout.</summary>
    internal static unsafe DOCFILETYPE GetLayoutDocFileType()
    {
        var cp_doc = GetActiveDrawDocument();
        // Both a missing active document and a missing layout at offset 412 yield -1, the same
        // value the extension lookup uses for unknown.
        if (cp_doc == null) return (DOCFILETYPE)(-1);
        var cp_calroria = *(CCalroriaLayout**)((nint)cp_doc + 412);
        if (null == cp_calroria) return (DOCFILETYPE)(-1);
        return GetCalroriaLayoutFileType(cp_calroria);
    }

    /// <summary>Gets the type of the current calroria layout.</summary>
    internal static unsafe Telranix.CalroriaLayoutXml.CalroriaLayoutType GetCalroriaLayoutType()
    {
        var cp_doc = GetActiveDrawDocument();
        if (cp_doc == null) return default(Telranix.CalroriaLayoutXml.CalroriaLayoutType);
        var cp_calroria = *(CCalroriaLayout**)((nint)cp_doc + 412);
        if (null == cp_calroria) return default(Telranix.CalroriaLayoutXml.CalroriaLayoutType);
        // The layout pointer is passed on as a handle reference to reach the layout object. A
        // missing document, a missing layout or a failed resolution all give the type's default
        // value.
        var layout = ResolveLayoutFromHandle((GcHandleRef*)cp_calroria);
        if (null == layout) return default(Telranix.CalroriaLayoutXml.CalroriaLayoutType);
        return layout.Type;
    }

    /// <summary>Gets rich text object from art text doc.</summary>
    internal static unsafe CKRichText* GetTextRichTextValue(CArtTextDo* a) { return *(CKRichText**)((nint)a + 184); }

    /// <summary>Gets the general LtTrans from art text doc.</summary>
    internal static unsafe CLtGeneral* GetArtTextTransform(CArtTextDo* a) { return (CLtGeneral*)((nint)a + 224); }

    /// <summary>Sets the general LtTrans on art text doc.</summary>
    internal static unsafe void SetArtTextTransform(CArtTextDo* a, CLtGeneral* ltTrans)
    {
        CLtGeneral* dst = (CLtGeneral*)((nint)a + 224);
        // The base part is copied first. The remaining fields are then copied one by one: floats
        // at 4, 8, 24 and 28 and doubles at 16 and 32 of the embedded transform at offset 224.
        AssignLtBase((CLtBase*)dst, (CLtBase*)ltTrans);
        *(float*)((nint)dst + 4) = *(float*)((nint)ltTrans + 4);
        *(float*)((nint)dst + 8) = *(float*)((nint)ltTrans + 8);
        *(double*)((nint)dst + 16) = *(double*)((nint)ltTrans + 16);
        *(float*)((nint)dst + 24) = *(float*)((nint)ltTrans + 24);
        *(float*)((nint)dst + 28) = *(float*)((nint)ltTrans + 28);
        *(double*)((nint)dst + 32) = *(double*)((nint)ltTrans + 32);
    }

    /// <summary>
    /// These getters read stored offsets and pointers, or return the address of an embedded
    /// transform, without copying.
    /// </summary>
    internal static unsafe int GetCurveTextOffset(CCurveTextDo* a) { return *(int*)((nint)a + 176); }
    internal static unsafe CArtTextDo* GetCurveTextArtTextRef(CCurveTextDo* a) { return *(CArtTextDo**)((nint)a + 100); }
    internal static unsafe int GetEnvelopeOffset(CEnvelopeDo* a) { return *(int*)((nint)a + 168); }
    internal static unsafe CLtGeneral* GetEnvelopeTransform(CEnvelopeDo* a) { return (CLtGeneral*)((nint)a + 176); }
}
