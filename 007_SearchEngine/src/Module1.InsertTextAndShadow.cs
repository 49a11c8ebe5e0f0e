internal partial class Module1 {
    /// <summary>
    /// Re-syncs the four edge sliders of the shape dialog with the alignment entries of the object
    /// whose handle sits at dialog offset 148. All four sliders are first zeroed, disabled and
    /// hidden. Each alignment entry then turns on the slider for its edge, with range 0..maximum
    /// and its stored value. With no entries all four stay hidden, and if two entries name the same
    /// edge the later one wins.
    /// </summary>
    internal static unsafe void RefreshShapeSliders(CInsertShapePage* a)
    {
        // Two GetParent hops lead from this page to the dialog: page, then its parent window, then
        // that window's parent. Each slider object keeps its window handle 32 bytes in, so the
        // handle at 5296 belongs to the slider at 5264, 5412 to 5380, 5528 to 5496 and 5644 to
        // 5612.
        CInsertShapeDlg* dlg = (CInsertShapeDlg*)WindowFromHandle(GetParent(*(int*)((nint)WindowFromHandle(GetParent(*(int*)((nint)a + 32))) + 32)));
        // 0x405 sent to a trackbar is TBM_SETPOS. wParam 1 requests a redraw and lParam 0 puts
        // each slider at zero before the loop writes real values.
        SendMessageW(*(int*)((nint)dlg + 5528), 0x405u, 1u, 0);
        SendMessageW(*(int*)((nint)dlg + 5412), 0x405u, 1u, 0);
        SendMessageW(*(int*)((nint)dlg + 5296), 0x405u, 1u, 0);
        SendMessageW(*(int*)((nint)dlg + 5644), 0x405u, 1u, 0);
        EnableControl((CWnd*)((nint)dlg + 5264), 0);
        EnableControl((CWnd*)((nint)dlg + 5496), 0);
        EnableControl((CWnd*)((nint)dlg + 5380), 0);
        EnableControl((CWnd*)((nint)dlg + 5612), 0);
        // ResetShapeDialog runs after all sliders are disabled and UpdateShapeDialog after they
        // are hidden, so both see a blank slider state.
        ResetShapeDialog(dlg);
        // ShowControl with 0 is SW_HIDE; the 5 used in the loop is SW_SHOW.
        ShowControl((CWnd*)((nint)dlg + 5264), 0);
        ShowControl((CWnd*)((nint)dlg + 5496), 0);
        ShowControl((CWnd*)((nint)dlg + 5380), 0);
        ShowControl((CWnd*)((nint)dlg + 5612), 0);
        UpdateShapeDialog(dlg);
        int index = 0;
        // The count is read again on every pass, so the loop follows the source's current count
        // rather than a snapshot.
        if ( 0 < GetAlignCount(*(int*)((nint)dlg + 148)) )
        {
            do
            {
                // Top maps to the slider at 5264, Left to 5612, Right to 5380 and Bottom to 5496.
                // An entry of any other type leaves every slider as it was reset above.
                if ( Sqss_Align.Top == GetAlignType(*(int*)((nint)dlg + 148), index) )
                {
                    ShowControl((CWnd*)((nint)dlg + 5264), 5);
                    EnableControl((CWnd*)((nint)dlg + 5264), 1);
                    // The range is set before the position because a trackbar clamps its position
                    // to its current range. In the other order, a stored value above an older,
                    // smaller maximum would be cut down.
                    SetSliderRange((CSliderCtrl*)((nint)dlg + 5264), 0, GetAlignMaximum(*(int*)((nint)dlg + 148), index), 0);
                    int position = GetAlignValue(*(int*)((nint)dlg + 148), index);
                    SendMessageW(*(int*)((nint)dlg + 5296), 0x405u, 1u, position);
                }
                else if ( Sqss_Align.Left == GetAlignType(*(int*)((nint)dlg + 148), index) )
                {
                    ShowControl((CWnd*)((nint)dlg + 5612), 5);
                    EnableControl((CWnd*)((nint)dlg + 5612), 1);
                    SetSliderRange((CSliderCtrl*)((nint)dlg + 5612), 0, GetAlignMaximum(*(int*)((nint)dlg + 148), index), 0);
                    int position = GetAlignValue(*(int*)((nint)dlg + 148), index);
                    SendMessageW(*(int*)((nint)dlg + 5644), 0x405u, 1u, position);
                }
                else if ( Sqss_Align.Right == GetAlignType(*(int*)((nint)dlg + 148), index) )
                {
                    ShowControl((CWnd*)((nint)dlg + 5380), 5);
                    EnableControl((CWnd*)((nint)dlg + 5380), 1);
                    SetSliderRange((CSliderCtrl*)((nint)dlg + 5380), 0, GetAlignMaximum(*(int*)((nint)dlg + 148), index), 0);
                    int position = GetAlignValue(*(int*)((nint)dlg + 148), index);
                    SendMessageW(*(int*)((nint)dlg + 5412), 0x405u, 1u, position);
                }
                else if ( Sqss_Align.Bottom == GetAlignType(*(int*)((nint)dlg + 148), index) )
                {
                    ShowControl((CWnd*)((nint)dlg + 5496), 5);
                    EnableControl((CWnd*)((nint)dlg + 5496), 1);
                    SetSliderRange((CSliderCtrl*)((nint)dlg + 5496), 0, GetAlignMaximum(*(int*)((nint)dlg + 148), index), 0);
                    int position = GetAlignValue(*(int*)((nint)dlg + 148), index);
                    SendMessageW(*(int*)((nint)dlg + 5528), 0x405u, 1u, position);
                }
                ++index;
            }
            while ( index < GetAlignCount(*(int*)((nint)dlg + 148)) );
        }
    }
    /// <summary>
    /// Serializes a pointer-sized array (data pointer at +4, count at +8) as a count followed by
    /// raw element words. Bit 0 of the archive mode word at +24 is set when loading.
    /// </summary>
    internal static unsafe void SerializeWithCount(pf* array, CArchive* ar)
    {
        if ( (*(int*)((nint)ar + 24) & 1) == 0 )
        {
            // When storing, the current count is written first so a later load can size the array
            // before reading elements.
            WriteArchiveCount(ar, (uint)*(int*)((nint)array + 8));
        }
        else
        {
            // When loading, the count is read and the array resized to it before any element bytes
            // arrive.
            uint count = ReadArchiveCount(ar);
            SetArraySize(array, (int)count, -1);
        }
        // This runs in both directions. The data pointer is read after the resize, so a load
        // writes into the resized buffer.
        SerializeElementArray(ar, *(CPropertyPage***)((nint)array + 4), *(int*)((nint)array + 8));
    }
    /// <summary>
    /// Moves nCount 4-byte elements between the archive and pElements as raw bytes, in chunks. A
    /// null buffer is allowed only with a zero count, and a zero count reads or writes nothing.
    /// </summary>
    internal static unsafe void SerializeElementArray(CArchive* ar, CPropertyPage** pElements, int nCount)
    {
        if ( nCount != 0 && pElements == null )
        {
            AfxThrowInvalidArgException();
        }
        uint remaining = (uint)nCount;
        CPropertyPage** cursor = pElements;
        if ( (*(int*)((nint)ar + 24) & 1) == 0 )
        {
            while ( remaining > 0u )
            {
                // Chunks are capped at 0x1FFFFFFF elements so chunk*4, at most 0x7FFFFFFC, cannot
                // overflow the 32-bit byte size. Example: nCount 0x20000000 goes out as 0x1FFFFFFF
                // elements, then 1 element of 4 bytes.
                uint chunk = remaining < 0x1FFFFFFFu ? remaining : 0x1FFFFFFFu;
                WriteArchive(ar, (void*)cursor, chunk * 4u);
                remaining -= chunk;
                cursor = (CPropertyPage**)((nint)cursor + (int)(chunk * 4u));
            }
        }
        else
        {
            while ( remaining > 0u )
            {
                uint chunk = remaining < 0x1FFFFFFFu ? remaining : 0x1FFFFFFFu;
                uint size = chunk * 4u;
                // A short read means the archive ended before the expected bytes. An archive
                // exception is raised and the buffer is left only partly filled.
                if ( ReadArchive(ar, (void*)cursor, size) != size )
                {
                    AfxThrowArchiveException(3, 0);
                    return;
                }
                remaining -= chunk;
                cursor = (CPropertyPage**)((nint)cursor + (int)size);
            }
        }
    }
    /// <summary>
    /// The art-text horizontal offset is stored at +292 and the matching vertical offset at +296.
    /// </summary>
    internal static unsafe int GetArtTextOffsetX(CArtTextDo* a)
    {
        return *(int*)((nint)a + 292);
    }
    internal static unsafe int GetArtTextOffsetY(CArtTextDo* a)
    {
        return *(int*)((nint)a + 296);
    }
    /// <summary>
    /// Zeroes the four 32-bit fields of the table in place and returns the same pointer so the call
    /// can be chained.
    /// </summary>
    internal static unsafe CTextStyleTable* ResetTextStyleTable(CTextStyleTable* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        *(int*)((nint)a + 12) = 0;
        return a;
    }
    /// <summary>
    /// Curve text keeps the same offset pair at +160 and +164.
    /// </summary>
    internal static unsafe int GetCurveTextOffsetX(CCurveTextDo* a)
    {
        return *(int*)((nint)a + 160);
    }
    internal static unsafe int GetCurveTextOffsetY(CCurveTextDo* a)
    {
        return *(int*)((nint)a + 164);
    }
    internal static unsafe CRuntimeClass* GetInsertTextDlgClass()
    {
        return GetDialogRuntimeClass();
    }
    /// <summary>
    /// Binds control 14586 to the member at +280 and exchanges two checkboxes: 14473 with +420 and
    /// 14474 with +424. SetTextWrapState relies on both members.
    /// </summary>
    internal static unsafe void DoInsertTextDataExchange(CInsertTextDlg* a, CDataExchange* pDX)
    {
        DDX_Control(pDX, 14586, (CWnd*)((nint)a + 280));
        DDX_Check(pDX, 14473, (int*)((nint)a + 420));
        DDX_Check(pDX, 14474, (int*)((nint)a + 424));
    }
    internal static unsafe AFX_MSGMAP* GetInsertTextMessageMap(CInsertTextDlg* a)
    {
        return GetInsertTextThisMessageMap();
    }
    internal static unsafe void CleanUpInsertTextDlg(CInsertTextDlg* a)
    {
        OnDestroyWindow((CWnd*)a);
    }
    internal static unsafe CLsBase* GetLsBase(CInsertTextDlg* a)
    {
        return *(CLsBase**)((nint)a + 168);
    }
    internal static unsafe CKRichText* GetRichTextControl(CInsertTextDlg* a)
    {
        return *(CKRichText**)((nint)a + 156);
    }
    /// <summary>
    /// Passes the stored +424 value. SetTextWrapState evaluates this argument before its own
    /// UpdateData, so it is the member as of the last exchange, not the live control.
    /// </summary>
    internal static unsafe void ApplyWrapSetting(CInsertTextDlg* a)
    {
        SetTextWrapState(a, *(int*)((nint)a + 424));
    }
    /// <summary>
    /// Commits the text, closes the dialog through the OK path, then logs one dialog event. +232
    /// zero logs InsertTextNew and nonzero logs InsertTextEdit. The flag is read after DialogOnOK,
    /// so it must still be valid after the close.
    /// </summary>
    internal static unsafe void LogInsertTextEvent(CInsertTextDlg* a)
    {
        CommitInsertText(a);
        DialogOnOK((CDialog*)a);
        UE_Event eventId;
        if ( *(int*)((nint)a + 232) == 0 )
            eventId = UE_Event.InsertTextNew;
        else
            eventId = UE_Event.InsertTextEdit;
        UE_Log(UserExpEventType.Dialog, eventId, 0);
    }
    /// <summary>
    /// Pulls control values into members, then redraws the preview through the text page pointer at
    /// +404.
    /// </summary>
    internal static unsafe void RefreshInsertTextState(CInsertTextDlg* a)
    {
        UpdateData((CWnd*)a, 1);
        RefreshRichTextView(*(CInsTextPage**)((nint)a + 404));
    }
    internal static unsafe void EnableTextWrap(CInsertTextDlg* a)
    {
        SetTextWrapState(a, 1);
    }
    /// <summary>
    /// Returning 1 reports the help request as handled after the dialog's own help is shown.
    /// </summary>
    internal static unsafe int OnInsertTextHelpInfo(CInsertTextDlg* a, tagHELPINFO* b)
    {
        ShowInsertTextHelp(a);
        return 1;
    }
    /// <summary>
    /// Keeps checkbox 14474 consistent with checkbox 14473 (member +420). When 14473 is on, 14474
    /// is enabled, set to bWrap, and +236 is cleared. When it is off, 14474 is unchecked and
    /// disabled. Both paths call SetEditSelection on the handle at +416 with -1,-1.
    /// </summary>
    internal static unsafe void SetTextWrapState(CInsertTextDlg* a, int bWrap)
    {
        UpdateData((CWnd*)a, 1);
        if ( *(int*)((nint)a + 420) != 0 )
        {
            EnableControl(GetDialogItem((CWnd*)a, 14474), 1);
            // 0xF1 is BM_SETCHECK. The button's window handle lies 32 bytes into the CWnd that
            // GetDialogItem returns.
            SendMessageW(*(int*)((nint)GetDialogItem((CWnd*)a, 14474) + 32), 0xF1u, (uint)bWrap, 0);
            *(int*)((nint)a + 236) = 0;
            SetEditSelection(*(int*)((nint)a + 416), -1, -1);
        }
        else
        {
            // The box is unchecked before it is disabled, so a disabled wrap box never shows a
            // check.
            SendMessageW(*(int*)((nint)GetDialogItem((CWnd*)a, 14474) + 32), 0xF1u, 0u, 0);
            EnableControl(GetDialogItem((CWnd*)a, 14474), 0);
            SetEditSelection(*(int*)((nint)a + 416), -1, -1);
        }
        // The second exchange reads the just-set check back into +424, so members and controls
        // agree before the text page is updated.
        UpdateData((CWnd*)a, 1);
        // Whether the preserve-size control on the text page is enabled follows the state of
        // checkbox 14473.
        SetPreserveSizeEnabled(*(CInsTextPage**)((nint)a + 404), *(int*)((nint)a + 420));
        RefreshRichTextView(*(CInsTextPage**)((nint)a + 404));
    }
    /// <summary>
    /// Returns 1 only when all four coordinates are 0. This is stricter than an empty-rect test:
    /// (5,5,5,5) has no area yet returns 0.
    /// </summary>
    internal static unsafe int IsZeroRect(CRect* a)
    {
        int result;
        if ( *(int*)a == 0 && *(int*)((nint)a + 8) == 0 && *(int*)((nint)a + 4) == 0 && *(int*)((nint)a + 12) == 0 )
            result = 1;
        else
            result = 0;
        return result;
    }
    internal static unsafe ushort GetSlantedAngle(CSsSlanted* a)
    {
        return *(ushort*)((nint)a + 58);
    }
    /// <summary>
    /// Allocates 1520 bytes and runs the page constructor on them. If the constructor throws,
    /// constructed stays false and the finally block frees the block through the unwind helper as
    /// the exception propagates. If allocation returns null, null is returned without constructing.
    /// </summary>
    internal static unsafe CObject* CreateInsShadowPage()
    {
        CInsShadowPage* page = (CInsShadowPage*)@new(1520u);
        bool constructed = false;
        CInsShadowPage* result = null;
        try
        {
            if ( page != null )
                result = ConstructInsShadowPage(page);
            constructed = true;
        }
        finally
        {
            if ( !constructed )
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)page);
        }
        return (CObject*)result;
    }
    internal static unsafe CRuntimeClass* GetInsShadowPageClass()
    {
        return GetPropertyPageRuntimeClass();
    }
    /// <summary>
    /// Exchanges the shadow type radio group (first button 14242, member +168) and six unit edits.
    /// The four percent edits (14188 to +656, 14192 to +660, 14189 to +1084, 14193 to +1080) are
    /// each checked against -200..200. The two degree edits hold 16-bit values (14190 to +1506,
    /// 14194 to +1504) and are checked against 0..36000.
    /// </summary>
    internal static unsafe void DoShadowPageDataExchange(CInsShadowPage* a, CDataExchange* pDX)
    {
        DDX_Radio(pDX, 14242, (int*)((nint)a + 168));
        ExchangeUnitIntValue((CEditUnit*)((nint)a + 448), pDX, 14188, (int*)((nint)a + 656), eUnit.Percent, -1, -1);
        ValidateUnitRange((CEditUnit*)((nint)a + 448), pDX, *(int*)((nint)a + 656), -200.0, 200.0);
        ExchangeUnitIntValue((CEditUnit*)((nint)a + 240), pDX, 14192, (int*)((nint)a + 660), eUnit.Percent, -1, -1);
        ValidateUnitRange((CEditUnit*)((nint)a + 240), pDX, *(int*)((nint)a + 660), -200.0, 200.0);
        ExchangeUnitIntValue((CEditUnit*)((nint)a + 872), pDX, 14189, (int*)((nint)a + 1084), eUnit.Percent, -1, -1);
        ValidateUnitRange((CEditUnit*)((nint)a + 872), pDX, *(int*)((nint)a + 1084), -200.0, 200.0);
        ExchangeUnitIntValue((CEditUnit*)((nint)a + 664), pDX, 14193, (int*)((nint)a + 1080), eUnit.Percent, -1, -1);
        ValidateUnitRange((CEditUnit*)((nint)a + 664), pDX, *(int*)((nint)a + 1080), -200.0, 200.0);
        ExchangeUnitUShortValue((CEditUnit*)((nint)a + 1296), pDX, 14190, (ushort*)((nint)a + 1506), eUnit.Degree, 0, -1);
        ValidateUnitRange((CEditUnit*)((nint)a + 1296), pDX, (uint)*(ushort*)((nint)a + 1506), 0.0, 36000.0);
        ExchangeUnitUShortValue((CEditUnit*)((nint)a + 1088), pDX, 14194, (ushort*)((nint)a + 1504), eUnit.Degree, 0, -1);
        ValidateUnitRange((CEditUnit*)((nint)a + 1088), pDX, (uint)*(ushort*)((nint)a + 1504), 0.0, 36000.0);
        // The first field of CDataExchange is the save flag. Nonzero means control-to-member, so
        // the adjustment touches only values just read from the dialog.
        if ( *(int*)pDX != 0 )
        {
            ushort angle = *(ushort*)((nint)a + 1506);
            // A value of exactly 9000 or 27000 is raised by 100, so 9000 becomes 9100 and 27000
            // becomes 27100. The edit still shows the unadjusted number until the next exchange
            // toward the controls.
            if ( angle == 27000 || angle == 9000 )
                *(short*)((nint)a + 1506) = (short)(angle + 100);
            angle = *(ushort*)((nint)a + 1504);
            if ( angle == 27000 || angle == 9000 )
                *(short*)((nint)a + 1504) = (short)(angle + 100);
        }
        // Gives the four percent edits a step of 5.0; this runs in both exchange directions.
        ExchangeUnitStep((CEditUnit*)((nint)a + 448), pDX, 5.0);
        ExchangeUnitStep((CEditUnit*)((nint)a + 240), pDX, 5.0);
        ExchangeUnitStep((CEditUnit*)((nint)a + 872), pDX, 5.0);
        ExchangeUnitStep((CEditUnit*)((nint)a + 664), pDX, 5.0);
    }
    internal static unsafe AFX_MSGMAP* GetShadowPageMessageMap(CInsShadowPage* a)
    {
        return GetShadowPageThisMessageMap();
    }
    /// <summary>
    /// Each of the three SelectShadowType handlers calls SetShadowType only when the current type
    /// differs, so choosing the already active type does nothing.
    /// </summary>
    internal static unsafe void SelectShadowTypeZero(CInsShadowPage* a)
    {
        if ( GetShadowType(a) != 0 )
            SetShadowType(a, 0);
    }
    internal static unsafe void SelectShadowTypeOne(CInsShadowPage* a)
    {
        if ( GetShadowType(a) != 1 )
            SetShadowType(a, 1);
    }
    internal static unsafe void SelectShadowTypeTwo(CInsShadowPage* a)
    {
        if ( GetShadowType(a) != 2 )
            SetShadowType(a, 2);
    }
    /// <summary>
    /// Reads the controls, then copies the rich text control of the parent text dialog (+172) into
    /// +184 and redraws the preview. With no parent, only the exchange happens.
    /// RefreshShadowRichText does the same steps without the exchange.
    /// </summary>
    internal static unsafe void InitShadowRichText(CInsShadowPage* a)
    {
        UpdateData((CWnd*)a, 1);
        CInsertTextDlg* parentDlg = *(CInsertTextDlg**)((nint)a + 172);
        if ( parentDlg != null )
        {
            CKRichText* richText = GetRichTextControl(parentDlg);
            *(CKRichText**)((nint)a + 184) = richText;
            UpdateTextPreview(parentDlg, richText);
        }
    }
    /// <summary>
    /// Enables controls according to the shadow type in +168. Type 0 disables both groups and
    /// control 14155, and shows statics 14568 and 14162 in place of the window at +1512. Type 1
    /// enables group two only; type 2 enables both groups. Types 1 and 2 leave the preview swap to
    /// SetShadowPreviewVisibility, and other values change nothing. No exchange happens here, so
    /// the member must already be current.
    /// </summary>
    internal static unsafe void UpdateShadowControls(CInsShadowPage* a)
    {
        int shadowType = *(int*)((nint)a + 168);
        switch ( shadowType )
        {
        case 0:
        {
            EnableShadowGroupTwo(a, 0);
            EnableShadowGroupOne(a, 0);
            EnableControl(GetDialogItem((CWnd*)a, 14155), 0);
            CWnd* previewLabel = GetDialogItem((CWnd*)a, 14568);
            CStatic* previewFrame = (CStatic*)GetDialogItem((CWnd*)a, 14162);
            ShowControl(*(CWnd**)((nint)a + 1512), 0);
            ShowControl(previewLabel, 5);
            ShowControl((CWnd*)previewFrame, 5);
            EnableControl(*(CWnd**)((nint)a + 1516), 0);
            break;
        }
        case 1:
            EnableShadowGroupTwo(a, 1);
            EnableShadowGroupOne(a, 0);
            SetShadowPreviewVisibility(a, 1);
            break;
        case 2:
            EnableShadowGroupTwo(a, 1);
            EnableShadowGroupOne(a, 1);
            SetShadowPreviewVisibility(a, 1);
            break;
        default:
            break;
        }
    }
    internal static unsafe CDrawPlusView* GetDrawPlusView(CInsShadowPage* a)
    {
        return *(CDrawPlusView**)((nint)a + 208);
    }
    /// <summary>
    /// Stores the view and copies the int at view+116 into +212. That copy is taken at this call,
    /// so a later change in the view is not seen through +212.
    /// </summary>
    internal static unsafe void SetDrawPlusView(CInsShadowPage* a, CDrawPlusView* view)
    {
        *(CDrawPlusView**)((nint)a + 208) = view;
        *(int*)((nint)a + 212) = *(int*)((nint)view + 116);
    }
    internal static unsafe CSsBase* GetSsBase(CInsShadowPage* a)
    {
        return *(CSsBase**)((nint)a + 236);
    }
    /// <summary>
    /// Each Apply handler pushes one member to the shadow object whose handle is at +236, but only
    /// when UpdateData succeeds. Invalid input such as 250 in a -200..200 field leaves the object
    /// untouched. Horizontal uses +660, vertical +656, blur X +1084, blur Y +1080, and the 16-bit
    /// +1506 and +1504 go to opacity and angle.
    /// </summary>
    internal static unsafe void ApplyShadowHorizontal(CInsShadowPage* a)
    {
        if ( UpdateData((CWnd*)a, 1) != 0 )
        {
            SetShadowHorizontal(*(int*)((nint)a + 236), *(int*)((nint)a + 660));
            RefreshShadowRichText(a);
        }
    }
    internal static unsafe void ApplyShadowVertical(CInsShadowPage* a)
    {
        if ( UpdateData((CWnd*)a, 1) != 0 )
        {
            SetShadowVertical(*(int*)((nint)a + 236), *(int*)((nint)a + 656));
            RefreshShadowRichText(a);
        }
    }
    internal static unsafe void ApplyShadowOpacity(CInsShadowPage* a)
    {
        if ( UpdateData((CWnd*)a, 1) != 0 )
        {
            SetShadowOpacity(*(int*)((nint)a + 236), *(ushort*)((nint)a + 1506));
            RefreshShadowRichText(a);
        }
    }
    internal static unsafe void ApplyShadowAngle(CInsShadowPage* a)
    {
        if ( UpdateData((CWnd*)a, 1) != 0 )
        {
            SetShadowAngle(*(int*)((nint)a + 236), *(ushort*)((nint)a + 1504));
            RefreshShadowRichText(a);
        }
    }
    internal static unsafe void ApplyShadowBlurX(CInsShadowPage* a)
    {
        if ( UpdateData((CWnd*)a, 1) != 0 )
        {
            SetShadowBlurX(*(int*)((nint)a + 236), *(int*)((nint)a + 1084));
            RefreshShadowRichText(a);
        }
    }
    internal static unsafe void ApplyShadowBlurY(CInsShadowPage* a)
    {
        if ( UpdateData((CWnd*)a, 1) != 0 )
        {
            SetShadowBlurY(*(int*)((nint)a + 236), *(int*)((nint)a + 1080));
            RefreshShadowRichText(a);
        }
    }
    /// <summary>
    /// Group one covers IDs 14190, 14261, 14194, 14262, 14405 and 14406, which include the two
    /// degree edits. Group two, below, includes the four percent edits 14188, 14189, 14192 and
    /// 14193 among its ten IDs.
    /// </summary>
    internal static unsafe void EnableShadowGroupOne(CInsShadowPage* a, int enable)
    {
        EnableControl(GetDialogItem((CWnd*)a, 14190), enable);
        EnableControl(GetDialogItem((CWnd*)a, 14261), enable);
        EnableControl(GetDialogItem((CWnd*)a, 14194), enable);
        EnableControl(GetDialogItem((CWnd*)a, 14262), enable);
        EnableControl(GetDialogItem((CWnd*)a, 14405), enable);
        EnableControl(GetDialogItem((CWnd*)a, 14406), enable);
    }
    internal static unsafe void EnableShadowGroupTwo(CInsShadowPage* a, int enable)
    {
        EnableControl(GetDialogItem((CWnd*)a, 14189), enable);
        EnableControl(GetDialogItem((CWnd*)a, 14263), enable);
        EnableControl(GetDialogItem((CWnd*)a, 14193), enable);
        EnableControl(GetDialogItem((CWnd*)a, 14264), enable);
        EnableControl(GetDialogItem((CWnd*)a, 14188), enable);
        EnableControl(GetDialogItem((CWnd*)a, 14259), enable);
        EnableControl(GetDialogItem((CWnd*)a, 14192), enable);
        EnableControl(GetDialogItem((CWnd*)a, 14260), enable);
        EnableControl(GetDialogItem((CWnd*)a, 14407), enable);
        EnableControl(GetDialogItem((CWnd*)a, 14409), enable);
    }
    /// <summary>
    /// Nonzero shows the window at +1512 and hides statics 14568 and 14162; zero does the reverse,
    /// so only one preview form is visible at a time. Control 14155 and the window at +1516 are
    /// enabled to match.
    /// </summary>
    internal static unsafe void SetShadowPreviewVisibility(CInsShadowPage* a, int enable)
    {
        EnableControl(GetDialogItem((CWnd*)a, 14155), enable);
        CStatic* previewLabel = (CStatic*)GetDialogItem((CWnd*)a, 14568);
        CStatic* previewFrame = (CStatic*)GetDialogItem((CWnd*)a, 14162);
        if ( enable != 0 )
        {
            ShowControl(*(CWnd**)((nint)a + 1512), 5);
            ShowControl((CWnd*)previewLabel, 0);
            ShowControl((CWnd*)previewFrame, 0);
        }
        else
        {
            ShowControl(*(CWnd**)((nint)a + 1512), 0);
            ShowControl((CWnd*)previewLabel, 5);
            ShowControl((CWnd*)previewFrame, 5);
        }
        EnableControl(*(CWnd**)((nint)a + 1516), enable);
    }
    internal static unsafe int OnShadowPageSetActive(CInsShadowPage* a)
    {
        return PropertyPageOnSetActive((CPropertyPage*)a);
    }
    internal static unsafe void RefreshShadowRichText(CInsShadowPage* a)
    {
        CInsertTextDlg* parentDlg = *(CInsertTextDlg**)((nint)a + 172);
        if ( parentDlg != null )
        {
            CKRichText* richText = GetRichTextControl(parentDlg);
            *(CKRichText**)((nint)a + 184) = richText;
            UpdateTextPreview(parentDlg, richText);
        }
    }
    internal static unsafe CRuntimeClass* GetShadowPageClass()
    {
        return GetPropertyPageRuntimeClass();
    }
    /// <summary>
    /// Uses the same allocate-and-construct pattern as the shadow page, with a 1260-byte block.
    /// </summary>
    internal static unsafe CObject* CreateInsShapePage()
    {
        CInsShapePage* page = (CInsShapePage*)@new(1260u);
        bool constructed = false;
        CInsShapePage* result = null;
        try
        {
            if ( page != null )
                result = ConstructInsShapePage(page);
            constructed = true;
        }
        finally
        {
            if ( !constructed )
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)page);
        }
        return (CObject*)result;
    }
    internal static unsafe CRuntimeClass* GetInsShapePageClass()
    {
        return GetPropertyPageRuntimeClass();
    }
    /// <summary>
    /// Binds seven controls, then exchanges three checkboxes whose IDs are also bound as controls:
    /// 14149 to +1248, 14150 to +1252 and 14151 to +1256.
    /// </summary>
    internal static unsafe void DoInsShapeDataExchange(CInsShapePage* a, CDataExchange* pDX)
    {
        DDX_Control(pDX, 14151, (CWnd*)((nint)a + 436));
        DDX_Control(pDX, 14149, (CWnd*)((nint)a + 552));
        DDX_Control(pDX, 14150, (CWnd*)((nint)a + 668));
        DDX_Control(pDX, 14234, (CWnd*)((nint)a + 784));
        DDX_Control(pDX, 14253, (CWnd*)((nint)a + 900));
        DDX_Control(pDX, 14245, (CWnd*)((nint)a + 1016));
        DDX_Control(pDX, 14244, (CWnd*)((nint)a + 1132));
        DDX_Check(pDX, 14149, (int*)((nint)a + 1248));
        DDX_Check(pDX, 14150, (int*)((nint)a + 1252));
        DDX_Check(pDX, 14151, (int*)((nint)a + 1256));
    }
    internal static unsafe AFX_MSGMAP* GetInsShapeMessageMap(CInsShapePage* a)
    {
        return GetInsShapeThisMessageMap();
    }
    /// <summary>
    /// Reads the controls, then refreshes the text dialog two parent levels up.
    /// ReapplyParentTextDlg performs exactly the same steps.
    /// </summary>
    internal static unsafe void RefreshParentTextDlg(CInsShapePage* a)
    {
        UpdateData((CWnd*)a, 1);
        RefreshInsertTextDlg((CInsertTextDlg*)WindowFromHandle(GetParent(*(int*)((nint)WindowFromHandle(GetParent(*(int*)((nint)a + 32))) + 32))));
    }
    internal static unsafe void ReapplyParentTextDlg(CInsShapePage* a)
    {
        UpdateData((CWnd*)a, 1);
        RefreshInsertTextDlg((CInsertTextDlg*)WindowFromHandle(GetParent(*(int*)((nint)WindowFromHandle(GetParent(*(int*)((nint)a + 32))) + 32))));
    }
    /// <summary>
    /// Reads box 14151 live with BM_GETCHECK (0xF0) on its handle (+436 plus 32) rather than the
    /// +1256 member. When it is checked, controls 14149 and 14150 are disabled; otherwise they are
    /// enabled. The dialog refresh comes first in both branches.
    /// </summary>
    internal static unsafe void UpdateShapeOptionEnable(CInsShapePage* a)
    {
        UpdateData((CWnd*)a, 1);
        CInsertTextDlg* dlg = (CInsertTextDlg*)WindowFromHandle(GetParent(*(int*)((nint)WindowFromHandle(GetParent(*(int*)((nint)a + 32))) + 32)));
        if ( SendMessageW(*(int*)((nint)a + 468), 0xF0u, 0u, 0) != 0 )
        {
            RefreshInsertTextDlg(dlg);
            EnableControl((CWnd*)((nint)a + 552), 0);
            EnableControl((CWnd*)((nint)a + 668), 0);
        }
        else
        {
            RefreshInsertTextDlg(dlg);
            EnableControl((CWnd*)((nint)a + 552), 1);
            EnableControl((CWnd*)((nint)a + 668), 1);
        }
    }
    internal static unsafe int OnInsShapeSetActive(CInsShapePage* a)
    {
        return PropertyPageOnSetActive((CPropertyPage*)a);
    }
    /// <summary>
    /// Copies two checkbox members onto a curve text object, and a null object is ignored. +1248
    /// nonzero makes the shape visible. +1252 is inverted, so a checked 14150 sets transparent to
    /// 0.
    /// </summary>
    internal static unsafe void ApplyShapeFlagsToCurveText(CInsShapePage* a, CCurveTextDo* pObj)
    {
        if ( pObj != null )
        {
            if ( *(int*)((nint)a + 1248) != 0 )
                SetCurveShapeVisible(pObj, 1);
            else
                SetCurveShapeVisible(pObj, 0);
            if ( *(int*)((nint)a + 1252) != 0 )
                SetCurveTextTransparent(pObj, 0);
            else
                SetCurveTextTransparent(pObj, 1);
        }
    }
    /// <summary>
    /// Mask 3 is LVIF_TEXT|LVIF_IMAGE, so only the text and image index are used; the state fields
    /// are passed as zero.
    /// </summary>
    internal static unsafe int InsertListItemWithImage(CListCtrl* a, int nItem, char* lpszItem, int nImage)
    {
        return InsertListItem(a, 3u, nItem, lpszItem, 0u, 0u, nImage, 0);
    }
    /// <summary>
    /// Sends LVM_SETIMAGELIST (0x1003) with nImageList as the list type. The raw handle is read
    /// from +4 of the wrapper, and a null wrapper sends a null handle, which detaches the list. The
    /// previous list comes back, wrapped from its handle.
    /// </summary>
    internal static unsafe CImageList* SetListImageList(CListCtrl* a, CImageList* pImageList, int nImageList)
    {
        _IMAGELIST* imageListHandle;
        if ( pImageList != null )
            imageListHandle = *(_IMAGELIST**)((nint)pImageList + 4);
        else
            imageListHandle = null;
        return ImageListFromHandle(SendMessageW(*(int*)((nint)a + 32), 0x1003u, (uint)nImageList, (int)imageListHandle));
    }
    /// <summary>
    /// Uses the same allocate-and-construct pattern, with a 1616-byte block.
    /// </summary>
    internal static unsafe CObject* CreateInsTextPage()
    {
        CInsTextPage* page = (CInsTextPage*)@new(1616u);
        bool constructed = false;
        CInsTextPage* result = null;
        try
        {
            if ( page != null )
                result = ConstructInsTextPage(page);
            constructed = true;
        }
        finally
        {
            if ( !constructed )
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)page);
        }
        return (CObject*)result;
    }
    internal static unsafe CRuntimeClass* GetInsTextPageClass()
    {
        return GetPropertyPageRuntimeClass();
    }
    /// <summary>
    /// Binds nine controls. The four at +424, +540, +656 and +772 (IDs 14209, 14213, 14212, 14211)
    /// are the buttons that the layout and bitmap handlers reach through handles 32 bytes in.
    /// </summary>
    internal static unsafe void DoInsTextDataExchange(CInsTextPage* a, CDataExchange* pDX)
    {
        DDX_Control(pDX, 14209, (CWnd*)((nint)a + 424));
        DDX_Control(pDX, 14213, (CWnd*)((nint)a + 540));
        DDX_Control(pDX, 14212, (CWnd*)((nint)a + 656));
        DDX_Control(pDX, 14211, (CWnd*)((nint)a + 772));
        DDX_Control(pDX, 14576, (CWnd*)((nint)a + 888));
        DDX_Control(pDX, 14475, (CWnd*)((nint)a + 1004));
        DDX_Control(pDX, 14216, (CWnd*)((nint)a + 1236));
        DDX_Control(pDX, 14215, (CWnd*)((nint)a + 1376));
        DDX_Control(pDX, 14214, (CWnd*)((nint)a + 1492));
    }
    internal static unsafe AFX_MSGMAP* GetInsTextMessageMap(CInsTextPage* a)
    {
        return GetInsTextThisMessageMap();
    }
    /// <summary>
    /// Each SetTextLayout handler passes its code to SetTextLayout, then sends BM_SETSTATE (0xF3)
    /// to all four layout buttons. One button gets 1 and the rest get 0, so only that one looks
    /// pressed. Zero uses code 1 and button 14209, One uses code 0 and 14212, Two uses code 2 and
    /// 14213, and Three uses code 3 and 14211.
    /// </summary>
    internal static unsafe void SetTextLayoutZero(CInsTextPage* a)
    {
        SetTextLayout(a, 1);
        SendMessageW(*(int*)((nint)a + 804), 0xF3u, 0u, 0);
        SendMessageW(*(int*)((nint)a + 456), 0xF3u, 1u, 0);
        SendMessageW(*(int*)((nint)a + 688), 0xF3u, 0u, 0);
        SendMessageW(*(int*)((nint)a + 572), 0xF3u, 0u, 0);
    }
    internal static unsafe void SetTextLayoutThree(CInsTextPage* a)
    {
        SetTextLayout(a, 3);
        SendMessageW(*(int*)((nint)a + 804), 0xF3u, 1u, 0);
        SendMessageW(*(int*)((nint)a + 456), 0xF3u, 0u, 0);
        SendMessageW(*(int*)((nint)a + 688), 0xF3u, 0u, 0);
        SendMessageW(*(int*)((nint)a + 572), 0xF3u, 0u, 0);
    }
    internal static unsafe void SetTextLayoutOne(CInsTextPage* a)
    {
        SetTextLayout(a, 0);
        SendMessageW(*(int*)((nint)a + 804), 0xF3u, 0u, 0);
        SendMessageW(*(int*)((nint)a + 456), 0xF3u, 0u, 0);
        SendMessageW(*(int*)((nint)a + 688), 0xF3u, 1u, 0);
        SendMessageW(*(int*)((nint)a + 572), 0xF3u, 0u, 0);
    }
    internal static unsafe void SetTextLayoutTwo(CInsTextPage* a)
    {
        SetTextLayout(a, 2);
        SendMessageW(*(int*)((nint)a + 804), 0xF3u, 0u, 0);
        SendMessageW(*(int*)((nint)a + 456), 0xF3u, 0u, 0);
        SendMessageW(*(int*)((nint)a + 688), 0xF3u, 0u, 0);
        SendMessageW(*(int*)((nint)a + 572), 0xF3u, 1u, 0);
    }
    /// <summary>
    /// Reads checkbox 14153 live, and a missing control counts as unchecked. The result goes to
    /// option 1; the next handler does the same for 14154 and option 2.
    /// </summary>
    internal static unsafe void SyncTextCheckboxOne(CInsTextPage* a)
    {
        int isChecked;
        CButton* checkBox = (CButton*)GetDialogItem((CWnd*)a, 14153);
        if ( checkBox != null && SendMessageW(*(int*)((nint)checkBox + 32), 0xF0u, 0u, 0) != 0 )
            isChecked = 1;
        else
            isChecked = 0;
        SetTextOption(a, 1u, isChecked != 0);
    }
    internal static unsafe void SyncTextCheckboxTwo(CInsTextPage* a)
    {
        int isChecked;
        CButton* checkBox = (CButton*)GetDialogItem((CWnd*)a, 14154);
        if ( checkBox != null && SendMessageW(*(int*)((nint)checkBox + 32), 0xF0u, 0u, 0) != 0 )
            isChecked = 1;
        else
            isChecked = 0;
        SetTextOption(a, 2u, isChecked != 0);
    }
    internal static unsafe int OnInsTextSetActive(CInsTextPage* a)
    {
        return PropertyPageOnSetActive((CPropertyPage*)a);
    }
    /// <summary>
    /// Redraws the preview of the dialog at +420 using the rich text at +400. ReloadRichTextView
    /// does exactly the same.
    /// </summary>
    internal static unsafe void RefreshRichTextView(CInsTextPage* a)
    {
        UpdateTextPreview(*(CInsertTextDlg**)((nint)a + 420), *(CKRichText**)((nint)a + 400));
    }
    internal static unsafe void ReloadRichTextView(CInsTextPage* a)
    {
        UpdateTextPreview(*(CInsertTextDlg**)((nint)a + 420), *(CKRichText**)((nint)a + 400));
    }
    /// <summary>
    /// Frees the bitmaps held by the four layout buttons before the window is destroyed. 0xF6 with
    /// wParam 0 is BM_GETIMAGE for IMAGE_BITMAP, and a missing button or null image is skipped.
    /// OnDestroyWindow runs last so the buttons still exist during the loop.
    /// </summary>
    internal static unsafe void ReleaseTextButtonBitmaps(CInsTextPage* a)
    {
        UpdateData((CWnd*)a, 1);
        int[] buttonIds = { 14212, 14209, 14213, 14211 };
        foreach ( int buttonId in buttonIds )
        {
            CButton* button = (CButton*)GetDialogItem((CWnd*)a, buttonId);
            if ( button != null )
            {
                HBITMAP__* bitmap = (HBITMAP__*)SendMessageW(*(int*)((nint)button + 32), 0xF6u, 0u, 0);
                if ( bitmap != null )
                    DeleteObject((void*)bitmap);
            }
        }
        OnDestroyWindow((CWnd*)a);
    }
    internal static unsafe void EmptyInsTextHandler(CInsTextPage* a)
    {
    }
    /// <summary>
    /// Enables control 14475 (at +1004) for any nonzero bPreserveSize and disables it for zero.
    /// </summary>
    internal static unsafe void SetPreserveSizeEnabled(CInsTextPage* a, int bPreserveSize)
    {
        if ( bPreserveSize != 0 )
            EnableControl((CWnd*)((nint)a + 1004), 1);
        else
            EnableControl((CWnd*)((nint)a + 1004), 0);
    }
    internal static unsafe CMyEditCtrl* GetEditControl(CInsTextPage* a)
    {
        return *(CMyEditCtrl**)((nint)a + 404);
    }
    /// <summary>
    /// Binds control 14731 to the preview object at +160, which UpdateJpegPreview shows or hides.
    /// </summary>
    internal static unsafe void DoJpegDataExchange(CJPEGOptions* a, CDataExchange* pDX)
    {
        DDX_Control(pDX, 14731, (CWnd*)((nint)a + 160));
    }
    internal static unsafe AFX_MSGMAP* GetJpegMessageMap(CJPEGOptions* a)
    {
        return GetJpegThisMessageMap();
    }
    internal static unsafe void InitJpegDialog(CJPEGOptions* a)
    {
        InitDialogBase((CDialog*)a);
    }
    /// <summary>
    /// The pixel count is stored at +156; quality lives at +308 and smoothing at +312.
    /// </summary>
    internal static unsafe void SetJpegPixelCount(CJPEGOptions* a, int nPixelCount)
    {
        *(int*)((nint)a + 156) = nPixelCount;
    }
    internal static unsafe int GetJpegQuality(CJPEGOptions* a)
    {
        return *(int*)((nint)a + 308);
    }
    internal static unsafe void SetJpegQuality(CJPEGOptions* a, int nSetting)
    {
        *(int*)((nint)a + 308) = nSetting;
    }
    internal static unsafe int GetJpegSmoothing(CJPEGOptions* a)
    {
        return *(int*)((nint)a + 312);
    }
    /// <summary>
    /// Reads checkbox 14742 live. When it is checked, the preview is shown and enabled. When it is
    /// unchecked, the preview is reset with 1 before it is hidden.
    /// </summary>
    internal static unsafe void UpdateJpegPreview(CJPEGOptions* a)
    {
        if ( IsButtonChecked((CWnd*)a, 14742) != 0u )
        {
            ShowControl((CWnd*)((nint)a + 160), 5);
            SetJpegPreviewEnabled(a, 1);
        }
        else
        {
            CBitmapPreview* preview = (CBitmapPreview*)((nint)a + 160);
            ResetBitmapPreview(preview, 1);
            ShowControl((CWnd*)preview, 0);
        }
    }
    internal static unsafe int IsWindowIconic(CWnd* a)
    {
        return IsIconic(*(int*)((nint)a + 32));
    }
    /// <summary>
    /// Uses the same allocate-and-construct pattern, for a 52-byte document object; a null
    /// allocation returns null.
    /// </summary>
    internal static unsafe CObject* CreateLabelDocument()
    {
        CLabelDocument* document = (CLabelDocument*)@new(52u);
        bool constructed = false;
        CLabelDocument* result = null;
        try
        {
            if ( document != null )
                result = ConstructLabelDocument(document);
            constructed = true;
        }
        finally
        {
            if ( !constructed )
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)document);
        }
        return (CObject*)result;
    }
    internal static unsafe CRuntimeClass* GetLabelDocumentClass()
    {
        return GetDocumentRuntimeClass();
    }
}
