/*
 * Wraps MFC and Win32 calls, plus hand-laid container helpers, for several dialogs (add-email
 * recipients, alignment, file-analysis progress) and their supporting data structures. Every
 * window wrapper reads the native handle from the same fixed offset in the window object and
 * forwards to SendMessageW or a user32 call. Dialog handlers reach their child controls and fields
 * by fixed byte offsets into the dialog object. The vector, tree and set helpers treat containers
 * as raw 32-bit pointer triples and node records. ConvertToWide, EnsureStringBuffer,
 * ThrowLastWin32Error and ThrowHResult form one chain that converts narrow text and turns Win32
 * failures into MFC exceptions.
 */
using IdTextNode = std.IdTextTreeTraits._Node;
using WideNode = std.WideStringSetTraits._Node;

internal static unsafe partial class Module1
{
    /// <summary>
    /// Message, error and timer codes passed to the Win32 calls below; E_INVALIDARG and
    /// E_OUTOFMEMORY also steer which exception ThrowHResult raises.
    /// </summary>
    private static class NativeCodes
    {
        internal const uint WM_SETICON = 128u;
        internal const uint LB_ADDSTRING = 384u;
        internal const uint LB_GETTEXTLEN = 394u;
        internal const uint LB_SETCURSEL = 390u;
        internal const uint LB_GETCURSEL = 392u;
        internal const uint LB_GETCOUNT = 395u;
        internal const uint LB_GETITEMDATA = 409u;
        internal const uint LB_SETITEMDATA = 410u;
        internal const uint PBM_SETRANGE = 1025u;
        internal const uint PBM_SETPOS = 1026u;
        internal const int SW_HIDE = 0;
        internal const uint ERROR_INSUFFICIENT_BUFFER = 122u;
        internal const int E_INVALIDARG = -2147024809;
        internal const int E_OUTOFMEMORY = -2147024882;
        /// <summary>
        /// Timer id that OnProgressTimer reacts to; events with any other id are ignored there.
        /// </summary>
        internal const uint TIMER_PROGRESS = 654u;
    }

    /// <summary>
    /// Every window wrapper in this class gets its native handle here, from the pointer stored 32
    /// bytes into the window object.
    /// </summary>
    private static HWND__* WindowHandleAt(void* window)
    {
        return *(HWND__**)((byte*)window + 32);
    }

    internal static AFX_MSGMAP* GetAboutMessageMap(CAboutDlg* pthis) => GetAboutThisMessageMap();

    internal static void DoAboutDataExchange(CAboutDlg* pthis, CDataExchange* pDX)
    {
    }

    internal static void OnAboutLButtonDown(CAboutDlg* pthis, uint nFlags, CPoint point) => DialogOnOk((CDialog*)pthis);

    internal static int CreateDialogById(CDialog* pthis, uint nIDTemplate, CWnd* pParentWnd)
    {
        return CreateDialogById(pthis, (ushort)nIDTemplate, pParentWnd);
    }

    internal static void EnableWindowOn(CWnd* pthis)
    {
        EnableWindow(WindowHandleAt(pthis), 1);
    }

    internal static void EnableWindowOff(CWnd* pthis)
    {
        EnableWindow(WindowHandleAt(pthis), 0);
    }

    internal static void RefreshWindow(CWnd* pthis)
    {
        UpdateWindow(WindowHandleAt(pthis));
    }

    internal static void GetClientBounds(CWnd* pthis, tagRECT* lpRect)
    {
        GetClientRect(WindowHandleAt(pthis), lpRect);
    }

    /// <summary>
    /// The rect is four ints in left, top, right, bottom order, so height is bottom minus top; top
    /// 10 and bottom 50 give 40.
    /// </summary>
    internal static int GetRectHeight(CRect* pthis)
    {
        return ((int*)pthis)[3] - ((int*)pthis)[1];
    }

    /// <summary>
    /// Width is right minus left; left 5 and right 25 give 20.
    /// </summary>
    internal static int GetRectWidth(CRect* pthis)
    {
        return ((int*)pthis)[2] - ((int*)pthis)[0];
    }

    internal static tagRECT* ToNativeRect(CRect* pthis)
    {
        return (tagRECT*)pthis;
    }

    internal static void GetWindowBounds(CWnd* pthis, tagRECT* lpRect)
    {
        GetWindowRect(WindowHandleAt(pthis), lpRect);
    }

    /// <summary>
    /// Zeroes all four edges and returns the same pointer so calls can be chained.
    /// </summary>
    internal static CRect* ResetRect(CRect* pthis)
    {
        ((int*)pthis)[0] = 0;
        ((int*)pthis)[1] = 0;
        ((int*)pthis)[2] = 0;
        ((int*)pthis)[3] = 0;
        return pthis;
    }
    internal static CRect* SetRectBounds(CRect* pthis, int l, int t, int r, int b)
    {
        ((int*)pthis)[0] = l;
        ((int*)pthis)[1] = t;
        ((int*)pthis)[2] = r;
        ((int*)pthis)[3] = b;
        return pthis;
    }

    internal static int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        return SendMessageW(hWnd, Msg, wParam, lParam);
    }

    /// <summary>
    /// Passes the big-or-small flag as wParam and the icon handle as lParam; the value WM_SETICON
    /// returns comes back as the previous icon handle.
    /// </summary>
    internal static HICON__* SetWindowIconHandle(CWnd* pthis, HICON__* hIcon, int bBigIcon)
    {
        return (HICON__*)SendMessageW(WindowHandleAt(pthis), NativeCodes.WM_SETICON, (uint)bBigIcon, (int)hIcon);
    }

    internal static void ExchangeWindowData(CWnd* pthis, CDataExchange* pDX)
    {
    }

    internal static void SerializeObject(CObject* pthis, CArchive* ar)
    {
    }

    internal static void ResetObject(CObject* pthis)
    {
    }

    internal static void DumpObject(CObject* pthis, CDumpContext* dc)
    {
    }

    internal static CWinApp* AfxGetApp()
    {
        // The application object pointer sits 4 bytes into the module state record.
        return *(CWinApp**)((byte*)AfxGetModuleState() + 4);
    }

    internal static HICON__* LoadAppIcon(CWinApp* pthis, uint nIDResource)
    {
        // The resource id is cut to 16 bits before being used to find both the resource module and
        // the icon.
        ushort resourceId = (ushort)nIDResource;
        return LoadIconW(AfxFindResourceHandle(resourceId, 14), resourceId);
    }

    internal static void OnWindowLButtonUp(CWnd* pthis, uint nFlags, CPoint point)
    {
        CallDefaultWindowProc(pthis);
    }

    internal static void ReleaseTreeNodes(std.IdTextMap* pthis)
    {
        ClearIdTextTree((std.IdTextTree*)pthis);
    }

    /// <summary>
    /// Binds the four list boxes and the control at offset 496 to their dialog ids; the other
    /// handlers below use these offsets directly.
    /// </summary>
    internal static void ExchangeAddEmailData(CAddEmailAddressDlg* pthis, CDataExchange* pDX)
    {
        DDX_Control(pDX, 15567, (CWnd*)((byte*)pthis + 612));
        DDX_Control(pDX, 15568, (CWnd*)((byte*)pthis + 728));
        DDX_Control(pDX, 15569, (CWnd*)((byte*)pthis + 844));
        DDX_Control(pDX, 15570, (CWnd*)((byte*)pthis + 960));
        DDX_Control(pDX, 1, (CWnd*)((byte*)pthis + 496));
    }

    internal static AFX_MSGMAP* GetAddEmailMessageMap(CAddEmailAddressDlg* pthis) => GetAddEmailThisMessageMap();

    /// <summary>
    /// Stores each list box's entries under a type number (1, 2 or 3), then closes the dialog
    /// through DialogOnOk.
    /// </summary>
    internal static void InitializeListBoxes(CAddEmailAddressDlg* pthis)
    {
        StoreListBoxRecipients(pthis, (CListBox*)((byte*)pthis + 728), 1u);
        StoreListBoxRecipients(pthis, (CListBox*)((byte*)pthis + 844), 2u);
        StoreListBoxRecipients(pthis, (CListBox*)((byte*)pthis + 960), 3u);
        DialogOnOk((CDialog*)pthis);
    }

    /// <summary>
    /// Clears the selection in every list box except the one whose id is nID, so at most one list
    /// keeps a highlighted item.
    /// </summary>
    internal static void UpdateButtonStates(CAddEmailAddressDlg* pthis, uint nID)
    {
        if (nID != 15567u)
        {
            SendMessageW(WindowHandleAt((byte*)pthis + 612), NativeCodes.LB_SETCURSEL, uint.MaxValue, 0);
        }
        if (nID != 15568u)
        {
            SendMessageW(WindowHandleAt((byte*)pthis + 728), NativeCodes.LB_SETCURSEL, uint.MaxValue, 0);
        }
        if (nID != 15569u)
        {
            SendMessageW(WindowHandleAt((byte*)pthis + 844), NativeCodes.LB_SETCURSEL, uint.MaxValue, 0);
        }
        if (nID != 15570u)
        {
            SendMessageW(WindowHandleAt((byte*)pthis + 960), NativeCodes.LB_SETCURSEL, uint.MaxValue, 0);
        }
        // The control at offset 496 is enabled only while the list box at offset 728 holds at
        // least one entry; with an empty list it is disabled.
        HWND__* hWnd = WindowHandleAt((byte*)pthis + 728);
        if (SendMessageW(hWnd, NativeCodes.LB_GETCOUNT, 0u, 0) > 0)
        {
            EnableWindowState((CWnd*)((byte*)pthis + 496), 1);
        }
        else
        {
            EnableWindowState((CWnd*)((byte*)pthis + 496), 0);
        }
    }

    /// <summary>
    /// Re-evaluates the control at offset 496 only when none of the three list boxes reports a
    /// selection; otherwise its state is left as it was.
    /// </summary>
    internal static void UpdateOkState(CAddEmailAddressDlg* pthis)
    {
        if (HasSelectedItems(pthis, (CListBox*)((byte*)pthis + 728)) == 0
            && HasSelectedItems(pthis, (CListBox*)((byte*)pthis + 844)) == 0
            && HasSelectedItems(pthis, (CListBox*)((byte*)pthis + 960)) == 0)
        {
            HWND__* hWnd = WindowHandleAt((byte*)pthis + 728);
            if (SendMessageW(hWnd, NativeCodes.LB_GETCOUNT, 0u, 0) > 0)
            {
                EnableWindowState((CWnd*)((byte*)pthis + 496), 1);
            }
            else
            {
                EnableWindowState((CWnd*)((byte*)pthis + 496), 0);
            }
        }
    }

    /// <summary>
    /// Clears the selection in three of the list boxes (not the one at offset 612), then applies
    /// the same count rule to the control at offset 496.
    /// </summary>
    internal static void ResetListBoxes(CAddEmailAddressDlg* pthis)
    {
        SendMessageW(WindowHandleAt((byte*)pthis + 728), NativeCodes.LB_SETCURSEL, uint.MaxValue, 0);
        SendMessageW(WindowHandleAt((byte*)pthis + 844), NativeCodes.LB_SETCURSEL, uint.MaxValue, 0);
        SendMessageW(WindowHandleAt((byte*)pthis + 960), NativeCodes.LB_SETCURSEL, uint.MaxValue, 0);
        HWND__* hWnd = WindowHandleAt((byte*)pthis + 728);
        if (SendMessageW(hWnd, NativeCodes.LB_GETCOUNT, 0u, 0) > 0)
        {
            EnableWindowState((CWnd*)((byte*)pthis + 496), 1);
        }
        else
        {
            EnableWindowState((CWnd*)((byte*)pthis + 496), 0);
        }
    }

    /// <summary>
    /// A vector here is three 32-bit pointers: first element at offset 0, one past the last at 4,
    /// end of storage at 8; this copies the first.
    /// </summary>
    internal static std.RecipientIterator* ReadFirstElement(TileVector* pthis, std.RecipientIterator* result)
    {
        *(int*)result = *(int*)pthis;
        return result;
    }

    /// <summary>
    /// Copies the one-past-last pointer from offset 4 into the result iterator.
    /// </summary>
    internal static std.RecipientIterator* ReadLastElement(TileVector* pthis, std.RecipientIterator* result)
    {
        *(int*)result = *(int*)((byte*)pthis + 4);
        return result;
    }

    /// <summary>
    /// Appends one 4-byte element, reserving room first when the last pointer has reached the end
    /// of storage.
    /// </summary>
    internal static void PushBackRecipient(TileVector* pthis, CRecipientTypeEmail** _Val)
    {
        uint last = (uint)(*(int*)((byte*)pthis + 4));
        // True when _Val points into the vector's own storage; such a pointer would dangle if
        // ReserveRecipients reallocates.
        bool isInside = (nuint)_Val < last && (uint)(*(int*)pthis) <= (nuint)_Val;
        CRecipientTypeEmail** source = _Val;
        if (isInside)
        {
            // Saves the element index before reserving so the source can be found again in the new
            // block; an address 8 bytes past first gives index 2.
            nint index = ((nint)_Val - *(int*)pthis) >> 2;
            if ((int)last == *(int*)((byte*)pthis + 8))
            {
                ReserveRecipients(pthis, 1u);
            }
            // Rebuilds the source address from the saved index and the possibly moved first
            // pointer.
            source = (CRecipientTypeEmail**)(index * 4 + *(int*)pthis);
        }
        else if ((int)last == *(int*)((byte*)pthis + 8))
        {
            ReserveRecipients(pthis, 1u);
        }
        // The new element goes into the slot at the current last pointer.
        CRecipientTypeEmail** target = *(CRecipientTypeEmail***)((byte*)pthis + 4);
        bool constructed = false;
        try
        {
            // A null slot is skipped but still counts as constructed, so the last pointer advances
            // anyway.
            if (target != null)
            {
                *(int*)target = *(int*)source;
            }
            constructed = true;
        }
        finally
        {
            // Runs only if the copy threw; DeleteOnUnwind has an empty body, so nothing is
            // released.
            if (!constructed)
            {
                DeleteOnUnwind(target, target);
            }
        }
        *(int*)((byte*)pthis + 4) += 4;
    }

    internal static CRecipientTypeEmail** GetRecipientData(std.RecipientIterator* pthis)
    {
        return *(CRecipientTypeEmail***)pthis;
    }

    internal static bool IsSameIterator(std.RecipientConstIterator* pthis, std.RecipientConstIterator* _Right)
    {
        // Returns true when the two iterators hold different positions.
        return *(int*)pthis != *(int*)_Right;
    }

    internal static void DestroyListHead(std.IdTextPair* pthis)
    {
        // The pair is a uint key followed by a native value at offset 4; only that value needs
        // releasing.
        ReleaseNativeValue((AtlNativeValue*)((byte*)pthis + 4));
    }

    internal static std.IdTextTreeIterator* GetTreeHeadNode(std.IdTextTree* pthis, std.IdTextTreeIterator* result)
    {
        *(int*)result = *(int*)((byte*)pthis + 4);
        return result;
    }

    /// <summary>
    /// Frees a subtree: recurses into the link at offset 8, then walks on iteratively through the
    /// link at offset 0, releasing each node's value and deleting the node. A nonzero byte at
    /// offset 21 marks the node where the walk stops, so the sentinel itself is never freed.
    /// </summary>
    internal static void DestroyTreeNodes(std.IdTextTree* pthis, IdTextNode* _Rootnode)
    {
        IdTextNode* node = _Rootnode;
        if (*((sbyte*)_Rootnode + 21) == 0)
        {
            do
            {
                DestroyTreeNodes(pthis, *(IdTextNode**)((byte*)node + 8));
                node = *(IdTextNode**)node;
                // The value is read from _Rootnode, which still names the node being freed,
                // because node has already moved on.
                std.IdTextPair* value = (std.IdTextPair*)((byte*)_Rootnode + 12);
                ReleaseNativeValue((AtlNativeValue*)((byte*)value + 4));
                delete((void*)_Rootnode);
                _Rootnode = node;
            }
            while (*((sbyte*)node + 21) == 0);
        }
    }

    /// <summary>
    /// The tree keeps its head node pointer at offset 4; the slots returned here are fields 8 and 4
    /// bytes into that head node.
    /// </summary>
    internal static IdTextNode** GetTreeHeadSlot(std.IdTextTree* pthis)
    {
        return (IdTextNode**)(*(byte**)((byte*)pthis + 4) + 8);
    }

    internal static IdTextNode** GetTreeLeftSlot(std.IdTextTree* pthis)
    {
        return (IdTextNode**)(*(byte**)((byte*)pthis + 4) + 4);
    }

    internal static void FreeTreeHead(std.IdTextTreeHead* pthis)
    {
        delete(*(void**)((byte*)pthis + 4));
    }

    /// <summary>
    /// Node layout used by the helpers below: links at offsets 0, 4 and 8, the key/value pair from
    /// 12, and flag bytes at 20 and 21.
    /// </summary>
    internal static uint* GetNodeValue(IdTextNode* _Pnode)
    {
        return (uint*)((byte*)_Pnode + 12);
    }

    internal static bool IsLessThanValue(std.UIntLess* pthis, uint* _Left, uint* _Right)
    {
        // Plain unsigned comparison of the two keys, used as the tree's ordering.
        return *_Left < *_Right;
    }

    internal static bool IsEqualIterator(std.IdTextIterator* pthis, std.IdTextIterator* _Right)
    {
        return *(int*)pthis == *(int*)_Right;
    }

    internal static IdTextNode* ReadNodePointer(std.IdTextIteratorBase* pthis)
    {
        return *(IdTextNode**)pthis;
    }

    internal static sbyte* GetNodeFlagPtr(IdTextNode* _Pnode)
    {
        return (sbyte*)_Pnode + 21;
    }

    internal static IdTextNode** NodeAsLink(IdTextNode* _Pnode)
    {
        return (IdTextNode**)_Pnode;
    }

    internal static IdTextNode** GetNodeLeftPtr(IdTextNode* _Pnode)
    {
        return (IdTextNode**)((byte*)_Pnode + 4);
    }

    internal static IdTextNode** GetNodeRightPtr(IdTextNode* _Pnode)
    {
        return (IdTextNode**)((byte*)_Pnode + 8);
    }

    internal static std.IdTextPair* GetNodeValuePtr(IdTextNode* _Pnode)
    {
        return (std.IdTextPair*)((byte*)_Pnode + 12);
    }

    internal static void DeallocateNode(std.IdTextNodeAllocator* pthis, IdTextNode* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static sbyte* GetNodeColorPtr(IdTextNode* _Pnode)
    {
        return (sbyte*)_Pnode + 20;
    }

    internal static void DeallocateRecipient(NativeAllocatorState* pthis, CRecipientTypeEmail** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Steps the iterator forward through IncrementTreeIterator and returns the same iterator.
    /// </summary>
    internal static std.IdTextIterator* ClearAndReturnIterator(std.IdTextIterator* pthis)
    {
        IncrementTreeIterator((std.IdTextIteratorBase*)pthis);
        return pthis;
    }

    internal static std.IdTextPair* IdentityValue(std.IdTextPair* _Val)
    {
        return _Val;
    }

    internal static void DestroyValueAt(NativeIteratorState* _Alval, std.IdTextPair* _Pdest)
    {
        ReleaseNativeValue((AtlNativeValue*)((byte*)_Pdest + 4));
    }

    internal static uint* AsUintPointer(std.IdTextPair* _Val)
    {
        return (uint*)_Val;
    }

    /// <summary>
    /// The byte count is the element count times 4; three elements give 12 bytes. memmove handles
    /// overlapping ranges, and the result points just past the last moved element at the
    /// destination.
    /// </summary>
    internal static CRecipientTypeEmail** MoveRecipientRange(TileVector* pthis, CRecipientTypeEmail** _First, CRecipientTypeEmail** _Last, CRecipientTypeEmail** _Ptr)
    {
        uint _Num = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        return (CRecipientTypeEmail**)((nint)memmove((void*)_Ptr, (void*)_First, _Num) + (int)_Num);
    }

    internal static void SwapBytes(sbyte* _Left, sbyte* _Right)
    {
        sbyte _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }

    /// <summary>
    /// Steps the iterator backward through DecrementTreeIterator and returns the same iterator.
    /// </summary>
    internal static std.IdTextIterator* ClearIteratorAndReturn(std.IdTextIterator* pthis)
    {
        DecrementTreeIterator((std.IdTextIteratorBase*)pthis);
        return pthis;
    }

    /// <summary>
    /// Copies the uint key, then copy-constructs the native value at offset 4; a null destination
    /// is skipped but still counts as constructed.
    /// </summary>
    internal static void CopyConstructValue(NativeIteratorState* _Alval, std.IdTextPair* _Pdest, std.IdTextPair* _Src)
    {
        std.IdTextPair* _Ptr = _Pdest;
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
                CopyNativeValue((AtlNativeValue*)((byte*)_Pdest + 4), (AtlNativeValue*)((byte*)_Src + 4));
            }
            constructed = true;
        }
        finally
        {
            // Reached only if the copy threw; the slot is passed to DeleteOnUnwind.
            if (!constructed)
            {
                DeleteOnUnwind(_Ptr, _Pdest);
            }
        }
    }

    internal static void DeleteOnUnwind(void* _Pnode, void* _Alval)
    {
    }

    /// <summary>
    /// All list-box wrappers pass their index or data through SendMessageW unchanged, apart from
    /// the int-to-uint casts.
    /// </summary>
    internal static int GetListTextLength(CListBox* pthis, uint nIndex)
    {
        return SendMessageW(WindowHandleAt(pthis), NativeCodes.LB_GETTEXTLEN, nIndex, 0);
    }

    internal static int SetListCurSel(CListBox* pthis, int nSelect)
    {
        return SendMessageW(WindowHandleAt(pthis), NativeCodes.LB_SETCURSEL, (uint)nSelect, 0);
    }
    internal static int SetListItemData(CListBox* pthis, int nIndex, uint dwItemData)
    {
        return SendMessageW(WindowHandleAt(pthis), NativeCodes.LB_SETITEMDATA, (uint)nIndex, (int)dwItemData);
    }

    internal static int AddListString(CListBox* pthis, char* lpszItem)
    {
        return SendMessageW(WindowHandleAt(pthis), NativeCodes.LB_ADDSTRING, 0u, (int)lpszItem);
    }

    internal static int GetListCurSel(CListBox* pthis)
    {
        return SendMessageW(WindowHandleAt(pthis), NativeCodes.LB_GETCURSEL, 0u, 0);
    }

    internal static void* AllocateMemory(uint nSize)
    {
        return @new(nSize);
    }

    internal static uint GetListItemData2(CListBox* pthis, int nIndex)
    {
        return (uint)SendMessageW(WindowHandleAt(pthis), NativeCodes.LB_GETITEMDATA, (uint)nIndex, 0);
    }

    /// <summary>
    /// Returns the value of LB_GETCOUNT, the number of entries in the list.
    /// </summary>
    internal static int GetListSelCount(CListBox* pthis)
    {
        return SendMessageW(WindowHandleAt(pthis), NativeCodes.LB_GETCOUNT, 0u, 0);
    }

    internal static void FreeMemoryBlock(void* p)
    {
        delete(p);
    }

    internal static AFX_MSGMAP* GetAlignMessageMap(CAlignDlg* pthis) => GetAlignThisMessageMap();

    /// <summary>
    /// Runs the base dialog setup first, then sets each dependent control's state from the radio
    /// buttons already checked.
    /// </summary>
    internal static int InitAlignDialog(CAlignDlg* pthis)
    {
        InitDialogBase((CDialog*)pthis);
        // A nonzero flag at offset 192 disables controls 14804 and 14815.
        if (*(int*)((byte*)pthis + 192) != 0)
        {
            EnableWindowState(GetDialogItem((CWnd*)pthis, 14804), 0);
            EnableWindowState(GetDialogItem((CWnd*)pthis, 14815), 0);
        }
        // The edit at offset 208 and control 14818 are enabled only when button 14813 is the one
        // checked in the group 14810 to 14814.
        int verticalChoice = GetCheckedRadio((CWnd*)pthis, 14810, 14814);
        int verticalOther = verticalChoice == 14813 ? 1 : 0;
        EnableWindowState((CWnd*)((byte*)pthis + 208), verticalOther);
        EnableWindowState(GetDialogItem((CWnd*)pthis, 14818), verticalOther);
        // The same rule applies to the group 14805 to 14809: button 14808 enables the edit at
        // offset 416 and control 14819.
        int horizontalChoice = GetCheckedRadio((CWnd*)pthis, 14805, 14809);
        int horizontalOther = horizontalChoice == 14808 ? 1 : 0;
        EnableWindowState((CWnd*)((byte*)pthis + 416), horizontalOther);
        EnableWindowState(GetDialogItem((CWnd*)pthis, 14819), horizontalOther);
        // Returns 1, the nonzero result MFC expects from dialog initialization.
        return 1;
    }

    /// <summary>
    /// Radio choices go to offsets 184 and 188 and the check box to 196; the two unit values are
    /// exchanged through their edits and then held within plus or minus 31680.
    /// </summary>
    internal static void ExchangeAlignData(CAlignDlg* pthis, CDataExchange* pDX)
    {
        DDX_Radio(pDX, 14805, (int*)((byte*)pthis + 184));
        DDX_Radio(pDX, 14810, (int*)((byte*)pthis + 188));
        DDX_Check(pDX, 14804, (int*)((byte*)pthis + 196));
        int* xRelative = (int*)((byte*)pthis + 200);
        CEditUnit* xEdit = (CEditUnit*)((byte*)pthis + 208);
        ExchangeUnitIntValue(xEdit, pDX, 14817, xRelative, eUnit.HorizontalPosition, -1, -1);
        ValidateUnitRange(xEdit, pDX, *xRelative, -31680d, 31680d);
        int* yRelative = (int*)((byte*)pthis + 204);
        CEditUnit* yEdit = (CEditUnit*)((byte*)pthis + 416);
        ExchangeUnitIntValue(yEdit, pDX, 14816, yRelative, eUnit.VerticalPosition, -1, -1);
        ValidateUnitRange(yEdit, pDX, *yRelative, -31680d, 31680d);
    }

    /// <summary>
    /// Shows the same help entry as the context-help command and returns 1 to report the message as
    /// handled.
    /// </summary>
    internal static int OnAlignHelpInfo(CAlignDlg* pthis, tagHELPINFO* HelpInfo)
    {
        ShowApplicationHelp(AfxGetApp(), 3u, 0);
        return 1;
    }

    internal static void OnAlignContextHelp(CAlignDlg* pthis)
    {
        ShowApplicationHelp(AfxGetApp(), 3u, 0);
    }

    internal static void UpdateHorizontalRadios(CAlignDlg* pthis, uint nFlags)
    {
        // Repeats the initialization rule for the 14810 to 14814 group whenever that group's
        // selection changes.
        int btnselected = GetCheckedRadio((CWnd*)pthis, 14810, 14814);
        int otherEnabled = btnselected == 14813 ? 1 : 0;
        EnableWindowState((CWnd*)((byte*)pthis + 208), otherEnabled);
        EnableWindowState(GetDialogItem((CWnd*)pthis, 14818), otherEnabled);
    }

    internal static void UpdateVerticalRadios(CAlignDlg* pthis, uint nFlags)
    {
        // Repeats the initialization rule for the 14805 to 14809 group whenever that group's
        // selection changes.
        int btnselected = GetCheckedRadio((CWnd*)pthis, 14805, 14809);
        int otherEnabled = btnselected == 14808 ? 1 : 0;
        EnableWindowState((CWnd*)((byte*)pthis + 416), otherEnabled);
        EnableWindowState(GetDialogItem((CWnd*)pthis, 14819), otherEnabled);
    }

    /// <summary>
    /// Binds the progress bar at offset 184 and two text fields at offsets 300 and 304 to their
    /// dialog ids.
    /// </summary>
    internal static void ExchangeProgressData(CAnalyzeFileProgressDlg* pthis, CDataExchange* pDX)
    {
        DDX_Control(pDX, 14577, (CWnd*)((byte*)pthis + 184));
        DDX_Text(pDX, 14578, (AtlNativeValue*)((byte*)pthis + 300));
        DDX_Text(pDX, 14579, (AtlNativeValue*)((byte*)pthis + 304));
    }

    internal static AFX_MSGMAP* GetProgressMessageMap(CAnalyzeFileProgressDlg* pthis) => GetProgressThisMessageMap();

    /// <summary>
    /// Runs only for TIMER_PROGRESS. The upper bound at offset 308 and the current position at
    /// offset 312 are pushed into the progress bar.
    /// </summary>
    internal static void OnProgressTimer(CAnalyzeFileProgressDlg* pthis, uint nIDEvent)
    {
        if (nIDEvent == NativeCodes.TIMER_PROGRESS)
        {
            int nUpper = *(int*)((byte*)pthis + 308);
            // The range is resent only when the upper bound exceeds 1; it is packed into the high
            // word with a lower bound of 0, so 500 gives 500 << 16 = 32768000.
            if (nUpper > 1)
            {
                SendMessageW(WindowHandleAt((byte*)pthis + 184), NativeCodes.PBM_SETRANGE, 0u, (ushort)nUpper << 16);
            }
            // The dialog data is exchanged with flag 0 before the bar position is updated.
            UpdateWindowData((CWnd*)pthis, 0);
            SendMessageW(WindowHandleAt((byte*)pthis + 184), NativeCodes.PBM_SETPOS, (uint)(*(int*)((byte*)pthis + 312)), 0);
            CallDefaultWindowProc((CWnd*)pthis);
        }
    }

    /// <summary>
    /// Stops the timer first so no further tick can move the bar. If the window still exists, it
    /// fills the bar to the upper bound and hides the dialog.
    /// </summary>
    internal static void CloseProgressWindow(CAnalyzeFileProgressDlg* pthis)
    {
        StopProgressTimer(pthis);
        if (IsWindow(WindowHandleAt(pthis)) != 0)
        {
            SendMessageW(WindowHandleAt((byte*)pthis + 184), NativeCodes.PBM_SETPOS, (uint)(*(int*)((byte*)pthis + 308)), 0);
            ShowWindow(WindowHandleAt(pthis), NativeCodes.SW_HIDE);
        }
    }
    /// <summary>
    /// Clamps the stored upper bound to at least 1, so 0 or a negative value becomes 1.
    /// </summary>
    internal static void SetProgressRange(CAnalyzeFileProgressDlg* pthis, int nUpperBound)
    {
        if (nUpperBound >= 1)
        {
            *(int*)((byte*)pthis + 308) = nUpperBound;
        }
        else
        {
            *(int*)((byte*)pthis + 308) = 1;
        }
    }

    internal static int IsWindowVisibleState(CWnd* pthis)
    {
        return IsWindowVisible(WindowHandleAt(pthis));
    }

    internal static int KillTimerById(CWnd* pthis, uint nIDEvent)
    {
        return KillTimer(WindowHandleAt(pthis), nIDEvent);
    }

    internal static void OnWindowTimer(CWnd* pthis, uint nIDEvent)
    {
        CallDefaultWindowProc(pthis);
    }

    internal static int SetProgressPos(CProgressCtrl* pthis, int nPos)
    {
        return SendMessageW(WindowHandleAt(pthis), NativeCodes.PBM_SETPOS, (uint)nPos, 0);
    }

    /// <summary>
    /// Packs both bounds into lParam, the lower in the low word and the upper in the high word;
    /// lower 0 and upper 100 give 6553600.
    /// </summary>
    internal static void SetProgressLowerUpper(CProgressCtrl* pthis, short nLower, short nUpper)
    {
        SendMessageW(WindowHandleAt(pthis), NativeCodes.PBM_SETRANGE, 0u, (ushort)nUpper << 16 | (ushort)nLower);
    }

    /// <summary>
    /// Frees the storage only when the first pointer is set, then zeroes all three pointers, so
    /// calling it twice or on an empty vector does nothing further.
    /// </summary>
    internal static void ClearStringVector(std.WideStringVector* pthis)
    {
        if (*(int*)pthis != 0)
        {
            OrphanAllIterators((std._Container_base0*)pthis);
            delete(*(void**)pthis);
        }
        *(int*)pthis = 0;
        *(int*)((byte*)pthis + 4) = 0;
        *(int*)((byte*)pthis + 8) = 0;
    }

    internal static std.WideStringVectorIterator* ReadVectorFirst(std.WideStringVector* pthis, std.WideStringVectorIterator* result)
    {
        *(int*)result = *(int*)pthis;
        return result;
    }

    internal static std.WideStringVectorIterator* ReadVectorLast(std.WideStringVector* pthis, std.WideStringVectorIterator* result)
    {
        *(int*)result = *(int*)((byte*)pthis + 4);
        return result;
    }

    internal static uint GetVectorSize(std.WideStringVector* pthis)
    {
        // Size is the byte distance from first to last divided by 4; first at 4096 and last at
        // 4108 give 3.
        return (uint)((*(int*)((byte*)pthis + 4) - *(int*)pthis) >> 2);
    }

    /// <summary>
    /// Same append rule as PushBackRecipient, for a vector of string pointers; a source inside the
    /// vector is re-found by index after ReserveStrings.
    /// </summary>
    internal static void PushBackString(std.WideStringVector* pthis, char** _Val)
    {
        uint last = (uint)(*(int*)((byte*)pthis + 4));
        bool isInside = (nuint)_Val < last && (uint)(*(int*)pthis) <= (nuint)_Val;
        char** source = _Val;
        if (isInside)
        {
            nint index = ((nint)_Val - *(int*)pthis) >> 2;
            if ((int)last == *(int*)((byte*)pthis + 8))
            {
                ReserveStrings(pthis, 1u);
            }
            source = (char**)(index * 4 + *(int*)pthis);
        }
        else if ((int)last == *(int*)((byte*)pthis + 8))
        {
            ReserveStrings(pthis, 1u);
        }
        char** target = *(char***)((byte*)pthis + 4);
        bool constructed = false;
        try
        {
            if (target != null)
            {
                *(int*)target = *(int*)source;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                DeleteOnUnwind(target, target);
            }
        }
        *(int*)((byte*)pthis + 4) += 4;
    }

    /// <summary>
    /// The set keeps its head node pointer at offset 4 and its element count at offset 8.
    /// </summary>
    internal static std.WideStringSetIterator* ReadListHead(std.WideStringSet* pthis, std.WideStringSetIterator* result)
    {
        *(int*)result = *(int*)((byte*)pthis + 4);
        return result;
    }

    internal static uint GetListSize(std.WideStringSet* pthis)
    {
        return (uint)(*(int*)((byte*)pthis + 8));
    }

    /// <summary>
    /// Points the data pointer at the inline buffer before converting, because EnsureStringBuffer
    /// decides between free/realloc and fresh allocation by comparing that pointer with the inline
    /// buffer.
    /// </summary>
    internal static ATL.WideConversionString* InitConvertedString(ATL.WideConversionString* pthis, sbyte* psz)
    {
        *(char**)pthis = (char*)((byte*)pthis + 4);
        ConvertToWide(pthis, psz, 3u);
        return pthis;
    }

    /// <summary>
    /// Heap memory is freed only when the data pointer has moved off the inline buffer.
    /// </summary>
    internal static void FreeConvertedString(ATL.WideConversionString* pthis)
    {
        char* pszData = *(char**)pthis;
        if (pszData != (char*)((byte*)pthis + 4))
        {
            free((void*)pszData);
        }
    }

    internal static char* GetConvertedBuffer(ATL.WideConversionString* pthis)
    {
        return *(char**)pthis;
    }

    internal static char** GetStringDataSlot(std.WideStringSetIterator* pthis)
    {
        // The string pointer is stored 12 bytes into the node the iterator refers to.
        return (char**)(*(byte**)pthis + 12);
    }

    internal static bool IsSameStringIterator(std.WideStringSetIterator* pthis, std.WideStringSetIterator* _Right)
    {
        return *(int*)pthis != *(int*)_Right;
    }

    internal static char** GetStringFirst(std.WideStringVectorIterator* pthis)
    {
        return *(char***)pthis;
    }

    internal static bool IsSameWideIterator(std.WideStringSetConstIterator* pthis, std.WideStringSetConstIterator* _Right)
    {
        return *(int*)pthis != *(int*)_Right;
    }

    /// <summary>
    /// Frees a string-set subtree with the same pattern as DestroyTreeNodes, stopping at the node
    /// whose byte at offset 17 is nonzero; the strings themselves are not released here.
    /// </summary>
    internal static void DestroyStringNodes(std.WideStringSet* pthis, WideNode* _Rootnode)
    {
        WideNode* node = _Rootnode;
        if (*((sbyte*)_Rootnode + 17) == 0)
        {
            do
            {
                DestroyStringNodes(pthis, *(WideNode**)((byte*)node + 8));
                node = *(WideNode**)node;
                delete((void*)_Rootnode);
                _Rootnode = node;
            }
            while (*((sbyte*)node + 17) == 0);
        }
    }

    internal static WideNode** GetStringHeadSlot(std.WideStringSet* pthis)
    {
        return (WideNode**)(*(byte**)((byte*)pthis + 4) + 4);
    }

    internal static void FreeStringHead(std.WideStringSetHead* pthis)
    {
        delete(*(void**)((byte*)pthis + 4));
    }

    internal static sbyte* GetNodeNilFlag(WideNode* _Pnode)
    {
        return (sbyte*)_Pnode + 16;
    }

    internal static sbyte* GetNodeHeadFlag(WideNode* _Pnode)
    {
        return (sbyte*)_Pnode + 17;
    }

    internal static WideNode** NodeAsSelf(WideNode* _Pnode)
    {
        return (WideNode**)_Pnode;
    }

    internal static WideNode** GetNodeLeftSlot(WideNode* _Pnode)
    {
        return (WideNode**)((byte*)_Pnode + 4);
    }

    internal static WideNode** GetNodeRightSlot(WideNode* _Pnode)
    {
        return (WideNode**)((byte*)_Pnode + 8);
    }

    internal static void DeallocateStringNode(std.WideStringNodeAllocator* pthis, WideNode* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static void FreeWideData(std.WideDataBuffer* pthis)
    {
        delete(*(void**)pthis);
    }

    /// <summary>
    /// A null input yields a null data pointer and no exception.
    /// </summary>
    internal static void ConvertToWide(ATL.WideConversionString* pthis, sbyte* psz, uint nCodePage)
    {
        if (psz == null)
        {
            *(char**)pthis = null;
            return;
        }
        // The length includes the terminator, so "abc" gives 4. Four wide characters fit the
        // 128-character inline buffer, so no heap allocation is made.
        int nLengthA = lstrlenA(psz) + 1;
        EnsureStringBuffer((char**)pthis, nLengthA, (char*)((byte*)pthis + 4), 128);
        // The first attempt assumes one wide character per input byte. Only an insufficient-buffer
        // failure earns a second attempt, made after asking the API for the exact length.
        if (MultiByteToWideChar(nCodePage, 0u, psz, nLengthA, *(char**)pthis, nLengthA) == 0)
        {
            if (GetLastError() == NativeCodes.ERROR_INSUFFICIENT_BUFFER)
            {
                int nLengthW = MultiByteToWideChar(nCodePage, 0u, psz, nLengthA, null, 0);
                EnsureStringBuffer((char**)pthis, nLengthW, (char*)((byte*)pthis + 4), 128);
                if (MultiByteToWideChar(nCodePage, 0u, psz, nLengthA, *(char**)pthis, nLengthW) != 0)
                {
                    return;
                }
            }
            // Any other failure, or a failed second attempt, becomes an exception built from
            // GetLastError.
            ThrowLastWin32Error();
        }
    }

    internal static void FreeStringPointer(NativeLocaleFacet* pthis, char** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static void FreeWideNode(std.WideNodeAllocator* pthis, std.WideNodeTraits._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Finds the lower bound for _Val and wraps it into result with a false flag.
    /// </summary>
    internal static std.WideStringSetPosition* FindStringPosition(std.WideStringSet* pthis, std.WideStringSetPosition* result, char** _Val)
    {
        MakeStringIterator(pthis, result, LowerBoundString((std.WideStringSetHead*)pthis, _Val), false);
        return result;
    }

    internal static void ConstructStringValue(NativeLocaleFacet* _Alval, char** _Pdest, char** _Src)
    {
        char** _Ptr = _Pdest;
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                DeleteOnUnwind(_Ptr, _Pdest);
            }
        }
    }

    /// <summary>
    /// Forwards to the forward-iterator version of the range insert.
    /// </summary>
    internal static void InsertStringRange(NativePairValue* pthis, std.CharIterator _Where, std.CharIterator _First, std.CharIterator _Last)
    {
        InsertStringRangeCore(pthis, _Where, _First, _Last, default(std.forward_iterator_tag));
    }

    internal static char** MoveStringChars(std.WideStringVector* pthis, char** _First, char** _Last, char** _Ptr)
    {
        uint _Num = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        return (char**)((nint)memmove((void*)_Ptr, (void*)_First, _Num) + (int)_Num);
    }
    internal static bool IsSameCharIterator(std.CharIterator* pthis, std.CharIterator* _Right)
    {
        return *(int*)pthis != *(int*)_Right;
    }

    internal static void ConstructCopyValue(NativeCodecFacet* _Alval, AtlNativeValue* _Pdest, AtlNativeValue* _Src)
    {
        AtlNativeValue* _Ptr = _Pdest;
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                CopyNativeValue(_Pdest, _Src);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                DeleteOnUnwind(_Ptr, _Pdest);
            }
        }
    }

    /// <summary>
    /// Zero or values negative as int pass through unchanged. A positive code keeps its low 16 bits
    /// and gets a fixed high prefix that makes it a negative HRESULT.
    /// </summary>
    internal static void ThrowLastWin32Error()
    {
        uint dwError = GetLastError();
        uint hr;
        if ((int)dwError <= 0)
        {
            hr = dwError;
        }
        else
        {
            hr = (dwError & 65535u) | 2147942400u;
        }
        ThrowHResult((int)hr);
    }

    /// <summary>
    /// Rejects a null slot, a negative length or a null inline buffer with E_INVALIDARG. Lengths up
    /// to nFixedBufferLength use the inline buffer; longer ones use the heap, counted in 2-byte
    /// characters.
    /// </summary>
    internal static void EnsureStringBuffer(char** ppBuff, int nLength, char* pszFixedBuffer, int nFixedBufferLength)
    {
        if (ppBuff == null)
        {
            ThrowHResult(NativeCodes.E_INVALIDARG);
        }
        if (nLength < 0)
        {
            ThrowHResult(NativeCodes.E_INVALIDARG);
        }
        if (pszFixedBuffer == null)
        {
            ThrowHResult(NativeCodes.E_INVALIDARG);
        }
        char* pszCurBuff = *ppBuff;
        // A current pointer that is not the inline buffer is heap memory: it is reallocated when
        // the length is too large for the inline buffer, and freed when the inline buffer is large
        // enough again.
        if (pszCurBuff != pszFixedBuffer)
        {
            if (nLength > nFixedBufferLength)
            {
                char* pszNewBuff = (char*)_recalloc((void*)pszCurBuff, (uint)nLength, 2u);
                if (pszNewBuff == null)
                {
                    ThrowHResult(NativeCodes.E_OUTOFMEMORY);
                }
                *ppBuff = pszNewBuff;
            }
            else
            {
                free((void*)pszCurBuff);
                *ppBuff = pszFixedBuffer;
            }
        }
        else if (nLength > nFixedBufferLength)
        {
            *ppBuff = (char*)calloc((uint)nLength, 2u);
        }
        else
        {
            *ppBuff = pszFixedBuffer;
        }
        // Catches a failed calloc on the path that does not check its own result.
        if (*ppBuff == null)
        {
            ThrowHResult(NativeCodes.E_OUTOFMEMORY);
        }
    }

    internal static int MessageBox(HWND__* hWnd, char* lpText, char* lpCaption, uint uType)
    {
        return MessageBoxW(hWnd, lpText, lpCaption, uType);
    }
    internal static char* ToTCharString(char* lp)
    {
        return lp;
    }
    /// <summary>
    /// Stores the current time as seconds since the epoch in the object's 64-bit field.
    /// </summary>
    internal static ATL.CTime* SetTimeToNow(ATL.CTime* pthis)
    {
        *(long*)pthis = _time64(null);
        return pthis;
    }

    /// <summary>
    /// Allows a null window object, returning a null handle instead of reading through it.
    /// </summary>
    internal static HWND__* GetSafeWindowHandle(CWnd* pthis)
    {
        HWND__* result;
        if (pthis == null)
        {
            result = null;
        }
        else
        {
            result = WindowHandleAt(pthis);
        }
        return result;
    }
    internal static int DeleteFile(char* lpFileName)
    {
        return DeleteFileW(lpFileName);
    }

    /// <summary>
    /// Out-of-memory raises the MFC memory exception; every other code raises an OLE exception
    /// carrying hr.
    /// </summary>
    internal static void ThrowHResult(int hr)
    {
        if (hr == NativeCodes.E_OUTOFMEMORY)
        {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    /// <summary>
    /// The count is stored 24 bytes into the object.
    /// </summary>
    internal static int GetSpreadCount(CSpread* pthis)
    {
        return *(int*)((byte*)pthis + 24);
    }

    internal static AtlNativeValue* GetRefBitmapHandle(CRefBitmap* pthis)
    {
        return (AtlNativeValue*)((byte*)pthis + 4);
    }

    /// <summary>
    /// The bitmap reference is embedded 220 bytes into the fill object, and its handle value sits 4
    /// bytes into that reference.
    /// </summary>
    internal static CRefBitmap* GetRefBitmapFromFill(WinDEFillBitmap* pthis)
    {
        return (CRefBitmap*)((byte*)pthis + 220);
    }

    /// <summary>
    /// Same reset as ClearStringVector: frees the storage if present and leaves all three pointers
    /// zero.
    /// </summary>
    internal static void ClearStorageVector(SpreadVector* pthis)
    {
        if (*(int*)pthis != 0)
        {
            OrphanAllIterators((std._Container_base0*)pthis);
            delete(*(void**)pthis);
        }
        *(int*)pthis = 0;
        *(int*)((byte*)pthis + 4) = 0;
        *(int*)((byte*)pthis + 8) = 0;
    }
}
