namespace Telranix.ContentBrowser.Extension.ItemInterfaces
{
    /// <summary>
    /// Thumbnail offered in several sizes, chosen by index.
    /// </summary>
    public interface IMipmappedThumbnail : IThumbnailItem
    {
        /// <summary>
        /// Gets or sets the index of the thumbnail size.
        /// </summary>
        int ThumbnailSizeIndex { get; set; }
    }
}
