/*
 * Exposes a folder tree of layout files as search categories. Each directory becomes a category
 * whose children are its subdirectories and its .aex/.lax files, and each such file becomes a leaf
 * category holding layouts. A search walks the tree depth first. It loads a leaf's layouts, and
 * then its keyword index, only on first use, guarded by two delay flags. Index entries combine
 * each layout's keywords, terms from its display name and terms from its path below a
 * registry-configured base folder.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using Telranix.SearchEngine;
using Telranix.SearchEngine.Search;
using Microsoft.Win32;

public class AEX3Category : Telranix.SearchEngine.Category
{
    //properties
    static protected string m_strTemplatePath =null;
    /// <summary>
    /// Read from the registry on first access and cached. A missing value yields an empty string,
    /// which callers treat as no base folder. A missing key yields null, so the lookup is repeated
    /// on every access.
    /// </summary>
    static private   string TemplatePath
    {
        get
        {
            if(m_strTemplatePath==null)
            {
                m_strTemplatePath = (string) Registry.GetValue(
                    @"HKEY_LOCAL_MACHINE\SOFTWARE\Sample Publisher\Greeting Card Factory Deluxe\8.0\Directories\DefaultLayoutFolder", "Predesigned", string.Empty);
            }
            return m_strTemplatePath;
        }
    }

    static protected string m_strLibraryPath = null;
    /// <summary>
    /// Uses the same caching as TemplatePath, reading the registry value for the graphics
    /// collection folder.
    /// </summary>
    static private string LibraryPath
    {
        get
        {
            if (m_strLibraryPath == null)
            {
                m_strLibraryPath = (string)Registry.GetValue(
                    @"HKEY_LOCAL_MACHINE\SOFTWARE\Sample Publisher\Greeting Card Factory Deluxe\8.0\Directories", "Graphics Collection Folder", string.Empty);
            }
            return m_strLibraryPath;
        }
    }

    /// <summary>
    /// Full path of the directory or .aex/.lax file this category stands for; it is also returned
    /// as the display name and content folder path.
    /// </summary>
    protected string m_strAexFileName;

    /// <summary>
    /// Set until the layouts of a file category have been loaded; it is cleared just before loading
    /// so the load happens once.
    /// </summary>
    protected bool   m_bCategoryLoadDelayed;
    /// <summary>
    /// Set until the search index file has been loaded; LoadIndexData does nothing while it is set.
    /// </summary>
    protected bool   m_bIndexLoadDelayed;

    // Construction
    public AEX3Category(AEX3Category pParent, string strAexFileName) : base(pParent, strAexFileName)
    {
        Initialize(strAexFileName);
    }

    public AEX3Category(string strAexFileName) : base(strAexFileName)
    {
        Initialize(strAexFileName);
    }

    // Validates this category against current change stock definition
    public override bool IsValid { 
        get 
        {
            return(true);
        } 
    }

    public override string DisplayName
    {
        get
        {
            return(m_strAexFileName);
        }
    }

    public override string TreeName
    {
        get
        {
            // Directories show their own name and files their name without extension, so
            // "C:\Cards\Fun.aex" gives "Fun".
            if (IsDirectory())
            {
                return (_DirectoryInfo.Name);
            }
            else // aex3/lax file
            {
                return (Path.GetFileNameWithoutExtension(m_strAexFileName));
            }
        }
    }

    public override string ContentFolderPath
    {
        get
        {
            return(m_strAexFileName);
        }
    }

    /// <summary>
    /// Returns the most common keywords
    /// </summary>
    /// <param name="nMostCommon">Number of most common terms to return</param>
    public override string[] GetMostCommonKeywords(int nMostCommon)
    {
        return null;
    }
    
    public override List<IItem> GetItemsBySearch(string strSearch)
    {
        List<IItem> layouts = new List<IItem>();

        FindLayouts(strSearch,layouts);

        // Items are gathered in tree order and then reordered by ItemComparer, so the returned
        // order is the comparer's.
        layouts.Sort(new ItemComparer());

        return layouts;
    }
    
    /// <summary>
    /// This function is called only if LoadIndexDataOnStartup is false
    /// </summary>
    public override void LoadIndexData()
    {
        // Runs only once the delay flag has been cleared, which FindLayouts does first, and only
        // for file categories.
        if(!m_bIndexLoadDelayed && !IsDirectory())
        {
            string strFileName = Path.ChangeExtension(m_strAexFileName,null);
            // The index lives beside the layout file: "C:\Cards\Fun.aex" becomes "C:\Cards\Fun_"
            // followed by INDEX_DATA_FILENAME. SaveIndexData builds the same name.
            strFileName = strFileName + "_" + INDEX_DATA_FILENAME;

            _SearchIndex.Load(strFileName);
        }
    }
    
    protected override void LoadSubcategories()
    {
        if(IsDirectory())
        {
            DirectoryInfo[] arrSubDirs  = _DirectoryInfo.GetDirectories(); 
            FileInfo[]      arrSubFiles = _DirectoryInfo.GetFiles();


            // Subdirectories are added before files, each as a child category with this one as
            // parent.
            for(int i = 0; i<arrSubDirs.Length; i++)
            {
                string strDir = arrSubDirs[i].FullName;
                AEX3Category pSmartCategory = new AEX3Category(this,strDir);

                _Subcategories.Add(pSmartCategory);
            }


            for(int i = 0; i<arrSubFiles.Length; i++)
            {
                string strExt = arrSubFiles[i].Extension;
                // Only .aex and .lax extensions, compared case-insensitively, become children; all
                // other files are ignored.
                if(string.Compare(strExt,".aex",true ) == 0 || 
                    string.Compare(strExt,".lax",true ) == 0   )
                {
                    string strFileName  = arrSubFiles[i].FullName;
                    AEX3Category pSmartCategory = new AEX3Category(this,strFileName);

                    _Subcategories.Add(pSmartCategory);
                }
            }
        }
    }

    protected override void GenerateCategoryData()
    {
        if(!IsDirectory())
        {
            // Regenerating clears the old data and marks the category as loaded, so a later search
            // does not load it a second time.
            ClearCategoryData();

            m_bCategoryLoadDelayed = false;
            LoadCategoryData();
        }
    }   
    
    protected override void SaveCategoryData()
    {
    }

    protected override void GenerateIndexData()
    {
        if(!IsDirectory())
        {
            ClearIndexData();
            string[] keywords;

            AEX3Layout layout;

            string strTermsFilePath = null;
            // The template folder is tested first, so a path under both base folders takes its
            // terms from the template folder.
            if (! string.IsNullOrEmpty(TemplatePath) && this.m_strAexFileName.StartsWith(TemplatePath, StringComparison.OrdinalIgnoreCase))
            {
                //if we are in the template directory append the terms derived from the portions of the filepath exceeding the common directory
                strTermsFilePath = TemplatePath;
            }
            else if(! string.IsNullOrEmpty(LibraryPath) && this.m_strAexFileName.StartsWith(LibraryPath, StringComparison.OrdinalIgnoreCase))
            {
                //if we are in the graphics library append the terms derived from the portions of the filepath exceeding the common directory
                strTermsFilePath = LibraryPath;
            }

            string[] termsFromFilePath = null;
            if(strTermsFilePath != null)
            {
                //remove the base folder
                string filepathTerms        = this.m_strAexFileName.Substring(strTermsFilePath.Length);

                //remove the file extension
                string extension = System.IO.Path.GetExtension(filepathTerms);
                // With base "C:\T" and file "C:\T\Birthday\Fun.aex", this leaves "\Birthday\Fun",
                // which is then split into search terms.
                filepathTerms = filepathTerms.Remove(filepathTerms.Length-extension.Length);
                termsFromFilePath = Telranix.SearchEngine.Search.SearchStringParser.ExtractTerms(filepathTerms);
            }

            // Each layout is added to the index under its Id up to three times: its own keywords,
            // terms from its display name and, when present, the shared path terms.
            for(int i = 0; i< _Items.Count; i++)
            {
                layout = (AEX3Layout)_Items[i];
                keywords = layout.Keywords;
                
                _SearchIndex.Add(new SearchItemIntId(layout.Id),keywords);

                // Since we do sort items, the index for the displayname has not relevance with the item array index
                string [] termsFromDisplayName = Telranix.SearchEngine.Search.SearchStringParser.ExtractTerms(layout.DisplayName); 
                _SearchIndex.Add(new SearchItemIntId(layout.Id),termsFromDisplayName);

                if(termsFromFilePath != null)
                {
                    _SearchIndex.Add(new SearchItemIntId(layout.Id),termsFromFilePath);
                }
            }
        }
    }

    /// <summary>
    /// Because of the funky load/save mechanism ( data in another xmlfile with same path and name)
    /// </summary>
    protected override void SaveIndexData()
    {
      if(!IsDirectory())
      {
            string strFileName = Path.ChangeExtension(m_strAexFileName,null);
            strFileName = strFileName + "_" + INDEX_DATA_FILENAME;

            _SearchIndex.Save(strFileName);
      }
    }

    protected void Initialize(string strAexFileName)
    {
        m_strAexFileName = strAexFileName;
        // Both flags start set so that nothing is read from disk until the first search reaches
        // this category.
        m_bCategoryLoadDelayed = true;
        m_bIndexLoadDelayed = true;
    }
   
    protected void FindLayouts(string strSearch, List<IItem> layouts)
    {
        // We match all files at one level before going up to the next parent
        for(int i = 0; i<base.Subcategories.Count; i++)
        {
            ((AEX3Category)_Subcategories[i]).FindLayouts(strSearch,layouts);
        }

        // This branch is a.ex3 file
        if(!IsDirectory())
        {
            if(m_bCategoryLoadDelayed)
            {
                m_bCategoryLoadDelayed = false;
                // The layouts of a file are loaded on the first search that visits it.
                LoadCategoryData();
            }

            // A null or empty search returns every layout of the file without touching the index.
            if(string.IsNullOrEmpty(strSearch))
            {
                layouts.AddRange(_Items);
            }
            else
            {
                if(m_bIndexLoadDelayed)
                {
                    m_bIndexLoadDelayed = false;
                    LoadIndexData();
                }

                List<SearchItemIntId> queryItems = _SearchIndex.QueryItemsMatchingSearchString(strSearch).ItemIds;
                for(int i = 0; i<queryItems.Count;i++)
                {
                    // Each hit is mapped back by position. A layout with Id n must sit at
                    // _Items[n-1], so Id 1 is the first item.
                    layouts.Add(_Items[queryItems[i].Id -1]);
                }
            }
        }
    }

    protected bool IsDirectory()
    {
        // Tests the Directory flag in the attributes of the base class's DirectoryInfo; for a file
        // this gives false.
        return (((int)_DirectoryInfo.Attributes & (int)FileAttributes.Directory) == (int)FileAttributes.Directory);
    }
}
