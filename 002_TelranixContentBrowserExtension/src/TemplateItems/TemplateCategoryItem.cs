/*
 * Category item for templates. Its factory overrides produce TemplateCategoryItem children and
 * TemplateImageItem content, its search index base is 1, and it shortens display names whose first
 * two characters repeat.
 */
using System.Windows.Threading;

namespace Telranix.ContentBrowser.Extension.TemplateItems
{
    public class TemplateCategoryItem : DiskCategoryItem
    {
        protected override DiskCategoryItem CreateCategoryInstance() {
            return new TemplateCategoryItem();
        }

        protected override DiskContentItem CreateContentInstance() {
            return new TemplateImageItem();
        }

        protected override int GetSearchIndexBase() {
            return 1;
        }

        protected override string FormatCategoryName(string orginalName)
        {
            // If the first 2 characters are repeated as the next 2 characters,
            // we drop the first 2 characters:
            if (orginalName.Length > 4 &&
                orginalName[0] == orginalName[2] &&
                orginalName[1] == orginalName[3])
            {
                // For example, "1010Shapes" becomes "10Shapes". A name of exactly four characters,
                // such as "abab", stays unchanged because the length must exceed 4.
                return orginalName.Remove(0, 2);
            }

            return orginalName;
        }

    }
}
