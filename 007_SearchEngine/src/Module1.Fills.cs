/*
 * Helpers behind the program's raster fills and their colours. Raw bitmap descriptors are read at
 * fixed offsets: the buffer pointer at 0, bits per pixel at +4, width +16, height +20, row padding
 * +24, and a left/top/right/bottom pixel rectangle at +28..+40. From these come strides, start
 * pointers and row skips, which the blit, clear and grey-scale routines use. Other helpers build
 * gradient palettes, fit rectangles and sizes, resolve and tint referenced colours, and allocate
 * fill objects through one guarded construct-or-free pattern. The polygon fill mode is shared
 * state in the field rna.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns a jittered byte near the rounded mean of c1 and c2. rand() &amp; 32767 minus 16383
    /// gives -16383..16384, which is scaled by FracGrain, then by FracRecursion1, and shifted right
    /// by FracShiftValue. The offset is added to (c1 + c2 + 1) &gt;&gt; 1; for c1 = 10 and c2 = 13
    /// that is 24 &gt;&gt; 1 = 12. The result is clamped to 1..255, so 0 is never returned.
    /// </summary>
    internal static int NextRandomByte(int c1, int c2)
    {
        int value;

        value = ((rand() & 32767) - 16383) * FracGrain;
        value = (FracRecursion1 * value >> FracShiftValue) + (c2 + c1 + 1 >> 1);
        if (value > 255)
        {
            value = 255;
        }
        else if (value < 1)
        {
            value = 1;
        }
        return value;
    }

    /// <summary>
    /// Returns range + 1 packed colours running from pCols[0] to pCols[num - 1]. Stop percents are
    /// scaled by 100, and entry i sits at level i * 10000 / range, so both are on a 0..10000 scale.
    /// The percents need to rise, with at least two stops and the last at 100 or more, so the stop
    /// search stays inside the arrays. The palette comes from malloc and the caller owns it.
    /// </summary>
    internal static unsafe uint* BuildGradientPalette(uint* pCols, int* pPercents, int num, TagColourOrder co, int range)
    {
        uint* palette = (uint*)malloc((uint)(range * 4 + 4));
        int* stops = (int*)malloc((uint)(num << 2));
        // Both buffers are allocated before this check, so they are freed here and null is
        // returned.
        if (num == 0 || range == 0)
        {
            free(palette);
            free(stops);
            return null;
        }

        for (int index = 0; index < num; index++)
        {
            stops[index] = pPercents[index] * 100;
        }

        int position = 0;
        // Example with range 4 and stops 0 and 100: levels run 0, 2500, 5000, 7500, 10000. At 2500
        // the weight is 2500 * 255 / 10000 = 63 and the inverse is 192.
        for (int entry = 0; entry <= range; entry++)
        {
            int level = position / range;
            // Finds the first stop at or above the level, so the entry is blended between stops
            // stop - 1 and stop.
            int stop = 1;
            while (level > stops[stop])
            {
                stop = stop + 1;
            }

            int lower = stops[stop - 1];
            int weight = (level - lower) * 255 / (stops[stop] - lower);
            int inverse = 255 - weight;
            uint from = pCols[stop - 1];
            uint to = pCols[stop];
            int low;
            int middle;
            int high;
            // RedGreenBlue moves the source's bits 16..23 into the output's low byte and bits 0..7
            // into its high byte. Any other order keeps the channel positions.
            if (co == TagColourOrder.RedGreenBlue)
            {
                low = (byte)(from >> 16) * inverse + (byte)(to >> 16) * weight >> 8;
                middle = (byte)(from >> 8) * inverse + (byte)(to >> 8) * weight >> 8;
                high = (byte)from * inverse + (byte)to * weight >> 8;
            }
            else
            {
                low = (byte)from * inverse + (byte)to * weight >> 8;
                middle = (byte)(from >> 8) * inverse + (byte)(to >> 8) * weight >> 8;
                high = (byte)(from >> 16) * inverse + (byte)(to >> 16) * weight >> 8;
            }
            palette[entry] = (uint)((high << 8 | middle) << 8 | low);
            position = position + 10000;
        }

        free(stops);
        return palette;
    }

    /// <summary>
    /// Returns the count stored at +8 minus one, so an empty table gives -1.
    /// </summary>
    internal static unsafe int GetLastIndex(BitmapTable* table) => *(int*)(((sbyte*)table) + 8) - 1;

    /// <summary>
    /// Returns the address of slot nIndex in the item array whose pointer sits at +4, checked
    /// against the count at +8. An out-of-range index goes to AfxThrowInvalidArgException, and the
    /// null return is reached only if that call comes back.
    /// </summary>
    internal static unsafe RegionHandle** GetItemPointer(BitmapTable* table, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)(((sbyte*)table) + 8))
        {
            return *(RegionHandle***)(((sbyte*)table) + 4) + nIndex;
        }
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Row stride in bytes: (bits per pixel / 8) * width + padding. At 24 bits, width 10 and
    /// padding 2 this gives 3 * 10 + 2 = 32.
    /// </summary>
    internal static unsafe int GetBitmapWidthBytes(TagBitmapBits* pBitmap) => *(int*)(((sbyte*)pBitmap) + 4) / 8 * *(int*)(((sbyte*)pBitmap) + 16) + *(int*)(((sbyte*)pBitmap) + 24);

    /// <summary>
    /// Address of the pixel at the descriptor's left (+28) and top (+32) within the buffer at
    /// offset 0, using the same stride as GetBitmapWidthBytes.
    /// </summary>
    internal static unsafe byte* GetBitmapBitsPtr(TagBitmapBits* pBitmap)
    {
        int bytesPerPixel;

        bytesPerPixel = *(int*)(((sbyte*)pBitmap) + 4) / 8;
        int stride = *(int*)(((sbyte*)pBitmap) + 16) * bytesPerPixel + *(int*)(((sbyte*)pBitmap) + 24);
        return *(byte**)pBitmap + stride * *(int*)(((sbyte*)pBitmap) + 32) + *(int*)(((sbyte*)pBitmap) + 28) * bytesPerPixel;
    }

    /// <summary>
    /// Bytes to add after walking from left to right so the pointer lands on the next row's left
    /// pixel: (left - right + width) * bytesPerPixel + padding. With width 10, left 2, right 8, 3
    /// bytes per pixel and padding 2 this is 14. Adding that to the 18 bytes walked gives the
    /// 32-byte stride.
    /// </summary>
    internal static unsafe int GetScanlineOffset(TagBitmapBits* pBitmap) => (*(int*)(((sbyte*)pBitmap) + 28) - *(int*)(((sbyte*)pBitmap) + 36) + *(int*)(((sbyte*)pBitmap) + 16)) * (*(int*)(((sbyte*)pBitmap) + 4) / 8) + *(int*)(((sbyte*)pBitmap) + 24);

    /// <summary>
    /// Frees only the pixel buffer at offset 0. The descriptor itself stays with the caller.
    /// </summary>
    internal static unsafe void DestroyBitmapBits(TagBitmapBits* pDst)
    {
        free(*(void**)pDst);
    }

    /// <summary>
    /// Picks a fill routine by bits per pixel. Depths other than 8, 24 and 32 leave the bitmap
    /// untouched, and at 8 bits only the low byte of col is used.
    /// </summary>
    internal static unsafe void ClearBitmapBits(TagBitmapBits* pDst, TagRect* r, uint col)
    {
        int bitsPerPixel;

        bitsPerPixel = *(int*)(((sbyte*)pDst) + 4);
        switch (bitsPerPixel)
        {
            case 8:
                akyd(pDst, r, (byte)col);
                break;
            case 24:
                akye(pDst, r, col);
                break;
            case 32:
                akyf(pDst, r, col);
                break;
        }
    }

    /// <summary>
    /// Copies a width by height block row by row with memmove. Strides come from each bitmap's own
    /// depth, but the row length and x offsets use 4 bytes per pixel.
    /// </summary>
    internal static unsafe void CopyBits(TagBitmapBits* pDst, int xDst, int yDst, int width, int height, TagBitmapBits* pSrc, int xSrc, int ySrc)
    {
        int srcWidth = *(int*)(((sbyte*)pSrc) + 16);
        int srcPadding = *(int*)(((sbyte*)pSrc) + 24);
        int srcStride = *(int*)(((sbyte*)pSrc) + 4) / 8 * srcWidth + srcPadding;
        int dstWidth = *(int*)(((sbyte*)pDst) + 16);
        int dstPadding = *(int*)(((sbyte*)pDst) + 24);
        int dstStride = *(int*)(((sbyte*)pDst) + 4) / 8 * dstWidth + dstPadding;

        // Negative coordinates become 0. Width and height are not reduced to account for this.
        int dstX = 0 <= xDst ? xDst : 0;
        int dstY = 0 <= yDst ? yDst : 0;
        int srcX = 0 <= xSrc ? xSrc : 0;
        int srcY = 0 <= ySrc ? ySrc : 0;

        // Clips the block against both bitmaps. With destination width 100, xDst 90 and width 20,
        // the width becomes 10.
        if (dstX + width > dstWidth)
        {
            width = dstWidth - dstX;
        }
        if (srcX + width > srcWidth)
        {
            width = srcWidth - srcX;
        }
        int dstHeight = *(int*)(((sbyte*)pDst) + 20);
        if (dstY + height > dstHeight)
        {
            height = dstHeight - dstY;
        }
        int srcHeight = *(int*)(((sbyte*)pSrc) + 20);
        if (srcY + height > srcHeight)
        {
            height = srcHeight - srcY;
        }

        int rowBytes = width << 2;
        byte* destination = *(byte**)pDst + dstStride * dstY + dstX * 4;
        byte* source = *(byte**)pSrc + srcStride * srcY + srcX * 4;
        for (int row = 0; row < height; row++)
        {
            memmove(destination, source, (uint)rowBytes);
            destination = destination + dstStride;
            source = source + srcStride;
        }
    }

    /// <summary>
    /// Points are 8-byte (x, y) pairs. Scans from k up to n for the first y that differs from
    /// points[k].y, and if none is found, scans from 0 up to k. When every scanned y matches, the
    /// result is 0, the same value a real y of 0 would give.
    /// </summary>
    internal static unsafe int FindTransitionPoint(int n, int k, TagPoint* points)
    {
        if (k < n)
        {
            int startY = *(int*)(((sbyte*)points) + k * 8 + 4);
            for (int index = k; index < n; index++)
            {
                int y = *(int*)(((sbyte*)points) + index * 8 + 4);
                if (y != startY)
                {
                    return y;
                }
            }
        }

        if (0 < k)
        {
            int startY = *(int*)(((sbyte*)points) + k * 8 + 4);
            for (int index = 0; index < k; index++)
            {
                int y = *(int*)(((sbyte*)points) + index * 8 + 4);
                if (y != startY)
                {
                    return y;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Comparer in qsort style that sorts in descending order. For 5 against 3 it returns -1, so 5
    /// comes first.
    /// </summary>
    internal static unsafe int CompareInts(void* e1, void* e2)
    {
        int second;

        int first = *(int*)e1;
        second = *(int*)e2;
        if (first > second)
        {
            return -1;
        }
        return first < second ? 1 : 0;
    }

    /// <summary>
    /// Writes left, top, right and bottom into r from x, y pairs. The box is seeded from the first
    /// point, so with count 0 that point is still read and the box has zero size.
    /// </summary>
    internal static unsafe void GetBBox(TagPoint* pts, int count, TagRect* r)
    {
        int* bounds = (int*)r;
        int* point = (int*)pts;
        bounds[0] = point[0];
        bounds[2] = point[0];
        bounds[1] = point[1];
        bounds[3] = point[1];
        for (int index = 0; index < count; index++)
        {
            bounds[0] = Math.Min(bounds[0], point[0]);
            bounds[1] = Math.Min(bounds[1], point[1]);
            bounds[2] = Math.Max(bounds[2], point[0]);
            bounds[3] = Math.Max(bounds[3], point[1]);
            point = point + 2;
        }
    }

    /// <summary>
    /// Swaps in a new value for the shared field rna and returns the old one, so callers can
    /// restore it afterwards.
    /// </summary>
    internal static TagPolyFillMode SetPolygonFillMode(TagPolyFillMode polyFillMode)
    {
        TagPolyFillMode previousMode;

        previousMode = rna;
        rna = polyFillMode;
        return previousMode;
    }

    /// <summary>
    /// Maps a 3-byte-per-pixel source to a 1-byte-per-pixel destination over the destination's
    /// rectangle. The first byte of each source pixel is looked up in a linear ramp from startLevel
    /// to endLevel.
    /// </summary>
    internal static unsafe void ConvertToGrayScale(TagBitmapBits* dstPtr, TagBitmapBits* srcPtr, int startLevel, int endLevel)
    {
        int left = *(int*)(((sbyte*)dstPtr) + 28);
        int right = *(int*)(((sbyte*)dstPtr) + 36);
        int top = *(int*)(((sbyte*)dstPtr) + 32);
        int bottom = *(int*)(((sbyte*)dstPtr) + 40);
        byte* destination = GetBitmapBitsPtr(dstPtr);
        int destinationSkip = GetScanlineOffset(dstPtr);
        byte* source = GetBitmapBitsPtr(srcPtr);
        int sourceSkip = GetScanlineOffset(srcPtr);

        byte* levels = (byte*)malloc(256u);
        int levelRange = endLevel - startLevel;
        int accumulated = 0;
        // levels[i] = i * (endLevel - startLevel) / 255 + startLevel. With levels 20 and 220,
        // entry 128 is 25600 / 255 + 20 = 120 and entry 255 is 220.
        for (int index = 0; index < 256; index++)
        {
            levels[index] = (byte)(accumulated / 255 + startLevel);
            accumulated = accumulated + levelRange;
        }

        // Both pointers start at their own rectangles, but the loop bounds come only from the
        // destination's rectangle.
        for (int row = top; row < bottom; row++)
        {
            for (int column = left; column < right; column++)
            {
                *destination = levels[(byte)(*source * 5355 / 5355)];
                destination = destination + 1;
                source = source + 3;
            }
            destination = destination + destinationSkip;
            source = source + sourceSkip;
        }
        free(levels);
    }

    /// <summary>
    /// Loads an image of type 0 from the file path with LoadImageW, which returns null on failure.
    /// </summary>
    internal static unsafe HBITMAP__* LoadBitmapFromFile(char* ptszFilename) => (HBITMAP__*)LoadImageW(null, ptszFilename, 0u, 0, 0, 80u);

    /// <summary>
    /// The id is cut to 16 bits and passed as an integer resource id, so values above 65535 lose
    /// their high bits.
    /// </summary>
    internal static unsafe HBITMAP__* LoadBitmapFromResource(HINSTANCE__* hResourceHandle, uint nId) => LoadBitmapW(hResourceHandle, (ushort)nId);

    /// <summary>
    /// Replaces the rectangle with the largest nWidth:nHeight area that fits inside it, centred;
    /// small sizes are scaled up too. Null or non-positive sizes leave it unchanged. Example:
    /// bounds 200x100 and size 400x100 first shrink the size to 200x50. Height-first fitting then
    /// gives 400 wide, which is too wide, so the fit becomes 200x50 and the top moves down by 25.
    /// </summary>
    internal static unsafe void CenterRectInBounds(tagRECT* prcInOut, int nWidth, int nHeight)
    {
        if (prcInOut != null && nWidth >= 1 && nHeight >= 1)
        {
            NormalizeRect(prcInOut);
            int* bounds = (int*)prcInOut;
            int boundsWidth = bounds[2] - bounds[0];
            int boundsHeight = bounds[3] - bounds[1];
            if (boundsWidth < nWidth)
            {
                nHeight = MulDiv(nHeight, boundsWidth, nWidth);
                nWidth = boundsWidth;
            }
            if (boundsHeight < nHeight)
            {
                nWidth = MulDiv(nWidth, boundsHeight, nHeight);
                nHeight = boundsHeight;
            }
            int fitHeight = boundsHeight;
            int fitWidth = MulDiv(boundsHeight, nWidth, nHeight);
            if (fitWidth > boundsWidth)
            {
                fitWidth = boundsWidth;
                fitHeight = MulDiv(boundsWidth, nHeight, nWidth);
            }
            // Falls back to the pre-scaled size when MulDiv gives a non-positive value, as happens
            // with a zero-height bounds.
            if (fitWidth <= 0)
            {
                fitWidth = nWidth;
            }
            if (fitHeight <= 0)
            {
                fitHeight = nHeight;
            }
            bounds[1] = bounds[1] + (boundsHeight - fitHeight) / 2;
            bounds[0] = bounds[0] + (boundsWidth - fitWidth) / 2;
            bounds[3] = bounds[1] + fitHeight;
            bounds[2] = bounds[0] + fitWidth;
        }
    }

    /// <summary>
    /// Fits like CenterRectInBounds, then trims equally on each side so the result is not scaled
    /// above nWidth by nHeight. A 200-wide fit for a 100-wide size gets an inset of 50 on each
    /// side. An odd excess such as 201 leaves it one pixel wider, 101.
    /// </summary>
    internal static unsafe void ClampRectToSize(tagRECT* prcInOut, int nWidth, int nHeight)
    {
        if (prcInOut != null && nWidth >= 1 && nHeight >= 1)
        {
            CenterRectInBounds(prcInOut, nWidth, nHeight);
            int* bounds = (int*)prcInOut;
            int left = bounds[0];
            int top = bounds[1];
            int right = bounds[2];
            int bottom = bounds[3];
            if (right - left > nWidth)
            {
                int inset = (right - left - nWidth) / 2;
                bounds[0] = left + inset;
                bounds[2] = right - inset;
            }
            if (bottom - top > nHeight)
            {
                int inset = (bottom - top - nHeight) / 2;
                bounds[1] = top + inset;
                bounds[3] = bottom - inset;
            }
        }
    }

    /// <summary>
    /// Shrinks the size while keeping its aspect ratio, width first, then height. Sizes already
    /// within the limits are untouched. With 800x600 and limits 400x400, the width becomes 400 and
    /// the height 600 * 400 / 800 = 300, which fits.
    /// </summary>
    internal static unsafe void ClampSizeToMax(tagSIZE* psizeInOut, int nMaxCx, int nMaxCy)
    {
        if (psizeInOut != null && nMaxCx >= 1 && nMaxCy >= 1)
        {
            int* size = (int*)psizeInOut;
            if (size[0] > nMaxCx)
            {
                int oldWidth = size[0];
                size[0] = nMaxCx;
                size[1] = MulDiv(size[1], nMaxCx, oldWidth);
            }
            if (size[1] > nMaxCy)
            {
                int oldHeight = size[1];
                size[1] = nMaxCy;
                size[0] = MulDiv(size[0], nMaxCy, oldHeight);
            }
        }
    }

    /// <summary>
    /// Swaps the coordinates so that left &lt;= right and top &lt;= bottom. Null is ignored.
    /// </summary>
    internal static unsafe void NormalizeRect(tagRECT* pRect)
    {
        if (pRect != null)
        {
            int* bounds = (int*)pRect;
            if (bounds[0] > bounds[2])
            {
                int swap = bounds[0];
                bounds[0] = bounds[2];
                bounds[2] = swap;
            }
            if (bounds[1] > bounds[3])
            {
                int swap = bounds[1];
                bounds[1] = bounds[3];
                bounds[3] = swap;
            }
        }
    }

    /// <summary>
    /// Loads a cursor (type 2) with a null module handle, using the 16-bit id read from nCursor as
    /// an integer resource. A null pCursor makes this do nothing.
    /// </summary>
    internal static unsafe void LoadCursorFromId(int* nCursor, HICON__** pCursor)
    {
        if (pCursor != null)
        {
            *pCursor = null;
            *pCursor = (HICON__*)LoadImageW(null, (char*)(ushort)*nCursor, 2u, 0, 0, 32832u);
        }
    }

    /// <summary>
    /// The locked table's width sits at +64 and its height at +68.
    /// </summary>
    internal static unsafe int GetLockedWidth(LockedLTB* locked) => *(int*)(((sbyte*)locked) + 64);

    internal static unsafe int GetLockedHeight(LockedLTB* locked) => *(int*)(((sbyte*)locked) + 68);

    /// <summary>
    /// Allocates 276 bytes with the native new and builds the table through akzs with RedGreenBlue
    /// order and a top-left origin. If construction throws, constructed stays false and the finally
    /// block frees the raw block before the exception propagates. A null allocation returns null
    /// without constructing anything. The Create…Fill factories below use the same pattern.
    /// </summary>
    internal static unsafe CObject* CreateLockedTable()
    {
        LockedLTB* memory = (LockedLTB*)@new(276u);
        bool constructed = false;
        LockedLTB* table = null;
        try
        {
            if (memory != null)
            {
                table = akzs(memory, LockedLTB.ColourOrder.RedGreenBlue, LockedLTB.Origin.AtTopLeft);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, (void*)memory);
            }
        }
        return (CObject*)table;
    }

    /// <summary>
    /// GetLockedTableClass, GetRefColourClass, GetColourTableClass and GetFillClass all return the
    /// same amls() result.
    /// </summary>
    internal static unsafe CRuntimeClass* GetLockedTableClass() => amls();

    /// <summary>
    /// Passes the int at +4 of the device context, or 0 when pDC is null, together with the bitmap
    /// handle embedded at +52 of the locked table.
    /// </summary>
    internal static unsafe HPALETTE__* CreatePaintPalette(LockedLTB* locked, CDC* pDC)
    {
        int deviceContext;

        if (pDC == null)
        {
            deviceContext = 0;
        }
        else
        {
            deviceContext = *(int*)(((sbyte*)pDC) + 4);
        }
        return L_CreatePaintPalette(deviceContext, (_BITMAPHANDLE*)(((sbyte*)locked) + 52));
    }

    /// <summary>
    /// The destination is treated as 33 wide characters, enough for a 32-bit value in radix 2 plus
    /// the terminator. The return value is _ltow_s's error code.
    /// </summary>
    internal static unsafe int FormatLongToWide(int _Value, WideCharBuffer* _Dest, int _Radix) => _ltow_s(_Value, (char*)_Dest, 33u, _Radix);

    internal static unsafe CRuntimeClass* GetRefColourClass() => amls();

    /// <summary>
    /// CRefColour keeps a name at +4, a reference at +8, a stored colour at +12 and a tint at +16.
    /// When amhe returns false for the reference, the colour comes from albo with rqi and is
    /// tinted. Otherwise the stored colour is returned without a tint.
    /// </summary>
    internal static unsafe uint ResolveColour(CRefColour* colour)
    {
        CRefColour* reference;

        reference = (CRefColour*)(((sbyte*)colour) + 8);
        if (!amhe((AtlStringView*)reference))
        {
            return TintColour(albo(rqi, (AtlNativeValue*)reference), *(int*)(((sbyte*)colour) + 16));
        }
        return (uint)(*(int*)(((sbyte*)colour) + 12));
    }

    internal static unsafe void CopyName(CRefColour* colour, AtlNativeValue* name) => amfp((AtlNativeValue*)(((sbyte*)colour) + 4), name);

    /// <summary>
    /// Copies all four fields from col and returns colour so calls can be chained.
    /// </summary>
    internal static unsafe CRefColour* AssignColour(CRefColour* colour, CRefColour* col)
    {
        amfp((AtlNativeValue*)(((sbyte*)colour) + 4), (AtlNativeValue*)(((sbyte*)col) + 4));
        amfp((AtlNativeValue*)(((sbyte*)colour) + 8), (AtlNativeValue*)(((sbyte*)col) + 8));
        *(int*)(((sbyte*)colour) + 12) = *(int*)(((sbyte*)col) + 12);
        *(int*)(((sbyte*)colour) + 16) = *(int*)(((sbyte*)col) + 16);
        return colour;
    }

    /// <summary>
    /// Returns 1 only when both string fields compare 0 through amlh and the stored colour and the
    /// tint match.
    /// </summary>
    internal static unsafe int ColoursEqual(CRefColour* colour, CRefColour* col)
    {
        bool equal = amlh((AtlNativeValue*)(((sbyte*)colour) + 4), amfg((AtlStringView*)(((sbyte*)col) + 4))) == 0
            && amlh((AtlNativeValue*)(((sbyte*)colour) + 8), amfg((AtlStringView*)(((sbyte*)col) + 8))) == 0
            && *(int*)(((sbyte*)colour) + 12) == *(int*)(((sbyte*)col) + 12)
            && *(int*)(((sbyte*)colour) + 16) == *(int*)(((sbyte*)col) + 16);
        return equal ? 1 : 0;
    }

    /// <summary>
    /// Red is in the low byte, green in the middle and blue in bits 16..23. A negative tint scales
    /// toward black: -25 turns 200 into 150. A positive tint moves toward white: 25 turns 200 into
    /// 255 - 55 * 75 / 100 = 214. Clamping keeps tints beyond ±100 within 0..255, and the other
    /// bits of col are dropped.
    /// </summary>
    internal static uint TintColour(uint col, int tint)
    {
        if (tint == 0)
        {
            return col;
        }
        int red = (byte)col;
        int green = (byte)(col >> 8);
        int blue = (byte)(col >> 16);
        if (tint < 0)
        {
            int scale = tint + 100;
            red = scale * red / 100;
            green = scale * green / 100;
            blue = scale * blue / 100;
        }
        else
        {
            int scale = 100 - tint;
            red = 255 - (255 - red) * scale / 100;
            green = 255 - (255 - green) * scale / 100;
            blue = 255 - (255 - blue) * scale / 100;
        }
        red = Math.Max(0, Math.Min(255, red));
        green = Math.Max(0, Math.Min(255, green));
        blue = Math.Max(0, Math.Min(255, blue));
        return ((uint)(byte)blue << 8 | (byte)green) << 8 | (byte)red;
    }

    internal static unsafe CRuntimeClass* GetColourTableClass() => amls();

    /// <summary>
    /// Stores the alav result for col into the CObArray at +4, at the index read from +12 of the
    /// table.
    /// </summary>
    internal static unsafe void AddColour(CColourTable* table, CRefColour* col)
    {
        CObject* copy = (CObject*)alav(col);
        amiv((CObArray*)(((sbyte*)table) + 4), *(int*)(((sbyte*)table) + 12), copy);
    }

    /// <summary>
    /// The fill operations down to RenameFill have empty bodies or fixed results: IsFillEmpty and
    /// UsesBitmap return 0, while SupportsRename, IsFillVisible and CanHatch return 1.
    /// </summary>
    internal static unsafe void DrawFillShape(WinDEFill* fill, CPoint* s, CPoint* e, CPoint* x)
    {
    }

    internal static unsafe void DrawFillOutline(WinDEFill* fill, CPoint* s, CPoint* e, CPoint* x)
    {
    }

    internal static unsafe int SupportsRename(WinDEFill* fill, AtlNativeValue* name) => 1;

    internal static unsafe int IsFillEmpty(WinDEFill* fill) => 0;

    internal static unsafe int UsesBitmap(WinDEFill* fill, CRefBitmap* rbm) => 0;

    internal static unsafe void TransformFill(WinDEFill* fill, LinearTransform* lt)
    {
    }

    internal static unsafe int IsFillVisible(WinDEFill* fill) => 1;

    internal static unsafe void ResetFill(WinDEFill* fill)
    {
    }

    internal static unsafe void InvalidateFillRect(WinDEFill* fill, CRect* r)
    {
    }

    internal static unsafe void ApplyFillClip(WinDEFill* fill, CRect* r)
    {
    }

    internal static unsafe void DrawFillBounds(WinDEFill* fill, CRect* r)
    {
    }

    internal static unsafe int CanHatch(WinDEFill* fill) => 1;

    internal static unsafe void RenameFill(WinDEFill* fill, AtlNativeValue* oldName, AtlNativeValue* newName)
    {
    }

    internal static unsafe void DrawNoFill(WinDEFillNone* noFill, CPoint* s, CPoint* e, CPoint* x)
    {
    }

    internal static unsafe int SetNoFillName(WinDEFillNone* noFill, AtlNativeValue* name) => 0;

    internal static unsafe int UsesNoFillBitmap(WinDEFillNone* noFill, CRefBitmap* rbm) => 0;

    internal static unsafe void DrawSolidFill(WinDEFillSolid* solidFill, CPoint* s, CPoint* e, CPoint* x)
    {
    }

    internal static unsafe int UsesSolidBitmap(WinDEFillSolid* solidFill, CRefBitmap* rbm) => 0;

    internal static unsafe int UsesGradientBitmap(WinDEFillGradient* gradientFill, CRefBitmap* rbm) => 0;

    internal static unsafe int IsBitmapNameValid(WinDEFillBitmap* bitmapFill, AtlNativeValue* name) => 0;

    /// <summary>
    /// Returns tvs for the CRefBitmap embedded at +220 of the bitmap fill.
    /// </summary>
    internal static unsafe int GetBitmapFlags(WinDEFillBitmap* bitmapFill) => tvs((CRefBitmap*)(((sbyte*)bitmapFill) + 220));

    internal static unsafe CRuntimeClass* GetFillClass() => amls();

    /// <summary>
    /// The shade is the int at +16. IsZeroShade, SetShade, ShadesEqual, ShadeColours and
    /// GetShadedSolidColour all read or write it there.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsZeroShade(WinDEFill* fill) => *(int*)(((sbyte*)fill) + 16) == 0;

    internal static unsafe void SetShade(WinDEFill* fill, int shade) => *(int*)(((sbyte*)fill) + 16) = shade;

    internal static unsafe void DrawFillRegion(WinDEFill* fill)
    {
    }

    internal static unsafe void SetFillColour(WinDEFill* fill, CRefColour* col)
    {
    }

    /// <summary>
    /// Same guarded pattern as CreateLockedTable, with a 44-byte block built by alkl from both
    /// fills and the percent.
    /// </summary>
    internal static unsafe WinDEFill* CreateBlendedFill(WinDEFill* fill, WinDEFill* BlendTo, int percent)
    {
        WinDEFillBlend* memory = (WinDEFillBlend*)@new(44u);
        bool constructed = false;
        WinDEFillBlend* blend = null;
        try
        {
            if (memory != null)
            {
                blend = alkl(memory, fill, BlendTo, percent);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, (void*)memory);
            }
        }
        return (WinDEFill*)blend;
    }

    /// <summary>
    /// The source's value at +12 is written to both +8 and +12 of the target; the source's +8 is
    /// not read. The ints at +16..+28 and the byte at +4 are also copied, and target is returned.
    /// </summary>
    internal static unsafe WinDEFill* CopyFill(WinDEFill* target, WinDEFill* fill)
    {
        int kind = *(int*)(((sbyte*)fill) + 12);
        *(int*)(((sbyte*)target) + 12) = kind;
        *(int*)(((sbyte*)target) + 8) = kind;
        *(int*)(((sbyte*)target) + 16) = *(int*)(((sbyte*)fill) + 16);
        *(int*)(((sbyte*)target) + 20) = *(int*)(((sbyte*)fill) + 20);
        *(int*)(((sbyte*)target) + 24) = *(int*)(((sbyte*)fill) + 24);
        *(int*)(((sbyte*)target) + 28) = *(int*)(((sbyte*)fill) + 28);
        *(sbyte*)(((sbyte*)target) + 4) = *(sbyte*)(((sbyte*)fill) + 4);
        return target;
    }

    internal static unsafe int ShadesEqual(WinDEFill* current, WinDEFill* fill) => *(int*)(((sbyte*)current) + 16) == *(int*)(((sbyte*)fill) + 16) ? 1 : 0;

    internal static unsafe void DrawFillPreview(WinDEFill* fill, LockedBitmap* pDIB, [MarshalAs(UnmanagedType.U1)] bool showAsLinear, [MarshalAs(UnmanagedType.U1)] bool withControls, [MarshalAs(UnmanagedType.U1)] bool fastPreview)
    {
    }

    /// <summary>
    /// Applies ShadeColour with the fill's shade to each of the num colours in place. A num of 0 or
    /// less changes nothing.
    /// </summary>
    internal static unsafe void ShadeColours(WinDEFill* fill, uint* cols, int num)
    {
        int* shade = (int*)(((sbyte*)fill) + 16);
        for (int index = 0; index < num; index++)
        {
            cols[index] = ShadeColour(cols[index], *shade);
        }
    }

    /// <summary>
    /// Passes the pixel descriptor at +4 of the bitmap, or null when pDIB is null, to FFlat with
    /// the value 16777215.
    /// </summary>
    internal static unsafe void FlattenNoFill(WinDEFillNone* noFill, LockedBitmap* pDIB, [MarshalAs(UnmanagedType.U1)] bool showAsLinear, [MarshalAs(UnmanagedType.U1)] bool withControls, [MarshalAs(UnmanagedType.U1)] bool fastPreview)
    {
        TagBitmapBits* bits;
        if (pDIB != null)
        {
            bits = (TagBitmapBits*)(((sbyte*)pDIB) + 4);
        }
        else
        {
            bits = null;
        }
        FFlat(bits, 16777215u);
    }

    internal static unsafe void SerializeNoFill(WinDEFillNone* noFill, CArchive* ar)
    {
        aldp((WinDEFill*)noFill, ar);
    }

    /// <summary>
    /// Returns noFill itself as the base fill; the second argument is ignored.
    /// </summary>
    internal static unsafe WinDEFill* AsFill(WinDEFillNone* noFill, WinDEFill* fill) => (WinDEFill*)noFill;

    /// <summary>
    /// Same guarded pattern as CreateLockedTable, with a 52-byte block built by alep.
    /// </summary>
    internal static unsafe CObject* CreateSolidFill()
    {
        WinDEFillSolid* memory = (WinDEFillSolid*)@new(52u);
        bool constructed = false;
        WinDEFillSolid* solidFill = null;
        try
        {
            if (memory != null)
            {
                solidFill = alep(memory);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, (void*)memory);
            }
        }
        return (CObject*)solidFill;
    }

    /// <summary>
    /// The solid fill's colour reference is embedded at +32. SetSolidName, GetSolidColour and
    /// GetShadedSolidColour all use it.
    /// </summary>
    internal static unsafe int SetSolidName(WinDEFillSolid* solidFill, AtlNativeValue* name) => alaq((CRefColour*)(((sbyte*)solidFill) + 32), name);

    internal static unsafe uint GetSolidColour(WinDEFillSolid* solidFill) => ResolveColour((CRefColour*)(((sbyte*)solidFill) + 32));

    internal static unsafe uint GetShadedSolidColour(WinDEFillSolid* solidFill)
    {
        uint colour = ResolveColour((CRefColour*)(((sbyte*)solidFill) + 32));
        colour = ShadeColour(colour, *(int*)(((sbyte*)solidFill) + 16));
        return colour;
    }

    /// <summary>
    /// Same guarded pattern as CreateLockedTable, with a 92-byte block built by alfh.
    /// </summary>
    internal static unsafe CObject* CreateGradientFill()
    {
        WinDEFillGradient* memory = (WinDEFillGradient*)@new(92u);
        bool constructed = false;
        WinDEFillGradient* gradientFill = null;
        try
        {
            if (memory != null)
            {
                gradientFill = alfh(memory);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, (void*)memory);
            }
        }
        return (CObject*)gradientFill;
    }

    internal static unsafe int GetGradientStyle(WinDEFillGradient* gradientFill) => *(int*)(((sbyte*)gradientFill) + 40);

    /// <summary>
    /// Turns the two points at +92 (x1, y1, x2, y2) into thousandths of r. With left 100, right 300
    /// and x 150, x becomes 50 * 1000 / 200 = 250. A rectangle of zero width or height causes
    /// division by zero.
    /// </summary>
    internal static unsafe void ToRelativeLinear(WinDEFillLinear* linearFill, CRect* r)
    {
        int* points = (int*)(((sbyte*)linearFill) + 92);
        int* bounds = (int*)r;
        points[0] = (points[0] - bounds[0]) * 1000 / (bounds[2] - bounds[0]);
        points[1] = (points[1] - bounds[1]) * 1000 / (bounds[3] - bounds[1]);
        points[2] = (points[2] - bounds[0]) * 1000 / (bounds[2] - bounds[0]);
        points[3] = (points[3] - bounds[1]) * 1000 / (bounds[3] - bounds[1]);
    }

    /// <summary>
    /// Reverses ToRelativeLinear: 200 * 250 / 1000 + 100 = 150. Integer truncation in both
    /// directions can shift a round trip by a unit.
    /// </summary>
    internal static unsafe void FromRelativeLinear(WinDEFillLinear* linearFill, CRect* r)
    {
        int* points = (int*)(((sbyte*)linearFill) + 92);
        int* bounds = (int*)r;
        points[0] = (bounds[2] - bounds[0]) * points[0] / 1000 + bounds[0];
        points[1] = (bounds[3] - bounds[1]) * points[1] / 1000 + bounds[1];
        points[2] = (bounds[2] - bounds[0]) * points[2] / 1000 + bounds[0];
        points[3] = (bounds[3] - bounds[1]) * points[3] / 1000 + bounds[1];
    }

    /// <summary>
    /// Same guarded pattern as CreateLockedTable, with a 108-byte block built by alha with argument
    /// 0.
    /// </summary>
    internal static unsafe CObject* CreateRadialFill()
    {
        WinDEFillRadial* memory = (WinDEFillRadial*)@new(108u);
        bool constructed = false;
        WinDEFillRadial* radialFill = null;
        try
        {
            if (memory != null)
            {
                radialFill = alha(memory, 0);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, (void*)memory);
            }
        }
        return (CObject*)radialFill;
    }

    /// <summary>
    /// Same thousandths mapping as ToRelativeLinear, applied to the radial fill's points at +92.
    /// </summary>
    internal static unsafe void ToRelativeRadial(WinDEFillRadial* radialFill, CRect* r)
    {
        int* points = (int*)(((sbyte*)radialFill) + 92);
        int* bounds = (int*)r;
        points[0] = (points[0] - bounds[0]) * 1000 / (bounds[2] - bounds[0]);
        points[1] = (points[1] - bounds[1]) * 1000 / (bounds[3] - bounds[1]);
        points[2] = (points[2] - bounds[0]) * 1000 / (bounds[2] - bounds[0]);
        points[3] = (points[3] - bounds[1]) * 1000 / (bounds[3] - bounds[1]);
    }

    /// <summary>
    /// Reverses ToRelativeRadial in the same way that FromRelativeLinear reverses the linear
    /// mapping.
    /// </summary>
    internal static unsafe void FromRelativeRadial(WinDEFillRadial* radialFill, CRect* r)
    {
        int* points = (int*)(((sbyte*)radialFill) + 92);
        int* bounds = (int*)r;
        points[0] = (bounds[2] - bounds[0]) * points[0] / 1000 + bounds[0];
        points[1] = (bounds[3] - bounds[1]) * points[1] / 1000 + bounds[1];
        points[2] = (bounds[2] - bounds[0]) * points[2] / 1000 + bounds[0];
        points[3] = (bounds[3] - bounds[1]) * points[3] / 1000 + bounds[1];
    }

    /// <summary>
    /// Same guarded pattern as CreateLockedTable, with a 116-byte block built by alhp with argument
    /// 0.
    /// </summary>
    internal static unsafe CObject* CreateEllipseFill()
    {
        WinDEFillEllipse* memory = (WinDEFillEllipse*)@new(116u);
        bool constructed = false;
        WinDEFillEllipse* ellipseFill = null;
        try
        {
            if (memory != null)
            {
                ellipseFill = alhp(memory, 0);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, (void*)memory);
            }
        }
        return (CObject*)ellipseFill;
    }
}
