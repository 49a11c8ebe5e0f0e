/*
 * Collects thin static helpers that reach into native objects through fixed byte offsets and
 * forward to other routines. The edge-trace routines work on a selection tool embedded at offset
 * 24 of the trace and on a holder reached through the pointer at offset 232. The buffer helpers
 * treat offsets 0, 4 and 8 as the first, last and end pointer words of a vector-like block. They
 * free the block and then zero all three words, which leaves an empty buffer. The dialog, combo,
 * font-icon and glyph helpers read and write fields of their objects and send window messages. One
 * string type keeps inline storage at offset 4, and its helpers switch between that storage and
 * heap storage.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Zeroes the word at offset 4 and clears the holder's buffer on both sides of the alyk call on
    /// the selection tool. It then calls xrx once those clears are done.
    /// </summary>
    internal static unsafe void ResetTraceBuffers(CEdgeTrace* trace)
    {
        *(int*)((byte*)trace + 4) = 0;
        // The holder is reached through the pointer stored at trace offset 232, not embedded in
        // the trace.
        ListHolder* holder = *(ListHolder**)((byte*)trace + 232);
        uint buffer = *(uint*)((byte*)holder + 4);
        // A nonzero handle at holder+4 goes to amfi and is then zeroed. A repeated clear therefore
        // skips amfi and only rewrites the counters at 8, 12, 24 and 28.
        if (buffer != 0u)
        {
            amfi(buffer);
            *(int*)((byte*)holder + 4) = 0;
        }

        *(int*)((byte*)holder + 12) = 0;
        *(int*)((byte*)holder + 8) = 0;
        *(int*)((byte*)holder + 24) = 0;
        *(int*)((byte*)holder + 28) = 0;
        alyk((ras_PathSelectionTool*)((byte*)trace + 24));
        // Re-reads the holder pointer and its buffer after alyk instead of reusing the earlier
        // locals, so the second clear acts on whatever those fields hold once alyk has run.
        holder = *(ListHolder**)((byte*)trace + 232);
        buffer = *(uint*)((byte*)holder + 4);
        if (buffer != 0u)
        {
            amfi(buffer);
            *(int*)((byte*)holder + 4) = 0;
        }

        *(int*)((byte*)holder + 12) = 0;
        *(int*)((byte*)holder + 8) = 0;
        *(int*)((byte*)holder + 24) = 0;
        *(int*)((byte*)holder + 28) = 0;
        xrx(trace);
    }

    /// <summary>
    /// Runs the same alyk call and holder clear as the second half of ResetTraceBuffers, but leaves
    /// the word at offset 4 alone and does not call xrx.
    /// </summary>
    internal static unsafe void ResetSegmentBuffer(CEdgeTrace* trace)
    {
        alyk((ras_PathSelectionTool*)((byte*)trace + 24));
        ListHolder* holder = *(ListHolder**)((byte*)trace + 232);
        uint buffer = *(uint*)((byte*)holder + 4);
        if (buffer != 0u)
        {
            amfi(buffer);
            *(int*)((byte*)holder + 4) = 0;
        }

        *(int*)((byte*)holder + 12) = 0;
        *(int*)((byte*)holder + 8) = 0;
        *(int*)((byte*)holder + 24) = 0;
        *(int*)((byte*)holder + 28) = 0;
    }

    /// <summary>
    /// Returns 1 only when the tool's first two words differ and either GetPathSelectionCount
    /// exceeds 1 or the last segment's field at +16 equals 2. For example, a single segment whose
    /// +16 field is 2 gives 1, the same segment with 0 there gives 0, and equal first words give 0
    /// without anle being called.
    /// </summary>
    internal static unsafe int IsSelectionOpen(CEdgeTrace* trace)
    {
        int result = 0;
        ras_PathSelectionTool* tool = (ras_PathSelectionTool*)((byte*)trace + 24);
        if (*(int*)tool != *(int*)((byte*)tool + 4))
        {
            ras_PathSelectionSegment* lastSegment = anle(tool);
            if (GetPathSelectionCount(tool) <= 1u && *(int*)((byte*)lastSegment + 16) != 2)
                result = 0;
            else
                result = 1;
        }

        return result;
    }

    /// <summary>
    /// Needs more than one segment. It compares the two ints at the start of the first segment with
    /// the two ints at offset 8 of the last segment. First (10, 20) against last (10, 20) gives 1,
    /// and any other pair or a single segment gives 0.
    /// </summary>
    internal static unsafe int IsFirstSegmentClosed(CEdgeTrace* trace)
    {
        int result = 0;
        ras_PathSelectionTool* tool = (ras_PathSelectionTool*)((byte*)trace + 24);
        if (GetPathSelectionCount(tool) > 1u)
        {
            ras_PathSelectionSegment* firstSegment = anlf(tool, 0u);
            StructBlock* lastPoint = (StructBlock*)((byte*)anle(tool) + 8);
            if (*(int*)firstSegment == *(int*)lastPoint && *(int*)((byte*)firstSegment + 4) == *(int*)((byte*)lastPoint + 4))
                result = 1;
            else
                result = 0;
        }

        return result;
    }

    internal static unsafe void SetTraceFlag(CEdgeTrace* trace)
    {
        *(int*)((byte*)trace + 12) = 1;
    }

    /// <summary>
    /// Frees the block only when the first pointer word is nonzero, then always zeroes all three
    /// words. Calling it again on the result only rewrites zeros.
    /// </summary>
    internal static unsafe void ClearQuBuffer(qu* buffer)
    {
        if (*(int*)buffer != 0)
        {
            amfs((std._Container_base0*)buffer);
            delete(*(void**)buffer);
        }

        *(int*)buffer = 0;
        *(int*)((byte*)buffer + 4) = 0;
        *(int*)((byte*)buffer + 8) = 0;
    }

    /// <summary>
    /// Runs DestroySegmentRange over first..last before releasing the block, because every segment
    /// owns its own point buffer at +32 that deleting the outer block alone would not release.
    /// </summary>
    internal static unsafe void ClearWideBuffer(std.qw* buffer)
    {
        if (*(int*)buffer != 0)
        {
            amfs((std._Container_base0*)buffer);
            DestroySegmentRange(*(ras_PathSelectionSegment**)buffer, *(ras_PathSelectionSegment**)((byte*)buffer + 4), (std.qy*)((byte*)buffer + 12), default(std._Nonscalar_ptr_iterator_tag));
            delete(*(void**)buffer);
        }

        *(int*)buffer = 0;
        *(int*)((byte*)buffer + 4) = 0;
        *(int*)((byte*)buffer + 8) = 0;
    }

    internal static unsafe void ClearRaBuffer(std.ra* buffer)
    {
        if (*(int*)buffer != 0)
        {
            amfs((std._Container_base0*)buffer);
            delete(*(void**)buffer);
        }

        *(int*)buffer = 0;
        *(int*)((byte*)buffer + 4) = 0;
        *(int*)((byte*)buffer + 8) = 0;
    }

    internal static unsafe void ClearReBuffer(re* buffer)
    {
        if (*(int*)buffer != 0)
        {
            amfs((std._Container_base0*)buffer);
            delete(*(void**)buffer);
        }

        *(int*)buffer = 0;
        *(int*)((byte*)buffer + 4) = 0;
        *(int*)((byte*)buffer + 8) = 0;
    }

    internal static unsafe void ClearRfBuffer(rf* buffer)
    {
        if (*(int*)buffer != 0)
        {
            amfs((std._Container_base0*)buffer);
            delete(*(void**)buffer);
        }

        *(int*)buffer = 0;
        *(int*)((byte*)buffer + 4) = 0;
        *(int*)((byte*)buffer + 8) = 0;
    }

    /// <summary>
    /// Capacity in 8-byte elements is (end - first) &gt;&gt; 3, and the proposal grows it by half.
    /// With capacity 10 the half is 5, so the result is 15, and a _Count of 20 raises it to 20. If
    /// adding the half would pass 0x1FFFFFFF elements, the result drops to 0 and is then lifted to
    /// _Count.
    /// </summary>
    internal static unsafe uint GetGrowCapacity(std.qq* vector, uint _Count)
    {
        uint result;
        uint capacity = (uint)((*(int*)((byte*)vector + 8) - *(int*)vector) >> 3);
        uint half = capacity >> 1;
        if (0x1FFFFFFF - half < capacity)
            result = 0;
        else
            result = half + capacity;
        if (result < _Count)
            result = _Count;
        return result;
    }

    /// <summary>
    /// Ignores the allocator and the count and deletes the pointer directly. The other Free*
    /// helpers below follow the same pattern.
    /// </summary>
    internal static unsafe void FreeSegmentBlock(std.qy* allocator, ras_PathSelectionSegment* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void FreeRgBlock(std.rg* allocator, std.qt* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Deletes the pointer stored in the first word of the object, not the object itself.
    /// </summary>
    internal static unsafe void FreeRmBlock(std.rm* allocator)
    {
        delete(*(void**)allocator);
    }

    internal static unsafe void FreeRoNode(std.ro* allocator, std.rn._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void ClearRhBuffer(std.rh* buffer)
    {
        if (*(int*)buffer != 0)
        {
            amfs((std._Container_base0*)buffer);
            delete(*(void**)buffer);
        }

        *(int*)buffer = 0;
        *(int*)((byte*)buffer + 4) = 0;
        *(int*)((byte*)buffer + 8) = 0;
    }

    internal static unsafe void FreeRrPointerBlock(std.rl* allocator, PointerBlock** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void FreeRrBlock(std.rp* allocator, PointerBlock* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Passes the object at vector offset 12 along with the range and destination and returns xub's
    /// result unchanged. CopyQpRange and CopyRrRange below forward to xuc and xuf in the same way.
    /// </summary>
    internal static unsafe StructBlock* CopyQqRange(std.qq* vector, std.qn _First, std.qn _Last, StructBlock* _Ptr)
    {
        return xub(_First, _Last, _Ptr, (std.qx*)((byte*)vector + 12), default(std._Nonscalar_ptr_iterator_tag));
    }

    internal static unsafe StructBlock* CopyQpRange(std.qq* vector, StructBlock* _First, StructBlock* _Last, StructBlock* _Ptr)
    {
        return xuc(_First, _Last, _Ptr, (std.qx*)((byte*)vector + 12), 0, default(std._Nonscalar_ptr_iterator_tag));
    }

    internal static unsafe PointerBlock* CopyRrRange(std.rh* vector, PointerBlock* _First, PointerBlock* _Last, PointerBlock* _Ptr)
    {
        return xuf(_First, _Last, _Ptr, (std.rp*)((byte*)vector + 12), 0, default(std._Nonscalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Segments are 52 bytes apart, so a range of three segments spans 156 bytes. Only each
    /// segment's point buffer at +32 is freed and zeroed, and the segment memory itself stays for
    /// the caller to release.
    /// </summary>
    internal static unsafe void DestroySegmentRange(ras_PathSelectionSegment* _First, ras_PathSelectionSegment* _Last, std.qy* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        while (_First != _Last)
        {
            std.qq* points = (std.qq*)((byte*)_First + 32);
            if (*(int*)points != 0)
            {
                amfs((std._Container_base0*)points);
                delete(*(void**)points);
            }

            *(int*)points = 0;
            *(int*)((byte*)points + 4) = 0;
            *(int*)((byte*)points + 8) = 0;
            _First = (ras_PathSelectionSegment*)((byte*)_First + 52);
        }
    }

    /// <summary>
    /// Applies the single-segment form of DestroySegmentRange's loop body and ignores the allocator
    /// argument.
    /// </summary>
    internal static unsafe void DestroySegment(std.qy* _Alval, ras_PathSelectionSegment* _Pdest)
    {
        std.qq* points = (std.qq*)((byte*)_Pdest + 32);
        if (*(int*)points != 0)
        {
            amfs((std._Container_base0*)points);
            delete(*(void**)points);
        }

        *(int*)points = 0;
        *(int*)((byte*)points + 4) = 0;
        *(int*)((byte*)points + 8) = 0;
    }

    /// <summary>
    /// With a null destination nothing is written and the call completes normally. Otherwise the
    /// three words are zeroed so MoveRhAssign sees an empty target, and the finally block calls
    /// delete on the destination only when an exception left constructed false.
    /// </summary>
    internal static unsafe void ConstructRhFromSource(std.rk* _Alval, std.rh* _Pdest, std.rh* _Src)
    {
        std.rh* target = _Pdest;
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = 0;
                *(int*)((byte*)_Pdest + 4) = 0;
                *(int*)((byte*)_Pdest + 8) = 0;
                MoveRhAssign(_Pdest, _Src);
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete((void*)target, (void*)_Pdest);
        }
    }

    /// <summary>
    /// Does nothing when both pointers are equal. Otherwise the target's own block is freed first
    /// and amqy is called on both objects. The three words then move over and the source's words
    /// are zeroed, so afterwards only the target refers to the block.
    /// </summary>
    internal static unsafe void MoveRhAssign(std.rh* target, std.rh* _Right)
    {
        if (target != _Right)
        {
            if (*(int*)target != 0)
            {
                amfs((std._Container_base0*)target);
                delete(*(void**)target);
            }

            *(int*)target = 0;
            *(int*)((byte*)target + 4) = 0;
            *(int*)((byte*)target + 8) = 0;
            amqy((std._Container_base0*)target, (std._Container_base0*)_Right);
            *(int*)target = *(int*)_Right;
            *(int*)((byte*)target + 4) = *(int*)((byte*)_Right + 4);
            *(int*)((byte*)target + 8) = *(int*)((byte*)_Right + 8);
            *(int*)_Right = 0;
            *(int*)((byte*)_Right + 4) = 0;
            *(int*)((byte*)_Right + 8) = 0;
        }
    }

    internal static unsafe int DrawPolyline(CDC* dc, tagPOINT* lpPoints, int nCount)
    {
        // Draws with the device-context handle stored at offset 4 of the CDC.
        return Polyline(*(HDC__**)((byte*)dc + 4), lpPoints, nCount);
    }

    /// <summary>
    /// Tests bit 2 of the flag word at offset 64. A word of 0x804 makes this and GetFlagBit11 both
    /// return 1.
    /// </summary>
    internal static unsafe int GetFlagBit2(CPaintContext* context)
    {
        return (*(int*)((byte*)context + 64) >> 2) & 1;
    }

    internal static unsafe int GetFlagBit11(CPaintContext* context)
    {
        return (*(int*)((byte*)context + 64) >> 11) & 1;
    }

    /// <summary>
    /// Keeps left and top fixed and uses the rect as left, top, right, bottom at offsets 0, 4, 8,
    /// 12. A positive height drives the width, so height 100 with a 4:3 ratio gives width
    /// MulDiv(100,4,3) = 133. Otherwise the current width drives the height. A zero ratio term
    /// empties the rect instead.
    /// </summary>
    internal static unsafe void FitRectToAspect2(CRect* rect, int nWidth, int nHeight)
    {
        if (nWidth != 0 && nHeight != 0)
        {
            int newWidth;
            int newHeight;
            int currentHeight = *(int*)((byte*)rect + 12) - *(int*)((byte*)rect + 4);
            if (currentHeight > 0)
            {
                newHeight = currentHeight;
                newWidth = MulDiv(newHeight, nWidth, nHeight);
            }
            else
            {
                newWidth = *(int*)((byte*)rect + 8) - *(int*)rect;
                newHeight = MulDiv(newWidth, nHeight, nWidth);
            }

            *(int*)((byte*)rect + 12) = *(int*)((byte*)rect + 4) + newHeight;
            *(int*)((byte*)rect + 8) = *(int*)rect + newWidth;
        }
        else
        {
            SetRectEmpty((tagRECT*)rect);
        }
    }

    internal static unsafe void DoExportDataExchange(CExportAsImage* dialog, CDataExchange* pDX)
    {
        // The control id 14794 bound here is also used by DDX_CBString below, which exchanges that
        // combo's text with the string at offset 428.
        DDX_Control(pDX, 14794, (CWnd*)((byte*)dialog + 148));
        DDX_Control(pDX, 14728, (CWnd*)((byte*)dialog + 264));
        DDX_CBString(pDX, 14794, (ATL.AtlNativeValue*)((byte*)dialog + 428));
    }

    internal static unsafe AFX_MSGMAP* GetExportMessageMap(CExportAsImage* dialog)
    {
        return xuu();
    }

    internal static unsafe void CleanupExportDialog(CExportAsImage* dialog)
    {
        amlg((CDialog*)dialog);
    }

    internal static unsafe void SetSaveSelection(CExportAsImage* dialog, int bSaveSelection)
    {
        *(int*)((byte*)dialog + 404) = bSaveSelection;
    }

    /// <summary>
    /// Stores quality and the progressive flag in the dialog at offsets 396 and 400 before xvr
    /// runs. They stay there after the call.
    /// </summary>
    internal static unsafe int SaveImageWithOptions(CExportAsImage* dialog, char* ptszFileName, int nQuality, int bProgressive)
    {
        *(int*)((byte*)dialog + 396) = nQuality;
        *(int*)((byte*)dialog + 400) = bProgressive;
        return xvr(dialog, ptszFileName);
    }

    internal static unsafe int GetSaveSelection(CExportAsImage* dialog)
    {
        return *(int*)((byte*)dialog + 404);
    }

    /// <summary>
    /// Returns 1 when width times height reaches 30720000. For example, 6000 x 5120 equals it
    /// exactly and gives 1, while 6000 x 5119 gives 0.
    /// </summary>
    internal static unsafe int IsLargeImage(CExportAsImage* dialog)
    {
        int width = GetWidthInPixels(dialog);
        if (GetHeightInPixels(dialog) * width < 30720000)
            return 0;
        else
            return 1;
    }

    /// <summary>
    /// When xvp reports 1, the resolution is first scaled by 2.54 and rounded, so 118 becomes
    /// floor(299.72 + 0.5) = 300. Unit 0 multiplies by the width, unit 1 divides the resolution by
    /// 2.54 first, and unit 2 takes the width as is. At resolution 300 and width 2.0, unit 0 gives
    /// 600 and unit 1 gives 236. Any other unit returns -1.
    /// </summary>
    internal static unsafe int GetWidthInPixels(CExportAsImage* dialog)
    {
        int resolution = xvn(dialog);
        if (xvp(dialog) == 1)
            resolution = (int)Math.Floor(resolution * 2.54 + 0.5);
        double width = xvl(dialog);
        switch (xvo(dialog))
        {
        case 0:
            return (int)(resolution * width);
        case 1:
            return (int)(resolution / 2.54 * width);
        case 2:
            return (int)width;
        }
        return -1;
    }

    /// <summary>
    /// Mirrors GetWidthInPixels step for step but reads the size from xvm instead of xvl.
    /// </summary>
    internal static unsafe int GetHeightInPixels(CExportAsImage* dialog)
    {
        int resolution = xvn(dialog);
        if (xvp(dialog) == 1)
            resolution = (int)Math.Floor(resolution * 2.54 + 0.5);
        double height = xvm(dialog);
        switch (xvo(dialog))
        {
        case 0:
            return (int)(resolution * height);
        case 1:
            return (int)(resolution / 2.54 * height);
        case 2:
            return (int)height;
        }
        return -1;
    }

    internal static unsafe char* FindWideChar(char* _Str, char _Ch)
    {
        return ankm(_Str, _Ch);
    }

    internal static unsafe void SetFileDialogTitle(CKFileDialog* dialog, char* pTitle)
    {
        amfp((ATL.AtlNativeValue*)((byte*)dialog + 844), pTitle);
    }

    internal static unsafe void ShowFileDialogWindow(CKFileDialog* dialog)
    {
        amgf((CWnd*)dialog, 1);
    }

    internal static unsafe void DoPreviewDataExchange(CPreviewDlg* dialog, CDataExchange* pDX)
    {
    }

    internal static unsafe void NoOpPreview(CPreviewDlg* dialog)
    {
    }

    /// <summary>
    /// Returns 0 when no desktop window or no device context is obtained. Otherwise it returns
    /// GetDeviceCaps index 24 for the handle at dc+8 and then releases the DC.
    /// </summary>
    internal static unsafe int GetScreenBitsPerPixel(CPreviewDlg* dialog)
    {
        int colorCount = 0;
        CWnd* desktop = amiz(GetDesktopWindow());
        if (desktop != null)
        {
            CDC* dc = ammx(GetDC(*(HWND__**)((byte*)desktop + 32)));
            if (dc != null)
            {
                colorCount = GetDeviceCaps(*(HDC__**)((byte*)dc + 8), 24);
                ReleaseDC(*(HWND__**)((byte*)desktop + 32), *(HDC__**)((byte*)dc + 4));
            }
        }

        return colorCount;
    }

    internal static unsafe void CleanupOpenDialog(COpenDlg* dialog)
    {
        amub((CCommonDialog*)dialog);
    }

    /// <summary>
    /// Calls free only when the pointer has moved off the inline storage at offset 4, since inline
    /// storage was never allocated.
    /// </summary>
    internal static unsafe void FreeStringBuffer(ATL.mt* text)
    {
        char* buffer = *(char**)text;
        if (buffer != (char*)((byte*)text + 4))
            free((void*)buffer);
    }

    /// <summary>
    /// A null source sets the pointer word itself to 0 rather than storing an empty string.
    /// Otherwise the length includes the terminator and is counted in 2-byte characters, so "abc"
    /// needs 4 characters and 8 bytes. EnsureStringBuffer is given the inline buffer and 128 to
    /// choose where those bytes go.
    /// </summary>
    internal static unsafe void AssignString(ATL.mt* text, char* psz)
    {
        if (psz == null)
        {
            *(int*)text = 0;
        }
        else
        {
            int length = lstrlenW(psz) + 1;
            EnsureStringBuffer((char**)text, length, (char*)((byte*)text + 4), 128);
            uint byteCount = (uint)(length * 2);
            int error = memcpy_s(*(void**)text, byteCount, (void*)psz, byteCount);
            // A memcpy_s result of 0 or 80 passes. A result of 12 raises a memory exception, and
            // any other nonzero result raises an invalid-argument exception.
            if (error != 0 && error != 80)
            {
                if (error == 12)
                    AfxThrowMemoryException();
                AfxThrowInvalidArgException();
            }
        }
    }

    /// <summary>
    /// Points the string at its inline storage first, so EnsureStringBuffer and later
    /// FreeStringBuffer recognise that storage as not heap-allocated.
    /// </summary>
    internal static unsafe ATL.mt* InitStringFromPointer(ATL.mt* text, char* psz)
    {
        *(char**)text = (char*)((byte*)text + 4);
        AssignString(text, psz);
        return text;
    }

    internal static unsafe char* GetStringPointer(ATL.mt* text)
    {
        return *(char**)text;
    }

    /// <summary>
    /// Allocates 92 bytes and lets xxs build the table in them. A null allocation yields a null
    /// result without calling xxs. If xxs throws, the finally block hands the raw memory to
    /// FreeMemoryBlock through the unwind helper.
    /// </summary>
    internal static unsafe CObject* CreateFillTable()
    {
        CFillTable* memory = (CFillTable*)@new(92u);
        bool constructed = false;
        CFillTable* table;
        try
        {
            if (memory != null)
                table = xxs(memory);
            else
                table = null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, (void*)memory);
        }

        return (CObject*)table;
    }

    internal static unsafe CRuntimeClass* GetFillTableRuntimeClass()
    {
        return amls();
    }

    internal static unsafe CFileName* ConstructFileName(CFileName* fileName)
    {
        amff((ATL.AtlNativeValue*)fileName);
        return fileName;
    }

    internal static unsafe void DestroyFileName(CFileName* fileName)
    {
        amfm((ATL.AtlNativeValue*)fileName);
    }

    internal static unsafe char* GetFillTableName(CFillTable* table)
    {
        // Returns the text of the string held at offset 84 of the table.
        return amfg((ATL.AtlStringView*)((byte*)table + 84));
    }

    internal static unsafe AFX_MSGMAP* GetFolderComboMessageMap(CFolderComboBox* combo)
    {
        return xyh();
    }

    /// <summary>
    /// Returns amfk's result even when it signals failure, and xyk is called in either case. This
    /// differs from OnFontComboCreate, which stops early on -1.
    /// </summary>
    internal static unsafe int OnFolderComboCreate(CFolderComboBox* combo, tagCREATESTRUCTW* lpCStruct)
    {
        int result = amfk((CWnd*)combo);
        xyk(combo);
        return result;
    }

    /// <summary>
    /// Re-queries the item count (0x146) on each pass and reads each item's data (0x150) as a
    /// string object. Each non-null one is destroyed with amfm and deleted before amnd runs on the
    /// combo.
    /// </summary>
    internal static unsafe void ClearFolderComboItems(CFolderComboBox* combo)
    {
        int index = 0;
        while (index < SendMessageW(*(HWND__**)((byte*)combo + 32), 0x146u, 0u, 0))
        {
            ATL.AtlNativeValue* path = (ATL.AtlNativeValue*)SendMessageW(*(HWND__**)((byte*)combo + 32), 0x150u, (uint)index, 0);
            if (path != null)
            {
                amfm(path);
                delete((void*)path);
            }

            ++index;
        }

        amnd((CWnd*)combo);
    }

    internal static unsafe ATL.AtlNativeValue* GetStringListHead(CStringList* list)
    {
        // Follows the head pointer at offset 4 and returns the string stored 8 bytes into that
        // node.
        return (ATL.AtlNativeValue*)(*(byte**)((byte*)list + 4) + 8);
    }

    internal static unsafe CRuntimeClass* GetStringListRuntimeClass()
    {
        return amnu();
    }

    internal static unsafe void DoPortraitDataExchange(CFoldTypeWzPortrait* page, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* GetPortraitMessageMap(CFoldTypeWzPortrait* page)
    {
        return xyz();
    }

    internal static unsafe void DoLandscapeDataExchange(CFoldTypeWzLandscape* page, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* GetLandscapeMessageMap(CFoldTypeWzLandscape* page)
    {
        return xzs();
    }

    internal static unsafe CRuntimeClass* GetSheetRuntimeClass()
    {
        return amrb();
    }

    internal static unsafe AFX_MSGMAP* GetSheetMessageMap(CFoldTypeWzSheet* sheet)
    {
        return yaj();
    }

    /// <summary>
    /// Loops over the document's page count at offset 436, not over iCount. pNewSizes must
    /// therefore hold at least that many 8-byte sizes. The old rects and iCount are only passed on
    /// to yap after every page is resized.
    /// </summary>
    internal static unsafe void ResizeSheetPages(CFoldTypeWzSheet* sheet, CDrawPlusDoc* pDoc, Telranix.CalroriaLayoutXml.CalroriaLayout pRL, CSize* pNewSizes, CRect* pOldRects, int iCount)
    {
        int pageCount = *(int*)((byte*)pDoc + 436);
        CSize* size = pNewSizes;
        for (int page = 0; page < pageCount; page++)
        {
            acpl(won(pDoc, page), pRL, size);
            size = (CSize*)((byte*)size + 8);
        }

        yap(sheet, pOldRects, iCount);
    }

    /// <summary>
    /// The size counts as portrait when width &lt; height, and the two values are swapped only when
    /// that disagrees with bPortrait. For example, 800 x 600 with bPortrait 1 becomes 600 x 800. A
    /// bPortrait other than 0 or 1 always causes a swap.
    /// </summary>
    internal static unsafe void SwapSizeForOrientation(CFoldTypeWzSheet* sheet, CSize* sizeOld, int bPortrait)
    {
        int width = *(int*)sizeOld;
        int height = *(int*)((byte*)sizeOld + 4);
        if ((width < height ? 1 : 0) != bPortrait)
        {
            *(int*)sizeOld = height;
            *(int*)((byte*)sizeOld + 4) = width;
        }
    }

    internal static unsafe AFX_MSGMAP* GetFontComboMessageMap(CFontCombo* combo)
    {
        return yav();
    }

    internal static unsafe int OnFontComboSelect(CFontCombo* combo, uint b, int c)
    {
        yax(combo);
        return 0;
    }

    /// <summary>
    /// Clears the flag at offset 116 before sending 0x47B. That flag also gates drawing, creation
    /// and item cleanup below.
    /// </summary>
    internal static unsafe void ResetFontComboContents(CFontCombo* combo)
    {
        *(int*)((byte*)combo + 116) = 0;
        SendMessageW(*(HWND__**)((byte*)combo + 32), 0x47Bu, 0u, 0);
    }

    internal static unsafe void OnFontComboDrawItem(CFontCombo* combo, tagDRAWITEMSTRUCT* lpDrawItemStruct)
    {
        // Draws items only while the flag at offset 116 is 0.
        if (*(int*)((byte*)combo + 116) == 0)
            yaw(combo, lpDrawItemStruct);
    }

    internal static unsafe int OnFontComboCreate(CFontCombo* combo, tagCREATESTRUCTW* lpCreateStruct)
    {
        // Propagates a -1 from amfk without sending anything. Otherwise it sends 0x47B only when
        // the flag at 116 is 0, and returns 0.
        if (amfk((CWnd*)combo) == -1)
            return -1;
        if (*(int*)((byte*)combo + 116) == 0)
            SendMessageW(*(HWND__**)((byte*)combo + 32), 0x47Bu, 0u, 0);
        return 0;
    }

    internal static unsafe void ClearFontComboItems(CFontCombo* combo)
    {
        // Deletes each item's data only while the flag at 116 is 0. amnd runs in every case.
        if (*(int*)((byte*)combo + 116) == 0)
        {
            int count = SendMessageW(*(HWND__**)((byte*)combo + 32), 0x146u, 0u, 0);
            for (int index = 0; index < count; index++)
                delete((void*)SendMessageW(*(HWND__**)((byte*)combo + 32), 0x150u, (uint)index, 0));
        }

        amnd((CWnd*)combo);
    }

    internal static unsafe void OnFontComboMeasureItem(CFontCombo* combo, tagMEASUREITEMSTRUCT* lpMeasureItemStruct)
    {
    }

    internal static unsafe int GetTextMetrics(HDC__* hdc, tagTEXTMETRICW* lptm)
    {
        return GetTextMetricsW(hdc, lptm);
    }

    internal static unsafe void CopyRectangle2(CRect* rect, tagRECT* lpSrcRect)
    {
        CopyRect((tagRECT*)rect, lpSrcRect);
    }

    internal static unsafe CRuntimeClass* GetFontNameComboRuntimeClass()
    {
        return tlz();
    }

    internal static unsafe int CreateFontNameCombo(CFontNameComboBox* combo, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID)
    {
        // Forces the style bits 0x210352 on top of the caller's style. A failed create returns 0
        // before any message is sent. On success it sends 0x141 with 0x20 and then calls ybt.
        if (amuk((CComboBox*)combo, dwStyle | 0x210352u, rect, pParentWnd, nID) == 0)
            return 0;
        SendMessageW(*(HWND__**)((byte*)combo + 32), 0x141u, 0x20u, 0);
        ybt(combo);
        return 1;
    }

    internal static unsafe int AddFontNameEnumProc(tagLOGFONTW* lplf, tagTEXTMETRICW* lptm, uint dwType, int lpData)
    {
        // Forwards each enumerated font to ybv and returns 1 so the enumeration keeps going.
        ybv(lpData, lplf, (int)dwType);
        return 1;
    }

    internal static unsafe void SerializeFontArray(we* fonts, CArchive* ar)
    {
        // Bit 1 of the archive word at offset 24 selects loading. Storing writes the count at
        // offset 8 first. Loading reads the count and resizes the array with ycc, and the element
        // pointer and count are read only afterwards, so they reflect the resized array.
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            amku(ar, *(uint*)((byte*)fonts + 8));
        }
        else
        {
            uint count = amkv(ar);
            ycc(fonts, (int)count, -1);
        }

        SerializeFontPointers(ar, *(CCbffFont***)((byte*)fonts + 4), *(int*)((byte*)fonts + 8));
    }

    internal static unsafe void SerializeFontPointers(CArchive* ar, CCbffFont** pElements, int nCount)
    {
        // A null element pointer is accepted only with a count of 0.
        if (nCount != 0 && pElements == null)
            AfxThrowInvalidArgException();
        uint remaining = (uint)nCount;
        byte* position = (byte*)pElements;
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            while (remaining > 0u)
            {
                // Chunks hold at most 0x1FFFFFFF four-byte pointers, so chunk * 4 stays within a
                // uint. Ten elements go out as one 40-byte chunk.
                uint chunk = remaining < 0x1FFFFFFFu ? remaining : 0x1FFFFFFFu;
                amkw(ar, (void*)position, chunk * 4u);
                remaining -= chunk;
                position += chunk * 4u;
            }
        }
        else
        {
            while (remaining > 0u)
            {
                uint chunk = remaining < 0x1FFFFFFFu ? remaining : 0x1FFFFFFFu;
                uint byteCount = chunk * 4u;
                // A short read raises an archive exception with code 3 and ends the loop.
                if (amkx(ar, (void*)position, byteCount) != byteCount)
                {
                    AfxThrowArchiveException(3, null);
                    break;
                }

                remaining -= chunk;
                position += byteCount;
            }
        }
    }

    internal static unsafe void DrawFocusRectangle(CDC* dc, tagRECT* lpRect)
    {
        DrawFocusRect(*(HDC__**)((byte*)dc + 4), lpRect);
    }

    internal static unsafe void SetMapPointerValue(CMapStringToPtr* map, char* key, void* newValue)
    {
        *(void**)amuh(map, key) = newValue;
    }

    internal static unsafe CRuntimeClass* GetTpRuntimeClass()
    {
        return tlz();
    }

    internal static unsafe void NoOpGallery(CTPGalleryWindow* gallery)
    {
    }

    internal static unsafe int GetFontIconWidth(CFontIcon* icon, int dragging)
    {
        // Reads the width at offset 8 and ignores the dragging argument. GetFontIconHeight reads
        // offset 12 in the same way.
        return *(int*)((byte*)icon + 8);
    }

    internal static unsafe int GetFontIconHeight(CFontIcon* icon, int dragging)
    {
        return *(int*)((byte*)icon + 12);
    }

    internal static unsafe void DrawFontIconOpaque(CFontIcon* icon, CDC* pDC, CRect* r, uint ropMode, int dragging)
    {
        // Passes false and 0 to ycy. DrawFontIconTransparent passes true and 0xFFFFFF in their
        // place.
        ycy(icon, pDC, r, ropMode, false, 0u);
    }

    internal static unsafe void DrawFontIconTransparent(CFontIcon* icon, CDC* pDC, CRect* r, uint ropMode, int dragging)
    {
        ycy(icon, pDC, r, ropMode, true, 0xFFFFFFu);
    }

    internal static unsafe CRuntimeClass* GetFontIconRuntimeClass()
    {
        return akij();
    }

    internal static unsafe int AddFontSwatchEnumProc(tagLOGFONTW* lplf, tagTEXTMETRICW* lptm, uint dwType, int lpData)
    {
        ydf(lpData, lplf, (int)dwType);
        return 1;
    }

    internal static unsafe int FontIconCmp(void* a, void* b)
    {
        // Compares the strings at offset 16 of the two items through amlh and returns its result.
        return amlh((ATL.AtlNativeValue*)((byte*)a + 16), amfg((ATL.AtlStringView*)((byte*)b + 16)));
    }

    internal static unsafe int DrawFontSwatch(CFontSwatchWnd* swatch, CDC* pDC)
    {
        return akiz((CTPGalleryWindow*)swatch, pDC);
    }

    internal static unsafe CStringArray* GetSwatchStringArray()
    {
        // Returns the array located 4 bytes into the object that znm returns.
        return (CStringArray*)((byte*)znm() + 4);
    }

    internal static unsafe void DoFreeHandDataExchange(CFreeHandShapeDlg* dialog, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* GetFreeHandMessageMap(CFreeHandShapeDlg* dialog)
    {
        return yel();
    }

    internal static unsafe void SetLinearGradientFill(CFreeHandShapeDlg* dialog, WinDEFillGradient* pFillGrad, int nAngle, int bSetTrans)
    {
        *(int*)((byte*)dialog + 5236) = bSetTrans;
        yez(dialog, FillType.LinearGradient, pFillGrad, nAngle, 0);
    }

    internal static unsafe void SetRadialGradientFill(CFreeHandShapeDlg* dialog, WinDEFillGradient* pFillGrad, int nXpos, int nYpos, int bSetTrans)
    {
        *(int*)((byte*)dialog + 5236) = bSetTrans;
        yez(dialog, FillType.RadialGradient, pFillGrad, nXpos, nYpos);
    }

    internal static unsafe void SetConicalGradientFill(CFreeHandShapeDlg* dialog, WinDEFillGradient* pFillGrad, int nXpos, int nYpos, int bSetTrans)
    {
        *(int*)((byte*)dialog + 5236) = bSetTrans;
        yez(dialog, FillType.ConicalGradient, pFillGrad, nXpos, nYpos);
    }

    internal static unsafe int OnFreeHandHelp(CFreeHandShapeDlg* dialog, tagHELPINFO* b)
    {
        // Calls yfc and reports the help request as handled by returning 1.
        yfc(dialog);
        return 1;
    }

    internal static unsafe int SetTabItem(CTabCtrl* tabs, int nItem, tagTCITEMW* pTabCtrlItem)
    {
        // Sends 0x133D with the item index as wParam and the item pointer cast to a 32-bit int as
        // lParam.
        return SendMessageW(*(HWND__**)((byte*)tabs + 32), 0x133Du, (uint)nItem, (int)pTabCtrlItem);
    }

    internal static unsafe CTabCtrl* GetPropertySheetTabCtrl(CPropertySheet* sheet)
    {
        // Asks the sheet for its tab control with 0x474 and maps the returned handle to a CWnd
        // through amiz.
        return (CTabCtrl*)amiz((HWND__*)SendMessageW(*(HWND__**)((byte*)sheet + 32), 0x474u, 0u, 0));
    }

    internal static unsafe void DoGenericTextDataExchange(CGenericTextDlg* dialog, CDataExchange* pDX)
    {
    }

    internal static unsafe int InitGenericTextDialog(CGenericTextDlg* dialog)
    {
        // Calls amfc and amez before looking up control 0x3962. When that control exists, it gets
        // amhv and then the text stored at dialog offset 148. The method returns 1 whether or not
        // the control is found.
        amfc((CDialog*)dialog);
        amez((CWnd*)dialog, 0);
        CWnd* textControl = amfb((CWnd*)dialog, 0x3962);
        if (textControl != null)
        {
            amhv(textControl);
            amjm(textControl, amfg((ATL.AtlStringView*)((byte*)dialog + 148)));
        }

        return 1;
    }

    internal static unsafe int ContainsGlyphRange(CGlyphSet* glyphs, tagLOGFONTW* logFont)
    {
        // Compares the first 28 bytes of the LOGFONTW with the bytes stored at glyph-set offset 4.
        // The face name that follows is compared at offset 32.
        byte* storedHeader = (byte*)glyphs + 4;
        byte* requestedHeader = (byte*)logFont;
        for (int offset = 0; offset < 28; offset++)
        {
            if (storedHeader[offset] != requestedHeader[offset])
                return 0;
        }

        short* storedName = (short*)((byte*)glyphs + 32);
        short* requestedName = (short*)((byte*)logFont + 28);
        // Compares the face names 2 bytes at a time and stops at the stored terminator. "Arial"
        // against "Arial" returns 1, while "Arial" against "Arial Black" differs at index 5 and
        // returns 0.
        for (int index = 0; ; index++)
        {
            if (storedName[index] != requestedName[index])
                return 0;
            if (storedName[index] == 0)
                return 1;
        }
    }

    internal static unsafe CPolyCurve* GetGlyphPolyCurve(CGlyphSet* glyphs, char ch)
    {
        // Reads the curve pointer at offset 32 of the record that yfy returns for the character.
        return *(CPolyCurve**)((byte*)yfy(glyphs, ch) + 32);
    }

    internal static unsafe CPolyPolygon* GetGlyphPolyPolygon(CGlyphSet* glyphs, char ch, CLsBase* pLineStyle)
    {
        return ygg(yfy(glyphs, ch), pLineStyle);
    }

    internal static unsafe void ClearXsBuffer(std.xs* tree)
    {
        ygh((std.RedBlackTreeBase*)tree);
    }

    internal static unsafe void FreeXzBuffer(std.xz* tree)
    {
        // Deletes the pointer stored at offset 4 of the tree object.
        delete(*(void**)((byte*)tree + 4));
    }

    internal static unsafe std.RedBlackTreeNodes._Node** CastToXyNodePointer(std.RedBlackTreeNodes._Node* _Pnode)
    {
        return (std.RedBlackTreeNodes._Node**)_Pnode;
    }
}
