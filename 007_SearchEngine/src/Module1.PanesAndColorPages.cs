/*
 * Helpers for a dialog's colour page, a dockable colour tab window with fill-type and texture
 * combo boxes, a colour picker with two galleries, and a colour swatch gallery, each reading and
 * writing fields at fixed byte offsets of native objects. Those objects are also reached through
 * the Win32 messages SendMessageW and PostMessageW. Many members are one-line accessors or
 * constant-returning pane overrides; the rest coordinate control state. The fill-type and texture
 * combos keep their meaning in per-item data, which the selection, query and update methods read
 * back. Small numeric helpers handle angles in hundredths of a degree, axis constraint, vector
 * storage and layout counts.
 */
using System;

internal partial class Module1
{
    internal static unsafe HINSTANCE__* GetOrLoadModule(CDllIsolationWrapperBase* a)
    {
        HINSTANCE__* result = default(HINSTANCE__ *);
        // The handle at +4 is a cache: 0 means not yet resolved, so a failed load leaves it 0 and
        // the next call tries again.
        if (*(int*)((long) a + 4L) == 0)
        {
            CDllIsolationWrapperBase* num = (CDllIsolationWrapperBase*) ((long) a + 12L);
            *(int*)((long) a + 4L) = (int) (result = GetModuleHandleW((ushort*) GetWideString((AtlStringView*) num)));
            // An already mapped module is used first; only when none is found is the library
            // loaded, and the byte at +8 is set only on that path, so it tells a loaded module
            // from one merely found.
            if (result == null)
            {
                *(int*)((long) a + 4L) = (int) (result = LoadLibraryW((ushort*) GetWideString((AtlStringView*) num)));
                *(sbyte*)((long) a + 8L) = (sbyte) (((long) result != 0) ? 1 : 0);
            }
        }
        return (HINSTANCE__*) *(int*)((long) a + 4L);
    }

    internal static unsafe CCharAttributes* GetCharAttributes(CInsertTextDlg* a)
    {
        return (CCharAttributes*) *(int*)((long) a + 152);
    }

    internal static unsafe CObject* CreateColorPage()
    {
        // Returns null when the allocation gives null; if the constructor throws, the raw block is
        // freed before the exception goes on, so nothing leaks.
        CColorPage* cColorPage = (CColorPage*) @new((uint) 2512);
        try
        {
            cColorPage = cColorPage == null ? null : ConstructColorPage(cColorPage);
        }
        catch
        {
            FreeMemoryBlock(cColorPage);
            throw;
        }
        return (CObject*) cColorPage;
    }
    internal static unsafe CRuntimeClass* GetColorPageRuntimeClass()
    {
        return GetColorPageThisClass();
    }

    internal static unsafe void DoColorPageDataExchange(CColorPage* a, CDataExchange* pDX)
    {
        // Fourteen controls are bound at 116-byte steps from +868 to +2376. The edit IDs 14157 to
        // 14160 and 14462 also get integer fields from +2492 to +2508 below.
        DDX_Control(pDX, 14462, (CWnd*) ((long) a + 868L));
        DDX_Control(pDX, 14178, (CWnd*) ((long) a + 984L));
        DDX_Control(pDX, 14160, (CWnd*) ((long) a + 1100L));
        DDX_Control(pDX, 14159, (CWnd*) ((long) a + 1216L));
        DDX_Control(pDX, 14158, (CWnd*) ((long) a + 1332L));
        DDX_Control(pDX, 14157, (CWnd*) ((long) a + 1448L));
        DDX_Control(pDX, 14241, (CWnd*) ((long) a + 1564L));
        DDX_Control(pDX, 14243, (CWnd*) ((long) a + 1680L));
        DDX_Control(pDX, 14165, (CWnd*) ((long) a + 1796L));
        DDX_Control(pDX, 14166, (CWnd*) ((long) a + 1912L));
        DDX_Control(pDX, 14170, (CWnd*) ((long) a + 2028L));
        DDX_Control(pDX, 14169, (CWnd*) ((long) a + 2144L));
        DDX_Control(pDX, 14168, (CWnd*) ((long) a + 2260L));
        DDX_Control(pDX, 14167, (CWnd*) ((long) a + 2376L));
        DDX_Text(pDX, 14157, (int*) ((long) a + 2492L));
        DDX_Text(pDX, 14158, (int*) ((long) a + 2496L));
        DDX_Text(pDX, 14159, (int*) ((long) a + 2500L));
        DDX_Text(pDX, 14160, (int*) ((long) a + 2504L));
        int* ptr = (int*) ((long) a + 2508L);
        DDX_Text(pDX, 14462, ptr);
        // The range 1 to 1 means validation fails unless the value read for control 14462 is
        // exactly 1.
        DDV_MinMaxInt(pDX, *(int*) ptr, 1, 1);
    }

    internal static unsafe AFX_MSGMAP* GetColorPageMessageMap(CColorPage* a)
    {
        return GetColorPageThisMessageMap();
    }

    internal static unsafe void UpdateNoOp(CColorPage* a, CCmdUI* pCmdUI)
    {
    }

    /// <summary>
    /// Each Mark method sets one byte flag and nothing else; the flags sit at +286 to +289, +252
    /// and +253 and are only set here, never cleared.
    /// </summary>
    internal static unsafe void MarkColorChanged(CColorPage* a)
    {
        *(sbyte*)((long) a + 286L) = 1;
    }

    internal static unsafe void MarkAlphaChanged(CColorPage* a)
    {
        *(sbyte*)((long) a + 289L) = 1;
    }

    internal static unsafe void MarkHueChanged(CColorPage* a)
    {
        *(sbyte*)((long) a + 288L) = 1;
    }

    internal static unsafe int DispatchWindowMessage(CColorPage* a, uint message, uint wParam, int lParam)
    {
        return DefaultWindowProc((CWnd*) a, message, wParam, lParam);
    }

    internal static unsafe void MarkTransparencyChanged(CColorPage* a)
    {
        *(sbyte*)((long) a + 287L) = 1;
    }
    internal static unsafe void MarkPreviewDirty(CColorPage* a)
    {
        *(sbyte*)((long) a + 252L) = 1;
    }

    internal static unsafe void MarkSwatchDirty(CColorPage* a)
    {
        *(sbyte*)((long) a + 253L) = 1;
    }
    internal static unsafe void HandleCheckClick(CColorPage* a, uint nFlags, CPoint point)
    {
        // The handle read at +1944 is the +32 handle slot of the control bound at +1912 in data
        // exchange. Message 240 asks a button for its check state, and a result of 0 (unchecked)
        // triggers OnCheckBoxCleared.
        if (SendMessageW((HWND__*) *(int*)((long) a + 1944L), 240U, 0U, 0) == 0)
        {
            OnCheckBoxCleared(a);
        }
        // The default handler runs whatever the check state, after any clear handling.
        CallDefaultHandler((CWnd*) a);
    }
    internal static unsafe void SetTextLimit(CRichEditCtrl* a, int nChars)
    {
        // The rich edit's window handle is read from +32, the same slot the other wrappers in this
        // file use.
        SendMessageW((HWND__*) *(int*)((long) a + 32L), 1077U, 0U, nChars);
    }
    internal static unsafe uint SetEventMaskValue(CRichEditCtrl* a, uint dwEventMask)
    {
        return (uint) SendMessageW((HWND__*) *(int*)((long) a + 32L), 1093U, 0U, (int) dwEventMask);
    }
    internal static unsafe int GetTextLimit(CRichEditCtrl* a)
    {
        return SendMessageW((HWND__*) *(int*)((long) a + 32L), 1061U, 0U, 0);
    }

    internal static unsafe void MoveWindowToRect(CWnd* a, tagRECT* lpRect, int bRepaint)
    {
        int num1;
        // The rect is read as left, top, right, bottom at offsets 0, 4, 8, 12. For (10, 20, 110,
        // 70) the window moves to x 10, y 20 with width 100 and height 50.
        int num2 = *(int*) ((long) lpRect + 4L);
        int num3 = (num1 = *(int*) lpRect);
        MoveWindowBounds(a, num1, num2, *(int*) ((long) lpRect + 8L) - num3, *(int*) ((long) lpRect + 12L) - num2, bRepaint);
    }

    internal static unsafe void ConvertDialogRect(CDialog* a, tagRECT* lpRect)
    {
        MapDialogRect((HWND__*) *(int*)((long) a + 32L), lpRect);
    }

    internal static unsafe CRuntimeClass* GetPickerRuntimeClass()
    {
        return GetPickerThisClass();
    }
    internal static unsafe AFX_MSGMAP* GetColorPickerMessageMap(CColorPickerControl* a)
    {
        return GetPickerThisMessageMap();
    }

    internal static unsafe void OnPickerSize(CColorPickerControl* a, uint nType, int cx, int cy)
    {
        RecalcPickerLayout(a);
    }
    internal static unsafe int OnPickerEraseBackground(CColorPickerControl* a, CDC* pDC)
    {
        return 1;
    }

    internal static unsafe void SelectLeftTabGallery(CColorPickerControl* a)
    {
        // Choosing the left tab clears the selection of the gallery at +176: it saves that
        // gallery's selected index, sets it to -1 and redraws the old item so its highlight goes.
        // It then makes the gallery at +172 the active one at +180.
        CTPGalleryWindow* tpgalleryWindow = (CTPGalleryWindow*) *(int*) ((long) a + 176L);
        int num = *(int*)((long) tpgalleryWindow + 240L);
        *(int*)((long) tpgalleryWindow + 240L) = -1;
        RedrawGalleryItem(tpgalleryWindow, num);
        *(int*)((long) a + 180L) = *(int*) ((long) a + 172L);
        // The palette control embedded at +116 is told about the change with this control's ID.
        NotifyPaletteControl((ToolPaletteControl*) ((long) a + 116L), 0, (uint) GetControlId((CWnd*) a), 0U);
    }
    internal static unsafe void SelectRightTabGallery(CColorPickerControl* a)
    {
        // Mirror of SelectLeftTabGallery: the gallery at +172 loses its selection and the one at
        // +176 becomes active.
        CTPGalleryWindow* tpgalleryWindow = (CTPGalleryWindow*) *(int*) ((long) a + 172L);
        int num = *(int*)((long) tpgalleryWindow + 240L);
        *(int*)((long) tpgalleryWindow + 240L) = -1;
        RedrawGalleryItem(tpgalleryWindow, num);
        *(int*)((long) a + 180L) = *(int*) ((long) a + 176L);
        NotifyPaletteControl((ToolPaletteControl*) ((long) a + 116L), 0, (uint) GetControlId((CWnd*) a), 0U);
    }
    internal static unsafe void NotifyOwnerPicker(CColorPickerControl* a)
    {
        // The argument points at a sub-object 160 bytes into a picker, so subtracting 160 gives
        // the containing picker.
        OnPickerNotify((CColorPickerControl*) ((long) a - 160L));
    }
    internal static unsafe CRuntimeClass* GetGalleryRuntimeClass2()
    {
        return GetGalleryThisClass();
    }
    internal static unsafe CColorTabWnd* GetColorTabWindow()
    {
        // The tab window is created once and kept in colorTabWindowInstance. If allocation returns
        // null or construction throws, the field stays null and the next call tries again.
        if (colorTabWindowInstance == null)
        {
            CColorTabWnd* result = (CColorTabWnd*) @new((uint) 1848);
            try
            {
                result = result == null ? null : ConstructColorTabWindow(result);
            }
            catch
            {
                FreeMemoryBlock(result);
                throw;
            }
            colorTabWindowInstance = result;
        }
        return colorTabWindowInstance;
    }

    internal static unsafe AFX_MSGMAP* GetColorTabWindowMessageMap(CColorTabWnd* a)
    {
        return GetColorTabThisMessageMap();
    }

  internal static unsafe void InitializeTabChildren(CColorTabWnd* a)
    {
        // The base pane is initialized before its children are looked up; each of the two child
        // IDs is attached only if the child exists.
        InitializeDockablePane((CDockablePane*) a);
        CWnd* cwnd;
        if (0L != (long)(cwnd = GetChildControl((CWnd*) a, 32816)))
        {
            AttachChildControl(a, cwnd);
        }
        if (0L != (long)(cwnd = GetChildControl((CWnd*) a, 32817)))
        {
            AttachChildControl(a, cwnd);
        }
    }

    internal static unsafe void OnTabWindowSize(CColorTabWnd* a, uint nType, int cx, int cy)
    {
        RecalcTabLayout(a);
        OnTabWndSize((CTabWnd*) a, nType, cx, cy);
    }

    internal static unsafe FILLTYPES_BITMASK GetSelectedFillType(CColorTabWnd* a)
    {
        int num1 = 0;
        int num2;
        // The fill-type combo's handle sits at +1308. With no selection (-1) the result stays 0;
        // otherwise it is the selected item's data (message 336), which holds the fill-type value.
        if (-1 != (num2 = SendMessageW((HWND__*) *(int*) ((long) a + 1308L), ComboGetCurSel, 0U, 0)))
        {
            num1 = SendMessageW((HWND__*) *(int*) ((long) a + 1308L), 336U, (uint) num2, 0);
        }
        return (FILLTYPES_BITMASK) num1;
    }

    internal static unsafe void LoadLineIntoControls(CColorTabWnd* a, CLsBase* pLine)
    {
        // The width is taken from +24 of the line, and the colour reference from +4 goes to the
        // picker embedded at +976; the controls at +968 and +972 are held as pointers, the picker
        // as an embedded object.
        int num = *(int*) ((long) pLine + 24L);
        EnableControl((CWnd*) *(int*) ((long) a + 968L), 1);
        SelectLineWidth(*(int*) ((long) a + 968L), num, 1);
        EnableControl((CWnd*) *(int*) ((long) a + 972L), 1);
        LoadLineStyle(*(int*) ((long) a + 972L), pLine, 8U);
        CColorTabWnd* picker = (CColorTabWnd*) ((long) a + 976L);
        EnableControl((CWnd*) picker, 1);
        SetPickerColour((CColorPickerControl*) picker, (CRefColour*) ((long) pLine + 4L));
    }

    internal static unsafe void SelectFillType(CColorTabWnd* a, FILLTYPES_BITMASK type)
    {
        int index = -1;
        // Linear search for the first combo item whose item data equals type; when none matches,
        // index stays -1, which goes to the combo as 0xFFFFFFFF and leaves no selection.
        for (int index2 = 0; index2 < SendMessageW((HWND__*) *(int*) ((long) a + 1308L), 326U, 0U, 0); ++index2)
        {
            if (SendMessageW((HWND__*) *(int*) ((long) a + 1308L), 336U, (uint) index2, 0) == (int) type)
            {
                index = index2;
                break;
            }
        }
        SendMessageW((HWND__*) *(int*) ((long) a + 1308L), 334U, (uint) index, 0);
        // Passing 0 updates visibility and layout only, without the user-driven apply steps that
        // RefreshFillTypeFromUser triggers.
        UpdateFillTypeState(a, 0);
    }

    internal static unsafe void UpdateFillTypeState(CColorTabWnd* a, int bFromUI)
    {
        int num = SendMessageW((HWND__*) *(int*) ((long) a + 1308L), ComboGetCurSel, 0U, 0);
        FILLTYPES_BITMASK fillTypeBitmask;
        if (-1 != num)
        {
            // Each case passes 5 to one group of controls and 0 to the others: value 1 to the
            // picker at +1392, values 2 to 16 and 64 to the control at +1576, and 32 to the
            // controls at +1692 and *+1808. Any other value leaves visibility unchanged.
            switch ((int) (fillTypeBitmask = (FILLTYPES_BITMASK) SendMessageW((HWND__*) *(int*) ((long) a + 1308L), 336U, (uint) num, 0)))
            {
                case 1:
                    ShowControl((CWnd*) ((long) a + 1692L), 0);
                    ShowControl((CWnd*) ((long) a + 1392L), 5);
                    ShowControl((CWnd*) ((long) a + 1576L), 0);
                    ShowControl((CWnd*) *(int*) ((long) a + 1808L), 0);
                    break;

                case 2:
                case 4:
                case 8:
                case 16:
                    ShowControl((CWnd*) ((long) a + 1692L), 0);
                    ShowControl((CWnd*) ((long) a + 1392L), 0);
                    ShowControl((CWnd*) ((long) a + 1576L), 5);
                    ShowControl((CWnd*) *(int*) ((long) a + 1808L), 0);
                    if (bFromUI != 0)
                    {
                        // Only a user-driven change applies the new fill type, so setting it
                        // through SelectFillType does not re-apply it.
                        ApplyFillTypeFromUser(a, fillTypeBitmask);
                    }
                    break;

                case 32:
                    ShowControl((CWnd*) ((long) a + 1692L), 5);
                    ShowControl((CWnd*) ((long) a + 1392L), 0);
                    ShowControl((CWnd*) ((long) a + 1576L), 0);
                    ShowControl((CWnd*) *(int*) ((long) a + 1808L), 5);
                    if (bFromUI != 0)
                    {
                        // A user choice of this type resets the texture combo at +1724 to its
                        // first item and raises the selection change handler.
                        SendMessageW((HWND__*) *(int*) ((long) a + 1724L), 334U, 0U, 0);
                        OnTextureSelectionChanged(a);
                    }
                    break;

                case 64:
                    if (bFromUI != 0)
                    {
                        CWnd* picker = (CWnd*) ((long) a + 1576L);
                        // The command is posted, not sent, so it is handled after this method
                        // finishes; the lParam is the handle held at +32 of the control at +1576.
                        PostMessageW((HWND__*) *(int*) ((long) a + 32L), 273U, 32807U, picker != null ? *(int*) ((long) picker + 32L) : 0);
                    }
                    ShowControl((CWnd*) ((long) a + 1692L), 0);
                    ShowControl((CWnd*) ((long) a + 1392L), 0);
                    ShowControl((CWnd*) ((long) a + 1576L), 5);
                    ShowControl((CWnd*) *(int*) ((long) a + 1808L), 0);
                    if (bFromUI != 0)
                    {
                        ApplyFillTypeFromUser(a, fillTypeBitmask);
                    }
                    break;
            }
        }
        else
        {
            // With no fill type selected, the texture combo is cleared (index 0xFFFFFFFF), its
            // change handler runs, and all four control groups get 0.
            SendMessageW((HWND__*) *(int*) ((long) a + 1724L), 334U, uint.MaxValue, 0);
            OnTextureSelectionChanged(a);
            ShowControl((CWnd*) ((long) a + 1692L), 0);
            ShowControl((CWnd*) ((long) a + 1392L), 0);
            ShowControl((CWnd*) ((long) a + 1576L), 0);
            ShowControl((CWnd*) *(int*) ((long) a + 1808L), 0);
        }
        // Layout and repaint run on every path, including the no-selection and unmatched-value
        // ones.
        RecalcTabLayout(a);
        InvalidateRect((HWND__*) *(int*) ((long) a + 32L), (tagRECT*) 0, 1);
        RecalcPickerLayout((CColorPickerControl*) ((long) a + 1392L));
        InvalidatePicker((CColorPickerControl*) ((long) a + 1392L));
        RecalcPickerLayout((CColorPickerControl*) ((long) a + 976L));
        InvalidatePicker((CColorPickerControl*) ((long) a + 976L));
    }

    internal static unsafe void SelectNonMatchingItem(CColorTabWnd* a)
    {
        int index = -1;
        // Finds the first texture item whose data is 0, the same test IsNoneSelected applies to
        // the current selection; -1 when there is none.
        for (int index2 = 0; index2 < SendMessageW((HWND__*) *(int*) ((long) a + 1724L), 326U, 0U, 0); ++index2)
        {
            if (0 == SendMessageW((HWND__*) *(int*) ((long) a + 1724L), 336U, (uint) index2, 0))
            {
                index = index2;
                break;
            }
        }
        SendMessageW((HWND__*) *(int*) ((long) a + 1724L), 334U, (uint) index, 0);
        OnTextureSelectionChanged(a);
    }
    internal static unsafe void SelectItemByPath(CColorTabWnd* a, AtlNativeValue* sAEXPath)
    {
        int index = -1;
        for (int index2 = 0; index2 < SendMessageW((HWND__*) *(int*) ((long) a + 1724L), 326U, 0U, 0); ++index2)
        {
            TextureCategoryInfo* result;
            // Item data is read as a TextureCategoryInfo pointer; items with data 0 are skipped
            // before their path at +4 is compared, so the zero-data entry never matches.
            if (0L != (long) (result = (TextureCategoryInfo*) SendMessageW((HWND__*) *(int*) ((long) a + 1724L), 336U, (uint) index2, 0)) &&
                0 == CompareStrings(sAEXPath, GetStringPointer((ATL.mt*) ((long) result + 4L))))
            {
                index = index2;
                break;
            }
        }
        // An unmatched path gives -1 and clears the selection; the change handler runs either way.
        SendMessageW((HWND__*) *(int*) ((long) a + 1724L), 334U, (uint) index, 0);
        OnTextureSelectionChanged(a);
    }

    internal static unsafe int SetCategoryName(CColorTabWnd* a, int index, AtlNativeValue* sName)
    {
        int result = 0;
        uint value;
        // Works only when the object pointer at +1812 is set; the return value tells whether the
        // name was applied.
        if (0U != (value = (uint) (*(int*) ((long) a + 1812L))))
        {
            SetCategoryText(value, sName, index);
            result = 1;
        }
        return result;
    }

    internal static unsafe int IsGradientFillType(CColorTabWnd* a)
    {
        int result = 0;
        int num;
        if (-1 != (num = SendMessageW((HWND__*) *(int*) ((long) a + 1308L), ComboGetCurSel, 0U, 0)))
        {
            FILLTYPES_BITMASK num2;
            // Values 2, 4, 8 and 16 count as one group here, the same group UpdateFillTypeState
            // handles together; no selection returns 0.
            if ((FILLTYPES_BITMASK) 2 != (num2 = (FILLTYPES_BITMASK) SendMessageW((HWND__*) *(int*) ((long) a + 1308L), 336U, (uint) num, 0)) &&
                (FILLTYPES_BITMASK) 4 != num2 &&
                (FILLTYPES_BITMASK) 8 != num2 &&
                (FILLTYPES_BITMASK) 16 != num2)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
        }
        return result;
    }
    internal static unsafe int IsNoneSelected(CColorTabWnd* a)
    {
        int result = 0;
        int num;
        if (-1 != (num = SendMessageW((HWND__*) *(int*) ((long) a + 1724L), ComboGetCurSel, 0U, 0)))
        {
            result = 0 == SendMessageW((HWND__*) *(int*) ((long) a + 1724L), 336U, (uint) num, 0) ? 1 : 0;
        }
        return result;
    }

    internal static unsafe void RefreshFillTypeFromUser(CColorTabWnd* a)
    {
        // Passing 1 runs the user-driven branches: applying the fill type, resetting textures or
        // posting the command.
        UpdateFillTypeState(a, 1);
    }

    internal static unsafe void ReleaseStorage(std.TextureCategoryPtrVector* a)
    {
        // The vector's three words at 0, 4 and 8 hold first, last and end. The buffer is freed
        // only if one exists, and all three are zeroed so the vector is empty and a second call
        // skips the free.
        if (*(int*) a != 0)
        {
            OrphanAllIterators((std._Container_base0*) a);
            delete((void*) *(int*) a);
        }
        *(int*) a = 0;
        *(int*) ((long) a + 4L) = 0;
        *(int*) ((long) a + 8L) = 0;
    }

    internal static unsafe void AppendPointer(std.TextureCategoryPtrVector* a, TextureCategoryInfo** _Val)
    {
        uint num = (uint) *(int*) ((long) a + 4L);
        // When _Val points into the current elements [first, last), its position is kept as an
        // index before any growth, since growth may move the buffer and leave _Val pointing at
        // freed memory.
        if ((ulong) _Val < num && (uint) *(int*) a <= (ulong) _Val)
        {
            // Elements are 4 bytes, so the byte distance shifts right by 2; _Val at first + 8
            // gives index 2.
            long index = ((long) _Val - *(int*) a) >> 2;
            // Storage grows by one slot only when last has reached end.
            if ((int) num == *(int*) ((long) a + 8L))
            {
                GrowStorage(a, 1U);
            }
            TextureCategoryInfo** source = (TextureCategoryInfo**) (index * 4L + *(int*) a);
            int* destination = (int*) *(int*) ((long) a + 4L);
            if (destination != null)
            {
                *destination = *(int*) source;
            }
        }
        else
        {
            if ((int) num == *(int*) ((long) a + 8L))
            {
                GrowStorage(a, 1U);
            }
            int* destination = (int*) *(int*) ((long) a + 4L);
            if (destination != null)
            {
                *destination = *(int*) _Val;
            }
        }
        *(int*) ((long) a + 4L) += 4;
    }

    internal static unsafe void FreePointer(std.TextureCategoryPtrAllocator* a, TextureCategoryInfo** _Ptr, uint __unnamed001)
    {
        delete((void*) _Ptr);
    }
    internal static unsafe TextureCategoryInfo** CopyPointerRange(std.TextureCategoryPtrVector* a, TextureCategoryInfo** _First, TextureCategoryInfo** _Last, TextureCategoryInfo** _Ptr)
    {
        // The byte count is the element count times 4; three elements copy 12 bytes and the result
        // is _Ptr + 12. memmove allows the source and target ranges to overlap.
        uint num = (uint) (int) ((((long) _Last - (long) _First) >> 2) * 4L);
        return (TextureCategoryInfo**) ((long) memmove((void*) _Ptr, (void*) _First, num) + (int) num);
    }

    internal static unsafe void NoOpDockStyleSetter(CDockablePane* a, uint b)
    {
    }

    internal static unsafe uint GetDockStyle(CDockablePane* a)
    {
        return (uint) (*(int*) ((long) a + 788L));
    }

    internal static unsafe int IsDockPaneDetached(CDockablePane* a)
    {
        // Returns 1 when either pointer at +776 or +784 is zero, and 0 only when both are set.
        return (int) ((0L == *(int*) ((long) a + 776L) || 0L == *(int*) ((long) a + 784L)) ? 1U : 0U);
    }

    internal static unsafe int GetDockDefaultSize(CDockablePane* a)
    {
        return *dockDefaultSizePointer;
    }

    internal static unsafe int GetDockWidth(CDockablePane* a)
    {
        return *(int*) ((long) a + 716L);
    }

    internal static unsafe int AllowDockingLeft(CDockablePane* a)
    {
        return 1;
    }

    internal static unsafe int AllowDockingRight(CDockablePane* a)
    {
        return 1;
    }

    internal static unsafe void ClearTabAreaRects(CDockablePane* a, CRect* rectTabAreaTop, CRect* rectTabAreaBottom)
    {
        SetRectEmpty((tagRECT*) rectTabAreaTop);
        SetRectEmpty((tagRECT*) rectTabAreaBottom);
    }
    internal static unsafe void NoOpPaneSetter(CPane* a, int b)
    {
    }

    internal static unsafe void NoOpPaneQuery(CPane* a, int* b)
    {
    }

    internal static unsafe void NoOpDockablePaneHook(CDockablePane* a)
    {
    }

    internal static unsafe int HandleContextMenuResult(CPane* a, int nMenuResult)
    {
        return 1;
    }
    internal static unsafe int CanShowPaneMenu(CPane* a, CMenu* b)
    {
        return 1;
    }
    /// <summary>
    /// Fills the caller's size with 0 by 0 and returns the same pointer, so the result can be used
    /// directly.
    /// </summary>
    internal static unsafe CSize* GetEmptyPaneSize(CPane* a, CSize* b, int bVertDock)
    {
        *(int*) b = 0;
        *(int*) ((long) b + 4L) = 0;
        return b;
    }

    internal static unsafe int GetExclusiveState(CPane* a)
    {
        return *(int*) ((long) a + 360L);
    }
    internal static unsafe void SetExclusiveState(CPane* a, int bExclusive)
    {
        *(int*) ((long) a + 360L) = bExclusive;
    }
    internal static unsafe int IsPaneDockable(CPane* a)
    {
        return 1;
    }

    internal static unsafe int IsNotExclusive(CPane* a)
    {
        // The opposite of GetExclusiveState: 1 only when the field at +360 is 0.
        return (int) ((0L == *(int*) ((long) a + 360L)) ? 1 : 0);
    }

    internal static unsafe int GetNoneIndex(CPane* a)
    {
        return -1;
    }

    internal static unsafe int GetPaneIndex(CPane* a)
    {
        return *(int*) ((long) a + 356L);
    }

    internal static unsafe void NoOpBasePaneSetter(CBasePane* a, int b)
    {
    }

    internal static unsafe int IsPaneFloating(CDockablePane* a)
    {
        return 0;
    }

    internal static unsafe int CanDockPane(CBasePane* a)
    {
        return 1;
    }

    internal static unsafe void OnAttachMiniFrame(CBasePane* a, CPaneFrameWnd* pMiniFrame)
    {
    }

    internal static unsafe void OnBasePaneReset(CBasePane* a)
    {
    }
    internal static unsafe CSize* GetEmptyBaseSize(CBasePane* a, CSize* b, int nLength, int bVert)
    {
        *(int*) b = 0;
        *(int*) ((long) b + 4L) = 0;
        return b;
    }

    internal static unsafe void OnDividerChanged(CBasePane* a, CPaneDivider* b)
    {
    }

    internal static unsafe void OnBasePaneLayout(CBasePane* a)
    {
    }

    internal static unsafe void SetAlignment(CBasePane* a, uint dwAlignment)
    {
        *(int*) ((long) a + 140L) = (int) dwAlignment;
    }

    internal static unsafe void SetExtendedStyle(CBasePane* a, uint dwNewStyle)
    {
        *(int*) ((long) a + 148L) = (int) dwNewStyle;
    }

    internal static unsafe void SetPaneStyle(CBasePane* a, uint dwNewStyle)
    {
        *(int*) ((long) a + 144L) = (int) dwNewStyle;
    }

    internal static unsafe void SetPaneAlignmentBits(CBasePane* a, uint dwAlignment)
    {
        *(int*) ((long) a + 144L) = *(int*) ((long) a + 144L) & -61441 | (int) dwAlignment;
    }

    internal static unsafe int GetDockFlags(CDockablePane* a)
    {
        return *(int*) ((long) a + 740L);
    }

    internal static unsafe int IsPaneVisible(CBasePane* a)
    {
        return 1;
    }

    internal static unsafe int HasCaptionFlag(CBasePane* a)
    {
        // Returns the masked bit (4 here, 8 in HasBorderFlag) rather than 1, so callers must test
        // it as nonzero.
        return *(int*) ((long) a + 148L) & 4;
    }

    internal static unsafe int HasBorderFlag(CBasePane* a)
    {
        return *(int*) ((long) a + 148L) & 8;
    }
    internal static unsafe uint GetExtendedStyle(CBasePane* a)
    {
        return (uint) (*(int*) ((long) a + 148L));
    }

    internal static unsafe uint GetPaneStyle(CBasePane* a)
    {
        return (uint) (*(int*) ((long) a + 144L));
    }

    internal static unsafe HICON__* GetPaneIcon(CBasePane* a, int bBigIcon)
    {
        // Message 127 asks the window for its icon, with bBigIcon as wParam.
        return (HICON__*) SendMessageW((HWND__*) *(int*) ((long) a + 32L), 127U, (uint) bBigIcon, 0);
    }

    internal static unsafe void SetPaneState(CBasePane* a, int bState)
    {
        *(int*) ((long) a + 124L) = bState;
    }
    internal static unsafe int GetPaneState(CBasePane* a)
    {
        return *(int*) ((long) a + 124L);
    }

    internal static unsafe int GetPaneMode(CBasePane* a)
    {
        return *(int*) ((long) a + 120L);
    }

    internal static unsafe CDockSite* GetDockSite(CBasePane* a)
    {
        return (CDockSite*) *(int*) ((long) a + 172L);
    }

    internal static unsafe int CanAutoHide(CDockablePane* a)
    {
        return 1;
    }
    internal static unsafe uint GetAlignment(CBasePane* a)
    {
        return (uint) (*(int*) ((long) a + 140L));
    }

    internal static unsafe int CanFloatPane(CDockablePane* a)
    {
        return 1;
    }

    internal static unsafe int SetComboItemData(CComboBox* a, int nIndex, uint dwItemData)
    {
        // Message 337 sets a combo item's data, the value the fill-type and texture methods read
        // back with 336.
        return SendMessageW((HWND__*) *(int*) ((long) a + 32L), 337U, (uint) nIndex, (int) dwItemData);
    }

    internal static unsafe void OnGalleryIconSize(CGalleryIcon* a, tagSIZE* b)
    {
    }

    internal static unsafe void OnGalleryWindowReset(CTPGalleryWindow* a)
    {
    }
    internal static unsafe _BITMAPHANDLE* GetBitmapHandle(LockedLTB* a)
    {
        return (_BITMAPHANDLE*) ((long) a + 52L);
    }

    internal static unsafe int GetIconWidth(CColourIcon* a, int dragging)
    {
        return *(int*) ((long) a + 16L);
    }

    internal static unsafe int GetIconHeight(CColourIcon* a, int dragging)
    {
        return *(int*) ((long) a + 20L);
    }

    internal static unsafe CRuntimeClass* GetSwatchRuntimeClass()
    {
        return GetSwatchThisClass();
    }

    internal static unsafe void SetColourTable(CColourSwatchWnd* a, CColourTable* pTable)
    {
        *(int*) ((long) a + 388L) = (int) pTable;
        RebuildSwatches(a);
    }

    internal static unsafe int FindColourIndex(CColourSwatchWnd* a, AtlNativeValue* name)
    {
        return FindColourInTable((CColourTable*) *(int*) ((long) a + 388L), name);
    }
    internal static unsafe int FindColourIndexWithValue(CColourSwatchWnd* a, AtlNativeValue* name, uint color)
    {
        return FindColourInTable((CColourTable*) *(int*) ((long) a + 388L), name, color);
    }

    internal static unsafe void AddColourIcon(CColourSwatchWnd* a, CRefColour* col)
    {
        CColourIcon* cColourIcon = (CColourIcon*) @new((uint) 24);
        try
        {
            // The icon takes the swatch window's size at +176 and the colour's name at +4; if the
            // constructor throws, the block is freed and the exception goes on.
            cColourIcon = cColourIcon == null ? null : ConstructColourIcon(cColourIcon, col, (CSize*) ((long) a + 176L), (AtlNativeValue*) ((long) col + 4L));
        }
        catch
        {
            FreeMemoryBlock(cColourIcon);
            throw;
        }
        AddGalleryIcon((CTPGalleryWindow*) a, (CGalleryIcon*) cColourIcon, 1);
    }

    internal static unsafe void ResetSelection(CColourSwatchWnd* a)
    {
        *(int*) ((long) a + 224L) = 0;
    }

    internal static unsafe void SerializeOsData(ArchiveObject* a, CArchive* ar)
    {
    }

    internal static unsafe void ClearAndReset(CustomClrList* a)
    {
        // Removes entries starting at index 0 with the count held at +8, which empties the list.
        RemoveEntries((EntryArray*)a, 0, *(int*) ((long) a + 8L));
    }

    internal static unsafe void SerializeStorage(CustomClrList* a, CArchive* ar)
    {
    }

    internal static unsafe void* DestroyCustomEntry(CCustomClrEntry* a, uint b)
    {
        DestroyString((AtlNativeValue*) a);
        // Bit 0 of b decides whether the entry's memory is also freed; either way the string is
        // destroyed and the pointer returned.
        if ((b & 1U) != 0U)
        {
            delete((void*) a);
        }
        return (void*) a;
    }

    internal static unsafe void ReleaseCustomEntry(CCustomClrEntry* a)
    {
        DestroyString((AtlNativeValue*) a);
    }

    internal static unsafe CLtGeneral* GetScrollLayout(CKScrollView* a)
    {
        return (CLtGeneral*) ((long) a + 232L);
    }

    internal static unsafe void OnTileUpdate(CTile* a)
    {
    }
    internal static ushort AddDeg100(ushort a, ushort b)
    {
        int num;
        // Adds two angles in hundredths of a degree and wraps at 36000. With a = 35000 and b =
        // 2000, a is at least 34000, so the result is 37000 - 36000 = 1000.
        if (a >= (uint) (36000 - b))
        {
            num = b + a - 36000;
        }
        else
        {
            num = a + b;
        }
        return (ushort) num;
    }

    internal static int SinDeg100(ushort d100, int v)
    {
        // MulDiv computes the table value times v divided by 32767 with a 64-bit intermediate and
        // rounding.
        return MulDiv(SinDeg100s(d100), v, 32767);
    }

    internal static int CosDeg100(ushort d100, int v)
    {
        int num;
        // Cosine is read as sine shifted by 9000, wrapping past 36000: 30000 gives 3000, 1000
        // gives 10000.
        if (d100 >= 27000U)
        {
            num = d100 - 27000;
        }
        else
        {
            num = d100 + 9000;
        }
        return MulDiv(SinDeg100s((ushort) num), v, 32767);
    }

    internal static unsafe CDrawTile* GetDrawTile(CDrawPlusView* a)
    {
        return (CDrawTile*) *(int*) ((long) a + 448L);
    }
    internal static unsafe CSnapGrid* GetSnapGrid(CDrawPlusView* a)
    {
        return (CSnapGrid*) *(int*) ((long) a + 524L);
    }
    internal static unsafe CSnapGridSlice* GetSnapGridSlice(CSnapGrid* a, int isVert)
    {
        long num;
        // The vertical slice is embedded at +24 and the horizontal one at +8; the addresses are
        // returned, not pointers stored there.
        if (isVert != 0)
        {
            num = (long) a + 24L;
        }
        else
        {
            num = (long) a + 8L;
        }
        return (CSnapGridSlice*) num;
    }

    internal static unsafe CGuides* GetSpreadGuides(CSpread* a, int isVert)
    {
        int num;
        if (isVert != 0)
        {
            num = *(int*) ((long) a + 44L);
        }
        else
        {
            num = *(int*) ((long) a + 40L);
        }
        return (CGuides*) num;
    }

    internal static unsafe CGuides* GetPageGuides(CPage* a, int isVert)
    {
        int num;
        if (isVert != 0)
        {
            num = *(int*) ((long) a + 8L);
        }
        else
        {
            num = *(int*) ((long) a + 4L);
        }
        return (CGuides*) num;
    }
    internal static unsafe int GetPageLeft(CPage* a)
    {
        return *(int*) ((long) a + 28L);
    }
    internal static unsafe int GetPageTop(CPage* a)
    {
        return *(int*) ((long) a + 36L);
    }
    internal static int AbsMin(int a, int b)
    {
        int result;
        // Returns whichever argument is nearer zero, with its sign. On a tie b wins, so a = -3 and
        // b = 3 gives 3.
        if (Math.Abs(a) < Math.Abs(b))
        {
            result = a;
        }
        else
        {
            result = b;
        }
        return result;
    }

    internal static unsafe void ResetConstraint(CConstrainMan* a)
    {
        *(int*) ((long) a + 52L) = 0;
    }
    internal static unsafe void ConstrainPointToAxis(CConstrainMan* a, CPoint* p, uint flags)
    {
        // Without flag bit 4 the stored axis at +52 is reset to 0 and the point is left alone.
        if ((flags & 4U) == 0U)
        {
            *(int*) ((long) a + 52L) = 0;
        }
        else
        {
            int num1 = *(int*) ((long) a + 20L);
            int num2 = *(int*) ((long) a + 16L);
            int num;
            // The anchor is x at +16 and y at +20. If the horizontal distance is at least the
            // vertical one, y is locked, else x; a tie locks y. Anchor (10, 10) with point (50,
            // 15) gives axis 2 and point (50, 10).
            if (Math.Abs(*(int*) p - num2) >= Math.Abs(*(int*) ((long) p + 4L) - num1))
            {
                num = 2;
            }
            else
            {
                num = 1;
            }
            *(int*) ((long) a + 52L) = num;
            if ((num & 1) != 0)
            {
                *(int*) p = num2;
            }
            else
            {
                *(int*) ((long) p + 4L) = num1;
            }
        }
    }

    internal static unsafe int* GetElementAddress(ArrowHead* a, int i)
    {
        // The element array pointer is at +4 and elements are 4 bytes; i is not range-checked
        // here, so the caller must keep it inside the array.
        return (int*) (i * 4 + *(int*) ((long) a + 4L));
    }

    internal static unsafe void ThrowRecordsetException(CRecordset* a, short nRetCode, void* hstmt)
    {
        void* hstmt2;
        // A null statement handle falls back to the recordset's own handle at +4; the database
        // pointer comes from +8.
        if (hstmt == null)
        {
            hstmt2 = (void*)(*(int*) ((long) a + 4L));
        }
        else
        {
            hstmt2 = hstmt;
        }
        AfxThrowDBException(nRetCode, (CDatabase*) *(int*) ((long) a + 8L), hstmt2);
    }

    internal static unsafe uint GetLayoutDataCount(cpw_xmlLayoutDataSource* a)
    {
        // Data is loaded on first use when the byte at +24 is 0, so the count is never taken from
        // an unloaded source.
        if (0 == *(sbyte*) ((long) a + 24L))
        {
            LoadLayoutData(a);
        }
        // Count is (last - first) / 4 for the vector at +8; a 40-byte span gives 10.
        return (uint) ((*(int*) ((long) a + 8L + 4L) - *(int*) ((long) a + 8L)) / 4L);
    }
}
