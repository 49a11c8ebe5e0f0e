using System.Collections.Generic;
using System.IO;
using AexReader;
using Telranix.SearchEngine.Search;

namespace Telranix.SearchEngine
{
    /// <summary>
    /// A node of the content tree: a folder, whose subcategories are listed by the subclass, or an
    /// .aex/.lax archive, whose images are the items and whose search index is stored beside it
    /// as "name_" + INDEX_DATA_FILENAME.
    /// </summary>
    public abstract class Category
    {
        protected const string INDEX_DATA_FILENAME = "index.dat";

        protected DirectoryInfo _DirectoryInfo;
        protected List<Category> _Subcategories = new List<Category>();
        protected List<IItem> _Items = new List<IItem>();
        protected SearchIndex<SearchItemIntId> _SearchIndex = new SearchIndex<SearchItemIntId>();

        private readonly string _Path;
        private bool _SubcategoriesLoaded;
        private bool _CategoryDataLoaded;
        private bool _IndexDataLoaded;

        protected Category(Category parent, string path) : this(path) { }

        protected Category(string path)
        {
            _Path = path;
            _DirectoryInfo = new DirectoryInfo(path);
        }

        /// <summary>Listed by LoadSubcategories on first use; the same list as _Subcategories.</summary>
        public List<Category> Subcategories
        {
            get
            {
                if (!_SubcategoriesLoaded)
                {
                    _SubcategoriesLoaded = true;
                    LoadSubcategories();
                }
                return _Subcategories;
            }
        }

        public virtual bool IsValid { get { return true; } }
        public virtual string DisplayName { get { return _Path; } }
        public virtual string ContentFolderPath { get { return _Path; } }

        public virtual string TreeName
        {
            get { return IsDirectory() ? _DirectoryInfo.Name : Path.GetFileNameWithoutExtension(_Path); }
        }

        public virtual string[] GetMostCommonKeywords(int nMostCommon)
        {
            return null;
        }

        /// <summary>
        /// The layouts of this subtree: all of them for empty text, else those the search index
        /// finds; sorted by ItemComparer.
        /// </summary>
        public virtual List<IItem> GetItemsBySearch(string strSearch)
        {
            List<IItem> items = new List<IItem>();
            FindItems(strSearch, items);
            items.Sort(new ItemComparer());
            return items;
        }

        private void FindItems(string strSearch, List<IItem> items)
        {
            foreach (Category category in Subcategories)
                category.FindItems(strSearch, items);
            if (!IsDirectory())
            {
                if (!_CategoryDataLoaded)
                    LoadCategoryData();
                if (string.IsNullOrEmpty(strSearch))
                {
                    items.AddRange(_Items);
                }
                else
                {
                    if (!_IndexDataLoaded)
                        LoadIndexData();
                    foreach (SearchItemIntId id in _SearchIndex.QueryItemsMatchingSearchString(strSearch))
                        items.Add(_Items[id.Id - 1]);
                }
            }
        }

        /// <summary>
        /// Generates and saves the category and index data of every archive in this subtree.
        /// </summary>
        public void GenerateData()
        {
            foreach (Category category in Subcategories)
                category.GenerateData();
            GenerateCategoryData();
            SaveCategoryData();
            GenerateIndexData();
            SaveIndexData();
        }

        public virtual void LoadIndexData()
        {
            if (!IsDirectory())
            {
                _IndexDataLoaded = true;
                _SearchIndex.Load(IndexFileName());
            }
        }

        protected abstract void LoadSubcategories();

        protected virtual void GenerateCategoryData()
        {
            if (!IsDirectory())
            {
                ClearCategoryData();
                LoadCategoryData();
            }
        }

        /// <summary>The archive itself holds the category data, so there is nothing to write.</summary>
        protected virtual void SaveCategoryData()
        {
        }

        protected virtual void GenerateIndexData()
        {
            if (!IsDirectory())
            {
                ClearIndexData();
                foreach (AEX3Layout layout in _Items)
                {
                    _SearchIndex.Add(new SearchItemIntId(layout.Id), layout.Keywords);
                    _SearchIndex.Add(new SearchItemIntId(layout.Id), SearchStringParser.ExtractTerms(layout.DisplayName));
                }
            }
        }

        protected virtual void SaveIndexData()
        {
            if (!IsDirectory())
                _SearchIndex.Save(IndexFileName());
        }

        public void ClearCategoryData()
        {
            _Items.Clear();
            _CategoryDataLoaded = false;
        }

        /// <summary>One AEX3Layout per image of the archive, with Id its 1-based position.</summary>
        public void LoadCategoryData()
        {
            _Items.Clear();
            _CategoryDataLoaded = true;
            List<string> names = AexProcessor.GetImageNameList(_Path);
            for (int i = 0; i < names.Count; i++)
                _Items.Add(new AEX3Layout(i + 1, names[i]));
        }

        public void ClearIndexData()
        {
            _SearchIndex = new SearchIndex<SearchItemIntId>();
        }

        protected bool IsDirectory()
        {
            return (_DirectoryInfo.Attributes & FileAttributes.Directory) == FileAttributes.Directory;
        }

        private string IndexFileName()
        {
            return Path.ChangeExtension(_Path, null) + "_" + INDEX_DATA_FILENAME;
        }
    }
}
