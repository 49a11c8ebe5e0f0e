internal unsafe partial class Module1
{

    // AFX_MSGMAP* CPhtFcsTonePg::GetMessageMap()
    internal static unsafe AFX_MSGMAP* FcsTonePageMessageMap(CPhtFcsTonePg* page)
    {
        return aawc();
    }


    internal static unsafe void HandleFcsNotifyA(CPhtFcsTonePg* page, tagNMHDR* pNMHDR, int* pResult)
    {
    }


    internal static unsafe void HandleFcsNotifyB(CPhtFcsTonePg* page, tagNMHDR* pNMHDR, int* pResult)
    {
    }


    internal static unsafe void HandleFcsNotifyC(CPhtFcsTonePg* page, tagNMHDR* pNMHDR, int* pResult)
    {
    }


    internal static unsafe void CleanUpFcsTonePage(CPhtFcsTonePg* page)
    {
        amnd((CWnd*)page);
    }


    internal static unsafe void ResetFcsTonePage(CPhtFcsTonePg* page)
    {
        aawq(page);
    }


    // UndoStackFcsEntry*& CArray<UndoStackFcsEntry*, UndoStackFcsEntry*>::ElementAt(int nIndex)
    internal static unsafe UndoStackFcsEntry** FcsEntryAt(FcsEntryArray* array, int nIndex)
    {
        // The word at offset 8 holds the element count, and the word at offset 4 holds the address
        // of the data block. Casting the index to uint covers negative input with the same single
        // compare: -1 becomes 4294967295, which is never below a count. With a count of 3, indexes
        // 0 to 2 return the slot's address, so the caller can read or overwrite the stored pointer
        // in place.
        if (((uint)nIndex < *(uint*)((byte*)array + 8u)))
            return (((UndoStackFcsEntry**)*(uint*)((byte*)array + 4u)) + nIndex);


        // AfxThrowInvalidArgException raises an MFC exception, so the null return after it is not
        // reached in normal flow. Callers get either a slot address or an exception.
        AfxThrowInvalidArgException();
        return null;
    }


    // void CArray<UndoStackFcsEntry*, UndoStackFcsEntry*>::RemoveAt(int nIndex, int nCount)
    internal static unsafe void RemoveFcsEntries(FcsEntryArray* array, int nIndex, int nCount)
    {
        // Perform bounds checking
        var nUpperBound = nIndex + nCount;
        var nSize = *(int*)((byte*)array + 8u);

        // The last two tests catch int overflow in nIndex + nCount. With nIndex 2000000000 and
        // nCount 2000000000, the sum wraps negative and falls below both operands, so it is
        // rejected rather than slipping past the nSize test. A zero nCount with nIndex anywhere
        // from 0 to nSize passes and leaves the count as it was.
        if (nIndex < 0 || nCount < 0 || nUpperBound > nSize || nUpperBound < nIndex || nUpperBound < nCount)
        {
            AfxThrowInvalidArgException();
            return;
        }

        // Close ranks
        var i = nSize - nUpperBound;

        // Example: size 5, nIndex 1, nCount 2 gives nUpperBound 3 and i 2. The two slots from
        // index 3 (8 bytes) move down to index 1, and the size becomes 3. When the removed run
        // reaches the end of the array, i is 0 and nothing needs moving.
        if (i != 0)
        {
            var size = (uint)(i * 4);
            var data = (byte*)*(uint*)((byte*)array + 4u);

            // Source and destination overlap whenever i exceeds nCount: size 6 with one removed at
            // 0 moves slots 1..5 onto 0..4. Slots are 4 bytes, matching the 32-bit pointer words
            // read at offset 4. The removed pointers are only dropped from the array; nothing here
            // releases the entries they refer to.
            SafeMemoryMove(data + nIndex * 4, size, data + nUpperBound * 4, size);
        }

        (*(int*)((byte*)array + 8u)) = (*(int*)((byte*)array + 8u)) - nCount;
    }


    // void CArray<UndoStackFcsEntry*, UndoStackFcsEntry*>::Serialize(CArchive& ar)
    internal static unsafe void SerializeFcsEntries(FcsEntryArray* array, CArchive* ar)
    {
        uint nNewSize;
        // Bit 0 of the word at offset 24 in the archive picks the direction. When it is clear, the
        // storing path hands the current count to amku. When it is set, the loading path takes a
        // count from amkv and passes it with -1 to aaxj before any elements are read.
        if ((((*(uint*)((byte*)ar + 24u)) & 1) == 0))
        {
            amku(ar, (*(uint*)((byte*)array + 8u)));
        }
        else
        {
            nNewSize = amkv(ar);
            aaxj(array, ((int)nNewSize), -1);
        }
        // The data pointer and count are re-read after the branch, so on load they reflect
        // whatever aaxj left for the new size. The element pass copies raw 4-byte pointer values,
        // not the entries they point to.
        SerializeFcsElements(ar, (*(UndoStackFcsEntry***)((byte*)array + 4u)), (*(int*)((byte*)array + 8u)));
    }


    // void _Serialize_Elements_Helper::__Serialize(CArchive& ar, _An_Entry* pElements, int_ptr nCount, UndoStackFcsEntry * *)
    internal static unsafe void SerializeFcsElements(CArchive* ar, UndoStackFcsEntry** pElements, int nCount)
    {

        // A null data block is accepted only together with a zero count. Any non-zero count with
        // no block is rejected before either direction runs.
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }

        if (((*(uint*)((byte*)ar + 24u)) & 1) == 0)
        {

            var nLeft = ((uint)nCount);
            var p = (byte*)pElements;

            // The guard skips the do-while for an empty array; otherwise the body would run once
            // and call amkw with zero bytes.
            if (((uint)nCount) > 0)
            {
                do
                {
                    uint nWrite;

                    // Chunks are capped at 536870911 elements so the byte count nWrite * 4 stays
                    // within 32 bits: 536870911 * 4 = 2147483644. A count of 10 goes out in one
                    // pass of 40 bytes; only counts at or above the cap take more than one pass.
                    if (nLeft < 536870911)
                    {
                        nWrite = nLeft;

                    }
                    else
                    {
                        nWrite = 536870911;
                    }

                    // p advances by exactly the bytes just handed to amkw, so the next chunk
                    // starts where this one ended.
                    amkw(ar, p, nWrite * 4u);
                    nLeft = nLeft - nWrite;
                    p = p + nWrite * 4u;

                } while (nLeft > 0);
            }
        }
        else
        {

            var nLeft_0 = ((uint)nCount);
            var p_0 = (byte*)pElements;

            if (((uint)nCount) > 0)
            {
                do
                {
                    uint nRead;

                    // The loading side uses the same 536870911-element cap, so each request to
                    // amkx is at most 2147483644 bytes.
                    if (nLeft_0 < 536870911)
                    {
                        nRead = nLeft_0;

                    }
                    else
                    {
                        nRead = 536870911;
                    }

                    var nBytes = (nRead * 4u);

                    // amkx's return value is compared with the request. A short read, for example
                    // 12 bytes back when 40 were asked for, raises an archive exception with code
                    // 3 instead of leaving a partly filled array unnoticed.
                    if ((amkx(ar, p_0, nBytes) != nBytes))
                    {
                        AfxThrowArchiveException(3, 0);
                        return;
                    }

                    nLeft_0 = nLeft_0 - nRead;
                    p_0 = p_0 + nBytes;

                } while (nLeft_0 > 0);
            }

        }
    }


    // CObject* __stdcall CPhtFlwFxPg::CreateObject()
    internal static unsafe CObject* CreateFlowEffectsPage()
    {
        FlowEffectsPage* retval;

        // Allocates 312 bytes and runs aaxp on the block. The pointer aaxp returns, not p itself,
        // becomes the result.
        var p = (FlowEffectsPage*)@new(312u);
        // flag is set only after aaxp returns, so it records whether construction finished.
        var flag = false;

        try
        {

            if (p != null)
            {
                retval = aaxp(p);
            }
            else
            {
                retval = null;
            }

            flag = true;
        }
        finally
        {
            // Reached with flag false only when aaxp throws. The raw block then goes to
            // ___CxxCallUnwindDelDtor with FreeMemoryBlock, so it is freed while the exception
            // keeps propagating. On success the finally does nothing and the caller owns the page.
            // If @new returns null, the result is simply null.
            if (!flag)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, p);
            }

        }

        return ((CObject*)retval);
    }


    internal static unsafe CRuntimeClass* FlowEffectsRuntimeClass()
    {
        // Returns aapz(), the same call made by ImagePageRuntimeClass, PaintToolsRuntimeClass and
        // SpecialEffectsRuntimeClass.
        return aapz();
    }


    // void CPhtFlwFxPg::DoDataExchange(CDataExchange* pDX)
    internal static unsafe void FlowEffectsDataExchange(FlowEffectsPage* page, CDataExchange* pDX)
    {

    }


    // AFX_MSGMAP* CPhtFlwFxPg::GetMessageMap()
    internal static unsafe AFX_MSGMAP* FlowEffectsMessageMap(FlowEffectsPage* page)
    {
        // The page pointer is not read; the map comes straight from aaxu.
        return aaxu();
    }


    internal static unsafe void CleanUpFlowEffectsPage(FlowEffectsPage* page)
    {
       // Cleanup here goes through aaza with the page's own type. The tone and image pages instead
       // pass themselves to amnd as a CWnd.
       aaza(page);
    }


    // CRect& CArray<CRect, CRect&>::ElementAt(int nIndex)
    internal static unsafe CRect* RectAt(RectArray2* array, int nIndex)
    {
        // Same bounds check as FcsEntryAt, but the stride is the size of a CRect, because the data
        // word is cast to CRect* before nIndex is added.
        if (((uint)nIndex < *(uint*)((byte*)array + 8u)))
            return (((CRect*)(*(uint*)((byte*)array + 4u))) + nIndex);


        AfxThrowInvalidArgException();
        return null;
    }


    // UndoStackFlwEntry*& CArray<UndoStackFlwEntry*, UndoStackFlwEntry*>::ElementAt(int nIndex)
    internal static unsafe UndoStackFlwEntry** FlwEntryAt(FlwEntryArray* array, int nIndex)
    {
        // Pointer-sized slots again, so the returned address is the data block plus 4 * nIndex.
        if (((uint)nIndex < *(uint*)((byte*)array + 8u)))
            return (((UndoStackFlwEntry**)*(uint*)((byte*)array + 4u)) + nIndex);


        AfxThrowInvalidArgException();
        return null;
    }


    // void CArray<UndoStackFlwEntry*, UndoStackFlwEntry*>::RemoveAt(int nIndex, int nCount)
    internal static unsafe void RemoveFlwEntries(FlwEntryArray* array, int nIndex, int nCount)
    {
        // Perform bounds checking
        var nUpperBound = nIndex + nCount;
        var nSize = *(int*)((byte*)array + 8u);

        // Same layout and rules as RemoveFcsEntries: count at offset 8, data at offset 4, 4-byte
        // slots, and an overflow-safe bounds test.
        if (nIndex < 0 || nCount < 0 || nUpperBound > nSize || nUpperBound < nIndex || nUpperBound < nCount)
        {
            AfxThrowInvalidArgException();
            return;
        }

        // Close ranks
        var i = nSize - nUpperBound;

        if (i != 0)
        {
            var size = (uint)(i * 4);
            var data = (byte*)*(uint*)((byte*)array + 4u);

            // Only the tail after the removed run moves. The removed entry pointers are dropped
            // without being released.
            SafeMemoryMove(data + nIndex * 4, size, data + nUpperBound * 4, size);
        }

        (*(int*)((byte*)array + 8u)) = (*(int*)((byte*)array + 8u)) - nCount;
    }


    // void CArray<UndoStackFlwEntry*, UndoStackFlwEntry*>::Serialize(CArchive& ar)
    internal static unsafe void SerializeFlwEntries(FlwEntryArray* array, CArchive* ar)
    {
        uint nNewSize;
        if ((((*(uint*)((byte*)ar + 24u)) & 1) == 0))
        {
            amku(ar, (*(uint*)((byte*)array + 8u)));
        }
        else
        {
            nNewSize = amkv(ar);
            // On load, this array is resized through aazs rather than aaxj. The rest of the flow
            // matches SerializeFcsEntries.
            aazs(array, ((int)nNewSize), -1);
        }
        SerializeFlwElements(ar, (*(UndoStackFlwEntry***)((byte*)array + 4u)), (*(int*)((byte*)array + 8u)));
    }


    // void _Serialize_Elements_Helper::__Serialize(CArchive& ar, _An_Entry* pElements, int_ptr nCount, UndoStackFlwEntry * *)
    internal static unsafe void SerializeFlwElements(CArchive* ar, UndoStackFlwEntry** pElements, int nCount)
    {

        // Rejects a non-zero count paired with a null block before reading or writing anything.
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }

        if (((*(uint*)((byte*)ar + 24u)) & 1) == 0)
        {

            var nLeft = ((uint)nCount);
            var p = (byte*)pElements;

            if (((uint)nCount) > 0)
            {
                do
                {
                    uint nWrite;

                    // Same 536870911-element chunk cap as the other element helpers, keeping each
                    // byte count below 2^31.
                    if (nLeft < 536870911)
                    {
                        nWrite = nLeft;

                    }
                    else
                    {
                        nWrite = 536870911;
                    }

                    amkw(ar, p, nWrite * 4u);
                    nLeft = nLeft - nWrite;
                    p = p + nWrite * 4u;

                } while (nLeft > 0);
            }
        }
        else
        {

            var nLeft_0 = ((uint)nCount);
            var p_0 = (byte*)pElements;

            if (((uint)nCount) > 0)
            {
                do
                {
                    uint nRead;

                    if (nLeft_0 < 536870911)
                    {
                        nRead = nLeft_0;

                    }
                    else
                    {
                        nRead = 536870911;
                    }

                    var nBytes = (nRead * 4u);

                    // A short read raises an archive exception with code 3 and stops the loop.
                    if ((amkx(ar, p_0, nBytes) != nBytes))
                    {
                        AfxThrowArchiveException(3, 0);
                        return;
                    }

                    nLeft_0 = nLeft_0 - nRead;
                    p_0 = p_0 + nBytes;

                } while (nLeft_0 > 0);
            }
        }
    }


    // BOOL CRgn::CreateEllipticRgn(int x1, int y1, int x2, int y2)
    internal static unsafe int CreateEllipticRegionAttach(RegionHandle* region, int x1, int y1, int x2, int y2)
    {
        // CreateEllipticRgn runs first. Its handle, which Win32 returns as null on failure, goes
        // to amiq together with the region object, and amiq's int result is returned.
        return amiq((CGdiObject*)region, CreateEllipticRgn(x1, y1, x2, y2));
    }


    // CObject* __stdcall CPhtImgPg::CreateObject()
    internal static unsafe CObject* CreateImagePage()
    {
        ImagePage* retval;

        // 344 bytes for this page, built by aazz. Unwinding on a throwing constructor works as in
        // CreateFlowEffectsPage.
        var p = (ImagePage*)@new(344u);
        var flag = false;

        try
        {

            if (p != null)
            {
                retval = aazz(p);
            }
            else
            {
                retval = null;
            }

            flag = true;
        }
        finally
        {
            if (!flag)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, p);
            }

        }

        return ((CObject*)retval);
    }


    internal static unsafe CRuntimeClass* ImagePageRuntimeClass()
    {
        return aapz();
    }


    // void CPhtImgPg::DoDataExchange(CDataExchange* pDX)
    internal static unsafe void ImageDataExchange(ImagePage* page, CDataExchange* pDX)
    {

    }


    // AFX_MSGMAP* CPhtImgPg::GetMessageMap()
    internal static unsafe AFX_MSGMAP* ImageMessageMap(ImagePage* page)
    {
        // The page pointer is ignored; abae supplies the map.
        return abae();
    }


    internal static unsafe void CleanUpImagePage(ImagePage* page)
    {
        // Same amnd call as CleanUpFcsTonePage, with the image page passed as a CWnd.
        amnd((CWnd*)page);
    }


    /// <summary>
    /// Zeroes two runs of four 32-bit words: bytes 4 to 19 and bytes 24 to 39. Bytes 0 to 3 and 20
    /// to 23 keep their previous contents, and the same pointer is returned.
    /// </summary>
    internal static unsafe UndoStackEntry* ResetUndoEntry(UndoStackEntry* entry)
    {
        (*(uint*)((byte*)entry + 4u)) = 0;
        (*(uint*)((byte*)entry + 4u + 4u)) = 0;
        (*(uint*)((byte*)entry + 4u + 8u)) = 0;
        (*(uint*)((byte*)entry + 4u + 12u)) = 0;
        (*(uint*)((byte*)entry + 24u)) = 0;
        (*(uint*)((byte*)entry + 24u + 4u)) = 0;
        (*(uint*)((byte*)entry + 24u + 8u)) = 0;
        (*(uint*)((byte*)entry + 24u + 12u)) = 0;
        return entry;
    }


    internal static unsafe CPolyCurveDo* GetImagePolyCurve(ImagePage* page)
    {
        // The word at offset 184 is a stored pointer. Zero means none and yields null without
        // calling vtj; any non-zero value is passed to vtj and its result returned.
        var ptr = *(uint*)((byte*)page + 184u);
        CPolyCurveDo* retval;
        
        if (ptr != 0)
        {
            retval = vtj(ptr);

            return retval;

        }
        
        return null;
    }


    // int CArray<UndoStackEntry*, UndoStackEntry*>::GetSize()
    internal static unsafe int EntryCount(EntryArray* array)
    {
        // Count at offset 8, the same place every CArray shape in this file keeps it.
        return (*(int*)((byte*)array + 8u));
    }


    // UndoStackEntry*& CArray<UndoStackEntry*, UndoStackEntry*>::ElementAt(int nIndex)
    internal static unsafe UndoStackEntry** EntryAt(EntryArray* array, int nIndex)
    {
        // Bounds rule as in FcsEntryAt. A valid index returns the slot's address inside the
        // 4-byte-per-entry block.
        if (((uint)nIndex < *(uint*)((byte*)array + 8u)))
            return (((UndoStackEntry**)*(uint*)((byte*)array + 4u)) + nIndex);


        AfxThrowInvalidArgException();
        return null;
    }


    // void CArray<UndoStackEntry*, UndoStackEntry*>::RemoveAt(int nIndex, int nCount)
    internal static unsafe void RemoveEntries(EntryArray* array, int nIndex, int nCount)
    {
        // Perform bounds checking
        var nUpperBound = nIndex + nCount;
        var nSize = *(int*)((byte*)array + 8u);

        // RemoveAt for the general undo list, with the same overflow-safe bounds test as the other
        // pointer arrays.
        if (nIndex < 0 || nCount < 0 || nUpperBound > nSize || nUpperBound < nIndex || nUpperBound < nCount)
        {
            AfxThrowInvalidArgException();
            return;
        }

        // Close ranks
        var i = nSize - nUpperBound;

        if (i != 0)
        {
            var size = (uint)(i * 4);
            var data = (byte*)*(uint*)((byte*)array + 4u);

            // Example: size 4, nIndex 0, nCount 1 moves 12 bytes (slots 1..3) down to slot 0 and
            // leaves a count of 3.
            SafeMemoryMove(data + nIndex * 4, size, data + nUpperBound * 4, size);
        }

        (*(int*)((byte*)array + 8u)) = (*(int*)((byte*)array + 8u)) - nCount;
    }


    // void CArray<UndoStackEntry*, UndoStackEntry*>::Serialize(CArchive& ar)
    internal static unsafe void SerializeEntries(EntryArray* array, CArchive* ar)
    {
        uint nNewSize;
        if ((((*(uint*)((byte*)ar + 24u)) & 1) == 0))
        {
            amku(ar, (*(uint*)((byte*)array + 8u)));
        }
        else
        {
            nNewSize = amkv(ar);
            // Loading resizes through abbw with the count read by amkv.
            abbw(array, ((int)nNewSize), -1);
        }
        SerializeEntryElements(ar, (*(UndoStackEntry***)((byte*)array + 4u)), (*(int*)((byte*)array + 8u)));
    }


    // void _Serialize_Elements_Helper::__Serialize(CArchive& ar, _An_Entry* pElements, int_ptr nCount, UndoStackEntry * *)
    internal static unsafe void SerializeEntryElements(CArchive* ar, UndoStackEntry** pElements, int nCount)
    {

        // The null-block check applies to both directions.
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }

        if (((*(uint*)((byte*)ar + 24u)) & 1) == 0)
        {

            var nLeft = ((uint)nCount);
            var p = (byte*)pElements;

            if (((uint)nCount) > 0)
            {
                do
                {
                    uint nWrite;

                    if (nLeft < 536870911)
                    {
                        nWrite = nLeft;

                    }
                    else
                    {
                        nWrite = 536870911;
                    }

                    // Each chunk writes nWrite * 4 bytes of raw pointer values.
                    amkw(ar, p, nWrite * 4u);
                    nLeft = nLeft - nWrite;
                    p = p + nWrite * 4u;

                } while (nLeft > 0);
            }
        }
        else
        {

            var nLeft_0 = ((uint)nCount);
            var p_0 = (byte*)pElements;

            if (((uint)nCount) > 0)
            {
                do
                {
                    uint nRead;

                    if (nLeft_0 < 536870911)
                    {
                        nRead = nLeft_0;

                    }
                    else
                    {
                        nRead = 536870911;
                    }

                    var nBytes = (nRead * 4u);

                    // A byte count from amkx that differs from nBytes raises an archive exception
                    // with code 3.
                    if ((amkx(ar, p_0, nBytes) != nBytes))
                    {
                        AfxThrowArchiveException(3, 0);
                        return;
                    }

                    nLeft_0 = nLeft_0 - nRead;
                    p_0 = p_0 + nBytes;

                } while (nLeft_0 > 0);
            }
        }
    }


    // CObject* __stdcall CPhtPntTlsPg::CreateObject()
    internal static unsafe CObject* CreatePaintToolsPage()
    {
        PaintToolsPage* retval;

        // 872 bytes for the paint tools page, built by abcc, with the same unwind cleanup on a
        // throwing constructor.
        var p = (PaintToolsPage*)@new(872u);
        var flag = false;

        try
        {

            if (p != null)
            {
                retval = abcc(p);
            }
            else
            {
                retval = null;
            }

            flag = true;
        }
        finally
        {
            if (!flag)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, p);
            }

        }

        return ((CObject*)retval);
    }


    internal static unsafe CRuntimeClass* PaintToolsRuntimeClass()
    {
        return aapz();
    }


    /// <summary>
    /// abcg always runs on the entry; bit 0 of flags decides whether the storage is then freed with
    /// delete. The pointer is returned either way, so with bit 0 set the caller gets back an
    /// address that has already been freed.
    /// </summary>
    internal static unsafe void* ReleasePaintEntry(UndoStackPaintEntry* entry, uint flags)
    {
        abcg(entry);
        if ((flags & 1) != 0)
        {
            delete(entry);
        }
        return entry;
    }


    // void CPhtPntTlsPg::DoDataExchange(CDataExchange* pDX)
    internal static unsafe void PaintToolsDataExchange(PaintToolsPage* page, CDataExchange* pDX)
    {

    }


    // AFX_MSGMAP* CPhtPntTlsPg::GetMessageMap()
    internal static unsafe AFX_MSGMAP* PaintToolsMessageMap(PaintToolsPage* page)
    {
        // The page pointer is ignored; abcj supplies the map.
        return abcj();
    }


    // int CArray<CPoint, CPoint&>::GetSize()
    internal static unsafe int PointCount(ObjectArrayBase* array)
    {
        // The count at offset 8 of this ObjectArrayBase, whose elements are CPoint values.
        return (*(int*)((byte*)array + 8u));
    }


    // CPoint& CArray<CPoint, CPoint&>::ElementAt(int nIndex)
    internal static unsafe CPoint* PointAt(ObjectArrayBase* array, int nIndex)
    {
        // Stride is the size of a CPoint, because the data word is cast to CPoint* before nIndex
        // is added.
        if (((uint)nIndex < *(uint*)((byte*)array + 8u)))
            return (((CPoint*)(*(uint*)((byte*)array + 4u))) + nIndex);


        AfxThrowInvalidArgException();
        return null;
    }


    // int CArray<UndoStackPaintEntry*, UndoStackPaintEntry*>::GetSize()
    internal static unsafe int PaintEntryCount(PaintEntryArray* array)
    {
        // Paint undo list count, at the shared offset 8.
        return (*(int*)((byte*)array + 8u));
    }


    // UndoStackPaintEntry*& CArray<UndoStackPaintEntry*, UndoStackPaintEntry*>::ElementAt(int nIndex)
    internal static unsafe UndoStackPaintEntry** PaintEntryAt(PaintEntryArray* array, int nIndex)
    {
        // Same unsigned compare, so negative and too-large indexes both throw.
        if (((uint)nIndex < *(uint*)((byte*)array + 8u)))
            return (((UndoStackPaintEntry**)*(uint*)((byte*)array + 4u)) + nIndex);


        AfxThrowInvalidArgException();
        return null;
    }


    // void CArray<UndoStackPaintEntry*, UndoStackPaintEntry*>::RemoveAt(int nIndex, int nCount)
    internal static unsafe void RemovePaintEntries(PaintEntryArray* array, int nIndex, int nCount)
    {
        // Perform bounds checking
        var nUpperBound = nIndex + nCount;
        var nSize = *(int*)((byte*)array + 8u);

        // RemoveAt for paint entries. The bounds test rejects negative input and overflowing sums
        // alike.
        if (nIndex < 0 || nCount < 0 || nUpperBound > nSize || nUpperBound < nIndex || nUpperBound < nCount)
        {
            AfxThrowInvalidArgException();
            return;
        }

        // Close ranks
        var i = nSize - nUpperBound;

        if (i != 0)
        {
            var size = (uint)(i * 4);
            var data = (byte*)*(uint*)((byte*)array + 4u);

            // Shifts the surviving tail down. The removed entries are not passed to
            // ReleasePaintEntry here.
            SafeMemoryMove(data + nIndex * 4, size, data + nUpperBound * 4, size);
        }

        (*(int*)((byte*)array + 8u)) = (*(int*)((byte*)array + 8u)) - nCount;
    }


    // void CArray<UndoStackPaintEntry*, UndoStackPaintEntry*>::Serialize(CArchive& ar)
    internal static unsafe void SerializePaintEntries(PaintEntryArray* array, CArchive* ar)
    {
        uint nNewSize;
        if ((((*(uint*)((byte*)ar + 24u)) & 1) == 0))
        {
            amku(ar, (*(uint*)((byte*)array + 8u)));
        }
        else
        {
            nNewSize = amkv(ar);
            // Loading resizes through abfe with the count read from the archive.
            abfe(array, ((int)nNewSize), -1);
        }
        SerializePaintElements(ar, (*(UndoStackPaintEntry***)((byte*)array + 4u)), (*(int*)((byte*)array + 8u)));
    }


    // void _Serialize_Elements_Helper::__Serialize(CArchive& ar, _An_Entry* pElements, int_ptr nCount, UndoStackPaintEntry * *)
    internal static unsafe void SerializePaintElements(CArchive* ar, UndoStackPaintEntry** pElements, int nCount)
    {

        // A null block is allowed only with a zero count.
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }

        if (((*(uint*)((byte*)ar + 24u)) & 1) == 0)
        {

            var nLeft = ((uint)nCount);
            var p = (byte*)pElements;

            if (((uint)nCount) > 0)
            {
                do
                {
                    uint nWrite;

                    // Chunk cap of 536870911 elements keeps nWrite * 4 within 32 bits.
                    if (nLeft < 536870911)
                    {
                        nWrite = nLeft;

                    }
                    else
                    {
                        nWrite = 536870911;
                    }

                    amkw(ar, p, nWrite * 4u);
                    nLeft = nLeft - nWrite;
                    p = p + nWrite * 4u;

                } while (nLeft > 0);
            }
        }
        else
        {

            var nLeft_0 = ((uint)nCount);
            var p_0 = (byte*)pElements;

            if (((uint)nCount) > 0)
            {
                do
                {
                    uint nRead;

                    if (nLeft_0 < 536870911)
                    {
                        nRead = nLeft_0;

                    }
                    else
                    {
                        nRead = 536870911;
                    }

                    var nBytes = (nRead * 4u);

                    // A short read raises an archive exception with code 3.
                    if ((amkx(ar, p_0, nBytes) != nBytes))
                    {
                        AfxThrowArchiveException(3, 0);
                        return;
                    }

                    nLeft_0 = nLeft_0 - nRead;
                    p_0 = p_0 + nBytes;

                } while (nLeft_0 > 0);
            }
        }
    }


    internal static float fabs(float _X)
    {
        // Widening a float to double is exact, so Math.Abs followed by narrowing returns the exact
        // magnitude: -2.5f gives 2.5f, and NaN stays NaN.
        return unchecked((float) System.Math.Abs((double) _X));
    }


    // BOOL CRgn::PtInRegion(int x, int y) const
    internal static unsafe int PointInRegionCheck(RegionHandle* region, int x, int y)
    {
       // The region's GDI handle is the word at offset 4. PtInRegion's result is returned
       // unchanged.
       return PtInRegion(((HRGN__*)(*(uint*)((byte*)region + 4u))), x, y);
    }


    // void CWnd::InvalidateRgn(CRgn* pRgn, BOOL bErase)
    internal static unsafe void InvalidateRegion(CWnd* wnd, RegionHandle* pRgn, int bErase)
    {
        void* vt;
        // A null pRgn becomes a null region handle, which InvalidateRgn treats as the whole client
        // area. The window handle is the word at offset 32 of the CWnd.
        if (pRgn == null)
        {
            vt = ((void*)0);
        }
        else
        {
            vt = (*(HRGN__**)((byte*)pRgn + 4u));
        }

        InvalidateRgn(((HWND__*)(*(uint*)((byte*)wnd + 32u))), ((HRGN__*)vt), bErase);
    }


    // int CRgn::GetRgnBox(LPRECT lpRect) const
    internal static unsafe int GetRegionBoundingBox(RegionHandle* region, tagRECT* lpRect)
    {
        // The box is written through lpRect, and GetRgnBox's result code is passed back unchanged.
        return GetRgnBox(((HRGN__*)(*(uint*)((byte*)region + 4u))), lpRect);
    }


    // BOOL CDC::ExtFloodFill(int x, int y, COLORREF crColor, UINT nFillType)
    internal static unsafe int FloodFillExtended(DeviceContext* dc, int x, int y, uint crColor, uint nFillType)
    {
        // The device context handle is the word at offset 4 of the DeviceContext.
        return ExtFloodFill(((HDC__*)(*(uint*)((byte*)dc + 4u))), x, y, crColor, nFillType);
    }


    // int CRgn::OffsetRgn(int x, int y)
    internal static unsafe int OffsetRegionBy(RegionHandle* region, int x, int y)
    {
        // Moves the region in place through its handle at offset 4 and returns OffsetRgn's result.
        return OffsetRgn(((HRGN__*)(*(uint*)((byte*)region + 4u))), x, y);
    }


    internal static unsafe CRuntimeClass* PhotoSheetRuntimeClass()
    {
        return amrb();
    }


    internal static unsafe int PhotoSheetEraseBackground(CPhtSheet* sheet, DeviceContext* pDC)
    {
        // Returns 1 without drawing, so the erase counts as done and nothing paints the sheet
        // background here.
        return 1;
    }


    // BOOL CPhtSheet::PreTranslateMessage(MSG* pMsg)
    internal static unsafe int PreTranslatePhotoSheetMessage(CPhtSheet* sheet, tagMSG* pMsg)
    {
        // The choice depends only on the message code at offset 4 and wParam at offset 8. lParam
        // at offset 12 is copied only in the forwarded case.
        var message = (*(uint*)((byte*)pMsg + 4u));

        // For messages 256 and 257 with one of seven wParam codes (18, 32, 37 to 40, 46), the
        // message is re-sent to the window returned by amwr, and 1 is returned so anbq never sees
        // it. Any other wParam drops out of the switch and reaches anbq.
        if (message == 256u || message == 257u)
        {

            switch ((*(uint*)((byte*)pMsg + 8u)))
            {
                case 18u:
                case 32u:
                case 37u:
                case 38u:
                case 39u:
                case 40u:
                case 46u:
                {

                    var pTopWnd_1 = ((CWnd*)amwr((CPropertySheet*)sheet));
                    void* hwnd_1;

                    // A null window from amwr gives SendMessageW a null HWND instead of a read
                    // through null.
                    if (pTopWnd_1 == null)
                    {
                        hwnd_1 = ((void*)0);
                    }
                    else
                    {
                        hwnd_1 = (*(HWND__**)((byte*)pTopWnd_1 + 32u));
                    }

                    SendMessageW(((HWND__*)hwnd_1),
                                  (*(uint*)((byte*)pMsg + 4u)),
                                  (*(uint*)((byte*)pMsg + 8u)),
                                  (*(int*)((byte*)pMsg + 12u)));

                    return 1;
                }
            }
        }
        else if (message == 260u)
        {

            // Message 260 is sent on as message 256 with wParam 18 and lParam 0, and message 261
            // below as 257 with wParam 18. Unlike the switch case above, these still continue to
            // anbq afterwards.
            var pTopWnd_0 = ((CWnd*)amwr((CPropertySheet*)sheet));
            void* hwnd_0;

            if (pTopWnd_0 == null)
            {
                hwnd_0 = ((void*)0);
            }
            else
            {
                hwnd_0 = (*(HWND__**)((byte*)pTopWnd_0 + 32u));
            }

            SendMessageW(((HWND__*)hwnd_0), 256u, 18u, 0);
        }
        else if (message == 261u)
        {

            var pTopWnd = ((CWnd*)amwr((CPropertySheet*)sheet));
            void* hwnd;

            if (pTopWnd == null)
            {
                hwnd = ((void*)0);
            }
            else
            {
                hwnd = (*(HWND__**)((byte*)pTopWnd + 32u));
            }

            SendMessageW(((HWND__*)hwnd), 257u, 18u, 0);
        }

        // Every message not consumed above reaches anbq, whose result becomes the return value.
        return anbq((CPropertySheet*)sheet, pMsg);
    }


    internal static unsafe uint* GetSheetBackgroundColor(CPhtSheet* sheet)
    {
        // Returns the stored pointer from offset 204, which is null until SetSheetBackground has
        // allocated it. Callers must test it before reading the colour.
        return ((uint*)(*(uint*)((byte*)sheet + 204u)));
    }


    internal static unsafe void SetSheetBackground(CPhtSheet* sheet, uint crBackground)
    {
        // Only a call that finds the slot empty stores a colour. Once a block exists, later calls
        // change nothing, even with a different colour.
        if ((0 == (*(uint*)((byte*)sheet + 204u))))
        {

            // A 4-byte block holds the colour. If @new returns null, the slot is written back as
            // 0, so a later call tries the allocation again.
            var wizardBackgroundColor = ((uint*)@new(4u));

            if (wizardBackgroundColor != null)
            {
                *wizardBackgroundColor = crBackground;
            }

            (*(uint*)((byte*)sheet + 204u)) = (uint)wizardBackgroundColor;
        }

    }


    // CObject* __stdcall CPhtSpclEfctsPg::CreateObject()
    internal static unsafe CObject* CreateSpecialEffectsPage()
    {
        CPhtSpclEfctsPg* retval;

        // 504 bytes, built by abga, with the same unwind cleanup on a throwing constructor.
        var p = (CPhtSpclEfctsPg*)@new(504u);
        var flag = false;

        try
        {

            if (p != null)
            {
                retval = abga(p);
            }
            else
            {
                retval = null;
            }

            flag = true;
        }
        finally
        {
            if (!flag)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, p);
            }

        }

        return ((CObject*)retval);
    }


    internal static unsafe CRuntimeClass* SpecialEffectsRuntimeClass()
    {
        return aapz();
    }


    // void CPhtSpclEfctsPg::DoDataExchange(CDataExchange* pDX)
    internal static unsafe void SpecialEffectsDataExchange(CPhtSpclEfctsPg* page, CDataExchange* pDX)
    {

    }


    // AFX_MSGMAP* CPhtSpclEfctsPg::GetMessageMap()
    internal static unsafe AFX_MSGMAP* SpecialEffectsMessageMap(CPhtSpclEfctsPg* page)
    {
        // The page pointer is ignored; abgh supplies the map.
        return abgh();
    }


    // UndoStackSplEntry*& CArray<UndoStackSplEntry*, UndoStackSplEntry*>::ElementAt(int nIndex)
    internal static unsafe UndoStackSplEntry** SplEntryAt(SplEntryArray* array, int nIndex)
    {
        // Same unsigned bounds check and 4-byte stride as the other pointer-array accessors.
        if (((uint)nIndex < *(uint*)((byte*)array + 8u)))
            return (((UndoStackSplEntry**)*(uint*)((byte*)array + 4u)) + nIndex);


        AfxThrowInvalidArgException();
        return null;
    }


    // void CArray<UndoStackSplEntry*, UndoStackSplEntry*>::RemoveAt(int nIndex, int nCount)
    internal static unsafe void RemoveSplEntries(SplEntryArray* array, int nIndex, int nCount)
    {
        // Perform bounds checking
        var nUpperBound = nIndex + nCount;
        var nSize = *(int*)((byte*)array + 8u);

        // Bounds rules as in RemoveFcsEntries, applied to the special-effects undo list.
        if (nIndex < 0 || nCount < 0 || nUpperBound > nSize || nUpperBound < nIndex || nUpperBound < nCount)
        {
            AfxThrowInvalidArgException();
            return;
        }

        // Close ranks
        var i = nSize - nUpperBound;

        if (i != 0)
        {
            var size = (uint)(i * 4);
            var data = (byte*)*(uint*)((byte*)array + 4u);

            SafeMemoryMove(data + nIndex * 4, size, data + nUpperBound * 4, size);
        }

        (*(int*)((byte*)array + 8u)) = (*(int*)((byte*)array + 8u)) - nCount;
    }


    // void CArray<UndoStackSplEntry*, UndoStackSplEntry*>::Serialize(CArchive& ar)
    internal static unsafe void SerializeSplEntries(SplEntryArray* array, CArchive* ar)
    {
        uint nNewSize;
        if ((((*(uint*)((byte*)ar + 24u)) & 1) == 0))
        {
            amku(ar, (*(uint*)((byte*)array + 8u)));
        }
        else
        {
            nNewSize = amkv(ar);
            // Loading resizes through abhs before SerializeSplElements reads the pointer block.
            abhs(array, ((int)nNewSize), -1);
        }
        SerializeSplElements(ar, (*(UndoStackSplEntry***)((byte*)array + 4u)), (*(int*)((byte*)array + 8u)));
    }


    // void CArray<_BITMAPHANDLE*, _BITMAPHANDLE*>::RemoveAll()
    internal static unsafe void ClearHandles(HandleArray* array)
    {
        // Runs only when a data block exists. Each slot's address goes to amfm in index order;
        // then the block goes to amfi and the pointer at offset 4 is cleared. With a null block,
        // both steps are skipped.
        if ((0 != (*(uint*)((byte*)array + 4u))))
        {

            var i = 0;

            // The guard lets a block with a count of 0 be freed without any amfm call.
            if ((0 < (*(int*)((byte*)array + 8u))))
            {
                do
                {
                    // The slot's address is passed, not the handle stored in it. The count at
                    // offset 8 is read again on every pass.
                    amfm((_BITMAPHANDLE**)((byte*)(*(uint*)((byte*)array + 4u)) + i * 4));
                    i = i + 1;
                } while ((i < (*(int*)((byte*)array + 8u))));
            }

            amfi((*(uint*)((byte*)array + 4u)));
            (*(uint*)((byte*)array + 4u)) = 0;
        }

        (*(uint*)((byte*)array + 12u)) = 0;
        (*(uint*)((byte*)array + 8u)) = 0;
    }


    // void CArray<_BITMAPHANDLE*, _BITMAPHANDLE*>::RemoveAt(int nIndex, int nCount)
    internal static unsafe void RemoveHandles(HandleArray* array, int nIndex, int nCount)
    {
        // Perform bounds checking
        var nUpperBound = nIndex + nCount;
        var nSize = *(int*)((byte*)array + 8u);

        // Same overflow-safe bounds test as the pointer arrays, but this HandleArray version also
        // releases what it removes.
        if (nIndex < 0 || nCount < 0 || nUpperBound > nSize || nUpperBound < nIndex || nUpperBound < nCount)
        {
            AfxThrowInvalidArgException();
            return;
        }

        // Remove specified bitmaps
        for (var j = 0; j < nCount; j++)
        {
            // Each removed slot goes to amfm before the tail is shifted; doing it after the move
            // would reach the survivors shifted in. Example: size 4, nIndex 1, nCount 2 sends
            // slots 1 and 2 to amfm, then moves slot 3 to slot 1, leaving a size of 2.
            amfm((_BITMAPHANDLE**)((byte*)(*(uint*)((byte*)array + 4u)) + (nIndex + j) * 4));
        }

        // Close ranks
        var i_0 = nSize - nUpperBound;

        if ((i_0 != 0))
        {

            var size = (uint)(i_0 * 4);
            var data = (byte*)*(uint*)((byte*)array + 4u);

            SafeMemoryMove(data + nIndex * 4, size, data + nUpperBound * 4, size);
        }

        (*(int*)((byte*)array + 8u)) = (*(int*)((byte*)array + 8u)) - nCount;
    }


    // int CArray<_BITMAPHANDLE*, _BITMAPHANDLE*>::GetSize()
    internal static unsafe int BitmapHandleCount(BitmapHandleArray* array)
    {
        // Reads the count of a BitmapHandleArray, which is a separate type from the HandleArray
        // used by the two helpers above.
        return (*(int*)((byte*)array + 8u));
    }


    // _BITMAPHANDLE*& CArray<_BITMAPHANDLE*, _BITMAPHANDLE*>::ElementAt(int nIndex)
    internal static unsafe _BITMAPHANDLE** BitmapHandleAt(BitmapHandleArray* array, int nIndex)
    {
        // Returns the slot address for a valid index and throws for any other.
        if (((uint)nIndex < *(uint*)((byte*)array + 8u)))
            return (((_BITMAPHANDLE**)*(uint*)((byte*)array + 4u)) + nIndex);


        AfxThrowInvalidArgException();
        return null;
    }


    // void CArray<_BITMAPHANDLE*, _BITMAPHANDLE*>::RemoveAt(int nIndex, int nCount)
    internal static unsafe void RemoveBitmapHandles(BitmapHandleArray* array, int nIndex, int nCount)
    {
        // Perform bounds checking
        var nUpperBound = nIndex + nCount;
        var nSize = *(int*)((byte*)array + 8u);

        // This RemoveAt only shifts pointers; unlike RemoveHandles, it makes no amfm call for the
        // removed slots.
        if (nIndex < 0 || nCount < 0 || nUpperBound > nSize || nUpperBound < nIndex || nUpperBound < nCount)
        {
            AfxThrowInvalidArgException();
            return;
        }

        // Close ranks
        var i = nSize - nUpperBound;

        if (i != 0)
        {
            var size = (uint)(i * 4);
            var data = (byte*)*(uint*)((byte*)array + 4u);

            SafeMemoryMove(data + nIndex * 4, size, data + nUpperBound * 4, size);
        }

        (*(int*)((byte*)array + 8u)) = (*(int*)((byte*)array + 8u)) - nCount;
    }


    // void CArray<_BITMAPHANDLE*, _BITMAPHANDLE*>::Serialize(CArchive& ar)
    internal static unsafe void SerializeBitmapHandles(BitmapHandleArray* array, CArchive* ar)
    {
        uint nNewSize;
        if ((((*(uint*)((byte*)ar + 24u)) & 1) == 0))
        {
            amku(ar, (*(uint*)((byte*)array + 8u)));
        }
        else
        {
            nNewSize = amkv(ar);
            // On load, the new size goes to abhu with -1 before the handle block is read.
            abhu(array, ((int)nNewSize), -1);
        }
        // Each handle is archived as its raw 4-byte pointer value.
        SerializeHandleElements(ar, (*(_BITMAPHANDLE***)((byte*)array + 4u)), (*(int*)((byte*)array + 8u)));
    }


    // void __Serialize (CArchive& ar, _An_Entry* pElements, int_ptr nCount, UndoStackSplEntry * *)
    internal static unsafe void SerializeSplElements(CArchive* ar, UndoStackSplEntry** pElements, int nCount)
    {

        // A non-zero count with a null block is rejected before any transfer.
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }

        if (((*(uint*)((byte*)ar + 24u)) & 1) == 0)
        {

            var nLeft = ((uint)nCount);
            var p = (byte*)pElements;

            if (((uint)nCount) > 0)
            {
                do
                {
                    uint nWrite;

                    // The 536870911-element cap keeps each write under 2^31 bytes.
                    if (nLeft < 536870911)
                    {
                        nWrite = nLeft;

                    }
                    else
                    {
                        nWrite = 536870911;
                    }

                    amkw(ar, p, nWrite * 4u);
                    nLeft = nLeft - nWrite;
                    p = p + nWrite * 4u;

                } while (nLeft > 0);
            }
        }
        else
        {

            var nLeft_0 = ((uint)nCount);
            var p_0 = (byte*)pElements;

            if (((uint)nCount) > 0)
            {
                do
                {
                    uint nRead;

                    if (nLeft_0 < 536870911)
                    {
                        nRead = nLeft_0;

                    }
                    else
                    {
                        nRead = 536870911;
                    }

                    var nBytes = (nRead * 4u);

                    // A short read raises an archive exception with code 3.
                    if ((amkx(ar, p_0, nBytes) != nBytes))
                    {
                        AfxThrowArchiveException(3, 0);
                        return;
                    }

                    nLeft_0 = nLeft_0 - nRead;
                    p_0 = p_0 + nBytes;

                } while (nLeft_0 > 0);
            }
        }
    }


    // void __Serialize (CArchive& ar, _An_Entry* pElements, int_ptr nCount, _BITMAPHANDLE * *)
    internal static unsafe void SerializeHandleElements(CArchive* ar, _BITMAPHANDLE** pElements, int nCount)
    {

        // Same null-block rule as the other element helpers.
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }

        if (((*(uint*)((byte*)ar + 24u)) & 1) == 0)
        {

            var nLeft = ((uint)nCount);
            var p = (byte*)pElements;

            if (((uint)nCount) > 0)
            {
                do
                {
                    uint nWrite;

                    // Chunking matches the other element helpers: 536870911 elements, or
                    // 2147483644 bytes, at most per call.
                    if (nLeft < 536870911)
                    {
                        nWrite = nLeft;

                    }
                    else
                    {
                        nWrite = 536870911;
                    }

                    amkw(ar, p, nWrite * 4u);
                    nLeft = nLeft - nWrite;
                    p = p + nWrite * 4u;

                } while (nLeft > 0);
            }
        }
        else
        {

            var nLeft_0 = ((uint)nCount);
            var p_0 = (byte*)pElements;

            if (((uint)nCount) > 0)
            {
                do
                {
                    uint nRead;

                    if (nLeft_0 < 536870911)
                    {
                        nRead = nLeft_0;

                    }
                    else
                    {
                        nRead = 536870911;
                    }

                    var nBytes = (nRead * 4u);

                    // Any byte count other than nBytes from amkx raises an archive exception with
                    // code 3.
                    if ((amkx(ar, p_0, nBytes) != nBytes))
                    {
                        AfxThrowArchiveException(3, 0);
                        return;
                    }

                    nLeft_0 = nLeft_0 - nRead;
                    p_0 = p_0 + nBytes;

                } while (nLeft_0 > 0);
            }
        }
    }


    // void* CListBox::GetItemDataPtr(int nIndex) const
    internal static unsafe void* GetListItemData(CListBox* listBox, int nIndex)
    {
        // The window handle is read from offset 32. The list index goes as wParam, and the stored
        // item value comes back as the SendMessageW result, reinterpreted as a pointer. No error
        // value is checked here.
        return (void*)(SendMessageW(((HWND__*)(*(uint*)((byte*)listBox + 32u))), NativeCodes.LB_GETITEMDATA, ((uint)nIndex), 0));
    }


    // int CListBox::SetItemDataPtr(int nIndex, void* pData)
    internal static unsafe int SetListItemData(CListBox* listBox, int nIndex, void* pData)
    {
        // The pointer is narrowed to int for lParam, matching the 32-bit words used for pointers
        // throughout this file. SendMessageW's result is returned unchanged.
        return SendMessageW(((HWND__*)(*(uint*)((byte*)listBox + 32u))), NativeCodes.LB_SETITEMDATA, ((uint)nIndex), (int)pData);
    }


    internal static unsafe CRuntimeClass* ListBoxRuntimeClass()
    {
        return anbr();
    }


    // AFX_MSGMAP* CPhtTab::GetMessageMap()
    internal static unsafe AFX_MSGMAP* PhotoTabMessageMap(CPhtTab* tab)
    {
        return abie();
    }


    internal static unsafe int PhotoTabEraseBackground(CPhtTab* tab, DeviceContext* pDC)
    {
        // Same as the sheet: reports the background as erased without drawing.
        return 1;
    }


    internal static unsafe int ConfirmPlaceableArray(CPlaceable* placeable, CurveObjectList* array)
    {
        // Accepts every list. Both arguments are ignored and 1 is returned.
        return 1;
    }


    internal static unsafe int ApplyPlaceableSpread(CPlaceableBaseDo* placeable, CDrawPlusView* pView, int spreadId)
    {

        // The list lives inline at offset 4 of the placeable, so its address is computed rather
        // than loaded.
        var pDoArray = ((CPlaceableBaseDo*)((byte*)placeable + 4u));
        // abim works on the list first. ammk is then called on the same list with 0 and -1, and
        // abim's result is returned after that call.
        var retval = abim((CPlaceable*)placeable, pView, spreadId, ((CurveObjectList*)pDoArray));

        ammk((CPtrArray*)pDoArray, 0, -1);

        return retval;
    }


    /// <summary>
    /// Stores the flag as a raw int at offset 8; any non-zero value is kept as given.
    /// </summary>
    internal static unsafe void SetGroupedFlag(CPlaceableGdiFile* file, int isGrouped)
    {
        (*(int*)((byte*)file + 8u)) = isGrouped;
    }


    /// <summary>
    /// Writes the shade value at offset 12 with no range check.
    /// </summary>
    internal static unsafe void SetShadeLevel(CPlaceableGdiFile* file, int shade)
    {
        (*(int*)((byte*)file + 12u)) = shade;
    }


    /// <summary>
    /// Returns the float at offset 12 of the slice.
    /// </summary>
    internal static unsafe float SliceScale(CSnapGridSlice* slice)
    {
        return (*(float*)((byte*)slice + 12u));
    }


    internal static unsafe int SnapGridDivisions(CSnapGrid* grid)
    {
       // Returns the int at offset 40 of the grid.
       return (*(int*)((byte*)grid + 40u));
    }


    // CObject* __stdcall CGeneralPg::CreateObject()
    internal static unsafe CObject* CreateGeneralPage()
    {
        CGeneralPg* retval;

        // 1384 bytes for the general page, built by abjn, freed through ___CxxCallUnwindDelDtor if
        // construction throws.
        var p = (CGeneralPg*)@new(1384u);
        var flag = false;

        try
        {

            if (p != null)
            {
                retval = abjn(p);
            }
            else
            {
                retval = null;
            }

            flag = true;
        }
        finally
        {
            if (!flag)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, p);
            }

        }

        return ((CObject*)retval);
    }


    internal static unsafe CRuntimeClass* GeneralPageRuntimeClass()
    {
        // Unlike the photo pages, which share aapz, this page's runtime class comes from amnu.
        return amnu();
    }


    // void CGeneralPg::DoDataExchange(CDataExchange* pDX)
    internal static unsafe void GeneralPageDataExchange(CGeneralPg* page, CDataExchange* pDX)
    {

        DDX_Check(pDX, 14059, ((int*)((byte*)page + 1124u)));
      DDX_Check(pDX, 14090, ((int*)((byte*)page + 1336u)));
      DDX_Check(pDX, 14122, ((int*)((byte*)page + 1340u)));
      DDX_Check(pDX, 14821, ((int*)((byte*)page + 1344u)));
      // Control 14821 is exchanged twice: once as a check value in the int at offset 1344, and
      // once by DDX_Control into the CWnd member at offset 168.
      DDX_Control(pDX, 14821, ((CWnd*)((byte*)page + 168u)));
      DDX_Control(pDX, 14804, ((CWnd*)((byte*)page + 288u)));
      var firstValue = ((int*)((byte*)page + 1120u));
      var firstEdit = ((CEditUnit*)((byte*)page + 496u));
      // Each numeric field is exchanged through its CEditUnit and then range-checked: 1 to 60 for
      // offset 1120 via control 14060, and 1 to 90 for offset 1380 via 14690. The check reads the
      // field after the exchange, so on save it sees the value just taken from the control.
      ExchangeUnitIntValue(firstEdit, pDX, 14060, firstValue, eUnit.Number, -1, -1);
      ValidateUnitRange(firstEdit, pDX, *firstValue, 1d, 60d);
      var secondValue = ((int*)((byte*)page + 1380u));
      var secondEdit = ((CEditUnit*)((byte*)page + 1128u));
      ExchangeUnitIntValue(secondEdit, pDX, 14690, secondValue, eUnit.Number, -1, -1);
      ValidateUnitRange(secondEdit, pDX, *secondValue, 1d, 90d);

      // The first int of CDataExchange is its save-and-validate flag, and zero means data flows
      // from fields into controls. Only then are controls 14060, 14690 and 14698 passed to amft,
      // with the value amua gives for 14059 or 14697.
      if (*(int*)pDX == 0)
      {
            amft(amfb(((CWnd*)page), 14060), (int)amua(((CWnd*)page), 14059));
            amft(amfb(((CWnd*)page), 14690), (int)amua(((CWnd*)page), 14697));


            // 14698 takes its value from 14697, the same source as 14690, not from itself.
            amft(amfb(((CWnd*)page), 14698), (int)amua(((CWnd*)page), 14697));

      }

      // These two checks run after the block above, so on a load amua is called for 14697 before
      // field 1376 has been pushed into that control.
      DDX_Check(pDX, 14697, ((int*)((byte*)page + 1376u)));
      DDX_Check(pDX, 14698, ((int*)((byte*)page + 1372u)));

    }


    internal static unsafe void InitGeneralPage(CGeneralPg* page)
    {
        // amgf is called on the page with 1 before anbs runs on it as a property page.
        amgf(((CWnd*)page), 1);
        anbs(((CPropertyPage*)page));
    }


    internal static unsafe void SyncGeneralPageUnits(CGeneralPg* page)
    {
        // Repeats the first amft call from GeneralPageDataExchange, tying control 14060 to 14059
        // outside a data exchange.
        amft(amfb(((CWnd*)page), 14060), (int)amua(((CWnd*)page), 14059));
    }
}
