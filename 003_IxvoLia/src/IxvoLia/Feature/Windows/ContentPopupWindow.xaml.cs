/*
 * Shows a popup preview of a template item built from a list of thumbnail image paths and reports
 * the user's chosen action back through UserAction and DialogResult. The constructor loads and
 * freezes the thumbnails, and Loaded starts a fade-in. Once Show_Completed runs, a
 * BackgroundWorker's completion handler picks a view on the UI thread based on the layout type: a
 * 3D folding card, a flat image, a page-turning booklet, or a list. Clicking the preview opens a
 * magnifier that can be dragged to pan. The _closing flag is shared by the closing, fade-out and
 * setup paths so that late setup and a repeated hide animation are skipped.
 */
namespace IxvoLia.Feature.Windows
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;
    using System.ComponentModel;
    using Telranix.ContentBrowser.Extension;
    using Telranix.ContentBrowser.Extension.TemplateItems;
    using Telranix.CalroriaLayoutXml;
    using IxvoLia.Feature;
    using IxvoLia;
    using HCSShell.UserControls.Preview3D;
    using WPFMitsuControls;
    using Grid = System.Windows.Controls.Grid;

    /// <summary>
    /// ContentPopupWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ContentPopupWindow : Window
    {
        /// <summary>
        /// Result the caller reads after the window closes; the constructor starts it at None and
        /// each action button handler sets its own value.
        /// </summary>
        public enum Action
        {
            None,
            Edit,
            Email,
            Print,
            Share,
            ExportPDF,
            AddFavorite,
            RmvFavorite
        };

        /// <summary>
        /// Size requested from GetFaceThumbnail for magnified images; that method returns the
        /// stored thumbnail without resizing it.
        /// </summary>
        private readonly int ZOOMED_THUMBNAIL_WIDTH = 1024;
        private readonly int ZOOMED_THUMBNAIL_HEIGHT = 1024;

        /// <summary>
        /// ContentBrowser stuff
        /// </summary>
        private BackgroundWorker _backgroundWorker = new BackgroundWorker();
        private TemplateImageItem _tii;

        /// <summary>
        /// Set by Window_Closing and Close_Clicked; stops the worker's completion handler from
        /// touching controls and keeps the fade-out from starting twice.
        /// </summary>
        private bool _closing;

        /// <summary>
        /// When true, the 3D card is opened as soon as it is set up, so the inside shows first.
        /// </summary>
        private bool _initWithInside;

        private CalroriaLayoutType _type;
        /// <summary>
        /// Fold name, compared case-insensitively in the completion handler to choose a wide or a
        /// tall half-fold card.
        /// </summary>
        private string _fold = "";

        /// <summary>
        /// Order matters for cards: index 0 is the front, 1 is the inside spread and 2 is the back.
        /// Booklets and lists use every entry in order.
        /// </summary>
        private List<NavigationItemObject> _thumbnails = new List<NavigationItemObject>();

        public Action UserAction { get; set; }

        public bool ShowAddtoFav { get; set; }

        /// <summary>
        /// Gates magnifier clicks in Grid_PreviewMouseLeftButtonDown; it starts true.
        /// </summary>
        private bool _abou2Zoom = true;

        /// <summary>
        /// Pan state for the magnifier: the pointer position at button down and the scroll offsets
        /// at that moment, both used by MouseMove.
        /// </summary>
        private bool _captured;
        private Point _ptLBtnDn;
        private Point _ptOrgLBtnDn;

        public ContentPopupWindow(TemplateImageItem tii, bool initWithInside, CalroriaLayoutType type, string fold,
                                  List<string> thumbnails, bool noAddFavBtn)
        {
            InitializeComponent();

            // The window can be dragged from anywhere, but while the booklet is visible it is
            // dragged only when the click hits none of the booklet's visuals, so clicks on pages
            // stay with the booklet.
            this.MouseLeftButtonDown += (sender, e) => {
                if(previewBooklet.Visibility == Visibility.Visible) {
                    Point ptClicked = e.GetPosition(previewBooklet);
                    var result = VisualTreeHelper.HitTest(previewBooklet, ptClicked);
                    if(result == null || result.VisualHit == null) {
                        DragMove();
                    }
                }
                else {
                    DragMove();
                }
            };

            _tii = tii;
            _initWithInside = initWithInside;
            _type = type;
            _fold = fold;

            // Each path becomes a frozen BitmapImage, which cannot be changed afterwards. The
            // descriptions are left empty.
            foreach (var thumbnail in thumbnails) {
                var thumb = new BitmapImage();
                thumb.BeginInit();
                thumb.UriSource = new Uri(thumbnail, UriKind.RelativeOrAbsolute);
                thumb.EndInit();
                thumb.Freeze();
                var item = new NavigationItemObject();
                item.Thumbnail = thumb;
                item.Description = "";
                _thumbnails.Add(item);
            }

            Loaded += Window_Loaded;
            Closing += Window_Closing;

            UserAction = Action.None;

            KeyDown += ContentPopupWindow_KeyDown;
            preview3d.CardStateChanged += preview3d_CardStateChanged;

            // Removes the favourite button when it is not wanted or the item is already a
            // favourite. The column count drops to 3 so the remaining buttons fill the row.
            if(noAddFavBtn || tii.IsFavorite) {
                ugBtns.Children.Remove(btnAddToFav);
                ugBtns.Columns = 3;
            }

            // Locked items can still be previewed, but editing, printing and adding to favourites
            // are disabled.
            if(tii.IsLocked) {
                btnArtStudio.IsEnabled = false;
                btnPrintProject.IsEnabled = false;
                btnAddToFav.IsEnabled = false;
            }
        }

        /// <summary>
        /// Escape closes the window with a true result and leaves UserAction as it was, normally
        /// None.
        /// </summary>
        private void ContentPopupWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Escape) {
                DialogResult = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Nothing runs off the UI thread here, so the worker only delays the completion handler,
        /// which runs back on the UI thread.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        // hide loading image and display real preview content
        void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Returning here skips the collapse of lblLoading at the end, because the return
                // leaves the method entirely.
                if (_closing)
                {
                    return;
                }

                // Stays true only for layout types not listed in the switch, and those fall back
                // to the thumbnail list.
                bool displayFront = true;

                switch (_type) {
                case CalroriaLayoutType.Card:
                case CalroriaLayoutType.Invitation:
                    {
                        // Wide folds cut the inside spread horizontally into top and bottom faces.
                        // Both card branches need at least three thumbnails; fewer throw an index
                        // exception, which the catch below shows in a message box.
                        if(string.Compare(_fold, "wide", true) == 0
                        || string.Compare(_fold, "wide top", true) == 0
                        || string.Compare(_fold, "tall top", true) == 0) {
                            ImageSource inside1, inside2;
                            CutBitmap(_thumbnails[1].Thumbnail, true, out inside1, out inside2);
                            preview3d.CardType = CardType.HalffoldWide;
                            preview3d.FaceWidth = _thumbnails[0].Thumbnail.Width;
                            preview3d.FaceHeight = _thumbnails[0].Thumbnail.Height;
                            preview3d.Face1 = _thumbnails[0].Thumbnail;
                            preview3d.Face2 = inside1;
                            preview3d.Face3 = inside2;
                            preview3d.Face4 = _thumbnails[2].Thumbnail;
                            btnPreview3D.Content = "Show Inside";
                            preview2d.Visibility = System.Windows.Visibility.Collapsed;
                            previewBooklet.Visibility = System.Windows.Visibility.Collapsed;
                            previewList.Visibility = System.Windows.Visibility.Collapsed;
                            displayFront = false;
                        }
                        else {
                            ImageSource inside1, inside2;
                            // Tall folds cut the inside spread vertically into left and right
                            // faces.
                            CutBitmap(_thumbnails[1].Thumbnail, false, out inside1, out inside2);
                            preview3d.CardType = CardType.HalffoldTall;
                            preview3d.FaceWidth = _thumbnails[0].Thumbnail.Width;
                            preview3d.FaceHeight = _thumbnails[0].Thumbnail.Height;
                            preview3d.Face1 = _thumbnails[0].Thumbnail;
                            preview3d.Face2 = inside1;
                            preview3d.Face3 = inside2;
                            preview3d.Face4 = _thumbnails[2].Thumbnail;
                            btnPreview3D.Content = "Show Inside";
                        }

                        // Runs for both fold branches. preview3d is not collapsed, so it is the
                        // view that stays visible.
                        preview2d.Visibility = System.Windows.Visibility.Collapsed;
                        previewBooklet.Visibility = System.Windows.Visibility.Collapsed;
                        previewList.Visibility = System.Windows.Visibility.Collapsed;
                        displayFront = false;

                        if(_initWithInside) {
                            preview3d.OpenCard();
                        }
                    }
                    break;

                // Flat layouts show only the first thumbnail as a single image.
                case CalroriaLayoutType.FlatPage:
                case CalroriaLayoutType.FlatCards:
                case CalroriaLayoutType.Calendar:
                case CalroriaLayoutType.Gift:
                case CalroriaLayoutType.Envelope:
                case CalroriaLayoutType.Label:
                case CalroriaLayoutType.Certificate:
                    {
                        preview2d.Source = _thumbnails[0].Thumbnail;
                        preview3d.Visibility = System.Windows.Visibility.Collapsed;
                        previewBooklet.Visibility = System.Windows.Visibility.Collapsed;
                        previewList.Visibility = System.Windows.Visibility.Collapsed;
                        displayFront = false;
                    }
                    break;

                case CalroriaLayoutType.FullPages:
                    // Twice the page width, so two facing pages fit side by side.
                    previewBooklet.Width = _thumbnails[0].Thumbnail.Width * 2;
                    previewBooklet.Height = _thumbnails[0].Thumbnail.Height;
                    previewBooklet.ItemsSource = _thumbnails;

                    preview2d.Visibility = System.Windows.Visibility.Collapsed;
                    preview3d.Visibility = System.Windows.Visibility.Collapsed;
                    previewList.Visibility = System.Windows.Visibility.Collapsed;
                    displayFront = false;
                    break;
                }

                if (displayFront)
                {
                    // Clearing ItemsSource first makes the list rebind even if it already held the
                    // same list instance.
                    previewList.ItemsSource = null;
                    previewList.ItemsSource = _thumbnails;

                    preview2d.Visibility = System.Windows.Visibility.Collapsed;
                    preview3d.Visibility = System.Windows.Visibility.Collapsed;
                    previewBooklet.Visibility = System.Windows.Visibility.Collapsed;
                    previewList.Visibility = System.Windows.Visibility.Visible;
                }

                // The open/close button appears only when the 3D card is the visible view.
                btnPreview3D.Visibility = preview3d.Visibility;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                MessageBox.Show(msg);
            }

            // Reached after a completed setup or after a caught exception, but not after the early
            // return for closing.
            lblLoading.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Splits imgSrc into two halves by rendering it, unscaled (Stretch None), into a detached
        /// Grid sized to one half, and capturing that Grid with RenderTargetBitmap at 96 DPI.
        /// Measure, Arrange and UpdateLayout must run by hand because the Grid is in no window;
        /// without them it would render unsized. A negative margin of one half then shifts the
        /// image so that the second capture holds the other half. Example: an 800x600 source cut
        /// horizontally gives two 800x300 bitmaps, with the second shifted up 300. Odd sizes are
        /// truncated by the int cast, so a height of 601 gives 300-pixel halves.
        /// </summary>
        private void CutBitmap(ImageSource imgSrc, bool horizontalCut, out ImageSource imgDst1, out ImageSource imgDst2)
        {
            if(horizontalCut) {
                double width = imgSrc.Width;
                double height = imgSrc.Height / 2;
                Grid grid = new Grid();
                System.Windows.Controls.Image img = new System.Windows.Controls.Image();
                img.Source = imgSrc;
                img.Stretch = System.Windows.Media.Stretch.None;
                grid.Children.Add(img);
                grid.Measure(new System.Windows.Size(width, height));
                grid.Arrange(new Rect(0, 0, width, height));
                grid.UpdateLayout();
                RenderTargetBitmap bmp1 = new RenderTargetBitmap((int)width, (int)height, 96, 96, System.Windows.Media.PixelFormats.Default);
                bmp1.Render(grid);
                imgDst1 = bmp1;

                img.Margin = new Thickness(0, -height, 0, 0);
                grid.Measure(new System.Windows.Size(width, height));
                grid.Arrange(new Rect(0, 0, width, height));
                grid.UpdateLayout();
                RenderTargetBitmap bmp2 = new RenderTargetBitmap((int)width, (int)height, 96, 96, System.Windows.Media.PixelFormats.Default);
                bmp2.Render(grid);
                imgDst2 = bmp2;
            }
            else {
                double width = imgSrc.Width / 2;
                double height = imgSrc.Height;
                Grid grid = new Grid();
                System.Windows.Controls.Image img = new System.Windows.Controls.Image();
                img.Source = imgSrc;
                img.Stretch = System.Windows.Media.Stretch.None;
                grid.Children.Add(img);
                grid.Measure(new System.Windows.Size(width, height));
                grid.Arrange(new Rect(0, 0, width, height));
                grid.UpdateLayout();
                RenderTargetBitmap bmp1 = new RenderTargetBitmap((int)width, (int)height, 96, 96, System.Windows.Media.PixelFormats.Default);
                bmp1.Render(grid);
                imgDst1 = bmp1;

                // Shifts the image left by one half width; a 400-wide source gives two 200-wide
                // halves, the second starting at x = 200.
                img.Margin = new Thickness(-width, 0, 0, 0);
                grid.Measure(new System.Windows.Size(width, height));
                grid.Arrange(new Rect(0, 0, width, height));
                grid.UpdateLayout();
                RenderTargetBitmap bmp2 = new RenderTargetBitmap((int)width, (int)height, 96, 96, System.Windows.Media.PixelFormats.Default);
                bmp2.Render(grid);
                imgDst2 = bmp2;
            }
        }

        /// <summary>
        /// Fades the window in using the aniShow resource. FindResource throws if that resource is
        /// missing.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DoubleAnimation animation;
            animation = FindResource("aniShow") as DoubleAnimation;
            this.BeginAnimation(Window.OpacityProperty, animation);
        }

        /// <summary>
        /// Starts the preview setup only after the fade-in, so the views are built while the
        /// loading label is still showing.
        /// </summary>
        private void Show_Completed(object sender, EventArgs e)
        {
            _backgroundWorker.DoWork += backgroundWorker_DoWork;
            _backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;
            _backgroundWorker.RunWorkerAsync();
        }

        private bool GetThumbnails(out List<NavigationItemObject> thumbnails)
        {
            thumbnails = new List<NavigationItemObject>();

            return false;
        }

        /// <summary>
        /// Ignores faceName, width and height, returns the stored thumbnail at index unchanged and
        /// reports true. An index outside _thumbnails throws.
        /// </summary>
        private bool GetFaceThumbnail(int index, ref string faceName, int width, int height, ref ImageSource thumbnail)
        {
            thumbnail = _thumbnails[index].Thumbnail;
            return true;
        }

        // button clickers
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _closing = true;
        }

        /// <summary>
        /// Starts the fade-out only once. Hide_Completed then sets DialogResult, which closes the
        /// window.
        /// </summary>
        private void Close_Clicked(object sender, MouseButtonEventArgs e)
        {
            if (!_closing)
            {
                _closing = true;
                DoubleAnimation animation;
                animation = FindResource("aniHide") as DoubleAnimation;
                this.BeginAnimation(Window.OpacityProperty, animation);
            }
        }

        private void Hide_Completed(object sender, EventArgs e)
        {
            DialogResult = true;
        }

        /// <summary>
        /// Each action handler closes the dialog with a true result and records which action was
        /// chosen in UserAction.
        /// </summary>
        private void OnEditCard(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            UserAction = Action.Edit;
        }

        private void OnPrintCard(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            UserAction = Action.Print;
        }

        private void OnEmailCard(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            UserAction = Action.Email;
        }

        private void OnExportToPDF(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            UserAction = Action.ExportPDF;
        }

        private void ShareOnFacebook(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            UserAction = Action.Share;
        }


        private void AddFav_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            UserAction = Action.AddFavorite;
        }

        private void Zoom_Click(object sender, RoutedEventArgs e)
        {
            _abou2Zoom = true;
        }

        /// <summary>
        /// Hides and empties the magnifier and ends any pan. It reads neither argument, so
        /// MouseLeave calls it with nulls.
        /// </summary>
        private void Reset_Click(object sender, RoutedEventArgs e)
        {
            imgMagnified.Source = null;
            MagnifiedContainer.Visibility = System.Windows.Visibility.Collapsed;
            _captured = false;
        }

        private void MagnifiedContainer_MouseLeave(object sender, MouseEventArgs e)
        {
            Reset_Click(null, null);
        }

        /// <summary>
        /// Records where the drag started and the scroll offsets at that moment. Marking the event
        /// handled keeps the window-level handler from calling DragMove.
        /// </summary>
        private void MagnifiedContainer_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _captured = true;
            _ptLBtnDn = e.GetPosition(MagnifiedContainer);
            _ptOrgLBtnDn = new Point(MagnifiedContainer.HorizontalOffset, MagnifiedContainer.VerticalOffset);
            e.Handled = true;
        }

        private void MagnifiedContainer_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _captured = false;
            e.Handled = true;
        }

        /// <summary>
        /// Scrolls opposite to the pointer so the image follows it. Example: from a horizontal
        /// offset of 200, moving the pointer 50 right scrolls to 150.
        /// </summary>
        private void MagnifiedContainer_MouseMove(object sender, MouseEventArgs e)
        {
            if (_captured && imgMagnified.Source != null)
            {
                Point ptCurMove = e.GetPosition(MagnifiedContainer);
                Vector delta = ptCurMove - _ptLBtnDn;
                MagnifiedContainer.ScrollToHorizontalOffset(_ptOrgLBtnDn.X - delta.X);
                MagnifiedContainer.ScrollToVerticalOffset(_ptOrgLBtnDn.Y - delta.Y);
            }
        }

        /// <summary>
        /// Chooses an image to magnify for the visible view. The open 3D card shows the inside
        /// spread (index 1), and a booklet middle sheet shows its two facing pages combined. A list
        /// click shows the clicked item. Every other case falls back to the index in clickedOn,
        /// which defaults to 0. Because this is a Preview event marked handled, the click does not
        /// reach the preview controls while _abou2Zoom is true.
        /// </summary>
        private void Grid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_abou2Zoom)
            {
                int clickedOn = -1;
                if (preview2d.Visibility == System.Windows.Visibility.Visible)
                {
                    clickedOn = 0;
                }
                else if (preview3d.Visibility == System.Windows.Visibility.Visible)
                {
                    if (false == preview3d.IsOpened)
                    {
                        clickedOn = 0;
                    }
                    else
                    {
                        ImageSource thumbnail = null;
                        string faceName = "";
                        if (GetFaceThumbnail(1, ref faceName, ZOOMED_THUMBNAIL_WIDTH, ZOOMED_THUMBNAIL_HEIGHT, ref thumbnail))
                        {
                            imgMagnified.Source = thumbnail;
                            MagnifiedContainer.Visibility = System.Windows.Visibility.Visible;
                            e.Handled = true;
                            return;
                        }
                    }
                }
                else if (previewBooklet.Visibility == System.Windows.Visibility.Visible)
                {
                    // Sheet 0 is the front cover and sheet count/2 is the back cover. Example:
                    // with 6 thumbnails, sheet 3 shows index 5 and sheet 1 combines indexes 1 and
                    // 2 (sheet*2-1 and sheet*2).
                    int cntSheet = _thumbnails.Count;
                    if (0 == previewBooklet.CurrentSheetIndex)
                    {
                        clickedOn = 0;
                    }
                    else if (cntSheet / 2 == previewBooklet.CurrentSheetIndex)
                    {
                        clickedOn = cntSheet - 1;
                    }
                    else
                    {
                        ImageSource faceThumbnail1 = null;
                        ImageSource faceThumbnail2 = null;
                        string faceName1 = "";
                        string faceName2 = "";
                        int face2Index = previewBooklet.CurrentSheetIndex * 2;
                        int face1Index = face2Index - 1;
                        if (GetFaceThumbnail(face1Index, ref faceName1, ZOOMED_THUMBNAIL_WIDTH, ZOOMED_THUMBNAIL_HEIGHT, ref faceThumbnail1) &&
                            GetFaceThumbnail(face2Index, ref faceName2, ZOOMED_THUMBNAIL_WIDTH, ZOOMED_THUMBNAIL_HEIGHT, ref faceThumbnail2))
                        {
                            ImageSource combinedPreview = null;
                            if (preview3d.CombineFace(CardType.HalffoldTall, faceThumbnail1, faceThumbnail2, out combinedPreview))
                            {
                                imgMagnified.Source = combinedPreview;
                                MagnifiedContainer.Visibility = System.Windows.Visibility.Visible;
                                e.Handled = true;
                                return;
                            }
                        }
                    }
                }
                else if (previewList.Visibility == System.Windows.Visibility.Visible)
                {
                    var result = VisualTreeHelper.HitTest(previewList, e.GetPosition(previewList));

                    if (result != null && result.VisualHit != null)
                    {
                        // Walks up the visual tree from the hit element to the ListBoxItem that
                        // contains it, and shows that item's thumbnail.
                        for (DependencyObject e1 = result.VisualHit as UIElement; e1 != null; e1 = VisualTreeHelper.GetParent(e1))
                        {
                            if (e1 is ListBoxItem)
                            {
                                ListBoxItem lbi = e1 as ListBoxItem;
                                NavigationItemObject nio = lbi.DataContext as NavigationItemObject;
                                imgMagnified.Source = nio.Thumbnail;
                                MagnifiedContainer.Visibility = System.Windows.Visibility.Visible;
                                e.Handled = true;
                                return;
                            }
                        }
                    }
                }

                clickedOn = -1 == clickedOn ? 0 : clickedOn;

                ImageSource selectedFrontThumbanil = null;
                string frontFace = "";
                if (GetFaceThumbnail(clickedOn, ref frontFace, ZOOMED_THUMBNAIL_WIDTH, ZOOMED_THUMBNAIL_HEIGHT, ref selectedFrontThumbanil))
                {
                    imgMagnified.Source = selectedFrontThumbanil;
                    MagnifiedContainer.Visibility = System.Windows.Visibility.Visible;
                    // Layout is updated first so that ActualWidth and ScrollableWidth reflect the
                    // new image before the scroll ratios use them.
                    MagnifiedContainer.UpdateLayout();

                    // Make sure that the mouse position remain at the same position after zooming
                    // So even user just click the image twice, he/she will see a magnified version of same position.
                    Point ptMousePos = e.GetPosition(MagnifiedContainer);
                    // The pointer's share of the viewport sets the scroll share. Example: x = 300
                    // in a 600-wide container gives 0.5, which scrolls to half of ScrollableWidth.
                    double x_ratio = ptMousePos.X / MagnifiedContainer.ActualWidth;
                    double y_ratio = ptMousePos.Y / MagnifiedContainer.ActualHeight;

                    MagnifiedContainer.ScrollToHorizontalOffset(MagnifiedContainer.ScrollableWidth * x_ratio);
                    MagnifiedContainer.ScrollToVerticalOffset(MagnifiedContainer.ScrollableHeight * y_ratio);
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Keeps the toggle button's label and tooltip in line with whether the 3D card is open.
        /// </summary>
        void preview3d_CardStateChanged(object sender, EventArgs e)
        {
            if (preview3d.IsOpened)
            {
                btnPreview3D.Content = "Show Front";
                btnPreview3D.ToolTip = "Close Card";
            }
            else
            {
                btnPreview3D.Content = "Show Inside";
                btnPreview3D.ToolTip = "Open Card";
            }
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            Close_Clicked(null, null);
        }

        /// <summary>
        /// Toggles the 3D card. The label itself is updated by the CardStateChanged handler, not
        /// here.
        /// </summary>
        private void Preview3DAction_Clicked(object sender, RoutedEventArgs e)
        {
            if(preview3d.IsOpened) {
                preview3d.CloseCard();
            }
            else {
                preview3d.OpenCard();
            }
        }

        /// <summary>
        /// A double-click closes the window with a true result and leaves UserAction unchanged.
        /// </summary>
        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DialogResult = true;
        }
    }
}
