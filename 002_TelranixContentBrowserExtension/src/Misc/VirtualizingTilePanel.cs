/*
 * Lays out fixed-size tiles in a wrapping grid and creates containers only for items near the
 * visible area. In Horizontal orientation tiles fill rows that stack downward; in Vertical
 * orientation they fill columns that stack rightward. MeasureOverride first sizes the grid and
 * spacing, then records extent and viewport for IScrollInfo. It then derives a padded live item
 * range, generates containers for that range through the ItemContainerGenerator, and removes
 * children outside it, keeping the WatchingItem's container. ArrangeOverride maps each child back
 * to its item index and places it in its grid cell, shifted by the scroll offsets. The Cached*
 * properties are written during measure and read by arrange, MakeVisible and cleanup, so a measure
 * pass must come first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Collections.Specialized;

namespace Telranix.ContentBrowser.Extension.Misc
{
    public class VirtualizingTilePanel : VirtualizingPanel, IScrollInfo
    {
        /// <summary>
        /// Using a DependencyProperty as the backing store for ItemWidth.  This enables animation, styling, binding, etc...
        /// </summary>   
        public static readonly DependencyProperty ItemWidthProperty =
            DependencyProperty.Register("ItemWidth", typeof(double), typeof(VirtualizingTilePanel),
                new FrameworkPropertyMetadata(100.0, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Using a DependencyProperty as the backing store for ItemHeight.  This enables animation, styling, binding, etc...
        /// </summary>   
        public static readonly DependencyProperty ItemHeightProperty =
            DependencyProperty.Register("ItemHeight", typeof(double), typeof(VirtualizingTilePanel),
                new FrameworkPropertyMetadata(100.0, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Using a DependencyProperty as the backing store for Orientation.  This enables animation, styling, binding, etc...
        /// </summary>        
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register("Orientation", typeof(Orientation), typeof(VirtualizingTilePanel),
                new FrameworkPropertyMetadata(Orientation.Horizontal, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Using a DependencyProperty as the backing store for WatchingItem.  This enables animation, styling, binding, etc...
        /// </summary>
        public static readonly DependencyProperty WatchingItemProperty =
            DependencyProperty.Register("WatchingItem", typeof(object), typeof(VirtualizingTilePanel),
                new FrameworkPropertyMetadata(default(object), FrameworkPropertyMetadataOptions.AffectsMeasure,
                    new PropertyChangedCallback(WatchingItemPropertyChanged)));

        /// <summary>
        /// Using a DependencyProperty as the backing store for LiveOnItemCount.  This enables animation, styling, binding, etc...
        /// </summary>
        public static readonly DependencyProperty LiveOnItemCountProperty =
            DependencyProperty.Register("LiveOnItemCount", typeof(int), typeof(VirtualizingTilePanel),
                new FrameworkPropertyMetadata(10, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Scroll state reported through IScrollInfo. Extent and viewport are written in
        /// MeasureOverride and on a Reset change. The offsets are changed only through
        /// SetHorizontalOffset and SetVerticalOffset, which clamp them.
        /// </summary>
        private double extentHeight = 0;
        private double extentWidth = 0;
        private double viewportHeight = 0;
        private double viewportWidth = 0;
        private double horizontalOffset = 0;
        private double verticalOffset = 0;

        /// <summary>
        /// Finds the new WatchingItem in the owner's items by reference equality. If the item has
        /// no realized container, it generates one and inserts it in child order, so the container
        /// exists even outside the live range. InternalCleanUpItems then skips it. Nothing happens
        /// when the item is not found or is already realized.
        /// </summary>
        private static void WatchingItemPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            bool itemFound = false;

            VirtualizingTilePanel panel = d as VirtualizingTilePanel;

            ItemsControl control = ItemsControl.GetItemsOwner(panel);
            // When no item matches, the loop ends with offset equal to Items.Count, so itemFound
            // rather than offset decides whether a match exists.
            int offset = -1;
            for (offset = 0; offset < control.Items.Count; offset++) {
                if (control.Items[offset] == e.NewValue) {
                    itemFound = true;
                    break;
                }
            }

            if (itemFound) {
                // Now lets find the item:
                IItemContainerGenerator generator = panel.ItemContainerGenerator;
                GeneratorPosition position = generator.GeneratorPositionFromIndex(offset);

                // An Offset of 0 means the item already has a realized container at child Index,
                // so there is nothing to generate.
                if (0 != position.Offset) {
                    UIElementCollection children = panel.InternalChildren;
                    // Child slot is just after the preceding realized container, whatever the
                    // gap, e.g. Index 3, Offset 2 inserts at child 4.
                    int itemContainerIndex = position.Index + 1;
                    UIElement item;

                    // NOTE: Using C# syntax that automatically call Dispose() instead of try{}finally{}:
                    using (generator.StartAt(position, GeneratorDirection.Forward)) {
                        item = generator.GenerateNext() as UIElement;
                        // When the slot lies past the last child, for example when there are no
                        // children yet, the container is appended instead of inserted.
                        if (itemContainerIndex >= children.Count) {
                            panel.AddInternalChild(item);
                        }
                        else {
                            panel.InsertInternalChild(itemContainerIndex, item);
                        }
                        // Preparing the container after it is placed among the children gives it
                        // its item's template and data before the measure pass that AffectsMeasure
                        // triggers.
                        generator.PrepareItemContainer(item);
                    }
                }
            }
        }

        #region Implementing IScrollInfo

        #region Public Properties

        public bool CanHorizontallyScroll { get; set; }
        public bool CanVerticallyScroll { get; set; }

        public double ExtentHeight {
            get { return extentHeight; }
        }

        public double ExtentWidth {
            get { return extentWidth; }
        }

        public double ViewportHeight {
            get { return viewportHeight; }
        }

        public double ViewportWidth {
            get { return viewportWidth; }
        }

        public double HorizontalOffset {
            get { return horizontalOffset; }
        }

        public double VerticalOffset {
            get { return verticalOffset; }
        }

        /// <summary>
        /// Set by the hosting ScrollViewer. MeasureOverride calls InvalidateScrollInfo on it, when
        /// it is non-null, so the scrollbars pick up the new extent and viewport.
        /// </summary>
        public ScrollViewer ScrollOwner { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Clamps to the range [0, extent - viewport]. For example, extent 1000 and viewport 300
        /// turn a request of 900 into 700, and a negative request into 0. When the extent is
        /// smaller than the viewport, the maximum is 0. Measure is invalidated because the live
        /// range depends on the offset, so containers are regenerated, not only rearranged.
        /// </summary>
        public void SetHorizontalOffset(double offset) {
            double maxHorizontalOffset = Math.Max(0, extentWidth - viewportWidth);
            offset = Math.Max(0, Math.Min(offset, maxHorizontalOffset));
            horizontalOffset = offset;

            this.InvalidateMeasure();
        }

        /// <summary>
        /// Same clamping as SetHorizontalOffset, applied to the vertical extent and viewport.
        /// </summary>
        public void SetVerticalOffset(double offset) {
            double maxVerticalOffset = Math.Max(0, extentHeight - viewportHeight);
            offset = Math.Max(0, Math.Min(offset, maxVerticalOffset));
            verticalOffset = offset;

            this.InvalidateMeasure();
        }

        /// <summary>
        /// Finds the visual among the realized children by reference and converts its child
        /// position to an item index. It then delegates to MakeVisible(int), which brings the whole
        /// tile into view. It returns Rect.Empty when the visual is not a direct child.
        /// </summary>
        public Rect MakeVisible(Visual visual, Rect rectangle) {
            Rect itemRect = Rect.Empty;

            UIElementCollection children = this.InternalChildren;
            for (int i = 0; i < children.Count; i++) {
                if (visual == children[i]) {
                    IItemContainerGenerator generator = ItemContainerGenerator;
                    GeneratorPosition gp = new GeneratorPosition(i, 0);
                    int index = generator.IndexFromGeneratorPosition(gp);

                    itemRect = MakeVisible(index);
                    break;
                }
            }

            return itemRect;
        }

        /// <summary>
        /// Scrolls only along the stacking axis: vertically in Horizontal orientation, horizontally
        /// in Vertical orientation. The returned rectangle is the tile's cell in unscrolled panel
        /// coordinates.
        /// </summary>
        public Rect MakeVisible(int index) {
            ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);

            int count = itemsControl.Items.Count;

            // An out-of-range index returns Rect.Empty and leaves the offsets unchanged.
            if (index < 0 || index >= count) {
                return Rect.Empty;
            }

            Rect itemRect = Rect.Empty;

            // In Horizontal orientation the local col holds index / tiles-per-row, which is the
            // grid row, so passing (col, row) gives the same cell ArrangeOverride uses. With 4
            // tiles per row, index 9 gives row 1 and col 2, and InternalCalcItemRect(2, 1) places
            // the tile in grid row 2, column 1.
            int row = index % CachedTileCountPerRowColumn;
            int col = index / CachedTileCountPerRowColumn;
            Rect viewPortRect = new Rect(horizontalOffset, verticalOffset, viewportWidth, viewportHeight);

            if (Orientation.Horizontal == Orientation) {
                itemRect = InternalCalcItemRect(col, row);

                if (!viewPortRect.Contains(itemRect)) {
                    double y = itemRect.Top + itemRect.Height / 2;
                    // The tile aligns to whichever viewport edge its center is nearer. With the
                    // viewport top at 0 and height 300, a tile with Top 400 and height 100 has its
                    // center at 450. That center is farther from the top (450) than from the
                    // bottom (150), so the offset becomes 500 - 300 = 200 and the tile's bottom
                    // meets the viewport bottom.
                    if (Math.Abs(y - viewPortRect.Top) > Math.Abs(y - viewPortRect.Bottom)) {
                        SetVerticalOffset(itemRect.Bottom - viewportHeight);
                    }
                    else {
                        SetVerticalOffset(itemRect.Top);
                    }
                }
            }
            else {
                itemRect = InternalCalcItemRect(row, col);

                if (!viewPortRect.Contains(itemRect)) {
                    double x = itemRect.Left + itemRect.Width / 2;
                    if (Math.Abs(x - viewPortRect.Left) > Math.Abs(x - viewPortRect.Right)) {
                        SetHorizontalOffset(itemRect.Right - viewportWidth);
                    }
                    else {
                        SetHorizontalOffset(itemRect.Left);
                    }
                }
            }

            return itemRect;
        }

        /// <summary>
        /// Arrow-key steps move a quarter of a tile, mouse-wheel steps half a tile, and page steps
        /// a full viewport. All of them go through the clamping setters.
        /// </summary>
        public void LineUp() {
            SetVerticalOffset(verticalOffset - this.ItemHeight / 4);
        }

        public void LineDown() {
            SetVerticalOffset(verticalOffset + this.ItemHeight / 4);
        }

        public void LineLeft() {
            SetHorizontalOffset(horizontalOffset - this.ItemWidth / 4);
        }

        public void LineRight() {
            SetHorizontalOffset(horizontalOffset + this.ItemWidth / 4);
        }

        public void MouseWheelUp() {
            SetVerticalOffset(verticalOffset - this.ItemHeight / 2);
        }

        public void MouseWheelDown() {
            SetVerticalOffset(verticalOffset + this.ItemHeight / 2);
        }

        public void MouseWheelLeft() {
            SetHorizontalOffset(horizontalOffset - this.ItemWidth / 2);
        }

        public void MouseWheelRight() {
            SetHorizontalOffset(horizontalOffset + this.ItemWidth / 2);
        }

        public void PageUp() {
            SetVerticalOffset(verticalOffset - viewportHeight);
        }

        public void PageDown() {
            SetVerticalOffset(verticalOffset + viewportHeight);
        }

        public void PageLeft() {
            SetHorizontalOffset(horizontalOffset - viewportWidth);
        }

        public void PageRight() {
            SetHorizontalOffset(horizontalOffset + viewportWidth);
        }
        #endregion

        #endregion


        #region Dependency Properties

        /// <summary>
        /// Used both as each cell's width and as the width every child is measured with.
        /// AffectsMeasure makes a change re-run sizing and realization.
        /// </summary>
        public double ItemWidth {
            get { return (double)GetValue(VirtualizingTilePanel.ItemWidthProperty); }
            set { SetValue(VirtualizingTilePanel.ItemWidthProperty, value); }
        }

        public double ItemHeight {
            get { return (double)GetValue(VirtualizingTilePanel.ItemHeightProperty); }
            set { SetValue(VirtualizingTilePanel.ItemHeightProperty, value); }
        }

        /// <summary>
        /// Horizontal wraps tiles into rows, using the available width. Vertical wraps them into
        /// columns, using the available height.
        /// </summary>
        public Orientation Orientation {
            get { return (Orientation)GetValue(VirtualizingTilePanel.OrientationProperty); }
            set { SetValue(VirtualizingTilePanel.OrientationProperty, value); }
        }

        /// <summary>
        /// The item whose container InternalCleanUpItems never removes. It is matched by reference
        /// equality against the owner's items.
        /// </summary>
        public object WatchingItem {
            get { return GetValue(VirtualizingTilePanel.WatchingItemProperty); }
            set { SetValue(VirtualizingTilePanel.WatchingItemProperty, value); }
        }

        /// <summary>
        /// Number of extra items realized before the first and after the last visible item, so
        /// tiles exist slightly ahead of scrolling. The default is 10.
        /// </summary>
        public int LiveOnItemCount {
            get { return (int)GetValue(VirtualizingTilePanel.LiveOnItemCountProperty); }
            set { SetValue(VirtualizingTilePanel.LiveOnItemCountProperty, value); }
        }

        /// <summary>
        /// Returns the cached range start, which includes the LiveOnItemCount padding and is -1
        /// when nothing is in view. It is the first realized index rather than the first index on
        /// screen.
        /// </summary>
        public int IndexOfFirstVisibleItem {
            get { return CachedFirstVisibleDataItem; }
        }

        public int IndexOfLastVisibleItem {
            get { return CachedLastVisibleDataItem; }
        }

        #endregion


        #region Measure
        protected override Size MeasureOverride(Size availableSize) {
            Size extentSize = Size.Empty;
            UIElementCollection children = this.InternalChildren;

            // In this branch the extent, viewport and cached ranges keep their previous values,
            // and no children are cleaned up.
            if (0 == DataItemCount) {
                // When there're no items, let VirtualizingPanel calculate desired size:
                extentSize = base.MeasureOverride(availableSize);
            }
            else {
                //  Calculate desired size:
                extentSize = InternalCalcRowColumnCount(availableSize);

                // The viewport is the raw available size, while the extent is at least that size
                // on any finite axis. The difference between them is what SetHorizontalOffset and
                // SetVerticalOffset can scroll.
                this.viewportWidth = availableSize.Width;
                this.viewportHeight = availableSize.Height;
                this.extentWidth = extentSize.Width;
                this.extentHeight = extentSize.Height;

                if (null != ScrollOwner) {
                    ScrollOwner.InvalidateScrollInfo();
                }

                // Calculate live range:
                // NOTE: the number of items in live range should be larger than items displayed on the panel because we
                // need to pre-generate live items:
                InternalCalcItemRangeFromVisibleArea(extentSize);

                // After we know what items we need to have, lets start generating new container and add to
                // InternalChildren collection:
                if (-1 != CachedFirstVisibleDataItem && -1 != CachedLastVisibleDataItem) {
                    // Starting the generator at the first live index, with realized items allowed
                    // as the start, lets one forward walk reuse existing containers and create
                    // only missing ones.
                    IItemContainerGenerator generator = ItemContainerGenerator;
                    GeneratorPosition startPos = generator.GeneratorPositionFromIndex(CachedFirstVisibleDataItem);

                    // NOTE: If startPos.Offset is not 0, we need to leave the item container we locate there
                    // in that position as the first child item. Therefore the child item index should
                    // be the start index plus 1:
                    int childIndex = (startPos.Offset == 0) ? startPos.Index : (startPos.Index + 1);
                    bool isItemNewlyGenerated;
                    UIElement item;

                    // NOTE: Using C# syntax that automatically call Dispose() instead of try{}finally{}:
                    using (generator.StartAt(startPos, GeneratorDirection.Forward, true)) {
                        // childIndex advances with itemIndex because the live range is contiguous
                        // and children are kept in item order.
                        for (int itemIndex = CachedFirstVisibleDataItem; itemIndex <= CachedLastVisibleDataItem; ++itemIndex, ++childIndex) {
                            item = generator.GenerateNext(out isItemNewlyGenerated) as UIElement;
                            // Containers that already exist are already at childIndex, so only new
                            // ones are inserted. Keeping children in item order is what
                            // ArrangeOverride and cleanup rely on when they map a child position
                            // back to an item index.
                            if (isItemNewlyGenerated) {
                                if (childIndex >= children.Count) {
                                    AddInternalChild(item);
                                }
                                else {
                                    InsertInternalChild(childIndex, item);
                                }

                                generator.PrepareItemContainer(item);
                            }
                            else {
                                UIElement childItem = children[childIndex];
                            }
                        }
                    }
                }

                // Clean up items that is out of range:
                InternalCleanUpItems();

                // Measure children:
                foreach (UIElement child in children) {
                    // Every child is measured at exactly one tile size, whatever its content, so
                    // all cells stay uniform.
                    child.Measure(new Size(this.ItemWidth, this.ItemHeight));
                }
            }

            // The extent doubles as the desired size; in the empty case the base result is
            // returned instead.
            return extentSize;
        }

        #endregion

        #region Arrange
        /// <summary>
        /// Each child at position i is turned back into its item index through a generator position
        /// with Offset 0. The child's cell is then derived from that index.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize) {
            UIElementCollection children = this.InternalChildren;

            if (children.Count > 0) {
                IItemContainerGenerator generator = ItemContainerGenerator;
                GeneratorPosition pos;

                pos = new GeneratorPosition();
                for (int i = 0; i < children.Count; ++i) {
                    pos.Index = i;
                    pos.Offset = 0;
                    int itemIndex = generator.IndexFromGeneratorPosition(pos);

                    int row;
                    int col;

                    if (Orientation == Orientation.Horizontal) {
                        // With 4 tiles per row, index 9 gives row 2 and column 1. In Vertical
                        // orientation the roles swap, and the index walks down each column first.
                        row = itemIndex / this.CachedTileCountPerRowColumn;
                        col = itemIndex % this.CachedTileCountPerRowColumn;
                    }
                    else {
                        col = itemIndex / this.CachedTileCountPerRowColumn;
                        row = itemIndex % this.CachedTileCountPerRowColumn;
                    }

                    Rect childRect = InternalCalcItemRect(row, col);
                    // Cells are computed in unscrolled coordinates, so subtracting the offsets is
                    // what moves tiles on screen when scrolling.
                    childRect.Offset(-horizontalOffset, -verticalOffset);
                    UIElement child = children[i];
                    child.Arrange(childRect);
                }
            }

            return base.ArrangeOverride(finalSize);
        }
        #endregion


        #region OnItemsChanged
        protected override void OnItemsChanged(object sender, ItemsChangedEventArgs args) {
            switch (args.Action) {
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                    // The containers tied to removed, replaced or moved items are dropped at their
                    // generator position. This keeps the children aligned with the generator; the
                    // next measure then creates whatever the new live range needs.
                    RemoveInternalChildRange(args.Position.Index, args.ItemUICount);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // Collapsing the extent to the viewport leaves no scrollable range, so both
                    // offsets return to 0 until the next measure recomputes the grid.
                    this.extentHeight = this.viewportHeight;
                    this.extentWidth = this.viewportWidth;
                    SetHorizontalOffset(0);
                    SetVerticalOffset(0);
                    break;
            }

            base.OnItemsChanged(sender, args);
        }
        #endregion

        #region Protected Properties

        /// <summary>
        /// Read from the owner on every access, so it always reflects the current collection rather
        /// than a cached count.
        /// </summary>
        protected int DataItemCount {
            get {
                ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);

                return itemsControl.Items.Count;
            }
        }

        /// <summary>
        /// CachedTileCountPerRowColumn is the number of tiles per row (Horizontal) or per column
        /// (Vertical), and CachedRowColumnCount is the number of rows or columns. The first/last
        /// pair is an inclusive realized range, or -1 for both when nothing is in view.
        /// CachedSpacing keeps its previous value when the wrapping axis is infinite.
        /// </summary>
        protected int CachedRowColumnCount { get; set; }
        protected int CachedTileCountPerRowColumn { get; set; }
        protected int CachedFirstVisibleDataItem { get; set; }
        protected int CachedLastVisibleDataItem { get; set; }
        protected double CachedSpacing { get; set; }

        /// <summary>
        /// Computes how many tiles fit along the wrapping axis and spreads the leftover space
        /// evenly over the tile count plus one gap, including both edges. It then sizes the extent
        /// from the number of rows or columns. Measure calls this only with at least one item, so
        /// an infinite size never yields zero tiles per row or column.
        /// </summary>
        protected Size InternalCalcRowColumnCount(Size sizeGiven) {
            int dataItemCount = this.DataItemCount;
            Size extent = Size.Empty;

            switch (this.Orientation) {
                case Orientation.Vertical:
                    // Calculate: How many rows?
                    int tileCountPerColumn;
                    double spacing = 0;

                    // With unlimited height every item goes in a single column and spacing stays
                    // 0.
                    if (double.IsInfinity(sizeGiven.Height)) {
                        tileCountPerColumn = dataItemCount;
                    }
                    else {
                        // The cast truncates, so only whole tiles count. A height below one tile
                        // is still treated as one tile.
                        tileCountPerColumn = (int)(sizeGiven.Height / this.ItemHeight);

                        if (tileCountPerColumn == 0) {
                            tileCountPerColumn = 1;
                        }

                        // With height 350 and ItemHeight 100: 3 tiles fit, and the spacing is (350
                        // - 300) / 4 = 12.5.
                        spacing = (sizeGiven.Height - tileCountPerColumn * this.ItemHeight) / (1 + tileCountPerColumn);
                        CachedSpacing = spacing;
                    }

                    // NOTE: Suppose the current number of items is 5 and we only have 3
                    // items available space. It is obviously that we need 2 columns to
                    // display all items even if the required space is more the the
                    // available space
                    int rowCount = (int)dataItemCount % tileCountPerColumn;
                    // A partly filled last column still counts. For example, 7 items at 3 per
                    // column give 2 full columns plus 1, so 3 columns, and a width of 3 * 100 +
                    // 12.5 * 4 = 350.
                    int columnCount = (int)dataItemCount / tileCountPerColumn;

                    if (rowCount > 0) {
                        ++columnCount;
                    }

                    this.CachedTileCountPerRowColumn = tileCountPerColumn;
                    this.CachedRowColumnCount = columnCount;

                    // NOTE: Since we don't know which is larger between extent height and viewport height unless we
                    // have receive both of them. Here we just ignore it:
                    extent = new Size(columnCount * this.ItemWidth + spacing * (columnCount + 1), sizeGiven.Height);

                    if (double.IsInfinity(sizeGiven.Height)) {
                        extent = new Size(extent.Width, tileCountPerColumn * this.ItemHeight + spacing * (tileCountPerColumn - 1));
                    }

                    // The extent is never narrower than a finite viewport, so a short grid still
                    // fills the panel.
                    if (!double.IsInfinity(sizeGiven.Width)) {
                        extent = new Size(Math.Max(extent.Width, sizeGiven.Width), extent.Height);
                    }

                    break;

                case Orientation.Horizontal:
                default:
                    // Calculate: How many columns?
                    int tileCountPerRow;
                    spacing = 0;

                    if (double.IsInfinity(sizeGiven.Width)) {
                        tileCountPerRow = dataItemCount;
                    }
                    else {
                        // With width 450 and ItemWidth 100: 4 tiles fit, and the spacing is (450 -
                        // 400) / 5 = 10.
                        tileCountPerRow = (int)(sizeGiven.Width / this.ItemWidth);
                        if (tileCountPerRow == 0) {
                            tileCountPerRow = 1;
                        }

                        spacing = (sizeGiven.Width - tileCountPerRow * this.ItemWidth) / (1 + tileCountPerRow);
                        CachedSpacing = spacing;
                    }

                    // NOTE: Suppose the current number of items is 5 and we only have 3
                    // items available space. It is obviously that we need 2 rows to
                    // display all items even if the required space is more the the
                    // available space
                    int columnCount2 = (int)dataItemCount % tileCountPerRow;
                    // For example, 10 items at 4 per row give 2 full rows plus a partial one, so 3
                    // rows, and a height of 3 * 100 + 10 * 4 = 340.
                    int rowCount2 = (int)dataItemCount / tileCountPerRow;

                    if (columnCount2 > 0) {
                        ++rowCount2;
                    }

                    this.CachedTileCountPerRowColumn = tileCountPerRow;
                    this.CachedRowColumnCount = rowCount2;

                    // NOTE: Get an estimated size from horizontal direction since we know what is width we need.
                    extent = new Size(sizeGiven.Width, rowCount2 * this.ItemHeight + spacing * (rowCount2 + 1));

                    if (double.IsInfinity(sizeGiven.Width)) {
                        extent = new Size((tileCountPerRow * this.ItemWidth + spacing * (tileCountPerRow - 1)), extent.Height);
                    }

                    // With a finite height, the extent height is raised to at least the viewport
                    // height; for example, 340 becomes 500 when 500 is available.
                    if (!double.IsInfinity(sizeGiven.Height)) {
                        extent = new Size(extent.Width, Math.Max(extent.Height, sizeGiven.Height));
                    }

                    break;
            }

            return extent;
        }

        /// <summary>
        /// Calculate what items should be shown in the given area. The calculated first
        /// visible item is CachedFirstVisibleDataItem member variable and the last visible
        /// item is CachedLastVisibleDataItem member variable.
        /// </summary>
        /// <param name="sizeGiven">Available size</param>
        protected void InternalCalcItemRangeFromVisibleArea(Size sizeGiven) {

            // The visible rectangle in extent coordinates is clipped to the extent. An empty
            // result marks no live range, which makes measure skip generation and makes cleanup
            // remove every child except the watched one.
            Rect panelRect = new Rect(new Point(0, 0), sizeGiven);
            Rect visibleRect = new Rect(horizontalOffset, verticalOffset, viewportWidth, viewportHeight);

            visibleRect.Intersect(panelRect);
            if (visibleRect.IsEmpty) {
                CachedFirstVisibleDataItem = -1;
                CachedLastVisibleDataItem = -1;

                return;
            }

            int leftCol;
            int topRow;
            int rightCol;
            int bottomRow;

            // Cells are found by dividing by the tile pitch, ItemWidth plus CachedSpacing. With
            // pitch 110 and vertical offset 250, topRow is 2. With 4 per row and leftCol 0, the
            // first index is 8; subtracting LiveOnItemCount 10 gives -2, which is clamped to 0.
            leftCol = (int)(visibleRect.TopLeft.X / (this.ItemWidth + CachedSpacing));
            topRow = (int)(visibleRect.TopLeft.Y / (this.ItemHeight + CachedSpacing));

            if (Orientation == Orientation.Horizontal) {
                CachedFirstVisibleDataItem = this.CachedTileCountPerRowColumn * topRow + leftCol;
            }
            else {
                CachedFirstVisibleDataItem = this.CachedTileCountPerRowColumn * leftCol + topRow;
            }

            CachedFirstVisibleDataItem -= LiveOnItemCount;
            // Both ends are clamped into [0, DataItemCount - 1], so the generator walk never
            // passes the last item.
            CachedFirstVisibleDataItem = Math.Max(0, Math.Min(CachedFirstVisibleDataItem, DataItemCount - 1));

            // Continuing the example with a viewport of 450 by 300, the bottom-right point (450,
            // 550) gives rightCol 4 and bottomRow 5. That yields 4 * 5 + 4 = 24, and 34 after the
            // padding, before clamping.
            rightCol = (int)(visibleRect.BottomRight.X / (this.ItemWidth + CachedSpacing));
            bottomRow = (int)(visibleRect.BottomRight.Y / (this.ItemHeight + CachedSpacing));

            if (Orientation == Orientation.Horizontal) {
                CachedLastVisibleDataItem = this.CachedTileCountPerRowColumn * bottomRow + rightCol;
            }
            else {
                CachedLastVisibleDataItem = this.CachedTileCountPerRowColumn * rightCol + bottomRow;
            }

            CachedLastVisibleDataItem += LiveOnItemCount;
            CachedLastVisibleDataItem = Math.Max(0, Math.Min(CachedLastVisibleDataItem, DataItemCount - 1));
        }

        #endregion

        #region Private Methods Member

        /// <summary>
        /// The position adds one spacing per preceding cell plus the leading edge gap. With spacing
        /// 10 and 100 by 100 tiles, row 2 and column 1 give (100 + 20, 200 + 30) = (120, 230), in
        /// unscrolled coordinates.
        /// </summary>
        private Rect InternalCalcItemRect(int row, int col) {
            Point ptItem = new Point(col * this.ItemWidth, row * this.ItemHeight);

            ptItem.Offset(CachedSpacing + CachedSpacing * col, CachedSpacing + CachedSpacing * row);
            Rect r = new Rect(ptItem.X, ptItem.Y, this.ItemWidth, this.ItemHeight);

            return r;
        }

        /// <summary>
        /// Walks the children from last to first, so removing one does not shift the positions of
        /// children not yet visited. Each child's item index is read from a generator position with
        /// Offset 0.
        /// </summary>
        private void InternalCleanUpItems() {
            ItemCollection myItems = ItemsControl.GetItemsOwner(this).Items;
            UIElementCollection myChildren = this.InternalChildren;

            IItemContainerGenerator generator = ItemContainerGenerator;
            for (int i = myChildren.Count - 1; i >= 0; i--) {
                GeneratorPosition position = new GeneratorPosition(i, 0);
                int itemIndex = generator.IndexFromGeneratorPosition(position);

                // Don't recycle item generator watching
                if (myItems[itemIndex] == this.WatchingItem) {
                    continue;
                }

                // Outside the inclusive live range, the child is removed from both the children
                // and the generator together, so the generator's realized positions keep matching
                // child positions.
                if (itemIndex < CachedFirstVisibleDataItem || itemIndex > CachedLastVisibleDataItem) {
                    RemoveInternalChildRange(i, 1);
                    generator.Remove(position, 1);
                    continue;
                }
            }
        }
        #endregion
    }
}
