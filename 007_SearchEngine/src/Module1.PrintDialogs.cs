internal partial class Module1
{
    /// <summary>
    /// Clears the paper-length and paper-width bits (DM_PAPERLENGTH 4, DM_PAPERWIDTH 8; -13 is ~12)
    /// in the destination DEVMODEW dmFields at offset 72 first. That way the destination ends up
    /// flagging only the sizes the source actually supplies. Then each size is copied on its own:
    /// dmPaperWidth at 82 when the source has bit 8, and dmPaperLength at 80 when it has bit 4. The
    /// matching bit is set again after each copy. A source with neither bit leaves both destination
    /// flags cleared and the size fields untouched.
    /// </summary>
    internal unsafe static void CopyDevModeFields(RPE_Manager* self, _devicemodeW* pDst, CDevMode* src)
    {
        *(int*)((nint)pDst + 72) = *(int*)((nint)pDst + 72) & -13;
        var devMode = GetDevModeHandle(src);
        if ((*(int*)((nint)devMode + 72) & 8) != 0)
        {
            *(short*)((nint)pDst + 82) = *(short*)((nint)GetDevModeHandle(src) + 82);
            *(int*)((nint)pDst + 72) = *(int*)((nint)pDst + 72) | 8;
        }

        var devMode2 = GetDevModeHandle(src);
        if ((*(int*)((nint)devMode2 + 72) & 4) != 0)
        {
            *(short*)((nint)pDst + 80) = *(short*)((nint)GetDevModeHandle(src) + 80);
            *(int*)((nint)pDst + 72) = *(int*)((nint)pDst + 72) | 4;
        }
    }

    /// <summary>
    /// Fills size with the device's physical printable offset, converted from device pixels to
    /// twips. It reads GetDeviceCaps PHYSICALOFFSETX/Y (112/113) and divides by LOGPIXELSX/Y
    /// (88/90) at 1440 twips per inch. For example, an X offset of 100 pixels at 600 dpi gives
    /// 100*1440/600 = 240 twips. The device context handle is read from offset 32... rather offset
    /// 8 of pDC, and size is returned so the call can be chained.
    /// </summary>
    internal unsafe static CSize* GetDeviceUnitsInTwips(RPE_Manager* self, CSize* size, DeviceContext* pDC)
    {
        *(int*)size = 0;
        *(int*)((nint)size + 4) = 0;
        int logPixelsY;
        var logPixelsX = GetDeviceCaps(*(int*)((nint)pDC + 8), 88);
        logPixelsY = GetDeviceCaps(*(int*)((nint)pDC + 8), 90);
        *(int*)size = GetDeviceCaps(*(int*)((nint)pDC + 8), 112) * 1440 / logPixelsX;
        *(int*)((nint)size + 4) = GetDeviceCaps(*(int*)((nint)pDC + 8), 113) * 1440 / logPixelsY;
        return size;
    }

    /// <summary>
    /// Uses the print-info collector embedded at offset 28 of the manager. The aidf result is then
    /// handed to aicf together with the manager, and aicf's value is returned unchanged.
    /// </summary>
    internal unsafe static int GetCurrentPaperIndex(RPE_Manager* self)
    {
        var printInfo = aidf((RPE_PrintInfoCollector*)((nint)self + 28));
        return aicf(self, printInfo);
    }

    /// <summary>
    /// Each of these accessors reads one int from the block that aidf returns. The side is at
    /// offset 16, the copies at 32, and the duplex mode at 44 (below).
    /// </summary>
    internal unsafe static PrintSide GetPrintSide(RPE_PrintInfoCollector* self)
    {
        var printInfo = aidf(self);
        return (PrintSide)(*(int*)((nint)printInfo + 16));
    }

    internal unsafe static int GetPrinterCopies(RPE_PrintInfoCollector* self)
    {
        var printInfo = aidf(self);
        return *(int*)((nint)printInfo + 32);
    }

    /// <summary>
    /// Two-pass DeviceCapabilitiesW query with DC_PAPERS (2). The first call, with a null buffer,
    /// returns only the number of paper entries. A return of -1 (uint.MaxValue) means failure, and
    /// the method then returns -1 without allocating. The second call fills a buffer of 16-bit
    /// paper codes. The list is searched linearly, and the zero-based position of the first code
    /// equal to paper is returned, or -1 when none matches.
    /// </summary>
    internal unsafe static int FindPaperIndexInCapabilities(RPE_PrintInfoCollector* self, char* sPrinter, char* sPort, short paper)
    {
        uint index;
        ushort* paperlist;
        var result = -1;
        var count = (uint)DeviceCapabilitiesW(sPrinter, sPort, 2, null, 0);
        uint bufferSize;
        if (uint.MaxValue != count)
        {
            // Each paper code is a 2-byte WORD, so the buffer needs count*2 bytes. Counts above
            // int.MaxValue would overflow the doubling, so the size is pinned to uint.MaxValue
            // instead.
            if (count <= int.MaxValue)
            {
                bufferSize = count * 2;
            }
            else
            {
                bufferSize = uint.MaxValue;
            }

            paperlist = (ushort*)amgs(bufferSize);
            // The second call's return value replaces count. The loop therefore walks only the
            // entries the driver actually wrote.
            count = (uint)DeviceCapabilitiesW(sPrinter, sPort, 2, (char*)paperlist, 0);
            for (index = 0U; index < count; index = index + 1U)
            {
                if (paper == *(ushort*)((int)(index * 2U) + (nint)paperlist))
                {
                    result = (int)index;
                    break;
                }
            }

            // The list is passed to amfi on both the found and the not-found paths. The break
            // above only exits the loop, so amfi is still reached.
            amfi(paperlist);
        }

        return result;
    }

    internal unsafe static int GetPrinterDuplexMode(RPE_PrintInfoCollector* self)
    {
        var printInfo = aidf(self);
        return *(int*)((nint)printInfo + 44);
    }

    /// <summary>
    /// Each of these merger methods returns 0 for every input and ignores its arguments.
    /// </summary>
    internal unsafe static int GetProfileCount(RPE_ProfileMerger* self)
    {
        return 0;
    }

    internal unsafe static int GetProfileIndex(RPE_ProfileMerger* self)
    {
        return 0;
    }

    internal unsafe static int GetDesignSpreadStatus(RPE_ProfileMerger* self, int iDesignSpreadID)
    {
        return 0;
    }

    internal unsafe static int MergeDesignSpreadData(RPE_ProfileMerger* self, int iDesignSpreadID, void* pData)
    {
        return 0;
    }

    internal unsafe static int GetDesignSpreadSize(RPE_ProfileMerger* self, int iDesignSpreadID)
    {
        return 0;
    }

    /// <summary>
    /// Resets to the state with field 4 set to 1 and field 8 set to 0. The pointer-sized value at
    /// 12 is handed to amfi and then zeroed, so a second reset passes 0 instead of the old value.
    /// </summary>
    internal unsafe static void ResetSelectedRecords(SelectedRecords* self)
    {
        *(int*)((nint)self + 4) = 1;
        *(int*)((nint)self + 8) = 0;
        amfi(*(int*)((nint)self + 12));
        *(int*)((nint)self + 12) = 0;
    }

    /// <summary>
    /// Same pattern as ResetSelectedRecords: the counter at 4 is cleared, and the value at 8 goes
    /// to amfi before being zeroed.
    /// </summary>
    internal unsafe static void ResetSkippedCards(SkippedCards* self)
    {
        *(int*)((nint)self + 4) = 0;
        amfi(*(int*)((nint)self + 8));
        *(int*)((nint)self + 8) = 0;
    }

    /// <summary>
    /// The leading int is set to -1, the rect at offsets 4–19 is emptied with SetRectEmpty, and the
    /// two ints after it are zeroed. self is returned so this can be used in place of a
    /// constructor.
    /// </summary>
    internal unsafe static PrintSpreadPrintData* InitPrintSpreadData(PrintSpreadPrintData* self)
    {
        *(int*)self = -1;
        SetRectEmpty((tagRECT*)((nint)self + 4));
        *(int*)((nint)self + 20) = 0;
        *(int*)((nint)self + 24) = 0;
        return self;
    }

    /// <summary>
    /// The three ints at 4, 8 and 12 are set to -1 and the int at 16 to 0. The value at 20 goes to
    /// amfi and is then cleared, so repeated resets do not pass it twice.
    /// </summary>
    internal unsafe static void ResetCardPrintData(CardPrintData* self)
    {
        *(int*)((nint)self + 4) = -1;
        *(int*)((nint)self + 8) = -1;
        *(int*)((nint)self + 12) = -1;
        *(int*)((nint)self + 16) = 0;
        amfi(*(int*)((nint)self + 20));
        *(int*)((nint)self + 20) = 0;
    }

    /// <summary>
    /// Converts the width and height at 16 and 20 between twips and tenths of a millimetre, using
    /// 1440 twips = 254 tenth-mm = one inch. The unit at offset 8 is updated only when a conversion
    /// happens. Any target unit other than these two leaves everything unchanged. Example: 2160
    /// twips * 254 / 1440 = 381 tenth-mm, and 381 * 1440 / 254 = 2160 again. Integer division
    /// truncates, so other values can drift by one unit on a round trip.
    /// </summary>
    internal unsafe static void SetPaperUnit(CalroriaPaperInfo* self, CalroriaPaperInfoUnit newUnit)
    {
        if (*(int*)((nint)self + 8) != (int)newUnit)
        {
            if (newUnit != CalroriaPaperInfoUnit.Twips)
            {
                if (newUnit == CalroriaPaperInfoUnit.TenthMillimeters)
                {
                    *(int*)((nint)self + 16) = *(int*)((nint)self + 16) * 254 / 1440;
                    *(int*)((nint)self + 20) = *(int*)((nint)self + 20) * 254 / 1440;
                    *(int*)((nint)self + 8) = (int)CalroriaPaperInfoUnit.TenthMillimeters;
                }
            }
            else
            {
                *(int*)((nint)self + 16) = *(int*)((nint)self + 16) * 1440 / 254;
                *(int*)((nint)self + 20) = *(int*)((nint)self + 20) * 1440 / 254;
                *(int*)((nint)self + 8) = (int)CalroriaPaperInfoUnit.Twips;
            }
        }
    }

    /// <summary>
    /// When the orientation at offset 12 changes, the width at 16 and the height at 20 are swapped
    /// and the new orientation is stored. Setting the same orientation again leaves the sizes
    /// alone, so the swap cannot be applied twice.
    /// </summary>
    internal unsafe static void SetPaperOrientation(CalroriaPaperInfo* self, short newOrientation)
    {
        if (*(short*)((nint)self + 12) != newOrientation)
        {
            var previousWidth = *(int*)((nint)self + 16);
            *(int*)((nint)self + 16) = *(int*)((nint)self + 20);
            *(int*)((nint)self + 20) = previousWidth;
            *(short*)((nint)self + 12) = newOrientation;
        }
    }

    internal unsafe static CRuntimeClass* GetPrintDlgRuntimeClass()
    {
        return anen();
    }

    internal unsafe static AFX_MSGMAP* GetPrintDlgMessageMap(RPE_PrintDlg* self)
    {
        return aifh();
    }

    /// <summary>
    /// Every UpdatePrintDlg* handler has this same body. It calls amgf on the dialog with 1, then
    /// climbs two levels of GetParent from the window handle stored at offset 32 to reach the
    /// grandparent. It looks up item 12321 there through amfb and passes the result to amft with 1.
    /// Unlike EnablePrintDlgButton, these handlers do not check the amfb result for null before
    /// calling amft.
    /// </summary>
    internal unsafe static void UpdatePrintDlgState(RPE_PrintDlg* self)
    {
        amgf((CWnd*)self, 1);
        var frame = amiz(GetParent(*(int*)((nint)amiz(GetParent(*(int*)((nint)self + 32))) + 32)));
        var wnd = amfb((CWnd*)frame, 12321);
        amft(wnd, 1);
    }

    internal unsafe static void UpdatePrintDlgSelection(RPE_PrintDlg* self)
    {
        amgf((CWnd*)self, 1);
        var frame = amiz(GetParent(*(int*)((nint)amiz(GetParent(*(int*)((nint)self + 32))) + 32)));
        var wnd = amfb((CWnd*)frame, 12321);
        amft(wnd, 1);
    }

    internal unsafe static void UpdatePrintDlgOptions(RPE_PrintDlg* self)
    {
        amgf((CWnd*)self, 1);
        var frame = amiz(GetParent(*(int*)((nint)amiz(GetParent(*(int*)((nint)self + 32))) + 32)));
        var wnd = amfb((CWnd*)frame, 12321);
        amft(wnd, 1);
    }

    /// <summary>
    /// Posts, rather than sends, a WM_COMMAND (273) with id 46121 to the dialog's own window. The
    /// command is therefore handled after this notification returns. result is set to 0 for the
    /// notification's sender.
    /// </summary>
    internal unsafe static void OnPrintDlgNotify(RPE_PrintDlg* self, tagNMHDR* pNotifyStruct, int* result)
    {
        PostMessageW(*(int*)((nint)self + 32), 273U, 46121U, 0);
        *result = 0;
    }

    /// <summary>
    /// Reaches the grandparent window the same way as the update handlers, but looks up item 9. It
    /// calls amft only when amfb returned a non-null object.
    /// </summary>
    internal unsafe static void EnablePrintDlgButton(RPE_PrintDlg* self)
    {
        var frame = amiz(GetParent(*(int*)((nint)amiz(GetParent(*(int*)((nint)self + 32))) + 32)));
        var wnd = amfb((CWnd*)frame, 9);
        if (0 != (nint)wnd)
        {
            amft(wnd, 1);
        }
    }

    internal unsafe static void UpdatePrintDlgRange(RPE_PrintDlg* self)
    {
        amgf((CWnd*)self, 1);
        var frame = amiz(GetParent(*(int*)((nint)amiz(GetParent(*(int*)((nint)self + 32))) + 32)));
        var wnd = amfb((CWnd*)frame, 12321);
        amft(wnd, 1);
    }

    internal unsafe static void UpdatePrintDlgCopies(RPE_PrintDlg* self)
    {
        amgf((CWnd*)self, 1);
        var frame = amiz(GetParent(*(int*)((nint)amiz(GetParent(*(int*)((nint)self + 32))) + 32)));
        var wnd = amfb((CWnd*)frame, 12321);
        amft(wnd, 1);
    }

    internal unsafe static void UpdatePrintDlgPreview(RPE_PrintDlg* self)
    {
        amgf((CWnd*)self, 1);
        var frame = amiz(GetParent(*(int*)((nint)amiz(GetParent(*(int*)((nint)self + 32))) + 32)));
        var wnd = amfb((CWnd*)frame, 12321);
        amft(wnd, 1);
    }

    /// <summary>
    /// Guards twice: amfb may return null, and the returned wrapper may hold a zero window handle
    /// at offset 32. amft runs only when both are non-zero. Every control toggle below repeats this
    /// guard.
    /// </summary>
    internal unsafe static void SetControlEnabled(RPE_PrintSetupDlg_Options* self, int controlID, int bEnable)
    {
        var wnd = amfb((CWnd*)self, controlID);
        if (0 != (nint)wnd)
        {
            var hWnd = *(int*)((nint)wnd + 32);
            if (0 != (nint)hWnd)
            {
                amft(wnd, bEnable);
            }
        }
    }

    internal unsafe static CRuntimeClass* GetSetupDlgRuntimeClass()
    {
        return amnu();
    }

    internal unsafe static AFX_MSGMAP* GetSetupDlgMessageMap(RPE_PrintSetupDlg_Options* self)
    {
        return aigh();
    }

    /// <summary>
    /// Runs amfc on the dialog first, then aigy, and then enables item 9 on the grandparent window
    /// as EnablePrintDlgButton does. Returning 1 is the MFC OnInitDialog convention that leaves
    /// initial focus to the system.
    /// </summary>
    internal unsafe static int OnSetupDlgInitDialog(RPE_PrintSetupDlg_Options* self)
    {
        amfc((CDialog*)self);
        aigy(self);
        var frame = amiz(GetParent(*(int*)((nint)amiz(GetParent(*(int*)((nint)self + 32))) + 32)));
        var wnd = amfb((CWnd*)frame, 9);
        if (0 != (nint)wnd)
        {
            amft(wnd, 1);
        }

        return 1;
    }

    /// <summary>
    /// The UpdateSetupDlg* handlers all run amgf(self, 1) followed by aneo(self, 1). The
    /// SyncSetupDlg* variants further down also call aigy afterwards.
    /// </summary>
    internal unsafe static void UpdateSetupDlgState(RPE_PrintSetupDlg_Options* self)
    {
        amgf((CWnd*)self, 1);
        aneo((CPropertyPage*)self, 1);
    }

    internal unsafe static void UpdateSetupDlgLayout(RPE_PrintSetupDlg_Options* self)
    {
        amgf((CWnd*)self, 1);
        aneo((CPropertyPage*)self, 1);
    }

    internal unsafe static void UpdateSetupDlgMargins(RPE_PrintSetupDlg_Options* self)
    {
        amgf((CWnd*)self, 1);
        aneo((CPropertyPage*)self, 1);
    }

    internal unsafe static void UpdateSetupDlgFonts(RPE_PrintSetupDlg_Options* self)
    {
        amgf((CWnd*)self, 1);
        aneo((CPropertyPage*)self, 1);
    }

    /// <summary>
    /// Control 16267 is passed to amft with 1, under the null and handle guard, before the same
    /// amgf/aneo pair as the other update handlers runs.
    /// </summary>
    internal unsafe static void UpdateSetupDlgPreview(RPE_PrintSetupDlg_Options* self)
    {
        var wnd = amfb((CWnd*)self, 16267);
        if (0 != (nint)wnd)
        {
            var hWnd = *(int*)((nint)wnd + 32);
            if (0 != (nint)hWnd)
            {
                amft(wnd, 1);
            }
        }

        amgf((CWnd*)self, 1);
        aneo((CPropertyPage*)self, 1);
    }

    internal unsafe static void SyncSetupDlgControls(RPE_PrintSetupDlg_Options* self)
    {
        amgf((CWnd*)self, 1);
        aneo((CPropertyPage*)self, 1);
        aigy(self);
    }

    internal unsafe static void SyncSetupDlgLayout(RPE_PrintSetupDlg_Options* self)
    {
        amgf((CWnd*)self, 1);
        aneo((CPropertyPage*)self, 1);
        aigy(self);
    }

    internal unsafe static void SyncSetupDlgMargins(RPE_PrintSetupDlg_Options* self)
    {
        amgf((CWnd*)self, 1);
        aneo((CPropertyPage*)self, 1);
        aigy(self);
    }

    internal unsafe static void SyncSetupDlgFonts(RPE_PrintSetupDlg_Options* self)
    {
        amgf((CWnd*)self, 1);
        aneo((CPropertyPage*)self, 1);
        aigy(self);
    }

    /// <summary>
    /// Applies the same bEnable value to controls 14716, 16267 and 14717 in turn. Each one goes
    /// through the null-and-handle guard, so a missing control is skipped without affecting the
    /// others.
    /// </summary>
    internal unsafe static void SetSetupDlgGroupEnabled(RPE_PrintSetupDlg_Options* self, int bEnable)
    {
        var wnd = amfb((CWnd*)self, 14716);
        if (0 != (nint)wnd)
        {
            var hWnd = *(int*)((nint)wnd + 32);
            if (0 != (nint)hWnd)
            {
                amft(wnd, bEnable);
            }
        }

        var wnd2 = amfb((CWnd*)self, 16267);
        if (0 != (nint)wnd2)
        {
            var hWnd2 = *(int*)((nint)wnd2 + 32);
            if (0 != (nint)hWnd2)
            {
                amft(wnd2, bEnable);
            }
        }

        var wnd3 = amfb((CWnd*)self, 14717);
        if (0 != (nint)wnd3)
        {
            var hWnd3 = *(int*)((nint)wnd3 + 32);
            if (0 != (nint)hWnd3)
            {
                amft(wnd3, bEnable);
            }
        }
    }

    /// <summary>
    /// The enabled and disabled paths are not symmetric. Enabling delegates to aihb. Disabling
    /// explicitly passes 0 to amft for controls 16268, 14941, 14718, 14942 and 16269. On both
    /// paths, control 14766 then receives bEnable directly.
    /// </summary>
    internal unsafe static void SetSetupDlgOptionsEnabled(RPE_PrintSetupDlg_Options* self, int bEnable)
    {
        if (bEnable != 0)
        {
            aihb(self);
        }
        else
        {
            var wnd = amfb((CWnd*)self, 16268);
            if (0 != (nint)wnd)
            {
                var hWnd = *(int*)((nint)wnd + 32);
                if (0 != (nint)hWnd)
                {
                    amft(wnd, 0);
                }
            }

            var wnd2 = amfb((CWnd*)self, 14941);
            if (0 != (nint)wnd2)
            {
                var hWnd2 = *(int*)((nint)wnd2 + 32);
                if (0 != (nint)hWnd2)
                {
                    amft(wnd2, 0);
                }
            }

            var wnd3 = amfb((CWnd*)self, 14718);
            if (0 != (nint)wnd3)
            {
                var hWnd3 = *(int*)((nint)wnd3 + 32);
                if (0 != (nint)hWnd3)
                {
                    amft(wnd3, 0);
                }
            }

            var wnd4 = amfb((CWnd*)self, 14942);
            if (0 != (nint)wnd4)
            {
                var hWnd4 = *(int*)((nint)wnd4 + 32);
                if (0 != (nint)hWnd4)
                {
                    amft(wnd4, 0);
                }
            }

            var wnd5 = amfb((CWnd*)self, 16269);
            if (0 != (nint)wnd5)
            {
                var hWnd5 = *(int*)((nint)wnd5 + 32);
                if (0 != (nint)hWnd5)
                {
                    amft(wnd5, 0);
                }
            }
        }

        var wnd6 = amfb((CWnd*)self, 14766);
        if (0 != (nint)wnd6)
        {
            var hWnd6 = *(int*)((nint)wnd6 + 32);
            if (0 != (nint)hWnd6)
            {
                amft(wnd6, bEnable);
            }
        }
    }

    internal unsafe static CRuntimeClass* GetSkipCardRuntimeClass()
    {
        return amnj();
    }

    /// <summary>
    /// Exchanges no data in either direction; the body is empty.
    /// </summary>
    internal unsafe static void DoSkipCardDataExchange(RPE_PrintSetupDlg_SkipCard* self, CDataExchange* pDX)
    {
    }

    internal unsafe static AFX_MSGMAP* GetSkipCardMessageMap(RPE_PrintSetupDlg_SkipCard* self)
    {
        return aihk();
    }

    /// <summary>
    /// Returns the rectangle of one cell of a rows-by-columns card grid. The columns are at 160,
    /// the rows at 164, and the total width and height at 168 and 172. Mode 512 splits the area
    /// evenly with no margins. Mode 128 subtracts the margins and gaps first. Any other mode value
    /// leaves rect empty at (0,0,0,0).
    /// </summary>
    internal unsafe static CRect* ComputeSkipCardRect(RPE_PrintSetupDlg_SkipCard* self, CRect* rect, int row, int col)
    {
        *(int*)rect = 0;
        *(int*)((nint)rect + 4) = 0;
        *(int*)((nint)rect + 8) = 0;
        *(int*)((nint)rect + 12) = 0;
        SetRectEmpty((tagRECT*)rect);
        var layoutMode = *(int*)((nint)self + 156);
        if (layoutMode != 128)
        {
            // Even split: cell width = width / columns and cell height = height / rows, then the
            // cell is offset by its index times the cell size. Example: width 600 with 3 columns
            // gives 200, so column 2 starts at x = 400.
            if (layoutMode == 512)
            {
                *(int*)((nint)rect + 8) = *(int*)((nint)self + 168) / *(int*)((nint)self + 160);
                var width = *(int*)((nint)rect + 8);
                var height = *(int*)((nint)self + 172) / *(int*)((nint)self + 164);
                *(int*)((nint)rect + 12) = height;
                OffsetRect((tagRECT*)rect, width * col, height * row);
            }
        }
        else
        {
            // Margins are left at 176, top at 180, right at 184 and bottom at 188; the gaps
            // between cells are at 192 (horizontal) and 196 (vertical). Example: width 600 with 20
            // each side leaves 560. With 3 columns and a gap of 10, the cell width is (560 - 2*10)
            // / 3 = 180.
            var availableWidth = *(int*)((nint)self + 168) - *(int*)((nint)self + 184) - *(int*)((nint)self + 176);
            *(int*)((nint)rect + 8) = availableWidth;
            var columns = *(int*)((nint)self + 160);
            *(int*)((nint)rect + 8) = (availableWidth - (columns - 1) * *(int*)((nint)self + 192)) / columns;
            var availableHeight = *(int*)((nint)self + 172) - *(int*)((nint)self + 188) - *(int*)((nint)self + 180);
            *(int*)((nint)rect + 12) = availableHeight;
            var rows = *(int*)((nint)self + 164);
            var cellHeight = (availableHeight - (rows - 1) * *(int*)((nint)self + 196)) / rows;
            *(int*)((nint)rect + 12) = cellHeight;
            // Steps by cell size plus gap, then shifts by the left and top margins. Example:
            // column 1 gives (180 + 10) * 1 = 190, and adding the left margin of 20 gives x = 210.
            OffsetRect((tagRECT*)rect, (*(int*)((nint)rect + 8) + *(int*)((nint)self + 192)) * col,
                (cellHeight + *(int*)((nint)self + 196)) * row);
            OffsetRect((tagRECT*)rect, *(int*)((nint)self + 176), *(int*)((nint)self + 180));
        }

        return rect;
    }

    /// <summary>
    /// Reads the int at offset 4 of the MFC module state and passes it to ykj with 48 and 0. It
    /// returns 1 so the help message counts as handled. OnSkipCardHelp below does the same without
    /// a return value.
    /// </summary>
    internal unsafe static int OnSkipCardHelpInfo(RPE_PrintSetupDlg_SkipCard* self, tagHELPINFO* pHelpInfo)
    {
        var moduleState = AfxGetModuleState();
        ykj(*(int*)((nint)moduleState + 4), 48U, 0);
        return 1;
    }

    internal unsafe static void OnSkipCardHelp(RPE_PrintSetupDlg_SkipCard* self)
    {
        var moduleState = AfxGetModuleState();
        ykj(*(int*)((nint)moduleState + 4), 48U, 0);
    }

    internal unsafe static void DoUserExpDataExchange(CUserExpDlg* self, CDataExchange* pDX)
    {
        // DDX_Radio moves the selected index of the radio group that starts at control 32814 to or
        // from the int at offset 160, depending on the exchange direction.
        DDX_Radio(pDX, 32814, (int*)((nint)self + 160));
    }

    internal unsafe static AFX_MSGMAP* GetUserExpMessageMap(CUserExpDlg* self)
    {
        return aihy();
    }

    internal unsafe static HICON__* GetUserExpIcon(CUserExpDlg* self)
    {
        return *(HICON__**)((nint)self + 148);
    }

    /// <summary>
    /// _atexit_m registers aiig to run when the module is torn down.
    /// </summary>
    internal unsafe static void RegisterModuleCleanup()
    {
        _atexit_m(&aiig);
    }

    internal unsafe static CCDROMLocator* GetCdRomLocator(CCDROMLocator* self)
    {
        return self;
    }

    internal unsafe static void ReleaseCdRomLocator(CCDROMLocator* self)
    {
    }

    internal unsafe static void ReportAssertFailure(char* pszFile, int nLine)
    {
        aiim(0, pszFile, nLine);
    }

    internal unsafe static bool IsWaitHandleSignaled()
    {
        // With no handle stored in pcy, the method reports false without waiting. Otherwise a
        // zero-timeout WaitForSingleObject polls without blocking, and only WAIT_OBJECT_0 (0)
        // counts as signaled.
        if (pcy == null)
        {
            return false;
        }

        return WaitForSingleObject(pcy, 0U) == 0U;
    }

    /// <summary>
    /// Reinstalls the handler previously saved in pdj and then clears pdj. After that, pdj holds 0.
    /// </summary>
    internal unsafe static void RestoreInvalidParameterHandler()
    {
        _set_invalid_parameter_handler(pdj);
        pdj = 0;
    }

    /// <summary>
    /// Runs aikw on the reader and then clears the cached version at offset 56, which
    /// ReadAex2Header fills.
    /// </summary>
    internal unsafe static void ResetAex2Reader(CAEX2Reader* self)
    {
        aikw(self);
        *(int*)((nint)self + 56) = 0;
    }

    /// <summary>
    /// The file header is embedded at offset 8 of the reader. Its version (int at 24) is cached at
    /// offset 56 of the reader as well as returned.
    /// </summary>
    internal unsafe static int ReadAex2Header(CAEX2Reader* self)
    {
        var fileHeader = (CFileHeaderAEX2*)((nint)self + 8);
        var version = GetAex2HeaderVersion(fileHeader);
        *(int*)((nint)self + 56) = version;
        return version;
    }

    /// <summary>
    /// Same pattern as ResetAex2Reader, but clears the field at offset 80 after ailk.
    /// </summary>
    internal unsafe static void ResetAexReader(CAEXReader* self)
    {
        ailk(self);
        *(int*)((nint)self + 80) = 0;
    }

    internal unsafe static int GetAex2HeaderVersion(CFileHeaderAEX2* self)
    {
        return *(int*)((nint)self + 24);
    }

    internal unsafe static CWnd* GetCommandData()
    {
        return pke;
    }

    internal unsafe static CRuntimeClass* GetStorageRuntimeClass()
    {
        return anfa();
    }

    /// <summary>
    /// Opens a stream named name through aimu and wraps it in a 108-byte XML archive built in place
    /// by aerq. The buffer size is 4096. If aimu yields nothing, null is returned before anything
    /// is allocated. The returned CArchive pointer is the XML archive's address plus 4. Its first
    /// word is set to pDoc and its second word to 0 before it is returned.
    /// </summary>
    internal unsafe static CArchive* OpenStorageArchive(CKStorage* self, char* name, CDocument* pDoc, uint mode)
    {
        var oleStreamFile = aimu(self, name, mode);
        if (oleStreamFile == null)
        {
            return null;
        }

        var memory = @new(108U);
        CXMLArchive* xmlArchive;
        var constructed = false;
        // The constructed flag is only set after aerq returns. If aerq throws, the finally block
        // deletes the raw 108-byte block, so the memory is not leaked while the exception
        // propagates.
        try
        {
            if (memory != null)
            {
                xmlArchive = aerq((CXMLArchive*)memory, (CFile*)oleStreamFile, mode, 0, 4096, null);
            }
            else
            {
                xmlArchive = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)memory);
            }
        }

        CArchive* archive;
        if (xmlArchive != null)
        {
            archive = (CArchive*)((nint)xmlArchive + 4);
        }
        else
        {
            archive = null;
        }

        *(int*)((nint)archive + 4) = 0;
        *(int*)archive = (int)pDoc;
        return archive;
    }

    /// <summary>
    /// True exactly when the int at offset 4 is non-zero; the byte round trip does not change that
    /// result.
    /// </summary>
    internal unsafe static bool HasStorageStream(CKStorage* self)
    {
        return (byte)(*(int*)((nint)self + 4) == 0 ? 0 : 1) != 0;
    }

    /// <summary>
    /// Calls aink with int.MinValue, int.MaxValue and int.MinValue, the widest int bounds, instead
    /// of caller-chosen limits.
    /// </summary>
    internal unsafe static int ParseStringListAll(CParseStringList* self)
    {
        return aink(self, int.MinValue, int.MaxValue, int.MinValue);
    }

    /// <summary>
    /// These runtime-class getters, like those for Wa and Document further down, all return the
    /// same amls() value.
    /// </summary>
    internal unsafe static CRuntimeClass* GetFrameRuntimeClass2()
    {
        return amls();
    }

    internal unsafe static CRuntimeClass* GetViewRuntimeClass3()
    {
        return amls();
    }

    internal static int GetPrintLeftPosition()
    {
        return plp;
    }

    internal static int GetPrintTopPosition()
    {
        return plo;
    }

    /// <summary>
    /// aint copies the shared paint-context part, and then the extra int at offset 72 is copied
    /// separately. self is returned for assignment chaining.
    /// </summary>
    internal unsafe static CDrawContext* CopyDrawContext(CDrawContext* self, CDrawContext* kdc)
    {
        aint((CPaintContext*)self, (CPaintContext*)kdc);
        *(int*)((nint)self + 72) = *(int*)((nint)kdc + 72);
        return self;
    }

    /// <summary>
    /// A fraction keeps its numerator at offset 4 and its denominator at 8. The scroll-view code
    /// below reads its embedded fractions at these same relative offsets.
    /// </summary>
    internal unsafe static void AssignFraction(CFraction* self, CFraction* f)
    {
        *(int*)((nint)self + 4) = *(int*)((nint)f + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)f + 8);
    }

    /// <summary>
    /// Both products are formed in 64 bits before ainz receives them, so large 32-bit parts cannot
    /// overflow during the multiply. Example: 3/4 times 2/5 passes 6 and 20.
    /// </summary>
    internal unsafe static void MultiplyFraction(CFraction* self, CFraction* f)
    {
        ainz(self, *(int*)((nint)f + 4) * (long)(*(int*)((nint)self + 4)), *(int*)((nint)f + 8) * (long)(*(int*)((nint)self + 8)));
    }

    /// <summary>
    /// With equal denominators, the raw numerator difference is returned; only its sign is
    /// meaningful. Otherwise the numerators are cross-multiplied in 64 bits and -1, 0 or 1 is
    /// returned. Example: 1/3 vs 2/5 compares 1*5 = 5 with 2*3 = 6 and returns -1.
    /// </summary>
    internal unsafe static int CompareFractions(CFraction* self, CFraction* f)
    {
        var denominator = *(int*)((nint)self + 8);
        var otherDenominator = *(int*)((nint)f + 8);
        if (denominator == otherDenominator)
        {
            return *(int*)((nint)self + 4) - *(int*)((nint)f + 4);
        }

        var left = *(int*)((nint)self + 4) * (long)otherDenominator;
        var right = *(int*)((nint)f + 4) * (long)denominator;
        int result;
        if (left < right)
        {
            result = -1;
        }
        else
        {
            int sign;
            if (left > right)
            {
                sign = 1;
            }
            else
            {
                sign = 0;
            }

            result = sign;
        }

        return result;
    }

    /// <summary>
    /// Stores the resource id in the first int and zeroes the second. self is returned for
    /// constructor-style use.
    /// </summary>
    internal unsafe static CResString* InitResourceString(CResString* self, uint nID)
    {
        *(int*)self = (int)nID;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Each Serialize overload branches on bit 0 of the archive mode at offset 24. When the bit is
    /// clear, the value is passed to tgw (storing). When it is set, the pointer is passed to tgv
    /// (loading) so the target can be filled. The uint overload uses anke/ankf instead.
    /// </summary>
    internal unsafe static void Serialize(CArchive* ar, int* r)
    {
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            tgw(ar, *r);
        }
        else
        {
            tgv(ar, r);
        }
    }

    internal unsafe static void Serialize(CArchive* ar, byte* r)
    {
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            tgw(ar, *r);
        }
        else
        {
            tgv(ar, r);
        }
    }

    internal unsafe static void Serialize(CArchive* ar, ushort* r)
    {
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            tgw(ar, *r);
        }
        else
        {
            tgv(ar, r);
        }
    }

    internal unsafe static void Serialize(CArchive* ar, uint* r)
    {
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            anke(ar, *r);
        }
        else
        {
            ankf(ar, r);
        }
    }

    internal unsafe static void Serialize(CArchive* ar, float* r)
    {
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            tgw(ar, *r);
        }
        else
        {
            tgv(ar, r);
        }
    }

    /// <summary>
    /// A CRect travels as a raw 16-byte block. On load, a short read throws CArchiveException
    /// endOfFile (3) instead of leaving the rect half filled.
    /// </summary>
    internal unsafe static void Serialize(CArchive* ar, CRect* r)
    {
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            amkw(ar, r, 16U);
        }
        else if (amkx(ar, r, 16U) != 16U)
        {
            AfxThrowArchiveException(3, 0);
        }
    }

    /// <summary>
    /// Storing writes the character count with AfxWriteStringLength, using 1 to mark a wide string.
    /// The UTF-16 data follows at two bytes per character (length &lt;&lt; 1). Loading is delegated
    /// to tyj.
    /// </summary>
    internal unsafe static void Serialize(CArchive* ar, ATL.AtlNativeValue* r)
    {
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            AfxWriteStringLength(ar, (uint)amfl((ATL.AtlStringView*)r), 1);
            amkw(ar, (void*)amfg((ATL.AtlStringView*)r), (uint)(amfl((ATL.AtlStringView*)r) << 1));
        }
        else
        {
            tyj(ar, r);
        }
    }

    /// <summary>
    /// Reads the point as 8 raw bytes and throws endOfFile (3) on a short read. Returning ar allows
    /// chained reads.
    /// </summary>
    internal unsafe static CArchive* ReadPoint(CArchive* ar, tagPOINT* point)
    {
        if (amkx(ar, point, 8U) != 8U)
        {
            AfxThrowArchiveException(3, 0);
        }

        return ar;
    }

    internal static void SetMeasureUnitH(eUnit unitId)
    {
        pme = unitId;
    }

    internal static void SetMeasureUnitV(eUnit unitId)
    {
        pmd = unitId;
    }

    /// <summary>
    /// Unlike the two setters, which assign pme and pmd directly, the horizontal getter runs aiol
    /// before returning pme.
    /// </summary>
    internal static eUnit GetMeasureUnitH()
    {
        aiol();
        return pme;
    }

    /// <summary>
    /// lo is always 0, and hi depends on unitId minus 8. Unit 8 gives 35999, 9 gives 2π, 10 gives
    /// 100, 11 gives 1, and 12 and 13 give 32000. Every other id gives 64000, including ids below
    /// 8, because their negative index falls to the default.
    /// </summary>
    internal unsafe static void GetUnitDefRange(double* lo, double* hi, eUnit unitId)
    {
        *lo = 0.0;
        switch ((int)unitId - 8)
        {
            case 0:
                *hi = 35999.0;
                break;
            case 1:
                *hi = 6.283185307179586;
                break;
            case 2:
                *hi = 100.0;
                break;
            case 3:
                *hi = 1.0;
                break;
            case 4:
                *hi = 32000.0;
                break;
            case 5:
                *hi = 32000.0;
                break;
            default:
                *hi = 64000.0;
                break;
        }
    }

    /// <summary>
    /// Counts the UTF-16 characters up to the terminating zero, since the byte distance is halved.
    /// A non-negative limit at offset 8 caps that count; a negative limit means no cap. Example:
    /// "hello" with a limit of 3 passes length 3 to PadAndCopyArgument.
    /// </summary>
    internal unsafe static char* FormatStringArgument(UnitFormatter* self, char* dp, char* val)
    {
        var end = val;
        while (*(short*)end != 0)
        {
            end = (char*)((nint)end + 2);
        }

        var length = (uint)((int)end - (int)val >> 1);
        var maxLength = *(int*)((nint)self + 8);
        if (0 <= maxLength && maxLength < (int)length)
        {
            length = (uint)maxLength;
        }

        return PadAndCopyArgument(self, dp, val, (int)length);
    }

    /// <summary>
    /// Writes arg into dp, padded to the field width at offset 4 with the pad character stored in
    /// the first ushort of self. A non-zero flag at 12 puts the padding before the text; otherwise
    /// the padding follows it. Copying stops at arglen characters or at the terminator, whichever
    /// comes first. No terminator is written, and the returned pointer is just past the last
    /// character written. Example: width 6 with "abc" gives three pads and then abc. Text longer
    /// than the width gets no padding.
    /// </summary>
    internal unsafe static char* PadAndCopyArgument(UnitFormatter* self, char* dp, char* arg, int arglen)
    {
        var padCount = *(int*)((nint)self + 4) - arglen;
        if (*(int*)((nint)self + 12) != 0)
        {
            for (padCount--; padCount >= 0; padCount--)
            {
                *(ushort*)dp = *(ushort*)self;
                dp = (char*)((nint)dp + 2);
            }

            var ch = *(ushort*)arg;
            if (ch != 0 && arglen > 0)
            {
                // offset is the fixed distance from dp back to arg. Reading at dp + offset after
                // each advance therefore walks the source in step with the destination without a
                // second pointer.
                var offset = (int)((nint)arg - (nint)dp);
                ushort next;
                do
                {
                    *(ushort*)dp = ch;
                    dp = (char*)((nint)dp + 2);
                    next = *(ushort*)(offset + (nint)dp);
                    ch = next;
                } while (next != 0 && --arglen > 0);
            }
        }
        else
        {
            var ch = *(ushort*)arg;
            if (ch != 0 && arglen > 0)
            {
                do
                {
                    *(ushort*)dp = ch;
                    dp = (char*)((nint)dp + 2);
                    arg = (char*)((nint)arg + 2);
                    ch = *(ushort*)arg;
                } while (ch != 0 && --arglen > 0);
            }

            for (padCount--; padCount >= 0; padCount--)
            {
                *(ushort*)dp = *(ushort*)self;
                dp = (char*)((nint)dp + 2);
            }
        }

        return dp;
    }

    /// <summary>
    /// Half-open test: lo is included and hi is excluded. value == hi returns 0.
    /// </summary>
    internal static int IsUnitInRange(int lo, eUnit value, eUnit hi)
    {
        int result;
        if (lo <= (int)value && (int)value < (int)hi)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    internal unsafe static CRuntimeClass* GetWaRuntimeClass()
    {
        return amls();
    }

    internal unsafe static void ResetObjectWrapper(CObjectWa* self)
    {
    }

    internal unsafe static CObjectWa* AssignObjectWrapper(CObjectWa* self, CObjectWa* obj)
    {
        return self;
    }

    internal unsafe static CRuntimeClass* GetScrollViewRuntimeClass()
    {
        return amps();
    }

    internal unsafe static AFX_MSGMAP* GetScrollViewMessageMap(CKScrollView* self)
    {
        return aipf();
    }

    /// <summary>
    /// If the base view creation fails, 0 is returned and cs is left untouched. On success,
    /// WS_CLIPCHILDREN (0x02000000) is added to the style field at offset 32 of the CREATESTRUCTW.
    /// </summary>
    internal unsafe static int OnScrollViewCreate(CKScrollView* self, tagCREATESTRUCTW* cs)
    {
        if (anfj((CView*)self, cs) == 0)
        {
            return 0;
        }

        *(int*)((nint)cs + 32) = *(int*)((nint)cs + 32) | 33554432;
        return 1;
    }

    /// <summary>
    /// A new value triggers re-layout; the same value does nothing. When the flag at 176 is set,
    /// aipx is called with the rect at 196. Otherwise aipz is called with the point at 212.
    /// SetScrollBarVisibility uses the same two branches.
    /// </summary>
    internal unsafe static void SetScrollUnitIndex(CKScrollView* self, int upi)
    {
        if (*(int*)((nint)self + 124) != upi)
        {
            *(int*)((nint)self + 124) = upi;
            if (*(int*)((nint)self + 176) != 0)
            {
                aipx(self, (CRect*)((nint)self + 196), 1);
            }
            else
            {
                aipz(self, *(CPoint*)((nint)self + 212), 1);
            }
        }
    }

    internal unsafe static void SetScrollBarVisibility(CKScrollView* self, Sv_BarVisible x, Sv_BarVisible y)
    {
        if (*(int*)((nint)self + 188) != (int)x || *(int*)((nint)self + 192) != (int)y)
        {
            *(int*)((nint)self + 188) = (int)x;
            *(int*)((nint)self + 192) = (int)y;
            if (*(int*)((nint)self + 176) != 0)
            {
                aipx(self, (CRect*)((nint)self + 196), 1);
            }
            else
            {
                aipz(self, *(CPoint*)((nint)self + 212), 1);
            }
        }
    }

    /// <summary>
    /// The fraction embedded at 152 has its numerator at 156 and its denominator at 160. MulDiv
    /// uses a 64-bit intermediate and rounds, so scale 100 with 3/2 gives 150. ScaleToDeviceY does
    /// the same with the fraction at 164 (168 and 172).
    /// </summary>
    internal unsafe static int ScaleToDeviceX(CKScrollView* self, int scale)
    {
        var denominator = *(int*)((nint)self + 160);
        var numerator = *(int*)((nint)self + 156);
        return MulDiv(scale, numerator, denominator);
    }

    internal unsafe static int ScaleToDeviceY(CKScrollView* self, int scale)
    {
        var denominator = *(int*)((nint)self + 172);
        var numerator = *(int*)((nint)self + 168);
        return MulDiv(scale, numerator, denominator);
    }

    /// <summary>
    /// Sets the X fraction at 152 and the Y fraction at 164 through ainy, with scale as the shared
    /// second argument. The ScaleToDevice methods then read these two fractions.
    /// </summary>
    internal unsafe static void SetScrollScale(CKScrollView* self, int x, int y, int scale)
    {
        ainy((CFraction*)((nint)self + 152), x, scale);
        ainy((CFraction*)((nint)self + 164), y, scale);
    }

    /// <summary>
    /// Scales by the two fractions at 128 (132/136) and 140 (144/148) and returns the smaller
    /// result. Example: scale 100 with 1/2 and 3/4 gives min(50, 75) = 50.
    /// </summary>
    internal unsafe static int GetMinScaledFraction(CKScrollView* self, int scale)
    {
        var denominatorX = *(int*)((nint)self + 136);
        var numeratorX = *(int*)((nint)self + 132);
        var scaledX = MulDiv(scale, numeratorX, denominatorX);
        var denominatorY = *(int*)((nint)self + 148);
        var numeratorY = *(int*)((nint)self + 144);
        var scaledY = MulDiv(scale, numeratorY, denominatorY);
        int result;
        if (scaledX < scaledY)
        {
            result = scaledX;
        }
        else
        {
            result = scaledY;
        }

        return result;
    }

    /// <summary>
    /// amfk always runs first. Re-layout happens only while the count at 180 is zero. Its non-rect
    /// branch also runs aipu before aipz, which the unit and visibility setters do not.
    /// </summary>
    internal unsafe static void OnScrollViewSize(CKScrollView* self, uint nType, int cx, int cy)
    {
        amfk((CWnd*)self);
        if (*(int*)((nint)self + 180) == 0)
        {
            if (*(int*)((nint)self + 176) != 0)
            {
                aipx(self, (CRect*)((nint)self + 196), 1);
            }
            else
            {
                aipu(self);
                aipz(self, *(CPoint*)((nint)self + 212), 1);
            }
        }
    }

    internal unsafe static int GetScrollSuspendCount(CKScrollView* self)
    {
        return *(int*)((nint)self + 180);
    }

    internal unsafe static void ComputeScrollPageAndLine(CKScrollView* self, CSize* page, CSize* line)
    {
        *(int*)page = *(int*)((nint)self + 212 + 8) - *(int*)((nint)self + 212);
        *(int*)((nint)page + 4) = *(int*)((nint)self + 212 + 12) - *(int*)((nint)self + 212 + 4);
        *(int*)line = *(int*)page / 10;
        *(int*)((nint)line + 4) = *(int*)((nint)page + 4) / 10;
        *(int*)page = *(int*)page - *(int*)line;
        *(int*)((nint)page + 4) = *(int*)((nint)page + 4) - *(int*)((nint)line + 4);
    }

    internal unsafe static void OnScrollViewPrepare(CKScrollView* self, CSize* size)
    {
    }

    /// <summary>
    /// Hundredths of a degree times π/18000. Example: 9000 gives about 1.5708 (π/2).
    /// </summary>
    internal static float Deg100ToRad(ushort d100)
    {
        return (float)(d100 * 0.00017453292519943294);
    }

    /// <summary>
    /// Multiplies by 18000/π, rounds half away from zero, and folds the result into 0..35999.
    /// Example: -0.5 rad is about -2864.79, which rounds to -2865 and becomes 33135.
    /// </summary>
    internal static ushort RadToDeg100(float rad)
    {
        var scaled = rad * 5729.5779513082325;
        int rounded;
        if (scaled > 0.0)
        {
            rounded = (int)(scaled + 0.5);
        }
        else
        {
            rounded = (int)(scaled - 0.5);
        }

        var normalized = rounded;
        if (rounded >= 36000)
        {
            normalized = rounded - (int)((uint)rounded / 36000U) * 36000;
        }

        // For a negative n, (-1 - n) / 36000 counts the extra whole turns beyond the first. Adding
        // them plus one more turn lands in range; -36000 maps to 0 and -36001 maps to 35999.
        if (normalized < 0)
        {
            normalized = (int)((uint)(-1 - normalized) / 36000U) * 36000 + normalized + 36000;
        }

        return (ushort)normalized;
    }

    /// <summary>
    /// Uses the same folding as RadToDeg100 without the radian step. Example: 40000 becomes 4000.
    /// </summary>
    internal static ushort IntToDeg100(int guess)
    {
        if (guess >= 36000)
        {
            guess = (int)((uint)guess / 36000U) * -36000 + guess;
        }

        if (guess < 0)
        {
            guess = (int)((uint)(-1 - guess) / 36000U) * 36000 + guess + 36000;
        }

        return (ushort)guess;
    }

    internal unsafe static void RegisterPmwCleanup()
    {
        _atexit_m(&ReleasePmwHandle);
    }

    /// <summary>
    /// pmw is handed to amfi and then zeroed, so a later call passes 0. RegisterPmwCleanup queues
    /// this method for module exit.
    /// </summary>
    internal unsafe static void ReleasePmwHandle()
    {
        amfi(pmw);
        pmw = 0;
    }

    /// <summary>
    /// Computes the midpoint as half the extent added to the near edge, with integer division
    /// truncating. Example: left 10 and right 15 give x = 12.
    /// </summary>
    internal unsafe static CPoint* GetCenter(CPoint* center, tagRECT* r)
    {
        var left = *(int*)r;
        *(int*)center = (*(int*)((nint)r + 8) - left) / 2 + left;
        var top = *(int*)((nint)r + 4);
        *(int*)((nint)center + 4) = (*(int*)((nint)r + 12) - top) / 2 + top;
        return center;
    }

    /// <summary>
    /// Strict comparisons make edge-sharing rectangles count as not overlapping. Example: r1.right
    /// = 10 and r2.left = 10 returns 0.
    /// </summary>
    internal unsafe static int DoesLap(tagRECT* r1, tagRECT* r2)
    {
        int result;
        if (*(int*)r1 < *(int*)((nint)r2 + 8) && *(int*)((nint)r1 + 8) > *(int*)r2 &&
            *(int*)((nint)r1 + 4) < *(int*)((nint)r2 + 12) && *(int*)((nint)r1 + 12) > *(int*)((nint)r2 + 4))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    internal unsafe static CRuntimeClass* GetDocumentRuntimeClass()
    {
        return amls();
    }
}
