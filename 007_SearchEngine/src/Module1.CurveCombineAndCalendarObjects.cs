/*
 * Gathers flat helpers that work on raw object layouts by byte offset from a base pointer:
 * removing entries from a chained hash map keyed by time values, moving element arrays through an
 * archive in chunks, and small create, copy, accessor and lookup routines for several drawable
 * object kinds. Each create helper allocates a fixed byte size, runs an initializer, and frees the
 * block if that initializer throws. The serialize helpers pick their branch from bit 0 of the int
 * at offset 24 of the archive. Static ints such as mhn, mjh and mlo are written by a setter and
 * read back by a getter that ignores its object argument.
 */
using cli;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal static unsafe int RemoveMapEntry(AssocHashMap* a, CMapTime* key)
	{
		// The int at offset 4 is the bucket table pointer; zero means no table has been built yet,
		// so nothing can match and 0 is returned.
		if (*(int*)((nint)a + 4) == 0)
		{
			return 0;
		}
		AssocHashMap.CAssoc* ptr;
		// The afdl value picks a slot by modulo of the bucket count at offset 8, each slot being 4
		// bytes; for example value 37 with 8 buckets gives slot 5, at table plus 20.
		uint num = afdl(key);
		AssocHashMap.CAssoc** ptr2 = (AssocHashMap.CAssoc**)((int)(num % (uint)(*(int*)((nint)a + 8)) * 4u) + *(int*)((nint)a + 4));
		// ptr2 always holds the address of the link that points at ptr (first the bucket slot,
		// then a node's next field), so the node can be unlinked with one store once found.
		for (ptr = (AssocHashMap.CAssoc*)(*(int*)ptr2); ptr != null; ptr = (AssocHashMap.CAssoc*)(*(int*)ptr2))
		{
			// The stored value at offset 24 is checked first so CompareMapTimes only runs on nodes
			// whose afdl value already matches; the node start is passed as the key, so each node
			// keeps its key at offset 0.
			if (*(int*)((nint)ptr + 24) == (int)num && CompareMapTimes((CMapTime*)ptr, key) != 0)
			{
				break;
			}
			// The next-node link of each node lives at offset 20.
			ptr2 = (AssocHashMap.CAssoc**)((nint)ptr + 20);
		}
		if (ptr != null)
		{
			// Unlinks the node by pointing the previous link at its successor, then pushes the
			// node onto the list headed at offset 16 and drops the count at offset 12 by one.
			AssocHashMap.CAssoc** ptr4 = (AssocHashMap.CAssoc**)((nint)ptr + 20);
			*(int*)ptr2 = *(int*)ptr4;
			*(int*)ptr4 = *(int*)((nint)a + 16);
			*(int*)((nint)a + 16) = (int)ptr;
			*(int*)((nint)a + 12) = *(int*)((nint)a + 12) + -1;
			// When the last entry is gone the map is handed to afgr; 1 is returned either way once
			// a node was removed.
			if (*(int*)((nint)a + 12) == 0)
			{
				afgr(a);
			}
			return 1;
		}
		return 0;
	}

	internal static unsafe std.MapEntry* AssignMapValue(std.MapBase* a, std.MapEntry* b, std.MapKeyValue* _Val)
	{
		// afgv derives a value from _Val through the map's key traits, and afgo stores it into
		// entry b; b itself is returned unchanged.
		afgo(a, b, afgv((std.MapKeyTraits*)a, _Val), false);
		return b;
	}

	internal static unsafe int CompareMapTimes(CMapTime* pElement1, CMapTime* pElement2)
	{
		// Either pointer being null throws before any field is read.
		if (pElement1 == null || pElement2 == null)
		{
			AfxThrowInvalidArgException();
		}
		int result;
		// Only the four ushort fields at offsets 6, 2, 0 and 8 take part; other bytes of the
		// 16-byte element are ignored. The result is 1 for equal and 0 otherwise, not an ordering.
		if (*(ushort*)((nint)pElement1 + 6) == *(ushort*)((nint)pElement2 + 6) && *(ushort*)((nint)pElement1 + 2) == *(ushort*)((nint)pElement2 + 2) && *(ushort*)pElement1 == *(ushort*)pElement2 && *(ushort*)((nint)pElement1 + 8) == *(ushort*)((nint)pElement2 + 8))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal static unsafe void SerializeMapTimes(CArchive* ar, CMapTime* pElements, int nCount)
	{
		// A zero count with a null pointer is allowed; both loops then run zero times.
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		// Bit 0 clear writes through amkw with no result check; bit 0 set goes to the amkx branch
		// below, which checks the byte count returned.
		if ((*(int*)((nint)ar + 24) & 1) == 0)
		{
			uint num = (uint)nCount;
			CMapTime* ptr = pElements;
			while (num > 0u)
			{
				// Elements are 16 bytes, so a chunk is capped at 134217727 elements, keeping the
				// byte count at 2147483632, below the int limit used to advance ptr; 3 elements
				// give a single 48-byte chunk.
				uint num2 = ((num < 134217727u) ? num : 134217727u);
				uint num3 = num2 * 16;
				amkw(ar, (void*)ptr, num3);
				num -= num2;
				ptr = (CMapTime*)((nint)ptr + (int)num3);
			}
			return;
		}
		uint num4 = (uint)nCount;
		CMapTime* ptr2 = pElements;
		while (num4 > 0u)
		{
			uint num5 = ((num4 < 134217727u) ? num4 : 134217727u);
			uint num6 = num5 * 16;
			// A short transfer throws an archive exception with code 3 instead of leaving the rest
			// of the array partly filled.
			if (num6 != amkx(ar, (void*)ptr2, num6))
			{
				AfxThrowArchiveException(3, 0);
				return;
			}
			num4 -= num5;
			ptr2 = (CMapTime*)((nint)ptr2 + (int)num6);
		}
	}

	internal static unsafe void SerializePointerArray(CArchive* ar, CArtTextDo** pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		if ((*(int*)((nint)ar + 24) & 1) == 0)
		{
			uint num = (uint)nCount;
			CArtTextDo** ptr = pElements;
			while (num > 0u)
			{
				// Pointer elements are 4 bytes, so the cap of 536870911 elements keeps each chunk
				// at 2147483644 bytes, inside int range for the pointer step.
				uint num2 = ((num < 536870911u) ? num : 536870911u);
				amkw(ar, (void*)ptr, num2 * 4);
				num -= num2;
				ptr = (CArtTextDo**)((nint)ptr + (int)(num2 * 4));
			}
			return;
		}
		uint num3 = (uint)nCount;
		CArtTextDo** ptr2 = pElements;
		while (num3 > 0u)
		{
			uint num4 = ((num3 < 536870911u) ? num3 : 536870911u);
			uint num5 = num4 * 4;
			// Any chunk that comes back short stops the loop with an archive exception.
			if (num5 != amkx(ar, (void*)ptr2, num5))
			{
				AfxThrowArchiveException(3, 0);
				return;
			}
			num3 -= num4;
			ptr2 = (CArtTextDo**)((nint)ptr2 + (int)num5);
		}
	}

	internal static unsafe int IsCombinePersistable(CCombineDo* a)
	{
		return 1;
	}

	internal static unsafe CDoContainer* GetCombineDoContainer(CCombineDo* a)
	{
		// The container is embedded at offset 96, so the result is an interior address; a null
		// object gives null, not address 96.
		return (CDoContainer*)(void*)((a != null) ? ((nint)a + 96) : 0);
	}

	internal static unsafe int ContainsCombineObject(CCombineDo* a, CBaseDo* pObj)
	{
		// The object list is embedded at offset 4, with its element array at list offset 4 and its
		// count at list offset 8; both are passed to Find with the object sought.
		return Find(*(void***)((nint)a + 4 + 4), *(int*)((nint)a + 4 + 8), (void*)pObj);
	}

	internal static unsafe void RemoveAllCombineObjects(CCombineDo* a)
	{
		ObjectList* a2 = (ObjectList*)((nint)a + 4);
		// Removes from index 0 a count equal to the list's current size, emptying it.
		afiv(a2, 0, *(int*)((nint)a2 + 8));
	}

	internal static unsafe int GetCombineVersionStamp(CCombineDo* _)
	{
		return mgw;
	}

	internal static unsafe CDoContainer* GetCombineOwnerContainer(CCombineDo* a)
	{
		// Reads a pointer stored 40 bytes before a, so a must point at least that far into its
		// allocation.
		return (CDoContainer*)(*(int*)((nint)a - 40));
	}

	internal static unsafe CBaseDo* AssignCombineObject(CCombineDo* a, CBaseDo* obj)
	{
		// Forwards to the CObjectWa overload and returns a itself so calls can be chained.
		AssignCombineObject(a, (CObjectWa*)obj);
		return (CBaseDo*)(void*)a;
	}

	internal static unsafe void ClearCombineObject(CCombineDo* a)
	{
		aevy((CBaseDo*)a);
	}

	internal static unsafe CObject* CreateCombineObject()
	{
		// The object needs 124 bytes; a null allocation yields null without calling afhe.
		CCombineDo* _Ptr = (CCombineDo*)@new(124u);
		CCombineDo* result;
		try
		{
			result = (_Ptr != null) ? (CCombineDo*)afhe(_Ptr) : null;
		}
		catch
		{
			// If the initializer throws, the raw block is freed with FreeMemoryBlock and the
			// exception rethrown, so a half-built object is never returned.
			___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), _Ptr);
			throw;
		}
		return (CObject*)result;
	}

	internal static unsafe CRuntimeClass* GetCombineRuntimeClass()
	{
		return afor();
	}

	internal static unsafe void ReleaseCombineResources(CCombineDo* a)
	{
		// The base part is released through afqa first, then the container embedded at offset 96,
		// the same address GetCombineDoContainer returns.
		afqa((CFilledDo*)a);
		wgg((CDoContainer*)((nint)a + 96));
	}

	internal static unsafe void SetCombineColor(CCombineDo* pObj, CRefColour* col)
	{
		// The colour goes to both the object and its embedded container so the two stay in step.
		afqb((CFilledDo*)pObj, col);
		wgi((CDoContainer*)(void*)((nint)pObj + 96), col);
	}

	internal static unsafe void SerializeNoOp(ObjectList* _, CArchive* __)
	{
	}

	internal static unsafe CObject* CreateCurveTextObject()
	{
		// 184 bytes; same allocate, initialize, free-on-throw pattern as the other create helpers.
		CCurveTextDo* _Ptr = (CCurveTextDo*)@new(184u);
		CCurveTextDo* result;
		try
		{
			result = (_Ptr != null) ? (CCurveTextDo*)afjf(_Ptr) : null;
		}
		catch
		{
			___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), _Ptr);
			throw;
		}
		return (CObject*)result;
	}

	internal static unsafe CRuntimeClass* GetCurveTextRuntimeClass()
	{
		return aevr();
	}

	internal static unsafe int IsCurveTextPersistable(CCurveTextDo* _)
	{
		return 1;
	}

	internal static void SetCurveTextId(int id)
	{
		// Stores into the static mhn that GetCurveTextId returns for every object.
		mhn = id;
	}

	internal static unsafe int GetCurveTextId(CCurveTextDo* _)
	{
		return mhn;
	}

	internal static unsafe CDoContainer* GetCurveTextContainer(CCurveTextDo* a)
	{
		// Embedded container at offset 76; a null object gives null.
		return (CDoContainer*)(void*)((a != null) ? ((nint)a + 76) : 0);
	}

	internal static unsafe int ContainsCurveObject(CCurveTextDo* a, CBaseDo* pObj)
	{
		return Find(*(void***)((nint)a + 4 + 4), *(int*)((nint)a + 4 + 8), (void*)pObj);
	}

	internal static unsafe int GetCurveSegmentCount(CCurveTextDo* a)
	{
		// The object list sits at offset 4, so its count is at offset 12.
		int num = *(int*)((nint)a + 12);
		int result;
		// When the int at offset 96 is nonzero and the list is not empty, one entry is left out of
		// the count: 5 entries give 4, while 0 entries stay 0, so the checked subtraction cannot
		// go below zero.
		if (*(int*)((nint)a + 96) != 0 && num > 0)
		{
			checked
			{
				result = num - 1;
			}
		}
		else
		{
			result = num;
		}
		return result;
	}

	internal static unsafe CDoContainer* GetCurveOwnerContainer(CCurveTextDo* a)
	{
		// Reads a pointer 20 bytes before a.
		return (CDoContainer*)(*(int*)((nint)a - 20));
	}

	internal static unsafe void ResetCurveTextObjects(CCurveTextDo* a)
	{
		CurveObjectList* a2 = (CurveObjectList*)((nint)a + 4);
		// Empties the list at offset 4 from index 0 through its full count, then passes the
		// address 76 bytes before a to afkz.
		yox(a2, 0, *(int*)((nint)a2 + 8));
		afkz((CCurveTextDo*)((nint)a - 76));
	}

	internal static unsafe CBaseDo* AssignCurveText(CCurveTextDo* pCurveTextDo, CBaseDo* obj)
	{
		AssignCurveText(pCurveTextDo, (CObjectWa*)obj);
		return (CBaseDo*)pCurveTextDo;
	}

	internal static unsafe void SetCurveTextStyleId(CCurveTextDo* a, int styleId)
	{
		*(int*)((nint)a + 176) = styleId;
	}

	internal static unsafe void SetCurveTextCreated(CCurveTextDo* a, int isCreated)
	{
		*(int*)((nint)a + 172) = isCreated;
	}

	internal static unsafe CPolyCurveDo* GetCurvePolyCurve(CCurveTextDo* a)
	{
		// Pointer stored at offset 108, returned as is and possibly null.
		return (CPolyCurveDo*)(*(int*)((nint)a + 108));
	}

	internal static unsafe void DrawCurveText(CCurveTextDo* a, CWnd* win, CDrawContext* kdc)
	{
		aewr((CBaseDo*)a, win, kdc);
	}

	internal static unsafe void DrawCurveTextByStyle(CCurveTextDo* a)
	{
		// Style 5 goes to aflh, 9 to afli, and every other value, including unset ones, to aflg.
		int num = *(int*)((nint)a + 176);
		switch (num)
		{
		case 5:
			aflh(a);
			break;
		case 9:
			afli(a);
			break;
		default:
			aflg(a);
			break;
		}
	}

	internal static unsafe CObject* CreateDayCalendarObject()
	{
		// 544 bytes; freed on an initializer exception.
		CDayCalendarDo* _Ptr = (CDayCalendarDo*)@new(544u);
		CDayCalendarDo* result;
		try
		{
			result = (_Ptr != null) ? (CDayCalendarDo*)aflp(_Ptr) : null;
		}
		catch
		{
			___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), _Ptr);
			throw;
		}
		return (CObject*)result;
	}

	internal static unsafe CRuntimeClass* GetDayCalendarRuntimeClass()
	{
		return afdr();
	}

	internal static unsafe void ClearDayCalendar(CDayCalendarDo* a)
	{
		aevy((CBaseDo*)a);
	}

	internal static unsafe CBaseDo* AssignDayCalendar(CDayCalendarDo* pDayCalendarDo, CBaseDo* obj)
	{
		AssignDayCalendar(pDayCalendarDo, (CObjectWa*)obj);
		return (CBaseDo*)pDayCalendarDo;
	}

	internal static unsafe void HandleDayCalendarClick(CDayCalendarDo* _, uint __, CPoint point)
	{
	}

	/// <summary>
	/// Maps 1 to 12 onto fixed resource IDs; any other value, including 0, gives -1. The object
	/// argument is not read.
	/// </summary>
	internal static unsafe int GetDayCalendarMonthResourceId(CDayCalendarDo* _, int nID)
	{
		checked
		{
			int result = -1;
			switch (nID)
			{
			case 1:
				return 12550;
			case 2:
				return 12633;
			case 3:
				return 12634;
			case 4:
				return 12635;
			case 5:
				return 12636;
			case 6:
				return 12637;
			case 7:
				return 12638;
			case 8:
				return 12639;
			case 9:
				return 12640;
			case 10:
				return 12641;
			case 11:
				return 12642;
			case 12:
				return 12643;
			default:
				return result;
			}
		}
	}

	internal static unsafe int GetDayCalendarWeekdayResourceId(CDayCalendarDo* a, int nID, int nWeekdayNameFormat)
	{
		int num = -1;
		int num2 = nID;
		// When the int at offset 100 is zero, the index is shifted up by one, so with that field
		// zero nID 6 becomes 7, which shares the entry of 0: format 0 then gives 12658.
		if (0 == *(int*)((nint)a + 100))
		{
			num2 = nID + 1;
		}
		// Format 0, format 1 and any other format value each choose their own table of seven IDs;
		// an index outside 0 to 7 after the shift gives -1.
		if (0 == nWeekdayNameFormat)
		{
            switch (num2)
            {
                case 0:
                case 7:
                    return 12658;

                case 1:
                    return 12659;

                case 2:
                    return 12660;

                case 3:
                    return 12661;

                case 4:
                    return 12662;

                case 5:
                    return 12663;

                case 6:
                    return 12664;

                default:
                    return num;
            }
		}
		if (1 == nWeekdayNameFormat)
		{
			switch (num2)
			{
			case 0:
			case 7:
				return 12651;
			case 1:
				return 12652;
			case 2:
				return 12653;
			case 3:
				return 12654;
			case 4:
				return 12655;
			case 5:
				return 12656;
			case 6:
				return 12657;
			default:
				return num;
			}
		}
		switch (num2)
		{
		case 0:
		case 7:
			return 12644;
		case 1:
			return 12645;
		case 2:
			return 12646;
		case 3:
			return 12647;
		case 4:
			return 12648;
		case 5:
			return 12649;
		case 6:
			return 12650;
		default:
			return num;
		}
	}

	internal static unsafe void DumpDayCalendar(CDayCalendarDo* _, CDumpContext* __)
	{
	}

	internal static unsafe int AddArtTextItem(ArtTextArray* a, CArtTextDo* e)
	{
		// The current count at offset 8 is the insert position, so the element is appended: with 3
		// items it goes to index 3 and 3 is returned.
		int count = *(int*)((nint)a + 8);
        ammh((CPtrArray*)a, count, (void*)e);
		return count;
	}

	internal static unsafe void SerializeArtTextList(ArtTextArray* _, CArchive* __)
	{
	}

	/// <summary>
	/// Moves left and top inward by l and t and right and bottom inward by _r and b; (0,0,100,50)
	/// with all 5 becomes (5,5,95,45). Negative values grow the rect.
	/// </summary>
	internal static unsafe void ShrinkRectEdges(CRect* r, int l, int t, int _r, int b)
	{
		*(int*)r = *(int*)r + l;
        *(int*)((nint)r + 4) = *(int*)((nint)r + 4) + t;
        *(int*)((nint)r + 8) = *(int*)((nint)r + 8) - _r;
        *(int*)((nint)r + 12) = *(int*)((nint)r + 12) - b;
    }

	internal static unsafe CArchive* ReadRect(CArchive* ar, tagRECT* rect)
	{
        // A rect is four 4-byte ints, 16 bytes in all; fewer bytes read throws an archive
        // exception. The archive is returned for chaining.
        uint num = amkx(ar, (void*)rect, 16u);
        if (num != 16)
        {
            AfxThrowArchiveException(3, 0);
        }
        return ar;
    }

	internal static unsafe CArchive* WriteRect(CArchive* ar, tagRECT* rect)
	{
		// Writes the same 16 bytes with no result check.
		amkw(ar, (void*)rect, 16u);
		return ar;
	}

	internal static unsafe CObject* CreateEnvelopeObject()
	{
		// 272 bytes; freed on an initializer exception.
		CEnvelopeDo* _Ptr = (CEnvelopeDo*)@new(272u);
		CEnvelopeDo* result;
		try
		{
			result = (_Ptr != null) ? (CEnvelopeDo*)afmy(_Ptr) : null;
		}
		catch
		{
			___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), _Ptr);
			throw;
		}
		return (CObject*)result;
	}

	internal static unsafe CRuntimeClass* GetEnvelopeRuntimeClass()
	{
		return afsh();
	}

	internal static void SetEnvelopeId(int id)
	{
		// Stores into the static mjh returned by GetEnvelopeId for any envelope.
		mjh = id;
	}

	internal static unsafe int GetEnvelopeId(CEnvelopeDo* _)
	{
		return mjh;
	}

	internal static unsafe int FindEnvelopeObject(CEnvelopeDo* a, CBaseDo* pObj)
	{
		// The envelope pointer itself is passed as the container, so the container layout must
		// start at the envelope's base.
		return CanAttachDoContainer((CDoContainer*)(void*)a, pObj);
	}

	internal static unsafe void SetEnvelopeInstanceId(CEnvelopeDo* a, int id)
	{
		*(int*)((nint)a + 168) = id;
	}

	internal static unsafe void ApplyEnvelopeStyle(CEnvelopeDo* a, CSsBase* style, uint mask)
	{
		afrx((CGroupDo*)a, style, mask);
	}

	internal static unsafe void ApplyEnvelopeLineStyle(CEnvelopeDo* a, CLsBase* style, uint mask)
	{
		afrr((CGroupDo*)a, style, mask);
	}

	internal static unsafe void ApplyEnvelopeOutline(CEnvelopeDo* a, COutline* pOutline)
	{
		// A 68-byte polygon is built here; on an initializer exception the block is freed and the
		// exception rethrown.
		CPolyPolygon* _Ptr = (CPolyPolygon*)@new(68u);
		CPolyPolygon* ptr;
		try
		{
			ptr = (_Ptr != null) ? (CPolyPolygon*)aizz(_Ptr) : null;
		}
		catch
		{
			___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), _Ptr);
			throw;
		}
		// The int at offset 164 is used as an address: ajhz gets it plus 24 along with the new
		// polygon, then ajhp gets it with the polygon passed twice and 16, and the result goes to
		// the outline through ajax.
		ajhz(ptr, *(int*)((nint)a + 164) + 24);
		ajhp(*(int*)((nint)a + 164), ptr, ptr, 16);
		ajax(pOutline, ptr, 1);
	}

	internal static unsafe CBaseDo* AssignEnvelope(CEnvelopeDo* a, CBaseDo* obj)
	{
		AssignEnvelope(a, (CObjectWa*)obj);
		return (CBaseDo*)(void*)a;
	}

	internal static unsafe void SetEnvelopeTransform(CEnvelopeDo* a, CLtGeneral* ltTransform)
	{
		// The transform is embedded at offset 176.
		CEnvelopeDo* ptr = (CEnvelopeDo*)((nint)a + 176);
		// aixi sees the old embedded transform before it is overwritten.
		aixi((CLtBase*)ltTransform, (CLtBase*)ptr);
		// After the base copy, the floats at offsets 4, 8, 24, 28 and the doubles at 16 and 32 are
		// copied field by field.
		AssignLtBase((CLtBase*)ptr, (CLtBase*)ltTransform);
		*(float*)((nint)ptr + 4) = *(float*)((nint)ltTransform + 4);
		*(float*)((nint)ptr + 8) = *(float*)((nint)ltTransform + 8);
		*(double*)((nint)ptr + 16) = *(double*)((nint)ltTransform + 16);
		*(float*)((nint)ptr + 24) = *(float*)((nint)ltTransform + 24);
		*(float*)((nint)ptr + 28) = *(float*)((nint)ltTransform + 28);
		*(double*)((nint)ptr + 32) = *(double*)((nint)ltTransform + 32);
	}

	internal static unsafe void SetEnvelopeLayout(CEnvelopeDo* pObj, CLtBase* lt)
	{
		afsp((CGroupDo*)pObj, lt);
	}

	internal static unsafe void SetEnvelopeRotation(CEnvelopeDo* a, ushort angle)
	{
		afsq((CGroupDo*)a, angle);
	}

	internal static unsafe void TransformPoint(LinearTransform* a, tagPOINT* p)
	{
		ApplyXFormP((TagLXForm*)a, (TagPoint*)p);
	}

	internal static unsafe void MakeTranslation(LinearTransform* a, float x, float y)
	{
		MakeTranslate((TagLXForm*)a, x, y);
	}

	internal static unsafe TagBitmapBits* GetTransparencyBits(TransparencyMap* a)
	{
		// Returns the address of the bits at offset 4 without reading them.
		return (TagBitmapBits*)((nint)a + 4);
	}

	internal static unsafe CObject* CreateFilledObject()
	{
		// 96 bytes; freed on an initializer exception.
		CFilledDo* _Ptr = (CFilledDo*)@new(96u);
		CFilledDo* result;
		try
		{
			result = (_Ptr != null) ? (CFilledDo*)afou(_Ptr) : null;
		}
		catch
		{
			___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), _Ptr);
			throw;
		}
		return (CObject*)result;
	}

	internal static unsafe CRuntimeClass* GetFilledRuntimeClass()
	{
		return aevr();
	}

	internal static unsafe CBaseDo* AssignFilled(CFilledDo* pCFilledDo, CBaseDo* obj)
	{
		AssignFilled(pCFilledDo, (CObjectWa*)obj);
		return (CBaseDo*)(void*)pCFilledDo;
	}

	internal static unsafe void SetFilledFlags(CFilledDo* a, ushort b)
	{
		aexi((CBaseDo*)a, b);
	}

	internal static unsafe int HasFilledBrush(CFilledDo* a)
	{
		int num = 0;
		// Any non-null result from wmh counts as having a brush and gives 1; null gives 0.
		if (0 != (nint)wmh((CBaseDo*)a))
		{
			num = 1;
		}
		return num;
	}

	internal static unsafe int GetLastIndex(PolyPolygonArray* a)
	{
		// Count at offset 8 minus one, so an empty array gives -1.
		return *(int*)((nint)a + 8) - 1;
	}

	internal static unsafe CPolyPolygon** GetElementPointer(PolyPolygonArray* a, int nIndex)
	{
		// Only 0 through count minus one is accepted; index 2 gives the data pointer plus 8.
		// Anything else throws.
		if (nIndex >= 0 && nIndex < *(int*)((nint)a + 8))
		{
			return (CPolyPolygon**)(nIndex * 4 + *(int*)((nint)a + 4));
		}
		AfxThrowInvalidArgException();
		return null;
	}

	internal static unsafe void SerializeList(PolyPolygonArray* a, CArchive* b)
	{
		if ((*(int*)((nint)b + 24) & 1) == 0)
		{
			// With bit 0 clear the count is written with amku; otherwise it is read with amkv and
			// the array resized by afqm before the elements are handled.
			amku(b, (uint)(*(int*)((nint)a + 8)));
		}
		else
		{
			uint num = amkv(b);
			afqm(a, (int)num, -1);
		}
		// The data pointer and count are read after afqm, so the element transfer uses the resized
		// storage.
		SerializePolygonArray(b, (CPolyPolygon**)(*(int*)((nint)a + 4)), *(int*)((nint)a + 8));
	}

	internal static unsafe void SerializePolygonArray(CArchive* ar, CPolyPolygon** pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		if ((*(int*)((nint)ar + 24) & 1) == 0)
		{
			uint num = (uint)nCount;
			CPolyPolygon** ptr = pElements;
			while (num > 0u)
			{
				// 4-byte pointer elements, capped at 536870911 per chunk so the byte count stays
				// within int range.
				uint num2 = ((num < 536870911u) ? num : 536870911u);
				amkw(ar, (void*)ptr, num2 * 4);
				num -= num2;
				ptr = (CPolyPolygon**)((nint)ptr + (int)(num2 * 4));
			}
			return;
		}
		uint num3 = (uint)nCount;
		CPolyPolygon** ptr2 = pElements;
		while (num3 > 0u)
		{
			uint num4 = ((num3 < 536870911u) ? num3 : 536870911u);
			uint num5 = num4 * 4;
			// A short transfer throws an archive exception with code 3.
			if (num5 != amkx(ar, (void*)ptr2, num5))
			{
				AfxThrowArchiveException(3, 0);
				return;
			}
			num3 -= num4;
			ptr2 = (CPolyPolygon**)((nint)ptr2 + (int)num5);
		}
	}
	internal static void SetGroupId(int id)
	{
		// Stores into the static mlo returned by GetGroupId for every group.
		mlo = id;
	}

	internal static unsafe int GetGroupId(CGroupDo* _)
	{
        return mlo;
	}

	internal static unsafe CDoContainer* GetGroupContainer(CGroupDo* a)
	{
		// Embedded container at offset 76; null gives null.
		return (CDoContainer*)(void*)((a != null) ? ((nint)a + 76) : 0);
	}

	internal static unsafe CBaseDo* AssignGroup(CGroupDo* pGroupDo, CBaseDo* obj)
	{
		AssignGroup(pGroupDo, (CObjectWa*)obj);
		return (CBaseDo*)(void*)pGroupDo;
	}

	internal static unsafe int GetGroupChildCount(CGroupDo* a)
	{
		// Child count is the int at offset 68.
		return *(int*)((nint)a + 68);
	}

	internal static unsafe CDoContainer* GetGroupOwnerContainer(CGroupDo* a)
	{
		// Reads a pointer 20 bytes before a.
		return (CDoContainer*)(*(int*)((nint)a - 20));
	}

	internal static unsafe CDoContainer* GetGroupItems(CGroupDo* a)
	{
		// GetGroupItems and GetGroupMembers read the same pointer at offset 56 and so always
		// agree.
		return (CDoContainer*)(*(int*)((nint)a + 56));
	}

	internal static unsafe CDoContainer* GetGroupMembers(CGroupDo* a)
	{
		return (CDoContainer*)(*(int*)((nint)a + 56));
	}

	internal static unsafe CObject* CreateGroupObject()
	{
		// 160 bytes; freed on an initializer exception.
		CGroupDo* _Ptr = (CGroupDo*)@new(160u);
		CGroupDo* result;
		try
		{
			result = (_Ptr != null) ? (CGroupDo*)afqo(_Ptr) : null;
		}
		catch
		{
			___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), _Ptr);
			throw;
		}
		return (CObject*)result;
	}

	internal static unsafe CRuntimeClass* GetGroupRuntimeClass()
	{
		return aevr();
	}

	internal static unsafe CRuntimeClass* GetMergeTextRuntimeClass()
	{
		return aevr();
	}

	internal static unsafe CBaseDo* GetMergeTextTarget(CMergeTextDo* a)
	{
		// The target object pointer is kept at offset 76.
		return (CBaseDo*)(*(int*)((nint)a + 76));
	}

	internal static unsafe void SetMergeTextTarget(CMergeTextDo* a, CBaseDo* pBaseDo)
	{
		// A null argument is ignored and the previous target kept.
		if (pBaseDo != null)
		{
			*(int*)((nint)a + 76) = (int)pBaseDo;
		}
	}

	internal static unsafe CBaseDo* AssignMergeText(CMergeTextDo* pCMergeTextDo, CBaseDo* obj)
	{
		// Self-assignment is skipped; otherwise the base is copied and the target replaced by what
		// aexu returns for the source's target, not the source pointer itself.
		if ((nint)obj != (nint)pCMergeTextDo)
		{
			CopyBaseDoFrom((CBaseDo*)pCMergeTextDo, (CObjectWa*)obj);
			*(int*)((nint)pCMergeTextDo + 76) = (int)aexu((CBaseDo*)(*(int*)((nint)obj + 76)));
		}
		return (CBaseDo*)(void*)pCMergeTextDo;
	}

	internal static unsafe CObjectWa* AssignMergeText(CMergeTextDo* pCMergeTextDo, CObjectWa* obj)
	{
		// Same copy as the CBaseDo overload, with the self check returning early.
		if ((nint)obj == (nint)pCMergeTextDo)
		{
			return (CObjectWa*)(void*)pCMergeTextDo;
		}
		CopyBaseDoFrom((CBaseDo*)pCMergeTextDo, obj);
		*(int*)((nint)pCMergeTextDo + 76) = (int)aexu((CBaseDo*)(*(int*)((nint)obj + 76)));
		return (CObjectWa*)(void*)pCMergeTextDo;
	}

	internal static unsafe int IsMergeTextSerializable(CMergeTextDo* _)
	{
		return 1;
	}

	internal static unsafe void HandleMergeTextClick(CMergeTextDo* a, CPoint p)
	{
		// Forwards the point to the target at offset 76, so a target must have been set.
		aexh((CBaseDo*)(*(int*)((nint)a + 76)), p);
	}

	internal static unsafe void SetStartDayBox(CMonthCalendarDo* a, int nStartDayBox)
	{
		*(int*)((nint)a + 556) = nStartDayBox;
	}

	internal static unsafe void SetEndDayBox(CMonthCalendarDo* a, int nEndDayBox)
	{
		*(int*)((nint)a + 560) = nEndDayBox;
	}

	internal static unsafe CObject* CreateMonthCalendarObject()
	{
		// 564 bytes; freed on an initializer exception.
		CMonthCalendarDo* _Ptr = (CMonthCalendarDo*)@new(564u);
		CMonthCalendarDo* result;
		try
		{
			result = (_Ptr != null) ? (CMonthCalendarDo*)afup(_Ptr) : null;
		}
		catch
		{
			___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), _Ptr);
			throw;
		}
		return (CObject*)result;
	}

	internal static unsafe CRuntimeClass* GetMonthCalendarRuntimeClass()
	{
		return afdr();
	}

	internal static unsafe void ClearMonthCalendar(CMonthCalendarDo* a)
	{
		aevy((CBaseDo*)a);
	}

	internal static unsafe CBaseDo* AssignMonthCalendar(CMonthCalendarDo* pMonthCalendarDo, CBaseDo* obj)
	{
		AssignMonthCalendar(pMonthCalendarDo, (CObjectWa*)obj);
		return (CBaseDo*)(void*)pMonthCalendarDo;
	}

	/// <summary>
	/// Same 1 to 12 mapping as the day calendar; other values give -1.
	/// </summary>
	internal static unsafe int GetMonthCalendarMonthResourceId(CMonthCalendarDo* _, int nID)
	{
		checked
		{
			int result = -1;
			switch (nID)
			{
			case 1:
				return 12550;
			case 2:
				return 12633;
			case 3:
				return 12634;
			case 4:
				return 12635;
			case 5:
				return 12636;
			case 6:
				return 12637;
			case 7:
				return 12638;
			case 8:
				return 12639;
			case 9:
				return 12640;
			case 10:
				return 12641;
			case 11:
				return 12642;
			case 12:
				return 12643;
			default:
				return result;
			}
		}
	}

	internal static unsafe int GetMonthCalendarWeekdayResourceId(CMonthCalendarDo* a, int nID, int nWeekdayNameFormat)
	{
		int num = -1;
		int num2 = nID;
		// With the int at offset 100 zero, the index is shifted up by one and 7 shares the entry
		// of 0, as in the day calendar version.
		if (0 == *(int*)((nint)a + 100))
		{
			num2 = nID + 1;
		}
		if (0 == nWeekdayNameFormat)
		{
			switch (num2)
			{
			case 0:
			case 7:
				return 12658;
			case 1:
				return 12659;
			case 2:
				return 12660;
			case 3:
				return 12661;
			case 4:
				return 12662;
			case 5:
				return 12663;
			case 6:
				return 12664;
			default:
				return num;
			}
		}
		if (1 == nWeekdayNameFormat)
		{
			switch (num2)
			{
			case 0:
			case 7:
				return 12651;
			case 1:
				return 12652;
			case 2:
				return 12653;
			case 3:
				return 12654;
			case 4:
				return 12655;
			case 5:
				return 12656;
			case 6:
				return 12657;
			default:
				return num;
			}
		}
		switch (num2)
		{
		case 0:
		case 7:
			return 12644;
		case 1:
			return 12645;
		case 2:
			return 12646;
		case 3:
			return 12647;
		case 4:
			return 12648;
		case 5:
			return 12649;
		case 6:
			return 12650;
		default:
			return num;
		}
	}

	/// <summary>
	/// Using the Win32 SYSTEMTIME layout, sets the day to 1 and day of week, hour, minute, second
	/// and milliseconds to 0; year and month are left as they were.
	/// </summary>
	internal static unsafe void ResetMonthCalendarDate(CMonthCalendarDo* _, _SYSTEMTIME* startDate)
	{
		*(short*)((nint)startDate + 6) = 1;
		*(short*)((nint)startDate + 10) = 0;
		*(short*)((nint)startDate + 4) = 0;
		*(short*)((nint)startDate + 14) = 0;
		*(short*)((nint)startDate + 12) = 0;
		*(short*)((nint)startDate + 8) = 0;
	}

	internal static unsafe void HandleMonthCalendarClick(CMonthCalendarDo* _, uint __, CPoint point)
	{
	}

	internal static unsafe void DumpMonthCalendar(CMonthCalendarDo* _, CDumpContext* __)
	{
	}

	internal static float floor(float _X)
	{
        // Rounds toward negative infinity through double: -1.5 gives -2, 1.5 gives 1.
        return (float)Math.Floor(_X);
	}

	internal static unsafe int IsOlePersistable(COleDo* _)
	{
		return 1;
	}

	internal static unsafe CObject* CreateOleObject()
	{
		// 144 bytes; freed on an initializer exception.
		COleDo* _Ptr = (COleDo*)@new(144u);
		COleDo* result;
		try
		{
			result = (_Ptr != null) ? (COleDo*)afvp(_Ptr) : null;
		}
		catch
		{
			___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), _Ptr);
			throw;
		}
		return (CObject*)result;
	}

	internal static unsafe CRuntimeClass* GetOleRuntimeClass()
	{
		return aevr();
	}

	internal static unsafe int GetOleClassId(COleDo* _)
	{
		return mns;
	}

	internal static unsafe CBaseDo* AssignOle(COleDo* pOleDo, CBaseDo* obj)
	{
		AssignOle(pOleDo, (CObjectWa*)obj);
		return (CBaseDo*)(void*)pOleDo;
	}

	internal static unsafe CObject* CreatePolyCurveObject()
	{
		// 100 bytes; freed on an initializer exception.
		CPolyCurveDo* _Ptr = (CPolyCurveDo*)@new(100u);
		CPolyCurveDo* result;
		try
		{
			result = (_Ptr != null) ? (CPolyCurveDo*)afwq(_Ptr) : null;
		}
		catch
		{
			___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemoryBlock), _Ptr);
			throw;
		}
		return (CObject*)result;
	}

	internal static unsafe CRuntimeClass* GetPolyCurveRuntimeClass()
	{
		return afor();
	}

	internal static unsafe CPolyCurveDo* AssignPolyCurve(CPolyCurveDo* a, CPolyCurveDo* obj)
	{
		// Self-assignment is skipped; otherwise the filled base is copied, then ajbr gets the ints
		// at offset 96 of both objects. The other two overloads do the same.
		if ((nint)obj != (nint)a)
		{
			AssignFilled((CFilledDo*)a, (CObjectWa*)obj);
			ajbr(*(int*)((nint)a + 96), *(int*)((nint)obj + 96));
		}
		return a;
	}

	internal static unsafe CBaseDo* AssignPolyCurve(CPolyCurveDo* a, CBaseDo* obj)
	{
		if ((nint)obj != (nint)a)
		{
			AssignFilled((CFilledDo*)a, (CObjectWa*)obj);
			ajbr(*(int*)((nint)a + 96), *(int*)((nint)obj + 96));
		}
		return (CBaseDo*)(void*)a;
	}

	internal static unsafe CObjectWa* AssignPolyCurve(CPolyCurveDo* a, CObjectWa* obj)
	{
		if ((nint)obj == (nint)a)
		{
			return (CObjectWa*)(void*)a;
		}
		AssignFilled((CFilledDo*)a, obj);
		ajbr(*(int*)((nint)a + 96), *(int*)((nint)obj + 96));
		return (CObjectWa*)(void*)a;
	}

	internal static unsafe void ClearPolyCurve(CPolyCurveDo* a)
	{
		aevy((CBaseDo*)a);
	}

	internal static unsafe void AddPolyCurve(CPolyCurveDo* a, CurveList* pCurves)
	{
		// The result of aexu on a, not a itself, is appended at the list's current count.
		CPolyCurveDo* element = (CPolyCurveDo*)aexu((CBaseDo*)a);
		ammh((CPtrArray*)pCurves, *(int*)((nint)pCurves + 8), (void*)element);
	}

	internal static unsafe QsGroupId GetQsGroupId(CQsGroup1Do* _)
	{
		return QsGroupId.Group1;
	}

	internal static unsafe CRuntimeClass* GetQsGroupRuntimeClass()
	{
		return agih();
	}

	internal static unsafe int GetQsGroupHandleCount(CQsGroup1Do* _)
	{
		// Fixed at 26 for this group kind; the object is not read.
		return 26;
	}

	/// <summary>
	/// Integer division toward zero: 7 gives 3, -7 gives -3. The second argument is unused.
	/// </summary>
	internal static unsafe void ComputeQsStateHalf(SQsState* pState, int __)
	{
		*(int*)((nint)pState + 20) = *(int*)((nint)pState + 16) / 2;
	}

	internal static unsafe void ResetQsState(SQsState* pState, int handle)
	{
		// A negative handle resets both fields; 0 resets only offset 20 and 1 only offset 32; any
		// other handle changes nothing.
		if (handle < 0 || handle == 0)
		{
			*(int*)((nint)pState + 20) = 0;
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((nint)pState + 32) = 0;
		}
	}

	internal static unsafe void InitQsState(SQsState* pState, int handle)
	{
		// Same handle rule as ResetQsState, except the field at offset 20 starts at 10 instead of
		// 0.
		if (handle < 0 || handle == 0)
		{
			*(int*)((nint)pState + 20) = 10;
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((nint)pState + 32) = 0;
		}
	}
}
