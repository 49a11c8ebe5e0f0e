/*
 * Static helpers that work on native window, dialog and tool objects by reading and writing fields
 * at fixed byte offsets. Progress setters store a file index or count atomically and, when a
 * progress dialog and a lock are both set, forward the value to the dialog under that lock. Most
 * tool and view handlers act on the shared view returned by wkw(): its current value at +0x1e8,
 * its constraint manager at +0x210 and its window handle at +0x20. Mouse handling is a state
 * machine keyed on the tool field at +0x2c; SetToolState writes that field, and FinishDrag and
 * ContinueDrag act only in state 5. The array helpers at the end keep the counters at +0x18 and
 * +0x1c in step with each insert or removal.
 */
using System;

internal partial class Module1
{
    internal static unsafe AFX_MSGMAP* GetSpecialMessageMap(CSpecialCT* special)
    {
        return agyj();
    }

    /// <summary>
    /// Stores the index at +0x38 and, only when both the dialog pointer at +0x28 and the lock
    /// handle at +0x30 are nonzero, forwards it to sps while holding that lock. With no dialog the
    /// value is still recorded, so it can be read later.
    /// </summary>
    internal static unsafe void SetCurrentFileIndex(CSpecialCT* special, int nCurrentFile)
    {
        uint handle;
        CSpecialCT* a_plus_0x38 = (CSpecialCT*)((int)special + 0x38);
        // The exchange comes before the dialog check, so the value is kept even when nothing is
        // shown. sps later reads the value back from +0x38 instead of using nCurrentFile, so it
        // gets whatever that field holds at that moment.
        InterlockedExchange((int*)a_plus_0x38, nCurrentFile);
        if (*(int*)((int)special + 0x28) != 0)
        {
            handle = (uint)*(int*)((int)special + 0x30);
            if (handle != 0)
            {
                EnterCriticalSection(handle);
                sps(*(int*)((int)special + 0x28), *(int*)(a_plus_0x38));
                // LeaveCriticalSection reads the handle from +0x30 again rather than using the
                // local copy; the two match unless that field changes while the lock is held.
                LeaveCriticalSection(*(int*)((int)special + 0x30));
            }
        }
    }

    /// <summary>
    /// Same pattern as SetCurrentFileIndex, but for the total count at +0x3c. The count is passed
    /// to SetProgressRange on the dialog at +0x28 only when both the dialog and the lock at +0x30
    /// are nonzero.
    /// </summary>
    internal static unsafe void SetTotalFileCount(CSpecialCT* special, int nTotalFiles)
    {
        uint handle;
        CSpecialCT* a_plus_0x3c = (CSpecialCT*)((int)special + 0x3c);
        InterlockedExchange((int*)a_plus_0x3c, nTotalFiles);
        if (*(int*)((int)special + 0x28) != 0)
        {
            handle = (uint)*(int*)((int)special + 0x30);
            if (handle != 0)
            {
                EnterCriticalSection(handle);
                SetProgressRange((CAnalyzeFileProgressDlg*)*(int*)((int)special + 0x28), *(int*)(a_plus_0x3c));
                LeaveCriticalSection(*(int*)((int)special + 0x30));
            }
        }
    }

    /// <summary>
    /// Closes the progress window at +0x28 when one is set. The lock at +0x30 is taken only when
    /// its handle is nonzero, but CloseProgressWindow runs in both cases.
    /// </summary>
    internal static unsafe void RefreshFileList(CSpecialCT* special)
    {
        uint handle;
        if (*(int*)((int)special + 0x28) != 0)
        {
            handle = (uint)*(int*)((int)special + 0x30);
            if (handle != 0)
            {
                EnterCriticalSection(handle);
            }
            CloseProgressWindow((CAnalyzeFileProgressDlg*)*(int*)((int)special + 0x28));
            // The handle is read again here, so the leave call uses the current field value, not
            // the one read before the close.
            handle = (uint)*(int*)((int)special + 0x30);
            if (handle != 0)
            {
                LeaveCriticalSection(handle);
            }
        }
    }

    internal static unsafe CRuntimeClass* GetSpecialRuntimeClass2()
    {
        return agmi();
    }

    internal static unsafe AFX_MSGMAP* GetStatusMessageMap(CStatusCt* statusCt)
    {
        return agzt();
    }

    /// <summary>
    /// Goes from the status object through akqe to its owner, takes the window handle at
    /// owner+0x20, finds its parent and converts that with amiz to the status tab window. The five
    /// handlers below follow the same path and differ only in the final call on that window.
    /// </summary>
    internal static unsafe void ActivateStatusTab(CStatusCt* statusCt)
    {
        var owner = akqe((CBaseCommandTarget*)statusCt);
        int pStatusBarParentWnd = *(int*)((int)owner + 0x20);
        var parentWnd = GetParent(pStatusBarParentWnd);
        BeginHorizontalUnitTracking((CStatusTabWnd*)amiz(parentWnd));
        return;
    }

    internal static unsafe void DeactivateStatusTab(CStatusCt* statusCt)
    {
        var owner = akqe((CBaseCommandTarget*)statusCt);
        int pStatusBarParentWnd = *(int*)((int)owner + 0x20);
        var parentWnd = GetParent(pStatusBarParentWnd);
        BeginVerticalUnitTracking((CStatusTabWnd*)amiz(parentWnd));
        return;
    }

    internal static unsafe void ShowStatusTabMenu(CStatusCt* statusCt)
    {
        var owner = akqe((CBaseCommandTarget*)statusCt);
        int pStatusBarParentWnd = *(int*)((int)owner + 0x20);
        var parentWnd = GetParent(pStatusBarParentWnd);
        BeginHorizontalUnitTrackingAlt((CStatusTabWnd*)amiz(parentWnd));
        return;
    }

    internal static unsafe void HideStatusTab(CStatusCt* statusCt)
    {
        var owner = akqe((CBaseCommandTarget*)statusCt);
        int pStatusBarParentWnd = *(int*)((int)owner + 0x20);
        var parentWnd = GetParent(pStatusBarParentWnd);
        BeginVerticalUnitTrackingAlt((CStatusTabWnd*)amiz(parentWnd));
        return;
    }

    internal static unsafe void ResetStatusTab(CStatusCt* statusCt)
    {
        var owner = akqe((CBaseCommandTarget*)statusCt);
        int pStatusBarParentWnd = *(int*)((int)owner + 0x20);
        var parentWnd = GetParent(pStatusBarParentWnd);
        acsq((CStatusTabWnd*)amiz(parentWnd));
        return;
    }

    internal static unsafe void RefreshStatusTab(CStatusCt* statusCt)
    {
        var owner = akqe((CBaseCommandTarget*)statusCt);
        int pStatusBarParentWnd = *(int*)((int)owner + 0x20);
        var parentWnd = GetParent(pStatusBarParentWnd);
        acsr((CStatusTabWnd*)amiz(parentWnd));
        return;
    }

    /// <summary>
    /// Clamps the index at +8 into the range 0..count, where count is read from +0xc. For example,
    /// with count 5: index -3 gives 0, index 2 gives 2, and index 7 gives 5. The upper bound is
    /// count itself, not count-1.
    /// </summary>
    internal static unsafe int ClampToTextLength(CTextSs* textSs)
    {
        int result;
        int index;
        int count;

        count = *(int*)((int)textSs + 0xc);
        index = *(int*)((int)textSs + 8);
        if (index < 0)
        {
            result = 0;
        }
        else
        {
            if (index < count)
            {
                result = index;
            }
            else
            {
                result = count;
            }
        }
        return result;
    }

    /// <summary>
    /// Allocates 0x2c bytes and constructs the object in place with aham. A failed allocation
    /// returns null. The other Create* factories below use the same pattern, each with its own size
    /// and constructor call.
    /// </summary>
    internal static unsafe CObject* CreateTextTool()
    {
        bool flag;
        CTextCt* pAllocated;
        CTextCt* pRet;

        pAllocated = (CTextCt*)@new(0x2c);
        flag = false;
        try
        {
            if (pAllocated != null)
            {
                pRet = aham(pAllocated);
                // flag is set only after the constructor returns, so the finally block can tell a
                // normal exit from an exception thrown inside aham.
                flag = true;
            }
            else
            {
                pRet = null;
                flag = true;
            }
        }
        finally
        {
            // Only when the constructor threw is the raw block released through FreeMemoryBlock;
            // otherwise the constructed object is handed to the caller.
            if (!flag)
            {
                ___CxxCallUnwindDelDtor(&FreeMemoryBlock, pAllocated);
            }
        }
        return (CObject*)pRet;
    }

    internal static unsafe CRuntimeClass* GetTextRuntimeClass()
    {
        return agmi();
    }

    internal static unsafe AFX_MSGMAP* GetTextMessageMap(CTextCt* textCt)
    {
        return ahal();
    }

    internal static unsafe void ResetTextTool(CTextCt* textCt)
    {
        return;
    }

    /// <summary>
    /// Checks the button when the attribute at +0x30 of the LEFTCLICK default character attributes
    /// is 0. The sibling handlers below test for 2, 1 and 3, so at most one of the four buttons is
    /// checked at a time.
    /// </summary>
    internal static unsafe void UpdateTextStyleNone(CTextCt* textCt, CCmdUI* pCmdUI)
    {
        CMFCButton* pCtl;
        int alignment;
        int bChecked;

        alignment = *(int*)((int)GetDefaultCharAttributes(DefaultCa.LEFTCLICK) + 0x30);
        bChecked = alignment == 0 ? 1 : 0;
        // akqd may return null; in that case no message is sent and the button state is left as it
        // is.
        pCtl = (CMFCButton*)akqd((CBaseCommandTarget*)textCt, pCmdUI);
        if (pCtl != null)
        {
            // Message 0xF1 goes to the window handle stored at pCtl+0x20, with wParam 1 to check
            // the button and 0 to clear it.
            SendMessageW(*(int*)((int)pCtl + 0x20), 0xF1, (uint)bChecked, 0);
        }
        return;
    }

    internal static unsafe void UpdateTextStyleTwo(CTextCt* textCt, CCmdUI* pCmdUI)
    {
        CMFCButton* pCtl;
        int alignment;
        int bChecked;

        alignment = *(int*)((int)GetDefaultCharAttributes(DefaultCa.LEFTCLICK) + 0x30);
        bChecked = alignment == 2 ? 1 : 0;
        pCtl = (CMFCButton*)akqd((CBaseCommandTarget*)textCt, pCmdUI);
        if (pCtl != null)
        {
            SendMessageW(*(int*)((int)pCtl + 0x20), 0xF1, (uint)bChecked, 0);
        }
        return;
    }

    internal static unsafe void UpdateTextStyleOne(CTextCt* textCt, CCmdUI* pCmdUI)
    {
        CMFCButton* pCtl;
        int alignment;
        int bChecked;

        alignment = *(int*)((int)GetDefaultCharAttributes(DefaultCa.LEFTCLICK) + 0x30);
        bChecked = alignment == 1 ? 1 : 0;
        pCtl = (CMFCButton*)akqd((CBaseCommandTarget*)textCt, pCmdUI);
        if (pCtl != null)
        {
            SendMessageW(*(int*)((int)pCtl + 0x20), 0xF1, (uint)bChecked, 0);
        }
        return;
    }

    internal static unsafe void UpdateTextStyleThree(CTextCt* textCt, CCmdUI* pCmdUI)
    {
        CMFCButton* pCtl;
        int alignment;
        int bChecked;

        alignment = *(int*)((int)GetDefaultCharAttributes(DefaultCa.LEFTCLICK) + 0x30);
        bChecked = alignment == 3 ? 1 : 0;
        pCtl = (CMFCButton*)akqd((CBaseCommandTarget*)textCt, pCmdUI);
        if (pCtl != null)
        {
            SendMessageW(*(int*)((int)pCtl + 0x20), 0xF1, (uint)bChecked, 0);
        }
        return;
    }

    /// <summary>
    /// The two alignment handlers differ only in the second argument passed to ahbr: 0 here and 1
    /// for right.
    /// </summary>
    internal static unsafe void SetTextAlignLeft(CTextCt* textCt)
    {
        ahbr(0, 0);
        return;
    }

    internal static unsafe void SetTextAlignRight(CTextCt* textCt)
    {
        ahbr(0, 1);
        return;
    }

    internal static unsafe CObject* CreateDrawTool()
    {
        bool flag;
        CToolCt* pAllocated;
        CToolCt* pRet;

        pAllocated = (CToolCt*)@new(0x78);
        flag = false;
        try
        {
            if (pAllocated != null)
            {
                pRet = ahcd(pAllocated);
                flag = true;
            }
            else
            {
                pRet = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                ___CxxCallUnwindDelDtor(&FreeMemoryBlock, pAllocated);
            }
        }
        return (CObject*)pRet;
    }

    internal static unsafe CRuntimeClass* GetDrawToolRuntimeClass()
    {
        return agmi();
    }

    internal static unsafe AFX_MSGMAP* GetDrawToolMessageMap(CToolCt* toolCt)
    {
        return ahci();
    }

    /// <summary>
    /// Saves the view's current value (+0x1e8) into both +0x68 and +0x6c, then activates the value
    /// at +0x28. ApplyToolPoint later restores +0x68, and SwapToolPoint works from +0x6c.
    /// </summary>
    internal static unsafe void SetToolPointFromView(CToolCt* toolCt)
    {
        CDrawPlusView* pView;

        pView = wkw();
        *(int*)((int)toolCt + 0x6c) = *(int*)((int)pView + 0x1e8);
        pView = wkw();
        *(int*)((int)toolCt + 0x68) = *(int*)((int)pView + 0x1e8);
        wxu(wkw(), *(int*)((int)toolCt + 0x28));
        // A negative result from GetKeyState means the key is down. 0x10 is the Shift virtual key.
        // With Shift held, +0x6c is overwritten with the view's value read after wxu, which can
        // differ from the value saved before that call.
        if (GetKeyState(0x10) < 0)
        {
            pView = wkw();
            *(int*)((int)toolCt + 0x6c) = *(int*)((int)pView + 0x1e8);
        }
        return;
    }

    /// <summary>
    /// Saves the tool's own +0x28 value into both +0x68 and +0x6c instead of the view's value, then
    /// activates +0x2c; the Shift rule is the same as in SetToolPointFromView.
    /// </summary>
    internal static unsafe void SetToolPointFromInput(CToolCt* toolCt)
    {
        CDrawPlusView* pView;
        int point;

        point = *(int*)((int)toolCt + 0x28);
        *(int*)((int)toolCt + 0x6c) = point;
        *(int*)((int)toolCt + 0x68) = point;
        wxu(wkw(), *(int*)((int)toolCt + 0x2c));
        if (GetKeyState(0x10) < 0)
        {
            pView = wkw();
            *(int*)((int)toolCt + 0x6c) = *(int*)((int)pView + 0x1e8);
        }
        return;
    }

    /// <summary>
    /// Same saving step as SetToolPointFromInput, but it activates +0x4c and skips the Shift check,
    /// so +0x6c always keeps the +0x28 value.
    /// </summary>
    internal static unsafe void SetToolPointFromPrevious(CToolCt* toolCt)
    {
        int point;

        point = *(int*)((int)toolCt + 0x28);
        *(int*)((int)toolCt + 0x6c) = point;
        *(int*)((int)toolCt + 0x68) = point;
        wxu(wkw(), *(int*)((int)toolCt + 0x4c));
        return;
    }

    /// <summary>
    /// Saves the view's current value into both slots before activating +0x50, so ApplyToolPoint
    /// returns to what was active before this call.
    /// </summary>
    internal static unsafe void SetToolPointFromCurrent(CToolCt* toolCt)
    {
        int activePoint;

        activePoint = *(int*)((int)wkw() + 0x1e8);
        *(int*)((int)toolCt + 0x6c) = activePoint;
        *(int*)((int)toolCt + 0x68) = activePoint;
        wxu(wkw(), *(int*)((int)toolCt + 0x50));
        return;
    }

    /// <summary>
    /// Hands the value saved at +0x68 back to the view through wxu.
    /// </summary>
    internal static unsafe void ApplyToolPoint(CToolCt* toolCt)
    {
        CDrawPlusView* pView;
        int initialPoint;

        pView = wkw();
        initialPoint = *(int*)((int)toolCt + 0x68);
        wxu(pView, initialPoint);
        return;
    }

    /// <summary>
    /// Captures +0x6c before changing anything, so the value activated is always the old one. If
    /// the view's current value differs from +0x6c, the slot is reset to +0x28. For example, saved
    /// A with current B: +0x6c becomes the +0x28 value, and A is activated.
    /// </summary>
    internal static unsafe void SwapToolPoint(CToolCt* toolCt)
    {
        int savedPoint;

        savedPoint = *(int*)((int)toolCt + 0x6c);
        if (*(int*)((int)wkw() + 0x1e8) != *(int*)((int)toolCt + 0x6c))
        {
            *(int*)((int)toolCt + 0x6c) = *(int*)((int)toolCt + 0x28);
        }
        wxu(wkw(), savedPoint);
        return;
    }

    internal static unsafe void SetToolPointShifted(CToolCt* toolCt)
    {
        CDrawPlusView* pView;

        // Only updates +0x6c, and only while Shift (virtual key 0x10) is held; it activates
        // nothing.
        if (GetKeyState(0x10) < 0)
        {
            pView = wkw();
            *(int*)((int)toolCt + 0x6c) = *(int*)((int)pView + 0x1e8);
        }
        return;
    }

    /// <summary>
    /// Same as SetToolPointFromInput except that the value activated comes from +0x74.
    /// </summary>
    internal static unsafe void SetToolPointWithShift(CToolCt* toolCt)
    {
        CDrawPlusView* pView;
        int point;

        point = *(int*)((int)toolCt + 0x28);
        *(int*)((int)toolCt + 0x6c) = point;
        *(int*)((int)toolCt + 0x68) = point;
        wxu(wkw(), *(int*)((int)toolCt + 0x74));
        if (GetKeyState(0x10) < 0)
        {
            pView = wkw();
            *(int*)((int)toolCt + 0x6c) = *(int*)((int)pView + 0x1e8);
        }
        return;
    }

    internal static unsafe void Serialize2(nt* item, CArchive* ar)
    {
        return;
    }

    internal static unsafe CObject* CreateTransformTool()
    {
        bool flag;
        CTransformCt* pAllocated;
        CTransformCt* pRet;

        pAllocated = (CTransformCt*)@new(0x28);
        flag = false;
        try
        {
            if (pAllocated != null)
            {
                pRet = ahdt(pAllocated);
                flag = true;
            }
            else
            {
                pRet = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                ___CxxCallUnwindDelDtor(&FreeMemoryBlock, pAllocated);
            }
        }
        return (CObject*)pRet;
    }

    internal static unsafe CRuntimeClass* GetTransformRuntimeClass()
    {
        return agmi();
    }

    internal static unsafe AFX_MSGMAP* GetTransformMessageMap(CTransformCt* transformCt)
    {
        return ahds();
    }

    internal static unsafe CObject* CreateViewTool()
    {
        bool flag;
        CViewCt* pAllocated;
        CViewCt* pRet;

        pAllocated = (CViewCt*)@new(0x28);
        flag = false;
        try
        {
            if (pAllocated != null)
            {
                pRet = ahfa(pAllocated);
                flag = true;
            }
            else
            {
                pRet = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                ___CxxCallUnwindDelDtor(&FreeMemoryBlock, pAllocated);
            }
        }
        return (CObject*)pRet;
    }

    internal static unsafe CRuntimeClass* GetViewRuntimeClass2()
    {
        return agmi();
    }

    internal static unsafe AFX_MSGMAP* GetViewMessageMap(CViewCt* viewCt)
    {
        return ahez();
    }

    /// <summary>
    /// Reads the mode at view+0x1d0. A value of 1 becomes 0, and any other value, including ones
    /// other than 0, becomes 1. wys runs on the view after wyl stores the new mode.
    /// </summary>
    internal static unsafe void ToggleTileMode(CViewCt* viewCt)
    {
        int currentMode;
        int newMode;

        currentMode = *(int*)((int)wkw() + 0x1d0);
        if (currentMode != 1)
        {
            newMode = 1;
        }
        else
        {
            newMode = 0;
        }
        TileMode mode = (TileMode)newMode;
        wyl(wkw(), mode);
        wys(wkw());
        return;
    }

    internal static unsafe void HandleViewIdle(CViewCt* viewCt)
    {
        return;
    }

    internal static unsafe void UpdateViewIdle(CViewCt* viewCt, CCmdUI* pCmdUI)
    {
        return;
    }

    internal static unsafe void RunViewCommand(CViewCt* viewCt)
    {
        ahfq(viewCt);
        return;
    }

    /// <summary>
    /// Flips bit value 1 of the flags at +0x38 of the constraint manager found at view+0x210.
    /// ToggleVerticalConstraint flips bit value 2, so the two are independent; for example, flags 3
    /// become 2 here and 1 there.
    /// </summary>
    internal static unsafe void ToggleHorizontalConstraint(CViewCt* viewCt)
    {
        int pConstrainMan;
        int* pFlags;

        pConstrainMan = *(int*)((int)wkw() + 0x210);
        pFlags = (int*)(pConstrainMan + 0x38);
        *pFlags = *pFlags ^ 1;
        return;
    }

    internal static unsafe void ToggleVerticalConstraint(CViewCt* viewCt)
    {
        int pConstrainMan;
        int* pFlags;

        pConstrainMan = *(int*)((int)wkw() + 0x210);
        pFlags = (int*)(pConstrainMan + 0x38);
        *pFlags = *pFlags ^ 2;
        return;
    }

    /// <summary>
    /// Runs amfc on the dialog first, then passes the value at +0xa0 to control 14041 through amft.
    /// It returns 1 in every case.
    /// </summary>
    internal static unsafe int InitZoomDialog(CEditZoomDlg* dialog)
    {
        amfc((CDialog*)dialog);
        amft(amfb((CWnd*)dialog, 14041), *(int*)((int)dialog + 0xa0));
        return 1;
    }

    /// <summary>
    /// Exchanges combo box 14039 with the int at +0x94, then validates that value against the
    /// bounds stored at +0x98 and +0x9c. The exchange must come first so the check sees the value
    /// just read; with bounds 10 and 400, an entry of 500 fails DDV_MinMax.
    /// </summary>
    internal static unsafe void DoZoomDataExchange(CEditZoomDlg* dialog, CDataExchange* pDX)
    {
        int* zoomValue;

        zoomValue = (int*)((int)dialog + 0x94);
        DDX_ComboBox(pDX, 14039, zoomValue, eUnit.none, -1, -1);
        DDV_MinMax(pDX, *zoomValue, eUnit.none, *(int*)((int)dialog + 0x98), *(int*)((int)dialog + 0x9c));
        return;
    }

    internal static unsafe AFX_MSGMAP* GetZoomMessageMap(CEditZoomDlg* dialog)
    {
        return ahgd();
    }

    /// <summary>
    /// Calls amoh with 1 only when amgf on the dialog with 1 returns nonzero.
    /// </summary>
    internal static unsafe void OnZoomDialogCheck(CEditZoomDlg* dialog)
    {
        if (amgf((CWnd*)dialog, 1) != 0)
        {
            amoh((CDialog*)dialog, 1);
        }
        return;
    }

    /// <summary>
    /// The two handlers below pass control ids 14040 and 14041 to amoh, the same ids this dialog
    /// uses elsewhere.
    /// </summary>
    internal static unsafe void OnZoomDialogFirst(CEditZoomDlg* dialog)
    {
        amoh((CDialog*)dialog, 14040);
        return;
    }

    internal static unsafe void OnZoomDialogSecond(CEditZoomDlg* dialog)
    {
        amoh((CDialog*)dialog, 14041);
        return;
    }

    /// <summary>
    /// Flips the preference between zero and nonzero: 0 becomes 1, and any nonzero interval, such
    /// as 5, becomes 0. An earlier nonzero value is therefore not restored on the next toggle.
    /// </summary>
    internal static unsafe void ToggleGridPreference(CViewCt* viewCt)
    {
        CPreferences* prefs;
        int newValue;

        prefs = abmm();
        if (GetAutoSaveInterval(prefs) == 0)
        {
            newValue = 1;
        }
        else
        {
            newValue = 0;
        }
        SetAutoSaveInterval(prefs, newValue);
        return;
    }

    /// <summary>
    /// Same zero/nonzero flip using abnn and abpj; afterwards xad runs on the view so it can react
    /// to the new value.
    /// </summary>
    internal static unsafe void ToggleSnapPreference(CViewCt* viewCt)
    {
        CPreferences* prefs;
        int newValue;

        prefs = abmm();
        if (abnn(prefs) == 0)
        {
            newValue = 1;
        }
        else
        {
            newValue = 0;
        }
        abpj(prefs, newValue);
        xad(wkw());
        return;
    }

    /// <summary>
    /// A null rectangle makes InvalidateRect mark the whole client area of the view window (handle
    /// at +0x20), and the final 1 asks for the background to be erased.
    /// </summary>
    internal static unsafe void InvalidateView(CViewCt* viewCt)
    {
        CDrawPlusView* published;
        int hwnd;

        published = wkw();
        hwnd = *(int*)((int)published + 0x20);
        InvalidateRect(hwnd, 0, 1);
        return;
    }

    /// <summary>
    /// Returns true at once for layout types 2, 8, 16, 32, 64 and 512. For any other type it
    /// resolves the layout handle read from wkv()+0x19c and returns its IsDoubleSided flag.
    /// </summary>
    internal static unsafe bool IsDoubleSidedLayout(CViewCt* viewCt)
    {
        int layout;
        Telranix.CalroriaLayoutXml.CalroriaLayoutType type;
        bool bRet;

        bRet = true;
        type = GetCalroriaLayoutType();
        // The layout handle is read before the switch, so wkv() is called even for the types that
        // return early.
        layout = *(int*)((int)wkv() + 0x19c);
        switch ((int)type)
        {
            case 2:
            case 8:
            case 16:
            case 32:
            case 64:
            case 512:
                return bRet;
        }
        if (!ResolveLayoutFromHandle((GcHandleRef*)layout).IsDoubleSided)
        {
            bRet = false;
        }
        return bRet;
    }

    /// <summary>
    /// SetPaperSizeLarge and SetPaperSizeSmall differ only in the constant passed to ahhi: 27000
    /// here, 9000 below.
    /// </summary>
    internal static unsafe void SetPaperSizeLarge(CViewCt* viewCt)
    {
        ahhi(viewCt, 27000);
        return;
    }

    internal static unsafe void SetPaperSizeSmall(CViewCt* viewCt)
    {
        ahhi(viewCt, 9000);
        return;
    }

    internal static unsafe CRuntimeClass* GetLayoutRuntimeClass()
    {
        return agmi();
    }

    internal static unsafe AFX_MSGMAP* GetWizardMessageMap(CWizardCt* wizardCt)
    {
        return ahho();
    }

    /// <summary>
    /// Runs ucg on the entry embedded at +0x14 and returns the same pointer, so the caller can keep
    /// using the object.
    /// </summary>
    internal static unsafe BorderData* ResetBorderEntry(BorderData* border)
    {
        ucg((BorderEntry*)((int)border + 0x14));
        return border;
    }

    internal static unsafe void ClearBorderEntry(BorderData* border)
    {
        uch((BorderEntry*)((int)border + 0x14));
        return;
    }

    /// <summary>
    /// Computes val * (+8 field) / (+4 field) with MulDiv, which keeps a 64-bit intermediate and
    /// rounds to the nearest integer. For example, 100 with +4 = 3 and +8 = 2 gives 67. MulDiv
    /// returns -1 when the divisor is 0 or the result overflows.
    /// </summary>
    internal static unsafe int ScaleByFraction(int val, CFraction* f)
    {
        int x;
        int y;

        y = *(int*)((int)f + 0x4);
        x = *(int*)((int)f + 0x8);
        return MulDiv(val, x, y);
    }

    internal static unsafe CObject* CreateBaseTool()
    {
        bool flag;
        CBaseMt* pAllocated;
        CBaseMt* pRet;

        pAllocated = (CBaseMt*)@new(0x60);
        flag = false;
        try
        {
            if (pAllocated != null)
            {
                pRet = ahii(pAllocated);
                flag = true;
            }
            else
            {
                pRet = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                ___CxxCallUnwindDelDtor(&FreeMemoryBlock, pAllocated);
            }
        }
        return (CObject*)pRet;
    }

    internal static unsafe CRuntimeClass* GetBaseRuntimeClass2()
    {
        return agmi();
    }

    /// <summary>
    /// Uses the CRect layout left, top, right, bottom at offsets 0, 4, 8 and 0xc. Returns 1 when
    /// the width or the height is under 5, so a 10 by 4 rectangle gives 1 and a 5 by 5 rectangle
    /// gives 0.
    /// </summary>
    internal static unsafe int IsRectTooSmall(CRect* rectDev)
    {
        int bEmpty;
        int rectDev_right;
        int rectDev_left;

        rectDev_left = *(int*)rectDev;
        rectDev_right = *(int*)((int)rectDev + 0x8);
        if (rectDev_right - rectDev_left >= 5 && *(int*)((int)rectDev + 0xc) - *(int*)((int)rectDev + 0x4) >= 5)
        {
            bEmpty = 0;
        }
        else
        {
            bEmpty = 1;
        }
        return bEmpty;
    }

    /// <summary>
    /// The device context is held by the view from wkw(), not by the tool, so every tool shares it;
    /// SetToolDeviceContext replaces it for all of them.
    /// </summary>
    internal static unsafe CDC* GetToolDeviceContext(CBaseMt* tool)
    {
        CDrawPlusView* pView;
        CDC* dc;

        pView = wkw();
        dc = wym(pView);
        return dc;
    }

    internal static unsafe void SetToolDeviceContext(CBaseMt* tool, CDC* dc)
    {
        CDrawPlusView* pView;

        pView = wkw();
        wyn(pView, dc);
        return;
    }

    internal static unsafe void ClearHoverState(CBaseMt* tool)
    {
        CDrawPlusView* pView;

        pView = wkw();
        wxv(pView, 0);
        return;
    }

    internal static unsafe void ClearSelectionState(CBaseMt* tool)
    {
        CDrawPlusView* pView;

        pView = wkw();
        wxw(pView, 0);
        return;
    }

    internal static unsafe void ResetBaseState(CBaseMt* tool)
    {
        return;
    }

    /// <summary>
    /// +0x2c is the state field read by HandleToolMouseDown, FinishDrag and ContinueDrag.
    /// </summary>
    internal static unsafe void SetToolState(CBaseMt* tool, int state)
    {
        *(int*)((int)tool + 0x2c) = state;
        return;
    }

    /// <summary>
    /// Returns the same manager pointer, view+0x210, that the constraint toggles work on.
    /// </summary>
    internal static unsafe CConstrainMan* GetConstraintManager(CBaseMt* tool)
    {
        CDrawPlusView* pView;

        pView = wkw();
        return (CConstrainMan*)*(int*)((int)pView + 0x210);
    }

    internal static unsafe int IsSelectionActive(CBaseMt* tool)
    {
        return 0;
    }

    internal static unsafe int IsHandleHit(CBaseMt* tool)
    {
        return 0;
    }

    /// <summary>
    /// Calls ahkf only when the field at +0x30 is nonzero, so calling this with nothing held does
    /// nothing.
    /// </summary>
    internal static unsafe void ReleaseCapturedTool(CBaseMt* tool)
    {
        if (*(int*)((int)tool + 0x30) != 0)
        {
            ahkf(tool);
        }
        return;
    }

    internal static unsafe void OnBaseIdle(CBaseMt* tool)
    {
        return;
    }

    internal static unsafe void OnBaseUpdate(CBaseMt* tool, CView* pSender, int lHint, CObject* pHint)
    {
        return;
    }

    internal static unsafe int OnBaseKeyDown(CBaseMt* tool, uint nChar, uint nRepCnt, uint nFlags)
    {
        return 0;
    }

    /// <summary>
    /// Chooses the next state from the current state at +0x2c. Some states hand off to ahke or to
    /// the ruler tool and return early; the rest fall through to the shared tail, which puts the
    /// chosen state on the view's active tool.
    /// </summary>
    internal static unsafe void HandleToolMouseDown(CBaseMt* tool, uint nFlags, CPoint point)
    {
        CDrawPlusView* pView;
        CBaseMt* activeTool;
        CRulerMt* pRulerMt;
        uint shiftDown;
        uint mouseMove;
        int nextState;
        bool tryHandle;

        pView = wkw();
        wkv();
        // Bit value 4 of nFlags is treated as Shift. When it is set, the wait-for-move steps are
        // skipped.
        shiftDown = nFlags >> 2 & 1;
        // State 5 is the default result when no case picks another one; FinishDrag and
        // ContinueDrag act only in this state.
        nextState = 5;
        tryHandle = false;
        switch (*(int*)((int)tool + 0x2c))
        {
            case 1:
                nextState = 2;
                break;
            // State 3 becomes 9 only without Shift and when WaitForMouseMove returns 0x200 within
            // 250; otherwise the state stays 5.
            case 3:
                if (shiftDown == 0 && WaitForMouseMove((CWnd*)pView, 250) == 0x200)
                {
                    nextState = 9;
                    tryHandle = true;
                }
                break;
            case 4:
                ahke(tool, nFlags, point);
                return;
            // In state 6 without Shift, a wait result of 0 gives state 10 and 0x200 gives state 9.
            // Any other result, or Shift held, passes the click to ahke and returns without the
            // tail.
            case 6:
                if (shiftDown == 0)
                {
                    mouseMove = WaitForMouseMove((CWnd*)pView, 250);
                    if (mouseMove == 0)
                    {
                        nextState = 10;
                        break;
                    }
                    if (mouseMove == 0x200)
                    {
                        nextState = 9;
                        tryHandle = true;
                        break;
                    }
                }
                ahke(tool, nFlags, point);
                return;
            // States 7 and 8 send command 16100 to the parent, then pass the click to the active
            // tool only if ankj identifies it as a ruler tool; the shared tail is skipped.
            case 7:
            case 8:
                SendCommandToParent(pView, 16100);
                activeTool = (CBaseMt*)*(int*)((int)pView + 0x1e8);
                pRulerMt = (CRulerMt*)ankj(ahvj(), (CObject*)activeTool);
                if (pRulerMt != null)
                {
                    ahwc(pRulerMt, *(int*)((int)tool + 0x2c), nFlags, point);
                }
                return;
            default:
                // When ahke returns 0 the state stays 5. Otherwise the state is read again, and
                // the method returns early if it is now 4 or Shift is held.
                if (ahke(tool, nFlags, point) != 0)
                {
                    if (*(int*)((int)tool + 0x2c) == 4 || shiftDown != 0)
                    {
                        return;
                    }
                    // After ahke accepts the click, a wait result of 0 gives state 10 and 0x200
                    // gives state 9; any other result returns without the tail.
                    mouseMove = WaitForMouseMove((CWnd*)pView, 250);
                    if (mouseMove == 0)
                    {
                        nextState = 10;
                    }
                    else if (mouseMove == 0x200)
                    {
                        nextState = 9;
                        tryHandle = true;
                    }
                    else
                    {
                        return;
                    }
                }
                break;
        }
        // The paths that chose state 9 first try ahkh with 9, and a nonzero result ends the
        // handling there.
        if (tryHandle && ahkh(tool, point, 9) != 0)
        {
            return;
        }
        // The tail acts on the view's active tool at +0x1e8, which can be a different object from
        // tool. It clears selection, sets the state, calls ahjt, clears hover, then calls wzl with
        // 0x13.
        activeTool = (CBaseMt*)*(int*)((int)pView + 0x1e8);
        wxw(wkw(), 0);
        *(int*)((int)activeTool + 0x2c) = nextState;
        ahjt(activeTool, nFlags, point);
        wxv(wkw(), 0);
        wzl(wkw(), 0x13);
        return;
    }

    /// <summary>
    /// Same steps as the tail of HandleToolMouseDown, but on the given tool rather than the view's
    /// active tool. The selection is cleared before the state changes and the hover after ahjt.
    /// </summary>
    internal static unsafe void ApplyStateAndRefresh(CBaseMt* tool, int state, uint flags, CPoint p)
    {
        wxw(wkw(), 0);
        *(int*)((int)tool + 0x2c) = state;
        ahjt(tool, flags, p);
        wxv(wkw(), 0);
        wzl(wkw(), 0x13);
        return;
    }

    internal static unsafe void OnBaseCancel(CBaseMt* tool)
    {
        return;
    }

    /// <summary>
    /// Calls ahka only in state 5; ContinueDrag below likewise calls ahkd only in that state.
    /// </summary>
    internal static unsafe void FinishDrag(CBaseMt* tool, uint flags)
    {
        if (*(int*)((int)tool + 0x2c) == 5)
        {
            ahka(tool);
        }
        return;
    }

    internal static unsafe void ContinueDrag(CBaseMt* tool, uint flags)
    {
        if (*(int*)((int)tool + 0x2c) == 5)
        {
            ahkd(tool, flags);
        }
        return;
    }

    internal static unsafe void OnBaseMouseMove(CBaseMt* tool)
    {
        return;
    }

    internal static unsafe CObject* CreateCurveTool()
    {
        bool flag;
        CCurveMt* pAllocated;
        CCurveMt* pRet;

        pAllocated = (CCurveMt*)@new(0xac);
        flag = false;
        try
        {
            if (pAllocated != null)
            {
                pRet = ahkr(pAllocated);
                flag = true;
            }
            else
            {
                pRet = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                ___CxxCallUnwindDelDtor(&FreeMemoryBlock, pAllocated);
            }
        }
        return (CObject*)pRet;
    }

    internal static unsafe CRuntimeClass* GetCurveRuntimeClass()
    {
        return ahif();
    }

    /// <summary>
    /// Selects obs into obt, applies obr through amqi, then makes obt the view's shared device
    /// context. These three statics are shared with the rebuild methods below.
    /// </summary>
    internal static unsafe void SetCurveDefaults(CCurveMt* curve)
    {
        SelectBitmapIntoDc(obt, obs);
        amqi(obt, obr);
        SetToolDeviceContext((CBaseMt*)curve, obt);
        return;
    }

    /// <summary>
    /// Runs ahkv, ahlc and ahle at +0x9c. Only when the count at +0x68 is positive does it also run
    /// ahle at +0x7c and ahlf. It ends with the same device context setup as SetCurveDefaults.
    /// </summary>
    internal static unsafe void RebuildCurve(CCurveMt* curve)
    {
        ahkv(curve);
        ahlc(curve);
        ahle(curve, *(CPoint*)((int)curve + 0x9c));
        if (*(int*)((int)curve + 0x68) > 0)
        {
            ahle(curve, *(CPoint*)((int)curve + 0x7c));
            ahlf(curve);
        }
        SelectBitmapIntoDc(obt, obs);
        amqi(obt, obr);
        SetToolDeviceContext((CBaseMt*)curve, obt);
        return;
    }

    /// <summary>
    /// Unlike RebuildCurve, it always runs ahlf and never uses the point at +0x7c, whatever the
    /// value at +0x68.
    /// </summary>
    internal static unsafe void RebuildCurveFully(CCurveMt* curve)
    {
        ahkv(curve);
        ahlc(curve);
        ahle(curve, *(CPoint*)((int)curve + 0x9c));
        ahlf(curve);
        SelectBitmapIntoDc(obt, obs);
        amqi(obt, obr);
        SetToolDeviceContext((CBaseMt*)curve, obt);
        return;
    }

    /// <summary>
    /// Clears the fields at +0x64 and +0x6c and returns the tool to state 0.
    /// </summary>
    internal static unsafe void ResetCurveState(CCurveMt* curve)
    {
        *(int*)((int)curve + 0x64) = 0;
        *(int*)((int)curve + 0x6c) = 0;
        SetToolState((CBaseMt*)curve, 0);
        return;
    }

    /// <summary>
    /// Inserts nCount copies of *newElement at nIndex with ageq, then updates the two counters.
    /// +0x1c always grows by nCount; +0x18 grows too only if it was equal to +0x1c before.
    /// </summary>
    internal static unsafe void InsertPoints(ListHolder* list, int nIndex, CPoint* newElement, int nCount)
    {
        int count;
        int replaceCount;

        ageq((ObjectArrayBase*)list, nIndex, *newElement, nCount);
        count = *(int*)((int)list + 0x1c);
        replaceCount = *(int*)((int)list + 0x18);
        // Example: +0x18 = 5 and +0x1c = 5, inserting 3 gives 8 and 8. With +0x18 = 2 and +0x1c =
        // 5, the result is 2 and 8.
        if (count == replaceCount)
        {
            *(int*)((int)list + 0x18) = replaceCount + nCount;
        }
        *(int*)((int)list + 0x1c) = count + nCount;
        return;
    }

    internal static unsafe CObject* CreateCurveOutlineTool()
    {
        bool flag;
        CCurveOutlineMt* pAllocated;
        CCurveOutlineMt* pRet;

        pAllocated = (CCurveOutlineMt*)@new(0x118);
        flag = false;
        try
        {
            if (pAllocated != null)
            {
                pRet = ahmb(pAllocated);
                flag = true;
            }
            else
            {
                pRet = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                ___CxxCallUnwindDelDtor(&FreeMemoryBlock, pAllocated);
            }
        }
        return (CObject*)pRet;
    }

    internal static unsafe CRuntimeClass* GetOutlineRuntimeClass()
    {
        return ahif();
    }

    /// <summary>
    /// -1 in +0x60 marks "no handle hit", the same marker the outline mouse handlers test for. The
    /// two poly polygons at +0x6c and +0xb0 are reset as well.
    /// </summary>
    internal static unsafe void ResetOutlineState(CCurveOutlineMt* outline)
    {
        *(int*)((int)outline + 0x60) = -1;
        *(int*)((int)outline + 0x64) = 0;
        *(int*)((int)outline + 0x68) = 0;
        ResetPolyPolygon((CPolyPolygon*)((int)outline + 0x6c));
        ResetPolyPolygon((CPolyPolygon*)((int)outline + 0xb0));
        return;
    }

    /// <summary>
    /// Reads the state at +0x4. In state 6 it loads cursor resource 14233 from the module that
    /// AfxFindResourceHandle finds, writes the handle to *pCursor and returns 1; any other state
    /// uses ahiy.
    /// </summary>
    internal static unsafe int GetOutlineCursor(CCurveOutlineMt* outline, HICON__** pCursor)
    {
        int bRetVal;
        int state;

        state = *(int*)((int)outline + 0x4);
        if (state != 6)
        {
            bRetVal = ahiy((CBaseMt*)outline, pCursor);
            return bRetVal;
        }
        AfxGetModuleState();
        *(int*)pCursor = (int)LoadCursorW(AfxFindResourceHandle(14233, 12), 14233);
        bRetVal = 1;
        return bRetVal;
    }

    /// <summary>
    /// Stores the hit-test result from ahmp at +0x60. A miss (-1) passes the click to ahjq; a hit
    /// sets state 6 and calls wzl on the view with 3.
    /// </summary>
    internal static unsafe void HandleOutlineMouseDown(CCurveOutlineMt* outline, uint nFlags, CPoint point)
    {
        int handle;

        handle = (int)ahmp(outline, point);
        *(int*)((int)outline + 0x60) = handle;
        if (handle == -1)
        {
            ahjq((CBaseMt*)outline, nFlags, point);
        }
        else
        {
            SetToolState((CBaseMt*)outline, 6);
            wzl(wkw(), 3);
        }
        return;
    }

    /// <summary>
    /// Clears selection first, then hit-tests again. A hit applies state 0xd through
    /// ApplyStateAndRefresh, and a miss goes through HandleToolMouseDown. The hover state is
    /// cleared on both paths.
    /// </summary>
    internal static unsafe void HandleOutlineMouseUp(CCurveOutlineMt* outline, uint nFlags, CPoint point)
    {
        int handle;

        ClearSelectionState((CBaseMt*)outline);
        handle = (int)ahmp(outline, point);
        *(int*)((int)outline + 0x60) = handle;
        if (handle != -1)
        {
            ApplyStateAndRefresh((CBaseMt*)outline, 0xd, nFlags, point);
        }
        else
        {
            HandleToolMouseDown((CBaseMt*)outline, nFlags, point);
        }
        ClearHoverState((CBaseMt*)outline);
        return;
    }

    /// <summary>
    /// The int cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2. A hand of 0 does
    /// nothing. A nonzero factor at +0x10c scales hand, for example factor -1 with hand 1 passes
    /// -1; a zero factor passes hand unchanged.
    /// </summary>
    internal static unsafe void ApplyOutlineOffset(CCurveOutlineMt* outline, double dist, int hand)
    {
        int handState;
        int value;

        value = (int)dist;
        if (hand != 0)
        {
            handState = *(int*)((int)outline + 0x10c);
            if (handState != 0)
            {
                ahmu(outline, value, handState * hand);
            }
            else
            {
                ahmu(outline, value, hand);
            }
        }
        return;
    }

    /// <summary>
    /// Both segments are passed starting at p2, so the angle is measured at the vertex p2 between
    /// the directions to p1 and p3.
    /// </summary>
    internal static double AngleAtVertex(CPoint p1, CPoint p2, CPoint p3)
    {
        return AngleBetweenSegments(p2, p1, p2, p3);
    }

    /// <summary>
    /// Takes the absolute difference of the two ahnc values and folds anything above π back as 2π
    /// minus the difference. A difference of 4.0 therefore gives about 2.283, and the result always
    /// falls within 0..π.
    /// </summary>
    internal static double AngleBetweenSegments(CPoint pa1, CPoint pa2, CPoint pb1, CPoint pb2)
    {
        double res;

        res = Math.Abs(ahnc(pa1, pa2) - ahnc(pb1, pb2));
        if (res > Math.PI)
        {
            res = Math.PI * 2 - res;
        }
        return res;
    }

    /// <summary>
    /// When +0x1c is exactly 1, the buffer at +4 is freed with amfi and all five fields are zeroed,
    /// whatever index and replaceCount are. Otherwise RemoveRange shifts the elements, and both
    /// counters drop by replaceCount when +0x1c is nonzero.
    /// </summary>
    internal static unsafe void RemoveItems(ListHolder* list, int index, int replaceCount)
    {
        int currElementCount;
        uint theHdl;

        if (*(int*)((int)list + 0x1c) == 1)
        {
            theHdl = (uint)*(int*)((int)list + 0x4);
            if (theHdl != 0)
            {
                amfi(theHdl);
                *(int*)((int)list + 0x4) = 0;
            }
            *(int*)((int)list + 0xc) = 0;
            *(int*)((int)list + 0x8) = 0;
            *(int*)((int)list + 0x18) = 0;
            *(int*)((int)list + 0x1c) = 0;
        }
        else
        {
            RemoveRange((ObjectArrayBase*)list, index, replaceCount);
            currElementCount = *(int*)((int)list + 0x1c);
            // Example: +0x1c = 6 and +0x18 = 6, removing 2 leaves 4 and 4.
            if (currElementCount != 0)
            {
                *(int*)((int)list + 0x1c) = currElementCount - replaceCount;
                *(int*)((int)list + 0x18) = *(int*)((int)list + 0x18) - replaceCount;
            }
        }
        return;
    }

    /// <summary>
    /// Removes nCount 8-byte elements starting at nIndex by moving the tail down, then lowers the
    /// count at +8. For example, count 10, nIndex 2 and nCount 3 move 5 elements (40 bytes) from
    /// slot 5 to slot 2, leaving a count of 7.
    /// </summary>
    internal static unsafe void RemoveRange(ObjectArrayBase* array, int nIndex, int nCount)
    {
        int data;
        uint byteCount;
        int currElementCount;
        int newCount;
        int newItem;

        newItem = nIndex + nCount;
        currElementCount = *(int*)((int)array + 8);
        // The checks newItem >= nIndex and newItem >= nCount catch int overflow. With nIndex 1 and
        // nCount int.MaxValue, the sum wraps negative and the call throws instead of moving
        // memory.
        if (((nIndex >= 0) && (nCount >= 0)) && ((newItem <= currElementCount && (newItem >= nIndex && newItem >= nCount))))
        {
            newCount = currElementCount - newItem;
            // When the range ends at the last element, there is no tail to move and only the count
            // changes.
            if (newCount != 0)
            {
                byteCount = (uint)(newCount * 8);
                data = *(int*)((int)array + 0x4);
                SafeMemoryMove((void*)(nIndex * 8 + data), byteCount, (void*)(newItem * 8 + data), byteCount);
            }
            *(int*)((int)array + 8) = *(int*)((int)array + 8) - nCount;
        }
        else
        {
            AfxThrowInvalidArgException();
        }
        return;
    }

    internal static unsafe CObject* CreateFormatTool()
    {
        bool flag;
        CFormatMt* pAllocated;
        CFormatMt* pRet;

        pAllocated = (CFormatMt*)@new(0x84);
        flag = false;
        try
        {
            if (pAllocated != null)
            {
                pRet = ahnk(pAllocated);
                flag = true;
            }
            else
            {
                pRet = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                ___CxxCallUnwindDelDtor(&FreeMemoryBlock, pAllocated);
            }
        }
        return (CObject*)pRet;
    }

    internal static unsafe CRuntimeClass* GetFormatRuntimeClass()
    {
        return ahif();
    }

    /// <summary>
    /// States 4, 12 and 13 load cursor resources 14230, 14202 and 14201 into *pCursor and return 1;
    /// every other state uses ahiy.
    /// </summary>
    internal static unsafe int GetFormatCursor(CFormatMt* format, HICON__** pCursor)
    {
        int setResult;
        int state_param;

        state_param = *(int*)((int)format + 0x4);
        switch (state_param)
        {
            case 4:
                AfxGetModuleState();
                *(int*)pCursor = (int)LoadCursorW(AfxFindResourceHandle(14230, 12), 14230);
                setResult = 1;
                return setResult;
            case 12:
                AfxGetModuleState();
                *(int*)pCursor = (int)LoadCursorW(AfxFindResourceHandle(14202, 12), 14202);
                setResult = 1;
                return setResult;
            case 13:
                AfxGetModuleState();
                *(int*)pCursor = (int)LoadCursorW(AfxFindResourceHandle(14201, 12), 14201);
                setResult = 1;
                return setResult;
            default:
                setResult = ahiy((CBaseMt*)format, pCursor);
                break;
        }
        return setResult;
    }

    /// <summary>
    /// Loads string 12078 for states 4, 12 and 13 and returns 1. For example, state 11 or 14 goes
    /// to ahja instead, and its result is returned.
    /// </summary>
    internal static unsafe int LoadFormatString(CFormatMt* format, AtlNativeValue* res)
    {
        int setResult;
        int state;

        state = *(int*)((int)format + 0x4);
        if (state != 4)
        {
            if ((state <= 11) || (13 < state))
            {
                setResult = ahja((CBaseMt*)format, res);
                return setResult;
            }
        }
        amjz(res, 12078);
        setResult = 1;
        return setResult;
    }

    /// <summary>
    /// A hit from ahns sets state 4. Otherwise bit value 4 of nFlags selects state 12, and its
    /// absence selects 13; these are the same states the format cursor and string methods pick out.
    /// wzl then runs on the view with 1.
    /// </summary>
    internal static unsafe void HandleFormatMouseDown(CFormatMt* format, uint nFlags, CPoint point)
    {
        int handleSet;

        handleSet = ahns(format, point);
        if (handleSet != 0)
        {
            SetToolState((CBaseMt*)format, 4);
        }
        else if ((nFlags & 4) != 0)
        {
            SetToolState((CBaseMt*)format, 0xc);
        }
        else
        {
            SetToolState((CBaseMt*)format, 0xd);
        }
        wzl(wkw(), 1);
        return;
    }

    internal static unsafe CObject* CreateFreehandTool()
    {
        bool flag;
        CFreehandMt* pAllocated;
        CFreehandMt* pRet;

        pAllocated = (CFreehandMt*)@new(0xc0);
        flag = false;
        try
        {
            if (pAllocated != null)
            {
                pRet = ahog(pAllocated);
                flag = true;
            }
            else
            {
                pRet = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                ___CxxCallUnwindDelDtor(&FreeMemoryBlock, pAllocated);
            }
        }
        return (CObject*)pRet;
    }

    internal static unsafe CRuntimeClass* GetFreehandRuntimeClass()
    {
        return ahif();
    }

    internal static unsafe int CanFinishFreehand(CFreehandMt* freehand)
    {
        return 1;
    }

    /// <summary>
    /// Sends command 14258 to the parent and sets the flag at +0xbc. EndFreehand sends the same
    /// command only while that flag is set, so calling End twice sends it once.
    /// </summary>
    internal static unsafe void BeginFreehand(CFreehandMt* freehand)
    {
        CDrawPlusView* pView;

        pView = wkw();
        SendCommandToParent(pView, 14258);
        *(int*)((int)freehand + 0xbc) = 1;
        return;
    }

    internal static unsafe void EndFreehand(CFreehandMt* freehand)
    {
        CDrawPlusView* pView;
        int pOffsetPoints;

        pOffsetPoints = *(int*)((int)freehand + 0xbc);
        if (pOffsetPoints != 0)
        {
            pView = wkw();
            SendCommandToParent(pView, 14258);
        }
        *(int*)((int)freehand + 0xbc) = 0;
        return;
    }

    /// <summary>
    /// Runs ahom first, then empties the list at +0x78 the same way RemoveItems empties a
    /// one-element list. The buffer is freed only if present, and all counters are zeroed.
    /// </summary>
    internal static unsafe void ResetFreehandPath(CFreehandMt* freehand)
    {
        uint offsetPoints;
        ListHolder* list;

        ahom(freehand);
        list = (ListHolder*)*(int*)((int)freehand + 0x78);
        offsetPoints = (uint)*(int*)((int)list + 0x4);
        if (offsetPoints != 0)
        {
            amfi(offsetPoints);
            *(int*)((int)list + 0x4) = 0;
        }
        *(int*)((int)list + 0xc) = 0;
        *(int*)((int)list + 0x8) = 0;
        *(int*)((int)list + 0x18) = 0;
        *(int*)((int)list + 0x1c) = 0;
        return;
    }

    /// <summary>
    /// Passes both arrays to AssignArrayFrom and returns points so the call can be chained.
    /// </summary>
    internal static unsafe CArrayPoint* AppendPoints(CArrayPoint* points, CArrayPoint* appendArray)
    {
        AssignArrayFrom((ListHolder*)points, (ListHolder*)appendArray);
        return points;
    }

    /// <summary>
    /// +0x1c is the counter that the insert and remove helpers keep up to date.
    /// </summary>
    internal static unsafe int GetItemCount(FreehandBuffer* buffer)
    {
        return *(int*)((int)buffer + 0x1c);
    }

    /// <summary>
    /// Like InsertPoints, but both counters grow by the source's +0x1c count. For example, with
    /// +0x18 = +0x1c = 4 and a source count of 3, both become 7; with +0x18 = 1, only +0x1c becomes
    /// 7.
    /// </summary>
    internal static unsafe void InsertArray(LongCurveBlock* block, int i, LongCurveBlock* array)
    {
        int count;
        int replaceCount;

        acbz((LongCurveBlockBase*)block, i, (LongCurveBlockBase*)array);
        count = *(int*)((int)block + 0x1c);
        replaceCount = *(int*)((int)block + 0x18);
        if (count == replaceCount)
        {
            *(int*)((int)block + 0x18) = *(int*)((int)array + 0x1c) + replaceCount;
        }
        *(int*)((int)block + 0x1c) = *(int*)((int)array + 0x1c) + count;
        return;
    }
}
