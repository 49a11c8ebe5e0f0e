/*
 * Checks whether downloaded ESD content has changed, then either asks the host to shut down or
 * shows a cache-clearing dialog. StartAsyncCheckESDContent runs AsyncCheckESDContentThread on a
 * thread-pool thread through delegate BeginInvoke. That worker loads favorites and search indexes,
 * synchronizes the template and graphic content trees, waits for the thumbnail count and records
 * the outcome in contentUpdate. The completion callback reads that field and invokes
 * ShutdownAppFunction, so the property must be set before the check starts. CheckContentTreeFile
 * is a separate synchronous path that compares stored and current content tree hashes.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using Telranix.ContentBrowser.Extension;
using ESDImageProcessor;
using IxvoLia.PASystem;

namespace IxvoLia.Feature.Browser
{
    public class ESDInitialize
    {
        /// <summary>
        /// Written by the worker at its end and read by the completion callback, which runs only
        /// after the worker has returned.
        /// </summary>
        private bool contentUpdate;
        private delegate void AsyncCheckESDContentDelegate();
        public delegate void ShutdownApplicationDelegate();  

        /// <summary>
        /// Start Async check ESD content.
        /// </summary>
        /// <returns>stop shell initialize or not</returns>
        public bool StartAsyncCheckESDContent()
        {
            // Nothing here sets this to true, so the method returns false whether or not a check
            // is started.
            bool needStopInitialize = false;
            if (GlobalContext.isESD == true)
            {
                AsyncCheckESDContentDelegate del = new AsyncCheckESDContentDelegate(AsyncCheckESDContentThread);
                // BeginInvoke queues the check on the thread pool and returns at once; the
                // completion callback is called once the check finishes, with no state object.
                del.BeginInvoke(AsyncCheckESDContentThread_Completed, null);
            }

            return needStopInitialize;
        }

        /// <summary>
        /// Called from the completion callback, not on the UI thread, when updated content is
        /// found; if left null, an update is detected but nothing happens.
        /// </summary>
        public ShutdownApplicationDelegate
            ShutdownAppFunction { get; set; }

        /// <summary>         
        /// Async check ESD content.         
        /// </summary>         
        private void AsyncCheckESDContentThread()
        {
            bool bTempChange = false;
            bool bGraphChange = false;
            bool bBlankChange = false;
            bool bThumbChange = false;

            string localFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string localRootFolder = ConfigReader.downloadRoot;
            // Trailing backslashes on the configured root are trimmed and exactly one is re-added;
            // the root is appended directly to the LocalApplicationData path, so it relies on
            // starting with its own separator.
            string downloadfolder = localFolder + 
                localRootFolder.TrimEnd(new char[] { '\\' }) + @"\";
            LoadContents();

            //check template root
            //Templates only have Predesigned folder as Plus v1, so not check BlankTemplateRoot
            string contentTreeTemplate = downloadfolder + "\\" + "WizardsUS" + "\\" + "Predesigned" + "\\" + "ContentTree.xml";
            // Each tree is checked as its XML file and its index file; the results are ORed, so a
            // change in either file marks that content as changed.
            bTempChange = ESDContentTreeDownload.Contentsynchronization(contentTreeTemplate);
            contentTreeTemplate = downloadfolder + "\\" + "WizardsUS" + "\\\\" + "Predesigned" + "\\" + "ContentTree_index.dat";
            bTempChange |= ESDContentTreeDownload.Contentsynchronization(contentTreeTemplate);

            //check graphic root
            string contentTree = downloadfolder + "\\" + "Graphics" + "\\" + "ContentTree.xml";
            bGraphChange = ESDContentTreeDownload.Contentsynchronization(contentTree);
            contentTree = downloadfolder + "\\" + "Graphics" + "\\" + "ContentTree_index.dat";
            bGraphChange |= ESDContentTreeDownload.Contentsynchronization(contentTree);

            //wait for thumbnail number download finished
            ManualResetEvent thumWaitHandle = new ManualResetEvent(false);
            ESDDownloadProcessor thumProcessor = new ESDDownloadProcessor();
            thumProcessor.GetThumbnailNumberFromServer(thumWaitHandle);
            // The processor is handed the event and this thread blocks until it is set; if it is
            // never set, the worker and its completion callback never finish.
            thumWaitHandle.WaitOne();

            //if clear cache, overwrite dword for thum number per download
            if (ESDDownloadProcessor.clearCache)
            {
                // A cleared cache resets the stored thumbnails-per-download value to
                // ESDImgProcessor.thumNumPerDW and on its own counts as a content update.
                ConfigReader.SetUserConfigValueDword(ConfigReader.thumbNumsPerDownLoad, ESDImgProcessor.thumNumPerDW);
                bThumbChange = true;
            }

            // Any single true flag makes the callback request shutdown; bBlankChange stays false
            // in this method.
            contentUpdate = bThumbChange |
                bGraphChange |
                bTempChange |
                bBlankChange;
        }
        
        /// <summary>         
        /// Async check content completed event         
        /// </summary>         
        ///          
        private void AsyncCheckESDContentThread_Completed(IAsyncResult iar)
        {
            AsyncResult ar = iar as AsyncResult;
            AsyncCheckESDContentDelegate del = ar.AsyncDelegate as AsyncCheckESDContentDelegate;
            try
            {
                // EndInvoke rethrows any exception from the worker; catching it means a failed
                // check ends without calling ShutdownAppFunction.
                del.EndInvoke(iar);
            }
            catch (Exception)
            {
                return;
            }

            if (contentUpdate && ShutdownAppFunction != null)
            {
                ShutdownAppFunction();
            }
        }

        /// <summary>
        /// Each root is cast to DiskCategoryItem, so a root of another type throws; only
        /// BlankTemplateRoot may be null. Favorites paths are the configured file names rooted
        /// under LocalApplicationData.
        /// </summary>
        public void LoadContents()
        {
            // Templates favorite.
            String favoritePath = PASystem.ConfigReader.GetAppDataFileName(PASystem.ConfigReader.FavoriteTemplateFileName);
            favoritePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), favoritePath);
            ((DiskCategoryItem)GlobalContext.TemplateRoot).AsyncLoadSearchIndex();
            ((DiskCategoryItem)GlobalContext.TemplateRoot).LoadFavorites(favoritePath);

            // Blank Templates favorite.            
            favoritePath = PASystem.ConfigReader.GetAppDataFileName(PASystem.ConfigReader.FavoriteBlankTemplateFileName);
            favoritePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), favoritePath);

            if (GlobalContext.BlankTemplateRoot != null)
            {
                ((DiskCategoryItem)GlobalContext.BlankTemplateRoot).AsyncLoadSearchIndex();
                ((DiskCategoryItem)GlobalContext.BlankTemplateRoot).LoadFavorites(favoritePath);
            }

            // Graphics favorite.
            ((DiskCategoryItem)GlobalContext.GraphicRoot).AsyncLoadSearchIndex();
            favoritePath = PASystem.ConfigReader.GetAppDataFileName(PASystem.ConfigReader.FavoriteLibraryFileName);
            favoritePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), favoritePath);
            ((DiskCategoryItem)GlobalContext.GraphicRoot).LoadFavorites(favoritePath);
        }

        /// <summary>
        /// Check whether Content Tree file is changed since last download.
        /// </summary>
        public void CheckContentTreeFile()
        {
            GlobalContext.ESDInitalization();
            bool bTempChange = true;
            bool bGraphChange = true;
            string templateFilePath = Path.Combine(ConfigReader.GetConfigValue(ConfigReader.TemplatesKey) as string, "ContentTree.xml");
            string graphicFilePath = Path.Combine(ConfigReader.GetConfigValue(ConfigReader.GraphicsKey) as string, "ContentTree.xml");

            // The configured ContentTree.xml paths point under the application folder; replacing
            // appFolder with userFolder gives the user-folder copy, which is the one hashed.
            string userTemplateFilePath = templateFilePath.Replace(ESDImgProcessor.appFolder,
                      ESDImgProcessor.userFolder);

            string userGraphicFilePath = graphicFilePath.Replace(ESDImgProcessor.appFolder,
                      ESDImgProcessor.userFolder);

            byte[] templateFlagBytes = ConfigReader.GetUserConfigValueBinary(ConfigReader.ContentTreeTemplateFileHash);
            byte[] graphicFlagBytes = ConfigReader.GetUserConfigValueBinary(ConfigReader.ContentTreeGraphicFileHash);

            byte[] serverTemByte = ESDContentTreeDownload.GetFileHash(userTemplateFilePath);
            byte[] serverGraByte = ESDContentTreeDownload.GetFileHash(userGraphicFilePath);

            if (serverTemByte != null)
            {
                if (templateFlagBytes != null)
                {
                    // bTempChange ends true when the stored and current hashes match or nothing is
                    // stored yet, and false only when a stored hash differs; it also stays true
                    // when no current hash is available.
                    bTempChange = templateFlagBytes.SequenceEqual(serverTemByte);
                }
                else
                {
                    bTempChange = true;
                }

                // The hash is stored on first sight or when it differs, so the dialog appears once
                // per change. Example: stored A and current B give false, B is stored and the
                // dialog shows; the next call compares B with B and shows nothing.
                if (templateFlagBytes == null || !bTempChange)
                {
                    ConfigReader.SetUserConfigValueBinary(ConfigReader.ContentTreeTemplateFileHash, serverTemByte);
                }
            }

            if (serverGraByte != null)
            {
                if (graphicFlagBytes != null)
                {
                    bGraphChange = graphicFlagBytes.SequenceEqual(serverGraByte);
                }
                else
                {
                    bGraphChange = true;
                }

                if (graphicFlagBytes == null || !bGraphChange)
                {
                    ConfigReader.SetUserConfigValueBinary(ConfigReader.ContentTreeGraphicFileHash, serverGraByte);
                }
            }

            // ShowDialog is modal, so this method returns only after the ClearESDCache window
            // closes.
            if (!bTempChange || !bGraphChange)
            {
                ClearESDCache win = new ClearESDCache();
                win.ShowDialog();
            }
        }
    }
}
