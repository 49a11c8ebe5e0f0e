/*
 * Models a layout document that XmlSerializer reads and writes, and computes the geometry of its
 * pages. A CalroriaLayout holds paper, margin, color and an ordered array of Pages. Each Page has
 * a Front and optionally a Back; each side holds either a single Spread or a SpreadLayout whose
 * Grid divides the sheet into Cells. Cell Location and Size are not serialized, so they are null
 * after loading until SetLocationAndSizeForAllCells or the page builders fill them. AddPage and
 * RemovePage keep spread Index values in step with page order, and the Clone methods copy the
 * tree, with Category and LayoutFile grouping layouts for storage.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Telranix.CommonUtil;



namespace Telranix.CalroriaLayoutXml
{
	/// <remarks/>
	public enum CalroriaLayoutType
	{
		/// <summary>
		/// Most members are single bits and Invalid is zero. All code here compares Type with ==,
		/// so a layout matches a case only when its value is exactly that member. XmlSerializer
		/// writes the member name, not the number, into the Type attribute.
		/// </summary>
		Invalid = 0,
		SingleSided = 0x00000001,
		DoubleSided = 0x00000002,
		FacingPages = 0x00000004,
		Halffold = 0x00000008,
		Quarterfold = 0x00000010,
		Zfold = 0x00000020,
		Letterfold = 0x00000040,
		Label = 0x00000080,
		MultiPage = 0x00000100,
		NoteCard = 0x00000200,
		/// <summary>
		/// Envelope and Tiled both carry the SingleSided bit, 0x1, plus a high bit. A bit test such
		/// as (Type &amp; SingleSided) != 0 is therefore true for them as well as for SingleSided.
		/// </summary>
		Envelope = 0x00010001,
		Tiled = 0x00020001,
		Card = 0x00000400,
		Invitation = 0x00000800,
		FlatPage = 0x00001000,
		FlatCards = 0x00002000,
		Calendar = 0x00004000,
		Gift = 0x00008000,
		Certificate = 0x00040000,
		FullPages = 0x00080000,
	}
    /// <summary>
    /// Layout Xml Format to store GCF Layout information
    /// Use xml serialization to handler xml info file.
    /// </summary>
    public class CalroriaLayout
    {
        /// <summary>
        /// Built on the first read of Default and then returned to every caller, so a change made
        /// through it is seen by later callers. Clone gives an independent copy.
        /// </summary>
        private static CalroriaLayout _default;
        private int _ID;
        private string _Name;
        private string _FileName;
        private string _PartNumber;
        private string _Description;
        private string _Vendor;
        private CalroriaLayoutType _Type;
        private string _FoldDisplay;
        /// <summary>
        /// Holds the raw attribute text. IsDoubleSided interprets it, and the Duplex text is kept
        /// but not read by any code here.
        /// </summary>
        private string _DoubleSided;
        private string _Duplex;

        private Paper _Paper;
        private Margin _Margin;
        private Color _Color;
        private PageLayout _PageLayout;

        /// <summary>
        /// The array position of a page is its page number, and AddPage and RemovePage derive
        /// spread indices from it.
        /// </summary>
        private Page[] _Pages;
        private Thumbnail _Thumbnail;

        [XmlIgnore]
        public static CalroriaLayout Default
        {
            get
            {
                // Only the first read does the registry lookup and builds the model. Later reads
                // return the cached object unchanged.
                if (_default == null)
                {
                    _default = new CalroriaLayout();
                    _default.Type = CalroriaLayoutType.SingleSided;

                    // get initial info from registry
                    string strKeyBase = @"SOFTWARE\Nova Development\Greeting Card Factory Deluxe\11.0\Document Preferences";
                    int nPageWidth, nPageHeight;
                    int nLeftMargin, nTopMargin, nRightMargin, nBottomMargin;
                    // The casts throw InvalidCastException if a stored value is not an int.
                    // A missing key or value falls back to the literals given here.
                    Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strKeyBase);
                    // With no stored values the sheet is 15840 x 12240 with 360 on each edge.
                    // GetSizeString uses 1440 units per inch, so this is 11 x 8.5 inches with
                    // quarter-inch margins, and IsPortrait is false because width exceeds height.
                    nPageWidth = (int)(key?.GetValue("Page Width") ?? 15840);
                    nPageHeight = (int)(key?.GetValue("Page Height") ?? 12240);
                    nLeftMargin = (int)(key?.GetValue("Left Margin") ?? 360);
                    nTopMargin = (int)(key?.GetValue("Top Margin") ?? 360);
                    nRightMargin = (int)(key?.GetValue("Right Margin") ?? 360);
                    nBottomMargin = (int)(key?.GetValue("Bottom Margin") ?? 360);
                    // The handle is released only when the key was opened. When the key is
                    // missing, key is null and the defaults above were used.
                    key?.Close();

                    // The paper is named "Custom" and sized from the registry values. The margin
                    // is stored on the layout, not on the paper.
                    _default.Paper = new Paper("Custom");
                    _default.Paper.Size = new Size(nPageWidth, nPageHeight);
                    _default.Margin = new Margin(nLeftMargin, nTopMargin, nRightMargin, nBottomMargin);

                    _default.Pages = new Page[1];
                    _default.Pages[0] = new Page();

                    _default.Pages[0].Front = new Front();
                    _default.Pages[0].Front.SpreadLayout = new SpreadLayout("Grid");
                    _default.Pages[0].Front.SpreadLayout.Grid = new Grid(1, 1);

                    Spread[] spreads = new Spread[1];
                    spreads[0] = new Spread(0);
                    spreads[0].Cell = new Cell(0, 0);

                    Location loc;
                    Size size;
                    // Trace for the defaults: a 1x1 grid gives a 15840 x 12240 spread, and cell
                    // (0,0) sits at Left 0, Top 0. The cell therefore covers the whole sheet.
                    CalculateLocationAndSize(_default.Paper.Size, _default.Margin, _default.Pages[0].Front.SpreadLayout.Grid, spreads[0].Cell, out loc, out size);
                    spreads[0].Cell.Location = loc;
                    spreads[0].Cell.Size = size;

                    // The spread array is attached only after its single cell has a location and
                    // size. A reader of Default never sees a cell whose placement is still null.
                    _default.Pages[0].Front.SpreadLayout.Spreads = spreads;
                }
                return _default;
            }
        }

        /// <summary>
        /// Margin, Thumbnail, Paper, PageLayout and each Page are copied by value. Color is shared
        /// with the source.
        /// </summary>
        public CalroriaLayout Clone()
        {
            CalroriaLayout layout = new CalroriaLayout();
            layout._Color = _Color;
            layout._Description = _Description;
            layout._DoubleSided = _DoubleSided;
            layout._Duplex = _Duplex;
            layout._FileName = _FileName;
            layout._FoldDisplay = _FoldDisplay;
            layout._ID = _ID;
            // Children that are null in the source stay null in the copy. Each present child gets
            // its own Clone, so later edits to the copy's margin, thumbnail, paper or page layout
            // leave the source unchanged.
            if (_Margin != null)
            {
                layout._Margin = _Margin.Clone();
            }
            layout._Name = _Name;
            layout._PartNumber = _PartNumber;
            layout._Type = _Type;
            layout._Vendor = _Vendor;

            if (_Thumbnail != null)
            {
                layout._Thumbnail = _Thumbnail.Clone();
            }

            if (_Paper != null)
            {
                layout._Paper = _Paper.Clone();
            }

            if (_PageLayout != null)
            {
                layout._PageLayout = _PageLayout.Clone();
            }

            if (_Pages != null)
            {
                // ConvertAll builds a new array of the same length from each Page.Clone. A null
                // entry in Pages makes the lambda throw NullReferenceException.
                layout._Pages = Array.ConvertAll(_Pages, page => page.Clone());
            }
            return layout;
        }

        #region Properties

        /// <remarks/>
        [XmlAttribute]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                _FileName = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string PartNumber
        {
            get
            {
                return _PartNumber;
            }
            set
            {
                _PartNumber = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string Vendor
        {
            get
            {
                return _Vendor;
            }
            set
            {
                _Vendor = value;
            }
        }
        /// <remarks/>
        [XmlAttribute]
        public CalroriaLayoutType Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }
        /// <remarks/>
        [XmlAttribute]
        public string FoldDisplay
        {
            get
            {
                return _FoldDisplay;
            }
            set
            {
                _FoldDisplay = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string DoubleSided
        {
            get
            {
                return _DoubleSided;
            }
            set
            {
                _DoubleSided = value;
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool IsDoubleSided
        {
            get
            {
                // The comparison ignores case, so "true", "TRUE" and "True" all count. A null
                // value, "false" or any other text such as "1" reads as false.
                if (string.Compare(_DoubleSided, "true", true) == 0)
                {
                    return true;
                }
                return false;
            }
            set
            {
                // The setter always writes lowercase "true" or "false", so a value written through
                // here round-trips through the getter.
                _DoubleSided = (value) ? "true" : "false";
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string Duplex
        {
            get
            {
                return _Duplex;
            }
            set
            {
                _Duplex = value;
            }
        }

        /// <remarks/>
        public Paper Paper
        {
            get
            {
                return _Paper;
            }
            set
            {
                _Paper = value;
            }
        }

        [XmlIgnore]
        public bool IsPortrait
        {
            get
            {
                // The comparison is strict, so a square sheet reports landscape. The getter needs
                // Paper and Paper.Size to be set, or it throws NullReferenceException.
                if (_Paper.Size.Height > _Paper.Size.Width)
                {
                    return true;
                }
                return false;
            }
        }

        /// <remarks/>
        public Margin Margin
        {
            get
            {
                return _Margin;
            }
            set
            {
                _Margin = value;
            }
        }

        /// <remarks/>
        public Color Color
        {
            get
            {
                return _Color;
            }
            set
            {
                _Color = value;
            }
        }

        /// <remarks/>
        public PageLayout PageLayout
        {
            get
            {
                return _PageLayout;
            }
            set
            {
                _PageLayout = value;
            }
        }

        /// <remarks/>
        public Page[] Pages
        {
            get
            {
                return _Pages;
            }
            set
            {
                _Pages = value;
            }
        }

        /// <remarks/>
        public Thumbnail Thumbnail
        {
            get
            {
                return _Thumbnail;
            }
            set
            {
                _Thumbnail = value;
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public Size UnitPaperSize
        {
            get
            {
                Size sz = this.Paper.Size;
                // For any type other than NoteCard, the result is the same Size object as
                // Paper.Size, not a copy. Writing Width or Height on it resizes the paper itself.
                if (Type == CalroriaLayoutType.NoteCard)
                {
                    // The text must match exactly, including case and spacing. With 15840 x 12240
                    // paper, "Tall 2PP" gives 15840 x 6120, "Wide 2PP" gives 7920 x 12240, and any
                    // other text, null included, gives a quarter sheet of 7920 x 6120. Division
                    // truncates, so an odd size loses its remainder.
                    if (FoldDisplay == "Tall 2PP")
                        sz = new Size(this.Paper.Size.Width, this.Paper.Size.Height / 2);
                    else if (FoldDisplay == "Wide 2PP")
                        sz = new Size(this.Paper.Size.Width / 2, this.Paper.Size.Height);
                    else
                        sz = new Size(this.Paper.Size.Width / 2, this.Paper.Size.Height / 2);
                }
                return sz;
            }
        }
        #endregion

        /// <summary>
        /// Grid Layout only: Calculate the Location and Size of each cell base on Paper.Size,Margin,Grid
        /// </summary>
        public  void SetLocationAndSizeForAllCells()
        {            
            // Pages must be non-null, and any side with a SpreadLayout must also have Spreads and
            // a Grid. Only spreads that own a Cell are placed. Label sides keep a lone Spread
            // outside any SpreadLayout, so they are never touched here.
            int nTotalPage = Pages.Length;
            for (int i = 0; i < nTotalPage; i++)
            {
                Page pg = Pages[i];
                Front front = pg.Front;
                if (front != null && front.SpreadLayout != null)
                {
                    int spdCnt = front.SpreadLayout.Spreads.Length;
                    for (int j = 0; j < spdCnt; j++)
                    {
                        Cell cell = front.SpreadLayout.Spreads[j].Cell;
                        if (cell != null)
                        {
                            Location loc;
                            Size sz;
                            // Cells are sized from UnitPaperSize, not Paper.Size, so NoteCard
                            // cells divide the half or quarter sheet. For any other type they
                            // divide the whole sheet. The property is re-evaluated on each call
                            // and gives a fresh Size for NoteCard.
                            CalculateLocationAndSize(this.UnitPaperSize, this.Margin, front.SpreadLayout.Grid, cell, out loc, out sz);
                            cell.Location = loc;
                            cell.Size = sz;
                        }
                    }
                }

                // The back side goes through the same steps, with its own Grid. A page without a
                // Back, or whose Back has no SpreadLayout, is skipped.
                Back back = pg.Back;
                if (back != null && back.SpreadLayout != null)
                {
                    int spdCnt = back.SpreadLayout.Spreads.Length;
                    for (int j = 0; j < spdCnt; j++)
                    {
                        Cell cell = back.SpreadLayout.Spreads[j].Cell;
                        if (cell != null)
                        {
                            Location loc;
                            Size sz;
                            CalculateLocationAndSize(this.UnitPaperSize, this.Margin, back.SpreadLayout.Grid, cell, out loc, out sz);
                            cell.Location = loc;
                            cell.Size = sz;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calculate the Location and Size of a Cell base on Paper.Size and Grid, with the margin applied to the spread
        /// </summary>
        /// <param name="paperSize"></param>
        /// <param name="margin"></param>
        /// <param name="grid"></param>
        /// <param name="cell"></param>
        /// <param name="location"></param>
        /// <param name="size"></param>
        public static void CalculateLocationAndSize(Size paperSize, Margin margin, Grid grid, Cell cell, out Location location, out Size size)
        {
            // Passes true, so this overload always computes a placement and never returns nulls.
            CalculateLocationAndSize(paperSize, margin, grid, cell, out location, out size, true);
        }

        /// <summary>
        /// Calculate the Location and Size of a Cell base on Paper.Size,Margin,Grid
        /// </summary>
        /// <param name="paperSize"></param>
        /// <param name="margin"></param>
        /// <param name="grid"></param>
        /// <param name="cell"></param>
        /// <param name="location"></param>
        /// <param name="size"></param>
        public static void CalculateLocationAndSize(Size paperSize, Margin margin, Grid grid, Cell cell, out Location location, out Size size, bool bMarginForSpread)
        {
            // When the flag is false, both outputs are null. A caller that assigns them to a Cell
            // then clears that cell's placement.
            if (bMarginForSpread)
            {
                location = new Location();
                size = new Size();

                int nSpreadSizeX, nSpreadSizeY;
                // Integer division truncates: 15840 split over 7 columns gives 2262 with 6 left
                // over. A Grid with zero columns or rows throws DivideByZeroException.
                nSpreadSizeX = paperSize.Width / grid.Column;
                nSpreadSizeY = paperSize.Height / grid.Row;

                size.Width = nSpreadSizeX;
                size.Height = nSpreadSizeY;
                // Cells are zero-based. With 12240 x 15840 paper and a 2-column, 3-row grid, each
                // spread is 6120 x 5280, and cell column 1, row 2 lands at Left 6120, Top 10560. A
                // cell index past the grid is not checked and yields a location beyond the sheet.
                location.Left = nSpreadSizeX * cell.Column;
                location.Top = nSpreadSizeY * cell.Row;
            }
            else
            {
                location = null;
                size = null;
            }
        }

        /// <summary>
        /// Remove a Page from the CalroriaLayout based on the index
        /// </summary>
        /// <param name="pageIndex"></param>
        public void RemovePage(int pageIndex)
        {
            // The new array is one shorter, so an empty Pages throws OverflowException from the
            // negative size. An index that matches no page skips nothing, and the last copy then
            // writes past the end and throws IndexOutOfRangeException. The removed page is
            // dropped, and the others keep their relative order.
            Page[] newPages = new Page[_Pages.Length - 1];
            for (int i = 0, j = 0; i < _Pages.Length; i++)
            {
                if (i != pageIndex)
                {
                    newPages[j] = _Pages[i];
                    // Only pages after the removed one move down a slot and have their indices
                    // renumbered. Pages before it keep their indices unchanged.
                    if (i > pageIndex)
                    {
                        //update the lower index, except the upper part of the facing pages
                        Page pg = newPages[j];
                        switch (Type)
                        {
                            case CalroriaLayoutType.Label:
                                //update the lower index, Label page
                                pg.Front.Spread.Index -= 2;
                                if (IsDoubleSided) pg.Back.Spread.Index -= 2;
                                break;
                            case CalroriaLayoutType.MultiPage:
                                //update the lower index, MultiPage
                                foreach (Spread spread in pg.Front.SpreadLayout.Spreads)
                                {
                                    // MultiPage uses the same 2n and 2n+1 numbering, applied to
                                    // every spread in the front and back SpreadLayouts. A page
                                    // whose Back is missing while the layout is double-sided
                                    // throws here.
                                    spread.Index -= 2;
                                }
                                if (IsDoubleSided)
                                {
                                    foreach (Spread spread in pg.Back.SpreadLayout.Spreads)
                                    {
                                        spread.Index -= 2;
                                    }
                                }
                                break;
                            // Example: four facing pages with indices 0, 0, 1, 1. Removing page 0
                            // puts the others in slots 0, 1 and 2, and they get 0, 0 and 1. Only
                            // front spreads are renumbered.
                            case CalroriaLayoutType.FacingPages:
                                foreach (Spread spread in pg.Front.SpreadLayout.Spreads)
                                {
                                    // AddPage gives both pages of a facing pair the index
                                    // Length/2, so each page takes the pair index of its new slot.
                                    spread.Index = j / 2;
                                }
                                break;
                            // All other layout types keep their spread indices as they were.
                            default:
                                break;
                        }
                    }
                    j++;
                }
            }
            // The field now points to the new array. Anyone still holding the array previously
            // returned by Pages keeps the old contents.
            _Pages = newPages;
        }

        /// <summary>
        /// Add new pages into the CalroriaLayout: two for facing pages, one for multi-page and label layouts
        /// </summary>
        public void AddPage()
        {
            // The queue starts with the existing pages in order, so new pages are always appended
            // at the end. A null Pages throws ArgumentNullException. For types outside the switch,
            // no page is added, but Pages is replaced by a new array holding the same pages.
            Queue<Page> q = new Queue<Page>(_Pages);
            switch (Type)
            {
                case CalroriaLayoutType.FacingPages:
                    {
                        // Both new pages share the next pair index. With four pages already
                        // present, both get index 2.
                        int facingIndex = _Pages.Length / 2;
                        Page[] pgs = new Page[2];
                        for (int i = 0; i < 2; i++)
                        {
                            pgs[i] = new Page();
                            Front front = new Front();
                            SpreadLayout spdLayout = new SpreadLayout("Grid");
                            spdLayout.Grid = new Grid(1, 1);
                            Spread[] spreads = new Spread[1];
                            spreads[0] = new Spread(facingIndex);
                            spreads[0].Cell = new Cell(0, 0);

                            Location loc;
                            Size sz;
                            // A 1x1 grid on W x H paper gives a cell at (0,0) of size W x H before
                            // the adjustments below. The full Paper.Size is used, not
                            // UnitPaperSize.
                            CalculateLocationAndSize(Paper.Size, Margin, spdLayout.Grid, spreads[0].Cell, out loc, out sz);
                            if (1 == i)
                            {
                                // The second page of the pair starts one paper width to the left.
                                // With W = 15840, its Left becomes -15840.
                                loc.Left -= Paper.Size.Width;
                            }
                            // Doubling makes both cells 31680 wide. The first page's cell starts
                            // at 0 and the second at -15840, so the two pages cover the left and
                            // right halves of one double-width area.
                            sz.Width *= 2;

                            spreads[0].Cell.Location = loc;
                            spreads[0].Cell.Size = sz;

                            spdLayout.Spreads = spreads;
                            front.SpreadLayout = spdLayout;
                            pgs[i].Front = front;

                            q.Enqueue(pgs[i]);
                        }
                        break;
                    }
                case CalroriaLayoutType.MultiPage:
                    {
                        //Add new pages to the last page
                        int index = _Pages.Length * 2;
                        Page pg = new Page();
                        Front front = new Front();
                        SpreadLayout spdLayout = new SpreadLayout("Grid");
                        spdLayout.Grid = new Grid(1, 1);
                        Spread[] spreads = new Spread[1];
                        spreads[0] = new Spread(index);
                        spreads[0].Cell = new Cell(0, 0);

                        Location loc;
                        Size sz;
                        CalculateLocationAndSize(Paper.Size, Margin, spdLayout.Grid, spreads[0].Cell, out loc, out sz);
                        spreads[0].Cell.Location = loc;
                        spreads[0].Cell.Size = sz;

                        spdLayout.Spreads = spreads;
                        front.SpreadLayout = spdLayout;
                        pg.Front = front;

                        ++index;

                        // A back side is created only for double-sided layouts. A single-sided
                        // MultiPage page has a null Back, and index 7 in the example is left
                        // unused.
                        if (IsDoubleSided)
                        {
                            Back back = new Back();
                            spdLayout = new SpreadLayout("Grid");
                            spdLayout.Grid = new Grid(1, 1);
                            spreads = new Spread[1];
                            spreads[0] = new Spread(index);
                            spreads[0].Cell = new Cell(0, 0);

                            CalculateLocationAndSize(Paper.Size, Margin, spdLayout.Grid, spreads[0].Cell, out loc, out sz);
                            spreads[0].Cell.Location = loc;
                            spreads[0].Cell.Size = sz;

                            spdLayout.Spreads = spreads;
                            back.SpreadLayout = spdLayout;
                            pg.Back = back;
                        }

                        q.Enqueue(pg);
                        break;
                    }
                case CalroriaLayoutType.Label:
                    {
                        //Add new pages to the last page
                        int index = _Pages.Length * 2;
                        Page pg = new Page();
                        Front front = new Front();
                        front.Spread = new Spread(index);
                        pg.Front = front;

                        if (IsDoubleSided)
                        {
                            Back back = new Back();
                            back.Spread = new Spread(index + 1);
                            pg.Back = back;
                        }

                        q.Enqueue(pg);
                        break;
                    }
            }
            // ToArray returns the pages in queue order, so the existing pages come first and the
            // new ones follow in the order they were enqueued.
            _Pages = q.ToArray();
        }


        /// <summary>
        /// Get the paper size as a string, in centimeters or inches depending on the region
        /// </summary>
        /// <returns></returns>
        public string GetSizeString()
        {
            string size = "";

            Size xmlSize;
            // A PageLayout size, when present, takes precedence over the paper size. With no
            // PageLayout, a null Paper throws NullReferenceException before the assertion runs.
            if (this.PageLayout != null) // Page Layout type
                xmlSize = this.PageLayout.Size;
            else
                xmlSize = this.Paper.Size;

            ErrorAssert.NotNull(xmlSize, "size should not be null.");
            // The choice follows the current region of the running process, not the layout data.
            if (System.Globalization.RegionInfo.CurrentRegion.IsMetric)
            {                
                // Sizes are in 1440 units per inch, and an inch is 2.54 cm. So 15840 x 12240
                // becomes 11 x 8.5 inches, or about 27.94 x 21.59 cm.
                float fCentimeterWidth = (xmlSize.Width / 1440.0f) * 2.54f;
                float fCentimeterHeight = (xmlSize.Height / 1440.0f) * 2.54f;

                // float.ToString uses the current culture, so the decimal separator varies. Float
                // rounding can also add trailing digits to the centimeter figures.
                size = fCentimeterWidth.ToString() + " x " + fCentimeterHeight.ToString();
            }
            else
            {
                float fInchWidth = (xmlSize.Width / 1440.0f);
                float fInchHeight = (xmlSize.Height / 1440.0f);
                size = fInchWidth.ToString() + " x " + fInchHeight.ToString();
            }

            return size;
        }
    }

    /// <remarks/>
    public class Page
    {
        /// <summary>
        /// Either side may be null. AddPage gives a page a Back only when the layout is
        /// double-sided.
        /// </summary>
        private Front _Front;
        private Back _Back;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to build objects while reading,
        /// which is why each class here has one.
        /// </summary>
        public Page()
        {
        }

        public Page Clone()
        {
            Page page = new Page();
            if (_Front != null)
            {
                // The cast holds because LogicalPage.Clone creates an object of the runtime type,
                // so cloning a Front yields a Front.
                page.Front = (Front)_Front.Clone();
            }
            if (_Back != null)
            {
                page.Back = (Back)_Back.Clone();
            }
            return page;
        }

        /// <remarks/>
        public Front Front
        {
            get
            {
                return _Front;
            }
            set
            {
                _Front = value;
            }
        }

        /// <remarks/>
        public Back Back
        {
            get
            {
                return _Back;
            }
            set
            {
                _Back = value;
            }
        }
    }

    /// <remarks/>
    public class Paper
    {
        private string _Name;
        private Size _Size;

        public Paper()
        {
        }

        public Paper Clone()
        {
            // The copy gets the same name and its own Size. Resizing the copy leaves the source
            // paper alone.
            Paper paper = new Paper(_Name);
            if (_Size != null)
            {
                paper.Size = _Size.Clone();
            }
            return paper;
        }

        public Paper(string name)
        {
            _Name = name;
        }

        /// <remarks/>
        [XmlAttribute]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <remarks/>
        public Size Size
        {
            get
            {
                return _Size;
            }
            set
            {
                _Size = value;
            }
        }
    }

    /// <remarks/>
    public class Location
    {
        /// <summary>
        /// Uses the same units as Size. Values can be negative, as for the second page of a facing
        /// pair, whose Left is minus one paper width.
        /// </summary>
        private int _Left;
        private int _Top;

        public Location()
        {
        }

        public Location Clone()
        {
            return new Location(_Left, _Top);
        }
        public Location(int left, int top)
        {
            _Left = left;
            _Top = top;
        }

        /// <remarks/>
        [XmlAttribute]
        public int Left
        {
            get
            {
                return _Left;
            }
            set
            {
                _Left = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int Top
        {
            get
            {
                return _Top;
            }
            set
            {
                _Top = value;
            }
        }
    }

    /// <remarks/>
    public class Size
    {
        /// <summary>
        /// Size is a reference type, so an assignment shares the object. UnitPaperSize and
        /// Default's cells rely on callers creating a new Size rather than editing a shared one.
        /// </summary>
        private int _Width;
        private int _Height;

        public Size() { }
        public Size(int width, int height)
        {
            _Width = width;
            _Height = height;
        }

        public Size Clone()
        {
            return new Size(_Width, _Height);
        }

        /// <remarks/>
        [XmlAttribute]
        public int Width
        {
            get
            {
                return _Width;
            }
            set
            {
                _Width = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int Height
        {
            get
            {
                return _Height;
            }
            set
            {
                _Height = value;
            }
        }
    }

    /// <remarks/>
    public class Margin
    {
        /// <summary>
        /// Four edge widths in the same units as the paper size. Default fills all four with 360
        /// unless the registry says otherwise.
        /// </summary>
        private int _Left;
        private int _Top;
        private int _Right;
        private int _Bottom;

        public Margin()
        {
        }

        public Margin(int left, int top, int right, int bottom)
        {
            _Left = left;
            _Top = top;
            _Right = right;
            _Bottom = bottom;
        }

        public Margin Clone()
        {
            return new Margin(_Left, _Top, _Right, _Bottom);
        }

        /// <remarks/>
        [XmlAttribute]
        public int Left
        {
            get
            {
                return _Left;
            }
            set
            {
                _Left = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int Top
        {
            get
            {
                return _Top;
            }
            set
            {
                _Top = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int Right
        {
            get
            {
                return _Right;
            }
            set
            {
                _Right = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int Bottom
        {
            get
            {
                return _Bottom;
            }
            set
            {
                _Bottom = value;
            }
        }
    }

    /// <remarks/>
    public class Color
    {
        /// <summary>
        /// Components are plain ints with no range check on assignment or when read from XML.
        /// </summary>
        private int _Red;
        private int _Green;
        private int _Blue;
        public Color()
        {
        }
        public Color(int red, int green, int blue)
        {
            _Red = red;
            _Green = green;
            _Blue = blue;
        }

        public Color Clone()
        {
            return new Color(_Red, _Green, _Blue);
        }
        /// <remarks/>
        [XmlAttribute]
        public int Red
        {
            get
            {
                return _Red;
            }
            set
            {
                _Red = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int Green
        {
            get
            {
                return _Green;
            }
            set
            {
                _Green = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int Blue
        {
            get
            {
                return _Blue;
            }
            set
            {
                _Blue = value;
            }
        }

        /// <summary>
        /// Get long word representing color value. In Ulead Page Editor, This value is used by PE_SetBackgroundColor, PE_SetDefaultModeColor, etc
        /// </summary>
        public int GetARGB
        {
            get {

                // The alpha byte is fixed at 255, so the top bit is set and the int is negative.
                // Red 255, Green 128, Blue 0 gives 0xFFFF8000. The parts are added, not masked, so
                // a component above 255 carries into the next byte up.
                return (255 << 24) + (Red << 16) + (Green << 8) + Blue;
            }
        }
    }

    /// <remarks/>
    public class Spacing
    {
        /// <summary>
        /// Horizontal and vertical gaps belonging to a PageLayout. Within this code they are only
        /// serialized and copied.
        /// </summary>
        private int _Horz;
        private int _Vert;

        public Spacing()
        {
        }

        public Spacing(int horz, int vert)
        {
            _Horz = horz;
            _Vert = vert;
        }

        public Spacing Clone()
        {
            return new Spacing(_Horz, _Vert);
        }

        /// <remarks/>
        [XmlAttribute]
        public int Horz
        {
            get
            {
                return _Horz;
            }
            set
            {
                _Horz = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int Vert
        {
            get
            {
                return _Vert;
            }
            set
            {
                _Vert = value;
            }
        }
    }

    /// <remarks/>
    public class Grid
    {
        /// <summary>
        /// Counts of columns and rows, used as divisors when cells are placed. Either one being
        /// zero makes CalculateLocationAndSize throw.
        /// </summary>
        private int _Column;
        private int _Row;

        public Grid()
        {
        }

        public Grid(int column, int row)
        {
            Column = column;
            Row = row;
        }

        public Grid Clone()
        {
            return new Grid(_Column, _Row);
        }

        /// <remarks/>
        [XmlAttribute]
        public int Column
        {
            get
            {
                return _Column;
            }
            set
            {
                _Column = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int Row
        {
            get
            {
                return _Row;
            }
            set
            {
                _Row = value;
            }
        }
    }

    /// <remarks/>
    public class Cell
    {
        /// <summary>
        /// Zero-based column and row of the cell within its SpreadLayout's Grid. Location and Size
        /// are derived, not stored.
        /// </summary>
        private int _Column;
        private int _Row;
        private Location _Location;
        private Size _Size;

        public Cell()
        {
        }

        public Cell(int column, int row)
        {
            _Column = column;
            _Row = row;
        }

        public Cell Clone()
        {
            // The copy takes the computed placement too, so a cloned layout needs no recomputation
            // unless its paper or grid changes.
            Cell cell = new Cell(_Column, _Row);
            if (_Location != null)
            {
                cell.Location = _Location.Clone();
            }
            if (_Size != null)
            {
                cell.Size = _Size.Clone();
            }
            return cell;
        }

        /// <remarks/>
        [XmlAttribute]
        public int Column
        {
            get
            {
                return _Column;
            }
            set
            {
                _Column = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int Row
        {
            get
            {
                return _Row;
            }
            set
            {
                _Row = value;
            }
        }

        // Ignored attribute is to not write this to XML, but used by calling code.
        /// <remarks/>
        [XmlIgnore]
        public Location Location
        {
            get
            {
                return _Location;
            }
            set
            {
                _Location = value;
            }
        }

        // Ignored attribute is to not write this to XML, but used by calling code.
        /// <remarks/>
        [XmlIgnore]
        public Size Size
        {
            get
            {
                return _Size;
            }
            set
            {
                _Size = value;
            }
        }
    }

    /// <remarks/>
    public class PageLayout
    {
        /// <summary>
        /// Counts across and down, plus spacing and an overall size. When this object is present,
        /// GetSizeString reports its Size instead of the paper's.
        /// </summary>
        private int _NumAcross;
        private int _NumDown;
        private Spacing _Spacing;
        private Size _Size;

        public PageLayout()
        {
        }

        public PageLayout(int numAcross, int numDown)
        {
            NumAcross = numAcross;
            NumDown = numDown;
        }

        public PageLayout Clone()
        {
            PageLayout pageLayout = new PageLayout(_NumAcross, _NumDown);
            if (_Spacing != null)
            {
                pageLayout.Spacing = _Spacing.Clone();
            }
            if (_Size != null)
            {
                pageLayout.Size = _Size.Clone();
            }
            return pageLayout;
        }

        /// <remarks/>
        [XmlAttribute]
        public int NumAcross
        {
            get
            {
                return _NumAcross;
            }
            set
            {
                _NumAcross = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int NumDown
        {
            get
            {
                return _NumDown;
            }
            set
            {
                _NumDown = value;
            }
        }

        /// <remarks/>
        public Spacing Spacing
        {
            get
            {
                return _Spacing;
            }
            set
            {
                _Spacing = value;
            }
        }

        /// <remarks/>
        public Size Size
        {
            get
            {
                return _Size;
            }
            set
            {
                _Size = value;
            }
        }
    }

    /// <remarks/>
    public class SpreadLayout
    {
        /// <summary>
        /// Type is free text. All builders here set it to "Grid", and IsGridLayout tests for that
        /// value.
        /// </summary>
        private string _Type;
        private Grid _Grid;
        private Spread[] _Spreads;

        public SpreadLayout()
        {
        }

        public SpreadLayout(string type)
        {
            _Type = type;
        }

        public SpreadLayout Clone()
        {
            SpreadLayout spreadLayout = new SpreadLayout(_Type);
            if (_Grid != null)
            {
                spreadLayout.Grid = _Grid.Clone();
            }
            if (_Spreads != null)
            {
                // Each spread is cloned into a new array. A null element throws
                // NullReferenceException from the lambda.
                spreadLayout.Spreads = Array.ConvertAll(_Spreads, spread => spread.Clone());
            }
            return spreadLayout;
        }

        /// <remarks/>
        [XmlAttribute]
        public string Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }

        [XmlIgnore]
        public bool IsGridLayout
        {
            get
            {
                // The test ignores case, so "grid" also matches. A null Type yields false.
                return (0 == string.Compare(_Type, "Grid", true));
            }
        }

        /// <remarks/>
        public Grid Grid
        {
            get
            {
                return _Grid;
            }
            set
            {
                _Grid = value;
            }
        }


        /// <remarks/>
        public Spread[] Spreads
        {
            get
            {
                return _Spreads;
            }
            set
            {
                _Spreads = value;
            }
        }
    }
    /// <remarks/>
    public class Spread
    {
        /// <summary>
        /// Index follows the numbering AddPage assigns: 2n and 2n+1 for label and multi-page
        /// layouts, and the shared pair number for facing pages.
        /// </summary>
        private int _Index;
        private string _Name;
        private int _Rotation;
        private string _Image;
        private Cell _Cell;

        // May not be in XML
        private Location _Location;
        /// <summary>
        /// GetLocation and GetSize read Location and Size only when the spread has no Cell.
        /// </summary>
        private Size _Size;

        public Spread()
        {
        }

        public Spread(int index)
        {
            _Index = index;
        }

        public Spread Clone()
        {
            Spread spread = new Spread(_Index);
            spread.Name = _Name;
            spread.Rotation = _Rotation;
            spread.Image = _Image;
            if (_Cell != null)
            {
                spread.Cell = _Cell.Clone();
            }
            if (_Location != null)
            {
                spread.Location = _Location.Clone();
            }
            if (_Size != null)
            {
                spread.Size = _Size.Clone();
            }
            return spread;
        }

        /// <remarks/>
        [XmlAttribute]
        public int Index
        {
            get
            {
                return _Index;
            }
            set
            {
                _Index = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int Rotation
        {
            get
            {
                return _Rotation;
            }
            set
            {
                _Rotation = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string Image
        {
            get
            {
                return _Image;
            }
            set
            {
                _Image = value;
            }
        }

        /// <remarks/>
        public Cell Cell
        {
            get
            {
                return _Cell;
            }
            set
            {
                _Cell = value;
            }
        }

        /// <remarks/>
        public Location Location
        {
            get
            {
                return _Location;
            }
            set
            {
                _Location = value;
            }
        }

        /// <remarks/>
        public Size Size
        {
            get
            {
                return _Size;
            }
            set
            {
                _Size = value;
            }
        }

        /// <summary>
        /// Get the spread calculated location
        /// </summary>
        /// <returns></returns>
        public Location GetLocation()
        {
            // A Cell takes precedence even when its Location is still null, as after loading. The
            // spread's own Location is then not used as a fallback.
            if (_Cell != null)
                return _Cell.Location;
            else
                return _Location;
        }

        /// <summary>
        /// Get the spread calculated size
        /// </summary>
        /// <returns></returns>
        public Size GetSize()
        {
            // Same rule as GetLocation: the Cell's size wins whenever a Cell exists, even when
            // that size is still null.
            if (_Cell != null)
                return _Cell.Size;
            else
                return _Size;
        }
    }

    /// <summary>
    /// Shared base of Front and Back. A side uses either a single Spread, as labels do, or a
    /// SpreadLayout, as the grid-based builders do.
    /// </summary>
    public class LogicalPage
    {
        private string _Image;
        private Color _Color;

        private Spread _Spread;

        private SpreadLayout _SpreadLayout;
        private FoldMark[] _FoldMarks;

        public LogicalPage()
        {
        }

        public virtual LogicalPage Clone()
        {
            // Creating the instance from GetType gives the copy the same runtime class as the
            // source. Any subclass therefore needs a public parameterless constructor.
            LogicalPage page = (LogicalPage)Activator.CreateInstance(GetType());
            page.Image = _Image;
            // Color is assigned by reference, so the copy and the source share one Color object.
            page.Color = _Color;
            if (_Spread != null)
            {
                page.Spread = _Spread.Clone();
            }
            if (_SpreadLayout != null)
            {
                page.SpreadLayout = _SpreadLayout.Clone();
            }
            if (_FoldMarks != null)
            {
                // Array.Clone makes a new array, but its elements are the same FoldMark objects as
                // in the source.
                page.FoldMarks = (FoldMark[])_FoldMarks.Clone();
            }
            return page;
        }

        /// <remarks/>
        [XmlAttribute]
        public string Image
        {
            get
            {
                return _Image;
            }
            set
            {
                _Image = value;
            }
        }

        /// <remarks/>
        public Color Color
        {
            get
            {
                return _Color;
            }
            set
            {
                _Color = value;
            }
        }

        /// <remarks/>
        public Spread Spread
        {
            get
            {
                return _Spread;
            }
            set
            {
                _Spread = value;
            }
        }

        /// <remarks/>
        public SpreadLayout SpreadLayout
        {
            get
            {
                return _SpreadLayout;
            }
            set
            {
                _SpreadLayout = value;
            }
        }

        /// <remarks/>
        public FoldMark[] FoldMarks
        {
            get
            {
                return _FoldMarks;
            }
            set
            {
                _FoldMarks = value;
            }
        }
    }

    /// <remarks/>
    public class Front : LogicalPage
    {
        public Front()
        {
        }
        /// <summary>
        /// Returns the base result, whose runtime type is already Front, so Page.Clone can cast it
        /// back.
        /// </summary>
        public override LogicalPage Clone()
        {
            return base.Clone();
        }
    }

    /// <remarks/>
    public class Back : LogicalPage
    {
        public Back()
        {
        }
        public override LogicalPage Clone()
        {
            return base.Clone();
        }
    }

    /// <remarks/>
    public class FoldMark
    {
        /// <summary>
        /// Two endpoints, (X1, Y1) and (X2, Y2), written as attributes. Nothing here computes them.
        /// </summary>
        private int _X1;
        private int _Y1;
        private int _X2;
        private int _Y2;

        public FoldMark() { }

        public FoldMark(int x1, int y1, int x2, int y2)
        {
            _X1 = x1;
            _Y1 = y1;
            _X2 = x2;
            _Y2 = y2;
        }

        public FoldMark Clone()
        {
            return new FoldMark(_X1, _Y1, _X2, _Y2);
        }
        /// <remarks/>
        [XmlAttribute]
        public int X1
        {
            get
            {
                return _X1;
            }
            set
            {
                _X1 = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int Y1
        {
            get
            {
                return _Y1;
            }
            set
            {
                _Y1 = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int X2
        {
            get
            {
                return _X2;
            }
            set
            {
                _X2 = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public int Y2
        {
            get
            {
                return _Y2;
            }
            set
            {
                _Y2 = value;
            }
        }
    }

    /// <remarks/>
    public class Thumbnail
    {
        private bool _UseCustom;
        private string _Data;

        public Thumbnail()
        {
        }

        public Thumbnail Clone()
        {
            // Both values are copied as they are. The string is immutable, so sharing it between
            // copies has no effect on either.
            Thumbnail thumbnail = new Thumbnail();
            thumbnail.UseCustom = _UseCustom;
            thumbnail.Data = _Data;
            return thumbnail;
        }

        /// <remarks/>
        [XmlAttribute]
        public bool UseCustom
        {
            get
            {
                return _UseCustom;
            }
            set
            {
                _UseCustom = value;
            }
        }

        /// <remarks/>
        public string Data
        {
            get
            {
                return _Data;
            }
            set
            {
                _Data = value;
            }
        }
    }

    /// <remarks/>
    public class Category
    {
        /// <summary>
        /// Categories nest through Categories, and each level can also hold layouts directly. There
        /// is no Clone, so copies must be built by hand.
        /// </summary>
        private string _Name;
        private Category[] _Categories;
        private CalroriaLayout[] _CalroriaLayouts;

        public Category()
        {
        }
        public Category(string name)
        {
            _Name = name;
        }

        /// <remarks/>
        [XmlAttribute]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <remarks/>
        public Category[] Categories
        {
            get
            {
                return _Categories;
            }
            set
            {
                _Categories = value;
            }
        }

        /// <remarks/>
        public CalroriaLayout[] CalroriaLayouts
        {
            get
            {
                return _CalroriaLayouts;
            }
            set
            {
                _CalroriaLayouts = value;
            }
        }
    }

    /// <remarks/>
    public class LayoutFile
    {
        /// <summary>
        /// Root of a stored file, holding top-level categories and layouts that sit outside any
        /// category.
        /// </summary>
        private Category[] _Categories;
        private CalroriaLayout[] _CalroriaLayouts;

        public LayoutFile()
        {
        }

        /// <remarks/>
        public Category[] Categories
        {
            get
            {
                return _Categories;
            }
            set
            {
                _Categories = value;
            }
        }

        /// <remarks/>
        public CalroriaLayout[] CalroriaLayouts
        {
            get
            {
                return _CalroriaLayouts;
            }
            set
            {
                _CalroriaLayouts = value;
            }
        }
    }
}
