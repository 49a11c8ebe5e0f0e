/*
 * Disk content item for library images whose only customization is returning 2 as its default
 * thumbnail size index.
 */
using System.Windows.Threading;
using Telranix.ContentBrowser.Extension.ItemInterfaces;

namespace Telranix.ContentBrowser.Extension.LibraryItems
{
    public class LibraryImageItem : DiskContentItem
    {
        protected override int GetDefaultThumbnailSizeIndex() {
            return 2;
        }
    }
}
