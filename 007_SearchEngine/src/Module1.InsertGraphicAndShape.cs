/*
 * Holds the handlers for dialogs that insert a graphic, line, sentiment or shape, together with
 * the low-level helpers they use: growable arrays, BSTR and task-memory cleanup, and OLE DB
 * command execution with rowset binding. Objects are reached through fixed byte offsets with
 * 32-bit pointers, and a window object's handle sits at +32. The Execute*Command routines prepare
 * a command, execute it against a rowset slot, and, when bBind is set, pass that same slot to the
 * matching BindRowset* routine, which fails if the slot is still zero. The arrays keep first, last
 * and end pointers at +0, +4 and +8, and the push routines grow storage once last reaches end.
 */
using System;
using System.Runtime.InteropServices;

partial class Module1
{
    internal static unsafe void ExchangeGraphicDlgData(CInsertGraphicDlg* dlg, CDataExchange* pDX)
    {
        // The control object at +488 is bound to control ID 1; its window handle therefore lands
        // at +520, which UpdateCheckState tests before it touches the control.
        DDX_Control(pDX, 1, (CWnd*)((nuint)dlg + 488));
        DDX_Control(pDX, 4071, (CWnd*)((nuint)dlg + 372));
    }

    /// <summary>
    /// Reads the dialog's screen rectangle into the buffer at +344 and stores its size and position
    /// in preferences before amnd runs. Example: a rectangle of left 100, top 50, right 500, bottom
    /// 350 is saved as width 400, height 300, top 50 and left 100.
    /// </summary>
    internal static unsafe void SaveWindowPlacement(CInsertGraphicDlg* dlg)
    {
        CInsertGraphicDlg* pRect = (CInsertGraphicDlg*)((nuint)dlg + 344);
        GetWindowRect(*(int*)((nuint)dlg + 32), (tagRECT*)pRect);
        CPreferences* prefs = abmm();
        SetWindowWidth(prefs, *(int*)((nuint)pRect + 8) - *(int*)((nuint)pRect + 0)); // Preferences.Width
        SetWindowHeight(prefs, *(int*)((nuint)pRect + 12) - *(int*)((nuint)pRect + 4)); // Preferences.Height
        // +348 is the same address as pRect + 4, so this is the rectangle's top edge read straight
        // from the dialog.
        SetWindowTop(prefs, *(int*)((nuint)dlg + 348)); // Preferences.Top
        SetWindowLeft(prefs, *(int*)((nuint)pRect + 0)); // Preferences.Left
        amnd((CWnd*)dlg);
    }

    /// <summary>
    /// Returns 1 whatever yuu does, so help requests never fall through to default handling.
    /// </summary>
    internal static unsafe int OnGraphicHelpInfo(CInsertGraphicDlg* dlg, tagHELPINFO* pHelpInfo)
    {
        yuu(dlg);
        return 1;
    }

    /// <summary>
    /// Acts only when the scrolled bar's window handle (+32) matches the handle stored at +404, so
    /// other scroll bars are ignored. The position is cached at +724 and divided by 100 before
    /// being handed to the panel at +368; for example, 75 becomes 0.75.
    /// </summary>
    internal static unsafe void OnOpacityScroll(CInsertGraphicDlg* dlg, uint nSBCode, uint nPos, CScrollBar* pScrollBar)
    {
        if (pScrollBar != null)
        {
            int m_cScale;
            uint hWndTransparency = (uint)(*(int*)((nuint)dlg + 404));
            if (*(int*)((nuint)pScrollBar + 32) == (int)hWndTransparency)
            {
                // Get the new position of the thumb.
                m_cScale = SendMessageW(hWndTransparency, 1024, 0, 0);
                *(int*)((nuint)dlg + 724) = m_cScale;
                SetZoomFactor((CBitmapViewPanel*)(*(int*)((nuint)dlg + 368)),
                    (float)((double)m_cScale / 100.0f));
            }
        }
    }

    /// <summary>
    /// Starts a 200 ms timer with ID 1 on the dialog window, but only while +728 is zero. The
    /// returned timer ID is stored there, so repeated calls do not stack timers.
    /// </summary>
    internal static unsafe void StartPreviewTimer(CInsertGraphicDlg* dlg)
    {
        if (*(int*)((nuint)dlg + 728) == 0)
        {
            *(int*)((nuint)dlg + 728) = (int)SetTimer(*(int*)((nuint)dlg + 32), 1, 200, 0);
        }
    }

    internal static unsafe void OnIdleUpdate(CInsertGraphicDlg* dlg)
    {
    }

    internal static unsafe void OnInitDialogBase(CInsertGraphicDlg* dlg)
    {
        amlg((CDialog*)dlg);
    }

    internal static unsafe int HandleIgnoredMessage(CInsertGraphicDlg* dlg, uint wParam, int lParam)
    {
        return 0;
    }

    /// <summary>
    /// Raises the byte flag at +720 and returns 0; nothing here clears the flag again.
    /// </summary>
    internal static unsafe int MarkPreviewChanged(CInsertGraphicDlg* dlg, uint wParam, int lParam)
    {
        *(sbyte*)((nuint)dlg + 720) = 1;
        return 0;
    }

    /// <summary>
    /// Skips the update until the control bound at +488 has a window. It then passes 1 to amft when
    /// the panel at +368 reports a selected index of 0 or more, and 0 when the index is negative.
    /// </summary>
    internal static unsafe void UpdateCheckState(CInsertGraphicDlg* dlg)
    {
        if (0 != *(int*)((nuint)dlg + 520))
        {
            int bEnable;
            if (GetSelectedIndex((CBitmapViewPanel*)(*(int*)((nuint)dlg + 368))) >= 0)
            {
                bEnable = 1;
            }
            else
            {
                bEnable = 0;
            }
            amft((CWnd*)((nuint)dlg + 488), bEnable);
        }
    }

    /// <summary>
    /// Looks up child 14711 through amfb and sends BM_SETCHECK to its window handle with bNewValue
    /// as the check state.
    /// </summary>
    internal static unsafe void SetCheckState(CInsertGraphicDlg* dlg, int bNewValue)
    {
        SendMessageW(*(int*)((nuint)amfb((CWnd*)dlg, 14711) + 32), 241, (uint)bNewValue, 0); // Send BM_SETCHECK
    }

    internal static unsafe int GetCheckState(CInsertGraphicDlg* dlg)
    {
        return SendMessageW(*(int*)((nuint)amfb((CWnd*)dlg, 14711) + 32), 240, 0, 0); // Send BM_GETCHECK
    }

    /// <summary>
    /// Shrinks rect to the nWidth:nHeight ratio, keeping its top-left corner. The rectangle's
    /// height is kept first; if the resulting width would exceed the available width, the width is
    /// clamped and the height derived from it instead. Example: for rect 0,0,300,100 and a 400x200
    /// image, the width becomes MulDiv(100,400,200)=200, which fits, giving right 200. With only
    /// 150 of width available, the height becomes MulDiv(150,200,400)=75.
    /// </summary>
    internal static unsafe void FitRectToAspect3(CRect* rect, int nWidth, int nHeight)
    {
        int nNewWidth;
        int nNewHeight = *(int*)((nuint)rect + 12) - *(int*)((nuint)rect + 4);
        nNewWidth = MulDiv(nNewHeight, nWidth, nHeight);
        int nMaxWidth = *(int*)((nuint)rect + 8) - *(int*)((nuint)rect + 0);
        if (nNewWidth > nMaxWidth)
        {
            nNewWidth = nMaxWidth;
            nNewHeight = MulDiv(nNewWidth, nHeight, nWidth);
        }
        // MulDiv returns -1 when it divides by zero or overflows, and a rectangle can be empty; in
        // either case the raw image size is used instead of a non-positive dimension.
        if (0 >= nNewWidth)
        {
            nNewWidth = nWidth;
        }
        if (0 >= nNewHeight)
        {
            nNewHeight = nHeight;
        }
        *(int*)((nuint)rect + 12) = *(int*)((nuint)rect + 4) + nNewHeight;
        *(int*)((nuint)rect + 8) = *(int*)((nuint)rect + 0) + nNewWidth;
    }

    /// <summary>
    /// pWidths must point to nParts right-edge coordinates for the parts.
    /// </summary>
    internal static unsafe int SetStatusBarParts(CStatusBarCtrl* statusBar, int nParts, int* pWidths)
    {
        return SendMessageW(*(int*)((nuint)statusBar + 32), 1028, (uint)nParts, pWidths); // Send SB_SETPARTS
    }

    internal static unsafe CRuntimeClass* GetLineRuntimeClass2()
    {
        return amrb();
    }

    internal static unsafe void DoLineDataExchange(CInsertLineDlg* dlg, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* GetLineMessageMap(CInsertLineDlg* dlg)
    {
        return ywo();
    }

    internal static unsafe int OnLineHelpInfo(CInsertLineDlg* dlg, tagHELPINFO* pHelpInfo)
    {
        ywu(dlg);
        return 1;
    }

    /// <summary>
    /// Fills every field of an OLE DB binding. Value is always bound; length and status are added
    /// only for non-zero offsets, so an offset of 0 can only mean "not bound" for those two parts.
    /// Example: nLengthOffset 8 and nStatusOffset 12 give dwPart 7 (value, length and status) with
    /// obLength 8 and obStatus 12.
    /// </summary>
    internal static unsafe void InitDbBinding(tagDBBINDING* pBinding, uint nOrdinal, ushort wType, uint nLength, byte nPrecision, byte nScale, uint eParamIO, uint nDataOffset, uint nLengthOffset, uint nStatusOffset, tagDBOBJECT* pdbobject)
    {
        if (pBinding == null)
        {
            // Throws instead of returning, so callers cannot receive a half-written binding from a
            // null pointer.
            ThrowHResult(-2147467259); // throw E_FAIL
        }
        const int DBTYPE_BYREF = 0x4000;
        // By-reference types leave their memory with the provider; all other types are owned by
        // the client buffer.
        if ((wType & DBTYPE_BYREF) != 0)
        {
            *(int*)((nuint)pBinding + 32) = 1; // ((tagDBBINDING*)pBinding)->dwMemOwner = DBMEMOWNER_PROVIDEROWNED;
        }
        else
        {
            *(int*)((nuint)pBinding + 32) = 0; // ((tagDBBINDING*)pBinding)->dwMemOwner = DBMEMOWNER_CLIENTOWNED;
        }
        *(int*)((nuint)pBinding + 20) = (int)pdbobject; // ((tagDBBINDING*)pBinding)->pObject = pdbobject;
        *(int*)((nuint)pBinding + 36) = (int)eParamIO; // ((tagDBBINDING*)pBinding)->eParamIO = eParamIO;
        *(int*)((nuint)pBinding + 0) = (int)nOrdinal; // ((tagDBBINDING*)pBinding)->iOrdinal = nOrdinal;
        *(ushort*)((nuint)pBinding + 48) = wType; // ((tagDBBINDING*)pBinding)->wType = wType;
        *(byte*)((nuint)pBinding + 50) = nPrecision; // ((tagDBBINDING*)pBinding)->bPrecision = nPrecision;
        *(byte*)((nuint)pBinding + 51) = nScale; // ((tagDBBINDING*)pBinding)->bScale = nScale;
        *(int*)((nuint)pBinding + 44) = 0; // ((tagDBBINDING*)pBinding)->dwFlags = 0;
        *(int*)((nuint)pBinding + 4) = (int)nDataOffset; // ((tagDBBINDING*)pBinding)->obValue = nDataOffset;
        *(int*)((nuint)pBinding + 8) = 0; // ((tagDBBINDING*)pBinding)->obLength = 0;
        *(int*)((nuint)pBinding + 12) = 0; // ((tagDBBINDING*)pBinding)->obStatus = 0;
        *(int*)((nuint)pBinding + 16) = 0; // ((tagDBBINDING*)pBinding)->pTypeInfo = 0;
        *(int*)((nuint)pBinding + 24) = 0; // ((tagDBBINDING*)pBinding)->pBindExt = 0;
        *(int*)((nuint)pBinding + 40) = (int)nLength; // ((tagDBBINDING*)pBinding)->cbMaxLen = nLength;
        *(int*)((nuint)pBinding + 28) = 1; // ((tagDBBINDING*)pBinding)->dwPart = DBPART_VALUE;
        // This overwrites dwPart with value plus length, which is why the status bit below is
        // OR-ed in rather than assigned.
        if (nLengthOffset != 0U)
        {
            *(int*)((nuint)pBinding + 28) = 3; // ((tagDBBINDING*)pBinding)->dwPart = DBPART_LENGTH | DBPART_VALUE;
            *(int*)((nuint)pBinding + 8) = (int)nLengthOffset; // ((tagDBBINDING*)pBinding)->obLength = nLengthOffset;
        }
        if (nStatusOffset != 0U)
        {
            *(int*)((nuint)pBinding + 28) = *(int*)((nuint)pBinding + 28) | 4; // ((tagDBBINDING*)pBinding)->dwPart |= DBPART_STATUS;
            *(int*)((nuint)pBinding + 12) = (int)nStatusOffset; // ((tagDBBINDING*)pBinding)->obStatus = nStatusOffset;
        }
    }

    /// <summary>
    /// Frees the block and zeroes the slot, so a second call hands CoTaskMemFree a null pointer,
    /// which it ignores.
    /// </summary>
    internal static unsafe void FreeTaskMemory(ATL.CoTaskMemPtr* memory)
    {
        CoTaskMemFree(*(int*)memory);
        *(int*)memory = 0;
    }

    /// <summary>
    /// Orders two sets by a case-insensitive comparison of the strings at +4. It returns true only
    /// when pSet1 sorts strictly before pSet2, so sets whose strings differ only in case compare as
    /// equivalent.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetCompare(CSentSet* pSet1, CSentSet* pSet2)
    {
        return _wcsicmp((char*)((nuint)pSet1 + 4),
                        (char*)((nuint)pSet2 + 4))
               < 0;
    }

    internal static unsafe void DoSentimentDataExchange(CInsertSentimentDlg* dlg, CDataExchange* pDX)
    {
        DDX_Control(pDX, 15006,
                    (CWnd*)((nuint)dlg + 156));
        DDX_Control(pDX, 15007,
                    (CWnd*)((nuint)dlg + 272));
        DDX_Control(pDX, 15002,
                    (CWnd*)((nuint)dlg + 388));
        DDX_Control(pDX, 15082,
                    (CWnd*)((nuint)dlg + 504));
        DDX_Text(pDX, 15037,
                 (AtlNativeValue*)((nuint)dlg + 620));
        DDX_Text(pDX, 15036,
                 (AtlNativeValue*)((nuint)dlg + 624));
    }

    internal static unsafe AFX_MSGMAP* GetSentimentMessageMap(CInsertSentimentDlg* dlg)
    {
        return yxz();
    }

    internal static unsafe void ResetSentimentView(CInsertSentimentDlg* dlg)
    {
        // Hands amet the handle at +716 and the value at +644 (a slot after the two DDX_Text
        // fields at +620/+624), then calls yze.
        amet(*(int*)((nuint)dlg + 716), (AtlNativeValue*)((nuint)dlg + 644));
        yze(dlg);
    }

    /// <summary>
    /// Releases the held value through amfi and zeroes the holder so it is not released twice.
    /// </summary>
    internal static unsafe void ReleaseHandle(ATL.BstrHolder* handle)
    {
        amfi(*(int*)handle);
        *(int*)handle = 0;
    }

    /// <summary>
    /// Calls amfs on the vector, then frees its array. The first, last and end pointers are all
    /// reset afterwards, which also covers a vector that never allocated.
    /// </summary>
    internal static unsafe void ClearSentSetBuffer(std.SentSetVector* vec)
    {
        if (*(int*)vec != 0)
        {
            amfs((std._Container_base0*)vec);
            delete((void*)(*(int*)vec)); // free memory of dynamically allocated array in vector
        }
        *(int*)vec = 0; // set vector to empty state
        *(int*)((nuint)vec + 4) = 0;
        *(int*)((nuint)vec + 8) = 0;
    }

    /// <summary>
    /// Appends one 4-byte pointer at the last position. When _Val lies inside the current array it
    /// is saved as an index first, because growth through zak, triggered when last equals end, may
    /// move the storage and leave _Val pointing into freed memory. Example: _Val at first + 8 gives
    /// _Idx 2, and the source is rebuilt as newFirst + 8 after growth.
    /// </summary>
    internal static unsafe void PushBackSentSet(std.SentSetVector* vec, CSentSet** _Val)
    {
        uint _Old_size = (uint)(*(int*)((nuint)vec + 4));
        bool valInside = !((nuint)(nint)_Val >= _Old_size) && !((uint)(*(int*)vec) > (nuint)(nint)_Val);
        if (valInside)
        {
            nint _Idx = ((nint)_Val - *(int*)vec) >> 2;
            // The end pointer at +4 equal to the capacity pointer at +8 means the array is full,
            // so one slot must be reserved before writing.
            if ((int)_Old_size == *(int*)((nuint)vec + 8))
            {
                zak(vec, 1);
            }
            CSentSet** psrc = (CSentSet**)(_Idx * 4 + *(int*)vec);
            CSentSet** pdest = (CSentSet**)(*(int*)((nuint)vec + 4));
            CSentSet** _Pnext = pdest;
            bool constructed = false;
            try
            {
                if (pdest != null)
                {
                    *(int*)pdest = *(int*)psrc;
                }
                constructed = true;
            }
            finally
            {
                // Runs delete on the destination slot only if the copy did not finish; the size is
                // then left unchanged, because the increment below is never reached.
                if (!constructed)
                {
                    delete((void*)_Pnext, (void*)pdest);
                }
            }
            *(int*)((nuint)vec + 4) = *(int*)((nuint)vec + 4) + 4;
        }
        else
        {
            if ((int)_Old_size == *(int*)((nuint)vec + 8))
            {
                zak(vec, 1);
            }
            void* pVoid = (void*)(*(int*)((nuint)vec + 4));
            CSentSet** _Pnext = (CSentSet**)pVoid;
            bool constructed = false;
            try
            {
                if (pVoid != null)
                {
                    *(int*)pVoid = *(int*)_Val;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)_Pnext, pVoid);
                }
            }
            *(int*)((nuint)vec + 4) = *(int*)((nuint)vec + 4) + 4;
        }
    }

    /// <summary>
    /// Same clearing steps as ClearSentSetBuffer, applied to the ignore-word array.
    /// </summary>
    internal static unsafe void ClearIgnoreWordBuffer(std.IgnoreWordVector* vec)
    {
        if (*(int*)vec != 0)
        {
            amfs((std._Container_base0*)vec);
            delete((void*)(*(int*)vec)); // free memory of dynamically allocated array in vector
        }
        *(int*)vec = 0; // set vector to empty state
        *(int*)((nuint)vec + 4) = 0;
        *(int*)((nuint)vec + 8) = 0;
    }

    /// <summary>
    /// Same append logic as PushBackSentSet, with zal doing the growth; a value taken from inside
    /// the array is kept as an index across reallocation.
    /// </summary>
    internal static unsafe void PushBackIgnoreWord(std.IgnoreWordVector* vec, CIgnoreWord** _Val)
    {
        uint _Old_size = (uint)(*(int*)((nuint)vec + 4));
        bool valInside = !((nuint)(nint)_Val >= _Old_size) && !((uint)(*(int*)vec) > (nuint)(nint)_Val);
        if (valInside)
        {
            nint _Idx = ((nint)_Val - *(int*)vec) >> 2;
            if ((int)_Old_size == *(int*)((nuint)vec + 8))
            {
                zal(vec, 1);
            }
            CIgnoreWord** psrc = (CIgnoreWord**)(_Idx * 4 + *(int*)vec);
            CIgnoreWord** pdest = (CIgnoreWord**)(*(int*)((nuint)vec + 4));
            CIgnoreWord** _Pnext = pdest;
            bool constructed = false;
            try
            {
                if (pdest != null)
                {
                    *(int*)pdest = *(int*)psrc;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)_Pnext, (void*)pdest);
                }
            }
            *(int*)((nuint)vec + 4) = *(int*)((nuint)vec + 4) + 4;
        }
        else
        {
            if ((int)_Old_size == *(int*)((nuint)vec + 8))
            {
                zal(vec, 1);
            }
            void* pVoid = (void*)(*(int*)((nuint)vec + 4));
            CIgnoreWord** _Pnext = (CIgnoreWord**)pVoid;
            bool constructed = false;
            try
            {
                if (pVoid != null)
                {
                    *(int*)pVoid = *(int*)_Val;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)_Pnext, pVoid);
                }
            }
            *(int*)((nuint)vec + 4) = *(int*)((nuint)vec + 4) + 4;
        }
    }

    /// <summary>
    /// Same clearing steps as ClearSentSetBuffer, applied to the sentiment array.
    /// </summary>
    internal static unsafe void ClearSentimentBuffer(std.SentimentVector* vec)
    {
        if (*(int*)vec != 0)
        {
            amfs((std._Container_base0*)vec);
            delete((void*)(*(int*)vec)); // free memory of dynamically allocated array in vector
        }
        *(int*)vec = 0; // set vector to empty state
        *(int*)((nuint)vec + 4) = 0;
        *(int*)((nuint)vec + 8) = 0;
    }

    /// <summary>
    /// Same append logic as PushBackSentSet, with zam doing the growth.
    /// </summary>
    internal static unsafe void PushBackSentiment(std.SentimentVector* vec, CSentiment** _Val)
    {
        uint _Old_size = (uint)(*(int*)((nuint)vec + 4));
        bool valInside = !((nuint)(nint)_Val >= _Old_size) && !((uint)(*(int*)vec) > (nuint)(nint)_Val);
        if (valInside)
        {
            nint _Idx = ((nint)_Val - *(int*)vec) >> 2;
            if ((int)_Old_size == *(int*)((nuint)vec + 8))
            {
                zam(vec, 1);
            }
            CSentiment** psrc = (CSentiment**)(_Idx * 4 + *(int*)vec);
            CSentiment** pdest = (CSentiment**)(*(int*)((nuint)vec + 4));
            CSentiment** _Pnext = pdest;
            bool constructed = false;
            try
            {
                if (pdest != null)
                {
                    *(int*)pdest = *(int*)psrc;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)_Pnext, (void*)pdest);
                }
            }
            *(int*)((nuint)vec + 4) = *(int*)((nuint)vec + 4) + 4;
        }
        else
        {
            if ((int)_Old_size == *(int*)((nuint)vec + 8))
            {
                zam(vec, 1);
            }
            void* pVoid = (void*)(*(int*)((nuint)vec + 4));
            CSentiment** _Pnext = (CSentiment**)pVoid;
            bool constructed = false;
            try
            {
                if (pVoid != null)
                {
                    *(int*)pVoid = *(int*)_Val;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)_Pnext, pVoid);
                }
            }
            *(int*)((nuint)vec + 4) = *(int*)((nuint)vec + 4) + 4;
        }
    }

    /// <summary>
    /// Returns true when the first 32-bit fields of the two holders differ; the nested byte
    /// conversions just invert an equality test.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDifferentHandle(std.HandleHolder* left, std.HandleHolder* _Right)
    {
        return (byte)((byte)(*(int*)left == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0)
               != 0;
    }

    /// <summary>
    /// Prepares the command part at +548 through yxn and returns its failure at once. On success it
    /// calls zbm with the rowset slot at +528, the same slot BindRowsetPrimary reads. Binding
    /// happens only when bBind is true and execution did not fail. Otherwise the execution result
    /// is returned unchanged, which may be a non-negative status other than 0.
    /// </summary>
    internal static unsafe int ExecuteCommand(ATL.PrimaryCommand* command,
                                   ATL.CSession* session,
                                   char* wszCommand,
                                   tagDBPROPSET* pPropSet,
                                   int* pRowsAffected,
                                   _GUID* guidCommand,
                                   [MarshalAs(UnmanagedType.U1)] bool bBind,
                                   uint ulPropSets)
    {
        int hr = yxn((ATL.CCommandBase*)((nuint)command + 548),
                     session, wszCommand, guidCommand);
        if (hr < 0)
        {
            return hr;
        }

        int result;
        int res = zbm(command, (IUnknown**)((nuint)command + 528),
                      0, pPropSet, pRowsAffected, ulPropSets);
        if (res < 0)
        {
            result = res;
        }
        else if (bBind)
        {
            result = BindRowsetPrimary((ATL.PrimaryRowsetAccessor*)command);
        }
        else
        {
            result = res;
        }
        return result;
    }

    /// <summary>
    /// Forwards to yzy with a null argument and true.
    /// </summary>
    internal static unsafe int ExecuteCommandSimple(ATL.PrimaryCommandTable* command)
    {
        return yzy(command,
                   null,
                   true);
    }

    /// <summary>
    /// Same sequence as ExecuteCommand, using offsets +132 for the command part and +112 for the
    /// rowset slot, followed by BindRowsetSecondary.
    /// </summary>
    internal static unsafe int ExecuteSecondaryCommand(ATL.SecondaryCommand* command,
                                   ATL.CSession* session, char* wszCommand,
                                   tagDBPROPSET* pPropSet, int* pRowsAffected,
                                   _GUID* guidCommand,
                                   [MarshalAs(UnmanagedType.U1)] bool bBind, uint ulPropSets)
    {
        int hr = yxn((ATL.CCommandBase*)((nuint)command + 132),
                     session, wszCommand, guidCommand);
        if (hr < 0)
        {
            return hr;
        }

        int result;
        int res = zbo(command, (IUnknown**)((nuint)command + 112),
                      0, pPropSet, pRowsAffected, ulPropSets);
        if (res < 0)
        {
            result = res;
        }
        else if (bBind)
        {
            result = BindRowsetSecondary((ATL.SecondaryRowsetAccessor*)command);
        }
        else
        {
            result = res;
        }
        return result;
    }

    /// <summary>
    /// Forwards to zad with a null argument and true.
    /// </summary>
    internal static unsafe int ExecuteSecondaryCommandSimple(ATL.SecondaryCommandTable* command)
    {
        return zad(command,
                   null,
                   true);
    }

    /// <summary>
    /// Same sequence as ExecuteCommand, using offsets +4152 and +4132, followed by
    /// BindRowsetTertiary.
    /// </summary>
    internal static unsafe int ExecuteTertiaryCommand(ATL.TertiaryCommand* command,
                                   ATL.CSession* session, char* wszCommand,
                                   tagDBPROPSET* pPropSet, int* pRowsAffected,
                                   _GUID* guidCommand,
                                   [MarshalAs(UnmanagedType.U1)] bool bBind, uint ulPropSets)
    {
        int hr = yxn((ATL.CCommandBase*)((nuint)command + 4152),
                     session, wszCommand, guidCommand);
        if (hr < 0)
        {
            return hr;
        }

        int result;
        int res = zbq(command, (IUnknown**)((nuint)command + 4132),
                      0, pPropSet, pRowsAffected, ulPropSets);
        if (res < 0)
        {
            result = res;
        }
        else if (bBind)
        {
            result = BindRowsetTertiary((ATL.TertiaryRowsetAccessor*)command);
        }
        else
        {
            result = res;
        }
        return result;
    }

    /// <summary>
    /// Forwards to zai with a null argument and true.
    /// </summary>
    internal static unsafe int ExecuteTertiaryCommandSimple(ATL.TertiaryCommandTable* command)
    {
        return zai(command,
                   null,
                   true);
    }

    /// <summary>
    /// Frees the two task-memory blocks at +20 and +24, releases the values at +8 and +16 through
    /// amfi, and zeroes each field, also zeroing +12, so that a repeated call finds nothing left to
    /// free.
    /// </summary>
    internal static unsafe void ReleaseAccessorBuffers(ATL.CXMLAccessor* accessor)
    {
        CoTaskMemFree(*(int*)((nuint)accessor + 20));
        *(int*)((nuint)accessor + 20) = 0;
        CoTaskMemFree(*(int*)((nuint)accessor + 24));
        *(int*)((nuint)accessor + 24) = 0;
        amfi(*(int*)((nuint)accessor + 8));
        *(int*)((nuint)accessor + 8) = 0;
        amfi(*(int*)((nuint)accessor + 16));
        *(int*)((nuint)accessor + 16) = 0;
        *(int*)((nuint)accessor + 12) = 0;
    }

    /// <summary>
    /// count is ignored; the whole block goes back through delete, so _Ptr must be the start of an
    /// array obtained from the matching allocation.
    /// </summary>
    internal static unsafe void FreeSentSetBuffer(std.SentSetAllocator* allocator, CSentSet** _Ptr, uint count) // allocator.deallocate
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void FreeIgnoreWordBuffer(std.IgnoreWordAllocator* allocator, CIgnoreWord** _Ptr, uint count) // allocator.deallocate
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void FreeSentimentBuffer(std.SentimentAllocator* allocator, CSentiment** _Ptr, uint count) // allocator.deallocate
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Returns E_FAIL when no rowset has been stored at +528. Otherwise it points the buffer field
    /// at +8 to the data area starting at +12 and calls zca, then zcb with 1, 516 and the rowset.
    /// 516 is exactly the span from +12 up to the rowset slot at +528. Any non-negative result
    /// collapses to 0.
    /// </summary>
    internal static unsafe int BindRowsetPrimary(ATL.PrimaryRowsetAccessor* accessor)
    {
        void* pRowsetSlot = (void*)((nuint)accessor + 528);
        int result;
        int rowset;
        if ((rowset = *(int*)pRowsetSlot) == 0)
        {
            result = -2147467259; // E_FAIL
        }
        else
        {
            ATL.PrimaryRowsetAccessor* pData;
            IRowset* pRowset = (IRowset*)rowset;
            pData = (ATL.PrimaryRowsetAccessor*)((nuint)accessor + 12);
            *(int*)((nuint)accessor + 8) = (int)pData;
            zca((ATL.PrimaryAccessorBase*)accessor);
            int bind_result;
            bind_result = zcb((ATL.PrimaryAccessorBase*)accessor, 1, 516, (IUnknown*)pRowset);
            result = (bind_result < 0 ? bind_result : 0);
        }
        return result;
    }

    /// <summary>
    /// Returns E_FAIL without a rowset at +112; otherwise it binds through zbx and maps any
    /// non-negative result to 0.
    /// </summary>
    internal static unsafe int BindRowsetSecondary(ATL.SecondaryRowsetAccessor* accessor)
    {
        void* pRowsetSlot = (void*)((nuint)accessor + 112);
        int result;
        int rowset;
        if ((rowset = *(int*)pRowsetSlot) == 0)
        {
            result = -2147467259; // E_FAIL
        }
        else
        {
            IRowset* pRowset = (IRowset*)rowset;
            int bind_result;
            bind_result = zbx((ATL.SecondaryAccessorBase*)accessor, (IUnknown*)pRowset);
            result = (bind_result < 0 ? bind_result : 0);
        }
        return result;
    }

    /// <summary>
    /// Tertiary counterpart of BindRowsetPrimary: the data area runs from +12 to the rowset slot at
    /// +4132, which is why 4120 is passed to zce.
    /// </summary>
    internal static unsafe int BindRowsetTertiary(ATL.TertiaryRowsetAccessor* accessor)
    {
        void* pRowsetSlot = (void*)((nuint)accessor + 4132);
        int result;
        int res;
        if ((res = *(int*)pRowsetSlot) == 0)
        {
            result = -2147467259; // E_FAIL
        }
        else
        {
            ATL.TertiaryRowsetAccessor* pData;
            IRowset* pRowset = (IRowset*)res;
            pData = (ATL.TertiaryRowsetAccessor*)((nuint)accessor + 12);
            *(int*)((nuint)accessor + 8) = (int)pData;
            zcd((ATL.TertiaryAccessorBase*)accessor);
            int bind_result;
            bind_result = zce((ATL.TertiaryAccessorBase*)accessor, 1, 4120, (IUnknown*)pRowset);
            result = (bind_result < 0 ? bind_result : 0);
        }
        return result;
    }

    /// <summary>
    /// Releases through amfi and zeroes the holder, like ReleaseHandle.
    /// </summary>
    internal static unsafe void ReleaseHandleAlt(ATL.BstrHolderAlt* handle)
    {
        amfi(*(int*)handle);
        *(int*)handle = 0;
    }

    internal static unsafe void FreeTaskMemoryBlock(ATL.CoTaskMemPtrAlt* memory)
    {
        CoTaskMemFree(*(int*)memory); // ::CoTaskMemFree((void*)*_this);
        *(int*)memory = 0;
    }

    /// <summary>
    /// Copies [_First, _Last) to _Ptr with memmove, so overlapping ranges such as shifts within one
    /// array stay correct. It returns _Ptr advanced past the copied elements; three elements, for
    /// example, move 12 bytes and return _Ptr + 3.
    /// </summary>
    internal static unsafe CSentSet** CopySentSetRange(std.SentSetVector* vec,
                                          CSentSet** _First,
                                          CSentSet** _Last, CSentSet** _Ptr)
    {
        uint _Count;
        _Count = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        return (CSentSet**)((nint)memmove((void*)_Ptr, (void*)_First, _Count) + (int)_Count);
    }

    /// <summary>
    /// Same memmove copy as CopySentSetRange, for ignore-word pointers.
    /// </summary>
    internal static unsafe CIgnoreWord** CopyIgnoreWordRange(std.IgnoreWordVector* vec,
                                             CIgnoreWord** _First,
                                             CIgnoreWord** _Last, CIgnoreWord** _Ptr)
    {
        uint _Count;
        _Count = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        return (CIgnoreWord**)((nint)memmove((void*)_Ptr, (void*)_First,
                                             _Count) + (int)_Count);
    }

    /// <summary>
    /// Same memmove copy as CopySentSetRange, for sentiment pointers.
    /// </summary>
    internal static unsafe CSentiment** CopySentimentRange(std.SentimentVector* vec,
                                            CSentiment** _First,
                                            CSentiment** _Last, CSentiment** _Ptr)
    {
        uint _Count;
        _Count = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        return (CSentiment**)((nint)memmove((void*)_Ptr, (void*)_First, _Count) + (int)_Count);
    }

    /// <summary>
    /// Searches for a combo-box entry with the given prefix, starting after index nStartAfter, and
    /// selects it; the message result is returned as is.
    /// </summary>
    internal static unsafe int SelectComboString(CComboBox* combo, int nStartAfter, char* lpszString)
    {
        return SendMessageW(*(int*)((nuint)combo + 32), 333, (uint)nStartAfter, lpszString); // CB_SELECTSTRING
    }

    internal static unsafe void GetScrollRangeValues(CScrollBar* scrollBar, int* lpMinPos,
                                    int* lpMaxPos)
    {
        // Bar kind 2 (SB_CTL) refers to the scroll-bar control itself rather than to a window's
        // built-in bar.
        GetScrollRange(*(int*)((nuint)scrollBar + 32), 2, lpMinPos, lpMaxPos);
    }

    internal static unsafe int GetScrollPosition(CScrollBar* scrollBar)
    {
        return GetScrollPos(*(int*)((nuint)scrollBar + 32), 2);
    }

    /// <summary>
    /// Appends nLen characters from lpsz to the string held in bstr, building a new BSTR and
    /// freeing the old one. A null lpsz changes nothing. A non-null string with nLen 0 is also left
    /// alone, while an empty holder gets a zero-length BSTR in that case. Example: "ab" plus 3
    /// characters gives nNewLen 5 and 10 bytes, with the new text copied at byte offset 4 and the
    /// terminator written at byte 10.
    /// </summary>
    internal static unsafe int AppendBstr(ATL.CComBSTR* bstr, char* lpsz, int nLen)
    {
        if (lpsz != null)
        {
            uint nSizeSrc = (uint)(*(int*)bstr);
            if (nSizeSrc == 0 || nLen != 0)
            {
                if (nLen < 0)
                {
                    return -2147024809;
                }
                else
                {
                    uint size = (uint)nLen;
                    uint nSrcLen = SysStringLen((char*)nSizeSrc);
                    uint nNewLen;
                    // Rejects lengths whose character count or byte size (count times 2) would not
                    // fit in 32 bits, before anything is allocated.
                    if (uint.MaxValue - nSrcLen >= size)
                    {
                        nNewLen = nSrcLen + size;
                    }
                    else
                    {
                        return -2147024362;
                    }
                    uint nSrcBytes;
                    ulong srcBytes64 = nSrcLen * 2UL;
                    if (srcBytes64 <= 0xFFFF_FFFFUL)
                    {
                        nSrcBytes = (uint)srcBytes64;
                    }
                    else
                    {
                        return -2147024362;
                    }
                    uint nNewBytes;
                    ulong newBytes64 = nNewLen * 2UL;
                    if (newBytes64 <= 0xFFFF_FFFFUL)
                    {
                        nNewBytes = (uint)newBytes64;
                    }
                    else
                    {
                        return -2147024362;
                    }
                    // Allocates with a null source so the buffer is only reserved; its contents
                    // are filled by the two copies below.
                    char* pszNewData = SysAllocStringLen((char*)null, nNewLen);
                    if (pszNewData == null)
                    {
                        return -2147024882;
                    }
                    if (SysStringLen((char*)nSizeSrc) > 0)
                    {
                        CopyMemorySafe(pszNewData, nNewBytes, (void*)nSizeSrc, nSrcBytes);
                    }
                    uint nLenBytes = (uint)(nLen * 2);
                    CopyMemorySafe((void*)((nint)pszNewData + (int)(nSrcLen * 2)),
                        nLenBytes, (void*)lpsz, nLenBytes);
                    *(short*)((nint)pszNewData + (int)(nNewLen * 2)) = 0;
                    // The old string is freed only after the new one is fully built, so a failure
                    // earlier leaves bstr untouched.
                    SysFreeString((char*)nSizeSrc);
                    *(int*)bstr = (int)pszNewData;
                    return 0;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Runs AppendBstr with the full length of pszSrc, so the text is added to whatever bstr
    /// already holds; it acts as a copy only when bstr is empty. Failures become exceptions through
    /// ThrowHResult.
    /// </summary>
    internal static unsafe ATL.CComBSTR* AssignBstrFromWide(ATL.CComBSTR* bstr, char* pszSrc)
    {
        int nLen = lstrlenW(pszSrc);
        int hr = AppendBstr(bstr, pszSrc, nLen);
        if (hr < 0)
        {
            ThrowHResult(hr);
        }
        return bstr;
    }

    /// <summary>
    /// Stores a fresh copy of pSrc, or 0 for null, without reading the slot's previous value. If
    /// allocation fails, the slot is left at 0 before the exception is thrown.
    /// </summary>
    internal static unsafe ATL.CComBSTR* AssignBstrCopy(ATL.CComBSTR* bstr, char* pSrc)
    {
        if (pSrc == null)
        {
            *(int*)bstr = 0;
        }
        else
        {
            char* pNewBstr = SysAllocString(pSrc);
            *(int*)bstr = (int)pNewBstr;
            if (pNewBstr == null)
            {
                ThrowHResult(-2147024882); // E_OUTOFMEMORY
            }
        }
        return bstr;
    }

    internal static unsafe void SetImageId(CBitmapTableEntry* entry,
                                    int lImageID)
    {
        *(int*)((nuint)entry + 24) = lImageID;
    }

    internal static unsafe void ResetShapeDocument(CQShapeDo* shapeDoc)
    {
        agit(shapeDoc, -1);
    }

    internal static unsafe void RegisterExitCleanup2()
    {
        // Registers zdo with _atexit_m, so it runs during exit cleanup.
        _atexit_m(&zdo);
    }

    internal static unsafe void DoShapeDataExchange(CInsertShapeDlg* dlg, CDataExchange* pDX)
    {
        // The four control objects are laid out 116 bytes apart, from +5264 to +5612.
        DDX_Control(pDX, 14287,
                    (CWnd*)((nuint)dlg + 5264));
        DDX_Control(pDX, 14249,
                    (CWnd*)((nuint)dlg + 5380));
        DDX_Control(pDX, 14144,
                    (CWnd*)((nuint)dlg + 5496));
        DDX_Control(pDX, 14218,
                    (CWnd*)((nuint)dlg + 5612));
    }

    internal static unsafe AFX_MSGMAP* GetShapeMessageMap(CInsertShapeDlg* dlg)
    {
        return zdv();
    }

    /// <summary>
    /// Linear fills pass the angle as the first value and 0 as the second, whereas the radial and
    /// path variants below pass an x/y position to zej.
    /// </summary>
    internal static unsafe void ApplyAngleGradientFill(CInsertShapeDlg* dlg, WinDEFillGradient* pFillGrad, int nAngle)
    {
        zej(dlg, FillType.FT_LINEAR, pFillGrad, nAngle, 0);
    }

    internal static unsafe void ApplyRadialGradientFill(CInsertShapeDlg* dlg, WinDEFillGradient* pFillGrad, int nXpos, int nYpos)
    {
        zej(dlg, FillType.FT_RADIAL, pFillGrad, nXpos, nYpos);
    }

    internal static unsafe void ApplyPathGradientFill(CInsertShapeDlg* dlg, WinDEFillGradient* pFillGrad, int nXpos, int nYpos)
    {
        zej(dlg, FillType.FT_PATH, pFillGrad, nXpos, nYpos);
    }

    internal static unsafe int OnShapeHelpInfo(CInsertShapeDlg* dlg, tagHELPINFO* pHelpInfo)
    {
        // Returns 1 after zeu whatever it does, like the other help handlers.
        zeu(dlg);
        return 1;
    }

    /// <summary>
    /// On a key-down for the arrow keys, sends a scroll message to the dialog itself: left and
    /// right step horizontally, up jumps to the top, and down jumps to the bottom. The message's
    /// own window handle (+0) goes along as lParam. The message is then always passed on to amqg,
    /// whose result is returned, so the key is not swallowed here.
    /// </summary>
    internal static unsafe int PreTranslateArrowKeys(CInsertShapeDlg* dlg, tagMSG* pMsg)
    {
        const int VK_LEFT = 0x25;
        const int WM_KEYDOWN = 0x0100;
        const uint WM_HSCROLL = 0x0114;
        const uint WM_VSCROLL = 0x0115;
        const uint SB_LINELEFT = 0;
        const uint SB_LINERIGHT = 1;
        const uint SB_TOP = 6;
        const uint SB_BOTTOM = 7;
        uint nCode;
        uint msg = 0;
        if (*(int*)((nuint)pMsg + 4) == WM_KEYDOWN)
        {
            // Subtracting VK_LEFT maps the four consecutive arrow-key codes onto cases 0 to 3.
            switch (*(int*)((nuint)pMsg + 8) - VK_LEFT)
            {
            case 0: // VK_LEFT
                nCode = SB_LINELEFT;
                msg = WM_HSCROLL;
                break;
            case 1: // VK_UP
                nCode = SB_TOP;
                msg = WM_VSCROLL;
                break;
            case 2: // VK_RIGHT
                nCode = SB_LINERIGHT;
                msg = WM_HSCROLL;
                break;
            case 3: // VK_DOWN
                nCode = SB_BOTTOM;
                msg = WM_VSCROLL;
                break;
            default:
                nCode = 0xFFFF;
                break;
            }

            int hWnd;
            if (dlg == null)
            {
                hWnd = 0;
            }
            else
            {
                hWnd = *(int*)((nuint)dlg + 32);
            }
            SendMessageW(hWnd, msg, nCode, *(int*)pMsg);
        }
        return amqg((CDialog*)dlg, pMsg);
    }

    /// <summary>
    /// Appends one 8-byte point using the same grow-and-copy scheme as PushBackSentSet, with zfb
    /// for growth. The inside-array index uses a shift by 3 because each entry holds two ints.
    /// </summary>
    internal static unsafe void PushBackPoint(std.PointVector* vec, std.PointEntry* _Val)
    {
        uint _Old_size = (uint)(*(int*)((nuint)vec + 4));
        bool valInside = !((nuint)(nint)_Val >= _Old_size) && !((uint)(*(int*)vec) > (nuint)(nint)_Val);
        if (valInside)
        {
            nint _Idx = ((nint)_Val - *(int*)vec) >> 3;
            if ((int)_Old_size == *(int*)((nuint)vec + 8))
            {
                zfb(vec, 1);
            }
            std.PointEntry* psrc = (std.PointEntry*)(_Idx * 8 + *(int*)vec);
            std.PointEntry* pdest = (std.PointEntry*)(*(int*)((nuint)vec + 4));
            std.PointEntry* _Pnext = pdest;
            bool constructed = false;
            try
            {
                if (pdest != null)
                {
                    *(int*)pdest = *(int*)psrc;
                    *(int*)((nuint)pdest + 4) = *(int*)((nuint)psrc + 4);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)_Pnext, (void*)pdest);
                }
            }
            *(int*)((nuint)vec + 4) = *(int*)((nuint)vec + 4) + 8;
        }
        else
        {
            if ((int)_Old_size == *(int*)((nuint)vec + 8))
            {
                zfb(vec, 1);
            }
            void* pVoid = (void*)(*(int*)((nuint)vec + 4));
            std.PointEntry* _Pnext = (std.PointEntry*)pVoid;
            bool constructed = false;
            try
            {
                if (pVoid != null)
                {
                    *(int*)pVoid = *(int*)_Val;
                    *(int*)((nuint)pVoid + 4) = *(int*)((nuint)_Val + 4);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)_Pnext, pVoid);
                }
            }
            *(int*)((nuint)vec + 4) = *(int*)((nuint)vec + 4) + 8;
        }
    }

    /// <summary>
    /// Byte span of the used part divided by 8; for example, 24 bytes give 3 points.
    /// </summary>
    internal static unsafe uint GetPointCount(std.PointVector* vec)
    {
        return (uint)(*(int*)((nuint)vec + 4) - *(int*)vec >> 3);
    }

    /// <summary>
    /// Computes first + _Pos * 8 with no range test, so callers must keep _Pos below GetPointCount.
    /// </summary>
    internal static unsafe std.PointEntry* GetPointAt(std.PointVector* vec, uint _Pos)
    {
        return (std.PointEntry*)((int)(_Pos * 8) + *(int*)vec);
    }

    /// <summary>
    /// count is ignored; delete releases the whole block that starts at _Ptr.
    /// </summary>
    internal static unsafe void FreePointBuffer(std.PointAllocator* allocator,
                                    std.PointEntry* _Ptr,
                                    uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Copies both ints of _Src into the slot at _Pdest when that slot is not null, running delete
    /// on the slot if the copy does not finish.
    /// </summary>
    internal static unsafe void ConstructPoint(std.PointAllocator* _Alval,
                                    std.PointEntry* _Pdest, std.PointEntry* _Src)
    {
        std.PointEntry* ptr;
        std.PointEntry* _Pnext = ptr = _Pdest;
        bool constructed = false;
        try
        {
            if (ptr != null)
            {
                *(int*)ptr = *(int*)_Src;
                *(int*)((nuint)ptr + 4) = *(int*)((nuint)_Src + 4);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Pnext, (void*)ptr);
            }
        }
    }

    internal static unsafe std.PointEntry* CopyPointRange(std.PointVector* vec,
                                        std.PointEntry* _First,
                                        std.PointEntry* _Last, std.PointEntry* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag iteratorTag = default(std._Nonscalar_ptr_iterator_tag);
        // Delegates to zfh, passing the address vec + 12 as the allocator argument and a default
        // iterator tag.
        return zfh(_First, _Last, _Ptr, (std.PointAllocator*)((nuint)vec + 12), 0, iteratorTag);
    }

    /// <summary>
    /// Allocates 424 bytes and runs zfl on them as the constructor. If construction throws, the raw
    /// block is released through FreeMemoryBlock before the exception continues. A null allocation
    /// yields a null result instead of a constructor call.
    /// </summary>
    internal static unsafe CObject* CreateInsertShapePage()
    {
        CInsertShapePage* ptr = (CInsertShapePage*)@new(424);
        CInsertShapePage* page;
        bool constructed = false;
        try
        {
            page = ptr != null ? zfl(ptr) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&FreeMemoryBlock, (void*)ptr);
            }
        }
        return (CObject*)page;
    }

    internal static unsafe CRuntimeClass* GetShapePageRuntimeClass()
    {
        return amnu();
    }

    /// <summary>
    /// Binds controls 14423 and 14229 to the objects at +172 and +288, which lie 116 bytes apart
    /// like the other dialogs' controls.
    /// </summary>
    internal static unsafe void DoShapePageDataExchange(CInsertShapePage* page, CDataExchange* pDX)
    {
        DDX_Control(pDX, 14423,
                    (CWnd*)((nuint)page + 172));
        DDX_Control(pDX, 14229,
                    (CWnd*)((nuint)page + 288));
    }
}
