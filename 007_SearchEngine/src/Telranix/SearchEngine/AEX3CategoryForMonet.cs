/*
 * Walks the directory tree with the same rules as AEX3Category but creates AEX3CategoryForMonet
 * children, so every level below a root of this type keeps this type.
 */
namespace Telranix.SearchEngine
{
    using System.IO;

    /// <summary>
    /// Summary description for AEX3CategoryForMonet.
    /// </summary>
    public class AEX3CategoryForMonet : AEX3Category
    {
        public AEX3CategoryForMonet(AEX3Category pParent, string strAexFileName)
            : base(pParent, strAexFileName)
        {
        }

        public AEX3CategoryForMonet(string strAexFileName)
            : base(strAexFileName)
        {
        }

        /// <summary>
        /// This override is needed because the inherited method would create plain AEX3Category
        /// children, and the type would be lost one level down.
        /// </summary>
        protected override void LoadSubcategories()
        {
            if (IsDirectory())
            {
                int nEntry;

                DirectoryInfo[] innerDir = _DirectoryInfo.GetDirectories();
                FileInfo[] innerFile = _DirectoryInfo.GetFiles();

                for (nEntry = 0; nEntry < innerDir.Length; nEntry++)
                {
                    string strInnerDirPath = innerDir[nEntry].FullName;
                    // Each subdirectory becomes a child of this same type, which lists its own
                    // children through this same method.
                    _Subcategories.Add(new AEX3CategoryForMonet(this, strInnerDirPath));
                }
                for (nEntry = 0; nEntry < innerFile.Length; nEntry++)
                {
                    string ext = innerFile[nEntry].Extension;
                    if (0 == string.Compare(ext, ".aex", true) || 0 == string.Compare(ext, ".lax", true))
                    {
                        string strAexPath = innerFile[nEntry].FullName;
                        _Subcategories.Add(new AEX3CategoryForMonet(this, strAexPath));
                    }
                }
            }
        }
    }
}
