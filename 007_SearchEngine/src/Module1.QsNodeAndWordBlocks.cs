internal partial class Module1 {
    internal static unsafe CObject* CreateQsNode() {
        QsNodeBase* memory = (QsNodeBase*)@new(140u);
        bool constructed = false;
        QsNodeBase* node = null;
        try {
            if (memory != null) {
                node = ConstructQsNode(memory);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                ___CxxCallUnwindDelDtor(
                    (delegate* <void *, void>)(&FreeMemoryBlock),
                    memory
                    );
            }
        }
        return (CObject*)node;
    }

    internal static unsafe CRuntimeClass* GetQsNodeRuntimeClass() { return GetQsNodeThisClass(); }

    internal static unsafe int CanAcceptObject(QsNodeBase* node, CBaseDo* pObj) {
        // The result of IsKindOfClass for pObj against the class from GetAcceptedRuntimeClass is
        // passed through unchanged.
        return IsKindOfClass((CObject*)pObj, GetAcceptedRuntimeClass());
    }

    internal static unsafe int GetQsNodeCursor(QsNodeBase* node, HICON__** pCursor) {
        // The int at offset 44 is the node's state. Only states 6 and 12 get a cursor here: 6 is
        // the value BeginQsNodeDrag passes to SetToolState, and 12 is the one OnQsNodeMouseDown
        // passes to ApplyStateAndRefresh.
        int state = *(int*)((nint)node + 44);
        switch (state) {
            case 6:
            case 12:
                // With instance 0, LoadCursorW loads one of the predefined system cursors. The
                // handle is stored as a 32-bit int into *pCursor, and returning 1 reports that the
                // cursor was set without calling GetNodeCursor.
                AfxGetModuleState();
                *(int*)pCursor = (int)LoadCursorW(0, 32515);
                return 1;
        }
        // Every other state falls back to GetNodeCursor, and its result is returned as is.
        return GetNodeCursor((CNodeMt*)node, pCursor);
    }

    internal static unsafe void BeginQsNodeDrag(QsNodeBase* node, uint nFlags, CPoint point) {
        // The hit result is kept at offset 96 before branching, even when it is negative.
        int handle = HitTestHandle(node, point);
        *(int*)((nint)node + 96) = handle;
        // A negative result goes to the generic HandleToolDragStart. An index of 0 or more puts
        // the tool in state 6 and the current view in state 3.
        if (handle < 0) {
            HandleToolDragStart((CBaseMt*)node, nFlags, point);
        } else {
            SetToolState((CBaseMt*)node, 6);
            SetViewState(GetCurrentView(), 3);
        }
    }

    internal static unsafe void OnQsNodeMouseDown(QsNodeBase* node, uint nFlags, CPoint point) {
        // In state 6, the value BeginQsNodeDrag sets for a handle hit, a mouse-down moves the node
        // to state 12 through ApplyStateAndRefresh. Any other state gets the generic tool
        // handling.
        if (*(int*)((nint)node + 44) != 6) {
            HandleToolMouseDown((CBaseMt*)node, nFlags, point);
        } else {
            ApplyStateAndRefresh((CBaseMt*)node, 12, nFlags, point);
        }
    }

    /// <summary>
    /// tagRECT holds left, top, right and bottom at offsets 0, 4, 8 and 12, so this copies left and
    /// bottom. For a rect (10, 20, 110, 220) the point becomes (10, 220). The caller's point
    /// pointer is returned so the call can be nested.
    /// </summary>
    internal static unsafe CPoint* GetBottomLeft(CPoint* point, tagRECT* r) {
        *(int*)point = *(int*)r;
        *(int*)((nint)point + 4) = *(int*)((nint)r + 12);
        return point;
    }

    /// <summary>
    /// Copies right (offset 8) as x and top (offset 4) as y, so the rect (10, 20, 110, 220) gives
    /// (110, 20).
    /// </summary>
    internal static unsafe CPoint* GetTopRight(CPoint* point, tagRECT* r) {
        *(int*)point = *(int*)((nint)r + 8);
        *(int*)((nint)point + 4) = *(int*)((nint)r + 4);
        return point;
    }

    /// <summary>
    /// Splits a packed 32-bit value into signed 16-bit halves: the low word becomes x and the high
    /// word becomes y, each sign-extended by the short cast. For example, 0xFFFF0005 gives x = 5
    /// and y = -1.
    /// </summary>
    internal static unsafe CPoint* InitPointFromDword(CPoint* point, int dwPoint) {
        *(int*)point = (short)dwPoint;
        *(int*)((nint)point + 4) = (short)(dwPoint >>> 16);
        return point;
    }

    /// <summary>
    /// Estimates the distance without a square root as dx + dy minus half the shorter side, with
    /// the shift rounding down. From (0, 0) to (3, 4): dx = 3, dy = 4, shorter = 3, 3 &gt;&gt; 1 =
    /// 1, so the result is 3 - 1 + 4 = 6 against an exact 5. Along an axis the result is exact,
    /// e.g. (0, 0) to (7, 0) gives 7.
    /// </summary>
    internal static int ApproximateDistance(int x0, int y0, int x1, int y1) {
        int dx = x0 - x1;
        if (dx < 0) {
            dx = -dx;
        }
        int dy = y0 - y1;
        if (dy < 0) {
            dy = -dy;
        }
        int shorter;
        if (dx > dy) {
            shorter = dy;
        } else {
            shorter = dx;
        }
        return dx - (shorter >> 1) + dy;
    }

    internal static unsafe void RegisterExitCleanupA() { _atexit_m((delegate* <void>)(&RunExitCleanupA)); }

    internal static unsafe void RegisterExitCleanupB() { _atexit_m((delegate* <void>)(&RunExitCleanupB)); }

    internal static unsafe NativeStringBuffer* AppendChar(
        NativeStringBuffer* text,
        [System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.U2)]
        char _Ch
        ) {
        // Appends exactly one copy of _Ch through AppendChars and returns the same buffer pointer.
        return AppendChars(text, 1u, _Ch);
    }

    internal static unsafe char* CharPointerAt(NativeStringBuffer* text, uint _Off) {
        char* buffer;
        // The capacity at offset 20 decides where the characters live. At 8 or more they are on
        // the heap and the first 4 bytes hold that pointer; below 8 they are stored inline from
        // offset 0. _Off counts 2-byte chars, so offset 3 lands 6 bytes in. Nothing here checks
        // _Off against the size at offset 16.
        if (8u <= (uint)(*(int*)((nint)text + 20))) {
            buffer = (char*)*(int*)text;
        } else {
            buffer = (char*)text;
        }
        return (char*)((int)(_Off * 2u) + (nint)buffer);
    }

    internal static unsafe void ResizeString(NativeStringBuffer* text, uint _Newsize) {
        // If the string shrinks or keeps its size, this erases from _Newsize using uint.MaxValue
        // as the count. If it grows, it appends _Newsize - size zero chars, e.g. going from size 5
        // to 8 appends 3.
        uint size = (uint)(*(int*)((nint)text + 16));
        if (_Newsize <= size) {
            EraseFrom(text, _Newsize, uint.MaxValue);
        } else {
            AppendChars(text, _Newsize - size, '\0');
        }
    }

    internal static unsafe void FillChars(
        NativeStringBuffer* text,
        uint _Off,
        uint _Count,
        [System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.U2)]
        char _Ch
        ) {
        char* position;
        uint remaining;
        char* buffer;
        // A single char is written straight into the buffer. Longer runs pick the buffer the same
        // way and write _Count copies upward from _Off, and a count of 0 writes nothing. The size
        // at offset 16 and the terminator are left untouched, so the range must already lie inside
        // the string.
        if (_Count == 1u) {
            char* singleBuffer;
            if (8u <= (uint)(*(int*)((nint)text + 20))) {
                singleBuffer = (char*)*(int*)text;
            } else {
                singleBuffer = (char*)text;
            }
            *(char*)((int)(_Off * 2u) + (nint)singleBuffer) = _Ch;
        } else {
            if (8u <= (uint)(*(int*)((nint)text + 20))) {
                buffer = (char*)*(int*)text;
            } else {
                buffer = (char*)text;
            }
            remaining = _Count;
            position = (char*)((int)(_Off * 2u) + (nint)buffer);
            if (0u < _Count) {
                do {
                    *position = _Ch;
                    position = (char*)((nint)position + 2);
                    remaining = remaining - 1u;
                } while (remaining > 0u);
            }
        }
    }

    internal static unsafe void ReserveString(NativeStringBuffer* text, uint _Newcap) {
        char* buffer;
        uint length;
        uint size = (uint)(*(int*)((nint)text + 16));
        // Acts only when the new capacity can hold the current size and differs from the capacity
        // at offset 20. A request below the size, or equal to the current capacity, changes
        // nothing.
        if (size <= _Newcap
            && *(int*)((nint)text + 20) != (int)_Newcap) {
            length = size;
            // When GrowString reports success, the size saved beforehand is written back and a 0
            // char is placed right after it, in whichever buffer the new capacity selects.
            // Example: size 5 reserved to 20 ends with size 5 and char 5 set to 0.
            if (GrowString(text, _Newcap, true)) {
                *(int*)((nint)text + 16) = (int)length;
                if (8u <= (uint)(*(int*)((nint)text + 20))) {
                    buffer = (char*)*(int*)text;
                } else {
                    buffer = (char*)text;
                }
                *(short*)((int)(length * 2u) + (nint)buffer) = 0;
            }
        }
    }

    internal static unsafe void RotationDoDataExchange(CRotationDlg* dialog, CDataExchange* pDX) {
        CRotationDlg* editControl;
        // The angle int is at offset 148 and its edit control at 152. ExchangeUnitIntValue moves
        // the value between control 14042 and that field in unit 8. The range check that follows
        // then sees the value now in the field, bounded by 0 and 36000.
        CRotationDlg* angle = (CRotationDlg*)((nint)dialog + 148);
        editControl = (CRotationDlg*)((nint)dialog + 152);
        ExchangeUnitIntValue((CEditUnit*)editControl, pDX, 14042, (int*)angle, (eUnit)8, 0, -1);
        ValidateUnitRange((CEditUnit*)editControl, pDX, *(int*)angle, 0d, 36000d);
    }

    internal static unsafe AFX_MSGMAP* GetRotationMessageMap(CRotationDlg* dialog) {
        return RotationMessageMap();
    }

    /// <summary>
    /// Zeroes only the four ints at offsets 12, 16, 20 and 24; other fields keep whatever the
    /// memory already held.
    /// </summary>
    internal static unsafe CResizeItem* InitResizeItem(CResizeItem* item) {
        *(int*)((nint)item + 12) = 0;
        *(int*)((nint)item + 12 + 4) = 0;
        *(int*)((nint)item + 12 + 8) = 0;
        *(int*)((nint)item + 12 + 12) = 0;
        return item;
    }

    internal static unsafe CObject* CreateResizingDialog() {
        // Uses the same allocate-then-construct pattern as CreateQsNode with a 316-byte block: it
        // returns null on a failed allocation and frees the block if construction throws.
        CResizingDialog* memory = (CResizingDialog*)@new(316u);
        bool constructed = false;
        CResizingDialog* dialog = null;
        try {
            if (memory != null) {
                dialog = ConstructResizingDialog(memory);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                ___CxxCallUnwindDelDtor(
                    (delegate* <void *, void>)(&FreeMemoryBlock),
                    memory
                    );
            }
        }
        return (CObject*)dialog;
    }

    internal static unsafe CRuntimeClass* GetResizingDialogRuntimeClass() { return GetDialogRuntimeClass(); }

    internal static unsafe AFX_MSGMAP* GetResizingDialogMessageMap(CResizingDialog* dialog) {
        return ResizingDialogMessageMap();
    }

    internal static unsafe int ResizingDialogOnInitDialog(CResizingDialog* dialog) {
        // The base dialog handling runs first and its result is discarded. GetWindowRect then
        // fills the rect at offset 164 from the handle at offset 32. Width (right - left) goes to
        // offset 180 and height (bottom - top) to 184, so a window at (100, 50, 500, 350) stores
        // 400 and 300. The byte at 312 is set to 1 only after both are stored.
        DialogOnInitDialog((CDialog*)dialog);
        CResizingDialog* rect = (CResizingDialog*)((nint)dialog + 164);
        GetWindowRect(*(int*)((nint)dialog + 32), (tagRECT*)rect);
        *(int*)((nint)dialog + 180) = *(int*)((nint)rect + 8) - *(int*)rect;
        *(int*)((nint)dialog + 184) = *(int*)((nint)rect + 12) - *(int*)((nint)rect + 4);
        *(sbyte*)((nint)dialog + 312) = 1;
        // Returning 1 from dialog initialization lets Windows give focus to the first control.
        return 1;
    }

    internal static unsafe void HideSizeGrip(CResizingDialog* dialog) {
        // The handle at 228 is offset 32 inside the window object at 196, the same slot the
        // dialog's own handle uses. The child is hidden only when IsWindow confirms that handle is
        // a live window.
        if (IsWindow(*(int*)((nint)dialog + 228)) != 0) {
            ShowChildWindow((CWnd*)((nint)dialog + 196), 0);
        }
    }

    internal static unsafe void TidyResizeItems(std.ResizeItemVector* items) {
        // The vector keeps first, last and end pointers at offsets 0, 4 and 8. Storage is freed
        // only when first is non-null, after iterators are orphaned. All three pointers are then
        // zeroed, so a second call finds nothing to free.
        if (*(int*)items != 0) {
            OrphanAll((std._Container_base0*)items);
            delete((void*)*(int*)items);
        }
        *(int*)items = 0;
        *(int*)((nint)items + 4) = 0;
        *(int*)((nint)items + 8) = 0;
    }

    internal static unsafe void PushResizeItem(std.ResizeItemVector* items, CResizeItem** _Val) {
        void* slot;
        CResizeItem** insideSlot;
        uint last = (uint)(*(int*)((nint)items + 4));
        int inside;
        // _Val lies inside the vector when first <= _Val < last. That case is handled separately
        // because, if GrowResizeItems moves the storage, _Val would no longer point at the
        // element. Instead the index is taken first and the source is found again from the current
        // first pointer after growing.
        if (!((nuint)(nint)_Val >= last) && !((uint)(*(int*)items) > (nuint)(nint)_Val)) {
            inside = 1;
        } else {
            inside = 0;
        }
        CResizeItem** outsideSlot;
        if ((byte)inside != 0) {
            // The index is counted in pointers. With first at 0x1000 and _Val at 0x1008, 8 >> 2
            // gives index 2, so the source is first + 8 in whatever block first points to after
            // growth.
            nint index = ((nint)_Val - *(int*)items) >> 2;
            // Growth is requested only when last has reached end, meaning no spare slot remains.
            if ((int)last == *(int*)((nint)items + 8)) {
                GrowResizeItems(items, 1u);
            }
            CResizeItem** insideStart;
            CResizeItem** source = (CResizeItem**)(index * 4 + *(int*)items);
            insideSlot = (CResizeItem**)*(int*)((nint)items + 4);
            insideStart = insideSlot;
            bool stored = false;
            // The new element goes into the slot at last. The finally block acts only if that
            // store throws, and last advances by one 4-byte pointer only afterwards.
            try {
                if (insideSlot != null) {
                    *(int*)insideSlot = *(int*)source;
                }
                stored = true;
            } finally {
                if (!stored) {
                    delete((void*)insideStart, (void*)insideSlot);
                }
            }
            *(int*)((nint)items + 4) = *(int*)((nint)items + 4) + 4;
        } else {
            // For a value outside the vector, _Val is read directly after any growth; again,
            // growth happens only when last equals end.
            if ((int)last == *(int*)((nint)items + 8)) {
                GrowResizeItems(items, 1u);
            }
            slot = (void*)*(int*)((nint)items + 4);
            outsideSlot = (CResizeItem**)slot;
            bool stored = false;
            try {
                if (slot != null) {
                    *(int*)slot = *(int*)_Val;
                }
                stored = true;
            } finally {
                if (!stored) {
                    delete((void*)outsideSlot, slot);
                }
            }
            *(int*)((nint)items + 4) = *(int*)((nint)items + 4) + 4;
        }
    }

    [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ResizeItemIteratorsDiffer(std.ResizeItemIterator* iterator, std.ResizeItemIterator* _Right) {
        // Returns true when the two iterators hold different element pointers; pointer equality is
        // the only comparison made.
        return (byte)((byte)(*(int*)iterator == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0)
            != 0;
    }

    internal static unsafe void DeallocateResizeItems(
        std.ResizeItemAllocator* allocator, CResizeItem** _Ptr, uint count
        ) {
        // Releases the block at _Ptr with a single delete.
        delete((void*)_Ptr);
    }

    internal static unsafe CResizeItem** MoveResizeItems(
        std.ResizeItemVector* items, CResizeItem** _First, CResizeItem** _Last, CResizeItem** _Ptr
        ) {
        // The byte count is the number of whole pointers between _First and _Last times 4, so 3
        // pointers give 12 bytes. memmove handles overlapping ranges. The return value is _Ptr
        // advanced by those bytes, just past the last moved element.
        uint byteCount
            = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        return (CResizeItem**)((nint)memmove(_Ptr, _First, byteCount) + (int)byteCount);
    }

    internal static unsafe HINSTANCE__* GetResourceHandle() {
        return resourceInstanceHandle;
    }

    internal static unsafe void AfxSetResourceHandle(HINSTANCE__* hInstResource) {
        *(int*)((nint)AfxGetModuleState() + 12) = (int)hInstResource;
    }

    internal static unsafe CObject* CreateRichTextControl() {
        // Uses the same allocate-then-construct pattern as CreateQsNode, with a 124-byte block.
        CKRichText* memory = (CKRichText*)@new(124u);
        bool constructed = false;
        CKRichText* richText = null;
        try {
            if (memory != null) {
                richText = ConstructRichText(memory);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                ___CxxCallUnwindDelDtor(
                    (delegate* <void *, void>)(&FreeMemoryBlock),
                    memory
                    );
            }
        }
        return (CObject*)richText;
    }

    internal static unsafe CRuntimeClass* GetRichTextRuntimeClass2() { return GetRichTextThisClass(); }

    internal static unsafe int WideToMultiByte(
        sbyte* aBuf, int aLen, char* wBuf, int wLen
        ) {
        // Code page 0 is the system ANSI code page, and the two trailing zeros pass no default
        // char and no flag pointer. The result is the number of bytes written, 0 on failure, or
        // the needed size when aLen is 0. A wLen of -1 converts up to and including the
        // terminator.
        return WideCharToMultiByte(0u, 0u, wBuf, wLen, aBuf, aLen, 0, 0);
    }

    internal static unsafe void StreamOutText(
        CKRichText* richText, AtlNativeValue* pRes, int first, int len
        ) {
        // pRes text is written only when pRes is given. StreamOutRange over the same first and len
        // then always runs, with null as its second argument.
        if (pRes != null) {
            WriteResourceText(richText, pRes, first, len);
        }
        StreamOutRange(richText, null, first, len);
    }

    /// <summary>
    /// Stores the limit at offset 4 as given. ReplaceText treats 0 as no limit, and
    /// GetRemainingLength then returns uint.MaxValue.
    /// </summary>
    internal static unsafe void SetMaxLength(CKRichText* richText, uint ulMax) {
        *(int*)((nint)richText + 4) = (int)ulMax;
    }

    internal static unsafe uint GetRemainingLength(CKRichText* richText) {
        uint maxLength;
        // The current length is at offset 36 and the limit at offset 4. The result is
        // uint.MaxValue when the length has reached the limit, and also when the limit is 0.
        // Otherwise it is the gap, e.g. limit 100 and length 30 give 70.
        int length = *(int*)((nint)richText + 36);
        maxLength = (uint)(*(int*)((nint)richText + 4));
        if ((uint)length >= maxLength) {
            return uint.MaxValue;
        }
        return maxLength - (uint)length;
    }

    internal static unsafe void ReplaceText(
        CKRichText* richText, int first, int len, AtlNativeValue* str, CCharAttributes* pDef
        ) {
        uint maxLength = (uint)(*(int*)((nint)richText + 4));
        // Text is replaced only when the limit is 0 or the start position is at most the limit;
        // the check uses first, not the resulting length. With limit 100, first = 100 proceeds and
        // first = 101 does nothing. A negative first becomes a large uint and is skipped unless
        // the limit is 0.
        if (maxLength == 0u || maxLength >= (uint)first) {
            ReplaceText(
                richText,
                first,
                len,
                GetStringBuffer((AtlStringView*)str),
                GetStringLength((AtlStringView*)str),
                pDef
                );
        }
    }

    internal static unsafe void InsertValues(LongCurveBlock* block, int i, short* type, int nCount) {
        // The base inserts the values first, then the counters at 28 and 24 are updated. If they
        // were equal, both grow by nCount; otherwise only the one at 28 grows. For example, 24 =
        // 28 = 5 with nCount 3 gives 8 and 8, while 24 = 4 and 28 = 5 gives 4 and 8.
        InsertValuesBase((LongCurveBlockBase*)block, i, *type, nCount);
        int used;
        int count = *(int*)((nint)block + 28);
        used = *(int*)((nint)block + 24);
        if (count == used) {
            *(int*)((nint)block + 24) = used + nCount;
        }
        *(int*)((nint)block + 28) = count + nCount;
    }

    internal static unsafe void RemoveValues(LongCurveBlock* block, int i, int Count) {
        int count;
        // When the counter at 28 is 1, the block is emptied whatever i and Count say: the data at
        // offset 4 is freed and offsets 12, 8, 24 and 28 are zeroed.
        if (*(int*)((nint)block + 28) == 1) {
            uint data = (uint)(*(int*)((nint)block + 4));
            if (data != 0u) {
                FreeArrayData(data);
                *(int*)((nint)block + 4) = 0;
            }
            *(int*)((nint)block + 12) = 0;
            *(int*)((nint)block + 8) = 0;
            *(int*)((nint)block + 24) = 0;
            *(int*)((nint)block + 28) = 0;
        } else {
            // Otherwise the base removal runs first and throws on a bad range before any counter
            // changes. Both counters then drop by Count, unless the one at 28 is already 0.
            RemoveValuesBase((LongCurveBlockBase*)block, i, Count);
            count = *(int*)((nint)block + 28);
            if (count != 0) {
                *(int*)((nint)block + 28) = count - Count;
                *(int*)((nint)block + 24) = *(int*)((nint)block + 24) - Count;
            }
        }
    }

    internal static unsafe void InsertWordValues(WordBlock* block, int i, char* type, int nCount) {
        // Follows the same counter rule as InsertValues for 2-byte char values; the char is read
        // through a ushort pointer.
        InsertWordValuesBase((WordBlockBase*)block, i, (char)(*(ushort*)type), nCount);
        int used;
        int count = *(int*)((nint)block + 28);
        used = *(int*)((nint)block + 24);
        if (count == used) {
            *(int*)((nint)block + 24) = used + nCount;
        }
        *(int*)((nint)block + 28) = count + nCount;
    }

    internal static unsafe void RemoveWordValues(WordBlock* block, int i, int Count) {
        int count;
        // Follows the same rules as RemoveValues: a counter of 1 at offset 28 empties the block.
        // Otherwise RemoveWordValuesBase validates and shifts the data, and the counters drop by
        // Count.
        if (*(int*)((nint)block + 28) == 1) {
            uint data = (uint)(*(int*)((nint)block + 4));
            if (data != 0u) {
                FreeArrayData(data);
                *(int*)((nint)block + 4) = 0;
            }
            *(int*)((nint)block + 12) = 0;
            *(int*)((nint)block + 8) = 0;
            *(int*)((nint)block + 24) = 0;
            *(int*)((nint)block + 28) = 0;
        } else {
            RemoveWordValuesBase((WordBlockBase*)block, i, Count);
            count = *(int*)((nint)block + 28);
            if (count != 0) {
                *(int*)((nint)block + 28) = count - Count;
                *(int*)((nint)block + 24) = *(int*)((nint)block + 24) - Count;
            }
        }
    }

    internal static unsafe void RemoveValuesBase(LongCurveBlockBase* array, int nIndex, int nCount) {
        // end is nIndex + nCount. The checks end >= nIndex and end >= nCount catch an int overflow
        // of that sum, and end <= size (offset 8) keeps the range inside the array. Any failed
        // check falls through to AfxThrowInvalidArgException.
        int end = nIndex + nCount;
        if (nIndex >= 0 && nCount >= 0) {
            int data;
            uint byteCount;
            int moveCount;
            int size = *(int*)((nint)array + 8);
            if (end <= size
                && end >= nIndex
                && end >= nCount) {
                // The tail after the removed range is shifted down over it in 2-byte elements.
                // Example: size 10, index 2, count 3 gives end 5, so 5 elements (10 bytes) move
                // from 5 to 2 and the size becomes 7. The buffer itself is not reallocated.
                moveCount = size - end;
                if (moveCount != 0) {
                    byteCount = (uint)(moveCount * 2);
                    data = *(int*)((nint)array + 4);
                    SafeMemoryMove(
                        (short*)(nIndex * 2 + data),
                        byteCount,
                        (short*)(end * 2 + data),
                        byteCount
                        );
                }
                *(int*)((nint)array + 8) = *(int*)((nint)array + 8) - nCount;
                return;
            }
        }
        AfxThrowInvalidArgException();
    }

    internal static unsafe LongCurveBlock* AssignLongCurveBlock(LongCurveBlock* block, LongCurveBlock* from) {
        // The target's buffer is freed and its fields cleared before CopyShortArray sizes it to
        // the source. The ints at offsets 24, 28 and 20 are then copied across, so the counters
        // match the copied data.
        uint data = (uint)(*(int*)((nint)block + 4));
        if (data != 0u) {
            FreeArrayData(data);
            *(int*)((nint)block + 4) = 0;
        }
        *(int*)((nint)block + 12) = 0;
        *(int*)((nint)block + 8) = 0;
        *(int*)((nint)block + 24) = 0;
        *(int*)((nint)block + 28) = 0;
        CopyShortArray((LongCurveBlockBase*)block, (LongCurveBlockBase*)from);
        *(int*)((nint)block + 24) = *(int*)((nint)from + 24);
        *(int*)((nint)block + 28) = *(int*)((nint)from + 28);
        *(int*)((nint)block + 20) = *(int*)((nint)from + 20);
        return block;
    }

    internal static unsafe ArrowHead* AssignArrowHead(ArrowHead* arrow, ArrowHead* from) {
        // Follows the same clear-then-copy sequence as AssignLongCurveBlock, with 4-byte elements
        // through CopyDwordArray.
        uint data = (uint)(*(int*)((nint)arrow + 4));
        if (data != 0u) {
            FreeArrayData(data);
            *(int*)((nint)arrow + 4) = 0;
        }
        *(int*)((nint)arrow + 12) = 0;
        *(int*)((nint)arrow + 8) = 0;
        *(int*)((nint)arrow + 24) = 0;
        *(int*)((nint)arrow + 28) = 0;
        CopyDwordArray((ArrayBase*)arrow, (ArrayBase*)from);
        *(int*)((nint)arrow + 24) = *(int*)((nint)from + 24);
        *(int*)((nint)arrow + 28) = *(int*)((nint)from + 28);
        *(int*)((nint)arrow + 20) = *(int*)((nint)from + 20);
        return arrow;
    }

    internal static unsafe void RemoveWordValuesBase(WordBlockBase* array, int nIndex, int nCount) {
        // Applies the same overflow and range checks and tail shift as RemoveValuesBase, for
        // 2-byte word elements.
        int end = nIndex + nCount;
        if (nIndex >= 0 && nCount >= 0) {
            int data;
            uint byteCount;
            int moveCount;
            int size = *(int*)((nint)array + 8);
            if (end <= size
                && end >= nIndex
                && end >= nCount) {
                moveCount = size - end;
                if (moveCount != 0) {
                    byteCount = (uint)(moveCount * 2);
                    data = *(int*)((nint)array + 4);
                    SafeMemoryMove(
                        (short*)(nIndex * 2 + data),
                        byteCount,
                        (short*)(end * 2 + data),
                        byteCount
                        );
                }
                *(int*)((nint)array + 8) = *(int*)((nint)array + 8) - nCount;
                return;
            }
        }
        AfxThrowInvalidArgException();
    }

    internal static unsafe void SerializeWordArray(WordBlockBase* words, CArchive* ar) {
        // When bit 0 of the archive flags at offset 24 is clear, the count is written. When it is
        // set, the count is read and the array resized first. The buffer pointer at offset 4 is
        // read only after that resize, so elements are read into storage sized for the new count.
        if ((*(int*)((nint)ar + 24) & 1) == 0) {
            ArchiveWriteCount(ar, (uint)(*(int*)((nint)words + 8)));
        } else {
            uint count = ArchiveReadCount(ar);
            SetWordArraySize(words, (int)count, -1);
        }
        SerializeWordElements(ar, (char*)*(int*)((nint)words + 4), *(int*)((nint)words + 8));
    }

    internal static unsafe WordBlock* AssignWordBlock(WordBlock* block, WordBlock* from) {
        // Follows the same clear-then-copy sequence as AssignLongCurveBlock, using CopyWordArray.
        uint data = (uint)(*(int*)((nint)block + 4));
        if (data != 0u) {
            FreeArrayData(data);
            *(int*)((nint)block + 4) = 0;
        }
        *(int*)((nint)block + 12) = 0;
        *(int*)((nint)block + 8) = 0;
        *(int*)((nint)block + 24) = 0;
        *(int*)((nint)block + 28) = 0;
        CopyWordArray((WordBlockBase*)block, (WordBlockBase*)from);
        *(int*)((nint)block + 24) = *(int*)((nint)from + 24);
        *(int*)((nint)block + 28) = *(int*)((nint)from + 28);
        *(int*)((nint)block + 20) = *(int*)((nint)from + 20);
        return block;
    }

    internal static unsafe void OnWordBlockData(WordBlock* block, void* p, int n) {
    }

    internal static unsafe void SerializeWordBlock(WordBlock* block, CArchive* ar) {
        SerializeWordBlockBase(block, ar);
    }

    internal static unsafe void SerializeValueBlock(ValueBlockBase* block, CArchive* ar) { }

    internal static unsafe void CopyDwordArray(ArrayBase* target, ArrayBase* src) {
        // Copying an array onto itself is skipped. Otherwise the target is resized to the source
        // count and elements are copied one 4-byte int at a time. A count of 0 copies nothing, and
        // a null buffer on either side with a non-zero count throws.
        if ((nint)target != (nint)src) {
            SetDwordArraySize(target, *(int*)((nint)src + 8), -1);
            int* destination;
            int* source;
            int remaining = *(int*)((nint)src + 8);
            source = (int*)*(int*)((nint)src + 4);
            destination = (int*)*(int*)((nint)target + 4);
            if (remaining != 0) {
                if (destination == null || source == null) {
                    AfxThrowInvalidArgException();
                }
                do {
                    remaining = remaining - 1;
                    *destination = *source;
                    destination = (int*)((nint)destination + 4);
                    source = (int*)((nint)source + 4);
                } while (remaining != 0);
            }
        }
    }

    internal static unsafe void CopyShortArray(LongCurveBlockBase* target, LongCurveBlockBase* src) {
        // Works the same as CopyDwordArray with 2-byte elements.
        if ((nint)target != (nint)src) {
            SetShortArraySize(target, *(int*)((nint)src + 8), -1);
            ushort* destination;
            ushort* source;
            int remaining = *(int*)((nint)src + 8);
            source = (ushort*)*(int*)((nint)src + 4);
            destination = (ushort*)*(int*)((nint)target + 4);
            if (remaining != 0) {
                if (destination == null || source == null) {
                    AfxThrowInvalidArgException();
                }
                do {
                    remaining = remaining - 1;
                    *destination = *source;
                    destination = (ushort*)((nint)destination + 2);
                    source = (ushort*)((nint)source + 2);
                } while (remaining != 0);
            }
        }
    }

    internal static unsafe void CopyWordArray(WordBlockBase* target, WordBlockBase* src) {
        // Works the same as CopyDwordArray with 2-byte char elements.
        if ((nint)target != (nint)src) {
            SetWordArraySize(target, *(int*)((nint)src + 8), -1);
            char* destination;
            char* source;
            int remaining = *(int*)((nint)src + 8);
            source = (char*)*(int*)((nint)src + 4);
            destination = (char*)*(int*)((nint)target + 4);
            if (remaining != 0) {
                if (destination == null || source == null) {
                    AfxThrowInvalidArgException();
                }
                do {
                    remaining = remaining - 1;
                    *(ushort*)destination = *(ushort*)source;
                    destination = (char*)((nint)destination + 2);
                    source = (char*)((nint)source + 2);
                } while (remaining != 0);
            }
        }
    }

    internal static unsafe void SerializeWordElements(CArchive* ar, char* pElements, int nCount) {
        // A null buffer is accepted only when the count is 0.
        if (nCount != 0
            && pElements == null) {
            AfxThrowInvalidArgException();
        }
        uint readRemaining, writeRemaining, readChunk, writeChunk;
        char* readPosition;
        if ((*(int*)((nint)ar + 24) & 1) == 0) {
            writeRemaining = (uint)nCount;
            char* writePosition = pElements;
            if ((uint)nCount > 0u) {
                do {
                    // Data goes in chunks of at most 1073741823 chars, so the byte count chunk * 2
                    // stays below 2^31 and fits a uint. For example, 5 chars go as one 10-byte
                    // write.
                    if (writeRemaining < 1073741823u) {
                        writeChunk = writeRemaining;
                    } else {
                        writeChunk = 1073741823u;
                    }
                    ArchiveWrite(ar, writePosition, writeChunk * 2u);
                    writeRemaining = writeRemaining - writeChunk;
                    writePosition = (char*)((int)(writeChunk * 2u) + (nint)writePosition);
                } while (writeRemaining > 0u);
            }
        } else {
            readRemaining = (uint)nCount;
            readPosition = pElements;
            if ((uint)nCount > 0u) {
                do {
                    if (readRemaining < 1073741823u) {
                        readChunk = readRemaining;
                    } else {
                        readChunk = 1073741823u;
                    }
                    uint byteCount = readChunk * 2u;
                    // A read that returns fewer bytes than requested raises an archive exception
                    // with cause 3.
                    if (ArchiveRead(ar, readPosition, byteCount) != byteCount) {
                        AfxThrowArchiveException(3, 0);
                        return;
                    }
                    readRemaining = readRemaining - readChunk;
                    readPosition = (char*)((int)(readChunk * 2u) + (nint)readPosition);
                } while (readRemaining > 0u);
            }
        }
    }

    internal static unsafe int CountCharsFrom(CKRichText* richText, int start) {
        // Counts from start to the end of the text: with a length of 50 at offset 36 and start 20,
        // the three-argument overload receives 30.
        int length = *(int*)((nint)richText + 36);
        return CountCharsFrom(richText, start, length - start);
    }

    internal static unsafe void SerializeArchiveEntry(ArchiveEntry* entry, CArchive* ar) {
    }

    internal static unsafe void* DestroyFontTableEntry(CFontTableEntry* entry, uint flags) {
        // The string at offset 4 is always released, but the entry itself is deleted only when bit
        // 0 of flags is set. The entry pointer is returned in both cases.
        ReleaseString((AtlNativeValue*)((nint)entry + 4));
        if ((flags & 1u) != 0u) {
            delete(entry);
        }
        return entry;
    }

    internal static unsafe CCalroriaLayout* AssignCalroriaLayout(CCalroriaLayout* target, CCalroriaLayout* src) {
        // Self-assignment is skipped. The file type int at offset 4, the one GetLayoutFileType
        // returns, is copied. The target's handle gets a Clone of the source's managed layout, so
        // the two do not share the same CalroriaLayout instance.
        if ((nint)target != (nint)src) {
            *(int*)((nint)target + 4) = *(int*)((nint)src + 4);
            Telranix.CalroriaLayoutXml.CalroriaLayout layout = ResolveLayoutFromHandle((GcHandleRef*)src);
            GcHandleRefAssign((GcHandleRef*)target, layout.Clone());
        }
        return target;
    }

    internal static unsafe DOCFILETYPE GetLayoutFileType(CCalroriaLayout* layout) {
        return (DOCFILETYPE)(*(int*)((nint)layout + 4));
    }

    internal static int IsValidFileType(DOCFILETYPE nFileType) {
        // Accepts values 0 through 12 inclusive: 12 gives 1, while 13 and -1 give 0.
        if ((int)nFileType >= 0
            && (int)nFileType <= 12) {
            return 1;
        }
        return 0;
    }

    internal static unsafe void ReleaseCalroriaLayout() {
        // The GC handle is freed before the native object holding it is deleted. currentLayout is
        // then nulled, so a second call does nothing.
        if (!(0 == (nint)currentLayout)) {
            CCalroriaLayout* layout = currentLayout;
            GcHandleRefFree((GcHandleRef*)layout);
            delete(layout);
            currentLayout = null;
        }
    }

    internal static unsafe MSXML2.IXMLDOMNode* GetXmlNode(XmlNodePtr* pointer) {
        // A null interface pointer raises a COM error through _com_issue_error instead of being
        // returned.
        uint node = (uint)(*(int*)pointer);
        if (node == 0u) {
            _com_issue_error(-2147467261);
        }
        return (MSXML2.IXMLDOMNode*)node;
    }

    [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool XmlNodeIsSet(XmlNodePtr* pointer, int @null) {
        // A non-zero @null raises the same COM error as GetXmlNode. Otherwise the result is true
        // when a node pointer is held.
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }
        return (byte)((byte)(*(int*)pointer == 0 ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    internal static unsafe MSXML2.IXMLDOMNodeList* GetXmlNodeList(XmlNodeListPtr* pointer) {
        uint nodeList = (uint)(*(int*)pointer);
        if (nodeList == 0u) {
            _com_issue_error(-2147467261);
        }
        return (MSXML2.IXMLDOMNodeList*)nodeList;
    }

    internal static unsafe XmlDocumentPtr* CreateXmlDocument(
        XmlDocumentPtr* pointer, _GUID* clsid, IUnknown* pOuter, uint dwClsContext
        ) {
        *(int*)pointer = 0;
        int result;
        // The pointer was zeroed before this call, so it stays null if CreateXmlInstance fails.
        // Negative results raise a COM error, except -2147467262, which passes without raising;
        // success codes return normally.
        result = CreateXmlInstance(pointer, clsid, pOuter, dwClsContext);
        if (result < 0
            && result != -2147467262) {
            _com_issue_error(result);
        }
        return pointer;
    }

    internal static unsafe MSXML2.IXMLDOMDocument* GetXmlDocument(XmlDocumentPtr* pointer) {
        // Applies the same null check as GetXmlNode, then returns the document interface pointer.
        uint document = (uint)(*(int*)pointer);
        if (document == 0u) {
            _com_issue_error(-2147467261);
        }
        return (MSXML2.IXMLDOMDocument*)document;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Telranix.CalroriaLayoutXml.CalroriaLayout GetLayoutFromHandle(GcHandleRef* handleRef) {
        // The int stored at handleRef is turned back into a GCHandle and its target cast to
        // CalroriaLayout. A zero value makes the conversion throw, and a target of another type
        // makes the cast throw.
        nint handlePointer = new System.IntPtr(*(int*)handleRef);
        System.Runtime.InteropServices.GCHandle handle
            = (System.Runtime.InteropServices.GCHandle)handlePointer;
        return (Telranix.CalroriaLayoutXml.CalroriaLayout)handle.Target;
    }

    [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool XmlDocumentIsSet(int @null, XmlDocumentPtr* p) {
        if (@null != 0) {
            _com_issue_error(-2147467261);
        }
        return (byte)((byte)(*(int*)p == 0 ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    internal static unsafe _bstr_t* ConstructBstr(_bstr_t* bstr, char* s) {
        // The 12-byte block holds the wide string at offset 0, a second pointer at offset 4
        // cleared to 0, and a reference count at offset 8 starting at 1 for this holder. A null
        // SysAllocString result is an error only when s was non-null. When that error is raised
        // inside the try, the finally deletes the block; a failed block allocation raises after
        // bstr is set.
        _bstr_t.Data_t* memory = (_bstr_t.Data_t*)@new(12u);
        bool constructed = false;
        _bstr_t.Data_t* data = null;
        try {
            if (memory != null) {
                *(int*)((nint)memory + 4) = 0;
                *(int*)((nint)memory + 8) = 1;
                char* text = SysAllocString(s);
                *(int*)memory = (int)text;
                if (text == null
                    && s != null) {
                    _com_issue_error(-2147024882);
                }
                data = memory;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete(memory);
            }
        }
        *(int*)bstr = (int)data;
        if (data == null) {
            _com_issue_error(-2147024882);
        }
        return bstr;
    }

    internal static unsafe uint ReleaseBstrData(_bstr_t.Data_t* data) {
        uint wideText;
        uint narrowText;
        // The count at offset 8 is decremented atomically. Only the call that brings it to 0 frees
        // the wide string with SysFreeString, the buffer at offset 4, and the block. The new count
        // is returned, e.g. 2 becomes 1 and nothing is freed.
        uint references = (uint)InterlockedDecrement((int*)((nint)data + 8));
        if (references == 0u
            && data != null) {
            wideText = (uint)(*(int*)data);
            if (wideText != 0u) {
                SysFreeString((char*)wideText);
            }
            narrowText = (uint)(*(int*)((nint)data + 4));
            if (narrowText != 0u) {
                FreeArrayData(narrowText);
            }
            delete(data);
        }
        return references;
    }

    internal static unsafe void FreeBstr(_bstr_t* bstr) {
        // The holder is cleared after releasing its reference, so a second call does nothing.
        uint data = (uint)(*(int*)bstr);
        if (data != 0u) {
            ReleaseBstrData((_bstr_t.Data_t*)data);
            *(int*)bstr = 0;
        }
    }

    internal static unsafe int SetCurrentDirectory(char* lpPathName) {
        return SetCurrentDirectoryW(lpPathName);
    }

    internal static unsafe uint GetCurrentDirectory(
        uint nBufferLength,
        char* lpBuffer
        ) {
        // Returns the chars written without the terminator, the size needed including it when
        // nBufferLength is too small, or 0 on failure.
        return GetCurrentDirectoryW(nBufferLength, lpBuffer);
    }

    internal static unsafe CObject* CreateSaveAsHtmlDialog() {
        // Uses the same allocate-then-construct pattern as CreateQsNode, with a 508-byte block.
        CSaveAsHTMLDlg* memory = (CSaveAsHTMLDlg*)@new(508u);
        bool constructed = false;
        CSaveAsHTMLDlg* dialog = null;
        try {
            if (memory != null) {
                dialog = ConstructSaveAsHtmlDialog(memory);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                ___CxxCallUnwindDelDtor(
                    (delegate* <void *, void>)(&FreeMemoryBlock),
                    memory
                    );
            }
        }
        return (CObject*)dialog;
    }

    internal static unsafe CRuntimeClass* GetSaveAsHtmlRuntimeClass() { return GetDialogRuntimeClass(); }

    internal static unsafe void SaveAsHtmlDoDataExchange(CSaveAsHTMLDlg* dialog, CDataExchange* pDX) {
        // Control id 1 is bound to the member at offset 164 and id 14572 to the one at 280; id 1
        // is also the one CheckOkButton looks up.
        DDX_Control(pDX, 1, (CWnd*)((nint)dialog + 164));
        DDX_Control(pDX, 14572, (CWnd*)((nint)dialog + 280));
    }

    internal static unsafe AFX_MSGMAP* GetSaveAsHtmlMessageMap(CSaveAsHTMLDlg* dialog) {
        return SaveAsHtmlMessageMap();
    }

    internal static unsafe void SaveAsHtmlOnCancel(CSaveAsHTMLDlg* dialog) {
        // StoreHtmlOptions runs before the base cancel handling, so it runs even when the dialog
        // is cancelled.
        StoreHtmlOptions(dialog);
        DialogOnCancel((CDialog*)dialog);
    }

    internal static unsafe void CheckOkButton(CSaveAsHTMLDlg* dialog) {
        // If control id 1 is not found, ReportMissingControl is called with the byte at offset
        // 465; a found control needs no further action.
        CButton* button = (CButton*)GetDialogItem((CWnd*)dialog, 1);
        if (!(0 != (nint)button)) {
            ReportMissingControl(0, *(byte*)((nint)dialog + 465));
        }
    }

    internal static unsafe VectorIterator* InsertString(
        PointerVector* vector, VectorIterator* result, ConstVectorIterator _Where, AtlNativeValue* _Val
        ) {
        // InsertStringAt fills result, and the same pointer is returned so the call can be
        // chained.
        InsertStringAt(vector, result, _Where, _Val);
        return result;
    }

    internal static unsafe void ProgressDoDataExchange(
        CSaveAsHTMLProgress* progress, CDataExchange* pDX
        ) {
        // Exchanges the string at offset 148 with control 14574.
        DDX_Text(pDX, 14574, (AtlNativeValue*)((nint)progress + 148));
    }

    internal static unsafe void SaveAsPdfDoDataExchange(CSaveAsPDF* dialog, CDataExchange* pDX) {
        // Binds three controls to the members at offsets 148, 380 and 496.
        DDX_Control(pDX, 14671, (CWnd*)((nint)dialog + 148));
        DDX_Control(pDX, 14939, (CWnd*)((nint)dialog + 380));
        DDX_Control(pDX, 14697, (CWnd*)((nint)dialog + 496));
    }

    internal static unsafe AFX_MSGMAP* GetSaveAsPdfMessageMap(CSaveAsPDF* dialog) {
        return SaveAsPdfMessageMap();
    }

    internal static unsafe Gdiplus.Status UnlockBits(
        Gdiplus.Bitmap* bitmap, Gdiplus.BitmapData* lockedBitmapData
        ) {
        Gdiplus.Status result;
        // The native bitmap handle is read from offset 4. A failing status is also saved at offset
        // 8, while Ok leaves that field as it was, so an earlier error stays recorded.
        Gdiplus.Status status
            = GdipBitmapUnlockBits(*(int*)((nint)bitmap + 4), lockedBitmapData);
        if (status != Gdiplus.Status.Ok) {
            *(int*)((nint)bitmap + 8) = (int)status;
            result = status;
        } else {
            result = Gdiplus.Status.Ok;
        }
        return result;
    }

    internal static unsafe Gdiplus.Status LockBits(
        Gdiplus.Bitmap* bitmap,
        Gdiplus.Rect* rect,
        uint flags,
        int format,
        Gdiplus.BitmapData* lockedBitmapData
        ) {
        Gdiplus.Status result;
        // Uses the same status handling as UnlockBits: only a failure overwrites offset 8.
        Gdiplus.Status status = GdipBitmapLockBits(
            *(int*)((nint)bitmap + 4), rect, flags, format, lockedBitmapData
            );
        if (status != Gdiplus.Status.Ok) {
            *(int*)((nint)bitmap + 8) = (int)status;
            result = status;
        } else {
            result = Gdiplus.Status.Ok;
        }
        return result;
    }

    internal static unsafe Gdiplus.Status RotateFlip(
        Gdiplus.Image* image, Gdiplus.RotateFlipType rotateFlipType
        ) {
        Gdiplus.Status result;
        // Uses the same status handling for the image: the handle at offset 4, and a failure saved
        // at offset 8.
        Gdiplus.Status status
            = GdipImageRotateFlip(*(int*)((nint)image + 4), rotateFlipType);
        if (status != Gdiplus.Status.Ok) {
            *(int*)((nint)image + 8) = (int)status;
            result = status;
        } else {
            result = Gdiplus.Status.Ok;
        }
        return result;
    }

    internal static unsafe CRuntimeClass* GetScrapTabRuntimeClass() { return GetScrapTabThisClass(); }

    internal static unsafe CScrapTabWnd* GetScrapTabWindowSingleton() {
        // The window is built on the first call and kept in scrapTabWindowInstance. If @new
        // returns null the field stays null and the next call tries again. If construction throws,
        // the block is freed and the field is left unchanged.
        if (!(0 != (nint)scrapTabWindowInstance)) {
            CScrapTabWnd* memory = (CScrapTabWnd*)@new(872u);
            bool constructed = false;
            CScrapTabWnd* window = null;
            try {
                if (memory != null) {
                    window = ConstructScrapTabWnd(memory);
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    ___CxxCallUnwindDelDtor(
                        (delegate* <void *, void>)(&FreeMemoryBlock),
                        memory
                        );
                }
            }
            scrapTabWindowInstance = window;
        }
        return scrapTabWindowInstance;
    }

    internal static unsafe AFX_MSGMAP* GetScrapTabMessageMap(CScrapTabWnd* window) {
        return ScrapTabMessageMap();
    }

    internal static unsafe void ScrapTabReleaseResource(CScrapTabWnd* window) {
        // Releases the holder pointer stored at offset 856 of the window.
        ReleaseHandle(*(ATL.BstrHolder**)((nint)window + 856));
    }

    internal static unsafe void SelImgDevOnOK(CSelImgDevDlg* dialog) {
        // The selection index goes to offset 152 only when list control 14719 is found, and
        // LB_GETCURSEL yields -1 when nothing is selected. Without the control, offset 152 keeps
        // its old value. The base OK handling runs afterwards in both cases.
        CListBox* listBox = (CListBox*)GetDialogItem((CWnd*)dialog, 14719);
        if (listBox != null) {
            HWND__* listWindow = (HWND__*)*(int*)((nint)listBox + 32);
            *(int*)((nint)dialog + 152) = SendMessageW(listWindow, NativeCodes.LB_GETCURSEL, 0u, 0);
        }
        DialogOnOK((CDialog*)dialog);
    }
}
