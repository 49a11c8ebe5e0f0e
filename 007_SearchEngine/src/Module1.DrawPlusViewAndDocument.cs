/*
 * Gives document, view and preview objects small helpers that read or write fields at fixed byte
 * offsets in native objects, or forward to other Module1 routines. Document helpers cover undo,
 * the colour table, the data-size counter, server state and heap construction. View helpers send
 * WM_COMMAND to the owner window or, if there is none, to the parent window; they also handle the
 * caret, palette, rulers, scroll bars and print collection. The hit-test visitors share one layer
 * test, and CheckSpreadEditable repeats it. ConvertedString keeps a pointer followed by a 128-byte
 * inline buffer, and InitConvertedString must run before converting so that AllocateConvertBuffer
 * starts from that buffer.
 */
using System;

partial class Module1
{
    internal unsafe static void CopyTextLayoutTransform(CBodyTextDo* textDo, CLtGeneral* ltTrans)
    {
        // The layout transform is embedded at byte 208 of the text object and is overwritten in
        // place. Nothing is allocated.
        CLtGeneral* target = (CLtGeneral*)((IntPtr)textDo + 208);
        // The base part is assigned first. The fields below are then copied one by one, so the
        // float at offset 4 is written after the base assignment and ends up holding the source
        // value.
        Module1.AssignLtBase((CLtBase*)target, (CLtBase*)ltTrans);
        *(float*)((IntPtr)target + 4) = *(float*)((IntPtr)ltTrans + 4);
        *(float*)((IntPtr)target + 8) = *(float*)((IntPtr)ltTrans + 8);
        *(double*)((IntPtr)target + 16) = *(double*)((IntPtr)ltTrans + 16);
        *(float*)((IntPtr)target + 24) = *(float*)((IntPtr)ltTrans + 24);
        *(float*)((IntPtr)target + 28) = *(float*)((IntPtr)ltTrans + 28);
        *(double*)((IntPtr)target + 32) = *(double*)((IntPtr)ltTrans + 32);
    }
    internal unsafe static TransparencyType GetTransparencyType(WinDETrans* trans)
    {
        // Reads the int at offset 4 and casts it straight to the enum without any range check.
        return (TransparencyType)(*(int*)((IntPtr)trans + 4));
    }
    internal unsafe static int FindLayerIndex(CSpread* spread, CLayer* pLayer)
    {
        // The layer array sits at offset 16 of the spread. Its data pointer is at +4 and its
        // element count at +8 within the array, and both are passed to Find together with the
        // layer pointer.
        return Module1.Find(*(void***)((IntPtr)spread + 16 + 4), *(int*)((IntPtr)spread + 16 + 8), (void*)pLayer);
    }
    internal unsafe static char* GetSummaryText(CSummaryInfo* info)
    {
        // Returns the text of the string view stored at offset 4, not a copy.
        return Module1.GetStringViewText((AtlStringView*)((IntPtr)info + 4));
    }
    internal unsafe static CTile* SetTileCoordinates(CTile* tile, int xx, int yy, int zz)
    {
        *(int*)tile = xx;
        *(int*)((IntPtr)tile + 4) = yy;
        *(int*)((IntPtr)tile + 8) = zz;
        // Returns the same pointer it was given, so the call can be chained.
        return tile;
    }
    internal unsafe static CProjectNavBottom* GetNavBottomBar(CDrawPlusView* view)
    {
        // The bottom navigation bar pointer is stored as a 32-bit int at offset 604; the same
        // field is used by OnScrollBarVisibleChanged and HandleWheelScroll.
        return (CProjectNavBottom*)(*(int*)((IntPtr)view + 604));
    }
    internal unsafe static void LoadCalroriaLayout(CCalroriaLayout* layout, Telranix.CalroriaLayoutXml.CalroriaLayout calroriaLayout)
    {
        // The layout begins with a GC handle reference, so loading means pointing that handle at
        // the managed layout object; ResetCalroriaLayout frees it.
        Module1.GcHandleRefAssign((GcHandleRef*)layout, calroriaLayout);
    }
    internal unsafe static CObject* CreateDrawPlusDocument()
    {
        // Allocates 528 raw bytes and constructs the document in place. If allocation yields null,
        // the method returns null without constructing.
        CDrawPlusDoc* doc = (CDrawPlusDoc*)Module1.@new(528u);
        bool constructed = false;
        CObject* result;
        try
        {
            if (doc != null)
            {
                result = (CObject*)Module1.ConstructDrawPlusDoc(doc, 1);
                // The flag is set only after the constructor returns. If the constructor throws,
                // the flag stays false and the finally block releases the raw block, so nothing
                // leaks.
                constructed = true;
            }
            else
            {
                result = (CObject*)((void*)null);
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                // Runs only on the exception path, freeing the memory through FreeMemoryBlock
                // without calling a destructor on a half-built object.
                Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.FreeMemoryBlock), (void*)doc);
            }
        }
        return result;
    }
    internal unsafe static CRuntimeClass* GetDocumentRuntimeClass3()
    {
        return Module1.GetServerDocRuntimeClass();
    }
    internal unsafe static AFX_MSGMAP* GetDocumentMessageMap(CDrawPlusDoc* doc)
    {
        return Module1.GetDocumentMessageMapCore();
    }
    internal unsafe static void ResetCalroriaLayout(CCalroriaLayout* layout)
    {
        Module1.GcHandleRefFree((GcHandleRef*)layout);
    }
    internal unsafe static int InitNewDocument(CDrawPlusDoc* doc)
    {
        // If the base linking-document initialisation fails, 0 is returned and none of the steps
        // below run.
        if (Module1.OnNewLinkingDocument((COleLinkingDoc*)doc) == 0)
        {
            return 0;
        }
        *(int*)((IntPtr)doc + 440) = 1;
        CCalroriaLayout* layout = Module1.GetDefaultCalroriaLayout();
        Module1.ApplyCalroriaLayout(doc, 1, layout);
        // Hint 5120 is passed to every view after the layout is in place, so views redraw with the
        // new layout.
        Module1.UpdateAllViews((CDocument*)doc, 0, 5120, 0);
        return 1;
    }
    internal unsafe static COleServerItem* CreateServerItem(CDrawPlusDoc* doc)
    {
        // Uses the same allocate-then-construct pattern as CreateDrawPlusDocument, with a 132-byte
        // block and the document as the constructor argument.
        CDrawPlusSrvrItem* item = (CDrawPlusSrvrItem*)Module1.@new(132u);
        bool constructed = false;
        COleServerItem* result;
        try
        {
            if (item != null)
            {
                result = (COleServerItem*)Module1.ConstructServerItem(item, doc);
                constructed = true;
            }
            else
            {
                result = (COleServerItem*)((void*)null);
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.FreeMemoryBlock), (void*)item);
            }
        }
        return result;
    }
    internal unsafe static int IsNotStorageFile(char* lpszPathName)
    {
        // Returns 1 when StgIsStorageFile returns zero and 0 for any nonzero result.
        return (Module1.StgIsStorageFile(lpszPathName) != 0) ? 0 : 1;
    }
    internal unsafe static void SerializeDocument(CDrawPlusDoc* doc, CArchive* ar)
    {
        Module1.SerializeDocumentContent(doc, ar);
    }
    internal unsafe static void SetLoadingFromTemplate(CDrawPlusDoc* doc, int bLoadingFromTemplate)
    {
        *(int*)((IntPtr)doc + 488) = bLoadingFromTemplate;
    }
    internal unsafe static int FindSpreadIndex(CDrawPlusDoc* doc, CSpread* pSpread)
    {
        // The spread array is embedded at offset 416 of the document. As in FindLayerIndex, its
        // data pointer is at +4 and its count at +8.
        return Module1.Find(*(void***)((IntPtr)doc + 416 + 4), *(int*)((IntPtr)doc + 416 + 8), (void*)pSpread);
    }
    internal unsafe static int FindNamedItem(CDrawPlusDoc* doc, AtlNativeValue* name)
    {
        // The object at offset 476 serves both the named-entry lookup and the colour accessors
        // below.
        return Module1.FindNamedEntry(*(int*)((IntPtr)doc + 476), name);
    }
    internal unsafe static void AddUndoEvent(CDrawPlusDoc* doc, CUndoEvent* pEvent, char* action)
    {
        // The undo stack pointer lives at offset 460; ClearUndoHistory clears the same stack.
        Module1.PushUndoEvent(*(int*)((IntPtr)doc + 460), pEvent, action);
    }
    internal unsafe static void ClearUndoHistory(CDrawPlusDoc* doc)
    {
        Module1.ClearUndoStacks((CUndoStack*)(*(int*)((IntPtr)doc + 460)));
    }
    internal unsafe static int UpdateServerDocState(CDrawPlusDoc* doc)
    {
        // Caches the server document state at offset 484 as well as returning it, so the cached
        // copy matches the last query.
        int state = Module1.GetServerDocState((COleServerDoc*)doc);
        *(int*)((IntPtr)doc + 484) = state;
        return state;
    }
    internal unsafe static void VisitOldBitmaps(CVOldBitmaps* visitor)
    {
        Module1.ReleaseVisitor((CVisitor*)visitor);
    }
    internal unsafe static void ReleaseDocumentBase(CDrawPlusDoc* doc)
    {
        Module1.ReleaseDocumentCore((CDocument*)doc);
    }
    internal unsafe static CRefColour* GetReferenceColour(CDrawPlusDoc* doc, int index)
    {
        return Module1.GetColourAt(*(int*)((IntPtr)doc + 476), index);
    }
    internal unsafe static void SetReferenceColour(CDrawPlusDoc* doc, CRefColour* col)
    {
        // Applies the colour to the document before storing it in the table at offset 476.
        Module1.ApplyReferenceColour(doc, col);
        Module1.SetColourEntry(*(int*)((IntPtr)doc + 476), col);
    }
    internal unsafe static void FitRectToAspect(CRect* rect, int nWidth, int nHeight)
    {
        // A zero width or height in the ratio makes the rectangle empty instead of dividing by
        // zero in MulDiv.
        if (nWidth != 0 && nHeight != 0)
        {
            // Reads top at +4, right at +8 and bottom at +12 of the rectangle, with left at offset
            // 0. The height is kept first and the width is derived from it; for example, a 200x100
            // rectangle with ratio 4:3 gets width MulDiv(100,4,3)=133.
            int height = *(int*)((IntPtr)rect + 12) - *(int*)((IntPtr)rect + 4);
            int width = Module1.MulDiv(height, nWidth, nHeight);
            int availableWidth = *(int*)((IntPtr)rect + 8) - *(int*)rect;
            // If the derived width exceeds the room available, the width is clamped and the height
            // is derived from it instead. For example, with ratio 4:1 and height 100 the width
            // would be 400 against 200 available, so width becomes 200 and height
            // MulDiv(200,1,4)=50.
            if (width > availableWidth)
            {
                width = availableWidth;
                height = Module1.MulDiv(width, nHeight, nWidth);
            }
            // For degenerate rectangles, a width or height that is zero or negative falls back to
            // the raw ratio numbers, so the result is never empty or inverted.
            if (width <= 0)
            {
                width = nWidth;
            }
            if (height <= 0)
            {
                height = nHeight;
            }
            *(int*)((IntPtr)rect + 12) = *(int*)((IntPtr)rect + 4) + height;
            *(int*)((IntPtr)rect + 8) = *(int*)rect + width;
            return;
        }
        Module1.SetRectEmpty((tagRECT*)rect);
    }
    internal unsafe static void OnDocumentIdle(CDrawPlusDoc* doc)
    {
    }
    internal unsafe static int GetFreeHandSelection(CDrawPlusDoc* doc)
    {
        return *(int*)((IntPtr)doc + 504);
    }
    internal unsafe static void SetFreeHandSelection(CDrawPlusDoc* doc, int bFreeHandSelection)
    {
        *(int*)((IntPtr)doc + 504) = bFreeHandSelection;
    }
    internal unsafe static uint GetDataSize(CDrawPlusDoc* doc)
    {
        // The counter is stored as an int but returned as unsigned.
        return (uint)(*(int*)((IntPtr)doc + 512));
    }
    internal unsafe static void AddDataSize(CDrawPlusDoc* doc, uint nBytes)
    {
        *(int*)((IntPtr)doc + 512) += (int)nBytes;
    }
    internal unsafe static void ResetDataSize(CDrawPlusDoc* doc)
    {
        *(int*)((IntPtr)doc + 512) = 0;
    }
    internal unsafe static CCalendarDo* GetTemplateCalendar(CDrawPlusDoc* doc, int fBrowseTemplate)
    {
        CCalendarDo* result;
        // A nonzero flag selects the calendar pointer at offset 408; zero selects the one at 404.
        if (fBrowseTemplate != 0)
        {
            result = (CCalendarDo*)(*(int*)((IntPtr)doc + 408));
        }
        else
        {
            result = (CCalendarDo*)(*(int*)((IntPtr)doc + 404));
        }
        return result;
    }
    internal unsafe static bool IsUsingCustomThumbnail(CDrawPlusDoc* doc)
    {
        // Reads a single byte at offset 501; any nonzero value counts as true.
        return ((*(byte*)((IntPtr)doc + 501) != 0) ? 1 : 0) != 0;
    }
    internal unsafe static void SetUsingCustomThumbnail(CDrawPlusDoc* doc, bool bIsUsingCustomThumbnail)
    {
        *(bool*)((IntPtr)doc + 501) = bIsUsingCustomThumbnail;
    }
    internal unsafe static void ClearTileVector(TileVector* vector)
    {
        // The first word is the data pointer. Storage is deleted only when it was allocated, after
        // iterators are orphaned.
        if (*(int*)vector != 0)
        {
            Module1.OrphanIterators((std._Container_base0*)vector);
            Module1.delete((void*)(*(int*)vector));
        }
        *(int*)vector = 0;
        *(int*)((IntPtr)vector + 4) = 0;
        *(int*)((IntPtr)vector + 8) = 0;
    }
    internal unsafe static ConvertedString* InitConvertedString(ConvertedString* str, char* psz)
    {
        *(int*)str = (int)((IntPtr)str + 4);
        Module1.ConvertWideToAnsi(str, psz, 3u);
        return str;
    }
    internal unsafe static void FreeConvertedString(ConvertedString* str)
    {
        sbyte* buffer = (sbyte*)(*(int*)str);
        // Only heap buffers are freed; the inline buffer belongs to the object itself.
        if ((IntPtr)buffer != (IntPtr)str + 4)
        {
            Module1.free((void*)buffer);
        }
    }
    internal unsafe static sbyte* GetConvertedString(ConvertedString* str)
    {
        return (sbyte*)(*(int*)str);
    }
    internal unsafe static void ConvertWideToAnsi(ConvertedString* str, char* psz, uint nConvertCodePage)
    {
        if (psz == null)
        {
            *(int*)str = 0;
            return;
        }
        // The length includes the terminating null, so the terminator is converted too.
        int length = Module1.lstrlenW(psz) + 1;
        // Reserves four output bytes per UTF-16 unit. For example, "abc" gives length 4 and 16
        // bytes, which fits the 128-byte inline buffer.
        int bufferSize = length << 2;
        Module1.AllocateConvertBuffer((sbyte**)str, bufferSize, (sbyte*)((IntPtr)str + 4), 128);
        if (0 == Module1.WideCharToMultiByte(nConvertCodePage, 0u, psz, length, *(int*)str, bufferSize, 0, 0))
        {
            // Any failure other than 122 (ERROR_INSUFFICIENT_BUFFER) throws immediately. An
            // insufficient buffer leads to a size query and a second attempt.
            if (Module1.GetLastError() != 122u)
            {
                Module1.ThrowLastWin32Error();
                return;
            }
            // Calling with a null output and zero size asks for the exact byte count needed; the
            // buffer is resized to that count before retrying.
            bufferSize = Module1.WideCharToMultiByte(nConvertCodePage, 0u, psz, length, 0, 0, 0, 0);
            Module1.AllocateConvertBuffer((sbyte**)str, bufferSize, (sbyte*)((IntPtr)str + 4), 128);
            if (0 == Module1.WideCharToMultiByte(nConvertCodePage, 0u, psz, length, *(int*)str, bufferSize, 0, 0))
            {
                Module1.ThrowLastWin32Error();
                return;
            }
        }
    }
    internal unsafe static int GetSpreadCount(SpreadList* list)
    {
        return *(int*)((IntPtr)list + 8);
    }
    internal unsafe static int AddSpreadToList(SpreadList* list, CSpread* spread)
    {
        // Appends at index equal to the current count (offset 8), so SetAtGrow always grows by
        // one, and the new index is returned.
        int index = *(int*)((IntPtr)list + 8);
        Module1.SetAtGrow((CPtrArray*)list, index, (void*)spread);
        return index;
    }
    internal unsafe static void RemoveAllSpreads(SpreadList* list)
    {
        // Removes from index 0 over the full count, emptying the list.
        Module1.RemoveSpreadsAt(list, 0, *(int*)((IntPtr)list + 8));
    }
    internal unsafe static void SerializeSpreadList(SpreadList* list, CArchive* ar)
    {
    }
    internal unsafe static void AllocateConvertBuffer(sbyte** ppBuff, int nLength, sbyte* pszFixedBuffer, int nFixedBufferLength)
    {
        // Null output pointer, negative length or null fixed buffer all throw E_INVALIDARG
        // (-2147024809).
        if (ppBuff == null)
        {
            Module1.ThrowHResult(-2147024809);
        }
        if (nLength < 0)
        {
            Module1.ThrowHResult(-2147024809);
        }
        if (pszFixedBuffer == null)
        {
            Module1.ThrowHResult(-2147024809);
        }
        uint current = (uint)(*(int*)ppBuff);
        // The current pointer is compared with the fixed buffer to tell whether it already owns
        // heap memory.
        if (current != (uint)((int)pszFixedBuffer))
        {
            if (nLength > nFixedBufferLength)
            {
                // Already on the heap and still too large for the fixed buffer, so the memory is
                // resized in place with zero fill. A null result throws E_OUTOFMEMORY
                // (-2147024882) before the pointer is overwritten.
                sbyte* grown = (sbyte*)Module1._recalloc((void*)current, (uint)nLength, 1u);
                if (grown == null)
                {
                    Module1.ThrowHResult(-2147024882);
                }
                *(int*)ppBuff = (int)grown;
            }
            else
            {
                // Already on the heap but the new length fits inline, so the heap block is
                // released and the pointer returns to the fixed buffer.
                Module1.free((void*)current);
                *(int*)ppBuff = (int)pszFixedBuffer;
            }
        }
        else if (nLength > nFixedBufferLength)
        {
            *(int*)ppBuff = (int)Module1.calloc((uint)nLength, 1u);
        }
        else
        {
            *(int*)ppBuff = (int)pszFixedBuffer;
        }
        // Covers a failed calloc on the fixed-buffer path, which otherwise would leave a null
        // pointer.
        if (*(int*)ppBuff == 0)
        {
            Module1.ThrowHResult(-2147024882);
        }
    }
    internal unsafe static void OnDocumentInit(CDocument* doc)
    {
    }
    internal unsafe static void OnDocumentPostCreate(CDocument* doc)
    {
    }
    internal unsafe static void OnDocumentReset(CDocument* doc)
    {
    }
    internal unsafe static void OnDocumentUpdate(CDocument* doc)
    {
    }
    internal unsafe static void OnDocumentFlush(CDocument* doc)
    {
    }
    internal unsafe static int IsDocumentModified(CDocument* doc)
    {
        // The modified flag lives at offset 72 and is written by SetDocumentModified.
        return *(int*)((IntPtr)doc + 72);
    }
    internal unsafe static void OnDocumentClosing(CDocument* doc)
    {
    }
    internal unsafe static void* GetAdapterInterface(CDocument.CDocumentAdapter* adapter)
    {
        return (void*)(*(int*)((IntPtr)adapter + 8));
    }
    internal unsafe static int AddRefDocument(ATL.IDocument* document)
    {
        // Increments the count at offset 4 atomically and returns what InterlockedIncrement
        // returns.
        return Module1.InterlockedIncrement((int*)((IntPtr)document + 4));
    }
    internal unsafe static int ModifyMenuItem(CMenu* menu, uint nPosition, uint nFlags, uint nIDNewItem, char* lpszNewItem)
    {
        // Passes the menu handle stored at offset 4 of the wrapper.
        return Module1.ModifyMenuW(*(int*)((IntPtr)menu + 4), nPosition, nFlags, nIDNewItem, lpszNewItem);
    }
    internal unsafe static CWnd* ActivateWindow(CWnd* wnd)
    {
        // The window handle is at offset 32. SetActiveWindow returns the previously active window,
        // which is wrapped and returned.
        return Module1.WindowFromHandle(Module1.SetActiveWindow(*(int*)((IntPtr)wnd + 32)));
    }
    internal unsafe static CArchive* ReadSize(CArchive* ar, tagSIZE* size)
    {
        // Exactly 8 bytes, the two ints of the size, must be read. A short read throws archive
        // exception code 3.
        if (Module1.ArchiveRead(ar, (void*)size, 8u) != 8u)
        {
            Module1.AfxThrowArchiveException(3, 0);
        }
        return ar;
    }
    internal unsafe static void SetDocumentModified(CDocument* doc, int bModified)
    {
        *(int*)((IntPtr)doc + 72) = bModified;
    }
    internal unsafe static void ApplyScale(LinearTransform* transform, float sx, float sy)
    {
        Module1.MakeScale((TagLXForm*)transform, sx, sy);
    }
    internal unsafe static void ResetScrollFlag(CDrawPlusView* view)
    {
        *(int*)((IntPtr)view + 616) = 0;
    }
    internal unsafe static CDialogBar* GetPreviewBar(CCalroriaPreviewView* view)
    {
        return (CDialogBar*)(*(int*)((IntPtr)view + 208));
    }
    internal unsafe static void SetPreviewBar(CCalroriaPreviewView* view, CDialogBar* pBar)
    {
        *(int*)((IntPtr)view + 208) = (int)pBar;
    }
    internal unsafe static void SetPrintPreviewState(CCalroriaPreviewView* view, CPrintPreviewState* pState)
    {
        *(int*)((IntPtr)view + 204) = (int)pState;
    }
    internal unsafe static CBaseDo* GetSelectedObject(CSelection* selection)
    {
        return (CBaseDo*)(*(int*)((IntPtr)selection + 84));
    }
    internal unsafe static void ClosePreview(CCalroriaPreviewView* view)
    {
        Module1.ClosePreviewView((CPreviewViewEx*)view);
    }
    internal unsafe static CRuntimeClass* GetPreviewRuntimeClass()
    {
        return Module1.GetPreviewViewExRuntimeClass();
    }
    internal unsafe static void OnActivateViewChanged(CCalroriaPreviewView* view, int bActivate, CView* pActivateView, CView* pDeactiveView)
    {
    }
    internal unsafe static void RegisterExitHandler2()
    {
        Module1._atexit_m((delegate*<void>)(&Module1.ExitHandler2));
    }
    internal unsafe static int InitPrintingDialog(CCalroriaPrintingDialog* dialog)
    {
        AFX_MODULE_STATE* moduleState = Module1.AfxGetModuleState();
        // Reads the template name from offset 16 of the current module state and applies it before
        // centring and base initialisation.
        char* lpszTemplateName = (char*)(*(int*)((IntPtr)moduleState + 16));
        Module1.ApplyTemplateName((CWnd*)dialog, lpszTemplateName);
        Module1.CenterWindow((CWnd*)dialog, 0);
        Module1.OnInitDialogBase((CInsertGraphicDlg*)dialog);
        // Returning 1 lets the default focus handling proceed.
        return 1;
    }
    internal unsafe static CObject* CreateDrawPlusView()
    {
        // Uses the same allocate-then-construct pattern as the document factory, with a 696-byte
        // block and cleanup if the constructor throws.
        CDrawPlusView* view = (CDrawPlusView*)Module1.@new(696u);
        bool constructed = false;
        CObject* result;
        try
        {
            if (view != null)
            {
                result = (CObject*)Module1.ConstructDrawPlusView(view);
                constructed = true;
            }
            else
            {
                result = (CObject*)((void*)null);
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.FreeMemoryBlock), (void*)view);
            }
        }
        return result;
    }
    internal unsafe static CRuntimeClass* GetViewRuntimeClass4()
    {
        return Module1.GetScrollViewRuntimeClass();
    }
    internal unsafe static AFX_MSGMAP* GetViewMessageMap(CDrawPlusView* view)
    {
        return Module1.GetViewMessageMapCore();
    }
    internal unsafe static int OnEraseBackground(CDrawPlusView* view, CDC* pDC)
    {
        // Reports the background as erased without drawing, so nothing is painted here.
        return 1;
    }
    internal unsafe static void RegisterCommandTarget(CDrawPlusView* view, CBaseCt* pCt)
    {
        // The document pointer is read from offset 116 of the view.
        CDrawPlusDoc* document = (CDrawPlusDoc*)(*(int*)((IntPtr)view + 116));
        // The array embedded at offset 468 is appended to at index equal to its count (at +8), so
        // the target is added at the end. The target is then attached to the document and view.
        Module1.SetAtGrow((CPtrArray*)((IntPtr)view + 468), *(int*)((IntPtr)view + 468 + 8), (void*)pCt);
        Module1.AttachCommandTarget((CBaseCommandTarget*)((void*)pCt), (CDocument*)document, (CView*)view);
    }
    internal unsafe static void SendCommandToParent(CDrawPlusView* view, int id)
    {
        // The owner handle at offset 84 takes priority; without one, the parent of the window
        // handle at offset 32 receives the message.
        uint ownerHandle = (uint)(*(int*)((IntPtr)view + 84));
        CWnd* target;
        if (ownerHandle != 0u)
        {
            target = Module1.WindowFromHandle(ownerHandle);
        }
        else
        {
            target = Module1.WindowFromHandle(Module1.GetParent(*(int*)((IntPtr)view + 32)));
        }
        // Message 273 is WM_COMMAND, with the id as wParam and lParam 0.
        Module1.SendMessageW(*(int*)((IntPtr)target + 32), 273u, (uint)id, 0);
    }
    internal unsafe static void RefreshView(CDrawPlusView* view)
    {
        // Invalidates the whole client area with erase. If a paint context exists at offset 500,
        // it is invalidated too.
        Module1.InvalidateRect(*(int*)((IntPtr)view + 32), null, 1);
        uint paintContext = (uint)(*(int*)((IntPtr)view + 500));
        if (paintContext != 0u)
        {
            Module1.InvalidatePaint((WinPaintContext*)paintContext, 1);
        }
    }
    internal unsafe static int OnSetCursorHit(CDrawPlusView* view, CWnd* pWnd, uint nHitTest, uint message)
    {
        // Hit test 1 over the view's own window sets cursor 1 and returns 1. Every other case goes
        // to the default handler.
        if (nHitTest == 1u && (IntPtr)pWnd == (IntPtr)view)
        {
            Module1.SetViewCursor(view, 1);
            return 1;
        }
        return Module1.DefaultWindowProc((CWnd*)view);
    }
    internal unsafe static Visit_Result VisitPointLayer(CVHitTesterPoint* tester, CLayer* pLayer)
    {
        // The layer's owning spread is at offset 36. Its active layer is looked up and compared
        // with the visited layer.
        CSpread* spread = (CSpread*)(*(int*)((IntPtr)pLayer + 36));
        int index = Module1.GetActiveLayerIndex((CSpread*)spread);
        CLayer* activeLayer = Module1.GetLayerAt((CSpread*)spread, index);
        Visit_Result result;
        // When the tester word at offset 20 is zero, only the active layer is considered. A layer
        // is descended into only if bit 0 of its flags is clear and bit 2 is set.
        if (*(int*)((IntPtr)tester + 20) == 0 && (IntPtr)pLayer != (IntPtr)activeLayer)
        {
            result = Visit_Result.Visit_SkipChildren;
        }
        else
        {
            int flags = *(int*)((IntPtr)pLayer + 12);
            if ((flags & 1) == 0 && (flags & 4) != 0)
            {
                result = Visit_Result.Visit_Continue;
            }
            else
            {
                result = Visit_Result.Visit_SkipChildren;
            }
        }
        return result;
    }
    internal unsafe static void AcceptPointTester(CVHitTesterPoint* tester)
    {
        Module1.ReleaseVisitor((CVisitor*)tester);
    }
    internal unsafe static Visit_Result VisitRectLayer(CVHitTesterRect* tester, CLayer* pLayer)
    {
        CSpread* spread = (CSpread*)(*(int*)((IntPtr)pLayer + 36));
        int index = Module1.GetActiveLayerIndex((CSpread*)spread);
        CLayer* activeLayer = Module1.GetLayerAt((CSpread*)spread, index);
        Visit_Result result;
        // Same rule as VisitPointLayer, except the rect tester keeps its word at offset 24.
        if (*(int*)((IntPtr)tester + 24) == 0 && (IntPtr)pLayer != (IntPtr)activeLayer)
        {
            result = Visit_Result.Visit_SkipChildren;
        }
        else
        {
            int flags = *(int*)((IntPtr)pLayer + 12);
            if ((flags & 1) == 0 && (flags & 4) != 0)
            {
                result = Visit_Result.Visit_Continue;
            }
            else
            {
                result = Visit_Result.Visit_SkipChildren;
            }
        }
        return result;
    }
    internal unsafe static void AcceptRectTester(CVHitTesterRect* tester)
    {
        Module1.ReleaseVisitor((CVisitor*)tester);
    }
    internal unsafe static Visit_Result VisitGuideLayer(CVHitTesterGuide* tester, CLayer* pLayer)
    {
        // Guide hit testing never descends into layers.
        return Visit_Result.Visit_SkipChildren;
    }
    internal unsafe static void AcceptGuideTester(CVHitTesterGuide* tester)
    {
        Module1.ReleaseVisitor((CVisitor*)tester);
    }
    internal unsafe static void AcceptInvalidateGuides(CVInvalidateGuides* visitor)
    {
        Module1.ReleaseVisitor((CVisitor*)visitor);
    }
    internal unsafe static void OnSettingsChange(CDrawPlusView* view, char* section)
    {
        // The default handling runs before the view reloads its own settings.
        Module1.DefaultWindowProc((CWnd*)view);
        Module1.ReloadSettings(view);
    }
    internal unsafe static void ClearSelectionPanel(CDrawPlusView* view)
    {
        Module1.SetSelectionPanel(*(int*)((IntPtr)view + 116), 0);
    }
    internal unsafe static int TryRealizePalette(CDrawPlusView* view)
    {
        // Returns 1 only if the standard palette exists and could be selected into the window's
        // DC. The DC is released on both inner paths.
        CPalette* palette = (CPalette*)Module1.GetStdPalette();
        int result;
        if (palette != null)
        {
            CDC* dc = Module1.DCFromHandle(Module1.GetDC(*(int*)((IntPtr)view + 32)));
            CPalette* oldPalette = Module1.SelectDCPalette(dc, palette, 0);
            if (oldPalette != null)
            {
                Module1.RealizePalette(*(int*)((IntPtr)dc + 4));
                // Restores the previous palette before the DC is released, so the DC is handed
                // back unchanged.
                Module1.SelectDCPalette(dc, oldPalette, 0);
                Module1.ReleaseDC(*(int*)((IntPtr)view + 32), *(int*)((IntPtr)dc + 4));
                result = 1;
            }
            else
            {
                Module1.ReleaseDC(*(int*)((IntPtr)view + 32), *(int*)((IntPtr)dc + 4));
                result = 0;
            }
        }
        else
        {
            result = 0;
        }
        return result;
    }
    internal unsafe static void HandleFocusPalette(CDrawPlusView* view, CWnd* pFocusWnd)
    {
        // Unlike TryRealizePalette, this also repaints the view after a successful realize. The DC
        // is released whether or not selection worked.
        Module1.DefaultWindowProc((CWnd*)view);
        CPalette* palette = (CPalette*)Module1.GetStdPalette();
        if (palette != null)
        {
            CDC* dc = Module1.DCFromHandle(Module1.GetDC(*(int*)((IntPtr)view + 32)));
            CPalette* oldPalette = Module1.SelectDCPalette(dc, palette, 0);
            if (oldPalette != null)
            {
                Module1.RealizePalette(*(int*)((IntPtr)dc + 4));
                Module1.SelectDCPalette(dc, oldPalette, 0);
                Module1.InvalidateRect(*(int*)((IntPtr)view + 32), null, 1);
            }
            Module1.ReleaseDC(*(int*)((IntPtr)view + 32), *(int*)((IntPtr)dc + 4));
        }
    }
    internal unsafe static void HideCaretOnKillFocus(CDrawPlusView* view, CWnd* pNewWnd)
    {
        Module1.DefaultWindowProc((CWnd*)view);
        // The caret is hidden and destroyed only while the caret flag at offset 584, set by
        // SetCaretState, is nonzero.
        if (*(int*)((IntPtr)view + 584) != 0)
        {
            Module1.HideCaret(*(int*)((IntPtr)view + 32));
            Module1.DestroyCaret();
        }
    }
    internal unsafe static void SetCaretState(CDrawPlusView* view, int state)
    {
        *(int*)((IntPtr)view + 584) = state;
    }
    internal unsafe static void ShowCaretAtPosition(CDrawPlusView* view)
    {
        if (*(int*)((IntPtr)view + 584) != 0)
        {
            // The caret is recreated from the size at offset 596 and placed at the point at offset
            // 588, then shown.
            Module1.CreateViewCaret(view, *(CSize*)((IntPtr)view + 596));
            Module1.SetViewCaretPos(view, *(CPoint*)((IntPtr)view + 588));
            Module1.ShowCaret(*(int*)((IntPtr)view + 32));
        }
    }
    internal unsafe static int CheckSpreadEditable(CDrawPlusView* view, int spreadId)
    {
        // -1 means the view's current spread.
        if (spreadId == -1)
        {
            spreadId = Module1.GetCurrentSpreadId(view);
        }
        CSpread* spread = Module1.GetSpreadById(*(int*)((IntPtr)view + 116), spreadId);
        // Applies the same flag test as the hit-test visitors to the active layer. On failure it
        // shows message box 12177 and returns 0.
        int flags = *(int*)((IntPtr)Module1.GetLayerAt(spread, Module1.GetActiveLayerIndex(spread)) + 12);
        int result;
        if ((flags & 1) == 0 && (flags & 4) != 0)
        {
            result = 1;
        }
        else
        {
            Module1.AfxMessageBox(12177u, 0u, 4294967295u);
            result = 0;
        }
        return result;
    }
    internal unsafe static void OnRulerLButtonDown(CDrawPlusView* view, CRuler* pRuler, uint nFlags, CPoint point)
    {
        // The incoming pointer sits 312 bytes into the view; subtracting 312 gives the view whose
        // cursor is set.
        Module1.SetViewCursor((CDrawPlusView*)((IntPtr)view - 312), 2);
    }
    internal unsafe static void OnRulerClick(CDrawPlusView* view, CRuler* pRuler, uint nFlags, CPoint point)
    {
        // Acts only when WaitForDblClk returns zero. Which command is sent depends on whether the
        // ruler word at offset 116 is zero.
        if (Module1.WaitForDblClk((CWnd*)pRuler) == 0)
        {
            int command;
            if (*(int*)((IntPtr)pRuler + 116) == 0)
            {
                command = 16070;
            }
            else
            {
                command = 16071;
            }
            int wParam = command;
            // Reads the owner handle (+84) and window handle (+32) through the same 312-byte
            // adjustment to reach the enclosing view.
            uint ownerHandle = (uint)(*(int*)((IntPtr)view - 312 + 84));
            CWnd* target;
            if (ownerHandle != 0u)
            {
                target = Module1.WindowFromHandle(ownerHandle);
            }
            else
            {
                target = Module1.WindowFromHandle(Module1.GetParent(*(int*)((IntPtr)view - 312 + 32)));
            }
            Module1.SendMessageW(*(int*)((IntPtr)target + 32), 273u, (uint)wParam, 0);
        }
    }
    internal unsafe static void OnRulerClick(CDrawPlusView* view, CRulerMan* pRuler, uint nFlags, CPoint point)
    {
        // Like the CRuler overload, but always sends command 16073.
        if (Module1.WaitForDblClk((CWnd*)pRuler) == 0)
        {
            uint ownerHandle = (uint)(*(int*)((IntPtr)view - 312 + 84));
            CWnd* target;
            if (ownerHandle != 0u)
            {
                target = Module1.WindowFromHandle(ownerHandle);
            }
            else
            {
                target = Module1.WindowFromHandle(Module1.GetParent(*(int*)((IntPtr)view - 312 + 32)));
            }
            Module1.SendMessageW(*(int*)((IntPtr)target + 32), 273u, 16073u, 0);
        }
    }
    internal unsafe static void OnRulerRButtonUp(CDrawPlusView* view, CRulerMan* pRuler, uint nFlags, CPoint point)
    {
        CDrawPlusView* owner = (CDrawPlusView*)((IntPtr)view - 312);
        uint ownerHandle = (uint)(*(int*)((IntPtr)owner + 84));
        CWnd* target;
        if (ownerHandle != 0u)
        {
            target = Module1.WindowFromHandle(ownerHandle);
        }
        else
        {
            target = Module1.WindowFromHandle(Module1.GetParent(*(int*)((IntPtr)owner + 32)));
        }
        Module1.SendMessageW(*(int*)((IntPtr)target + 32), 273u, 16075u, 0);
        // Sends the command first, then sets cursor 16 on the enclosing view.
        Module1.SetViewCursor(owner, 16);
    }
    internal unsafe static void OnScrollBarVisibleChanged(CDrawPlusView* view, Sv_BarVisible x, Sv_BarVisible y)
    {
        Module1.SetScrollBarVisibility((CKScrollView*)view, x, y);
        int navBar = *(int*)((IntPtr)view + 604);
        CWnd* navWnd = (CWnd*)navBar;
        // The navigation bar must exist and have a window handle. It is shown (5, SW_SHOW) only
        // when horizontal bars are Sv_BarAlways and hidden (0, SW_HIDE) otherwise.
        if (navWnd != null && *(int*)((IntPtr)navWnd + 32) != 0)
        {
            int showCommand;
            if (x != Sv_BarVisible.Sv_BarAlways)
            {
                showCommand = 0;
            }
            else
            {
                showCommand = 5;
            }
            Module1.ShowWnd(navBar, showCommand);
        }
    }
    internal unsafe static void UpdateMeasureUnits(CDrawPlusView* view)
    {
        eUnit unitX = Module1.GetPrimaryUnit(Module1.GetPreferences());
        eUnit unitY = Module1.GetSecondaryUnit(Module1.GetPreferences());
        // The ruler object at offset 520 holds two rulers, at +120 and +376. They get the primary
        // and secondary units, and the status tabs and measure settings receive the same pair.
        Module1.SetRulerUnit((CRuler*)(*(int*)((IntPtr)view + 520) + 120), unitX);
        Module1.SetRulerUnit((CRuler*)(*(int*)((IntPtr)view + 520) + 376), unitY);
        Module1.ApplyStatusTabUnits(unitX, unitY);
        Module1.SetMeasureUnitH(unitX);
        Module1.SetMeasureUnitV(unitY);
    }
    internal unsafe static void OnViewResetLayout(CDrawPlusView* view)
    {
    }
    internal unsafe static void SendToolbarCommand(CDrawPlusView* view)
    {
        uint ownerHandle = (uint)(*(int*)((IntPtr)view + 84));
        CWnd* target;
        if (ownerHandle != 0u)
        {
            target = Module1.WindowFromHandle(ownerHandle);
        }
        else
        {
            target = Module1.WindowFromHandle(Module1.GetParent(*(int*)((IntPtr)view + 32)));
        }
        Module1.SendMessageW(*(int*)((IntPtr)target + 32), 273u, 46031u, 0);
    }
    internal unsafe static void OnViewDeactivate(CDrawPlusView* view)
    {
    }
    internal unsafe static void InitImageDeviceDialog(CSelImgDevDlg* dialog)
    {
        Module1.CallBaseDialogHandler((CDialog*)dialog);
    }
    internal unsafe static int HandleWheelScroll(CDrawPlusView* view, uint wParam, int lParam)
    {
        // The high word of wParam is the value compared with 1 and 2.
        uint direction = (ushort)(wParam >> 16);
        // When GetSystemMetrics(43), the mouse button count, is above 4, the two values swap
        // between JumpToEnd and JumpToStart. Any other value returns 0.
        if ((uint)Module1.GetSystemMetrics(43) > 4u)
        {
            if (direction == 1u)
            {
                Module1.JumpToEnd((CProjectNavBottom*)(*(int*)((IntPtr)view + 604)), 1);
                return 1;
            }
            if (direction == 2u)
            {
                Module1.JumpToStart((CProjectNavBottom*)(*(int*)((IntPtr)view + 604)), 1);
                return 1;
            }
        }
        else
        {
            if (direction == 1u)
            {
                Module1.JumpToStart((CProjectNavBottom*)(*(int*)((IntPtr)view + 604)), 1);
                return 1;
            }
            if (direction == 2u)
            {
                Module1.JumpToEnd((CProjectNavBottom*)(*(int*)((IntPtr)view + 604)), 1);
                return 1;
            }
        }
        return 0;
    }
    internal unsafe static uint GetViewFlags(CDrawPlusView* view)
    {
        return (uint)(*(int*)((IntPtr)view + 612));
    }
    internal unsafe static void StartPrintCollection(CDrawPlusView* view)
    {
        // The print info collector is embedded at offset 344 of the view; EndPrintCollection stops
        // it.
        Module1.StartCollecting((RPE_PrintInfoCollector*)((IntPtr)view + 344), CollectMode.CollectingForTraditional);
    }
    internal unsafe static void ReportPrintUsage(CDrawPlusView* view)
    {
        Module1.TrackPrintUsage(Module1.GetUsageTracker(*(int*)((IntPtr)view + 116)));
        // Logs the print-begin event after recording usage on the document's tracker.
        Module1.UE_Log(UserExpEventType.UE_Op_Prnt_Print, UE_Event.UE_Prnt_Print_Begin, 0);
    }
    internal unsafe static void OnPrintPage(CDrawPlusView* view, CDC* pDC, CPrintInfo* pInfo)
    {
    }
    internal unsafe static void EndPrintCollection(CDrawPlusView* view, CDC* pDC, CPrintInfo* pInfo)
    {
        // Collection ends only when the print info word at offset 8 is zero.
        if (*(int*)((IntPtr)pInfo + 8) == 0)
        {
            Module1.EndCollecting((RPE_PrintInfoCollector*)((IntPtr)view + 344));
        }
    }
    internal unsafe static PointerHolder* ResetPointerHolder(PointerHolder* holder)
    {
        *(int*)holder = 0;
        return holder;
    }
    internal unsafe static IOleInPlaceUIWindow* GetUIWindow(UIWindowHolder* holder)
    {
        return (IOleInPlaceUIWindow*)(*(int*)holder);
    }
    internal unsafe static IOleInPlaceUIWindow** GetUIWindowPointer(UIWindowHolder* holder)
    {
        return (IOleInPlaceUIWindow**)((void*)holder);
    }
    internal unsafe static InnerObjectHolder* GetInnerObject(UIWindowHolder* holder)
    {
        return (InnerObjectHolder*)(*(int*)holder);
    }
    internal unsafe static bool IsNotSameInitialize(InitializeHolder* holder, IDBInitialize* pT)
    {
        // Compares the held pointer with the given one by address only.
        return ((*(int*)holder != (int)pT) ? 1 : 0) != 0;
    }
    internal unsafe static void OnWinStateReset(_AFX_WIN_STATE* state)
    {
    }
    internal unsafe static void ClearEntries(EntryList* list)
    {
        Module1.RemoveEntriesAt(list, 0, *(int*)((IntPtr)list + 8));
    }
    internal unsafe static void SerializeEntries(EntryList* list, CArchive* ar)
    {
    }
    internal unsafe static int AddObject(CurveObjectList* list, CBaseDo* obj)
    {
        int index = *(int*)((IntPtr)list + 8);
        Module1.SetAtGrow((CPtrArray*)((void*)list), index, (void*)obj);
        return index;
    }
    internal unsafe static CTile* GetTileAt(TileList* list, int nIndex)
    {
        // The index must be in [0, count), with the count at offset 8. Each tile takes 12 bytes
        // from the data pointer at offset 4; for example, index 2 lies 24 bytes in.
        if (nIndex >= 0 && nIndex < *(int*)((IntPtr)list + 8))
        {
            return (CTile*)(nIndex * 12 + *(int*)((IntPtr)list + 4));
        }
        // Out-of-range indexes throw; the null return follows the throw call.
        Module1.AfxThrowInvalidArgException();
        return null;
    }
    internal unsafe static void SerializeTiles(TileList* list, CArchive* ar)
    {
        // When bit 0 of the archive word at offset 24 is clear, the count is written. When it is
        // set, the count is read and the list is resized before the elements are read into it.
        if ((*(int*)((IntPtr)ar + 24) & 1) == 0)
        {
            Module1.WriteArchiveCount(ar, (uint)(*(int*)((IntPtr)list + 8)));
        }
        else
        {
            uint count = Module1.ReadArchiveCount(ar);
            Module1.SetTileListSize(list, (int)count, -1);
        }
        Module1.SerializeTileArray(ar, (CTile*)(*(int*)((IntPtr)list + 4)), *(int*)((IntPtr)list + 8));
    }
    internal unsafe static void WriteRawBlock(RawBlockBuffer* buffer, void* p, int n)
    {
    }
    internal unsafe static void SerializeRawData(RawBlockBuffer* buffer, CArchive* ar)
    {
        Module1.SerializeRawBlocks(buffer, ar);
    }
    internal static int ClampInt(int lo, int value, int hi)
    {
        int result;
        // The upper bound is exclusive. For example, (0, 15, 10) gives 9, and (0, -3, 10) gives 0.
        // The lower bound wins when hi <= lo only if value < lo; otherwise hi-1 is returned.
        if (value < lo)
        {
            result = lo;
        }
        else if (value >= hi)
        {
            result = hi - 1;
        }
        else
        {
            result = value;
        }
        return result;
    }
    internal unsafe static void SerializeTileArray(CArchive* ar, CTile* pElements, int nCount)
    {
        // A null array is accepted only for a zero count.
        if (nCount != 0 && pElements == null)
        {
            Module1.AfxThrowInvalidArgException();
        }
        if ((*(int*)((IntPtr)ar + 24) & 1) == 0)
        {
            uint remaining = (uint)nCount;
            CTile* current = pElements;
            if ((uint)nCount > 0u)
            {
                do
                {
                    uint chunk;
                    // 178956970 is the largest element count whose 12-byte total, 2147483640,
                    // still fits a positive int, so each chunk's byte count and pointer step stay
                    // in range.
                    if (remaining < 178956970u)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 178956970u;
                    }
                    uint chunkBytes = chunk * 12u;
                    Module1.ArchiveWrite(ar, (void*)current, chunkBytes);
                    remaining -= chunk;
                    current = (CTile*)((IntPtr)current + (int)chunkBytes);
                }
                while (remaining > 0u);
                return;
            }
        }
        else
        {
            uint remaining = (uint)nCount;
            CTile* current = pElements;
            if ((uint)nCount > 0u)
            {
                do
                {
                    uint chunk;
                    if (remaining < 178956970u)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 178956970u;
                    }
                    uint chunkBytes = chunk * 12u;
                    uint expected = chunkBytes;
                    // Each chunk must be read in full; a short read throws archive exception code
                    // 3 and stops.
                    if (Module1.ArchiveRead(ar, (void*)current, expected) != expected)
                    {
                        Module1.AfxThrowArchiveException(3, 0);
                        return;
                    }
                    remaining -= chunk;
                    current = (CTile*)((IntPtr)current + (int)chunkBytes);
                }
                while (remaining > 0u);
            }
        }
    }
    internal unsafe static int EndDocPrint(CDC* dc)
    {
        // The device context handle at offset 4 is passed to the print call; EndPagePrint and
        // StartPagePrint do the same.
        return Module1.EndDoc(*(int*)((IntPtr)dc + 4));
    }
    internal unsafe static int EndPagePrint(CDC* dc)
    {
        return Module1.EndPage(*(int*)((IntPtr)dc + 4));
    }
    internal unsafe static int StartPagePrint(CDC* dc)
    {
        return Module1.StartPage(*(int*)((IntPtr)dc + 4));
    }
}
