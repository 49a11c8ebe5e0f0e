/*
 * Library variant of the disk category tree: its factories make every category a
 * LibraryCategoryItem and every content item a LibraryImageItem.
 */
namespace Telranix.ContentBrowser.Extension.LibraryItems
{
    public class LibraryCategoryItem : DiskCategoryItem
    {
        protected override DiskCategoryItem CreateCategoryInstance()
        {
            return new LibraryCategoryItem();
        }

        protected override DiskContentItem CreateContentInstance()
        {
            return new LibraryImageItem();
        }
    }
}
