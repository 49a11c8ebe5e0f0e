/*
 * Builds a category tree from an XML content-tree file, then serves keyword searches and favorite
 * flags over it. LoadContentTree must run first: it sets basepath, which the search and favorite
 * code reads on every node, and it calls the factory methods that a subclass must override. A
 * node's search index comes from one of two places. It can be a sibling "_index.dat" file, or, for
 * ESD trees, an entry in one shared "ContentTree_index.dat" that is read into a static dictionary
 * keyed by relative path. Favorites are read by path and index into content items, and
 * SaveFavorites writes them back in the same form to the file LoadFavorites recorded.
 */
using ContentBroswer.Core;
using Welridex;
using Telranix.SearchEngine.Search;
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Remoting.Messaging;

namespace Telranix.ContentBrowser.Extension
{
    public class DiskCategoryItem : CategoryItem
    {
        public bool IsESDVersion { get; set; }
        private string basepath = string.Empty;

        // Search engine binary index cache
        private static Dictionary<string, byte[]> searchIndexDict = new Dictionary<string, byte[]>();
        /// <summary>
        /// Guards the static searchIndexDict, which background loads from AsyncLoadSearchIndex and
        /// searches may touch at the same time; each lock here covers just the if statement after
        /// it. The dictionary maps a lower-case relative path with extension, such as
        /// "graphics\frames.aex", to that node's serialized index bytes.
        /// </summary>
        private static readonly object searchIndexLock = new object();

        /// <summary>
        /// Reads records until the stream length is reached. Each record is an Int32 total length,
        /// an Int32 name length, the UTF-8 name, then totallength minus namelength data bytes.
        /// Example: totallength 20 and namelength 6 give a 6-byte name and 14 data bytes, and the
        /// next record starts 28 bytes on (20 plus the two 4-byte headers). Any exception,
        /// including a duplicate name from Dictionary.Add, ends the read silently and keeps the
        /// entries added so far.
        /// </summary>
        private void LoadIndexFileToMemory(Dictionary<string, byte[]> searchIndexDict, string indexpath)
        {
            FileStream fs = null;
            BinaryReader br = null;
            UTF8Encoding utf8 = new UTF8Encoding();
            try
            {
                fs = new FileStream(indexpath, FileMode.Open, FileAccess.Read);
                br = new BinaryReader(fs);
                int offSet = (int)fs.Length;
                int index = 0;
                while (index < offSet)
                {
                    int totallength = br.ReadInt32();
                    int namelength = br.ReadInt32();

                    int filecount = totallength - namelength;
                    byte[] name = new byte[namelength];
                    byte[] data = new byte[filecount];
                    br.Read(name, 0, namelength);
                    br.Read(data, 0, filecount);
                    string nametext = Encoding.UTF8.GetString(name, 0, namelength);
                    searchIndexDict.Add(nametext, data);

                    index += totallength + 8;
                }
            }
            catch (Exception ex) { }
            finally
            {
                if (br != null) br.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// Fills _searchIndex for this node or, when it has none of its own, for its descendants;
        /// it does nothing on a node whose index is already loaded. ESD trees outside "layouts -
        /// blanks\en-us" use the shared dictionary, and all other trees read an _index.dat file
        /// beside a node whose Path is a file.
        /// </summary>
        private void LoadSearchIndex()
        {
            if (_searchIndex == null)
            {
                if (IsESDVersion && !basepath.ToLower().Contains(@"layouts - blanks\en-us"))
                {
                    bool isParent = true;
                    // The root node (Path equals basepath) loads the shared file into the
                    // dictionary and keeps isParent true, so its children look up their keys only
                    // after the load.
                    if (Path.ToLower() == basepath.ToLower())
                    {
                        string indexpath = Path.ToLower() + @"\ContentTree_index.dat";
                        lock (searchIndexLock)
                        if (File.Exists(indexpath))
                        {

                            LoadIndexFileToMemory(searchIndexDict, indexpath);
                        }
                    }
                    else
                    {
                        // The key is the node's path relative to basepath, lower-cased, with
                        // leading backslashes trimmed; without an extension it gets ".aex" when
                        // the path contains "graphic" and ".lax" otherwise. Example: basepath
                        // c:\lib and Path c:\lib\Graphics\Frames give "graphics\frames.aex".
                        string indexString = Path.ToLower().Replace(basepath.ToLower(), "").TrimStart(new char[] { '\\' });
                        string extension = System.IO.Path.GetExtension(indexString);
                        if (string.IsNullOrEmpty(extension))
                            indexString += Path.ToLower().Contains("graphic") ? ".aex" : ".lax";
                        lock (searchIndexLock)
                        if (searchIndexDict.Count > 0 && searchIndexDict.ContainsKey(indexString))
                        {
                            SearchIndex<SearchItemIntId> searchIndex = new SearchIndex<SearchItemIntId>();
                            searchIndex.LoadBinary(searchIndexDict[indexString]);
                            _searchIndex = searchIndex;
                            isParent = false;
                        }
                    }
                    // Reached by the root and by any node whose key was absent; the children then
                    // try their own keys.
                    if (isParent)
                    {
                        foreach (DiskCategoryItem cate in CategoryChildren)
                            cate.LoadSearchIndex();
                    }
                }
                else
                {
                    if (File.Exists(Path))
                    {
                        // Example: Path c:\lib\frames.lax gives the index file
                        // c:\lib\frames_index.dat.
                        string dir = System.IO.Path.GetDirectoryName(Path);
                        string filename = System.IO.Path.GetFileNameWithoutExtension(Path) + "_index.dat";
                        string indexFile = System.IO.Path.Combine(dir, filename);

                        SearchIndex<SearchItemIntId> searchIndex = new SearchIndex<SearchItemIntId>();
                        searchIndex.Load(indexFile);
                        _searchIndex = searchIndex;
                    }
                    else if (Directory.Exists(Path))
                    {
                        // A directory with no file of its own defers to its children; a Path that
                        // is neither leaves _searchIndex null.
                        foreach (DiskCategoryItem cate in CategoryChildren)
                            cate.LoadSearchIndex();
                    }
                }

            }

        }

        /// <summary>
        /// Depth-first, pre-order search of this subtree for the node whose Path equals path
        /// ignoring case; returns the first match, or null when none matches.
        /// </summary>
        public DiskCategoryItem GetCategoryItem(string path)
        {
            if (string.Compare(Path, path, true) == 0)
                return this;

            foreach (DiskCategoryItem cate in CategoryChildren)
            {
                DiskCategoryItem child = cate.GetCategoryItem(path);
                if (child != null)
                    return child;
            }

            return null;
        }

        // search the current node for what is in the search text box
        public override List<ContentItem> GetSearchResult(string keyword)
        {
            // Results from this node come first, then each category child's results in child
            // order; children are searched whether or not this node had content.
            List<ContentItem> ret = new List<ContentItem>();
            if (string.IsNullOrEmpty(keyword))
            {
                // get everything in path if nothing is input in the search text box
                if (ContentChildren.Count > 0) // no need to go down to child category item
                {
                    // An empty or null keyword returns every content item in the subtree, in tree
                    // order.
                    ret.AddRange(ContentChildren);
                }
            }
            else // something is in the search text box so search things
            {
                if (ContentChildren.Count > 0) // no need to go down to child category item
                {
                    // search by index to get the textures from the keywords
                    if (!basepath.ToLower().Contains("bonus graphics")) // no search engine needed for Bonus Graphics
                    {
                        // The index is loaded on the first search if AsyncLoadSearchIndex has not
                        // already loaded it.
                        if (_searchIndex == null)
                        {
                            string indexpath = basepath.ToLower() + @"\ContentTree_index.dat";
                            // An ESD tree with a shared index file fills the dictionary once (the
                            // Count check), then looks up this node's key the same way
                            // LoadSearchIndex does; in all other cases the _index.dat beside Path
                            // is loaded directly.
                            if (IsESDVersion && File.Exists(indexpath))
                            {
                                lock (searchIndexLock)
                                if (searchIndexDict.Count == 0) // load the search index only once
                                {
                                    LoadIndexFileToMemory(searchIndexDict, indexpath);
                                }
                                string indexString = Path.ToLower().Replace(basepath.ToLower(), "").TrimStart(new char[] { '\\' });
                                string extension = System.IO.Path.GetExtension(indexString);
                                if (string.IsNullOrEmpty(extension))
                                    indexString += Path.ToLower().Contains("graphic") ? ".aex" : ".lax";
                                lock (searchIndexLock)
                                if (searchIndexDict.Count > 0 && searchIndexDict.ContainsKey(indexString))
                                {
                                    SearchIndex<SearchItemIntId> searchIndex = new SearchIndex<SearchItemIntId>();
                                    searchIndex.LoadBinary(searchIndexDict[indexString]);
                                    _searchIndex = searchIndex;
                                }
                            }
                            else
                            {
                                string dir = System.IO.Path.GetDirectoryName(Path);
                                string filename = System.IO.Path.GetFileNameWithoutExtension(Path) + "_index.dat";
                                string indexFile = System.IO.Path.Combine(dir, filename);
                                _searchIndex = new SearchIndex<SearchItemIntId>();
                                _searchIndex.Load(indexFile);
                            }
                        }
                        // If the ESD lookup found no key, _searchIndex is still null here and the
                        // index query is skipped.
                        SearchResult<SearchItemIntId> sr = _searchIndex != null ? _searchIndex.QueryItemsBySearchExpression(keyword) : null;

                        // Index ids are offset by GetSearchIndexBase: with a base of 0, id 3 maps
                        // to ContentChildren[3]. An id past the end is reported through
                        // CSReportError and skipped, so the other hits are still returned.
                        int idBase = GetSearchIndexBase();
                        if (sr != null)
                        foreach (SearchItemIntId id in sr)
                        {
                            try
                            {
                                ContentItem contentItem = ContentChildren[id.Id - idBase];
                                ret.Add(contentItem);
                            }
                            catch (ArgumentOutOfRangeException e)
                            {
                                CSReportError.ReportError("Search index is out of range. Content path: " + Path);
                            }
                        }
                        // For the "layouts - blanks\en-us" tree, the index hits are topped up with
                        // case-insensitive name matches, skipping items already found.
                        if (basepath.ToLower().Contains(@"layouts - blanks\en-us"))
                        {
                            foreach (ContentItem contentItem in ContentChildren)
                            {
                                if (contentItem.Name.ToLower().Contains(keyword.ToLower()) && !ret.Contains(contentItem))
                                {
                                    ret.Add(contentItem);
                                }
                            }
                        }

                    }

                    // search by name to get the textures from the keywords
                    else
                    {
                        // Trees under "bonus graphics" use name matching only: a case-insensitive
                        // substring test of the keyword against each item's Name.
                        foreach (ContentItem contentItem in ContentChildren)
                        {
                            if (contentItem.Name.ToLower().Contains(keyword.ToLower()) && !ret.Contains(contentItem))
                            {
                                ret.Add(contentItem);
                            }
                        }
                    }

                }
            }

            foreach (CategoryItem cate in CategoryChildren) // recursively go down to child category item
            {
                List<ContentItem> childResult = cate.GetSearchResult(keyword);
                ret.AddRange(childResult);
            }

            return ret;
        }

        private bool _isSelected;
        /// <summary>
        /// Raises change notification so a bound view sees the new value; IsExpanded below works
        /// the same way.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        private bool _isExpanded;
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                _isExpanded = value;
                RaisePropertyChanged("IsExpanded");
            }
        }

        private string _favoriteStoragePath;
        /// <summary>
        /// Set by LoadSearchIndex or by GetSearchResult on first use, possibly from a background
        /// thread; once it is non-null, neither method loads again.
        /// </summary>
        private SearchIndex<SearchItemIntId> _searchIndex;

        #region Async load search index
        delegate void AsynLoadSearchIndexDelegate(DiskCategoryItem ci);

        /// <summary>
        /// Runs LoadSearchIndex for this node on a thread-pool thread through the delegate's
        /// BeginInvoke, unless an index is already loaded, and returns at once.
        /// </summary>
        public void AsyncLoadSearchIndex()
        {
            if (_searchIndex == null)
            {
                AsynLoadSearchIndexDelegate del = new AsynLoadSearchIndexDelegate(AsynLoadSearchIndexThread);
                del.BeginInvoke(this, new AsyncCallback(AsynLoadSearchIndexThread_Completed), null);
            }
        }

        private void AsynLoadSearchIndexThread(DiskCategoryItem ci)
        {
            ci.LoadSearchIndex();
        }

        private void AsynLoadSearchIndexThread_Completed(IAsyncResult iar)
        {
            AsyncResult ar = iar as AsyncResult;
            AsynLoadSearchIndexDelegate del = ar.AsyncDelegate as AsynLoadSearchIndexDelegate;
            try
            {
                // EndInvoke rethrows any exception LoadSearchIndex threw on the worker thread, so
                // a failed load is reported here rather than lost.
                del.EndInvoke(iar);
            }
            catch (Exception)
            {
                CSReportError.ReportError("Search index failed to load. Content path: " + Path);
            }
        }

        /// <summary>
        /// Offset subtracted from each search id to get a position in ContentChildren; a subclass
        /// whose index numbers items from another start overrides it.
        /// </summary>
        protected virtual int GetSearchIndexBase()
        {
            return 0;
        }

        #endregion

        /// <summary>
        /// Must be called on the root before searching or loading favorites: it sets basepath to
        /// the XML file's directory and builds the whole tree below this node. The document
        /// element's first child must be an element, because it is passed on as the root category's
        /// node.
        /// </summary>
        public void LoadContentTree(string xmlPath)
        {
            // build the path for name of the content tree
            string dir = System.IO.Path.GetDirectoryName(xmlPath);
            basepath = dir;
            // parse the content tree
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external references in the document, such as DTDs, are not
            // fetched.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xmlPath);
            XmlElement docElement = xmlDoc.DocumentElement;
            if (docElement != null)
            {
                XmlElement rootElement = docElement.FirstChild as XmlElement;
                LoadCategoryNode(rootElement, this, dir);
                // Sorting runs after the whole tree is built, so categories end up in name order
                // rather than file order; content items keep file order.
                SortCategories();
            }
        }

        void SortCategories()
        {
            // Names are compared with string.CompareTo, which is culture-sensitive; when either
            // name is null, the pair counts as equal.
            Comparison<CategoryItem> compare =
                new Comparison<CategoryItem>((left, right) =>
                {
                    if (left.Name != null && right.Name != null)
                        return left.Name.CompareTo(right.Name);
                    else
                        return 0;
                });
            SortCategoriesByName(this, compare);
        }


        /// <summary>
        /// Sorts each level's category list in place, top down through the subtree.
        /// </summary>
        private void SortCategoriesByName(CategoryItem diskCategoryItem, Comparison<CategoryItem> comparer)
        {
            diskCategoryItem.CategoryChildren.Sort(comparer);
            foreach (CategoryItem child in diskCategoryItem.CategoryChildren)
            {
                SortCategoriesByName(child, comparer);
            }
        }


        /// <summary>
        /// Throws unless a subclass overrides it. LoadCategoryNode calls both factories on the root
        /// instance, so the root's type decides the type of every node; LibraryCategoryItem
        /// overrides both.
        /// </summary>
        protected virtual DiskCategoryItem CreateCategoryInstance()
        {
            throw new Exception("Must override");
        }

        protected virtual DiskContentItem CreateContentInstance()
        {
            throw new Exception("Must override");
        }

        /// <summary>
        /// Hook applied to every category name read from the XML; the default returns it unchanged.
        /// </summary>
        protected virtual string FormatCategoryName(string orginalName)
        {
            return orginalName;
        }

        /// <summary>
        /// Runs on the root instance for every node, so IsESDVersion, basepath and the factories
        /// used are always the root's; cate is the node being filled. Each element needs a "name"
        /// attribute, and every child node must be an element, because the loops cast each one to
        /// XmlElement.
        /// </summary>
        private void LoadCategoryNode(XmlElement elem, DiskCategoryItem cate, string rootPath)
        {
            cate.Name = FormatCategoryName(elem.Attributes["name"].Value);

            // A "path" attribute is combined with the tree file's directory, not with the parent's
            // Path, since rootPath is passed down unchanged; without one, the category takes that
            // directory itself. Example: path "Graphics\Frames.aex" under c:\lib gives
            // c:\lib\Graphics\Frames.aex.
            XmlAttribute attr = elem.Attributes["path"];
            if (attr != null)
            {
                // following category items use path 
                cate.Path = System.IO.Path.Combine(rootPath, attr.Value);
            }
            else
            {
                // content items under an category item 
                cate.Path = rootPath;
            }

            // Only the presence of "hascontent" matters, not its value: with it, every child
            // element is a content item; without it, every child is a category.
            bool hasContent = elem.Attributes["hascontent"] != null;
            if (hasContent) // current element has content child
            {
                XmlElement elemContents = elem;
                // Non-ESD trees, and any tree whose basepath contains "blanks", number items by
                // position from 1 and mark them as not ESD. Items count as blank templates when
                // the category path contains "graphics", "- blanks" or "wizardsus\blanks".
                if (!IsESDVersion || basepath.ToLower().Contains(@"layouts - blanks") || basepath.ToLower().Contains("blanks"))
                {
                    int index = 1;
                    foreach (XmlElement contentElem in elemContents.ChildNodes)
                    {
                        DiskContentItem content = CreateContentInstance();
                        content.Name = contentElem.Attributes["name"].Value;
                        content.Parent = cate;
                        content.ContentPath = cate.Path;
                        content.IsESDVersion = false;
                        content.ContentIndex = index;
                        content.IsBlankTemplate = cate.Path.ToLower().Contains("graphics") ? true :
                        cate.Path.ToLower().Contains(@"- blanks") | cate.Path.ToLower().Contains(@"wizardsus\blanks") ? true : false;
                        cate.ContentChildren.Add(content);
                        index++;
                    }
                }
                else
                {
                    foreach (XmlElement contentElem in elemContents.ChildNodes) // each content child has attribute name
                    {
                        DiskContentItem content = CreateContentInstance();
                        content.Name = contentElem.Attributes["name"].Value;
                        content.Parent = cate;
                        content.ContentPath = cate.Path;
                        content.IsESDVersion = IsESDVersion;
                        // ESD items take their index from the "index" attribute, which must parse
                        // as a 16-bit integer, and are blank templates only under a "graphics"
                        // path.
                        content.ContentIndex = Convert.ToInt16(contentElem.Attributes["index"].Value);
                        content.IsBlankTemplate = cate.Path.ToLower().Contains("graphics") ? true : false;
                        cate.ContentChildren.Add(content);
                    }
                }

            }
            else // current element has category child
            {
                foreach (XmlElement childElem in elem.ChildNodes)
                {
                    DiskCategoryItem childCate = CreateCategoryInstance();
                    childCate.Parent = cate;
                    // IsESDVersion and basepath are copied before recursing, so search and
                    // favorite methods later called on the child see the root's values.
                    childCate.IsESDVersion = IsESDVersion;
                    childCate.basepath = basepath;
                    cate.CategoryChildren.Add(childCate);
                    LoadCategoryNode(childElem, childCate, rootPath);
                }
            }
        }

        ///<summary>
        /// LoadFavorites
        ///</summary>
        public void LoadFavorites(string filename)
        {
            // The path is kept even when the file does not exist yet, so SaveFavorites can create
            // it.
            _favoriteStoragePath = filename; // record it so we can save the favorite flags when quit

            if (!File.Exists(filename))
                return;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(filename);
                XmlNodeList nodes = doc.GetElementsByTagName("favorite");
                // Groups indexes by the saved path, so entries for the same category collect into
                // one list. A missing attribute or an unparsable index throws before
                // MarkFavoriteFlag runs, so nothing from that file is marked.
                Dictionary<string, List<int>> favorateMap = new Dictionary<string, List<int>>();
                foreach (XmlElement favorite in nodes)
                {
                    string path = favorite.Attributes["path"].Value;
                    if (!favorateMap.ContainsKey(path))
                        favorateMap.Add(path, new List<int>());
                    favorateMap[path].Add(int.Parse(favorite.Attributes["index"].Value));
                }
                MarkFavoriteFlag(favorateMap);
            }
            catch
            {
            }
        }

        ///<summary>
        /// MarkFavoriteFlag
        ///</summary>
        private void MarkFavoriteFlag(Dictionary<string, List<int>> favorateMap)
        {
            // Path must match the saved path exactly, case included, because the dictionary uses
            // the default string comparer. It does match, since SaveFavorites writes ContentPath,
            // which is the category Path.
            if (ContentChildren.Count > 0)
            {
                if (favorateMap.ContainsKey(Path))
                {
                    List<int> contentIndexList = favorateMap[Path];
                    try
                    {
                        // Example: a saved index of 3 in a non-ESD tree marks ContentChildren[2].
                        // An index out of range throws, and the catch below skips the rest of this
                        // node's list.
                        foreach (int index in contentIndexList)
                        {
                            // The stored index is 1-based, except in ESD layouts and wizardsus
                            // folders other than blanks, where it is used as is.
                            if (!IsESDVersion)
                                (ContentChildren[index - 1] as DiskContentItem).IsFavorite = true;
                            else
                            {
                                if (!basepath.ToLower().Contains("blanks") && (basepath.ToLower().Contains("layouts") || basepath.ToLower().Contains("wizardsus")))
                                    (ContentChildren[index] as DiskContentItem).IsFavorite = true;
                                else
                                    (ContentChildren[index - 1] as DiskContentItem).IsFavorite = true;
                            }
                        }
                    }
                    catch { }
                }
            }
            else
            {
                // A node with content items does not visit its category children, matching how
                // LoadCategoryNode builds the tree.
                foreach (DiskCategoryItem cate in CategoryChildren)
                    cate.MarkFavoriteFlag(favorateMap);
            }
        }

        ///<summary>
        /// GetFavorites
        ///</summary>
        public List<ContentItem> GetFavorites()
        {
            List<ContentItem> ret = new List<ContentItem>();
            GetFavoritesRecursively(ret);
            return ret;
        }

        ///<summary>
        /// GetFavoritesRecursively
        ///</summary>
        public void GetFavoritesRecursively(List<ContentItem> list)
        {
            // Appends favorite items in tree order; like MarkFavoriteFlag, it descends into
            // categories only from nodes without content items.
            if (ContentChildren.Count > 0)
            {
                foreach (DiskContentItem item in ContentChildren)
                {
                    if (item.IsFavorite)
                        list.Add(item);
                }
            }
            else
            {
                foreach (DiskCategoryItem cate in CategoryChildren)
                    cate.GetFavoritesRecursively(list);
            }
        }

        /// <summary>
        /// SaveFavorites
        /// </summary>
        public void SaveFavorites()
        {
            // Needs LoadFavorites to have set _favoriteStoragePath first; it overwrites that file
            // with a favorites element holding one favorite element per flagged item.
            XmlTextWriter writer = new XmlTextWriter(_favoriteStoragePath, Encoding.UTF8);
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            writer.WriteStartElement("favorites");

            BuildFavoriteXmlNode(writer);

            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();
        }

        private void BuildFavoriteXmlNode(XmlTextWriter writer)
        {
            if (ContentChildren.Count > 0)
            {
                foreach (DiskContentItem item in ContentChildren)
                {
                    if (item.IsFavorite)
                    {
                        writer.WriteStartElement("favorite");
                        writer.WriteAttributeString("path", item.ContentPath);
                        // ContentIndex is written as stored; MarkFavoriteFlag converts this value
                        // back to a list position on the next load.
                        writer.WriteAttributeString("index", item.ContentIndex.ToString());
                        writer.WriteEndElement();
                    }
                }
            }
            else
            {
                foreach (DiskCategoryItem cate in CategoryChildren)
                {
                    cate.BuildFavoriteXmlNode(writer);
                }
            }
        }

    }

}
