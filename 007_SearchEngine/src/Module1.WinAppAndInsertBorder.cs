/*
 * Mixed helpers for an MFC and GDI+ drawing application: red-black tree teardown through raw byte
 * offsets, factories that allocate a block and free it if construction throws, application
 * settings, GDI and metafile import helpers, a 32-byte-element array with range removal and
 * archive serialization, border and CD dialog glue, and a pointer vector of browse categories.
 * Importer state flows through InitGdiImporter, which empties the point buffer, then
 * EnsurePointBuffer, which grows it on demand, then FreeGdiBuffer, which releases it. The module
 * statics gqa, gqb, gqd and gqe are shared state; ConsumePendingFlag reads and clears gqa, and the
 * GetSessionValue accessors expose the others.
 */
using System;
using std;
using ATL;
using Gdiplus;

internal partial class Module1
{
    /// <summary>
    /// The allocator and size arguments are ignored; the node is released with a plain delete.
    /// </summary>
    internal static unsafe void FreeTreeNode(NodeAllocator3* a, RedBlackTreeNodes._Node* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    internal static unsafe RedBlackTreeNodes._Node** GetTreeHeadLink(RedBlackTreeBase* a)
    {
        // Yields the address of the pointer slot 4 bytes into the head node, so callers can read
        // or replace that link in place.
        return (RedBlackTreeNodes._Node**)((nint)a->_Myhead + 4);
    }

    internal static unsafe sbyte* GetNodeIsNilAddress(RedBlackTreeNodes._Node* _Pnode)
    {
        // The byte at offset 21 is nonzero for the sentinel node, and FreeTreeSubtree stops there.
        return (sbyte*)((nint)_Pnode + 21);
    }

    internal static unsafe RedBlackTreeNodes._Node** GetNodeRightChildSlot(RedBlackTreeNodes._Node* _Pnode)
    {
        return (RedBlackTreeNodes._Node**)((nint)_Pnode + 8);
    }

    /// <summary>
    /// Frees every node below _Rootnode except the sentinel. Right subtrees are handled by
    /// recursion and the left spine by the loop, so recursion depth follows right links only. Each
    /// pass frees the right subtree, steps to the left child read from the node's first word, then
    /// deletes the node it just left. The for-increment then makes _Rootnode track the current node
    /// for the next delete.
    /// </summary>
    internal static unsafe void FreeTreeSubtree(RedBlackTreeBase* a, RedBlackTreeNodes._Node* _Rootnode)
    {
        RedBlackTreeNodes._Node* _Pnode;
        for (_Pnode = _Rootnode; *GetNodeIsNilAddress(_Pnode) == 0; _Rootnode = _Pnode)
        {
            FreeTreeSubtree(a, *GetNodeRightChildSlot(_Pnode));
            // The left child must be read before the delete below, because the node's memory is
            // gone afterwards.
            _Pnode = *(RedBlackTreeNodes._Node**)_Pnode;
            delete(_Rootnode);
        }
    }

    internal static unsafe sbyte* GetNodeColorAddress(RedBlackTreeNodes._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 20);
    }

    internal static unsafe RedBlackTreeNodes._Node** GetNodeLeftChildSlot(RedBlackTreeNodes._Node* _Pnode)
    {
        return (RedBlackTreeNodes._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe void SerializeArchivedRecordA(ArchivedRecordA* a, CArchive* ar)
    {
    }

    internal static unsafe void SerializeArchivedRecordB(ArchivedRecordB* a, CArchive* ar)
    {
    }

    internal static unsafe void* DestroyGlyph(CGlyph* a, uint b)
    {
        // Teardown through yge runs first; the memory is released only when bit 0 of b is set, so
        // with b = 0 the object is torn down but its block stays allocated.
        yge(a);
        if ((b & 1) != 0)
        {
            delete(a);
        }
        // The pointer is returned even after the block is freed, so callers must not dereference
        // it when bit 0 was set.
        return a;
    }

    /// <summary>
    /// Copies both fields of the pair into pre-allocated storage; a null destination is skipped
    /// without error.
    /// </summary>
    internal static unsafe void ConstructPairCopy(PairAllocator2* _Alval, CopyablePair* _Pdest, CopyablePair* _Src)
    {
        CopyablePair* _Ptr = _Pdest;
        bool _Constructed = false;
        try
        {
            if (_Pdest != null)
            {
                _Pdest->_Myptr = _Src->_Myptr;
                _Pdest->_Myproxy = _Src->_Myproxy;
            }
            _Constructed = true;
        }
        finally
        {
            // _Constructed is still false only if the copy threw, and then the destination is
            // released before the exception propagates.
            if (!_Constructed)
            {
                delete(_Ptr, _Pdest);
            }
        }
    }

    internal static unsafe CDC* GetPaintDeviceContext(CPaintContext* a)
    {
        return a->m_pCurDC;
    }

    internal static unsafe CObject* CreateGuidesObject()
    {
        // Requests a 56-byte block. A null block makes the factory return null, and yif
        // initializes a non-null one.
        CGuides* _Ptr = (CGuides*)@new(56u);
        bool _Constructed = false;
        CGuides* result;
        try
        {
            if (_Ptr != null)
            {
                result = yif(_Ptr, 0);
            }
            else
            {
                result = null;
            }
            _Constructed = true;
        }
        finally
        {
            // Reached with _Constructed false only when yif throws, so a partly built object never
            // leaks its block.
            if (!_Constructed)
            {
                FreeMemoryBlock(_Ptr);
            }
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetGuidesClass()
    {
        return aiwk();
    }

    internal static unsafe int* GetIntBufferElementPointer(ArrowHead* a, int i)
    {
        // i is scaled by 4 bytes, so i = 3 addresses the int 12 bytes past _Myhull; no bounds
        // check is made.
        return (int*)((nint)a->_Myhull + i * 4);
    }

    internal static unsafe void ClearStringBuffer(typ_String* a)
    {
        // A reserve of 8 or more means the text lives in a heap block, which must be freed before
        // the buffer falls back to its inline storage.
        if (8u <= (uint)a->_Myres)
        {
            delete(a->_Bx._Ptr);
        }
        // Capacity 7 with size 0 and a leading terminator is the empty inline state that the size
        // test above relies on next time.
        a->_Myres = 7;
        a->_Mysize = 0;
        a->_Bx._Buf[0] = '\0';
    }

    internal static unsafe typ_String* AssignStringBuffer(typ_String* a, typ_String* b)
    {
        // Offset 0 with count uint.MaxValue takes the whole of b.
        txz((NativeStringBuffer*)a, (NativeStringBuffer*)b, 0u, uint.MaxValue);
        return a;
    }

    internal static unsafe NativeStringBuffer* AssignStringBase(NativeStringBuffer* a, NativeStringBuffer* _Right)
    {
        return yje(a, _Right, 0u, uint.MaxValue);
    }

    internal static unsafe CObject* CreateDrawPlusAppObject()
    {
        // Same allocate-construct-free-on-throw pattern as CreateGuidesObject, with a 300-byte
        // block initialized by yjl.
        CDrawPlusApp* _Ptr = (CDrawPlusApp*)@new(300u);
        bool _Constructed = false;
        CDrawPlusApp* result;
        try
        {
            if (_Ptr != null)
            {
                result = yjl(_Ptr);
            }
            else
            {
                result = null;
            }
            _Constructed = true;
        }
        finally
        {
            if (!_Constructed)
            {
                FreeMemoryBlock(_Ptr);
            }
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetDrawPlusAppClass()
    {
        return amvo();
    }

    internal static unsafe AFX_MSGMAP* GetDrawPlusAppMessageMap(CDrawPlusApp* a)
    {
        return yjk();
    }

    internal static unsafe void CloseUpdateCheckDialog(CUpdateCheckDlg* a)
    {
        amfh((CDialog*)a);
    }

    /// <summary>
    /// Reports a pending flag once. It returns 1 and clears gqa only when gqa is set and
    /// IsSpecialDocumentType gives 0. When the special type is active the flag is discarded without
    /// being reported, so a later call returns 0.
    /// </summary>
    internal static unsafe int ConsumePendingFlag()
    {
        if (IsSpecialDocumentType(abmm()) != 0)
        {
            gqa = 0;
        }
        else if (gqa != 0)
        {
            gqa = 0;
            return 1;
        }
        return 0;
    }

    internal static unsafe void LoadAppPreferences(CDrawPlusApp* a)
    {
        // Docking mode is set before the skin taken from the preferences is applied to the
        // application.
        amvf(AFX_DOCK_TYPE.DT_SMART, AFX_SMARTDOCK_THEME.AFX_SDT_DEFAULT);
        CPreferences* preferences = abmm();
        yjv(a, GetSkin(preferences), 0);
    }

    /// <summary>
    /// Returns 0 when either the desktop wrapper or its DC is unavailable; otherwise it returns the
    /// device capability for the desktop DC and releases the DC before returning.
    /// </summary>
    internal static unsafe int GetScreenColorDepth(CDrawPlusApp* a)
    {
        int result = 0;
        CWnd* pDesktop = amiz(GetDesktopWindow());
        if (pDesktop != null)
        {
            CDC* dc = ammx(GetDC(pDesktop->m_hWnd));
            if (dc != null)
            {
                result = GetDeviceCaps(dc->m_hAttribDC, 24 /* NUMCOLORS */);
                ReleaseDC(pDesktop->m_hWnd, dc->m_hDC);
            }
        }
        return result;
    }

    internal static int GetSessionValueD()
    {
        return gqd;
    }

    internal static int GetSessionValueB()
    {
        return gqb;
    }

    internal static int GetSessionValueE()
    {
        return gqe;
    }

    internal static unsafe void WinAppExHookOne(CWinAppEx* a)
    {
    }

    internal static unsafe void WinAppExHookTwo(CWinAppEx* a)
    {
    }

    internal static unsafe void WinAppExHookThree(CWinAppEx* a)
    {
    }

    internal static unsafe int WinAppExQueryHandled(CWinAppEx* a, CWnd* b)
    {
        return 0;
    }

    /// <summary>
    /// A fixed 5000 ms; the application object is not consulted.
    /// </summary>
    internal static unsafe uint GetIdleTimeoutMs(CWinApp* a)
    {
        return 5000u;
    }

    internal static unsafe void* GetWinAppDefaultPointer(CWinApp* a)
    {
        return null;
    }

    internal static unsafe uint GetWinAppDefaultCount(CWinApp* a)
    {
        return 0u;
    }

    /// <summary>
    /// &amp; binds looser than *, so the mask is 0x20. The result is the masked value, 32 or 0, not
    /// 1 or 0, and the other HasStateBit helpers follow the same pattern with masks 16, 8, 4, 2 and
    /// 1.
    /// </summary>
    internal static unsafe int HasStateBit32(CWinApp* a)
    {
        return a->m_bHideRibbonImages & 0x10 * 2;
    }

    internal static unsafe int HasStateBit16(CWinApp* a)
    {
        return a->m_bHideRibbonImages & 0x08 * 2;
    }

    internal static unsafe int HasStateBit8(CWinApp* a)
    {
        return a->m_bHideRibbonImages & 0x04 * 2;
    }

    internal static unsafe int HasStateBit4(CWinApp* a)
    {
        return a->m_bHideRibbonImages & 0x02 * 2;
    }

    internal static unsafe int HasStateBit2(CWinApp* a)
    {
        return a->m_bHideRibbonImages & 0x01 * 2;
    }

    internal static unsafe int HasStateBit1(CWinApp* a)
    {
        return a->m_bHideRibbonImages & 0x01;
    }

    internal static unsafe CTimeSpan* SetTimeSpanFromParts(CTimeSpan* a, int lDays, int nHours, int nMins, int nSecs)
    {
        // The 24L constant promotes the whole chain to 64 bits, so large day counts do not
        // overflow int. Example: 1 day, 2 h, 3 min, 4 s gives ((24 + 2) * 60 + 3) * 60 + 4 = 93784
        // seconds.
        a->m_timeSpan = ((lDays * 24L + nHours) * 60L + nMins) * 60L + nSecs;
        return a;
    }

    internal static unsafe RectF* BuildRectFromLocationSize(RectF* a, PointF* location, SizeF* size)
    {
        a->X = location->X;
        a->Y = location->Y;
        a->Width = size->Width;
        a->Height = size->Height;
        return a;
    }

    internal static unsafe CImportDIBitmap* InitDibImporter(CImportDIBitmap* a, CurveObjectList* objects, CProgress* pProgMon)
    {
        // The DIB importer is initialized and cleaned up purely through its CImportGdi base, so it
        // uses the same point buffer rules.
        InitGdiImporter((CImportGdi*)a, objects, pProgMon);
        return a;
    }

    internal static unsafe void CleanupDibImporter(CImportDIBitmap* a)
    {
        FreeGdiBuffer((CImportGdi*)a);
    }

    internal static unsafe void ImportDibRect(CImportDIBitmap* a, CDIBitmap* pDib, CRect* rect)
    {
        yos((CImportGdi*)a, rect, pDib);
    }

    internal static unsafe CImportTransparentBitmap* InitTransparentImporter(CImportTransparentBitmap* a, CurveObjectList* objects, CProgress* pProgMon)
    {
        InitGdiImporter((CImportGdi*)a, objects, pProgMon);
        return a;
    }

    internal static unsafe void CleanupTransparentImporter(CImportTransparentBitmap* a)
    {
        FreeGdiBuffer((CImportGdi*)a);
    }

    internal static unsafe void ImportTransparentRect(CImportTransparentBitmap* a, CTransparentBitmap* pDib, CRect* rect)
    {
        // The test on the view 24 bytes into pDib picks the import path: when amhe returns true,
        // the two values from ajsu and ajsv are passed instead of the bitmap itself.
        if (amhe((AtlStringView*)((nint)pDib + 24)))
        {
            yot((CImportGdi*)a, rect, ajsu(pDib), ajsv(pDib));
        }
        else
        {
            yot((CImportGdi*)a, rect, pDib);
        }
    }

    internal static unsafe CProgress* GetProgressMonitor(CImportGdi* a)
    {
        return a->m_pProgMon;
    }

    internal static unsafe HENHMETAFILE__* GetMetafileHandle(CEnhMetafile* a)
    {
        return a->m_hEMFile;
    }

    /// <summary>
    /// MulDiv computes val * numerator / denominator with a 64-bit intermediate and rounds to
    /// nearest. Example: 10 * 2 / 3 gives 7. A zero denominator makes MulDiv return -1.
    /// </summary>
    internal static unsafe int ScaleValueByFraction(int val, CFraction* f)
    {
        int numerator;
        int denominator = f->m_nDenominator;
        numerator = f->m_nNumerator;
        return MulDiv(val, numerator, denominator);
    }

    internal static unsafe int ScaleValueByFractionAlt(int val, CFraction* f)
    {
        int numerator;
        int denominator = f->m_nDenominator;
        numerator = f->m_nNumerator;
        return MulDiv(val, numerator, denominator);
    }

    /// <summary>
    /// Matches the enhanced-metafile enumeration callback shape and passes lParam first to ynl, so
    /// the value handed to the enumeration reaches ynl as its context.
    /// </summary>
    internal static unsafe int EnhMFEnumerator(HDC__* hdc, tagHANDLETABLE* lpht, tagENHMETARECORD* lpmr, int cObj, int lParam)
    {
        return ynl(lParam, hdc, lpht, lpmr, cObj);
    }

    internal static unsafe int GetElementCount(DCModeList* a)
    {
        return a->_Indices;
    }

    internal static unsafe CDCMode* GetCDCModeAt(DCModeList* a, int i)
    {
        return a->_Entries + i;
    }

    /// <summary>
    /// When _Indices is 1, the whole storage is freed and every counter is zeroed, whatever i and
    /// Count are. Otherwise the range is removed through RemoveRangeChecked, which throws on a bad
    /// range, and a nonzero _Indices is reduced by Count.
    /// </summary>
    internal static unsafe void RemoveRange(DCModeList* a, int i, int Count)
    {
        if (a->_Indices == 1)
        {
            uint data = (uint)a->_Entries;
            if (data != 0)
            {
                amfi(data);
                a->_Entries = null;
            }
            a->_ElmtAlloc = 0;
            a->_ElmtCount = 0;
            a->_Alloc = 0;
            a->_Indices = 0;
        }
        else
        {
            RemoveRangeChecked((DCModeStorage*)a, i, Count);
            int indices = a->_Indices;
            if (indices != 0)
            {
                a->_Indices = indices - Count;
            }
        }
    }

    /// <summary>
    /// Removes nCount 32-byte elements at nIndex by sliding the tail down. The checks nUpper &gt;=
    /// nIndex and nUpper &gt;= nCount catch int wraparound of the sum. Example: size 10, index 2,
    /// count 3 gives nUpper 5; 5 elements, 160 bytes, move from slot 5 to slot 2, and the size
    /// becomes 7. Any failed check throws.
    /// </summary>
    internal static unsafe void RemoveRangeChecked(DCModeStorage* a, int nIndex, int nCount)
    {
        int nUpper = nIndex + nCount;
        if (nIndex >= 0 && nCount >= 0)
        {
            int nSize = a->_Alloc;
            if (nUpper <= nSize && nUpper >= nIndex && nUpper >= nCount)
            {
                int nMoveCount = nSize - nUpper;
                if (nMoveCount != 0)
                {
                    // The same byte count is passed as both the destination limit and the length,
                    // so memmove_s never reports truncation here.
                    uint _N = (uint)(nMoveCount * 32);
                    CDCMode* entries = a->_Entries;
                    SafeMemoryMove(entries + nIndex, _N, entries + nUpper, _N);
                }
                a->_Alloc -= nCount;
                return;
            }
        }
        AfxThrowInvalidArgException();
    }

    internal static unsafe void SerializeElements(DCModeStorage* a, CArchive* b)
    {
        // Bit 0 of m_nMode set means the archive is loading. When storing, the element count is
        // written first; when loading, the count is read and the storage resized through yob
        // before the element bytes follow.
        if ((b->m_nMode & 1) == 0)
        {
            amku(b, (uint)(a->_Alloc));
        }
        else
        {
            uint _SizeInBytes = amkv(b);
            yob(a, (int)_SizeInBytes, -1);
        }
        // Runs in both directions; WriteElementBlocks picks write or read from the same mode bit.
        WriteElementBlocks(b, a->_Entries, a->_Alloc);
    }

    internal static unsafe void CopyRawBlock(DCModeList* a, void* p, int n)
    {
    }

    internal static unsafe void SerializeStore(DCModeList* a, CArchive* ar)
    {
        yod(a, ar);
    }

    internal static unsafe void WriteElementBlocks(CArchive* ar, CDCMode* pElements, int nCount)
    {
        // A null array is accepted only with a count of 0.
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        if ((ar->m_nMode & 1) == 0)
        {
            uint remaining = (uint)nCount;
            CDCMode* current = pElements;
            if (remaining > 0u)
            {
                do
                {
                    uint chunk;
                    // Chunks are capped at 67108863 elements so that chunk * 32 = 2147483616 bytes
                    // stays below int.MaxValue, keeping the (int) cast in the pointer step
                    // positive.
                    if (remaining < 67108863u)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 67108863u;
                    }
                    uint byteCount = chunk * 32u;
                    amkw(ar, (void*)current, byteCount);
                    remaining -= chunk;
                    current = (CDCMode*)((nint)current + (int)byteCount);
                }
                while (remaining > 0u);
            }
        }
        else
        {
            uint remaining = (uint)nCount;
            CDCMode* current = pElements;
            if (remaining > 0u)
            {
                do
                {
                    uint chunk;
                    if (remaining < 67108863u)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 67108863u;
                    }
                    uint byteCount = chunk * 32u;
                    // A short read raises the archive exception, so a truncated archive never
                    // leaves the array partly filled without notice.
                    if (amkx(ar, (void*)current, byteCount) != byteCount)
                    {
                        // end of file
                        AfxThrowArchiveException(3, null);
                        break;
                    }
                    remaining -= chunk;
                    current = (CDCMode*)((nint)current + (int)byteCount);
                }
                while (remaining > 0u);
            }
        }
    }

    internal static unsafe void SafeMemoryMove(void* _S1, uint _S1max, void* _S2, uint _N)
    {
        // Truncation counts as success. An out-of-memory result raises a memory exception, and
        // every other nonzero code raises an invalid-argument exception.
        switch (memmove_s(_S1, _S1max, _S2, _N))
        {
        case 0:
        case 80: /* STRUNCATE */
            return;
        case 12: /* ENOMEM */
            AfxThrowMemoryException();
            break;
        case 22: /* EINVAL */
        case 34: /* ERANGE */
            AfxThrowInvalidArgException();
            break;
        default:
            AfxThrowInvalidArgException();
            break;
        }
    }

    internal static unsafe void SetLinkedFillTransIndex(CFilledDo* a, int linkedFillTrans)
    {
        a->m_LinkedFillTrans = linkedFillTrans;
    }

    internal static unsafe CDCMode* ResetDCModeDefaults(CDCMode* a)
    {
        // Zero origins and unit extents give an identity mapping, and the extents of 1 keep later
        // extent ratios from dividing by 0.
        a->m_ViewportOrg.y = 0;
        a->m_ViewportOrg.x = 0;
        a->m_WindowOrg.y = 0;
        a->m_WindowOrg.x = 0;
        a->m_ViewportExt.cy = 1;
        a->m_ViewportExt.cx = 1;
        a->m_WindowExt.cy = 1;
        a->m_WindowExt.cx = 1;
        return a;
    }

    internal static unsafe CImportGdi* InitGdiImporter(CImportGdi* a, CurveObjectList* pObjects, CProgress* pProgMon)
    {
        a->m_pObjects = pObjects;
        a->m_pProgMon = pProgMon;
        // A null buffer with size 0 makes the first EnsurePointBuffer call allocate.
        a->m_pPtAry = null;
        a->m_nPtArySize = 0;
        return a;
    }

    internal static unsafe void FreeGdiBuffer(CImportGdi* a)
    {
        amfi((uint)(a->m_pPtAry));
    }

    /// <summary>
    /// Grows only: when cnt fits the current size, the existing buffer is returned with its old
    /// contents. On growth the old block is freed, not copied, and every new point is zeroed.
    /// Counts above 536870911 would overflow cnt * 8, so the request becomes -1, which is the
    /// largest unsigned size. Example: cnt 3 requests 24 bytes.
    /// </summary>
    internal static unsafe CPoint* EnsurePointBuffer(CImportGdi* a, int cnt)
    {
        if (cnt > a->m_nPtArySize)
        {
            amfi((uint)(a->m_pPtAry));
            int _Size;
            if ((uint)cnt <= 536870911u)
            {
                _Size = cnt * 8;
            }
            else
            {
                _Size = -1;
            }
            CPoint* _Ptr = (CPoint*)amgs((uint)_Size);
            CPoint* _Ret;
            if (_Ptr != null)
            {
                CPoint* current = _Ptr;
                int remaining = cnt - 1;
                if (remaining >= 0)
                {
                    do
                    {
                        current->x = 0;
                        current->y = 0;
                        current++;
                    }
                    while (--remaining >= 0);
                }
                _Ret = _Ptr;
            }
            else
            {
                _Ret = null;
            }
            a->m_pPtAry = _Ret;
            a->m_nPtArySize = cnt;
        }
        return a->m_pPtAry;
    }

    internal static unsafe void ClearImportObjects(CImportGdi* a)
    {
        CurveObjectList* objects = a->m_pObjects;
        yox(objects, 0, objects->_Size);
    }

    internal static unsafe void ClearObjectList(CurveObjectList* a)
    {
        yox(a, 0, a->_Size);
    }

    internal static unsafe int MapXCoordinate(CImportMetafile* a, int x)
    {
        int nViewWidth = a->m_ViewRect.right - a->m_ViewRect.left;
        // Maps x from clip space to the view rect: the offset from the clip left edge is scaled by
        // view width over m_clipBounds.right, then view.left is added. Example: clip left 0 and
        // right 1000, view 10 to 210, x = 500 gives 500 * 200 / 1000 + 10 = 110.
        return MulDiv(x - a->m_clipBounds.left, nViewWidth, a->m_clipBounds.right) + a->m_ViewRect.left;
    }

    internal static unsafe int MapYCoordinate(CImportMetafile* a, int y)
    {
        int nViewHeight = a->m_ViewRect.bottom - a->m_ViewRect.top;
        return MulDiv(y - a->m_clipBounds.top, nViewHeight, a->m_clipBounds.bottom) + a->m_ViewRect.top;
    }

    /// <summary>
    /// Applies the MapXCoordinate and MapYCoordinate formulas in place to cnt points; view width
    /// and height are computed once outside the loop.
    /// </summary>
    internal static unsafe void MapPointArray(CImportMetafile* a, CPoint* pPoints, int cnt)
    {
        int i;
        int nViewWidth = a->m_ViewRect.right - a->m_ViewRect.left;
        int nViewHeight = a->m_ViewRect.bottom - a->m_ViewRect.top;
        for (i = 0; i < cnt; ++i)
        {
            (pPoints + i)->x = MulDiv((pPoints + i)->x - a->m_clipBounds.left, nViewWidth, a->m_clipBounds.right) + a->m_ViewRect.left;
            (pPoints + i)->y = MulDiv((pPoints + i)->y - a->m_clipBounds.top, nViewHeight, a->m_clipBounds.bottom) + a->m_ViewRect.top;
        }
    }

    /// <summary>
    /// Maps all four edges in place with the same formulas, so a rectangle stays consistent with
    /// points mapped by MapPointArray.
    /// </summary>
    internal static unsafe void MapRectangle(CImportMetafile* a, CRect* pRect)
    {
        int nLeft = pRect->left;
        int nViewWidth = a->m_ViewRect.right - a->m_ViewRect.left;
        pRect->left = MulDiv(nLeft - a->m_clipBounds.left, nViewWidth, a->m_clipBounds.right) + a->m_ViewRect.left;
        int nTop = pRect->top;
        int nViewHeight = a->m_ViewRect.bottom - a->m_ViewRect.top;
        pRect->top = MulDiv(nTop - a->m_clipBounds.top, nViewHeight, a->m_clipBounds.bottom) + a->m_ViewRect.top;
        int nRight = pRect->right;
        nViewWidth = a->m_ViewRect.right - a->m_ViewRect.left;
        pRect->right = MulDiv(nRight - a->m_clipBounds.left, nViewWidth, a->m_clipBounds.right) + a->m_ViewRect.left;
        int nBottom = pRect->bottom;
        nViewHeight = a->m_ViewRect.bottom - a->m_ViewRect.top;
        pRect->bottom = MulDiv(nBottom - a->m_clipBounds.top, nViewHeight, a->m_clipBounds.bottom) + a->m_ViewRect.top;
    }

    internal static unsafe CDrawPlusDoc* GetImportDocument(CImportMan* a)
    {
        return a->m_pDoc;
    }

    internal static unsafe CDrawPlusView* GetImportView(CImportMan* a)
    {
        return a->m_pView;
    }

    internal static unsafe int GetSelectionSize(CSelection* a)
    {
        return a->m_numSelected;
    }

    /// <summary>
    /// Fits nWidth by nHeight inside rect, keeping its top-left corner. The full height is tried
    /// first, and the width is capped with the height recomputed if it overflows. Example: a 100 x
    /// 50 rect and a 400 x 100 source give width 200, capped to 100, then height 100 * 100 / 400 =
    /// 25. Non-positive results fall back to the source size.
    /// </summary>
    internal static unsafe void MatchAspectRatioOfImprt(CRect* rect, int nWidth, int nHeight)
    {
        int nNewWidth;
        int nNewHeight = rect->bottom - rect->top;
        nNewWidth = MulDiv(nNewHeight, nWidth, nHeight);
        int nMaxWidth = rect->right - rect->left;
        if (nNewWidth > nMaxWidth)
        {
            nNewWidth = nMaxWidth;
            nNewHeight = MulDiv(nNewWidth, nHeight, nWidth);
        }
        if (nNewWidth <= 0)
        {
            nNewWidth = nWidth;
        }
        if (nNewHeight <= 0)
        {
            nNewHeight = nHeight;
        }
        rect->bottom = rect->top + nNewHeight;
        rect->right = rect->left + nNewWidth;
    }

    internal static unsafe void SetImportType(CImportMan* a, Imd_Type f)
    {
        a->m_Imd_Type = (int)f;
    }

    internal static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        // Compares all 16 bytes in order and returns 1 only if every byte matches, 0 at the first
        // difference.
        byte* first = (byte*)rguid1;
        byte* second = (byte*)rguid2;
        for (int i = 0; i < 16; i++)
        {
            if (first[i] != second[i])
            {
                return 0;
            }
        }
        return 1;
    }

    internal static unsafe int CompareGuids(_GUID* guidOne, _GUID* guidOther)
    {
        return IsEqualGUID(guidOne, guidOther);
    }

    internal static unsafe void DetachOleDataObject(COleDataObject* a)
    {
        amwd(a);
    }

    internal static unsafe CRuntimeClass* GetBorderDialogClass()
    {
        return amnu();
    }

    internal static unsafe void DoBorderDataExchange(CInsertBorderDlg* a, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* GetBorderDialogMessageMap(CInsertBorderDlg* a)
    {
        return yqr();
    }

    internal static unsafe int OnBorderDialogHelpInfo(CInsertBorderDlg* a, tagHELPINFO* b)
    {
        yqx(a);
        return 1;
    }

    /// <summary>
    /// The void pointer pair fits a generic comparator; a is compared directly while b is first
    /// converted by amfg.
    /// </summary>
    internal static unsafe int BorderComp(void* a, void* b)
    {
        return amgr((AtlNativeValue*)a, amfg((AtlStringView*)b));
    }

    internal static unsafe CObject* CreateInsertBorderPage()
    {
        CInsertBorderPage* _Ptr = (CInsertBorderPage*)@new(896u);
        bool _Constructed = false;
        CInsertBorderPage* result;
        try
        {
            if (_Ptr != null)
            {
                result = yrb(_Ptr);
            }
            else
            {
                result = null;
            }
            _Constructed = true;
        }
        finally
        {
            if (!_Constructed)
            {
                FreeMemoryBlock(_Ptr);
            }
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetInsertBorderPageClass()
    {
        return amnu();
    }

    internal static unsafe void* DeleteBorderEntry(BorderEntry* a, uint b)
    {
        // Same release pattern as DestroyGlyph: uch always runs, and the memory is freed only when
        // bit 0 of b is set.
        uch(a);
        if ((b & 1) != 0)
        {
            delete(a);
        }
        return a;
    }

    internal static unsafe AFX_MSGMAP* GetBorderPageMessageMap(CInsertBorderPage* a)
    {
        return yri();
    }

    internal static unsafe BorderEntry* CopyBorderEntry(BorderEntry* a, BorderEntry* b)
    {
        // The first copy targets the field at the start of the entry; the four named fields are
        // copied the same way, and the last two values are assigned directly.
        amfp((AtlNativeValue*)a, (AtlNativeValue*)b);
        amfp((AtlNativeValue*)&(a->show), (AtlNativeValue*)&(b->show));
        amfp((AtlNativeValue*)&(a->width), (AtlNativeValue*)&(b->width));
        amfp((AtlNativeValue*)&(a->height), (AtlNativeValue*)&(b->height));
        amfp((AtlNativeValue*)&(a->weight), (AtlNativeValue*)&(b->weight));
        a->RGBValue = b->RGBValue;
        a->binUse = b->binUse;
        return a;
    }

    internal static unsafe int OnSetActiveBorderPage(CInsertBorderPage* a)
    {
        amgf((CWnd*)a, 1);
        return amom((CPropertyPage*)a);
    }

    internal static unsafe void OnKillActiveBorderPage(CInsertBorderPage* a)
    {
        amnd((CWnd*)a);
        amgf((CWnd*)a, 1);
    }

    internal static unsafe int HandleBorderListCommand(CInsertBorderPage* a, uint wParam, int lParam)
    {
        // wParam and lParam are ignored, and the result is always 0 whether or not the child with
        // id 14137 is found.
        CListBox* pList = (CListBox*)amfb((CWnd*)a, 14137);
        if (pList != null)
        {
            amhv((CWnd*)pList);
        }
        return 0;
    }

    internal static unsafe int GetBorderSelectionIndex(CInsertBorderPage* a)
    {
        // Returns the m_bInCharge field unchanged.
        return a->m_bInCharge;
    }

    internal static unsafe void ResetBorderPage(CInsertBorderPage* a)
    {
        amgf((CWnd*)a, 1);
        yrk(a);
    }

    internal static unsafe void RefreshBorderPage(CInsertBorderPage* a)
    {
        amgf((CWnd*)a, 1);
        yrk(a);
    }

    internal static unsafe int AddBorderEntry(BorderEntryArray* a, BorderEntry* e)
    {
        // Stores e at the current size, so it is appended, and returns that slot. Example: with 4
        // entries, e lands at index 4 and 4 is returned.
        int index = a->m_nSize;
        ammh((CPtrArray*)a, index, (void*)e);
        return index;
    }

    internal static unsafe void InsertBorderEntry(BorderEntryArray* a, int i, BorderEntry* e, int c)
    {
        amwf((CPtrArray*)a, i, (void*)e, c);
    }

    internal static unsafe void SerializeBorderList(BorderEntryArray* a, CArchive* ar)
    {
    }

    internal static unsafe int FindListBoxItem(CListBox* a, int nStartAfter, char* lpszItem)
    {
        // Sends message 396 with the start index in wParam and the text pointer in lParam, and
        // returns the raw SendMessage result.
        return SendMessageW(a->m_hWnd, 396u, (uint)nStartAfter, lpszItem);
    }

    internal static unsafe int AddListBoxItem(CListBox* a, int nIndex, char* lpszItem)
    {
        // Sends message 385 with nIndex in wParam and the text in lParam, returning the raw
        // result.
        return SendMessageW(a->m_hWnd, 385u, (uint)nIndex, lpszItem);
    }

    internal static unsafe void CloseCDDialog(CInsertCDDlg* a)
    {
        amfh((CDialog*)a);
    }

    internal static unsafe void DoCDDataExchange(CInsertCDDlg* a, CDataExchange* pDX)
    {
    }

    internal static unsafe int OnCDWindowMessage(CInsertCDDlg* a, uint message, uint wParam, int lParam)
    {
        // The message number in m_hitTestMessage is handled here: 1 is written to window slot 0
        // and 1 is returned, and every other message goes to the default handler.
        if ((int)message == a->m_hitTestMessage)
        {
            SetWindowLongW(a->m_hWnd, 0, 1);
            return 1;
        }
        return ampk((CWnd*)a, message, wParam, lParam);
    }

    internal static unsafe AFX_MSGMAP* GetCDMessageMap(CInsertCDDlg* a)
    {
        return yst();
    }

    internal static unsafe void ConfigureCDDialog(CInsertCDDlg* a)
    {
        amoh((CDialog*)a, 5);
    }

    internal static unsafe void OnCDDialogIdle(CInsertCDDlg* a)
    {
    }

    internal static unsafe AFX_MSGMAP* GetGraphicBrowseMessageMap(CInsertGraphicBrowsePropPage* a)
    {
        return ysz();
    }

    internal static unsafe void DoGraphicBrowseDataExchange(CInsertGraphicBrowsePropPage* a, CDataExchange* pDX)
    {
        // Binds the two member controls to dialog items 14099 and 14708 so that they wrap existing
        // child windows.
        DDX_Control(pDX, 14099, (CWnd*)&a->m_CategoryList);
        DDX_Control(pDX, 14708, (CWnd*)&a->m_TemplateList);
    }

    internal static unsafe void ClearCategoryVector(CategoryVector* a)
    {
        // The storage is released only when allocated; all three pointers are then nulled, which
        // is the empty state that AppendCategoryPointer's growth test relies on.
        if (a->_First != null)
        {
            amfs((_Container_base0*)a);
            delete(a->_First);
        }
        a->_First = null;
        a->_Last = null;
        a->_End = null;
    }

    internal static unsafe void AppendCategoryPointer(CategoryVector* a, brw_BrowseCategory** _Val)
    {
        brw_BrowseCategory** _Last = a->_Last;
        // Handles _Val pointing into this vector's own storage. Its index is saved before ytx may
        // reallocate, and the source is then rebuilt from the new _First. Example: with _Val at
        // _First + 2, growth moves the block, and the copy reads new _First + 2 instead of freed
        // memory.
        if (_Val < _Last && a->_First <= _Val)
        {
            long _Index = _Val - a->_First;
            if (_Last == a->_End)
            {
                ytx(a, 1u);
            }
            brw_BrowseCategory** _Src = a->_First + _Index;
            brw_BrowseCategory** _Ptr = a->_Last;
            bool _Constructed = false;
            try
            {
                if (_Ptr != null)
                {
                    *_Ptr = *_Src;
                }
                _Constructed = true;
            }
            finally
            {
                if (!_Constructed)
                {
                    delete(_Ptr, _Ptr);
                }
            }
            a->_Last++;
        }
        else
        {
            // For an outside _Val, growth happens only when _Last reaches _End, and the value is
            // read from _Val afterwards.
            if (_Last == a->_End)
            {
                ytx(a, 1u);
            }
            brw_BrowseCategory** _Ptr = a->_Last;
            bool _Constructed = false;
            try
            {
                if (_Ptr != null)
                {
                    *_Ptr = *_Val;
                }
                _Constructed = true;
            }
            finally
            {
                if (!_Constructed)
                {
                    delete(_Ptr, _Ptr);
                }
            }
            a->_Last++;
        }
    }

    internal static unsafe void FreeCategoryPointer(CategoryAllocator* a, brw_BrowseCategory** _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    internal static unsafe brw_BrowseCategory** MoveCategoryPointers(CategoryVector* a, brw_BrowseCategory** _First, brw_BrowseCategory** _Last, brw_BrowseCategory** _Ptr)
    {
        // The element count is the byte span shifted right by 2, times 4, which assumes 4-byte
        // pointers. Example: 3 elements move 12 bytes. memmove permits overlapping ranges, and the
        // return value is the end of the destination range.
        uint byteCount = (uint)((int)((nint)_Last - (nint)_First >> 2) * 4);
        return (brw_BrowseCategory**)((nint)memmove((void*)_Ptr, (void*)_First, byteCount) + (int)byteCount);
    }

    internal static unsafe _TREEITEM* GetNextTreeItem(CTreeCtrl* a, _TREEITEM* hItem, uint nCode)
    {
        // Sends message 4362 with nCode in wParam and hItem in lParam, returning the resulting
        // item handle.
        return (_TREEITEM*)SendMessageW(a->m_hWnd, 4362u, nCode, hItem);
    }

    internal static unsafe int GetGroupCount(CGroupDo* a)
    {
        return a->m_numObjs;
    }

    internal static unsafe AFX_MSGMAP* GetGraphicDialogMessageMap(CInsertGraphicDlg* a)
    {
        return yuf();
    }
}
