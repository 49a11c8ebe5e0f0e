internal partial class Module1
{
	/// <summary>
	/// Passes the frame straight to the extended-frame handler, so position changes get the base
	/// behaviour with nothing added here.
	/// </summary>
	internal static unsafe void ForwardWindowPosChanged(CMainFrame* pThis, tagWINDOWPOS* lpwndpos)
	{
		FrameWndExOnWindowPosChanged((CFrameWndEx*)pThis, lpwndpos);
	}

	internal static unsafe void MainFrameIdleHook(CMainFrame* pThis)
	{
	}

	internal static unsafe void OnMainFrameNotify(CMainFrame* pThis, tagNMHDR* pnmh, int* pLResult)
	{
	}

	/// <summary>
	/// Each Show*StatusPane method calls OnPrintwizCreate with its own index from 0 to 4. Index 0
	/// always passes both ids as 0; indexes 1 and 3 choose their ids from a setting.
	/// </summary>
	internal static unsafe void ShowDefaultStatusPanes(CMainFrame* pThis)
	{
		OnPrintwizCreate(pThis, 0, 0u, 0u);
	}

	internal static unsafe void ShowLicensedStatusPane(CMainFrame* pThis)
	{
		uint idTip;
		uint idPrompt = 0u;
		idTip = 0u;
		// Both ids are set only when the preference check returns 0. Otherwise OnPrintwizCreate
		// gets index 1 with two zero ids.
		if (GetSpellingEnabled(GetPreferences()) == 0)
		{
			idTip = 46097u;
			idPrompt = 15502u;
		}
		OnPrintwizCreate(pThis, 1, idPrompt, idTip);
	}

	internal static unsafe void ShowSecondaryStatusPane(CMainFrame* pThis)
	{
		OnPrintwizCreate(pThis, 2, 0u, 0u);
	}

	internal static unsafe void ShowThirdStatusPane(CMainFrame* pThis)
	{
		uint idPrompt = 0u;
		// The prompt id is set only when GetSessionValueE returns 0. The tip id is always 0 here.
		if (GetSessionValueE() == 0)
		{
			idPrompt = 46066u;
		}
		OnPrintwizCreate(pThis, 3, idPrompt, 0u);
	}

	internal static unsafe void ShowFourthStatusPane(CMainFrame* pThis)
	{
		OnPrintwizCreate(pThis, 4, 0u, 0u);
	}

	internal static unsafe void ShareCurrentPageOnFacebook(CMainFrame* pThis)
	{
		// Reads the document pointer held 116 bytes into the active view object.
		CDrawPlusDoc* v0 = *(CDrawPlusDoc**)((byte*)GetActiveView((CFrameWnd*)pThis) + 116);
		// Allocate-then-construct pattern: v1 turns true once construction returns, so the finally
		// block frees the raw 4-byte block only when InitShareOnFacebook throws. If allocation
		// returns null, v3 stays null and ShowShareOnFacebook receives that null.
		ShareOnFacebook* v2 = (ShareOnFacebook*)@new(4u);
		ShareOnFacebook* v3 = null;
		bool v1 = false;
		try
		{
			if (v2 != null)
			{
				v3 = InitShareOnFacebook(v2, v0);
				v1 = true;
			}
			else
			{
				v3 = null;
				v1 = true;
			}
		}
		finally
		{
			if (!v1)
			{
				delete((void*)v2);
			}
		}
		ShowShareOnFacebook(v3);
	}

	internal static unsafe CRuntimeClass* GetFrameRuntimeClass()
	{
		return GetFrameWndExThisClass();
	}

	internal static unsafe AFX_MSGMAP* GetCustomizeDialogMessageMap(CCalroriaRibbonCustomizeDialog* pThis)
	{
		return GetCustomizeDialogThisMessageMap();
	}

	/// <summary>
	/// These three hooks return 1 and so permit every dock drag, pane drop and popup tracking
	/// request without looking at the arguments.
	/// </summary>
	internal static unsafe int AllowDockablePaneDrag(CFrameWndEx* pThis, CDockablePane* pBar)
	{
		return 1;
	}

	internal static unsafe int AllowPaneFrameDrop(CFrameWndEx* pThis, CPaneFrameWnd* pBar)
	{
		return 1;
	}

	internal static unsafe int AllowPopupMenuTracking(CFrameWndEx* pThis, CMFCPopupMenu* pMenuPane, CPane* pOwner)
	{
		return 1;
	}

	internal static unsafe void DrawPopupMenuBackground(CFrameWndEx* pThis, CDC* pDC, CMFCPopupMenu* pMenuPopup, CRect* rectPane)
	{
	}

	/// <summary>
	/// Both tooltip hooks return 0 and leave the info structures untouched.
	/// </summary>
	internal static unsafe int ProvideToolbarButtonTooltip(CFrameWndEx* pThis, CMFCToolBarButton* pButton, AtlNativeValue* info)
	{
		return 0;
	}

	internal static unsafe int FillToolbarTooltipInfo(CFrameWndEx* pThis, CMFCToolBarButton* pButton, tagTOOLINFOW* pTi)
	{
		return 0;
	}

	internal static unsafe int HandleToolbarMenuCommand(CFrameWndEx* pThis, CMFCPopupMenu* pMenuPane, uint uiToolbarID)
	{
		// The frame implementation object sits 292 bytes into the frame. The menu and toolbar id
		// go to it, and returning 1 reports the command as handled.
		ShowFrameCustomizeMenu((CFrameImpl*)((byte*)pThis + 292), pMenuPane, uiToolbarID);
		return 1;
	}

	internal static unsafe int LoadMenuFromResource(CMenu* pThis, uint nIDResource)
	{
		// Only the low 16 bits of the resource id are kept. That value both locates the resource
		// module and names the menu, and the loaded menu handle is then attached to pThis.
		ushort v0 = (ushort)nIDResource;
		return AttachMenu(pThis, LoadMenuW(AfxFindResourceHandle(v0, 4), v0));
	}

	internal static unsafe int OpenClipboardForWindow(CWnd* pThis)
	{
		// The window handle is read from offset 32 of the CWnd, the same offset every CWnd-derived
		// object in this class uses.
		return OpenClipboard(*(HWND__**)((byte*)pThis + 32));
	}

	internal static unsafe void RedrawWindowMenuBar(CWnd* pThis)
	{
		DrawMenuBar(*(HWND__**)((byte*)pThis + 32));
	}

	internal static unsafe CMenu* GetSubMenuAt(CMenu* pThis, int nPos)
	{
		// The menu handle sits at offset 4 of a CMenu. The submenu handle is wrapped in a CMenu
		// object through MenuFromHandle.
		return MenuFromHandle(GetSubMenu(*(HMENU__**)((byte*)pThis + 4), nPos));
	}

	internal static unsafe int DeleteMenuItem(CMenu* pThis, uint nPosition, uint nFlags)
	{
		return DeleteMenu(*(HMENU__**)((byte*)pThis + 4), nPosition, nFlags);
	}

	internal static unsafe HMENU__* GetMenuHandle(CMenu* pThis)
	{
		HMENU__* v0;
		// Unlike the other menu helpers, this one accepts a null CMenu and returns a null handle
		// for it.
		if (pThis == null)
		{
			v0 = null;
		}
		else
		{
			v0 = *(HMENU__**)((byte*)pThis + 4);
		}
		return v0;
	}

	internal static unsafe void SetButtonFlagValue(CMFCRibbonButton* pThis, int bSet)
	{
		*(int*)((byte*)pThis + 264) = bSet;
	}

	internal static unsafe void WriteUIntArray(CArchive* ar, uint* pElements, int nCount)
	{
		// A null buffer is rejected only when there are elements to move. A zero count with a null
		// pointer skips both loops.
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		// Bit 0 of the archive mode word picks the direction: clear means write, set means read.
		// Despite its name, this method therefore both writes and reads.
		if ((*(int*)((byte*)ar + 24) & 1) == 0)
		{
			uint v0 = (uint)nCount;
			uint* v7 = pElements;
			while (v0 > 0u)
			{
				// Chunks are capped at 536870911 elements so the byte count, 536870911 * 4 =
				// 2147483644, stays inside a 32-bit uint.
				uint v3 = v0 < 536870911u ? v0 : 536870911u;
				ArchiveWrite(ar, (void*)v7, v3 * 4u);
				v0 -= v3;
				v7 += v3;
			}
		}
		else
		{
			uint v1 = (uint)nCount;
			uint* v4 = pElements;
			while (v1 > 0u)
			{
				uint v2 = v1 < 536870911u ? v1 : 536870911u;
				uint v6 = v2 * 4u;
				// A short read throws an archive exception with code 3; the break stops the loop
				// only if that call returns.
				if (ArchiveRead(ar, (void*)v4, v6) != v6)
				{
					AfxThrowArchiveException(3, 0);
					break;
				}
				v1 -= v2;
				v4 += v2;
			}
		}
	}

	internal static unsafe void SerializePointerArray(PointerArrayHeader* pThis, CArchive* ar)
	{
		// On write the element count goes first. On read the count is taken and the array is
		// resized to it before the buffer is filled. The pointer at offset 4 and the count at
		// offset 8 are therefore read after the resize and describe the new storage.
		if ((*(int*)((byte*)ar + 24) & 1) == 0)
		{
			ArchiveWriteCount(ar, (uint)(*(int*)((byte*)pThis + 8)));
		}
		else
		{
			uint v1 = ArchiveReadCount(ar);
			ResizePointerArray(pThis, (int)v1, -1);
		}
		WriteUIntArray(ar, *(uint**)((byte*)pThis + 4), *(int*)((byte*)pThis + 8));
	}

	internal static unsafe void OnRibbonElementChanged(CMFCRibbonBaseElement* pThis, int bDirty)
	{
	}

	internal static unsafe int HasRibbonButtonMenu(CMFCRibbonButton* pThis)
	{
		int v0;
		// Reports a menu when the field at 248 is nonzero or the count at 344 is positive. Only
		// when both are empty does it return 0.
		if (*(int*)((byte*)pThis + 248) == 0 && *(int*)((byte*)pThis + 344) <= 0)
		{
			v0 = 0;
		}
		else
		{
			v0 = 1;
		}
		return v0;
	}

	internal static unsafe int IsApplicationButtonLocked(CMFCRibbonApplicationButton* pThis)
	{
		return 0;
	}

	internal static unsafe int FillApplicationButtonAccessibility(CMFCRibbonApplicationButton* pThis, CWnd* pParent, CAccessibilityData* data)
	{
		// The base button data is filled first. Then the value at offset 24 is overwritten with
		// 58, and bit 30 is OR-ed into the flags at offset 28, keeping the bits the base call set.
		SetRibbonButtonAccData((CMFCRibbonButton*)pThis, pParent, data);
		*(int*)((byte*)data + 24) = 58;
		*(int*)((byte*)data + 28) = *(int*)((byte*)data + 28) | 1073741824;
		return 1;
	}

	internal static unsafe int ShouldDrawRibbonElement(CMFCRibbonBaseElement* pThis)
	{
		return 0;
	}

	/// <summary>
	/// Always reports no matching index, whatever list box or index is passed.
	/// </summary>
	internal static unsafe int FindCommandListIndex(CMFCRibbonApplicationButton* pThis, CMFCRibbonCommandsListBox* pListBox, int nIndex)
	{
		return -1;
	}

	internal static unsafe void OnRibbonElementDeactivated(CMFCRibbonBaseElement* pThis)
	{
	}

	internal static unsafe void OnRibbonElementSelected(CMFCRibbonBaseElement* pThis, int bAccel)
	{
	}

	internal static unsafe int IsApplicationButtonDefault(CMFCRibbonApplicationButton* pThis)
	{
		return 0;
	}

	internal static unsafe void OnRibbonElementFocused(CMFCRibbonBaseElement* pThis, int bFocused)
	{
	}

	internal static unsafe void OnRibbonElementBlurred(CMFCRibbonBaseElement* pThis, int bNotify)
	{
	}

	internal static unsafe void OnRibbonElementHovered(CMFCRibbonBaseElement* pThis, int bCompact)
	{
	}

	internal static unsafe int IsApplicationButtonVisible(CMFCRibbonApplicationButton* pThis)
	{
		return 1;
	}

	internal static unsafe int GetRibbonElementKey(CMFCRibbonBaseElement* pThis)
	{
		return *(int*)((byte*)pThis + 108);
	}

	internal static unsafe int IsApplicationButtonCompact(CMFCRibbonApplicationButton* pThis)
	{
		return 0;
	}

	/// <summary>
	/// Fills five fields with defaults: 0, 1, 1, the system color from GetSysColor(15), and a fixed
	/// value. It returns pThis so it can serve as a constructor.
	/// </summary>
	internal static unsafe CUIPreferences* InitUIPreferences(CUIPreferences* pThis)
	{
		*(int*)pThis = 0;
		*(int*)((byte*)pThis + 4) = 1;
		*(int*)((byte*)pThis + 8) = 1;
		*(int*)((byte*)pThis + 12) = (int)GetSysColor(15);
		*(int*)((byte*)pThis + 16) = 12937777;
		return pThis;
	}

	internal static unsafe CRuntimeClass* GetTextPageRuntimeClass()
	{
		return GetPropertyPageThisClass();
	}

	internal static unsafe AFX_MSGMAP* GetTextPageMessageMap(CMergeTextPage* pThis)
	{
		return GetTextPageThisMessageMap();
	}

	internal static unsafe void SetInsertDialogText(CMergeTextPage* pThis)
	{
		// Walks two parent levels up from the page window (the page, its parent, then that
		// parent's parent) and casts the result to the insert-text dialog. The rich text stored at
		// offset 176 is passed to it. This depends on the page sitting exactly two levels below
		// that dialog.
		UpdateInsertTextDialog((CInsertTextDlg*)WndFromHandle(GetParent(*(HWND__**)((byte*)WndFromHandle(GetParent(*(HWND__**)((byte*)pThis + 32))) + 32))), *(CKRichText**)((byte*)pThis + 176));
	}

	internal static unsafe void OnTextPageSelChanged(CMergeTextPage* pThis, tagNMHDR* pNotify, int* pItem)
	{
		// Forwards the value at offset 172 on each selection change. When a result slot is given,
		// it is set to 0.
		UpdateTextToDo(*(int*)((byte*)pThis + 172));
		if (pItem != null)
		{
			*pItem = 0;
		}
	}

	internal static unsafe void OnTextPageActivate(CMergeTextPage* pThis)
	{
		// Activation and deactivation both rerun the same document-change handler.
		OnTextPageDocChange(pThis);
	}

	internal static unsafe void OnTextPageDeactivate(CMergeTextPage* pThis)
	{
		OnTextPageDocChange(pThis);
	}

	internal static unsafe void SetTextPageRichEdit(CMergeTextPage* pThis, CKRichText* pText)
	{
		CKRichText* v1;
		CKRichText* v4;
		// A caller-supplied rich text is stored as is. With null, a new 124-byte object is
		// allocated and constructed, and the raw block is freed only if construction throws. A
		// failed allocation leaves null in the field at 176.
		if (pText != null)
		{
			v4 = pText;
		}
		else
		{
			CKRichText* v0 = (CKRichText*)@new(124u);
			bool v2 = false;
			try
			{
				if (v0 != null)
				{
					v1 = ConstructRichText(v0);
					v2 = true;
				}
				else
				{
					v1 = null;
					v2 = true;
				}
			}
			finally
			{
				if (!v2)
				{
					FreeMemoryBlock((void*)v0);
				}
			}
			v4 = v1;
		}
		*(CKRichText**)((byte*)pThis + 176) = v4;
	}

	internal static unsafe void RefreshInsertDialogText(CMergeTextPage* pThis)
	{
		// Same two-level parent walk and rich-text hand-off as SetInsertDialogText.
		UpdateInsertTextDialog((CInsertTextDlg*)WndFromHandle(GetParent(*(HWND__**)((byte*)WndFromHandle(GetParent(*(HWND__**)((byte*)pThis + 32))) + 32))), *(CKRichText**)((byte*)pThis + 176));
	}

	internal static unsafe CRuntimeClass* GetRichTextRuntimeClass()
	{
		return GetRichTextBaseClass();
	}

	internal static unsafe void SetSliderZoom(CMyRibbonSlider* pThis, int zoom)
	{
		// Converts the zoom to a slider position and sets it, passing 1 as the last argument.
		SetSliderPos((CMFCRibbonSlider*)pThis, ZoomToSliderPosition(pThis, zoom), 1);
	}

	internal static unsafe int GetSliderZoom(CMyRibbonSlider* pThis)
	{
		// The current slider position lives at offset 180 and is mapped back through
		// SliderPositionToZoom.
		return SliderPositionToZoom(pThis, *(int*)((byte*)pThis + 180));
	}

	/// <summary>
	/// Piecewise linear map from zoom percent onto a 0..36000 slider: 10-100 fills 0-18000, 100-200
	/// fills 18000-27000, 200-1000 fills 27000-34200, and 1000-2000 fills 34200-36000. Example:
	/// zoom 150 gives 50 * 36000 / 400 + 18000 = 22500. A zoom below 10 or above 2000 falls to the
	/// default 18000, the position of zoom 100.
	/// </summary>
	internal static unsafe int ZoomToSliderPosition(CMyRibbonSlider* pThis, int zoom)
	{
		int v1 = 18000;
		if (zoom >= 10 && zoom < 100)
		{
			v1 = (zoom - 10) * 36000 / 180;
		}
		else if (zoom >= 100 && zoom < 200)
		{
			v1 = (zoom - 100) * 36000 / 400 + 18000;
		}
		else if (zoom >= 200 && zoom < 1000)
		{
			v1 = (zoom - 200) * 36000 / 4000 + 27000;
		}
		else if (zoom >= 1000 && zoom <= 2000)
		{
			v1 = (zoom - 1000) * 36000 / 20000 + 34200;
		}
		return v1;
	}

	/// <summary>
	/// Inverse of ZoomToSliderPosition over the same four segments. For example, 22500 gives 4500 *
	/// 100 / 9000 + 100 = 150. Positions outside 0..36000 give 100. Integer division truncates, yet
	/// small steps survive the round trip: 101 maps to 18090 and back to 101.
	/// </summary>
	internal static unsafe int SliderPositionToZoom(CMyRibbonSlider* pThis, int pos)
	{
		int v1 = 100;
		if (pos >= 0 && pos < 18000)
		{
			v1 = pos * 90 / 18000 + 10;
		}
		else if (pos >= 18000 && pos < 27000)
		{
			v1 = (pos - 18000) * 100 / 9000 + 100;
		}
		else if (pos >= 27000 && pos < 34200)
		{
			v1 = (pos - 27000) * 800 / 7200 + 200;
		}
		else if (pos >= 34200 && pos <= 36000)
		{
			v1 = (pos - 34200) * 1000 / 1800 + 1000;
		}
		return v1;
	}

	internal static unsafe void CopyRibbonElementList(CMFCRibbonBaseElement* pThis, RibbonElementList* arElements)
	{
		// Adds only this element itself to the list.
		AddRibbonElementToList(arElements, pThis);
	}

	/// <summary>
	/// Always returns a zero rectangle, so the element takes no space.
	/// </summary>
	internal static unsafe CRect* GetEmptyElementRect(CMFCRibbonBaseElement* pThis, CRect* result, CDC* pDC, int nAreaHeight)
	{
		*(int*)result = 0;
		*(int*)((byte*)result + 4) = 0;
		*(int*)((byte*)result + 8) = 0;
		*(int*)((byte*)result + 12) = 0;
		return result;
	}

	internal static unsafe int IsRibbonElementEnabled(CMFCRibbonBaseElement* pThis)
	{
		return 1;
	}

	internal static unsafe void OnRibbonElementLayout(CMFCRibbonBaseElement* pThis)
	{
	}

	internal static unsafe void DrawRibbonElement(CMFCRibbonBaseElement* pThis, CDC* hDC)
	{
	}

	internal static unsafe int IsRibbonElementResizable(CMFCRibbonBaseElement* pThis)
	{
		return 0;
	}

	/// <summary>
	/// The owning ribbon bar pointer is kept at offset 40.
	/// </summary>
	internal static unsafe void SetRibbonElementBar(CMFCRibbonBaseElement* pThis, CMFCRibbonBar* pRibbonBar)
	{
		*(CMFCRibbonBar**)((byte*)pThis + 40) = pRibbonBar;
	}

	internal static unsafe void DrawRibbonImage(CMFCRibbonBaseElement* pThis, CDC* pDC, CMFCRibbonBaseElement.RibbonImageType type, CRect rect)
	{
	}

	/// <summary>
	/// Always returns a zero size for every image type.
	/// </summary>
	internal static unsafe CSize* GetRibbonImageSize(CMFCRibbonBaseElement* pThis, CSize* result, CMFCRibbonBaseElement.RibbonImageType type)
	{
		*(int*)result = 0;
		*(int*)((byte*)result + 4) = 0;
		return result;
	}

	internal static unsafe int IsRibbonElementTabStop(CMFCRibbonBaseElement* pThis)
	{
		return 0;
	}

	internal static unsafe int HasRibbonElementMenu(CMFCRibbonBaseElement* pThis)
	{
		return 0;
	}

	internal static unsafe int IsRibbonElementVisible(CMFCRibbonBaseElement* pThis)
	{
		return 1;
	}

	internal static unsafe int GetRibbonElementWidthLimit(CMFCRibbonBaseElement* pThis)
	{
		return *(int*)((byte*)pThis + 148);
	}

	internal static unsafe CRuntimeClass* GetRibbonElementRuntimeClass()
	{
		return GetRibbonBaseElementThisClass();
	}

	internal static unsafe void SetDocumentItemObject(COleDoCntrItem* pThis, CBaseDo* pObj)
	{
		*(CBaseDo**)((byte*)pThis + 124) = pObj;
	}

	internal static unsafe void SetDocumentItemFlags(COleDoCntrItem* pThis, int f)
	{
		*(int*)((byte*)pThis + 136) = f;
	}

	internal static unsafe void OnDocumentItemReleased(COleDoCntrItem* pThis)
	{
	}

	internal static unsafe int HasDocumentItemObject(COleDoCntrItem* pThis)
	{
		int v0;
		// Reports an object present when the field at offset 32 is nonzero.
		if (*(int*)((byte*)pThis + 32) == 0)
		{
			v0 = 0;
		}
		else
		{
			v0 = 1;
		}
		return v0;
	}

	/// <summary>
	/// Starts from 2 when the field at 84 equals 1, or from 1 otherwise. Bit 32 is added when the
	/// field at 80 is 2 or 4. Example: 84 = 1 and 80 = 4 give 2 | 32 = 34.
	/// </summary>
	internal static unsafe uint GetDocumentItemMiscStatus(COleDoCntrItem* pThis)
	{
		int v1;
		if (*(int*)((byte*)pThis + 84) != 1)
		{
			v1 = 1;
		}
		else
		{
			v1 = 2;
		}
		uint v0 = (uint)v1;
		uint v2 = (uint)(*(int*)((byte*)pThis + 80));
		if (v2 == 2u || v2 == 4u)
		{
			v0 |= 32u;
		}
		return v0;
	}

	internal static unsafe LinearTransform* GetPaintTransform(WinPaintContext* pThis)
	{
		// Returns the address of the transform embedded at offset 4, not a stored pointer, so
		// callers act on the context itself. GetPaintBitmap, by contrast, reads a pointer held at
		// offset 84.
		return (LinearTransform*)((byte*)pThis + 4);
	}

	internal static unsafe LockedBitmap* GetPaintBitmap(WinPaintContext* pThis)
	{
		return *(LockedBitmap**)((byte*)pThis + 84);
	}

	internal static unsafe WinPaintContext* GetViewPaintContext(CDrawPlusView* pThis)
	{
		return *(WinPaintContext**)((byte*)pThis + 500);
	}

	internal static unsafe int GetDropIconHandle(CDpOleDropTarget* pThis, HICON__** pRes)
	{
		return 0;
	}

	internal static unsafe void ResetDropTargetState(CDpOleDropTarget* pThis, CWnd* pWnd)
	{
		// Nothing happens unless the flag at offset 64 is set. When it is, the drag focus is
		// released and the flag cleared. Then the outline at 136 is reset and the highlight in the
		// paint context at 192 released. Finally the view at 60 is set to tool 26 and
		// Ht_Type.Ht4CtxOp.
		if (*(int*)((byte*)pThis + 64) != 0)
		{
			ReleaseDragInputFocus(pThis);
			*(int*)((byte*)pThis + 64) = 0;
			ResetOutline((COutline*)((byte*)pThis + 136));
			ReleaseDropHilight(*(WinPaintContext**)((byte*)pThis + 192));
			CDrawPlusView* v0 = *(CDrawPlusView**)((byte*)pThis + 60);
			SetActiveTool(v0, 26);
			SetViewTool(v0, Ht_Type.Ht4CtxOp);
		}
	}

	internal static unsafe CContactItem* AttachContactDispatch(CContactItem* pThis, IDispatch* pDispatch)
	{
		// Attaches the dispatch interface with 1 as the last argument and returns the same object
		// for chaining.
		AttachDispatchDriver((COleDispatchDriver*)pThis, pDispatch, 1);
		return pThis;
	}

	internal static unsafe COutlookHelper* AsOutlookHelper(COutlookHelper* pThis)
	{
		return pThis;
	}

	internal static unsafe void ReleaseOutlookHelper(COutlookHelper* pThis)
	{
	}

	internal static unsafe void ReleaseOutlookApplication(COutlookApplication* pThis)
	{
		// These release methods all go through the shared dispatch-driver release;
		// ReleaseOutlookHelper alone does nothing.
		ReleaseDispatchDriver((COleDispatchDriver*)pThis);
	}

	internal static unsafe void ReleaseNameSpace(CNameSpace* pThis)
	{
		ReleaseDispatchDriver((COleDispatchDriver*)pThis);
	}

	internal static unsafe void ReleaseMapiFolder(CMAPIFolder* pThis)
	{
		ReleaseDispatchDriver((COleDispatchDriver*)pThis);
	}

	internal static unsafe void ReleaseItems(CItems* pThis)
	{
		ReleaseDispatchDriver((COleDispatchDriver*)pThis);
	}

	internal static unsafe void ReleaseContactItem(CContactItem* pThis)
	{
		ReleaseDispatchDriver((COleDispatchDriver*)pThis);
	}

	internal static unsafe void ClearOleVariant(COleVariant* pThis)
	{
		// Clears the variant in place through VariantClear.
		VariantClear((tagVARIANT*)pThis);
	}

	internal static unsafe CObject* CreatePageObject()
	{
		// Same allocate-then-construct guard as the other factory methods. A 44-byte block is
		// built with ConstructPage(v0, 0) and freed only if that throws; a null allocation yields
		// a null CObject.
		CPage* v0 = (CPage*)@new(44u);
		bool v2 = false;
		CPage* v3;
		try
		{
			if (v0 != null)
			{
				v3 = ConstructPage(v0, 0);
				v2 = true;
			}
			else
			{
				v3 = null;
				v2 = true;
			}
		}
		finally
		{
			if (!v2)
			{
				FreeMemoryBlock((void*)v0);
			}
		}
		return (CObject*)v3;
	}

	internal static unsafe CRuntimeClass* GetPageRuntimeClass()
	{
		return GetObjectThisClass();
	}

	/// <summary>
	/// Fields are stored as left 28, right 32, top 36, bottom 40, so the memory order puts right
	/// before top, unlike the parameter order.
	/// </summary>
	internal static unsafe void SetPageRect(CPage* pThis, int left, int top, int right, int bottom)
	{
		*(int*)((byte*)pThis + 28) = left;
		*(int*)((byte*)pThis + 36) = top;
		*(int*)((byte*)pThis + 32) = right;
		*(int*)((byte*)pThis + 40) = bottom;
	}

	internal static unsafe CRuntimeClass* GetPropertyPageRuntimeClass()
	{
		return GetPropertyPageThisClass();
	}

	internal static unsafe void DoPageDataExchange(PageBase* pThis, CDataExchange* pDX)
	{
	}

	internal static unsafe AFX_MSGMAP* GetPageBaseMessageMap(PageBase* pThis)
	{
		return GetPageBaseThisMessageMap();
	}

	internal static unsafe CRuntimeClass* GetPageOptionsRuntimeClass()
	{
		return GetObjectThisClass();
	}

	/// <summary>
	/// Writes the same value into both size components: 216000 here, 144 in SetDefaultPageSize.
	/// </summary>
	internal static unsafe CSize* SetLargePageSize(CSize* result)
	{
		*(int*)result = 216000;
		*(int*)((byte*)result + 4) = 216000;
		return result;
	}

	internal static unsafe CSize* SetDefaultPageSize(CSize* result)
	{
		*(int*)result = 144;
		*(int*)((byte*)result + 4) = 144;
		return result;
	}

	internal static unsafe CObject* CreatePageSizesObject()
	{
		// A 36-byte CPageSizes, built under the same guard that frees the block only when
		// construction throws.
		CPageSizes* v0 = (CPageSizes*)@new(36u);
		bool v2 = false;
		CPageSizes* v3;
		try
		{
			if (v0 != null)
			{
				v3 = ConstructPageSizes(v0);
				v2 = true;
			}
			else
			{
				v3 = null;
				v2 = true;
			}
		}
		finally
		{
			if (!v2)
			{
				FreeMemoryBlock((void*)v0);
			}
		}
		return (CObject*)v3;
	}

	internal static unsafe CRuntimeClass* GetPageSizesRuntimeClass()
	{
		return GetObjectThisClass();
	}

	internal static unsafe int CompareNamesIgnoreCase(void* e1, void* e2)
	{
		// Compares the wide strings starting 4 bytes into each element, ignoring case, and returns
		// negative, zero or positive as lstrcmpiW does. This suits sort or search callbacks that
		// take two element pointers.
		return lstrcmpiW((char*)((byte*)e1 + 4), (char*)((byte*)e2 + 4));
	}

	internal static unsafe void SerializeArchivedElements(ArchivedElementArray* pThis, CArchive* ar)
	{
		// Same count-then-elements layout as SerializePointerArray, with the elements handled by
		// WritePageSizeArray.
		if ((*(int*)((byte*)ar + 24) & 1) == 0)
		{
			ArchiveWriteCount(ar, (uint)(*(int*)((byte*)pThis + 8)));
		}
		else
		{
			uint v1 = ArchiveReadCount(ar);
			ResizeArchivedElements(pThis, (int)v1, -1);
		}
		WritePageSizeArray(ar, *(CPageSize**)((byte*)pThis + 4), *(int*)((byte*)pThis + 8));
	}

	internal static unsafe void WritePageSizeArray(CArchive* ar, CPageSize* pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		if ((*(int*)((byte*)ar + 24) & 1) == 0)
		{
			uint v1 = (uint)nCount;
			CPageSize* v8 = pElements;
			while (v1 > 0u)
			{
				// Each CPageSize is 528 bytes. Chunks are capped at 4067203 elements so that
				// 4067203 * 528 = 2147483184 bytes fits in 32 bits. As in WriteUIntArray, the
				// archive bit picks write or read, and a short read throws.
				uint v5 = v1 < 4067203u ? v1 : 4067203u;
				uint v10 = v5 * 528u;
				ArchiveWrite(ar, (void*)v8, v10);
				v1 -= v5;
				v8 = (CPageSize*)((byte*)v8 + v10);
			}
		}
		else
		{
			uint v0 = (uint)nCount;
			CPageSize* v4 = pElements;
			while (v0 > 0u)
			{
				uint v2 = v0 < 4067203u ? v0 : 4067203u;
				uint v7 = v2 * 528u;
				if (ArchiveRead(ar, (void*)v4, v7) != v7)
				{
					AfxThrowArchiveException(3, 0);
					break;
				}
				v0 -= v2;
				v4 = (CPageSize*)((byte*)v4 + v7);
			}
		}
	}

	internal static unsafe CRect* GetCropPreviewRect(CCropPreviewPane* pThis)
	{
		// Returns the address of the rectangle embedded at offset 436.
		return (CRect*)((byte*)pThis + 436);
	}

	internal static unsafe void SetCropPreviewEnabled(CCropPreviewPane* pThis, int bEnable)
	{
		*(int*)((byte*)pThis + 452) = bEnable;
	}

	internal static unsafe _BITMAPHANDLE* GetPhtBitmapHandle(CPhtEdtr* pThis)
	{
		return *(_BITMAPHANDLE**)((byte*)pThis + 4968);
	}

	internal static unsafe _BITMAPHANDLE* GetPhtOriginalBitmap(CPhtEdtr* pThis)
	{
		return *(_BITMAPHANDLE**)((byte*)pThis + 4964);
	}

	internal static unsafe CObject* CreateAdjustColorPage()
	{
		CPhtAdjstClrPg* v0 = (CPhtAdjstClrPg*)@new(1416u);
		bool v2 = false;
		CPhtAdjstClrPg* v3;
		try
		{
			if (v0 != null)
			{
				v3 = ConstructAdjustColorPage(v0);
				v2 = true;
			}
			else
			{
				v3 = null;
				v2 = true;
			}
		}
		finally
		{
			if (!v2)
			{
				FreeMemoryBlock((void*)v0);
			}
		}
		return (CObject*)v3;
	}

	internal static unsafe CRuntimeClass* GetAdjustColorRuntimeClass()
	{
		return GetPhotoPageThisClass();
	}

	internal static unsafe void DoAdjustColorDataExchange(CPhtAdjstClrPg* pThis, CDataExchange* pDX)
	{
		// Binds six dialog control ids to control subobjects spaced 116 bytes apart from offset
		// 272. MFC's DDX_Control subclasses each control on the first exchange.
		DDX_Control(pDX, 14483, (CWnd*)((byte*)pThis + 272));
		DDX_Control(pDX, 14435, (CWnd*)((byte*)pThis + 388));
		DDX_Control(pDX, 14592, (CWnd*)((byte*)pThis + 504));
		DDX_Control(pDX, 14629, (CWnd*)((byte*)pThis + 620));
		DDX_Control(pDX, 14638, (CWnd*)((byte*)pThis + 736));
		DDX_Control(pDX, 14589, (CWnd*)((byte*)pThis + 852));
	}

	internal static unsafe AFX_MSGMAP* GetAdjustColorMessageMap(CPhtAdjstClrPg* pThis)
	{
		return GetAdjustColorThisMessageMap();
	}

	internal static unsafe void OnAdjustColorSpinChanged(CPhtAdjstClrPg* pThis, tagNMHDR* pNMHDR, int* pResult)
	{
	}

	internal static unsafe void OnAdjustColorSliderMoved(CPhtAdjstClrPg* pThis, tagNMHDR* pNMHDR, int* pResult)
	{
	}

	internal static unsafe void OnAdjustColorCheckToggled(CPhtAdjstClrPg* pThis, tagNMHDR* pNMHDR, int* pResult)
	{
	}

	internal static unsafe void OnAdjustColorItemChanged(CPhtAdjstClrPg* pThis, tagNMHDR* pNMHDR, int* pResult)
	{
	}

	/// <summary>
	/// Zeroes four ints at 176 through 188. It then sends message 1029 (wParam 1, lParam 0) to four
	/// controls, and message 241 with zero arguments to one more. Each handle is read 32 bytes into
	/// its control subobject, for example 272 + 32 = 304 and 504 + 32 = 536.
	/// </summary>
	internal static unsafe void ResetAdjustColorControls(CPhtAdjstClrPg* pThis)
	{
		*(int*)((byte*)pThis + 176) = 0;
		*(int*)((byte*)pThis + 180) = 0;
		*(int*)((byte*)pThis + 184) = 0;
		*(int*)((byte*)pThis + 188) = 0;
		SendMessageW(*(HWND__**)((byte*)pThis + 652), 1029u, 1u, 0);
		SendMessageW(*(HWND__**)((byte*)pThis + 768), 1029u, 1u, 0);
		SendMessageW(*(HWND__**)((byte*)pThis + 884), 1029u, 1u, 0);
		SendMessageW(*(HWND__**)((byte*)pThis + 304), 1029u, 1u, 0);
		SendMessageW(*(HWND__**)((byte*)pThis + 536), 241u, 0u, 0);
	}

	internal static unsafe void RefreshAdjustColorState(CPhtAdjstClrPg* pThis)
	{
		UpdateAdjustColorPreview(pThis);
	}

	internal static unsafe UndoStackAdjEntry** GetUndoEntryAt(UndoStackList* pThis, int nIndex)
	{
		// Valid indexes run from 0 to count - 1, with the count at offset 8; any other index
		// throws. The result is the address of slot nIndex in the 4-byte-per-slot pointer array
		// held at offset 4.
		if (nIndex >= 0 && nIndex < *(int*)((byte*)pThis + 8))
		{
			return (UndoStackAdjEntry**)(*(byte**)((byte*)pThis + 4) + nIndex * 4);
		}
		AfxThrowInvalidArgException();
		return null;
	}

	internal static unsafe void RemoveUndoEntries(UndoStackList* pThis, int nIndex, int nCount)
	{
		// The end is nIndex + nCount. Checking that the end is at least nIndex and at least nCount
		// rejects a sum that wrapped past int range. Example: with 5 entries, removing count 2 at
		// index 1 gives end 3; the 2-entry tail (8 bytes) moves from slot 3 to slot 1, and the
		// count becomes 3. Removing up to the end moves nothing.
		int v0 = nIndex + nCount;
		if (nIndex >= 0 && nCount >= 0)
		{
			int v4 = *(int*)((byte*)pThis + 8);
			if (v0 <= v4 && v0 >= nIndex && v0 >= nCount)
			{
				int v2 = v4 - v0;
				if (v2 != 0)
				{
					uint v3 = (uint)(v2 * 4);
					byte* v1 = *(byte**)((byte*)pThis + 4);
					SafeMemoryMove((void*)(v1 + nIndex * 4), v3, (void*)(v1 + v0 * 4), v3);
				}
				*(int*)((byte*)pThis + 8) = *(int*)((byte*)pThis + 8) - nCount;
				return;
			}
		}
		AfxThrowInvalidArgException();
	}

	internal static unsafe void SerializeUndoStack(UndoStackList* pThis, CArchive* ar)
	{
		// Count first, then the entries, as in SerializePointerArray. The entry pointers
		// themselves are written and read as raw 4-byte values.
		if ((*(int*)((byte*)ar + 24) & 1) == 0)
		{
			ArchiveWriteCount(ar, (uint)(*(int*)((byte*)pThis + 8)));
		}
		else
		{
			uint v1 = ArchiveReadCount(ar);
			ResizeUndoStack(pThis, (int)v1, -1);
		}
		WriteUndoEntryArray(ar, *(UndoStackAdjEntry***)((byte*)pThis + 4), *(int*)((byte*)pThis + 8));
	}

	/// <summary>
	/// Same 536870911-element chunking and read/write split as WriteUIntArray, with the pointer
	/// advanced in bytes.
	/// </summary>
	internal static unsafe void WriteUndoEntryArray(CArchive* ar, UndoStackAdjEntry** pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		if ((*(int*)((byte*)ar + 24) & 1) == 0)
		{
			uint v1 = (uint)nCount;
			UndoStackAdjEntry** v7 = pElements;
			while (v1 > 0u)
			{
				uint v3 = v1 < 536870911u ? v1 : 536870911u;
				ArchiveWrite(ar, (void*)v7, v3 * 4u);
				v1 -= v3;
				v7 = (UndoStackAdjEntry**)((byte*)v7 + v3 * 4u);
			}
		}
		else
		{
			uint v0 = (uint)nCount;
			UndoStackAdjEntry** v4 = pElements;
			while (v0 > 0u)
			{
				uint v2 = v0 < 536870911u ? v0 : 536870911u;
				uint v6 = v2 * 4u;
				if (ArchiveRead(ar, (void*)v4, v6) != v6)
				{
					AfxThrowArchiveException(3, 0);
					break;
				}
				v0 -= v2;
				v4 = (UndoStackAdjEntry**)((byte*)v4 + v6);
			}
		}
	}

	internal static unsafe int IsRectEqual(CRect* pThis, tagRECT* lpRect)
	{
		// Compares as Win32 rectangles, since CRect has the tagRECT layout.
		return EqualRect((tagRECT*)pThis, lpRect);
	}

	internal static unsafe HBITMAP__* GetStaticBitmap(CStatic* pThis)
	{
		// Sends message 371 with zero arguments to the static control and casts the returned value
		// to a bitmap handle.
		return (HBITMAP__*)SendMessageW(*(HWND__**)((byte*)pThis + 32), 371u, 0u, 0);
	}

	internal static unsafe void SetBitmapEntryFlag(CBitmapTableEntry* pThis, int bSet)
	{
		*(int*)((byte*)pThis + 36) = bSet;
	}

	internal static unsafe CRefBitmap* GetTransBitmapRef(WinDETransBitmap* pThis)
	{
		// Returns the address of the reference bitmap embedded at offset 52.
		return (CRefBitmap*)((byte*)pThis + 52);
	}

	internal static unsafe void DoEditorDataExchange(CPhtEdtr* pThis, CDataExchange* pDX)
	{
	}

	internal static unsafe AFX_MSGMAP* GetEditorMessageMap(CPhtEdtr* pThis)
	{
		return GetEditorThisMessageMap();
	}

	internal static unsafe CBaseDo* GetEditorBaseDocument(CPhtEdtr* pThis)
	{
		// The base document pointer is at 4960. Nearby fields hold the bitmaps read by
		// GetPhtOriginalBitmap (4964), GetPhtBitmapHandle (4968) and GetEditorPreviewBitmap
		// (4972). After them come the free-hand flag (4980), the pending flag (4984) and the
		// lighten flag (4988).
		return *(CBaseDo**)((byte*)pThis + 4960);
	}

	internal static unsafe void ActivateEditorTool(CPhtEdtr* pThis)
	{
		ApplyEditorTool(pThis, 1);
	}

	internal static unsafe void ResetEditorButtonBitmap(CPhtEdtr* pThis)
	{
		HBITMAP__* v0;
		// The bitmap on control 14463 is fetched with message 246 and deleted before the base
		// destroy handler runs. A missing control or bitmap is skipped.
		CButton* v1 = (CButton*)GetDlgItem((CWnd*)pThis, 14463);
		if (null != v1)
		{
			v0 = (HBITMAP__*)SendMessageW(*(HWND__**)((byte*)v1 + 32), 246u, 0u, 0);
			if (null != v0)
			{
				DeleteObject((void*)v0);
			}
		}
		WndOnDestroy((CWnd*)pThis);
	}

	internal static unsafe int PreTranslateEditorMessage(CPhtEdtr* pThis, tagMSG* pMsg)
	{
		// The message code is at offset 4 of the MSG, wParam at 8 and lParam at 12. Messages 256
		// and 257 with key code 32, 46 or 8 are sent to the active page of the property sheet at
		// offset 460. Returning 1 then keeps the dialog from processing them.
		uint v0 = (uint)(*(int*)((byte*)pMsg + 4));
		if (v0 == 256u || v0 == 257u)
		{
			uint v2 = (uint)(*(int*)((byte*)pMsg + 8));
			if (v2 == 32u || v2 == 46u || v2 == 8u)
			{
				CWnd* v7 = (CWnd*)GetPropertySheetActivePage((CPropertySheet*)((byte*)pThis + 460));
				HWND__* v8;
				// With no active page, the message is sent with a null window handle.
				if (v7 == null)
				{
					v8 = null;
				}
				else
				{
					v8 = *(HWND__**)((byte*)v7 + 32);
				}
				SendMessageW(v8, v0, v2, *(int*)((byte*)pMsg + 12));
				return 1;
			}
		}
		else if (v0 == 260u)
		{
			// Messages 260 and 261 are passed on as 256 and 257 with key code 18. Unlike the
			// branch above, they then still reach the dialog's own pre-translation.
			CWnd* v4 = (CWnd*)GetPropertySheetActivePage((CPropertySheet*)((byte*)pThis + 460));
			HWND__* v6;
			if (v4 == null)
			{
				v6 = null;
			}
			else
			{
				v6 = *(HWND__**)((byte*)v4 + 32);
			}
			SendMessageW(v6, 256u, 18u, 0);
		}
		else if (v0 == 261u)
		{
			CWnd* v3 = (CWnd*)GetPropertySheetActivePage((CPropertySheet*)((byte*)pThis + 460));
			HWND__* v1;
			if (v3 == null)
			{
				v1 = null;
			}
			else
			{
				v1 = *(HWND__**)((byte*)v3 + 32);
			}
			SendMessageW(v1, 257u, 18u, 0);
		}
		return DialogPreTranslateMessage((CDialog*)pThis, pMsg);
	}

	internal static unsafe void EnableEditorButtons(CPhtEdtr* pThis, int bEnable)
	{
		// Each of the two controls is enabled or disabled only if it exists.
		CButton* v0 = (CButton*)GetDlgItem((CWnd*)pThis, 14582);
		if (v0 != null)
		{
			EnableWnd((CWnd*)v0, bEnable);
		}
		CButton* v1 = (CButton*)GetDlgItem((CWnd*)pThis, 14580);
		if (v1 != null)
		{
			EnableWnd((CWnd*)v1, bEnable);
		}
	}

	internal static unsafe uint BlendColors(CPhtEdtr* pThis, uint colBack, uint colFore, int nTransparent)
	{
		// Weighted mix per channel: the foreground weighs 255 - nTransparent, the background
		// nTransparent, and each sum is divided by 256 through shifts and masks that place red at
		// bits 16-23, green at 8-15 and blue at 0-7. Example for blue: fore 200, back 100,
		// nTransparent 128 gives 200 * 127 + 100 * 128 = 38200, and 38200 >> 8 = 149.
		int v0 = 255 - nTransparent;
		return (uint)(((((byte)(colFore >> 16) * v0 + (byte)(colBack >> 16) * nTransparent) * 256) & -65536) | (((byte)(colFore >> 8) * v0 + (byte)(colBack >> 8) * nTransparent) & -256) | (((byte)colFore * v0 + (byte)colBack * nTransparent) >> 8));
	}

	internal static unsafe int GetFreeHandSelection(CPhtEdtr* pThis)
	{
		return *(int*)((byte*)pThis + 4980);
	}

	internal static unsafe void SetFreeHandSelection(CPhtEdtr* pThis, int bFreeHandSelection)
	{
		*(int*)((byte*)pThis + 4980) = bFreeHandSelection;
	}

	internal static unsafe _BITMAPHANDLE* GetEditorPreviewBitmap(CPhtEdtr* pThis)
	{
		return *(_BITMAPHANDLE**)((byte*)pThis + 4972);
	}

	internal static unsafe int GetEffectPendingState(CPhtEdtr* pThis)
	{
		return *(int*)((byte*)pThis + 4984);
	}

	/// <summary>
	/// Sets the flag that GetEffectPendingState returns to 1.
	/// </summary>
	internal static unsafe void MarkEffectPending(CPhtEdtr* pThis)
	{
		*(int*)((byte*)pThis + 4984) = 1;
	}

	internal static unsafe void SetLightenEffectApplied(CPhtEdtr* pThis, int bLightenEffectApplied)
	{
		*(int*)((byte*)pThis + 4988) = bLightenEffectApplied;
	}

	internal static unsafe int GetLightenEffectApplied(CPhtEdtr* pThis)
	{
		return *(int*)((byte*)pThis + 4988);
	}

	internal static unsafe CObject* CreateFcsTonePage()
	{
		// An 832-byte page built with the same guard that frees the block only if construction
		// throws.
		CPhtFcsTonePg* v0 = (CPhtFcsTonePg*)@new(832u);
		bool v2 = false;
		CPhtFcsTonePg* v3;
		try
		{
			if (v0 != null)
			{
				v3 = ConstructFcsTonePage(v0);
				v2 = true;
			}
			else
			{
				v3 = null;
				v2 = true;
			}
		}
		finally
		{
			if (!v2)
			{
				FreeMemoryBlock((void*)v0);
			}
		}
		return (CObject*)v3;
	}

	internal static unsafe CRuntimeClass* GetFcsToneRuntimeClass()
	{
		return GetPhotoPageThisClass();
	}

	internal static unsafe void DoFcsToneDataExchange(CPhtFcsTonePg* pThis, CDataExchange* pDX)
	{
		// Binds three control ids to subobjects spaced 116 bytes apart from offset 244.
		DDX_Control(pDX, 14639, (CWnd*)((byte*)pThis + 244));
		DDX_Control(pDX, 14583, (CWnd*)((byte*)pThis + 360));
		DDX_Control(pDX, 14640, (CWnd*)((byte*)pThis + 476));
	}
}
