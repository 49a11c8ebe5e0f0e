/*
 * Holds process-wide static state: content-tree models for templates, blank templates and
 * graphics, each built once from a ContentTree.xml in a folder read from configuration, plus ESD
 * settings. The root getters read the ESD field, which only the isESD getter refreshes. So isESD
 * should be read, and ESDInitalization run to set the folders, before a root is first requested if
 * ESD paths are to apply. ESDInitalization copies configuration into ESDImgProcessor's static
 * fields and starts its thumbnail update thread.
 */
using System;
using System.IO;
using System.Linq;
using IxvoLia.PASystem;
using Telranix.ContentBrowser.Extension.LibraryItems;
using Telranix.ContentBrowser.Extension.TemplateItems;
using ESDImageProcessor;

namespace IxvoLia
{
    /// <summary>
    /// GlobalContext is for global data or objects for access
    /// </summary>
    public static class GlobalContext
    {
        /// <summary>
        /// Cached result of the last isESD read; it starts false, and the root getters use this
        /// field instead of calling isESD.
        /// </summary>
        private static bool ESD = false;
        public static bool isConfigFile
        {
            // Write-only; the value goes straight to ConfigReader and nothing here reads it back.
            set { ConfigReader.configfile = value; }
        }
        public static bool isESD
        {
            get
            {
                // A missing key or a non-string value gives null through the as cast, which the
                // next check treats as false.
                string value = ConfigReader.GetConfigValue(ConfigReader.ESDVersion) as string;
                if (string.IsNullOrEmpty(value)){
                    ESD = false; 
                }
                else{
                    // Convert.ToBoolean accepts "true" or "false" in any case and throws
                    // FormatException for any other text, leaving ESD unchanged.
                    ESD= Convert.ToBoolean(value);
                }
                return ESD;
            }
        }
        /// <summary>
        /// Template Folder Object Model
        /// </summary>
        private static Telranix.ContentBrowser.Extension.TemplateItems.TemplateCategoryItem _templateRoot = null;
        /// <summary>
        /// Blank Template Folder Object Model
        /// </summary>
        private static Telranix.ContentBrowser.Extension.TemplateItems.TemplateCategoryItem _blankTemplateRoot = null;
        /// <summary>
        /// Graphic Folder Object Model
        /// </summary>
        private static Telranix.ContentBrowser.Extension.LibraryItems.LibraryCategoryItem _graphicRoot = null;


        /// <summary>
        /// Get Template object model
        /// </summary>
        public static TemplateCategoryItem TemplateRoot
        {
            get
            {
                // Built once; if the file is missing the field stays null, so each later access
                // checks the disk again and callers must handle null.
                if (_templateRoot == null)
                {
                    string Filepath = ConfigReader.GetConfigValue(ConfigReader.TemplatesKey) as string;
                    string userPath = Path.Combine(Filepath, "ContentTree.xml");

                        // Replace swaps every case-sensitive occurrence of the application folder
                        // for the user folder. For example, with appFolder C:\App\ the path
                        // C:\App\Templates\ContentTree.xml becomes userFolder +
                        // Templates\ContentTree.xml, and that copy is used only if it exists.
                        if (ESD)
                        {
                            // If File exists in Persistent ContentTree.xml path then load from here.
                            string extPath = userPath.Replace(ESDImgProcessor.appFolder, ESDImgProcessor.userFolder);
                            if (System.IO.File.Exists(extPath))
                                userPath = extPath;
                        }

                        if (System.IO.File.Exists(userPath))
                        {
                            _templateRoot = new TemplateCategoryItem();
                            // Copies ESD as it stands now; a later change seen through isESD does
                            // not reach a root already built.
                            _templateRoot.IsESDVersion = ESD;
                            _templateRoot.LoadContentTree(userPath);
                        }
                }
                return _templateRoot;
            }
        }

        /// <summary>
        /// Get Blank Template object model
        /// </summary>
        public static TemplateCategoryItem BlankTemplateRoot
        {
            get
            {
                if (_blankTemplateRoot == null)
                {
                    // Unlike the other two roots, no per-user copy is looked for, even in ESD
                    // mode.
                    string Filepath = ConfigReader.GetConfigValue(ConfigReader.ScratchesKey) as string;

                    if (System.IO.File.Exists(System.IO.Path.Combine((string)Filepath, "ContentTree.xml")))
                    {
                        _blankTemplateRoot = new TemplateCategoryItem();
                        _blankTemplateRoot.IsESDVersion = ESD;
                        _blankTemplateRoot.LoadContentTree(System.IO.Path.Combine(Filepath, "ContentTree.xml"));
                    }                 
                }
                return _blankTemplateRoot;
            }
        }

        /// <summary>
        /// Get Graphic object model
        /// </summary>
        public static LibraryCategoryItem GraphicRoot
        {
            get
            {
                if (_graphicRoot == null)
                {
                    string Filepath = ConfigReader.GetConfigValue(ConfigReader.GraphicsKey) as string;
                    // Joined with a literal backslash, so the folder text is used exactly as
                    // configured.
                    string userPath = Filepath + "\\" + "ContentTree.xml";

                        if (ESD)
                        {
                            // If File exists in Persistent ContentTree.xml path then load from here.
                            string extPath = userPath.Replace(ESDImgProcessor.appFolder, ESDImgProcessor.userFolder);
                            if (System.IO.File.Exists(extPath))
                                userPath = extPath;
                        }


                    // Same lazy rule as TemplateRoot: a missing file leaves the root null and
                    // retried on the next access.
                    if (System.IO.File.Exists(userPath))
                    {
                        _graphicRoot = new LibraryCategoryItem();

                        _graphicRoot.IsESDVersion = ESD;
                        _graphicRoot.LoadContentTree(userPath);
                    }
                }
                return _graphicRoot;
            }
        }

        /// <summary>
        /// ESD Initalization
        /// </summary>
        public static void ESDInitalization()
        {
            // This text must match the start of the configured template and graphic folders,
            // because the root getters swap it by plain string replacement.
            ESDImgProcessor.appFolder = ConfigReader.GetConfigValue(ConfigReader.ApplicationKey) as string;

            // Trimming, then appending one backslash, leaves exactly one trailing separator
            // however many downloadRoot ends with; any separator between the two parts must come
            // from downloadRoot itself.
            ESDImgProcessor.userFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + ConfigReader.downloadRoot.TrimEnd('\\') + "\\";

            ESDImgProcessor.graphicFolder = ConfigReader.GetConfigValue(ConfigReader.GraphicsKey) as string;
            ESDImgProcessor.lgGraphicFolder = ConfigReader.GetConfigValue(ConfigReader.LargeGraphicsKey) as string;
            ESDImgProcessor.xPathLink = ConfigReader.PathLinkXpath;
            ESDImgProcessor.xPhotoPathLink = ConfigReader.PhotoPathLinkXpath;
            ESDImgProcessor.templateExtension = ConfigReader.templateExtension;
            ESDImgProcessor.templateTypes = ConfigReader.templateType;
            ESDImgProcessor.fileTypes = ConfigReader.fileTypes;
            ESDImgProcessor.zipfileTypes = ConfigReader.zipfileTypes;
            ESDImgProcessor.productID = ConfigReader.GetConfigValueDword(ConfigReader.DeveloperSubKey, ConfigReader.ProductIDKey);
            ESDImgProcessor.pWebserviceURL = ConfigReader.GetConfigValue(ConfigReader.PrimaryWebURL) as string;
            ESDImgProcessor.sWebserviceURL = ConfigReader.GetConfigValue(ConfigReader.SecondaryWebURL) as string;
            ESDImgProcessor.thumNumPerDW = ConfigReader.GetthumbNumPerDownload();
            ESDImgProcessor.productLine = ConfigReader.GetConfigValueString(ConfigReader.DeveloperSubKey, ConfigReader.ProductLineKey);

            // Created and started only after all the static settings above are assigned.
            ESDImgProcessor processor = new ESDImgProcessor();
            processor.StartUpdateThumbnailThread();
        }
    }
}
