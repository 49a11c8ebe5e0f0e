/*
 * Shows a dialog listing the stock layouts read from Data\Stocks.xml under the application base
 * directory, and lets the user pick one through SelectedLayout. The constructor loads the file and
 * walks its category tree, so that each layout whose Type is 0x80 becomes a StockItem row with a
 * sequential ID. It then sorts the rows by part number and binds them to the list view. The ID
 * links each row back to its CalroriaLayout through _calroriaLayouts. The part-number combo box,
 * the same-size filter and column-header sorting all work on the list view's default collection
 * view, and the combo box is rebuilt from that view whenever the filter changes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.IO;
using System.Collections.ObjectModel;
using System.ComponentModel;

using Telranix.CalroriaLayoutXml;
using Telranix.CommonUtil;
using System.Xml.Serialization;

namespace Telranix.ChangeStock
{
    /// <summary>
    /// ChangeStock.xaml の相互作用ロジック
    /// </summary>
    public partial class ChangeStockWindow : Window
    {
        private CalroriaLayout _SelectedLayout;

        public CalroriaLayout SelectedLayout
        {
            get { return _SelectedLayout; }
        }

        /// <summary>
        /// partNumber‚ïComboBox‚Ì“à—e‚ðŒ»Ý‚Ì‚à‚Ì‚Æ“¯‚¶‚É‚·‚é
        /// </summary>
        private void RefreshPartNumberComboBox()
        {
            // Reads the default view rather than _stocks, so the rebuilt list follows the current
            // filter and sort order. _partNumbers is the combo box's bound source, so clearing and
            // refilling it updates the drop-down in place.
            ICollectionView collView = CollectionViewSource.GetDefaultView(listView_Stocks.ItemsSource);
            _partNumbers.Clear();
            Dictionary<string,int> dicPartNumbers = new Dictionary<string,int>();
            System.Collections.IEnumerator stockEnumerator = collView.GetEnumerator();
            int partNumberCount = 0;
            while (stockEnumerator.MoveNext())
            {
                StockItem item = stockEnumerator.Current as StockItem;

                // The dictionary only records part numbers already added, so each number appears
                // once, in the order of its first row. Rows with a null part number are left out.
                if (item.PartNumber != null && !dicPartNumbers.ContainsKey(item.PartNumber)) {
                    dicPartNumbers.Add(item.PartNumber, 0);

                    _partNumbers.Add( item.PartNumber );
                    partNumberCount++;

                }
            }
        }


        /// <summary>
        /// Next ID to hand out. It counts only layouts that become rows, so IDs run 0, 1, 2 in the
        /// order AddCategory visits them.
        /// </summary>
        private int _id = 0;

        private List<StockItem> _stocks = new List<StockItem>();
        /// <summary>
        /// Layout of the open document. Its part number picks the initial selection, and its size
        /// string drives the same-size filter.
        /// </summary>
        private CalroriaLayout _LayoutOfCurrentDoc;

        private ObservableCollection<string> _partNumbers = new ObservableCollection<string>();

        /// <summary>
        /// ID ¨ CalroriaLayout‚ÌHashTable
        /// </summary>
        private Dictionary<int, CalroriaLayout> _calroriaLayouts = new Dictionary<int, CalroriaLayout>();

        private bool _bToolEnabled;

        #region Constructor
        public ChangeStockWindow(CalroriaLayout layoutOfCurrentDoc, bool bToolEnabled)
        {
            InitializeComponent();
            _LayoutOfCurrentDoc = layoutOfCurrentDoc; // used to Filter
            _bToolEnabled = bToolEnabled;

            // Stock.xml‚Ì‚Ç‚±‚É‚ ‚é‚©A‚Ç‚¤‚â‚Á‚Ä’²‚×‚é‚©‚í‚©‚ç‚È‚¢ 
            // break point‚Å’†’f‚µ‚Ä’²‚×‚é‚Ì‚à–Ê“|‚È‚Ì‚ÅA’l‚ð•ÏX‚µ‚È‚´‚ç’²‚×‚é
            // hard codingˆÈŠO‚Ì•û–@í’T‚¹‘‚¢‚Ä‚àA‚±‚ê‚Å‚¢‚¢‚â 
            string applicationBaseDir = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string stockFileName = applicationBaseDir + @"\Data\Stocks.xml";
            LayoutFile layoutFile = ReadStockFile( stockFileName );
            FillStocksData(layoutFile);



            // Rows are sorted before binding, by PartNumberSort, so for example "7" comes before
            // "12". Sorting moves rows but not their IDs, so lookups in _calroriaLayouts still
            // hold.
            StockItemComparer comparer = new StockItemComparer(
                    StockItemComparer.CompareBy.PartNumber, StockItemComparer.Type.Asc);
            _stocks.Sort(comparer);

            // ItemsSource must be bound before RefreshPartNumberComboBox runs, because that method
            // reads this binding's default view.
            Binding binding = new Binding();
            binding.Source = _stocks;
            this.listView_Stocks.SetBinding(ListView.ItemsSourceProperty, binding);

            // update part number comboBox
            RefreshPartNumberComboBox();

            Binding bind = new Binding();
            bind.Source = _partNumbers;
            this.comboBox_PartNumber.SetBinding(ComboBox.ItemsSourceProperty,bind);


            // Selects the first sorted row whose part number equals the document's. If none
            // matches, nothing is selected here and SelectedLayout stays null until the user picks
            // a row.
            string partNumberOfCurrentDoc = _LayoutOfCurrentDoc.PartNumber;
            comboBox_PartNumber.SelectedItem = partNumberOfCurrentDoc;
            foreach( StockItem item in _stocks ) {
                if( item.PartNumber == partNumberOfCurrentDoc ) {
                    listView_Stocks.SelectedItem = item;
                    CalroriaLayout layout = _calroriaLayouts[ item.ID ];
                    ErrorAssert.NotNull( layout, "layout should not be null." );

                    _SelectedLayout = layout;
                    break;
                }
            }

            // filename‚ðlist view‚É•\Ž¦‚·‚é
            if(_bToolEnabled){

                // In tool mode a File Name column is appended. Its DisplayMemberBinding path is
                // also the key that listView_Stocks_HeaderClicked sorts by.
                GridViewColumn column = new GridViewColumn();
                column.Header = "File Name";
                column.DisplayMemberBinding = new Binding( "FileName" );

                (listView_Stocks.View as GridView).Columns.Add(column);
            }
        }
        #endregion

        /// <summary>
        /// Stocks.xml‚©‚çstock‚É•K—v‚Èhash‚ðì‚é
        /// </summary>
        /// <param name="layoutFile"></param>
        private void FillStocksData(LayoutFile layoutFile) {
            // Wraps the file's top-level categories and layouts in a synthetic root category, so
            // one recursive walk in AddCategory covers the whole tree.
            Category category = new Category();
            category.Categories = layoutFile.Categories;
            category.CalroriaLayouts = layoutFile.CalroriaLayouts;

            AddCategory(category);
        }

        /// <summary>
        /// Depth-first walk: a category's own layouts are added before its subcategories, which
        /// fixes the ID order. Null collections are skipped.
        /// </summary>
        private void AddCategory(Category category) {
            if (category.CalroriaLayouts != null) {
                foreach (CalroriaLayout layout in category.CalroriaLayouts) {
                    AddLayout(layout);
                }
            }

            if (category.Categories != null) {
                foreach (Category categoryInTheCategory in category.Categories) {
                    AddCategory(categoryInTheCategory);
                }
            }
        }

        /// <summary>
        /// stocks‚Æruzle layout‚Ì‚Q‚Â‚©‚ç‚È‚é•\‚ð’£‚é
        /// calroriaLayout‚ÉID‚ð’Ç‰Á‚·‚é ID¨calroriaLayout‚ÌtableŽ¯•Ê—p
        /// </summary>
        /// <param name="calroriaLayout"></param>
        private void AddLayout( CalroriaLayout calroriaLayout ) {
            // Only layouts whose Type converts to 0x80 become rows. Others are skipped and use up
            // no ID.
            if ((int)calroriaLayout.Type == 0x80) { // stock‚¾‚¯ƒŠƒXƒg‚É‘«‚·
                StockItem item = new StockItem(_id);

                item.Name = calroriaLayout.Name;
                item.PartNumber = calroriaLayout.PartNumber;
                item.Size = calroriaLayout.GetSizeString();
                item.Description = calroriaLayout.Description;
                item.Vendor = calroriaLayout.Vendor;
                item.FileName = calroriaLayout.FileName;
                
                _stocks.Add( item );
                // The ID stored in the StockItem is the key into _calroriaLayouts, which is how a
                // selected row leads back to its layout.
                _calroriaLayouts.Add( _id, calroriaLayout );

                _id++;
            }
        }

        /// <summary>
        /// Returns a fresh empty LayoutFile when the file is missing. It also returns that empty
        /// object when deserialization throws, because the assignment never completes. In that case
        /// the message is reported, and the stream is closed in finally either way.
        /// </summary>
        private LayoutFile ReadStockFile( string stockFileName ) {
            LayoutFile layoutFile = new LayoutFile();
            if( File.Exists( stockFileName ) ) {

                FileStream file = new FileStream(stockFileName, FileMode.Open, FileAccess.Read);
                try {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(LayoutFile));
                    layoutFile = (LayoutFile)xmlSerializer.Deserialize( file );
                }
                catch (Exception e) {

                    ErrorReport.ReportError(e.Message);

                }
                finally {
                    file.Close();
                }

            }

            return layoutFile;
        }

        #region ShowHelp
        public delegate void ShowHelpHandler( int helpId );

        public event ShowHelpHandler ShowHelp;
        #endregion

        #region EventHandlers
        private void OnHelp(object sender, RoutedEventArgs e)
        {
            // Raises ShowHelp with help ID 32, and only when a handler is attached.
            if( ShowHelp != null )
                ShowHelp(32);
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            // OK does nothing without a selected row, so a true DialogResult always comes with a
            // row selected.
            if( listView_Stocks.SelectedItem == null ) {
                return;
            }

            this.DialogResult = true;
            this.Close();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            // Closes without setting DialogResult, so ShowDialog reports false.
            this.Close();
        }

        private void comboBox_PartNumber_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The combo box lists part numbers only, so this selects the first row with that
            // number among the rows currently shown in the list.
            string partNumber = (sender as ComboBox).SelectedItem as string;
            if( partNumber != null ) {
                // listView_Stocks.SelectedItem‚ðŒŸõ‚·‚é
                foreach( StockItem item in CollectionViewSource.GetDefaultView(listView_Stocks.ItemsSource) ) {
                    if( item.PartNumber == partNumber ) {
                        listView_Stocks.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        private void listView_Stocks_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            StockItem selectedItem = (sender as ListView).SelectedItem as StockItem;
            // With no selection, both SelectedLayout and the preview image are cleared.
            if( selectedItem == null ) {
                _SelectedLayout = null;
                this.image_Preview.Source = null;
                return;
            }

            // The row's ID is the key added alongside it in AddLayout.
            CalroriaLayout layout = _calroriaLayouts[selectedItem.ID];
            ErrorAssert.NotNull( layout, "layout should not be null." );

            _SelectedLayout = layout;

            // The thumbnail is stored as Base64 text. Its decoded bytes are copied into a memory
            // stream for BitmapImage to read.
            string imageData = layout.Thumbnail.Data;
            byte[] imageByte = Convert.FromBase64String(imageData);
            MemoryStream stream = new MemoryStream();
            
            stream.Write(imageByte, 0, imageByte.Length);
            // Rewinds after writing. Otherwise BitmapImage would start reading at the end of the
            // stream and find no data.
            stream.Position = 0;

            BitmapImage bmp = new BitmapImage();
            bmp.BeginInit();
            bmp.StreamSource = stream;
            bmp.EndInit();

            this.image_Preview.Source = bmp;
        }

        #endregion

        /// <summary>
        /// Keeps rows whose size string equals the current document's, compared as text.
        /// </summary>
        public bool FilterBySameSize(Object stockItem) {
            StockItem item = stockItem as StockItem;
            return item.Size == _LayoutOfCurrentDoc.GetSizeString();
        }

        private void checkBox_SameSize_Checked(object sender, RoutedEventArgs e) {
            ICollectionView dataView = CollectionViewSource.GetDefaultView(listView_Stocks.ItemsSource);

            dataView.Filter = new Predicate<Object>(FilterBySameSize);

            // Rebuilt so the combo box lists only part numbers still visible after filtering.
            RefreshPartNumberComboBox();
        }

        private void checkBox_SameSize_Unchecked(object sender, RoutedEventArgs e) {
            ICollectionView dataView = CollectionViewSource.GetDefaultView(listView_Stocks.ItemsSource);
            dataView.Filter = null;

            // Removing the filter brings back every row, so the combo box is rebuilt from the full
            // list.
            RefreshPartNumberComboBox();
        }

        /// <summary>
        /// Last sorted header and direction, kept so that a repeated click toggles the direction
        /// and the old header's arrow can be removed.
        /// </summary>
        private GridViewColumnHeader _lastHeaderClicked = null;
        private ListSortDirection _lastDirection = ListSortDirection.Ascending;

        private void listView_Stocks_HeaderClicked(object sender, RoutedEventArgs e) {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            if (headerClicked != null &&
                headerClicked.Role != GridViewColumnHeaderRole.Padding) {
                ListSortDirection direction;

                // Before any click, column 0 is treated as already sorted ascending. A first click
                // on it gives Descending. A first click on another column gives Ascending and
                // clears column 0's header template further down.
                bool isNameColumn
                    = headerClicked.Column.Header == (listView_Stocks.View as GridView).Columns[0].Header;
                if (_lastHeaderClicked == null && isNameColumn != false) {
                    direction = ListSortDirection.Descending;
                }
                else if (headerClicked != _lastHeaderClicked) {
                    direction = ListSortDirection.Ascending;
                }
                else {
                    if (_lastDirection == ListSortDirection.Ascending) {
                        direction = ListSortDirection.Descending; 
                    }
                    else {
                        direction = ListSortDirection.Ascending; 
                    }
                }

                // The sort key is the property path of the clicked column's DisplayMemberBinding.
                string sortBy = (headerClicked.Column.DisplayMemberBinding as Binding).Path.Path;

                // PartNumber‚Ídigit ‚Æalphabet ‚ª“¯‹·‚·‚é‚Æ‚¢‚¤Šs‚ÅA
                // digit Œ}“ü‚µ‚Asort‚·‚é

                if (sortBy == "PartNumber") {
                    // PartNumber sorts by PartNumberSort instead, which zero-pads all-digit
                    // numbers so "12" no longer sorts before "7".
                    sortBy += "Sort";
                }


                Sort(sortBy, direction);

                if (direction == ListSortDirection.Ascending) {
                    headerClicked.Column.HeaderTemplate =
                        Resources["GridColumnHeaderTemplateArrowUp"] as DataTemplate;
                }
                else {
                    headerClicked.Column.HeaderTemplate =
                        Resources["GridColumnHeaderTemplateArrowDown"] as DataTemplate;
                }

                // Remove arrow from previously sorted header 
                if (_lastHeaderClicked == null) {
                    if (!isNameColumn) {
                        (listView_Stocks.View as GridView).Columns[0].HeaderTemplate = null;
                    }
                }
                else {
                    if (_lastHeaderClicked != headerClicked) {
                        _lastHeaderClicked.Column.HeaderTemplate = null;
                    }
                }
                _lastHeaderClicked = headerClicked;

                _lastDirection = direction;
            }
        }

        /// <summary>
        /// Clears earlier descriptions so only one key applies at a time. The key must be a
        /// StockItem property name.
        /// </summary>
        private void Sort(string sortBy, ListSortDirection direction) {
            ICollectionView dataView =
                CollectionViewSource.GetDefaultView(listView_Stocks.ItemsSource);

            dataView.SortDescriptions.Clear();
            SortDescription sd = new SortDescription(sortBy, direction);
            dataView.SortDescriptions.Add(sd);
            dataView.Refresh();
        }

    }
}
