/*
 * Helpers that work directly on native MFC, GDI, GDI+ and C++ runtime objects by reading and
 * writing fields at fixed byte offsets. They cover a thumbnail gallery window's drag selection,
 * drag painting and wheel scrolling, and a bitmap preview that holds a bitmap handle. A bitmap
 * view panel forwards its calls to a zoom list control kept at offset 156. Around these sit thin
 * Win32 and MFC wrappers, string, buffer and vector management routines, registry and archive
 * serialization, and a border creator dialog's data exchange. The methods hold no state of their
 * own beyond the static bta; they share state through object fields instead. For example, the flag
 * at offset 232 of the gallery window is set by UpdateDragSelection and cleared by EndDragPaint.
 * EndDragPaint also needs the memory DC, its saved state and the GDI object at offsets 276, 316
 * and 280 to have been prepared beforehand.
 */
using Microsoft.VisualC;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

partial class Module1
{
    /// <summary>
    /// Does selection work only while the gallery's int field at offset 236 is non-zero and the one
    /// at offset 192 is also non-zero. It then compares trf's result for the current point with
    /// trf's result for the stored start point.
    /// </summary>
    internal unsafe static void UpdateDragSelection(CThumbnailGalleryWindow* window, uint nFlags, CPoint p)
    {
        int isDragging = *(int*)((nint)window + 236);
        if (isDragging != 0)
        {
            int isSelecting = *(int*)((nint)window + 192);
            if (isSelecting != 0)
            {
                int currentItem = trf(window, p);
                // The start point is a CPoint stored inline at offset 240 of the window. trg is
                // called, and the flag at 232 is set to 1, only when the two trf results differ,
                // so a move that stays on the start item changes nothing.
                CThumbnailGalleryWindow* startPoint = (CThumbnailGalleryWindow*)((nint)window + 240);
                int startItem = trf(window, *(CPoint*)startPoint);
                if (currentItem != startItem)
                {
                    trg(window, *(CPoint*)startPoint);
                    *(int*)((nint)window + 232) = 1;
                }
            }
        }
        else
        {
            CPoint point = p;
            trf(window, point);
        }
    }
    /// <summary>
    /// Copies the off-screen drawing in the window's memory DC back onto the screen and then tears
    /// that DC down. It clears the flag at offset 232 that UpdateDragSelection sets.
    /// </summary>
    internal unsafe static void EndDragPaint(CThumbnailGalleryWindow* window, CPoint p)
    {
        // GetDC(0) returns a DC for the whole screen. The raw HDC is read from offset 4 of the
        // wrapped CDC, and 0 is used if ammx returned null.
        CDC* screenDc = ammx(GetDC(0));
        int screenHdc;
        if (screenDc != null)
        {
            screenHdc = *(int*)((nint)screenDc + 4);
        }
        else
        {
            screenHdc = 0;
        }
        int memoryDc = *(int*)((nint)window + 276);
        // The target rectangle is stored as left, top, right, bottom at offsets 284, 288, 292 and
        // 296, so width and height are differences. For example, left 10 and right 110 give a
        // 100-pixel-wide copy from the memory DC's origin.
        BitBlt(screenHdc, *(int*)((nint)window + 284), *(int*)((nint)window + 288), *(int*)((nint)window + 292) - *(int*)((nint)window + 284), *(int*)((nint)window + 296) - *(int*)((nint)window + 288), memoryDc, 0, 0, 13369376u);
        // The memory DC gets back the state saved under the id at offset 316 before it is deleted.
        // The GDI object at offset 280 is deleted only afterwards, once no live DC can still have
        // it selected.
        RestoreDC(memoryDc, *(int*)((nint)window + 316));
        DeleteDC(memoryDc);
        *(int*)((nint)window + 232) = 0;
        DeleteObject(*(int*)((nint)window + 280));
        HDC__* releaseHdc;
        if (screenDc != null)
        {
            releaseHdc = (HDC__*)*(int*)((nint)screenDc + 4);
        }
        else
        {
            releaseHdc = null;
        }
        // Released against window 0 to match the GetDC(0) call, with a null HDC when the wrapper
        // was null.
        ReleaseDC(0, releaseHdc);
    }
    /// <summary>
    /// Overwrites the single static bta, so the last caller's window wins.
    /// </summary>
    internal unsafe static void SetCurrentWindow(CWnd* pWnd)
    {
        bta = pWnd;
    }
    internal unsafe static void SetRemoveEnabled(CThumbnailGalleryWindow* window, int bIsRemoveEnabled)
    {
        *(int*)((nint)window + 352) = bIsRemoveEnabled;
    }
    /// <summary>
    /// Splits the given height evenly across the row count at offset 164 and stores the result at
    /// offset 220. When the row count is below 1 the stored height is left untouched, which avoids
    /// a division by zero.
    /// </summary>
    internal unsafe static void SetItemHeight(CThumbnailGalleryWindow* window, int nRectHeight)
    {
        int rowCount = *(int*)((nint)window + 164);
        if (rowCount >= 1)
        {
            // Integer division truncates: 100 pixels over 3 rows stores 33, and 2 pixels over 3
            // rows gives 0, which the next step clamps to 1 so the item height never becomes zero.
            int itemHeight = nRectHeight / rowCount;
            *(int*)((nint)window + 220) = itemHeight;
            if (itemHeight <= 0)
            {
                *(int*)((nint)window + 220) = 1;
            }
        }
    }
    /// <summary>
    /// Turns a wheel movement into posted WM_VSCROLL messages, by page or by line depending on the
    /// setting at offset 172.
    /// </summary>
    internal unsafe static int HandleMouseWheel(CThumbnailGalleryWindow* window, uint nFlags, short zDelta, CPoint pt)
    {
        // Mask 12 covers MK_SHIFT and MK_CONTROL. With either key held the wheel is ignored and 0
        // is returned without calling amfk.
        if ((nFlags & 12u) != 0u)
        {
            return 0;
        }
        // A value of -1 at offset 172 selects page scrolling; any other value is taken as lines
        // per notch of 120 wheel units.
        int linesPerNotch = *(int*)((nint)window + 172);
        if (linesPerNotch == -1)
        {
            // Whole notches only. zDelta 240 posts two page-ups and -120 posts one page-down,
            // while 60 gives 0 and posts nothing.
            int pages = zDelta / 120;
            if (pages > 0)
            {
                int remaining = pages;
                do
                {
                    // SB_PAGEUP is sent to the HWND at offset 32. Because the messages are posted,
                    // the scrolling happens later in the message loop, after this method has
                    // returned.
                    PostMessageW(*(int*)((nint)window + 32), 277u, 2u, 0);
                    remaining--;
                }
                while ((uint)remaining > 0u);
            }
            else if (0 > pages)
            {
                // The negative count is negated so the unsigned loop runs once per page-down.
                uint remaining = (uint)(-pages);
                do
                {
                    PostMessageW(*(int*)((nint)window + 32), 277u, 3u, 0);
                    remaining--;
                }
                while (remaining > 0u);
            }
        }
        else
        {
            // Multiplying before dividing keeps partial notches. With 3 lines per notch, zDelta
            // 120 gives 3 SB_LINEUP posts, 60 gives 1, and -240 gives 6 SB_LINEDOWN posts.
            int lines = zDelta * linesPerNotch / 120;
            if (lines > 0)
            {
                int remaining = lines;
                do
                {
                    PostMessageW(*(int*)((nint)window + 32), 277u, 0u, 0);
                    remaining--;
                }
                while ((uint)remaining > 0u);
            }
            else if (0 > lines)
            {
                uint remaining = (uint)(-lines);
                do
                {
                    PostMessageW(*(int*)((nint)window + 32), 277u, 1u, 0);
                    remaining--;
                }
                while (remaining > 0u);
            }
        }
        // Every path that was not filtered by the modifier keys ends by returning amfk's result
        // for the window.
        return amfk((CWnd*)window);
    }
    /// <summary>
    /// The int count at offset 152 is returned reinterpreted as unsigned.
    /// </summary>
    internal unsafe static uint GetThumbnailCount(CThumbnailGalleryWindow* window)
    {
        return (uint)(*(int*)((nint)window + 152));
    }
    internal unsafe static void SerializeSettings(IconList* list, CArchive* ar)
    {
    }
    /// <summary>
    /// Moves the rectangle while keeping its size: right and bottom shift by the same amount as
    /// left and top. For example, (10,20,110,70) moved to (0,0) becomes (0,0,100,50).
    /// </summary>
    internal unsafe static void MoveRectTopLeft(CRect* rect, int x, int y)
    {
        *(int*)((nint)rect + 8) = *(int*)((nint)rect + 8) + (x - *(int*)rect);
        *(int*)rect = x;
        *(int*)((nint)rect + 12) = *(int*)((nint)rect + 12) + (y - *(int*)((nint)rect + 4));
        *(int*)((nint)rect + 4) = y;
    }
    internal unsafe static void ConvertScreenToClient(CWnd* wnd, tagPOINT* lpPoint)
    {
        ScreenToClient(*(int*)((nint)wnd + 32), lpPoint);
    }
    internal unsafe static uint EnableMenuItemState(CMenu* menu, uint nIDEnableItem, uint nEnable)
    {
        return (uint)EnableMenuItem(*(int*)((nint)menu + 4), nIDEnableItem, nEnable);
    }
    internal unsafe static int AppendMenuItem(CMenu* menu, uint nFlags, uint nIDNewItem, char* lpszNewItem)
    {
        return AppendMenuW(*(int*)((nint)menu + 4), nFlags, nIDNewItem, lpszNewItem);
    }
    internal unsafe static int DrawRectangle(CDC* dc, int x1, int y1, int x2, int y2)
    {
        return Rectangle(*(int*)((nint)dc + 4), x1, y1, x2, y2);
    }
    /// <summary>
    /// Returns the handle stored at offset 4 of the GDI wrapper, or a null handle when the wrapper
    /// itself is null.
    /// </summary>
    internal unsafe static void* GetGdiHandle(CGdiObject* gdiObject)
    {
        int handle;
        if (gdiObject == null)
        {
            handle = 0;
        }
        else
        {
            handle = *(int*)((nint)gdiObject + 4);
        }
        return (void*)handle;
    }
    /// <summary>
    /// Same null-tolerant lookup as GetGdiHandle, but for the HDC at offset 4 of a CDC.
    /// </summary>
    internal unsafe static HDC__* GetDcHandle(CDC* dc)
    {
        int handle;
        if (dc == null)
        {
            handle = 0;
        }
        else
        {
            handle = *(int*)((nint)dc + 4);
        }
        return (HDC__*)handle;
    }
    internal unsafe static void OnMouseDownBase(CWnd* wnd, uint nFlags, CPoint point)
    {
        amfk(wnd);
    }
    internal unsafe static void OnMouseUpBase(CWnd* wnd, uint nFlags, CPoint point)
    {
        amfk(wnd);
    }
    internal unsafe static void ConvertClientToScreen(CWnd* wnd, tagPOINT* lpPoint)
    {
        ClientToScreen(*(int*)((nint)wnd + 32), lpPoint);
    }
    internal static int abs(int _X)
    {
        return System.Math.Abs(_X);
    }
    /// <summary>
    /// A null pWnd is passed as a null child handle, so IsChild gets both handles regardless; wnd
    /// itself is not null-checked.
    /// </summary>
    internal unsafe static int IsChildWindowOf(CWnd* wnd, CWnd* pWnd)
    {
        HWND__* childHandle;
        if (pWnd == null)
        {
            childHandle = null;
        }
        else
        {
            childHandle = (HWND__*)*(int*)((nint)pWnd + 32);
        }
        return IsChild(*(int*)((nint)wnd + 32), childHandle);
    }
    internal unsafe static CWnd* GetFocusedWindow()
    {
        return amiz(GetFocus());
    }
    internal unsafe static void OnMouseMoveBase(CWnd* wnd, uint nFlags, CPoint point)
    {
        amfk(wnd);
    }
    internal unsafe static CWnd* SetMouseCapture(CWnd* wnd)
    {
        return amiz(SetCapture(*(int*)((nint)wnd + 32)));
    }
    /// <summary>
    /// CRect is passed where a tagRECT is expected, so the two must share their first four int
    /// fields; the same rect pointer is returned so calls can be chained.
    /// </summary>
    internal unsafe static CRect* CopyRectangle(CRect* rect, tagRECT* lpSrcRect)
    {
        CopyRect((tagRECT*)rect, lpSrcRect);
        return rect;
    }
    internal unsafe static int DrawRectangleFromRect(CDC* dc, tagRECT* lpRect)
    {
        // The rectangle is read as left, top, right, bottom from consecutive ints at offsets 0, 4,
        // 8 and 12.
        return Rectangle(*(int*)((nint)dc + 4), *(int*)lpRect, *(int*)((nint)lpRect + 4), *(int*)((nint)lpRect + 8), *(int*)((nint)lpRect + 12));
    }
    /// <summary>
    /// A null source CDC becomes a null source HDC in the BitBlt call; the destination CDC is
    /// dereferenced without a check.
    /// </summary>
    internal unsafe static int CopyBitmapBlock(CDC* dc, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, uint dwRop)
    {
        HDC__* sourceHandle;
        if (pSrcDC == null)
        {
            sourceHandle = null;
        }
        else
        {
            sourceHandle = (HDC__*)*(int*)((nint)pSrcDC + 4);
        }
        return BitBlt(*(int*)((nint)dc + 4), x, y, nWidth, nHeight, sourceHandle, xSrc, ySrc, dwRop);
    }
    /// <summary>
    /// A null pDC asks CreateCompatibleDC for a DC compatible with the screen; the new HDC is
    /// handed to ammc for attachment to dc.
    /// </summary>
    internal unsafe static int CreateMemoryDC(CDC* dc, CDC* pDC)
    {
        HDC__* sourceHandle;
        if (pDC == null)
        {
            sourceHandle = null;
        }
        else
        {
            sourceHandle = (HDC__*)*(int*)((nint)pDC + 4);
        }
        return ammc(dc, CreateCompatibleDC(sourceHandle));
    }
    internal unsafe static uint RealizeDcPalette(CDC* dc)
    {
        return RealizePalette(*(int*)((nint)dc + 4));
    }
    /// <summary>
    /// Unlike the helpers above, pDC is read without a null check, so callers must pass a real DC.
    /// </summary>
    internal unsafe static int ReleaseWindowDC(CWnd* wnd, CDC* pDC)
    {
        return ReleaseDC(*(int*)((nint)wnd + 32), *(int*)((nint)pDC + 4));
    }
    internal unsafe static CDC* GetWindowDC(CWnd* wnd)
    {
        return ammx(GetDC(*(int*)((nint)wnd + 32)));
    }
    internal unsafe static int HandleEraseBackground(CWnd* wnd, CWnd* pWnd, uint nHitTest, uint message)
    {
        return amfk(wnd);
    }
    internal unsafe static AFX_MSGMAP* GetBitmapPreviewMessageMap(CBitmapPreview* preview)
    {
        return ttm();
    }
    /// <summary>
    /// While a bitmap handle is stored at offset 116 it reports the background as erased by
    /// returning 1 and skips amfk. With no bitmap it falls back to amfk.
    /// </summary>
    internal unsafe static int OnEraseBackgroundPreview(CBitmapPreview* preview, CDC* pDC)
    {
        if (*(int*)((nint)preview + 116) != 0)
        {
            return 1;
        }
        return amfk((CWnd*)preview);
    }
    /// <summary>
    /// Calls ttq with null first, then stores the new handle and its memory size at offsets 116 and
    /// 120. When bReset is set, ammu is called for bars 0 and 1. Finally the whole client area is
    /// invalidated with erase requested, so OnEraseBackgroundPreview sees the new handle on the
    /// next paint.
    /// </summary>
    internal unsafe static void SetBitmapHandle(CBitmapPreview* preview, void* hBitmap, uint uBitmapMemSize, int bReset)
    {
        ttq(preview, null);
        *(int*)((nint)preview + 116) = (int)hBitmap;
        *(int*)((nint)preview + 120) = (int)uBitmapMemSize;
        if (bReset != 0)
        {
            ammu((CWnd*)preview, 0, 0, 1);
            ammu((CWnd*)preview, 1, 0, 1);
        }
        InvalidateRect(*(int*)((nint)preview + 32), null, 1);
    }
    internal unsafe static void ShowScrollBarState(CWnd* wnd, uint nBar, int bShow)
    {
        ShowScrollBar(*(int*)((nint)wnd + 32), (int)nBar, bShow);
    }
    internal unsafe static HICON__* LoadCursorFromResource(CWinApp* app, uint nIDResource)
    {
        // The id is cut to 16 bits and used both to find the module with a group-cursor resource
        // of that id (type 12) and as the integer resource name passed to LoadCursorW.
        ushort resourceId = (ushort)nIDResource;
        return LoadCursorW(AfxFindResourceHandle(resourceId, 12), resourceId);
    }
    /// <summary>
    /// Returns a pointer into the icon itself at offset 4, not a copy, so writes through it change
    /// the icon.
    /// </summary>
    internal unsafe static AtlNativeValue* GetIconName(CGalleryIcon* icon)
    {
        return (AtlNativeValue*)((nint)icon + 4);
    }
    /// <summary>
    /// When dragging, the left value comes from offset 12 of whatever GetBitmapHandle returns for
    /// the thumbnail pointer at offset 8. Otherwise it comes from the icon's own field at offset
    /// 12. GetIconTop follows the same rule with offset 16.
    /// </summary>
    internal unsafe static int GetIconLeft(CBitmapIcon* icon, int dragging)
    {
        if (dragging != 0)
        {
            return *(int*)((nint)GetBitmapHandle((CBitmapThumbnail*)*(int*)((nint)icon + 8)) + 12);
        }
        return *(int*)((nint)icon + 12);
    }
    internal unsafe static int GetIconTop(CBitmapIcon* icon, int dragging)
    {
        if (dragging != 0)
        {
            return *(int*)((nint)GetBitmapHandle((CBitmapThumbnail*)*(int*)((nint)icon + 8)) + 16);
        }
        return *(int*)((nint)icon + 16);
    }
    /// <summary>
    /// Unpacks the RectF into x, y, width and height and draws through the native graphics handle
    /// at offset 0. A null Image becomes a null native image.
    /// </summary>
    internal unsafe static Gdiplus.Status DrawImageRect(Gdiplus.Graphics* graphics, Gdiplus.Image* image, Gdiplus.RectF* rect)
    {
        Gdiplus.GpImage* nativeImage;
        Gdiplus.Status result;
        float x = *(float*)rect;
        float y = *(float*)((nint)rect + 4);
        float width = *(float*)((nint)rect + 8);
        float height = *(float*)((nint)rect + 12);
        if (image != null)
        {
            nativeImage = (Gdiplus.GpImage*)*(int*)((nint)image + 4);
        }
        else
        {
            nativeImage = null;
        }
        Gdiplus.Status status = GdipDrawImageRect(*(int*)graphics, nativeImage, x, y, width, height);
        // A failing status is stored at offset 4 of the Graphics object so it can be read later;
        // success leaves any earlier stored status in place.
        if (status != Gdiplus.Status.Ok)
        {
            *(int*)((nint)graphics + 4) = (int)status;
            result = status;
        }
        else
        {
            result = Gdiplus.Status.Ok;
        }
        return result;
    }
    internal unsafe static Gdiplus.Status FillRectangleBrush(Gdiplus.Graphics* graphics, Gdiplus.Brush* brush, Gdiplus.RectF* rect)
    {
        Gdiplus.Status result;
        float x = *(float*)rect;
        float y = *(float*)((nint)rect + 4);
        float width = *(float*)((nint)rect + 8);
        float height = *(float*)((nint)rect + 12);
        // The brush is not null-checked, unlike the image in DrawImageRect; its native handle is
        // read from offset 4.
        Gdiplus.Status status = GdipFillRectangle(*(int*)graphics, *(int*)((nint)brush + 4), x, y, width, height);
        if (status != Gdiplus.Status.Ok)
        {
            *(int*)((nint)graphics + 4) = (int)status;
            result = status;
        }
        else
        {
            result = Gdiplus.Status.Ok;
        }
        return result;
    }
    /// <summary>
    /// Packs the channels as alpha, red, green, blue from the high byte down. For example, (255,
    /// 0x10, 0x20, 0x30) stores 0xFF102030.
    /// </summary>
    internal unsafe static Gdiplus.Color* MakeArgbColor(Gdiplus.Color* color, byte alpha, byte red, byte green, byte blue)
    {
        *(int*)color = ((alpha << 8 | red) << 8 | green) << 8 | blue;
        return color;
    }
    internal unsafe static void DeleteGraphicsHandle(Gdiplus.Graphics* graphics)
    {
        GdipDeleteGraphics(*(int*)graphics);
    }
    internal unsafe static void FreeGdiMemory(void* in_pVoid)
    {
        GdipFree(in_pVoid);
    }
    internal unsafe static int DrawText(HDC__* hdc, char* lpchText, int cchText, tagRECT* lprc, uint format)
    {
        return DrawTextW(hdc, lpchText, cchText, lprc, format);
    }
    internal unsafe static CWnd* GetWindowFromDc(CDC* dc)
    {
        return amiz(WindowFromDC(*(int*)((nint)dc + 4)));
    }
    /// <summary>
    /// Returns the address of the name stored inline at offset 28 of the entry.
    /// </summary>
    internal unsafe static AtlNativeValue* GetEntryName(CBitmapTableEntry* entry)
    {
        return (AtlNativeValue*)((nint)entry + 28);
    }
    /// <summary>
    /// Copies strRefName into the string held at offset 268 of the locked table through amfp.
    /// </summary>
    internal unsafe static void SetRefName(LockedLTB* lockedTable, AtlNativeValue* strRefName)
    {
        amfp((AtlNativeValue*)((nint)lockedTable + 268), strRefName);
    }
    internal unsafe static int ReadRegistryIntValue(CRegistry* registry, char* pKey, char* pName, int* data)
    {
        return tvh(registry, pKey, pName, (uint*)data);
    }
    internal unsafe static CRuntimeClass* GetBitmapTableRuntimeClass()
    {
        return amls();
    }
    /// <summary>
    /// Returns 1 when amlh gives 0 for this bitmap's name at offset 4 against the other bitmap's
    /// name, and 0 otherwise.
    /// </summary>
    internal unsafe static int AreBitmapNamesEqual(CRefBitmap* bitmap, CRefBitmap* bm)
    {
        return (byte)(amlh((AtlNativeValue*)((nint)bitmap + 4), amfg((AtlStringView*)((nint)bm + 4))) == 0 ? 1 : 0);
    }
    internal unsafe static CRuntimeClass* GetBitmapViewerRuntimeClass()
    {
        return amls();
    }
    internal unsafe static int GetBitmapTableCount(CBitmapTable* table)
    {
        return *(int*)((nint)table + 12);
    }
    /// <summary>
    /// Allocates 40 bytes and constructs the entry with txe. A null allocation yields null without
    /// calling txe. If txe throws, the block is freed through FreeMemoryBlock before the exception
    /// is rethrown, so a failed construction does not leak.
    /// </summary>
    internal unsafe static CObject* CreateBitmapTableEntry()
    {
        CBitmapTableEntry* entry = (CBitmapTableEntry*)@new(40u);
        CBitmapTableEntry* result;
        try
        {
            if (entry != null)
            {
                result = txe(entry);
            }
            else
            {
                result = null;
            }
        }
        catch
        {
            ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)entry);
            throw;
        }
        return (CObject*)result;
    }
    internal unsafe static CRuntimeClass* GetEntryRuntimeClass()
    {
        return amls();
    }
    /// <summary>
    /// Uses a small-buffer layout: capacity at offset 20 and length at offset 16. A capacity of 8
    /// or more means the text is on the heap, so the heap block is freed. The buffer is then reset
    /// to inline storage with capacity 7, length 0 and an empty terminator.
    /// </summary>
    internal unsafe static void ClearStringBuffer(NativeStringBuffer* buffer)
    {
        if (8u <= (uint)(*(int*)((nint)buffer + 20)))
        {
            delete((void*)*(int*)buffer);
        }
        *(int*)((nint)buffer + 20) = 7;
        *(int*)((nint)buffer + 16) = 0;
        *(short*)buffer = 0;
    }
    /// <summary>
    /// Sets the begin, end and capacity-end pointers to zero, which ClearVector treats as an empty
    /// vector that owns no storage.
    /// </summary>
    internal unsafe static PointerVector* InitVector(PointerVector* vector)
    {
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        return vector;
    }
    internal unsafe static void ReleaseVector(PointerVector* vector)
    {
        ClearVector(vector);
    }
    internal unsafe static VectorIterator* CopyFirstIterator(PointerVector* vector, VectorIterator* iterator)
    {
        *(int*)iterator = *(int*)vector;
        return iterator;
    }
    internal unsafe static VectorIterator* CopyEndIterator(PointerVector* vector, VectorIterator* iterator)
    {
        *(int*)iterator = *(int*)((nint)vector + 4);
        return iterator;
    }
    /// <summary>
    /// Appends a copy of _Val at the end pointer. It checks first whether _Val points into the
    /// vector's own storage, between begin and end, because the element has to be found again after
    /// tyb runs.
    /// </summary>
    internal unsafe static void AppendVectorItem(PointerVector* vector, AtlNativeValue* _Val)
    {
        uint end = (uint)(*(int*)((nint)vector + 4));
        bool isInside = !((nuint)(nint)_Val >= end) && !((uint)(*(int*)vector) > (nuint)(nint)_Val);
        if (isInside)
        {
            // Stores the element index rather than the pointer. The source address is rebuilt from
            // the current begin pointer after tyb, so it stays right if the storage base has
            // changed. For example, an element 8 bytes past begin has index 2.
            nint index = (nint)_Val - *(int*)vector >> 2;
            // End equal to capacity-end means no free slot is left, so tyb is asked for room for
            // one more element.
            if ((int)end == *(int*)((nint)vector + 8))
            {
                tyb(vector, 1u);
            }
            AtlNativeValue* source = (AtlNativeValue*)(index * 4 + *(int*)vector);
            AtlNativeValue* target = (AtlNativeValue*)*(int*)((nint)vector + 4);
            // If copying into the new slot throws, delete is called for that slot and the
            // exception is rethrown. The end pointer has not moved at that point, so the size is
            // unchanged.
            try
            {
                if (target != null)
                {
                    amff(target, source);
                }
            }
            catch
            {
                delete((void*)target, (void*)target);
                throw;
            }
            *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 4;
        }
        else
        {
            // Same growth and copy as above; _Val is outside the storage, so it can be used
            // directly.
            if ((int)end == *(int*)((nint)vector + 8))
            {
                tyb(vector, 1u);
            }
            AtlNativeValue* target = (AtlNativeValue*)*(int*)((nint)vector + 4);
            try
            {
                if (target != null)
                {
                    amff(target, _Val);
                }
            }
            catch
            {
                delete((void*)target, (void*)target);
                throw;
            }
            *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 4;
        }
    }
    internal unsafe static AtlNativeValue* GetVectorBegin(ConstVectorIterator* iterator)
    {
        // Returns the raw element pointer the iterator holds.
        return (AtlNativeValue*)*(int*)iterator;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsIteratorNotEqual(ConstVectorIterator* iterator, ConstVectorIterator* _Right)
    {
        // Iterators are compared only by their raw pointer values.
        return *(int*)iterator != *(int*)_Right;
    }
    /// <summary>
    /// For non-null storage, calls amfs on the container, then amfm on each 4-byte element from
    /// begin up to end, then frees the block. All three pointers are zeroed in every case, so
    /// calling it twice is harmless.
    /// </summary>
    internal unsafe static void ClearVector(PointerVector* vector)
    {
        if (*(int*)vector != 0)
        {
            amfs((std._Container_base0*)vector);
            AtlNativeValue* last = (AtlNativeValue*)*(int*)((nint)vector + 4);
            AtlNativeValue* item = (AtlNativeValue*)*(int*)vector;
            while ((nint)item != (nint)last)
            {
                amfm(item);
                item = (AtlNativeValue*)((nint)item + 4);
            }
            delete((void*)*(int*)vector);
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }
    /// <summary>
    /// Sets the length and writes a 2-byte terminator at that index in the active buffer, whether
    /// inline or heap. A new size of 3 puts the zero at byte 6. The capacity is not checked, so
    /// _Newsize must not exceed it.
    /// </summary>
    internal unsafe static void ResizeStringBuffer(NativeStringBuffer* buffer, uint _Newsize)
    {
        *(int*)((nint)buffer + 16) = (int)_Newsize;
        char* text;
        if (8u <= (uint)(*(int*)((nint)buffer + 20)))
        {
            text = (char*)*(int*)buffer;
        }
        else
        {
            text = (char*)buffer;
        }
        *(short*)((int)(_Newsize * 2u) + (nint)text) = 0;
    }
    internal unsafe static void DeallocateElement(NativeCodecFacet* facet, AtlNativeValue* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Writes the character count with AfxWriteStringLength (Unicode flag 1) and then the raw
    /// UTF-16 text. The text length is the character count shifted left by 1, so "abc" writes 6
    /// bytes and no terminator.
    /// </summary>
    internal unsafe static CArchive* WriteStringToArchive(CArchive* archive, AtlNativeValue* str)
    {
        AfxWriteStringLength(archive, (uint)amfl((AtlStringView*)str), 1);
        amkw(archive, (void*)amfg((AtlStringView*)str), (uint)(amfl((AtlStringView*)str) << 1));
        return archive;
    }
    /// <summary>
    /// Copy-constructs _Src into _Pdest with amff when the target is non-null. If it throws, the
    /// target is released with delete and the exception is rethrown.
    /// </summary>
    internal unsafe static void CopyConstructString(NativeCodecFacet* _Alval, AtlNativeValue* _Pdest, AtlNativeValue* _Src)
    {
        AtlNativeValue* target = _Pdest;
        try
        {
            if (_Pdest != null)
            {
                amff(_Pdest, _Src);
            }
        }
        catch
        {
            delete((void*)target, (void*)_Pdest);
            throw;
        }
    }
    /// <summary>
    /// Passes the allocator stored at offset 12 of the vector into tyv along with the source range
    /// and destination.
    /// </summary>
    internal unsafe static AtlNativeValue* UninitializedCopy(PointerVector* vector, AtlNativeValue* _First, AtlNativeValue* _Last, AtlNativeValue* _Ptr)
    {
        return tyv(_First, _Last, _Ptr, (NativeCodecFacet*)((nint)vector + 12), 0, default(std._Nonscalar_ptr_iterator_tag));
    }
    /// <summary>
    /// The buffer's data pointer is compared with its own inline storage at offset 4. Only a
    /// pointer that differs, meaning a heap block, is freed.
    /// </summary>
    internal unsafe static void FreeIfAllocated(NarrowStringBuffer* buffer)
    {
        if (*(int*)buffer != (nint)buffer + 4)
        {
            FreeBuffer(buffer);
        }
    }
    internal unsafe static void FreeIfAllocatedWide(WideStringBuffer* buffer)
    {
        if (*(int*)buffer != (nint)buffer + 4)
        {
            FreeWideBuffer(buffer);
        }
    }
    internal unsafe static void FreeBuffer(NarrowStringBuffer* buffer)
    {
        free((void*)*(int*)buffer);
    }
    internal unsafe static void FreeWideBuffer(WideStringBuffer* buffer)
    {
        free((void*)*(int*)buffer);
    }
    /// <summary>
    /// The new block replaces the data pointer without freeing the old one. On a malloc failure it
    /// raises HRESULT E_OUTOFMEMORY, so the field is written only on success.
    /// </summary>
    internal unsafe static void AllocateBuffer(NarrowStringBuffer* buffer, uint nBytes)
    {
        sbyte* memory = (sbyte*)malloc(nBytes);
        if (memory == null)
        {
            ThrowHResult(-2147024882);
        }
        *(int*)buffer = (int)memory;
    }
    internal unsafe static void AllocateWideBuffer(WideStringBuffer* buffer, uint nBytes)
    {
        char* memory = (char*)malloc(nBytes);
        if (memory == null)
        {
            ThrowHResult(-2147024882);
        }
        *(int*)buffer = (int)memory;
    }
    internal unsafe static void CopyConstructStringAlt(NativeCodecFacet* _Alval, AtlNativeValue* _Pdest, AtlNativeValue* _Src)
    {
        AtlNativeValue* target = _Pdest;
        try
        {
            if (_Pdest != null)
            {
                amff(_Pdest, _Src);
            }
        }
        catch
        {
            delete((void*)target, (void*)_Pdest);
            throw;
        }
    }
    internal unsafe static void RemoveAllElements(CStringArray* array)
    {
        // Calls amml with start 0 and count -1 to cover the whole array.
        amml(array, 0, -1);
    }
    internal unsafe static CArchive* ReadUnsignedFromArchive(CArchive* archive, uint* u)
    {
        return tgv(archive, (int*)u);
    }
    internal unsafe static CArchive* ReadIntFromArchive(CArchive* archive, int* i)
    {
        return tgv(archive, i);
    }
    /// <summary>
    /// Valid indices run from 0 to count-1, with the count at offset 8 and the data at offset 4.
    /// Any other index goes to AfxThrowInvalidArgException, which throws, so the null return after
    /// it is not reached.
    /// </summary>
    internal unsafe static CObject** GetObjectAt(CObArray* array, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)array + 8))
        {
            return (CObject**)(nIndex * 4 + *(int*)((nint)array + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }
    /// <summary>
    /// If amhe reports true for the name at offset 20, aeqz is called with the field at offset 16
    /// and the int at offset 24 before the name's address is returned.
    /// </summary>
    internal unsafe static AtlNativeValue* GetLaxItemName(brw_LaxItem* item)
    {
        brw_LaxItem* name = (brw_LaxItem*)((nint)item + 20);
        if (amhe((AtlStringView*)name))
        {
            aeqz(item, (AtlNativeValue*)((nint)item + 16), *(int*)((nint)item + 24));
        }
        return (AtlNativeValue*)name;
    }
    internal unsafe static CRuntimeClass* GetPanelRuntimeClass()
    {
        return amnj();
    }
    internal unsafe static AFX_MSGMAP* GetPanelMessageMap(CBitmapViewPanel* panel)
    {
        return tzm();
    }
    /// <summary>
    /// Calls amfk first, then passes the new width and height to the resize handler at offset 160
    /// when one is set.
    /// </summary>
    internal unsafe static void OnPanelSize(CBitmapViewPanel* panel, uint nType, int cx, int cy)
    {
        amfk((CWnd*)panel);
        int resizeHandler = *(int*)((nint)panel + 160);
        if (resizeHandler != 0)
        {
            aend(resizeHandler, cx, cy);
        }
    }
    internal unsafe static void ShowPanelView(CBitmapViewPanel* panel)
    {
        tzw(panel, 1);
    }
    internal unsafe static void ShowPanelDetails(CBitmapViewPanel* panel)
    {
        tzw(panel, 2);
    }
    internal unsafe static void SetCurrentDataSource(CBitmapViewPanel* panel, int nCurDataSource)
    {
        if (*(int*)((nint)panel + 164) != nCurDataSource)
        {
            *(int*)((nint)panel + 164) = nCurDataSource;
        }
    }
    internal unsafe static void SetBitmapGallery(CBitmapViewPanel* panel, CBitmapGallery* pBitmapGallery)
    {
        if (*(int*)((nint)panel + 172) != (nint)pBitmapGallery)
        {
            *(int*)((nint)panel + 172) = (int)pBitmapGallery;
        }
    }
    /// <summary>
    /// Uses the zoom list at offset 156; without one it reports -1, meaning no selection.
    /// </summary>
    internal unsafe static int GetSelectedIndex(CBitmapViewPanel* panel)
    {
        cpw_ZoomListControl* zoomList = (cpw_ZoomListControl*)*(int*)((nint)panel + 156);
        if (zoomList != null)
        {
            return GetZoomListSelectedIndex(zoomList);
        }
        return -1;
    }
    internal unsafe static void SetSelectedIndex(CBitmapViewPanel* panel, int nIndex)
    {
        cpw_ZoomListControl* zoomList = (cpw_ZoomListControl*)*(int*)((nint)panel + 156);
        if (zoomList != null)
        {
            ScrollToZoomItem(zoomList, nIndex, true);
        }
    }
    /// <summary>
    /// The current zoom list selection, or -1 if there is no list, is passed to ual along with the
    /// file name, its length and the output index and name pointers.
    /// </summary>
    internal unsafe static void AddFileImage(CBitmapViewPanel* panel, char* pFile, int nLen, int* nImageIndex, AtlNativeValue* pImageName)
    {
        int selectedIndex;
        cpw_ZoomListControl* zoomList = (cpw_ZoomListControl*)*(int*)((nint)panel + 156);
        if (zoomList != null)
        {
            selectedIndex = GetZoomListSelectedIndex(zoomList);
        }
        else
        {
            selectedIndex = -1;
        }
        ual(panel, pFile, nLen, nImageIndex, selectedIndex, pImageName);
    }
    internal unsafe static void RefreshGallery(CBitmapViewPanel* panel)
    {
        cpw_ZoomListControl* zoomList = (cpw_ZoomListControl*)*(int*)((nint)panel + 156);
        if (zoomList != null)
        {
            aelc(zoomList);
        }
    }
    internal unsafe static void SetZoomFactor(CBitmapViewPanel* panel, float fZoom)
    {
        cpw_ZoomListControl* zoomList = (cpw_ZoomListControl*)*(int*)((nint)panel + 156);
        if (zoomList != null)
        {
            aeks(zoomList, fZoom);
        }
    }
    internal unsafe static void RemoveItemAt(CBitmapViewPanel* panel, int nIndex)
    {
        cpw_ZoomListControl* zoomList = (cpw_ZoomListControl*)*(int*)((nint)panel + 156);
        if (zoomList != null)
        {
            aeln(zoomList, nIndex);
        }
    }
    /// <summary>
    /// Unlike the methods above, this one and ClearSelection hand the pointer at offset 156 on
    /// without a null check, so the zoom list must already exist.
    /// </summary>
    internal unsafe static List<int> GetSelectedIndices(CBitmapViewPanel* panel)
    {
        return GetZoomListSelectionList((cpw_ZoomListControl*)*(int*)((nint)panel + 156));
    }
    internal unsafe static void ClearSelection(CBitmapViewPanel* panel)
    {
        // Despite the method's name, the work done is a call to SetMultiSelectionMode with true.
        SetMultiSelectionMode((cpw_ZoomListControl*)*(int*)((nint)panel + 156), true);
    }
    /// <summary>
    /// Appends one 2-byte element to a growable array laid out as data, count and capacity. Returns
    /// 1 on success and 0 when growing fails; on failure the array is left unchanged.
    /// </summary>
    internal unsafe static int AppendStringItem(ATL.ln* array, ushort* t)
    {
        int count = *(int*)((nint)array + 4);
        int capacity = *(int*)((nint)array + 8);
        if (count == capacity)
        {
            uint data = (uint)(*(int*)array);
            // When the array is full and t points inside the current block, HRESULT E_FAIL is
            // raised, because the element would be read from a block that _recalloc may free.
            if (!((nuint)(nint)t < data) && !((nuint)(nint)t >= (uint)(capacity * 2 + (int)data)))
            {
                ThrowHResult(-2147467259);
            }
            int newCapacity;
            // Capacity doubles from the current count, starting at 1 for an empty array: 4 grows
            // to 8. Above 1073741823 elements the size in bytes would overflow, so 0 is returned
            // instead.
            if (capacity == 0)
            {
                newCapacity = 1;
            }
            else
            {
                newCapacity = count << 1;
                if (newCapacity < 0 || (uint)newCapacity > 1073741823u)
                {
                    return 0;
                }
            }
            // _recalloc keeps the old contents. Data and capacity are replaced only when it
            // succeeds; on a null result the old block is still owned by the array.
            ushort* newData = (ushort*)_recalloc((void*)data, (uint)newCapacity, 2u);
            if (newData == null)
            {
                return 0;
            }
            *(int*)((nint)array + 8) = newCapacity;
            *(int*)array = (int)newData;
        }
        // The value is written at index count, and the count is raised only after SetStringAt
        // returns.
        SetStringAt(array, *(int*)((nint)array + 4), t);
        *(int*)((nint)array + 4) = *(int*)((nint)array + 4) + 1;
        return 1;
    }
    internal unsafe static void ReleaseLfItem(LayoutFrame* frame)
    {
    }
    internal unsafe static void ReleaseLfItemAlt(LayoutFrame* frame)
    {
    }
    internal unsafe static void ReleaseLgItem(LayoutGroup* group)
    {
    }
    internal unsafe static void ReleaseLgItemAlt(LayoutGroup* group)
    {
    }
    internal unsafe static cpw_ZoomListControl* GetZoomListControl(std.lw* holder)
    {
        return (cpw_ZoomListControl*)*(int*)holder;
    }
    /// <summary>
    /// Runs aenb and frees the handler if one is held, but leaves the holder's pointer as it was.
    /// </summary>
    internal unsafe static void DestroyResizeHandler(std.lx* holder)
    {
        cui_Resize* resize = (cui_Resize*)*(int*)holder;
        if (resize != null)
        {
            aenb(resize);
            delete((void*)resize);
        }
    }
    internal unsafe static cui_Resize* GetResizeHandler(std.lx* holder)
    {
        return (cui_Resize*)*(int*)holder;
    }
    /// <summary>
    /// Destroys the old handler only when the new pointer differs, so passing the same pointer
    /// again does not free the live object. The holder then takes ownership of _Ptr.
    /// </summary>
    internal unsafe static void SetResizeHandler(std.lx* holder, cui_Resize* _Ptr)
    {
        uint current = (uint)(*(int*)holder);
        if ((nint)_Ptr != (int)current)
        {
            cui_Resize* previous = (cui_Resize*)current;
            if (previous != null)
            {
                aenb(previous);
                delete((void*)previous);
            }
        }
        *(int*)holder = (int)_Ptr;
    }
    /// <summary>
    /// Each slot is 2 bytes; index 3 lives 6 bytes past the data pointer.
    /// </summary>
    internal unsafe static void SetStringAt(ATL.ln* array, int nIndex, ushort* t)
    {
        ATL.ln.Wrapper* slot = (ATL.ln.Wrapper*)(nIndex * 2 + *(int*)array);
        try
        {
            if (slot != null)
            {
                *(ushort*)slot = *t;
            }
        }
        catch
        {
            UndoStringAssignment((void*)slot, (ushort*)(*(int*)array + nIndex * 2));
            throw;
        }
    }
    internal unsafe static void UndoStringAssignment(void* target, ushort* source)
    {
    }
    /// <summary>
    /// Leaves the critical section only while the owned flag at offset 4 is set, then clears it, so
    /// a second call does nothing.
    /// </summary>
    internal unsafe static void ReleaseLock(ATL.ms* lockObject)
    {
        if (*(byte*)((nint)lockObject + 4) != 0)
        {
            LeaveCriticalSection(*(int*)lockObject);
            *(sbyte*)((nint)lockObject + 4) = 0;
        }
    }
    internal unsafe static void FreeBstr(ATL.CComBSTR* bstr)
    {
        SysFreeString(*(int*)bstr);
    }
    internal unsafe static int ReadRegistryIntValueAlt(CRegistry* registry, char* pKey, char* pName, int* data)
    {
        return tvh(registry, pKey, pName, (uint*)data);
    }
    /// <summary>
    /// The registered ExitHandler runs ubk when the runtime shuts down.
    /// </summary>
    internal unsafe static void RegisterExitHandler()
    {
        _atexit_m((delegate*<void>)(&ExitHandler));
    }
    internal static void ExitHandler()
    {
        ubk();
    }
    /// <summary>
    /// Normalizes ubp's result so any non-zero value becomes exactly 1.
    /// </summary>
    internal unsafe static int ReadRegistryBool(CRegistry* registry, char* pKey, char* pName, int def)
    {
        int result;
        if (ubp(registry, pKey, pName, def) == 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Opens the key through ubz, writes str as a REG_SZ value and closes the key. Returns 1 when
    /// RegSetValueExW reports success and 0 otherwise.
    /// </summary>
    internal unsafe static int WriteRegistryString(CRegistry* registry, char* pKey, char* pName, char* str)
    {
        HKEY__* key = ubz(registry, pKey);
        char* end = str;
        if (*(short*)str != 0)
        {
            do
            {
                end = (char*)((nint)end + 2);
            }
            while (*(short*)end != 0);
        }
        // The count is in characters and the byte size is twice that, without the terminator:
        // "abc" gives 3 characters and 6 bytes.
        uint length = (uint)(int)((nint)end - (nint)str >> 1);
        int status = RegSetValueExW(key, pName, 0u, 1u, (byte*)str, length << 1);
        RegCloseKey(key);
        return status == 0 ? 1 : 0;
    }
    /// <summary>
    /// Writes size bytes as a REG_BINARY value and closes the key whatever the result; returns 1
    /// only on success.
    /// </summary>
    internal unsafe static int WriteRegistryBinary(CRegistry* registry, char* pKey, char* pName, byte* buf, int size)
    {
        HKEY__* key = ubz(registry, pKey);
        int status = RegSetValueExW(key, pName, 0u, 3u, buf, (uint)size);
        RegCloseKey(key);
        return status == 0 ? 1 : 0;
    }
    /// <summary>
    /// Allocates 680 bytes and constructs with uce. If uce throws, the block is freed through
    /// FreeMemoryBlock and the exception is rethrown.
    /// </summary>
    internal unsafe static CObject* CreateBorderCreator()
    {
        CBorderCreator* creator = (CBorderCreator*)@new(680u);
        CBorderCreator* result;
        try
        {
            if (creator != null)
            {
                result = uce(creator);
            }
            else
            {
                result = null;
            }
        }
        catch
        {
            ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)creator);
            throw;
        }
        return (CObject*)result;
    }
    internal unsafe static CRuntimeClass* GetBorderCreatorRuntimeClass()
    {
        return amnu();
    }
    /// <summary>
    /// Binds two controls and a text field to members at fixed offsets. The int at offset 672 is
    /// exchanged through the unit edit at offset 464 in inches.
    /// </summary>
    internal unsafe static void DoBorderDataExchange(CBorderCreator* creator, CDataExchange* pDX)
    {
        DDX_Control(pDX, 14139, (CWnd*)((nint)creator + 284));
        DDX_Control(pDX, 14138, (CWnd*)((nint)creator + 168));
        DDX_Text(pDX, 14131, (AtlNativeValue*)((nint)creator + 400));
        CBorderCreator* widthEdit = (CBorderCreator*)((nint)creator + 464);
        CBorderCreator* width = (CBorderCreator*)((nint)creator + 672);
        ExchangeUnitIntValue((CEditUnit*)widthEdit, pDX, 14136, (int*)width, eUnit.eUNIT_INCHES, -1, -1);
        // The width must fall between 144.0 and 4320.0 in the stored units; ValidateUnitRange is
        // given the value after the exchange above.
        ValidateUnitRange((CEditUnit*)widthEdit, pDX, *(int*)width, 144.0, 4320.0);
    }
    internal unsafe static AFX_MSGMAP* GetBorderMessageMap(CBorderCreator* creator)
    {
        return ucl();
    }
    internal unsafe static void ResetBorderCreator(CBorderCreator* creator)
    {
        ucu(creator);
    }
    internal unsafe static void ResetBorderCreatorAlt(CBorderCreator* creator)
    {
        ucu(creator);
    }
    internal unsafe static int GetEvCount(CurveObjectList* list)
    {
        return *(int*)((nint)list + 8);
    }
    internal unsafe static void SerializeEv(CurveObjectList* list, CArchive* ar)
    {
    }
    /// <summary>
    /// Same bounds rule as GetObjectAt: an index outside 0 to count-1 throws through
    /// AfxThrowInvalidArgException.
    /// </summary>
    internal unsafe static AtlNativeValue* GetMxItem(HandleArray* array, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)array + 8))
        {
            return (AtlNativeValue*)(nIndex * 4 + *(int*)((nint)array + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }
    /// <summary>
    /// Bit 0 of the archive field at offset 24 chooses the direction. When it is clear the element
    /// count is written; when it is set a count is read and the array is resized with udi. The data
    /// pointer and count are read only afterwards, so amnm works on the resized storage.
    /// </summary>
    internal unsafe static void SerializeMxItems(HandleArray* array, CArchive* archive)
    {
        if ((*(int*)((nint)archive + 24) & 1) == 0)
        {
            amku(archive, (uint)(*(int*)((nint)array + 8)));
        }
        else
        {
            uint count = amkv(archive);
            udi(array, (int)count, -1);
        }
        amnm(archive, *(int*)((nint)array + 4), *(int*)((nint)array + 8));
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool AreStringsEqual(AtlNativeValue* str1, char* psz2)
    {
        return amlh(str1, psz2) == 0;
    }
    internal unsafe static CArchive* WriteObject(CArchive* ar, CObject* pOb)
    {
        amnz(ar, pOb);
        return ar;
    }
    /// <summary>
    /// The object read by amlr is stored through pOb; the null argument means no class is demanded
    /// of it.
    /// </summary>
    internal unsafe static CArchive* ReadObject(CArchive* ar, CObject** pOb)
    {
        *(int*)pOb = (int)amlr(ar, null);
        return ar;
    }
    internal unsafe static CLsBase* GetFilledDoLayout(CFilledDo* filledObject)
    {
        return (CLsBase*)*(int*)((nint)filledObject + 76);
    }
    internal unsafe static CRuntimeClass* GetBorderPageRuntimeClass()
    {
        return amnu();
    }
    internal unsafe static void DoBorderPageDataExchange(CBorderCustomPage* page, CDataExchange* pDX)
    {
        DDX_Radio(pDX, 14323, (int*)((nint)page + 176));
    }
    internal unsafe static AFX_MSGMAP* GetBorderPageMessageMap(CBorderCustomPage* page)
    {
        return udy();
    }
}
