/*
 * Static helpers on Module1 work on native objects through raw pointers and fixed byte offsets,
 * reading and writing int, double and pointer fields directly. They cover several areas:
 * collecting layouts from a category tree, the create-new-card dialog, the crop dialog and its
 * preview pane, and wrappers over GDI regions, rectangles and device contexts. They also handle
 * growable buffers kept as three words (first, last, end of storage), archive serialization of
 * rectangle arrays, and the curve node tool. The crop dialog keeps its preview pane address at
 * offset 224, and its action, key and curve handlers read it there and do nothing when it is zero.
 * SerializeRectArray settles the element count before SerializeRects moves the elements.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Telranix.CalroriaLayoutXml;

internal partial class Module1
{
    /// <summary>
    /// Walks the category tree depth first, appending a category's own layouts before recursing
    /// into its children, so the order is pre-order and duplicates are kept. Example: a root
    /// holding layouts A and B with one child holding C appends A, B, C after whatever layoutList
    /// already held. CalroriaLayouts is indexed without a null check, so every visited category
    /// must carry a non-null array, while a null or empty Categories simply ends that branch.
    /// </summary>
    internal static unsafe void CollectLayouts(cpw_xmlLayoutDataSource* a, Category category, List<CalroriaLayout> layoutList)
    {
        {
            var layouts = category.CalroriaLayouts;
            int c;
            for (c = 0; c < layouts.Length; c++)
                layoutList.Add(layouts[c]);
        }
        if ((category.Categories != null) && (category.Categories.Length > 0))
        {
            var d = category.Categories;
            int b;
            for (b = 0; b < d.Length; b++)
                CollectLayouts(a, d[b], layoutList);
        }
    }

    /// <summary>
    /// Increments the int count stored four bytes into the header in place; the value is not range
    /// checked.
    /// </summary>
    internal static unsafe void AddReference(RefCountedHeader* a)
    {
        (*(int*)((nint)a + 4))++;
    }

    internal static unsafe void TidyItemVector(std.qc* a)
    {
        vnf(a);
    }

    internal static unsafe void DeallocateItem(std.qe* a, qd* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe qd* CopyItems(std.qc* a, qd* _First, qd* _Last, qd* _Ptr)
    {
        var tag = default(std._Nonscalar_ptr_iterator_tag);
        // vnp receives the source range, the destination start, the object located 12 bytes into
        // a, a zero and a default iterator tag, and its pointer result is returned as is.
        return vnp(_First, _Last, _Ptr, (std.qe*)((nint)a + 12), 0, tag);
    }

    internal static unsafe void ConstructItem(std.qe* _Alval, qd* _Pdest, qd* _Src)
    {
        vnq(_Alval, _Pdest, _Src);
    }

    internal static unsafe CRuntimeClass* GetCreateNewCardDialogBaseClass()
    {
        return amnj();
    }

    internal static unsafe AFX_MSGMAP* GetCreateNewCardDialogMessageMap(CCreateNewCardDialog* a)
    {
        return vod();
    }

    /// <summary>
    /// Applies two counts from the layout info only when its int at offset 132 is nonzero;
    /// otherwise the dialog is left untouched and vop is not called. Each count is clamped into
    /// 1..20 before it is stored: 35 becomes 20, 0 or any negative value becomes 1, and 7 stays 7.
    /// </summary>
    internal static unsafe void ApplyLayoutInfo(CCreateNewCardDialog* a, LayoutInfo* li)
    {
        if (0 != *(int*)((nint)li + 132))
        {
            int firstCount = *(int*)((nint)li + 136);
            if (firstCount > 20)
                firstCount = 20;
            else if (firstCount < 1)
                firstCount = 1;
            *(int*)((nint)a + 3264) = firstCount;

            int secondCount = *(int*)((nint)li + 140);
            if (secondCount > 20)
                secondCount = 20;
            else if (secondCount < 1)
                secondCount = 1;
            *(int*)((nint)a + 3268) = secondCount;
            // vop runs only after both clamped counts are stored, so anything it reads from
            // offsets 3264 and 3268 sees the new values.
            vop(a);
        }
    }

    /// <summary>
    /// Calls the base initialisation amfc first, then voe, vof, vog, voh and von in that fixed
    /// order, and returns 1.
    /// </summary>
    internal static unsafe int OnCreateNewCardDialogInit(CCreateNewCardDialog* a)
    {
        amfc((CDialog*)a);
        voe(a);
        vof(a);
        vog(a);
        voh(a);
        von(a);
        return 1;
    }

    internal static unsafe void HandleListSelection(CCreateNewCardDialog* a)
    {
        // The list control handle is read from offset 288; a result of -1 means no row is
        // selected, and then nothing in the dialog changes.
        int b = SendMessageW(*(int*)((nint)a + 288), NativeCodes.LB_GETCURSEL, 0u, 0);
        if (-1 != b)
        {
            SendMessageW(*(int*)((nint)a + 288), NativeCodes.LB_GETITEMDATA, (uint)b, 0);
            *(int*)((nint)a + 3256) = -1;
            *(int*)((nint)a + 3260) = -1;
            // vop runs only after the fields at 3256 and 3260 have both been set to -1.
            vop(a);
        }
    }

    internal static unsafe int GetShapeSetting(CQShapeDo* a)
    {
        return *(int*)((nint)a + 144);
    }

    /// <summary>
    /// The int at offset 100 is reinterpreted as the state pointer, so a zero field yields null.
    /// </summary>
    internal static unsafe SQsState* GetShapeState(CQShapeDo* a)
    {
        return (SQsState*)*(int*)((nint)a + 100);
    }

    internal static unsafe void CropDlgDoDataExchange(CCropDlg* a, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Allocates 456 bytes and constructs them with vpf(a, 0); a null allocation returns null
    /// without calling vpf. The constructed flag is set only after vpf returns. If vpf throws, the
    /// finally block hands the raw block to FreeMemoryBlock through ___CxxCallUnwindDelDtor while
    /// the exception keeps propagating. On success the memory belongs to the returned object.
    /// </summary>
    internal static unsafe CObject* CreateCropDlg()
    {
        CCropDlg* a = (CCropDlg*)@new(456u);
        var constructed = false;
        CCropDlg* result;
        try
        {
            if (a != null)
                result = vpf(a, 0);
            else
                result = null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)a);
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetCropDlgBaseClass()
    {
        return amnj();
    }

    internal static unsafe AFX_MSGMAP* GetCropDlgMessageMap(CCropDlg* a)
    {
        return vpo();
    }

    /// <summary>
    /// Like every OnCropActionN handler here, reads the pane address at offset 224 and, when it is
    /// nonzero, calls vsk with the handler's own fixed code (here 3) and 0; with no pane the
    /// command is ignored.
    /// </summary>
    internal static unsafe void OnCropAction3(CCropDlg* a)
    {
        var pane = (uint)*(int*)((nint)a + 224);
        if (pane != 0)
            vsk(pane, 3, 0);
    }

    internal static unsafe void OnCropAction5(CCropDlg* a)
    {
        var pane = (uint)*(int*)((nint)a + 224);
        if (pane != 0)
            vsk(pane, 5, 0);
    }

    internal static unsafe void OnCropAction2(CCropDlg* a)
    {
        var pane = (uint)*(int*)((nint)a + 224);
        if (pane != 0)
            vsk(pane, 2, 0);
    }

    internal static unsafe void OnCropAction6(CCropDlg* a)
    {
        var pane = (uint)*(int*)((nint)a + 224);
        if (pane != 0)
            vsk(pane, 6, 0);
    }

    internal static unsafe void OnCropAction0(CCropDlg* a)
    {
        var pane = (uint)*(int*)((nint)a + 224);
        if (pane != 0)
            vsk(pane, 0, 0);
    }

    internal static unsafe void OnCropAction1(CCropDlg* a)
    {
        var pane = (uint)*(int*)((nint)a + 224);
        if (pane != 0)
            vsk(pane, 1, 0);
    }

    internal static unsafe void OnCropAction7(CCropDlg* a)
    {
        var pane = (uint)*(int*)((nint)a + 224);
        if (pane != 0)
            vsk(pane, 7, 0);
    }

    internal static unsafe void OnCropAction4(CCropDlg* a)
    {
        var pane = (uint)*(int*)((nint)a + 224);
        if (pane != 0)
            vsk(pane, 4, 0);
    }

    internal static unsafe void OnCropAction10(CCropDlg* a)
    {
        var pane = (uint)*(int*)((nint)a + 224);
        if (pane != 0)
            vsk(pane, 10, 0);
    }

    internal static unsafe void OnCropAction11(CCropDlg* a)
    {
        var pane = (uint)*(int*)((nint)a + 224);
        if (pane != 0)
            vsk(pane, 11, 0);
    }

    internal static unsafe void OnCropAction12(CCropDlg* a)
    {
        var pane = (uint)*(int*)((nint)a + 224);
        if (pane != 0)
            vsk(pane, 12, 0);
    }

    internal static unsafe void OnCropAction8(CCropDlg* a)
    {
        var pane = (uint)*(int*)((nint)a + 224);
        if (pane != 0)
            vsk(pane, 8, 0);
    }

    internal static unsafe void OnCropAction13(CCropDlg* a)
    {
        var pane = (uint)*(int*)((nint)a + 224);
        if (pane != 0)
            vsk(pane, 13, 0);
    }

    /// <summary>
    /// Runs vqi, then vpr with the int at offset 228 and 0, and only after both passes the original
    /// scroll arguments on to amhq.
    /// </summary>
    internal static unsafe void OnCropDlgScroll(CCropDlg* a, uint nSBCode, uint nPos, CScrollBar* pScrollBar)
    {
        vqi(a);
        vpr(a, *(int*)((nint)a + 228), 0);
        amhq((CWnd*)a, nSBCode, nPos, pScrollBar);
    }

    /// <summary>
    /// For each of eleven control ids, looks up the button, sends it message 246 and deletes any
    /// bitmap handle returned. These releases all happen before amnd runs last. A null control from
    /// amfb or a null bitmap skips that id.
    /// </summary>
    internal static unsafe void OnCropDlgDestroy(CCropDlg* a)
    {
        var button1 = (CButton*)amfb((CWnd*)a, 14304);
        if (button1 != null)
        {
            // The button's window handle is read 32 bytes into the button object, the same offset
            // GetButtonBitmap and SetButtonBitmap use.
            var bitmap = (HBITMAP__*)SendMessageW(*(int*)((nint)button1 + 32), 246u, 0u, 0);
            if (bitmap != null)
                DeleteObject((void*)bitmap);
        }
        var button2 = (CButton*)amfb((CWnd*)a, 14305);
        if (button2 != null)
        {
            var bitmap = (HBITMAP__*)SendMessageW(*(int*)((nint)button2 + 32), 246u, 0u, 0);
            if (bitmap != null)
                DeleteObject((void*)bitmap);
        }
        var button3 = (CButton*)amfb((CWnd*)a, 14306);
        if (button3 != null)
        {
            var bitmap = (HBITMAP__*)SendMessageW(*(int*)((nint)button3 + 32), 246u, 0u, 0);
            if (bitmap != null)
                DeleteObject((void*)bitmap);
        }
        var button4 = (CButton*)amfb((CWnd*)a, 14311);
        if (button4 != null)
        {
            var bitmap = (HBITMAP__*)SendMessageW(*(int*)((nint)button4 + 32), 246u, 0u, 0);
            if (bitmap != null)
                DeleteObject((void*)bitmap);
        }
        var button5 = (CButton*)amfb((CWnd*)a, 14307);
        if (button5 != null)
        {
            var bitmap = (HBITMAP__*)SendMessageW(*(int*)((nint)button5 + 32), 246u, 0u, 0);
            if (bitmap != null)
                DeleteObject((void*)bitmap);
        }
        var button6 = (CButton*)amfb((CWnd*)a, 14310);
        if (button6 != null)
        {
            var bitmap = (HBITMAP__*)SendMessageW(*(int*)((nint)button6 + 32), 246u, 0u, 0);
            if (bitmap != null)
                DeleteObject((void*)bitmap);
        }
        var button7 = (CButton*)amfb((CWnd*)a, 14308);
        if (button7 != null)
        {
            var bitmap = (HBITMAP__*)SendMessageW(*(int*)((nint)button7 + 32), 246u, 0u, 0);
            if (bitmap != null)
                DeleteObject((void*)bitmap);
        }
        var button8 = (CButton*)amfb((CWnd*)a, 14309);
        if (button8 != null)
        {
            var bitmap = (HBITMAP__*)SendMessageW(*(int*)((nint)button8 + 32), 246u, 0u, 0);
            if (bitmap != null)
                DeleteObject((void*)bitmap);
        }
        var button9 = (CButton*)amfb((CWnd*)a, 14314);
        if (button9 != null)
        {
            var bitmap = (HBITMAP__*)SendMessageW(*(int*)((nint)button9 + 32), 246u, 0u, 0);
            if (bitmap != null)
                DeleteObject((void*)bitmap);
        }
        var button10 = (CButton*)amfb((CWnd*)a, 14313);
        if (button10 != null)
        {
            var bitmap = (HBITMAP__*)SendMessageW(*(int*)((nint)button10 + 32), 246u, 0u, 0);
            if (bitmap != null)
                DeleteObject((void*)bitmap);
        }
        var button11 = (CButton*)amfb((CWnd*)a, 14315);
        if (button11 != null)
        {
            var bitmap = (HBITMAP__*)SendMessageW(*(int*)((nint)button11 + 32), 246u, 0u, 0);
            if (bitmap != null)
                DeleteObject((void*)bitmap);
        }
        amnd((CWnd*)a);
    }

    /// <summary>
    /// With a pane present, key codes 38, 40, 37 and 39 go to vtc as codes 2, 3, 0 and 1, each with
    /// 1 and the dialog's int at offset 212. Code 8 goes to OnCropPaneKeyDown instead. Other keys
    /// reach only amfk, which is called after the pane work in every case, even with no pane.
    /// </summary>
    internal static unsafe void OnCropDlgKeyDown(CCropDlg* a, uint nChar, uint nRepCnt, uint nFlags)
    {
        var pane = (uint)*(int*)((nint)a + 224);
        if (pane != 0)
        {
            if (38 == nChar)
                vtc(pane, 2, 1, *(int*)((nint)a + 212));
            else if (40 == nChar)
                vtc(pane, 3, 1, *(int*)((nint)a + 212));
            else if (37 == nChar)
                vtc(pane, 0, 1, *(int*)((nint)a + 212));
            else if (39 == nChar)
                vtc(pane, 1, 1, *(int*)((nint)a + 212));
            else if (8 == nChar)
                OnCropPaneKeyDown((CCropPreviewPane*)pane, 8u, nRepCnt, nFlags);
        }
        amfk((CWnd*)a);
    }

    /// <summary>
    /// Mirrors OnCropDlgKeyDown for release: the same four key codes map to the same vtc codes but
    /// pass 0 and 0, and code 8 is not forwarded.
    /// </summary>
    internal static unsafe void OnCropDlgKeyUp(CCropDlg* a, uint nChar, uint nRepCnt, uint nFlags)
    {
        var pane = (uint)*(int*)((nint)a + 224);
        if (pane != 0)
        {
            if (38 == nChar)
                vtc(pane, 2, 0, 0);
            else if (40 == nChar)
                vtc(pane, 3, 0, 0);
            else if (37 == nChar)
                vtc(pane, 0, 0, 0);
            else if (39 == nChar)
                vtc(pane, 1, 0, 0);
        }
        amfk((CWnd*)a);
    }

    /// <summary>
    /// Returns null when the dialog has no pane, otherwise whatever vtj returns for that pane.
    /// </summary>
    internal static unsafe CPolyCurveDo* GetCropCurve(CCropDlg* a)
    {
        var pane = (uint)*(int*)((nint)a + 224);
        if (0 == pane)
            return null;
        return vtj(pane);
    }

    /// <summary>
    /// Elements sit 8 bytes apart from the base address stored at offset 4, so i = 3 yields base +
    /// 24. ElementAt computes the same address. i is not range checked, so the caller must keep it
    /// within the array.
    /// </summary>
    internal static unsafe CPoint* GetPoint(ListHolder* a, int i)
    {
        return (CPoint*)(i * 8 + *(int*)((nint)a + 4));
    }

    internal static unsafe void DefaultKeyDown(CWnd* a, uint nChar, uint nRepCnt, uint nFlags)
    {
        amfk(a);
    }

    internal static unsafe void DefaultKeyUp(CWnd* a, uint nChar, uint nRepCnt, uint nFlags)
    {
        amfk(a);
    }

    /// <summary>
    /// Returns the message 246 result as a bitmap handle. SetButtonBitmap sends message 247 with
    /// the new handle and returns its result the same way.
    /// </summary>
    internal static unsafe HBITMAP__* GetButtonBitmap(CButton* a)
    {
        return (HBITMAP__*)SendMessageW(*(int*)((nint)a + 32), 246u, 0u, 0);
    }

    /// <summary>
    /// The new polygon region handle goes to amiq together with the wrapper, and amiq's result is
    /// returned; CreateRectRegion does the same for a rectangle.
    /// </summary>
    internal static unsafe int CreatePolygonRegion(RegionHandle* a, tagPOINT* lpPoints, int nCount, int nMode)
    {
        return amiq((CGdiObject*)a, (void*)CreatePolygonRgn(lpPoints, nCount, nMode));
    }

    /// <summary>
    /// Moves left and top outward by subtracting and right and bottom outward by adding. Inflating
    /// (0,0,10,10) by 2 on every side gives (-2,-2,12,12), and negative arguments shrink the
    /// rectangle instead.
    /// </summary>
    internal static unsafe void InflateRectBy(CRect* a, int l, int t, int r, int b)
    {
        *(int*)a -= l;
        *(int*)((nint)a + 4) -= t;
        *(int*)((nint)a + 8) += r;
        *(int*)((nint)a + 12) += b;
    }

    /// <summary>
    /// A null wrapper becomes a null region handle; otherwise the handle is read 4 bytes into the
    /// wrapper, where the destination handle is read as well.
    /// </summary>
    internal static unsafe int CombineRegions(RegionHandle* a, RegionHandle* pRgn1, RegionHandle* pRgn2, int nCombineMode)
    {
        void* b;
        if (pRgn2 == null)
            b = null;
        else
            b = (void*)*(int*)((nint)pRgn2 + 4);
        void* c;
        if (pRgn1 == null)
            c = null;
        else
            c = (void*)*(int*)((nint)pRgn1 + 4);
        return CombineRgn((HRGN__*)*(int*)((nint)a + 4), (HRGN__*)c, (HRGN__*)b, nCombineMode);
    }

    internal static unsafe int CreateRectRegion(RegionHandle* a, int x1, int y1, int x2, int y2)
    {
        return amiq((CGdiObject*)a, (void*)CreateRectRgn(x1, y1, x2, y2));
    }

    internal static unsafe HBITMAP__* SetButtonBitmap(CButton* a, HBITMAP__* hBitmap)
    {
        return (HBITMAP__*)SendMessageW(*(int*)((nint)a + 32), 247u, 0u, hBitmap);
    }

    /// <summary>
    /// ajaq fills b from the point array 4 bytes into the polypolygon, and b is returned so the
    /// call can be used inline.
    /// </summary>
    internal static unsafe CRect* GetPolyPolygonBounds(CPolyPolygon* a, CRect* b)
    {
        ajaq((CArrayPoint*)((nint)a + 4), b);
        return b;
    }

    internal static unsafe WinDETrans* GetFillTransform(CFilledDo* a)
    {
        return (WinDETrans*)*(int*)((nint)a + 84);
    }

    /// <summary>
    /// Returns 1 when the int at offset 12 is zero and 0 otherwise.
    /// </summary>
    internal static unsafe int IsOutlineEmpty(COutline* a)
    {
        if (0 == *(int*)((nint)a + 12))
            return 1;
        else
            return 0;
    }

    internal static unsafe CRulerMan* GetRulerManager(CDrawPlusView* a)
    {
        return (CRulerMan*)*(int*)((nint)a + 520);
    }

    /// <summary>
    /// This setter and the four SetDelta setters below write straight into the editor object, an
    /// int at 5044 and doubles at 5008, 5016, 5024 and 5032, without validating the values.
    /// </summary>
    internal static unsafe void SetCropResized(CPhtEdtr* a, int bCropResized)
    {
        *(int*)((nint)a + 5044) = bCropResized;
    }

    internal static unsafe void SetDeltaLeft(CPhtEdtr* a, double nDeltaLeft)
    {
        *(double*)((nint)a + 5008) = nDeltaLeft;
    }

    internal static unsafe void SetDeltaRight(CPhtEdtr* a, double nDeltaRight)
    {
        *(double*)((nint)a + 5016) = nDeltaRight;
    }

    internal static unsafe void SetDeltaTop(CPhtEdtr* a, double nDeltaTop)
    {
        *(double*)((nint)a + 5024) = nDeltaTop;
    }

    internal static unsafe void SetDeltaBottom(CPhtEdtr* a, double nDeltaBottom)
    {
        *(double*)((nint)a + 5032) = nDeltaBottom;
    }

    internal static unsafe CPolyCurve* GetPolyCurve(CPolyCurveDo* a)
    {
        return (CPolyCurve*)*(int*)((nint)a + 96);
    }

    internal static unsafe int GetCurveState(CCurve* a)
    {
        return *(int*)((nint)a + 68);
    }

    /// <summary>
    /// Uses the same allocate, construct and unwind-free pattern as CreateCropDlg, with a 980-byte
    /// block constructed through vrv(a, 1).
    /// </summary>
    internal static unsafe CObject* CreateCropPreviewPane()
    {
        CCropPreviewPane* a = (CCropPreviewPane*)@new(980u);
        var constructed = false;
        CCropPreviewPane* result;
        try
        {
            if (a != null)
                result = vrv(a, 1);
            else
                result = null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)a);
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetCropPreviewPaneBaseClass()
    {
        return ajms();
    }

    internal static unsafe AFX_MSGMAP* GetCropPreviewPaneMessageMap(CCropPreviewPane* a)
    {
        return vrz();
    }

    internal static unsafe void SetPaneMode(CCropPreviewPane* a, int b)
    {
        *(int*)((nint)a + 728) = b;
    }

    internal static unsafe int GetPaneState(CCropPreviewPane* a)
    {
        return *(int*)((nint)a + 912);
    }

    internal static unsafe void SetIsBeforePane(CCropPreviewPane* a, int bIsBeforePane)
    {
        *(int*)((nint)a + 968) = bIsBeforePane;
    }

    internal static unsafe CQShapeDo* GetPaneShape(CCropPreviewPane* a)
    {
        return (CQShapeDo*)*(int*)((nint)a + 924);
    }

    /// <summary>
    /// Acts only for code 8 and only while the pane's int at offset 384 is nonzero; xsj is then
    /// called on the address at offset 940 if that is nonzero. Any other key does nothing here.
    /// </summary>
    internal static unsafe void OnCropPaneKeyDown(CCropPreviewPane* a, uint nChar, uint nRepCnt, uint nFlags)
    {
        if (8 == nChar && *(int*)((nint)a + 384) != 0)
        {
            var target = (uint)*(int*)((nint)a + 940);
            if (target != 0)
                xsj(target);
        }
    }

    /// <summary>
    /// When the first word is nonzero, runs amfs and deletes the storage, then zeros all three
    /// words. A repeated call finds a zero first word and frees nothing. ReleaseBlockVector and
    /// TidySegmentVector follow the same steps.
    /// </summary>
    internal static unsafe void TidyBlockVector(std.qq* a)
    {
        if (*(int*)a != 0)
        {
            amfs((std._Container_base0*)a);
            delete((void*)*(int*)a);
        }
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
    }

    /// <summary>
    /// Copy-assigns 8-byte blocks from _Right into a, skipping self-assignment and returning a. An
    /// empty source goes to vtt. If the source fits in a's current size, vup copies over existing
    /// elements. If it fits in capacity, vup overwrites the existing elements and CopyBlocks places
    /// the rest after a's old last. Otherwise the old storage is deleted, vtu is asked for room for
    /// the new count, and CopyBlocks fills it.
    /// </summary>
    internal static unsafe std.qq* AssignBlocks(std.qq* a, std.qq* _Right)
    {
        if (a != _Right)
        {
            amfs((std._Container_base0*)a);
            var rightLast = *(int*)((nint)_Right + 4);
            var rightFirst = *(int*)_Right;
            int count = (rightLast - rightFirst) >> 3;
            if (0 == count)
            {
                vtt(a);
            }
            else
            {
                var first = *(int*)a;
                var size = (*(int*)((nint)a + 4) - first) >> 3;
                if ((uint)count <= (uint)size)
                {
                    vup((StructBlock*)rightFirst, (StructBlock*)rightLast, (StructBlock*)first);
                    *(int*)((nint)a + 4) = ((*(int*)((nint)_Right + 4) - *(int*)_Right) >> 3) * 8 + *(int*)a;
                }
                else if ((uint)count <= (uint)((*(int*)((nint)a + 8) - first) >> 3))
                {
                    // Example: a holds 3 blocks in a capacity of 8 and _Right holds 5, so middle
                    // is rightFirst + 24. The first 3 blocks overwrite a's elements, the last 2 go
                    // after a's old last, and last becomes the pointer CopyBlocks returns.
                    var middle = (StructBlock*)(size * 8 + rightFirst);
                    vup((StructBlock*)rightFirst, middle, (StructBlock*)first);
                    *(int*)((nint)a + 4) = (int)CopyBlocks(a, middle, (StructBlock*)*(int*)((nint)_Right + 4), (StructBlock*)*(int*)((nint)a + 4));
                }
                else
                {
                    if (0 != first)
                        delete((void*)first);
                    {
                        var newCount = (uint)((*(int*)((nint)_Right + 4) - *(int*)_Right) >> 3);
                        // last is updated only when vtu returns true.
                        if (vtu(a, newCount))
                            *(int*)((nint)a + 4) = (int)CopyBlocks(a, (StructBlock*)*(int*)_Right, (StructBlock*)*(int*)((nint)_Right + 4), (StructBlock*)*(int*)a);
                    }
                }
            }
        }
        return a;
    }

    internal static unsafe void ReleaseBlockVector(std.qq* a)
    {
        if (*(int*)a != 0)
        {
            amfs((std._Container_base0*)a);
            delete((void*)*(int*)a);
        }
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
    }

    internal static unsafe void DeallocateBlock(std.qx* a, StructBlock* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Compares only the first word of each iterator, so they differ exactly when their stored
    /// positions differ; the result is marshalled as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreIteratorsDifferent(std.qn* a, std.qn* _Right)
    {
        return *(int*)a != *(int*)_Right;
    }

    /// <summary>
    /// The count at offset 8 minus one, so an empty array gives -1.
    /// </summary>
    internal static unsafe int GetUpperBound(ObjectArrayBase* a)
    {
        return *(int*)((nint)a + 8) - 1;
    }

    internal static unsafe int GetRectCount(RectArray2* a)
    {
        return *(int*)((nint)a + 8);
    }

    /// <summary>
    /// Passes the data pointer to amfi and clears it only when it is nonzero, then zeros the ints
    /// at 12 and 8 in every case.
    /// </summary>
    internal static unsafe void ClearRectArray(RectArray2* a)
    {
        var data = (uint)*(int*)((nint)a + 4);
        if (0 != data)
        {
            amfi(data);
            *(int*)((nint)a + 4) = 0;
        }
        *(int*)((nint)a + 12) = 0;
        *(int*)((nint)a + 8) = 0;
    }

    /// <summary>
    /// Bit 0 of the archive's int at offset 24 picks the branch. With the bit clear, the count at
    /// offset 8 is passed to amku. With it set, the count comes from amkv and goes to vuu with -1.
    /// The storage pointer and count are read only after that, so SerializeRects sees any change
    /// vuu made.
    /// </summary>
    internal static unsafe void SerializeRectArray(RectArray2* a, CArchive* b)
    {
        if (0 == (*(int*)((nint)b + 24) & 1))
        {
            amku(b, (uint)*(int*)((nint)a + 8));
        }
        else
        {
            var c = amkv(b);
            vuu(a, (int)c, -1);
        }
        SerializeRects(b, (CRect*)*(int*)((nint)a + 4), *(int*)((nint)a + 8));
    }

    internal static unsafe int GetCurveRecordCount(CurveRecord* a)
    {
        return *(int*)((nint)a + 8);
    }

    /// <summary>
    /// Passes the current count as the index to ammh and returns it, so with 4 curves present the
    /// new one gets index 4.
    /// </summary>
    internal static unsafe int AddCurve(CurveRecord* a, CCurve* e)
    {
        var d = *(int*)((nint)a + 8);
        ammh((CPtrArray*)a, d, (void*)e);
        return d;
    }

    internal static unsafe int GetCurveListCount(CurveList* a)
    {
        return *(int*)((nint)a + 8);
    }

    /// <summary>
    /// Calls vuw from index 0 across the current count read at offset 8.
    /// </summary>
    internal static unsafe void RemoveAllCurves(CurveList* a)
    {
        vuw(a, 0, *(int*)((nint)a + 8));
    }

    internal static unsafe void SerializeCurveList(CurveList* a, CArchive* ar)
    {
    }

    internal static unsafe StructBlock* CopyBlocks(std.qq* a, StructBlock* _First, StructBlock* _Last, StructBlock* _Ptr)
    {
        var tag = default(std._Nonscalar_ptr_iterator_tag);
        return vux(_First, _Last, _Ptr, (std.qx*)((nint)a + 12), tag);
    }

    /// <summary>
    /// A nonzero count with a null buffer throws before any transfer, while a zero count moves
    /// nothing. Elements are 16 bytes and are moved in chunks of at most 134217727 elements. A full
    /// chunk's byte size, 2147483632, still fits in an int, so the pointer advance stays positive.
    /// Example: nCount 3 gives a single chunk of 48 bytes.
    /// </summary>
    internal static unsafe void SerializeRects(CArchive* ar, CRect* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
            AfxThrowInvalidArgException();
        if (0 == (*(int*)((nint)ar + 24) & 1))
        {
            var remaining = (uint)nCount;
            var current = pElements;
            if (remaining > 0)
            {
                do
                {
                    uint chunk;
                    if (remaining < 134217727u)
                        chunk = remaining;
                    else
                        chunk = 134217727u;
                    var bytes = chunk * 16;
                    amkw(ar, (void*)current, bytes);
                    remaining -= chunk;
                    current = (CRect*)((nint)current + (int)bytes);
                } while (remaining > 0);
            }
        }
        else
        {
            var remaining = (uint)nCount;
            var current = pElements;
            if (remaining > 0)
            {
                do
                {
                    uint chunk;
                    if (remaining < 134217727u)
                        chunk = remaining;
                    else
                        chunk = 134217727u;
                    var bytes = chunk * 16;
                    // A transfer returning fewer bytes than requested raises an archive exception
                    // with cause 3, and the break ends the loop should that call return.
                    if (amkx(ar, (void*)current, bytes) != bytes)
                    {
                        AfxThrowArchiveException(3, 0);
                        break;
                    }
                    remaining -= chunk;
                    current = (CRect*)((nint)current + (int)bytes);
                } while (remaining > 0);
            }
        }
    }

    /// <summary>
    /// A null source becomes a null handle, and CombineRgn gets the wrapper's handle at offset 4 as
    /// destination, mode 5 and no second region.
    /// </summary>
    internal static unsafe int CopyRegion(RegionHandle* a, RegionHandle* pRgnSrc)
    {
        void* b;
        if (pRgnSrc == null)
            b = null;
        else
            b = (void*)*(int*)((nint)pRgnSrc + 4);
        return CombineRgn((HRGN__*)*(int*)((nint)a + 4), (HRGN__*)b, null, 5);
    }

    /// <summary>
    /// A null source device context becomes a null handle; both handles are read 4 bytes into their
    /// wrappers.
    /// </summary>
    internal static unsafe int DcStretchBlt(CDC* a, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, int nSrcWidth, int nSrcHeight, uint dwRop)
    {
        HDC__* b;
        if (pSrcDC == null)
            b = null;
        else
            b = (HDC__*)*(int*)((nint)pSrcDC + 4);
        return StretchBlt((HDC__*)*(int*)((nint)a + 4), x, y, nWidth, nHeight, b, xSrc, ySrc, nSrcWidth, nSrcHeight, dwRop);
    }

    internal static unsafe int DefaultOnCreate(CWnd* a, tagCREATESTRUCTW* lpCreateStruct)
    {
        return amfk(a);
    }

    /// <summary>
    /// A null instance handle makes LoadCursorW look up a predefined system cursor, so the
    /// application object does not take part.
    /// </summary>
    internal static unsafe HICON__* LoadStandardCursor(CWinApp* a, char* lpszCursorName)
    {
        return LoadCursorW(null, lpszCursorName);
    }

    /// <summary>
    /// The point is zeroed first, so it holds (0,0) if the call leaves it unwritten. The inner call
    /// passes a tagPOINT*, so C# binds it to the native overload rather than recursing into this
    /// wrapper.
    /// </summary>
    internal static unsafe CPoint* GetCursorPos(CPoint* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        GetCursorPos((tagPOINT*)a);
        return a;
    }

    /// <summary>
    /// Averages opposite edges with integer division, which truncates toward zero: left 1 and right
    /// 4 give x 2, and left -3 with right 0 give -1.
    /// </summary>
    internal static unsafe CPoint* GetRectCenter(CRect* a, CPoint* b)
    {
        *(int*)b = (*(int*)((nint)a + 8) + *(int*)a) / 2;
        *(int*)((nint)b + 4) = (*(int*)((nint)a + 12) + *(int*)((nint)a + 4)) / 2;
        return b;
    }

    /// <summary>
    /// Returns a pointer into the rectangle itself, its first two ints; GetBottomRight points at
    /// the last two at offset 8. Writing through either changes the rectangle.
    /// </summary>
    internal static unsafe CPoint* GetTopLeft(CRect* a)
    {
        return (CPoint*)a;
    }

    internal static unsafe CPoint* GetBottomRight(CRect* a)
    {
        return (CPoint*)((nint)a + 8);
    }

    internal static unsafe void TidySegmentVector(std.sf* a)
    {
        if (*(int*)a != 0)
        {
            amfs((std._Container_base0*)a);
            delete((void*)*(int*)a);
        }
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
    }

    /// <summary>
    /// Entries are 4 bytes, so a 12-byte span between first and last gives 3.
    /// </summary>
    internal static unsafe uint GetSegmentCount(std.sf* a)
    {
        return unchecked((uint)((*(int*)((nint)a + 4) - *(int*)a) >> 2));
    }

    /// <summary>
    /// Appends one 4-byte entry. When _Val points inside [first, last), it is turned into an index
    /// before vwb runs, and the source is rebuilt from the base read afterwards. vwb is called when
    /// last equals the end word at offset 8. Rebuilding from the base means the source follows any
    /// change vwb makes. Otherwise _Val is read directly.
    /// </summary>
    internal static unsafe void PushBackSegment(std.sf* a, CCurveSegment** _Val)
    {
        var last = (uint)*(int*)((nint)a + 4);
        if (!((nuint)(nint)_Val >= last) && !((uint)*(int*)a > (nuint)(nint)_Val))
        {
            var index = ((nint)_Val - *(int*)a) >> 2;
            if ((int)last == *(int*)((nint)a + 8))
                vwb(a, 1u);
            var source = (CCurveSegment**)(index * 4 + *(int*)a);
            var slot = (CCurveSegment**)*(int*)((nint)a + 4);
            var stored = false;
            // If the store throws, the finally block passes the slot to delete before the
            // exception continues, and last advances by 4 only after a completed store.
            try
            {
                if (slot != null)
                    *(int*)slot = *(int*)source;
                stored = true;
            }
            finally
            {
                if (!stored)
                    delete((void*)slot, (void*)slot);
            }
            *(int*)((nint)a + 4) += 4;
        }
        else
        {
            if ((int)last == *(int*)((nint)a + 8))
                vwb(a, 1u);
            var slot = (void*)*(int*)((nint)a + 4);
            var stored = false;
            try
            {
                if (slot != null)
                    *(int*)slot = *(int*)_Val;
                stored = true;
            }
            finally
            {
                if (!stored)
                    delete(slot, slot);
            }
            *(int*)((nint)a + 4) += 4;
        }
    }

    internal static unsafe CPoint* ElementAt(ListHolder* a, int i)
    {
        return (CPoint*)(i * 8 + *(int*)((nint)a + 4));
    }

    internal static unsafe void DeallocateSegments(std.sh* a, CCurveSegment** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void SerializeSegments(si* a, CArchive* ar)
    {
    }

    /// <summary>
    /// Copies (last - first) / 4 entries with memmove, which allows overlapping ranges, and returns
    /// _Ptr advanced past the copied bytes: 3 entries move 12 bytes and return _Ptr + 12.
    /// </summary>
    internal static unsafe CCurveSegment** CopySegments(std.sf* a, CCurveSegment** _First, CCurveSegment** _Last, CCurveSegment** _Ptr)
    {
        var byteCount = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        return (CCurveSegment**)((nint)memmove((void*)_Ptr, (void*)_First, byteCount) + (int)byteCount);
    }

    /// <summary>
    /// Ignores a and returns wkv() directly; GetView does the same with wkw().
    /// </summary>
    internal static unsafe CDrawPlusDoc* GetDocument(CBaseCt* a)
    {
        return wkv();
    }

    internal static unsafe CDrawPlusView* GetView(CBaseCt* a)
    {
        return wkw();
    }

    internal static unsafe int GetToolState(CBaseMt* a)
    {
        return *(int*)((nint)a + 44);
    }

    internal static unsafe int GetCurveIndex(CCurveSs* a)
    {
        return *(int*)((nint)a + 8);
    }

    internal static unsafe int GetNodeIndex(CCurveSs* a)
    {
        return *(int*)((nint)a + 12);
    }

    /// <summary>
    /// Reads the selection at offset 464 of the object wkv returns, filters its ackx result through
    /// ankj with wac, and calls waj to scroll only when that yields a non-null CCurveSs.
    /// </summary>
    internal static unsafe void ScrollToSelectedNode(CCurveNodeMt* a)
    {
        var selection = (CSelection*)*(int*)((nint)wkv() + 464);
        var b = (CCurveSs*)ankj(wac(), (CObject*)ackx(selection));
        if (b != null)
            waj(b, Css_Action.Css_ScrollToNode);
    }

    internal static unsafe CPolyCurve* GetCurveData(CPolyCurveDo* a)
    {
        return (CPolyCurve*)*(int*)((nint)a + 96);
    }

    /// <summary>
    /// Uses the same allocate, construct and unwind-free pattern as CreateCropDlg, with a 204-byte
    /// block constructed by vxc.
    /// </summary>
    internal static unsafe CObject* CreateCurveNodeMt()
    {
        CCurveNodeMt* a = (CCurveNodeMt*)@new(204u);
        var constructed = false;
        CCurveNodeMt* result;
        try
        {
            if (a != null)
                result = vxc(a);
            else
                result = null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)a);
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetCurveNodeMtBaseClass()
    {
        return ahrq();
    }

    /// <summary>
    /// Returns 1 as soon as ankj gives non-null for pObj with afwn, afmv or afjc, tried in that
    /// order, and 0 only when all three give null.
    /// </summary>
    internal static unsafe int CanEditObject(CCurveNodeMt* a, CBaseDo* pObj)
    {
        int b;
        if (ankj(afwn(), (CObject*)pObj) == null && ankj(afmv(), (CObject*)pObj) == null && ankj(afjc(), (CObject*)pObj) == null)
            b = 0;
        else
            b = 1;
        return b;
    }

    internal static unsafe void ResetShortArray(CArrayShort* a)
    {
        vyk((LongCurveBlock*)a);
    }

    /// <summary>
    /// Picks a cursor from the int at offset 4: 6, 12, 13 and 14 load resource 14184, 15 loads
    /// 14182, and 11 and 17 load 14183. Each of these stores into *pCursor and returns 1. Any other
    /// value is handed to GetNodeCursor, and its result is returned.
    /// </summary>
    internal static unsafe int GetCurveNodeCursor(CCurveNodeMt* a, HICON__** pCursor)
    {
        switch (*(int*)((nint)a + 4))
        {
        case 6:
        case 12:
        case 13:
        case 14:
        {
            AfxGetModuleState();
            *pCursor = LoadCursorW(AfxFindResourceHandle(14184, 12), 14184);
            return 1;
        }
        case 15:
        {
            AfxGetModuleState();
            *pCursor = LoadCursorW(AfxFindResourceHandle(14182, 12), 14182);
            return 1;
        }
        case 11:
        case 17:
        {
            AfxGetModuleState();
            *pCursor = LoadCursorW(AfxFindResourceHandle(14183, 12), 14183);
            return 1;
        }
        }
        return GetNodeCursor((CNodeMt*)a, pCursor);
    }

    /// <summary>
    /// Resets the curve at offset 104, calls vyz with the int at 108 and 0, and sets both indices
    /// at 96 and 100 to -1. Then, if the current selection passes ankj with wac, its curve
    /// selection is reset and wap is called on it.
    /// </summary>
    internal static unsafe void ClearNodeSelection(CCurveNodeMt* a)
    {
        ResetCurve((CCurve*)*(int*)((nint)a + 104));
        vyz(*(int*)((nint)a + 108), 0);
        *(int*)((nint)a + 96) = -1;
        *(int*)((nint)a + 100) = -1;
        {
            var selection = (CSelection*)*(int*)((nint)wkv() + 464);
            var c = (CCurveSs*)ankj(wac(), (CObject*)ackx(selection));
            if (c != null)
            {
                ResetCurveSelection(c);
                wap(c);
            }
        }
    }

    /// <summary>
    /// Hit tests in a fixed priority: a point sets tool state 12, a handle 6, a vye hit 11, and the
    /// first match wins. With no hit, the call goes to ahjq and returns at once, skipping the
    /// redraw check. Otherwise wzl runs on the view with 3 only when the int at offset 44 differs
    /// from its value before the tests.
    /// </summary>
    internal static unsafe void UpdateToolStateAtPoint(CCurveNodeMt* a, uint nFlags, CPoint point)
    {
        var previousState = *(int*)((nint)a + 44);
        if (0 != HitTestAndSelectPoint(a, point, 0))
            SetToolState((CBaseMt*)a, 12);
        else if (0 != HitTestAndSelectHandle(a, point, 0))
            SetToolState((CBaseMt*)a, 6);
        else if (0 != vye(a, point, 0))
            SetToolState((CBaseMt*)a, 11);
        else
        {
            ahjq((CBaseMt*)a, nFlags, point);
            return;
        }
        if (*(int*)((nint)a + 44) != previousState)
            wzl(wkw(), 3);
    }
}
