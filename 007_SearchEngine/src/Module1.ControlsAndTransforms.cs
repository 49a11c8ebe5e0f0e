/*
 * Thin helpers behind custom Windows controls, plus a small software rasteriser. The
 * device-context wrappers read the HDC stored at offset 4 of a CDC and pass it to GDI. The control
 * handlers read and write flags, timer ids and the window handle (offset 32) at fixed offsets
 * inside each control, and pass default behaviour to WndDefault. The rest works on 2D affine
 * transforms stored as six floats and on COLORREF channels, and fills pixels in a TagBitmapBits
 * target. FractalSubdivide fills a byte grid recursively through static fields that must be set
 * before the first call.
 */
using System;
using System.Linq;

internal unsafe partial class Module1 {
	/// <summary>
	/// Each Cdc* wrapper reads the HDC from offset 4 of the CDC and forwards every other argument
	/// unchanged to the matching Win32 call, so the result is whatever GDI returns.
	/// </summary>
	internal static int CdcDrawText(global::CDC* a, char* lpszString, int nCount, global::tagRECT* lpRect, uint nFormat) {
		return ((int) (global::Module1.DrawTextW(*(global::HDC__**) ((nint) a + 4), lpszString, nCount, lpRect, nFormat)));
	}
	internal static global::CSize* CdcTabbedTextOut(global::CDC* a, global::CSize* b, int x, int y, char* lpszString, int nCount, int nTabPositions, int* lpnTabStopPositions, int nTabOrigin) {
		// TabbedTextOutW packs the text extent into one value: width in the low 16 bits, height in
		// the high 16. Each half is sign-extended through short into the two ints of b. For
		// example, 0x00100050 gives width 80 and height 16.
		uint c = ((uint) (global::Module1.TabbedTextOutW(*(global::HDC__**) ((nint) a + 4), x, y, lpszString, nCount, nTabPositions, lpnTabStopPositions, nTabOrigin)));
		*(int*) b = (short) c;
		*(int*) ((nint) b + 4) = (short) (c >> 16);
		// Returns the caller's buffer so the call can be chained, as a by-value CSize return would
		// be.
		return b;
	}
	internal static int CdcExtTextOut(global::CDC* a, int x, int y, uint nOptions, global::tagRECT* lpRect, char* lpszString, uint nCount, int* lpDxWidths) {
		return ((int) (global::Module1.ExtTextOutW(*(global::HDC__**) ((nint) a + 4), x, y, nOptions, lpRect, lpszString, nCount, lpDxWidths)));
	}
	internal static int CdcTextOut(global::CDC* a, int x, int y, char* lpszString, int nCount) {
		return ((int) (global::Module1.TextOutW(*(global::HDC__**) ((nint) a + 4), x, y, lpszString, nCount)));
	}
	internal static int CdcRectVisible(global::CDC* a, global::tagRECT* lpRect) {
		return ((int) (global::Module1.RectVisible(*(global::HDC__**) ((nint) a + 4), lpRect)));
	}
	internal static int CdcPtVisible(global::CDC* a, int x, int y) {
		return ((int) (global::Module1.PtVisible(*(global::HDC__**) ((nint) a + 4), x, y)));
	}
	internal static global::CRuntimeClass* GetButtonBaseClass() {
		return global::Module1.ButtonGetThisClass();
	}
	internal static int FancyCustomSliderCreate(global::CTPFancyCustomSlider* a, global::tagRECT* rect, global::CWnd* pParentWnd, uint nID, uint bitmapID, uint disabledBitmapID, int rangeMin, int rangeMax) {
		return ((int) (global::Module1.CustomSliderCreate(((global::CTPCustomSlider*) (a)), rect, pParentWnd, nID, bitmapID, disabledBitmapID, rangeMin, rangeMax)));
	}
	internal static global::CRuntimeClass* GetUnitEditBaseClass() {
		return global::Module1.UnitEditGetThisClass();
	}
	internal static void BaseCommandTargetInit(global::CBaseCommandTarget* a) {
	}
	internal static void BaseCommandTargetOnUpdate(global::CBaseCommandTarget* a, global::CView* pSender, int lHint, global::CObject* pHint) {
	}
	internal static global::CWnd* BaseCommandTargetGetWnd(global::CBaseCommandTarget* a) {
		// Ignores the instance and always returns the one shared static window.
		return global::Module1.CommandTargetWnd;
	}
	internal static global::CRuntimeClass* LineStyleComboGetBaseClass() {
		return global::Module1.LineComboBaseGetThisClass();
	}
	internal static bool LineStyleComboCreate(global::CTPCbLineStyle* a, uint dwStyle, global::CRect* rect, global::CWnd* pParentWnd, uint nID) {
		// Clears the 512 bit from the caller's style and forces a fixed set of style bits on. If
		// creation fails (0), the list is left unpopulated and false is returned.
		if (global::Module1.ComboBoxCreate(((global::CComboBox*) (a)), ((dwStyle & ~512U) | 2162771U), ((global::tagRECT*) (rect)), pParentWnd, nID) == 0) {
			return false;
		}
		global::Module1.LineStyleComboPopulate(a);
		return true;
	}
	internal static global::CLsBase* LineStyleComboGetSelected(global::CTPCbLineStyle* a) {
		global::HWND__* hwnd = *(global::HWND__**) ((nint) a + 32);
		if (global::Module1.IsWindow(hwnd) == 0) {
			return null;
		}
		// ComboGetCurSel asks for the current selection; a negative result means nothing is selected,
		// which is returned as null.
		int b = global::Module1.SendMessageW(hwnd, ComboGetCurSel, 0U, 0);
		if (b < 0) {
			return null;
		}
		return global::Module1.LineStylesListGetAt(*(global::CLineStylesList**) ((nint) a + 128), b);
	}
	internal static global::CRuntimeClass* LineComboGetBaseClass() {
		return global::Module1.LineComboBaseGetThisClass();
	}
	internal static global::CRuntimeClass* LineEndsComboGetBaseClass() {
		return global::Module1.LineComboBaseGetThisClass();
	}
	internal static bool LineEndsComboCreate(global::CTPCbLineEnds* a, uint dwStyle, global::CRect* rect, global::CWnd* pParentWnd, uint nID) {
		if (global::Module1.ComboBoxCreate(((global::CComboBox*) (a)), ((dwStyle & ~512U) | 2162771U), ((global::tagRECT*) (rect)), pParentWnd, nID) == 0) {
			return false;
		}
		global::Module1.LineEndsComboPopulate(a);
		return true;
	}
	internal static global::CLeBase* LineEndsComboGetSelected(global::CTPCbLineEnds* a) {
		// A negative CB_GETCURSEL result means no selection and gives null. Otherwise the index is
		// looked up in the list pointer stored at offset 128.
		int b = global::Module1.SendMessageW(*(global::HWND__**) ((nint) a + 32), ComboGetCurSel, 0U, 0);
		if (b < 0) {
			return null;
		}
		return global::Module1.LineEndsListGetAt(*(global::CLineEndsList**) ((nint) a + 128), b);
	}
	/// <summary>
	/// The theme fallbacks report that no theme is present. Open returns a null handle, Close and
	/// DrawThemeEdge return E_FAIL, and both "active" queries return 0.
	/// </summary>
	internal static void* OpenThemeDataFallback(global::HWND__* a, char* b) {
		return null;
	}
	internal static int CloseThemeDataFallback(void* a) {
		return ((int) (-2147467259));
	}
	internal static int DrawThemeEdgeFallback(void* hTheme, global::HDC__* hdc, int iPartId, int iStateId, global::tagRECT* pDestRect, uint uEdge, uint uFlags, global::tagRECT* pContentRect) {
		return ((int) (-2147467259));
	}
	internal static int IsThemeActiveFallback() {
		return ((int) (0));
	}
	internal static int IsAppThemedFallback() {
		return ((int) (0));
	}
	internal static global::CUIThemeWrapper* UIThemeWrapperConstruct(global::CUIThemeWrapper* a) {
		*(int*) a = 0;
		return a;
	}
	internal static void UIThemeWrapperDestruct(global::CUIThemeWrapper* a) {
		global::Module1.UIThemeWrapperUnloadTheme(a);
	}
	internal static bool UIThemeWrapperIsThemeNull(global::CUIThemeWrapper* a) {
		return *(int*) a == 0;
	}
	internal static global::CRuntimeClass* MouseSensitiveButtonGetBaseClass() {
		return global::Module1.BitmapButtonGetThisClass();
	}
	internal static global::AFX_MSGMAP* MouseSensitiveButtonGetMessageMap(global::CTPMouseSensitiveButton* a) {
		return global::Module1.MouseSensitiveButtonGetThisMessageMap();
	}
	internal static int MouseSensitiveButtonCreate(global::CTPMouseSensitiveButton* a, char* lpszWindowName, uint dwStyle, global::tagRECT* rect, global::CWnd* pParentWnd, uint nID, global::CCreateContext* pContext) {
		// The window class name comes from the string view at offset 208, so it must be filled in
		// before Create is called.
		return ((int) (global::Module1.WndCreate(((global::CWnd*) (a)), global::Module1.AtlStringViewGetText(((global::AtlStringView*) ((nint) a + 208))), lpszWindowName, dwStyle, rect, pParentWnd, nID, pContext)));
	}
	internal static void MouseSensitiveButtonLoadBitmaps(global::CTPMouseSensitiveButton* a) {
		// Passes the five bitmap resource ids stored in consecutive ints from offset 216 to 232,
		// with a final false flag.
		global::Module1.MouseSensitiveButtonSetBitmaps(a, ((uint) (*(int*) ((nint) a + 216))), ((uint) (*(int*) ((nint) a + 220))), ((uint) (*(int*) ((nint) a + 224))), ((uint) (*(int*) ((nint) a + 228))), ((uint) (*(int*) ((nint) a + 232))), false);
	}
	internal static void MouseSensitiveButtonOnMouseMove(global::CTPMouseSensitiveButton* a, uint nFlags, global::CPoint point) {
		// Default processing runs first, then offset 172 holds the current hover flag and 176 the
		// previous one, so the repaint below fires only on a change.
		global::Module1.WndDefault(((global::CWnd*) (a)));
		global::HWND__* hwnd = *(global::HWND__**) ((nint) a + 32);
		int* hover = (int*) ((nint) a + 172);
		int* previousHover = (int*) ((nint) a + 176);
		if (global::Module1.MouseSensitiveButtonHitTest(a, *(global::tagPOINT*)(&point))) {
			*previousHover = *hover;
			*hover = 1;
		}
		else {
			*previousHover = *hover;
			*hover = 0;
		}
		// Offset 160 is the pressed flag set by OnLButtonDown, 164 the timer id and 168 whether
		// that timer is running. While the button is not pressed, one 10 ms timer with id 102 is
		// started. Once it is pressed, any running timer is killed.
		if (*(int*) ((nint) a + 160) == 0) {
			if (*(int*) ((nint) a + 168) == 0) {
				*(int*) ((nint) a + 164) = ((int) (global::Module1.SetTimer(hwnd, 102U, 10U, null)));
				*(int*) ((nint) a + 168) = 1;
			}
		}
		else if (*(int*) ((nint) a + 168) != 0) {
			global::Module1.KillTimer(hwnd, ((uint) (*(int*) ((nint) a + 164))));
			*(int*) ((nint) a + 168) = 0;
		}
		// Repaints without erasing the background, and only when the hover state flipped.
		if (*previousHover != *hover) {
			global::Module1.InvalidateRect(hwnd, null, 0);
		}
	}
	internal static void MouseSensitiveButtonOnLButtonDown(global::CTPMouseSensitiveButton* a, uint nFlags, global::CPoint point) {
		global::Module1.WndDefault(((global::CWnd*) (a)));
		global::HWND__* hwnd = *(global::HWND__**) ((nint) a + 32);
		// The press is recorded only when the click lands inside the hit area. The mouse is then
		// captured so that later moves and the release still reach this button when the cursor
		// leaves it.
		int pressed = global::Module1.MouseSensitiveButtonHitTest(a, *(global::tagPOINT*)(&point)) ? 1 : 0;
		*(int*) ((nint) a + 160) = pressed;
		if (pressed != 0) {
			*(int*) ((nint) a + 176) = *(int*) ((nint) a + 172);
			*(int*) ((nint) a + 172) = 1;
			global::Module1.WndFromHandle(global::Module1.SetCapture(hwnd));
			global::Module1.InvalidateRect(hwnd, null, 0);
		}
		else {
			*(int*) ((nint) a + 176) = *(int*) ((nint) a + 172);
			*(int*) ((nint) a + 172) = 0;
		}
	}
	internal static void MouseSensitiveButtonOnEnable(global::CTPMouseSensitiveButton* a, int bEnable) {
		// Repaints after the enabled state changes so the drawn bitmap follows it.
		global::Module1.WndDefault(((global::CWnd*) (a)));
		global::Module1.InvalidateRect(*(global::HWND__**) ((nint) a + 32), null, 0);
	}
	internal static void MouseSensitiveButtonEnable(global::CTPMouseSensitiveButton* a, int pEnable) {
		global::Module1.WndEnable(((global::CWnd*) (a)), pEnable);
	}
	internal static void PropertyExchangeSerialize(global::PropertyExchange* a, global::CArchive* ar) {
	}
	internal static global::CRuntimeClass* FancySliderGetBaseClass() {
		return global::Module1.CustomSliderGetThisClass();
	}
	internal static global::AFX_MSGMAP* UnitEditGetMessageMap(global::CTPUnitEdit* a) {
		return global::Module1.UnitEditGetThisMessageMap();
	}
	internal static void UnitEditSetWrap(global::CTPUnitEdit* a, int wrap) {
		*(int*) ((nint) a + 176) = wrap;
	}
	internal static void UnitEditOnKeyDown(global::CTPUnitEdit* a, uint nChar, uint nRepCnt, uint nFlags) {
		global::Module1.WndDefault(((global::CWnd*) (a)));
	}
	internal static void UnitEditSetRange(global::CTPUnitEdit* a, double lo, double hi) {
		*(double*) ((nint) a + 128) = lo;
		*(double*) ((nint) a + 136) = hi;
		*(int*) ((nint) a + 176) = 0;
		int b = *(int*) ((nint) a + 184);
		if (b == 8 && lo == 0 && hi == 36000) {
			*(int*) ((nint) a + 176) = 1;
		}
		if (b == 9 && lo == 0 && hi == 6.283185307179586) {
			*(int*) ((nint) a + 176) = 1;
		}
	}
	internal static void UnitEditNotifyParent(global::CTPUnitEdit* a, int id) {
		*(int*) ((nint) a + 124) = id;
		global::Module1.ToolPaletteControlNotify(((global::ToolPaletteControl*) ((nint) a + 116)), 0, ((uint) (global::Module1.WndGetDlgCtrlId(((global::CWnd*) (a))))), 0U);
	}
	internal static int UnitEditIsArrowKeyDown(global::CTPUnitEdit* a) {
		return *(int*) ((nint) a + 180);
	}
	internal static int UnitEditPreTranslateMessage(global::CTPUnitEdit* a, global::tagMSG* pMsg) {
		// On WM_KEYUP of VK_UP or VK_DOWN, the arrow-held flag at 180 is cleared. Two
		// notifications follow, carrying 3842 and then 3843 in offset 124, always in that order.
		if (*(int*) ((nint) pMsg + 4) == 257) {
			uint c = ((uint) (*(int*) ((nint) pMsg + 8)));
			if (c == 38 || c == 40) {
				global::ToolPaletteControl* palette = (global::ToolPaletteControl*) ((nint) a + 116);
				*(int*) ((nint) a + 180) = 0;
				*(int*) ((nint) a + 124) = 3842;
				global::Module1.ToolPaletteControlNotify(palette, 0, ((uint) (global::Module1.WndGetDlgCtrlId(((global::CWnd*) (a))))), 0U);
				*(int*) ((nint) a + 124) = 3843;
				global::Module1.ToolPaletteControlNotify(palette, 0, ((uint) (global::Module1.WndGetDlgCtrlId(((global::CWnd*) (a))))), 0U);
			}
		}
		// The message always goes on to the base pre-translation, even after the arrow-key
		// notifications.
		return ((int) (global::Module1.WndPreTranslateMessage(((global::CWnd*) (a)), pMsg)));
	}
	internal static void UnitEditOnChar(global::CTPUnitEdit* a, uint nChar, uint nRepCnt, uint nFlags) {
		// Tab (9) or Enter (13) ends editing and is never passed to default handling, so it is not
		// inserted into the text. If the flag at 192 is set, the parent gets UnitEditDoneMessage
		// with this object as wParam. Otherwise focus simply moves to the parent.
		bool finished = nChar == 9 || nChar == 13;
		global::CWnd* b = global::Module1.WndFromHandle(global::Module1.GetParent(*(global::HWND__**) ((nint) a + 32)));
		if (finished && b != null) {
			global::HWND__* parentHwnd = *(global::HWND__**) ((nint) b + 32);
			if (*(int*) ((nint) a + 192) != 0) {
				global::Module1.SendMessageW(parentHwnd, global::Module1.UnitEditDoneMessage, ((uint) ((nint) a)), 0);
			}
			else {
				global::Module1.SetFocus(parentHwnd);
			}
		}
		else {
			// Other characters, or any character when there is no parent window, take normal edit
			// processing.
			global::Module1.WndDefault(((global::CWnd*) (a)));
		}
	}
	internal static global::CRuntimeClass* UnitComboGetBaseClass() {
		return global::Module1.UnitComboBaseGetThisClass();
	}
	internal static global::CRuntimeClass* GetScrollBarBaseClass() {
		return global::Module1.ScrollBarGetThisClass();
	}
	internal static void RegisterToolTipCleanup() {
		// Registers ToolTipCleanup to run when the module exits.
		global::Module1._atexit_m((delegate*<void>) (&global::Module1.ToolTipCleanup));
	}
	internal static int ToolTipMouseHookProc(int code, uint wParam, int lParam) {
		// Any hook code of zero or more hides the active tooltip on mouse activity. The call is
		// always chained to CallNextHookEx so other hooks still run.
		if (code >= 0 && global::Module1.ActiveToolTip != null) {
			global::Module1.ToolTipHide(global::Module1.ActiveToolTip);
		}
		return ((int) (global::Module1.CallNextHookEx(global::Module1.ToolTipMouseHook, code, wParam, lParam)));
	}
	internal static void ToolTipHide(global::CTPToolTip* a) {
		// Does something only while the flag at offset 156 is set. Both timers (ids at 164 and
		// 168) are killed and zeroed, capture is released, and the global active tooltip is
		// cleared.
		if (*(int*) ((nint) a + 156) != 0) {
			global::HWND__* hwnd = *(global::HWND__**) ((nint) a + 32);
			global::Module1.WndShowWindow(((global::CWnd*) (a)), 0);
			uint c = ((uint) (*(int*) ((nint) a + 164)));
			if (c != 0) {
				global::Module1.KillTimer(hwnd, c);
				*(int*) ((nint) a + 164) = 0;
			}
			uint b = ((uint) (*(int*) ((nint) a + 168)));
			if (b != 0) {
				global::Module1.KillTimer(hwnd, b);
				*(int*) ((nint) a + 168) = 0;
			}
			global::Module1.ReleaseCapture();
			global::Module1.ActiveToolTip = null;
		}
	}
	internal static int ToolTipDestroyWindow(global::CTPToolTip* a) {
		global::HWND__* hwnd = *(global::HWND__**) ((nint) a + 32);
		// Kills both timers while the window handle is still valid, before the frame window is
		// destroyed.
		uint c = ((uint) (*(int*) ((nint) a + 164)));
		if (c != 0) {
			global::Module1.KillTimer(hwnd, c);
			*(int*) ((nint) a + 164) = 0;
		}
		uint b = ((uint) (*(int*) ((nint) a + 168)));
		if (b != 0) {
			global::Module1.KillTimer(hwnd, b);
			*(int*) ((nint) a + 168) = 0;
		}
		return ((int) (global::Module1.FrameWndDestroyWindow(((global::CWnd*) (a)))));
	}
	internal static global::AFX_MSGMAP* ToolTipGetMessageMap(global::CTPToolTip* a) {
		return global::Module1.ToolTipGetThisMessageMap();
	}
	internal static void Draw3DButtonRectangle(global::CDC* pDC, global::CRect* pRect, int @in) {
		// Always erases the face first. DrawEdge then draws EDGE_SUNKEN (10) when pressed or
		// EDGE_RAISED (5) otherwise, with BF_RECT|BF_ADJUST (8207), so pRect shrinks to the
		// interior on return.
		if (@in != 0) {
			global::Module1.EraseFace(pDC, pRect);
			global::Module1.DrawEdge(*(global::HDC__**) ((nint) pDC + 4), ((global::tagRECT*) (pRect)), 10U, 8207U);
		}
		else {
			global::Module1.EraseFace(pDC, pRect);
			global::Module1.DrawEdge(*(global::HDC__**) ((nint) pDC + 4), ((global::tagRECT*) (pRect)), 5U, 8207U);
		}
	}
	internal static void Draw3DRectangle(global::CDC* pDC, global::CRect* pRect, int @in, int erase) {
		// Like Draw3DButtonRectangle, but erasing is optional and the "out" state uses EDGE_ETCHED
		// (6) instead of raised. BF_ADJUST still shrinks pRect.
		if (@in != 0) {
			if (erase != 0) {
				global::Module1.EraseFace(pDC, pRect);
			}
			global::Module1.DrawEdge(*(global::HDC__**) ((nint) pDC + 4), ((global::tagRECT*) (pRect)), 10U, 8207U);
		}
		else {
			if (erase != 0) {
				global::Module1.EraseFace(pDC, pRect);
			}
			global::Module1.DrawEdge(*(global::HDC__**) ((nint) pDC + 4), ((global::tagRECT*) (pRect)), 6U, 8207U);
		}
	}
	internal static int GetRGBRed(uint colour) {
		// Reads the COLORREF layout: red in bits 0-7, green in bits 8-15, blue in bits 16-23.
		return ((int) ((colour & 255)));
	}
	internal static int GetRGBGreen(uint colour) {
		return ((int) ((colour >> 8) & 255));
	}
	internal static int GetRGBBlue(uint colour) {
		return ((int) ((colour >> 16) & 255));
	}
	internal static uint SetRGBRed(uint colour, int newRed) {
		// Rebuilds the colour from its blue and green bytes plus the new red, truncated to a byte.
		// The top byte is always dropped, so 0xFF112233 with red 0x44 gives 0x00112244.
		return ((uint) ((((((uint) ((byte) ((colour >> 16))) << 8) | ((uint) ((byte) ((colour >> 8))))) << 8) | ((uint) ((byte) (newRed))))));
	}
	internal static uint SetRGBGreen(uint colour, int newGreen) {
		return ((uint) ((((((uint) ((byte) ((colour >> 16))) << 8) | ((uint) ((byte) (newGreen)))) << 8) | ((uint) ((byte) (colour))))));
	}
	internal static uint SetRGBBlue(uint colour, int newBlue) {
		// Shifts green and the new blue into place above the kept red byte, giving blue<<16 |
		// green<<8 | red. The top byte is dropped.
		return ((uint) ((((((uint) ((byte) ((colour >> 8))) | ((uint) ((byte) (newBlue)) << 8))) << 8) | ((uint) ((byte) (colour))))));
	}
	internal static void GradientSliderSetSelected(global::CTPGradientSlider* a, int selected) {
		*(int*) ((nint) a + 32) = selected;
	}
	internal static void GradientSliderSetShow(global::CTPGradientSlider* a, int show) {
		*(int*) ((nint) a + 36) = show;
	}
	internal static void GradientSliderSetPercent(global::CTPGradientSlider* a, int percent) {
		*(int*) ((nint) a + 8) = percent;
	}
	internal static int GradientSliderGetPixelPosition(global::CTPGradientSlider* a) {
		return *(int*) ((nint) a + 40);
	}
	internal static void GradientSliderSetPixelPosition(global::CTPGradientSlider* a, int pixelPosition) {
		*(int*) ((nint) a + 40) = pixelPosition;
	}
	internal static global::CRuntimeClass* TPComboBoxGetBaseClass() {
		return global::Module1.ComboBoxGetThisClass();
	}
	internal static int TPComboBoxPreTranslateMessage(global::CTPComboBox* a, global::tagMSG* pMsg) {
		// The first int of the palette control embedded at offset 116 is its mode. Keys are
		// intercepted only on WM_KEYDOWN and in modes 1, 2 or 5. Returning 1 marks the message as
		// handled.
		global::ToolPaletteControl* c = (global::ToolPaletteControl*) ((nint) a + 116);
		int b = *(int*) c;
		if ((b == 1 || b == 2 || b == 5) && *(int*) ((nint) pMsg + 4) == 256) {
			global::HWND__* hwnd = *(global::HWND__**) ((nint) a + 32);
			switch (*(int*) ((nint) pMsg + 8)) {
				case 9: {
					global::Module1.WndSetFocus(global::Module1.WndGetNextDlgTabItem(global::Module1.WndFromHandle(global::Module1.GetParent(hwnd)), ((global::CWnd*) (a)), 0));
					return 1;
				}
				case 13: {
					global::Module1.ToolPaletteControlHide(c);
					return 1;
				}
				case 27: {
					// Escape restores the text saved in the string view at offset 124 before
					// hiding the palette.
					global::Module1.TPComboBoxSetText(a, global::Module1.AtlStringViewGetText(((global::AtlStringView*) ((nint) a + 124))), 1);
					global::Module1.ToolPaletteControlHide(c);
					return 1;
				}
				case 38:
				case 40: {
					// A negative GetKeyState means the key is held, so this runs only when neither
					// Alt (18) nor Ctrl (17) is down. CB_GETDROPPEDSTATE (343) returning 0 means
					// the list is closed, and CB_SHOWDROPDOWN (335) then opens it. If any check
					// fails, the arrow falls through to normal handling.
					if (global::Module1.GetKeyState(18) >= 0 && global::Module1.GetKeyState(17) >= 0 && global::Module1.SendMessageW(hwnd, 343U, 0U, 0) == 0) {
						global::Module1.SendMessageW(hwnd, 335U, 1U, 0);
						return 1;
					}
					break;
				}
				default: {
					break;
				}
			}
		}
		return ((int) (global::Module1.WndPreTranslateMessage(((global::CWnd*) (a)), pMsg)));
	}
	internal static void TPComboBoxUpdate(global::CTPComboBox* a) {
	}
	internal static int TPComboBoxHasFocus(global::CTPComboBox* a) {
		global::HWND__* b = global::Module1.GetFocus();
		if (global::Module1.IsWindow(b) == 0) {
			return 0;
		}
		global::HWND__* c = *(global::HWND__**) ((nint) a + 32);
		int d;
		// Counts focus on the combo itself or on any child window of it, such as its edit part.
		d = (b == c || global::Module1.IsChild(c, b) != 0) ? 1 : 0;
		return d;
	}
	internal static int TPComboBoxOnCreate(global::CTPComboBox* a, global::tagCREATESTRUCTW* lpCreateStruct) {
		int number = -1;
		// Follows the WM_CREATE convention. If default creation returns -1, -1 is returned.
		// Otherwise ~(-1) gives 0.
		if (((int) (global::Module1.WndDefault(((global::CWnd*) (a))))) != -1) {
			number = ~number;
		}
		return number;
	}
	internal static global::CRuntimeClass* GetTPComboBoxBaseClass() {
		return global::Module1.TPComboBoxGetThisClass();
	}
	internal static int TPEditOnCreate(global::CTPEdit* a, global::tagCREATESTRUCTW* lpCreateStruct) {
		int number = -1;
		if (((int) (global::Module1.WndDefault(((global::CWnd*) (a))))) != -1) {
			number = ~number;
		}
		return number;
	}
	internal static int TPEditOnChildNotify(global::CTPEdit* a, uint message, uint wParam, int lParam, int* pLResult) {
		return ((int) (global::Module1.WndOnChildNotify(((global::CWnd*) (a)), message, wParam, lParam, pLResult)));
	}
	internal static global::CRuntimeClass* GetTPEditBaseClass() {
		return global::Module1.TPEditGetThisClass();
	}
	internal static int SpinButtonOnChildNotify(global::CTPSpinButton* a, uint message, uint wParam, int lParam, int* pLResult) {
		return ((int) (global::Module1.WndOnChildNotify(((global::CWnd*) (a)), message, wParam, lParam, pLResult)));
	}
	internal static void MakeTranslate(global::TagLXForm* pXForm, float x, float y) {
		// The transform is six floats: x' = m0*x + m2*y + m4 and y' = m1*x + m3*y + m5.
		// Translation is the identity matrix plus offsets (x, y).
		float* m = (float*) pXForm;
		m[3] = 1f;
		m[0] = 1f;
		m[1] = 0f;
		m[2] = 0f;
		m[4] = x;
		m[5] = y;
	}
	internal static void MakeScale(global::TagLXForm* pXForm, float sx, float sy) {
		float* m = (float*) pXForm;
		// A pure scale has zero shear and zero translation, with sx and sy on the diagonal.
		m[5] = 0f;
		m[4] = 0f;
		m[1] = 0f;
		m[2] = 0f;
		m[0] = sx;
		m[3] = sy;
	}
	internal static void ApplyXFormP(global::TagLXForm* pXForm, global::TagPoint* p) {
		float* m = (float*) pXForm;
		int* point = (int*) p;
		float pointY = point[1];
		float pointX = point[0];
		// Computed in double, then rounded half away from zero. For example, 2.5 becomes 3 and
		// -2.5 becomes -3. Exactly 0 takes the else branch: -0.5 truncates to 0.
		double newX = (double) m[2] * pointY + (double) pointX * m[0] + m[4];
		int roundedX;
		if (newX > 0) {
			roundedX = ((int) ((newX + 0.5)));
		}
		else {
			roundedX = ((int) ((newX - 0.5)));
		}
		double newY = (double) m[1] * pointX + (double) m[3] * pointY + m[5];
		int roundedY;
		if (newY > 0) {
			roundedY = ((int) ((newY + 0.5)));
		}
		else {
			roundedY = ((int) ((newY - 0.5)));
		}
		point[0] = roundedX;
		point[1] = roundedY;
	}
	internal static void ApplyXFormAP(global::TagLXForm* pXForm, global::TagPoint* dst, global::TagPoint* src, int count) {
		float* m = (float*) pXForm;
		int* from = (int*) src;
		int* to = (int*) dst;
		// With no shear terms, each axis depends only on itself, so the cheaper form gives the
		// same results. Each source point is read fully before being written, so dst may be the
		// same array as src.
		bool axisAligned = m[1] == 0f && m[2] == 0f;
		for (int index = 0; index < count; index++) {
			float pointX = from[index * 2];
			float pointY = from[index * 2 + 1];
			double newX, newY;
			if (axisAligned) {
				newX = (double) pointX * m[0] + m[4];
				newY = (double) pointY * m[3] + m[5];
			}
			else {
				newX = (double) pointY * m[2] + (double) pointX * m[0] + m[4];
				newY = (double) pointY * m[3] + (double) pointX * m[1] + m[5];
			}
			to[index * 2] = newX > 0 ? ((int) ((newX + 0.5))) : ((int) ((newX - 0.5)));
			to[index * 2 + 1] = newY > 0 ? ((int) ((newY + 0.5))) : ((int) ((newY - 0.5)));
		}
	}
	internal static void LXFormMul(global::TagLXForm* pRes, global::TagLXForm* pX1, global::TagLXForm* pX2) {
		float* r = (float*) pRes;
		float* m1 = (float*) pX1;
		float* m2 = (float*) pX2;
		// The result applies pX1 first and then pX2. For example, translate by (1,0) then scale by
		// 2 maps (0,0) to (2,0). pRes must not share storage with pX1, because later entries read
		// m1 values that earlier lines have already overwritten.
		r[0] = (float) ((double) m1[0] * m2[0] + (double) m1[1] * m2[2]);
		r[2] = (float) ((double) m2[2] * m1[3] + (double) m1[2] * m2[0]);
		r[1] = (float) ((double) m1[1] * m2[3] + (double) m1[0] * m2[1]);
		r[3] = (float) ((double) m1[3] * m2[3] + (double) m1[2] * m2[1]);
		r[4] = (float) ((double) m1[5] * m2[2] + (double) m1[4] * m2[0] + m2[4]);
		r[5] = (float) ((double) m1[4] * m2[1] + (double) m2[3] * m1[5] + m2[5]);
	}
	internal static void LXFormInv(global::TagLXForm* pInv, global::TagLXForm* pXForm) {
		float* inv = (float*) pInv;
		float* m = (float*) pXForm;
		// The inverse divides by the determinant m0*m3 - m2*m1. A zero determinant produces float
		// infinities or NaN, not an exception. pInv must not share storage with pXForm, because
		// inv[3] reads m[0] after inv[0] has overwritten it.
		float determinant = (float) ((double) m[0] * m[3] - (double) m[2] * m[1]);
		inv[0] = (float) ((double) m[3] / determinant);
		float scaleY;
		float shearX = (float) ((double) (-m[2]) / determinant);
		inv[2] = shearX;
		// The inverse translation is the original offset run through the inverted linear part,
		// negated. For translate (3,4) with identity scale, this gives (-3,-4).
		inv[4] = (float) ((double) (-m[4]) * inv[0] - (double) m[5] * shearX);
		inv[1] = (float) ((double) (-m[1]) / determinant);
		scaleY = (float) ((double) m[0] / determinant);
		inv[3] = scaleY;
		inv[5] = (float) ((double) (-m[4]) * inv[1] - (double) m[5] * scaleY);
	}
	internal static uint ReverseColour(uint col) {
		// Swaps the red and blue bytes and drops the top byte. For example, 0x00112233 becomes
		// 0x00332211.
		return ((uint) ((((((uint) ((byte) ((col >> 8))) | ((uint) ((byte) (col)) << 8))) << 8) | ((uint) ((byte) ((col >> 16)))))));
	}
	internal static void FRadial(global::TagBitmapBits* target, global::TagPoint* center, global::TagPoint* radius, uint* pCols, int* pPercents, int num) {
		// Exactly two colour stops take the dedicated two-colour fill. Every other count goes to
		// the multi-colour routine.
		if (num == 2) {
			global::Module1.FillRadialTwoColour(target, center, radius, pCols, pPercents, 2);
		}
		else {
			global::Module1.FillRadialMultiColour(target, center, radius, pCols, pPercents, num);
		}
	}
	internal static void FElliptical(global::TagBitmapBits* target, global::TagPoint* centre, global::TagPoint* r1, global::TagPoint* r2, uint* pCols, int* pPercents, int num) {
		if (num == 2) {
			global::Module1.FillEllipticalTwoColour(target, centre, r1, r2, pCols, pPercents, 2);
		}
		else {
			global::Module1.FillEllipticalMultiColour(target, centre, r1, r2, pCols, pPercents, num);
		}
	}
	internal static void FConical(global::TagBitmapBits* target, global::TagPoint* centre, global::TagPoint* radius, uint* pCols, int* pPercents, int num) {
		// The fill rectangle is read from offsets 28 to 40 of the target. After each row, the
		// pixel pointer skips scanlineOffset units to reach the next row's left edge.
		int left = *(int*) ((nint) target + 28);
		int top = *(int*) ((nint) target + 32);
		int right = *(int*) ((nint) target + 36);
		int bottom = *(int*) ((nint) target + 40);
		int scanlineOffset = global::Module1.GetScanlineOffset(target);
		uint* pixel = (uint*) global::Module1.GetBitmapBitsPtr(target);
		int centreY = *(int*) ((nint) centre + 4);
		int centreX = *(int*) centre;
		// The angle points from the centre towards the radius point, with y negated because screen
		// y grows downward. Its sine and cosine are kept as integers scaled by 1024.
		double angle = Math.Atan2(((double) (centreY - *(int*) ((nint) radius + 4))), ((double) (*(int*) radius - centreX)));
		int sine = ((int) (((float) (Math.Sin(angle))) * 1024d));
		int cosine = ((int) (((float) (Math.Cos(angle))) * 1024d));
		// The palette holds the gradient in the target's channel order and is indexed by levels 0
		// to 255. It is released with free at the end, so this routine owns it.
		uint* palette = global::Module1.BuildGradientPalette(pCols, pPercents, num, ((global::TagColourOrder) (*(int*) ((nint) target + 8))), 255);
		if (top < bottom) {
			int rowOffset = top - centreY;
			int rowCosine = rowOffset * cosine;
			int rowSine = rowOffset * sine;
			int rows = bottom - top;
			do {
				if (left < right) {
					int columnOffset = left - centreX;
					// Each pixel's offset from the centre is rotated by the angle in fixed point.
					// Moving one pixel right adds cosine to rotatedX and sine to rotatedY, and
					// moving one row down adds the same steps to the row sums, so no
					// multiplication is needed per pixel.
					int rotatedY = columnOffset * sine + rowCosine;
					int rotatedX = columnOffset * cosine - rowSine;
					int columns = right - left;
					do {
						int sampleX = (rotatedX >> 10) + centreX;
						int sampleY = (rotatedY >> 10) + centreY;
						int level;
						// Samples on the vertical line through the centre get the middle level,
						// 128. Samples on the horizontal line get 0 on the right and 255 on the
						// left.
						if (sampleX == centreX) {
							level = 128;
						}
						else if (sampleY == centreY) {
							level = sampleX >= centreX ? 0 : 255;
						}
						else {
							// Elsewhere, the level comes from |dy/dx| scaled by 1024. For example,
							// dx = dy = 10 gives 1024. The left half is mirrored with 255 - level.
							// Because the slope is an absolute value, points above and below the
							// axis at the same angle share a level.
							level = global::Module1.GetLevel(Math.Abs((sampleY - centreY) * 1024 / (sampleX - centreX)));
							if (sampleX < centreX) {
								level = 255 - level;
							}
						}
						*pixel = palette[level];
						pixel++;
						rotatedX = cosine + rotatedX;
						rotatedY = sine + rotatedY;
						columns = columns - 1;
					} while (columns > 0);
				}
				pixel += scanlineOffset;
				rowSine = sine + rowSine;
				rowCosine = cosine + rowCosine;
				rows = rows - 1;
			} while (rows > 0);
		}
		global::Module1.free(((void*) (palette)));
	}
	internal static void FBitmap(global::TagBitmapBits* target, global::TagBitmapBits* fill, global::TagPoint* centre, global::TagPoint* xDir, global::TagPoint* yDir, int invert) {
		if (invert != 0) {
			// Offset 4 of the target is compared with 32 to choose the 32-bit fill. The invert
			// flag picks the inverted variant of either path.
			if (*(int*) ((nint) target + 4) == 32) {
				global::Module1.FillBitmapInverted32(target, fill, centre, xDir, yDir);
			}
			else {
				global::Module1.FillBitmapInverted(target, fill, centre, xDir, yDir);
			}
		}
		else if (*(int*) ((nint) target + 4) == 32) {
			global::Module1.FillBitmap32(target, fill, centre, xDir, yDir);
		}
		else {
			global::Module1.FillBitmapPlain(target, fill, centre, xDir, yDir);
		}
	}
	internal static void FractalSubdivide(int x1, int y1, int x2, int y2) {
		int value;
		// + binds tighter than >>, so this is the midpoint (x1+x2)/2. For example, 0 and 8 give 4.
		int midX = x1 + x2 >> 1;
		int sum;
		int midY = y1 + y2 >> 1;
		// Recursion stops once the cell is less than 2 wide and less than 2 high.
		// FracRecursionLevel tracks the depth and is restored after the four sub-calls.
		if (x2 - x1 >= 2 || y2 - y1 >= 2) {
			global::Module1.FracRecursionLevel = global::Module1.FracRecursionLevel + 1;
			// Recomputed on entry to each level as 320 shifted right by the depth: 160 at depth 1,
			// 80 at depth 2.
			global::Module1.FracRecursion1 = 320 >> global::Module1.FracRecursionLevel;
			// Rows are FracWidth bytes apart from FracBitsPtr, one byte per cell. Both fields must
			// be set, and the grid must cover x2 and y2, before the first call.
			global::Module1.row1Ptr = ((byte*) ((nint) global::Module1.FracWidth * y1 + (nint) global::Module1.FracBitsPtr));
			global::Module1.row2Ptr = ((byte*) ((nint) global::Module1.FracWidth * midY + (nint) global::Module1.FracBitsPtr));
			global::Module1.row3Ptr = ((byte*) ((nint) global::Module1.FracWidth * y2 + (nint) global::Module1.FracBitsPtr));
			// The cell's 3x3 grid of corners, edge midpoints and centre is loaded into the shared
			// p fields. Recursion overwrites them, so all uses happen before the sub-calls.
			global::Module1.p7 = global::Module1.row1Ptr[x1];
			global::Module1.p8 = global::Module1.row1Ptr[midX];
			global::Module1.p9 = global::Module1.row1Ptr[x2];
			global::Module1.p4 = global::Module1.row2Ptr[x1];
			global::Module1.p5 = global::Module1.row2Ptr[midX];
			global::Module1.p6 = global::Module1.row2Ptr[x2];
			global::Module1.p1 = global::Module1.row3Ptr[x1];
			global::Module1.p2 = global::Module1.row3Ptr[midX];
			global::Module1.p3 = global::Module1.row3Ptr[x2];
			value = global::Module1.p8;
			// A zero byte means the cell is unset. Each unset edge midpoint (top, then right,
			// bottom, left) gets NextRandomByte of its two end corners and is written back to the
			// grid. Values already set are kept.
			if (value == 0) {
				value = global::Module1.NextRandomByte(global::Module1.p7, global::Module1.p9);
				global::Module1.row1Ptr[midX] = ((byte) (value));
			}
			sum = value;
			value = global::Module1.p6;
			if (value == 0) {
				value = global::Module1.NextRandomByte(global::Module1.p9, global::Module1.p3);
				global::Module1.row2Ptr[x2] = ((byte) (value));
			}
			sum = value + sum;
			value = global::Module1.p2;
			if (value == 0) {
				value = global::Module1.NextRandomByte(global::Module1.p1, global::Module1.p3);
				global::Module1.row3Ptr[midX] = ((byte) (value));
			}
			sum = value + sum;
			value = global::Module1.p4;
			if (value == 0) {
				value = global::Module1.NextRandomByte(global::Module1.p7, global::Module1.p1);
				global::Module1.row2Ptr[x1] = ((byte) (value));
			}
			if (global::Module1.p5 == 0) {
				// An unset centre becomes the rounded mean of the four edge midpoints. For
				// example, 10, 20, 30 and 40 give (100+2)>>2 = 25.
				global::Module1.row2Ptr[midX] = ((byte) (value + sum + 2 >> 2));
			}
			// Recurses into the four quadrants in the order top-left, top-right, bottom-right,
			// bottom-left. Each shares edges with its neighbours, so midpoints written by earlier
			// quadrants are reused.
			global::Module1.FractalSubdivide(x1, y1, midX, midY);
			global::Module1.FractalSubdivide(midX, y1, x2, midY);
			global::Module1.FractalSubdivide(midX, midY, x2, y2);
			global::Module1.FractalSubdivide(x1, midY, midX, y2);
			global::Module1.FracRecursionLevel = global::Module1.FracRecursionLevel - 1;
		}
	}
}
