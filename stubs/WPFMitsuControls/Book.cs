// Stand-in for the WPFMitsuControls page-turning Book control, which NuGet does not serve here.
// It shows the current sheet without the page-turn animation: sheet 0 holds the first page,
// sheet k the pages 2k-1 and 2k, side by side.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace WPFMitsuControls
{
    public class Book : ItemsControl
    {
        public static readonly DependencyProperty CurrentSheetIndexProperty = DependencyProperty.Register(
            "CurrentSheetIndex", typeof(int), typeof(Book), new PropertyMetadata(0, (d, e) => ((Book)d).Items.Refresh()));

        public int CurrentSheetIndex
        {
            get { return (int)GetValue(CurrentSheetIndexProperty); }
            set { SetValue(CurrentSheetIndexProperty, value); }
        }

        public Book()
        {
            FrameworkElementFactory sheet = new FrameworkElementFactory(typeof(UniformGrid));
            sheet.SetValue(UniformGrid.RowsProperty, 1);
            ItemsPanel = new ItemsPanelTemplate(sheet);
            Items.Filter = IsOnCurrentSheet;
        }

        private bool IsOnCurrentSheet(object item)
        {
            IList pages = ItemsSource as IList;
            int page = pages == null ? Items.IndexOf(item) : pages.IndexOf(item);
            return page == 2 * CurrentSheetIndex - 1 || page == 2 * CurrentSheetIndex;
        }
    }
}
