/*
 * Helpers over raw native structures for the drawing program. They cover archive transfer of int
 * arrays and 0x24-byte layer-info records, rectangle and point utilities, and auto-save timer
 * control. They also wrap list boxes, combo boxes and tab controls by sending window messages to
 * the handle at field_20, and run a thumbnail gallery whose scroll and visibility logic share the
 * top-row, page-rows and maximum fields at fixed offsets. Serialization tests bit 1 of the
 * archive's field_18 (set: load, clear: store), and each list stores or loads its count before its
 * elements. The auto-save methods share an enable flag, a tick counter and a threshold, and
 * restart a 60000 ms timer whenever the settings change.
 */
using System;

partial class Module1
{

    /// <summary>
    /// Maps the memcpy_s result to exceptions: 12 throws a memory exception, 0 and 80 return
    /// normally, and every other code throws an invalid-argument exception.
    /// </summary>
    internal unsafe static void CopyMemorySafe(void *_S1, uint _S1max, void *_S2, uint _N)
    {
        switch (memcpy_s(_S1, _S1max, _S2, _N))
        {
            case 12:
                {
                    AfxThrowMemoryException();
                }
                break;

            default:
                {
                    AfxThrowInvalidArgException();
                }
                break;

            case 0:
            case 80:
                {
                }
                break;

        }
    }

    internal unsafe static void WriteInt32Array(CArchive* ar, int* pElements, int nCount)
    {
        // A null buffer is rejected only when there is something to transfer, so nCount 0 with a
        // null pointer is allowed and does nothing.
        if ((nCount != 0) && (pElements == null))
        {
            AfxThrowInvalidArgException();
        }
        uint num;
        int* numPtr;
        uint num2;
        uint num3;
        int* numPtr2;
        uint num5;
        // When bit 1 of field_18 is set, elements are read into pElements with amkx; otherwise
        // they are written with amkw, despite the method's name.
        if ((ar->field_18 & 1L) != 0L)
        {
            num3 = (uint)nCount;
            numPtr2 = pElements;
            if (num3 > 0)
            {
                do
                {
                    // Handles at most 0x1fffffff ints per pass, so the byte count num5 * 4 (at
                    // most 0x7FFFFFFC) fits in a uint; for example 10 ints take one pass of 40
                    // bytes.
                    if (num3 < 0x1fffffff)
                    {
                        num5 = num3;
                    }
                    else
                    {
                        num5 = 0x1fffffff;
                    }
                    uint num6 = num5 * 4;
                    // If amkx returns fewer bytes than requested, the transfer ends with an
                    // end-of-file archive exception.
                    if (amkx(ar, numPtr2, num6) != num6)
                    {
                        AfxThrowArchiveException(CArchiveExceptionCause.endOfFile, 0);
                        return;
                    }
                    num3 -= num5;
                    // Advances by the bytes just handled; the pointer goes through int, so this
                    // arithmetic assumes 32-bit addresses.
                    numPtr2 = (int*)((num5 * 4) + ((int)numPtr2));
                }
                while (num3 > 0);
            }
        }
        else
        {
            num = (uint)nCount;
            numPtr = pElements;
            if (num > 0)
            {
                do
                {
                    if (num < 0x1fffffff)
                    {
                        num2 = num;
                    }
                    else
                    {
                        num2 = 0x1fffffff;
                    }
                    amkw(ar, numPtr, num2 * 4);
                    num -= num2;
                    numPtr = (int*)((num2 * 4) + ((int)numPtr));
                }
                while (num > 0);
            }
        }
    }

    /// <summary>
    /// Stores or restores an int array. When storing, the count (field_8) is written first. When
    /// loading, the count is read and passed to tha with -1 before the elements are transferred.
    /// </summary>
    internal unsafe static void SerializeIntArray(ArrayBase* a, CArchive* b)
    {
        if ((b->field_18 & 1L) == 0L)
        {
            amku(b, (uint)a->field_8);
        }
        else
        {
            uint num = amkv(b);
            tha(a, (int)num, -1);
        }
        // field_4 and field_8 are read only after tha has run, so on load the element transfer
        // uses the buffer and count that tha left in the array.
        WriteInt32Array(b, (int*)a->field_4, a->field_8);
    }

    /// <summary>
    /// Orders each axis so that left &lt;= right and top &lt;= bottom; for example left 10, right 2
    /// becomes left 2, right 10, and an already ordered rect is left untouched.
    /// </summary>
    internal unsafe static void NormalizeRect(CRect* normalized)
    {
        int left = normalized->left;
        int right = normalized->right;
        if (left > right)
        {
            int num3 = left;
            normalized->left = right;
            normalized->right = num3;
        }
        int top = normalized->top;
        int bottom = normalized->bottom;
        if (top > bottom)
        {
            int num4 = top;
            normalized->top = bottom;
            normalized->bottom = num4;
        }
    }

    internal unsafe static int RectsDiffer(CRect* a, tagRECT* rect)
    {
        // Inverts EqualRect: returns 1 when the rectangles differ and 0 when they match.
        return ((EqualRect((tagRECT*)a, rect) == 0) ? 1 : 0);
    }

    /// <summary>
    /// Rounds half away from zero: 2.5 gives 3, -2.5 gives -3 and 2.4 gives 2. Zero takes the else
    /// branch and gives (int)(-0.5) = 0, because the cast truncates toward zero.
    /// </summary>
    internal static int RoundToInt(float f)
    {
        int num;
        if (f > 0)
        {
            num = (int)(f + 0.5);
        }
        else
        {
            num = (int)(f - 0.5);
        }
        return num;
    }

    internal unsafe static CPoint* ResetPoint(CPoint* a)
    {
        a->x = 0;
        a->y = 0;

        return a;
    }

    /// <summary>
    /// Returns the line record to its empty state; field_44 is the only field set to a nonzero
    /// value (1).
    /// </summary>
    internal unsafe static void ResetAtLine(CAtLine* a)
    {
        a->field_4 = 0;
        a->field_8 = 0;
        SetRectEmpty((tagRECT*)&a->field_c);
        SetRectEmpty((tagRECT*)&a->field_1c);
        a->field_2c = 0;
        a->field_30 = 0;
        a->field_34 = 0;
        a->field_38 = 0;
        a->field_3c = 0;
        a->field_40 = 0;
        a->field_44 = 1;
        // The value in field_48.field_4 is passed to amfi only when it is nonzero and is then
        // cleared, so a second call does not hand the same value to amfi again.
        uint hObject = (uint)a->field_48.field_4;
        if (hObject != 0)
        {
            amfi(hObject);
            a->field_48.field_4 = 0;
        }
        a->field_48.field_c = 0;
        a->field_48.field_8 = 0;
        a->field_48.field_18 = 0;
        a->field_48.field_1c = 0;
    }
    /// <summary>
    /// Returns the address of element nIndex in the 4-byte buffer at field_4, valid for 0 &lt;=
    /// nIndex &lt; field_8; for example index 3 is base + 12. Any other index throws an
    /// invalid-argument exception.
    /// </summary>
    internal unsafe static int* GetIntElementPointer(ArrayBase* a, int nIndex)
    {
        if ((nIndex >= 0) && (nIndex < a->field_8))
        {
            return (int*)((nIndex * 4) + (int)a->field_4);
        }
        AfxThrowInvalidArgException();
        return null;
    }
    internal unsafe static void ClearRect(CRect* a)
    {
        SetRectEmpty((tagRECT*)a);
    }

    internal unsafe static void TransformRectInPlace(LinearTransform* a, tagRECT* r)
    {
        ApplyXFormR((TagLXForm*)a, (TagRect*)r, (TagRect*)r);
    }

    /// <summary>
    /// Returns an address inside the polygon rather than a copy, so changes made through it alter a
    /// directly.
    /// </summary>
    internal unsafe static CArrayPoint* GetPointArrayRef(CPolyPolygon* a)
    {
        return (CArrayPoint*)&a->field_4;
    }

    internal unsafe static CArrayLong* GetLongArrayRef(CPolyPolygon* a)
    {
        return (CArrayLong*)&a->field_24;
    }
    /// <summary>
    /// Emptiness is judged only by field_20 being zero.
    /// </summary>
    internal unsafe static int IsPolyEmpty(CPolyPolygon* a)
    {
        return ((a->field_20 == 0) ? 1 : 0);

    }

    internal unsafe static FillType GetFillType(WinDEFill* a)
    {
        return (FillType)a->field_c;
    }
    internal unsafe static void SetFillObject(WinPaintContext* a, WinDEFill* pFill)
    {
        a->field_58 = pFill;
    }
    internal unsafe static void SetTransObject(WinPaintContext* a, WinDETrans* pTrans)
    {
        a->field_5c = pTrans;
    }
    /// <summary>
    /// Reinterprets the bits stored at field_10 as a float; it does not convert an integer value.
    /// </summary>
    internal unsafe static float GetCharScale(CCharAttributes* a)
    {
        return *(float*)&a->field_10;
    }
    internal unsafe static int GetOutlineFlags(COutline* a)
    {
        return a->field_c;
    }

    internal unsafe static CPoint* GetDataPointer(ListHolder* a)
    {
        return a->field_4;
    }
    internal unsafe static int IsEmptyFlag(ListHolder* a)
    {
        return ((a->field_1c == 0) ? 1 : 0);

    }

    internal unsafe static int* GetBufferPointer(ArrowHead* a)
    {
        return a->field_4;
    }
    /// <summary>
    /// Same bounds rule as GetIntElementPointer, but with 2-byte elements: index 3 is base + 6.
    /// </summary>
    internal unsafe static short* GetShortElementPointer(LongCurveBlockBase* a, int nIndex)
    {
        if ((nIndex >= 0) && (nIndex < a->field_8))
        {
            return (short*)((nIndex * 2) + (int)a->field_4);
        }
        AfxThrowInvalidArgException();
        return null;
    }
    /// <summary>
    /// Returns 1 only for a positive field_1bc; zero or a negative value gives 0.
    /// </summary>
    internal unsafe static int HasPages(CDrawPlusDoc* a)
    {
        return ((a->field_1bc > 0) ? 1 : 0);

    }

    internal unsafe static CTile* AssignTile(CTile* a, CTile* c)
    {
        a->field_0 = c->field_0;
        a->field_4 = c->field_4;
        a->field_8 = c->field_8;
        return a;
    }
    /// <summary>
    /// Stores f as the enable flag and restarts the tick count. The timer is touched only when the
    /// window handle in field_20 exists: timer id 0 is killed and, if enabled, restarted at 60000
    /// ms, so any partly elapsed interval is dropped.
    /// </summary>
    internal unsafe static void ResetAutoSaveTimer(CAutoSave* a, int f)
    {
        a->field_84 = f;
        a->field_80 = 0;
        uint field_20 = (uint)a->field_20;
        if (field_20 != 0)
        {
            KillTimer(field_20, 0);
            if (a->field_84 != 0)
            {
                SetTimer((uint)a->field_20, 0, 0xea60, null);
            }
        }
    }
    /// <summary>
    /// A positive time enables auto-save and sets the threshold field_7c; zero or a negative value
    /// only disables it and keeps the old threshold. Unlike ResetAutoSaveTimer, this leaves the
    /// tick counter field_80 unchanged.
    /// </summary>
    internal unsafe static void SetAutoSaveInterval(CAutoSave* a, int time)
    {
        int* pnum;
        if (time > 0)
        {
            pnum = (int*)&a->field_84;
            pnum[0] = 1;
            a->field_7c = time;
        }
        else
        {
            pnum = (int*)&a->field_84;
            pnum[0] = 0;
        }
        uint field_20 = (uint)a->field_20;
        if (field_20 != 0)
        {
            KillTimer(field_20, 0);
            if (pnum[0] != 0)
            {
                SetTimer((uint)a->field_20, 0, 0xea60, null);
            }
        }
    }
    /// <summary>
    /// Each tick increments field_80; once it reaches field_7c, tjg is called, and only a nonzero
    /// result resets the count. With field_7c = 5, tjg is first tried on the fifth tick and, if it
    /// returns 0, again on every later tick.
    /// </summary>
    internal unsafe static void OnAutoSaveTimer(CAutoSave* a, uint nIDEvent)
    {
        amfk((CWnd*)a);
        a->field_80++;
        if (((a->field_80 >= a->field_7c) && (tjg(a) != 0)))
        {
            a->field_80 = 0;
        }
    }
    internal unsafe static void CleanupExceptionLink(AFX_EXCEPTION_LINK* a)
    {
        AfxTryCleanup();
    }

    internal unsafe static CRect* GetBoundsRect(CGdiFile* a)
    {
        return &a->field_4;
    }
    internal unsafe static int GetGdiFileSize(CGdiFile* a)
    {
        return a->field_14;
    }
    internal unsafe static int GetBitmapEntryIndex(CBitmapTableEntry* a)
    {
        return a->field_18;
    }

    internal unsafe static CDrawPlusDoc* GetDocument(CDrawPlusView* a)
    {
        return a->field_74;
    }

    internal unsafe static LayerInfoArray* GetBackGroundList(CBackGroundDlg* a)
    {
        return (LayerInfoArray*)&a->field_2dc;
    }
    internal unsafe static CCalroriaLayout* GetCalroriaLayout(CDrawPlusDoc* a)
    {
        return a->field_19c;
    }
    internal unsafe static CSelection* GetSelection(CDrawPlusDoc* a)
    {
        return a->field_1d0;
    }

    internal unsafe static CountedBuffer* GetSpreadItems(CSpread* a)
    {
        return (CountedBuffer*)&a->field_10;
    }
    internal unsafe static void SetMetafileHandle(CMetafile* a, HMETAFILE__* hMeta)
    {
        a->field_28 = hMeta;
    }

    /// <summary>
    /// Returns an address inside the layer, so the list is shared with the layer, not copied.
    /// </summary>
    internal unsafe static ATL.AtlNativeValue* GetLayerList(CLayer* a)
    {
        return (ATL.AtlNativeValue*)&a->field_8;
    }
    internal unsafe static CSpread* GetLayerSpread(CLayer* a)
    {
        return a->field_24;
    }

    /// <summary>
    /// Masks id to its low five bits, so id 33 tests the same bit as id 1; returns 1 when that bit
    /// is set in field_c.
    /// </summary>
    internal unsafe static int IsLayerFlagSet(CLayer* a, int id)
    {
        return (((1 << (id & 0x1f)) & a->field_c) == 0) ? 0 : 1;
    }
    internal unsafe static void SetLayerStyle(CLayer* a, int style)
    {
        a->field_2c = style;
    }

    /// <summary>
    /// C# masks an int shift count to five bits, so this behaves like IsLayerFlagSet's explicit
    /// mask: id 32 tests bit 0 of field_3c.
    /// </summary>
    internal unsafe static int IsDoFlagSet(CBaseDo* a, int id)
    {
        return (((a->field_3c & (0x1 << id)) == 0) ? 0 : 1);
    }

    internal unsafe static WinDEFill* GetFillObject(CFilledDo* a)
    {
        return a->field_50;
    }

    /// <summary>
    /// The CCalroriaLayout is reinterpreted as a handle holder whose first four bytes
    /// ResolveLayoutFromHandle reads.
    /// </summary>
    internal unsafe static Telranix.CalroriaLayoutXml.CalroriaLayout ResolveCalroriaLayout(CCalroriaLayout* a)
    {
        return ResolveLayoutFromHandle((GcHandleRef*)a);
    }

    internal unsafe static void ExchangeControlData(CBackGroundDlg* a, CDataExchange* pDX)
    {
        DDX_Control(pDX, 0x37df, (CWnd*)&a->field_314);
        DDX_Control(pDX, 0x37e1, (CWnd*)&a->field_388);
    }

    internal unsafe static AFX_MSGMAP* GetMessageMap(CBackGroundDlg* a)
    {
        return tkl();
    }

    internal unsafe static void ReleaseLayerInfo(CLayerInfo* a)
    {
        amfm((ATL.AtlNativeValue*)a);
    }

    internal unsafe static void ResetSpreadRect(CSpreadRect* a)
    {
        return;
    }

    /// <summary>
    /// Releases the elements and the buffer through FreeLayerInfos, then zeros field_18 and
    /// field_1c, which FreeLayerInfos does not touch.
    /// </summary>
    internal unsafe static void ResetLayerInfoList(LayerInfoArray* a)
    {
        FreeLayerInfos((LayerInfoArray2*)a);
        a->field_18 = 0;
        a->field_1c = 0;
    }
    /// <summary>
    /// There is no bounds check here: element i is at base + i * 0x24, so i = 2 is base + 0x48, and
    /// callers must keep i below the count.
    /// </summary>
    internal unsafe static CLayerInfo* GetLayerInfoAt(LayerInfoArray* a, int i)
    {
        return (CLayerInfo*)((i * 0x24) + (int)a->field_4);
    }
    [System.Security.SecuritySafeCritical]
    internal unsafe static Telranix.CalroriaLayoutXml.CalroriaLayout ResolveLayoutFromHandle(GcHandleRef* a)
    {
        // The first int of the holder is taken as the GCHandle's IntPtr value. Casting Target to
        // CalroriaLayout throws InvalidCastException if the handle holds another type, and yields
        // null if the target is null.
        System.IntPtr reference = new System.IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)reference;
        return (Telranix.CalroriaLayoutXml.CalroriaLayout)handle.Target;

    }

    /// <summary>
    /// Works on raw offsets: +4 is the element buffer, +8 the count, and +12 is zeroed along with
    /// the count. Each 0x24-byte element is released through amfm before the buffer goes to amfi
    /// and the pointer is cleared, so the buffer is freed only after its elements.
    /// </summary>
    internal unsafe static void FreeLayerInfos(LayerInfoArray2* a)
    {
        // When the buffer pointer is zero no element is released, but the count and +12 are still
        // zeroed at the end.
        if (*(int*)((int)a + 4) != 0)
        {
            int num2 = 0;
            if (0 < ((int*)((void**)a))[2])
            {
                int num = 0;
                // num2 counts released elements and num is the byte offset; with a count of 3,
                // offsets 0, 0x24 and 0x48 are released, and the loop stops when num2 reaches 3.
                while (true)
                {
                    num2++;
                    amfm((ATL.AtlNativeValue*)(*(int*)((int)a + 4) + num));

                    if (num2 >= ((int*)((void**)a))[2])
                    {
                        break;
                    }

                    num += 0x24;
                }
            }
            amfi((uint)((int*)((void**)a))[1]);
            ((int*)((void**)a))[1] = 0;
        }
        ((int*)((void**)a))[3] = 0;
        ((int*)((void**)a))[2] = 0;
    }
    /// <summary>
    /// Same shape as SerializeIntArray: count first, then the raw records. On load, tlr resizes the
    /// list to the read count before SerializeLayerInfos reads field_4 and field_8.
    /// </summary>
    internal unsafe static void SerializeLayerList(LayerInfoArray2* layers, CArchive* pArchive)
    {
        if ((pArchive->field_18 & 1) == 0)
        {
            amku(pArchive, (uint)layers->field_8);
        }
        else
        {
            uint num = amkv(pArchive);
            tlr(layers, (int)num, -1);
        }
        SerializeLayerInfos(pArchive, layers->field_4, layers->field_8);
    }

    /// <summary>
    /// Releases cnt records from the last to the first; with cnt 2, the record at ha + 0x24 is
    /// released before the one at ha.
    /// </summary>
    internal unsafe static void DestructLayerInfos(LayerInfoArray* a, void* ha, int cnt)
    {
        cnt--;
        if (cnt >= 0)
        {
            void* hb = (void*)((cnt * 0x24) + (int)ha);
            do
            {
                amfm((ATL.AtlNativeValue*)hb);
                cnt--;
                hb = (void*)(((int)hb) - 0x24);
            } while (cnt >= 0);
        }
    }

    /// <summary>
    /// Runs tjk(info, 0) on each record, last first. If tjk throws, flag stays false and the
    /// finally block calls delete for that slot before the exception continues outward; slots
    /// already handled are not undone here.
    /// </summary>
    internal unsafe static void ConstructLayerInfos(LayerInfoArray* a, void* ha, int cnt)
    {
        cnt--;
        if (cnt >= 0)
        {
            do
            {
                CLayerInfo* info = (CLayerInfo*)(cnt * 0x24 + (int)ha);
                bool flag = false;
                try
                {
                    if (info != null)
                    {
                        tjk(info, 0);
                    }
                    flag = true;
                }
                finally
                {
                    if (!flag)
                    {
                        delete(info, ((byte*)ha) + (cnt * 0x24));
                    }
                }
                cnt--;
            }
            while (cnt >= 0);
        }
    }
    /// <summary>
    /// Assigns the leading 4-byte field through amfp, then copies the eight ints at offsets 4 to
    /// 0x20; together these make up the 0x24-byte record stride used by the layer-info arrays.
    /// </summary>
    internal unsafe static CLayerInfo* AssignLayerInfo(CLayerInfo* a, CLayerInfo* b)
    {
        amfp((ATL.AtlNativeValue*)a, (ATL.AtlNativeValue*)b);
        a->field_4 = b->field_4;
        a->field_8 = b->field_8;
        a->field_c = b->field_c;
        a->field_10 = b->field_10;
        a->field_14 = b->field_14;
        a->field_18 = b->field_18;
        a->field_1c = b->field_1c;
        a->field_20 = b->field_20;
        return a;
    }

    /// <summary>
    /// Same chunked transfer as WriteInt32Array but for 0x24-byte records, copied as raw bytes
    /// including the leading field at offset 0. Here a clear bit 1 writes and a set bit 1 reads.
    /// </summary>
    internal unsafe static void SerializeLayerInfos(CArchive* ar, CLayerInfo* pElements, int nCount)
    {
        if ((nCount != 0) && (pElements == null))
        {
            AfxThrowInvalidArgException();
        }
        uint num;
        CLayerInfo* infoPtr;
        uint num2;
        uint num3;
        CLayerInfo* infoPtr2;
        uint num5;
        uint num6;
        uint num7;
        uint num8;
        if ((ar->field_18 & 1) == 0)
        {
            num3 = (uint)nCount;
            infoPtr2 = pElements;
            if (num3 > 0)
            {
                do
                {
                    // Caps a pass at 0x38e391b records so num5 * 0x24 stays within uint range; 3
                    // records go in one pass of 0x6C bytes.
                    if (num3 < 0x38e391b)
                    {
                        num5 = num3;
                    }
                    else
                    {
                        num5 = 0x38e391b;
                    }
                    num6 = num5 * 0x24;
                    amkw(ar, infoPtr2, num6);
                    num3 -= num5;
                    infoPtr2 = (CLayerInfo*)(((int)infoPtr2) + num6);
                } while (num3 > 0);
            }
        }
        else
        {
            num = (uint)nCount;
            infoPtr = pElements;
            if (num > 0)
            {
                do
                {
                    if (num < 0x38e391b)
                    {
                        num2 = num;
                    }
                    else
                    {
                        num2 = 0x38e391b;
                    }
                    num8 = num2 * 0x24;
                    num7 = num8;
                    // A short read throws an end-of-file archive exception and stops the transfer.
                    if (amkx(ar, infoPtr, num7) != num7)
                    {
                        AfxThrowArchiveException(CArchiveExceptionCause.endOfFile, 0);
                        return;
                    }
                    num -= num2;
                    infoPtr = (CLayerInfo*)(((int)infoPtr) + num8);
                } while (num > 0);
            }
        }
    }

    /// <summary>
    /// True when amlh returns 0 for str1 compared with str2's text.
    /// </summary>
    internal unsafe static bool AreStringsEqual(ATL.AtlNativeValue* str1, ATL.AtlNativeValue* str2)
    {
        return (byte)((amlh(str1, amfg((ATL.AtlStringView*)str2)) == 0) ? 1 : 0) != 0;
    }

    internal unsafe static CRect* CopyRectTo(CRect* a, tagRECT* srcRect)
    {
        CopyRect((tagRECT*)a, srcRect);
        return a;
    }

    internal unsafe static void ClearListBox(CListBox* a)
    {
        SendMessageW((a->field_20), 0x184, 0, 0);
        return;
    }

    /// <summary>
    /// nIndexStart is passed as wParam, and the list box's reply is returned unchanged.
    /// </summary>
    internal unsafe static int FindListBoxString(CListBox* a, int nIndexStart, char* lpszFind)
    {
        return SendMessageW((a->field_20), 0x1a2, (uint)nIndexStart, lpszFind);
    }

    internal unsafe static CRuntimeClass* GetListBoxRuntimeClass()
    {
        return amlq();
    }

    /// <summary>
    /// Returns 1 when the focus window is the combo box itself or any child of it. Returns 0 when
    /// focus is elsewhere or GetFocus gives no valid window.
    /// </summary>
    internal unsafe static int IsComboFocused(CBaseComboBox* a)
    {
        HWND__* focus = GetFocus();
        int flag;
        if (IsWindow(focus) == 0)
        {
            return 0;
        }
        HWND__* hWnd = (HWND__*)(a->field_20);
        if (hWnd != focus)
        {
            if (IsChild(hWnd, focus) == 0)
            {
                flag = 0;
                return flag;
            }
        }
        flag = 1;
        return flag;
    }

    internal unsafe static void ResetComboBox(CBaseComboBox* a)
    {
    }

    /// <summary>
    /// Opposite sense to AreStringsEqual: returns true when amlh reports a nonzero result.
    /// </summary>
    internal unsafe static bool AreStringsMatch(ATL.AtlNativeValue* str1, ATL.AtlNativeValue* str2)
    {
        return (byte)((amlh(str1, amfg((ATL.AtlStringView*)str2)) == 0) ? 0 : 1) != 0;
    }

    /// <summary>
    /// Same test as AreStringsMatch, but against a raw character pointer instead of a second string
    /// object.
    /// </summary>
    internal unsafe static bool AreStringMatchingText(ATL.AtlNativeValue* str1, char* psz2)
    {
        return (byte)((amlh(str1, psz2) == 0) ? 0 : 1) != 0;
    }

    internal unsafe static int SetComboCurSel(CComboBox* a, int nSelect)
    {
        return SendMessageW((a->field_20), 0x14e, (uint)nSelect, 0);
    }

    internal unsafe static int FindComboString(CComboBox* a, int nStartAfter, char* lpszString)
    {
        return SendMessageW((a->field_20), 0x14c, (uint)nStartAfter, lpszString);
    }

    internal unsafe static int FindComboStringExact(CComboBox* a, int nIndexStart, char* lpszFind)
    {
        return SendMessageW((a->field_20), 0x158, (uint)nIndexStart, lpszFind);
    }

    internal unsafe static int GetComboCount(CComboBox* a)
    {
        return SendMessageW((a->field_20), 0x146, 0, 0);
    }

    /// <summary>
    /// Zeros the nine ints and sets int 5 to -1. SetRectEmpty clears ints 0 to 3 a second time, so
    /// the explicit writes and the call leave the same result.
    /// </summary>
    internal unsafe static CStatusInfo* ResetStatusInfo(CStatusInfo* a)
    {
        ((int*)a)[0] = 0;
        ((int*)a)[1] = 0;
        ((int*)a)[2] = 0;
        ((int*)a)[3] = 0;
        ((int*)a)[5] = -1;
        SetRectEmpty((tagRECT*)a);
        ((int*)a)[4] = 0;
        ((int*)a)[7] = 0;
        ((int*)a)[6] = 0;
        ((int*)a)[8] = 0;

        return a;
    }

    internal unsafe static void ReleaseStatusInfo(CStatusInfo* a)
    {
    }

    /// <summary>
    /// Leaves the same state as ResetStatusInfo but relies on SetRectEmpty alone to clear ints 0 to
    /// 3; field_14 is int 5.
    /// </summary>
    internal unsafe static void ResetStatusInfoFields(CStatusInfo* a)
    {
        a->field_14 = -1;
        SetRectEmpty((tagRECT*)a);
        a->field_10 = 0;
        a->field_1c = 0;
        a->field_18 = 0;
        a->field_20 = 0;
    }

    /// <summary>
    /// These base implementations return 0 and leave their output arguments untouched.
    /// </summary>
    internal unsafe static int GetBaseCursor(CBaseFbS* a, HICON__** pCursor)
    {
        return 0;
    }

    internal unsafe static int GetBaseStatusInfo(CBaseFbS* a, CStatusInfo* pStatInfo)
    {
        return 0;
    }

    internal unsafe static int GetBaseResult(CBaseFbS* a, ATL.AtlNativeValue* res)
    {
        return 0;
    }

    internal unsafe static CRuntimeClass* GetBaseSsRuntimeClass()
    {
        return amls();
    }

    internal unsafe static void SetSelection(CBaseSs* a, CSelection* pSel)
    {
        a->field_4 = pSel;
    }

    internal unsafe static AFX_MSGMAP* GetTabMessageMap(CBaseTabCtrl* a)
    {
        return tnn();
    }

    /// <summary>
    /// Casting to uint turns negative values into large ones, so only 0, 1 and 2 are accepted;
    /// anything else returns 0 with no change. An accepted value is stored even before the window
    /// exists. Once the window exists, a nonzero style calls amlu with 0x2000 as its third argument
    /// and zero calls it with 0x2000 as its second, then the whole client area is repainted.
    /// </summary>
    internal unsafe static int SetTabStyle(CBaseTabCtrl* a, int nType)
    {
        if ((uint)nType <= 2)
        {
            a->field_78 = (int)nType;
            if ((a->field_20) != 0)
            {
                if (nType != 0)
                {
                    amlu((CWnd*)a, (0), 0x2000, 0);
                }
                else
                {
                    amlu((CWnd*)a, 0x2000, (0), 0);
                }
                InvalidateRect((a->field_20), 0, 1);
            }
            return 1;
        }
        return 0;
    }

    internal unsafe static void DrawTabButton(CBaseTabCtrl* a, tagDRAWITEMSTRUCT* lpDrawItemStruct)
    {
    }
    internal unsafe static void DrawTabCloseBox(CBaseTabCtrl* a, tagDRAWITEMSTRUCT* lpDrawItemStruct)
    {
    }
    internal unsafe static void DrawTabText(CBaseTabCtrl* a, tagDRAWITEMSTRUCT* lpDrawItemStruct)
    {
    }

    internal unsafe static uint GetTabFaceColor(CBaseTabCtrl* a, int bSelected)
    {
        return GetSysColor(15);
    }

    internal unsafe static uint GetTabTextColor(CBaseTabCtrl* a, int bSelected)
    {
        return GetSysColor(8);
    }

    /// <summary>
    /// After amlw, repeats the amlu call that SetTabStyle makes for a nonzero style, so a stored
    /// nonzero field_78 is applied again.
    /// </summary>
    internal unsafe static void ResetTabCtrl(CBaseTabCtrl* a)
    {
        amlw((CWnd*)a);
        if (a->field_78 != 0)
        {
            amlu((CWnd*)a, 0, 0x2000, (0));
        }
    }

    internal unsafe static void CopyRectValue(CRect* a, tagRECT* srcRect)
    {
        CopyRect((tagRECT*)a, srcRect);
    }

    internal unsafe static CFont* GetWindowFont(CWnd* a)
    {
        return (CFont*)amlt(SendMessageW((a->field_20), 0x31, 0, 0));
    }

    internal unsafe static DOCFILETYPE GetDocFileType(CDocumentTypeInfo* a)
    {
        return (DOCFILETYPE)a->field_20;

    }

    /// <summary>
    /// A null bitmap passes a null handle to amma; the returned pointer is whatever amma gives for
    /// the DC handle at field_4.
    /// </summary>
    internal unsafe static CBitmap* SelectBitmapIntoDc(CDC* a, CBitmap* pBitmap)
    {
        void* ha;
        if (pBitmap == null)
        {
            ha = null;
        }
        else
        {
            ha = (void*)pBitmap->field_4;
        }
        return (CBitmap*)amma((uint)a->field_4, ha);
    }
    /// <summary>
    /// Creates a bitmap compatible with pDC's handle and passes it to amiq together with this
    /// CBitmap; amiq's result is returned.
    /// </summary>
    internal unsafe static int CreateBitmapFor(CBitmap* a, CDC* pDC, int nWidth, int nHeight)
    {
        return amiq((CGdiObject*)a, (void*)CreateCompatibleBitmap((IntPtr)pDC->field_4, nWidth, nHeight));
    }

    internal unsafe static _BITMAPHANDLE* GetBitmapHandle(CBitmapThumbnail* a)
    {
        return &a->field_4;
    }

    internal unsafe static void ResetBitmapGallery(CBitmapGallery* a)
    {
        tpl(a);
    }

    internal unsafe static char* GetGalleryKey(CBitmapGallery* a)
    {
        return null;
    }
    internal unsafe static void SetGalleryKey(CBitmapGallery* a, char* key)
    {

    }

    /// <summary>
    /// Creates the shared gallery on the first call and caches it in brt, so later calls return the
    /// same pointer. The 0x38 bytes are set up by tpc; if tpc throws, the finally block frees them
    /// and brt stays unset. aine runs only on the call that creates the gallery.
    /// </summary>
    internal unsafe static CBitmapGallery* GetDefaultBitmapGallery()
    {
        if (brt == null)
        {
            CBitmapGallery* gallery2;
            CBitmapGallery* a = (CBitmapGallery*)@new(0x38);
            bool flag = false;
            try
            {
                if (a != null)
                {
                    gallery2 = tpc(a);
                }
                else
                {
                    gallery2 = null;
                }
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    delete(a);
                }
            }
            brt = gallery2;
            aine((CConfigurable*)brt);
        }
        return brt;
    }

    internal unsafe static void RegisterExitCleanup()
    {
        // Registers tpq with _atexit_m so that it runs at process exit.
        _atexit_m(&tpq);
        return;
    }

    /// <summary>
    /// Inserts at the current count, which appends the thumbnail; the returned index is that count,
    /// so the first thumbnail gets 0.
    /// </summary>
    internal unsafe static int AddThumbnail(HeaderBuffer* a, CBitmapThumbnail* e)
    {
        int num = ((CPtrArray*)a)->field_8;
        ammh((CPtrArray*)a, num, e);
        return num;
    }

    internal unsafe static void SerializeThumbnailList(HeaderBuffer* a, CArchive* ar)
    {

    }

    internal unsafe static void RemoveAllThumbnails(CPtrArray* a)
    {
        ammk(a, 0, -1);
    }

    /// <summary>
    /// Elements are 4 bytes apart; valid indexes run from 0 to field_8 - 1, and any other index
    /// throws.
    /// </summary>
    internal unsafe static ATL.AtlNativeValue* GetStringAt(CStringArray* a, int nIndex)
    {
        if ((nIndex >= 0) && (nIndex < a->field_8))
        {
            return (ATL.AtlNativeValue*)((nIndex * 4) + (int)a->field_4);
        }
        AfxThrowInvalidArgException();
        return null;

    }

    internal unsafe static void ResetGalleryWindow(CThumbnailGalleryWindow* a)
    {
    }

    internal unsafe static CRuntimeClass* GetGalleryRuntimeClass()
    {
        return akhl();
    }

    internal unsafe static AFX_MSGMAP* GetGalleryMessageMap(CThumbnailGalleryWindow* a)
    {
        return tqf();
    }

    /// <summary>
    /// The icon array sits at offset 0xb8 inside the window, with its count at 0xc0, and the icon
    /// is inserted at that count, which appends it. tre runs only when updateScroll is nonzero, so
    /// several icons can be added before a single tre call.
    /// </summary>
    internal unsafe static void AddGalleryIcon(CThumbnailGalleryWindow* a, CGalleryIcon* pIcon, int updateScroll)
    {
        int nIndex = *(int*)((int)a + 0xb8 + 0x8);

        ammh(((CPtrArray*)(((int)a) + 0xb8)), nIndex, pIcon);

        if (((updateScroll != 0)))
        {
            tre(a);
        }
    }

    internal unsafe static int GetScrollPosition(CThumbnailGalleryWindow* a)
    {
        return ammw((CWnd*)a, 1);
    }

    /// <summary>
    /// The index must lie between 0 and the count at 0xc0. Its row, index divided by the columns at
    /// 0xe0, is visible when it is at least the top row at 0x108 and less than top + page rows
    /// (0xdc, written here as 220) - 1. Example: 4 columns, top 2, 3 page rows: index 9 is row 2
    /// and visible, index 17 is row 4 and not.
    /// </summary>
    internal unsafe static int IsIndexVisible(CThumbnailGalleryWindow* a, int index)
    {
        if (((index < 0)) || (index > (*(int*)(((int)a) + 0xc0))))
        {
            return 0;
        }
        // Writing 1 back to the column count avoids a division by zero, both here and in later
        // calls.
        if (*(int*)(((int)a) + 0xe0) <= 0)
        {
            *(int*)(((int)a) + 0xe0) = 1;
        }

        int a3;
        int nRows = index / (*(int*)(((int)a) + 0xe0));
        a3 = (int)(*(int*)(((int)a) + 0x108));
        if (((nRows >= a3)) && (nRows < ((a3 + (*(int*)(((int)a) + 220))) - 1)))
        {
            return 1;
        }
        return 0;
    }

    internal unsafe static int EraseGalleryBackground(CThumbnailGalleryWindow* a, CDC* pDC)
    {
        return 0;
    }

    /// <summary>
    /// Moves the top row at 0x108 while keeping it between 0 and the maximum at 0x10c minus the
    /// page rows at 0xdc plus 1. Each accepted change calls ammu(a, 1, row, 1) and repaints. The
    /// cursor is reset after every code, whether handled or not.
    /// </summary>
    internal unsafe static void HandleGalleryScroll(CThumbnailGalleryWindow* a, uint nSBCode, uint nPos, CScrollBar* pScrollBar)
    {
        int num3;
        int num4;
        int num5;
        int num6;
        int num7;
        int num8;
        switch (nSBCode)
        {
            // Moves up one row unless the top row is already 0.
            case 0:
                {
                    int num11 = (int)(*(int*)(((int)a) + 0x108));
                    if (num11 <= 0)
                    {
                        break;
                    }
                    *(int*)(((int)a) + 0x108) = num11 - 1;
                    ammu((CWnd*)a, 1, num11 - 1, 1);
                    InvalidateRect((*(int*)(((int)a) + 0x20)), 0, 1);
                }
                break;

            // Moves down one row tentatively and restores the old value if it passes the limit;
            // with a maximum of 10 and 3 page rows, row 8 is the last accepted.
            case 1:
                {
                    int num2;
                    int num1 = (int)(*(int*)(((int)a) + 0x108));
                    num1++;
                    *(int*)(((int)a) + 0x108) = num1;
                    num2 = *(int*)(((int)a) + 0x10c);
                    if (num1 <= (num2 - (*(int*)(((int)a) + 0xdc))) + 1)
                    {
                        ammu((CWnd*)a, 1, num1, 1);
                        InvalidateRect((*(int*)(((int)a) + 0x20)), 0, 1);
                        break;
                    }
                    *(int*)(((int)a) + 0x108) = num1 - 1;
                }
                break;

            // Moves up a page, clamping at 0, and notifies and repaints only when the row actually
            // changed; top 2 with 3 page rows gives 0.
            case 2:
                {
                    num3 = *(int*)(((int)a) + 0x108);
                    int num10 = num3;
                    *(int*)(((int)a) + 0x108) = num3 - (*(int*)(((int)a) + 0xdc));
                    if ((num3 - (*(int*)(((int)a) + 0xdc))) < 0)
                    {
                        *(int*)(((int)a) + 0x108) = 0;
                    }
                    num4 = *(int*)(((int)a) + 0x108);
                    if (num10 != num4)
                    {
                        ammu((CWnd*)a, 1, num4, 1);
                        InvalidateRect((*(int*)(((int)a) + 0x20)), 0, 1);
                    }
                    break;
                }

            // Moves down a page and clamps to max - page + 1; with a maximum of 10 and 3 page
            // rows, top 7 becomes 10 and is then clamped to 8. This path notifies even when the
            // row did not change.
            case 3:
                {
                    num5 = *(int*)(((int)a) + 220);
                    *(int*)(((int)a) + 0x108) = (int)((*(int*)(((int)a) + 0x108)) + num5);
                    num6 = *(int*)(((int)a) + 0x108);
                    num7 = ((*(int*)(((int)a) + 0x10c)) - num5) + 1;
                    if (num6 > num7)
                    {
                        *(int*)(((int)a) + 0x108) = num7;
                        ammu((CWnd*)a, 1, num7, 1);
                        InvalidateRect((*(int*)(((int)a) + 0x20)), 0, 1);
                        break;
                    }
                    ammu((CWnd*)a, 1, num6, 1);
                    InvalidateRect((*(int*)(((int)a) + 0x20)), 0, 1);
                }
                break;

            // Both codes take nPos directly; a position above max - page + 1 is ignored rather
            // than clamped.
            case 4:
            case 5:
                num8 = *(int*)(((int)a) + 0x10c);
                if ((((int)nPos) <= num8) && (((int)nPos) <= (num8 - (*(int*)(((int)a) + 0xdc))) + 1))
                {
                    *(int*)(((int)a) + 0x108) = (int)nPos;
                    ammu((CWnd*)a, 1, (int)nPos, 1);
                    InvalidateRect((*(int*)(((int)a) + 0x20)), 0, 1);
                }
                break;

            default:
                break;
        }
        SetCursor(LoadCursorW(0, 0x7f00));
    }


    internal unsafe static void InvalidateGallery(CThumbnailGalleryWindow* a, int bEnable)
    {
        InvalidateRect((*(int*)(((int)a) + 0x20)), 0, 1);
    }

    /// <summary>
    /// Calls amfk, then takes focus only if the window is not already focused and, when an active
    /// window exists, only if this window is its child. It then dispatches on the mode at 0x138: 0
    /// goes to trf, 1 to UpdateDragSelection, 2 to trb, and any other mode does nothing.
    /// </summary>
    internal unsafe static void HandleGalleryMouseDown(CThumbnailGalleryWindow* a, uint flags, CPoint point)
    {
        CWnd* wnd2;
        amfk((CWnd*)a);
        if ((CWnd*)a != amiz(GetFocus()))
        {
            bool setFocus = true;
            wnd2 = amiz(GetActiveWindow());
            if (wnd2 != null)
            {
                HWND__* hWnd;
                if (a == null)
                {
                    hWnd = null;
                }
                else
                {
                    hWnd = (HWND__*)(*(int*)(((int)a) + 0x20));
                }
                if (IsChild((HWND__*)(wnd2->field_20), hWnd) == 0)
                {
                    setFocus = false;
                }
            }
            if (setFocus)
            {
                amhv((CWnd*)a);
            }
        }
        switch ((*(int*)(((int)a) + 0x138)))
        {
            case 0:
                trf(a, point);
                return;

            case 1:
                UpdateDragSelection(a, flags, point);
                return;

            case 2:
                trb(a, flags, point);
                break;

            default:
                return;
        }
    }
}
