using System.Windows.Media;


namespace Telranix.ContentBrowser.Extension.ItemInterfaces
{
    /// <summary>
    /// Thumbnail and its display property.
    /// </summary>
    public interface IThumbnailItem
    {
        /// <summary>
        /// Gets the thumbnail.
        /// </summary>
        ImageSource Thumbnail { get; }
    }
}
