/*
 * Static helpers that reach into native objects through raw pointers, reading and writing fields
 * at fixed byte offsets. They scale glyph metrics into rounded pixel widths, ascents and descents,
 * and bind dialog controls and fields through DDX calls. They grow and free pointer vectors kept
 * as three ints (first, last, end), wrap GDI+ drawing so failures are kept in a status field,
 * blend colours, and create a colour manager on first use in the static dqq. Most of the rest are
 * one-line accessors or thin SendMessageW wrappers. A status that DrawImageRectChecked stores
 * stays in the Graphics object until TakeGraphicsStatus reads and clears it.
 */
using System;
using System.Runtime.InteropServices;


internal partial class Module1
{
    /// <summary>
    /// Works out a character's advance in whole pixels. It scales the sum of the three glyph widths
    /// stored at glyph offsets 20, 24 and 28 by GetCharWidth(a), then adds the product of the
    /// floats at a+44 and a+16. Example: scale 0.5 and widths 10+20+6 give 18; with 0.1 and 12 at
    /// those fields it becomes 19.2, which rounds to 19.
    /// </summary>
    internal unsafe static int GetCharAdvanceWidth(CCharAttributes* a, [MarshalAs(UnmanagedType.U2)] char ch, [MarshalAs(UnmanagedType.U2)] char prevCh)
    {
        // Gets the glyph record for ch from the glyph set that uof returns for these attributes.
        CGlyph* glyph = yfy(uof(a), ch);
        float x1 = (float)((double)GetCharWidth(a) * (double)(float)(*(int*)((nint)glyph + 28) + *(int*)((nint)glyph + 24) + *(int*)((nint)glyph + 20)));
        float x2 = x1;
        // The extra spacing term is added only when the glyph has a nonzero scaled width, so
        // zero-width glyphs keep an advance of 0.
        if (x2 != 0f)
        {
            x2 = (float)((double)(*(float*)((nint)a + 44)) * (double)(*(float*)((nint)a + 16)) + x1);
        }
        // A negative result is clamped to 0 and a positive one rounds half up, so 2.5 becomes 3.
        // Exactly 0 goes through the other branch, where (int)(-0.5) truncates to 0.
        return ((!(x2 < 0f)) ? ((!(x2 > 0f)) ? (int)(x2 - 0.5) : (int)(x2 + 0.5)) : 0);
    }

    /// <summary>
    /// Fills b with scaled A, B and C widths taken from the glyph's three ints at offset 20, and
    /// returns b. C is not scaled on its own: it is the advance width minus A and B, so the three
    /// rounded parts always add up to GetCharAdvanceWidth.
    /// </summary>
    internal unsafe static _ABC* GetCharABCWidths(CCharAttributes* a, _ABC* b, [MarshalAs(UnmanagedType.U2)] char ch)
    {
        _ABC* ptr = (_ABC*)((nint)yfy(uof(a), ch) + 20);
        // A is rounded half away from zero. With scale 0.5, A = 3 gives 1.5, which becomes
        // (int)2.0 = 2, and A = -3 gives -1.5, which becomes (int)-2.0 = -2.
        float x = (float)((double)GetCharWidth(a) * (double)(float)(*(int*)ptr));
        *(int*)b = ((!(x > 0f)) ? (int)(x - 0.5) : (int)(x + 0.5));
        // B is read as unsigned before scaling, so a negative stored int becomes a large positive
        // width.
        x = (float)((double)GetCharWidth(a) * (double)(float)(double)(uint)(*(int*)((nint)ptr + 4)));
        int num = ((!(x > 0f)) ? (int)(x - 0.5) : (int)(x + 0.5));
        *(int*)((nint)b + 4) = num;
        *(int*)((nint)b + 8) = GetCharAdvanceWidth(a, ch, '\0') - *(int*)b - num;
        return b;
    }

    /// <summary>
    /// Scales the glyph set's int at offset 112 by the ratio of the float at a+16 to the int at
    /// a+4, then rounds half away from zero. Example: 12 / 1000 * 800 = 9.6, which rounds to 10.
    /// </summary>
    internal unsafe static int GetScaledAscent(CCharAttributes* a)
    {
        CGlyphSet* ptr = uof(a);
        float x = (float)((double)(float)((double)(*(float*)((nint)a + 16)) / (double)(float)(*(int*)((nint)a + 4))) * (double)(float)(*(int*)((nint)ptr + 112)));
        return ((!(x > 0f)) ? (int)(x - 0.5) : (int)(x + 0.5));
    }

    /// <summary>
    /// Same scaling as GetScaledAscent, applied to the glyph set's int at offset 116.
    /// </summary>
    internal unsafe static int GetScaledDescent(CCharAttributes* a)
    {
        CGlyphSet* ptr = uof(a);
        float x = (float)((double)(float)((double)(*(float*)((nint)a + 16)) / (double)(float)(*(int*)((nint)a + 4))) * (double)(float)(*(int*)((nint)ptr + 116)));
        return ((!(x > 0f)) ? (int)(x - 0.5) : (int)(x + 0.5));
    }

    /// <summary>
    /// Returns 1 only for '\n', U+2028 and U+2029, otherwise 0; the attributes pointer is not read.
    /// </summary>
    internal unsafe static int IsLineBreakChar(CCharAttributes* a, [MarshalAs(UnmanagedType.U2)] char ch)
    {
        if (ch != '\n')
        {
            if (ch != '\u2028')
            {
                if (ch != '\u2029')
                {
                    return 0;
                }
            }
        }
        return 1;
    }

    /// <summary>
    /// Returns 1 when ch equals the 16-bit character stored at glyph set offset 120.
    /// </summary>
    internal unsafe static int IsDefaultChar(CCharAttributes* a, [MarshalAs(UnmanagedType.U2)] char ch)
    {
        CGlyphSet* glyphSet = uof(a);
        return ((ch == *(ushort*)((nint)glyphSet + 120)) ? 1 : 0);
    }

    /// <summary>
    /// Combines IsLineBreakChar and IsDefaultChar. The glyph set is fetched only when ch is none of
    /// the three break characters.
    /// </summary>
    internal unsafe static int IsBreakOrDefaultChar(CCharAttributes* a, [MarshalAs(UnmanagedType.U2)] char ch)
    {
        if (ch != '\n')
        {
            if (ch != '\u2028')
            {
                if (ch != '\u2029')
                {
                    CGlyphSet* glyphSet = uof(a);
                    if (ch != *(ushort*)((nint)glyphSet + 120))
                    {
                        return 0;
                    }
                }
            }
        }
        return 1;
    }

    internal unsafe static void DestroyDialogBase(CCheckDocSizesOptionsDlg* a)
    {
        amfh((CDialog*)a);
    }

    /// <summary>
    /// Binds four check box controls to the int fields at offsets 152 to 164. Each field is 0 or 1
    /// after a save-direction exchange.
    /// </summary>
    internal unsafe static void DoDataExchangeChecks(CCheckDocSizesOptionsDlg* a, CDataExchange* pDX)
    {
        DDX_Check(pDX, 14697, (int*)((nint)a + 152));
        DDX_Check(pDX, 14704, (int*)((nint)a + 156));
        DDX_Check(pDX, 14703, (int*)((nint)a + 160));
        DDX_Check(pDX, 14702, (int*)((nint)a + 164));
    }

    internal unsafe static AFX_MSGMAP* GetMessageMap(CCheckDocSizesOptionsDlg* a)
    {
        return uou();
    }

    /// <summary>
    /// Calls amow with three control IDs and returns 1. Under MFC, a nonzero return lets the
    /// framework set the initial focus.
    /// </summary>
    internal unsafe static int OnInitDialog(CCheckDocSizesOptionsDlg* a)
    {
        amow((CWnd*)a, 14700, 14701, 14700);
        return 1;
    }

    /// <summary>
    /// Clears the int flag at offset 148; SetOptionFlag below sets the same field to 1.
    /// </summary>
    internal unsafe static void ResetOptionFlag(CCheckDocSizesOptionsDlg* a)
    {
        *(int*)((nint)a + 148) = 0;
    }

    internal unsafe static void SetOptionFlag(CCheckDocSizesOptionsDlg* a)
    {
        *(int*)((nint)a + 148) = 1;
    }

    /// <summary>
    /// Copies the label document embedded at offset 44 of the style into LabelDoc, in that
    /// direction.
    /// </summary>
    internal unsafe static void InitLabelDocument(CDocStyle* a, CLabelDocument* LabelDoc)
    {
        CopyLabelDocument(LabelDoc, (CLabelDocument*)((nint)a + 44));
    }

    /// <summary>
    /// Rounds toward negative infinity, so -1.5 becomes -2 and 1.5 becomes 1.
    /// </summary>
    internal static float floorf(float _X)
    {
        return (float)Math.Floor(_X);
    }

    /// <summary>
    /// Reads the int at offset 488 as a pointer; it is not checked for null.
    /// </summary>
    internal unsafe static CBaseMt* GetActiveMetafile(CDrawPlusView* a)
    {
        return (CBaseMt*)(*(int*)((nint)a + 488));
    }

    internal unsafe static int GetDocumentFlags(CDrawPlusDoc* a)
    {
        return *(int*)((nint)a + 436);
    }

    internal unsafe static CRuntimeClass* GetRuntimeClassInfo()
    {
        return amnj();
    }

    internal unsafe static void DataExchangeNoOp(CChooseAProject* a, CDataExchange* pDX)
    {
    }

    internal unsafe static AFX_MSGMAP* GetMessageMapEntries(CChooseAProject* a)
    {
        return upv();
    }

    /// <summary>
    /// Zeroes the four ints at offsets 28 to 40 and returns the same pointer, so calls can be
    /// chained.
    /// </summary>
    internal unsafe static Button* ResetBounds(Button* a)
    {
        *(int*)((nint)a + 28) = 0;
        *(int*)((nint)a + 32) = 0;
        *(int*)((nint)a + 36) = 0;
        *(int*)((nint)a + 40) = 0;
        return a;
    }

    /// <summary>
    /// The dialog pointer is not read; the result depends only on the flags of the document that
    /// abmm returns being nonzero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasValidProject(CChooseAProject* a)
    {
        int num = ((GetDocumentFlags(abmm()) == 0) ? 0 : 1);
        return num != 0;
    }

    internal unsafe static HBRUSH__* OnCtlColor(CChooseAProject* a, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        return amoz((CWnd*)a, pDC, pWnd, nCtlColor);
    }

    /// <summary>
    /// Returns the node count of the parser embedded at offset 308, not a pointer held there.
    /// </summary>
    internal unsafe static int GetXmlDocumentState(CChooseAProject* a)
    {
        return GetXmlNodeCount((CXMLDOMParser*)((nint)a + 308));
    }

    /// <summary>
    /// Returns 1 without painting, which tells the framework the background counts as erased.
    /// </summary>
    internal unsafe static int OnEraseBackground(CChooseAProject* a, CDC* pDC)
    {
        return 1;
    }

    internal unsafe static void DestroyOnlineDialogBase(CDialogRegisterOnline* a)
    {
        amfh((CDialog*)a);
    }

    /// <summary>
    /// Calls uqq with 0 and then uqp. SelectAllProjects follows the same pattern with 1.
    /// </summary>
    internal unsafe static void DeselectAllProjects(CChooseAProject* a)
    {
        uqq(a, 0);
        uqp(a);
    }

    internal unsafe static void SelectAllProjects(CChooseAProject* a)
    {
        uqq(a, 1);
        uqp(a);
    }

    /// <summary>
    /// Calls amlg on the dialog before amfk on the window.
    /// </summary>
    internal unsafe static void ReleaseProjectDialog(CChooseAProject* a)
    {
        amlg((CDialog*)a);
        amfk((CWnd*)a);
    }

    /// <summary>
    /// Frees the vector's storage when the first pointer is nonzero, then zeroes first, last and
    /// end. A second call therefore frees nothing.
    /// </summary>
    internal unsafe static void FreeButtonVector(ButtonVector* a)
    {
        if (*(int*)a != 0)
        {
            amfs((std._Container_base0*)a);
            delete((void*)(*(int*)a));
        }
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
    }

    /// <summary>
    /// Appends one pointer. _Val may point into this vector's own storage, which a reallocation
    /// would free. In that case the slot index is saved before growing and the element is reread
    /// through the index, so it is copied from the new buffer.
    /// </summary>
    internal unsafe static void PushBackButton(ButtonVector* a, CChooseAProjectButton** _Val)
    {
        uint num = (uint)(*(int*)((nint)a + 4));
        // _Val counts as inside when first <= _Val < last. The offset 4 holds the last pointer,
        // and num holds it here.
        bool valueInside = !((nuint)_Val >= num) && !((uint)(*(int*)a) > (nuint)_Val);
        if (valueInside)
        {
            // The element index is the byte distance divided by the 4-byte pointer size.
            nint index = ((nint)_Val - *(int*)a) >> 2;
            // The vector is full when last equals the capacity end at offset 8. Then urm grows it
            // by at least one slot, which can move the storage.
            if ((int)num == *(int*)((nint)a + 8))
            {
                urm(a, 1u);
            }
            // The source is rebuilt from the possibly new first pointer, and the destination is
            // the current last slot.
            CChooseAProjectButton** ptr4 = (CChooseAProjectButton**)(index * 4 + *(int*)a);
            CChooseAProjectButton** ptr2 = (CChooseAProjectButton**)(*(int*)((nint)a + 4));
            CChooseAProjectButton** ptr5 = ptr2;
            try
            {
                if (ptr2 != null)
                {
                    *(int*)ptr2 = *(int*)ptr4;
                }
            }
            catch
            {
                // If the copy throws, the two-argument delete runs on the slot and the exception
                // is rethrown, so last is not advanced.
                delete((void*)ptr5, (void*)ptr2);
                throw;
            }
            *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + 4;
        }
        else
        {
            // Here _Val lies outside the buffer, so its address stays valid across urm and can be
            // read directly.
            if ((int)num == *(int*)((nint)a + 8))
            {
                urm(a, 1u);
            }
            void* ptr6 = (void*)(*(int*)((nint)a + 4));
            CChooseAProjectButton** ptr7 = (CChooseAProjectButton**)ptr6;
            try
            {
                if (ptr6 != null)
                {
                    *(int*)ptr6 = *(int*)_Val;
                }
            }
            catch
            {
                delete((void*)ptr7, ptr6);
                throw;
            }
            *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + 4;
        }
    }

    /// <summary>
    /// Same freeing rule as FreeButtonVector, for the CImageInfo pointer vector.
    /// </summary>
    internal unsafe static void FreeImageInfoVector(ImageInfoVector* a)
    {
        if (*(int*)a != 0)
        {
            amfs((std._Container_base0*)a);
            delete((void*)(*(int*)a));
        }
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
    }

    /// <summary>
    /// Same aliasing-safe append as PushBackButton, using urn to grow the storage.
    /// </summary>
    internal unsafe static void PushBackImageInfo(ImageInfoVector* a, CImageInfo** _Val)
    {
        uint num = (uint)(*(int*)((nint)a + 4));
        bool valueInside = !((nuint)_Val >= num) && !((uint)(*(int*)a) > (nuint)_Val);
        if (valueInside)
        {
            nint index = ((nint)_Val - *(int*)a) >> 2;
            if ((int)num == *(int*)((nint)a + 8))
            {
                urn(a, 1u);
            }
            CImageInfo** ptr4 = (CImageInfo**)(index * 4 + *(int*)a);
            CImageInfo** ptr2 = (CImageInfo**)(*(int*)((nint)a + 4));
            CImageInfo** ptr5 = ptr2;
            try
            {
                if (ptr2 != null)
                {
                    *(int*)ptr2 = *(int*)ptr4;
                }
            }
            catch
            {
                delete((void*)ptr5, (void*)ptr2);
                throw;
            }
            *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + 4;
        }
        else
        {
            if ((int)num == *(int*)((nint)a + 8))
            {
                urn(a, 1u);
            }
            void* ptr6 = (void*)(*(int*)((nint)a + 4));
            CImageInfo** ptr7 = (CImageInfo**)ptr6;
            try
            {
                if (ptr6 != null)
                {
                    *(int*)ptr6 = *(int*)_Val;
                }
            }
            catch
            {
                delete((void*)ptr7, ptr6);
                throw;
            }
            *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + 4;
        }
    }

    internal unsafe static void DeallocateButtonNodes(ButtonVectorAllocator* a, CChooseAProjectButton** _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal unsafe static void DeallocateImageInfoNodes(ImageInfoVectorAllocator* a, CImageInfo** _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Copies the pointers in [_First, _Last) to _Ptr with memmove, which handles overlapping
    /// ranges. It returns the slot just past the last copied element. Example: 3 elements copy 12
    /// bytes and the return value is _Ptr + 3.
    /// </summary>
    internal unsafe static CChooseAProjectButton** CopyButtonRange(ButtonVector* a, CChooseAProjectButton** _First, CChooseAProjectButton** _Last, CChooseAProjectButton** _Ptr)
    {
        uint num = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        return (CChooseAProjectButton**)((nint)memmove((void*)_Ptr, (void*)_First, num) + (int)num);
    }

    internal unsafe static CImageInfo** CopyImageInfoRange(ImageInfoVector* a, CImageInfo** _First, CImageInfo** _Last, CImageInfo** _Ptr)
    {
        uint num = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        return (CImageInfo**)((nint)memmove((void*)_Ptr, (void*)_First, num) + (int)num);
    }

    internal unsafe static void OnMouseMoveDefault(CWnd* a, uint nFlags, CPoint point)
    {
        amfk(a);
    }

    /// <summary>
    /// Draws image into the given rectangle through the flat GDI+ call. A null image passes a null
    /// native handle instead of being dereferenced.
    /// </summary>
    internal unsafe static Gdiplus.Status DrawImageRectChecked(Gdiplus.Graphics* a, Gdiplus.Image* image, int x, int y, int width, int height)
    {
        Gdiplus.GpImage* nativeImage;
        if (image != null)
        {
            // The image's native handle sits at offset 4 of the wrapper.
            nativeImage = (Gdiplus.GpImage*)(*(int*)((nint)image + 4));
        }
        else
        {
            nativeImage = null;
        }
        Gdiplus.Status status = GdipDrawImageRectI((Gdiplus.GpGraphics*)(*(int*)a), nativeImage, x, y, width, height);
        Gdiplus.Status result;
        // On failure the status is also written into the graphics' last-status field at offset 4,
        // where it stays until TakeGraphicsStatus clears it. Success does not overwrite an earlier
        // error.
        if (status != Gdiplus.Status.Ok)
        {
            *(int*)((nint)a + 4) = (int)status;
            result = status;
        }
        else
        {
            result = Gdiplus.Status.Ok;
        }
        return result;
    }

    internal unsafe static Gdiplus.Rect* SetRect2(Gdiplus.Rect* a, int x, int y, int width, int height)
    {
        *(int*)a = x;
        *(int*)((nint)a + 4) = y;
        *(int*)((nint)a + 8) = width;
        *(int*)((nint)a + 12) = height;
        return a;
    }

    /// <summary>
    /// Returns the image's stored status at offset 8 and resets it to Ok (0), so a second call
    /// returns Ok.
    /// </summary>
    internal unsafe static Gdiplus.Status TakeImageStatus(Gdiplus.Image* a)
    {
        int result = *(int*)((nint)a + 8);
        *(int*)((nint)a + 8) = 0;
        return (Gdiplus.Status)result;
    }

    /// <summary>
    /// Same read-and-clear as TakeImageStatus, for the Graphics status field at offset 4.
    /// </summary>
    internal unsafe static Gdiplus.Status TakeGraphicsStatus(Gdiplus.Graphics* a)
    {
        int result = *(int*)((nint)a + 4);
        *(int*)((nint)a + 4) = 0;
        return (Gdiplus.Status)result;
    }

    /// <summary>
    /// Y at offset 4 plus Height at offset 12, computed in double and narrowed to float.
    /// </summary>
    internal unsafe static float GetBottom(Gdiplus.RectF* a)
    {
        return (float)((double)(*(float*)((nint)a + 12)) + (double)(*(float*)((nint)a + 4)));
    }

    /// <summary>
    /// X at offset 0 plus Width at offset 8.
    /// </summary>
    internal unsafe static float GetRight(Gdiplus.RectF* a)
    {
        return (float)((double)(*(float*)((nint)a + 8)) + (double)(*(float*)a));
    }

    /// <summary>
    /// Both getters return addresses inside the document rather than pointers loaded from it, so
    /// the results live as long as a.
    /// </summary>
    internal unsafe static AtlNativeValue* GetButtonNameString(CDocument* a)
    {
        return (AtlNativeValue*)((nint)a + 36);
    }

    internal unsafe static AtlNativeValue* GetButtonLabel(CDocument* a)
    {
        return (AtlNativeValue*)((nint)a + 32);
    }

    internal unsafe static CRuntimeClass* GetButtonRuntimeClass()
    {
        return akhl();
    }

    internal unsafe static AFX_MSGMAP* GetButtonMessageMap(CChooseAProjectButton* a)
    {
        return usk();
    }

    /// <summary>
    /// Creates the window, passing the class name taken from the string at offset 208. The parent
    /// pointer is then stored at offset 212 even when creation fails, and the creation result is
    /// returned unchanged.
    /// </summary>
    internal unsafe static int CreateButtonWindow(CChooseAProjectButton* a, uint dwExStyle, char* lpszWindowName, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID)
    {
        int created = amkz((CWnd*)a, dwExStyle, lpszWindowName, amfg((AtlStringView*)((nint)a + 208)), dwStyle, rect, pParentWnd, nID, 0);
        *(int*)((nint)a + 212) = (int)pParentWnd;
        return created;
    }

    /// <summary>
    /// Stores the button's index and four image-info indices at offsets 160 to 176 and the project
    /// flag at 200. It then copies strButtonName into the string at 216 and always returns 1.
    /// </summary>
    internal unsafe static int InitializeButtonImages(CChooseAProjectButton* a, AtlNativeValue* strButtonName, int nIndex, int nIndexImageInfoUnpressed, int nIndexImageInfoPressed, int nIndexImageInfoDisabled, int nIndexImageInfoMouseOver, [MarshalAs(UnmanagedType.U1)] bool bProjectButton)
    {
        *(int*)((nint)a + 160) = nIndex;
        *(int*)((nint)a + 164) = nIndexImageInfoUnpressed;
        *(int*)((nint)a + 168) = nIndexImageInfoPressed;
        *(int*)((nint)a + 172) = nIndexImageInfoDisabled;
        *(int*)((nint)a + 176) = nIndexImageInfoMouseOver;
        *(bool*)((nint)a + 200) = bProjectButton;
        amfp((AtlNativeValue*)((nint)a + 216), strButtonName);
        return 1;
    }

    internal unsafe static void InvalidateButton(CChooseAProjectButton* a, int bEnable)
    {
        amfk((CWnd*)a);
    }

    internal unsafe static void EnableButton(CChooseAProjectButton* a, int pEnable)
    {
        amft((CWnd*)a, pEnable);
    }

    /// <summary>
    /// Passes the value from amlm for this button, as unsigned, to akhi on the control embedded at
    /// offset 116.
    /// </summary>
    internal unsafe static void UpdateTooltipForButton(CChooseAProjectButton* a)
    {
        akhi((ToolPaletteControl*)((nint)a + 116), 0, (uint)amlm((CWnd*)a), 0u);
    }

    internal unsafe static void DestroyDateDialogBase(CChooseDateDlg* a)
    {
        amfh((CDialog*)a);
    }

    internal unsafe static void DoDataExchangeNoOp(CChooseDateDlg* a, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Returns the address of the date stored at offset 148 of the dialog, not a copy.
    /// </summary>
    internal unsafe static _SYSTEMTIME* GetSelectedDateTime(CChooseDateDlg* a)
    {
        return (_SYSTEMTIME*)((nint)a + 148);
    }

    /// <summary>
    /// Sends message 4097 to the window handle at offset 32, which fills pDateTime. It then zeroes
    /// wHour, wMinute, wSecond and wMilliseconds, so only the date part remains, and returns the
    /// SendMessageW result.
    /// </summary>
    internal unsafe static int GetCalendarSelection(CMonthCalCtrl* a, _SYSTEMTIME* pDateTime)
    {
        int result = SendMessageW(*(int*)((nint)a + 32), 4097u, 0u, (void*)pDateTime);
        *(short*)((nint)pDateTime + 14) = 0;
        *(short*)((nint)pDateTime + 12) = 0;
        *(short*)((nint)pDateTime + 10) = 0;
        *(short*)((nint)pDateTime + 8) = 0;
        return result;
    }

    internal unsafe static int SetCalendarSelection(CMonthCalCtrl* a, _SYSTEMTIME* pDateTime)
    {
        return SendMessageW(*(int*)((nint)a + 32), 4098u, 0u, (void*)pDateTime);
    }

    /// <summary>
    /// Returns 1 when amhe reports false for the string at offset 8, otherwise 0.
    /// </summary>
    internal unsafe static int IsNotSet(CRefColour* a)
    {
        return !amhe((AtlStringView*)((nint)a + 8)) ? 1 : 0;
    }

    internal unsafe static CAppColourTable* GetColourTable(ColourHandler* a)
    {
        return (CAppColourTable*)(*(int*)((nint)a + 4));
    }

    /// <summary>
    /// Allocates 224 bytes and builds the dialog with utx. If allocation returns null, the result
    /// is null. If utx throws, the block is freed through FreeMemoryBlock and the exception is
    /// rethrown, so nothing leaks.
    /// </summary>
    internal unsafe static CObject* CreateColorDialog()
    {
        CKColorDialog* ptr = (CKColorDialog*)@new(224u);
        CKColorDialog* result;
        try
        {
            if (ptr != null)
            {
                result = utx(ptr, 0u, 0);
            }
            else
            {
                result = null;
            }
        }
        catch
        {
            ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, (void*)ptr);
            throw;
        }
        return (CObject*)result;
    }

    internal unsafe static CRuntimeClass* GetColorDialogRuntimeClass()
    {
        return ampe();
    }

    internal unsafe static AFX_MSGMAP* GetColorDialogMessageMap(CKColorDialog* a)
    {
        return utq();
    }

    /// <summary>
    /// Binds three edit controls to ints at offsets 204, 208 and 212, with integer parsing and
    /// validation done by DDX_Text.
    /// </summary>
    internal unsafe static void DoDataExchangeColorValues(CKColorDialog* a, CDataExchange* pDX)
    {
        DDX_Text(pDX, 706, (int*)((nint)a + 204));
        DDX_Text(pDX, 707, (int*)((nint)a + 208));
        DDX_Text(pDX, 708, (int*)((nint)a + 212));
    }

    internal unsafe static void SetSelectedColor(CKColorDialog* a, uint col)
    {
        *(int*)((nint)a + 216) = (int)col;
    }

    /// <summary>
    /// Stores col at offset 216. A 20 ms timer with ID 45999 starts on the window only when the int
    /// at 228 is not negative. The byte at 248 is set to 1 either way, and StopColorTimer checks
    /// it.
    /// </summary>
    internal unsafe static void SetColorAndStartTimer(CEditDocColourDialog* a, uint col)
    {
        *(int*)((nint)a + 216) = (int)col;
        if (*(int*)((nint)a + 228) >= 0)
        {
            SetTimer(*(int*)((nint)a + 32), 45999u, 20u, 0);
        }
        *(sbyte*)((nint)a + 248) = 1;
    }

    /// <summary>
    /// Kills timer 45999 only when the byte at 248 is set. It then calls amgf with 1 and ends with
    /// amey, and that order is kept.
    /// </summary>
    internal unsafe static void StopColorTimer(CEditDocColourDialog* a)
    {
        if (*(byte*)((nint)a + 248) != 0)
        {
            KillTimer(*(int*)((nint)a + 32), 45999u);
        }
        amgf((CWnd*)a, 1);
        amey((CDialog*)a);
    }

    /// <summary>
    /// Updates the window from the string at offset 220 only when uub returns nonzero, and passes
    /// uub's result back.
    /// </summary>
    internal unsafe static int UpdateColorDisplay(CEditDocColourDialog* a)
    {
        int num = uub((CKColorDialog*)a);
        if (num != 0)
        {
            amjm((CWnd*)a, amfg((AtlStringView*)((nint)a + 220)));
        }
        return num;
    }

    /// <summary>
    /// Scales each of the low three bytes of lColor by (255 - lScale) / 255, using MulDiv rounding,
    /// and drops the high byte. lScale 0 keeps the colour and 255 gives 0. Example: lScale 55 and
    /// 0x00FF8040 give 0x00C86432.
    /// </summary>
    internal static uint BlendColor(int lScale, uint lColor)
    {
        int i = 255 - lScale;
        int p = MulDiv((byte)lColor, i, 255);
        int p2 = MulDiv((byte)((ushort)lColor >> 8), i, 255);
        int p3 = MulDiv((byte)(lColor >> 16), i, 255);
        // p3 ends up in bits 16 to 23, p2 in bits 8 to 15 and p in bits 0 to 7.
        return (((uint)(byte)p3 << 8) | (byte)p2) << 8 | (byte)p;
    }

    internal unsafe static void SetTint(CRefColour* a, int tint)
    {
        *(int*)((nint)a + 16) = tint;
    }

    /// <summary>
    /// Creates the shared manager on the first call and caches it in dqq. If allocation returns
    /// null, dqq stays null and a later call tries again. If uvl throws, the 140-byte block is
    /// deleted, the exception is rethrown and dqq is left unchanged.
    /// </summary>
    internal static unsafe ColorManager* GetColorManager()
    {
        if (dqq == null)
        {
            ColorManager* ptr = (ColorManager*)@new(140u);
            ColorManager* result;
            try
            {
                if (ptr != null)
                {
                    result = uvl(ptr);
                }
                else
                {
                    result = null;
                }
            }
            catch
            {
                delete((void*)ptr);
                throw;
            }
            dqq = result;
        }
        return dqq;
    }

    /// <summary>
    /// The four table getters return tables embedded at offsets 4, 28, 52 and 100 inside the
    /// manager. The tables are valid only as long as the manager is.
    /// </summary>
    internal unsafe static CColourTable* GetPrimaryColourTable(ColorManager* a)
    {
        return (CColourTable*)((nint)a + 4);
    }

    internal unsafe static CColourTable* GetSecondaryColourTable(ColorManager* a)
    {
        return (CColourTable*)((nint)a + 100);
    }

    internal unsafe static CColourTable* GetTertiaryColourTable(ColorManager* a)
    {
        return (CColourTable*)((nint)a + 28);
    }

    internal unsafe static CColourTable* GetQuaternaryColourTable(ColorManager* a)
    {
        return (CColourTable*)((nint)a + 52);
    }

    internal unsafe static void ResetColorManager(ColorManager* a)
    {
        uwb(a);
    }

    /// <summary>
    /// Same freeing rule as FreeButtonVector, for the observer pointer vector.
    /// </summary>
    internal unsafe static void FreeObserverVector(ObserverVector* a)
    {
        if (*(int*)a != 0)
        {
            amfs((std._Container_base0*)a);
            delete((void*)(*(int*)a));
        }
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
    }

    /// <summary>
    /// Same aliasing-safe append as PushBackButton, using uwh to grow the storage.
    /// </summary>
    internal unsafe static void PushBackObserver(ObserverVector* a, ICustomColorObserver** _Val)
    {
        uint num = (uint)(*(int*)((nint)a + 4));
        bool valueInside = !((nuint)_Val >= num) && !((uint)(*(int*)a) > (nuint)_Val);
        if (valueInside)
        {
            nint index = ((nint)_Val - *(int*)a) >> 2;
            if ((int)num == *(int*)((nint)a + 8))
            {
                uwh(a, 1u);
            }
            ICustomColorObserver** ptr4 = (ICustomColorObserver**)(index * 4 + *(int*)a);
            ICustomColorObserver** ptr2 = (ICustomColorObserver**)(*(int*)((nint)a + 4));
            ICustomColorObserver** ptr5 = ptr2;
            try
            {
                if (ptr2 != null)
                {
                    *(int*)ptr2 = *(int*)ptr4;
                }
            }
            catch
            {
                delete((void*)ptr5, (void*)ptr2);
                throw;
            }
            *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + 4;
        }
        else
        {
            if ((int)num == *(int*)((nint)a + 8))
            {
                uwh(a, 1u);
            }
            void* ptr6 = (void*)(*(int*)((nint)a + 4));
            ICustomColorObserver** ptr7 = (ICustomColorObserver**)ptr6;
            try
            {
                if (ptr6 != null)
                {
                    *(int*)ptr6 = *(int*)_Val;
                }
            }
            catch
            {
                delete((void*)ptr7, ptr6);
                throw;
            }
            *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + 4;
        }
    }

    internal unsafe static void DeallocateObserverNodes(ObserverVectorAllocator* a, ICustomColorObserver** _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal unsafe static ICustomColorObserver** CopyObserverRange(ObserverVector* a, ICustomColorObserver** _First, ICustomColorObserver** _Last, ICustomColorObserver** _Ptr)
    {
        uint num = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        return (ICustomColorObserver**)((nint)memmove((void*)_Ptr, (void*)_First, num) + (int)num);
    }

    internal unsafe static int GetTintValue(CRefColour* a)
    {
        return *(int*)((nint)a + 16);
    }

    internal unsafe static int GetFillTint(WinDEFill* a)
    {
        return *(int*)((nint)a + 16);
    }

    /// <summary>
    /// Writes the ints at offsets 24 and 28 through the two out pointers, which must both be valid.
    /// </summary>
    internal unsafe static void GetFillPosition(WinDEFill* a, int* Xpos, int* Ypos)
    {
        *Xpos = *(int*)((nint)a + 24);
        *Ypos = *(int*)((nint)a + 28);
    }

    internal unsafe static CRefColour* GetSolidFillColour(WinDEFillSolid* a)
    {
        return (CRefColour*)((nint)a + 32);
    }

    internal unsafe static uint GetBorderWidth(ToolPaletteControlWindow* a)
    {
        return (uint)(*(int*)((nint)a + 152));
    }

    internal unsafe static WinDEFillGradient* GetGradientFill(CTPGradientBar* a)
    {
        return (WinDEFillGradient*)(*(int*)((nint)a + 192));
    }

    /// <summary>
    /// Writes the same value to offsets 252 and 160 so the two stay equal; GetSelectedIndex reads
    /// only 252.
    /// </summary>
    internal unsafe static void SetSelectedIndex(CTPGalleryWindow* a, int @set)
    {
        *(int*)((nint)a + 252) = @set;
        *(int*)((nint)a + 160) = @set;
    }

    internal unsafe static int GetSelectedIndex(CTPGalleryWindow* a)
    {
        return *(int*)((nint)a + 252);
    }

    internal unsafe static int GetSwatchCount(CColourSwatchWnd* a)
    {
        return *(int*)((nint)a + 224);
    }

    internal unsafe static int GetLineEndStyle(CLineEndStyles* a)
    {
        return *(int*)((nint)a + 16);
    }

    internal unsafe static int GetLineStyleWidth(CLsBase* a)
    {
        return *(int*)((nint)a + 24);
    }

    internal unsafe static CRefColour* GetLineColour(CLsBase* a)
    {
        return (CRefColour*)((nint)a + 4);
    }

    internal unsafe static CLsBase* GetLsBaseFromObject(CLsBase* a)
    {
        return (CLsBase*)aioz((CObjectWa*)a);
    }

    /// <summary>
    /// Same allocate, construct and free-on-throw pattern as CreateColorDialog, with a 2508-byte
    /// block built by uxp.
    /// </summary>
    internal unsafe static CObject* CreateColorOutlinePage()
    {
        CColorOutlinePage* ptr = (CColorOutlinePage*)@new(2508u);
        CColorOutlinePage* result;
        try
        {
            if (ptr != null)
            {
                result = uxp(ptr);
            }
            else
            {
                result = null;
            }
        }
        catch
        {
            ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, (void*)ptr);
            throw;
        }
        return (CObject*)result;
    }

    internal unsafe static CRuntimeClass* GetOutlinePageRuntimeClass()
    {
        return amnu();
    }

    /// <summary>
    /// Binds thirteen controls that are embedded at 116-byte spacing from offset 868, then moves
    /// four edit values into ints at 2492 to 2504. The text bindings reuse the IDs of four of the
    /// controls bound above.
    /// </summary>
    internal unsafe static void DoDataExchangeOutlineControls(CColorOutlinePage* a, CDataExchange* pDX)
    {
        DDX_Control(pDX, 14178, (CWnd*)((nint)a + 868));
        DDX_Control(pDX, 14160, (CWnd*)((nint)a + 984));
        DDX_Control(pDX, 14159, (CWnd*)((nint)a + 1100));
        DDX_Control(pDX, 14158, (CWnd*)((nint)a + 1216));
        DDX_Control(pDX, 14157, (CWnd*)((nint)a + 1332));
        DDX_Control(pDX, 14165, (CWnd*)((nint)a + 1448));
        DDX_Control(pDX, 14566, (CWnd*)((nint)a + 1796));
        DDX_Control(pDX, 14565, (CWnd*)((nint)a + 1912));
        DDX_Control(pDX, 14166, (CWnd*)((nint)a + 1680));
        DDX_Control(pDX, 14170, (CWnd*)((nint)a + 2028));
        DDX_Control(pDX, 14169, (CWnd*)((nint)a + 2144));
        DDX_Control(pDX, 14168, (CWnd*)((nint)a + 2260));
        DDX_Control(pDX, 14167, (CWnd*)((nint)a + 2376));
        DDX_Text(pDX, 14157, (int*)((nint)a + 2492));
        DDX_Text(pDX, 14158, (int*)((nint)a + 2496));
        DDX_Text(pDX, 14159, (int*)((nint)a + 2500));
        DDX_Text(pDX, 14160, (int*)((nint)a + 2504));
    }

    internal unsafe static AFX_MSGMAP* GetOutlinePageMessageMap(CColorOutlinePage* a)
    {
        return uxu();
    }

    /// <summary>
    /// Returns -1 when the pointer at offset 276 is null, and also when amhn matches neither akbx
    /// nor akav. It returns 0 on a match with akbx and akbd plus one on a match with akav. Example:
    /// akbd returning 2 gives 3.
    /// </summary>
    internal unsafe static int GetSelectedItemIndex(CColorOutlinePage* a)
    {
        int num = -1;
        if (*(int*)((nint)a + 276) == 0)
        {
            return num;
        }
        if (amhn((AtlStringView*)(*(int*)((nint)a + 276)), (AtlStringView*)akbx()) != 0)
        {
            num = 0;
        }
        else if (amhn((AtlStringView*)(*(int*)((nint)a + 276)), (AtlStringView*)akav()) != 0)
        {
            num = akbd((ql*)(*(int*)((nint)a + 276))) + 1;
        }
        return num;
    }

    internal unsafe static void RefreshOutlineExpansion(CColorOutlinePage* a)
    {
        // Offset 1944 is the window handle field (+32) of the control embedded at 1912. Nothing is
        // sent while that control has no window.
        uint hwnd = (uint)(*(int*)((nint)a + 1944));
        if (hwnd != 0u)
        {
            // A reply of 1 to message 240 chooses uyh; any other reply chooses uyg.
            if (SendMessageW(hwnd, 240u, 0u, 0) == 1)
            {
                uyh(a);
            }
            else
            {
                uyg(a);
            }
        }
    }

    internal unsafe static void OnUpdateCommandNoOp(CColorOutlinePage* a, CCmdUI* pCmdUI)
    {
    }

    internal unsafe static int HandleWindowMessage(CColorOutlinePage* a, uint message, uint wParam, int lParam)
    {
        return ampk((CWnd*)a, message, wParam, lParam);
    }

    /// <summary>
    /// Fits an nWidth by nHeight aspect into rect while keeping its left and top. It takes the full
    /// height first and, if the width would overflow, takes the full width instead. Example: rect
    /// 0,0,200,100 with 400 by 100 first gives width 400, which is clamped to 200 with height 50.
    /// </summary>
    internal unsafe static void ComputeFitRect(CColorOutlinePage* a, CRect* rect, int nWidth, int nHeight)
    {
        int b = *(int*)((nint)rect + 12) - *(int*)((nint)rect + 4);
        int num = MulDiv(b, nWidth, nHeight);
        int a2 = *(int*)((nint)rect + 8) - *(int*)rect;
        if (num > a2)
        {
            num = a2;
            b = MulDiv(num, nHeight, nWidth);
        }
        // A nonpositive result, for example from an empty rect or a zero dimension, falls back to
        // the requested size.
        if (num <= 0)
        {
            num = nWidth;
        }
        if (b <= 0)
        {
            b = nHeight;
        }
        *(int*)((nint)rect + 12) = *(int*)((nint)rect + 4) + b;
        *(int*)((nint)rect + 8) = *(int*)rect + num;
    }

    /// <summary>
    /// Offset 1712 is the handle field of the control embedded at 1680. uyk runs only when that
    /// control replies 0 to message 240, and amfk runs in every case.
    /// </summary>
    internal unsafe static void OnMouseClickRefresh(CColorOutlinePage* a, uint nFlags, CPoint point)
    {
        if (SendMessageW(*(int*)((nint)a + 1712), 240u, 0u, 0) == 0)
        {
            uyk(a);
        }
        amfk((CWnd*)a);
    }

    internal unsafe static int GetCount(CustomTextureList* a)
    {
        return *(int*)((nint)a + 8);
    }

    /// <summary>
    /// Calls uzz over the range from 0 to the count at offset 8, the same field GetCount returns.
    /// </summary>
    internal unsafe static void ClearAll(CustomTextureList* a)
    {
        uzz(a, 0, *(int*)((nint)a + 8));
    }

    internal unsafe static void SerializeNoOp(CustomTextureList* a, CArchive* ar)
    {
    }

    /// <summary>
    /// Splits a packed DWORD into two sign-extended 16-bit halves: the low half goes to the first
    /// int and the high half to the second. Example: 0xFFFF0010 gives 16 and -1.
    /// </summary>
    internal unsafe static CSize* UnpackSize(CSize* a, uint dwSize)
    {
        *(int*)a = (short)dwSize;
        *(int*)((nint)a + 4) = (short)(dwSize >> 16);
        return a;
    }

    internal unsafe static int GetItemCount(CComboBox* a)
    {
        return SendMessageW(*(int*)((nint)a + 32), 326u, 0u, 0);
    }

    /// <summary>
    /// Sends the range message first. The second message follows only when bNoScroll is 0.
    /// </summary>
    internal unsafe static void SelectTextRange(CEdit* a, int nStartChar, int nEndChar, int bNoScroll)
    {
        SendMessageW(*(int*)((nint)a + 32), 177u, (uint)nStartChar, nEndChar);
        if (bNoScroll == 0)
        {
            SendMessageW(*(int*)((nint)a + 32), 183u, 0u, 0);
        }
    }

    /// <summary>
    /// Packs nLower into the high word and nUpper into the low word. Casting each to ushort stops a
    /// negative lower bound from spilling sign bits, so 0 and 100 pack as 0x00000064.
    /// </summary>
    internal unsafe static void SetSpinRange(CSpinButtonCtrl* a, short nLower, short nUpper)
    {
        SendMessageW(*(int*)((nint)a + 32), 1125u, 0u, ((ushort)nLower << 16) | (ushort)nUpper);
    }

    /// <summary>
    /// Passes the buddy's window handle from its offset 32, or null when pWndBuddy is null. amiz
    /// turns the returned handle into a CWnd pointer.
    /// </summary>
    internal unsafe static CWnd* SetBuddyWindow(CSpinButtonCtrl* a, CWnd* pWndBuddy)
    {
        HWND__* buddy;
        if (pWndBuddy != null)
        {
            buddy = (HWND__*)(*(int*)((nint)pWndBuddy + 32));
        }
        else
        {
            buddy = null;
        }
        return amiz(SendMessageW(*(int*)((nint)a + 32), 1129u, buddy, 0));
    }

    /// <summary>
    /// Sends the native image list handle from offset 4 of the wrapper, or null. The previous
    /// list's handle returned by the control is turned into a wrapper by ampg.
    /// </summary>
    internal unsafe static CImageList* SetImageList(CComboBoxEx* a, CImageList* pImageList)
    {
        _IMAGELIST* imageList;
        if (pImageList != null)
        {
            imageList = (_IMAGELIST*)(*(int*)((nint)pImageList + 4));
        }
        else
        {
            imageList = null;
        }
        return ampg(SendMessageW(*(int*)((nint)a + 32), 1026u, 0u, imageList));
    }
}
