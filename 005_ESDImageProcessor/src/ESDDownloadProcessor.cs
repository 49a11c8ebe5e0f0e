using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Welridex;
using zlib;

namespace ESDImageProcessor
{
    /// <summary>
    /// Fetches content from the web service and stores it in the user folder.
    /// </summary>
    public class ESDDownloadProcessor
    {
        /// <summary>
        /// Set when the server groups thumbnails differently from this client, so the cached
        /// thumbnail collections no longer fit and the download cache has to be cleared.
        /// </summary>
        public static bool clearCache = false;

        private static ESDWebService.ESDWebService CreateService()
        {
            ESDWebService.ESDWebService esdWeb = new ESDWebService.ESDWebService();
            esdWeb.Url = ESDImgProcessor.pWebserviceURL;
            return esdWeb;
        }

        /// <summary>The file's bytes, or null when the server has none or cannot be reached.</summary>
        public byte[] DownloadImageFromWeb(string relativePath, ref string type, ref bool compressed, int productID)
        {
            try
            {
                return CreateService().DownloadImage(productID, ESDImgProcessor.productLine, relativePath, out type, out compressed);
            }
            catch (Exception e)
            {
                CSReportError.ReportError("DownloadImageFromWeb Exception:" + e.ToString());
                return null;
            }
        }

        /// <summary>Inflates zlib data into the file at path, creating its folder.</summary>
        public bool UnCompressData(string path, byte[] data)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (ZOutputStream z = new ZOutputStream(new FileStream(path, FileMode.Create, FileAccess.Write)))
                {
                    z.Write(data, 0, data.Length);
                    z.Flush();
                }
                return true;
            }
            catch (Exception e)
            {
                CSReportError.ReportError("UnCompressData Exception:" + e.ToString());
                return false;
            }
        }

        public bool SaveImageDataToFile(string path, byte[] data)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, data);
                return true;
            }
            catch (Exception e)
            {
                CSReportError.ReportError("SaveImageDataToFile Exception:" + e.ToString());
                return false;
            }
        }

        /// <summary>Writes downloaded data to path, unpacking it when the server marked it compressed.</summary>
        public bool SaveDownload(string path, byte[] data, bool compressed)
        {
            return compressed ? UnCompressData(path, data) : SaveImageDataToFile(path, data);
        }

        /// <summary>
        /// Sets each entry to the byte size of its download and returns the total. With
        /// withTemplateGraphics, the graphics that each template in the list needs and that are
        /// not on this machine are added to the list and counted too.
        /// </summary>
        public int DownloadFileSize(Dictionary<string, int> downloadList, bool withTemplateGraphics)
        {
            string templateExtension = ESDImgProcessor.templateExtension.ToLower();
            List<string> listed = downloadList.Keys.ToList();
            int total = 0;
            foreach (string key in listed)
            {
                bool compressed;
                byte[] data = MeasureDownload(key, downloadList, out compressed);
                total += downloadList[key];
                if (withTemplateGraphics && data != null && key.ToLower().Contains(templateExtension))
                {
                    string tempFile = Path.GetTempFileName();
                    try
                    {
                        if (SaveDownload(tempFile, data, compressed))
                            new ESDImgProcessor().CheckGraphicSize(tempFile, downloadList);
                    }
                    finally
                    {
                        File.Delete(tempFile);
                    }
                }
            }
            // The graphics the templates added.
            foreach (string key in downloadList.Keys.Except(listed).ToList())
            {
                bool compressed;
                MeasureDownload(key, downloadList, out compressed);
                total += downloadList[key];
            }
            return total;
        }

        /// <summary>Downloads an entry, sets its size in the list and returns the data (null when missing).</summary>
        private byte[] MeasureDownload(string key, Dictionary<string, int> downloadList, out bool compressed)
        {
            string type = string.Empty;
            compressed = false;
            byte[] data = DownloadImageFromWeb(key, ref type, ref compressed, ESDImgProcessor.productID);
            downloadList[key] = data == null ? 0 : data.Length;
            return data;
        }

        /// <summary>
        /// Asks the server how many thumbnails it puts in one collection file; a number that
        /// differs from thumNumPerDW replaces it and sets clearCache. The event is always set.
        /// </summary>
        public void GetThumbnailNumberFromServer(ManualResetEvent finished)
        {
            try
            {
                int number = CreateService().GetThumbnailNumber(ESDImgProcessor.productID, ESDImgProcessor.productLine);
                if (number > 0 && number != ESDImgProcessor.thumNumPerDW)
                {
                    ESDImgProcessor.thumNumPerDW = number;
                    clearCache = true;
                }
            }
            catch (Exception e)
            {
                CSReportError.ReportError("GetThumbnailNumberFromServer Exception:" + e.ToString());
            }
            finally
            {
                finished.Set();
            }
        }
    }
}
