internal partial class Module1
{
    /// <summary>
    /// Cause code that the Transfer methods pass to AfxThrowArchiveException when a read returns
    /// fewer bytes than they asked for.
    /// </summary>
    private const int ArchiveEndOfFile = 3;

    /// <summary>
    /// Appends src's point list and per-polygon count array to the end of a's. Each half inserts
    /// src's elements at a's current used count, then sets the used and capacity fields directly.
    /// Used grows by src's count, and capacity grows by the same amount only when used had already
    /// reached capacity. Example: used 5, capacity 5, src count 3 gives capacity 8 and used 8.
    /// </summary>
    internal static unsafe void AppendPolyPolygon(CPolyPolygon* a, CPolyPolygon* src)
    {
        // The point list starts 4 bytes into the object and keeps its used count 28 bytes in, so
        // offset 32 on the object is that same count, the insertion point.
        ListHolder* srcPoints = (ListHolder*)((nint)src + 4);
        ListHolder* points = (ListHolder*)((nint)a + 4);
        InsertObjectElements((ObjectArrayBase*)points, *(int*)((nint)a + 32), (ObjectArrayBase*)srcPoints);
        int pointsUsed = *(int*)((nint)points + 28);
        int pointsCapacity = *(int*)((nint)points + 24);
        if (pointsUsed == pointsCapacity)
        {
            *(int*)((nint)points + 24) = *(int*)((nint)srcPoints + 28) + pointsCapacity;
        }
        *(int*)((nint)points + 28) = *(int*)((nint)srcPoints + 28) + pointsUsed;

        // The same steps repeat for the counts array at offset 36, whose used count sits 28 bytes
        // in, which is offset 64 on the object.
        ArrowHead* srcCounts = (ArrowHead*)((nint)src + 36);
        ArrowHead* counts = (ArrowHead*)((nint)a + 36);
        InsertArrayElements((ArrayBase*)counts, *(int*)((nint)a + 64), (ArrayBase*)srcCounts);
        int countsUsed = *(int*)((nint)counts + 28);
        int countsCapacity = *(int*)((nint)counts + 24);
        if (countsUsed == countsCapacity)
        {
            *(int*)((nint)counts + 24) = *(int*)((nint)srcCounts + 28) + countsCapacity;
        }
        *(int*)((nint)counts + 28) = *(int*)((nint)srcCounts + 28) + countsUsed;
    }

    /// <summary>
    /// Frees both arrays' buffers and zeroes their bookkeeping so the object holds two empty arrays
    /// that can be refilled. Each pointer is nulled after DeleteBlock, so a second reset skips the
    /// free.
    /// </summary>
    internal static unsafe void ResetPolyPolygon(CPolyPolygon* a)
    {
        // The points buffer pointer is at +8. The ints at +12, +16, +28 and +32 are that array's
        // remaining size fields and are zeroed even when the buffer is already null.
        void* points = *(void**)((nint)a + 8);
        if (points != null)
        {
            DeleteBlock(points);
            *(void**)((nint)a + 8) = null;
        }
        *(int*)((nint)a + 16) = 0;
        *(int*)((nint)a + 12) = 0;
        *(int*)((nint)a + 28) = 0;
        *(int*)((nint)a + 32) = 0;

        // The counts buffer at +40 gets the same treatment, with its size fields at +44, +48, +60
        // and +64.
        void* counts = *(void**)((nint)a + 40);
        if (counts != null)
        {
            DeleteBlock(counts);
            *(void**)((nint)a + 40) = null;
        }
        *(int*)((nint)a + 48) = 0;
        *(int*)((nint)a + 44) = 0;
        *(int*)((nint)a + 60) = 0;
        *(int*)((nint)a + 64) = 0;
    }

    /// <summary>
    /// Splits the object into its point list (+4) and counts array (+36) and hands both to the
    /// overload that takes them separately. DrawPolyPolyline does the same.
    /// </summary>
    internal static unsafe void DrawPolyPolygon(CDC* pDC, CPolyPolygon* polypolygon)
    {
        DrawPolyPolygon(pDC, (CArrayPoint*)((nint)polypolygon + 4), (CArrayLong*)((nint)polypolygon + 36));
    }

    internal static unsafe void DrawPolyPolyline(CDC* pDC, CPolyPolygon* polypolygon)
    {
        DrawPolyPolyline(pDC, (CArrayPoint*)((nint)polypolygon + 4), (CArrayLong*)((nint)polypolygon + 36));
    }

    /// <summary>
    /// Allocates 32 bytes and initializes them with InitPointArray. If InitPointArray throws, the
    /// finally frees the block through ___CxxCallUnwindDelDtor so the failed construction does not
    /// leak. A null allocation yields a null result and nothing to free.
    /// </summary>
    internal static unsafe CObject* CreatePointArray()
    {
        CArrayPoint* block = (CArrayPoint*)@new(32u);
        bool constructed = false;
        CArrayPoint* result;
        try
        {
            result = block != null ? InitPointArray(block, 0) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, (void*)block);
            }
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetPointArrayClass()
    {
        return GetObjectClassInfo();
    }

    internal static unsafe void ConstructPoints(CArrayPoint* a, void* p, int n)
    {
    }

    /// <summary>
    /// Points are 8-byte int pairs (x, y) stored back to back, with pCnts giving each of the cnt
    /// polygons' point counts in order. Returns 1 on the first pair of consecutive equal points
    /// inside any polygon, otherwise 0. The last point of one polygon is never compared with the
    /// first point of the next.
    /// </summary>
    internal static unsafe int HasRepeatedPoints(tagPOINT* p, int* pCnts, int cnt)
    {
        for (int polygon = 0; polygon < cnt; polygon++)
        {
            int count = *pCnts;
            // Compares point i with point i+1 (pt[2] and pt[3] are the next x and y), walking from
            // the end. Example: count 4 checks pairs (2,3), (1,2), (0,1). A count of 0 or 1 checks
            // nothing.
            for (int i = count - 2; i >= 0; i--)
            {
                int* pt = (int*)((nint)p + i * 8);
                if (pt[0] == pt[2] && pt[1] == pt[3])
                {
                    return 1;
                }
            }
            // Steps p past this polygon's count points so the next pass starts at the following
            // polygon.
            p = (tagPOINT*)((nint)p + count * 8);
            pCnts++;
        }
        return 0;
    }

    /// <summary>
    /// Runs the same consecutive-duplicate test over a single run of cnt points.
    /// </summary>
    internal static unsafe int HasRepeatedPoints(tagPOINT* p, int cnt)
    {
        for (int i = cnt - 2; i >= 0; i--)
        {
            int* pt = (int*)((nint)p + i * 8);
            if (pt[0] == pt[2] && pt[1] == pt[3])
            {
                return 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Removes every outline record, from index 0 up to the count stored 8 bytes into the record
    /// array. It then frees the buffer at +28 and zeroes its size fields; the pointer is nulled so
    /// a repeat call skips the free.
    /// </summary>
    internal static unsafe void ResetOutline(COutline* a)
    {
        OutlineRecord* record = (OutlineRecord*)((nint)a + 4);
        RemoveOutlineItems(record, 0, *(int*)((nint)record + 8));
        void* overlapCounts = *(void**)((nint)a + 28);
        if (overlapCounts != null)
        {
            DeleteBlock(overlapCounts);
            *(void**)((nint)a + 28) = null;
        }
        *(int*)((nint)a + 36) = 0;
        *(int*)((nint)a + 32) = 0;
        *(int*)((nint)a + 48) = 0;
        *(int*)((nint)a + 52) = 0;
    }

    internal static unsafe void SerializeOutlineRecord(OutlineRecord* a, CArchive* ar)
    {
    }

    internal static unsafe void ClearCurveData(CPolyCurve* a)
    {
    }

    internal static unsafe void LoadCurveRecord(CurveRecord* a, CArchive* ar)
    {
    }

    internal static unsafe CRuntimeClass* GetPolyCurveClass()
    {
        return GetPolyCurveClassInfo();
    }

    /// <summary>
    /// The translation is two doubles, x at +8 and y at +16. After this reset IsIdentityTranslation
    /// returns 1.
    /// </summary>
    internal static unsafe void ResetTranslation(CLtTranslate* a)
    {
        *(double*)((nint)a + 16) = 0d;
        *(double*)((nint)a + 8) = 0d;
    }

    internal static unsafe double GetTranslationX(CLtTranslate* a)
    {
        return *(double*)((nint)a + 8);
    }

    internal static unsafe double GetTranslationY(CLtTranslate* a)
    {
        return *(double*)((nint)a + 16);
    }

    internal static unsafe int IsIdentityTranslation(CLtTranslate* a)
    {
        int result;
        // This is an exact comparison, so any nonzero offset, however small, counts as
        // non-identity. Negative zero compares equal to 0.
        if (*(double*)((nint)a + 8) == 0d && *(double*)((nint)a + 16) == 0d)
            result = 1;
        else
            result = 0;
        return result;
    }

    internal static unsafe int GetTranslateType(CLtTranslate* a)
    {
        return 0;
    }

    /// <summary>
    /// Segments are four ints: x1, y1 at +0 and +4, x2, y2 at +8 and +12. The code first rejects
    /// pairs whose bounding boxes do not overlap in x, then in y. It then solves for the crossing
    /// and checks both segment parameters with sign-aware comparisons instead of division. Returns
    /// 1 and writes the rounded crossing to p only for a proper crossing.
    /// </summary>
    internal static unsafe int IntersectLines(CPoint* p, CLine* l1, CLine* l2)
    {
        int x2 = *(int*)((nint)l1 + 8);
        int x1 = *(int*)l1;
        float dx1 = x2 - x1;
        int x3 = *(int*)l2;
        int x4 = *(int*)((nint)l2 + 8);
        // For l2 the difference is taken start minus end (x3 - x4), the reverse of l1's. The later
        // formulas depend on this sign.
        float dx2 = x3 - x4;
        int minX, maxX;
        if (dx1 < 0f)
        {
            minX = x2;
            maxX = x1;
        }
        else
        {
            maxX = x2;
            minX = x1;
        }
        // When dx2 is positive, x3 is the right end of l2's range, so the range is [x4, x3];
        // otherwise it is [x3, x4]. If either range lies wholly past the other, the segments
        // cannot meet.
        if (dx2 > 0f)
        {
            if (maxX < x4 || x3 < minX)
                return 0;
        }
        else if (maxX < x3 || x4 < minX)
        {
            return 0;
        }

        int y2 = *(int*)((nint)l1 + 12);
        int y1 = *(int*)((nint)l1 + 4);
        float dy1 = y2 - y1;
        int y3 = *(int*)((nint)l2 + 4);
        int y4 = *(int*)((nint)l2 + 12);
        float dy2 = y3 - y4;
        int minY, maxY;
        if (dy1 < 0f)
        {
            minY = y2;
            maxY = y1;
        }
        else
        {
            maxY = y2;
            minY = y1;
        }
        if (dy2 > 0f)
        {
            if (maxY < y4 || y3 < minY)
                return 0;
        }
        else if (maxY < y3 || y4 < minY)
        {
            return 0;
        }

        // The crossing lies at alpha/denominator along l1 and beta/denominator along l2. Both
        // ratios must lie in [0, 1]. When the denominator is negative the comparisons flip, so the
        // test needs no division.
        float ex = x1 - x3;
        float ey = y1 - y3;
        float denominator = (float)((double)dy1 * dx2 - (double)dy2 * dx1);
        float alpha = (float)((double)ex * dy2 - (double)ey * dx2);
        if (denominator > 0f)
        {
            if (alpha < 0f || alpha > denominator)
                return 0;
        }
        else if (alpha > 0f || alpha < denominator)
        {
            return 0;
        }

        float beta = (float)((double)ey * dx1 - (double)ex * dy1);
        if (denominator > 0f)
        {
            if (beta < 0f || beta > denominator)
                return 0;
        }
        else if (beta > 0f || beta < denominator)
        {
            return 0;
        }

        // Parallel segments give a zero denominator. The checks above already return for nonzero
        // alpha or beta, so this line catches the collinear case, which also reports no
        // intersection.
        if (denominator == 0f)
            return 0;

        // Rounds alpha*dx1/denominator to the nearest integer, halves away from zero: half the
        // denominator is added with the same sign as the quotient, then the cast truncates.
        // Example: segments (0,0)-(10,10) and (0,10)-(10,0) give denominator -200 and alpha -100.
        // numX is -1000 and halfX is -100, so (-1100)/(-200) = 5.5 truncates to 5, and x = 0 + 5.
        float numX = (float)((double)alpha * dx1);
        float halfX;
        if (numX < 0f && denominator < 0f || numX >= 0f && denominator >= 0f)
            halfX = (float)(denominator * 0.5);
        else
            halfX = (float)(-denominator * 0.5);
        *(int*)p = (int)(((double)halfX + numX) / denominator) + x1;

        float numY = (float)((double)alpha * dy1);
        float halfY;
        if (numY < 0f && denominator < 0f || numY >= 0f && denominator >= 0f)
            halfY = (float)(denominator * 0.5);
        else
            halfY = (float)(-denominator * 0.5);
        *(int*)((nint)p + 4) = (int)(((double)halfY + numY) / denominator) + *(int*)((nint)l1 + 4);
        return 1;
    }

    /// <summary>
    /// Passes the point list at +4 and the counts array at +36 to the overload that takes them
    /// separately.
    /// </summary>
    internal static unsafe int PointInPolyPolygon(CPoint p, CPolyPolygon* polyPolygon)
    {
        return PointInPolyPolygon(p, (CArrayPoint*)((nint)polyPolygon + 4), (CArrayLong*)((nint)polyPolygon + 36));
    }

    /// <summary>
    /// Passes raw buffers: the point data pointer at +8, the counts data pointer at +40, and the
    /// number of polygons, which is the counts array's used count at +64.
    /// </summary>
    internal static unsafe int PointNearPolyPolygon(CPoint p, CPolyPolygon* polyPolygon, int threshold)
    {
        int count = *(int*)((nint)polyPolygon + 64);
        int* counts = *(int**)((nint)polyPolygon + 40);
        CPoint* points = *(CPoint**)((nint)polyPolygon + 8);
        return PointNearPolyPolygon(p, points, counts, count, threshold);
    }

    /// <summary>
    /// Cohen–Sutherland style clipping. Each region has its own nibble: 15 above the top, 240 below
    /// the bottom, 3840 right of the right edge, 61440 left of the left edge. If both endpoints
    /// share a region the line misses the rectangle and 0 is returned. The loop ends as soon as
    /// either endpoint is inside. Otherwise only the first endpoint is moved onto a rectangle edge
    /// and recoded.
    /// </summary>
    internal static unsafe int ClipLineToRect(CLine* clipped, CLine* l, CRect* r)
    {
        int x1 = *(int*)l;
        int y1 = *(int*)((nint)l + 4);
        int x2 = *(int*)((nint)l + 8);
        int y2 = *(int*)((nint)l + 12);

        while (true)
        {
            ushort code2 = 0;
            ushort code1 = 0;
            int top = *(int*)((nint)r + 4);
            if (y1 < top)
                code1 = 15;
            else if (y1 > *(int*)((nint)r + 12))
                code1 = 240;
            int right = *(int*)((nint)r + 8);
            if (x1 > right)
                code1 |= 3840;
            else if (x1 < *(int*)r)
                code1 |= 61440;
            if (y2 < top)
                code2 = 15;
            else if (y2 > *(int*)((nint)r + 12))
                code2 = 240;
            if (x2 > right)
                code2 |= 3840;
            else if (x2 < *(int*)r)
                code2 |= 61440;

            // A shared bit means both endpoints lie beyond the same edge, so no part of the line
            // can be inside.
            if ((code2 & code1) != 0)
                return 0;
            if (code1 == 0 || code2 == 0)
                break;

            // A top bit on endpoint 1 with no shared bits means y2 >= top > y1, so y2 - y1 is
            // nonzero and MulDiv never divides by zero here. The other three branches hold for the
            // same reason.
            if ((code1 & 15) != 0)
            {
                x1 = MulDiv(x2 - x1, top - y1, y2 - y1) + x1;
                y1 = *(int*)((nint)r + 4);
            }
            else if ((code1 & 240) != 0)
            {
                x1 = MulDiv(x2 - x1, *(int*)((nint)r + 12) - y1, y2 - y1) + x1;
                y1 = *(int*)((nint)r + 12);
            }
            else if ((code1 & 3840) != 0)
            {
                y1 = MulDiv(y2 - y1, right - x1, x2 - x1) + y1;
                x1 = *(int*)((nint)r + 8);
            }
            else if ((code1 & 61440) != 0)
            {
                y1 = MulDiv(y2 - y1, *(int*)r - x1, x2 - x1) + y1;
                x1 = *(int*)r;
            }
        }

        // clipped may be null when the caller only needs the 0/1 answer.
        if (clipped != null)
        {
            *(int*)clipped = x1;
            *(int*)((nint)clipped + 4) = y1;
            *(int*)((nint)clipped + 8) = x2;
            *(int*)((nint)clipped + 12) = y2;
        }
        return 1;
    }

    /// <summary>
    /// Zeroes only the four ints at +20 through +32; the first 20 bytes are left as they are.
    /// Returns a so the call can be chained.
    /// </summary>
    internal static unsafe CLineSegment* ResetLineSegment(CLineSegment* a)
    {
        *(int*)((nint)a + 20) = 0;
        *(int*)((nint)a + 24) = 0;
        *(int*)((nint)a + 28) = 0;
        *(int*)((nint)a + 32) = 0;
        return a;
    }

    /// <summary>
    /// Union, difference and intersection all go through CombinePolyCurves with a different gpc_op.
    /// Only union forwards bSkipSmallObjects; the other two always pass false.
    /// </summary>
    internal static unsafe int UnionPolyCurves(CPolyCurve* polyCurve1, CPolyCurve* polyCurve2, CPolyCurve* pPolyCurve, int errorDiv, int errorMax, int errorMin, CProgress* pProgress, uint nID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bSkipSmallObjects)
    {
        return CombinePolyCurves(polyCurve1, polyCurve2, pPolyCurve, errorDiv, errorMax, errorMin, pProgress, nID, gpc_op.GPC_UNION, bSkipSmallObjects);
    }

    internal static unsafe int DifferencePolyCurves(CPolyCurve* polyCurve1, CPolyCurve* polyCurve2, CPolyCurve* pPolyCurve, int errorDiv, int errorMax, int errorMin, CProgress* pProgress, uint nID)
    {
        return CombinePolyCurves(polyCurve1, polyCurve2, pPolyCurve, errorDiv, errorMax, errorMin, pProgress, nID, gpc_op.GPC_DIFF, false);
    }

    internal static unsafe int IntersectPolyCurves(CPolyCurve* polyCurve1, CPolyCurve* polyCurve2, CPolyCurve* pPolyCurve, int errorDiv, int errorMax, int errorMin, CProgress* pProgress, uint nID)
    {
        return CombinePolyCurves(polyCurve1, polyCurve2, pPolyCurve, errorDiv, errorMax, errorMin, pProgress, nID, gpc_op.GPC_INT, false);
    }

    internal static unsafe void ClearIntersections(CArrayIntersect* a)
    {
        RemoveAllIntersects((IntersectArrayBase*)a);
    }

    internal static unsafe void ClearLineSegments(CArrayLineSegment* a)
    {
        RemoveAllLineSegments((LineSegmentArrayBase*)a);
    }

    /// <summary>
    /// Comparator for sorting by the int at offset 12, ascending. It returns -1, 1 or 0 from
    /// explicit comparisons rather than subtracting, so values far apart cannot overflow the
    /// result.
    /// </summary>
    internal static unsafe int SortLineSegments(void* elem1, void* elem2)
    {
        int index1 = *(int*)((nint)elem1 + 12);
        int index2 = *(int*)((nint)elem2 + 12);
        if (index1 < index2)
            return -1;
        return index1 > index2 ? 1 : 0;
    }

    /// <summary>
    /// Each distance is the crossing's distance from its segment's start, scaled to 1/1024 of that
    /// segment's IDist length. Example: 5 along a segment of length 10 gives (5 &lt;&lt; 10) / 10 =
    /// 512. A zero-length segment makes IntersectLines see a zero denominator and return 0, so the
    /// divisions only run for segments with distinct endpoints.
    /// </summary>
    internal static unsafe int ComputeIntersectDistances(CLine* line1, CLine* line2, CPoint* p, int* dist1, int* dist2)
    {
        if (IntersectLines(p, line1, line2) == 0)
            return 0;
        *dist1 = (IDist(*p, *(CPoint*)line1) << 10) / IDist(*(CPoint*)line1, *(CPoint*)((nint)line1 + 8));
        *dist2 = (IDist(*p, *(CPoint*)line2) << 10) / IDist(*(CPoint*)line2, *(CPoint*)((nint)line2 + 8));
        return 1;
    }

    /// <summary>
    /// Comparator ordering elements by the int at offset 20.
    /// </summary>
    internal static unsafe int FindIntersectIdxm(void* elem1, void* elem2)
    {
        int idx1 = *(int*)((nint)elem1 + 20);
        int idx2 = *(int*)((nint)elem2 + 20);
        if (idx1 < idx2)
            return -1;
        return idx1 > idx2 ? 1 : 0;
    }

    /// <summary>
    /// Orders by the int at offset 12, then breaks ties by the int at offset 20.
    /// </summary>
    internal static unsafe int FindIntersectIdIdxm(void* elem1, void* elem2)
    {
        int id1 = *(int*)((nint)elem1 + 12);
        int id2 = *(int*)((nint)elem2 + 12);
        if (id1 < id2)
            return -1;
        if (id1 > id2)
            return 1;
        int idx1 = *(int*)((nint)elem1 + 20);
        int idx2 = *(int*)((nint)elem2 + 20);
        if (idx1 < idx2)
            return -1;
        return idx1 > idx2 ? 1 : 0;
    }

    /// <summary>
    /// Sums (x_i - x_{i+1}) * (y_{i+1} + y_i) over the size - 1 edges between stored neighbours; no
    /// edge from the last point back to the first is added. A negative sum returns -1. Anything
    /// else, including zero area or size 1 or less, returns 1. Example:
    /// (0,0),(10,0),(10,10),(0,10),(0,0) sums to 200, so the result is 1.
    /// </summary>
    internal static unsafe int GetPolygonOrientation(CPoint* points, int size)
    {
        float area = 0f;
        int edges = size - 1;
        if (0 < edges)
        {
            int* pt = (int*)points;
            for (int i = 0; i < edges; i++)
            {
                area = (float)((double)(float)((pt[0] - pt[2]) * (pt[3] + pt[1])) + area);
                pt += 2;
            }
            if (area < 0f)
                return -1;
        }
        return 1;
    }

    /// <summary>
    /// Bounds-checks against the count at +8 and then indexes 24-byte elements. Out-of-range
    /// indices throw; the null return is only reached if the throw returns.
    /// </summary>
    internal static unsafe CIntersect* GetIntersectAt(IntersectArray* a, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)a + 8))
            return (CIntersect*)(*(byte**)((nint)a + 4) + nIndex * 24);
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// The low bit of the archive mode at +24 marks loading. When loading, the count is read and
    /// the array resized first, so the byte transfer below has a buffer of that many elements. When
    /// storing, only the count is written before the data.
    /// </summary>
    internal static unsafe void SerializeIntersects(IntersectArray* a, CArchive* b)
    {
        if ((*(int*)((nint)b + 24) & 1) == 0)
        {
            WriteArchiveCount(b, (uint)*(int*)((nint)a + 8));
        }
        else
        {
            uint count = ReadArchiveCount(b);
            SetIntersectArraySize(a, (int)count, -1);
        }
        TransferIntersects(b, *(CIntersect**)((nint)a + 4), *(int*)((nint)a + 8));
    }

    internal static unsafe void ConstructIntersects(IntersectArrayBase* a, void* p, int n)
    {
    }

    internal static unsafe void StoreIntersects(IntersectArrayBase* a, CArchive* ar)
    {
        SerializeIntersectBase(a, ar);
    }

    internal static unsafe CLineSegment* GetLineSegmentAt(LineSegmentArray* a, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)a + 8))
            return (CLineSegment*)(*(byte**)((nint)a + 4) + nIndex * 36);
        AfxThrowInvalidArgException();
        return null;
    }

    internal static unsafe void SerializeLineSegments(LineSegmentArray* a, CArchive* b)
    {
        if ((*(int*)((nint)b + 24) & 1) == 0)
        {
            WriteArchiveCount(b, (uint)*(int*)((nint)a + 8));
        }
        else
        {
            uint count = ReadArchiveCount(b);
            SetLineSegmentArraySize(a, (int)count, -1);
        }
        TransferLineSegments(b, *(CLineSegment**)((nint)a + 4), *(int*)((nint)a + 8));
    }

    internal static unsafe void ConstructLineSegments(LineSegmentArrayBase* a, void* p, int n)
    {
    }

    internal static unsafe void StoreLineSegments(LineSegmentArrayBase* a, CArchive* ar)
    {
        SerializeLineSegmentBase(a, ar);
    }

    /// <summary>
    /// Copies elements as raw bytes in chunks. 89478485 elements times 24 bytes is 2147483640,
    /// which fits an int, so the (int) cast that advances the pointer stays positive. A short read
    /// throws with ArchiveEndOfFile. A null buffer with a nonzero count throws; a zero count moves
    /// nothing.
    /// </summary>
    internal static unsafe void TransferIntersects(CArchive* ar, CIntersect* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
            AfxThrowInvalidArgException();

        uint remaining = (uint)nCount;
        CIntersect* element = pElements;
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            while (remaining > 0u)
            {
                uint chunk = remaining < 89478485u ? remaining : 89478485u;
                uint bytes = chunk * 24u;
                WriteArchiveBytes(ar, (void*)element, bytes);
                remaining -= chunk;
                element = (CIntersect*)((nint)element + (int)bytes);
            }
        }
        else
        {
            while (remaining > 0u)
            {
                uint chunk = remaining < 89478485u ? remaining : 89478485u;
                uint bytes = chunk * 24u;
                if (ReadArchiveBytes(ar, (void*)element, bytes) != bytes)
                {
                    AfxThrowArchiveException(ArchiveEndOfFile, 0);
                    break;
                }
                remaining -= chunk;
                element = (CIntersect*)((nint)element + (int)bytes);
            }
        }
    }

    /// <summary>
    /// Same chunking for 36-byte elements: 59652323 × 36 = 2147483628, which also stays below
    /// int.MaxValue.
    /// </summary>
    internal static unsafe void TransferLineSegments(CArchive* ar, CLineSegment* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
            AfxThrowInvalidArgException();

        uint remaining = (uint)nCount;
        CLineSegment* element = pElements;
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            while (remaining > 0u)
            {
                uint chunk = remaining < 59652323u ? remaining : 59652323u;
                uint bytes = chunk * 36u;
                WriteArchiveBytes(ar, (void*)element, bytes);
                remaining -= chunk;
                element = (CLineSegment*)((nint)element + (int)bytes);
            }
        }
        else
        {
            while (remaining > 0u)
            {
                uint chunk = remaining < 59652323u ? remaining : 59652323u;
                uint bytes = chunk * 36u;
                if (ReadArchiveBytes(ar, (void*)element, bytes) != bytes)
                {
                    AfxThrowArchiveException(ArchiveEndOfFile, 0);
                    break;
                }
                remaining -= chunk;
                element = (CLineSegment*)((nint)element + (int)bytes);
            }
        }
    }

    internal static unsafe CRuntimeClass* GetCurveObjectClass()
    {
        return GetObjectClassInfo();
    }

    /// <summary>
    /// Empties the point list and the flag block and clears the int at +68, which the index helpers
    /// below read as the closed flag.
    /// </summary>
    internal static unsafe void ResetCurve(CCurve* a)
    {
        SetListSize((ListHolder*)((nint)a + 4), 0);
        SetBlockSize((LongCurveBlock*)((nint)a + 36), 0);
        *(int*)((nint)a + 68) = 0;
    }

    /// <summary>
    /// Copies both arrays and the closed flag from src, then returns a for chaining.
    /// </summary>
    internal static unsafe CCurve* CopyCurve(CCurve* a, CCurve* src)
    {
        AssignArrayFrom((ListHolder*)((nint)a + 4), (ListHolder*)((nint)src + 4));
        AssignBlockFrom((LongCurveBlock*)((nint)a + 36), (LongCurveBlock*)((nint)src + 36));
        *(int*)((nint)a + 68) = *(int*)((nint)src + 68);
        return a;
    }

    internal static unsafe int GetCurvePointCount(CCurve* a)
    {
        return *(int*)((nint)a + 32);
    }

    /// <summary>
    /// Appends pts to the point list, fixing used and capacity the same way as AppendPolyPolygon.
    /// It then grows the flag block at +36 by the same number of entries and fills each new entry
    /// with 16. The old length is read from the flag block's count at +64, not from the point list.
    /// Example: 3 flags, 2 appended points gives 5 flags, with entries 3 and 4 set to 16.
    /// </summary>
    internal static unsafe void AppendCurvePoints(CCurve* a, CArrayPoint* pts)
    {
        ListHolder* points = (ListHolder*)((nint)a + 4);
        InsertObjectElements((ObjectArrayBase*)points, *(int*)((nint)a + 32), (ObjectArrayBase*)pts);
        int used = *(int*)((nint)points + 28);
        int capacity = *(int*)((nint)points + 24);
        if (used == capacity)
        {
            *(int*)((nint)points + 24) = *(int*)((nint)pts + 28) + capacity;
        }
        *(int*)((nint)points + 28) = *(int*)((nint)pts + 28) + used;

        int oldCount = *(int*)((nint)a + 64);
        SetBlockSize((LongCurveBlock*)((nint)a + 36), *(int*)((nint)pts + 28) + oldCount);
        short* flags = (short*)(*(byte**)((nint)a + 40) + oldCount * 2);
        for (int i = *(int*)((nint)pts + 28) - 1; i >= 0; i--)
        {
            flags[i] = 16;
        }
    }

    /// <summary>
    /// Appends src's points and src's flag block to the end of a's, using the same
    /// insert-then-fix-counts steps as AppendPolyPolygon for each.
    /// </summary>
    internal static unsafe void AppendCurve(CCurve* a, CCurve* src)
    {
        ListHolder* srcPoints = (ListHolder*)((nint)src + 4);
        ListHolder* points = (ListHolder*)((nint)a + 4);
        InsertObjectElements((ObjectArrayBase*)points, *(int*)((nint)a + 32), (ObjectArrayBase*)srcPoints);
        int pointsUsed = *(int*)((nint)points + 28);
        int pointsCapacity = *(int*)((nint)points + 24);
        if (pointsUsed == pointsCapacity)
        {
            *(int*)((nint)points + 24) = *(int*)((nint)srcPoints + 28) + pointsCapacity;
        }
        *(int*)((nint)points + 28) = *(int*)((nint)srcPoints + 28) + pointsUsed;

        LongCurveBlock* srcFlags = (LongCurveBlock*)((nint)src + 36);
        LongCurveBlock* flags = (LongCurveBlock*)((nint)a + 36);
        InsertBlockElements((LongCurveBlockBase*)flags, *(int*)((nint)a + 64), (LongCurveBlockBase*)srcFlags);
        int flagsUsed = *(int*)((nint)flags + 28);
        int flagsCapacity = *(int*)((nint)flags + 24);
        if (flagsUsed == flagsCapacity)
        {
            *(int*)((nint)flags + 24) = *(int*)((nint)srcFlags + 28) + flagsCapacity;
        }
        *(int*)((nint)flags + 28) = *(int*)((nint)srcFlags + 28) + flagsUsed;
    }

    /// <summary>
    /// Frees the point buffer at +8 and the flag buffer at +40 and zeroes all their size fields.
    /// The closed flag at +68 is left unchanged.
    /// </summary>
    internal static unsafe void ResetCurveData(CCurve* a)
    {
        void* points = *(void**)((nint)a + 8);
        if (points != null)
        {
            DeleteBlock(points);
            *(void**)((nint)a + 8) = null;
        }
        *(int*)((nint)a + 16) = 0;
        *(int*)((nint)a + 12) = 0;
        *(int*)((nint)a + 28) = 0;
        *(int*)((nint)a + 32) = 0;

        void* flags = *(void**)((nint)a + 40);
        if (flags != null)
        {
            DeleteBlock(flags);
            *(void**)((nint)a + 40) = null;
        }
        *(int*)((nint)a + 48) = 0;
        *(int*)((nint)a + 44) = 0;
        *(int*)((nint)a + 60) = 0;
        *(int*)((nint)a + 64) = 0;
    }

    /// <summary>
    /// Transforms the point list in place, passing it as both source and destination. Nothing is
    /// done when the curve has no points.
    /// </summary>
    internal static unsafe void TransformCurvePoints(CCurve* a, CLtBase* lt)
    {
        if (*(int*)((nint)a + 32) != 0)
        {
            CArrayPoint* points = (CArrayPoint*)((nint)a + 4);
            TransformPoints(lt, points, points);
        }
    }

    internal static unsafe void SwapCurvePoints(CCurve* a, int i, int j)
    {
        RemoveItems((ListHolder*)((nint)a + 4), i, j);
        RemoveBlockItems((LongCurveBlock*)((nint)a + 36), i, j);
    }

    internal static unsafe void SetCurveFlag(CCurve* a, int f)
    {
        *(int*)((nint)a + 68) = f;
    }

    internal static unsafe void OnCurveChanged(CCurve* a)
    {
    }

    /// <summary>
    /// Inserts flag 16 and then the point at index 0, so the new point becomes the curve's first.
    /// Each array's used count then goes up by one, and its capacity by one only when the array was
    /// full.
    /// </summary>
    internal static unsafe void AddCurvePoint(CCurve* a, CPoint pt)
    {
        LongCurveBlock* flags = (LongCurveBlock*)((nint)a + 36);
        InsertBlockElements((LongCurveBlockBase*)flags, 0, (short)16, 1);
        int flagsUsed = *(int*)((nint)flags + 28);
        int flagsCapacity = *(int*)((nint)flags + 24);
        if (flagsUsed == flagsCapacity)
        {
            *(int*)((nint)flags + 24) = flagsCapacity + 1;
        }
        *(int*)((nint)flags + 28) = flagsUsed + 1;

        ListHolder* points = (ListHolder*)((nint)a + 4);
        InsertObjectElements((ObjectArrayBase*)points, 0, pt, 1);
        int pointsUsed = *(int*)((nint)points + 28);
        int pointsCapacity = *(int*)((nint)points + 24);
        if (pointsUsed == pointsCapacity)
        {
            *(int*)((nint)points + 24) = pointsCapacity + 1;
        }
        *(int*)((nint)points + 28) = pointsUsed + 1;
    }

    /// <summary>
    /// An empty curve yields an all-zero rectangle instead of calling GetPointBounds. In both cases
    /// b is returned.
    /// </summary>
    internal static unsafe CRect* GetCurveBounds(CCurve* a, CRect* b)
    {
        if (*(int*)((nint)a + 32) == 0)
        {
            *(int*)b = 0;
            *(int*)((nint)b + 4) = 0;
            *(int*)((nint)b + 8) = 0;
            *(int*)((nint)b + 12) = 0;
            return b;
        }
        GetPointBounds((CArrayPoint*)((nint)a + 4), b);
        return b;
    }

    /// <summary>
    /// Clears pPts first so the result holds only this curve's flattened points, not anything the
    /// buffer held before.
    /// </summary>
    internal static unsafe void FlattenCurve(CCurve* a, CArrayPoint* pPts, CLtBase* lt, int depth, int error, int segsPerThou)
    {
        SetListSize((ListHolder*)pPts, 0);
        AppendFlattenedCurve(a, pPts, lt, depth, error, segsPerThou);
    }

    /// <summary>
    /// For a closed curve the last stored point is treated as a repeat of the first. Stepping onto
    /// index count-1 wraps to 0, and stepping onto count gives 1. An open curve returns -1 past the
    /// end. Example: closed with 5 points, next(3) = 0 and next(4) = 1; open with 5 points, next(4)
    /// = -1.
    /// </summary>
    internal static unsafe int GetNextCurveIndex(CCurve* a, int index)
    {
        index = index + 1;
        int isClosed = *(int*)((nint)a + 68);
        if (isClosed != 0 && index == *(int*)((nint)a + 32) - 1)
            return 0;
        if (isClosed != 0 && index == *(int*)((nint)a + 32))
            return 1;
        if (isClosed == 0 && index >= *(int*)((nint)a + 32))
            return -1;
        return index;
    }

    /// <summary>
    /// For a closed curve, stepping back from 0 lands on count-2, skipping the repeated last point.
    /// An open curve returns -1. Example: 5 points closed, prev(0) = 3.
    /// </summary>
    internal static unsafe int GetPrevCurveIndex(CCurve* a, int index)
    {
        index = index - 1;
        int isClosed = *(int*)((nint)a + 68);
        if (isClosed != 0 && index < 0)
            return *(int*)((nint)a + 32) - 2;
        if (isClosed == 0 && index < 0)
            return -1;
        return index;
    }

    /// <summary>
    /// Zeroes all eight ints of the Bezier and returns a.
    /// </summary>
    internal static unsafe CParametricBezier* ResetBezier(CParametricBezier* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        *(int*)((nint)a + 12) = 0;
        *(int*)((nint)a + 16) = 0;
        *(int*)((nint)a + 20) = 0;
        *(int*)((nint)a + 24) = 0;
        *(int*)((nint)a + 28) = 0;
        return a;
    }

    /// <summary>
    /// Allocates 264 bytes and initializes them with InitEnvelope. The block is freed if
    /// InitEnvelope throws, as in CreatePointArray.
    /// </summary>
    internal static unsafe CObject* CreateEnvelope()
    {
        CEnvelope* block = (CEnvelope*)@new(264u);
        bool constructed = false;
        CEnvelope* result;
        try
        {
            result = block != null ? InitEnvelope(block) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeMemoryBlock, (void*)block);
            }
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetEnvelopeClass()
    {
        return GetEnvelopeClassInfo();
    }

    /// <summary>
    /// Transforms the poly curve at +4 and then calls UpdateEnvelope on the same object.
    /// </summary>
    internal static unsafe void TransformEnvelope(CEnvelope* a, CLtBase* lt)
    {
        TransformPolyCurve((CPolyCurve*)((nint)a + 4), lt);
        UpdateEnvelope(a);
    }

    internal static unsafe void ResetEnvelope(CEnvelope* a)
    {
        UpdateEnvelope(a);
    }

    /// <summary>
    /// srcPoints is read before any resize. When pDest and srce differ, dest takes srce's counts
    /// and is resized to srce's point count (+32), so ApplyEnvelope writes into a buffer of the
    /// same length. When they are the same, points are mapped in place.
    /// </summary>
    internal static unsafe void CopyEnvelopePolygons(CEnvelope* a, CPolyPolygon* pDest, CPolyPolygon* srce)
    {
        CPoint* srcPoints = *(CPoint**)((nint)srce + 8);
        CArrayPoint* destPoints = (CArrayPoint*)((nint)pDest + 4);
        if (pDest != srce)
        {
            AssignCountsFrom((ArrowHead*)((nint)pDest + 36), (ArrowHead*)((nint)srce + 36));
            SetListSize((ListHolder*)destPoints, *(int*)((nint)srce + 32));
        }
        ApplyEnvelope(a, *(CPoint**)((nint)destPoints + 4), srcPoints, *(int*)((nint)srce + 32));
    }

    internal static unsafe void SimplifyPolyPolygon(CPolyPolygon* polyPolygon, int error)
    {
        SimplifyPolyPolygon((CArrayPoint*)((nint)polyPolygon + 4), (CArrayLong*)((nint)polyPolygon + 36), error);
    }

    /// <summary>
    /// Simplifies in place, with the buffer as both input and output. The list is then cut to the
    /// count SimplifyPoints returns.
    /// </summary>
    internal static unsafe void SimplifyPoints(CArrayPoint* res, int error)
    {
        int count = *(int*)((nint)res + 28);
        CPoint* points = *(CPoint**)((nint)res + 4);
        int newCount = SimplifyPoints(points, points, count, error);
        SetListSize((ListHolder*)res, newCount);
    }

    /// <summary>
    /// newParams gets one entry per sample from first to last inclusive. Each new value comes from
    /// a Newton–Raphson step starting at the old parameter with the same offset. Example: first 3
    /// and last 5 give 3 parameters, and sample 3 uses params[0]. A sample index outside the
    /// samples array throws.
    /// </summary>
    internal static unsafe void ReparameterizeSamples(ParamArray* newParams, CArrayPoint* samples, int first, int last, ParamArray* @params, CParametricBezier* bezCurve)
    {
        SetParamCount(newParams, last - first + 1);
        int index = 0;
        for (int sample = first; sample <= last; sample++, index++)
        {
            if (sample < 0 || sample >= *(int*)((nint)samples + 8))
            {
                AfxThrowInvalidArgException();
                break;
            }
            CPoint* point = (CPoint*)(*(byte**)((nint)samples + 4) + sample * 8);
            double* param = GetDoubleAt((DoubleArray*)@params, index);
            *GetDoubleRefAt((DoubleArray*)newParams, index) = NewtonRaphsonRootFind(bezCurve, *point, *param);
        }
    }

    /// <summary>
    /// Inclusive range test that accepts the bounds in either order. Example: (5, 3, 1) returns 1.
    /// When lo equals hi, only a equal to them passes.
    /// </summary>
    internal static int IsBetweenInclusive(int lo, int a, int hi)
    {
        int result;
        if (lo < hi)
            result = (lo <= a && a <= hi) ? 1 : 0;
        else
            result = (hi <= a && a <= lo) ? 1 : 0;
        return result;
    }

    /// <summary>
    /// Bounds-checked access to 8-byte elements, with the count at +8 and the data at +4.
    /// GetDoubleAt below does the same.
    /// </summary>
    internal static unsafe double* GetDoubleRefAt(DoubleArray* a, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)a + 8))
            return (double*)(*(byte**)((nint)a + 4) + nIndex * 8);
        AfxThrowInvalidArgException();
        return null;
    }

    internal static unsafe double* GetDoubleAt(DoubleArray* a, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)a + 8))
            return (double*)(*(byte**)((nint)a + 4) + nIndex * 8);
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Same load/store pattern as SerializeIntersects: the count is read and the array resized
    /// before the doubles are transferred.
    /// </summary>
    internal static unsafe void SerializeParams(DoubleArray* a, CArchive* b)
    {
        if ((*(int*)((nint)b + 24) & 1) == 0)
        {
            WriteArchiveCount(b, (uint)*(int*)((nint)a + 8));
        }
        else
        {
            uint count = ReadArchiveCount(b);
            SetDoubleArraySize(a, (int)count, -1);
        }
        TransferDoubles(b, *(double**)((nint)a + 4), *(int*)((nint)a + 8));
    }

    internal static unsafe void ConstructParams(ParamArray* a, void* p, int n)
    {
    }

    internal static unsafe void StoreParams(ParamArray* a, CArchive* ar)
    {
        SerializeParamBase(a, ar);
    }

    /// <summary>
    /// Runs DestroyVector on each 16-byte element before freeing the buffer, so every element is
    /// cleaned up before its memory goes. The count and the int at +12 are zeroed even when there
    /// was no buffer.
    /// </summary>
    internal static unsafe void ClearVectors(VectorArray* a)
    {
        void** data = (void**)((nint)a + 4);
        if (*data != null)
        {
            int* count = (int*)((nint)a + 8);
            int offset = 0;
            for (int i = 0; i < *count; i++)
            {
                DestroyVector((CVector*)((byte*)*data + offset));
                offset += 16;
            }
            DeleteBlock(*data);
            *data = null;
        }
        *(int*)((nint)a + 12) = 0;
        *(int*)((nint)a + 8) = 0;
    }

    /// <summary>
    /// Bounds-checked access to 16-byte vector elements; out-of-range indices throw.
    /// </summary>
    internal static unsafe CVector* GetVectorAt(VectorArray* a, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)a + 8))
            return (CVector*)(*(byte**)((nint)a + 4) + nIndex * 16);
        AfxThrowInvalidArgException();
        return null;
    }
}
