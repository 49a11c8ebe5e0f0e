internal static partial class Module1 {
	/// <summary>
	/// Fills the general page's int fields from the preferences, one getter per field, writing only
	/// the page and leaving the preferences untouched. LoadPrefsSheetPages calls it with the page
	/// embedded at sheet offset 208.
	/// </summary>
	internal unsafe static void LoadGeneralPage(CGeneralPg* page, CPreferences* pPreferences) {
		*(int*)((nint)page + 1124) = abnj(pPreferences);
		*(int*)((nint)page + 1120) = abni(pPreferences);
		*(int*)((nint)page + 1340) = GetTabCount(pPreferences);
		*(int*)((nint)page + 1376) = GetMaxWidth(pPreferences);
		*(int*)((nint)page + 1372) = GetAutoHyphenation(pPreferences);
		*(int*)((nint)page + 1380) = GetMaxHeight(pPreferences);
		*(int*)((nint)page + 1336) = GetDocumentFlags(pPreferences);
		*(int*)((nint)page + 1344) = GetBackupCount(pPreferences);
		*(int*)((nint)page + 1348) = GetPrintScale(pPreferences);
	}

	
	internal unsafe static CRuntimeClass* GetGeneralPageRuntimeClass() {
		return amnu();
	}

	internal unsafe static AFX_MSGMAP* GetLayoutPageMessageMap(CLayoutPg* page) { return abkv(); }

	/// <summary>
	/// Converts both stored units to list indices with UnitToIndex before storing them, because
	/// ExchangeLayoutPageData binds offsets 172 and 168 as combo box selections (controls 14052 and
	/// 14053). The two other fields feed check boxes 14054 and 14056.
	/// </summary>
	internal unsafe static void LoadLayoutPage(CLayoutPg* page, CPreferences* pPreferences) {
		eUnit m_lyaUnit;
		eUnit m_lyaUnitSnapping = GetPrimaryUnit(pPreferences);
		m_lyaUnit = GetSecondaryUnit(pPreferences);
		*(int*)((nint)page + 172) = UnitToIndex(m_lyaUnitSnapping);
		*(int*)((nint)page + 168) = UnitToIndex(m_lyaUnit);
		*(int*)((nint)page + 180) = abnm(pPreferences);
		*(int*)((nint)page + 176) = GetLabelWidth(pPreferences);
	}

	/// <summary>
	/// Returns 0 when abmm yields no preferences, leaving offset 188 unset; otherwise it caches the
	/// background colour at 188 and returns 1. Controls 14052 and 14053 are passed to amft with 0
	/// only when the field at 184 is zero; they are the same two combo boxes that
	/// ExchangeLayoutPageData binds.
	/// </summary>
	internal unsafe static int InitLayoutPage(CLayoutPg* page) {
		amfc((CDialog*)page);
		amog((CWnd*)page, 10009);
		if (*(int*)((nint)page + 184) == 0) {
			amft(amfb((CWnd*)page, 14052), 0);
			amft(amfb((CWnd*)page, 14053), 0);
		}
		CPreferences* pPreferences = abmm();
		if (pPreferences == (void*)0) {
			return 0;
		}
		*(int*)((nint)page + 188) = GetBackgroundColor(pPreferences);
		return 1;
	}


	/// <summary>
	/// Each control ID pairs with a field filled by LoadLayoutPage: 14053 with the secondary unit
	/// index at 168, 14052 with the primary at 172, 14056 with the label width at 176 and 14054
	/// with the abnm value at 180.
	/// </summary>
	internal unsafe static void ExchangeLayoutPageData(CLayoutPg* page, CDataExchange* pDX) {
		DDX_CBIndex(pDX, 14053, (int*)((nint)page + 168));
		DDX_CBIndex(pDX, 14052, (int*)((nint)page + 172));
		DDX_Check(pDX, 14056, (int*)((nint)page + 176));
		DDX_Check(pDX, 14054, (int*)((nint)page + 180));
	}





	/// <summary>
	/// The field at offset 32 is the same slot that other methods here pass as a window handle, so
	/// amgf runs only when that value is nonzero. The return value always comes from amnr.
	/// </summary>
	internal unsafe static int OnSnappingPageKillActive(CSnappingPg* page) {
		if (*(int*)((nint)page + 32) != 0) {
			amgf((CWnd*)page, (int)0);
		}
		return amnr((CPropertyPage*)page);
	}



	/// <summary>
	/// Moves the int at offset 148 through the edit unit at 152 (control 14047, unit value 12, both
	/// limits -1), then checks the exchanged value against 0 to 100. The exchange must come first
	/// because the range check reads the field it has just updated.
	/// </summary>
	internal unsafe static void ExchangeUndoLevelsData(CUndoLevelsDlg* dialog, CDataExchange* pDX) {
		int* pDX_Number = (int*)((nint)dialog + 148);
		CEditUnit* controlEditUnit;
		controlEditUnit = (CEditUnit*)((nint)dialog + 152);
		ExchangeUnitIntValue(
			controlEditUnit,
			pDX,
			14047,
			pDX_Number,
			(eUnit)12,
			-1,
			-1);
		ValidateUnitRange(
			controlEditUnit,
			pDX,
			*pDX_Number,
			0.0,
			100.0);
	}


	internal unsafe static CRuntimeClass* GetUndoLevelsRuntimeClass() { return amrb(); }

	internal unsafe static AFX_MSGMAP* GetPrefsSheetMessageMap(CPrefsSheet* sheet) { return ablz(); }


	/// <summary>
	/// Hands the sheet to abma and returns 1 whatever the help info holds.
	/// </summary>
	internal unsafe static int OnPrefsSheetHelpInfo(CPrefsSheet* sheet, tagHELPINFO* helpInfo) {
		abma(sheet);
		return 1;
	}


	/// <summary>
	/// The preferences pointer at offset 2980 is fetched from abmm only when empty and then cached,
	/// so all three pages below work on the same object; a null result from abmm is passed on to
	/// the pages as null.
	/// </summary>
	internal unsafe static void LoadPrefsSheetPages(CPrefsSheet* sheet) {
		if (*(CPreferences**)((nint)sheet + 2980) == null) {
			*(CPreferences**)((nint)sheet + 2980) = abmm();
		}
		// The pages sit inside the sheet at fixed offsets: general at 208, layout at 2224 and
		// snapping at 1592. SavePrefsSheetPages uses the same offsets.
		LoadGeneralPage((CGeneralPg*)((nint)sheet + 208), *(CPreferences**)((nint)sheet + 2980));
		LoadLayoutPage((CLayoutPg*)((nint)sheet + 2224), *(CPreferences**)((nint)sheet + 2980));
		abli((CSnappingPg*)((nint)sheet + 1592), *(CPreferences**)((nint)sheet + 2980));
	}


	/// <summary>
	/// Mirrors LoadPrefsSheetPages, handing the same three embedded pages to abkq, abkz and ablj
	/// with the cached preferences. It fills the cache first if it is empty, so either method may
	/// run first.
	/// </summary>
	internal unsafe static void SavePrefsSheetPages(CPrefsSheet* sheet) {
		if (*(CPreferences**)((nint)sheet + 2980) == null) {
			*(CPreferences**)((nint)sheet + 2980) = abmm();
		}
		abkq((CGeneralPg*)((nint)sheet + 208), *(CPreferences**)((nint)sheet + 2980));
		abkz((CLayoutPg*)((nint)sheet + 2224), *(CPreferences**)((nint)sheet + 2980));
		ablj((CSnappingPg*)((nint)sheet + 1592), *(CPreferences**)((nint)sheet + 2980));
		// The spelling page at offset 2416 is applied only when the int at offset 320 is nonzero;
		// with that value at zero, the spelling settings are not touched.
		if (GetSpellingEnabled(*(CPreferences**)((nint)sheet + 2980)) != 0) {
			ApplySpellingOptions((CSpellingOptionsPg*)((nint)sheet + 2416));
		}
	}


	/// <summary>
	/// Reads the same int at offset 16 that GetSkinKind returns, and returns 1 only for 4459 or
	/// 4461 and 0 for every other value.
	/// </summary>
	internal unsafe static int IsSpecialDocumentType(CPreferences* prefs) {
		int result;

		result = *(int*)((nint)prefs + 16);
		switch (result) {
		case 4459:
		case 4461:
			result = 1;
			break;
		default:
			result = 0;
			break;
		}
		return result;
	}


	/// <summary>
	/// Allocates an 8-byte record holding the configurable pointer at offset 0 and the type at
	/// offset 4, both as 32-bit ints. It then passes the record to ammh together with the array at
	/// offset 384 and, as the second argument, the int at offset 392.
	/// </summary>
	internal unsafe static void AddConfigurable(CPreferences* prefs, CConfigurable* configurable, Sst_Type type) {
		CPrefConfig* config;
		bool constructed;
		CPrefConfig* memory;

		memory = (CPrefConfig*)@new(8u);
		// constructed is set in both branches, so the finally block frees the memory only when an
		// exception leaves the try before either assignment.
		constructed = false;
		try {
			if (memory != null) {
				*(int*)memory = (int)configurable;
				*(int*)((nint)memory + 4) = (int)type;
				config = memory;
				constructed = true;
			}
			else {
				// A failed allocation is not reported: config stays null and is still passed to
				// ammh.
				config = null;
				constructed = true;
			}
		}
		finally {
			if (!constructed) {
				delete((void*)memory);
			}
		}
		ammh((CPtrArray*)((nint)prefs + 384), *(int*)((nint)prefs + 384 + 8), (void*)config);
	}

	/// <summary>
	/// Each getter and setter from here on reads or writes one int at a fixed offset in the
	/// preferences object, with no range check; the offset is the only thing that ties a getter to
	/// a setter.
	/// </summary>
	internal unsafe static int GetSkin(CPreferences* prefs) {
		return *(int*)((nint)prefs + 20);
	}

	internal unsafe static int GetLayoutMode(CPreferences* prefs) {
		return *(int*)((nint)prefs + 24);
	}


	internal unsafe static int GetUnitStyle(CPreferences* prefs) {
		return *(int*)((nint)prefs + 88);
	}

	internal unsafe static int GetGridOffset(CPreferences* prefs) {
		return *(int*)((nint)prefs + 108);
	}

	internal unsafe static int GetSnapSpacing(CPreferences* prefs) {
		return *(int*)((nint)prefs + 120);
	}

	internal unsafe static int GetSnapOffset(CPreferences* prefs) {
		return *(int*)((nint)prefs + 112);
	}

	internal unsafe static int GetLabelPadding(CPreferences* prefs) {
		return *(int*)((nint)prefs + 124);
	}

	internal unsafe static int GetHeaderHeight(CPreferences* prefs) {
		return *(int*)((nint)prefs + 128);
	}

	internal unsafe static int GetHorizontalScale(CPreferences* prefs) {
		return *(int*)((nint)prefs + 152);
	}

	internal unsafe static int GetSpellingEnabled(CPreferences* prefs) {
		return *(int*)((nint)prefs + 320);
	}

	internal unsafe static int GetLabelWidth(CPreferences* prefs) {
		return *(int*)((nint)prefs + 176);
	}

	internal unsafe static int GetLabelHeight(CPreferences* prefs) {
		return *(int*)((nint)prefs + 180);
	}

	internal unsafe static int GetWindowStyle(CPreferences* prefs) {
		return *(int*)((nint)prefs + 60);
	}

	/// <summary>
	/// Both units are stored as raw ints at offsets 364 and 368 and are cast to eUnit without
	/// validation, so any stored int comes back as an eUnit value.
	/// </summary>
	internal unsafe static eUnit GetPrimaryUnit(CPreferences* prefs) {
		return (eUnit)(*(int*)((nint)prefs + 364));
	}
	internal unsafe static eUnit GetSecondaryUnit(CPreferences* prefs) {
		return (eUnit)(*(int*)((nint)prefs + 368));
	}

	/// <summary>
	/// Returns the int at offset 192 only when the flag at 196 (the one GetNumberingEnabled reads)
	/// is nonzero, and 0 otherwise. For example, 192 = 5 with 196 = 0 gives 0, while 196 = 1 gives
	/// 5.
	/// </summary>
	internal unsafe static int GetFirstPageNumber(CPreferences* prefs) {
		int value;

		if (*(int*)((nint)prefs + 196) != 0) {
			value = *(int*)((nint)prefs + 192);
		}
		else {
			value = 0;
		}
		return value;
	}

	internal unsafe static int GetNumberingEnabled(CPreferences* prefs) {
		return *(int*)((nint)prefs + 196);
	}


	internal unsafe static int GetNumberingStart(CPreferences* prefs) {
		return *(int*)((nint)prefs + 200);
	}

	internal unsafe static int GetAutoSaveEnabled(CPreferences* prefs) {
		return *(int*)((nint)prefs + 184);
	}

	internal unsafe static int GetAutoSaveInterval(CPreferences* prefs) {
		return *(int*)((nint)prefs + 188);
	}

	internal unsafe static int GetRecentFileCount(CPreferences* prefs) {
		return *(int*)((nint)prefs + 164);
	}

	internal unsafe static int GetTabStops(CPreferences* prefs) {
		return *(int*)((nint)prefs + 344);
	}

	internal unsafe static int GetRulerVisible(CPreferences* prefs) {
		return *(int*)((nint)prefs + 316);
	}

	internal unsafe static int GetStatusBarMode(CPreferences* prefs) {
		return *(int*)((nint)prefs + 156);
	}


	internal unsafe static int GetDocumentFlags(CPreferences* prefs) {
		return *(int*)((nint)prefs + 28);
	}

	internal unsafe static int GetLeftIndent(CPreferences* prefs) {
		return *(int*)((nint)prefs + 264);
	}
	internal unsafe static int GetRightIndent(CPreferences* prefs) {
		return *(int*)((nint)prefs + 276);
	}

	internal unsafe static int GetFirstIndent(CPreferences* prefs) {
		return *(int*)((nint)prefs + 280);
	}

	internal unsafe static int GetSpacingBefore(CPreferences* prefs) {
		return *(int*)((nint)prefs + 288);
	}

	internal unsafe static int GetSpacingAfter(CPreferences* prefs) {
		return *(int*)((nint)prefs + 292);
	}

	internal unsafe static int GetLineSpacing(CPreferences* prefs) {
		return *(int*)((nint)prefs + 284);
	}

	internal unsafe static int GetTabWidth(CPreferences* prefs) {
		return *(int*)((nint)prefs + 300);
	}

	internal unsafe static int GetPrintMargin(CPreferences* prefs) {
		return *(int*)((nint)prefs + 420);
	}

	internal unsafe static int GetPrintOffset(CPreferences* prefs) {
		return *(int*)((nint)prefs + 424);
	}

	internal unsafe static int GetFontSize(CPreferences* prefs) {
		return *(int*)((nint)prefs + 336);
	}

	/// <summary>
	/// Same offset 16 that IsSpecialDocumentType tests.
	/// </summary>
	internal unsafe static int GetSkinKind(CPreferences* prefs) {
		return *(int*)((nint)prefs + 16);
	}


	internal unsafe static int GetColorScheme(CPreferences* prefs) {
		return *(int*)((nint)prefs + 464);
	}


	internal unsafe static void SetSkin(CPreferences* prefs, int iSkin) {
		*(int*)((nint)prefs + 20) = iSkin;
	}

	internal unsafe static void SetWindowStyle(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 60) = value;
	}

	internal unsafe static void SetUnitStyle(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 92) = value;
	}

	internal unsafe static void SetPageBorder(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 148) = value;
	}

	internal unsafe static void SetDocumentId(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 32) = value;
	}

	internal unsafe static void SetGridSpacing(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 96) = value;
	}

	internal unsafe static void SetGridOffset(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 104) = value;
	}

	internal unsafe static void SetSnapSpacing(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 120) = value;
	}

	internal unsafe static void SetSnapOffset(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 112) = value;
	}

	internal unsafe static void SetLabelPadding(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 124) = value;
	}

	internal unsafe static void SetHeaderHeight(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 128) = value;
	}

	internal unsafe static void SetFooterHeight(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 132) = value;
	}

	internal unsafe static void SetLabelWidth(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 176) = value;
	}

	internal unsafe static void SetLabelHeight(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 180) = value;
	}


	internal unsafe static void SetFirstPageNumber(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 192) = value;
	}

	internal unsafe static void SetNumberingEnabled(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 196) = value;
	}

	internal unsafe static void SetNumberingStart(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 200) = value;
	}

	internal unsafe static void SetAutoSaveInterval(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 188) = value;
	}


	internal unsafe static void SetDocumentFlags(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 28) = value;
	}

	internal unsafe static void SetLeftIndent(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 264) = value;
	}

	

	internal unsafe static void SetRightIndent(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 276) = value;
	}

	internal unsafe static void SetSpacingBefore(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 288) = value;
	}

	internal unsafe static void SetSpacingAfter(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 292) = value;
	}

	internal unsafe static void SetLineSpacing(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 284) = value;
	}



	internal unsafe static void SetBackgroundColor(CPreferences* prefs, int nClrBgrd) {
		*(int*)((nint)prefs + 36) = nClrBgrd;
	}

	/// <summary>
	/// InitLayoutPage copies this value into the layout page's field at 188.
	/// </summary>
	internal unsafe static int GetBackgroundColor(CPreferences* prefs) {
		return *(int*)((nint)prefs + 36);
	}

	internal unsafe static void SetWindowWidth(CPreferences* prefs, int nWidth) {
		*(int*)((nint)prefs + 40) = nWidth;
	}

	internal unsafe static void SetWindowHeight(CPreferences* prefs, int nHeight) {
		*(int*)((nint)prefs + 44) = nHeight;
	}

	internal unsafe static void SetWindowTop(CPreferences* prefs, int nTop) {
		*(int*)((nint)prefs + 48) = nTop;
	}

	internal unsafe static void SetWindowLeft(CPreferences* prefs, int nLeft) {
		*(int*)((nint)prefs + 52) = nLeft;
	}

	internal unsafe static void SetPrimaryLabels(CPreferences* prefs, int nLabels) {
		*(int*)((nint)prefs + 412) = nLabels;
	}

	internal unsafe static void SetSecondaryLabels(CPreferences* prefs, int nLabels) {
		*(int*)((nint)prefs + 416) = nLabels;
	}

	/// <summary>
	/// Offset 56 feeds the general page field at 1340 in LoadGeneralPage.
	/// </summary>
	internal unsafe static int GetTabCount(CPreferences* prefs) {
		return *(int*)((nint)prefs + 56);
	}

	internal unsafe static void SetTabCount(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 56) = value;
	}

	internal unsafe static void SetPreviewOffset(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 332) = value;
	}

	internal unsafe static void SetFontSizeValue(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 336) = value;
	}

	internal unsafe static int GetMaxWidth(CPreferences* prefs) {
		return *(int*)((nint)prefs + 76);
	}

	internal unsafe static void SetMaxWidth(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 76) = value;
	}

	internal unsafe static void SetMaxHeight(CPreferences* prefs, int n) {
		*(int*)((nint)prefs + 80) = n;
	}

	internal unsafe static int GetMaxHeight(CPreferences* prefs) {
		return *(int*)((nint)prefs + 80);
	}

	/// <summary>
	/// The unsigned id is stored bit for bit through an int cast, so 0xFFFFFFFF lands as -1.
	/// </summary>
	internal unsafe static void SetPageIdentifier(CPreferences* prefs, uint nId) {
		*(int*)((nint)prefs + 84) = (int)nId;
	}


	/// <summary>
	/// Normalises any nonzero input to 1; for example, 5 or -1 is stored as 1. For values written
	/// here, GetAutoHyphenation therefore returns only 0 or 1.
	/// </summary>
	internal unsafe static void SetAutoHyphenation(CPreferences* prefs, int value) {
		if ((int)value != 0) {
			*(int*)((nint)prefs + 68) = 1;
		}
		else {
			*(int*)((nint)prefs + 68) = 0;
		}
	}

	/// <summary>
	/// Applies the same 0/1 normalisation as SetAutoHyphenation. The printer help dialog methods
	/// store and read this flag inverted against their check box field.
	/// </summary>
	internal unsafe static void SetSnapToGrid(CPreferences* prefs, int value) {
		if (value != 0) {
			*(int*)((nint)prefs + 340) = 1;
		}
		else {
			*(int*)((nint)prefs + 340) = 0;
		}
	}

	internal unsafe static int GetAutoHyphenation(CPreferences* prefs) {
		return *(int*)((nint)prefs + 68);
	}

	internal unsafe static int GetSnapToGrid(CPreferences* prefs) {
		return *(int*)((nint)prefs + 340);
	}

	internal unsafe static void SetBackupCount(CPreferences* prefs, int value) {
		*(int*)((nint)prefs + 72) = value;
	}

	internal unsafe static int GetBackupCount(CPreferences* prefs) {
		return *(int*)((nint)prefs + 72);
	}

	internal unsafe static int GetPrintScale(CPreferences* prefs) {
		return *(int*)((nint)prefs + 324);
	}
	internal unsafe static int GetPrintQuality(CPreferences* prefs) {
		return *(int*)((nint)prefs + 328);
	}



	/// <summary>
	/// Deletes the pointer stored at offset 4 of the holder; the slot itself is not cleared.
	/// </summary>
	internal unsafe static void ReleaseTreeRoot(std.TreeRootHolder* holder) {
		delete(*(void**)((nint)holder + 4));
	}

	internal unsafe static void DeallocateTreeNode(std.TreeNodeAllocator* allocator, std.TreeNode._Node* _Ptr, uint count) {
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Reads the node address stored at offset 4 of the head and returns the address 4 bytes into
	/// that node, the same slot GetNodeRightLink gives for a node.
	/// </summary>
	internal unsafe static std.TreeNode._Node** GetTreeRootPointer(std.TreeHead* head) {
		return (std.TreeNode._Node**)(*(int*)((nint)head + 4) + 4);
	}

	/// <summary>
	/// Together, the node accessors fix the node layout: links at 0, 4 and 8, a colour byte at 16
	/// and a nil-marker byte at 17.
	/// </summary>
	internal unsafe static sbyte* GetNodeColorPointer(std.TreeNode._Node* _Pnode) {
		return (sbyte*)((nint)_Pnode + (nint)16);
	}

	internal unsafe static sbyte* GetNodeIsNilPointer(std.TreeNode._Node* _Pnode) {
		return (sbyte*)((nint)_Pnode + (nint)17);
	}

	internal unsafe static std.TreeNode._Node** GetNodeLeftLink(std.TreeNode._Node* _Pnode) {
		return (std.TreeNode._Node**)_Pnode;
	}
	
	internal unsafe static std.TreeNode._Node** GetNodeRightLink(std.TreeNode._Node* _Pnode) {
		return (std.TreeNode._Node**)((nint)_Pnode + (nint)4);
	}

	internal unsafe static std.TreeNode._Node** GetNodeParentLink(std.TreeNode._Node* _Pnode) {
		return (std.TreeNode._Node**)((nint)_Pnode + (nint)8);
	}


	/// <summary>
	/// Frees nodes starting at _Rootnode until it reaches one whose nil byte at offset 17 is
	/// nonzero. For each node it first recurses through the link at offset 8, then reads the link
	/// at offset 0 before deleting the current node, since that node's memory cannot be read after
	/// the delete. A nil root frees nothing.
	/// </summary>
	internal unsafe static void FreeTreeSubtree(std.TreeHead* head, std.TreeNode._Node* _Rootnode) {
		std.TreeNode._Node* _Pnode;

		_Pnode = _Rootnode;
		if (*GetNodeIsNilPointer(_Rootnode) == '\0') {
			do {
				FreeTreeSubtree(head, *GetNodeParentLink(_Pnode));
				_Pnode = *GetNodeLeftLink(_Pnode);
				delete((void*)_Rootnode);
				_Rootnode = _Pnode;
			} while (*GetNodeIsNilPointer(_Pnode) == '\0');
		}
	}


	/// <summary>
	/// Empty body: nothing is written to or read from the archive in either direction.
	/// </summary>
	internal unsafe static void SerializeState(PersistentObject* state, CArchive* ar) {
	}



	/// <summary>
	/// Binds control 1 to the control object at offset 148, and check box 14697 to the int at 264,
	/// the field that the two methods below invert against the snap-to-grid preference.
	/// </summary>
	internal unsafe static void ExchangePrinterHelpData(CPrinterHelpMsgDlg* dialog, CDataExchange* pDX) 	{
		DDX_Control(pDX, 1, (CWnd*)((nint)dialog + 148));
		DDX_Check(pDX, 14697, (int*)((nint)dialog + 264));
	}

/// <summary>
/// Calls amgf with 1 before reading the field at 264, then stores its inverse in the preferences: a
/// nonzero field writes 0 and a zero field writes 1. amey runs last.
/// </summary>
internal unsafe	static void InitPrinterHelpDialog(CPrinterHelpMsgDlg* dialog) {
		amgf((CWnd*)dialog, (int)1);
		int showTip = *(int*)((nint)dialog + 264) == 0 ? 1 : 0;
		SetSnapToGrid(abmm(), showTip);
		amey((CDialog*)dialog);
	}
/// <summary>
/// Applies the reverse mapping before calling amgf with 0 and amfc: a preference of 0 sets the
/// field to 1, and any nonzero preference sets it to 0. A round trip of field 1, preference 0,
/// field 1 restores the value.
/// </summary>
internal unsafe 	static int SavePrinterHelpDialog(CPrinterHelpMsgDlg* dialog) {
		int showTip = GetSnapToGrid(abmm()) == 0 ? 1 : 0;
		*(int*)((nint)dialog + 264) = showTip;
		amgf((CWnd*)dialog, (int)0);
		return amfc((CDialog*)dialog);
	}

internal unsafe static void ResetDevMode(CDevMode* devMode) {
		abtc(devMode);
	}

/// <summary>
/// Returns the first pointer-sized field of the object without copying or checking it.
/// </summary>
internal unsafe static _devicemodeW* GetDevModeHandle(CDevMode* devMode) {
		return *(_devicemodeW**)devMode;
	}
/// <summary>
/// Fills size with a fixed width and height for the paper code and returns the same pointer. Both
/// fields start at 0, so a code with no case yields 0 by 0. The switch works on paper - 1: paper 1
/// hits case 0 and gets 12240 by 15840, and paper 4 hits case 3 and gets 24480 by 15840, wider than
/// tall.
/// </summary>
internal unsafe static CSize* GetPaperSize(CSize* size, short paper) {
		*(int*)size = 0;
		*(int*)((nint)size + 4) = 0;
		// Several codes share one size; for example, cases 0, 1, 0x11 and 0x35 (papers 1, 2, 18
		// and 54) all give 12240 by 15840. Cases 0x2F and 0x30 are absent, so papers 48 and 49
		// return 0 by 0.
		switch (paper - 1) {
		case 0:
		case 1:
		case 0x11:
		case 0x35:
			*(int*)size = 12240;
			*(int*)((nint)size + 4) = 15840;
			break;
		case 2:
		case 0x10:
			*(int*)size = 15840;
			*(int*)((nint)size + 4) = 24480;
			break;
		case 3:
			*(int*)size = 24480;
			*(int*)((nint)size + 4) = 15840;
			break;
		case 4:
			*(int*)size = 12240;
			*(int*)((nint)size + 4) = 20160;
			break;
		case 5:
			*(int*)size = 7920;
			*(int*)((nint)size + 4) = 12240;
			break;
		case 6:
			*(int*)size = 10440;
			*(int*)((nint)size + 4) = 15120;
			break;
		case 7:
			*(int*)size = 16837;
			*(int*)((nint)size + 4) = 23811;
			break;
		case 8:
		case 9:
		case 0x36:
			*(int*)size = 11905;
			*(int*)((nint)size + 4) = 16837;
			break;
		case 0xA:
		case 0x3C:
			*(int*)size = 8390;
			*(int*)((nint)size + 4) = 11905;
			break;
		case 0xB:
			*(int*)size = 14173;
			*(int*)((nint)size + 4) = 20069;
			break;
		case 0xC:
			*(int*)size = 9977;
			*(int*)((nint)size + 4) = 14173;
			break;
		case 0xD:
			*(int*)size = 12240;
			*(int*)((nint)size + 4) = 18720;
			break;
		case 0xE:
			*(int*)size = 12188;
			*(int*)((nint)size + 4) = 15590;
			break;
		case 0xF:
			*(int*)size = 14400;
			*(int*)((nint)size + 4) = 20160;
			break;
		case 0x12:
			*(int*)size = 5580;
			*(int*)((nint)size + 4) = 12780;
			break;
		case 0x13:
			*(int*)size = 5940;
			*(int*)((nint)size + 4) = 13680;
			break;
		case 0x14:
			*(int*)size = 6480;
			*(int*)((nint)size + 4) = 14940;
			break;
		case 0x15:
			*(int*)size = 6840;
			*(int*)((nint)size + 4) = 15840;
			break;
		case 0x16:
			*(int*)size = 7200;
			*(int*)((nint)size + 4) = 16560;
			break;
		case 0x17:
			*(int*)size = 24480;
			*(int*)((nint)size + 4) = 31680;
			break;
		case 0x18:
			*(int*)size = 31680;
			*(int*)((nint)size + 4) = 48960;
			break;
		case 0x19:
			*(int*)size = 48960;
			*(int*)((nint)size + 4) = 63360;
			break;
		case 0x1A:
			*(int*)size = 6236;
			*(int*)((nint)size + 4) = 12472;
			break;
		case 0x1B:
			*(int*)size = 9184;
			*(int*)((nint)size + 4) = 12982;
			break;
		case 0x1C:
			*(int*)size = 18368;
			*(int*)((nint)size + 4) = 25965;
			break;
		case 0x1D:
			*(int*)size = 12982;
			*(int*)((nint)size + 4) = 18368;
			break;
		case 0x1E:
			*(int*)size = 6462;
			*(int*)((nint)size + 4) = 9184;
			break;
		case 0x1F:
			*(int*)size = 6462;
			*(int*)((nint)size + 4) = 12982;
			break;
		case 0x20:
			*(int*)size = 14173;
			*(int*)((nint)size + 4) = 20012;
			break;
		case 0x21:
			*(int*)size = 9977;
			*(int*)((nint)size + 4) = 14173;
			break;
		// Unlike most entries, this one and cases 3, 0x26 and 0x2D give a width larger than the
		// height.
		case 0x22:
			*(int*)size = 9977;
			*(int*)((nint)size + 4) = 7086;
			break;
		case 0x23:
			*(int*)size = 6236;
			*(int*)((nint)size + 4) = 13039;
			break;
		case 0x24:
			*(int*)size = 5580;
			*(int*)((nint)size + 4) = 10800;
			break;
		case 0x25:
			*(int*)size = 5220;
			*(int*)((nint)size + 4) = 9360;
			break;
		case 0x26:
			*(int*)size = 21420;
			*(int*)((nint)size + 4) = 15840;
			break;
		case 0x27:
			*(int*)size = 12240;
			*(int*)((nint)size + 4) = 17280;
			break;
		case 0x28:
			*(int*)size = 12240;
			*(int*)((nint)size + 4) = 18720;
			break;
		case 0x29:
			*(int*)size = 14173;
			*(int*)((nint)size + 4) = 20012;
			break;
		case 0x2A:
			*(int*)size = 5669;
			*(int*)((nint)size + 4) = 8390;
			break;
		case 0x2B:
			*(int*)size = 12960;
			*(int*)((nint)size + 4) = 15840;
			break;
		case 0x2C:
			*(int*)size = 14400;
			*(int*)((nint)size + 4) = 15840;
			break;
		case 0x2D:
			*(int*)size = 21600;
			*(int*)((nint)size + 4) = 15840;
			break;
		case 0x2E:
			*(int*)size = 12472;
			*(int*)((nint)size + 4) = 12472;
			break;
		case 0x31:
			*(int*)size = 13680;
			*(int*)((nint)size + 4) = 17280;
			break;
		case 0x32:
			*(int*)size = 13680;
			*(int*)((nint)size + 4) = 21600;
			break;
		case 0x33:
			*(int*)size = 16833;
			*(int*)((nint)size + 4) = 25920;
			break;
		case 0x34:
			*(int*)size = 13348;
			*(int*)((nint)size + 4) = 18273;
			break;
		case 0x37:
			*(int*)size = 13680;
			*(int*)((nint)size + 4) = 17280;
			break;
		case 0x38:
			*(int*)size = 12869;
			*(int*)((nint)size + 4) = 20182;
			break;
		case 0x39:
			*(int*)size = 17291;
			*(int*)((nint)size + 4) = 27609;
			break;
		case 0x3A:
			*(int*)size = 12240;
			*(int*)((nint)size + 4) = 18273;
			break;
		case 0x3B:
			*(int*)size = 11905;
			*(int*)((nint)size + 4) = 18708;
			break;
		case 0x3D:
			*(int*)size = 10318;
			*(int*)((nint)size + 4) = 14570;
			break;
		case 0x3E:
			*(int*)size = 18255;
			*(int*)((nint)size + 4) = 25228;
			break;
		case 0x3F:
			*(int*)size = 9864;
			*(int*)((nint)size + 4) = 13322;
			break;
		case 0x40:
			*(int*)size = 11395;
			*(int*)((nint)size + 4) = 15647;
			break;
		case 0x41:
			*(int*)size = 23811;
			*(int*)((nint)size + 4) = 33675;
			break;
		case 0x42:
			*(int*)size = 16837;
			*(int*)((nint)size + 4) = 23811;
			break;
		case 0x43:
			*(int*)size = 18255;
			*(int*)((nint)size + 4) = 25228;
			break;
		}
		return size;
	}





	internal unsafe static char* GetDefaultText() { return jnt; }


internal 	static int GetNoneValue() { return 0; }


	/// <summary>
	/// Allocates 168 bytes and constructs them with abuj; a null allocation returns null without
	/// calling abuj. If abuj throws, constructed is still false and the finally block passes the
	/// block to FreeMemoryBlock through ___CxxCallUnwindDelDtor. Otherwise the caller owns the
	/// object.
	/// </summary>
	internal unsafe static CObject* CreateProjectNavBottom() {
		CProjectNavBottom* created;
		CProjectNavBottom* result;
		bool constructed;
		CProjectNavBottom* memory;

		memory = (CProjectNavBottom*)@new(168u);
		constructed = false;
		try {
			if (memory != null) {
				created = abuj(memory);
				result = created;
				constructed = true;
			}
			else {
				result = null;
				constructed = true;
			}
		}
		finally {
			if (!constructed) {
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)memory);
			}
		}
		return (CObject*)result;
	}
internal unsafe	static CRuntimeClass* GetProjectNavBottomRuntimeClass() { return anbu(); }
internal unsafe	static AFX_MSGMAP* GetProjectNavBottomMessageMap(CProjectNavBottom* navBottom) { return abue(); }

internal unsafe static void SetSaveConfig(CProjectNavBottom* navBottom, int bSaveConfig) {
		*(int*)((nint)navBottom + 124) = bSaveConfig;
}

/// <summary>
/// Zeroes the field at 128, then calls vdo on the window at offset 160 with x 0, y -2, a width four
/// less than the int at 140 and a height taken from system metric 3. The window at 156 gets
/// all-zero geometry; both vdo calls pass 1 as the last argument.
/// </summary>
internal unsafe	static void LayoutProjectNavBottom(CProjectNavBottom* navBottom) {

		int scrollHeight;

		*(int*)((nint)navBottom + 128) = 0;
		scrollHeight = GetSystemMetrics(3);
		vdo(*(CWnd**)((nint)navBottom + 160), 0, -2, *(int*)((nint)navBottom + 140) - 4, scrollHeight, 1);
		vdo(*(CWnd**)((nint)navBottom + 156), 0, 0, 0, 0, 1);

	}


/// <summary>
/// Releases mouse capture, stops timer 0 on the window handle at offset 32, clears the field at 132
/// and resets 152 to -6, whatever the flags and point.
/// </summary>
internal unsafe	static void OnProjectNavBottomLButtonUp(CProjectNavBottom* navBottom, uint nFlags, CPoint point) {
		ReleaseCapture();
		KillTimer(*(int*)((nint)navBottom + 32), 0u);
		*(int*)((nint)navBottom + 132) = 0;
		*(int*)((nint)navBottom + 152) = -6;
	}

/// <summary>
/// The two jump methods differ only in the direction passed to abvn: 1 for start and -1 for end,
/// with the flag forwarded unchanged.
/// </summary>
internal unsafe	static void JumpToStart(CProjectNavBottom* navBottom, int bJumpToStart) { abvn(navBottom, 1, bJumpToStart); }
internal unsafe	static void JumpToEnd(CProjectNavBottom* navBottom, int bJumpToEnd) { abvn(navBottom, -1, bJumpToEnd); }

internal unsafe static void InitPromptTransferDialog(CPromptForTransferPaperTypeDlg* dialog) {
		amfh((CDialog*)dialog);
	}

/// <summary>
/// No fields are exchanged for this dialog.
/// </summary>
internal unsafe static void ExchangePromptTransferData(CPromptForTransferPaperTypeDlg* dialog, CDataExchange* pDX) {}

internal unsafe static AFX_MSGMAP* GetPromptTransferMessageMap(CPromptForTransferPaperTypeDlg* dialog) { return abvw(); }

/// <summary>
/// Passes the id pair 14698 and 14699 to amow, picking 14698 when the answer field at 148 is
/// nonzero and 14699 otherwise. The two setters below write that field as 1 or 0. Always returns 1.
/// </summary>
internal unsafe static int UpdatePromptTransferText(CPromptForTransferPaperTypeDlg* dialog) {
		if (*(int*)((nint)dialog + 148) != 0) {
			amow((CWnd*)dialog, 14698, 14699, 14698u);
		}
		else {
			amow((CWnd*)dialog, 14698, 14699, 14699u);
		}
		return 1;
	}

internal unsafe	static void SetPromptTransferAnswerYes(CPromptForTransferPaperTypeDlg* dialog) {
		*(int*)((nint)dialog + 148) = 1;
	}

internal unsafe	static void SetPromptTransferAnswerNo(CPromptForTransferPaperTypeDlg* dialog) {
		*(int*)((nint)dialog + 148) = 0;
	}


internal unsafe	static AFX_MSGMAP* GetPageSetupMessageMap(CPageSetupDlg* pageSetup) { return abwb(); }


	/// <summary>
	/// Shows a modal colour dialog and, only on OK, stores the chosen colour as the target of the
	/// handle at offset 148; Cancel leaves the previous target. That handle must already come from
	/// AllocateColorHandle and must not have been freed.
	/// </summary>
	internal unsafe static void ChoosePageSetupColor(CPageSetupDlg* pageSetup) {
		System.Windows.Forms.ColorDialog dialog = new System.Windows.Forms.ColorDialog();
		System.Windows.Forms.DialogResult result = dialog.ShowDialog();
		if (result == System.Windows.Forms.DialogResult.OK)
		{
			System.Drawing.Color tmpColor = dialog.Color;
			SetColorHandleTarget((ObjectHandle*)((nint)pageSetup + 148), tmpColor);
		}
		return;
	}

	/// <summary>
	/// Toggles the flag at 2856 (0 becomes 1, any nonzero value becomes 0), swaps the pair at
	/// 1400/1404 and the pair at 2832/2836, then recounts columns and rows. The recount must follow
	/// the swaps because CountPageSetupColumns reads 1400 and 2832 and CountPageSetupRows reads
	/// 1404 and 2836. amgf with 0 runs last.
	/// </summary>
	internal unsafe static void SwapPageSetupMargins(CPageSetupDlg* pageSetup) {
		int swap;
		
		int newFlags = *(int*)((nint)pageSetup + 2856) == 0 ? 1 : 0;
		*(int*)((nint)pageSetup + 2856) = newFlags;
		swap = *(int*)((nint)pageSetup + 1400);
		*(int*)((nint)pageSetup + 1400) = *(int*)((nint)pageSetup + 1404);
		*(int*)((nint)pageSetup + 1404) = swap;
		swap = *(int*)((nint)pageSetup + 2832);
		*(int*)((nint)pageSetup + 2832) = *(int*)((nint)pageSetup + 2836);
		*(int*)((nint)pageSetup + 2836) = swap;
		*(int*)((nint)pageSetup + 2840) = CountPageSetupColumns(pageSetup);
		*(int*)((nint)pageSetup + 2844) = CountPageSetupRows(pageSetup);
		amgf((CWnd*)pageSetup, 0);
	}


	/// <summary>
	/// Acts only when amgf with 1 returns nonzero: it runs abwj, then sets the flag at 2856 to 0
	/// when the int at 1400 exceeds the one at 1404 and to 1 otherwise. Equal values also give 1,
	/// and 15840 with 12240 gives 0. amgf with 0 follows.
	/// </summary>
	internal unsafe static void ResolvePageSetupOrientation(CPageSetupDlg* pageSetup) {
		if (amgf((CWnd*)pageSetup, (int)1) != 0) {
			abwj(pageSetup, true);
			if (*(int*)((nint)pageSetup + 1400) > *(int*)((nint)pageSetup + 1404)) {
				*(int*)((nint)pageSetup + 2856) = 0;
			}
			else {
				*(int*)((nint)pageSetup + 2856) = 1;
			}
			amgf((CWnd*)pageSetup, (int)0);
		}
	}

/// <summary>
/// Because SwapPageSetupMargins toggles the flag, the flag is 0 after this call whatever its
/// starting value.
/// </summary>
internal unsafe	static void SwapPageSetupIfFlagged(CPageSetupDlg* pageSetup) {
		if (*(int*)((nint)pageSetup + 2856) != 0) {
			SwapPageSetupMargins(pageSetup);
		}
	}

/// <summary>
/// Swaps unless the flag is already 1; starting from 0, the toggle leaves it at 1.
/// </summary>
internal unsafe	static void SwapPageSetupIfNotFlagged(CPageSetupDlg* pageSetup) {
		if (*(int*)((nint)pageSetup + 2856) != 1) {
			SwapPageSetupMargins(pageSetup);
		}
	}

/// <summary>
/// Adds one column step per pass, building an extent from the accumulated gutter, the accumulated
/// column widths and both margins. It stops once the extent reaches the paper width at 1400, or as
/// soon as it lands within 20 of it. Worked: width 1000, column 300, gutter 10 and margins 50 each
/// give extents 400, 710 and 1020; 1020 lies in 980..1020, so the loop breaks with pagesAcross 4
/// and returns 3. A width of -20 or less returns 0.
/// </summary>
internal unsafe static int CountPageSetupColumns(CPageSetupDlg* pageSetup) {
		int pagesAcross = 1;
		int extent, offset, position;
		int paperWidth = *(int*)((nint)pageSetup + 1400);
		int columnWidth;
		int printableWidth = paperWidth + 20;
		if (0 < printableWidth) {
			int gutterAcross, minimumWidth, firstMargin;
			int secondMargin = *(int*)((nint)pageSetup + 1416);
			firstMargin = *(int*)((nint)pageSetup + 1408);
			minimumWidth = paperWidth - 20;
			columnWidth = *(int*)((nint)pageSetup + 2832);
			position = columnWidth;
			gutterAcross = *(int*)((nint)pageSetup + 2852);
			offset = 0;
			do {
				extent = offset + position + firstMargin + secondMargin;
				pagesAcross += 1;
				offset += gutterAcross;
				position += columnWidth;
				if (minimumWidth <= extent && extent <= paperWidth + 20) break;
			} while (extent < printableWidth);
			if (pagesAcross <= 0) {
				pagesAcross = 2;
			}
		}
		return pagesAcross - 1;
	}



/// <summary>
/// Works like CountPageSetupColumns on the height at 1404, the row height at 2836, the gutter at
/// 2848 and the margins at 1412/1420, but without the early stop: it loops while the extent stays
/// below the height. Worked: height 1000, row 300, gutter 10 and margins 50 each give extents 400,
/// 710 and 1020, so pagesDown is 4 and 3 is returned. A height of 0 or less returns 0.
/// </summary>
internal unsafe	static int CountPageSetupRows(CPageSetupDlg* pageSetup) {
		int pagesDown = 1;
		int offset, position, extent;
		int paperHeight = *(int*)((nint)pageSetup + 1404);
		if (0 < paperHeight) {
			int gutterDown, firstMargin;
			int secondMargin = *(int*)((nint)pageSetup + 1420);
			firstMargin = *(int*)((nint)pageSetup + 1412);
			int rowHeight = *(int*)((nint)pageSetup + 2836);
			position = rowHeight;
			gutterDown = *(int*)((nint)pageSetup + 2848);
			offset = 0;
			do {
				extent = offset + position + firstMargin + secondMargin;
				pagesDown += 1;
				offset += gutterDown;
				position += rowHeight;
			} while (extent < paperHeight);
			if (pagesDown <= 0) {
				pagesDown = 2;
			}
		}
		return pagesDown - 1;
	}

internal unsafe	static void BeginPageSetupUpdate(CPageSetupDlg* pageSetup) {
		amgf((CWnd*)pageSetup, 1);
	}

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecuritySafeCritical()]
internal unsafe static ObjectHandle* AllocateColorHandle(ObjectHandle* objectHandle) {
		// Allocates a normal GCHandle with a null target and stores its IntPtr value as a 32-bit
		// int in the slot. SetColorHandleTarget later fills the target, and FreeColorHandle
		// releases the handle.
		System.IntPtr handlePtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(int*)objectHandle = (int)handlePtr.ToPointer();
		return objectHandle;
	}


	[System.Diagnostics.DebuggerStepThrough()]
	[System.Security.SecurityCritical()]
	internal unsafe static void FreeColorHandle(ObjectHandle* objectHandle) {
		// Rebuilds the GCHandle from the stored int, frees it and zeroes the slot, so the slot no
		// longer holds the freed value.
		nint handlePtr = new System.IntPtr(*(int*)objectHandle);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Free();
		*(int*)objectHandle = 0;
	}


	[System.Security.SecurityCritical()]
	[System.Diagnostics.DebuggerStepThrough()]
internal unsafe static ObjectHandle* SetColorHandleTarget(ObjectHandle* objectHandle, System.Drawing.Color t) {
		// Color is a struct, so assigning it to Target stores a boxed copy; later changes to the
		// caller's value do not reach the handle.
		nint handlePtr = new System.IntPtr(*(int*)objectHandle);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Target = t;
		return objectHandle;
	}



/// <summary>
/// Sends message 0x14A to the window handle stored at offset 32 of the combo box, with the index as
/// wParam and the string pointer as lParam, and returns the SendMessageW result unchanged.
/// </summary>
internal unsafe static int SetComboBoxItemText(CComboBox* comboBox, int nIndex, char* lpszString) { return SendMessageW(*(int*)((nint)comboBox + 32), 0x14A, (uint)nIndex, lpszString); }
}
