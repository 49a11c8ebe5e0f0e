/*
 * Helpers over native memory that is read and written as raw 4-byte words. Each transform factory
 * allocates a fixed-size block with @new and passes it to a construction routine; if that routine
 * throws, the unwind helper frees the block. Each Normalize/Scale pair converts point coordinates
 * held in the transform between absolute values and a 0..1000 range relative to a CRect, read as
 * left, top, right, bottom words. The vector helpers treat a container as three words (first,
 * last, end of storage), move data with memmove and release storage with free. A colour mapper
 * interpolates inside an 86×86×86 table of 4-byte entries.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1 {
    /// <summary>
    /// Releases storage through the C runtime's free, which does nothing for a null pointer. The
    /// vector helpers below use it to drop their buffers.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void @delete(void* ptr);

    /// <summary>
    /// Count is in bytes, and overlapping ranges are allowed. The copy helpers rely on this when
    /// source and destination share one buffer, for example when AssignIntVector copies within a
    /// single allocation.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* dest, void* src, uint count);

    /// <summary>
    /// The body is empty, so the calls made before each free have no effect on the container.
    /// </summary>
    internal static unsafe void OrphanAll(std._Container_base0* container) { }

    /// <summary>
    /// Maps two points in words 6..9 from the 0..1000 range into rect coordinates: value*width/1000
    /// + left, and the same with height and top. Example: left 100, right 300, x 500 gives
    /// 200*500/1000+100 = 200.
    /// </summary>
    internal static unsafe void ScaleRadialToRect(WinDETransRadial* a, CRect* r) {
        *((int*)a + 6) = (*((int*)r + 2) - *(int*)r) * *((int*)a + 6) / 1000 + *(int*)r;
        *((int*)a + 7) = (*((int*)r + 3) - *((int*)r + 1)) * *((int*)a + 7) / 1000 + *((int*)r + 1);
        *((int*)a + 8) = (*((int*)r + 2) - *(int*)r) * *((int*)a + 8) / 1000 + *(int*)r;
        *((int*)a + 9) = (*((int*)r + 3) - *((int*)r + 1)) * *((int*)a + 9) / 1000 + *((int*)r + 1);
    }

    internal static unsafe CObject* CreateRadialTransform() {
        WinDETransEllipse* node = (WinDETransEllipse*)@new(48u);
        // Stays false only if alrx throws. The finally block then hands the block to
        // ___CxxCallUnwindDelDtor with FreeMemoryBlock so the allocation is released, and the
        // exception keeps propagating.
        bool constructed = false;
        WinDETransEllipse* result;
        try {
            result = node != null ? alrx(node) : null;
            constructed = true;
        } finally {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, (void*)node);
        }
        return (CObject*)result;
    }

    /// <summary>
    /// Inverse of the Scale form for three points (words 6..11): (value-left)*1000/width. Example:
    /// left 100, right 300, x 200 gives 100*1000/200 = 500. Integer truncation means a round trip
    /// can lose a unit. A zero-width or zero-height rect throws DivideByZeroException.
    /// </summary>
    internal static unsafe void NormalizeEllipseToRect(WinDETransEllipse* a, CRect* r) {
        *((int*)a + 6) = ((*((int*)a + 6) - *(int*)r) * 1000) / (*((int*)r + 2) - *(int*)r);
        *((int*)a + 7) = ((*((int*)a + 7) - *((int*)r + 1)) * 1000) / (*((int*)r + 3) - *((int*)r + 1));
        *((int*)a + 8) = ((*((int*)a + 8) - *(int*)r) * 1000) / (*((int*)r + 2) - *(int*)r);
        *((int*)a + 9) = ((*((int*)a + 9) - *((int*)r + 1)) * 1000) / (*((int*)r + 3) - *((int*)r + 1));
        *((int*)a + 10) = ((*((int*)a + 10) - *(int*)r) * 1000) / (*((int*)r + 2) - *(int*)r);
        *((int*)a + 11) = ((*((int*)a + 11) - *((int*)r + 1)) * 1000) / (*((int*)r + 3) - *((int*)r + 1));
    }

    /// <summary>
    /// Scales the three points in words 6..11 from 0..1000 back into the rect; it undoes
    /// NormalizeEllipseToRect apart from truncation.
    /// </summary>
    internal static unsafe void ScaleEllipseFromRect(WinDETransEllipse* a, CRect* r) {
        *((int*)a + 6) = (*((int*)r + 2) - *(int*)r) * *((int*)a + 6) / 1000 + *(int*)r;
        *((int*)a + 7) = (*((int*)r + 3) - *((int*)r + 1)) * *((int*)a + 7) / 1000 + *((int*)r + 1);
        *((int*)a + 8) = (*((int*)r + 2) - *(int*)r) * *((int*)a + 8) / 1000 + *(int*)r;
        *((int*)a + 9) = (*((int*)r + 3) - *((int*)r + 1)) * *((int*)a + 9) / 1000 + *((int*)r + 1);
        *((int*)a + 10) = (*((int*)r + 2) - *(int*)r) * *((int*)a + 10) / 1000 + *(int*)r;
        *((int*)a + 11) = (*((int*)r + 3) - *((int*)r + 1)) * *((int*)a + 11) / 1000 + *((int*)r + 1);
    }

    /// <summary>
    /// Same allocate-construct-unwind pattern with a 40-byte block and alsn.
    /// </summary>
    internal static unsafe CObject* CreateConicalTransform() {
        WinDETransConical* node = (WinDETransConical*)@new(40u);
        bool constructed = false;
        WinDETransConical* result;
        try {
            result = node != null ? alsn(node) : null;
            constructed = true;
        } finally {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, (void*)node);
        }
        return (CObject*)result;
    }

    /// <summary>
    /// Normalizes only two points (words 6..9). Both width and height must be non-zero.
    /// </summary>
    internal static unsafe void NormalizeConicalToRect(WinDETransConical* a, CRect* r) {
        *((int*)a + 6) = ((*((int*)a + 6) - *(int*)r) * 1000) / (*((int*)r + 2) - *(int*)r);
        *((int*)a + 7) = ((*((int*)a + 7) - *((int*)r + 1)) * 1000) / (*((int*)r + 3) - *((int*)r + 1));
        *((int*)a + 8) = ((*((int*)a + 8) - *(int*)r) * 1000) / (*((int*)r + 2) - *(int*)r);
        *((int*)a + 9) = ((*((int*)a + 9) - *((int*)r + 1)) * 1000) / (*((int*)r + 3) - *((int*)r + 1));
    }

    /// <summary>
    /// Maps the two points in words 6..9 from 0..1000 back to rect coordinates.
    /// </summary>
    internal static unsafe void ScaleConicalFromRect(WinDETransConical* a, CRect* r) {
        *((int*)a + 6) = (*((int*)r + 2) - *(int*)r) * *((int*)a + 6) / 1000 + *(int*)r;
        *((int*)a + 7) = (*((int*)r + 3) - *((int*)r + 1)) * *((int*)a + 7) / 1000 + *((int*)r + 1);
        *((int*)a + 8) = (*((int*)r + 2) - *(int*)r) * *((int*)a + 8) / 1000 + *(int*)r;
        *((int*)a + 9) = (*((int*)r + 3) - *((int*)r + 1)) * *((int*)a + 9) / 1000 + *((int*)r + 1);
    }

    /// <summary>
    /// Same pattern with a 60-byte block and altd. The invert flag (byte 48) and the field at byte
    /// 52 used below lie inside this block.
    /// </summary>
    internal static unsafe CObject* CreateBitmapTransform() {
        WinDETransBitmap* node = (WinDETransBitmap*)@new(60u);
        bool constructed = false;
        WinDETransBitmap* result;
        try {
            result = node != null ? altd(node) : null;
            constructed = true;
        } finally {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, (void*)node);
        }
        return (CObject*)result;
    }

    /// <summary>
    /// Three-point normalization over words 6..11, with the same divide-by-width/height rule as the
    /// ellipse form.
    /// </summary>
    internal static unsafe void NormalizeBitmapToRect(WinDETransBitmap* a, CRect* r) {
        *((int*)a + 6) = ((*((int*)a + 6) - *(int*)r) * 1000) / (*((int*)r + 2) - *(int*)r);
        *((int*)a + 7) = ((*((int*)a + 7) - *((int*)r + 1)) * 1000) / (*((int*)r + 3) - *((int*)r + 1));
        *((int*)a + 8) = ((*((int*)a + 8) - *(int*)r) * 1000) / (*((int*)r + 2) - *(int*)r);
        *((int*)a + 9) = ((*((int*)a + 9) - *((int*)r + 1)) * 1000) / (*((int*)r + 3) - *((int*)r + 1));
        *((int*)a + 10) = ((*((int*)a + 10) - *(int*)r) * 1000) / (*((int*)r + 2) - *(int*)r);
        *((int*)a + 11) = ((*((int*)a + 11) - *((int*)r + 1)) * 1000) / (*((int*)r + 3) - *((int*)r + 1));
    }

    /// <summary>
    /// Three-point scaling back into the rect over words 6..11.
    /// </summary>
    internal static unsafe void ScaleBitmapFromRect(WinDETransBitmap* a, CRect* r) {
        *((int*)a + 6) = (*((int*)r + 2) - *(int*)r) * *((int*)a + 6) / 1000 + *(int*)r;
        *((int*)a + 7) = (*((int*)r + 3) - *((int*)r + 1)) * *((int*)a + 7) / 1000 + *((int*)r + 1);
        *((int*)a + 8) = (*((int*)r + 2) - *(int*)r) * *((int*)a + 8) / 1000 + *(int*)r;
        *((int*)a + 9) = (*((int*)r + 3) - *((int*)r + 1)) * *((int*)a + 9) / 1000 + *((int*)r + 1);
        *((int*)a + 10) = (*((int*)r + 2) - *(int*)r) * *((int*)a + 10) / 1000 + *(int*)r;
        *((int*)a + 11) = (*((int*)r + 3) - *((int*)r + 1)) * *((int*)a + 11) / 1000 + *((int*)r + 1);
    }

    /// <summary>
    /// Stores the invert value unchanged in word 12 (byte 48). No range check is made.
    /// </summary>
    internal static unsafe void SetBitmapInvert(WinDETransBitmap* a, int invert) => *((int*)a + 12) = invert;

    /// <summary>
    /// Passes the address of the field at byte 52 to tvu and returns tvu's result as is.
    /// </summary>
    internal static unsafe LockedBitmap* GetBitmapPixels(WinDETransBitmap* a) => tvu((CRefBitmap*)((nint)a + 52));

    /// <summary>
    /// Same pattern with a 64-byte block and altv.
    /// </summary>
    internal static unsafe CObject* CreateFractalTransform() {
        WinDETransFractal* node = (WinDETransFractal*)@new(64u);
        bool constructed = false;
        WinDETransFractal* result;
        try {
            result = node != null ? altv(node) : null;
            constructed = true;
        } finally {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, (void*)node);
        }
        return (CObject*)result;
    }

    /// <summary>
    /// Three-point normalization over words 6..11.
    /// </summary>
    internal static unsafe void NormalizeFractalToRect(WinDETransFractal* a, CRect* r) {
        *((int*)a + 6) = ((*((int*)a + 6) - *(int*)r) * 1000) / (*((int*)r + 2) - *(int*)r);
        *((int*)a + 7) = ((*((int*)a + 7) - *((int*)r + 1)) * 1000) / (*((int*)r + 3) - *((int*)r + 1));
        *((int*)a + 8) = ((*((int*)a + 8) - *(int*)r) * 1000) / (*((int*)r + 2) - *(int*)r);
        *((int*)a + 9) = ((*((int*)a + 9) - *((int*)r + 1)) * 1000) / (*((int*)r + 3) - *((int*)r + 1));
        *((int*)a + 10) = ((*((int*)a + 10) - *(int*)r) * 1000) / (*((int*)r + 2) - *(int*)r);
        *((int*)a + 11) = ((*((int*)a + 11) - *((int*)r + 1)) * 1000) / (*((int*)r + 3) - *((int*)r + 1));
    }

    /// <summary>
    /// Three-point scaling over words 6..11.
    /// </summary>
    internal static unsafe void ScaleFractalFromRect(WinDETransFractal* a, CRect* r) {
        *((int*)a + 6) = (*((int*)r + 2) - *(int*)r) * *((int*)a + 6) / 1000 + *(int*)r;
        *((int*)a + 7) = (*((int*)r + 3) - *((int*)r + 1)) * *((int*)a + 7) / 1000 + *((int*)r + 1);
        *((int*)a + 8) = (*((int*)r + 2) - *(int*)r) * *((int*)a + 8) / 1000 + *(int*)r;
        *((int*)a + 9) = (*((int*)r + 3) - *((int*)r + 1)) * *((int*)a + 9) / 1000 + *((int*)r + 1);
        *((int*)a + 10) = (*((int*)r + 2) - *(int*)r) * *((int*)a + 10) / 1000 + *(int*)r;
        *((int*)a + 11) = (*((int*)r + 3) - *((int*)r + 1)) * *((int*)a + 11) / 1000 + *((int*)r + 1);
    }

    /// <summary>
    /// Reads the 4-byte slot at byte 12 and returns it as a transform pointer. No null check is
    /// made.
    /// </summary>
    internal static unsafe WinDETrans* GetBlendFirstSource(WinDETransBlend* pf) => (WinDETrans*)*((int*)pf + 3);

    /// <summary>
    /// Reads the 4-byte slot at byte 16 as the second source pointer.
    /// </summary>
    internal static unsafe WinDETrans* GetBlendSecondSource(WinDETransBlend* pf) => (WinDETrans*)*((int*)pf + 4);

    /// <summary>
    /// The body is empty, so neither the bitmap nor any flag is used.
    /// </summary>
    internal static unsafe void ApplyBlendOptions(WinDETransBlend* @this, LockedBitmap* pDIB, [MarshalAs(UnmanagedType.U1)] bool showAsLinear, [MarshalAs(UnmanagedType.U1)] bool withControls, [MarshalAs(UnmanagedType.U1)] bool fastPreview) {
    }

    /// <summary>
    /// Same pattern with a 20-byte block and alvy.
    /// </summary>
    internal static unsafe CObject* CreateMultiplyBlendTransform() {
        WinDETransBlendMultiply* node = (WinDETransBlendMultiply*)@new(20u);
        bool constructed = false;
        WinDETransBlendMultiply* result;
        try {
            result = node != null ? alvy(node) : null;
            constructed = true;
        } finally {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, (void*)node);
        }
        return (CObject*)result;
    }

    /// <summary>
    /// Empty body; all arguments are ignored.
    /// </summary>
    internal static unsafe void ApplyMultiplyBlendOptions(WinDETransBlendMultiply* @this, LockedBitmap* pDIB, [MarshalAs(UnmanagedType.U1)] bool showAsLinear, [MarshalAs(UnmanagedType.U1)] bool withControls, [MarshalAs(UnmanagedType.U1)] bool fastPreview) {
    }

    /// <summary>
    /// Returns the first word of the object as a transform pointer.
    /// </summary>
    internal static unsafe WinDETrans* GetTransformFromSource(std.anb* @this) => (WinDETrans*)*((int*)@this);

    /// <summary>
    /// Always returns null, whatever bitmap or device context is given.
    /// </summary>
    internal static unsafe HPALETTE__* GetPaletteForBitmap(LockedBitmap* a, CDC* pDC) => null;

    /// <summary>
    /// Forwards to IPolyPolygon, passing word 1 of the map as the first argument and word 2 as the
    /// draw quality. The point and transform arrays are reinterpreted as the callee's types, so
    /// both must share the same layout.
    /// </summary>
    internal static unsafe void DrawPolyPolygonWithTransform(IntensityMap* a, tagPOINT* points, int* counts, int nCount, LinearTransform* pXForm) {
        IPolyPolygon(*((int*)a + 1), (TagPoint*)points, counts, nCount, (TagLXForm*)pXForm, (TagDrawQuality)(*((int*)a + 2)));
    }

    /// <summary>
    /// Word 1 holds the table address. Each channel is split as channel/3 (0..85) plus a remainder
    /// 0..2, which indexes a table of 86 entries per axis with 4 bytes per entry.
    /// </summary>
    internal static unsafe uint MapColourThroughPalette(CColourMapper* a, uint rgb) {
        // Without a table, every colour maps to 0.
        if (*((int*)a + 1) == 0)
            return 0u;

        // Channel order follows the Windows COLORREF layout: red in the low byte, then green, then
        // blue.
        byte r = (byte)rgb;
        byte g = (byte)(rgb >> 8);
        byte b = (byte)(rgb >> 16);

        int hiR = r / 3;
        int hiG = g / 3;
        int hiB = b / 3;

        // Byte offset of the lower corner entry. Example: r=10, g=0, b=0 gives hiR=3, so the
        // offset is (3*86*86)*4.
        nint cornerOffset = ((hiR * 86 + hiG) * 86 + hiB) << 2;

        int rem_r = r - hiR * 3;
        int rem_g = g - hiG * 3;
        int rem_b = b - hiB * 3;

        // When all remainders are zero, the colour lands exactly on a table entry, which is
        // returned unblended.
        if (rem_r == 0 && rem_g == 0 && rem_b == 0) {
            byte* corner = (byte*)(*((int*)a + 1) + cornerOffset);
            byte sc0 = corner[0], sc1 = corner[1], sc2 = corner[2], sa = corner[3];
            // Packs the entry with byte 0 in bits 24..31, byte 1 in bits 16..23, byte 2 in bits
            // 8..15 and byte 3 in bits 0..7.
            return (uint)(((sc1 | sc0 << 8) << 8 | sc2) << 8 | sa);
        } else {
            // The far corner steps by one only on axes with a remainder. Since 255 is divisible by
            // 3, a remainder needs a channel of at most 254, so the index never passes 85.
            int hiR1 = hiR + (rem_r != 0 ? 1 : 0);
            int hiG1 = hiG + (rem_g != 0 ? 1 : 0);
            int hiB1 = hiB + (rem_b != 0 ? 1 : 0);

            byte* corner = (byte*)(*((int*)a + 1) + cornerOffset);
            byte sc0 = corner[0], sc1 = corner[1], sc2 = corner[2], sa = corner[3];

            byte* far = (byte*)(*((int*)a + 1) + ((hiR1 * 86 + hiG1) * 86 + hiB1) * 4);
            byte fc0 = far[0], fc1 = far[1], fc2 = far[2], fa = far[3];

            // Each of the first three bytes moves toward the far entry by remainder/3 on its own
            // axis. Example: corner 30, far 60, rem_r 1 gives 30*1/3+30 = 40.
            sc0 = (byte)((fc0 - sc0) * rem_r / 3 + sc0);
            sc1 = (byte)((fc1 - sc1) * rem_g / 3 + sc1);
            sc2 = (byte)((fc2 - sc2) * rem_b / 3 + sc2);

            // The fourth byte is blended only when all three axes have a remainder, and then by
            // the smallest of them.
            if (rem_r != 0 && rem_g != 0 && rem_b != 0) {
                int minR = rem_r;
                int minGB = rem_g < rem_b ? rem_g : rem_b;
                int min = minR < minGB ? minR : minGB;
                sa = (byte)((fa - sa) * min / 3 + sa);
            }

            return (uint)(((sc1 | sc0 << 8) << 8 | sc2) << 8 | sa);
        }
    }

    /// <summary>
    /// The embedded vector starts at byte 12 of the filter. Its buffer is freed when present, and
    /// all three words are zeroed so the vector reads as empty.
    /// </summary>
    internal static unsafe void ClearSpatialFilterKernel(ras_SpatialFilter* a) {
        std.ann* kernel = (std.ann*)((nint)a + 12);
        if (*(int*)kernel != 0) {
            OrphanAll((std._Container_base0*)kernel);
            @delete((void*)*(int*)kernel);
        }
        *(int*)kernel = 0;
        *((int*)kernel + 1) = 0;
        *((int*)kernel + 2) = 0;
    }

    internal static unsafe void AppendPathSelectionSegment(ras_PathSelectionTool* a, ras_PathSelectionSegment* rhs) {
        // Forwards the append to alyp, treating the tool as a vector of segments.
        alyp((std.qw*)a, rhs);
    }

    internal static unsafe void PopPathSelectionSegmentIfAny(ras_PathSelectionTool* a) {
        // Elements are 52 bytes, so the byte span of first..last divided by 52 is the count.
        // Removal happens only when the count is non-zero.
        if ((*((int*)a + 1) - *(int*)a) / 52 != 0) {
            RemoveLastPathSelectionSegment((std.qw*)a);
        }
    }

    /// <summary>
    /// Count of 52-byte segments, computed from the first and last words.
    /// </summary>
    internal static unsafe uint GetPathSelectionCount(ras_PathSelectionTool* a) => (uint)((*((int*)a + 1) - *(int*)a) / 52);

    /// <summary>
    /// Returns the address of byte 36 inside the buffers object.
    /// </summary>
    internal static unsafe uint* GetSelectionBufferA(SelectionBuffers* a) => (uint*)((nint)a + 36);

    /// <summary>
    /// Drops the last 52-byte segment. Its vector at byte 32 is freed and zeroed, and then the last
    /// pointer moves back by 52. An empty vector is left untouched.
    /// </summary>
    internal static unsafe void RemoveLastPathSelectionSegment(std.qw* a) {
        uint end = (uint)*((int*)a + 1);
        if (*(int*)a != (int)end) {
            ras_PathSelectionSegment* aux = (ras_PathSelectionSegment*)(end - 52u);
            std.qq* points = (std.qq*)((nint)aux + 32);
            if (*(int*)points != 0) {
                OrphanAll((std._Container_base0*)points);
                @delete((void*)*(int*)points);
            }
            *(int*)points = 0;
            *((int*)points + 1) = 0;
            *((int*)points + 2) = 0;
            *((int*)a + 1) = *((int*)a + 1) - 52;
        }
    }

    /// <summary>
    /// Frees the buffer if it exists and zeroes first, last and end. A second call does no harm,
    /// because first is then zero.
    /// </summary>
    internal static unsafe void ClearIntVector(std.ann* a) {
        if (*(int*)a != 0) {
            OrphanAll((std._Container_base0*)a);
            @delete((void*)*(int*)a);
        }
        *(int*)a = 0;
        *((int*)a + 1) = 0;
        *((int*)a + 2) = 0;
    }

    /// <summary>
    /// Copies rhs into pThis. Self-assignment returns at once, and an empty rhs goes to alyy. Sizes
    /// are counted in 4-byte elements.
    /// </summary>
    internal static unsafe std.ann* AssignIntVector(std.ann* pThis, std.ann* rhs) {
        if (pThis != rhs) {
            OrphanAll((std._Container_base0*)pThis);
            int lastOffset = *((int*)rhs + 1);
            int offset = *(int*)rhs;
            int newSize = lastOffset - offset >> 2;

            if (newSize == 0) {
                alyy(pThis);
            } else {
                int dest = *(int*)pThis;
                int currentSize = (*((int*)pThis + 1) - dest) >> 2;

                // Three cases follow. If rhs is larger than capacity, the old storage is freed and
                // alyz allocates new storage. If rhs fits the capacity but exceeds the current
                // size, existing slots are overwritten and the rest appended. Otherwise everything
                // is copied over the front.
                if ((uint)newSize > (uint)currentSize) {
                    if ((uint)newSize > (uint)((*((int*)pThis + 2) - dest) >> 2)) {
                        if (dest != 0)
                            @delete((void*)dest);
                        newSize = (*((int*)rhs + 1) - *(int*)rhs) >> 2;
                        // The last pointer is set only when alyz reports success. It becomes the
                        // end returned by CopyIntRange.
                        if (alyz(pThis, (uint)newSize)) {
                            *((int*)pThis + 1) = (int)CopyIntRange(pThis, (int*)*(int*)rhs, (int*)*((int*)rhs + 1), (int*)*(int*)pThis);
                        }
                    } else {
                        // Marks the rhs element at pThis's current size. Example: size 2, capacity
                        // 4, rhs size 3 copies two ints into place, then memmove appends one int
                        // at last.
                        int* end = (int*)((currentSize << 2) + offset);
                        CopyIntRangeForward((int*)offset, end, (int*)dest);
                        int copyBytes = ((*((int*)rhs + 1) - (int)end) >> 2) * 4;
                        *((int*)pThis + 1) = (int)((byte*)memmove((void*)*((int*)pThis + 1), end, (uint)copyBytes) + copyBytes);
                    }
                } else {
                    // Shrinking or equal case: the storage is kept and last becomes first +
                    // newSize*4.
                    memmove((void*)dest, (void*)offset, (uint)((lastOffset - offset >> 2) << 2));
                    *((int*)pThis + 1) = ((*((int*)rhs + 1) - *(int*)rhs >> 2) * 4) + *(int*)pThis;
                }
            }
        }
        return pThis;
    }

    /// <summary>
    /// The count is ignored; the whole block is passed to free.
    /// </summary>
    internal static unsafe void DeallocateIntBuffer(std.anp* a, int* p, uint count) => @delete(p);

    /// <summary>
    /// Proposes capacity plus half of it, in 4-byte elements, when that sum stays within
    /// 1073741823. Otherwise the proposal is 0, and the requested count is used whenever it is
    /// larger. Example: capacity 10 gives 15; a request of 20 gives 20; capacity 0 gives the
    /// request.
    /// </summary>
    internal static unsafe uint CalculateVectorGrowth(std.ann* a, uint _Count) {
        uint _Petty = (uint)(*((int*)a + 2) - *(int*)a >> 2);
        uint _Half = _Petty >> 1;
        uint temp;
        if (1073741823u - _Half < _Petty)
            temp = 0u;
        else
            temp = _Half + _Petty;
        return temp < _Count ? _Count : temp;
    }

    /// <summary>
    /// Writes *_Pval into _Count consecutive ints and returns the slot just past them. A count of
    /// zero returns _Ptr.
    /// </summary>
    internal static unsafe int* FillIntRange(std.ann* a, int* _Ptr, uint _Count, int* _Pval) {
        int* ptr1 = _Ptr;
        for (uint i = _Count; i > 0u; --i) {
            *ptr1 = *_Pval;
            ptr1++;
        }
        return (int*)((nint)_Ptr + (int)(_Count * 4u));
    }

    /// <summary>
    /// Same growth rule as CalculateVectorGrowth, applied to this container's first and end words.
    /// </summary>
    internal static unsafe uint CalculatePointerVectorGrowth(std.ra* a, uint _Count) {
        uint _Petty = (uint)(*((int*)a + 2) - *(int*)a >> 2);
        uint _Half = _Petty >> 1;
        uint temp;
        if (1073741823u - _Half < _Petty)
            temp = 0u;
        else
            temp = _Half + _Petty;
        return temp < _Count ? _Count : temp;
    }

    /// <summary>
    /// Fills through amaw, using the allocator at byte 12, and returns _Ptr plus _Count 4-byte
    /// slots.
    /// </summary>
    internal static unsafe std.qt* FillPointerRange(std.ra* a, std.qt* _Ptr, uint _Count, std.qt* _Pval) {
        std._Nonscalar_ptr_iterator_tag tag = default;
        amaw(_Ptr, _Count, _Pval, (std.rg*)((nint)a + 12), 0, tag);
        return (std.qt*)((nint)_Ptr + (int)(_Count * 4u));
    }

    /// <summary>
    /// Converts the element span to bytes, copies with memmove and returns the destination end.
    /// </summary>
    internal static unsafe int* CopyIntRangeForward(int* _First, int* _Last, int* _Dest) {
        uint num = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        memmove(_Dest, _First, num);
        return (int*)((nint)_Dest + (int)num);
    }

    /// <summary>
    /// Same byte-count copy; the result is memmove's returned destination advanced by the copied
    /// bytes.
    /// </summary>
    internal static unsafe int* CopyIntRange(std.ann* a, int* _First, int* _Last, int* _Ptr) {
        uint temp = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        return (int*)((nint)memmove(_Ptr, _First, temp) + (int)temp);
    }

    /// <summary>
    /// Identical to CopyIntRange.
    /// </summary>
    internal static unsafe int* CopyIntRangeUnchecked(std.ann* a, int* _First, int* _Last, int* _Ptr) {
        uint num = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        return (int*)((nint)memmove(_Ptr, _First, num) + (int)num);
    }

    /// <summary>
    /// _Dest is the end of the target range. The data goes immediately below it, and the start of
    /// the copy is returned.
    /// </summary>
    internal static unsafe int* CopyIntRangeBackward(int* _First, int* _Last, int* _Dest) {
        uint num = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        int* temp = (int*)((nint)_Dest - (int)num);
        memmove(temp, _First, num);
        return temp;
    }

    /// <summary>
    /// Delegates to ambd with the allocator at byte 12.
    /// </summary>
    internal static unsafe std.qt* CopyPointerRange(std.ra* a, std.qt* _First, std.qt* _Last, std.qt* _Ptr) {
        std._Nonscalar_ptr_iterator_tag tag = default;
        return ambd(_First, _Last, _Ptr, (std.rg*)((nint)a + 12), 0, tag);
    }

    /// <summary>
    /// Forwards to CopyBytesForward with a default iterator tag.
    /// </summary>
    internal static unsafe std.qt* CopyByteRange(std.qt* _First, std.qt* _Last, std.qt* _Dest) {
        std._Nonscalar_ptr_iterator_tag tag = default;
        return CopyBytesForward(_First, _Last, _Dest, tag);
    }

    /// <summary>
    /// Copies 52-byte segments through ambe, using the allocator at byte 12.
    /// </summary>
    internal static unsafe ras_PathSelectionSegment* CopyPathSegmentRange(std.qw* a, ras_PathSelectionSegment* _First, ras_PathSelectionSegment* _Last, ras_PathSelectionSegment* _Ptr) {
        std._Nonscalar_ptr_iterator_tag tag = default;
        return ambe(_First, _Last, _Ptr, (std.qy*)((nint)a + 12), 0, tag);
    }

    internal static unsafe uint* GetSelectionBufferB(SelectionBuffers* a) => (uint*)((nint)a + 44);

    internal static unsafe uint* GetPointerBlockBuffer(PointerBlock* a) => (uint*)((nint)a + 12);

    /// <summary>
    /// Appends *pVal. If pVal points inside the vector's own storage (first &lt;= pVal &lt; last),
    /// its index is saved first, because amao may move the storage when it grows.
    /// </summary>
    internal static unsafe void InsertPointerElement(std.rj* a, PointerBlock** pVal) {
        uint _Idx = (uint)*((int*)a + 1);
        bool insideVector = (nuint)(nint)pVal < _Idx && (uint)*(int*)a <= (nuint)(nint)pVal;

        if (insideVector) {
            nint off = ((nint)pVal - *(int*)a) >> 2;
            // When last equals end, the vector is full, so amao grows it before the write.
            if ((int)_Idx == *((int*)a + 2))
                amao(a, 1u);

            // The source address is rebuilt from the saved index against the possibly new first
            // pointer.
            PointerBlock** src = (PointerBlock**)(off * 4 + *(int*)a);
            PointerBlock** dst = (PointerBlock**)*((int*)a + 1);
            bool constructed = false;
            try {
                // The value is written only when the slot is non-null; last advances by 4 either
                // way.
                if (dst != null)
                    *(int*)dst = *(int*)src;
                constructed = true;
            } finally {
                if (!constructed)
                    @delete((void*)dst, (void*)dst);
            }
            *((int*)a + 1) = *((int*)a + 1) + 4;
        } else {
            if ((int)_Idx == *((int*)a + 2))
                amao(a, 1u);

            void* dst = (void*)*((int*)a + 1);
            bool constructed = false;
            try {
                if (dst != null)
                    *(int*)dst = *(int*)pVal;
                constructed = true;
            } finally {
                if (!constructed)
                    @delete(dst, dst);
            }
            *((int*)a + 1) = *((int*)a + 1) + 4;
        }
    }

    /// <summary>
    /// StructBlock elements are 8 bytes here. ambg fills them, and the returned pointer is _Ptr +
    /// _Count*8.
    /// </summary>
    internal static unsafe StructBlock* FillStructRange(std.qq* a, StructBlock* _Ptr, uint _Count, StructBlock* _Pval) {
        std._Nonscalar_ptr_iterator_tag tag = default;
        ambg(_Ptr, _Count, _Pval, (std.qx*)((nint)a + 12), 0, tag);
        return (StructBlock*)((nint)_Ptr + (int)(_Count * 8u));
    }

    /// <summary>
    /// Same growth rule as CalculateVectorGrowth.
    /// </summary>
    internal static unsafe uint CalculatePointerCapacity(std.rj* a, uint _Count) {
        uint _Petty = (uint)(*((int*)a + 2) - *(int*)a >> 2);
        uint _Half = _Petty >> 1;
        uint temp;
        if (1073741823u - _Half < _Petty)
            temp = 0u;
        else
            temp = _Half + _Petty;
        return temp < _Count ? _Count : temp;
    }

    /// <summary>
    /// Writes the pointer value held at _Pval into _Count slots and returns the slot after the last
    /// one.
    /// </summary>
    internal static unsafe PointerBlock** FillPointerArray(std.rj* a, PointerBlock** _Ptr, uint _Count, PointerBlock** _Pval) {
        PointerBlock** curPtr = _Ptr;
        for (uint remaining = _Count; remaining > 0u; remaining--) {
            *(int*)curPtr = *(int*)_Pval;
            curPtr = (PointerBlock**)((nint)curPtr + 4);
        }
        return (PointerBlock**)((nint)_Ptr + (int)(_Count * 4u));
    }

    /// <summary>
    /// Copies 4-byte elements front to back and returns the destination end. The first three bytes
    /// are skipped when source and destination coincide, while byte 3 is always copied. An empty
    /// range returns _Dest unchanged.
    /// </summary>
    internal static unsafe std.qt* CopyBytesForward(std.qt* _First, std.qt* _Last, std.qt* _Dest, std._Nonscalar_ptr_iterator_tag __unnamed003) {
        if (_First != _Last) {
            do {
                if (_First != _Dest) {
                    *(byte*)_Dest = *(byte*)_First;
                    *((byte*)_Dest + 1) = *((byte*)_First + 1);
                    *((byte*)_Dest + 2) = *((byte*)_First + 2);
                }
                *((byte*)_Dest + 3) = *((byte*)_First + 3);
                _Dest = (std.qt*)((nint)_Dest + 4);
                _First = (std.qt*)((nint)_First + 4);
            } while (_First != _Last);
        }
        return _Dest;
    }

    /// <summary>
    /// Walks both ranges from their ends toward the start, which keeps overlapping data intact when
    /// the destination lies after the source. Returns the start of the destination range.
    /// </summary>
    internal static unsafe std.qt* CopyByteRangeBackward(std.qt* _First, std.qt* _Last, std.qt* _Dest, std._Nonscalar_ptr_iterator_tag __unnamed003) {
        if (_First != _Last) {
            do {
                _Last = (std.qt*)((nint)_Last - 4);
                _Dest = (std.qt*)((nint)_Dest - 4);
                if (_Last != _Dest) {
                    *(byte*)_Dest = *(byte*)_Last;
                    *((byte*)_Dest + 1) = *((byte*)_Last + 1);
                    *((byte*)_Dest + 2) = *((byte*)_Last + 2);
                }
                *((byte*)_Dest + 3) = *((byte*)_Last + 3);
            } while (_Last != _First);
        }
        return _Dest;
    }

    /// <summary>
    /// Byte-count memmove of pointer slots; returns the end of the destination.
    /// </summary>
    internal static unsafe PointerBlock** CopyPointerRange(std.rj* a, PointerBlock** _First, PointerBlock** _Last, PointerBlock** _Ptr) {
        uint num = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        return (PointerBlock**)((nint)memmove(_Ptr, _First, num) + (int)num);
    }

    /// <summary>
    /// _Dest is the end of the target; returns the start of the copied block.
    /// </summary>
    internal static unsafe PointerBlock** CopyPointerRangeBackward(PointerBlock** _First, PointerBlock** _Last, PointerBlock** _Dest) {
        uint num = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        PointerBlock** temp = (PointerBlock**)((nint)_Dest - (int)num);
        memmove(temp, _First, num);
        return temp;
    }

    /// <summary>
    /// If either half is empty, _First is returned unchanged. Otherwise, after ambk runs, _First
    /// advances by the number of 8-byte elements between _Mid and _Last. Example: offsets 0, 16 and
    /// 40 give (24&gt;&gt;3)*8 = 24 bytes.
    /// </summary>
    internal static unsafe StructBlock* RotatePointerRange(StructBlock* _First, StructBlock* _Mid, StructBlock* _Last) {
        if (_First != _Mid && _Mid != _Last) {
            ambk(_First, _Mid, _Last, 0, 0);
            _First = (StructBlock*)(((nint)_Last - (nint)_Mid >> 3) * 8 + (nint)_First);
        }
        return _First;
    }

    /// <summary>
    /// Copies four bytes from _Src, unless _Pdest is null.
    /// </summary>
    internal static unsafe void ConstructByteElement(std.rg* a, std.qt* _Pdest, std.qt* _Src) {
        bool constructed = false;
        try {
            if (_Pdest != null) {
                *(byte*)_Pdest = *(byte*)_Src;
                *((byte*)_Pdest + 1) = *((byte*)_Src + 1);
                *((byte*)_Pdest + 2) = *((byte*)_Src + 2);
                *((byte*)_Pdest + 3) = *((byte*)_Src + 3);
            }
            constructed = true;
        } finally {
            if (!constructed)
                @delete((void*)_Pdest, (void*)_Pdest);
        }
    }

    /// <summary>
    /// Same four-byte copy as ConstructByteElement.
    /// </summary>
    internal static unsafe void ConstructByteElementChecked(std.rg* _Alval, std.qt* _Pdest, std.qt* _Src) {
        bool constructed = false;
        try {
            if (_Pdest != null) {
                *(byte*)_Pdest = *(byte*)_Src;
                *((byte*)_Pdest + 1) = *((byte*)_Src + 1);
                *((byte*)_Pdest + 2) = *((byte*)_Src + 2);
                *((byte*)_Pdest + 3) = *((byte*)_Src + 3);
            }
            constructed = true;
        } finally {
            if (!constructed)
                @delete((void*)_Pdest, (void*)_Pdest);
        }
    }

    /// <summary>
    /// Sets word 0 to zero, byte 4 to 0 and byte 5 to 1 before ambp runs, so ambp starts from known
    /// fields. Returns a.
    /// </summary>
    [SpecialName]
    internal static unsafe ras_Image* CreateImageFrom(ras_Image* a, ras_Image* rImage) {
        *(int*)a = 0;
        *((sbyte*)a + 4) = 0;
        *((sbyte*)a + 5) = 1;
        ambp(a, rImage);
        return a;
    }

    /// <summary>
    /// Forwards to ambx.
    /// </summary>
    internal static unsafe void ReleaseImage(ras_Image* a) {
        ambx(a);
    }

    /// <summary>
    /// Sets the limit to eight ninths of PI_OVER_2.
    /// </summary>
    internal static void SetMaxSkewAngle() {
        MAX_SKEW_ANGLE = PI_OVER_2 * 8.0 / 9.0;
    }

    /// <summary>
    /// Sets the negative limit to minus eight ninths of PI_OVER_2, mirroring SetMaxSkewAngle.
    /// </summary>
    internal static void SetMinSkewAngle() {
        MIN_SKEW_ANGLE = PI_OVER_2 * -8.0 / 9.0;
    }
}
