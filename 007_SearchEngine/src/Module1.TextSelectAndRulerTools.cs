/*
 * Gives editing tools their per-type behaviour over raw objects addressed by byte offsets. It
 * covers factory routines that allocate and construct tools, bounds-checked accessors and archive
 * serializers for handle and outline arrays, and mouse, key, update and cursor handlers for the
 * line, node, place, shape, rotate, ruler, select, text and zoom tools. Handlers mostly dispatch
 * on a state word at offset 44 of the tool or on a cursor-state word at offset 4, falling back to
 * shared routines such as ahjq, HandleToolMouseDown, FinishDrag and ContinueDrag. Array
 * serializers write or read the element count first and only then move the element bytes through a
 * chunked transfer routine. Several handlers share the document word at offset 464 from wkv() and
 * the view from wkw(); the text tool keeps its selection anchor and end at offsets 132 and 136 in
 * step with the caret.
 */
using System;
internal partial class Module1 {
    /// <summary>
    /// Releases the target's buffer at offset 4 through amfi and zeroes the words at 8, 12, 24 and
    /// 28, so ahpu starts from an empty, unallocated target. ahpu then copies from source, after
    /// which the words at 24, 28 and 20 are copied across one by one. Returns target so calls can
    /// be chained.
    /// </summary>
    internal unsafe static ListHolder* AssignArrayFrom(ListHolder* target, ListHolder* source) {
        uint data;
        data = (uint)(*(int*)((nint)target + 4));
        // Zero means no buffer is held, so amfi runs only for a real allocation, and the pointer
        // is cleared afterwards so a later reset sees zero and skips the free.
        if (data != 0)
        {
            amfi(data);
            *(int*)((nint)target + 4) = 0;
        }
        *(int*)((nint)target + 12) = 0;
        *(int*)((nint)target + 8) = 0;
        *(int*)((nint)target + 24) = 0;
        *(int*)((nint)target + 28) = 0;
        // The words at 24 and 28 were zeroed above and are restored from source only after ahpu
        // returns, so ahpu sees them as zero during its copy.
        ahpu((ObjectArrayBase*)target, (ObjectArrayBase*)source);
        *(int*)((nint)target + 24) = *(int*)((nint)source + 24);
        *(int*)((nint)target + 28) = *(int*)((nint)source + 28);
        *(int*)((nint)target + 20) = *(int*)((nint)source + 20);
        return target;
    }
    /// <summary>
    /// Returns the address of element nIndex in a block of 24-byte records whose base pointer is at
    /// offset 4 and whose count is at offset 8; index 3 gives base + 72. An index below 0, or at or
    /// past the count, goes to AfxThrowInvalidArgException, and the null after it is reached only
    /// if that call returns.
    /// </summary>
    internal unsafe static CFreehandMt.HandleInfo* GetFreehandHandleAt(FreehandHandleList* list, int nIndex) {
        if (nIndex >= 0 && nIndex < *(int*)((nint)list + 8))
        {
            return (CFreehandMt.HandleInfo*)(nint)(nIndex * 24 + *(int*)((nint)list + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }
    /// <summary>
    /// Same bounds check and 24-byte stride as GetFreehandHandleAt, so both return the same address
    /// for a given index.
    /// </summary>
    internal unsafe static CFreehandMt.HandleInfo* GetFreehandHandlePtr(FreehandHandleList* list, int nIndex) {
        if (nIndex >= 0 && nIndex < *(int*)((nint)list + 8))
        {
            return (CFreehandMt.HandleInfo*)(nint)(nIndex * 24 + *(int*)((nint)list + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }
    /// <summary>
    /// The low bit of the archive word at offset 24 picks the direction. When it is clear, the
    /// count at offset 8 is written with amku. When it is set, a count is read with amkv and given
    /// to ahpv before any element bytes move.
    /// </summary>
    internal unsafe static void SerializeFreehandHandles(FreehandHandleList* list, CArchive* archive) {
        uint count;
        if ((*(int*)((nint)archive + 24) & 1) == 0)
        {
            amku(archive, (uint)(*(int*)((nint)list + 8)));
        }
        else
        {
            count = amkv(archive);
            // ahpv receives the read count before the transfer. The transfer then takes both its
            // buffer and its count from the list at offsets 4 and 8, so whatever ahpv leaves there
            // decides how many bytes are read.
            ahpv(list, (int)count, -1);
        }
        // The buffer pointer and count are read only now, after the load branch may have changed
        // them.
        TransferFreehandHandles(archive, (CFreehandMt.HandleInfo*)(nint)(*(int*)((nint)list + 4)), *(int*)((nint)list + 8));
    }
    internal unsafe static void SkipFreehandRaw(FreehandBuffer* buffer, void* p, int n) {
    }
    internal unsafe static void SerializeFreehandContents(FreehandBuffer* buffer, CArchive* ar) {
        ahpx(buffer, ar);
    }
    /// <summary>
    /// Streams nCount 24-byte records as raw bytes, in chunks of at most 89478485 records. That
    /// limit keeps chunk * 24 at or below 2147483640, inside the int range that the cursor advance
    /// casts to. A null buffer with a nonzero count goes to AfxThrowInvalidArgException, and a
    /// count of zero moves nothing.
    /// </summary>
    internal unsafe static void TransferFreehandHandles(CArchive* ar, CFreehandMt.HandleInfo* pElements, int nCount) {
        uint remaining, chunk, bytes;
        CFreehandMt.HandleInfo* cursor;
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        remaining = (uint)(nCount);
        cursor = pElements;
        // Low bit clear: every chunk is handed to amkw with no result check. Low bit set: the
        // branch below reads through amkx and checks each result.
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            if ((uint)(nCount) > 0)
            {
                do
                {
                    // Example: 100000000 records give a first chunk of 89478485 (2147483640 bytes)
                    // and a second of 10521515, after which remaining is zero and the loop ends.
                    if (remaining < 89478485)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 89478485;
                    }
                    bytes = chunk * 24;
                    amkw(ar, (void*)cursor, bytes);
                    remaining = remaining - chunk;
                    // Advances by the bytes just moved, so the next chunk starts right after them.
                    cursor = (CFreehandMt.HandleInfo*)((int)(bytes) + (nint)cursor);
                } while (remaining > 0);
            }
        }
        else
        {
            if ((uint)(nCount) > 0)
            {
                do
                {
                    if (remaining < 89478485)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 89478485;
                    }
                    bytes = chunk * 24;
                    // amkx returns the number of bytes it delivered. Anything short of the chunk
                    // size ends the load with AfxThrowArchiveException(3, 0), and chunks read
                    // before that stay filled in.
                    if (amkx(ar, (void*)cursor, bytes) != bytes)
                    {
                        AfxThrowArchiveException(3, 0);
                        return;
                    }
                    remaining = remaining - chunk;
                    cursor = (CFreehandMt.HandleInfo*)((int)(bytes) + (nint)cursor);
                } while (remaining > 0);
            }
        }
    }
    /// <summary>
    /// Allocates 164 bytes and hands them to ahqe; a null allocation yields null without calling
    /// it. If ahqe throws, constructed is still false, and the finally block frees the block
    /// through ___CxxCallUnwindDelDtor with FreeMemoryBlock, so a failed construction does not leak
    /// it. On success the memory belongs to the returned object.
    /// </summary>
    internal unsafe static CObject* CreateLineObject() {
        CLineMt* memory = (CLineMt*)@new(164);
        bool constructed = false;
        CLineMt* result;
        try
        {
            if (memory != null)
            {
                result = ahqe(memory);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory);
            }
        }
        return (CObject*)result;
    }
    internal unsafe static CRuntimeClass* GetFreehandRuntimeClass2() {
        return ahif();
    }
    /// <summary>
    /// Returns the tool to state 0 and clears the word at offset 124, the same word OnLineUpdate
    /// clears on a zero or 4-bit hint.
    /// </summary>
    internal unsafe static void ResetLineState(CLineMt* tool) {
        SetToolState((CBaseMt*)tool, 0);
        *(int*)((nint)tool + 124) = 0;
    }
    internal unsafe static int IsLineSupported(CLineMt* tool) {
        return 1;
    }
    /// <summary>
    /// A hint of 0, or one with the 4 bit set, clears offset 124 and sets offset 116 to -1. For
    /// example lHint 6 qualifies (6 &amp; 4 = 4), while lHint 3 leaves both words untouched.
    /// </summary>
    internal unsafe static void OnLineUpdate(CLineMt* tool, CView* pSender, int lHint, CObject* pHint) {
        if (lHint == 0 || (lHint & 4) != 0)
        {
            *(int*)((nint)tool + 124) = 0;
            *(int*)((nint)tool + 116) = -1;
        }
    }
    /// <summary>
    /// Calls ResetConstraint only while the word at offset 128 is -1; any other value leaves the
    /// constraint manager as it is.
    /// </summary>
    internal unsafe static void EnsureLineRecomputed(CLineMt* tool) {
        if (*(int*)((nint)tool + 128) == -1)
        {
            ResetConstraint(GetConstraintManager((CBaseMt*)tool));
        }
    }
    /// <summary>
    /// Reads the count from offset 28 of the buffer, not from offset 8 as the list accessors do.
    /// </summary>
    internal unsafe static int GetLineHandleCount(LineBuffer* buffer) {
        return *(int*)((nint)buffer + 28);
    }
    /// <summary>
    /// Same layout as the freehand accessors: 24-byte records, base at offset 4, count at offset 8,
    /// and an out-of-range index sent to AfxThrowInvalidArgException.
    /// </summary>
    internal unsafe static CLineMt.HandleInfo* GetLineHandleAt(LineHandleList* list, int nIndex) {
        if (nIndex >= 0 && nIndex < *(int*)((nint)list + 8))
        {
            return (CLineMt.HandleInfo*)(nint)(nIndex * 24 + *(int*)((nint)list + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }
    internal unsafe static CLineMt.HandleInfo* GetLineHandlePtr(LineHandleList* list, int nIndex) {
        if (nIndex >= 0 && nIndex < *(int*)((nint)list + 8))
        {
            return (CLineMt.HandleInfo*)(nint)(nIndex * 24 + *(int*)((nint)list + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }
    /// <summary>
    /// Mirrors SerializeFreehandHandles for line handles. ahrk takes the read count before
    /// TransferLineHandles uses the list's buffer and count.
    /// </summary>
    internal unsafe static void SerializeLineHandles(LineHandleList* list, CArchive* archive) {
        uint count;
        if ((*(int*)((nint)archive + 24) & 1) == 0)
        {
            amku(archive, (uint)(*(int*)((nint)list + 8)));
        }
        else
        {
            count = amkv(archive);
            ahrk(list, (int)count, -1);
        }
        TransferLineHandles(archive, (CLineMt.HandleInfo*)(nint)(*(int*)((nint)list + 4)), *(int*)((nint)list + 8));
    }
    internal unsafe static void SkipLineRaw(LineBuffer* buffer, void* p, int n) {
    }
    internal unsafe static void SerializeLineContents(LineBuffer* buffer, CArchive* ar) {
        ahrm(buffer, ar);
    }
    /// <summary>
    /// Same chunked raw transfer as TransferFreehandHandles. It moves at most 89478485 records of
    /// 24 bytes per call to amkw or amkx, and a short read ends in AfxThrowArchiveException(3, 0).
    /// </summary>
    internal unsafe static void TransferLineHandles(CArchive* ar, CLineMt.HandleInfo* pElements, int nCount) {
        uint remaining, chunk, bytes;
        CLineMt.HandleInfo* cursor;
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        remaining = (uint)(nCount);
        cursor = pElements;
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            if ((uint)(nCount) > 0)
            {
                do
                {
                    if (remaining < 89478485)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 89478485;
                    }
                    bytes = chunk * 24;
                    amkw(ar, (void*)cursor, bytes);
                    remaining = remaining - chunk;
                    cursor = (CLineMt.HandleInfo*)((int)(bytes) + (nint)cursor);
                } while (remaining > 0);
            }
        }
        else
        {
            if ((uint)(nCount) > 0)
            {
                do
                {
                    if (remaining < 89478485)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 89478485;
                    }
                    bytes = chunk * 24;
                    if (amkx(ar, (void*)cursor, bytes) != bytes)
                    {
                        AfxThrowArchiveException(3, 0);
                        return;
                    }
                    remaining = remaining - chunk;
                    cursor = (CLineMt.HandleInfo*)((int)(bytes) + (nint)cursor);
                } while (remaining > 0);
            }
        }
    }
    internal unsafe static CRuntimeClass* GetLineRuntimeClass() {
        return ahif();
    }
    internal unsafe static int CanAcceptNodeObject(CNodeMt* tool, CBaseDo* pObj) {
        return 0;
    }
    /// <summary>
    /// Opposite test to OnLineUpdate: only a nonzero hint without the 4 bit reaches OnBaseUpdate. A
    /// hint of 0, or one with that bit set, instead sends command 46030 to the parent through the
    /// view from wkw(). For example lHint 2 goes to OnBaseUpdate, and lHint 4 sends the command.
    /// </summary>
    internal unsafe static void OnNodeUpdate(CNodeMt* tool, CView* pSender, int lHint, CObject* pHint) {
        if (lHint != 0 && (lHint & 4) == 0)
        {
            OnBaseUpdate((CBaseMt*)tool, pSender, lHint, pHint);
        }
        else
        {
            SendCommandToParent(wkw(), 46030);
        }
    }
    /// <summary>
    /// Cursor states 0 and 5 load cursor resource 14202 through AfxFindResourceHandle and return 1;
    /// every other state defers to ahiy.
    /// </summary>
    internal unsafe static int GetNodeCursor(CNodeMt* tool, HICON__** pCursor) {
        switch (*(int*)((nint)tool + 4))
        {
            case 0:
            case 5:
                AfxGetModuleState();
                *(int*)pCursor = (int)LoadCursorW(AfxFindResourceHandle(14202, 12), 14202);
                return 1;
            default:
                return ahiy((CBaseMt*)tool, pCursor);
        }
    }
    /// <summary>
    /// Same allocate, construct and unwind pattern as CreateLineObject, here with 140 bytes and
    /// ahsg.
    /// </summary>
    internal unsafe static CObject* CreatePlaceObject() {
        CPlaceMt* memory = (CPlaceMt*)@new(140);
        bool constructed = false;
        CPlaceMt* result;
        try
        {
            if (memory != null)
            {
                result = ahsg(memory);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory);
            }
        }
        return (CObject*)result;
    }
    internal unsafe static CRuntimeClass* GetPlaceRuntimeClass() {
        return ahif();
    }
    /// <summary>
    /// The unsigned compare (state - 1) &lt;= 1 accepts only states 1 and 2: state 0 wraps to
    /// 0xFFFFFFFF and fails, and state 3 gives 2 and fails. Those two states load cursor resource
    /// 14232; the others defer to ahiy.
    /// </summary>
    internal unsafe static int GetPlaceCursor(CPlaceMt* tool, HICON__** pCursor) {
        if ((uint)(*(int*)((nint)tool + 4) - 1) <= 1)
        {
            AfxGetModuleState();
            *(int*)pCursor = (int)LoadCursorW(AfxFindResourceHandle(14232, 12), 14232);
            return 1;
        }
        return ahiy((CBaseMt*)tool, pCursor);
    }
    internal unsafe static void OnPlaceLeftButtonDown(CPlaceMt* tool, uint nFlags, CPoint point) {
        // Both tests must pass before the press reaches HandleToolMouseDown. Because of the &&
        // order, CheckSpreadEditable is not called at all when offset 96 is zero.
        if (*(int*)((nint)tool + 96) != 0 && CheckSpreadEditable(wkw(), point) != 0)
        {
            HandleToolMouseDown((CBaseMt*)tool, nFlags, point);
        }
    }
    /// <summary>
    /// Same allocate, construct and unwind pattern with 140 bytes and ahtc.
    /// </summary>
    internal unsafe static CObject* CreateQShapeObject() {
        CQShapeMt* memory = (CQShapeMt*)@new(140);
        bool constructed = false;
        CQShapeMt* result;
        try
        {
            if (memory != null)
            {
                result = ahtc(memory);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory);
            }
        }
        return (CObject*)result;
    }
    internal unsafe static CRuntimeClass* GetQShapeRuntimeClass() {
        return ahif();
    }
    internal unsafe static int IsQShapeEnabled(CQShapeMt* tool) {
        return 1;
    }
    /// <summary>
    /// Same state 1–2 test as GetPlaceCursor, with cursor resource 14240.
    /// </summary>
    internal unsafe static int GetQShapeCursor(CQShapeMt* tool, HICON__** pCursor) {
        if ((uint)(*(int*)((nint)tool + 4) - 1) <= 1)
        {
            AfxGetModuleState();
            *(int*)pCursor = (int)LoadCursorW(AfxFindResourceHandle(14240, 12), 14240);
            return 1;
        }
        return ahiy((CBaseMt*)tool, pCursor);
    }
    internal unsafe static void OnQShapeLeftButtonDown(CQShapeMt* tool, uint nFlags, CPoint point) {
        // Unlike the place tool there is no offset-96 check; CheckSpreadEditable on the point
        // alone decides.
        if (CheckSpreadEditable(wkw(), point) != 0)
        {
            HandleToolMouseDown((CBaseMt*)tool, nFlags, point);
        }
    }
    internal unsafe static void InvalidateQShape(CQShapeMt* tool) {
        ResetConstraint(GetConstraintManager((CBaseMt*)tool));
    }
    /// <summary>
    /// Same allocate, construct and unwind pattern with 320 bytes and ahty.
    /// </summary>
    internal unsafe static CObject* CreateRotateObject() {
        CRotateMt* memory = (CRotateMt*)@new(320);
        bool constructed = false;
        CRotateMt* result;
        try
        {
            if (memory != null)
            {
                result = ahty(memory);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory);
            }
        }
        return (CObject*)result;
    }
    internal unsafe static CRuntimeClass* GetRotateRuntimeClass() {
        return ahif();
    }
    /// <summary>
    /// OnBaseUpdate runs first for every hint. Only afterwards does a hint with the 4 bit clear the
    /// 16-bit word at offset 312.
    /// </summary>
    internal unsafe static void OnRotateUpdate(CRotateMt* tool, CView* pSender, int lHint, CObject* pHint) {
        OnBaseUpdate((CBaseMt*)tool, pSender, lHint, pHint);
        if ((lHint & 4) != 0)
        {
            *(short*)((nint)tool + 312) = 0;
        }
    }
    /// <summary>
    /// When ackj reports nonzero for the document word at offset 464, the press goes straight to
    /// ahjq and offset 96 is left unchanged. Otherwise ahut maps the point to an Rmt_Handle, which
    /// is stored at offset 96 before the branch so later calls can see it. A handle of -1 also goes
    /// to ahjq; any other value moves the tool to state 6 and calls wzl(view, 3).
    /// </summary>
    internal unsafe static void OnRotateLeftButtonDown(CRotateMt* tool, uint nFlags, CPoint point) {
        Rmt_Handle handle;
        if (ackj(*(int*)((nint)wkv() + 464)) != 0)
        {
            ahjq((CBaseMt*)tool, nFlags, point);
            return;
        }
        handle = ahut(tool, point);
        *(int*)((nint)tool + 96) = (int)handle;
        if (handle == (Rmt_Handle)(-1))
        {
            ahjq((CBaseMt*)tool, nFlags, point);
        }
        else
        {
            SetToolState((CBaseMt*)tool, 6);
            wzl(wkw(), 3);
        }
    }
    /// <summary>
    /// Dispatches on the tool state at offset 44: states 13, 14 and 15 go to ahuo, ahuq and ahus
    /// respectively, and every other state goes to FinishDrag.
    /// </summary>
    internal unsafe static void HandleRotateCommand(CRotateMt* tool, uint flags) {
        switch (*(int*)((nint)tool + 44))
        {
            case 13:
                ahuo(tool, flags);
                break;
            case 14:
                ahuq(tool, flags);
                break;
            case 15:
                ahus(tool, flags);
                break;
            default:
                FinishDrag((CBaseMt*)tool, flags);
                break;
        }
    }
    /// <summary>
    /// Companion dispatch on the same state. States 13 and 14 call ahup and ahur. State 15 passes
    /// the document word at offset 464 and the point stored at offset 304 of the tool to ackr. All
    /// other states fall to ContinueDrag.
    /// </summary>
    internal unsafe static void HandleRotateAltCommand(CRotateMt* tool, uint flags) {
        switch (*(int*)((nint)tool + 44))
        {
            case 13:
                ahup(tool, flags);
                break;
            case 14:
                ahur(tool, flags);
                break;
            case 15:
                ackr(*(int*)((nint)wkv() + 464), *(CPoint*)((nint)tool + 304));
                break;
            default:
                ContinueDrag((CBaseMt*)tool, flags);
                break;
        }
    }
    internal unsafe static int GetOutlineCount(OutlineArray* outlines) {
        return *(int*)((nint)outlines + 8);
    }
    /// <summary>
    /// Elements are 4-byte pointers, so index 2 yields base + 8. The return value is the slot's
    /// address, which lets callers replace the stored pointer in place.
    /// </summary>
    internal unsafe static COutline** GetOutlineAt(OutlineArray* outlines, int nIndex) {
        if (nIndex >= 0 && nIndex < *(int*)((nint)outlines + 8))
        {
            return (COutline**)(nint)(nIndex * 4 + *(int*)((nint)outlines + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }
    /// <summary>
    /// Same count-then-body order as the handle serializers, with ahvc taking the read count.
    /// </summary>
    internal unsafe static void SerializeOutlines(OutlineArray* outlines, CArchive* archive) {
        uint count;
        if ((*(int*)((nint)archive + 24) & 1) == 0)
        {
            amku(archive, (uint)(*(int*)((nint)outlines + 8)));
        }
        else
        {
            count = amkv(archive);
            ahvc(outlines, (int)count, -1);
        }
        TransferOutlineArray(archive, (COutline**)(nint)(*(int*)((nint)outlines + 4)), *(int*)((nint)outlines + 8));
    }
    /// <summary>
    /// The chunk limit of 536870911 keeps chunk * 4 at or below 2147483644, inside int range for
    /// the cursor cast, and a short read throws AfxThrowArchiveException(3, 0). Only the pointer
    /// values themselves are moved, not the objects they point to.
    /// </summary>
    internal unsafe static void TransferOutlineArray(CArchive* ar, COutline** pElements, int nCount) {
        uint remaining, chunk, bytes;
        COutline** cursor;
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        remaining = (uint)(nCount);
        cursor = pElements;
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            if ((uint)(nCount) > 0)
            {
                do
                {
                    if (remaining < 536870911)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 536870911;
                    }
                    amkw(ar, (void*)cursor, chunk * 4);
                    remaining = remaining - chunk;
                    cursor = (COutline**)((int)(chunk * 4) + (nint)cursor);
                } while (remaining > 0);
            }
        }
        else
        {
            if ((uint)(nCount) > 0)
            {
                do
                {
                    if (remaining < 536870911)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 536870911;
                    }
                    bytes = chunk * 4;
                    if (amkx(ar, (void*)cursor, bytes) != bytes)
                    {
                        AfxThrowArchiveException(3, 0);
                        return;
                    }
                    remaining = remaining - chunk;
                    cursor = (COutline**)((int)(chunk * 4) + (nint)cursor);
                } while (remaining > 0);
            }
        }
    }
    internal unsafe static AFX_MSGMAP* GetRulerMessageMap(CRulerMt* tool) {
        return ahvg();
    }
    /// <summary>
    /// Same allocate, construct and unwind pattern with 136 bytes and ahvl.
    /// </summary>
    internal unsafe static CObject* CreateRulerObject() {
        CRulerMt* memory = (CRulerMt*)@new(136);
        bool constructed = false;
        CRulerMt* result;
        try
        {
            if (memory != null)
            {
                result = ahvl(memory);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory);
            }
        }
        return (CObject*)result;
    }
    internal unsafe static CRuntimeClass* GetRulerRuntimeClass() {
        return ahif();
    }
    internal unsafe static void OnRulerLeftButtonDown(CRulerMt* tool, uint nFlags, CPoint point) {
        ahjq((CBaseMt*)tool, nFlags, point);
    }
    /// <summary>
    /// The ruler forwards its button release, not its press, to HandleToolMouseDown; the press goes
    /// to ahjq.
    /// </summary>
    internal unsafe static void OnRulerLeftButtonUp(CRulerMt* tool, uint nFlags, CPoint point) {
        HandleToolMouseDown((CBaseMt*)tool, nFlags, point);
    }
    /// <summary>
    /// The unsigned test (state - 12) &lt;= 2 accepts only states 12, 13 and 14, which send command
    /// 16098 to the parent. Any other state, including 11 (which wraps to a large value), goes to
    /// OnBaseMouseMove.
    /// </summary>
    internal unsafe static void ResetRulerState(CRulerMt* tool) {
        if ((uint)(*(int*)((nint)tool + 44) - 12) <= 2)
        {
            SendCommandToParent(wkw(), 16098);
        }
        else
        {
            OnBaseMouseMove((CBaseMt*)tool);
        }
    }
    internal unsafe static void ShowRulerLeft(CRulerMt* tool) {
        // The left and right variants differ only in the second argument to ahwa, 0 or 1; both
        // pass 12 as the third.
        ahwa(tool, 0, 12);
    }
    internal unsafe static void ShowRulerRight(CRulerMt* tool) {
        ahwa(tool, 1, 12);
    }
    internal unsafe static void ShowRulerIfEnabled(CRulerMt* tool) {
        // Passes 14 to ahwa only when GetLabelWidth(abmm()) returns 0; any other width leaves the
        // call out.
        if (GetLabelWidth(abmm()) == 0)
        {
            ahwa(tool, 0, 14);
        }
    }
    /// <summary>
    /// When the word at offset 28 is exactly 1, the whole array is released regardless of i and
    /// Count: the buffer at offset 4 goes to amfi and offsets 8, 12, 24 and 28 are zeroed.
    /// Otherwise the range is removed and, if offset 28 is nonzero, both offset 28 and offset 24
    /// drop by Count. For example, 28 = 5 and 24 = 7 with Count 2 leave 3 and 5.
    /// </summary>
    internal unsafe static void RemoveItems(ArrowHead* items, int i, int Count) {
        int marked;
        if (*(int*)((nint)items + 28) == 1)
        {
            uint data;
            data = (uint)(*(int*)((nint)items + 4));
            if (data != 0)
            {
                amfi(data);
                *(int*)((nint)items + 4) = 0;
            }
            *(int*)((nint)items + 12) = 0;
            *(int*)((nint)items + 8) = 0;
            *(int*)((nint)items + 24) = 0;
            *(int*)((nint)items + 28) = 0;
            return;
        }
        // Bounds failures throw from inside this call, before the counters below are touched.
        RemoveArrayRange((ArrayBase*)items, i, Count);
        marked = *(int*)((nint)items + 28);
        if (marked != 0)
        {
            *(int*)((nint)items + 28) = marked - Count;
            *(int*)((nint)items + 24) = *(int*)((nint)items + 24) - Count;
        }
    }
    /// <summary>
    /// Removes nCount 4-byte elements at nIndex by sliding the tail down and shrinking the count at
    /// offset 8; the buffer itself is not reallocated. Example: size 5, nIndex 1, nCount 2 gives
    /// end 3 and tail 2, so 8 bytes move from element 3 to element 1 and the size becomes 3.
    /// </summary>
    internal unsafe static void RemoveArrayRange(ArrayBase* array, int nIndex, int nCount) {
        int end;
        uint bytes;
        int data;
        int tail;
        int size;
        end = nIndex + nCount;
        if (nIndex >= 0 && nCount >= 0)
        {
            size = *(int*)((nint)array + 8);
            // The checks end >= nIndex and end >= nCount catch a sum that wrapped past
            // int.MaxValue, since a wrapped end is negative and smaller than both. The check end
            // <= size keeps the range inside the array.
            if (end <= size && end >= nIndex && end >= nCount)
            {
                tail = size - end;
                // A range that reaches the last element leaves no tail, so only the count changes.
                if (tail != 0)
                {
                    bytes = (uint)(tail * 4);
                    data = *(int*)((nint)array + 4);
                    // Source and destination can overlap; for example, removing one element at
                    // index 0 of five moves elements 1 to 4 onto 0 to 3.
                    SafeMemoryMove((void*)(nint)(nIndex * 4 + data), bytes, (void*)(nint)(end * 4 + data), bytes);
                }
                *(int*)((nint)array + 8) = *(int*)((nint)array + 8) - nCount;
                return;
            }
        }
        // A negative index or count, a wrapped sum, or a range past the end all arrive here.
        AfxThrowInvalidArgException();
    }
    internal unsafe static void SetObjectTag(CBaseDo* obj, int tag) {
        *(int*)((nint)obj + 52) = tag;
    }
    internal unsafe static int GetBodyTextLength(CBodyTextDo* text) {
        return *(int*)((nint)text + 276);
    }
    /// <summary>
    /// Same allocate, construct and unwind pattern with 280 bytes and ahwr.
    /// </summary>
    internal unsafe static CObject* CreateSelectObject() {
        CSelectMt* memory = (CSelectMt*)@new(280);
        bool constructed = false;
        CSelectMt* result;
        try
        {
            if (memory != null)
            {
                result = ahwr(memory);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory);
            }
        }
        return (CObject*)result;
    }
    internal unsafe static CRuntimeClass* GetSelectRuntimeClass() {
        return ahif();
    }
    /// <summary>
    /// Same shape as the rotate press: the document word at offset 464 is checked with ackj first,
    /// then the Smt_Handle from ahxl is stored at offset 116. Handle -1 goes to ahjq, handle 8
    /// moves the tool to state 3, and any other handle moves it to state 6. Both state changes then
    /// call wzl(view, 3).
    /// </summary>
    internal unsafe static void OnSelectLeftButtonDown(CSelectMt* tool, uint nFlags, CPoint point) {
        Smt_Handle handle;
        if (ackj(*(int*)((nint)wkv() + 464)) != 0)
        {
            ahjq((CBaseMt*)tool, nFlags, point);
            return;
        }
        handle = ahxl(tool, point);
        *(int*)((nint)tool + 116) = (int)handle;
        if (handle == (Smt_Handle)(-1))
        {
            ahjq((CBaseMt*)tool, nFlags, point);
        }
        else if (handle == (Smt_Handle)8)
        {
            SetToolState((CBaseMt*)tool, 3);
            wzl(wkw(), 3);
        }
        else
        {
            SetToolState((CBaseMt*)tool, 6);
            wzl(wkw(), 3);
        }
    }
    /// <summary>
    /// Handles 10 and 9, recorded at press time, act on the object whose address is stored at
    /// offset 96. akqa receives it with the document and view, then ApplyStateAndRefresh gives it
    /// state 13 or 14. The tool's own state is handled afterwards either way: state 6 goes to
    /// ApplyStateAndRefresh with 12, and anything else goes to HandleToolMouseDown.
    /// </summary>
    internal unsafe static void OnSelectLeftButtonUp(CSelectMt* tool, uint nFlags, CPoint point) {
        if (*(int*)((nint)tool + 116) == 10)
        {
            CDrawPlusDoc* doc;
            CDrawPlusView* view;
            view = wkw();
            doc = wkv();
            akqa(*(int*)((nint)tool + 96), (CDocument*)doc, (CView*)view);
            ApplyStateAndRefresh((CBaseMt*)(nint)(*(int*)((nint)tool + 96)), 13, nFlags, point);
        }
        if (*(int*)((nint)tool + 116) == 9)
        {
            CDrawPlusDoc* doc;
            CDrawPlusView* view;
            view = wkw();
            doc = wkv();
            akqa(*(int*)((nint)tool + 96), (CDocument*)doc, (CView*)view);
            ApplyStateAndRefresh((CBaseMt*)(nint)(*(int*)((nint)tool + 96)), 14, nFlags, point);
        }
        if (*(int*)((nint)tool + 44) == 6)
        {
            ApplyStateAndRefresh((CBaseMt*)tool, 12, nFlags, point);
        }
        else
        {
            HandleToolMouseDown((CBaseMt*)tool, nFlags, point);
        }
    }
    /// <summary>
    /// State 12 routes to ahxe; every other state routes to OnBaseCancel.
    /// </summary>
    internal unsafe static void ActivateSelectTool(CSelectMt* tool) {
        if (*(int*)((nint)tool + 44) == 12)
        {
            ahxe(tool);
        }
        else
        {
            OnBaseCancel((CBaseMt*)tool);
        }
    }
    internal unsafe static void HandleSelectKey(CSelectMt* tool, uint flags) {
        // In state 12, ahka runs on the base part before ahxg receives the flags; other states end
        // through FinishDrag.
        if (*(int*)((nint)tool + 44) == 12)
        {
            ahka((CBaseMt*)tool);
            ahxg(tool, flags);
        }
        else
        {
            FinishDrag((CBaseMt*)tool, flags);
        }
    }
    internal unsafe static void HandleSelectCommand(CSelectMt* tool, uint flags) {
        // Handle 10 at offset 116 takes precedence over the state test and sends the flags to ahup
        // with the object address at offset 96. Only after that does state 12 call ahxj; other
        // states continue through ContinueDrag.
        if (*(int*)((nint)tool + 116) == 10)
        {
            ahup(*(int*)((nint)tool + 96), flags);
        }
        else if (*(int*)((nint)tool + 44) == 12)
        {
            ahxj(tool);
        }
        else
        {
            ContinueDrag((CBaseMt*)tool, flags);
        }
    }
    internal unsafe static void ResetSelectTool(CSelectMt* tool) {
        // State 12 releases the select tool's outline and buffer; other states fall back to
        // OnBaseMouseMove.
        if (*(int*)((nint)tool + 44) == 12)
        {
            ReleaseSelectResources(tool);
        }
        else
        {
            OnBaseMouseMove((CBaseMt*)tool);
        }
    }
    /// <summary>
    /// Resets the outline embedded at offset 160, then frees the buffer whose pointer lies at
    /// offset 256 (4 bytes into the block at 252) and zeroes its words at 260 and 264. Finally it
    /// resets the constraint manager. The pointer is cleared after amfi, so a second call sees zero
    /// and skips the free.
    /// </summary>
    internal unsafe static void ReleaseSelectResources(CSelectMt* tool) {
        uint data;
        ResetOutline((COutline*)((nint)tool + 160));
        data = (uint)(*(int*)((nint)tool + 252 + 4));
        if (data != 0)
        {
            amfi(data);
            *(int*)((nint)tool + 252 + 4) = 0;
        }
        *(int*)((nint)tool + 252 + 12) = 0;
        *(int*)((nint)tool + 252 + 8) = 0;
        ResetConstraint(GetConstraintManager((CBaseMt*)tool));
    }
    internal unsafe static void OnSelectRightButtonDown(CSelectMt* tool, uint nFlags, CPoint point) {
        ahjc((CBaseMt*)tool, nFlags, point);
    }
    internal unsafe static int OnSelectKeyDown(CSelectMt* tool, uint nChar, uint nRepCnt, uint nFlags) {
        return ahjn((CBaseMt*)tool, nChar, nRepCnt, nFlags);
    }
    /// <summary>
    /// Same 4-byte layout as GetOutlineAt, with base at offset 4 and count at offset 8. It returns
    /// the element's address so the value can be updated in place.
    /// </summary>
    internal unsafe static int* GetIntAt(ArrayBase* array, int nIndex) {
        if (nIndex >= 0 && nIndex < *(int*)((nint)array + 8))
        {
            return (int*)(nint)(nIndex * 4 + *(int*)((nint)array + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }
    /// <summary>
    /// Same allocate, construct and unwind pattern with 176 bytes and ahyg.
    /// </summary>
    internal unsafe static CObject* CreateTextObject() {
        CTextMt* memory = (CTextMt*)@new(176);
        bool constructed = false;
        CTextMt* result;
        try
        {
            if (memory != null)
            {
                result = ahyg(memory);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory);
            }
        }
        return (CObject*)result;
    }
    internal unsafe static CRuntimeClass* GetTextRuntimeClass2() {
        return ahif();
    }
    internal unsafe static AFX_MSGMAP* GetTextMessageMap(CTextMt* tool) {
        return ahyf();
    }
    internal unsafe static int CanEditText(CTextMt* tool) {
        return 1;
    }
    internal unsafe static int CanSelectText(CTextMt* tool) {
        return 1;
    }
    /// <summary>
    /// After OnBaseUpdate, a hint with the 64 bit set re-places the caret, but only while the
    /// anchor at offset 132 is not negative. The lower of anchor and end goes to ahzm with false,
    /// so anchor 9 and end 4 place it at 4. If the byte at offset 152 is set and the range is not
    /// empty, the caret on the window handle at view offset 32 is hidden and SetCaretState records
    /// 0.
    /// </summary>
    internal unsafe static void OnTextUpdate(CTextMt* tool, CView* pSender, int lHint, CObject* pHint) {
        CDrawPlusView* view;
        int start, end, anchor;
        OnBaseUpdate((CBaseMt*)tool, pSender, lHint, pHint);
        if (*(int*)((nint)tool + 132) >= 0 && (lHint & 64) != 0)
        {
            view = wkw();
            amhv((CWnd*)view);
            anchor = *(int*)((nint)tool + 132);
            end = *(int*)((nint)tool + 136);
            if (anchor < end)
            {
                start = anchor;
            }
            else
            {
                start = end;
            }
            ahzm(tool, start, false);
            if (*(byte*)((nint)tool + 152) != 0 && *(int*)((nint)tool + 132) != *(int*)((nint)tool + 136))
            {
                HideCaret(*(int*)((nint)view + 32));
                SetCaretState(view, 0);
            }
        }
    }
    internal unsafe static void ClearTextFlag(CTextMt* tool) {
        *(short*)((nint)tool + 128) = 0;
    }
    /// <summary>
    /// Sets byte 104 before the state change, so that byte is already 1 when SetToolState runs.
    /// </summary>
    internal unsafe static void StartTextEdit(CTextMt* tool) {
        *(sbyte*)((nint)tool + 104) = 1;
        SetToolState((CBaseMt*)tool, 1);
    }
    internal unsafe static void HandleTextEnter(CTextMt* tool) {
        // Only states 2 and 13 act, calling ahzf and ahzi; any other state ignores the call.
        // HandleTextKey below follows the same split with ahzg and ahzj.
        switch (*(int*)((nint)tool + 44))
        {
            case 2:
                ahzf(tool);
                break;
            case 13:
                ahzi(tool);
                break;
        }
    }
    internal unsafe static void HandleTextKey(CTextMt* tool, uint flags) {
        switch (*(int*)((nint)tool + 44))
        {
            case 2:
                ahzg(tool, flags);
                break;
            case 13:
                ahzj(tool, flags);
                break;
        }
    }
    internal unsafe static void HandleTextCommand(CTextMt* tool, uint flags) {
        // Only state 2 reaches ahzh; no other state has a command action here.
        if (*(int*)((nint)tool + 44) == 2)
        {
            ahzh(tool, flags);
        }
    }
    internal unsafe static void InvalidateTextIfEditing(CTextMt* tool) {
        // The constraint is reset only in state 2, the same state HandleTextCommand acts on.
        if (*(int*)((nint)tool + 44) == 2)
        {
            ResetConstraint(GetConstraintManager((CBaseMt*)tool));
        }
    }
    internal unsafe static void OnTextMouseMove(CTextMt* tool, uint flags, CPoint p) {
        ahzd(tool, flags, p);
    }
    /// <summary>
    /// Stores the new anchor and end at offsets 132 and 136 and passes them on to the text object
    /// reached from the document's selection through acky, ankj and acwn. The caret is moved with
    /// ahzm only when the lower end of the range changes: (2,8) to (8,2) keeps start 2 and skips
    /// it, while (2,8) to (3,8) moves it to 3.
    /// </summary>
    internal unsafe static void SetTextSelection(CTextMt* tool, int nAnchor, int nEnd) {
        CDrawPlusView* view;
        int oldEnd, oldAnchor, newStart, newAnchor, anchor, end, oldStart;
        CSelection* selection;
        oldAnchor = *(int*)((nint)tool + 132);
        oldEnd = *(int*)((nint)tool + 136);
        *(int*)((nint)tool + 132) = nAnchor;
        *(int*)((nint)tool + 136) = nEnd;
        selection = (CSelection*)(nint)(*(int*)((nint)wkv() + 464));
        // The range is pushed before the caret work below, so the text object already holds the
        // new range when ahzm runs.
        SetTextSsRange((CTextSs*)ankj(acwn(), (CObject*)acky(selection)), *(int*)((nint)tool + 132), *(int*)((nint)tool + 136));
        if (oldAnchor < oldEnd)
        {
            oldStart = oldAnchor;
        }
        else
        {
            oldStart = oldEnd;
        }
        anchor = *(int*)((nint)tool + 132);
        end = *(int*)((nint)tool + 136);
        if (anchor < end)
        {
            newStart = anchor;
        }
        else
        {
            newStart = end;
        }
        if (newStart != oldStart)
        {
            ahzm(tool, newStart, true);
        }
        // With the byte at offset 152 set, a non-empty range hides the caret and an empty one
        // shows it. The hide happens only when view offset 584 is nonzero and the show only when
        // it is zero, with SetCaretState given the matching 0 or 1.
        if (*(byte*)((nint)tool + 152) != 0)
        {
            view = wkw();
            if (*(int*)((nint)tool + 132) != *(int*)((nint)tool + 136))
            {
                if (*(int*)((nint)view + 584) != 0)
                {
                    HideCaret(*(int*)((nint)view + 32));
                    SetCaretState(view, 0);
                }
            }
            else if (*(int*)((nint)view + 584) == 0)
            {
                ShowCaret(*(int*)((nint)view + 32));
                SetCaretState(view, 1);
            }
        }
        newAnchor = *(int*)((nint)tool + 132);
        // ahzk runs when the range changed, except when both the old and the new range are empty:
        // (3,3) to (5,5) skips it, while (3,3) to (3,6) calls it.
        if (oldAnchor != newAnchor || oldEnd != *(int*)((nint)tool + 136))
        {
            if (oldAnchor != oldEnd || newAnchor != *(int*)((nint)tool + 136))
            {
                ahzk(tool);
            }
        }
    }
    /// <summary>
    /// A nonzero word at offset 48 sends every key to ahjn untouched. Otherwise the listed codes
    /// return 1, except 13, which returns 0. Codes 35 to 40 each reach ahzu with their own value,
    /// and 8 and 46 reach ahzt with false and true.
    /// </summary>
    internal unsafe static int HandleTextChar(CTextMt* tool, uint nChar, uint rpt, uint flags) {
        if (*(int*)((nint)tool + 48) != 0)
        {
            return ahjn((CBaseMt*)tool, nChar, rpt, flags);
        }
        switch (nChar)
        {
            case 8:
                ahzt(tool, false);
                return 1;
            case 9:
                return 1;
            case 13:
                return 0;
            case 27:
                SendCommandToParent(wkw(), 16101);
                return 1;
            case 33:
            case 34:
                return 1;
            case 35:
                ahzu(tool, 35);
                return 1;
            case 36:
                ahzu(tool, 36);
                return 1;
            case 37:
                ahzu(tool, 37);
                return 1;
            case 38:
                ahzu(tool, 38);
                return 1;
            case 39:
                ahzu(tool, 39);
                return 1;
            case 40:
                ahzu(tool, 40);
                return 1;
            case 45:
                ahzz(tool);
                return 1;
            case 46:
                ahzt(tool, true);
                return 1;
        }
        // Any unlisted code of 32 or more returns 1 with no action (65 does), while unlisted codes
        // below 32 reach ahjn (7 does).
        if (nChar >= 32)
        {
            return 1;
        }
        return ahjn((CBaseMt*)tool, nChar, rpt, flags);
    }
    internal unsafe static void MoveCaretBackward(CTextMt* tool) {
        // MoveCaretBackward and MoveCaretForward differ only in the flag given to ahzw, false or
        // true.
        ahzw(tool, false);
    }
    internal unsafe static void MoveCaretForward(CTextMt* tool) {
        ahzw(tool, true);
    }
    internal unsafe static CRuntimeClass* GetZoomRuntimeClass() {
        return ahif();
    }
    /// <summary>
    /// States 1 and 2, chosen by the same unsigned test as the place cursor, pick cursor 14289 when
    /// GetKeyState(16) is negative (that key is down) and 14288 otherwise. The id is narrowed to 16
    /// bits before it is used as a resource id. Other states defer to ahiy.
    /// </summary>
    internal unsafe static int GetZoomCursor(CZoomMt* tool, HICON__** pCursor) {
        int cursorId;
        if ((uint)(*(int*)((nint)tool + 4) - 1) <= 1)
        {
            if (GetKeyState(16) < 0)
            {
                cursorId = 14289;
            }
            else
            {
                cursorId = 14288;
            }
            AfxGetModuleState();
            ushort resourceId;
            resourceId = (ushort)(cursorId);
            *(int*)pCursor = (int)LoadCursorW(AfxFindResourceHandle(resourceId, 12), resourceId);
            return 1;
        }
        return ahiy((CBaseMt*)tool, pCursor);
    }
    internal unsafe static void OnZoomLeftButtonDown(CZoomMt* tool, uint nFlags, CPoint point) {
        // Every press moves the tool to state 1 and then calls wzl(view, 2), with no hit test or
        // point check.
        SetToolState((CBaseMt*)tool, 1);
        wzl(wkw(), 2);
    }
    internal unsafe static void ShowZoomStatus(CZoomMt* tool, CPoint point) {
        SendCommandToParent(wkw(), 46036);
    }
    internal unsafe static int CanMergeData(RPE_DataMerger* merger) {
        return 1;
    }
    internal unsafe static int HasMergeData(RPE_DataMerger* merger) {
        return 1;
    }
    internal unsafe static PaperOrient GetPaperOrientation(RPE_LayoutReader* reader) {
        return 0;
    }
    internal unsafe static CalroriaPrintData* GetPrintData(RPE_Manager* manager) {
        // Returns an address 8 bytes into the manager, so writes through it change the manager's
        // own storage.
        return (CalroriaPrintData*)((nint)manager + 8);
    }
    /// <summary>
    /// Orders two ints for sort-style comparers: negative when the first is smaller (3 and 7 give
    /// -4), zero when they are equal, positive otherwise.
    /// </summary>
    internal unsafe static int LongCmpr(void* arg1, void* arg2) {
        return *(int*)arg1 - *(int*)arg2;
    }
    /// <summary>
    /// Copies up to three optional fields from dm's device mode to pDM. Each is copied only when
    /// its bit is set in the source's field mask at offset 72, and the same bit is ORed into pDM's
    /// mask. Bit 2 covers the 16-bit word at offset 78, bit 65536 the string at offset 102, and bit
    /// 4096 the 16-bit word at offset 94. CopyDevModeFields runs between the second and third.
    /// </summary>
    internal unsafe static void CopyDevMode(RPE_Manager* manager, _devicemodeW* pDM, CDevMode* dm) {
        if ((*(int*)((nint)GetDevModeHandle(dm) + 72) & 2) != 0)
        {
            *(short*)((nint)pDM + 78) = *(short*)((nint)GetDevModeHandle(dm) + 78);
            *(int*)((nint)pDM + 72) = *(int*)((nint)pDM + 72) | 2;
        }
        if ((*(int*)((nint)GetDevModeHandle(dm) + 72) & 65536) != 0)
        {
            // wcscpy_s is bounded to 32 wide characters, including the terminator, at offset 102
            // of the destination.
            wcscpy_s((char*)((nint)pDM + 102), 32u, (char*)((nint)GetDevModeHandle(dm) + 102));
            *(int*)((nint)pDM + 72) = *(int*)((nint)pDM + 72) | 65536;
        }
        CopyDevModeFields(manager, pDM, dm);
        if ((*(int*)((nint)GetDevModeHandle(dm) + 72) & 4096) != 0)
        {
            *(short*)((nint)pDM + 94) = *(short*)((nint)GetDevModeHandle(dm) + 94);
            *(int*)((nint)pDM + 72) = *(int*)((nint)pDM + 72) | 4096;
        }
    }
}
