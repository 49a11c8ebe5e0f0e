/*
 * Reads and writes fixed-offset fields of layer, label-document, line-table and mail-merge
 * objects, and backs several dialogs, the main frame's commands and zoom slider, and the node
 * handling of a balanced tree. Heap-created objects share one pattern: allocate, run the
 * constructor, and free the block in a finally block if the constructor throws. A mail-merge
 * DataTable reaches native structures through a GCHandle stored as a 32-bit integer. That handle
 * must be allocated before its target is set or read, and it is zeroed on free. Serialization
 * paths test bit 1 of the archive word at offset 24 to choose between writing and reading.
 */
using System.Data;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Copies the twelve 32-bit fields at byte offsets 4 through 48 from source into document,
    /// leaving offset 0 untouched. The getters below read these same fields. Returns document so
    /// calls can be chained.
    /// </summary>
    internal static unsafe CLabelDocument* CopyLabelDocument(CLabelDocument* document, CLabelDocument* source)
    {
        // Skips the copy when both pointers are the same object, which makes self-assignment a
        // no-op.
        if (document != source)
        {
            // The loop steps by 4 from 4 to 48 inclusive, giving 12 ints, bytes 4 to 51.
            for (int offset = 4; offset <= 48; offset += 4)
            {
                *(int*)((nint)document + offset) = *(int*)((nint)source + offset);
            }
        }
        return document;
    }

    internal static unsafe int GetLabelDocumentField28(CLabelDocument* document)
    {
        return *(int*)((nint)document + 28);
    }

    internal static unsafe int GetLabelDocumentField32(CLabelDocument* document)
    {
        return *(int*)((nint)document + 32);
    }

    internal static unsafe int GetLabelDocumentField20(CLabelDocument* document)
    {
        return *(int*)((nint)document + 20);
    }

    internal static unsafe int GetLabelDocumentField24(CLabelDocument* document)
    {
        return *(int*)((nint)document + 24);
    }

    internal static unsafe int GetLabelDocumentField36(CLabelDocument* document)
    {
        return *(int*)((nint)document + 36);
    }

    internal static unsafe int GetLabelDocumentField40(CLabelDocument* document)
    {
        return *(int*)((nint)document + 40);
    }

    internal static unsafe int GetLabelDocumentField44(CLabelDocument* document)
    {
        return *(int*)((nint)document + 44);
    }

    internal static unsafe int GetLabelDocumentField48(CLabelDocument* document)
    {
        return *(int*)((nint)document + 48);
    }

    internal static unsafe int GetLabelDocumentField12(CLabelDocument* document)
    {
        return *(int*)((nint)document + 12);
    }

    internal static unsafe int GetLabelDocumentField16(CLabelDocument* document)
    {
        return *(int*)((nint)document + 16);
    }

    internal static unsafe int GetLayerField20(CLayer* layer)
    {
        return *(int*)((nint)layer + 20);
    }

    /// <summary>
    /// Allocates a 48-byte block and constructs it with zrj. If allocation returns null, the result
    /// is null and no constructor runs.
    /// </summary>
    internal static unsafe CObject* CreateLayer()
    {
        CLayer* memory = (CLayer*)@new(48u);
        bool constructed = false;
        CLayer* result;

        try
        {
            if (memory != null)
            {
                result = zrj(memory);
            }
            else
            {
                result = null;
            }
            // Set only after construction returns. If zrj throws, the flag stays false and the
            // finally block frees the raw block so it does not leak.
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

    internal static unsafe CRuntimeClass* GetLayerRuntimeClass()
    {
        return amls();
    }

    /// <summary>
    /// The name is stored through amfp into the string member at offset 8 of the layer.
    /// </summary>
    internal static unsafe void SetLayerName(CLayer* layer, char* pName)
    {
        amfp((ATL.AtlNativeValue*)((nint)layer + 8), pName);
    }

    /// <summary>
    /// Treats the int at offset 12 as a bit set indexed by id. For example, id 3 with enabled
    /// nonzero ORs in 8, and with enabled zero it clears bit 3. Other bits are untouched.
    /// </summary>
    internal static unsafe void SetLayerFlag(CLayer* layer, int id, int enabled)
    {
        if (enabled != 0)
        {
            *(int*)((nint)layer + 12) = *(int*)((nint)layer + 12) | (1 << id);
        }
        else
        {
            *(int*)((nint)layer + 12) = *(int*)((nint)layer + 12) & ~(1 << id);
        }
    }

    /// <summary>
    /// Follows the current view to its spread index, then the spread to a layer index, then to that
    /// layer. Returns bit 0 of the same offset-12 flag word that SetLayerFlag edits, so the result
    /// is 0 or 1.
    /// </summary>
    internal static unsafe int IsCurrentSpreadFlagSet()
    {
        CDrawPlusView* view = wkw();
        CDrawPlusDoc* document = wkv();
        int spreadIndex = wxz(view);
        CSpread* spread = won(document, spreadIndex);
        int layerIndex = acpt(spread);
        return *(int*)((nint)ankp(spread, layerIndex) + 12) & 1;
    }

    internal static unsafe void UnionRectInPlace(CRect* target, tagRECT* rect)
    {
        // Passes target as both the output and the first input, so target grows to the bounding
        // box of itself and rect.
        UnionRect((tagRECT*)target, (tagRECT*)target, rect);
    }

    /// <summary>
    /// Shrinks storage to fit. Offset 4 holds the data pointer, offset 8 the element count, and
    /// offset 12 the capacity. Elements are 36 bytes each. Nothing happens when capacity already
    /// equals the count.
    /// </summary>
    internal static unsafe void ResizeLayerInfoArray(LayerInfoArray2* array)
    {
        int count = *(int*)((nint)array + 8);
        if (count != *(int*)((nint)array + 12))
        {
            CLayerInfo* copy = null;
            // With a count of zero, no block is allocated and the data pointer ends up null. The
            // old block is still released.
            if (count != 0)
            {
                copy = (CLayerInfo*)amgs((uint)(count * 36));
                // Elements move as raw bytes into the new block. They are not destroyed in the old
                // block, so ownership of their contents passes to the copies.
                uint byteCount = (uint)(*(int*)((nint)array + 8) * 36);
                void* source = (void*)*(int*)((nint)array + 4);
                int error = memcpy_s((void*)copy, byteCount, source, byteCount);
                // memcpy_s error 12 raises a memory exception. Any other nonzero code except 80
                // raises an invalid-argument exception.
                if (error == 12)
                {
                    AfxThrowMemoryException();
                }
                if (error != 0 && error != 80)
                {
                    AfxThrowInvalidArgException();
                }
            }
            // The old block is released only after the copy, and then capacity is set equal to the
            // count.
            amfi(*(int*)((nint)array + 4));
            *(int*)((nint)array + 4) = (int)copy;
            *(int*)((nint)array + 12) = *(int*)((nint)array + 8);
        }
    }

    /// <summary>
    /// Destroys nCount 36-byte elements starting at nIndex, then slides the tail down over them.
    /// For example, with size 10, nIndex 2 and nCount 3: end is 5 and remaining is 5. Elements at
    /// byte offsets 72, 108 and 144 are destroyed. Then 180 bytes move from offset 180 to offset
    /// 72, and the size becomes 7.
    /// </summary>
    internal static unsafe void RemoveLayerInfoRange(LayerInfoArray2* array, int nIndex, int nCount)
    {
        int end = nIndex + nCount;
        if (nIndex < 0 || nCount < 0)
        {
            AfxThrowInvalidArgException();
            return;
        }
        int size = *(int*)((nint)array + 8);
        // end is computed as a plain int sum, so the end < nIndex and end < nCount tests catch a
        // sum that wrapped past int.MaxValue. A range past the current size is also rejected.
        if (end > size || end < nIndex || end < nCount)
        {
            AfxThrowInvalidArgException();
            return;
        }
        int remaining = size - end;
        if (0 < nCount)
        {
            int* data = (int*)((nint)array + 4);
            int offset = nIndex * 36;
            int left = nCount;
            // Each element is torn down through amfm before the memory is overwritten by the move.
            // Skipping this would leave its contents unreleased.
            do
            {
                CLayerInfo* item = (CLayerInfo*)(*data + offset);
                amfm((ATL.AtlNativeValue*)item);
                offset = offset + 36;
                left = left - 1;
            } while ((uint)left > 0u);
        }
        // When the range runs to the end of the array, nothing follows it, so only the count
        // changes.
        if (remaining != 0)
        {
            uint byteCount = (uint)(remaining * 36);
            int buffer = *(int*)((nint)array + 4);
            SafeMemoryMove((void*)(nIndex * 36 + buffer), byteCount, (void*)(end * 36 + buffer), byteCount);
        }
        *(int*)((nint)array + 8) = *(int*)((nint)array + 8) - nCount;
    }

    /// <summary>
    /// Passes the int at offset 156 of the dialog to zsx, then refreshes through ztx.
    /// MoveSelectedLayerDown has the same shape with zsy.
    /// </summary>
    internal static unsafe void MoveSelectedLayerUp(CLayerManagerDlg* dialog)
    {
        zsx(*(int*)((nint)dialog + 156));
        ztx(dialog);
    }

    internal static unsafe void MoveSelectedLayerDown(CLayerManagerDlg* dialog)
    {
        zsy(*(int*)((nint)dialog + 156));
        ztx(dialog);
    }

    internal static unsafe AFX_MSGMAP* GetLayersDlgMessageMap(CLayersDlg* dialog)
    {
        return ztz();
    }

    /// <summary>
    /// Binds check box 14074 to the int at offset 160 and check box 14075 to the int at offset 164.
    /// UpdateLayersDlgControls reads the second of these.
    /// </summary>
    internal static unsafe void DoLayersDlgDataExchange(CLayersDlg* dialog, CDataExchange* pDX)
    {
        DDX_Check(pDX, 14074, (int*)((nint)dialog + 160));
        DDX_Check(pDX, 14075, (int*)((nint)dialog + 164));
    }

    internal static unsafe void UpdateLayersDlgControls(CLayersDlg* dialog)
    {
        amgf((CWnd*)dialog, 1);
        // Control 14074 is enabled only while the value bound to box 14075 is zero, so checking
        // 14075 disables 14074. amgf runs with 1 before the field is read.
        int enable = *(int*)((nint)dialog + 164) == 0 ? 1 : 0;
        amft(amfb((CWnd*)dialog, 14074), enable);
    }

    internal static unsafe int OnInitLayerNameDlg(CLayerNameDlg* dialog)
    {
        amfc((CDialog*)dialog);
        CEdit* edit = (CEdit*)amfb((CWnd*)dialog, 14044);
        // Sends two messages to the edit control's window handle at offset 32, then passes the
        // edit to amhv. Returns 0 whatever amfc returned.
        SendMessageW(*(int*)((nint)edit + 32), 177u, 0u, 65535);
        SendMessageW(*(int*)((nint)edit + 32), 183u, 0u, 0);
        amhv((CWnd*)edit);
        return 0;
    }

    internal static unsafe void SerializeEmptyRecord(CountedBuffer* buffer, CArchive* ar)
    {
    }

    internal static unsafe void DoLightenDlgDataExchange(CLightenDlg* dialog, CDataExchange* pDX)
    {
        DDX_Control(pDX, 14312, (CWnd*)((nint)dialog + 152));
    }

    internal static unsafe AFX_MSGMAP* GetLightenDlgMessageMap(CLightenDlg* dialog)
    {
        return zuy();
    }

    /// <summary>
    /// Both slider setters send to the handle at offset 32. The thumb length goes in wParam, while
    /// the page size goes in lParam with wParam 0.
    /// </summary>
    internal static unsafe int SetSliderThumbLength(CSliderCtrl* slider, int nSize)
    {
        return SendMessageW(*(int*)((nint)slider + 32), 1051u, (uint)nSize, 0);
    }

    internal static unsafe int SetSliderPageSize(CSliderCtrl* slider, int nSize)
    {
        return SendMessageW(*(int*)((nint)slider + 32), 1045u, 0u, nSize);
    }

    internal static unsafe CRuntimeClass* GetLineComboRuntimeClass()
    {
        return tlz();
    }

    /// <summary>
    /// Returns null when the combo's window no longer exists or nothing is selected, since the
    /// current-selection index is negative then. Otherwise it looks the index up through akfn in
    /// the collection at offset 128.
    /// </summary>
    internal static unsafe CLsBase* GetSelectedLineStyle(CLineStyleComboBox* combo)
    {
        if (IsWindow(*(int*)((nint)combo + 32)) == 0)
        {
            return null;
        }
        int selection = SendMessageW(*(int*)((nint)combo + 32), ComboGetCurSel, 0u, 0);
        if (selection < 0)
        {
            return null;
        }
        return akfn(*(int*)((nint)combo + 128), selection);
    }

    /// <summary>
    /// Same allocate, construct and free-on-throw pattern as CreateLayer, with a 208-byte block and
    /// zvw as the constructor.
    /// </summary>
    internal static unsafe CObject* CreateLineStylesPage()
    {
        CLineStylesPage* memory = (CLineStylesPage*)@new(208u);
        bool constructed = false;
        CLineStylesPage* result;

        try
        {
            if (memory != null)
            {
                result = zvw(memory);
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

    internal static unsafe CRuntimeClass* GetLineStylesPageRuntimeClass()
    {
        return amnu();
    }

    internal static unsafe void DoLineStylesPageDataExchange(CLineStylesPage* page, CDataExchange* pDX)
    {
        DDX_CBString(pDX, 14457, (ATL.AtlNativeValue*)((nint)page + 168));
    }

    internal static unsafe AFX_MSGMAP* GetLineStylesPageMessageMap(CLineStylesPage* page)
    {
        return zwb();
    }

    internal static unsafe void InitLineStylesPage(CLineStylesPage* page)
    {
        zwh(page);
    }

    /// <summary>
    /// Both offset getters ignore the dragging argument and return the ints at offsets 8 and 12.
    /// </summary>
    internal static unsafe int GetLineIconOffsetX(CLineIcon* icon, int dragging)
    {
        return *(int*)((nint)icon + 8);
    }

    internal static unsafe int GetLineIconOffsetY(CLineIcon* icon, int dragging)
    {
        return *(int*)((nint)icon + 12);
    }

    internal static unsafe void DrawLineIcon(CLineIcon* icon, CDC* pDC, CRect* r, uint ropMode, int dragging)
    {
        zwv(icon, pDC, r, ropMode, dragging, 0, 0u, false);
    }

    /// <summary>
    /// Differs from DrawLineIcon only in the last three arguments passed to zwv: 4, 16777215 and
    /// true instead of 0, 0 and false.
    /// </summary>
    internal static unsafe void DrawLineIconDragged(CLineIcon* icon, CDC* pDC, CRect* r, uint ropMode, int dragging)
    {
        zwv(icon, pDC, r, ropMode, dragging, 4, 16777215u, true);
    }

    internal static unsafe CRuntimeClass* GetLineSwatchRuntimeClass()
    {
        return akij();
    }

    /// <summary>
    /// After akis, akiv is called only when akiw reports zero for the same index.
    /// </summary>
    internal static unsafe void SelectLineSwatch(CLineSwatchWnd* swatch, int idx)
    {
        akis((CTPGalleryWindow*)swatch, idx);
        if (akiw((CTPGalleryWindow*)swatch, idx) == 0)
        {
            akiv((CTPGalleryWindow*)swatch, idx);
        }
    }

    internal static unsafe int PreTranslateLineSwatchMessage(CLineSwatchWnd* swatch, tagMSG* pMsg)
    {
        // Acts only on message 515, and only when the byte flag at offset 368 is set. The target
        // is the window three parent levels above the swatch, found through GetParent and amiz at
        // each step.
        if (*(int*)((nint)pMsg + 4) == 515 && *(byte*)((nint)swatch + 368) != 0)
        {
            CInsertLineDlg* dialogParent = (CInsertLineDlg*)amiz(GetParent(*(int*)((nint)amiz(GetParent(*(int*)((nint)amiz(GetParent(*(int*)((nint)swatch + 32))) + 32))) + 32)));
            // The message is forwarded to that ancestor only when its wParam is 1. Every message,
            // forwarded or not, still goes on to amxd.
            if (*(int*)((nint)pMsg + 8) == 1)
            {
                SendMessageW(*(int*)((nint)dialogParent + 32), 515u, 1u, 0);
            }
        }
        return amxd((CWnd*)swatch, pMsg);
    }

    internal static unsafe CRuntimeClass* GetLineTableRuntimeClass()
    {
        return amls();
    }

    /// <summary>
    /// Handles three 32-bit fields at offsets 4, 8 and 12, in that order in both directions. If the
    /// order differed between the two branches, the fields would be swapped on a round trip.
    /// </summary>
    internal static unsafe void SerializeLineTableEntry(CLineTableEntry* entry, CArchive* ar)
    {
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            anjx(anjx(anjx(ar, *(int*)((nint)entry + 4)), *(int*)((nint)entry + 8)), *(int*)((nint)entry + 12));
        }
        else
        {
            ReadUnsignedFromArchive(ReadUnsignedFromArchive(ReadUnsignedFromArchive(ar, (uint*)((nint)entry + 4)), (uint*)((nint)entry + 8)), (uint*)((nint)entry + 12));
        }
    }

    internal static unsafe CRuntimeClass* GetLineTableEntryRuntimeClass()
    {
        return amls();
    }

    /// <summary>
    /// Appends the nSize pointers from pTable in order. Each insert uses the array's live count,
    /// read through a pointer, as the index, so every item lands at the end. A zero or negative
    /// nSize adds nothing.
    /// </summary>
    internal static unsafe void AddLineTableEntries(CLineTable* table, CLineTableEntry** pTable, int nSize)
    {
        int index = 0;
        if (0 < nSize)
        {
            CObArray* entries = (CObArray*)((nint)table + 12);
            int* entryCount = (int*)((nint)entries + 8);
            do
            {
                amiv(entries, *entryCount, *(int*)(index * 4 + (nint)pTable));
                index = index + 1;
            } while (index < nSize);
        }
    }

    internal static unsafe void ResetLineTableKey(CLineTable* table, char* key)
    {
    }

    internal static unsafe char* GetLineTableName(CLineTable* table)
    {
        return amfg((ATL.AtlStringView*)((nint)table + 4));
    }

    internal static unsafe CRuntimeClass* GetLineTableStaticRuntimeClass()
    {
        return tlz();
    }

    internal static unsafe void RegisterStaticCleanup()
    {
        _atexit_m((delegate*<void>)(&zyr));
    }

    internal static unsafe void ClearStdMapContainer(std.TreeWrapper* map)
    {
        zzv((std.TreeContainer*)map);
    }

    /// <summary>
    /// Changing the type clears the DataTable target, so GetMailMergeRowCount returns 0 until a new
    /// table is attached. Setting the type it already has keeps the table.
    /// </summary>
    internal static unsafe void SetMailMergeType(CMailMerge* merge, CMailMerge.Type kType)
    {
        if (*(int*)((nint)merge + 24) != (int)kType)
        {
            *(int*)((nint)merge + 24) = (int)kType;
            SetDataTableHandleTarget((DataTableHandle*)((nint)merge + 32), null);
        }
    }

    internal static unsafe CMailMerge.Type GetMailMergeType(CMailMerge* merge)
    {
        return (CMailMerge.Type)(*(int*)((nint)merge + 24));
    }

    internal static unsafe void CloseMailMergeDSourceDlg(CMailMergeDSourceDlg* dialog)
    {
        amfh((CDialog*)dialog);
    }

    internal static unsafe DataTable GetMailMergeDataTable(CMailMerge* merge)
    {
        return GetDataTableFromHandle((DataTableHandle*)((nint)merge + 32));
    }

    /// <summary>
    /// Returns 0 when no table is attached. Otherwise it returns the table's row count.
    /// </summary>
    internal static unsafe int GetMailMergeRowCount(CMailMerge* merge)
    {
        DataTableHandle* textSource = (DataTableHandle*)((nint)merge + 32);
        if (GetDataTableFromHandle(textSource) != null)
        {
            return GetDataTableFromHandleForRows(textSource).Rows.Count;
        }
        return 0;
    }

    /// <summary>
    /// Creates a normal GCHandle with no target and stores its value in the first 4 bytes of the
    /// handle slot. This must happen before SetDataTableHandleTarget or either getter uses the
    /// slot.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe DataTableHandle* AllocDataTableHandle(DataTableHandle* dataTableHandle)
    {
        System.IntPtr handle = (System.IntPtr)GCHandle.Alloc(null);
        *(int*)dataTableHandle = (int)handle.ToPointer();
        return dataTableHandle;
    }

    /// <summary>
    /// Frees the GCHandle and zeroes the slot. The slot then needs a new AllocDataTableHandle
    /// before any set or get.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeDataTableHandle(DataTableHandle* dataTableHandle)
    {
        GCHandle handle = (GCHandle)new System.IntPtr(*(int*)dataTableHandle);
        handle.Free();
        *(int*)dataTableHandle = 0;
    }

    /// <summary>
    /// Replaces the handle's target in place. The handle value stored in the slot stays the same,
    /// so every holder of the slot sees the new table.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe DataTableHandle* SetDataTableHandleTarget(DataTableHandle* dataTableHandle, DataTable table)
    {
        GCHandle handle = (GCHandle)new System.IntPtr(*(int*)dataTableHandle);
        handle.Target = table;
        return dataTableHandle;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe DataTable GetDataTableFromHandle(DataTableHandle* dataTableHandle)
    {
        GCHandle handle = (GCHandle)new System.IntPtr(*(int*)dataTableHandle);
        return (DataTable)handle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe DataTable GetDataTableFromHandleForRows(DataTableHandle* dataTableHandle)
    {
        GCHandle handle = (GCHandle)new System.IntPtr(*(int*)dataTableHandle);
        return (DataTable)handle.Target;
    }

    /// <summary>
    /// Frees a subtree. Each pass recurses into the right child (offset 8), reads the left child
    /// (offset 0), deletes the current node, then moves left. The walk stops at a node whose byte
    /// at offset 21 is nonzero, the same byte GetStdNodeIsNilPointer exposes.
    /// </summary>
    internal static unsafe void DestroyStdTreeNodes(std.TreeContainer* tree, std.aav._Node* rootNode)
    {
        std.aav._Node* node = rootNode;
        if (*(sbyte*)((nint)rootNode + 21) == 0)
        {
            do
            {
                DestroyStdTreeNodes(tree, (std.aav._Node*)*(int*)((nint)node + 8));
                // The left pointer is read before the delete that follows. Reading it afterwards
                // would touch freed memory.
                node = (std.aav._Node*)*(int*)node;
                delete((void*)rootNode);
                rootNode = node;
            } while (*(sbyte*)((nint)node + 21) == 0);
        }
    }

    /// <summary>
    /// Reads the head node pointer at offset 4 of the container and returns the address of that
    /// node's offset-4 slot, the same slot GetStdNodeParentPointer gives for any node.
    /// </summary>
    internal static unsafe std.aav._Node** GetStdTreeHeadPointer(std.TreeContainer* tree)
    {
        return (std.aav._Node**)(*(int*)((nint)tree + 4) + 4);
    }

    internal static unsafe void DeleteStdBuffer(std.BufferHolder* buffer)
    {
        delete((void*)*(int*)((nint)buffer + 4));
    }

    internal static unsafe sbyte* GetStdNodeColorPointer(std.aav._Node* node)
    {
        return (sbyte*)((nint)node + 20);
    }

    internal static unsafe sbyte* GetStdNodeIsNilPointer(std.aav._Node* node)
    {
        return (sbyte*)((nint)node + 21);
    }

    internal static unsafe std.aav._Node** GetStdNodeLeftPointer(std.aav._Node* node)
    {
        return (std.aav._Node**)node;
    }

    internal static unsafe std.aav._Node** GetStdNodeParentPointer(std.aav._Node* node)
    {
        return (std.aav._Node**)((nint)node + 4);
    }

    internal static unsafe std.aav._Node** GetStdNodeRightPointer(std.aav._Node* node)
    {
        return (std.aav._Node**)((nint)node + 8);
    }

    internal static unsafe void DeleteStdNode(std.NodeDeleter* deleter, std.aav._Node* node, uint count)
    {
        delete((void*)node);
    }

    internal static unsafe void DeleteStdHandleHolder(std.HandleHolder* holder)
    {
        delete((void*)*(int*)holder);
    }

    internal static unsafe void DeleteOtherStdNode(std.NodeAllocator* allocator, std.aba._Node* node, uint count)
    {
        delete((void*)node);
    }

    /// <summary>
    /// When the bit is clear, writes the count from offset 8. Otherwise it reads a count and
    /// resizes the holder through aabe before the elements are read. The resize must come first so
    /// the buffer at offset 4 can hold them.
    /// </summary>
    internal static unsafe void SerializePointerArrayHolder(PointerArrayHolder* holder, CArchive* ar)
    {
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            amku(ar, (uint)(*(int*)((nint)holder + 8)));
        }
        else
        {
            uint count = amkv(ar);
            aabe(holder, (int)count, -1);
        }
        // Both directions then pass the element buffer and the count, which is current after any
        // resize, to SerializeMailMergePointers.
        SerializeMailMergePointers(ar, (CMailMerge**)*(int*)((nint)holder + 4), *(int*)((nint)holder + 8));
    }

    /// <summary>
    /// Copies one 32-bit pointer value from source into destination when destination is non-null.
    /// The finally block releases destination only if that copy did not complete.
    /// </summary>
    internal static unsafe void ConstructMergeTextDoElement(std.PointerAllocator* allocator, CMergeTextDo** destination, CMergeTextDo** source)
    {
        void* memory = (void*)destination;
        bool completed = false;

        try
        {
            if (destination != null)
            {
                *(int*)destination = *(int*)source;
            }
            completed = true;
        }
        finally
        {
            if (!completed)
            {
                delete((void*)destination, memory);
            }
        }
    }

    /// <summary>
    /// A nonzero count with a null buffer raises an invalid-argument exception before any data
    /// moves. A zero count does nothing.
    /// </summary>
    internal static unsafe void SerializeMailMergePointers(CArchive* ar, CMailMerge** pElements, int nCount)
    {
        if ((nCount != 0) && (pElements == null))
        {
            AfxThrowInvalidArgException();
        }
        uint remaining;
        uint chunk;
        CMailMerge** current;
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            remaining = (uint)nCount;
            current = pElements;
            if ((uint)nCount > 0u)
            {
                do
                {
                    // Transfers at most 536870911 pointers per call, so the byte size chunk * 4
                    // (at most 2147483644) stays within a signed 32-bit value. Larger counts take
                    // several passes.
                    if (remaining < 536870911u)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 536870911u;
                    }
                    amkw(ar, (void*)current, chunk * 4u);
                    remaining = remaining - chunk;
                    current = (CMailMerge**)((int)(chunk * 4u) + (nint)current);
                } while (remaining > 0u);
            }
            return;
        }
        remaining = (uint)nCount;
        current = pElements;
        if ((uint)nCount > 0u)
        {
            do
            {
                if (remaining < 536870911u)
                {
                    chunk = remaining;
                }
                else
                {
                    chunk = 536870911u;
                }
                uint byteCount = chunk * 4u;
                // A short read raises an archive exception with code 3, leaving the remaining
                // elements untouched.
                if (amkx(ar, (void*)current, byteCount) != byteCount)
                {
                    AfxThrowArchiveException(3, null);
                    return;
                }
                remaining = remaining - chunk;
                current = (CMailMerge**)((int)(chunk * 4u) + (nint)current);
            } while (remaining > 0u);
        }
    }

    /// <summary>
    /// Copies two 32-bit words from source into destination when destination is non-null. The
    /// unwind path deletes the destination only if the copy did not complete.
    /// </summary>
    internal static unsafe void ConstructStdPair(std.PairAllocator* allocator, std.PairStorage* destination, std.PairSource* source)
    {
        std.PairStorage* destinationForUnwind = destination;
        bool completed = false;

        try
        {
            if (destination != null)
            {
                *(int*)destination = *(int*)source;
                *(int*)((nint)destination + 4) = *(int*)((nint)source + 4);
            }
            completed = true;
        }
        finally
        {
            if (!completed)
            {
                delete((void*)destinationForUnwind, (void*)destination);
            }
        }
    }

    internal static unsafe int OnInitMailMergeDSourceDlg(CMailMergeDSourceDlg* dialog)
    {
        // Button 14445 is disabled when aapa returns 0, and button 14555 when CheckWdmState
        // returns 0. Both checks run before any button is picked.
        if (aapa() == 0)
        {
            amft(amfb((CWnd*)dialog, 14445), 0);
        }
        if (CheckWdmState() == 0)
        {
            amft(amfb((CWnd*)dialog, 14555), 0);
        }
        CButton* button;
        // The mail-merge type is shifted by one so that -1 becomes case 0. Type -1 picks 14557, 0
        // picks 14554, 1 picks 14445, 2 picks 14555, 3 picks 14556, and any other value falls back
        // to 14554.
        switch ((int)GetMailMergeType((CMailMerge*)*(int*)((nint)dialog + 148)) + 1)
        {
            case 0:
                button = (CButton*)amfb((CWnd*)dialog, 14557);
                break;
            case 2:
                button = (CButton*)amfb((CWnd*)dialog, 14445);
                break;
            case 3:
                button = (CButton*)amfb((CWnd*)dialog, 14555);
                break;
            case 4:
                button = (CButton*)amfb((CWnd*)dialog, 14556);
                break;
            case 1:
            default:
                button = (CButton*)amfb((CWnd*)dialog, 14554);
                break;
        }
        // The chosen button gets message 241 with wParam 1, and the result of amfc is returned.
        if (button != null)
        {
            SendMessageW(*(int*)((nint)button + 32), 241u, 1u, 0);
        }
        return amfc((CDialog*)dialog);
    }

    internal static unsafe AFX_MSGMAP* GetMailMergeRecDlgMessageMap(CMailMergeRecDlg* dialog)
    {
        return aabx();
    }

    internal static unsafe void DoMailMergeRecDlgDataExchange(CMailMergeRecDlg* dialog, CDataExchange* pDX)
    {
        DDX_Control(pDX, 14793, (CWnd*)((nint)dialog + 152));
    }

    /// <summary>
    /// Sets every list item's check through amxg with 1. The list handle at offset 184 is re-read
    /// and the item count re-queried with message 4100 on each pass, so the loop follows the list's
    /// current size. An empty list does nothing.
    /// </summary>
    internal static unsafe void SelectAllMailMergeRecords(CMailMergeRecDlg* dialog)
    {
        int item = 0;
        HWND__* listWindow = (HWND__*)*(int*)((nint)dialog + 184);
        if (0 < SendMessageW(listWindow, 4100u, 0u, 0))
        {
            CListCtrl* list = (CListCtrl*)((nint)dialog + 152);
            do
            {
                amxg(list, item, 1);
                item = item + 1;
                listWindow = (HWND__*)*(int*)((nint)dialog + 184);
            } while (item < SendMessageW(listWindow, 4100u, 0u, 0));
        }
    }

    /// <summary>
    /// Same loop as SelectAllMailMergeRecords, passing 0 to amxg for each item.
    /// </summary>
    internal static unsafe void DeselectAllMailMergeRecords(CMailMergeRecDlg* dialog)
    {
        int item = 0;
        HWND__* listWindow = (HWND__*)*(int*)((nint)dialog + 184);
        if (0 < SendMessageW(listWindow, 4100u, 0u, 0))
        {
            CListCtrl* list = (CListCtrl*)((nint)dialog + 152);
            do
            {
                amxg(list, item, 0);
                item = item + 1;
                listWindow = (HWND__*)*(int*)((nint)dialog + 184);
            } while (item < SendMessageW(listWindow, 4100u, 0u, 0));
        }
    }

    internal static unsafe void ToggleMailMergeRecordSelection(CMailMergeRecDlg* dialog)
    {
        int item = 0;
        HWND__* listWindow = (HWND__*)*(int*)((nint)dialog + 184);
        if (0 < SendMessageW(listWindow, 4100u, 0u, 0))
        {
            CListCtrl* list = (CListCtrl*)((nint)dialog + 152);
            do
            {
                // Reads each item's state through amxf and writes the opposite. A zero state
                // becomes 1, and any nonzero state becomes 0.
                int check = amxf(list, item) == 0 ? 1 : 0;
                amxg(list, item, check);
                item = item + 1;
                listWindow = (HWND__*)*(int*)((nint)dialog + 184);
            } while (item < SendMessageW(listWindow, 4100u, 0u, 0));
        }
    }

    internal static unsafe void ShowMailMergeRecError(CMailMergeRecDlg* dialog)
    {
        AfxGetModuleState();
        ykh(550);
    }

    /// <summary>
    /// Walks list items from last to first and removes the DataTable row with the same index for
    /// each item whose amxf state is zero. Going backwards keeps the indices of unvisited items
    /// valid after each RemoveAt. List position i is taken as table row i. amey runs after the
    /// loop, even when the list is empty.
    /// </summary>
    internal static unsafe void RemoveUnselectedMailMergeRecords(CMailMergeRecDlg* dialog)
    {
        int item = SendMessageW(*(int*)((nint)dialog + 184), 4100u, 0u, 0) - 1;
        if (item >= 0)
        {
            CListCtrl* list = (CListCtrl*)((nint)dialog + 152);
            do
            {
                if (amxf(list, item) == 0)
                {
                    GetDataTableFromHandleForRows((DataTableHandle*)((nint)dialog + 268)).Rows.RemoveAt(item);
                }
                item = item - 1;
            } while (item >= 0);
        }
        amey((CDialog*)dialog);
    }

    internal static unsafe DataTable GetMailMergeRecDataTable(CMailMergeRecDlg* dialog)
    {
        return GetDataTableFromHandle((DataTableHandle*)((nint)dialog + 268));
    }

    internal static unsafe int SetListCtrlColumn(CListCtrl* list, int nCol, tagLVCOLUMNW* pColumn)
    {
        return SendMessageW(*(int*)((nint)list + 32), 4192u, (uint)nCol, pColumn);
    }

    internal static unsafe int QueryMainFrameStatus(CMainFrame* frame)
    {
        return 0;
    }

    /// <summary>
    /// Same allocate, construct and free-on-throw pattern as CreateLayer, with a 5572-byte block
    /// and aacq as the constructor.
    /// </summary>
    internal static unsafe CObject* CreateMainFrame()
    {
        CMainFrame* memory = (CMainFrame*)@new(5572u);
        bool constructed = false;
        CMainFrame* result;

        try
        {
            if (memory != null)
            {
                result = aacq(memory);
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

    internal static unsafe CRuntimeClass* GetMainFrameRuntimeClass()
    {
        return anaj();
    }

    internal static unsafe AFX_MSGMAP* GetMainFrameMessageMap(CMainFrame* frame)
    {
        return aacp();
    }

    internal static unsafe int PreTranslateMainFrameMessage(CMainFrame* frame, tagMSG* pMsg)
    {
        return amzt((CFrameWndEx*)frame, pMsg);
    }

    /// <summary>
    /// Turns any nonzero result from amyd into exactly 1, and zero into 0.
    /// </summary>
    internal static unsafe int LoadMainFrame(CMainFrame* frame, uint nIDResource, uint dwDefaultStyle, CWnd* pParentWnd, CCreateContext* pContext)
    {
        int result;
        if (amyd((CFrameWndEx*)frame, nIDResource, dwDefaultStyle, pParentWnd, pContext) != 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal static unsafe void OnMainFrameFinalize(CMainFrame* frame)
    {
        amyc((CFrameWndEx*)frame);
    }

    internal static unsafe int CanMainFrameClose(CMainFrame* frame)
    {
        return 1;
    }

    internal static unsafe void OnMainFrameEmptyHandler(CMainFrame* frame)
    {
    }

    internal static unsafe void OnMainFrameUpdateEmpty(CMainFrame* frame, CCmdUI* pCmdUI)
    {
    }

    /// <summary>
    /// Computes the view's zoom through GetMinScaledFraction with 100. It updates the ribbon slider
    /// (command id 32805) only when the zoom differs from the value cached at offset 1064, then
    /// stores the new value there. Repeated updates at an unchanged zoom therefore skip the slider.
    /// </summary>
    internal static unsafe void UpdateZoomSlider(CMainFrame* frame, CCmdUI* pCmdUI)
    {
        int zoom = GetMinScaledFraction((CKScrollView*)ampu((CFrameWnd*)frame), 100);
        if (zoom != *(int*)((nint)frame + 1064))
        {
            SetSliderZoom((CMyRibbonSlider*)ankj(aaiy(), (CObject*)amxy(*(int*)((nint)frame + 1104), 32805u)), zoom);
            *(int*)((nint)frame + 1064) = zoom;
        }
    }

    /// <summary>
    /// Reads the current slider value and hands it to aaet. The cache at offset 1064 is not touched
    /// here.
    /// </summary>
    internal static unsafe void OnZoomSliderMoved(CMainFrame* frame)
    {
        int zoom = GetSliderZoom((CMyRibbonSlider*)ankj(aaiy(), (CObject*)amxy(*(int*)((nint)frame + 1104), 32805u)));
        aaet(frame, zoom);
    }

    internal static unsafe void CloseEditZoomDlg(CEditZoomDlg* dialog)
    {
        amfh((CDialog*)dialog);
    }

    internal static unsafe void OnMainFrameEmptyCommand(CMainFrame* frame)
    {
    }

    /// <summary>
    /// Ignores command and value. Calls amxt, then ClearStdObj, then amxs with 32770 on the frame's
    /// handle, and returns amxt's result.
    /// </summary>
    internal static unsafe int OnMainFrameCommandHandler(CMainFrame* frame, uint command, int value)
    {
        int result = amxt((CWnd*)frame, 0u, 0);
        ClearStdObj();
        amxs(*(int*)((nint)frame + 32), 32770u, 0u, 0, 1, 0);
        return result;
    }

    /// <summary>
    /// Returns 1 only when the standard palette exists and selecting it into the window DC yields a
    /// previous palette. In that case the palette is realized, the old one is put back, and the
    /// window is invalidated. The DC is released on both paths that obtained it. A null palette
    /// returns 0 without touching a DC.
    /// </summary>
    internal static unsafe int RealizeStandardPalette(CMainFrame* frame)
    {
        CDC* dc;
        CPalette* oldPalette;
        CPalette* palette = (CPalette*)GetStdPalette();
        if (palette != null)
        {
            dc = ammx(GetDC(*(int*)((nint)frame + 32)));
            oldPalette = amms(dc, palette, 0);
            if (oldPalette != null)
            {
                RealizePalette(*(int*)((nint)dc + 4));
                amms(dc, oldPalette, 0);
                InvalidateRect(*(int*)((nint)frame + 32), null, 1);
                ReleaseDC(*(int*)((nint)frame + 32), *(int*)((nint)dc + 4));
                return 1;
            }
            ReleaseDC(*(int*)((nint)frame + 32), *(int*)((nint)dc + 4));
        }
        return 0;
    }

    internal static unsafe void OnMainFrameFocusChanged(CMainFrame* frame, CWnd* pFocusWnd)
    {
        // After amxr, message 785 is posted, not sent, so it is delivered later to the color tab
        // window and the active view when each exists. The focus window's handle goes in wParam,
        // or null when pFocusWnd is null.
        amxr((CFrameWnd*)frame, pFocusWnd);
        HWND__* viewFocusHandle;
        if (GetColorTabWindow() != null)
        {
            HWND__* colorTabFocusHandle;
            if (pFocusWnd == null)
            {
                colorTabFocusHandle = null;
            }
            else
            {
                colorTabFocusHandle = (HWND__*)*(int*)((nint)pFocusWnd + 32);
            }
            PostMessageW(*(int*)((nint)GetColorTabWindow() + 32), 785u, colorTabFocusHandle, 0);
        }
        CView* view = ampu((CFrameWnd*)frame);
        if (view != null)
        {
            if (pFocusWnd == null)
            {
                viewFocusHandle = null;
            }
            else
            {
                viewFocusHandle = (HWND__*)*(int*)((nint)pFocusWnd + 32);
            }
            PostMessageW(*(int*)((nint)view + 32), 785u, viewFocusHandle, 0);
        }
    }

    /// <summary>
    /// Ignores lpszSection. Runs amfk and ClearStdObj, then amxs with 32770 followed by 26.
    /// ResetMainFrameState does the same steps and returns 0.
    /// </summary>
    internal static unsafe void LoadMainFrameState(CMainFrame* frame, char* lpszSection)
    {
        amfk((CWnd*)frame);
        ClearStdObj();
        amxs(*(int*)((nint)frame + 32), 32770u, 0u, 0, 1, 0);
        amxs(*(int*)((nint)frame + 32), 26u, 0u, 0, 1, 0);
    }

    internal static unsafe int ResetMainFrameState(CMainFrame* frame, uint command, int value)
    {
        amfk((CWnd*)frame);
        ClearStdObj();
        amxs(*(int*)((nint)frame + 32), 32770u, 0u, 0, 1, 0);
        amxs(*(int*)((nint)frame + 32), 26u, 0u, 0, 1, 0);
        return 0;
    }

    internal static unsafe void RefreshMainFrameView(CMainFrame* frame)
    {
        amxs(*(int*)((nint)frame + 32), 29u, 0u, 0, 1, 0);
    }

    /// <summary>
    /// Fits an nWidth:nHeight box into rect, keeping left and top fixed. The height comes from rect
    /// first, and the width is scaled from it with MulDiv. For example, a 300x100 rect with 400:200
    /// gives width 200, so right becomes left + 200. For a 150x100 rect the width is capped at 150
    /// and the height recomputed as 75.
    /// </summary>
    internal static unsafe void MatchAspectRatioForScannedImages(CRect* rect, int nWidth, int nHeight)
    {
        int width;
        int height = *(int*)((nint)rect + 12) - *(int*)((nint)rect + 4);
        width = MulDiv(height, nWidth, nHeight);
        int availableWidth = *(int*)((nint)rect + 8) - *(int*)rect;
        if (width > availableWidth)
        {
            width = availableWidth;
            height = MulDiv(width, nHeight, nWidth);
        }
        // A degenerate result falls back to the raw nWidth or nHeight, so an empty rect still
        // receives a positive size. These values are then written as right = left + width and
        // bottom = top + height.
        if (width <= 0)
        {
            width = nWidth;
        }
        if (height <= 0)
        {
            height = nHeight;
        }
        *(int*)((nint)rect + 12) = *(int*)((nint)rect + 4) + height;
        *(int*)((nint)rect + 8) = *(int*)rect + width;
    }

    internal static unsafe void NotifyMainFrameChange(CMainFrame* frame, int bNotify)
    {
        amxp((CFrameWndEx*)frame, bNotify);
    }
}
