/*
 * Writes default or derived integers into an SQsState record, serializes arrays of such records
 * through an MFC CArchive, and backs calendar, shape and control classes with small factory,
 * lookup and command helpers. Every state setter takes a handle choosing one slot, and any
 * negative handle applies all of the method's slots in turn; slot k keeps a source value at byte
 * 16+12k and a target at 20+12k, and derived targets read their own source, so the source must be
 * filled before the setter runs. The factory methods allocate raw memory, run a constructor
 * helper, and free the block if that constructor throws. The curve, group and layer handlers fetch
 * the current selection from the document returned by wkv() and branch on what they find.
 */
using System;

internal partial class Module1
{
	/// <summary>
	/// Fills up to three targets from their sources: slot 0 gets 3/10 of its source through MulDiv,
	/// slot 1 a quarter and slot 2 a half, both by integer division. For example, sources 1000, 90
	/// and 7 give 300, 22 and 3.
	/// </summary>
	internal unsafe static void ApplyCompactSizes(SQsState* pState, int handle)
	{
		// Slot 0 is written when the handle is 0 or when it is negative; the same test, with 1, 2
		// or 3, guards every slot in this file's setters.
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = Module1.MulDiv(*(int*)((IntPtr)pState + 16), 3, 10);
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((IntPtr)pState + 32) = *(int*)((IntPtr)pState + 28) / 4;
		}
		if (handle < 0 || handle == 2)
		{
			*(int*)((IntPtr)pState + 44) = *(int*)((IntPtr)pState + 40) / 2;
		}
	}

	/// <summary>
	/// Makes the same three writes as ApplyCompactSizes, with the same 3/10, quarter and half
	/// rules.
	/// </summary>
	internal unsafe static void ApplyCompactSizesCopy(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = Module1.MulDiv(*(int*)((IntPtr)pState + 16), 3, 10);
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((IntPtr)pState + 32) = *(int*)((IntPtr)pState + 28) / 4;
		}
		if (handle < 0 || handle == 2)
		{
			*(int*)((IntPtr)pState + 44) = *(int*)((IntPtr)pState + 40) / 2;
		}
	}

	/// <summary>
	/// Returns the sine of an angle scaled to m: the table value from SinDeg100s is multiplied by m
	/// and divided by 32767, so a table value of 32767 yields m and half that yields about m/2.
	/// </summary>
	internal static int SinDeg100(float degrees, int m)
	{
		// The float goes through double and is truncated toward zero, so any fraction of the input
		// is dropped before IntToDeg100 converts the value to the ushort angle.
		ushort angle = Module1.IntToDeg100((int)(double)degrees);
		return Module1.MulDiv(Module1.SinDeg100s(angle), m, 32767);
	}

	/// <summary>
	/// Cosine is computed as the sine of the angle advanced by 9000 units, using the same table
	/// lookup and m scaling as SinDeg100.
	/// </summary>
	internal static int CosDeg100(float degrees, int m)
	{
		ushort angle = Module1.IntToDeg100((int)(double)degrees);
		int shifted;
		// Angles from 27000 upward would reach 36000 or more after adding 9000, so they wrap down
		// instead: 30000 becomes 3000, while 1000 becomes 10000.
		if (angle >= 27000)
		{
			shifted = angle - 27000;
		}
		else
		{
			shifted = angle + 9000;
		}
		ushort sInus = (ushort)shifted;
		return Module1.MulDiv(Module1.SinDeg100s(sInus), m, 32767);
	}

	/// <summary>
	/// Handles four slots: slot 0 is set to 1, slot 1 copies its source unchanged, slot 2 takes
	/// 3/10 of its source through MulDiv, and slot 3 takes half of its source by integer division.
	/// </summary>
	internal unsafe static void ResetStateSlotsFour(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 1;
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((IntPtr)pState + 32) = *(int*)((IntPtr)pState + 28);
		}
		if (handle < 0 || handle == 2)
		{
			*(int*)((IntPtr)pState + 44) = Module1.MulDiv(*(int*)((IntPtr)pState + 40), 3, 10);
		}
		if (handle < 0 || handle == 3)
		{
			*(int*)((IntPtr)pState + 56) = *(int*)((IntPtr)pState + 52) / 2;
		}
	}

	/// <summary>
	/// Sets slot 0 to 106000 and slot 1 to 1; neither value depends on the record's sources.
	/// </summary>
	internal unsafe static void SetLargeDefaults(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 106000;
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((IntPtr)pState + 32) = 1;
		}
	}

	/// <summary>
	/// Slot 0 becomes 3, and slots 1 and 2 become half their sources with the fraction dropped, so
	/// a source of 9 gives 4.
	/// </summary>
	internal unsafe static void SetHalfSizeDefaults(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 3;
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((IntPtr)pState + 32) = *(int*)((IntPtr)pState + 28) / 2;
		}
		if (handle < 0 || handle == 2)
		{
			*(int*)((IntPtr)pState + 44) = *(int*)((IntPtr)pState + 40) / 2;
		}
	}

	/// <summary>
	/// Makes the same writes as SetHalfSizeDefaults.
	/// </summary>
	internal unsafe static void SetHalfSizeDefaultsCopy(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 3;
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((IntPtr)pState + 32) = *(int*)((IntPtr)pState + 28) / 2;
		}
		if (handle < 0 || handle == 2)
		{
			*(int*)((IntPtr)pState + 44) = *(int*)((IntPtr)pState + 40) / 2;
		}
	}

	/// <summary>
	/// Only slot 0 exists here, so handles 1 and above change nothing.
	/// </summary>
	internal unsafe static void CopyPrimaryValue(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = *(int*)((IntPtr)pState + 16);
		}
	}

	/// <summary>
	/// Slot 1 is a third of its source by integer division (e.g. 100 gives 33), and slot 2 is
	/// cleared to 0.
	/// </summary>
	internal unsafe static void SetThirdSizeDefaults(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 2700;
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((IntPtr)pState + 32) = *(int*)((IntPtr)pState + 28) / 3;
		}
		if (handle < 0 || handle == 2)
		{
			*(int*)((IntPtr)pState + 44) = 0;
		}
	}

	internal unsafe static void SetMinimalDefaults(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 3;
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((IntPtr)pState + 32) = 3;
		}
	}

	/// <summary>
	/// Slot 0 is derived (half of its source), while slot 1 is the constant 3.
	/// </summary>
	internal unsafe static void SetHalfPrimaryDefaults(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = *(int*)((IntPtr)pState + 16) / 2;
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((IntPtr)pState + 32) = 3;
		}
	}

	internal unsafe static void SetStandardWidth(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 200;
		}
	}

	internal unsafe static void SetTextDefaults(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 15;
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((IntPtr)pState + 32) = 42;
		}
	}

	internal unsafe static void SetThirdPrimary(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = *(int*)((IntPtr)pState + 16) / 3;
		}
	}

	internal unsafe static void SetHalfPrimaryOnly(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = *(int*)((IntPtr)pState + 16) / 2;
		}
	}

	/// <summary>
	/// All three targets become half of their own sources, e.g. sources 11, 20 and 1 give 5, 10 and
	/// 0.
	/// </summary>
	internal unsafe static void SetAllHalfSizes(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = *(int*)((IntPtr)pState + 16) / 2;
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((IntPtr)pState + 32) = *(int*)((IntPtr)pState + 28) / 2;
		}
		if (handle < 0 || handle == 2)
		{
			*(int*)((IntPtr)pState + 44) = *(int*)((IntPtr)pState + 40) / 2;
		}
	}

	internal unsafe static void SetLargeSizeDefaults(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 200;
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((IntPtr)pState + 32) = 400;
		}
		if (handle < 0 || handle == 2)
		{
			*(int*)((IntPtr)pState + 44) = 400;
		}
	}

	internal unsafe static void SetUnitDefaults(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 100;
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((IntPtr)pState + 32) = 100;
		}
		if (handle < 0 || handle == 2)
		{
			*(int*)((IntPtr)pState + 44) = 100;
		}
	}

	internal unsafe static void SetDefaultHeight450(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 450;
		}
	}

	internal unsafe static void SetPrimaryDefaults(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 300;
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((IntPtr)pState + 32) = 3;
		}
	}

	internal unsafe static void SetPrimaryDefaultsShort(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 300;
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((IntPtr)pState + 32) = 3;
		}
	}

	internal unsafe static void SetDefaultLength300(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 300;
		}
	}

	internal unsafe static void SetNineTwoDefaults(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 9;
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((IntPtr)pState + 32) = 2;
		}
	}

	/// <summary>
	/// After ageq runs on the holder and the array, the holder's count at offset 28 grows by the
	/// array's count, and its limit at offset 24 grows by the same amount only when count and limit
	/// were equal. With count 5 and limit 5, appending 3 gives 8 and 8; with count 5 and limit 7,
	/// the limit stays 7 and the count becomes 8.
	/// </summary>
	internal unsafe static void AppendLayoutRegion(ListHolder* holder, int i, ListHolder* array)
	{
		Module1.ageq((ObjectArrayBase*)holder, i, (ObjectArrayBase*)array);
		// Both fields are read only after ageq returns, so whatever ageq wrote to them is the base
		// for the additions below.
		int count = *(int*)((IntPtr)holder + 28);
		int limit = *(int*)((IntPtr)holder + 24);
		if (count == limit)
		{
			*(int*)((IntPtr)holder + 24) = *(int*)((IntPtr)array + 28) + limit;
		}
		*(int*)((IntPtr)holder + 28) = *(int*)((IntPtr)array + 28) + count;
	}

	/// <summary>
	/// Keeps value within lo inclusive and hi exclusive: with lo 0 and hi 10, a value of 12 returns
	/// 9 and a value of -3 returns 0. The lo test comes first, so a value below lo returns lo even
	/// when hi is not above lo.
	/// </summary>
	internal static int ClampToRange(int lo, int value, int hi)
	{
		int result;
		if (value < lo)
		{
			result = lo;
		}
		else
		{
			int bounded;
			if (value >= hi)
			{
				bounded = hi - 1;
			}
			else
			{
				bounded = value;
			}
			result = bounded;
		}
		return result;
	}

	/// <summary>
	/// Reads top and bottom of the Win32 RECT at offsets 4 and 12 and returns top plus half the
	/// height, rounded toward zero; top 10 and bottom 31 give 20.
	/// </summary>
	internal unsafe static int GetCenterY(tagRECT* r)
	{
		int top = *(int*)((IntPtr)r + 4);
		return (*(int*)((IntPtr)r + 12) - top) / 2 + top;
	}

	/// <summary>
	/// Returns the same group id whatever group is passed; the pointer is not read.
	/// </summary>
	internal unsafe static QsGroupId GetGroupKindTwo(CQsGroup2Do* group)
	{
		return QsGroupId.QSIP_GROUP_CANDLESTICKS_2do;
	}

	internal unsafe static CRuntimeClass* GetRuntimeClassForGroup()
	{
		return Module1.agih();
	}

	/// <summary>
	/// Returns 6 for every group; the pointer is not read.
	/// </summary>
	internal unsafe static int GetGroupLimitSix(CQsGroup2Do* group)
	{
		return 6;
	}

	internal unsafe static void SetTenZeroSixDefaults(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 10;
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((IntPtr)pState + 32) = 0;
		}
		if (handle < 0 || handle == 2)
		{
			*(int*)((IntPtr)pState + 44) = 6;
		}
	}

	internal unsafe static void SetTenDefault(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 10;
		}
	}

	internal unsafe static void SetFiveDefault(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 5;
		}
	}

	internal unsafe static void CopyPrimaryAndReset(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = *(int*)((IntPtr)pState + 16);
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((IntPtr)pState + 32) = 0;
		}
	}

	internal unsafe static void ClearPrimaryValue(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 0;
		}
	}

	internal unsafe static void SetSevenScaledDefaults(SQsState* pState, int handle)
	{
		if (handle < 0 || handle == 0)
		{
			*(int*)((IntPtr)pState + 20) = 7;
		}
		if (handle < 0 || handle == 1)
		{
			*(int*)((IntPtr)pState + 32) = Module1.MulDiv(*(int*)((IntPtr)pState + 28), 3, 10);
		}
		if (handle < 0 || handle == 2)
		{
			*(int*)((IntPtr)pState + 44) = 500;
		}
		if (handle < 0 || handle == 3)
		{
			*(int*)((IntPtr)pState + 56) = 500;
		}
	}

	/// <summary>
	/// Widens to double for Math.Atan and narrows the result back to float, so precision beyond
	/// float is lost.
	/// </summary>
	internal static float atan(float _X)
	{
		return (float)System.Math.Atan((double)_X);
	}

	internal unsafe static QsGroupId GetGroupKindThree(CQsGroup3Do* group)
	{
		return QsGroupId.QSIP_GROUP_DIRECTIONAL_3do;
	}

	internal unsafe static CRuntimeClass* GetThreeGroupRuntimeClass()
	{
		return Module1.agih();
	}

	internal unsafe static void InitializeShapeGroup(CQsGroup3Do* group)
	{
		Module1.agin((CQShapeDo*)group);
	}

	internal unsafe static int GetGroupLimitTwelve(CQsGroup3Do* group)
	{
		return 12;
	}

	/// <summary>
	/// Writes or reads the element count, then the records themselves. Bit 0 of the archive's mode
	/// word at offset 24 marks loading (MFC's load flag is 1), so a clear bit writes the count
	/// taken from offset 8 of the list.
	/// </summary>
	internal unsafe static void SerializeElementList(akb* list, CArchive* archive)
	{
		if ((*(int*)((IntPtr)archive + 24) & 1) == 0)
		{
			Module1.amku(archive, (uint)(*(int*)((IntPtr)list + 8)));
		}
		else
		{
			// On load the count is read first and agia is called with it, so the buffer and count
			// that SerializeRecordArray then reads from the list are the values agia left there.
			uint count = Module1.amkv(archive);
			Module1.agia(list, (int)count, -1);
		}
		Module1.SerializeRecordArray(archive, *(SQsState**)((IntPtr)list + 4), *(int*)((IntPtr)list + 8));
	}

	internal unsafe static void WriteRawBuffer(aka* stream, void* p, int n)
	{
	}

	internal unsafe static void SerializeStream(aka* stream, CArchive* ar)
	{
		Module1.agic(stream, ar);
	}

	/// <summary>
	/// Copies nCount records of 96 bytes each as raw bytes, in either direction. At most 22369621
	/// records go per call, because 22369621 × 96 = 2147483616 still fits below int.MaxValue;
	/// 50,000,000 records go as 22369621, 22369621 and 5260758.
	/// </summary>
	internal unsafe static void SerializeRecordArray(CArchive* ar, SQsState* pElements, int nCount)
	{
		// A null pointer is accepted only with a count of zero, in which case both loops run zero
		// times.
		if (nCount != 0 && pElements == null)
		{
			Module1.AfxThrowInvalidArgException();
		}
		if ((*(int*)((IntPtr)ar + 24) & 1) == 0)
		{
			uint remaining = (uint)nCount;
			while (remaining > 0u)
			{
				uint chunk;
				if (remaining < 22369621u)
				{
					chunk = remaining;
				}
				else
				{
					chunk = 22369621u;
				}
				uint byteCount = chunk * 96u;
				Module1.amkw(ar, (void*)pElements, byteCount);
				remaining -= chunk;
				pElements = (SQsState*)((byte*)pElements + byteCount);
			}
		}
		else
		{
			uint remaining = (uint)nCount;
			while (remaining > 0u)
			{
				uint chunk;
				if (remaining < 22369621u)
				{
					chunk = remaining;
				}
				else
				{
					chunk = 22369621u;
				}
				uint byteCount = chunk * 96u;
				// A read that returns fewer bytes than requested raises an archive exception with
				// cause 3, which MFC defines as end of file, and the remaining chunks are not
				// read.
				if (Module1.amkx(ar, (void*)pElements, byteCount) != byteCount)
				{
					Module1.AfxThrowArchiveException(3, 0);
					return;
				}
				remaining -= chunk;
				pElements = (SQsState*)((byte*)pElements + byteCount);
			}
		}
	}

	internal unsafe static QsGroupId GetShapeGroupKind(CQShapeDo* shape)
	{
		return QsGroupId.QSIP_GROUP_AUTOSHAPE_1do;
	}

	/// <summary>
	/// Allocates 152 bytes and constructs the shape with agik, returning null when the allocation
	/// returns null. Ownership of the block passes to the returned object once construction
	/// finishes.
	/// </summary>
	internal unsafe static CObject* CreateShapeObject()
	{
		CQShapeDo* memory = (CQShapeDo*)Module1.@new(152U);
		CObject* result;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				CQShapeDo* shape = Module1.agik(memory);
				result = (CObject*)shape;
			}
			else
			{
				result = null;
			}
			// This flag is set only after the constructor returns, so if agik throws, the finally
			// block sees false and frees the raw block through FreeMemoryBlock while the exception
			// keeps propagating.
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.FreeMemoryBlock), (void*)memory);
			}
		}
		return result;
	}

	internal unsafe static CRuntimeClass* GetShapeRuntimeClass()
	{
		return Module1.afor();
	}

	/// <summary>
	/// Runs agji on the shape with obj, then returns the shape pointer itself viewed as a CBaseDo.
	/// </summary>
	internal unsafe static CBaseDo* CastShapeToBase(CQShapeDo* shape, CBaseDo* obj)
	{
		Module1.agji(shape, (CObjectWa*)obj);
		return (CBaseDo*)shape;
	}

	internal unsafe static CRuntimeClass* GetRefCalendarRuntimeClass()
	{
		return Module1.afdr();
	}

	internal unsafe static void DumpRefCalendar(CRefCalendarDo* calendar, CDumpContext* dc)
	{
	}

	/// <summary>
	/// The id lives in the static field mxm, so it is shared by every calendar rather than stored
	/// in one.
	/// </summary>
	internal static void SetCalendarId(int id)
	{
		Module1.mxm = id;
	}

	/// <summary>
	/// The calendar argument is ignored; this returns the last value given to SetCalendarId.
	/// </summary>
	internal unsafe static int GetCalendarId(CRefCalendarDo* calendar)
	{
		return Module1.mxm;
	}

	/// <summary>
	/// Same allocate, construct and free-on-throw pattern as CreateShapeObject, with a 572-byte
	/// block constructed by agkp.
	/// </summary>
	internal unsafe static CObject* CreateWeekCalendar()
	{
		CWeekCalendarDo* memory = (CWeekCalendarDo*)Module1.@new(572U);
		CObject* result;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				CWeekCalendarDo* calendar = Module1.agkp(memory);
				result = (CObject*)calendar;
			}
			else
			{
				result = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.FreeMemoryBlock), (void*)memory);
			}
		}
		return result;
	}

	internal unsafe static CRuntimeClass* GetWeekCalendarRuntimeClass()
	{
		return Module1.afdr();
	}

	internal unsafe static void DestroyWeekCalendarBase(CWeekCalendarDo* calendar)
	{
		Module1.aevy((CBaseDo*)calendar);
	}

	internal unsafe static CBaseDo* AttachWeekCalendarBase(CWeekCalendarDo* calendar, CBaseDo* obj)
	{
		Module1.agkt(calendar, (CObjectWa*)obj);
		return (CBaseDo*)calendar;
	}

	/// <summary>
	/// Maps nID 1 to 12 to a resource id and returns -1 for anything else, including 0. The switch
	/// is on nID - 1, so nID 3 lands on case 2 and yields 12634; only the id for nID 1 is outside
	/// the contiguous run that starts at 12633.
	/// </summary>
	internal unsafe static int GetMonthNameResourceId(CWeekCalendarDo* calendar, int nID)
	{
		int result = -1;
		switch (nID - 1)
		{
		case 0:
			result = 12550;
			break;
		case 1:
			result = 12633;
			break;
		case 2:
			result = 12634;
			break;
		case 3:
			result = 12635;
			break;
		case 4:
			result = 12636;
			break;
		case 5:
			result = 12637;
			break;
		case 6:
			result = 12638;
			break;
		case 7:
			result = 12639;
			break;
		case 8:
			result = 12640;
			break;
		case 9:
			result = 12641;
			break;
		case 10:
			result = 12642;
			break;
		case 11:
			result = 12643;
			break;
		}
		return result;
	}

	/// <summary>
	/// Picks one of three seven-entry tables by nWeekdayNameFormat (0, 1, or any other value) and
	/// indexes it by day, returning -1 when day is outside 0 to 7.
	/// </summary>
	internal unsafe static int GetWeekdayNameResourceId(CWeekCalendarDo* calendar, int nID, int nWeekdayNameFormat)
	{
		int result;
		int day = nID;
		result = -1;
		// When the int at offset 100 of the calendar is zero, the index is shifted up by one. Day
		// 7 shares day 0's entry, so with the flag zero, nID 6 and format 0 give day 7 and 12658.
		if (*(int*)((IntPtr)calendar + 100) == 0)
		{
			day = nID + 1;
		}
		if (0 == nWeekdayNameFormat)
		{
			switch (day)
			{
			case 0:
			case 7:
				result = 12658;
				break;
			case 1:
				result = 12659;
				break;
			case 2:
				result = 12660;
				break;
			case 3:
				result = 12661;
				break;
			case 4:
				result = 12662;
				break;
			case 5:
				result = 12663;
				break;
			case 6:
				result = 12664;
				break;
			}
		}
		else if (1 == nWeekdayNameFormat)
		{
			switch (day)
			{
			case 0:
			case 7:
				result = 12651;
				break;
			case 1:
				result = 12652;
				break;
			case 2:
				result = 12653;
				break;
			case 3:
				result = 12654;
				break;
			case 4:
				result = 12655;
				break;
			case 5:
				result = 12656;
				break;
			case 6:
				result = 12657;
				break;
			}
		}
		else
		{
			switch (day)
			{
			case 0:
			case 7:
				result = 12644;
				break;
			case 1:
				result = 12645;
				break;
			case 2:
				result = 12646;
				break;
			case 3:
				result = 12647;
				break;
			case 4:
				result = 12648;
				break;
			case 5:
				result = 12649;
				break;
			case 6:
				result = 12650;
				break;
			}
		}
		return result;
	}

	internal unsafe static void OnWeekCalendarMouseDown(CWeekCalendarDo* calendar, uint nFlags, CPoint point)
	{
	}

	internal unsafe static void DumpWeekCalendar(CWeekCalendarDo* calendar, CDumpContext* dc)
	{
	}

	/// <summary>
	/// Same allocate, construct and free-on-throw pattern as CreateShapeObject, with a 680-byte
	/// block constructed by aglo.
	/// </summary>
	internal unsafe static CObject* CreateYearCalendar()
	{
		CYearCalendarDo* memory = (CYearCalendarDo*)Module1.@new(680U);
		CObject* result;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				CYearCalendarDo* calendar = Module1.aglo(memory);
				result = (CObject*)calendar;
			}
			else
			{
				result = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.FreeMemoryBlock), (void*)memory);
			}
		}
		return result;
	}

	internal unsafe static CRuntimeClass* GetYearCalendarRuntimeClass()
	{
		return Module1.afdr();
	}

	internal unsafe static void DestroyYearCalendarBase(CYearCalendarDo* calendar)
	{
		Module1.aevy((CBaseDo*)calendar);
	}

	internal unsafe static CBaseDo* AttachYearCalendarBase(CYearCalendarDo* calendar, CBaseDo* obj)
	{
		Module1.agls(calendar, (CObjectWa*)obj);
		return (CBaseDo*)calendar;
	}

	/// <summary>
	/// Uses exactly the same month table as GetMonthNameResourceId, so nID outside 1 to 12 also
	/// returns -1.
	/// </summary>
	internal unsafe static int GetYearMonthNameResourceId(CYearCalendarDo* calendar, int nID)
	{
		int result = -1;
		switch (nID - 1)
		{
		case 0:
			result = 12550;
			break;
		case 1:
			result = 12633;
			break;
		case 2:
			result = 12634;
			break;
		case 3:
			result = 12635;
			break;
		case 4:
			result = 12636;
			break;
		case 5:
			result = 12637;
			break;
		case 6:
			result = 12638;
			break;
		case 7:
			result = 12639;
			break;
		case 8:
			result = 12640;
			break;
		case 9:
			result = 12641;
			break;
		case 10:
			result = 12642;
			break;
		case 11:
			result = 12643;
			break;
		}
		return result;
	}

	/// <summary>
	/// Uses the same flag at offset 100 and the same three weekday tables as
	/// GetWeekdayNameResourceId.
	/// </summary>
	internal unsafe static int GetYearWeekdayNameResourceId(CYearCalendarDo* calendar, int nID, int nWeekdayNameFormat)
	{
		int result;
		int day = nID;
		result = -1;
		if (*(int*)((IntPtr)calendar + 100) == 0)
		{
			day = nID + 1;
		}
		if (0 == nWeekdayNameFormat)
		{
			switch (day)
			{
			case 0:
			case 7:
				result = 12658;
				break;
			case 1:
				result = 12659;
				break;
			case 2:
				result = 12660;
				break;
			case 3:
				result = 12661;
				break;
			case 4:
				result = 12662;
				break;
			case 5:
				result = 12663;
				break;
			case 6:
				result = 12664;
				break;
			}
		}
		else if (1 == nWeekdayNameFormat)
		{
			switch (day)
			{
			case 0:
			case 7:
				result = 12651;
				break;
			case 1:
				result = 12652;
				break;
			case 2:
				result = 12653;
				break;
			case 3:
				result = 12654;
				break;
			case 4:
				result = 12655;
				break;
			case 5:
				result = 12656;
				break;
			case 6:
				result = 12657;
				break;
			}
		}
		else
		{
			switch (day)
			{
			case 0:
			case 7:
				result = 12644;
				break;
			case 1:
				result = 12645;
				break;
			case 2:
				result = 12646;
				break;
			case 3:
				result = 12647;
				break;
			case 4:
				result = 12648;
				break;
			case 5:
				result = 12649;
				break;
			case 6:
				result = 12650;
				break;
			}
		}
		return result;
	}

	internal unsafe static void DumpYearCalendar(CYearCalendarDo* calendar, CDumpContext* dc)
	{
	}

	internal unsafe static CRuntimeClass* GetViewRuntimeClass()
	{
		return Module1.amqv();
	}

	/// <summary>
	/// The selection pointer is read from offset 464 of the document returned by wkv(), passed
	/// through ackx, and the result goes to ankj with wac(). Only a non-null result gets the
	/// edit-curve action.
	/// </summary>
	internal unsafe static void SetSelectedCurveAction(CCurveEditCt* control)
	{
		CSelection* selection = *(CSelection**)((IntPtr)Module1.wkv() + 464);
		CCurveSs* curve = (CCurveSs*)Module1.ankj(Module1.wac(), (CObject*)Module1.ackx(selection));
		if (curve != null)
		{
			Module1.waj(curve, Css_Action.CSS_EDIT_CURVE_CURVE);
		}
	}

	internal unsafe static CRuntimeClass* GetCurveEditRuntimeClass()
	{
		return Module1.agmi();
	}

	internal unsafe static AFX_MSGMAP* GetCurveEditMessageMap(CCurveEditCt* control)
	{
		return Module1.agmw();
	}

	internal unsafe static void OnCurveEditCreate(CCurveEditCt* control)
	{
	}

	/// <summary>
	/// Repeats the same lookup chain as SetSelectedCurveAction, including the same offset 464, and
	/// returns its result, which may be null, to the caller.
	/// </summary>
	internal unsafe static CCurveSs* GetSelectedCurve(CCurveEditCt* control)
	{
		CSelection* selection = *(CSelection**)((IntPtr)Module1.wkv() + 464);
		return (CCurveSs*)Module1.ankj(Module1.wac(), (CObject*)Module1.ackx(selection));
	}

	/// <summary>
	/// Passes mode 1 to agoc; the next two methods differ only by passing 2 and 3.
	/// </summary>
	internal unsafe static void SetCurveModeFirst(CCurveEditCt* control)
	{
		Module1.agoc(control, 1);
	}

	internal unsafe static void SetCurveModeSecond(CCurveEditCt* control)
	{
		Module1.agoc(control, 2);
	}

	internal unsafe static void SetCurveModeThird(CCurveEditCt* control)
	{
		Module1.agoc(control, 3);
	}

	/// <summary>
	/// Runs at most one of agnp, agno or agnq, chosen by the first of agnd, agnc, agne to return
	/// nonzero, and only when a curve object is found and its int at offset 12 is not negative.
	/// Reordering the tests changes which handler wins when more than one is set.
	/// </summary>
	internal unsafe static void DispatchCurveCommand(CCurveEditCt* control)
	{
		CSelection* selection = *(CSelection**)((IntPtr)Module1.wkv() + 464);
		if (Module1.ankj(Module1.wac(), (CObject*)Module1.ackx(selection)) != null)
		{
			// The selection is read and the lookup repeated here, so the object tested below comes
			// from this second call.
			selection = *(CSelection**)((IntPtr)Module1.wkv() + 464);
			CBaseDo* curve = (CBaseDo*)Module1.ankj(Module1.wac(), (CObject*)Module1.ackx(selection));
			if (*(int*)((IntPtr)curve + 12) >= 0)
			{
				if (Module1.agnd(control) != 0)
				{
					Module1.agnp(control);
				}
				else if (Module1.agnc(control) != 0)
				{
					Module1.agno(control);
				}
				else if (Module1.agne(control) != 0)
				{
					Module1.agnq(control);
				}
			}
		}
	}

	/// <summary>
	/// First, if the curve's int at offset 20 is not negative, calls SetCurveSelection with the
	/// value at offset 24, that index and -1, then calls wap. Then, when the int at offset 12 is
	/// not negative, agnt runs if agnd or agne is nonzero, otherwise agns runs only if agnc is
	/// nonzero.
	/// </summary>
	internal unsafe static void ResetCurveSelection(CCurveEditCt* control)
	{
		CSelection* selection = *(CSelection**)((IntPtr)Module1.wkv() + 464);
		CCurveSs* curve = (CCurveSs*)Module1.ankj(Module1.wac(), (CObject*)Module1.ackx(selection));
		if (curve == null)
		{
			return;
		}
		int selectedPoint = *(int*)((IntPtr)curve + 20);
		if (selectedPoint >= 0)
		{
			Module1.SetCurveSelection(curve, *(int*)((IntPtr)curve + 24), selectedPoint, -1);
			Module1.wap(curve);
		}
		if (*(int*)((IntPtr)curve + 12) >= 0)
		{
			if (Module1.agnd(control) == 0 && Module1.agne(control) == 0)
			{
				if (Module1.agnc(control) != 0)
				{
					Module1.agns(control);
				}
			}
			else
			{
				Module1.agnt(control);
			}
		}
	}

	internal unsafe static CRuntimeClass* GetDebugRuntimeClass()
	{
		return Module1.amqv();
	}

	internal unsafe static AFX_MSGMAP* GetDebugMessageMap(CDebugCT* control)
	{
		return Module1.agol();
	}

	internal unsafe static void UpdateDebugCommandUI(CDebugCT* control, CCmdUI* pCmdUI)
	{
		Module1.agos(control, pCmdUI);
	}

	/// <summary>
	/// If the wait handle is signaled, only aiip is called. Otherwise aiiq is called once, and
	/// while it keeps returning a positive value it is called again up to five more times, so it
	/// runs at most six times per poll.
	/// </summary>
	internal unsafe static void PollDebugState(CDebugCT* control)
	{
		if (Module1.IsWaitHandleSignaled())
		{
			Module1.aiip();
		}
		else
		{
			int attempts = 0;
			if (Module1.aiiq() > 0)
			{
				while (attempts < 5)
				{
					attempts++;
					if (Module1.aiiq() <= 0)
					{
						break;
					}
				}
			}
		}
	}

	internal unsafe static CRuntimeClass* GetBaseRuntimeClass()
	{
		return Module1.agmi();
	}

	internal unsafe static AFX_MSGMAP* GetDepthMessageMap(CDepthCt* control)
	{
		return Module1.agox();
	}

	internal unsafe static CObject* CreateEditControl()
	{
		CEditCt* memory = (CEditCt*)Module1.@new(40U);
		CObject* result;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				CEditCt* control = Module1.agpr(memory);
				result = (CObject*)control;
			}
			else
			{
				result = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.FreeMemoryBlock), (void*)memory);
			}
		}
		return result;
	}

	internal unsafe static CRuntimeClass* GetEditRuntimeClass()
	{
		return Module1.agmi();
	}

	internal unsafe static AFX_MSGMAP* GetEditMessageMap(CEditCt* control)
	{
		return Module1.agpq();
	}

	internal unsafe static void ResetEditControl(CEditCt* control)
	{
		Module1.agqk(control);
	}

	internal unsafe static CRuntimeClass* GetEffectRuntimeClass()
	{
		return Module1.agmi();
	}

	internal unsafe static AFX_MSGMAP* GetEffectMessageMap(CEffectCt* control)
	{
		return Module1.agqv();
	}

	internal unsafe static CRuntimeClass* GetFileRuntimeClass()
	{
		return Module1.agmi();
	}

	internal unsafe static AFX_MSGMAP* GetFileMessageMap(CFileCt* control)
	{
		return Module1.agrg();
	}

	/// <summary>
	/// Calls akqb, then allocates a 136-byte CAutoSave built for the document from wkv(), stores it
	/// at offset 40 of the control, and hands the same pointer to abnb with abmm(). A null
	/// allocation stores and passes null.
	/// </summary>
	internal unsafe static void InitializeFileAutoSave(CFileCt* control)
	{
		Module1.akqb((CBaseCommandTarget*)control);
		CAutoSave* autoSave;
		CAutoSave* memory = (CAutoSave*)Module1.@new(136U);
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				CDrawPlusDoc* documentInstance = Module1.wkv();
				autoSave = Module1.tiz(memory, documentInstance);
			}
			else
			{
				autoSave = null;
			}
			constructed = true;
		}
		finally
		{
			// As in the factory methods, the raw block is freed only when the constructor throws
			// before constructed is set.
			if (!constructed)
			{
				Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.FreeMemoryBlock), (void*)memory);
			}
		}
		*(CAutoSave**)((IntPtr)control + 40) = autoSave;
		Module1.abnb(Module1.abmm(), autoSave);
	}

	/// <summary>
	/// Returns the address of a colour embedded at offset 368 inside the swatch window, so the
	/// pointer stays valid only while the swatch lives.
	/// </summary>
	internal static unsafe CRefColour* GetSwatchColour(CColourSwatchWnd* swatch)
	{
		return (CRefColour*)((IntPtr)swatch + 368);
	}

	/// <summary>
	/// Reads the swatch window pointer stored at offset 180 of the picker.
	/// </summary>
	internal static unsafe CColourSwatchWnd* GetColourSwatchWindow(CColorPickerControl* picker)
	{
		return *(CColourSwatchWnd**)((IntPtr)picker + 180);
	}

	/// <summary>
	/// The picker control is embedded at offset 1392 of the tab window; vdz's result is returned as
	/// is.
	/// </summary>
	internal unsafe static int FindColourInPicker(CColorTabWnd* tab, CRefColour* color)
	{
		return Module1.vdz((CColorPickerControl*)((IntPtr)tab + 1392), color);
	}

	/// <summary>
	/// Only the colour reaches alan; the tab, fill and mode arguments are not read.
	/// </summary>
	internal unsafe static void ApplyFillColour(CColorTabWnd* tab, WinDEFill* fill, CRefColour* colour, int mode)
	{
		Module1.alan(colour);
	}

	/// <summary>
	/// Makes the same single call as ApplyFillColour; the tab and mode arguments are not read.
	/// </summary>
	internal unsafe static void ApplyColourToSelection(CColorTabWnd* tab, CRefColour* colour, int mode)
	{
		Module1.alan(colour);
	}

	internal unsafe static CObject* CreateFillsControl()
	{
		CFillsCT* memory = (CFillsCT*)Module1.@new(64U);
		CObject* result;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				CFillsCT* control = Module1.agsv(memory);
				result = (CObject*)control;
			}
			else
			{
				result = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.FreeMemoryBlock), (void*)memory);
			}
		}
		return result;
	}

	internal unsafe static CRuntimeClass* GetFillsRuntimeClass()
	{
		return Module1.agmi();
	}

	internal unsafe static AFX_MSGMAP* GetFillsMessageMap(CFillsCT* control)
	{
		return Module1.agsu();
	}

	/// <summary>
	/// Reads the progress pointer stored at offset 532 of the view.
	/// </summary>
	internal unsafe static CProgress* GetProgressControl(CDrawPlusView* view)
	{
		return *(CProgress**)((IntPtr)view + 532);
	}

	internal unsafe static CObject* CreateGroupControl()
	{
		CGroupCt* memory = (CGroupCt*)Module1.@new(48U);
		CObject* result;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				CGroupCt* control = Module1.agtp(memory);
				result = (CObject*)control;
			}
			else
			{
				result = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.FreeMemoryBlock), (void*)memory);
			}
		}
		return result;
	}

	internal unsafe static CRuntimeClass* GetGroupRuntimeClass2()
	{
		return Module1.agmi();
	}

	internal unsafe static AFX_MSGMAP* GetGroupMessageMap(CGroupCt* control)
	{
		return Module1.agto();
	}

	/// <summary>
	/// Branches on the type reported by agts for the control, not on forType. Clip and any-object
	/// types send command 16038, clip-video, multiple-clip and autoshape types send 16037, and any
	/// other type sends nothing.
	/// </summary>
	internal unsafe static void ShowGroupTypeHint(CGroupCt* control, CGroupCt.GroupType forType)
	{
		switch (Module1.agts(control))
		{
		case CGroupCt.GroupType.GROUP_TYPE_WORKS_ON_CLIPS:
		case CGroupCt.GroupType.GROUP_TYPE_WORKS_ON_ANY_OBJECT:
			Module1.SendCommandToParent(Module1.wkw(), 16038);
			break;
		case CGroupCt.GroupType.GROUP_TYPE_WORKS_ON_CLIP_VIDEO:
		case CGroupCt.GroupType.GROUP_TYPE_WORKS_ON_MULTIPLE_CLIPS:
		case CGroupCt.GroupType.GROUP_TYPE_WORKS_ON_AUTOSHAPE:
			Module1.SendCommandToParent(Module1.wkw(), 16037);
			break;
		}
	}

	/// <summary>
	/// Always sends one command: 16038 for the clip and any-object types, 16035 for every other
	/// type.
	/// </summary>
	internal unsafe static void ShowGroupStatus(CGroupCt* control)
	{
		CGroupCt.GroupType type = Module1.agts(control);
		bool worksOnClips;
		switch (type)
		{
		case CGroupCt.GroupType.GROUP_TYPE_WORKS_ON_CLIPS:
		case CGroupCt.GroupType.GROUP_TYPE_WORKS_ON_ANY_OBJECT:
			worksOnClips = true;
			break;
		default:
			worksOnClips = false;
			break;
		}
		Module1.SendCommandToParent(Module1.wkw(), (!worksOnClips) ? 16035 : 16038);
	}

	/// <summary>
	/// The three types that get command 16037 in ShowGroupTypeHint are handled by agud here; every
	/// other type goes to aguh.
	/// </summary>
	internal unsafe static void UpdateGroupOnType(CGroupCt* control)
	{
		CGroupCt.GroupType type = Module1.agts(control);
		switch (type)
		{
		case CGroupCt.GroupType.GROUP_TYPE_WORKS_ON_CLIP_VIDEO:
		case CGroupCt.GroupType.GROUP_TYPE_WORKS_ON_MULTIPLE_CLIPS:
		case CGroupCt.GroupType.GROUP_TYPE_WORKS_ON_AUTOSHAPE:
			Module1.agud(control);
			break;
		default:
			Module1.aguh(control);
			break;
		}
	}

	/// <summary>
	/// Counts the items in the document's selection (offset 464) and turns CheckSpreadEditable's
	/// result into 1 for nonzero and 0 for zero.
	/// </summary>
	internal unsafe static int IsViewLayerVisible(CDrawPlusView* pView, CDrawPlusDoc* pDoc)
	{
		int selectionCount = Module1.GetSelectionCount(*(CSelection**)((IntPtr)pDoc + 464));
		int result;
		if (Module1.CheckSpreadEditable(pView, selectionCount) != 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal unsafe static CRuntimeClass* GetLayersRuntimeClass()
	{
		return Module1.amqv();
	}

	internal unsafe static AFX_MSGMAP* GetLayersMessageMap(CLayersCt* control)
	{
		return Module1.agvk();
	}

	/// <summary>
	/// Flips the value from GetNumberingStart: 0 becomes 1 and any nonzero value becomes 0. If the
	/// frame from wkw() holds a navigation pointer at offset 604, the branch uses the value from
	/// before the flip: 0 calls abus, and anything else lays the bar out again.
	/// </summary>
	internal unsafe static void ToggleProjectNavigation(CLayersCt* control)
	{
		int current = Module1.GetNumberingStart(Module1.abmm());
		int toggled = (current == 0) ? 1 : 0;
		Module1.SetNumberingStart(Module1.abmm(), toggled);
		CProjectNavBottom* navigation = *(CProjectNavBottom**)((IntPtr)Module1.wkw() + 604);
		if (navigation != null)
		{
			if (current == 0)
			{
				Module1.abus(navigation);
			}
			else
			{
				Module1.LayoutProjectNavBottom(navigation);
			}
		}
	}

	/// <summary>
	/// Same allocate, construct and free-on-throw pattern as CreateShapeObject, with a 52-byte
	/// block constructed by agwm.
	/// </summary>
	internal unsafe static CObject* CreateLinesControl()
	{
		CLinesCT* memory = (CLinesCT*)Module1.@new(52U);
		CObject* result;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				CLinesCT* control = Module1.agwm(memory);
				result = (CObject*)control;
			}
			else
			{
				result = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.FreeMemoryBlock), (void*)memory);
			}
		}
		return result;
	}

	internal unsafe static CRuntimeClass* GetLinesRuntimeClass()
	{
		return Module1.agmi();
	}

	internal unsafe static AFX_MSGMAP* GetLinesMessageMap(CLinesCT* control)
	{
		return Module1.agwq();
	}

	internal unsafe static CRuntimeClass* GetPageRuntimeClass2()
	{
		return Module1.agmi();
	}

	internal unsafe static AFX_MSGMAP* GetPageMessageMap(CPageCt* control)
	{
		return Module1.agxm();
	}

	internal unsafe static void UpdatePageCommandUI(CPageCt* control, CCmdUI* pCmdUI)
	{
	}

	internal unsafe static CRuntimeClass* GetShadowRuntimeClass()
	{
		return Module1.agmi();
	}

	internal unsafe static AFX_MSGMAP* GetShadowMessageMap(CShadowCt* control)
	{
		return Module1.agxt();
	}

	/// <summary>
	/// Returns the int at offset 248 of the dialog as a CalendarType; there is no range check.
	/// </summary>
	internal unsafe static CalendarType GetCardCalendarType(CCreateNewCardDialog* dialog)
	{
		return (CalendarType)(*(int*)((IntPtr)dialog + 248));
	}

	/// <summary>
	/// Same allocate, construct and free-on-throw pattern as CreateShapeObject, with a 72-byte
	/// block constructed by agye.
	/// </summary>
	internal unsafe static CObject* CreateSpecialControl()
	{
		CSpecialCT* memory = (CSpecialCT*)Module1.@new(72U);
		CObject* result;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				CSpecialCT* control = Module1.agye(memory);
				result = (CObject*)control;
			}
			else
			{
				result = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.FreeMemoryBlock), (void*)memory);
			}
		}
		return result;
	}

	internal unsafe static CRuntimeClass* GetSpecialRuntimeClass()
	{
		return Module1.amqv();
	}

	/// <summary>
	/// The critical section's address is kept as a 32-bit int at offset 48. When it is nonzero, the
	/// section is deleted with DeleteCriticalSection, its memory is released, and the field is
	/// zeroed so a second call does nothing.
	/// </summary>
	internal unsafe static void DisposeSpecialCriticalSection(CSpecialCT* control)
	{
		uint section = (uint)(*(int*)((IntPtr)control + 48));
		if (section != 0u)
		{
			Module1.DeleteCriticalSection((_RTL_CRITICAL_SECTION*)section);
			Module1.delete((void*)section);
			*(int*)((IntPtr)control + 48) = 0;
		}
	}
}
