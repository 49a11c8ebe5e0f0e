using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static unsafe int GetTileDocumentFlags(CTile1* tile)
    {
        CDrawPlusDoc* doc;
        int result;

        // The document pointer is at offset 4. With no document the flags are 0.
        doc = *(CDrawPlusDoc**)((byte*)tile + 4);
        result = 0;
        if (doc != null)
            result = *(int*)((byte*)doc + 436);
        return result;
    }

    internal static unsafe CTile* InitTileWithPaper(CTile1* tile, CTile* result, CPoint pt, int paperId)
    {
        *(int*)result = 0;
        *(int*)((byte*)result + 4) = 0;
        *(int*)((byte*)result + 8) = paperId;
        return result;
    }

    internal static unsafe int IsTileInPlaceReady(CTileInPlace* tile)
    {
        int result;

        result = 1;
        return result;
    }

    internal static unsafe int IsTileInPlaceVisible(CTileInPlace* tile)
    {
        int result;

        result = 1;
        return result;
    }

    internal static unsafe int GetTileInPlaceDocumentFlags(CTileInPlace* tile)
    {
        CDrawPlusDoc* doc;
        int result;

        doc = *(CDrawPlusDoc**)((byte*)tile + 4);
        result = 0;
        if (doc != null)
            result = *(int*)((byte*)doc + 436);
        return result;
    }

    internal static unsafe CRect* GetTileInPlaceBounds(CTileInPlace* tile, CRect* preg, int paperId)
    {
        wog(*(CDrawPlusDoc**)((byte*)tile + 4), preg, paperId);
        return preg;
    }

    internal static unsafe int GetTilePaperId(CTileInPlace* tileInPlace, CTile* tile)
    {
        return *(int*)((byte*)tile + 8);
    }

    internal static unsafe CTile* InitTileInPlaceWithPaper(CTileInPlace* tile, CTile* result, CPoint pt, int paperId)
    {
        *(int*)result = 0;
        *(int*)((byte*)result + 4) = 0;
        *(int*)((byte*)result + 8) = paperId;
        return result;
    }

    internal static unsafe CTile* InitTileInPlaceWithSpread(CTileInPlace* tile, CTile* result, int spreadId)
    {
        *(int*)result = 0;
        *(int*)((byte*)result + 4) = 0;
        *(int*)((byte*)result + 8) = spreadId;
        return result;
    }

    internal static unsafe CRuntimeClass* GetMapRuntimeClass()
    {
        CRuntimeClass* result;

        result = amnj();
        return result;
    }

    internal static unsafe AFX_MSGMAP* GetTransparencyMessageMap(CTransparencyDlg* dialog)
    {
        AFX_MSGMAP* result;

        result = adej();
        return result;
    }

    internal static unsafe void DoTransparencyDataExchange(CTransparencyDlg* dialog, CDataExchange* pDX)
    {
        DDX_Control(pDX, 15571, (CWnd*)((byte*)dialog + 148));
    }

    internal static unsafe WinDETransSolid* FindSolidTransparency(WinDETrans* pTrans)
    {
        WinDETransSolid* result;
        WinDETransSolid* solid;
        int type;

        result = null;
        if (pTrans != null)
        {
            solid = null;
            type = *(int*)((byte*)pTrans + 4);
            if (type == 1)
                solid = (WinDETransSolid*)pTrans;
            result = solid;
            // Type 1 is a solid transparency. Type 12 is a blend whose two parts are searched
            // depth-first, first part first. The first solid found is returned, or null if there
            // is none.
            if (solid == null && type == 12)
            {
                result = FindSolidTransparency(alwf((WinDETransBlendMultiply*)pTrans));
                if (result == null)
                    result = FindSolidTransparency(alwg((WinDETransBlendMultiply*)pTrans));
            }
        }
        return result;
    }

    internal static unsafe Gdiplus.Status GetImageEncoders(uint numEncoders, uint size, Gdiplus.ImageCodecInfo* encoders)
    {
        return GdipGetImageEncoders(numEncoders, size, encoders);
    }

    internal static unsafe Gdiplus.Status GetImageEncodersSize(uint* numEncoders, uint* size)
    {
        return GdipGetImageEncodersSize(numEncoders, size);
    }

    internal static unsafe Gdiplus.Status SaveImageToFile(Gdiplus.Image* image, char* filename, _GUID* clsidEncoder, Gdiplus.EncoderParameters* encoderParams)
    {
        Gdiplus.Status result;
        Gdiplus.Status stat;

        stat = GdipSaveImageToFile(*(Gdiplus.GpImage**)((byte*)image + 4), filename, clsidEncoder, encoderParams);
        if (stat != Gdiplus.Status.Ok)
        {
            *(Gdiplus.Status*)((byte*)image + 8) = stat;
            result = stat;
        }
        else
        {
            result = Gdiplus.Status.Ok;
        }

        return result;
    }

    internal static unsafe Gdiplus.Status SetBitmapResolution(Gdiplus.Bitmap* bitmap, float xdpi, float ydpi)
    {
        Gdiplus.Status result;
        Gdiplus.Status stat;

        stat = GdipBitmapSetResolution(*(Gdiplus.GpBitmap**)((byte*)bitmap + 4), xdpi, ydpi);
        if (stat != Gdiplus.Status.Ok)
        {
            *(Gdiplus.Status*)((byte*)bitmap + 8) = stat;
            result = stat;
        }
        else
        {
            result = Gdiplus.Status.Ok;
        }

        return result;
    }

    internal static unsafe AFX_MSGMAP* GetEditMessageMap(CMyEditCtrl* edit)
    {
        return adfw();
    }

    internal static unsafe void SetEditRichText(CMyEditCtrl* edit, CKRichText* pText)
    {
        *(CKRichText**)((byte*)edit + 116) = pText;
    }

    internal static unsafe void ResetEditControl(CMyEditCtrl* edit)
    {
    }

    internal static unsafe CCharAttributes* GetEditCharAttributes(CMyEditCtrl* edit)
    {
        return (CCharAttributes*)((byte*)edit + 120);
    }

    internal static unsafe int HandleEditNotify(CMyEditCtrl* edit, tagNMHDR* header, int* result)
    {
        adgn(edit);
        return 0;
    }

    internal static unsafe CObject* CreateTextNodeMt()
    {
        CTextNodeMt* memory;
        CTextNodeMt* node;

        // If allocation fails, this returns null instead of a node.
        memory = (CTextNodeMt*)@new(252u);
        if (memory != null)
        {
            node = adhb(memory);
        }
        else
        {
            node = null;
        }
        return (CObject*)node;
    }

    internal static unsafe CRuntimeClass* GetTextNodeRuntimeClass()
    {
        CRuntimeClass* result;

        result = ahrq();
        return result;
    }

    internal static unsafe int IsTextNodeObjectOfType(CTextNodeMt* node, CBaseDo* pObj)
    {
        int result;

        result = amhn((CObject*)pObj, aeuc());
        return result;
    }

    internal static unsafe void UpdateTextNodeState(CTextNodeMt* node)
    {
        // When the flag at offset 48 is zero, the state at offset 44 is not examined.
        if (*(int*)((byte*)node + 48) == 0)
        {
            adhj(node, 0);
        }
        else
        {
            switch (*(int*)((byte*)node + 44))
            {
                // Any state not listed gives up the captured tool.
                default:
                    ReleaseCapturedTool((CBaseMt*)node);
                    break;
                case 12:
                case 13:
                    adhk(node);
                    break;
                case 14:
                case 15:
                    adhl(node);
                    break;
                case 16:
                    adhm(node);
                    break;
            }
        }
    }

    internal static unsafe void ReleaseTextNode(CTextNodeMt* node)
    {
        OnBaseIdle((CBaseMt*)node);
    }

    internal static unsafe void OnTextNodeUpdate(CTextNodeMt* node, CView* pSender, int lHint, CObject* pHint)
    {
        OnNodeUpdate((CNodeMt*)node, pSender, lHint, pHint);
        if (*(int*)((byte*)node + 140) == 0)
        {
            // The cached layout is reset only when no lock flag is set at offset 140, and only for
            // a zero hint or one with any of bits 0x4C. Setting the index at offset 100 to -1
            // marks that nothing is cached.
            if (lHint == 0 || (lHint & 76) != 0)
            {
                adjc((vu*)((byte*)node + 108), 0);
                *(int*)((byte*)node + 248) = 0;
                *(int*)((byte*)node + 100) = -1;
            }
        }
    }

    internal static unsafe void ClearTextNodeOutline(CTextNodeMt* node)
    {
        ResetConstraint(GetConstraintManager((CBaseMt*)node));
        ajba((COutline*)((byte*)node + 192), 0);
    }

    internal static unsafe void ResetTextNodeOutline(CTextNodeMt* node)
    {
        ajba((COutline*)((byte*)node + 192), 0);
    }

    internal static unsafe void NoOpTextNode(CTextNodeMt* node)
    {
    }

    internal static unsafe void ApplyCharAttributesWithUndo(CTextNodeMt* node, CCharAttributes* charAtts, uint mask, char* undoStr)
    {
        // The edit runs between PreEdit and PostEdit hints, inside the wot/wou pair. The undo
        // event is recorded before the text changes, so it captures the state from before the
        // edit.
        CUndoEdit* memory;
        CDrawPlusDoc* pDoc;
        CSelection* selection;
        CKRichText* richText;
        CUndoEdit* undoEdit;
        CArtTextDo* artText;

        pDoc = wkv();
        wot(pDoc);
        wpe(pDoc, Hint_Type.Hint_PreEdit, 0);
        memory = (CUndoEdit*)@new(52u);
        if (memory != null)
        {
            // If allocation fails, a null event is still handed to AddUndoEvent.
            undoEdit = adke(memory, *(CSelection**)((byte*)pDoc + 464));
        }
        else
        {
            undoEdit = null;
        }
        AddUndoEvent(pDoc, (CUndoEvent*)undoEdit, undoStr);
        artText = adhn(node);
        richText = *(CKRichText**)((byte*)artText + 184);
        // The attributes are applied to the whole text, from 0 to the length stored at offset 36,
        // and then copied to the current selection's text settings.
        acbm(richText, 0, *(int*)((byte*)richText + 36), charAtts, mask);
        selection = *(CSelection**)((byte*)wkv() + 464);
        ApplyTextSsAttributes((CTextSs*)ankj(acwn(), (CObject*)acky(selection)), charAtts, mask);
        aeuv(artText);
        wpe(pDoc, Hint_Type.Hint_PostEdit, 0);
        wou(pDoc);
    }

    internal static unsafe CPoint* GetElementAt8(ObjectArrayBase* array, int nIndex)
    {
        // The index must be in [0, count), with the count at offset 8, or an invalid-argument
        // exception is thrown. The elements are 8 bytes apart.
        if (nIndex >= 0 && nIndex < *(int*)((byte*)array + 8))
        {
            return (CPoint*)(*(byte**)((byte*)array + 4) + nIndex * 8);
        }
        AfxThrowInvalidArgException();
        return null;
    }

    internal static unsafe CTextNodeMtHandle* GetHandleAt32(wc* array, int nIndex)
    {
        // Bounds are checked against the count at offset 8, and the elements are 32 bytes apart.
        if (nIndex >= 0 && nIndex < *(int*)((byte*)array + 8))
        {
            return (CTextNodeMtHandle*)(*(byte**)((byte*)array + 4) + nIndex * 32);
        }
        AfxThrowInvalidArgException();
        return null;
    }

    internal static unsafe CTextNodeMtHandle* GetHandleByIndex(wc* array, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((byte*)array + 8))
        {
            return (CTextNodeMtHandle*)(*(byte**)((byte*)array + 4) + nIndex * 32);
        }
        AfxThrowInvalidArgException();
        return null;
    }

    internal static unsafe void SerializeHandleArray(wc* array, CArchive* ar)
    {
        uint nSize;

        // Bit 0 of the archive mode marks loading. The array is resized to the stored count before
        // SerializeElements fills it, so the buffer is large enough.
        if ((*(int*)((byte*)ar + 24) & 1) != 0)
        {
            nSize = amkv(ar);
            adje(array, (int)nSize, -1);
        }
        else
        {
            amku(ar, (uint)*(int*)((byte*)array + 8));
        }
        SerializeElements(ar, *(CTextNodeMtHandle**)((byte*)array + 4), *(int*)((byte*)array + 8));
    }

    internal static unsafe void NoOpWrite(vu* array, void* p, int n)
    {
    }

    internal static unsafe void SerializeVu(vu* array, CArchive* ar)
    {
        adjg(array, ar);
    }

    internal static unsafe void SerializeElements(CArchive* ar, CTextNodeMtHandle* pElements, int nCount)
    {
        CTextNodeMtHandle* current;
        uint remaining;
        uint chunk;
        uint nBytes;

        // A null buffer is accepted only when the count is zero; any other null throws before the
        // archive is touched.
        if (nCount != 0 && pElements == null)
            AfxThrowInvalidArgException();
        if ((*(int*)((byte*)ar + 24) & 1) != 0)
        {
            remaining = (uint)nCount;
            current = pElements;
            if (remaining > 0)
            {
                do
                {
                    // Each write is capped at 0x3FFFFFF elements, so 32 * chunk stays below 2^31
                    // and fits the byte count the archive call takes. Larger arrays go through the
                    // loop several times.
                    if (remaining >= 0x3FFFFFF)
                        chunk = 0x3FFFFFF;
                    else
                        chunk = remaining;
                    // Each handle is 32 bytes, the same stride that GetHandleAt32 uses for
                    // indexing.
                    nBytes = 32 * chunk;
                    // A short read means the archive ended too early, so it throws instead of
                    // leaving the handles partly filled.
                    if (amkx(ar, current, nBytes) != nBytes)
                        AfxThrowArchiveException(3, null);
                    remaining -= chunk;
                    current = (CTextNodeMtHandle*)((byte*)current + nBytes);
                }
                while (remaining > 0);
            }
        }
        else
        {
            remaining = (uint)nCount;
            current = pElements;
            if (remaining > 0)
            {
                do
                {
                    if (remaining >= 0x3FFFFFF)
                        chunk = 0x3FFFFFF;
                    else
                        chunk = remaining;
                    nBytes = 32 * chunk;
                    amkw(ar, current, nBytes);
                    remaining -= chunk;
                    current = (CTextNodeMtHandle*)((byte*)current + nBytes);
                }
                while (remaining > 0);
            }
        }
    }

    internal static unsafe CTextNodeMtHandle* ResetHandleFields(CTextNodeMtHandle* handle)
    {
        *(int*)((byte*)handle + 8) = 0;
        *(int*)((byte*)handle + 12) = 0;
        *(int*)((byte*)handle + 16) = 0;
        *(int*)((byte*)handle + 20) = 0;
        *(int*)((byte*)handle + 24) = 0;
        *(int*)((byte*)handle + 28) = 0;
        return handle;
    }

    internal static unsafe void RecordColourUndo(CUndoColourTable* undo, CBaseDo* pObj)
    {
        CBaseDo* oldObject;

        // Each object is appended alongside the value aexu returns for it, so the two arrays stay
        // the same length and pair up by index.
        ammh((CPtrArray*)((byte*)undo + 24), *(int*)((byte*)undo + 32), pObj);
        oldObject = aexu(pObj);
        ammh((CPtrArray*)((byte*)undo + 44), *(int*)((byte*)undo + 52), oldObject);
    }

    internal static unsafe void RecordColourNameChange(CUndoColourTable* undo, AtlNativeValue* oldName, AtlNativeValue* newName)
    {
        amfp((AtlNativeValue*)((byte*)undo + 64), oldName);
        amfp((AtlNativeValue*)((byte*)undo + 68), newName);
    }

    internal static unsafe void RecordAddLayer(CUndoAddLayer* undo, CLayer* pLayer)
    {
        ammh((CPtrArray*)((byte*)undo + 12), *(int*)((byte*)undo + 20), pLayer);
    }

    internal static unsafe void SetUndoMaxDepth(CUndoStack* stack, int maxDepth)
    {
        ur* undoEvents;
        ur* redoEvents;
        int undoCount;

        *(int*)((byte*)stack + 48) = maxDepth;
        // Undo events beyond the new depth are released and then removed, so the stack holds at
        // most maxDepth entries. If maxDepth is at or above the current count, nothing changes.
        undoCount = *(int*)((byte*)stack + 16);
        if (maxDepth < undoCount)
        {
            undoEvents = (ur*)((byte*)stack + 8);
            admp(undoEvents, maxDepth, undoCount - maxDepth);
            ammk((CPtrArray*)undoEvents, maxDepth, -1);
        }
        // The redo stack is cut to the same limit using the count at offset 36.
        if (maxDepth < *(int*)((byte*)stack + 36))
        {
            redoEvents = (ur*)((byte*)stack + 28);
            ammk((CPtrArray*)redoEvents, maxDepth, -1);
            admp(redoEvents, maxDepth, *(int*)((byte*)stack + 36) - maxDepth);
        }
    }

    internal static unsafe void ClearUndoStacks(CUndoStack* stack)
    {
        ur* undoEvents;
        ur* redoEvents;

        undoEvents = (ur*)((byte*)stack + 8);
        // Both stacks are emptied from index 0 up to their current counts.
        admp(undoEvents, 0, *(int*)((byte*)undoEvents + 8));
        redoEvents = (ur*)((byte*)stack + 28);
        admp(redoEvents, 0, *(int*)((byte*)redoEvents + 8));
    }

    internal static unsafe CObject* CreateUndoStack()
    {
        CUndoStack* memory;
        CUndoStack* stack;

        // If allocation fails, the result is null.
        memory = (CUndoStack*)@new(60u);
        if (memory != null)
        {
            stack = adlw(memory);
        }
        else
        {
            stack = null;
        }
        return (CObject*)stack;
    }

    internal static unsafe CRuntimeClass* GetUndoStackRuntimeClass()
    {
        CRuntimeClass* result;

        result = amls();
        return result;
    }

    internal static unsafe void NoOpUndoSerialize(ur* array, CArchive* ar)
    {
    }

    internal static unsafe void NoOpSerialize(afk* array, CArchive* ar)
    {
    }

    internal static unsafe void DDX_ComboBox(CDataExchange* pDX, int nIDC, int* value, eUnit unitId, int dp, int wid)
    {
        HWND__* hWnd;
        double currentValue;

        // The integer is widened to double for the unit helper, which reads it as an integer field
        // shown in a combo box.
        currentValue = *value;
        hWnd = ancx(pDX, nIDC);
        DDX_UnitHelper(pDX, hWnd, unitId, value, currentValue, dp, wid, Ddxuh_Type.Ddxuh_Int, Gt_Type.Gt_Combo);
    }

    internal static unsafe void SetText(char* buf, HWND__* hWnd, Gt_Type type)
    {
        int count;

        switch (type)
        {
            case Gt_Type.Gt_Text:
                SetWindowTextW(hWnd, buf);
                break;
            case Gt_Type.Gt_Win:
                // LB_SELECTSTRING selects the first list entry that starts with the text.
                SendMessageW(hWnd, 0x18Cu, 0u, (int)buf);
                break;
            case Gt_Type.Gt_Combo:
                // CB_FINDSTRINGEXACT gives a negative result when no entry matches. In that case
                // the text is typed into the edit part; otherwise the matching entry is selected
                // with CB_SETCURSEL.
                count = SendMessageW(hWnd, 0x158u, 0u, (int)buf);
                if (count < 0)
                    SetWindowTextW(hWnd, buf);
                else
                    SendMessageW(hWnd, 0x14Eu, (uint)count, 0);
                break;
        }
    }

    internal static unsafe void DoUpdateCheckDataExchange(CUpdateCheckDlg* dialog, CDataExchange* pDX)
    {
        DDX_Check(pDX, 14697, (int*)((byte*)dialog + 148));
    }

    internal static unsafe void InitUpdateCheckDlg(CUpdateCheckDlg* dialog)
    {
        amgf((CWnd*)dialog, 1);
        amey((CDialog*)dialog);
    }

    internal static unsafe void InitUpdateCheckDlgFull(CUpdateCheckDlg* dialog)
    {
        amgf((CWnd*)dialog, 1);
        amey((CDialog*)dialog);
        amlg((CDialog*)dialog);
    }

    internal static unsafe void DoUpgradeDataExchange(CUpgradeNowDlg* dialog, CDataExchange* pDX)
    {
        DDX_Text(pDX, 32824, (AtlNativeValue*)((byte*)dialog + 152));
    }

    internal static unsafe AFX_MSGMAP* GetUpgradeMessageMap(CUpgradeNowDlg* dialog)
    {
        return adnx();
    }

    internal static unsafe int OnUpgradeInitDialog(CUpgradeNowDlg* dialog)
    {
        amfc((CDialog*)dialog);
        // WM_SETICON is sent twice with the same icon, once with wParam 1 for the big icon and
        // once with 0 for the small one.
        SendMessageW(*(HWND__**)((byte*)dialog + 32), NativeCodes.WM_SETICON, 1u, *(int*)((byte*)dialog + 148));
        SendMessageW(*(HWND__**)((byte*)dialog + 32), NativeCodes.WM_SETICON, 0u, *(int*)((byte*)dialog + 148));
        *(HBRUSH__**)((byte*)dialog + 156) = CreateSolidBrush(0xF2EAD4u);
        return 1;
    }

    internal static unsafe HICON__* GetUpgradeIcon(CUpgradeNowDlg* dialog)
    {
        return *(HICON__**)((byte*)dialog + 148);
    }

    internal static unsafe void OpenUpgradePage(CUpgradeNowDlg* dialog)
    {
        ShellExecuteW(null, null, GetDefaultText(), null, null, 1);
    }

    internal static unsafe void ReleaseUpgradeBrush(CUpgradeNowDlg* dialog)
    {
        DeleteObject(*(HBRUSH__**)((byte*)dialog + 156));
        *(HBRUSH__**)((byte*)dialog + 156) = null;
    }

    internal static unsafe HBRUSH__* OnUpgradeCtlColor(CUpgradeNowDlg* dialog, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        HBRUSH__* result;

        result = amoz((CWnd*)dialog, pDC, pWnd, nCtlColor);
        // CTLCOLOR_DLG (4) and CTLCOLOR_STATIC (6) use the dialog's own brush. For static
        // controls, ameu(pDC, 1) is also called before returning that brush. Other control types
        // keep the default brush.
        if (4u == nCtlColor)
        {
            result = *(HBRUSH__**)((byte*)dialog + 156);
        }
        else
        {
            if (6u == nCtlColor)
            {
                result = *(HBRUSH__**)((byte*)dialog + 156);
                ameu(pDC, 1);
            }
        }

        return result;
    }

    internal static unsafe void RenameFile(CFile* file, char* lpszNewName)
    {
        // A null name throws, and the stored name is left as it was.
        if (lpszNewName != null)
            amfp((AtlNativeValue*)((byte*)file + 12), lpszNewName);
        else
            AfxThrowInvalidArgException();
    }

    internal static unsafe Visit_Result VisitInvalidateSpread(CVInvalidateGuides* visitor, CSpread* pSpread)
    {
        *(int*)((byte*)visitor + 8) = FindSpreadIndex(*(CDrawPlusDoc**)((byte*)visitor + 4), pSpread);
        return Visit_Result.Visit_Continue;
    }

    internal static unsafe Visit_Result VisitInvalidateLayer(CVInvalidateGuides* visitor, CLayer* pLayer)
    {
        // Skip keeps layers from being walked for guide invalidation.
        return Visit_Result.Visit_Skip;
    }

    internal static unsafe Visit_Result VisitSpreadDefault(CVisitor* visitor, CSpread* pSpread)
    {
        return Visit_Result.Visit_Continue;
    }

    internal static unsafe Visit_Result VisitPageDefault(CVisitor* visitor, CPage* pPage)
    {
        return Visit_Result.Visit_Continue;
    }

    internal static unsafe Visit_Result VisitGuidesDefault(CVisitor* visitor, CGuides* pGuides)
    {
        return Visit_Result.Visit_Continue;
    }

    internal static unsafe Visit_Result VisitLayerDefault(CVisitor* visitor, CLayer* pLayer)
    {
        return Visit_Result.Visit_Continue;
    }

    internal static unsafe Visit_Result VisitObjectDefault(CVisitor* visitor, CBaseDo* pObj)
    {
        return Visit_Result.Visit_Continue;
    }

    internal static unsafe void SetVisualFaceSpread(CVisualFace* face, CSpread* pSpread)
    {
        *(CSpread**)((byte*)face + 184) = pSpread;
    }

    internal static unsafe uint IncrementDataCallbackRef(CDataCallback* callback)
    {
        return (uint)InterlockedIncrement((int*)((byte*)callback + 4));
    }

    internal static unsafe ATL.afq* GetComPtrValue(ATL.afp* ptr)
    {
        return *(ATL.afq**)ptr;
    }

    internal static unsafe bool IsSameDevMgr(ATL.afp* ptr, IWiaDevMgr* pT)
    {
        return *(IWiaDevMgr**)ptr == pT;
    }

    internal static unsafe IWiaPropertyStorage* AssignComPtrStorage(ATL.afn* ptr, ATL.afn* lp)
    {
        IWiaPropertyStorage* current;
        IWiaPropertyStorage* newValue;

        newValue = *(IWiaPropertyStorage**)lp;
        current = *(IWiaPropertyStorage**)ptr;
        // Assigning the pointer it already holds is skipped, which leaves its reference count
        // unchanged.
        if (current != newValue)
            current = (IWiaPropertyStorage*)AtlComPtrAssign((IUnknown**)ptr, (IUnknown*)newValue);

        return current;
    }

    internal static unsafe IWiaItem** GetItemPtrArray(ATL.afs* ptr)
    {
        return (IWiaItem**)ptr;
    }

    internal static unsafe void ReleaseComPtrAft(aft* ptr)
    {
        adql(ptr);
    }

    internal static unsafe IWiaPropertyStorage* GetPropertyStoragePtr(ATL.afr* ptr)
    {
        return *(IWiaPropertyStorage**)ptr;
    }

    internal static unsafe bool IsSamePropertyStorage(ATL.afr* ptr, IWiaPropertyStorage* pT)
    {
        return *(IWiaPropertyStorage**)ptr == pT;
    }

    internal static unsafe uint IncrementProgressRef(CWiaProgressDlg* dialog)
    {
        return (uint)InterlockedIncrement((int*)((byte*)dialog + 4));
    }

    internal static unsafe int GetProgressValue(CWiaProgressDlg* dialog)
    {
        return *(int*)((byte*)dialog + 16);
    }

    internal static unsafe void SetProgressMessage(CWiaProgressDlg* dialog, char* pszMessage)
    {
        SetDlgItemTextW(*(HWND__**)((byte*)dialog + 8), 5001, pszMessage);
    }

    internal static unsafe void SetProgressPercent(CWiaProgressDlg* dialog, uint nPercent)
    {
        // PBM_SETPOS sets the progress bar position.
        SendDlgItemMessageW(*(HWND__**)((byte*)dialog + 8), 5000, 0x402u, nPercent, 0);
    }

    internal static unsafe CPropSpec* InitPropSpec(CPropSpec* spec, uint _propid)
    {
        *(int*)spec = 1;
        *(uint*)((byte*)spec + 4) = _propid;
        return spec;
    }

    internal static unsafe void ClearPropVariant(CPropVariant* variant)
    {
        PropVariantClear((tagPROPVARIANT*)variant);
    }

    internal static unsafe CPropVariant* InitPropVariantInt(CPropVariant* variant, int Value)
    {
        *(short*)variant = 3;
        *(int*)((byte*)variant + 8) = Value;
        return variant;
    }

    internal static unsafe ATL.agb* GetItemPtr(ATL.afs* ptr)
    {
        return *(ATL.agb**)ptr;
    }

    internal static unsafe bool IsSameItem(ATL.afs* ptr, IWiaItem* pT)
    {
        return *(IWiaItem**)ptr == pT;
    }

    internal static unsafe agc* InitItemArray(agc* array)
    {
        *(int*)array = 0;
        *(int*)((byte*)array + 4) = 0;
        return array;
    }

    internal static unsafe void ReleaseItemArray(agc* array)
    {
        adrs(array);
    }

    internal static unsafe IWiaItem*** GetItemArrayPtr(agc* array)
    {
        return (IWiaItem***)array;
    }

    internal static unsafe int* GetItemArrayCount(agc* array)
    {
        return (int*)((byte*)array + 4);
    }

    internal static unsafe ATL.afx* InitComPtrAfx(ATL.afx* ptr)
    {
        *(void**)ptr = null;
        return ptr;
    }

    internal static unsafe CWiaProgressDlg* AssignProgressPtr(ATL.afx* ptr, CWiaProgressDlg* lp)
    {
        CWiaProgressDlg* current;

        current = *(CWiaProgressDlg**)ptr;
        // The same-pointer check avoids an AddRef and Release pair on the current object.
        if (current != lp)
            current = (CWiaProgressDlg*)AtlComPtrAssign((IUnknown**)ptr, (IUnknown*)lp);

        return current;
    }

    internal static unsafe bool IsSameDataTransfer(ATL.agd* ptr, IWiaDataTransfer* pT)
    {
        return *(IWiaDataTransfer**)ptr == pT;
    }

    internal static unsafe void SetMessageFilterNotResponding(COleMessageFilter* filter, int bEnableNotResponding)
    {
        *(int*)((byte*)filter + 44) = bEnableNotResponding;
    }

    internal static unsafe CWindowsContactsHelper* GetContactsHelperSelf(CWindowsContactsHelper* helper)
    {
        return helper;
    }

    internal static unsafe void ResetContactsHelper(CWindowsContactsHelper* helper)
    {
    }

    internal static int CheckWdmState()
    {
        int result;

        if (!QueryPlatformFlagC())
            result = 0;
        else
            result = 1;
        return result;
    }

    internal static unsafe ATL.age* InitComPtrAge(ATL.age* ptr)
    {
        *(void**)ptr = null;
        return ptr;
    }

    internal static unsafe ATL.agj* GetAgjPtr(ATL.agi* ptr)
    {
        return *(ATL.agj**)ptr;
    }

    internal static unsafe ATL.agf* InitComPtrAgf(ATL.agf* ptr)
    {
        *(void**)ptr = null;
        return ptr;
    }

    internal static unsafe IContactCollection** GetContactCollectionPtrs(ATL.agk* ptr)
    {
        return (IContactCollection**)ptr;
    }

    internal static unsafe ATL.agl* GetAglPtr(ATL.agk* ptr)
    {
        return *(ATL.agl**)ptr;
    }

    internal static unsafe ATL.agg* InitComPtrAgg(ATL.agg* ptr)
    {
        *(void**)ptr = null;
        return ptr;
    }

    internal static unsafe IContact** GetContactPtrs(ATL.agm* ptr)
    {
        return (IContact**)ptr;
    }

    internal static unsafe ATL.agn* GetAgnPtr(ATL.agm* ptr)
    {
        return *(ATL.agn**)ptr;
    }

    internal static unsafe ATL.agh* InitComPtrAgh(ATL.agh* ptr)
    {
        *(void**)ptr = null;
        return ptr;
    }

    internal static unsafe IContactProperties** GetContactPropertiesPtrs(ATL.ago* ptr)
    {
        return (IContactProperties**)ptr;
    }

    internal static unsafe void** CastContactPropertiesPtrs(IContactProperties** pp)
    {
        return (void**)pp;
    }

    internal static unsafe int GetXmlNodeCount(CXMLDOMParser* parser)
    {
        if (*((byte*)parser + 40) == 0)
            return -1;

        // Each node takes three pointer-sized slots, so the byte span between the two pointers is
        // shifted by 2 to count 4-byte entries and then divided by 3. For example, a span of 48
        // bytes gives 12 entries and 4 nodes. When the flag byte at offset 40 is zero, the result
        // is -1 rather than a count.
        return ((*(int*)((byte*)parser + 8) - *(int*)((byte*)parser + 4)) >> 2) / 3;
    }

    internal static unsafe void ClearVectorBuffer(std.agt* vector)
    {
        if (*(void**)vector != null)
        {
            amfs((std._Container_base0*)vector);
            delete(*(void**)vector);
        }
        *(void**)vector = null;
        *(void**)((byte*)vector + 4) = null;
        *(void**)((byte*)vector + 8) = null;
    }

    internal static unsafe void InsertButtonInfoPtr(std.agt* vector, CButtonInfo** _Val)
    {
        CButtonInfo** target;
        CButtonInfo** source;
        uint last;
        int index;

        last = *(uint*)((byte*)vector + 4);
        // The value may point into this vector's own storage. Growing could move that storage, so
        // its index is saved first and the source is found again after aduh.
        if ((uint)_Val < last && *(uint*)vector <= (uint)_Val)
        {
            index = (int)(((byte*)_Val - *(byte**)vector) >> 2);
            // Storage grows only when the end pointer has reached capacity, which happens before
            // the end slot is written.
            if (last == *(uint*)((byte*)vector + 8))
                aduh(vector, 1u);

            source = (CButtonInfo**)(*(byte**)vector + index * 4);
            target = *(CButtonInfo***)((byte*)vector + 4);
            if (target != null)
                *target = *source;
        }
        else
        {
            if (last == *(uint*)((byte*)vector + 8))
                aduh(vector, 1u);

            target = *(CButtonInfo***)((byte*)vector + 4);
            if (target != null)
                *target = *_Val;
        }

        *(int*)((byte*)vector + 4) += 4;
    }

    internal static unsafe bool IsSameStdAgs(std.ags* iterator, std.ags* _Right)
    {
        return *(int*)iterator != *(int*)_Right;
    }

    internal static unsafe void DeallocateButtonInfo(std.agv* allocator, CButtonInfo** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    internal static unsafe CButtonInfo** MoveButtonInfoRange(std.agt* vector, CButtonInfo** _First, CButtonInfo** _Last, CButtonInfo** _Ptr)
    {
        uint size;

        // The shift and multiply round the byte span down to whole 4-byte pointers. The returned
        // pointer is one past the last element moved.
        size = (uint)((((byte*)_Last - (byte*)_First) >> 2) * 4);

        return (CButtonInfo**)((byte*)memmove(_Ptr, _First, size) + size);
    }

    internal static unsafe AFX_MSGMAP* GetZOrderMessageMap(CZOrderDlg* dialog)
    {
        return adup();
    }

    internal static unsafe void DoZOrderDataExchange(CZOrderDlg* dialog, CDataExchange* pDX)
    {
        DDX_Control(pDX, 14831, (CWnd*)((byte*)dialog + 164));

        DDX_Control(pDX, 14656, (CWnd*)((byte*)dialog + 280));
    }

    internal static unsafe int InitZOrderDlg(CZOrderDlg* dialog)
    {
        amfc((CDialog*)dialog);
        *(int*)((byte*)dialog + 160) = 0;
        aduv(dialog);
        return 1;
    }

    internal static unsafe void MoveZOrderDown(CZOrderDlg* dialog)
    {
        *(int*)((byte*)dialog + 160) += 4;
        aduv(dialog);
    }

    internal static unsafe void MoveZOrderUp(CZOrderDlg* dialog)
    {
        int currentButtonIndex;

        currentButtonIndex = *(int*)((byte*)dialog + 160);
        // The index moves in steps of 4 and is held at 0 as the lowest value; going down has no
        // upper limit here.
        if (currentButtonIndex < 4)
            *(int*)((byte*)dialog + 160) = 0;
        else
            *(int*)((byte*)dialog + 160) = currentButtonIndex - 4;

        aduv(dialog);
    }

    internal static unsafe Telranix.SearchEngine.Category FindCategoryByPath(CCategoryManager* manager, Telranix.SearchEngine.Category pCategory, string strCategory)
    {
        Telranix.SearchEngine.Category result;
        List<Telranix.SearchEngine.Category> categories;

        result = null;
        // An exact match is checked first, ignoring case. A child is searched only when the path
        // starts with this category's folder, so branches that cannot match are skipped. The first
        // match in list order wins.
        if (0 == string.Compare(strCategory, pCategory.ContentFolderPath, true))
        {
            result = pCategory;
        }
        else if (strCategory.StartsWith(pCategory.ContentFolderPath, StringComparison.CurrentCultureIgnoreCase))
        {
            categories = pCategory.Subcategories;
            if (categories != null)
            {
                for (int i = 0; i < categories.Count; ++i)
                {
                    result = FindCategoryByPath(manager, categories[i], strCategory);
                    if (result != null)
                        break;
                }
            }
        }

        return result;
    }

    internal static unsafe Telranix.SearchEngine.Category FindCategoryByName(CCategoryManager* manager, string strCategory)
    {
        // A null or empty name gives back the root category that the manager's GCHandle holds.
        if (string.IsNullOrEmpty(strCategory))
            return GetGCHandleTarget((ly*)((byte*)manager + 4));
        else
            return FindCategoryByPath(manager, GetGCHandleTarget((ly*)((byte*)manager + 4)), strCategory);
    }

    internal static unsafe ly* AllocGCHandle(ly* holder)
    {
        IntPtr pointer;

        // The handle starts with a null target and is filled in later by SetGCHandleTarget. It
        // stays allocated until FreeGCHandle, so it must be freed exactly once.
        pointer = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(void**)holder = pointer.ToPointer();
        return holder;
    }

    internal static unsafe void FreeGCHandle(ly* holder)
    {
        GCHandle handle;

        // Freeing clears the stored pointer, so a later Get or Set on this holder finds no handle.
        handle = GCHandle.FromIntPtr(new IntPtr(*(void**)holder));
        handle.Free();
        *(void**)holder = null;
    }

    internal static unsafe ly* SetGCHandleTarget(ly* holder, AEX3Category t)
    {
        GCHandle handle;

        handle = GCHandle.FromIntPtr(new IntPtr(*(void**)holder));
        handle.Target = t;
        return holder;
    }

    internal static unsafe AEX3Category GetGCHandleTarget(ly* holder)
    {
        GCHandle handle;

        handle = GCHandle.FromIntPtr(new IntPtr(*(void**)holder));
        return (AEX3Category)handle.Target;
    }

    internal static unsafe AEX3Category PeekGCHandleTarget(ly* holder)
    {
        GCHandle handle;

        handle = GCHandle.FromIntPtr(new IntPtr(*(void**)holder));
        return (AEX3Category)handle.Target;
    }

    internal static unsafe int GetFavoritesDbCount(cpw_FavoritesDb* favorites)
    {
        return *(int*)((byte*)favorites + 12);
    }

    internal static unsafe AFX_MSGMAP* GetFavoritesMessageMap(cpw_BrowseFavoritesPage* page)
    {
        return advq();
    }

    internal static unsafe void ResetPropertyPage(cpw_PropertyPage* page)
    {
        amns((CPropertyPage*)page);
    }

    internal static unsafe CRuntimeClass* GetBrowseRuntimeClass()
    {
        return amnu();
    }
}
