/*
 * Implements helpers for line styles, shape styles, ink fills, line-end tables, tool-palette
 * controls and a scrolling icon gallery, mostly by reading and writing fields at fixed byte
 * offsets inside native objects. Factory methods allocate a fixed-size block with @new, run a
 * constructor helper on it, and free the block only if that helper throws. Blend methods
 * interpolate fields between a from style and a to style using mul/div, and each derived style
 * blends its base part first. The gallery keeps its layout in shared fields: columns and visible
 * rows set by OnGallerySize, a top row moved by the scroll handlers, and an icon count read by the
 * visibility checks. Serialize methods branch on bit 0 of the archive's mode word, which selects
 * writing or reading.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Scans the top-level items of the menu handle stored at offset 4. It writes to *menuPos the
    /// first position whose submenu's first item has the ID firstItemId, or leaves -1 when no item
    /// matches or the menu is empty.
    /// </summary>
    internal unsafe static void GetPopupPos(CMenu* pMenu, uint firstItemId, int* menuPos)
    {
        *menuPos = -1;
        int position = 0;
        int count = GetMenuItemCount(*(IntPtr*)((byte*)pMenu + 4));
        if (0 < count)
        {
            // The loop ends at the first match because *menuPos stops being -1. For example, if
            // submenus sit at positions 1 and 3 and only position 3 starts with firstItemId, the
            // result is 3.
            do
            {
                // Items without a submenu, or whose wrapper holds a zero handle, are skipped. Only
                // the first item ID of each submenu is compared.
                CMenu* subMenu = amsu(GetSubMenu(*(IntPtr*)((byte*)pMenu + 4), position));
                if (subMenu != null && *(IntPtr*)((byte*)subMenu + 4) != IntPtr.Zero && (uint)GetMenuItemID(*(IntPtr*)((byte*)subMenu + 4), 0) == firstItemId)
                {
                    *menuPos = position;
                }
                position++;
                // The count is read again after every step, so the bound follows the menu if its
                // item count changes during the scan.
                count = GetMenuItemCount(*(IntPtr*)((byte*)pMenu + 4));
            }
            while (*menuPos == -1 && position < count);
        }
    }
    /// <summary>
    /// Fills a DibDesc from one packed DIB block. Offsets 0 and 4 both get the block's start, 8
    /// gets the pixel bits found by GetDibBits, 16 the palette size, and 12 the raster size
    /// multiplied by 8.
    /// </summary>
    internal unsafe static void ParseDib(DibDesc* pDst, tagBITMAPINFO* pMem)
    {
        *(IntPtr*)pDst = (IntPtr)pMem;
        *(IntPtr*)((byte*)pDst + 4) = (IntPtr)pMem;
        *(IntPtr*)((byte*)pDst + 8) = (IntPtr)GetDibBits((tagBITMAPINFOHEADER*)pMem);
        *(int*)((byte*)pDst + 16) = GetPaletteSize((tagBITMAPINFOHEADER*)*(IntPtr*)((byte*)pDst + 4));
        *(int*)((byte*)pDst + 12) = GetRasterSize((tagBITMAPINFOHEADER*)*(IntPtr*)((byte*)pDst + 4)) * 8;
    }
    /// <summary>
    /// Allocates a 44-byte block and runs ajxz on it. The constructed flag is set on both branches,
    /// so the finally block frees the memory only when ajxz throws. An allocation that returns null
    /// yields null rather than an exception.
    /// </summary>
    internal unsafe static CObject* CreateLineStyleBase()
    {
        CLsBase* result;
        CLsBase* memory = (CLsBase*)@new(44u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                result = ajxz(memory);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                FreeMemoryBlock(memory);
            }
        }
        return (CObject*)result;
    }
    internal unsafe static CRuntimeClass* GetLineStyleBaseBaseClass()
    {
        return aiov();
    }
    /// <summary>
    /// Stores the shade at offset 28, the same field GetLineStyleShade returns.
    /// </summary>
    internal unsafe static void SetLineStyleShade(CLsBase* a, int shade)
    {
        *(int*)((byte*)a + 28) = shade;
    }
    internal unsafe static int GetLineStyleShade(CLsBase* a)
    {
        return *(int*)((byte*)a + 28);
    }
    /// <summary>
    /// The width at offset 24 gates drawing: DrawLineStylePolyPolygon draws nothing when it is zero
    /// or negative.
    /// </summary>
    internal unsafe static void SetLineStyleWidth(CLsBase* a, int lineWidth)
    {
        *(int*)((byte*)a + 24) = lineWidth;
    }
    /// <summary>
    /// Both flag getters return a fixed 0 for the base style, while the solid and none styles
    /// return 1 from their own flag getters.
    /// </summary>
    internal unsafe static int GetLineStyleFlagA(CLsBase* a)
    {
        return 0;
    }
    internal unsafe static int GetLineStyleFlagB(CLsBase* a)
    {
        return 0;
    }
    internal unsafe static void DrawLineStylePolyPolygon(CLsBase* a, CDrawContext* kdc, CPolyPolygon* pp)
    {
        // A width of zero or less skips drawing entirely; for example, width 0 leaves the context
        // untouched.
        if (*(int*)((byte*)a + 24) > 0)
        {
            // Hands ajyq the point array at offset 4 of the poly-polygon and the long array at
            // offset 36.
            ajyq(a, kdc, (CArrayPoint*)((byte*)pp + 4), (CArrayLong*)((byte*)pp + 36));
        }
    }
    /// <summary>
    /// Always returns null for the base style.
    /// </summary>
    internal unsafe static CPolyPolygon* TransformLineStylePolyPolygon(CLsBase* a, CPolyPolygon* plypgnSrc)
    {
        return null;
    }
    internal unsafe static void DrawLineStyleSample(CLsBase* a, CDC* pDC, CRect* r, uint flags)
    {
    }
    /// <summary>
    /// The colour reference sits at offset 4 of the line style, and alaq compares it against the
    /// given name.
    /// </summary>
    internal unsafe static int LineStyleUsesColour(CLsBase* a, AtlNativeValue* name)
    {
        return alaq((CRefColour*)((byte*)a + 4), name);
    }
    internal unsafe static void UpdateLineStyleColour(CLsBase* a, CRefColour* col)
    {
        CLsBase* colour = (CLsBase*)((byte*)a + 4);
        // alar re-runs on the reference only when the name at offset 4 of col matches, so an
        // update for an unrelated colour leaves the style unchanged.
        if (alaq((CRefColour*)colour, (AtlNativeValue*)((byte*)col + 4)) != 0)
        {
            alar((CRefColour*)colour);
        }
    }
    internal unsafe static void ResolveLineStyleColour(CLsBase* a)
    {
        // Unlike UpdateLineStyleColour, this calls alar without any name check.
        alar((CRefColour*)((byte*)a + 4));
    }
    /// <summary>
    /// Colour is at offset 4 and tint at offset 8 of an InkFill; these are the two fields that
    /// CopyInkFill and SetShapeStyleInk copy.
    /// </summary>
    internal unsafe static uint GetInkColour(InkFill* a)
    {
        return (uint)(*(int*)((byte*)a + 4));
    }
    internal unsafe static int GetInkTint(InkFill* a)
    {
        return *(int*)((byte*)a + 8);
    }
    internal unsafe static CObject* CreateShapeStyleBase()
    {
        CSsBase* result;
        // Same allocate, construct and free-on-throw pattern as CreateLineStyleBase, here with a
        // 40-byte block and ajzp.
        CSsBase* memory = (CSsBase*)@new(40u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                result = ajzp(memory);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                FreeMemoryBlock(memory);
            }
        }
        return (CObject*)result;
    }
    internal unsafe static CRuntimeClass* GetShapeStyleBaseBaseClass()
    {
        return aiov();
    }
    internal unsafe static int GetShapeStyleFlag(CSsBase* a)
    {
        return 0;
    }
    /// <summary>
    /// Returns a pointer into the style, not a copy. The InkFill is embedded at offset 4, so writes
    /// through the returned pointer change the style.
    /// </summary>
    internal unsafe static InkFill* GetShapeStyleInk(CSsBase* a)
    {
        return (InkFill*)((byte*)a + 4);
    }
    internal unsafe static void SetShapeStyleInk(CSsBase* a, InkFill* ink)
    {
        InkFill* target = (InkFill*)((byte*)a + 4);
        // AssignObjectWrapper handles the wrapper part first; the colour and tint ints are then
        // copied field by field.
        AssignObjectWrapper((CObjectWa*)target, (CObjectWa*)ink);
        *(int*)((byte*)target + 4) = *(int*)((byte*)ink + 4);
        *(int*)((byte*)target + 8) = *(int*)((byte*)ink + 8);
    }
    internal unsafe static void ApplyShapeStyleLine(CSsBase* a, CLtBase* lt)
    {
    }
    internal unsafe static void ResetShapeStyle(CSsBase* a)
    {
        ResetObjectWrapper((CObjectWa*)a);
    }
    /// <summary>
    /// Merges the tint-applied colours of pFrom and pTo with weight mul/div, stores the result as
    /// this style's ink colour, then passes 100 to akfh for that ink.
    /// </summary>
    internal unsafe static void BlendShapeStyle(CSsBase* a, CSsBase* pFrom, CSsBase* pTo, int mul, int div)
    {
        InkFill* target = (InkFill*)((byte*)a + 4);
        InkFill* toInk = (InkFill*)((byte*)pTo + 4);
        SetInkFillColour(target, MergeColors(GetInkFillEffectiveColour((InkFill*)((byte*)pFrom + 4)), GetInkFillEffectiveColour(toInk), mul, div));
        akfh(target, 100);
    }
    /// <summary>
    /// Draws nothing. For this style GetNoShapeStyleFlag returns 1 and both bounds getters return
    /// an empty rectangle.
    /// </summary>
    internal unsafe static void DrawNoShapeStyle(CSsNone* a, CDrawContext* kdc, COutline* outline, int fill, CLsBase* pOutline)
    {
    }
    internal unsafe static CRuntimeClass* GetNoShapeStyleBaseClass()
    {
        return ajzm();
    }
    internal unsafe static int GetNoShapeStyleFlag(CSsNone* a)
    {
        return 1;
    }
    /// <summary>
    /// Zeroes all four rectangle ints through two 8-byte writes, then returns the same CRect so the
    /// call can be chained.
    /// </summary>
    internal unsafe static CRect* GetNoShapeStyleBounds(CSsNone* a, CRect* b)
    {
        *(long*)b = 0L;
        *(long*)((byte*)b + 8) = 0L;
        return b;
    }
    /// <summary>
    /// The outline is ignored; the result is the same empty rectangle as the overload without it.
    /// </summary>
    internal unsafe static CRect* GetNoShapeStyleBounds(CSsNone* a, CRect* b, COutline* outline)
    {
        *(long*)b = 0L;
        *(long*)((byte*)b + 8) = 0L;
        return b;
    }
    internal unsafe static CObject* CreateDottedLineStyle()
    {
        CLsDotted* result;
        // Same factory pattern with a 104-byte block; akay is given a null CRuntimeClass pointer.
        CLsDotted* memory = (CLsDotted*)@new(104u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                result = akay(memory, (CRuntimeClass*)0);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                FreeMemoryBlock(memory);
            }
        }
        return (CObject*)result;
    }
    internal unsafe static CRuntimeClass* GetDottedLineStyleBaseClass()
    {
        return ajxv();
    }
    internal unsafe static void SetDottedLineStylePattern(CLsDotted* a, int style)
    {
        // qot is a table of pointers indexed by style. The int each entry points to goes to akbc
        // as the first argument, and a pointer to the ints after it goes as the second.
        int* pattern = *(int**)((byte*)qot + style * 4);
        akbc(a, *pattern, pattern + 1);
    }
    internal unsafe static int GetDottedLineStylePatternIndex(CLsDotted* a)
    {
        // Reads the pattern index at offset 100, the field CopyDottedLineStyle copies.
        return *(int*)((byte*)a + 100);
    }
    internal unsafe static CObjectWa* CopyDottedLineStyle(CLsDotted* a, CObjectWa* obj)
    {
        // The base part is copied first with ajym, then the arrow-head data at offset 44 and the
        // pattern index at offset 100. Returning a lets the call be chained.
        ajym((CLsBase*)a, obj);
        accc((ArrowHead*)((byte*)a + 44), (ArrowHead*)((byte*)obj + 44));
        *(int*)((byte*)a + 100) = *(int*)((byte*)obj + 100);
        return (CObjectWa*)a;
    }
    internal unsafe static int CompareDottedLineStyle(CLsDotted* a, CLsBase* ls, uint mask)
    {
        // Returns 1 only when the base comparison ajyz is nonzero and, if mask bit 8 is set, akbp
        // returns zero for the two arrow-head blocks at offset 44. With bit 8 clear, the arrow
        // heads are not compared.
        if (ajyz((CLsBase*)a, ls, mask) == 0)
        {
            return 0;
        }
        if ((mask & 8u) != 0u && akbp((ArrowHead*)((byte*)a + 44), (ArrowHead*)((byte*)ls + 44)) != 0)
        {
            return 0;
        }
        return 1;
    }
    internal unsafe static void FreeDashPatterns()
    {
        // The null check makes a second call harmless, because after the first run qot is null.
        if (qot != null)
        {
            int index = 0;
            if (0 < qos)
            {
                do
                {
                    // Each of the qos entries is freed before the table itself, since the table
                    // must still be readable to reach them.
                    amfi(*(void**)((byte*)qot + index * 4));
                    index++;
                }
                while (index < qos);
            }
            amfi((void*)qot);
            qot = null;
        }
    }
    internal unsafe static void SerializePolyLineStyle(PolyLineStyle* a, CArchive* b)
    {
        // Bit 0 of the archive's mode word picks the direction. When it is clear, the element
        // count at offset 8 is written; when it is set, a count is read and akbu resizes the array
        // to it before the elements are transferred.
        if ((*(int*)((byte*)b + 24) & 1) == 0)
        {
            amku(b, (uint)(*(int*)((byte*)a + 8)));
        }
        else
        {
            uint count = amkv(b);
            akbu(a, (int)count, -1);
        }
        // uju then transfers the elements at offset 4 using the count at offset 8, which after
        // loading is the newly read count.
        uju(b, *(int*)((byte*)a + 4), *(int*)((byte*)a + 8));
    }
    internal unsafe static CRuntimeClass* GetSolidLineStyleBaseClass()
    {
        return ajxv();
    }
    internal unsafe static int GetSolidLineStyleFlag(CLsSolid* a)
    {
        return 1;
    }
    internal unsafe static int CompareSolidLineStyle(CLsSolid* a, CLsBase* ls, uint mask)
    {
        // Delegates entirely to the base comparison ajyz with the same mask.
        return ajyz((CLsBase*)a, ls, mask);
    }
    internal unsafe static CLineEndStyles* GetDefaultLineEndStyles()
    {
        CLineEndStyles* result;
        // Lazily creates one shared CLineEndStyles in qpv and returns it on later calls. If the
        // 28-byte allocation returns null, qpv stays null and the next call tries again.
        if (qpv != null)
        {
            result = qpv;
        }
        else
        {
            CLineEndStyles* memory = (CLineEndStyles*)@new(28u);
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    result = akcl(memory);
                    constructed = true;
                }
                else
                {
                    result = null;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    FreeMemoryBlock(memory);
                }
            }
            qpv = result;
            result = qpv;
        }
        return result;
    }
    internal unsafe static void RegisterLineEndStylesCleanup()
    {
        // Registers akck to run at process exit through _atexit_m.
        _atexit_m((delegate*<void>)&akck);
    }
    internal unsafe static void LoadLineEndStyles(CLineEndStyles* a, char* key)
    {
    }
    internal unsafe static void SerializeLineEndMap(LineEndMap* a, CArchive* ar)
    {
    }
    internal unsafe static CObject* CreateNoLineStyle()
    {
        CLsNone* result;
        // Same factory pattern with a 44-byte block and akdb.
        CLsNone* memory = (CLsNone*)@new(44u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                result = akdb(memory);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                FreeMemoryBlock(memory);
            }
        }
        return (CObject*)result;
    }
    internal unsafe static CRuntimeClass* GetNoLineStyleBaseClass()
    {
        return ajxv();
    }
    internal unsafe static void DestroyLineEndTable(CLeTable* a)
    {
        // Passes the table to akgs as its CLeBase part.
        akgs((CLeBase*)a);
    }
    internal unsafe static int GetNoLineStyleFlag(CLsNone* a)
    {
        return 1;
    }
    internal unsafe static int CompareNoLineStyle(CLsNone* a, CLsBase* ls, uint mask)
    {
        // Delegates to ajyz with the caller's mask.
        return ajyz((CLsBase*)a, ls, mask);
    }
    /// <summary>
    /// Draws no points; NoLineStyleUsesColour likewise reports 0 for every name.
    /// </summary>
    internal unsafe static void DrawNoLinePoints(CLsNone* a, CDrawContext* kdc, CPoint* pPoints, int cnt)
    {
    }
    internal unsafe static int NoLineStyleUsesColour(CLsNone* a, AtlNativeValue* name)
    {
        return 0;
    }
    internal unsafe static CRuntimeClass* GetSimpleShapeStyleBaseClass()
    {
        return ajzm();
    }
    internal unsafe static void ApplySimpleShapeStyleLine(CSsSimple* a, CLtBase* ltB)
    {
        // Forwards to the base ApplyShapeStyleLine, whose body is empty, so no line data is
        // applied here.
        ApplyShapeStyleLine((CSsBase*)a, ltB);
    }
    /// <summary>
    /// Offsets 40, 44, 48 and 52 hold the horizontal offset, vertical offset, horizontal scale and
    /// vertical scale; BlendSimpleShapeStyle interpolates all four.
    /// </summary>
    internal unsafe static void SetSimpleShapeStyleHorizontalOffset(CSsSimple* a, int hOffset)
    {
        *(int*)((byte*)a + 40) = hOffset;
    }
    internal unsafe static void SetSimpleShapeStyleVerticalOffset(CSsSimple* a, int vOffset)
    {
        *(int*)((byte*)a + 44) = vOffset;
    }
    internal unsafe static void SetSimpleShapeStyleHorizontalScale(CSsSimple* a, int hScale)
    {
        *(int*)((byte*)a + 48) = hScale;
    }
    internal unsafe static void SetSimpleShapeStyleVerticalScale(CSsSimple* a, int vScale)
    {
        *(int*)((byte*)a + 52) = vScale;
    }
    internal unsafe static void ResetSimpleShapeStyle(CSsSimple* a)
    {
        ResetShapeStyle((CSsBase*)a);
    }
    internal unsafe static void BlendSimpleShapeStyle(CSsSimple* a, CSsSimple* pFrom, CSsSimple* pTo, int mul, int div)
    {
        // The base ink is blended first, then each field becomes from + MulDiv(to - from, mul,
        // div). For example, from 10, to 30, mul 1 and div 4 give MulDiv(20, 1, 4) = 5 and a
        // result of 15. When mul equals div the result is to.
        BlendShapeStyle((CSsBase*)a, (CSsBase*)pFrom, (CSsBase*)pTo, mul, div);
        *(int*)((byte*)a + 40) = MulDiv(*(int*)((byte*)pTo + 40) - *(int*)((byte*)pFrom + 40), mul, div) + *(int*)((byte*)pFrom + 40);
        *(int*)((byte*)a + 44) = MulDiv(*(int*)((byte*)pTo + 44) - *(int*)((byte*)pFrom + 44), mul, div) + *(int*)((byte*)pFrom + 44);
        *(int*)((byte*)a + 48) = MulDiv(*(int*)((byte*)pTo + 48) - *(int*)((byte*)pFrom + 48), mul, div) + *(int*)((byte*)pFrom + 48);
        *(int*)((byte*)a + 52) = MulDiv(*(int*)((byte*)pTo + 52) - *(int*)((byte*)pFrom + 52), mul, div) + *(int*)((byte*)pFrom + 52);
    }
    internal unsafe static CObject* CreateSlantedShapeStyle()
    {
        CSsSlanted* result;
        // Same factory pattern with a 60-byte block and akej.
        CSsSlanted* memory = (CSsSlanted*)@new(60u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                result = akej(memory);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                FreeMemoryBlock(memory);
            }
        }
        return (CObject*)result;
    }
    internal unsafe static CRuntimeClass* GetSlantedShapeStyleBaseClass()
    {
        return akdn();
    }
    internal unsafe static void ApplySlantedShapeStyleLine(CSsSlanted* a, CLtBase* ltB)
    {
        ApplySimpleShapeStyleLine((CSsSimple*)a, ltB);
    }
    /// <summary>
    /// The two angles are 16-bit values at offsets 56 and 58; the unsigned input is stored bit for
    /// bit as a short.
    /// </summary>
    internal unsafe static void SetSlantedShapeStyleHorizontalAngle(CSsSlanted* a, ushort hAngle)
    {
        *(short*)((byte*)a + 56) = (short)hAngle;
    }
    internal unsafe static void SetSlantedShapeStyleVerticalAngle(CSsSlanted* a, ushort vAngle)
    {
        *(short*)((byte*)a + 58) = (short)vAngle;
    }
    internal unsafe static void BlendSlantedShapeStyle(CSsSlanted* a, CSsSlanted* pFrom, CSsSlanted* pTo, int mul, int div)
    {
        // The simple-style code blends the offsets, scales and ink first, then both angles go
        // through BlendDeg100 with the same mul and div.
        BlendSimpleShapeStyle((CSsSimple*)a, (CSsSimple*)pFrom, (CSsSimple*)pTo, mul, div);
        *(ushort*)((byte*)a + 56) = BlendDeg100(*(ushort*)((byte*)pFrom + 56), *(ushort*)((byte*)pTo + 56), mul, div, 1);
        *(ushort*)((byte*)a + 58) = BlendDeg100(*(ushort*)((byte*)pFrom + 58), *(ushort*)((byte*)pTo + 58), mul, div, 1);
    }
    internal unsafe static CRuntimeClass* GetInkFillBaseClass()
    {
        return aiov();
    }
    internal unsafe static CObjectWa* CopyInkFill(InkFill* a, CObjectWa* src)
    {
        *(int*)((byte*)a + 4) = *(int*)((byte*)src + 4);
        *(int*)((byte*)a + 8) = *(int*)((byte*)src + 8);
        return (CObjectWa*)a;
    }
    internal unsafe static uint GetInkFillEffectiveColour(InkFill* a)
    {
        // Passes the colour at offset 4, the tint at offset 8 and 100 to ApplyTintOld and returns
        // its result; the stored colour is left unchanged.
        int tint = *(int*)((byte*)a + 8);
        return ApplyTintOld((uint)(*(int*)((byte*)a + 4)), tint, 100);
    }
    /// <summary>
    /// Sets only the colour; the tint at offset 8 keeps its value.
    /// </summary>
    internal unsafe static void SetInkFillColour(InkFill* a, uint col)
    {
        *(int*)((byte*)a + 4) = (int)col;
    }
    internal unsafe static void RegisterLineStylesCleanup()
    {
        _atexit_m((delegate*<void>)&akfj);
    }
    internal unsafe static void LoadLineStyles(CLineStyles* a, char* key)
    {
    }
    internal unsafe static void SerializeLineStyleMap(LineStyleMap* a, CArchive* ar)
    {
    }
    internal unsafe static int IsLineEndTableUnset(CLeTable* a)
    {
        // A -1 in the int at offset 4 marks the table as unset; CopyLineEndTable copies that same
        // field.
        return (*(int*)((byte*)a + 4) == -1) ? 1 : 0;
    }
    internal unsafe static void RegisterLineEndTableCleanup()
    {
        _atexit_m((delegate*<void>)&akfy);
    }
    internal unsafe static CRuntimeClass* GetLineEndTableBaseClass()
    {
        return akgn();
    }
    internal unsafe static CObjectWa* CopyLineEndTable(CLeTable* a, CObjectWa* obj)
    {
        // CopyLineEndBase copies nothing and just returns its argument, so only the field at
        // offset 4 is actually transferred.
        CopyLineEndBase((CLeBase*)a, obj);
        *(int*)((byte*)a + 4) = *(int*)((byte*)obj + 4);
        return (CObjectWa*)a;
    }
    internal unsafe static CRuntimeClass* GetLineEndBaseBaseClass()
    {
        return aiov();
    }
    internal unsafe static CObjectWa* CopyLineEndBase(CLeBase* a, CObjectWa* obj)
    {
        return (CObjectWa*)a;
    }
    internal unsafe static void ResetLineEndBase(CLeBase* a)
    {
    }
    /// <summary>
    /// The owner type is the first int of the control, and RefreshToolPaletteOwnerView and
    /// OnBitmapButtonCommand switch on it.
    /// </summary>
    internal unsafe static ToolPaletteControl* InitToolPaletteControl(ToolPaletteControl* a, TPCOwnerType ot)
    {
        *(int*)a = (int)ot;
        return a;
    }
    internal unsafe static void RefreshToolPaletteOwnerView(ToolPaletteControl* a)
    {
        // Only owner types 1, 2, 4 and 5 reach the refresh. For those, akhg supplies the view, and
        // amhv runs only when the view is non-null and IsWindow accepts the handle at offset 32.
        switch (*(int*)a)
        {
        case 1:
        case 2:
        case 4:
        case 5:
        {
            CView* view;
            if ((view = akhg(a)) != null && IsWindow(*(int*)((byte*)view + 32)) != 0)
            {
                amhv((CWnd*)view);
            }
            break;
        }
        default:
            return;
        }
    }
    internal unsafe static CObject* CreateToolPaletteControlWindow()
    {
        ToolPaletteControlWindow* result;
        ToolPaletteControlWindow* memory = (ToolPaletteControlWindow*)@new(160u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                // Same factory pattern with a 160-byte block; the window is constructed with owner
                // type TPCO_CHILD.
                result = akhn(memory, TPCOwnerType.TPCO_CHILD);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                FreeMemoryBlock(memory);
            }
        }
        return (CObject*)result;
    }
    internal unsafe static CRuntimeClass* GetToolPaletteControlWindowBaseClass()
    {
        return anbu();
    }
    internal unsafe static int IsToolPaletteControlWindowCreated(ToolPaletteControlWindow* a)
    {
        // Reads the flag at offset 156 that OnToolPaletteControlWindowCreate sets to 1 after a
        // successful amfk call.
        return *(int*)((byte*)a + 156);
    }
    internal unsafe static void NotifyToolPaletteControlWindow(ToolPaletteControlWindow* a, int controlID, int Code)
    {
    }
    internal unsafe static int OnToolPaletteControlWindowCreate(ToolPaletteControlWindow* a, tagCREATESTRUCTW* lpCreateStruct)
    {
        // A -1 from amfk aborts creation and is passed back unchanged, leaving the created flag as
        // it was.
        if (amfk((CWnd*)a) == -1)
        {
            return -1;
        }
        *(int*)((byte*)a + 156) = 1;
        return 0;
    }
    internal unsafe static int GetToolPaletteControlWindowFlag(ToolPaletteControlWindow* a)
    {
        return 1;
    }
    internal unsafe static int PreTranslateToolPaletteControlWindowMessage(ToolPaletteControlWindow* a, tagMSG* pMsg)
    {
        return amxd((CWnd*)a, pMsg);
    }
    internal unsafe static void SerializeIconListBase(IconListBase* a, CArchive* ar)
    {
    }
    internal unsafe static void DrawGalleryIcon(CGalleryIcon* a, CDC* pDC, CRect* r, uint ropMode, int dragging)
    {
    }
    internal unsafe static CRuntimeClass* GetGalleryWindowBaseClass()
    {
        return akhl();
    }
    internal unsafe static AFX_MSGMAP* GetGalleryWindowMessageMap(CTPGalleryWindow* a)
    {
        return akip();
    }
    internal unsafe static void AddGalleryIcon(CTPGalleryWindow* a, CGalleryIcon* pIcon, int updateScroll)
    {
        // Inserting at the current count (offset 208, the size field of the pointer array at
        // offset 200) appends the icon. akjm runs only when updateScroll is nonzero.
        ammh((CPtrArray*)((byte*)a + 200), *(int*)((byte*)a + 208), (void*)pIcon);
        if (updateScroll != 0)
        {
            akjm(a);
        }
    }
    internal unsafe static void RemoveAllGalleryIcons(CTPGalleryWindow* a)
    {
        CTPGalleryWindow* icons = (CTPGalleryWindow*)((byte*)a + 200);
        // akkb is given the range from 0 to the count before the pointer array is emptied, because
        // emptying resets the count it reads.
        akkb((IconList*)icons, 0, *(int*)((byte*)icons + 8));
        ammk((CPtrArray*)icons, 0, -1);
    }
    internal unsafe static int GetGalleryScrollPos(CTPGalleryWindow* a)
    {
        return ammw((CWnd*)a, 1);
    }
    internal unsafe static void EnsureGalleryIconVisible(CTPGalleryWindow* a, int index)
    {
        // Indices outside 0 through the icon count are ignored. A column count of 0 or less is
        // first forced to 1 so the row division below never divides by zero.
        if (index >= 0 && index <= *(int*)((byte*)a + 208))
        {
            if (*(int*)((byte*)a + 236) <= 0)
            {
                *(int*)((byte*)a + 236) = 1;
            }
            if (IsGalleryIconVisible(a, index) == 0)
            {
                // The row is the index divided by the column count; for example, 4 columns and
                // index 10 give row 2. The row is capped at rowCount - visibleRows + 1, using the
                // row count at offset 288 and the visible rows at offset 232. It is then stored as
                // the top row at offset 284 and handed to ammu.
                int row = index / *(int*)((byte*)a + 236);
                int lastTopRow = *(int*)((byte*)a + 288) - *(int*)((byte*)a + 232);
                if (row > lastTopRow + 1)
                {
                    row = lastTopRow + 1;
                }
                *(int*)((byte*)a + 284) = row;
                ammu((CWnd*)a, 1, row, 1);
                // Repaints only when the handle at offset 32 is still a window.
                int isWindow = IsWindow(*(int*)((byte*)a + 32));
                if (isWindow != 0)
                {
                    InvalidateRect(*(IntPtr*)((byte*)a + 32), IntPtr.Zero, 1);
                }
            }
        }
    }
    internal unsafe static int IsGalleryIconVisible(CTPGalleryWindow* a, int index)
    {
        // Uses the same column guard as EnsureGalleryIconVisible. An index is visible when its row
        // lies in [topRow, topRow + visibleRows). For example, with 4 columns, top row 1 and 3
        // visible rows, index 10 is row 2 and visible, while index 16 is row 4 and not.
        if (*(int*)((byte*)a + 236) <= 0)
        {
            *(int*)((byte*)a + 236) = 1;
        }
        if (index >= 0 && index <= *(int*)((byte*)a + 208))
        {
            int row = index / *(int*)((byte*)a + 236);
            int topRow = *(int*)((byte*)a + 284);
            if (row >= topRow && row < *(int*)((byte*)a + 232) + topRow)
            {
                return 1;
            }
            return 0;
        }
        else
        {
            return 0;
        }
    }
    internal unsafe static int OnGalleryEraseBackground(CTPGalleryWindow* a, CDC* pDC)
    {
        // Returns 1 without touching the DC.
        return 1;
    }
    internal unsafe static void OnGalleryVerticalScroll(CTPGalleryWindow* a, uint nSBCode, uint nPos, CScrollBar* pScrollBar)
    {
        // nSBCode follows the Win32 scroll codes: 0 line up, 1 line down, 2 page up, 3 page down,
        // 4 and 5 thumb position and tracking, 6 top, 7 bottom. Each case updates the top row at
        // offset 284, hands it to ammu and repaints.
        switch (nSBCode)
        {
        case 0u:
        {
            int topRow = *(int*)((byte*)a + 284);
            // When the top row is already 0, line up does nothing.
            if (topRow > 0)
            {
                int newTopRow;
                *(int*)((byte*)a + 284) = (newTopRow = topRow - 1);
                ammu((CWnd*)a, 1, newTopRow, 1);
                InvalidateRect(*(IntPtr*)((byte*)a + 32), IntPtr.Zero, 1);
            }
            break;
        }
        case 1u:
        {
            *(int*)((byte*)a + 284) = *(int*)((byte*)a + 284) + 1;
            int newTopRow = *(int*)((byte*)a + 284);
            // The highest top row is rowCount - visibleRows + 1; for example, 10 rows with 4
            // visible allow top rows up to 7. A step past that is undone with no repaint.
            if (newTopRow > *(int*)((byte*)a + 288) - *(int*)((byte*)a + 232) + 1)
            {
                *(int*)((byte*)a + 284) = newTopRow - 1;
                break;
            }
            ammu((CWnd*)a, 1, newTopRow, 1);
            InvalidateRect(*(IntPtr*)((byte*)a + 32), IntPtr.Zero, 1);
            break;
        }
        case 2u:
        {
            int topRow = *(int*)((byte*)a + 284);
            int oldTopRow = topRow;
            int pagedTopRow = topRow - *(int*)((byte*)a + 232);
            *(int*)((byte*)a + 284) = pagedTopRow;
            // Page up clamps at 0 and repaints only when the top row actually moved.
            if (pagedTopRow < 0)
            {
                *(int*)((byte*)a + 284) = 0;
            }
            int newTopRow = *(int*)((byte*)a + 284);
            if (oldTopRow != newTopRow)
            {
                ammu((CWnd*)a, 1, newTopRow, 1);
                InvalidateRect(*(IntPtr*)((byte*)a + 32), IntPtr.Zero, 1);
            }
            break;
        }
        case 3u:
        {
            int visibleRows = *(int*)((byte*)a + 232);
            byte* topRowField = (byte*)a + 284;
            *(int*)topRowField = *(int*)topRowField + visibleRows;
            int newTopRow = *(int*)((byte*)a + 284);
            int lastTopRow = *(int*)((byte*)a + 288) - visibleRows + 1;
            // Page down adds one page and clamps to rowCount - visibleRows + 1. Unlike page up, it
            // repaints even when the clamped row equals the old one.
            if (newTopRow <= lastTopRow)
            {
                ammu((CWnd*)a, 1, newTopRow, 1);
                InvalidateRect(*(IntPtr*)((byte*)a + 32), IntPtr.Zero, 1);
                break;
            }
            *(int*)((byte*)a + 284) = lastTopRow;
            ammu((CWnd*)a, 1, lastTopRow, 1);
            InvalidateRect(*(IntPtr*)((byte*)a + 32), IntPtr.Zero, 1);
            break;
        }
        case 4u:
        case 5u:
        {
            int rowCount = *(int*)((byte*)a + 288);
            // A thumb position is accepted only when it does not pass the highest top row;
            // otherwise the message is ignored.
            if ((int)nPos <= rowCount && (int)nPos <= rowCount - *(int*)((byte*)a + 232) + 1)
            {
                *(int*)((byte*)a + 284) = (int)nPos;
                ammu((CWnd*)a, 1, (int)nPos, 1);
                InvalidateRect(*(IntPtr*)((byte*)a + 32), IntPtr.Zero, 1);
            }
            break;
        }
        case 6u:
        {
            *(int*)((byte*)a + 284) = 0;
            ammu((CWnd*)a, 1, 0, 1);
            InvalidateRect(*(IntPtr*)((byte*)a + 32), IntPtr.Zero, 1);
            break;
        }
        case 7u:
        {
            int lastRow;
            *(int*)((byte*)a + 284) = (lastRow = *(int*)((byte*)a + 288));
            ammu((CWnd*)a, 1, lastRow, 1);
            InvalidateRect(*(IntPtr*)((byte*)a + 32), IntPtr.Zero, 1);
            break;
        }
        default:
            break;
        }
        // After every code, including unknown ones, the cursor is reset to the standard arrow.
        SetCursor(LoadCursorW(IntPtr.Zero, (char*)32512));
    }
    internal unsafe static void OnGalleryEnable(CTPGalleryWindow* a, int bEnable)
    {
        // Repaints the whole client area whatever the value of bEnable.
        InvalidateRect(*(IntPtr*)((byte*)a + 32), IntPtr.Zero, 1);
    }
    internal unsafe static void OnGalleryMouseMove(CTPGalleryWindow* a, uint flags, CPoint point)
    {
        // amfk is called, and its result discarded, before any mouse-move dispatch.
        amfk((CWnd*)a);
        // Nothing happens unless the int at offset 224 is nonzero. The mode at offset 332 then
        // picks akji for 0, HandleGalleryDragMove for 1 and akjk for 2; other modes are ignored.
        if (*(int*)((byte*)a + 224) != 0)
        {
            switch (*(int*)((byte*)a + 332))
            {
            case 0:
                akji(a, flags, point);
                return;
            case 1:
                HandleGalleryDragMove(a, flags, point);
                return;
            case 2:
                akjk(a, flags, point);
                return;
            default:
                return;
            }
        }
    }
    internal unsafe static void HandleGalleryDragMove(CTPGalleryWindow* a, uint nFlags, CPoint p)
    {
        // A zero at offset 160 clears the flag at offset 252, which forces the akji path below.
        if (*(int*)((byte*)a + 160) == 0)
        {
            *(int*)((byte*)a + 252) = 0;
        }
        if (*(int*)((byte*)a + 252) != 0)
        {
            // With a nonzero icon count, the icon under p is compared with the icon under the
            // point stored at offset 260. Only when they differ does akjo run with the stored
            // point and offset 248 become 1; the same index means nothing happens.
            if (*(int*)((byte*)a + 208) != 0)
            {
                int index = akjn(a, p);
                CTPGalleryWindow* dragStart;
                if (index != akjn(a, *(CPoint*)(dragStart = (CTPGalleryWindow*)((byte*)a + 260))))
                {
                    akjo(a, *(CPoint*)dragStart);
                    *(int*)((byte*)a + 248) = 1;
                    return;
                }
            }
        }
        else
        {
            akji(a, nFlags, p);
        }
    }
    internal unsafe static void SetGalleryNotifyWindow(CWnd* pWnd)
    {
        // quq is one static shared by every gallery window, so the last call wins.
        quq = pWnd;
    }
    internal unsafe static void RefreshGalleryWindow(CTPGalleryWindow* a)
    {
    }
    internal unsafe static void SelectGalleryIcon(CTPGalleryWindow* a, int index)
    {
    }
    internal unsafe static void OnGallerySize(CTPGalleryWindow* a, uint type, int cx, int cy)
    {
        // Sizes below one icon are raised to one icon, so a window smaller than an icon still gets
        // one row and one column.
        int iconWidth = *(int*)((byte*)a + 176);
        if (cx < iconWidth)
        {
            cx = iconWidth;
        }
        int iconHeight = *(int*)((byte*)a + 180);
        if (cy < iconHeight)
        {
            cy = iconHeight;
        }
        int partialRow;
        // A leftover part of an icon height counts as a row. For example, icons 48 wide and 32
        // high in a 200 by 100 area give 100 % 32 = 4, so rows = 1 + 3 = 4, and columns = 200 / 48
        // = 4.
        if (cy % iconHeight == 0)
        {
            partialRow = 0;
        }
        else
        {
            partialRow = 1;
        }
        int visibleRows = partialRow + cy / iconHeight;
        *(int*)((byte*)a + 232) = visibleRows;
        int columns = cx / iconWidth;
        *(int*)((byte*)a + 236) = columns;
        // Both counts are kept at no less than 1, which the visibility code relies on before
        // dividing.
        if (columns <= 0)
        {
            *(int*)((byte*)a + 236) = 1;
        }
        if (visibleRows <= 0)
        {
            *(int*)((byte*)a + 232) = 1;
        }
        // akjm runs after the new layout is stored, then the window repaints.
        akjm(a);
        InvalidateRect(*(IntPtr*)((byte*)a + 32), IntPtr.Zero, 1);
    }
    /// <summary>
    /// Sets the byte flag at offset 340 and keeps the feedback pointer, stored as an int, at offset
    /// 292.
    /// </summary>
    internal unsafe static void SetGalleryFeedBack(CTPGalleryWindow* a, CFeedBack* pFeedBack)
    {
        *(sbyte*)((byte*)a + 340) = 1;
        *(int*)((byte*)a + 292) = (int)pFeedBack;
    }
    internal unsafe static int GetGallerySelection(CTPGalleryWindow* a)
    {
        return *(int*)((byte*)a + 356);
    }
    internal unsafe static CRuntimeClass* GetBitmapButtonBaseClass()
    {
        return angg();
    }
    internal unsafe static int CreateBitmapButton(CTPBitmapButton* a, char* lpszCaption, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID)
    {
        // OR-ing in 11 adds the BS_OWNERDRAW button style to whatever style the caller passed.
        return angf((CButton*)a, lpszCaption, dwStyle | 11u, rect, pParentWnd, nID);
    }
    internal unsafe static int OnBitmapButtonCommand(CTPBitmapButton* a, uint cmd, uint wParam, int lParam, int* plResult)
    {
        // Only command 0 with owner type 1, 2 or 5 of the palette control at offset 148 triggers
        // akhh with amlm's value and then a view refresh. In every case the command is then
        // forwarded to ange and its result returned.
        if (cmd == 0u)
        {
            switch (*(int*)((byte*)a + 148))
            {
            case 1:
            case 2:
            case 5:
                akhh((ToolPaletteControl*)((byte*)a + 148), 0, (uint)amlm((CWnd*)a), 0u);
                RefreshToolPaletteOwnerView((ToolPaletteControl*)((byte*)a + 148));
                break;
            }
        }
        return ange((CButton*)a, cmd, wParam, lParam, plResult);
    }
    internal unsafe static void SetBitmapButtonTransparentColour(CTPBitmapButton* a, uint transColour)
    {
        *(int*)((byte*)a + 160) = (int)transColour;
    }
    internal unsafe static CRuntimeClass* GetColourSliderBaseClass()
    {
        return akhl();
    }
    internal unsafe static void SetColourSliderColour(CTPColourSlider* a, uint colour)
    {
        // akld runs only when the colour differs from the one stored at offset 184, so setting the
        // same colour again does nothing.
        if ((uint)(*(int*)((byte*)a + 184)) != colour)
        {
            akld(a, colour, 1);
        }
    }
    internal unsafe static uint GetColourSliderColour(CTPColourSlider* a)
    {
        return (uint)(*(int*)((byte*)a + 184));
    }
    internal unsafe static AFX_MSGMAP* GetColourSliderMessageMap(CTPColourSlider* a)
    {
        return aklj();
    }
    internal unsafe static int GetColourSliderValue(CTPColourSlider* a)
    {
        return *(int*)((byte*)a + 224);
    }
    internal unsafe static CRuntimeClass* GetCustomSliderBaseClass()
    {
        return akhl();
    }
    internal unsafe static ColourPair* InitColourPair(ColourPair* a)
    {
        // Initialises the pair's colour reference through alal with 0; DestroyColourPair releases
        // it through alan.
        alal((CRefColour*)a, 0);
        return a;
    }
    internal unsafe static void DestroyColourPair(ColourPair* a)
    {
        alan((CRefColour*)a);
    }
    internal unsafe static int GetCustomSliderPosition(CTPCustomSlider* a)
    {
        // Both branches yield origin + offset; for example, origin 50 and offset -20 give 30. With
        // an offset of int.MinValue, Math.Abs throws OverflowException.
        int origin = *(int*)((byte*)a + 188);
        int offset = *(int*)((byte*)a + 172);
        int position;
        if (offset < 0)
        {
            position = origin - Math.Abs(offset);
        }
        else
        {
            position = offset + origin;
        }
        return position;
    }
    internal unsafe static AFX_MSGMAP* GetCustomSliderMessageMap(CTPCustomSlider* a)
    {
        return akms();
    }
    internal unsafe static void SetCustomSliderValue(CTPCustomSlider* a, int val)
    {
        *(int*)((byte*)a + 288) = val;
        // The value at offset 288 is stored before amfk runs and the window repaints.
        amfk((CWnd*)a);
        InvalidateRect(*(IntPtr*)((byte*)a + 32), IntPtr.Zero, 1);
    }
    internal unsafe static void SerializeColourPairList(ColourPairList* a, CArchive* b)
    {
        // Same layout as SerializePolyLineStyle: count at offset 8, elements at offset 4, with the
        // array resized by akne when reading.
        if ((*(int*)((byte*)b + 24) & 1) == 0)
        {
            amku(b, (uint)(*(int*)((byte*)a + 8)));
        }
        else
        {
            uint count = amkv(b);
            akne(a, (int)count, -1);
        }
        SerializeColourPairs(b, *(ColourPair**)((byte*)a + 4), *(int*)((byte*)a + 8));
    }
    internal unsafe static void SerializeColourPairs(CArchive* ar, ColourPair* pElements, int nCount)
    {
        // A nonzero count with a null buffer throws an invalid-argument exception; a zero count
        // transfers nothing whatever the pointer.
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        uint remaining = (uint)nCount;
        byte* position = (byte*)pElements;
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            while (remaining > 0u)
            {
                // Elements are 24 bytes and move in chunks of at most 89478485 elements, since
                // 89478485 × 24 = 2147483640 stays below int.MaxValue.
                uint chunk = remaining < 89478485u ? remaining : 89478485u;
                uint size = chunk * 24u;
                amkw(ar, position, size);
                remaining -= chunk;
                position += size;
            }
            return;
        }
        while (remaining > 0u)
        {
            uint chunk = remaining < 89478485u ? remaining : 89478485u;
            uint size = chunk * 24u;
            // A short read throws an archive exception with code 3 and ends the loop.
            if (amkx(ar, position, size) != size)
            {
                AfxThrowArchiveException(3, null);
                return;
            }
            remaining -= chunk;
            position += size;
        }
    }
    internal unsafe static CRuntimeClass* GetGradientBarBaseClass()
    {
        return akhl();
    }
    internal unsafe static AFX_MSGMAP* GetGradientBarMessageMap(CTPGradientBar* a)
    {
        return aknq();
    }
    internal unsafe static int GetGradientBarPositionFromPercentage(CTPGradientBar* a, int percentage)
    {
        int left = *(int*)((byte*)a + 208);
        // Maps 0 to 100 percent onto the pixels from left (offset 208) to right - 1 (offset 216).
        // For example, left 10, right 110 and 50 percent give (110 - 10 - 1) * 50 / 100 + 10 = 59,
        // and 100 percent gives 109.
        return (*(int*)((byte*)a + 208 + 8) - left - 1) * percentage / 100 + left;
    }
    internal unsafe static int GetGradientBarBottom(CTPGradientBar* a)
    {
        // Reads offset 220, which follows the left and right fields that the percentage mapping
        // uses.
        return *(int*)((byte*)a + 220);
    }
    internal unsafe static int GetGradientBarMode(CTPGradientBar* a)
    {
        return *(int*)((byte*)a + 276);
    }
    internal unsafe static int GetGradientBarStyle(CTPGradientBar* a)
    {
        return *(int*)((byte*)a + 196);
    }
    internal unsafe static int AddSlider(SliderList* a, CTPGradientSlider* e)
    {
        // Appends at the current count and returns that count as the new index; for example, with
        // 3 sliders the new one gets index 3.
        int index = *(int*)((byte*)a + 8);
        ammh((CPtrArray*)a, index, (void*)e);
        return index;
    }
    internal unsafe static void SerializeSliderList(SliderList* a, CArchive* ar)
    {
    }
    internal unsafe static int CallDCEscape(CDC* a, int nEscape, int nCount, sbyte* lpszInData, void* lpOutData)
    {
        // Forwards to GDI Escape with the device-context handle read from offset 4 of the CDC.
        return Escape(*(int*)((byte*)a + 4), nEscape, nCount, lpszInData, (IntPtr)lpOutData);
    }
    internal unsafe static int DrawDCTextEx(CDC* a, char* lpszString, int nCount, tagRECT* lpRect, uint nFormat, tagDRAWTEXTPARAMS* lpDTParams)
    {
        // Forwards to DrawTextExW using the same handle field as CallDCEscape.
        return DrawTextExW(*(int*)((byte*)a + 4), lpszString, nCount, lpRect, nFormat, (IntPtr)(void*)lpDTParams);
    }
}
