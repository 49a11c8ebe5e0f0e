internal partial class Module1
{
    /// Return type: void
    internal static unsafe void SetCategoryPath(cpw_BrowseFavoritesPage* page, ATL.AtlNativeValue* strCategoryPath)
    {
        // The page is not read or changed here: the int stored at offset 1200 is passed to aedk
        // together with the caller's path.
        aedk(*(int*)((byte*)page + 1200), strCategoryPath);
    }

    /// Return type: void
    internal static unsafe void SetZoomLevel(cpw_BrowseFavoritesPage* page, int iZoom)
    {
        *(int*)((byte*)page + 712) = iZoom;
        // The zoom is stored at offset 712 before the window check and is not clamped, unlike
        // SetTemplatesZoomLevel. IsWindow guards the handle at offset 628, so the send is skipped
        // when that window does not exist.
        if ((IsWindow(*(int*)((byte*)page + 628)) != 0))
        {
            SendMessageW(*(int*)((byte*)page + 628), 1029, 1, iZoom);
        }
        cpw_TemplateThumbnailViewPanel* thumbnailPanel = *(cpw_TemplateThumbnailViewPanel**)((byte*)page + 1204);
        if ((thumbnailPanel != null))
        {
            // The integer zoom is scaled by 1000 into a float factor. For example, 500 becomes
            // 0.5f and 1000 becomes 1.0f. Because nothing clamps it, 1500 would reach the panel as
            // 1.5f.
            SetThumbnailZoom(thumbnailPanel, ((float)((((float)iZoom)) / 1000.0)));
        }
    }

    /// Return type: int
    internal static unsafe int GetZoomLevel(cpw_BrowseFavoritesPage* page)
    {
        // Returns the raw value last stored by SetZoomLevel, with no scaling or clamping.
        return *(int*)((byte*)page + 712);
    }

    /// Return type: int
    internal static unsafe int GetSelectedItemIndex(cpw_BrowseFavoritesPage* page)
    {
        // The result stays -1 when the style at offset 1360 is neither 0 nor 1, or when the
        // matching panel pointer is null. Callers clamp negatives to 0.
        int index = -1;
        int style = *(int*)((byte*)page + 1360);
        if ((style != 0))
        {
            if ((style == 1))
            {
                // Style 1 reads the spread panel pointer at offset 1376 and asks it for its
                // current preview index.
                cpw_TemplateSpreadViewPanel* spreadPanel = *(cpw_TemplateSpreadViewPanel**)((byte*)page + 1376);
                if ((spreadPanel != null))
                {
                    index = GetCurrentPreviewIndex(spreadPanel);
                }
            }
        }
        else
        {
            // Style 0 reads the thumbnail panel pointer at offset 1372. The value reported for
            // this style is whatever GetThumbnailCount returns.
            cpw_TemplateThumbnailViewPanel* thumbnailPanel = *(cpw_TemplateThumbnailViewPanel**)((byte*)page + 1372);
            if ((thumbnailPanel != null))
            {
                index = GetThumbnailCount(thumbnailPanel);
            }
        }
        return index;
    }

    /// Return type: void
    internal static unsafe void ForwardMessageToParent(cpw_BrowseFavoritesPage* page)
    {
        // Offset 32 holds the page's window handle. Its parent handle is passed through amiz to
        // get the CWnd used below.
        CWnd* parent = amiz(GetParent(*(int*)((byte*)page + 32)));
        // Both the message from amsm and the parent must be non-null before anything is sent.
        tagMSG* message = amsm();
        if (((message != null) && (parent != null)))
        {
            // Offsets 4, 8 and 12 of the 32-bit MSG layout are the message id, wParam and lParam.
            // SendMessageW is synchronous, so the parent handles the message before this returns.
            SendMessageW(*(int*)((byte*)parent + 32), (uint)(*(int*)((byte*)message + 4)), (uint)(*(int*)((byte*)message + 8)), *(int*)((byte*)message + 12));
        }
    }

    /// Return type: void
    internal static unsafe void ConfirmClearFavorites(cpw_BrowseFavoritesPage* page)
    {
        // The && short-circuits. If the message box returns anything other than 1, aeff is never
        // called. The clear also needs a nonzero int at offset 12 of the object aeff returns.
        if (((AfxMessageBox(12871, 1, uint.MaxValue) == 1) && (*(int*)((byte*)aeff() + 12) != 0)))
        {
            // aeff is called again here instead of reusing the first result.
            ClearFavoritesList(aeff());
            // This passes the same int at offset 1368 that ActivatePage hands to aedl.
            aedl(*(int*)((byte*)page + 1368));
            *((sbyte*)page + 1364) = 1;
            // The flag at offset 1364 is set first, so a later SetPreviewStyle call will reset or
            // release the new style's panel list. The current style is then re-activated so its
            // panel is rebuilt now.
            ActivatePreviewStyle(page, ((cpw_IBrowsePage.PREVIEW_STYLE)(*(int*)((byte*)page + 1360))));
            // The log call runs only on the confirmed path, after the list and panels are updated.
            UE_Log((UserExpEventType)11, (UE_Event)4, 0);
        }
    }

    /// Return type: void
    internal static unsafe void RefreshPreviewStyle(cpw_BrowseFavoritesPage* page)
    {
        // adwq runs before adwh here. ActivatePage calls the same pair in the other order.
        adwq(page);
        adwh(page, ((cpw_IBrowsePage.PREVIEW_STYLE)(*(int*)((byte*)page + 1360))));
    }

    /// Return type: void
    internal static unsafe void SetPreviewStyle(cpw_BrowseFavoritesPage* page, cpw_IBrowsePage.PREVIEW_STYLE style)
    {
        // Calling with the style already stored at offset 1360 does nothing, so the selection is
        // not reset.
        if (((((int)style) != *(int*)((byte*)page + 1360))))
        {
            int selectedIndex;
            // The index must be read before offset 1360 is overwritten, because
            // GetSelectedItemIndex picks its panel by the stored style. A -1 result becomes 0. For
            // example, switching 0→1 with a thumbnail result of -1 passes 0 to adwa.
            if ((0 > GetSelectedItemIndex(page)))
            {
                selectedIndex = 0;
            }
            else
            {
                selectedIndex = GetSelectedItemIndex(page);
            }
            *(int*)((byte*)page + 1360) = ((int)style);
            // Offset 1364 is the flag set by ConfirmClearFavorites. When it is set, the new
            // style's panel is reset (spread, passing false) or released (thumbnail), and the flag
            // is then cleared so this runs once.
            if ((*((sbyte*)page + 1364) != 0))
            {
                if ((style == ((cpw_IBrowsePage.PREVIEW_STYLE)1)))
                {
                    ResetPreviewList(*(cpw_TemplateSpreadViewPanel**)((byte*)page + 1376), false);
                }
                else
                {
                    ReleaseThumbnailList(*(cpw_TemplateThumbnailViewPanel**)((byte*)page + 1372));
                }
                *((sbyte*)page + 1364) = 0;
            }
            // adwa receives the index saved under the old style, and adwh then runs with the new
            // style.
            adwa(page, selectedIndex);
            adwh(page, style);
        }
    }

    /// Return type: void
    internal static unsafe void ActivatePreviewStyle(cpw_BrowseFavoritesPage* page, cpw_IBrowsePage.PREVIEW_STYLE style)
    {
        // Style 1 resets the spread panel at offset 1376 with true, and style 0 releases the
        // thumbnail panel at offset 1372. Any other style, or a null panel, does nothing.
        if ((((int)style) != 0))
        {
            if ((style == ((cpw_IBrowsePage.PREVIEW_STYLE)1)))
            {
                cpw_TemplateSpreadViewPanel* spreadPanel = *(cpw_TemplateSpreadViewPanel**)((byte*)page + 1376);
                if ((spreadPanel != null))
                {
                    ResetPreviewList(spreadPanel, true);
                }
            }
        }
        else
        {
            cpw_TemplateThumbnailViewPanel* thumbnailPanel = *(cpw_TemplateThumbnailViewPanel**)((byte*)page + 1372);
            if ((thumbnailPanel != null))
            {
                ReleaseThumbnailList(thumbnailPanel);
            }
        }
    }

    /// Return type: void
    internal static unsafe void ShowPreviewControls(cpw_BrowseFavoritesPage* page, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bShow)
    {
        CWnd* firstControl;
        CWnd* secondControl;
        CWnd* thirdControl;
        // The controls at offsets 288, 404 and 584 are the ones ExchangeControlData binds to IDs
        // 4040, 16014 and 16015. All three get amge before any of them gets amft, using 5 and 1
        // when showing and 0 and 0 when hiding.
        if (bShow)
        {
            firstControl = (CWnd*)((byte*)page + 288);
            amge(firstControl, 5);
            secondControl = (CWnd*)((byte*)page + 404);
            amge(secondControl, 5);
            thirdControl = (CWnd*)((byte*)page + 584);
            amge(thirdControl, 5);
            amft(firstControl, 1);
            amft(secondControl, 1);
            amft(thirdControl, 1);
        }
        else
        {
            firstControl = (CWnd*)((byte*)page + 288);
            amge(firstControl, 0);
            secondControl = (CWnd*)((byte*)page + 404);
            amge(secondControl, 0);
            thirdControl = (CWnd*)((byte*)page + 584);
            amge(thirdControl, 0);
            amft(firstControl, 0);
            amft(secondControl, 0);
            amft(thirdControl, 0);
        }
    }

    /// Return type: void
    internal static unsafe void ExchangeControlData(cpw_BrowseFavoritesPage* page, CDataExchange* pDX)
    {
        // DDX_Control attaches each dialog control ID to the CWnd member embedded at the given
        // page offset. The controls at 404 and 584 are the pair whose selection byte the
        // UpdatePanels methods toggle.
        DDX_Control(pDX, 4071, (CWnd*)((byte*)page + 764));
        DDX_Control(pDX, 4040, (CWnd*)((byte*)page + 288));
        DDX_Control(pDX, 16014, (CWnd*)((byte*)page + 404));
        DDX_Control(pDX, 16015, (CWnd*)((byte*)page + 584));
        DDX_Control(pDX, 4041, (CWnd*)((byte*)page + 884));
        DDX_Control(pDX, 4038, (CWnd*)((byte*)page + 1000));
        DDX_Control(pDX, 4039, (CWnd*)((byte*)page + 1180));
    }

    /// Return type: HBRUSH
    internal static unsafe HBRUSH__* HandleCtlColor(cpw_BrowseFavoritesPage* page, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        // The base brush is always computed first. If a resize helper pointer is stored at offset
        // 1380, its brush replaces the base one.
        HBRUSH__* brush = anbm(((CPropertyPage*)page), pDC, pWnd, nCtlColor);
        cui_Resize* resize = *(cui_Resize**)((byte*)page + 1380);
        if ((resize != null))
        {
            brush = GetResizeCtlColorBrush(resize, pDC, pWnd, ((int)nCtlColor));
        }
        return brush;
    }

    /// Return type: int
    internal static unsafe int ActivatePage(cpw_BrowseFavoritesPage* page)
    {
        // The result of amnr is kept and returned unchanged, whatever the refresh steps below do.
        int result = amnr(((CPropertyPage*)page));
        // The current style is applied with adwh, and the int at offset 1368 is passed to aedl, as
        // in ConfirmClearFavorites.
        adwh(page, ((cpw_IBrowsePage.PREVIEW_STYLE)(*(int*)((byte*)page + 1360))));
        aedl(*(int*)((byte*)page + 1368));
        int selectedIndex;
        int style = *(int*)((byte*)page + 1360);
        // This repeats ActivatePreviewStyle inline: style 1 resets the spread panel with true,
        // style 0 releases the thumbnail list, and null panels are skipped.
        if ((style != 0))
        {
            if ((style == 1))
            {
                cpw_TemplateSpreadViewPanel* spreadPanel = *(cpw_TemplateSpreadViewPanel**)((byte*)page + 1376);
                if ((spreadPanel != null))
                {
                    ResetPreviewList(spreadPanel, true);
                }
            }
        }
        else
        {
            cpw_TemplateThumbnailViewPanel* thumbnailPanel = *(cpw_TemplateThumbnailViewPanel**)((byte*)page + 1372);
            if ((thumbnailPanel != null))
            {
                ReleaseThumbnailList(thumbnailPanel);
            }
        }
        // The index is read after the panel refresh and clamped from -1 to 0. It is then passed to
        // adwa, followed by adwq.
        if ((0 > GetSelectedItemIndex(page)))
        {
            selectedIndex = 0;
        }
        else
        {
            selectedIndex = GetSelectedItemIndex(page);
        }
        adwa(page, selectedIndex);
        adwq(page);
        return result;
    }

    /// Return type: void
    internal static unsafe void ResizePage(cpw_BrowseFavoritesPage* page, uint nType, int cx, int cy)
    {
        // Offset 1380 is the same field HandleCtlColor reads as a cui_Resize pointer; here it is
        // read as an int. Zero means no helper exists, so only amfk runs.
        amfk(((CWnd*)page));
        int resize = *(int*)((byte*)page + 1380);
        if ((resize != 0))
        {
            aend(resize, cx, cy);
        }
    }

    /// Return type: void
    internal static unsafe void UpdatePanelsForPrimaryPreview(cpw_BrowseFavoritesPage* page)
    {
        cpw_TemplateSpreadViewPanel.PREVIEW_PANEL panel;
        byte isSelected;
        // Offset 1376 is the spread panel. When it is null, neither the panel nor the buttons are
        // touched.
        cpw_TemplateSpreadViewPanel* spreadPanel = *(cpw_TemplateSpreadViewPanel**)((byte*)page + 1376);
        if ((spreadPanel != null))
        {
            SetPreviewPanel(spreadPanel, ((cpw_TemplateSpreadViewPanel.PREVIEW_PANEL)0));
            // The panel is read back after setting it, instead of assuming 0. The flags below
            // therefore follow whatever the spread panel actually reports.
            panel = GetPreviewPanel(*(cpw_TemplateSpreadViewPanel**)((byte*)page + 1376));
            isSelected = (byte)((panel == ((cpw_TemplateSpreadViewPanel.PREVIEW_PANEL)0)) ? 1 : 0);
            // Byte 157 inside each embedded control holds its selected state. A control is
            // invalidated through its handle at +32 only when the byte changes. For example, if
            // the panel reads back as 0, control 404 gets 1 and control 584 gets 0.
            if ((*((byte*)page + 404 + 157) != isSelected))
            {
                *((byte*)page + 404 + 157) = isSelected;
                InvalidateRect(*(int*)((byte*)page + 404 + 32), 0, 1);
            }
            isSelected = (byte)((panel == ((cpw_TemplateSpreadViewPanel.PREVIEW_PANEL)1)) ? 1 : 0);
            if ((*((byte*)page + 584 + 157) != isSelected))
            {
                *((byte*)page + 584 + 157) = isSelected;
                InvalidateRect(*(int*)((byte*)page + 584 + 32), 0, 1);
            }
        }
    }

    /// Return type: void
    internal static unsafe void UpdatePanelsForSecondaryPreview(cpw_BrowseFavoritesPage* page)
    {
        cpw_TemplateSpreadViewPanel.PREVIEW_PANEL panel;
        byte isSelected;
        // This is identical to UpdatePanelsForPrimaryPreview except that it requests panel 1. The
        // two controls are updated from the panel value read back.
        cpw_TemplateSpreadViewPanel* spreadPanel = *(cpw_TemplateSpreadViewPanel**)((byte*)page + 1376);
        if ((spreadPanel != null))
        {
            SetPreviewPanel(spreadPanel, ((cpw_TemplateSpreadViewPanel.PREVIEW_PANEL)1));
            panel = GetPreviewPanel(*(cpw_TemplateSpreadViewPanel**)((byte*)page + 1376));
            isSelected = (byte)((panel == ((cpw_TemplateSpreadViewPanel.PREVIEW_PANEL)0)) ? 1 : 0);
            if ((*((byte*)page + 404 + 157) != isSelected))
            {
                *((byte*)page + 404 + 157) = isSelected;
                InvalidateRect(*(int*)((byte*)page + 404 + 32), 0, 1);
            }
            isSelected = (byte)((panel == ((cpw_TemplateSpreadViewPanel.PREVIEW_PANEL)1)) ? 1 : 0);
            if ((*((byte*)page + 584 + 157) != isSelected))
            {
                *((byte*)page + 584 + 157) = isSelected;
                InvalidateRect(*(int*)((byte*)page + 584 + 32), 0, 1);
            }
        }
    }

    /// Return type: CRuntimeClass*
    internal static unsafe CRuntimeClass* GetFavoritesPageRuntimeClass()
    {
        // This calls the same amnu that GetTemplatesPageRuntimeClass calls.
        return amnu();
    }

    /// Return type: AFX_MSGMAP*
    internal static unsafe AFX_MSGMAP* GetPageMessageMap(cpw_BrowsePage* page)
    {
        // The page argument is not used; the result comes from adwz alone.
        return adwz();
    }

    /// Return type: void
    internal static unsafe void ResizeBrowsePage(cpw_BrowsePage* page, uint nType, int cx, int cy)
    {
        amfk(((CWnd*)page));
        // Offset 172 holds the sheet's address as an int and is cast to a pointer.
        int sheetAddress = *(int*)((byte*)page + 172);
        cpw_BrowseSheet* sheet = ((cpw_BrowseSheet*)(sheetAddress));
        // The sheet is resized only when the pointer is non-null and its window handle at offset
        // 32 is nonzero. The new cx and cy go to amfa with zeros and 22.
        if (((sheet != null) && (*(int*)((byte*)sheet + 32) != 0)))
        {
            amfa(sheetAddress, 0, 0, 0, cx, cy, 22);
        }
    }

    /// Return type: void
    internal static unsafe void ForwardBrowsePageMessage(cpw_BrowsePage* page)
    {
        // Same forwarding as ForwardMessageToParent: the current MSG's id, wParam and lParam go
        // synchronously to the parent, and nothing is sent if either is null.
        CWnd* parent = amiz(GetParent(*(int*)((byte*)page + 32)));
        tagMSG* message = amsm();
        if (((message != null) && (parent != null)))
        {
            SendMessageW(*(int*)((byte*)parent + 32), (uint)(*(int*)((byte*)message + 4)), (uint)(*(int*)((byte*)message + 8)), *(int*)((byte*)message + 12));
        }
    }

    /// Return type: CRuntimeClass*
    internal static unsafe CRuntimeClass* GetBrowsePageRuntimeClass()
    {
        return andf();
    }

    /// Return type: AFX_MSGMAP*
    internal static unsafe AFX_MSGMAP* GetBrowseSheetMessageMap(cpw_BrowseSheet* sheet)
    {
        return adxw();
    }

    /// Return type: void
    internal static unsafe void ResizeBrowseSheet(cpw_BrowseSheet* sheet, uint nType, int cx, int cy)
    {
        // This delegates to aeoa, with the sheet cast to its cui_ResizablePropertySheet base.
        aeoa(((cui_ResizablePropertySheet*)sheet), nType, cx, cy);
    }

    /// Return type: void
    internal static unsafe void ForwardBrowseSheetMessage(cpw_BrowseSheet* sheet)
    {
        // Same parent-forwarding logic, using the sheet's own handle at offset 32.
        CWnd* parent = amiz(GetParent(*(int*)((byte*)sheet + 32)));
        tagMSG* message = amsm();
        if (((message != null) && (parent != null)))
        {
            SendMessageW(*(int*)((byte*)parent + 32), (uint)(*(int*)((byte*)message + 4)), (uint)(*(int*)((byte*)message + 8)), *(int*)((byte*)message + 12));
        }
    }

    /// Return type: CRuntimeClass*
    internal static unsafe CRuntimeClass* GetTemplatesPageRuntimeClass()
    {
        return amnu();
    }

    /// Return type: AFX_MSGMAP*
    internal static unsafe AFX_MSGMAP* GetTemplatesPageMessageMap(cpw_BrowseTemplatesPage* page)
    {
        // The page argument is not used; the result is adys().
        return adys();
    }

    /// Return type: void
    internal static unsafe void ExchangeTemplatesControlData(cpw_BrowseTemplatesPage* page, CDataExchange* pDX)
    {
        // This page's layout differs from the favorites page. IDs 4040, 16014 and 16015 sit at
        // offsets 408, 524 and 704 here instead of 288, 404 and 584.
        DDX_Control(pDX, 4011, (CWnd*)((byte*)page + 176));
        DDX_Control(pDX, 10433, (CWnd*)((byte*)page + 1180));
        DDX_Control(pDX, 4071, (CWnd*)((byte*)page + 1360));
        DDX_Control(pDX, 10434, (CWnd*)((byte*)page + 1476));
        DDX_Control(pDX, 4040, (CWnd*)((byte*)page + 408));
        DDX_Control(pDX, 16014, (CWnd*)((byte*)page + 524));
        DDX_Control(pDX, 16015, (CWnd*)((byte*)page + 704));
        DDX_Control(pDX, 4037, (CWnd*)((byte*)page + 1000));
        // DDX_Text exchanges the string at offset 1656 with control 14690, in the direction set by
        // pDX.
        DDX_Text(pDX, 14690, ((ATL.AtlNativeValue*)((byte*)page + 1656)));
    }

    /// Return type: int
    internal static unsafe int PreTranslateTemplatesMessage(cpw_BrowseTemplatesPage* page, tagMSG* pMsg)
    {
        // Only message id 512 gets extra handling. All other messages go straight to amoo.
        if ((*(int*)((byte*)pMsg + 4) == 512))
        {
            CWnd* target = null;
            // The MSG's window handle is at offset 0. It is compared with the handles at 208 and
            // 1392, which are +32 inside the controls embedded at 176 and 1360.
            uint hwnd = ((uint)(*(int*)pMsg));
            if ((((int)hwnd == *(int*)((byte*)page + 208))))
            {
                target = (CWnd*)((byte*)page + 176);
            }
            else if ((((int)hwnd == *(int*)((byte*)page + 1392))))
            {
                target = (CWnd*)((byte*)page + 1360);
            }
            // Nothing happens when the matching control already has focus.
            if (((target != null) && (target != amiz(GetFocus()))))
            {
                CWnd* activeWindow = amiz(GetActiveWindow());
                // amhv is called on the target when there is no active window, or when
                // IsChildWindowOf returns nonzero for the active window and the target.
                if (((activeWindow == null) || (IsChildWindowOf(activeWindow, target) != 0)))
                {
                    amhv(target);
                }
            }
        }
        // amoo receives every message and its result is returned, so this method never consumes a
        // message itself.
        return amoo(((CPropertyPage*)page), pMsg);
    }

    /// Return type: void
    internal static unsafe void RefreshSelectedCategory(cpw_BrowseTemplatesPage* page)
    {
        _TREEITEM* selectedItem;
        brw_BrowseCategory* category = null;
        // The tree control is at offset 176 and its handle at 208. If the window is gone or the
        // send returns a null item, category stays null and aegf is still called with null.
        if ((IsWindow(*(int*)((byte*)page + 208)) != 0))
        {
            selectedItem = (_TREEITEM*)SendMessageW(*(int*)((byte*)page + 208), 4362, 9, 0);
            if ((selectedItem != null))
            {
                category = amwi((CTreeCtrl*)((byte*)page + 176), selectedItem);
            }
        }
        aegf(*(int*)((byte*)page + 1676), category);
        *((sbyte*)page + 1664) = 1;
        int style = *(int*)((byte*)page + 1672);
        // Style 1 resets the spread panel at offset 1688 and style 0 releases the thumbnail panel
        // at offset 1684. Other styles, or null panels, are skipped.
        if ((style != 0))
        {
            if ((style == 1))
            {
                cpw_TemplateSpreadViewPanel* spreadPanel = *(cpw_TemplateSpreadViewPanel**)((byte*)page + 1688);
                if ((spreadPanel != null))
                {
                    ResetPreviewList(spreadPanel, true);
                }
            }
        }
        else
        {
            cpw_TemplateThumbnailViewPanel* thumbnailPanel = *(cpw_TemplateThumbnailViewPanel**)((byte*)page + 1684);
            if ((thumbnailPanel != null))
            {
                ReleaseThumbnailList(thumbnailPanel);
            }
        }
    }

    /// Return type: void
    internal static unsafe void StartRefreshTimer(cpw_BrowseTemplatesPage* page)
    {
        // A nonzero timer id at offset 1660 means a timer already exists, so repeated calls do not
        // start a second one. The timer uses id 1 and a 200 ms interval on the window handle at
        // byte 32.
        if ((*(int*)((byte*)page + 1660) == 0))
        {
            *(int*)((byte*)page + 1660) = ((int)SetTimer((*((int*)page + 8)), 1, 200, 0));
        }
    }

    /// Return type: void
    internal static unsafe void UpdateTemplatePanelsForPrimaryPreview(cpw_BrowseTemplatesPage* page)
    {
        cpw_TemplateSpreadViewPanel.PREVIEW_PANEL panel;
        byte isSelected;
        // This has the same logic as the favorites version, but with the spread panel at offset
        // 1688 and the controls at 524 and 704.
        cpw_TemplateSpreadViewPanel* spreadPanel = *(cpw_TemplateSpreadViewPanel**)((byte*)page + 1688);
        if ((spreadPanel != null))
        {
            SetPreviewPanel(spreadPanel, ((cpw_TemplateSpreadViewPanel.PREVIEW_PANEL)0));
            panel = GetPreviewPanel(*(cpw_TemplateSpreadViewPanel**)((byte*)page + 1688));
            isSelected = (byte)((panel == ((cpw_TemplateSpreadViewPanel.PREVIEW_PANEL)0)) ? 1 : 0);
            if ((*((byte*)page + 524 + 157) != isSelected))
            {
                *((byte*)page + 524 + 157) = isSelected;
                InvalidateRect(*(int*)((byte*)page + 524 + 32), 0, 1);
            }
            isSelected = (byte)((panel == ((cpw_TemplateSpreadViewPanel.PREVIEW_PANEL)1)) ? 1 : 0);
            if ((*((byte*)page + 704 + 157) != isSelected))
            {
                *((byte*)page + 704 + 157) = isSelected;
                InvalidateRect(*(int*)((byte*)page + 704 + 32), 0, 1);
            }
        }
    }

    /// Return type: void
    internal static unsafe void UpdateTemplatePanelsForSecondaryPreview(cpw_BrowseTemplatesPage* page)
    {
        cpw_TemplateSpreadViewPanel.PREVIEW_PANEL panel;
        byte isSelected;
        // This requests panel 1, then updates the controls at 524 and 704 from the panel value
        // read back.
        cpw_TemplateSpreadViewPanel* spreadPanel = *(cpw_TemplateSpreadViewPanel**)((byte*)page + 1688);
        if ((spreadPanel != null))
        {
            SetPreviewPanel(spreadPanel, ((cpw_TemplateSpreadViewPanel.PREVIEW_PANEL)1));
            panel = GetPreviewPanel(*(cpw_TemplateSpreadViewPanel**)((byte*)page + 1688));
            isSelected = (byte)((panel == ((cpw_TemplateSpreadViewPanel.PREVIEW_PANEL)0)) ? 1 : 0);
            if ((*((byte*)page + 524 + 157) != isSelected))
            {
                *((byte*)page + 524 + 157) = isSelected;
                InvalidateRect(*(int*)((byte*)page + 524 + 32), 0, 1);
            }
            isSelected = (byte)((panel == ((cpw_TemplateSpreadViewPanel.PREVIEW_PANEL)1)) ? 1 : 0);
            if ((*((byte*)page + 704 + 157) != isSelected))
            {
                *((byte*)page + 704 + 157) = isSelected;
                InvalidateRect(*(int*)((byte*)page + 704 + 32), 0, 1);
            }
        }
    }

    /// Return type: void
    internal static unsafe void SetTemplatesPreviewStyle(cpw_BrowseTemplatesPage* page, cpw_IBrowsePage.PREVIEW_STYLE style)
    {
        // Same flow as SetPreviewStyle: it does nothing if the style is unchanged, reads the index
        // through adzf before storing the new style, and clamps a negative index to 0. In the flag
        // branch the spread panel is reset with true, not false.
        if (((((int)style) != *(int*)((byte*)page + 1672))))
        {
            int selectedIndex;
            if ((0 > adzf(page)))
            {
                selectedIndex = 0;
            }
            else
            {
                selectedIndex = adzf(page);
            }
            *(int*)((byte*)page + 1672) = ((int)style);
            if ((*((sbyte*)page + 1664) != 0))
            {
                if ((style == ((cpw_IBrowsePage.PREVIEW_STYLE)1)))
                {
                    ResetPreviewList(*(cpw_TemplateSpreadViewPanel**)((byte*)page + 1688), true);
                }
                else
                {
                    ReleaseThumbnailList(*(cpw_TemplateThumbnailViewPanel**)((byte*)page + 1684));
                }
                *((sbyte*)page + 1664) = 0;
            }
            // adze receives the index saved under the old style, and adzq then applies the new
            // style.
            adze(page, selectedIndex);
            adzq(page, style);
        }
    }

    /// Return type: void
    internal static unsafe void ActivateTemplatesPreviewStyle(cpw_BrowseTemplatesPage* page, cpw_IBrowsePage.PREVIEW_STYLE style)
    {
        // Style 1 resets the spread panel at offset 1688 with true, and style 0 releases the
        // thumbnail panel at 1684. Other values or null panels do nothing.
        if ((((int)style) != 0))
        {
            if ((style == ((cpw_IBrowsePage.PREVIEW_STYLE)1)))
            {
                cpw_TemplateSpreadViewPanel* spreadPanel = *(cpw_TemplateSpreadViewPanel**)((byte*)page + 1688);
                if ((spreadPanel != null))
                {
                    ResetPreviewList(spreadPanel, true);
                }
            }
        }
        else
        {
            cpw_TemplateThumbnailViewPanel* thumbnailPanel = *(cpw_TemplateThumbnailViewPanel**)((byte*)page + 1684);
            if ((thumbnailPanel != null))
            {
                ReleaseThumbnailList(thumbnailPanel);
            }
        }
    }

    /// Return type: void
    internal static unsafe void ShowTemplatePreviewControls(cpw_BrowseTemplatesPage* page, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bShow)
    {
        CWnd* firstControl;
        CWnd* secondControl;
        CWnd* thirdControl;
        if (bShow)
        {
            // This uses the same show and hide sequence as ShowPreviewControls, with this page's
            // control offsets 408, 524 and 704.
            firstControl = (CWnd*)((byte*)page + 408);
            amge(firstControl, 5);
            secondControl = (CWnd*)((byte*)page + 524);
            amge(secondControl, 5);
            thirdControl = (CWnd*)((byte*)page + 704);
            amge(thirdControl, 5);
            amft(firstControl, 1);
            amft(secondControl, 1);
            amft(thirdControl, 1);
        }
        else
        {
            firstControl = (CWnd*)((byte*)page + 408);
            amge(firstControl, 0);
            secondControl = (CWnd*)((byte*)page + 524);
            amge(secondControl, 0);
            thirdControl = (CWnd*)((byte*)page + 704);
            amge(thirdControl, 0);
            amft(firstControl, 0);
            amft(secondControl, 0);
            amft(thirdControl, 0);
        }
    }

    /// Return type: HBRUSH
    internal static unsafe HBRUSH__* HandleTemplatesCtlColor(cpw_BrowseTemplatesPage* page, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        // If a resize helper is stored at offset 1692, its brush overrides the base brush from
        // anbm.
        HBRUSH__* brush = anbm(((CPropertyPage*)page), pDC, pWnd, nCtlColor);
        cui_Resize* resize = *(cui_Resize**)((byte*)page + 1692);
        if ((resize != null))
        {
            brush = GetResizeCtlColorBrush(resize, pDC, pWnd, ((int)nCtlColor));
        }
        return brush;
    }

    /// Return type: int
    internal static unsafe int ActivateTemplatesPage(cpw_BrowseTemplatesPage* page)
    {
        // Unlike ActivatePage, this does no panel refresh or index reselection. It only calls adzq
        // with the stored style, then adzp, and returns amnr's result.
        int result = amnr(((CPropertyPage*)page));
        adzq(page, ((cpw_IBrowsePage.PREVIEW_STYLE)(*(int*)((byte*)page + 1672))));
        adzp(page);
        return result;
    }

    /// Return type: void
    internal static unsafe void RefreshTemplatesPreviewLayout(cpw_BrowseTemplatesPage* page)
    {
        // The index from adzf goes straight to adze, so unlike SetTemplatesPreviewStyle a negative
        // value is not clamped to 0.
        int selectedIndex = adzf(page);
        adze(page, selectedIndex);
    }

    /// Return type: void
    internal static unsafe void ResizeTemplatesPage(cpw_BrowseTemplatesPage* page, uint nType, int cx, int cy)
    {
        amfk(((CWnd*)page));
        // The helper field at offset 1692 is read as an int. Zero skips aend.
        int resize = *(int*)((byte*)page + 1692);
        if ((resize != 0))
        {
            aend(resize, cx, cy);
        }
    }

    /// Return type: void
    internal static unsafe void ForwardTemplatesPageMessage(cpw_BrowseTemplatesPage* page)
    {
        // This forwards the current MSG to the parent window, like the other Forward methods.
        CWnd* parent = amiz(GetParent(*(int*)((byte*)page + 32)));
        tagMSG* message = amsm();
        if (((message != null) && (parent != null)))
        {
            SendMessageW(*(int*)((byte*)parent + 32), (uint)(*(int*)((byte*)message + 4)), (uint)(*(int*)((byte*)message + 8)), *(int*)((byte*)message + 12));
        }
    }

    /// Return type: void
    internal static unsafe void RefreshTemplatesPreview(cpw_BrowseTemplatesPage* page)
    {
        // The order is adzp then adzq, the reverse of ActivateTemplatesPage.
        adzp(page);
        adzq(page, ((cpw_IBrowsePage.PREVIEW_STYLE)(*(int*)((byte*)page + 1672))));
    }

    /// Return type: void
    internal static unsafe void SetTemplatesZoomLevel(cpw_BrowseTemplatesPage* page, int fZoom)
    {
        int zoom;
        // The input is clamped to 0..1000 before it is stored. For example, -5 becomes 0, 1200
        // becomes 1000 and 350 stays 350.
        if ((0 > fZoom))
        {
            zoom = 0;
        }
        else if ((1000 < fZoom))
        {
            zoom = 1000;
        }
        else
        {
            zoom = fZoom;
        }
        *(int*)((byte*)page + 1500) = zoom;
        if ((IsWindow(*(int*)((byte*)page + 1224)) != 0))
        {
            // The clamped value is sent only if the handle at offset 1224 is still a window.
            SendMessageW(*(int*)((byte*)page + 1224), 1029, 1, zoom);
        }
        cpw_TemplateThumbnailViewPanel* thumbnailPanel = *(cpw_TemplateThumbnailViewPanel**)((byte*)page + 1516);
        if ((thumbnailPanel != null))
        {
            // The clamped zoom is scaled into 0.0–1.0 for the thumbnail panel; 350 becomes 0.35f.
            SetThumbnailZoom(thumbnailPanel, ((float)((((float)zoom)) / 1000.0)));
        }
    }

    /// Return type: int
    internal static unsafe int GetTemplatesZoomLevel(cpw_BrowseTemplatesPage* page)
    {
        // Returns the value stored by SetTemplatesZoomLevel, which is always within 0..1000.
        return *(int*)((byte*)page + 1500);
    }

    /// Return type: void
    internal static unsafe void OnTreeSelectionChanged(cpw_BrowseTemplatesPage* page, tagNMHDR* pNMHDR, int* pResult)
    {
        *pResult = 0;
        // The notification result is set to 0 before the refresh, so it is already set even if the
        // refresh returns early.
        RefreshSelectedCategory(page);
    }

    /// Return type: void
    internal static unsafe void FreeContainerHead(std.ahn* container)
    {
        // Deletes the pointer held at offset 4 of the container, which is the head node. Other
        // nodes are not freed here.
        delete((void*)(*(int*)((byte*)container + 4)));
    }

    /// Return type: void
    internal static unsafe void FreeNode(std.ahp* allocator, std.ahq._Node* _Ptr, uint count)
    {
        // The allocator and count are ignored; one delete frees the node block whatever the count.
        delete(((void*)_Ptr));
    }

    /// Return type: char*
    internal static unsafe sbyte* GetNodeValueAddress(std.ahq._Node* _Pnode)
    {
        // The node layout is left link at 0, parent at 4, right at 8, and value from 12. Bytes 32
        // and 33 hold the two flags returned by this accessor and the next one.
        return ((sbyte*)_Pnode + 32);
    }

    /// Return type: char*
    internal static unsafe sbyte* GetNodeNilFlagAddress(std.ahq._Node* _Pnode)
    {
        return ((sbyte*)_Pnode + 33);
    }

    /// Return type: _Node**
    internal static unsafe std.ahq._Node** GetNodeLeftLink2(std.ahq._Node* _Pnode)
    {
        return ((std.ahq._Node**)_Pnode);
    }

    /// Return type: _Node**
    internal static unsafe std.ahq._Node** GetNodeParentLink2(std.ahq._Node* _Pnode)
    {
        return ((std.ahq._Node**)((byte*)_Pnode + 4));
    }

    /// Return type: _Node**
    internal static unsafe std.ahq._Node** GetNodeRightLink2(std.ahq._Node* _Pnode)
    {
        return ((std.ahq._Node**)((byte*)_Pnode + 8));
    }

    /// Return type: _Node**
    internal static unsafe std.ahq._Node** GetTreeHeadLink(std.ahl* tree)
    {
        // This reads the head node pointer at offset 4 of the tree and returns the address of that
        // head's parent link, which in this red-black layout links to the root.
        return (std.ahq._Node**)(*(int*)((byte*)tree + 4) + 4);
    }

    /// <summary>
    /// The value starts 12 bytes in, right after the three link pointers.
    /// </summary>
    internal static unsafe std.ahr* GetNodeValueStorage(std.ahq._Node* _Pnode)
    {
        return ((std.ahr*)((byte*)_Pnode + 12));
    }

    /// <summary>
    /// Returns its argument unchanged; it is used where a key extractor is expected.
    /// </summary>
    internal static unsafe std.ahr* IdentityValue(std.ahr* _Val)
    {
        return (_Val);
    }

    /// Return type: void
    internal static unsafe void DestroyValueAt(std.ahm* _Alval, std.ahr* _Pdest)
    {
        // The allocator argument is not used; aebc alone handles the destination.
        aebc(_Pdest);
    }

    /// Return type: LRESULT
    internal static unsafe int SendTreeItemCommand(CTreeCtrl* tree, _TREEITEM* hItem, uint nCode)
    {
        // The tree's window handle is at byte 32. nCode goes as wParam and the item handle as
        // lParam, and the send result is returned.
        return SendMessageW((*((int*)tree + 8)), 4363, nCode, ((int)hItem));
    }

    /// Return type: CRuntimeClass*
    internal static unsafe CRuntimeClass* GetChooseTemplateRuntimeClass()
    {
        return aenr();
    }

    /// Return type: AFX_MSGMAP*
    internal static unsafe AFX_MSGMAP* GetChooseTemplateMessageMap(cpw_ChooseTemplateWizard* wizard)
    {
        return aebk();
    }

    /// Return type: void
    internal static unsafe void ExchangeChooseTemplateControlData(cpw_ChooseTemplateWizard* wizard, CDataExchange* pDX)
    {
        // The wizard's controls are embedded deep in the object, from offset 19044 upward. The IDs
        // bound here, plus 12326, are the ones ResetResizeHelper anchors.
        DDX_Control(pDX, 9, (CWnd*)((byte*)wizard + 19044));
        DDX_Control(pDX, 12323, (CWnd*)((byte*)wizard + 19276));
        DDX_Control(pDX, 12324, (CWnd*)((byte*)wizard + 19392));
        DDX_Control(pDX, 12325, (CWnd*)((byte*)wizard + 19508));
        DDX_Control(pDX, 2, (CWnd*)((byte*)wizard + 19624));
    }

    /// Return type: void
    internal static unsafe void ResetChooseTemplateLayout(cpw_ChooseTemplateWizard* wizard)
    {
        // aebp runs before amfk.
        aebp(wizard);
        amfk(((CWnd*)wizard));
    }

    /// Return type: void
    internal static unsafe void HandleMinMaxInfo(cpw_ChooseTemplateWizard* wizard, tagMINMAXINFO* lpMMI)
    {
        // Min/max tracking is handled entirely by the resizable-sheet base.
        OnGetMinMaxInfo(((cui_ResizablePropertySheet*)wizard), lpMMI);
    }

    /// Return type: void
    internal static unsafe void AdvanceWizardScreen(cpw_ChooseTemplateWizard* wizard)
    {
        // When amoq returns 1 only amfk runs. Any other value moves the screen with action 1, as
        // ShowNextScreen does.
        if ((1 == amoq(((CPropertySheet*)wizard))))
        {
            amfk(((CWnd*)wizard));
        }
        else
        {
            aecn(wizard, ((cpw_ChooseTemplateWizard.SCREEN_ACTION)1));
        }
    }

    /// Return type: void
    internal static unsafe void RefreshWizardLayout(cpw_ChooseTemplateWizard* wizard)
    {
        amfk(((CWnd*)wizard));
    }

    /// Return type: void
    internal static unsafe void ShowNextScreen(cpw_ChooseTemplateWizard* wizard)
    {
        // Action 1 here matches the non-1 branch of AdvanceWizardScreen.
        aecn(wizard, ((cpw_ChooseTemplateWizard.SCREEN_ACTION)1));
    }

    /// Return type: void
    internal static unsafe void ShowFinishScreen(cpw_ChooseTemplateWizard* wizard)
    {
        // Action 2 is the only other action value used in these methods.
        aecn(wizard, ((cpw_ChooseTemplateWizard.SCREEN_ACTION)2));
    }

    /// Return type: void
    internal static unsafe void ResetResizeHelper(cpw_ChooseTemplateWizard* wizard)
    {
        cui_Resize* resize;
        // Allocates 164 raw bytes for a new helper. If @new returns null, resize becomes null and
        // no constructor runs.
        cui_Resize* newResize = ((cui_Resize*)@new(164));
        bool constructed = false;
        try
        {
            if ((newResize != null))
            {
                resize = aena(newResize, ((CWnd*)wizard), 0, uint.MaxValue);
            }
            else
            {
                resize = null;
            }
            // The flag is set only after aena returns. If aena throws, the finally block deletes
            // the raw allocation and the exception still propagates.
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(((void*)newResize));
            }
        }
        cui_Resize* oldResize = *(cui_Resize**)((byte*)wizard + 19748);
        // The old helper at offset 19748 is destroyed with aenb and freed only when it differs
        // from the new one and is non-null. This prevents freeing the helper that is about to be
        // stored.
        if ((resize != oldResize))
        {
            if ((oldResize != null))
            {
                aenb(oldResize);
                delete(((void*)oldResize));
            }
        }
        *(cui_Resize**)((byte*)wizard + 19748) = resize;
        // Each control ID is anchored on the newly stored helper. ID 9 gets 12, 12326 gets 14, and
        // the other four get 15.
        SetAnchorFromType(*(cui_Resize**)((byte*)wizard + 19748), 9, 12, 0);
        SetAnchorFromType(*(cui_Resize**)((byte*)wizard + 19748), 12323, 15, 0);
        SetAnchorFromType(*(cui_Resize**)((byte*)wizard + 19748), 12324, 15, 0);
        SetAnchorFromType(*(cui_Resize**)((byte*)wizard + 19748), 12325, 15, 0);
        SetAnchorFromType(*(cui_Resize**)((byte*)wizard + 19748), 2, 15, 0);
        SetAnchorFromType(*(cui_Resize**)((byte*)wizard + 19748), 12326, 14, 0);
    }

    /// Return type: void
    internal static unsafe void UnlockWindowUpdate(CWnd* window)
    {
        // The window argument is not used. Win32 LockWindowUpdate with a null handle releases the
        // current lock, whichever window holds it.
        LockWindowUpdate(0);
    }

    /// Return type: int
    internal static unsafe int LockWindowRedraw(CWnd* window)
    {
        // The window handle is at byte 32. The Win32 call returns zero if it fails, for example
        // while another window is already locked.
        return LockWindowUpdate(*((int*)window + 8));
    }

    /// Return type: CDC*
    internal static unsafe CDC* GetBufferDeviceContext(cpw_DisplayBuffer* buffer)
    {
        // The buffer layout is a CDC pointer at 0, a byte flag at 4, width at 8, height at 12 and
        // clear color at 16.
        return *(CDC**)buffer;
    }

    /// Return type: bool
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsBufferValid(cpw_DisplayBuffer* buffer)
    {
        // Validity is simply the byte at offset 4 being nonzero.
        return *((byte*)buffer + 4) != 0;
    }

    /// Return type: void
    internal static unsafe void SetBufferClearColor(cpw_DisplayBuffer* buffer, uint ClearColor)
    {
        *((int*)buffer + 4) = ((int)ClearColor);
    }

    /// Return type: void
    internal static unsafe void DrawBufferToDevice(cpw_DisplayBuffer* buffer, CDC* pDC, CRect* pDstRect, CRect* pSrcRect)
    {
        // Nothing is drawn if either the target DC or the buffer's own DC at offset 0 is null.
        if ((pDC != null))
        {
            int srcX, srcY, srcWidth, srcHeight;
            int dstX, dstY, dstWidth, dstHeight;
            HDC__* sourceHdc;
            CDC* bufferDc;
            CDC* sourceDc = *(CDC**)buffer;
            if ((sourceDc != null))
            {
                srcX = 0;
                srcY = 0;
                // CRect is stored as left, top, right, bottom, so width is right minus left. For
                // example, (10,20,60,70) gives a 50×50 source at (10,20). With no source rect, the
                // copy starts at 0,0 with the full buffer size.
                if ((pSrcRect != null))
                {
                    srcX = *(int*)pSrcRect;
                    srcY = *((int*)pSrcRect + 1);
                    srcWidth = *((int*)pSrcRect + 2) - srcX;
                    srcHeight = *((int*)pSrcRect + 3) - srcY;
                }
                else
                {
                    srcWidth = *((int*)buffer + 2);
                    srcHeight = *((int*)buffer + 3);
                }
                if ((pDstRect != null))
                {
                    dstX = *(int*)pDstRect;
                    dstY = *((int*)pDstRect + 1);
                    dstWidth = *((int*)pDstRect + 2) - dstX;
                    dstHeight = *((int*)pDstRect + 3) - dstY;
                }
                else
                {
                    // Without a destination rect, the destination position copies the source
                    // position but the size is the full buffer. So a 50×50 source rect into a
                    // 200×100 buffer stretches.
                    dstX = srcX;
                    dstY = srcY;
                    dstWidth = *((int*)buffer + 2);
                    dstHeight = *((int*)buffer + 3);
                }
                // A plain block copy is used only when both sizes match exactly. Otherwise the DC
                // goes through amqh with 4, then StretchBlt scales the image between raw HDCs.
                if ((((dstWidth == srcWidth) && (dstHeight == srcHeight))))
                {
                    CopyBitmapBlock(pDC, dstX, dstY, dstWidth, dstHeight, sourceDc, srcX, srcY, 13369376);
                }
                else
                {
                    amqh(pDC, 4);
                    bufferDc = *(CDC**)buffer;
                    if ((bufferDc == null))
                    {
                        sourceHdc = null;
                    }
                    else
                    {
                        sourceHdc = *(HDC__**)((byte*)bufferDc + 4);
                    }
                    // The target DC's HDC is read at int index 1 and the buffer DC's HDC at byte
                    // 4. The same raster value is passed in both branches.
                    StretchBlt((*((int*)pDC + 1)), dstX, dstY, dstWidth, dstHeight, sourceHdc, srcX, srcY, srcWidth, srcHeight, 13369376);
                }
            }
        }
    }

    /// <summary>
    /// Copies the node pointer at byte 8 of the database into the caller's iterator and returns it
    /// for chaining.
    /// </summary>
    internal static unsafe std.aha* GetFavoritesRootLink(cpw_FavoritesDb* database, std.aha* result)
    {
        *((int*)result + 0) = *((int*)database + 2);
        return result;
    }

    /// Return type: uint
    internal static unsafe uint GetFavoritesCount(cpw_FavoritesDataSource* dataSource)
    {
        // When the byte at offset 28 is zero, andg runs first on the data source.
        if ((*((byte*)dataSource + 28) == 0))
        {
            andg(dataSource);
        }
        // The count is (end at 16 − begin at 12) shifted right by 2, because each element is 4
        // bytes. For example, a begin/end gap of 16 bytes gives 4 items.
        return ((uint)(*(int*)((byte*)dataSource + 16) - *(int*)((byte*)dataSource + 12) >> 2));
    }

    /// Return type: void
    internal static unsafe void ClearFavoritesRange(std.ahy* items)
    {
        aeef(items);
    }

    /// Return type: const_iterator*
    internal static unsafe std.ahx* CopyBeginIterator(std.ahy* items, std.ahx* result)
    {
        *((int*)result + 0) = *((int*)items + 0);
        return result;
    }

    /// Return type: const_iterator*
    internal static unsafe std.ahx* CopyEndIterator(std.ahy* items, std.ahx* result)
    {
        *((int*)result + 0) = *((int*)items + 1);
        return result;
    }

    internal static unsafe ListItem* GetItemAtPosition(std.ahy* items, uint _Pos)
    {
        // Computes begin plus _Pos×4 with no bounds check. Position 3 gives begin+12.
        return (ListItem*)((int)(_Pos * 4) + *(int*)items);
    }

    internal static unsafe FAVORITE_ENTRY* GetFavoriteEntryAddress(std.aha* iterator)
    {
        // The entry lives 8 bytes into the node the iterator points at.
        return (FAVORITE_ENTRY*)(*(int*)iterator + 8);
    }

    /// Return type: bool
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsIteratorNotEqual(std.ahb* iterator, std.ahb* _Right)
    {
        // Iterators are equal only when they hold the same node pointer.
        return *(int*)iterator != *(int*)_Right;
    }

    internal static unsafe ListItem* AssignItemPointer(ListItem* item, brw_LaxItem* p)
    {
        *((int*)item + 0) = ((int)p);
        return item;
    }

    /// Return type: void
    internal static unsafe void FreeItemSlot(std.aia* allocator, ListItem* _Ptr, uint count)
    {
        // The allocator and count are ignored; one delete frees the whole slot block.
        delete(((void*)_Ptr));
    }

    /// Return type: bool
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareItemNames(ListItem* left, ListItem* right)
    {
        // Each item's name view is at offset 20. When amhe returns true for it, aeqz is called
        // with the item's fields at 16 and 24 before comparing. The right item is handled first.
        brw_LaxItem* rightItem = *(brw_LaxItem**)right;
        brw_LaxItem* rightName = (brw_LaxItem*)((byte*)rightItem + 20);
        if (amhe((ATL.AtlStringView*)rightName))
        {
            aeqz(rightItem, (ATL.AtlNativeValue*)((byte*)rightItem + 16), *(int*)((byte*)rightItem + 24));
        }
        brw_LaxItem* leftItem = *(brw_LaxItem**)left;
        brw_LaxItem* leftName = (brw_LaxItem*)((byte*)leftItem + 20);
        if (amhe((ATL.AtlStringView*)leftName))
        {
            aeqz(leftItem, (ATL.AtlNativeValue*)((byte*)leftItem + 16), *(int*)((byte*)leftItem + 24));
        }
        // _wcsicmp ignores case, so "alpha" sorts before "Beta". Names equal apart from case
        // compare false in both directions, which keeps this a strict weak ordering for sorting.
        return _wcsicmp(amfg((ATL.AtlStringView*)leftName), amfg((ATL.AtlStringView*)rightName)) < 0;
    }

    internal static unsafe ListItem* FindItemInRange(std.ahy* items, ListItem* _First, ListItem* _Last, ListItem* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag iteratorTag = default(std._Nonscalar_ptr_iterator_tag);
        // Offset 12 of the vector is passed as its allocator, along with a default iterator tag.
        return aees(_First, _Last, _Ptr, (std.aia*)((byte*)items + 12), 0, iteratorTag);
    }

    /// Return type: void
    internal static unsafe void ConstructItemAt(std.aia* _Alval, ListItem* _Pdest, ListItem* _Src)
    {
        // Construction is fully delegated to aeet with the allocator, destination and source.
        aeet(_Alval, _Pdest, _Src);
    }

    /// Return type: void
    internal static unsafe void ReleaseFavoriteEntry(FAVORITE_ENTRY* entry)
    {
        // The entry is passed to amfm as an AtlNativeValue, so only data starting at offset 0 is
        // involved.
        amfm(((ATL.AtlNativeValue*)entry));
    }
}
