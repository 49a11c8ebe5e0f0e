using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace IxvoLia.Control
{
    /// <summary>
    /// Lists the pages of a preview side by side, each as its thumbnail over its description; the
    /// items are NavigationItemObjects, each the DataContext of its ListBoxItem.
    /// </summary>
    public class FacePreview : ListBox
    {
        public FacePreview()
        {
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(WrapPanel));
            ItemsPanel = new ItemsPanelTemplate(panel);

            FrameworkElementFactory page = new FrameworkElementFactory(typeof(StackPanel));
            FrameworkElementFactory image = new FrameworkElementFactory(typeof(Image));
            image.SetBinding(Image.SourceProperty, new Binding("Thumbnail"));
            image.SetValue(Image.StretchProperty, Stretch.None);
            FrameworkElementFactory caption = new FrameworkElementFactory(typeof(TextBlock));
            caption.SetBinding(TextBlock.TextProperty, new Binding("Description"));
            caption.SetValue(TextBlock.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            page.AppendChild(image);
            page.AppendChild(caption);
            ItemTemplate = new DataTemplate { VisualTree = page };
        }
    }
}
