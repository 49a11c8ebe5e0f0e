/*
 * Works on fill, transparency, bitmap and paint-context objects by reading and writing their
 * memory at fixed byte offsets, with pointers held as 32-bit ints. Fill and transition objects
 * keep control points that the Normalize/Denormalize pairs convert between absolute coordinates
 * and a 0 to 1000 scale across a bounding rectangle, so the points can follow the rectangle when
 * it moves or resizes. Each Create method allocates a block of a fixed size, runs an initializer
 * on it, and frees the block if the initializer throws. The array helpers share one layout (data
 * pointer at offset 4, count at offset 8) and throw an invalid-argument exception on a bad index.
 * The serialization helpers use bit 0 of the archive flags at offset 24 to choose between the
 * writing path and the reading path.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

partial class Module1
{
	/// <summary>
	/// Rescales three x,y pairs (six ints from offset 92) so the rectangle's left/top maps to 0 and
	/// its right/bottom maps to 1000. For example, with left 100, right 300 and x 200, the result
	/// is (200-100)*1000/200 = 500. There is no guard here, so a rectangle with zero width or
	/// height makes the integer division throw DivideByZeroException.
	/// </summary>
	internal static unsafe void NormalizeEllipseToRect(WinDEFillEllipse* a, CRect* r)
	{
		// Even indexes hold x and odd indexes hold y. The rc indexes 0 to 3 are left, top, right
		// and bottom, following the RECT layout.
		int* points = (int*)((long)a + 92L);
		int* rc = (int*)r;
		int num4 = rc[0];
		points[0] = (points[0] - num4) * 1000 / (rc[2] - num4);
		int num3 = rc[1];
		points[1] = (points[1] - num3) * 1000 / (rc[3] - num3);
		int num2 = rc[0];
		points[2] = (points[2] - num2) * 1000 / (rc[2] - num2);
		int num = rc[1];
		points[3] = (points[3] - num) * 1000 / (rc[3] - num);
		int left = rc[0];
		points[4] = (points[4] - left) * 1000 / (rc[2] - left);
		int top = rc[1];
		points[5] = (points[5] - top) * 1000 / (rc[3] - top);
	}


	/// <summary>
	/// Reverses NormalizeEllipseToRect with width*n/1000 + left. For example, 500 over left 100,
	/// right 300 gives 200*500/1000+100 = 200. Integer truncation in both directions means a round
	/// trip can move a point by a unit.
	/// </summary>
	internal static unsafe void DenormalizeEllipseFromRect(WinDEFillEllipse* a, CRect* r)
	{
		int* points = (int*)((long)a + 92L);
		int* rc = (int*)r;
		int num4 = rc[0];
		points[0] = (rc[2] - num4) * points[0] / 1000 + num4;
		int num3 = rc[1];
		points[1] = (rc[3] - num3) * points[1] / 1000 + num3;
		int num2 = rc[0];
		points[2] = (rc[2] - num2) * points[2] / 1000 + num2;
		int num = rc[1];
		points[3] = (rc[3] - num) * points[3] / 1000 + num;
		int left = rc[0];
		points[4] = (rc[2] - left) * points[4] / 1000 + left;
		int top = rc[1];
		points[5] = (rc[3] - top) * points[5] / 1000 + top;
	}


	/// <summary>
	/// Allocates 108 bytes and passes them to alih with 0. The flag is set only after the
	/// initializer returns, so the finally block frees the memory only when alih throws. A failed
	/// allocation returns null.
	/// </summary>
	internal static unsafe CObject* CreateConicalFill()
	{
		WinDEFillConical* result;
		WinDEFillConical* ptr = (WinDEFillConical*)@new(108U);
		bool flag = false;
		try
		{
			if (ptr != null)
			{
				result = Module1.alih(ptr, 0);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
				FreeMemoryBlock((void*)ptr);
		}
		return (CObject*)result;
	}


	/// <summary>
	/// Works like the ellipse version, but the conical fill has only two points (four ints) at
	/// offset 92.
	/// </summary>
	internal static unsafe void NormalizeConicalToRect(WinDEFillConical* a, CRect* r)
	{
		int* points = (int*)((long)a + 92L);
		int* rc = (int*)r;
		int num3 = rc[0];
		points[0] = (points[0] - num3) * 1000 / (rc[2] - num3);
		int num2 = rc[1];
		points[1] = (points[1] - num2) * 1000 / (rc[3] - num2);
		int num = rc[0];
		points[2] = (points[2] - num) * 1000 / (rc[2] - num);
		int top = rc[1];
		points[3] = (points[3] - top) * 1000 / (rc[3] - top);
	}


	internal static unsafe void DenormalizeConicalFromRect(WinDEFillConical* a, CRect* r)
	{
		int* points = (int*)((long)a + 92L);
		int* rc = (int*)r;
		int num3 = rc[0];
		points[0] = (rc[2] - num3) * points[0] / 1000 + num3;
		int num2 = rc[1];
		points[1] = (rc[3] - num2) * points[1] / 1000 + num2;
		int num = rc[0];
		points[2] = (rc[2] - num) * points[2] / 1000 + num;
		int top = rc[1];
		points[3] = (rc[3] - top) * points[3] / 1000 + top;
	}


	/// <summary>
	/// Follows the same allocate-initialize-free-on-throw pattern as the other factories, with a
	/// 228-byte block initialized by aliy.
	/// </summary>
	internal static unsafe CObject* CreateBitmapFill()
	{
		WinDEFillBitmap* result;
		WinDEFillBitmap* ptr = (WinDEFillBitmap*)@new(228U);
		bool flag = false;
		try
		{
			if (ptr != null)
			{
				result = Module1.aliy(ptr, 0);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
				FreeMemoryBlock((void*)ptr);
		}
		return (CObject*)result;
	}


	internal static unsafe int SupportsInvert(WinDEFillBitmap* _this)
	{
		return 1;
	}


	/// <summary>
	/// Stores the invert value as an int at offset 216 without validating it.
	/// </summary>
	internal static unsafe void SetInvert(WinDEFillBitmap* _this, int invert)
	{
		*(int*)((long)_this + 216L) = invert;
	}


	/// <summary>
	/// The bitmap fill's three points start at offset 188, not 92. Unlike the other Normalize
	/// methods, this one checks width and height first: if either is zero, nothing is changed, so
	/// no division by zero occurs.
	/// </summary>
	internal static unsafe void NormalizeBitmapToRect(WinDEFillBitmap* a, CRect* r)
	{
		int* points = (int*)((long)a + 188L);
		int* rc = (int*)r;
		int num5 = rc[0];
		int num4 = rc[2] - num5;
		if (0 != num4)
		{
			int num3 = rc[3] - rc[1];
			if (0 != num3)
			{
				points[0] = (points[0] - num5) * 1000 / num4;
				points[1] = (points[1] - rc[1]) * 1000 / num3;
				points[2] = (points[2] - num5) * 1000 / num4;
				points[3] = (points[3] - rc[1]) * 1000 / num3;
				points[4] = (points[4] - num5) * 1000 / num4;
				points[5] = (points[5] - rc[1]) * 1000 / num3;
			}
		}
	}


	/// <summary>
	/// Mirrors NormalizeBitmapToRect but has no zero check. Multiplying by a zero span collapses
	/// every point onto left/top.
	/// </summary>
	internal static unsafe void DenormalizeBitmapFromRect(WinDEFillBitmap* a, CRect* r)
	{
		int* points = (int*)((long)a + 188L);
		int* rc = (int*)r;
		int num5 = rc[0];
		points[0] = (rc[2] - num5) * points[0] / 1000 + num5;
		int num4 = rc[1];
		points[1] = (rc[3] - num4) * points[1] / 1000 + num4;
		int num3 = rc[0];
		points[2] = (rc[2] - num3) * points[2] / 1000 + num3;
		int num2 = rc[1];
		points[3] = (rc[3] - num2) * points[3] / 1000 + num2;
		int num = rc[0];
		points[4] = (rc[2] - num) * points[4] / 1000 + num;
		int top = rc[1];
		points[5] = (rc[3] - top) * points[5] / 1000 + top;
	}


	/// <summary>
	/// Offsets 188, 196 and 204 are the three 8-byte x,y pairs that the bitmap
	/// Normalize/Denormalize methods treat as six ints. Each pair is transformed in place.
	/// </summary>
	internal static unsafe void TransformBitmapPoints(WinDEFillBitmap* a, LinearTransform* lt)
	{
		ApplyXFormP((TagLXForm*)lt, (TagPoint*)((long)a + 188L));
		ApplyXFormP((TagLXForm*)lt, (TagPoint*)((long)a + 196L));
		ApplyXFormP((TagLXForm*)lt, (TagPoint*)((long)a + 204L));
	}


	/// <summary>
	/// The reference-counted bitmap is embedded at offset 220, and its address is passed on to tvs.
	/// </summary>
	internal static unsafe int GetBitmapRefCount(WinDEFillBitmap* a)
	{
		return tvs((CRefBitmap*)((long)a + 220L));
	}


	internal static unsafe LockedBitmap* GetLockedBitmapRef(WinDEFillBitmap* a)
	{
		return tvu((CRefBitmap*)((long)a + 220L));
	}


	internal static unsafe CObject* CreateFractalFill()
	{
		WinDEFillFractal* result;
		WinDEFillFractal* ptr = (WinDEFillFractal*)@new(132U);
		bool flag = false;
		try
		{
			if (ptr != null)
			{
				result = Module1.aljs(ptr, 0);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
				FreeMemoryBlock((void*)ptr);
		}
		return (CObject*)result;
	}


	internal static unsafe void NormalizeFractalToRect(WinDEFillFractal* a, CRect* r)
	{
		int* points = (int*)((long)a + 92L);
		int* rc = (int*)r;
		int num4 = rc[0];
		points[0] = (points[0] - num4) * 1000 / (rc[2] - num4);
		int num3 = rc[1];
		points[1] = (points[1] - num3) * 1000 / (rc[3] - num3);
		int num2 = rc[0];
		points[2] = (points[2] - num2) * 1000 / (rc[2] - num2);
		int num = rc[1];
		points[3] = (points[3] - num) * 1000 / (rc[3] - num);
		int left = rc[0];
		points[4] = (points[4] - left) * 1000 / (rc[2] - left);
		int top = rc[1];
		points[5] = (points[5] - top) * 1000 / (rc[3] - top);
	}


	internal static unsafe void DenormalizeFractalFromRect(WinDEFillFractal* a, CRect* r)
	{
		int* points = (int*)((long)a + 92L);
		int* rc = (int*)r;
		int num4 = rc[0];
		points[0] = (rc[2] - num4) * points[0] / 1000 + num4;
		int num3 = rc[1];
		points[1] = (rc[3] - num3) * points[1] / 1000 + num3;
		int num2 = rc[0];
		points[2] = (rc[2] - num2) * points[2] / 1000 + num2;
		int num = rc[1];
		points[3] = (rc[3] - num) * points[3] / 1000 + num;
		int left = rc[0];
		points[4] = (rc[2] - left) * points[4] / 1000 + left;
		int top = rc[1];
		points[5] = (rc[3] - top) * points[5] / 1000 + top;
	}


	internal static unsafe void ShowBlendPreview(WinDEFillBlend* a, LockedBitmap* pDIB, [MarshalAs(UnmanagedType.U1)] bool showAsLinear, [MarshalAs(UnmanagedType.U1)] bool withControls, [MarshalAs(UnmanagedType.U1)] bool fastPreview)
	{
	}


	/// <summary>
	/// Offset 36 holds a 32-bit pointer to the underlying fill, which is returned as is.
	/// </summary>
	internal static unsafe WinDEFill* GetBaseFill(WinDEFillBlend* a)
	{
		return (WinDEFill*)(*(int*)((long)a + 36L));
	}


	/// <summary>
	/// Checks the index against the count at offset 8, then adds it to the data pointer at offset
	/// 4. The null return is reached only if AfxThrowInvalidArgException returns instead of
	/// throwing.
	/// </summary>
	internal static unsafe byte* GetByteAt(CByteArray* a, int nIndex)
	{
		if (nIndex >= 0 && nIndex < *(int*)((long)a + 8L))
			return (byte*)(*(int*)((long)a + 4L) + nIndex);
		Module1.AfxThrowInvalidArgException();
		return null;
	}


	internal static unsafe int GetByteCount(CByteArray* a)
	{
		return *(int*)((long)a + 8L);
	}


	/// <summary>
	/// Works like GetByteAt but scales the index by 2 bytes per word.
	/// </summary>
	internal static unsafe ushort* GetWordAt(CWordArray* a, int nIndex)
	{
		if (nIndex >= 0 && nIndex < *(int*)((long)a + 8L))
			return (ushort*)(nIndex * 2 + *(int*)((long)a + 4L));
		Module1.AfxThrowInvalidArgException();
		return null;
	}


	internal static unsafe void ClearWords(CWordArray* _this)
	{
		Module1.angn(_this, 0, -1);
	}


	/// <summary>
	/// Reads the count before calling ango and passes it as the position. The returned value is
	/// therefore the index the new word was given that slot, so the first add to an empty array
	/// returns 0.
	/// </summary>
	internal static unsafe int AddWord(CWordArray* a, ushort newElement)
	{
		int count = *(int*)((long)a + 8L);
		Module1.ango(a, count, newElement);
		return count;
	}


	/// <summary>
	/// FillMap embeds its bits structure at offset 4, so an address is returned. IntensityMap below
	/// instead stores a pointer at offset 4 and dereferences it.
	/// </summary>
	internal static unsafe TagBitmapBits* GetFillMapBits(FillMap* _this)
	{
		return (TagBitmapBits*)((long)_this + 4L);
	}


	internal static unsafe TagBitmapBits* GetIntensityBits(IntensityMap* _this)
	{
		return (TagBitmapBits*)(*(int*)((long)_this + 4L));
	}


	/// <summary>
	/// Chooses the bitmap kind from the context. When the int at offset 228 is zero or negative and
	/// flag 0x40 at offset 196 is clear, it builds a 76-byte LockedDIB. Otherwise it builds a
	/// 276-byte top-down LockedLTB.
	/// </summary>
	internal static unsafe LockedBitmap* CreateDisplayBitmap(WinPaintContext* a)
	{
		if (*(int*)((long)a + 228L) <= 0 && (*(int*)((long)a + 196L) & 0x40) == 0)
		{
			LockedDIB* ptr = (LockedDIB*)@new(76U);
			bool flag = false;
			LockedDIB* result;
			try
			{
				if (ptr != null)
				{
					result = Module1.alnk(ptr);
					flag = true;
				}
				else
				{
					result = null;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
					FreeMemoryBlock((void*)ptr);
			}
			return (LockedBitmap*)result;
		}
		// Flag bit 0x08 is inverted to get the colour order. Flags 0x08 give (1 ^ 1) = 0, and
		// flags 0 give 1.
		LockedLTB.ColourOrder nOrder = (LockedLTB.ColourOrder)(~(*(int*)((long)a + 196L) >> 3) & 1);
		LockedLTB* ptr2 = (LockedLTB*)@new(276U);
		bool flag2 = false;
		LockedLTB* result2;
		try
		{
			if (ptr2 != null)
			{
				result2 = Module1.akzs(ptr2, nOrder, LockedLTB.Origin.topDown);
				flag2 = true;
			}
			else
			{
				result2 = null;
				flag2 = true;
			}
		}
		finally
		{
			if (!flag2)
				FreeMemoryBlock((void*)ptr2);
		}
		int flags = *(int*)((long)a + 196L);
		// Display mode is set only on the LockedLTB path, only when flag bit 0x01 is set and 0x04
		// is clear, and even when the allocation returned null.
		if ((flags & 1) != 0 && (flags & 4) == 0)
		{
			L_SetDisplayMode(2U, 2U);
			L_SetDisplayMode(8U, 0U);
		}
		return (LockedBitmap*)result2;
	}


	internal static unsafe void InvalidatePaint(WinPaintContext* a, int erase)
	{
		Module1.allr(a, 0, erase);
	}


	/// <summary>
	/// Copies six floats from lt offset k to context offset 4+k, so the context keeps the transform
	/// in the same interleaved order that SetTransform writes.
	/// </summary>
	internal static unsafe void SetContextTransform(WinPaintContext* a, LinearTransform* lt)
	{
		*(float*)((long)a + 4L) = *(float*)lt;
		*(float*)((long)a + 12L) = *(float*)((long)lt + 8L);
		*(float*)((long)a + 20L) = *(float*)((long)lt + 16L);
		*(float*)((long)a + 8L) = *(float*)((long)lt + 4L);
		*(float*)((long)a + 16L) = *(float*)((long)lt + 12L);
		*(float*)((long)a + 24L) = *(float*)((long)lt + 20L);
	}


	internal static unsafe void GetContextTransform(WinPaintContext* a, LinearTransform* lt)
	{
		*(float*)lt = *(float*)((long)a + 4L);
		*(float*)((long)lt + 8L) = *(float*)((long)a + 12L);
		*(float*)((long)lt + 16L) = *(float*)((long)a + 20L);
		*(float*)((long)lt + 4L) = *(float*)((long)a + 8L);
		*(float*)((long)lt + 12L) = *(float*)((long)a + 16L);
		*(float*)((long)lt + 20L) = *(float*)((long)a + 24L);
	}


	internal static unsafe void SetDrawQuality(WinPaintContext* a, TagDrawQuality dq)
	{
		*(int*)((long)a + 32L) = (int)dq;
	}


	/// <summary>
	/// The context argument is not used. The mode is forwarded to SetPolygonFillMode, and its
	/// return value is passed back.
	/// </summary>
	internal static unsafe TagPolyFillMode SetPolyFillMode(WinPaintContext* a, TagPolyFillMode pfm)
	{
		return SetPolygonFillMode(pfm);
	}


	/// <summary>
	/// Returns the same field at offset 228 that CreateDisplayBitmap tests against zero.
	/// </summary>
	internal static unsafe int GetContextFlags(WinPaintContext* a)
	{
		return *(int*)((long)a + 228L);
	}


	/// <summary>
	/// Starts from an empty rectangle and unions in each 16-byte rectangle from the array at offset
	/// 60, whose count is at offset 64. Returns 1 when the union is non-empty. A zero count returns
	/// 0.
	/// </summary>
	internal static unsafe int ComputeUnionRect(WinPaintContext* a, CRect* r)
	{
		SetRectEmpty((tagRECT*)r);
		int i = 0;
		if (0 < *(int*)((long)a + 64L))
		{
			int num = 0;
			do
			{
				if (i < 0 || i >= *(int*)((long)a + 64L))
				{
					Module1.AfxThrowInvalidArgException();
					break;
				}
				UnionRect((tagRECT*)r, (tagRECT*)r, (tagRECT*)(*(int*)((long)a + 60L) + num));
				i++;
				num += 16;
			}
			while (i < *(int*)((long)a + 64L));
		}
		return ((IsRectEmpty((tagRECT*)r) == 0) ? 1 : 0);
	}


	internal static unsafe void SetContextColour(WinPaintContext* a, uint col)
	{
		*(int*)((long)a + 200L) = (int)col;
	}


	/// <summary>
	/// Compares against the stored pointer so that setting the same bitmap again causes no repaint.
	/// A new bitmap triggers allr with erase set to 1.
	/// </summary>
	internal static unsafe void SetContextBitmap(WinPaintContext* a, LockedBitmap* bitmap)
	{
		if (*(int*)((long)a + 28L) != (int)bitmap)
		{
			*(int*)((long)a + 28L) = (int)bitmap;
			Module1.allr(a, 0, 1);
		}
	}


	/// <summary>
	/// In each context, offset 84 points to an object whose bits start 4 bytes in. A null pointer
	/// is passed to CopyBits as null bits. Pixels move from pSrcWPC at (xSrc, ySrc) into a at
	/// (xDst, yDst).
	/// </summary>
	internal static unsafe void CopyBitsFrom(WinPaintContext* a, int xDst, int yDst, int width, int height, WinPaintContext* pSrcWPC, int xSrc, int ySrc)
	{
		int mask;
		int ptr = *(int*)((long)pSrcWPC + 84L);
		if (ptr != 0)
			mask = ptr + 4;
		else
			mask = 0;
		int bits;
		int ptr2 = *(int*)((long)a + 84L);
		if (ptr2 != 0)
			bits = ptr2 + 4;
		else
			bits = 0;
		CopyBits((TagBitmapBits*)bits, xDst, yDst, width, height, (TagBitmapBits*)mask, xSrc, ySrc);
	}


	internal static unsafe int GetRectCount(RectArray* _this)
	{
		return *(int*)((long)_this + 8L);
	}


	/// <summary>
	/// RectArray uses the same data/count layout as the byte and word arrays, with 16 bytes per
	/// rectangle.
	/// </summary>
	internal static unsafe CRect* GetRectAt(RectArray* _this, int nIndex)
	{
		if (nIndex >= 0 && nIndex < *(int*)((long)_this + 8L))
			return (CRect*)(nIndex * 16 + *(int*)((long)_this + 4L));
		Module1.AfxThrowInvalidArgException();
		return null;
	}


	/// <summary>
	/// The checks num &gt;= nIndex and num &gt;= nCount catch an nIndex + nCount that wraps around.
	/// For example, with count 5, index 1 and nCount 2, the end is 3; the 2 trailing rectangles (32
	/// bytes) move down to index 1 and the count becomes 3. When the removal reaches the end of the
	/// array, no move is needed.
	/// </summary>
	internal static unsafe void RemoveRects(RectArray* a, int nIndex, int nCount)
	{
		int num = nIndex + nCount;
		int num2;
		if (nIndex >= 0 && nCount >= 0 && (num <= (num2 = *(int*)((long)a + 8L)) && (num >= nIndex && num >= nCount)))
		{
			int remaining = num2 - num;
			if (remaining != 0)
			{
				uint num3 = (uint)(remaining * 16);
				int array = *(int*)((long)a + 4L);
				SafeMemoryMove((void*)(nIndex * 16 + array), num3, (void*)(num * 16 + array), num3);
			}
			*(int*)((long)a + 8L) -= nCount;
			return;
		}
		Module1.AfxThrowInvalidArgException();
	}


	/// <summary>
	/// When the archive flag bit is clear, the current count is passed to amku. When it is set, a
	/// count comes from amkv and the array is resized through almx before vuv handles the element
	/// data. The count is processed first so the array is already sized before its elements are
	/// transferred.
	/// </summary>
	internal static unsafe void SerializeRects(RectArray* a, CArchive* b)
	{
		if ((*(int*)((long)b + 24L) & 1) == 0)
			amku(b, (uint)(*(int*)((long)a + 8L)));
		else
		{
			uint count = amkv(b);
			Module1.almx(a, (int)count, -1);
		}
		vuv(b, *(int*)((long)a + 4L), *(int*)((long)a + 8L));
	}


	/// <summary>
	/// Follows the same count-then-elements order as SerializeRects, with almy resizing the region
	/// table before WriteRegionArray handles its 4-byte handles.
	/// </summary>
	internal static unsafe void SerializeRegions(BitmapTable* _this, CArchive* ar)
	{
		if ((*(int*)((long)ar + 24L) & 1) == 0)
			amku(ar, (uint)(*(int*)((long)_this + 8L)));
		else
		{
			uint count = amkv(ar);
			Module1.almy(_this, (int)count, -1);
		}
		WriteRegionArray(ar, (RegionHandle**)(*(int*)((long)_this + 4L)), *(int*)((long)_this + 8L));
	}


	/// <summary>
	/// Handles both directions despite its name. A non-zero count with a null array throws. When
	/// the archive flag bit is clear, elements are passed to amkw. When it is set, they are filled
	/// by amkx, and a short result throws archive exception 3.
	/// </summary>
	internal static unsafe void WriteRegionArray(CArchive* ar, RegionHandle** pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
			Module1.AfxThrowInvalidArgException();
		if ((*(int*)((long)ar + 24L) & 1) == 0)
		{
			uint num = (uint)nCount;
			if ((uint)nCount > 0u)
			{
				RegionHandle** ptr = pElements;
				do
				{
					uint num2;
					// Capping each chunk at 536870911 elements keeps num2*4 = 2147483644 within
					// range. A larger count is handled in several passes, and the pointer advances
					// by the bytes handled each time.
					if (num >= 536870911u)
						num2 = 536870911u;
					else
						num2 = num;
					amkw(ar, (void*)ptr, num2 * 4u);
					num -= num2;
					ptr = (RegionHandle**)((int)(num2 * 4u) + (nint)ptr);
				}
				while (num > 0u);
			}
			return;
		}
		uint num3 = (uint)nCount;
		RegionHandle** ptr2 = pElements;
		if ((uint)nCount <= 0u)
			return;
		do
		{
			uint num4;
			if (num3 >= 536870911u)
				num4 = 536870911u;
			else
				num4 = num3;
			uint num5 = num4 * 4u;
			if (amkx(ar, (void*)ptr2, num5) != num5)
			{
				AfxThrowArchiveException(3, null);
				break;
			}
			num3 -= num4;
			ptr2 = (RegionHandle**)((int)(num4 * 4u) + (nint)ptr2);
		}
		while (num3 > 0u);
	}


	internal static unsafe void SetR(TagRect* pr, CRect* r)
	{
		int* dst = (int*)pr;
		int* src = (int*)r;
		dst[0] = src[0];
		dst[1] = src[1];
		dst[2] = src[2];
		dst[3] = src[3];
	}


	/// <summary>
	/// Builds the CRect through SetRect from the four ints of the TagRect, in left, top, right,
	/// bottom order.
	/// </summary>
	internal static unsafe void SetCr(CRect* pCr, TagRect* r)
	{
		int* src = (int*)r;
		SetRect((tagRECT*)pCr, src[0], src[1], src[2], src[3]);
	}


	internal static unsafe int IntersectRects(CRect* a, tagRECT* lpRect1, tagRECT* lpRect2)
	{
		return IntersectRect((tagRECT*)a, lpRect1, lpRect2);
	}


	/// <summary>
	/// Stores the matrix interleaved: m11, m21, m12, m22, m13, m23 land at offsets 0, 4, 8, 12, 16,
	/// 20. Returns the same pointer so calls can be chained.
	/// </summary>
	internal static unsafe LinearTransform* SetTransform(LinearTransform* a, float m11, float m12, float m13, float m21, float m22, float m23)
	{
		*(float*)a = m11;
		*(float*)((long)a + 8L) = m12;
		*(float*)((long)a + 16L) = m13;
		*(float*)((long)a + 4L) = m21;
		*(float*)((long)a + 12L) = m22;
		*(float*)((long)a + 20L) = m23;
		return a;
	}


	internal static unsafe LinearTransform* CopyTransform(LinearTransform* a, LinearTransform* lt)
	{
		*(float*)a = *(float*)lt;
		*(float*)((long)a + 8L) = *(float*)((long)lt + 8L);
		*(float*)((long)a + 16L) = *(float*)((long)lt + 16L);
		*(float*)((long)a + 4L) = *(float*)((long)lt + 4L);
		*(float*)((long)a + 12L) = *(float*)((long)lt + 12L);
		*(float*)((long)a + 20L) = *(float*)((long)lt + 20L);
		return a;
	}


	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LoadBitmapResource(LockedDIB* a, HINSTANCE__* b, ushort c)
	{
		return false;
	}


	/// <summary>
	/// Uses the same 76-byte LockedDIB construction as the DIB branch of CreateDisplayBitmap.
	/// </summary>
	internal static unsafe CObject* CreateDib()
	{
		LockedDIB* result;
		LockedDIB* ptr = (LockedDIB*)@new(76U);
		bool flag = false;
		try
		{
			if (ptr != null)
			{
				result = Module1.alnk(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
				FreeMemoryBlock((void*)ptr);
		}
		return (CObject*)result;
	}


	internal static unsafe CRuntimeClass* GetDibRuntimeClass()
	{
		return amls();
	}


	// Unloads the bitmap bits when they are no longer needed.
	internal static unsafe void ReleaseDibHandle(LockedDIB* _this)
	{
		// The mode at offset 52 decides where the memory is found. In mode 2 the handle is
		// recovered from the locked pointer at offset 56 through GlobalHandle. In mode 3 the
		// handle is held directly at offset 72. Both modes unlock, free and zero the same seven
		// fields. Any other mode leaves everything as it is.
		switch (*(int*)((long)_this + 52L))
		{
			case 2:
				GlobalUnlock(GlobalHandle(*(int*)((long)_this + 56L)));
				GlobalFree(GlobalHandle(*(int*)((long)_this + 56L)));
				*(int*)((long)_this + 52L) = 0;
				*(int*)((long)_this + 48L) = 0;
				*(int*)((long)_this + 72L) = 0;
				*(int*)((long)_this + 68L) = 0;
				*(int*)((long)_this + 64L) = 0;
				*(int*)((long)_this + 24L) = 0;
				*(int*)((long)_this + 20L) = 0;
				break;
			case 3:
				GlobalUnlock(*(int*)((long)_this + 72L));
				GlobalFree(*(int*)((long)_this + 72L));
				*(int*)((long)_this + 52L) = 0;
				*(int*)((long)_this + 48L) = 0;
				*(int*)((long)_this + 72L) = 0;
				*(int*)((long)_this + 68L) = 0;
				*(int*)((long)_this + 64L) = 0;
				*(int*)((long)_this + 24L) = 0;
				*(int*)((long)_this + 20L) = 0;
				break;
		}
	}


	internal static unsafe void SerializeDib(LockedDIB* _this, CArchive* ar)
	{
	}


	/// <summary>
	/// Does the same lookup and clearing as ReleaseDibHandle, but unlocks without freeing and
	/// returns the handle, so the caller now owns the memory. Modes other than 2 and 3 return null
	/// and leave the fields set.
	/// </summary>
	internal static unsafe void* DetachDibHandle(LockedDIB* a)
	{
		switch (*(int*)((long)a + 52L))
		{
			case 2:
			{
				void* result = GlobalHandle(*(int*)((long)a + 56L));
				GlobalUnlock(GlobalHandle(*(int*)((long)a + 56L)));
				*(int*)((long)a + 52L) = 0;
				*(int*)((long)a + 48L) = 0;
				*(int*)((long)a + 72L) = 0;
				*(int*)((long)a + 68L) = 0;
				*(int*)((long)a + 64L) = 0;
				*(int*)((long)a + 24L) = 0;
				*(int*)((long)a + 20L) = 0;
				return result;
			}

			case 3:
			{
				GlobalUnlock(*(int*)((long)a + 72L));
				int lData = *(int*)((long)a + 72L);
				*(int*)((long)a + 52L) = 0;
				*(int*)((long)a + 48L) = 0;
				*(int*)((long)a + 72L) = 0;
				*(int*)((long)a + 68L) = 0;
				*(int*)((long)a + 64L) = 0;
				*(int*)((long)a + 24L) = 0;
				*(int*)((long)a + 20L) = 0;
				return (void*)lData;
			}
		}
		return null;
	}


	internal static unsafe void InitTransition(WinDETrans* a, CPoint* s, CPoint* e, CPoint* x)
	{
	}


	internal static unsafe void UpdateTransition(WinDETrans* a, CPoint* s, CPoint* e, CPoint* x)
	{
	}


	internal static unsafe void SetTransitionRect(WinDETrans* a, CRect* r)
	{
	}


	internal static unsafe void ResizeTransition(WinDETrans* a, CRect* r)
	{
	}


	internal static unsafe void SetTransitionBounds(WinDETrans* a, CRect* r)
	{
	}


	internal static unsafe void SetTransitionTransform(WinDETrans* a, LinearTransform* lt)
	{
	}


	internal static unsafe int GetTransitionFlags(WinDETrans* a)
	{
		return 0;
	}


	internal static unsafe int GetTransitionFlags(WinDETrans* a, CRefBitmap* rbm)
	{
		return 0;
	}


	internal static unsafe void ApplyNoneTransition(WinDETransNone* a, CPoint* s, CPoint* e, CPoint* x)
	{
	}


	internal static unsafe void ApplySolidTransition(WinDETransSolid* a, CPoint* s, CPoint* e, CPoint* x)
	{
	}


	internal static unsafe int SupportsTransition(WinDETransBitmap* a)
	{
		return 1;
	}


	internal static unsafe CRuntimeClass* GetTransRuntimeClass()
	{
		return amls();
	}


	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsValidTransparency(TransparencyType nTrans)
	{
		// Accepts values from 0 through 12 inclusive.
		if ((int)nTrans >= 0 && (int)nTrans <= 12)
			return true;
		return false;
	}


	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsOpaque(WinDETrans* a)
	{
		// Treats a zero value at offset 4 as opaque.
		return *(int*)((long)a + 4L) == 0;
	}


	internal static unsafe void ShowTransitionPreview(WinDETrans* _this, LockedBitmap* pDIB, [MarshalAs(UnmanagedType.U1)] bool showAsLinear, [MarshalAs(UnmanagedType.U1)] bool withControls, [MarshalAs(UnmanagedType.U1)] bool fastPreview)
	{
	}


	/// <summary>
	/// Ignores trans and returns _this reinterpreted as the base transition type.
	/// </summary>
	internal static unsafe WinDETrans* AsTransition(WinDETransNone* _this, WinDETrans* trans)
	{
		return (WinDETrans*)_this;
	}


	/// <summary>
	/// Widens the byte level to a full int at offset 12, giving a stored range of 0 to 255.
	/// </summary>
	internal static unsafe void SetSolidLevel(WinDETransSolid* a, byte level)
	{
		*(int*)((long)a + 12L) = level;
	}


	/// <summary>
	/// Uses the same allocate-initialize-free-on-throw pattern with a 40-byte block. Unlike the
	/// fill factories, it calls alqs with no extra argument.
	/// </summary>
	internal static unsafe CObject* CreateLinearTransition()
	{
		WinDETransLinear* result;
		WinDETransLinear* ptr = (WinDETransLinear*)@new(40U);
		bool flag = false;
		try
		{
			if (ptr != null)
			{
				result = Module1.alqs(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
				FreeMemoryBlock((void*)ptr);
		}
		return (CObject*)result;
	}


	/// <summary>
	/// Linear transitions keep two points (four ints) at offset 24 and use the same 0 to 1000
	/// scaling as the fills. There is no guard against a zero-width or zero-height rectangle.
	/// </summary>
	internal static unsafe void NormalizeLinearToRect(WinDETransLinear* a, CRect* r)
	{
		int* points = (int*)((long)a + 24L);
		int* rc = (int*)r;
		int num4 = rc[0];
		points[0] = (points[0] - num4) * 1000 / (rc[2] - num4);
		int num3 = rc[1];
		points[1] = (points[1] - num3) * 1000 / (rc[3] - num3);
		int num2 = rc[0];
		points[2] = (points[2] - num2) * 1000 / (rc[2] - num2);
		int num = rc[1];
		points[3] = (points[3] - num) * 1000 / (rc[3] - num);
	}


	/// <summary>
	/// Reverses NormalizeLinearToRect with span*n/1000 plus the rectangle's left or top edge.
	/// </summary>
	internal static unsafe void DenormalizeLinearFromRect(WinDETransLinear* a, CRect* r)
	{
		int* points = (int*)((long)a + 24L);
		int* rc = (int*)r;
		int num4 = rc[0];
		points[0] = (rc[2] - num4) * points[0] / 1000 + num4;
		int num3 = rc[1];
		points[1] = (rc[3] - num3) * points[1] / 1000 + num3;
		int num2 = rc[0];
		points[2] = (rc[2] - num2) * points[2] / 1000 + num2;
		int num = rc[1];
		points[3] = (rc[3] - num) * points[3] / 1000 + num;
	}


	/// <summary>
	/// Follows the same factory pattern as CreateLinearTransition, with a 40-byte block initialized
	/// by alri.
	/// </summary>
	internal static unsafe CObject* CreateRadialTransition()
	{
		WinDETransRadial* result;
		WinDETransRadial* ptr = (WinDETransRadial*)@new(40U);
		bool flag = false;
		try
		{
			if (ptr != null)
			{
				result = Module1.alri(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
				FreeMemoryBlock((void*)ptr);
		}
		return (CObject*)result;
	}


	/// <summary>
	/// Uses the same point layout at offset 24 and the same scaling as NormalizeLinearToRect.
	/// </summary>
	internal static unsafe void NormalizeRadialToRect(WinDETransRadial* a, CRect* r)
	{
		int* points = (int*)((long)a + 24L);
		int* rc = (int*)r;
		int num4 = rc[0];
		points[0] = (points[0] - num4) * 1000 / (rc[2] - num4);
		int num3 = rc[1];
		points[1] = (points[1] - num3) * 1000 / (rc[3] - num3);
		int num2 = rc[0];
		points[2] = (points[2] - num2) * 1000 / (rc[2] - num2);
		int num = rc[1];
		points[3] = (points[3] - num) * 1000 / (rc[3] - num);
	}
}
