/*
 * Gathers static helpers that work on raw native objects by reading and writing fields at fixed
 * byte offsets: snap-grid rounding, ruler drawing and a ruler manager, summary-info fields,
 * device-independent bitmap size and header arithmetic, typed property access, a TWAIN acquire
 * sequence, array search helpers and 2D transform accessors. The ruler manager holds two ruler
 * objects inline at offsets 120 and 376, and most of its methods repeat a call or a field write on
 * both. Ruler fields such as +32 (window handle), +232 (tile model) and +248 (unit) appear in the
 * manager at those two bases plus the same offset. FillBitmapFileHeader builds on GetBitmapSize
 * and GetBitmapOffsetBits, which parse the same header layout.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Returns the signed step that moves pos to the nearest grid line; the origin is the int at +8
    /// and the spacing is the float at +12. Because the origin cancels, adding the result to the
    /// original pos gives the snapped position. Example with origin 0 and spacing 10: pos 23 gives
    /// remainder 3, which is below half, so the result is -3 (23 to 20); pos 27 gives remainder 7,
    /// so b=3 and the result is 3 (27 to 30).
    /// </summary>
    internal static unsafe int SnapToGrid(CSnapGridSlice* a, int pos) {
        pos = pos - *(int*)((nint)a + 8);
        float b;
        // The modulo is done in double so that it can take a fractional spacing. Math.Abs makes
        // the remainder distance-only, and the sign is restored at the end from pos.
        var c = Math.Abs((int)((double)pos % (double)(*(float*)((nint)a + 12))));
        var d = (float)c;
        int e;
        if (d < *(float*)((nint)a + 12) * 0.5)
            e = -c;
        else {
            b = (float)((double)(*(float*)((nint)a + 12)) - d);
            // Rounds half away from zero, so the result is the nearest int rather than a truncated
            // one.
            e = b > 0 ? (int)(b + 0.5) : (int)(b - 0.5);
        }
        // For a negative pos the remainder is measured toward zero, so the step is mirrored. For
        // pos -23 and spacing 10, e is -3 and the result is +3, which moves -23 to -20.
        return pos < 0 ? -e : e;
    }
    /// <summary>
    /// Follows the factory pattern that CreateLongArray and CreateShortArray also use: allocate 44
    /// bytes, then construct in place with airl. The flag b is set only after construction returns.
    /// If airl throws, the finally block sees b false and frees the raw block, so a half-built
    /// object is not leaked. A null allocation returns null without constructing.
    /// </summary>
    internal static unsafe CObject* CreateSnapGrid() {
        var a = (CSnapGrid*)@new(44U);
        var b = false;
        CSnapGrid* c;
        try {
            if (a != null) {
                c = airl(a);
                b = true;
                return (CObject*)c;
            }

            c = null;
            b = true;
        } finally {
            if (b == false) {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)a);
            }
        }

        return (CObject*)c;
    }
    internal static unsafe CRuntimeClass* GetSnapGridClass() {
        return amls();
    }
    /// <summary>
    /// Stores the mode flag at +40 only; nothing is redrawn here.
    /// </summary>
    internal static unsafe void SetSnapGridMode(CSnapGrid* a, int f) => *(int*)((nint)a + 40) = f;
    internal static unsafe AFX_MSGMAP* GetRulerMessageMap(CRuler* a) {
        return aisa();
    }
    /// <summary>
    /// Draws a small triangular marker from three one-pixel strips, using the brush that
    /// GetStdBrush(18) returns and restoring the previous brush afterwards. The int at +116 chooses
    /// the orientation. In one case the strips are at x=16, 17 and 18, centred on the y at +128. In
    /// the other they are at y=16, 17 and 18, centred on the x at +124. Each strip grows by 2,
    /// giving lengths 1, 3 and 5.
    /// </summary>
    internal static unsafe void DrawRulerHighlight(CRuler* a, CDC* pDC) {
        var b = tos(pDC, GetStdBrush(18));
        if (*(int*)((nint)a + 116) != 0) {
            int h, i, j, k, l, m;
            m = *(int*)((nint)a + 128);
            l = m;
            // The length (m - l) + 1 is always 1 because l equals m. The next two strips start one
            // and two pixels earlier and are 3 and 5 long, so they stay centred on the same
            // coordinate.
            PatBlt(*(int*)((nint)pDC + 4), 16, l, 1, (m - l) + 1, 15728673U);
            k = *(int*)((nint)a + 128);
            j = k - 1;
            PatBlt(*(int*)((nint)pDC + 4), 17, j, 1, ((k - j) + 2), 15728673U);
            i = *(int*)((nint)a + 128);
            h = i - 2;
            PatBlt(*(int*)((nint)pDC + 4), 18, h, 1, ((i - h) + 3), 15728673U);

        }
        else {
            int s, t, u, v, w, x;
            x = *(int*)((nint)a + 124);
            w = x;
            PatBlt(*(int*)((nint)pDC + 4), w, 16, (x - w) + 1, 1, 15728673U);
            v = *(int*)((nint)a + 124);
            u = v - 1;
            PatBlt(*(int*)((nint)pDC + 4), u, 17, ((v - u) + 2), 1, 15728673U);
            t = *(int*)((nint)a + 124);
            s = t - 2;
            PatBlt(*(int*)((nint)pDC + 4), s, 18, ((t - s) + 3), 1, 15728673U);
        }
        tos(pDC, b);
    }
    /// <summary>
    /// Draws a tick mark that ends at pixel 15 and is h pixels long, only when pos lies inside the
    /// clip rectangle on the axis that +116 selects. The ruler's transform at +152 maps pos to a
    /// pixel through aiyl or aiyk first. Example: h=5 gives a strip that starts at 10 and is 5
    /// long.
    /// </summary>
    internal static unsafe void DrawRulerMarker(CRuler* a, CDC* pDC, int pos, int h, CRect* __unnamed003) {
        if (*(int*)((nint)a + 116) != 0) {
            // The range is half-open, top inclusive and bottom exclusive, so a pos equal to the
            // rectangle's bottom draws nothing.
            if (*(int*)((nint)__unnamed003 + 4) <= pos && pos < *(int*)((nint)__unnamed003 + 12)) {
                int b, c, d;
                var e = aiyl((CLtGeneral*)((nint)a + 152), pos);
                d = 15 - h;
                c = e;
                b = d;
                PatBlt(*(int*)((nint)pDC + 4), b, c, (15 - d), 1, 15728673U);
            }
        }
        else {
            if ((*(int*)__unnamed003 <= pos && pos < *(int*)((nint)__unnamed003 + 8))) {
                int f, g, k;
                var i = aiyk((CLtGeneral*)((nint)a + 152), pos);
                k = 15 - h;
                g = i;
                f = k;
                PatBlt(*(int*)((nint)pDC + 4), g, f, 1, (15 - k), 15728673U);
            }
        }
    }
    /// <summary>
    /// Writes the unit only when it differs from the current value, so setting the same unit twice
    /// triggers no repaint. The window handle at +32 is zero before the window exists, and the
    /// invalidation is skipped in that case.
    /// </summary>
    internal static unsafe void SetRulerUnit(CRuler* a, eUnit unit) {
        if (*(int*)((nint)a + 248) != (int)unit) {
            *(int*)((nint)a + 248) = (int)unit;
            uint b;
            b = (uint)(*(int*)((nint)a + 32));
            if (b != 0) {
                InvalidateRect(b, 0, 0);
            }
        }
    }
    /// <summary>
    /// Picks one of two system cursors according to the orientation flag at +116. Returning 1 marks
    /// the message as handled, so default cursor processing does not replace it.
    /// </summary>
    internal static unsafe int OnRulerSetCursor(CRuler* a, CWnd* pWnd, uint nHitTest, uint message) {
        if (*(int*)((nint)a + 116) != 0) {
            AfxGetModuleState();
            SetCursor(LoadCursorW(0, 32644));
        }
        else {
            AfxGetModuleState();
            SetCursor(LoadCursorW(0, 32645));
        }
        return 1;
    }
    internal static unsafe AFX_MSGMAP* GetRulerManMessageMap(CRulerMan* a) {
        return aisx();
    }
    /// <summary>
    /// The child rulers are shown or hidden only when status is zero and the flag at +152 is set.
    /// The value passed to amge is 5 for show and 0 for hide. amfk always runs first, and aitc runs
    /// only when showing.
    /// </summary>
    internal static unsafe void ShowRulers(CRulerMan* a, int bShow, uint status) {
        amfk((CWnd*)a);
        if (bShow != 0)
            aitc(a);

        if (status == 0 && *(int*)((nint)a + 152) != 0) {
            int b, c;
            if (bShow != 0)
                c = 5;
            else
                c = 0;

            b = c;
            amge((CWnd*)((nint)a + 120), b);
            amge((CWnd*)((nint)a + 376), b);
        }
    }
    /// <summary>
    /// Calls aitf only when b is nonzero and returns 0 in every case.
    /// </summary>
    internal static unsafe int OnRulerManActivate(CRulerMan* a, uint b, int c) {
        if (b != 0) {
            aitf(a);
        }

        return 0;
    }
    /// <summary>
    /// Forwards the same point to both inline rulers; ForwardRulerRect and ForwardRulerTransform
    /// below fan out the same way.
    /// </summary>
    internal static unsafe void ForwardRulerPoint(CRulerMan* a, CPoint p) {
        aisn((CRuler*)((nint)a + 120), p);
        aisn((CRuler*)((nint)a + 376), p);
    }
    internal static unsafe void ForwardRulerRect(CRulerMan* a, CRect* rectP) {
        aiso((CRuler*)((nint)a + 120), rectP);
        aiso((CRuler*)((nint)a + 376), rectP);
    }
    internal static unsafe void ForwardRulerTransform(CRulerMan* a, CLtGeneral* to, CLtGeneral* from) {
        aisq((CRuler*)((nint)a + 120), to, from);
        aisq((CRuler*)((nint)a + 376), to, from);
    }
    /// <summary>
    /// Writes the tile model into each ruler's +232 field and repaints each ruler whose window
    /// handle (+32) exists. A ruler without a window still receives the pointer.
    /// </summary>
    internal static unsafe void SetRulerTileModel(CRulerMan* a, CTileModel* pTileModel) {
        uint b, c;
        *(int*)((nint)a + 120 + 232) = (int)pTileModel;
        c = (uint)(*(int*)((nint)a + 120 + 32));
        if (c != 0) {
            InvalidateRect(c, 0, 0);
        }

        *(int*)((nint)a + 376 + 232) = (int)pTileModel;
        b = (uint)(*(int*)((nint)a + 376 + 32));
        if (b != 0) {
            InvalidateRect(b, 0, 0);
        }
    }
    /// <summary>
    /// Gives the manager (+644) and each inline ruler (+120+120 and +376+120) the same owner
    /// pointer, so later callbacks from either ruler reach one owner.
    /// </summary>
    internal static unsafe void SetRulerOwner(CRulerMan* a, CRulerOwner* pOwner) {
        *(int*)((nint)a + 644) = (int)pOwner;
        *(int*)((nint)a + 240) = (int)pOwner;
        *(int*)((nint)a + 496) = (int)pOwner;
    }
    /// <summary>
    /// Stores the visibility flag at +640, then shows (5) or hides (0) the manager window itself
    /// rather than the child rulers.
    /// </summary>
    internal static unsafe void SetRulerVisibility(CRulerMan* a, int f) {
        int b;
        *(int*)((nint)a + 640) = f;
        int c;
        if (f == 0)
            c = 0;
        else
            c = 5;

        b = c;
        amge((CWnd*)a, b);
    }
    /// <summary>
    /// Reads the unit field (+248) of each inline ruler, the same field that SetRulerUnit writes.
    /// The first ruler fills phUnit and the second fills pvUnit.
    /// </summary>
    internal static unsafe void GetRulerUnits(CRulerMan* a, eUnit* phUnit, eUnit* pvUnit) {
        *(int*)phUnit = *(int*)((nint)a + 368);
        *(int*)pvUnit = *(int*)((nint)a + 624);
    }
    /// <summary>
    /// Builds a point from the +244 field of each inline ruler: x from the first and y from the
    /// second. Writes into the caller's buffer and returns it.
    /// </summary>
    internal static unsafe CPoint* GetRulerOrigin(CRulerMan* a, CPoint* b) {
        *(int*)b = *(int*)((nint)a + 364);
        *(int*)((nint)b + 4) = *(int*)((nint)a + 620);
        return b;
    }
    /// <summary>
    /// Returns the point stored at +632/+636 with 20 added to each coordinate. Example: a stored
    /// (5, 7) gives (25, 27).
    /// </summary>
    internal static unsafe CPoint* GetRulerMarginPoint(CRulerMan* a, CPoint* b) {
        *(int*)b = *(int*)((nint)a + 632) + 20;
        *(int*)((nint)b + 4) = *(int*)((nint)a + 632 + 4) + 20;
        return b;
    }
    internal static unsafe int OnRulerManSetCursor(CRulerMan* a, CWnd* pWnd, uint nHitTest, uint message) {
        AfxGetModuleState();
        SetCursor(LoadCursorW(0, 32512));
        return 1;
    }
    /// <summary>
    /// The owner's mouse callbacks from here to OnRulerManMouseMove are empty, so ruler input has
    /// no effect unless this code changes.
    /// </summary>
    internal static unsafe void OnRulerLButtonDown(CRulerOwner* a, CRuler* pRuler, uint nFlags, CPoint point) {
    }
    internal static unsafe void OnRulerLButtonUp(CRulerOwner* a, CRuler* pRuler, uint nFlags, CPoint point) {
    }
    internal static unsafe void OnRulerMouseMove(CRulerOwner* a, CRuler* pRuler, uint nFlags, CPoint point) {
    }
    internal static unsafe void OnRulerManLButtonDown(CRulerOwner* a, CRulerMan* pRuler, uint nFlags, CPoint point) {
    }
    internal static unsafe void OnRulerManLButtonUp(CRulerOwner* a, CRulerMan* pRuler, uint nFlags, CPoint point) {
    }
    internal static unsafe void OnRulerManMouseMove(CRulerOwner* a, CRulerMan* pRuler, uint nFlags, CPoint point) {
    }
    /// <summary>
    /// The title string is held at +8. SetRevisionNumber, SetPageCount and StampCurrentTime write
    /// the int fields at +32 and +36 and a file time at +48.
    /// </summary>
    internal static unsafe void SetSummaryTitle(CSummaryInfo* a, char* pTitle) {
        amfp((ATL.AtlNativeValue*)((nint)a + 8), pTitle);
    }
    internal static unsafe void SetRevisionNumber(CSummaryInfo* a, int revNumber) => *(int*)((nint)a + 32) = revNumber;
    internal static unsafe void SetPageCount(CSummaryInfo* a, int numPages) => *(int*)((nint)a + 36) = numPages;
    internal static unsafe void StampCurrentTime(CSummaryInfo* a) {
        CoFileTimeNow((_FILETIME*)((nint)a + 48));
    }
    internal static unsafe int ProcessTwainMessage(tagMSG* msg, HWND__* h) {
        return ProcessTWMessage(msg, h);
    }
    internal static unsafe CRuntimeClass* GetSummaryInfoClass() {
        return amls();
    }
    /// <summary>
    /// These three tile-model checks always return 1 and do not look at the object.
    /// </summary>
    internal static unsafe int CanEditTileModel(CTileModel* a) => 1;
    internal static unsafe int CanMoveTileModel(CTileModel* a) => 1;
    internal static unsafe int CanResizeTileModel(CTileModel* a) => 1;
    /// <summary>
    /// Returns the byte count of a packed bitmap: header, color table and pixel data. It returns 0
    /// for an unknown header size or an unsupported compression value. The first int must be 12, 40
    /// or 108. The 12 case has 16-bit width, height and bit-count fields at +4, +6 and +10. The
    /// others use 32-bit width and height at +4 and +8, bit count at +14, compression at +16, image
    /// size at +20 and used-color count at +32.
    /// </summary>
    internal static unsafe uint GetBitmapSize(void* pDib) {
        var b = (uint)(*(int*)pDib);
        switch (b) {
            case 12:
            case 40:
            case 108:
                break;
            default:
                return 0U;
        }

        if (b == 0) {
            return 0U;
        }

        var a = b;
        if (b == 12) {
            ushort c = (ushort)(*(ushort*)((nint)pDib + 10));
            if (c <= 8) {
                // For the 12 case, a holds 3 bytes per table entry plus the 12-byte header: (2^c +
                // 4) * 3 = 3*2^c + 12. Example: c=8 gives 780. Bit counts above 8 keep a at 12,
                // which is header only.
                a = ((1U << c) + 4) * 3U;
            }

            // The row stride is width*bits+31 shifted to bytes, with the low two bits masked off,
            // so each row is a multiple of 4 bytes. Example: width 10 at 24 bits gives 271>>3=33,
            // and the mask makes it 32. Stride times height is then added.
            a = (((uint)(*(ushort*)((nint)pDib + 4)) * c + 31 >> 3 & 536870908U) * *(ushort*)((nint)pDib + 6)) + a;

        }
        else {
            uint d, e;
            ushort f;
            uint g = (uint)(*(int*)((nint)pDib + 32));
            // A nonzero used-color count sizes the table at 4 bytes per entry. Otherwise bit
            // counts of 8 or less imply 2^bits entries, and larger bit counts imply no table.
            if (g != 0) {
                a = (g * 4U) + b;
            }
            else {
                f = (ushort)(*(ushort*)((nint)pDib + 14));
                if (f <= 8U) {
                    a = ((1U << f) * 4U) + b;
                }
            }

            e = (uint)(*(int*)((nint)pDib + 20));
            // A nonzero image-size field is trusted as the pixel byte count. Only when it is zero
            // is the size computed, and then only for compression 0 or 3.
            if (e != 0) {
                a = e + a;

            }
            else {
                d = (uint)(*(int*)((nint)pDib + 16));
                switch (d) {
                    case 0:
                    case 3:
                        break;
                    default:
                        return 0U;
                }

                // The height is made absolute, so top-down bitmaps with negative heights give the
                // same size as bottom-up ones.
                a = ((uint)(Math.Abs(*(int*)((nint)pDib + 8))) * (uint)(*(ushort*)((nint)pDib + 14) * *(int*)((nint)pDib + 4)+ 31 >>> 3 & 536870908)) + a;

            }

            // Header size 40 with compression 3 carries 12 more bytes after the header, and they
            // are added here; FixBitmapHeight subtracts the same 12.
            if (b == 40 && *(int*)((nint)pDib + 16) == 3U) {
                a = a + 12U;
            }
        }

        return a;
    }
    /// <summary>
    /// Returns the offset of the pixel data from the start of the header, which is the header plus
    /// the color table. It uses the same rules as GetBitmapSize without adding pixel bytes, and
    /// returns 0 for an unknown header size.
    /// </summary>
    internal static unsafe uint GetBitmapOffsetBits(void* pDib) {
        var a = (uint)(*(int*)pDib);
        switch (a) {
            case 12:
            case 40:
            case 108:
                break;
            default:
                return 0U;
        }

        if (a == 0) {
            return 0U;
        }

        var b = a;
        if (a == 12) {
            ushort c = (ushort)(*(ushort*)((nint)pDib + 10));
            if (c <= 8) {
                b = ((1U << c) + 4) * 3U;
            }

        }
        else {
            uint d;
            ushort e;
            uint f = (uint)(*(int*)((nint)pDib + 32));
            if (f != 0) {
                b = (f * 4U) + a;
            }
            else {
                e = (ushort)(*(ushort*)((nint)pDib + 14));
                if (e <= 8U) {
                    b = ((1U << e) * 4U) + a;
                }
            }

            if (a == 40U && *(int*)((nint)pDib + 16) == 3) {
                b = b + 12U;
            }

        }

        return b;
    }
    /// <summary>
    /// Fills a zero height from the total buffer size nSize when the header leaves it unset. A
    /// height that is already nonzero is left untouched. Returns 0 for an unknown header or a zero
    /// row stride (for example a zero width) and 1 otherwise. bTopDown makes the stored height
    /// negative.
    /// </summary>
    internal static unsafe int FixBitmapHeight(void* pDib, uint nSize, int bTopDown) {
        var b = (uint)(*(int*)pDib);
        switch (b) {
            case 12:
            case 40:
            case 108:
                break;
            default:
                return 0;
        }

        if (b == 0) {
            return 0;
        }

        if (b == 12) {
            if (*(ushort*)((nint)pDib + 6) == 0) {
                uint e;
                ushort f;
                e = nSize - 12U;
                f = (ushort)(*(ushort*)((nint)pDib + 10));
                if (f <= 8) {
                    // (uint.MaxValue << f) * 3 wraps around to -3*2^f, so this subtracts the color
                    // table from e. Example: nSize 1000 with f=8 gives e = 988 - 768 = 220.
                    e = (uint.MaxValue << f) * 3U + e;
                }

                var i = (uint)(*(ushort*)((nint)pDib + 4)) * f + 31 >> 3 & 536870908;
                if (i == 0) {
                    return 0;
                }

                *(short*)((nint)pDib + 6) = (short)(e / i);
            }

        }
        else {
            uint j, k, l;
            ushort m;
            int n, o;
            if (*(int*)((nint)pDib + 8) == 0) {
                l = (uint)(*(int*)((nint)pDib + 20));
                if (l != 0) {
                    j = l;

                }
                else {
                    // When the image-size field is zero, the pixel bytes are derived as nSize
                    // minus header, table and the optional 12 extra bytes. The result is written
                    // back to +20, so later GetBitmapSize calls use it.
                    j = nSize - b;
                    k = (uint)(*(int*)((nint)pDib + 32));
                    if (k != 0) {
                        j = j - (k * 4U);
                    }
                    else {
                        m = (ushort)(*(ushort*)((nint)pDib + 14));
                        if (m <= 8U) {
                            j = j - ((1U << m) * 4U);
                        }
                    }

                    if (b == 40U && *(int*)((nint)pDib + 16) == 3U) {
                        j = j - 12U;

                    }
                    *(int*)((nint)pDib + 20) = (int)j;
                }

                var p = (uint)(*(ushort*)((nint)pDib + 14)* *(int*)((nint)pDib + 4)+ 31 >>> 3 & 536870908);
                if (p == 0) {
                    return 0;
                }

                // The division truncates, so trailing bytes that are less than a full row are
                // ignored. Example: 220 pixel bytes at stride 32 give height 6.
                o = (int)(j / p);
                if (bTopDown != 0) {
                    n = -o;

                }
                else {
                    n = o;

                }
                *(int*)((nint)pDib + 8) = n;
            }
        }

        return 1;
    }
    /// <summary>
    /// Fills the 14-byte file header that precedes a packed bitmap: the signature word, the total
    /// size as bitmap size + 14, two zero reserved words and the pixel offset as header offset +
    /// 14. Returns 0 without writing anything when either size comes back 0.
    /// </summary>
    internal static unsafe int FillBitmapFileHeader(void* pDib, tagBITMAPFILEHEADER* pbmfh) {
        var b = GetBitmapSize(pDib);
        if (b == 0) {
            return 0;
        }

        var a = GetBitmapOffsetBits(pDib);
        if (a == 0) {
            return 0;
        }

        *(short*)pbmfh = 19778;
        *(int*)((nint)pbmfh + 2) = (int)b + 14;
        *(short*)((nint)pbmfh + 6) = 0;
        *(short*)((nint)pbmfh + 8) = 0;
        *(int*)((nint)pbmfh + 10) = (int)a + 14;
        return 1;
    }
    /// <summary>
    /// Returns a pointer to the raw value of the property whose type code is at +8 and data pointer
    /// at +12, and stores its byte length in pcb when pcb is not null. Fixed-size types give
    /// lengths of 0, 2, 4, 8 or 16 and point at the data itself. Codes not listed, and the codes
    /// grouped with default, return null and leave pcb unchanged.
    /// </summary>
    internal static unsafe void* GetPropertyValuePointer(CProperty* a, uint* pcb) {
        uint b = 0U;
        byte* c = (byte*)(*(int*)((nint)a + 12));
        switch (*(int*)((nint)a + 8)) {
            case 0:
            case 12:
                b = 0U;
                break;
            case 1:
            case 9:
            case 10:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
            case 19:
            case 21:
            case 22:
            case 23:
            case 24:
            case 25:
            case 26:
            case 27:
            case 28:
            case 29:
            case 32:
            case 33:
            case 34:
            case 35:
            case 36:
            case 37:
            case 38:
            case 39:
            case 40:
            case 41:
            case 42:
            case 43:
            case 44:
            case 45:
            case 46:
            case 47:
            case 48:
            case 49:
            case 50:
            case 51:
            case 52:
            case 53:
            case 54:
            case 55:
            case 56:
            case 57:
            case 58:
            case 59:
            case 60:
            case 61:
            case 62:
            case 63:
            default:
                return null;
            case 2:
            case 11:
                b = 2U;
                break;
            case 3:
            case 4:
                b = 4U;
                break;
            case 5:
            case 6:
            case 7:
            case 20:
            case 64:
                b = 8U;
                break;
            case 8:
            case 31:
            case 66:
            case 67:
            case 68:
            case 69:
            case 73:
            case 74:
                // For these codes the data starts with a 32-bit count, and the length is that
                // count doubled (2 bytes per unit). The pointer moves past the count. Example: a
                // count of 5 gives 10 bytes.
                b = (uint)(*(int*)c << 1);
                c += 4;
                break;
            case 72:
                b = 16U;
                break;
            case 30:
            case 71:
                // Here the 32-bit prefix is itself the byte length and is not doubled.
                b = (uint)(*(int*)c);
                c += 4;
                break;
            case 65:
            case 70:
            case 75:
                // In these cases the length is read and the pointer is moved past it.
                b = (uint)(*(int*)c);
                c += 4;
                break;
        }

        if (pcb != null) {
            *(int*)pcb = (int)b;
        }

        return c;
    }
    /// <summary>
    /// Converts a null-terminated multibyte string (length -1) with code page 3, into at most count
    /// wide characters. When wcstr is null, the call only returns the needed length. A zero count
    /// with a buffer returns 0 before converting.
    /// </summary>
    internal static unsafe int ConvertMultiByteToWide(char* wcstr, sbyte* mbstr, uint count) {
        if (count == 0 && wcstr != null)
            return 0;

        var a = MultiByteToWideChar(3, 0, mbstr, -1, wcstr, (int)count);
        // A result larger than the buffer would overrun it, so it throws the fixed HRESULT
        // instead.
        if (wcstr != null && a > (int)count) {
            ThrowHResult(-2147467259);
        }

        // Terminates the output at index a-1. Example: a=5 writes a zero at wcstr[4], which keeps
        // the string ended even when the converter filled the whole buffer.
        if (a > 0 && wcstr != null)
            *(short*)(a * 2 + (nint)wcstr - 2) = 0;

        return a;
    }
    /// <summary>
    /// Runs the TWAIN steps in order: open the manager, open the source, set the transfer
    /// mechanism, then enable the source with Show. A failed source open closes the manager and
    /// returns 0. A nonzero result from TWXferMech returns 0 and leaves both open. A source that is
    /// already enabled returns 1.
    /// </summary>
    internal static unsafe int TWAcquire(HWND__* hWnd, int Show) {
        const short b = 1;
        if (TWOpenDSM() != 0) {
            if (TWOpenDS() != 0) {
                if (TWXferMech(hWnd) == 0) {
                    short c;
                    if (TWIsDSEnabled() == 0) {
                        c = (short)TWEnableDS((ushort)Show);
                        // When enabling fails, the chain closes the manager only if disabling and
                        // then closing the source both succeed, because && stops at the first
                        // zero. The failure code c is returned either way.
                        if (c == 0 && TWDisableDS() != 0 && TWCloseDS() != 0) {
                            TWCloseDSM(0);
                        }

                        return c;
                    }

                    return b;
                }

                return 0;
            }

            TWCloseDSM(0);
            return 0;
        }

        return 0;
    }
    /// <summary>
    /// Chooses one of three transfer routines from the static prv: 2, 1, or any other value.
    /// </summary>
    internal static unsafe void TWTransferImage(HWND__* hWnd) {
        if (prv == 2) {
            aiwh(hWnd);
        }
        else if (prv == 1) {
            aiwg(hWnd);
        }
        else {
            aiwf(hWnd);
        }
    }
    /// <summary>
    /// These three report the static open and enabled flags of the manager and source that the
    /// TWAIN steps rely on.
    /// </summary>
    internal static int TWIsDSMOpen() => psf;
    internal static int TWIsDSOpen() => psb;
    internal static int TWIsDSEnabled() => psa;
    /// <summary>
    /// Linear search from startPos for an element that amgr reports equal (0) to name. Returns its
    /// index, or -1 when startPos is at or past the count (+8) or nothing matches. The element
    /// array pointer is at +4. The count is read again after each comparison. A negative startPos
    /// below the count reaches AfxThrowInvalidArgException.
    /// </summary>
    internal static unsafe int Find(CStringArray* array, char* name, int startPos) {
        var a = startPos;
        var b = *(int*)((nint)array + 8);
        if (startPos < b) {
            while (true) {
                if (a >= 0 && a < b) {
                    if (amgr(a * 4 + *(int*)((nint)array + 4), name) == 0)
                        return a;
                    a = a + 1;
                    b = *(int*)((nint)array + 8);
                    if (a < b)
                        continue;
                    break;

                }

                AfxThrowInvalidArgException();
                break;
            }
        }

        return -1;
    }
    /// <summary>
    /// Returns 1 when each element compares at or above its predecessor through amgr, and 0 at the
    /// first pair where amgr is negative. Arrays of 0 or 1 elements return 1 without comparing.
    /// Each index is bounds-checked against the count re-read at +8, and an index out of range
    /// throws.
    /// </summary>
    internal static unsafe int IsSorted(CStringArray* array) {
        int a, b, c, d, e;
        int f = *(int*)((nint)array + 8);
        a = 1;
        if (1 < f) {
            while (true) {
                e = a - 1;
                if (e < 0) {
                    AfxThrowInvalidArgException();
                    break;
                }

                d = *(int*)((nint)array + 8);
                if (e >= d) {
                    AfxThrowInvalidArgException();
                    break;
                }

                c = *(int*)((nint)array+ 4);
                b = a * 4;
                var g = c + b - 4;
                if (a < 0 || a >= d) {
                    AfxThrowInvalidArgException();
                    break;
                }

                if (amgr(b + c,amfg((ATL.AtlStringView*)g)) < 0) {
                    return 0;
                }

                a = a + 1;
                if (a < f) {
                    continue;
                }

                break;
            }
        }

        return 1;
    }
    /// <summary>
    /// Allocates 32 bytes and constructs with aiwn(a, 0), using the same freeing guard as
    /// CreateSnapGrid.
    /// </summary>
    internal static unsafe CObject* CreateLongArray() {
        var a = (CArrayLong*)@new(32U);
        var b = false;
        CArrayLong* c;
        try {
            if (a != null) {
                c = aiwn(a, 0);
                b = true;
                return (CObject*)c;
            }

            c = null;
            b = true;
        } finally {
            if (b == false) {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)a);
            }
        }

        return (CObject*)c;
    }
    internal static unsafe CRuntimeClass* GetLongArrayClass() {
        return amls();
    }
    /// <summary>
    /// Three-way comparison of two ints for sort routines: -1, 0 or 1. Example: 3 against 5 gives
    /// -1, and 5 against 3 gives 1. Comparing instead of subtracting means e - d cannot overflow.
    /// </summary>
    internal static unsafe int KArrayCmpLong(void* a, void* b) {
        int c, d;
        int e = *(int*)a;
        d = *(int*)b;
        if (e == d) {
            c = 0;
        }
        else {
            var f = -1;
            if (e >= d) {
                f = -f;
            }

            c = f;
        }

        return (int)(c);
    }
    /// <summary>
    /// Scans nSize 32-bit slots for the exact key value and returns the first index, or -1 when
    /// there is no match or nSize is 0 or less.
    /// </summary>
    internal static unsafe int Find(void** pData, int nSize, void* key) {
        var a = 0;
        if (0 < nSize) {
            while (true) {
                if (*(int*)(a * 4 + (nint)pData) == (nint)key) {
                    return a;
                }

                a = a + 1;
                if (a >= nSize) {
                    break;
                }

                continue;
            }
        }

        return -1;
    }
    /// <summary>
    /// Allocates 32 bytes and constructs with aiwu(a, 0), using the same freeing guard as
    /// CreateSnapGrid.
    /// </summary>
    internal static unsafe CObject* CreateShortArray() {
        var a = (CArrayShort*)@new(32U);
        var b = false;
        CArrayShort* c;
        try {
            if (a != null) {
                c = aiwu(a, 0);
                b = true;
                return (CObject*)c;
            }

            c = null;
            b = true;
        } finally {
            if (b == false) {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), (void*)a);
            }
        }

        return (CObject*)c;
    }
    internal static unsafe CRuntimeClass* GetShortArrayClass() {
        return amls();
    }
    internal static unsafe CRuntimeClass* GetAltRuntimeClass() {
        return amls();
    }
    /// <summary>
    /// The base transform reports fixed identity values (scale 1, skew 0, translation 0), and
    /// AssignLtBase below returns its target without copying anything.
    /// </summary>
    internal static unsafe float GetBaseScaleX(CLtBase* a) => 1F;
    internal static unsafe float GetBaseSkewY(CLtBase* a) => 0F;
    internal static unsafe double GetBaseTranslateX(CLtBase* a) => 0;
    internal static unsafe float GetBaseSkewX(CLtBase* a) => 0F;
    internal static unsafe float GetBaseScaleY(CLtBase* a) => 1F;
    internal static unsafe double GetBaseTranslateY(CLtBase* a) => 0;
    internal static unsafe int IsBaseIdentity(CLtBase* a) => 1;
    internal static unsafe CLtBase* AssignLtBase(CLtBase* a, CLtBase* objectSrc) {
        return a;
    }
    internal static unsafe CRuntimeClass* GetLtGeneralClass() {
        return aiwx();
    }
    /// <summary>
    /// Sets the general transform's layout in argument order: float scaleX at +4, float skewY at
    /// +8, double translateX at +16, float skewX at +24, float scaleY at +28 and double translateY
    /// at +32.
    /// </summary>
    internal static unsafe void SetLtGeneralValues(CLtGeneral* a, float b, float c, double d, float e, float f, double g) {
        *(float*)((nint)a + 4) = b;
        *(float*)((nint)a + 8) = c;
        *(double*)((nint)a + 16) = d;
        *(float*)((nint)a + 24) = e;
        *(float*)((nint)a + 28) = f;
        *(double*)((nint)a + 32) = g;
    }
    /// <summary>
    /// Builds a scale-and-translate transform with no skew that maps src onto dest. A zero-width or
    /// zero-height src uses scale 1 on that axis, which avoids dividing by zero. Example: src
    /// (0,0,100,50) and dest (10,20,210,120) give scale 2 on both axes and translation (10,20). The
    /// src x 100 then maps to 10 + 100*2 = 210.
    /// </summary>
    internal static unsafe void SetLtGeneralFromRects(CLtGeneral* a, CRect* dest, CRect* src) {
        *(float*)((nint)a + 24) = 0;
        *(float*)((nint)a + 8) = 0;
        float b, c;
        int d;
        float e, f;
        var g = *(int*)((nint)src + 8) - *(int*)src;
        if (g != 0) {
            f = (float)((double)(float)((*(int*)((nint)dest + 8)) - (*(int*)dest)) / (double)(float)(g));
        }
        else {
            f = 1;
        }

        e = f;
        *(float*)((nint)a + 4) = e;
        d = *(int*)((nint)src + 12) - *(int*)((nint)src + 4);
        if (d != 0) {
            c = (float)((double)((float)((*(int*)((nint)dest + 12)) - (*(int*)((nint)dest + 4)))) / (double)(float)(d));
        }
        else {
            c = 1;
        }

        b = c;
        *(float*)((nint)a + 28) = b;
        *(double*)((nint)a + 16) = ((float)(*(int*)dest)) - ((double)(float)(*(int*)src) * (double)e);
        *(double*)((nint)a + 32) = (float)(*(int*)((nint)dest + 4)) - ((double)(float)(*(int*)((nint)src + 4)) * (double)b);
    }
    /// <summary>
    /// Restores identity (scales 1, skews and translations 0), which is the exact state that
    /// IsLtGeneralIdentity tests for.
    /// </summary>
    internal static unsafe void ResetLtGeneral(CLtGeneral* a) {
        *(float*)((nint)a + 28) = 1;
        *(float*)((nint)a + 4) = 1;
        *(float*)((nint)a + 24) = 0;
        *(float*)((nint)a + 8) = 0;
        *(double*)((nint)a + 32) = 0;
        *(double*)((nint)a + 16) = 0;
    }
    internal static unsafe void SetLtGeneralScaleX(CLtGeneral* a, float b) => *(float*)((nint)a + 4) = b;
    internal static unsafe void SetLtGeneralTranslateX(CLtGeneral* a, double b) => *(double*)((nint)a + 16) = b;
    internal static unsafe void SetLtGeneralScaleY(CLtGeneral* a, float b) => *(float*)((nint)a + 28) = b;
    internal static unsafe void SetLtGeneralTranslateY(CLtGeneral* a, double b) => *(double*)((nint)a + 32) = b;
    internal static unsafe float GetLtGeneralScaleX(CLtGeneral* a) => *(float*)((nint)a + 4);
    internal static unsafe float GetLtGeneralSkewY(CLtGeneral* a) => *(float*)((nint)a + 8);
    internal static unsafe double GetLtGeneralTranslateX(CLtGeneral* a) => *(double*)((nint)a + 16);
    internal static unsafe float GetLtGeneralSkewX(CLtGeneral* a) => *(float*)((nint)a + 24);
    internal static unsafe float GetLtGeneralScaleY(CLtGeneral* a) => *(float*)((nint)a + 28);
    internal static unsafe double GetLtGeneralTranslateY(CLtGeneral* a) => *(double*)((nint)a + 32);
    internal static unsafe int IsLtGeneralIdentity(CLtGeneral* a) {
        int b;
        // Uses exact equality, so a value that is only nearly identity after float arithmetic
        // reports 0.
        if (*(float*)((nint)a + 4) == 1 && *(float*)((nint)a + 28) == 1 && *(float*)((nint)a + 8) == 0 && *(double*)((nint)a + 16) == 0 && *(float*)((nint)a + 24) == 0 && *(double*)((nint)a + 32) == 0) {
            b = 1;
        }
        else {
            b = 0;
        }

        return (int)(b);
    }
    internal static unsafe int IsLtGeneralInvertible(CLtGeneral* a) {
        int b;
        // The determinant scaleY*scaleX - skewX*skewY is computed in double and rounded to float
        // before the zero test. A tiny nonzero result that rounds to 0 counts as not invertible.
        if ((float)((*(float*)((nint)a + 28)* (double)(*(float*)((nint)a + 4)))- (*(float*)((nint)a + 24)* (double)(*(float*)((nint)a + 8))))!= 0f) {
            b = 1;

        }
        else {
            b = 0;
        }

        return (int)(b);
    }
    internal static unsafe int HasLtGeneralSkew(CLtGeneral* a) {
        const int a1 = 1;
        const int a2 = 0;
        int b;
        float c;
        var d = *(float*)((nint)a + 8);
        // A skew counts only when its absolute value reaches about 1e-7. Smaller values on both
        // skew terms report no skew, which is looser than the exact test in IsLtGeneralIdentity.
        if (!((float)(Math.Abs((double)d)) >= 1.0000000116860974E-07)) {
            c = *(float*)((nint)a + 24);
            if (!((float)(Math.Abs((double)c)) >= 1.0000000116860974E-07)) {
                b = a2;
                return b;
            }
        }

        b = a1;
        return (int)(b);
    }
    /// <summary>
    /// Adds the translation's doubles at +8 and +16 to this transform's offsets, leaving scale and
    /// skew unchanged. Returns this transform so calls can be chained.
    /// </summary>
    internal static unsafe CLtGeneral* OffsetLtGeneral(CLtGeneral* a, CLtTranslate* b) {
        *(double*)((nint)a + 16) = *(double*)((nint)b + 8) + *(double*)((nint)a + 16);
        *(double*)((nint)a + 32) = *(double*)((nint)b + 16) + *(double*)((nint)a + 32);
        return a;
    }
    internal static unsafe CRuntimeClass* GetLtScaleClass() {
        return aiwx();
    }
    internal static unsafe void ResetLtScale(CLtScale* a) {
        *(float*)((nint)a + 8) = 1;
        *(float*)((nint)a + 4) = 1;
    }
    internal static unsafe float GetLtScaleX(CLtScale* a) => *(float*)((nint)a + 4);
    internal static unsafe float GetLtScaleY(CLtScale* a) => *(float*)((nint)a + 8);
    internal static unsafe int IsLtScaleIdentity(CLtScale* a) {
        int b;
        if (*(float*)((nint)a + 4) == 1 && *(float*)((nint)a + 8) == 1) {
            b = 1;
        }
        else {
            b = 0;
        }

        return (int)(b);
    }
    internal static unsafe int HasLtScaleRotation(CLtScale* a) {
        return 0;
    }
    internal static unsafe int IsLtScaleInvertible(CLtScale* a) {
        int b;
        // Invertible only when both scale factors are nonzero. There is no rotation to take into
        // account, matching HasLtScaleRotation returning 0.
        if (*(float*)((nint)a + 4) != 0 && *(float*)((nint)a + 8) != 0) {
            b = 1;
        }
        else {
            b = 0;
        }

        return (int)(b);
    }
    internal static unsafe CRuntimeClass* GetLtRotateClass() {
        return aiwx();
    }
    internal static unsafe void ResetLtRotate(CLtRotate* a) => *(short*)((nint)a + 4) = 0;
    /// <summary>
    /// The angle is the ushort at +4 with a full turn of 36000. The cosine is taken as the sine of
    /// the angle plus 9000. Values at or above 27000 subtract 27000 instead, which is the same
    /// addition wrapped past 36000. Example: 30000 becomes 3000. Dividing by 32767 turns
    /// SinDeg100s's integer result into a float.
    /// </summary>
    internal static unsafe float GetLtRotateCos(CLtRotate* a) {
        ushort b = (ushort)(*(ushort*)((nint)a + 4));
        int c;
        if (b >= 27000U) {
            c = b - 27000;

        }
        else {
            c = b + 9000;
        }

        double d = (float)SinDeg100s((ushort)c);
        return (float)((float)(d / 32767));
    }
    internal static unsafe float GetLtRotateSin(CLtRotate* a) {
        ushort b = (ushort)(*(ushort*)((nint)a + 4));
        double c = (float)SinDeg100s(b);
        return (float)((float)(c / 32767));
    }
    /// <summary>
    /// Same as GetLtRotateSin but divides by -32767, so the sign is flipped.
    /// </summary>
    internal static unsafe float GetLtRotateNegSin(CLtRotate* a) {
        ushort b = (ushort)(*(ushort*)((nint)a + 4));

        double c = (float)SinDeg100s(b);
        return (float)((float)(c / -32767));
    }
    /// <summary>
    /// Same computation as GetLtRotateCos; GetLtRotateSinB and GetLtRotateCosC below also repeat
    /// their counterparts.
    /// </summary>
    internal static unsafe float GetLtRotateCosB(CLtRotate* a) {
        ushort b = (ushort)(*(ushort*)((nint)a + 4));
        int c;
        if (b >= 27000U) {
            c = b - 27000;

        }
        else {
            c = b + 9000;
        }

        double d = (float)SinDeg100s((ushort)c);
        return (float)((float)(d / 32767));
    }
    internal static unsafe float GetLtRotateSinB(CLtRotate* a) {
        ushort b = (ushort)(*(ushort*)((nint)a + 4));
        double c = (float)SinDeg100s(b);
        return (float)((float)(c / 32767));
    }
    internal static unsafe float GetLtRotateCosC(CLtRotate* a) {
        ushort b = (ushort)(*(ushort*)((nint)a + 4));
        int c;
        if (b >= 27000U) {
            c = b - 27000;

        }
        else {
            c = b + 9000;
        }

        double d = (float)SinDeg100s((ushort)c);
        return (float)((float)(d / 32767));
    }
    internal static unsafe int IsLtRotateIdentity(CLtRotate* a) {
        ushort b = (ushort)(*(ushort*)((nint)a + 4));
        int c;
        if (b == 0) {
            c = 1;

        }
        else {
            c = 0;
        }

        return c;
    }
    /// <summary>
    /// The self-assignment guard skips the copy when a and src are the same object. Otherwise the
    /// list at +4 is copied first and the arrow-head data at +36 second. Returns a so assignments
    /// can be chained.
    /// </summary>
    internal static unsafe CPolyPolygon* AssignPolyPolygon(CPolyPolygon* a, CPolyPolygon* src) {
        if ((nint)a != (nint)src) {
            AssignArrayFrom((ListHolder*)((nint)a + 4), (ListHolder*)((nint)src + 4));
            accc((ArrowHead*)((nint)a + 36), (ArrowHead*)((nint)src + 36));
        }

        return a;
    }
}
