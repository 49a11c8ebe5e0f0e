/*
 * Builds a category tree from the file system: a category for a directory lists its subdirectories
 * and its .aex or .lax files as child categories, and each child points back to this one as its
 * parent.
 */
namespace Telranix.SearchEngine
{
    using System.IO;

    /// <summary>
    /// Summary description for AEX3Category.
    /// </summary>
    public class AEX3Category : Category
    {
        public AEX3Category(AEX3Category pParent, string strAexFileName)
            : base(pParent, strAexFileName)
        {
        }

        public AEX3Category(string strAexFileName)
            : base(strAexFileName)
        {
        }

        protected override void LoadSubcategories()
        {
            // Only directories get children, so a category for a file gets none added here.
            if (IsDirectory())
            {
                int nEntry;

                DirectoryInfo[] innerDir = _DirectoryInfo.GetDirectories();
                FileInfo[] innerFile = _DirectoryInfo.GetFiles();

                // Subdirectories are added before matching files, so they always come first in the
                // child list.
                for (nEntry = 0; nEntry < innerDir.Length; nEntry++)
                {
                    string strInnerDirPath = innerDir[nEntry].FullName;
                    _Subcategories.Add(new AEX3Category(this, strInnerDirPath));
                }
                for (nEntry = 0; nEntry < innerFile.Length; nEntry++)
                {
                    string ext = innerFile[nEntry].Extension;
                    // The compare ignores case and looks only at the last extension, so "A.AEX"
                    // matches but "a.aex.bak" (extension ".bak") does not.
                    if (0 == string.Compare(ext, ".aex", true) || 0 == string.Compare(ext, ".lax", true))
                    {
                        string strAexPath = innerFile[nEntry].FullName;
                        _Subcategories.Add(new AEX3Category(this, strAexPath));
                    }
                }
            }
        }
    }
}
