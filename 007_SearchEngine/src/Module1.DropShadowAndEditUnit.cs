/*
 * Thin helpers that reach into native object layouts by fixed byte offsets and forward to Win32
 * messages and framework routines. They serve the drop shadow dialog pages, the shadow offset
 * control, unit-aware edit controls, pointer vectors, an enhanced tab control and several wizard
 * pages. Most helpers read a window handle or member pointer at an offset and pass it on, so every
 * offset constant must match the real object layout. Two static values are shared across calls:
 * enTabStyle, which SetEnTabStyle writes and the tab color and frame helpers read, and
 * effectTabWndInstance, which GetEffectTabWndSingleton fills on first use.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Byte offset of the window handle inside a window object. Helpers add it to an embedded
    /// control's own offset to reach that control's handle, e.g. page + CustomPageBlurOffset +
    /// WindowHandleOffset.
    /// </summary>
    private const int WindowHandleOffset = 32;
    private const int ScrollBarControl = 2;
    private const int ButtonFaceColor = 15;
    private const int WindowTextColor = 8;

    /// <summary>
    /// Result codes handed to ThrowHResult by CheckResultCode, one per error class.
    /// </summary>
    private const int OutOfMemoryResult = -2147024882;
    private const int InvalidArgumentResult = -2147024809;
    private const int GenericFailureResult = -2147467259;

    private const uint UserMessage = 1024u;
    private const uint TrackBarSetTicFrequency = 1044u;
    private const uint TabDeleteAllItems = 4873u;
    private const uint TabGetItemCount = 4868u;
    private const uint TabGetCurSel = 4875u;
    private const uint TabSetCurSel = 4876u;
    private const uint TabSetPadding = 4907u;
    private const uint TabSetCurFocus = 4912u;
    private const int TabPadding = 131074;
    private const uint ComboDeleteString = 324u;
    private const uint ComboGetTextLength = 329u;
    private const uint ComboGetCurSel = 327u;

    /// <summary>
    /// Member offsets inside native objects. Fields are read and written by adding these to the
    /// object pointer, so a layout change breaks every helper that uses them.
    /// </summary>
    private const int DcHandleOffset = 4;
    private const int IpFrameMainFrameOffset = 304;
    private const int IpFrameDocFrameOffset = 308;
    private const int IpFrameInPlaceModeOffset = 380;
    private const int EsFlagsOffset = 8;
    private const int TransSolidValueOffset = 12;
    private const int SsBaseTransSolidOffset = 36;
    private const int SsSimpleValueOffset = 44;

    private const int CustomPageColorPickerOffset = 168;
    private const int CustomPageOpacityOffset = 284;
    private const int CustomPageBlurOffset = 400;
    private const int CustomPagePreviewOffset = 680;
    private const int CustomPageSheetOffset = 796;

    private const int PresetPageListOffset = 168;
    private const int PresetPageScrollBarOffset = 284;
    private const int PresetPageOwnerOffset = 400;
    private const int PresetOwnerListOffset = 1468;
    /// <summary>
    /// Presets are laid out in rows of this many; UpdatePresetScrollRange rounds the preset count
    /// up to whole rows with it.
    /// </summary>
    private const int PresetsPerRow = 3;

    private const int OffsetControlBoundsOffset = 128;
    private const int OffsetControlCenterOffset = 144;
    private const int OffsetControlDragPointOffset = 152;
    /// <summary>
    /// Bound of the scaled shadow offset: ClampOffsetPoint maps the distance from the center onto
    /// -75..75.
    /// </summary>
    private const int OffsetLimit = 75;

    /// <summary>
    /// Offsets of the unit edit control's unit kind, min/max limits, stored double value, buddy
    /// window, wrap flag and formatted text.
    /// </summary>
    private const int EditUnitKindOffset = 116;
    private const int EditUnitMinOffset = 128;
    private const int EditUnitMaxOffset = 136;
    private const int EditUnitValueOffset = 152;
    private const int EditUnitBuddyOffset = 176;
    private const int EditUnitWrapOffset = 184;
    private const int EditUnitTextOffset = 200;

    private const int EffectIconXOffset = 8;
    private const int EffectIconYOffset = 12;
    private const int EffectIconTargetOffset = 16;
    private const int LayerContainerOffset = 4;
    private const int ArtTextFlagAOffset = 292;
    private const int ArtTextFlagBOffset = 296;
    private const uint EffectTabWndSize = 896u;

    private const int EnTabCustomColorOffset = 116;
    private const int EnTabSelectionOffset = 124;
    private const int StringArrayDataOffset = 4;
    private const int StringArraySizeOffset = 8;
    private const int CStringSize = 4;

    private const int BinPageSelectionOffset = 196;
    private const int BinPageComboOffset = 200;
    private const int PathSegmentVectorOffset = 32;

    /// <summary>
    /// Codes 0 and 80 pass through unchanged. Every other code goes to ThrowHResult with a result
    /// chosen by case: 12 gives the out-of-memory result, 22 and 34 the invalid-argument result,
    /// and anything else the generic failure.
    /// </summary>
    internal static int CheckResultCode(int nError)
    {
        switch (nError)
        {
            case 0:
            case 80:
                return nError;
            case 12:
                ThrowHResult(OutOfMemoryResult);
                ThrowHResult(InvalidArgumentResult);
                return nError;
            case 22:
            case 34:
                ThrowHResult(InvalidArgumentResult);
                return nError;
            default:
                ThrowHResult(GenericFailureResult);
                return 0;
        }
    }

    /// <summary>
    /// Takes the device handle stored at DcHandleOffset inside the device context object and starts
    /// the print document on it.
    /// </summary>
    internal static unsafe int StartDocumentOnDc(CDC* dc, _DOCINFOW* lpDocInfo)
    {
        return StartDocW(*(HDC__**)((byte*)dc + DcHandleOffset), lpDocInfo);
    }

    internal static unsafe short GetFileTitle(char* lpszFile, char* lpszTitle, ushort cbBuf)
    {
        return GetFileTitleW(lpszFile, lpszTitle, cbBuf);
    }

    /// <summary>
    /// A null parent frame goes to AfxThrowInvalidArgException instead of being returned.
    /// </summary>
    internal static unsafe CFrameWnd* GetParentFrameOrThrow(CWnd* window)
    {
        CFrameWnd* frame = GetParentFrame(window);
        if (frame == null)
        {
            AfxThrowInvalidArgException();
        }
        return frame;
    }

    /// <summary>
    /// The in-place frame keeps two frame pointers side by side: this one at
    /// IpFrameMainFrameOffset, the one returned by GetActiveFrameWnd four bytes later.
    /// </summary>
    internal static unsafe CFrameWnd* GetContainerFrame(COleIPFrameWnd* frame)
    {
        return *(CFrameWnd**)((byte*)frame + IpFrameMainFrameOffset);
    }

    internal static unsafe CFrameWnd* GetActiveFrameWnd(COleIPFrameWnd* frame)
    {
        return *(CFrameWnd**)((byte*)frame + IpFrameDocFrameOffset);
    }

    /// <summary>
    /// Writes the mode flag directly into the frame object. No other state is updated and no
    /// message is sent.
    /// </summary>
    internal static unsafe void SetInPlaceMode(COleIPFrameWnd* frame, int bNewMode)
    {
        *(int*)((byte*)frame + IpFrameInPlaceModeOffset) = bNewMode;
    }

    /// <summary>
    /// Activates the view first, then records a view-activated user experience event with a zero
    /// argument.
    /// </summary>
    internal static unsafe void LogViewActivation(CDrawPlusView* view)
    {
        ActivateView(view);
        UE_Log(UserExpEventType.View, UE_Event.ViewActivated, 0);
    }

    internal static unsafe void SetViewModeOn(CDrawPlusView* view)
    {
        SetViewMode(view, 1);
    }

    internal static unsafe void SetViewModeOff(CDrawPlusView* view)
    {
        SetViewMode(view, 0);
    }

    internal static unsafe int GetEsFlags(ObjectArrayBase* array)
    {
        return *(int*)((byte*)array + EsFlagsOffset);
    }

    internal static unsafe int GetTransSolidOffset(WinDETransSolid* transSolid)
    {
        return *(int*)((byte*)transSolid + TransSolidValueOffset);
    }

    /// <summary>
    /// The level is narrowed to a byte before SetSolidLevel, so only its low eight bits survive:
    /// 300 becomes 44.
    /// </summary>
    internal static unsafe void SetSsBaseLevel(CSsBase* ssBase, int level)
    {
        SetSolidLevel(*(WinDETransSolid**)((byte*)ssBase + SsBaseTransSolidOffset), (byte)level);
    }

    internal static unsafe int GetSsSimpleValue(CSsSimple* ssSimple)
    {
        return *(int*)((byte*)ssSimple + SsSimpleValueOffset);
    }

    internal static unsafe CRuntimeClass* GetViewRuntimeClass5()
    {
        return GetSharedRuntimeClass();
    }

    /// <summary>
    /// Binds the color picker, opacity, blur and preview controls to their dialog IDs. The notify
    /// handlers below read handles from these same members, so the binding must happen before any
    /// notification arrives.
    /// </summary>
    internal static unsafe void DoDataExchangeCustomPage(CDropShadowDlgCustomPage* page, CDataExchange* pDX)
    {
        DDX_Control(pDX, 14966, (CWnd*)((byte*)page + CustomPageColorPickerOffset));
        DDX_Control(pDX, 14967, (CWnd*)((byte*)page + CustomPageOpacityOffset));
        DDX_Control(pDX, 14968, (CWnd*)((byte*)page + CustomPageBlurOffset));
        DDX_Control(pDX, 14656, (CWnd*)((byte*)page + CustomPagePreviewOffset));
    }

    internal static unsafe AFX_MSGMAP* GetCustomPageMessageMap(CDropShadowDlgCustomPage* page)
    {
        return CustomPageThisMessageMap();
    }

    /// <summary>
    /// Queries the color picker with UserMessage and zero parameters, then passes the returned
    /// value to the property sheet whose pointer sits at CustomPageSheetOffset.
    /// </summary>
    internal static unsafe void OnColorPickerNotify(CDropShadowDlgCustomPage* page, tagNMHDR* pNMHDR, int* pResult)
    {
        int color = SendMessageW(*(HWND__**)((byte*)page + CustomPageColorPickerOffset + WindowHandleOffset), UserMessage, 0u, 0);
        ApplyShadowColor(*(CDropShadowDlgPropSheet**)((byte*)page + CustomPageSheetOffset), color);
    }

    /// <summary>
    /// Same pattern as the color handler: the opacity control's answer to UserMessage goes to
    /// ApplyShadowOpacity on the owning sheet.
    /// </summary>
    internal static unsafe void OnOpacityNotify(CDropShadowDlgCustomPage* page, tagNMHDR* pNMHDR, int* pResult)
    {
        int opacity = SendMessageW(*(HWND__**)((byte*)page + CustomPageOpacityOffset + WindowHandleOffset), UserMessage, 0u, 0);
        ApplyShadowOpacity(*(CDropShadowDlgPropSheet**)((byte*)page + CustomPageSheetOffset), opacity);
    }

    /// <summary>
    /// Forwards the message to the sheet with wParam cast to int and always reports 1.
    /// </summary>
    internal static unsafe int HandleCustomPageMessage(CDropShadowDlgCustomPage* page, uint wParam, int lParam)
    {
        HandleShadowMessage(*(CDropShadowDlgPropSheet**)((byte*)page + CustomPageSheetOffset), (int)wParam, lParam);
        return 1;
    }

    /// <summary>
    /// The blur control's answer to UserMessage goes to ApplyShadowBlur on the owning sheet.
    /// </summary>
    internal static unsafe void OnBlurNotify(CDropShadowDlgCustomPage* page, tagNMHDR* pNMHDR, int* pResult)
    {
        int blur = SendMessageW(*(HWND__**)((byte*)page + CustomPageBlurOffset + WindowHandleOffset), UserMessage, 0u, 0);
        ApplyShadowBlur(*(CDropShadowDlgPropSheet**)((byte*)page + CustomPageSheetOffset), blur);
    }

    internal static unsafe CRuntimeClass* GetCustomPageRuntimeClass()
    {
        return GetSharedRuntimeClass();
    }

    internal static unsafe void DoDataExchangePresetPage(CDropShadowDlgPresetPage* page, CDataExchange* pDX)
    {
        DDX_Control(pDX, 14657, (CWnd*)((byte*)page + PresetPageListOffset));
        DDX_Control(pDX, 14984, (CWnd*)((byte*)page + PresetPageScrollBarOffset));
    }

    internal static unsafe AFX_MSGMAP* GetPresetPageMessageMap(CDropShadowDlgPresetPage* page)
    {
        return PresetPageThisMessageMap();
    }

    internal static unsafe int QueryPresetPageState(CDropShadowDlgPresetPage* page)
    {
        return BasePageQueryState((CPropertyPage*)page);
    }

    /// <summary>
    /// The preset count comes from the owner's preset vector, whose first two pointers are begin
    /// and end. Rows are that count divided by three, rounded up, and the scroll maximum is rows
    /// minus 3. Example: 10 presets give 3 rows with a remainder of 1, so 4 rows and a scroll range
    /// of 0..1; 9 presets give 3 rows and a range of 0..0.
    /// </summary>
    internal static unsafe void UpdatePresetScrollRange(CDropShadowDlgPresetPage* page)
    {
        byte* owner = *(byte**)((byte*)page + PresetPageOwnerOffset);
        CBaseDo*** presets = (CBaseDo***)(owner + PresetOwnerListOffset);
        // Subtracting typed pointers yields an element count, not a byte count.
        int count = (int)(presets[1] - presets[0]);
        int rows = count / PresetsPerRow;
        if (count - rows * PresetsPerRow != 0)
        {
            rows = rows + 1;
        }
        // The final argument, 1, asks for a redraw.
        SetScrollRange(*(HWND__**)((byte*)page + PresetPageScrollBarOffset + WindowHandleOffset), ScrollBarControl, 0, rows - 3, 1);
    }

    internal static unsafe CRuntimeClass* GetPresetPageRuntimeClass()
    {
        return GetPageRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetPropSheetMessageMap(CDropShadowDlgPropSheet* sheet)
    {
        return PropSheetThisMessageMap();
    }

    /// <summary>
    /// The vector is three pointers: first, last and end of capacity. A non-null buffer first has
    /// its iterators orphaned, then is freed. All three pointers end up null in every case, which
    /// leaves an empty vector.
    /// </summary>
    internal static unsafe void ResetPaneVectorBuffer(std.PaneVector* list)
    {
        CArtDOPane*** bounds = (CArtDOPane***)list;
        if (bounds[0] != null)
        {
            OrphanAll((std._Container_base0*)list);
            FreeMemoryBlock(bounds[0]);
        }
        bounds[0] = null;
        bounds[1] = null;
        bounds[2] = null;
    }

    /// <summary>
    /// Appends one pane pointer and allows _Val to point into the vector itself. When it lies in
    /// [first, last), its index is saved before growth, because GrowPaneBuffer may move the buffer;
    /// the element is then re-read from the new buffer. Example: _Val == first + 2 stores index 2
    /// and copies bounds[0][2] after growth.
    /// </summary>
    internal static unsafe void AppendPaneToList(std.PaneVector* list, CArtDOPane** _Val)
    {
        CArtDOPane*** bounds = (CArtDOPane***)list;
        CArtDOPane** last = bounds[1];
        if (_Val < last && bounds[0] <= _Val)
        {
            long index = _Val - bounds[0];
            // Growth happens only when last has reached the end of capacity.
            if (last == bounds[2])
            {
                GrowPaneBuffer(list, 1u);
            }
            CArtDOPane** target = bounds[1];
            // The slot is written only when it is non-null, but last advances by one either way.
            if (target != null)
            {
                *target = bounds[0][index];
            }
            bounds[1] = bounds[1] + 1;
        }
        else
        {
            // _Val lies outside the live range, so growth cannot move it and it is dereferenced
            // directly.
            if (last == bounds[2])
            {
                GrowPaneBuffer(list, 1u);
            }
            CArtDOPane** target = bounds[1];
            if (target != null)
            {
                *target = *_Val;
            }
            bounds[1] = bounds[1] + 1;
        }
    }

    /// <summary>
    /// Same reset as ResetPaneVectorBuffer, applied to a vector of CBaseDo pointers.
    /// </summary>
    internal static unsafe void ResetBaseDoVectorBuffer(std.BaseDoVector* list)
    {
        CBaseDo*** bounds = (CBaseDo***)list;
        if (bounds[0] != null)
        {
            OrphanAll((std._Container_base0*)list);
            FreeMemoryBlock(bounds[0]);
        }
        bounds[0] = null;
        bounds[1] = null;
        bounds[2] = null;
    }

    /// <summary>
    /// Same aliasing-safe append as AppendPaneToList: an element taken from inside the vector is
    /// located by index so that GrowBaseDoBuffer moving the buffer does not affect it.
    /// </summary>
    internal static unsafe void AppendBaseDoToList(std.BaseDoVector* list, CBaseDo** _Val)
    {
        CBaseDo*** bounds = (CBaseDo***)list;
        CBaseDo** last = bounds[1];
        if (_Val < last && bounds[0] <= _Val)
        {
            long index = _Val - bounds[0];
            if (last == bounds[2])
            {
                GrowBaseDoBuffer(list, 1u);
            }
            CBaseDo** target = bounds[1];
            if (target != null)
            {
                *target = bounds[0][index];
            }
            bounds[1] = bounds[1] + 1;
        }
        else
        {
            if (last == bounds[2])
            {
                GrowBaseDoBuffer(list, 1u);
            }
            CBaseDo** target = bounds[1];
            if (target != null)
            {
                *target = *_Val;
            }
            bounds[1] = bounds[1] + 1;
        }
    }

    internal static unsafe bool AreIteratorsEqual(std.VectorIterator* iterator, std.VectorIterator* _Right)
    {
        // This returns true when the two iterators hold the same position.
        return *(void**)iterator == *(void**)_Right;
    }

    /// <summary>
    /// The allocator and count are ignored; the whole block is freed by its pointer.
    /// </summary>
    internal static unsafe void FreePaneBuffer(std.PaneAllocator* allocator, CArtDOPane** _Ptr, uint count)
    {
        FreeMemoryBlock(_Ptr);
    }

    internal static unsafe void FreeBaseDoBuffer(std.BaseDoAllocator* allocator, CBaseDo** _Ptr, uint count)
    {
        FreeMemoryBlock(_Ptr);
    }

    /// <summary>
    /// memmove copies the element range, so source and destination may overlap. The return value
    /// points one element past the last one written: copying 3 pointers to _Ptr returns _Ptr + 3.
    /// </summary>
    internal static unsafe CArtDOPane** CopyPaneRange(std.PaneVector* list, CArtDOPane** _First, CArtDOPane** _Last, CArtDOPane** _Ptr)
    {
        uint byteCount = (uint)((_Last - _First) * sizeof(CArtDOPane*));
        return (CArtDOPane**)((byte*)memmove(_Ptr, _First, byteCount) + byteCount);
    }

    internal static unsafe CBaseDo** CopyBaseDoRange(std.BaseDoVector* list, CBaseDo** _First, CBaseDo** _Last, CBaseDo** _Ptr)
    {
        uint byteCount = (uint)((_Last - _First) * sizeof(CBaseDo*));
        return (CBaseDo**)((byte*)memmove(_Ptr, _First, byteCount) + byteCount);
    }

    /// <summary>
    /// The range is set on the scroll bar control's own handle, with ScrollBarControl selecting the
    /// control kind of bar.
    /// </summary>
    internal static unsafe void SetScrollBarRange(CScrollBar* scrollBar, int nMinPos, int nMaxPos, int bRedraw)
    {
        SetScrollRange(*(HWND__**)((byte*)scrollBar + WindowHandleOffset), ScrollBarControl, nMinPos, nMaxPos, bRedraw);
    }

    /// <summary>
    /// Works through the window wrapper instead of the raw handle; the result of the wrapper call
    /// is returned unchanged.
    /// </summary>
    internal static unsafe int SetScrollBarInfo(CScrollBar* scrollBar, tagSCROLLINFO* lpScrollInfo, int bRedraw)
    {
        return SetWindowScrollInfo((CWnd*)scrollBar, ScrollBarControl, lpScrollInfo, bRedraw);
    }

    internal static unsafe int GetScrollBarInfo(CScrollBar* scrollBar, tagSCROLLINFO* lpScrollInfo, uint nMask)
    {
        return GetWindowScrollInfo((CWnd*)scrollBar, ScrollBarControl, lpScrollInfo, nMask);
    }

    /// <summary>
    /// Returns whatever SetScrollPos returns for the control's own handle.
    /// </summary>
    internal static unsafe int SetScrollBarPos(CScrollBar* scrollBar, int nPos, int bRedraw)
    {
        return SetScrollPos(*(HWND__**)((byte*)scrollBar + WindowHandleOffset), ScrollBarControl, nPos, bRedraw);
    }

    /// <summary>
    /// The frequency travels as wParam, cast to uint.
    /// </summary>
    internal static unsafe void SetSliderTickFrequency(CSliderCtrl* slider, int nFreq)
    {
        SendMessageW(*(HWND__**)((byte*)slider + WindowHandleOffset), TrackBarSetTicFrequency, (uint)nFreq, 0);
    }

    internal static unsafe AFX_MSGMAP* GetOffsetControlMessageMap(CDropshadowOffsetControl* control)
    {
        return OffsetControlThisMessageMap();
    }

    /// <summary>
    /// Returns -1 when the default procedure returns -1, which fails the creation, and 0 otherwise.
    /// </summary>
    internal static unsafe int OnOffsetControlCreate(CDropshadowOffsetControl* control, tagCREATESTRUCTW* lpCreateStruct)
    {
        int result = -1;
        if (CallDefaultProc((CWnd*)control) != -1)
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Handles a point inside the offset control. It stores a drag point clamped to the control's
    /// bounds size, then rewrites pt in place as an offset from the center scaled to ±75, and
    /// finally invalidates the window. Example: center (50, 40) and pt (100, 40) give (50*75/50, 0)
    /// = (75, 0); pt (120, 40) gives 105, which is clamped to 75. Both center coordinates must be
    /// nonzero for the division.
    /// </summary>
    internal static unsafe void ClampOffsetPoint(CDropshadowOffsetControl* control, tagPOINT* pt)
    {
        int* bounds = (int*)((byte*)control + OffsetControlBoundsOffset);
        int* center = (int*)((byte*)control + OffsetControlCenterOffset);
        int* dragPoint = (int*)((byte*)control + OffsetControlDragPointOffset);
        int* x = (int*)pt;
        int* y = x + 1;
        tagPOINT point = *pt;
        // Bounds are read as a rectangle of left, top, right, bottom.
        bool inside = PtInRect((tagRECT*)bounds, point) != 0;
        // The drag point starts as the raw point and is corrected only when the point falls
        // outside the bounds.
        dragPoint[0] = *x;
        dragPoint[1] = *y;
        if (!inside)
        {
            // Clamping uses the bounds' width and height measured from zero, not their left and
            // top edges. x = -5 becomes 0, and an x past the width becomes the width.
            if (*x < 0)
            {
                dragPoint[0] = 0;
            }
            else
            {
                int width = bounds[2] - bounds[0];
                if (width < *x)
                {
                    dragPoint[0] = width;
                }
            }
            if (*y < 0)
            {
                dragPoint[1] = 0;
            }
            else
            {
                // The height test uses <=, so a y equal to the height is also set to the height.
                int height = bounds[3] - bounds[1];
                if (height <= *y)
                {
                    dragPoint[1] = height;
                }
            }
        }
        *x = *x - center[0];
        *y = *y - center[1];

        *x = *x * OffsetLimit / center[0];
        *y = *y * OffsetLimit / center[1];
        // Integer scaling can overshoot for points outside the bounds, so each axis is clamped to
        // ±OffsetLimit after scaling.
        if (*x > OffsetLimit)
        {
            *x = OffsetLimit;
        }
        else if (*x < -OffsetLimit)
        {
            *x = -OffsetLimit;
        }
        if (*y > OffsetLimit)
        {
            *y = OffsetLimit;
        }
        else if (*y < -OffsetLimit)
        {
            *y = -OffsetLimit;
        }
        // Passing a null rectangle and 1 invalidates the whole client area and erases the
        // background.
        InvalidateRect(*(HWND__**)((byte*)control + WindowHandleOffset), null, 1);
    }

    internal static unsafe AFX_MSGMAP* GetEditUnitMessageMap(CEditUnit* edit)
    {
        return EditUnitThisMessageMap();
    }

    /// <summary>
    /// The first int of pDX selects the direction. The step is applied only when it is zero, which
    /// is the pass that fills the control.
    /// </summary>
    internal static unsafe void ExchangeUnitStep(CEditUnit* edit, CDataExchange* pDX, double step)
    {
        if (*(int*)pDX == 0)
        {
            SetUnitStep(edit, step);
        }
    }

    /// <summary>
    /// The buddy window, when one exists, is enabled or disabled first; the default procedure then
    /// handles the edit itself.
    /// </summary>
    internal static unsafe void EnableEditUnit(CEditUnit* edit, int enable)
    {
        HWND__* buddy = *(HWND__**)((byte*)edit + EditUnitBuddyOffset);
        if (buddy != null)
        {
            EnableWindowHandle(buddy, enable);
        }
        CallDefaultProc((CWnd*)edit);
    }

    internal static unsafe void ShowEditUnit(CEditUnit* edit, int bShow, uint nStatus)
    {
        HWND__* buddy = *(HWND__**)((byte*)edit + EditUnitBuddyOffset);
        if (buddy != null)
        {
            // A zero bShow maps to show command 0, and any other value to 5.
            int showCommand = bShow == 0 ? 0 : 5;
            ShowWindowHandle(buddy, showCommand);
        }
        CallDefaultProc((CWnd*)edit);
    }

    /// <summary>
    /// The shared ExchangeUnitDouble step runs first. On a nonzero direction, the stored double is
    /// truncated through int into the ushort, so 12.7 becomes 12. On a zero direction, the caller's
    /// value is stored in the edit, formatted with its unit, decimal places and width, and set as
    /// the control's text.
    /// </summary>
    internal static unsafe void ExchangeUnitUShortValue(CEditUnit* edit, CDataExchange* pDX, int nIDC, ushort* value, eUnit unitId, int dp, int wid)
    {
        double current = *value;
        ExchangeUnitDouble(edit, pDX, nIDC, current, unitId, dp, wid);
        double* unitValue = (double*)((byte*)edit + EditUnitValueOffset);
        if (*(int*)pDX != 0)
        {
            *value = (ushort)(int)*unitValue;
        }
        else
        {
            *unitValue = current;
            AtlNativeValue* text = (AtlNativeValue*)((byte*)edit + EditUnitTextOffset);
            FormatUnits(text, current, unitId, dp, wid);
            SetControlText((CWnd*)edit, GetStringChars((AtlStringView*)text));
        }
    }

    /// <summary>
    /// On a nonzero direction, the entered double is rounded half away from zero: 2.5 becomes 3,
    /// -2.5 becomes -3, 0.4 becomes 0. Zero takes the negative branch, and -0.5 truncates to 0.
    /// </summary>
    internal static unsafe void ExchangeUnitIntValue(CEditUnit* edit, CDataExchange* pDX, int nIDC, int* value, eUnit unitId, int dp, int wid)
    {
        double current = *value;
        ExchangeUnitDouble(edit, pDX, nIDC, current, unitId, dp, wid);
        double* unitValue = (double*)((byte*)edit + EditUnitValueOffset);
        if (*(int*)pDX != 0)
        {
            double entered = *unitValue;
            int rounded;
            if (entered > 0d)
            {
                rounded = (int)(entered + 0.5);
            }
            else
            {
                rounded = (int)(entered - 0.5);
            }
            *value = rounded;
        }
        else
        {
            *unitValue = current;
            AtlNativeValue* text = (AtlNativeValue*)((byte*)edit + EditUnitTextOffset);
            FormatUnits(text, current, unitId, dp, wid);
            SetControlText((CWnd*)edit, GetStringChars((AtlStringView*)text));
        }
    }

    /// <summary>
    /// The stored double is narrowed to float when saving; loading formats the float's widened
    /// value.
    /// </summary>
    internal static unsafe void ExchangeUnitFloatValue(CEditUnit* edit, CDataExchange* pDX, int nIDC, float* value, eUnit unitId, int dp, int wid)
    {
        double current = *value;
        ExchangeUnitDouble(edit, pDX, nIDC, current, unitId, dp, wid);
        double* unitValue = (double*)((byte*)edit + EditUnitValueOffset);
        if (*(int*)pDX != 0)
        {
            *value = (float)*unitValue;
        }
        else
        {
            *unitValue = current;
            AtlNativeValue* text = (AtlNativeValue*)((byte*)edit + EditUnitTextOffset);
            FormatUnits(text, current, unitId, dp, wid);
            SetControlText((CWnd*)edit, GetStringChars((AtlStringView*)text));
        }
    }

    /// <summary>
    /// Unlike ExchangeUnitIntValue, this truncates toward zero: 2.9 becomes 2 and -2.9 becomes -2.
    /// </summary>
    internal static unsafe void ExchangeUnitIntValueCast(CEditUnit* edit, CDataExchange* pDX, int nIDC, int* value, eUnit unitId, int dp, int wid)
    {
        double current = *value;
        ExchangeUnitDouble(edit, pDX, nIDC, current, unitId, dp, wid);
        double* unitValue = (double*)((byte*)edit + EditUnitValueOffset);
        if (*(int*)pDX != 0)
        {
            *value = (int)*unitValue;
        }
        else
        {
            *unitValue = current;
            AtlNativeValue* text = (AtlNativeValue*)((byte*)edit + EditUnitTextOffset);
            FormatUnits(text, current, unitId, dp, wid);
            SetControlText((CWnd*)edit, GetStringChars((AtlStringView*)text));
        }
    }

    /// <summary>
    /// The limits are stored on every pass. Only on a zero direction is the wrap flag recomputed:
    /// it is set for degrees with lo 0 and hi at least 35999, or radians with lo 0 and hi at least
    /// 2π, and cleared otherwise. Validation then uses the unit kind stored in the edit.
    /// </summary>
    internal static unsafe void ValidateUnitRange(CEditUnit* edit, CDataExchange* pDX, double value, double lo, double hi)
    {
        *(double*)((byte*)edit + EditUnitMinOffset) = lo;
        *(double*)((byte*)edit + EditUnitMaxOffset) = hi;
        if (*(int*)pDX == 0)
        {
            int* wraps = (int*)((byte*)edit + EditUnitWrapOffset);
            *wraps = 0;
            eUnit unit = *(eUnit*)((byte*)edit + EditUnitKindOffset);
            if (unit == eUnit.Degrees && lo == 0d && hi >= 35999d)
            {
                *wraps = 1;
            }
            if (unit == eUnit.Radians && lo == 0d && hi >= 2 * Math.PI)
            {
                *wraps = 1;
            }
        }
        DDV_MinMax(pDX, value, *(eUnit*)((byte*)edit + EditUnitKindOffset), lo, hi);
    }

    /// <summary>
    /// Both ends are inclusive and the result is 1 or 0. A NaN value fails both comparisons and
    /// gives 0.
    /// </summary>
    internal static int IsInRange(double lo, double value, double hi)
    {
        int result;
        if (lo <= value && value <= hi)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal static unsafe void OnWindowPosChangedHandler(CWnd* window, tagWINDOWPOS* lpwndpos)
    {
        CallDefaultProc(window);
    }

    /// <summary>
    /// bDragging is not used; the stored coordinate is returned in either case.
    /// </summary>
    internal static unsafe int GetEffectIconX(CEffectIcon* icon, int bDragging)
    {
        return *(int*)((byte*)icon + EffectIconXOffset);
    }

    internal static unsafe int GetEffectIconY(CEffectIcon* icon, int bDragging)
    {
        return *(int*)((byte*)icon + EffectIconYOffset);
    }

    internal static unsafe CBaseDo* GetEffectIconTarget(CEffectIcon* icon)
    {
        return *(CBaseDo**)((byte*)icon + EffectIconTargetOffset);
    }

    internal static unsafe void SetSizeValues(CSize* size, int CX, int CY)
    {
        int* extent = (int*)size;
        extent[0] = CX;
        extent[1] = CY;
    }

    /// <summary>
    /// The container is embedded four bytes into the layer. A null layer yields null rather than
    /// the address 4.
    /// </summary>
    internal static unsafe CDoContainer* GetLayerContainer(CLayer* layer)
    {
        if (layer != null)
        {
            return (CDoContainer*)((byte*)layer + LayerContainerOffset);
        }
        return null;
    }

    internal static unsafe CKRichText* GetRichTextObject(CKRichText* richText)
    {
        return (CKRichText*)GetWrappedObject((CObjectWa*)richText);
    }

    /// <summary>
    /// MarkArtTextDirty runs only when the value actually changes, and it runs before the new value
    /// is stored.
    /// </summary>
    internal static unsafe void SetArtTextFlagA(CArtTextDo* artText, int bNewVal)
    {
        int* flag = (int*)((byte*)artText + ArtTextFlagAOffset);
        if (bNewVal != *flag)
        {
            MarkArtTextDirty(artText);
        }
        *flag = bNewVal;
    }

    /// <summary>
    /// Same change-then-mark rule as SetArtTextFlagA, applied to the second flag.
    /// </summary>
    internal static unsafe void SetArtTextFlagB(CArtTextDo* artText, int bNewVal)
    {
        int* flag = (int*)((byte*)artText + ArtTextFlagBOffset);
        if (bNewVal != *flag)
        {
            MarkArtTextDirty(artText);
        }
        *flag = bNewVal;
    }

    internal static unsafe CRuntimeClass* GetArtTextRuntimeClass2()
    {
        return GetArtTextBaseRuntimeClass();
    }

    /// <summary>
    /// Creates the effect tab window lazily. If construction throws, constructed stays false and
    /// the finally block frees the raw block, while the exception propagates and the cached
    /// instance stays null. If allocation returns null, the cache also stays null, so a later call
    /// tries again.
    /// </summary>
    internal static unsafe CEffectTabWnd* GetEffectTabWndSingleton()
    {
        if (effectTabWndInstance == null)
        {
            CEffectTabWnd* memory = (CEffectTabWnd*)AllocateMemoryBlock(EffectTabWndSize);
            CEffectTabWnd* instance = null;
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    instance = ConstructEffectTabWnd(memory);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    FreeMemoryBlock(memory);
                }
            }
            effectTabWndInstance = instance;
        }
        return effectTabWndInstance;
    }

    internal static unsafe AFX_MSGMAP* GetEffectTabMessageMap(CEffectTabWnd* tabWnd)
    {
        return EffectTabThisMessageMap();
    }

    /// <summary>
    /// Overwrites the held pointer and returns the holder so that calls can be chained.
    /// </summary>
    internal static unsafe std.RichTextAutoPtr* SetRichTextPointer(std.RichTextAutoPtr* holder, CKRichText* _Ptr)
    {
        *(CKRichText**)holder = _Ptr;
        return holder;
    }

    internal static unsafe CKRichText* GetRichTextPointer(std.RichTextAutoPtr* holder)
    {
        return *(CKRichText**)holder;
    }

    internal static unsafe CKRichText* GetRichTextPointerAlt(std.RichTextAutoPtr* holder)
    {
        return *(CKRichText**)holder;
    }

    /// <summary>
    /// The relation code nCmd goes to GetWindow on this window's handle, and the resulting handle
    /// is wrapped as a window object.
    /// </summary>
    internal static unsafe CWnd* GetRelativeWindow(CWnd* window, uint nCmd)
    {
        return WindowFromHandle(GetWindow(*(HWND__**)((byte*)window + WindowHandleOffset), nCmd));
    }

    /// <summary>
    /// A rectangle starts with left and top, so its address doubles as a point at its top-left
    /// corner.
    /// </summary>
    internal static unsafe CPoint* RectAsPoint(CRect* rect)
    {
        return (CPoint*)rect;
    }

    /// <summary>
    /// The factor is clamped to 0..1 and each byte channel is scaled: red in the low byte, then
    /// green, then blue. Example: 0x804020 at 0.5 gives red 0x10, green 0x20, blue 0x40, so
    /// 0x402010. The top byte of crBase is dropped.
    /// </summary>
    internal static uint Darker(uint crBase, float fFactor)
    {
        float factor;
        if (fFactor < 1f)
        {
            factor = fFactor > 0f ? fFactor : 0f;
        }
        else
        {
            factor = 1f;
        }
        uint red = (uint)((double)(byte)crBase * factor) & 255u;
        uint green = (uint)((double)(byte)(crBase >> 8) * factor) & 255u;
        uint blue = (uint)((double)(byte)(crBase >> 16) * factor) & 255u;
        return (blue << 8 | green) << 8 | red;
    }

    /// <summary>
    /// The factor is raised to at least 1 and each scaled channel is capped at 255: a red of 200 at
    /// 1.4 gives 280, which becomes 255.
    /// </summary>
    internal static uint Lighter(uint crBase, float fFactor)
    {
        float factor;
        if (fFactor > 1f)
        {
            factor = fFactor;
        }
        else
        {
            factor = 1f;
        }
        int red = (int)((double)(byte)crBase * factor);
        if (red > 255)
        {
            red = 255;
        }
        int blue = (int)((double)(byte)(crBase >> 16) * factor);
        if (blue > 255)
        {
            blue = 255;
        }
        int green = (int)((double)(byte)(crBase >> 8) * factor);
        if (green > 255)
        {
            green = 255;
        }
        return ((uint)(byte)blue << 8 | (byte)green) << 8 | (byte)red;
    }

    internal static unsafe AFX_MSGMAP* GetEnTabMessageMap(CEnTabCtrl* tab)
    {
        return EnTabThisMessageMap();
    }

    /// <summary>
    /// Clears the stored selection field, then moves the focus to the currently selected tab.
    /// </summary>
    internal static unsafe void ResetEnTabSelection(CEnTabCtrl* tab)
    {
        *(int*)((byte*)tab + EnTabSelectionOffset) = 0;
        HWND__* handle = *(HWND__**)((byte*)tab + WindowHandleOffset);
        int selected = SendMessageW(handle, TabGetCurSel, 0u, 0);
        SendMessageW(handle, TabSetCurFocus, (uint)selected, 0);
    }

    /// <summary>
    /// Color choice is driven by the shared enTabStyle bits. For a selected tab: with bit 4 clear,
    /// the active view's flags value is returned; otherwise the custom color or the button face
    /// color is lightened by 1.4. For an unselected tab: with bit 1 set and bit 16 clear, the color
    /// is returned plain; otherwise it is darkened by 0.9. A custom color of uint.MaxValue means
    /// the button face system color is used instead.
    /// </summary>
    internal static unsafe uint GetEnTabColor(CEnTabCtrl* tab, int bSelected)
    {
        uint style = enTabStyle;
        bool useCustomColor = (style & 2u) != 0u;
        bool shadeUnselected = (style & 16u) != 0u;
        bool plainUnselected = (style & 1u) != 0u;
        if (bSelected != 0)
        {
            if ((style & 4u) == 0u)
            {
                return GetViewFlags(GetActiveDrawView());
            }
            if (useCustomColor)
            {
                uint custom = *(uint*)((byte*)tab + EnTabCustomColorOffset);
                return Lighter(custom == uint.MaxValue ? GetSysColor(ButtonFaceColor) : custom, 1.4f);
            }
            return Lighter(GetSysColor(ButtonFaceColor), 1.4f);
        }
        if (!shadeUnselected && plainUnselected)
        {
            uint custom = *(uint*)((byte*)tab + EnTabCustomColorOffset);
            return custom == uint.MaxValue ? GetSysColor(ButtonFaceColor) : custom;
        }
        if (useCustomColor)
        {
            uint custom = *(uint*)((byte*)tab + EnTabCustomColorOffset);
            return Darker(custom == uint.MaxValue ? GetSysColor(ButtonFaceColor) : custom, 0.9f);
        }
        return Darker(GetSysColor(ButtonFaceColor), 0.9f);
    }

    internal static unsafe uint GetEnTabBackground(CEnTabCtrl* tab, int bSelected)
    {
        return GetSysColor(WindowTextColor);
    }

    /// <summary>
    /// A zero bEnable clears every style bit. The value is static, so it applies to all tab
    /// controls that read it.
    /// </summary>
    internal static void SetEnTabStyle(int bEnable, uint dwStyle)
    {
        if (bEnable == 0)
        {
            dwStyle = 0u;
        }
        enTabStyle = dwStyle;
    }

    /// <summary>
    /// After resetting the base tab control, style bit 8192 is added only while some enTabStyle bit
    /// is set.
    /// </summary>
    internal static unsafe void UpdateEnTabFrame(CEnTabCtrl* tab)
    {
        ResetTabCtrl((CBaseTabCtrl*)tab);
        if (enTabStyle != 0u)
        {
            ModifyStyle((CWnd*)tab, 0u, 8192u, 0u);
        }
    }

    /// <summary>
    /// Sets the padding and removes every item, then inserts one tab per string in array order and
    /// selects tab 0. An empty array leaves the control with no tabs, though the selection message
    /// is still sent.
    /// </summary>
    internal static unsafe void SetEnTabItems(CEnTabCtrl* tab, CStringArray* names)
    {
        HWND__* handle = *(HWND__**)((byte*)tab + WindowHandleOffset);
        SendMessageW(handle, TabSetPadding, 0u, TabPadding);
        SendMessageW(handle, TabDeleteAllItems, 0u, 0);
        int count = *(int*)((byte*)names + StringArraySizeOffset);
        for (int index = 0; index < count; index++)
        {
            // The size is re-read on every iteration, so an index past the current size ends the
            // loop through AfxThrowInvalidArgException.
            if (index < 0 || index >= *(int*)((byte*)names + StringArraySizeOffset))
            {
                AfxThrowInvalidArgException();
                break;
            }
            // The array's data pointer sits at StringArrayDataOffset, and elements are CStringSize
            // bytes apart.
            byte* items = *(byte**)((byte*)names + StringArrayDataOffset);
            char* name = GetStringChars((AtlStringView*)(items + index * CStringSize));
            InsertTabItem((CTabCtrl*)tab, 1u, index, name, 0, 0);
        }
        SendMessageW(handle, TabSetCurSel, 0u, 0);
    }

    internal static unsafe int GetTabItemCount(CTabCtrl* tab)
    {
        return SendMessageW(*(HWND__**)((byte*)tab + WindowHandleOffset), TabGetItemCount, 0u, 0);
    }

    /// <summary>
    /// A null window yields a null handle instead of a read at offset 32 from null.
    /// </summary>
    internal static unsafe HWND__* GetWindowHandle(CWnd* window)
    {
        if (window == null)
        {
            return null;
        }
        return *(HWND__**)((byte*)window + WindowHandleOffset);
    }

    internal static unsafe CRuntimeClass* GetEnTabRuntimeClass()
    {
        return GetSharedRuntimeClass();
    }

    /// <summary>
    /// Binds no controls.
    /// </summary>
    internal static unsafe void DoDataExchangePrinterType(CEnvWizPrinterType* page, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* GetPrinterTypeMessageMap(CEnvWizPrinterType* page)
    {
        return PrinterTypeThisMessageMap();
    }

    internal static unsafe void DoDataExchangeWideTallPage(CEnvWizWideTallPg* page, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* GetWideTallPageMessageMap(CEnvWizWideTallPg* page)
    {
        return WideTallPageThisMessageMap();
    }

    internal static unsafe int QueryWideTallPageState(CEnvWizWideTallPg* page)
    {
        return BaseWizardPageQueryState((CPropertyPage*)page);
    }

    internal static unsafe void DoDataExchangeFacePage(CEnvWizFacePg* page, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* GetFacePageMessageMap(CEnvWizFacePg* page)
    {
        return FacePageThisMessageMap();
    }

    internal static unsafe int QueryFacePageState(CEnvWizFacePg* page)
    {
        return BaseWizardPageQueryState((CPropertyPage*)page);
    }

    internal static unsafe void DoDataExchangeFeedPage(CEnvWizFeedPg* page, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* GetFeedPageMessageMap(CEnvWizFeedPg* page)
    {
        return FeedPageThisMessageMap();
    }

    internal static unsafe int QueryFeedPageState(CEnvWizFeedPg* page)
    {
        return BaseWizardPageQueryState((CPropertyPage*)page);
    }

    internal static unsafe void DoDataExchangeTrayPosPage(CEnvWizTrayPosPg* page, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* GetTrayPosPageMessageMap(CEnvWizTrayPosPg* page)
    {
        return TrayPosPageThisMessageMap();
    }

    /// <summary>
    /// Only the combo box is bound; LoadBinPageSelection later reads its handle through the same
    /// member.
    /// </summary>
    internal static unsafe void DoDataExchangeBinPage(CEnvWizBinPg* page, CDataExchange* pDX)
    {
        DDX_Control(pDX, 14668, (CWnd*)((byte*)page + BinPageComboOffset));
    }

    internal static unsafe int QueryBinPageState(CEnvWizBinPg* page)
    {
        return BaseWizardPageQueryState((CPropertyPage*)page);
    }

    /// <summary>
    /// Stores the combo's current selection index, exactly as returned by the message, in the
    /// page's selection field.
    /// </summary>
    internal static unsafe void LoadBinPageSelection(CEnvWizBinPg* page)
    {
        HWND__* combo = *(HWND__**)((byte*)page + BinPageComboOffset + WindowHandleOffset);
        *(int*)((byte*)page + BinPageSelectionOffset) = SendMessageW(combo, ComboGetCurSel, 0u, 0);
    }

    internal static unsafe CRuntimeClass* GetEnvWizRuntimeClass()
    {
        return GetPageRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetEnvWizardMessageMap(CEnvWizardSheet* sheet)
    {
        return EnvWizardThisMessageMap();
    }

    /// <summary>
    /// Destroys the held object and frees its memory when present. A null holder content is
    /// skipped.
    /// </summary>
    internal static unsafe void ReleaseDevNames(std.DevNamesAutoPtr* holder)
    {
        CDevNames* devNames = *(CDevNames**)holder;
        if (devNames != null)
        {
            DestroyDevNames(devNames);
            FreeMemoryBlock(devNames);
        }
    }

    /// <summary>
    /// The item index travels as wParam.
    /// </summary>
    internal static unsafe int GetComboItemTextLength(CComboBox* combo, uint nIndex)
    {
        return SendMessageW(*(HWND__**)((byte*)combo + WindowHandleOffset), ComboGetTextLength, nIndex, 0);
    }

    /// <summary>
    /// The segment embeds a three-pointer vector at offset 32, which gets the same orphan, free and
    /// null reset as the other vector helpers.
    /// </summary>
    internal static unsafe void ResetPathSegmentBuffer(ras_PathSelectionSegment* segment)
    {
        void** bounds = (void**)((byte*)segment + PathSegmentVectorOffset);
        if (bounds[0] != null)
        {
            OrphanAll((std._Container_base0*)bounds);
            FreeMemoryBlock(bounds[0]);
        }
        bounds[0] = null;
        bounds[1] = null;
        bounds[2] = null;
    }
}
