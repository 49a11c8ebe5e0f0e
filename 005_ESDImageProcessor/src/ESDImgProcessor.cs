/*
 * Finds, caches and returns image and thumbnail bytes for packed image libraries (.aex and .lax
 * binary files, or .xml graphic lists) and for loose graphics in the per-user folder, and
 * downloads what is not on disk. GetImageCount parses a library once into the static imgLibDict;
 * readers that index into imgLibDict need it to have run for the same path string, and several
 * call it themselves. The GetThumbnailData overloads look for a thumbnail in a library's image
 * table (two of the three do), then in grouped .dat collection files cached in thumLibDict.
 * Failing that, they start a background download thread or push the caller's callback onto
 * simpleList, which UpdateThumbnailThread drains. Paths are converted between appFolder and
 * userFolder by plain string replacement, so the static folder and setting fields must be assigned
 * before any call.
 */
using zlib;
using Welridex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;

namespace ESDImageProcessor
{
    /// <summary>
    /// Every cache, queue and folder setting is static and shared by all instances and threads;
    /// only _imageUpdateCallback belongs to an instance.
    /// </summary>
    public class ESDImgProcessor
    {
        /// <summary>
        /// Parameterless notification that the GetThumbnailData overloads store in a download queue
        /// or in simpleList, to be invoked later on another thread.
        /// </summary>
        public delegate void DoImageUpdateCallback();

        /// <summary>
        /// Library header length: a 16-byte tag followed by eight 32-bit unsigned fields (16 + 8 *
        /// 4 = 48).
        /// </summary>
        public const int fileHeaderSize = 48;
        /// <summary>
        /// Length of one image-table entry: a 4-byte ID, a 512-byte UTF-16 name (256 characters)
        /// and four 4-byte offsets (4 + 512 + 16 = 532).
        /// </summary>
        public const int fileInfoBlockSize = 532;
        public const string dImageFolder = "DownloadImage";
        public const string dImageName = "Download.jpg";

        /// <summary>
        /// Guards lazy creation of imgLibDict and thumLibDict, additions to the download queues,
        /// parsing of collection files and local thumbnail generation.
        /// </summary>
        public static object imgLibLock = new object();
        /// <summary>
        /// Serialises writes of generated thumbnail files so two threads do not create the same
        /// file at once.
        /// </summary>
        public static object fileWriteObject = new object();
        /// <summary>
        /// Parsed image tables keyed by the library path string exactly as passed in, so two
        /// spellings of one path are cached separately; each list holds the entries in table order.
        /// </summary>
        public static Dictionary<string, List<ImageTableInfo>> imgLibDict = null;
        public static string ConfigRoot = string.Empty;
        public static string localUserFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        /// <summary>
        /// appFolder and userFolder are swapped for each other by string Replace throughout the
        /// class, so paths handed in must spell these prefixes the same way for the mapping to
        /// apply.
        /// </summary>
        public static string appFolder = string.Empty;
        public static string userFolder = string.Empty;
        /// <summary>
        /// Root prefix of graphics paths; GetThumbnailDataFromLaxAex treats any path containing it
        /// (case-insensitive) as an image inside a sibling .aex library.
        /// </summary>
        public static string graphicFolder = string.Empty;
        public static string lgGraphicFolder = string.Empty;
        public static int productID = 0;
        public static string productLine = string.Empty;
        /// <summary>
        /// XPath expressions joined with '|' in CheckGraphicSize to select every node that names a
        /// graphic or a photo.
        /// </summary>
        public static string xPathLink = string.Empty;
        public static string xPhotoPathLink = string.Empty;
        /// <summary>
        /// Substring marking a download-list key that GetLayoutAndGraphicSize never removes.
        /// </summary>
        public static string templateExtension = string.Empty;
        /// <summary>
        /// Compared against Path.GetExtension results and dotted types, so entries are expected
        /// with a leading dot and in lower case.
        /// </summary>
        public static string[] templateTypes = null;
        /// <summary>
        /// Extensions without a dot, tried in order by CheckGraphicOnLocal for paths that have no
        /// extension.
        /// </summary>
        public static string[] fileTypes = null;
        public static string[] zipfileTypes = null;
        public static string pWebserviceURL = string.Empty;
        public static string sWebserviceURL = string.Empty;

        /// <summary>
        /// Directory of each thumbnail collection file, keyed by its full path and filled the first
        /// time that file is read successfully.
        /// </summary>
        public static Dictionary<string, List<ThumbnailInfo>> thumLibDict = null;
        /// <summary>
        /// Collection files queued for download, each with the event passed to its download thread;
        /// shared by the first and third GetThumbnailData overloads, which admit a new download
        /// only while the count is under 2 and under 5 respectively.
        /// </summary>
        public static Dictionary<string, ManualResetEvent> downloadQueueList = new Dictionary<string, ManualResetEvent>();
        /// <summary>
        /// Second queue, mapping a collection file to the callback passed to its download object;
        /// used only by the callback-only GetThumbnailData overload, which admits up to three
        /// entries.
        /// </summary>
        public static Dictionary<string, DoImageUpdateCallback> downloadQueue2List = new Dictionary<string, DoImageUpdateCallback>();

        /// <summary>
        /// Thumbnails per collection file: image index n lives in file number n / 25, so indexes 0
        /// to 24 share file 0 and 25 to 49 share file 1.
        /// </summary>
        public static int thumNumPerDW = 25;

        /// <summary>
        /// Where a thumbnail was found, as returned by GetDataFromLaxAexFile and
        /// GetDataFromLocalFolder.
        /// </summary>
        public enum ImageLocation
        {
            None = 0,
            LaxAex = 1,
            UserFolder = 2,
        }

        /// <summary>
        /// Overwritten by every GetThumbnailData call that reaches the download stage, so the
        /// callback queued is the one from the most recent such call on this instance.
        /// </summary>
        protected DoImageUpdateCallback _imageUpdateCallback = null;
        /// <summary>
        /// Returns how many images the library at laxPath holds, parsing the file and caching its
        /// table on first use. On the first call for an .xml list the value is the file's count
        /// attribute; later calls return the cached list length, so the two can differ. A path that
        /// fails to parse or has no entries is not cached and is read again on every call.
        /// </summary>
        public long GetImageCount(string laxPath)
        {
            long count = 0;

            // Double-checked creation: the outer test skips the lock once the dictionary exists,
            // and the inner one stops two threads that both saw null from each creating a
            // dictionary.
            if (imgLibDict == null)
            {
                lock (imgLibLock)
                {
                    if (imgLibDict == null)
                    {
                        imgLibDict = new Dictionary<string, List<ImageTableInfo>>();
                    }
                }
            }

            // Only a missing key triggers a parse; an existing entry is answered from memory.
            if (!imgLibDict.ContainsKey(laxPath))
                count = ReadDataFromLax(laxPath);
            else if (imgLibDict[laxPath] != null)
                count = imgLibDict[laxPath].Count;

            return count;
        }

        // get image name, index from 1
        public string GetImageName(int nIndex, string laxPath)
        {
            string imageName = string.Empty;
            // Loads the table if needed; index 1 maps to list element 0, and an index above the
            // count returns an empty string.
            long count = GetImageCount(laxPath);
            if (count >= nIndex)
                imageName = imgLibDict[laxPath][nIndex - 1].orgImageName;
            return imageName;
        }

        // file index for aex and graphics index 
        public int GetImageIndexFromName(string imageName, string filePath)
        {
            bool fileFound = false;
            int inx = 0;
            // Ensures the table is loaded; if the file cannot be parsed the key stays absent and
            // the indexer below throws KeyNotFoundException to the caller.
            if ((imgLibDict == null) || (!imgLibDict.ContainsKey(filePath)))
                GetImageCount(filePath);

            List<ImageTableInfo> imgList = imgLibDict[filePath];
            foreach (ImageTableInfo imgIn in imgList)
            {
                // Incremented before the comparison, so the result is 1-based: a match on the
                // first entry returns 1, and no match returns -1.
                inx++;
                if (imgIn.orgImageName == imageName)
                {
                    fileFound = true;
                    break;
                }
            }
            if (!fileFound)
                return (-1);

            return (inx);
        }

        /// <summary>
        /// Returns display names in table order, one per entry, with extension and leading digits
        /// removed; an unreadable library gives an empty list.
        /// </summary>
        public List<string> GetImageNameList(string filePath)
        {
            List<string> imageNameList = new List<string>();

            long count = GetImageCount(filePath); //read AEX or LAX
            if ((imgLibDict != null) && (count > 0))
            {
                List<ImageTableInfo> imgList = imgLibDict[filePath];

                foreach (ImageTableInfo imgIn in imgList)
                {
                    imageNameList.Add(GetImageDisplayName(imgIn.orgImageName));
                }
            }

            return (imageNameList);
        }

        /// <summary>
        /// Strips the extension and any leading digits, e.g. "012Flower.jpg" becomes "Flower". For
        /// a name made only of digits, such as "123.jpg", the scan runs past the end, the exception
        /// is reported and the partly trimmed "123" is returned.
        /// </summary>
        private string GetImageDisplayName(string imageName)
        {
            try
            {
                int ndx = imageName.LastIndexOf('.');
                if (ndx != (-1)) imageName = imageName.Remove(ndx);
                int fnameStart = 0;
                while (char.IsDigit(imageName, fnameStart))
                {
                    fnameStart++;
                }
                imageName = imageName.Substring(fnameStart);
            }
            catch (Exception e)
            { CSReportError.ReportError("GetImageDisplayName Exception:" + e.ToString()); }
            return (imageName);
        }
        /// <summary>
        /// Parses one library into imgLibDict and returns its image count. Binary .aex/.lax files
        /// are read as a 48-byte header followed by the image table; .xml files list graphics as
        /// graphics/graphic elements with id and name attributes. A missing file, or a path
        /// containing none of the three extensions, returns 0 without caching.
        /// </summary>
        private long ReadDataFromLax(string filePath)
        {
            #region read LAX to list
            long count = 0;
            long ncount = 0;
            if (File.Exists(filePath))
            {
                //read data from LAX file
                if ((filePath.Contains(".aex")) || (filePath.Contains(".lax")))
                {
                    FileStream fsRead = null;
                    BinaryReader binRead = null;
                    try
                    {
                        // FileShare.Read lets other readers open the same library at the same
                        // time.
                        fsRead = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                        binRead = new BinaryReader(fsRead);

                        long fileSize = fsRead.Length;
                        // Only the fixed header is read here; ExtractFileHeader derives the image
                        // count and the table start from it.
                        byte[] newrecord = new byte[ESDImgProcessor.fileHeaderSize];
                        int bread = binRead.Read(newrecord, 0, ESDImgProcessor.fileHeaderSize);
                        long inpos = 0;

                        count = ExtractFileHeader(newrecord, fileSize, ref inpos);
                        // A zero count, from an empty or inconsistent header, leaves the table
                        // unread and the path uncached.
                        if (count > 0)
                            ncount = ExtractFileInfo(binRead, inpos, count, filePath);
                    }
                    catch (Exception e)
                    { CSReportError.ReportError("ReadDataFromLax Exception:" + e.ToString()); }
                    finally
                    {
                        if (binRead !=null)
                            binRead.Close();
                        if (fsRead != null)
                            fsRead.Close();
                    }
                }
                else if (filePath.Contains(".xml"))
                {
                    try
                    {
                        XmlDocument xmlOut = new XmlDocument();
                        using (XmlTextReader reader = new XmlTextReader(filePath)) //create a reader for the file
                        {
                            reader.XmlResolver = null;  //no external entities
                            reader.WhitespaceHandling = WhitespaceHandling.None;  //ignore whitespace nodes
                            xmlOut.Load(reader);  //read the file
                        }

                        XmlNode graphicsNode = xmlOut.SelectSingleNode("graphics");
                        // The count attribute, not the number of graphic elements, is returned:
                        // with count="12" and ten elements the caller gets 12 while ten entries
                        // are cached.
                        ncount = Convert.ToInt32(graphicsNode.Attributes["count"].Value);

                        XmlNodeList graphicList = xmlOut.SelectNodes("graphics/graphic");
                        if (graphicList.Count > 0)
                        {
                            List<ImageTableInfo> imgList = new List<ImageTableInfo>();

                            foreach (XmlNode graphicNode in graphicList)
                            {
                                ImageTableInfo imgData = new ImageTableInfo();
                                imgData.imageID = Convert.ToUInt32(graphicNode.Attributes["id"].Value);
                                imgData.orgImageName = graphicNode.Attributes["name"].Value;
                                // Entries from an XML list carry no offsets, so the thumbnail
                                // readers, which require an offset above zero, find nothing for
                                // them.
                                imgData.offset64 = 0;
                                imgData.offset128 = 0;
                                imgData.offsetImage = 0;
                                imgData.offset196 = 0;
                                imgList.Add(imgData);
                            }

                            // Only a non-empty list is cached, so an XML file without graphic
                            // elements is parsed again on the next call.
                            if (!imgLibDict.ContainsKey(filePath))
                            {
                                lock (imgLibDict)
                                {
                                    imgLibDict.Add(filePath, imgList);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    { CSReportError.ReportError("ReadDataFromLax Exception:" + e.ToString()); }
                }
            }

            return (ncount);
            #endregion
        }

        /// <summary>
        /// Reads count consecutive 532-byte entries starting at imageTableStart, builds the image
        /// list and caches it under filePath unless another thread already has. Returns the number
        /// of entries read.
        /// </summary>
        private long ExtractFileInfo(BinaryReader bReader, long imageTableStart, long count, string filePath)
        {
            #region read data received from LAX Header
            bReader.BaseStream.Seek(imageTableStart, SeekOrigin.Begin);
            List<ImageTableInfo> imgList = new List<ImageTableInfo>();
            for (int j = 0; j < count; j++)
            {
                ImageTableInfo imgInfo = new ImageTableInfo();
                // One fixed-size block per entry; every field is then taken from this buffer by
                // its byte position.
                byte[] finfo = new byte[ESDImgProcessor.fileInfoBlockSize];
                bReader.Read(finfo, 0, ESDImgProcessor.fileInfoBlockSize);
                imgInfo.imageID = BitConverter.ToUInt32(finfo, 0);
                UnicodeEncoding encoding = new UnicodeEncoding();
                // Bytes 4 to 515 hold the name as UTF-16 little-endian, 256 characters padded with
                // zeros.
                string value = encoding.GetString(finfo, 4, 512);
                // The name ends at the first null character; a name filling all 256 characters has
                // none, Substring then throws and the caller reports the exception with nothing
                // cached.
                int endIndex = value.IndexOf('\0');
                value = value.Substring(0, endIndex);
                // Leading backslashes are dropped so stored names are bare file names, e.g.
                // "\Cat.jpg" becomes "Cat.jpg".
                imgInfo.orgImageName = value.TrimStart('\\');

                // The four offsets at bytes 516, 520, 524 and 528 are offset64, offset128,
                // offsetImage and offset196. Each is set to zero when it equals the table start or
                // lies past the end of the file, and the thumbnail readers treat zero as no such
                // segment.
                imgInfo.offset64 = BitConverter.ToUInt32(finfo, 516);
                if ((imgInfo.offset64 == imageTableStart) || (imgInfo.offset64 > bReader.BaseStream.Length))
                    imgInfo.offset64 = 0;

                imgInfo.offset128 = BitConverter.ToUInt32(finfo, 520);
                if ((imgInfo.offset128 == imageTableStart) || (imgInfo.offset128 > bReader.BaseStream.Length))
                    imgInfo.offset128 = 0;

                imgInfo.offsetImage = BitConverter.ToUInt32(finfo, 524);
                if ((imgInfo.offsetImage == imageTableStart) || (imgInfo.offsetImage > bReader.BaseStream.Length))
                    imgInfo.offsetImage = 0;

                imgInfo.offset196 = BitConverter.ToUInt32(finfo, 528);
                if ((imgInfo.offset196 == imageTableStart) || (imgInfo.offset196 > bReader.BaseStream.Length))
                    imgInfo.offset196 = 0;

                imgList.Add(imgInfo);
            }

            // The first test skips the lock in the common case; the second, under the lock, stops
            // a concurrent parse of the same file from adding a duplicate key.
            if ((imgList.Count > 0) && (!imgLibDict.ContainsKey(filePath)))
            {
                lock (imgLibDict)
                {
                    if (!imgLibDict.ContainsKey(filePath))
                        imgLibDict.Add(filePath, imgList);  
                }
            }

            return (imgList.Count);
            #endregion
        }

        /// <summary>
        /// Splits the 48-byte header into a 16-byte tag and eight 32-bit fields, returns the image
        /// count and writes the table start to imageTableStart. Only field 1 (count) and field 5
        /// (table offset) feed the result.
        /// </summary>
        private long ExtractFileHeader(byte[] fHeader, long fLength, ref long imageTableStart)
        {
            #region extract file info
            byte[] tagret = new byte[16];
            uint[] headerInfo = new uint[8];
            int pos = 0;
            // Bytes 0 to 15 are the tag, so the fields start at byte 16.
            Array.Copy(fHeader, pos, tagret, 0, 16);
            pos += 16;
            for (int i = 0; i < 8; i++)
            {
                headerInfo[i] = BitConverter.ToUInt32(fHeader, pos);
                pos += 4;
            }

            long numberImages = (long)headerInfo[1];
            ulong tableOffset = headerInfo[0];
            ulong countImages = headerInfo[1];
            long countCache = headerInfo[4];
            // The table is expected to end exactly at the end of the file: for 10 images with the
            // table at 100000 the length must be 532 * 10 + 100000 = 105320.
            if (((532u * headerInfo[1]) + headerInfo[5]) != fLength)
            {
                // Otherwise the count is recomputed as if the file held only the header and whole
                // entries: a 1644-byte file gives (1644 - 48) / 532 = 3, while a length leaving a
                // remainder gives 0.
                int nNo = ((int)fLength - ESDImgProcessor.fileHeaderSize) / ESDImgProcessor.fileInfoBlockSize;
                if ((nNo * ESDImgProcessor.fileInfoBlockSize) != (fLength - 48))
                    nNo = 0;
                numberImages = nNo;
            }

            // The table start comes from field 5 in both cases, even when the count was
            // recomputed.
            imageTableStart = (long)headerInfo[5];

            return (numberImages);
            #endregion
        }

        /// <summary>
        /// Downloads the collection file holding thumbnail nImageInx synchronously when it is
        /// neither on disk nor queued, saves it and reads the requested thumbnail from it. When the
        /// file already exists or is queued, nothing is read and null is returned.
        /// </summary>
        public byte[] DownloadThumbnailData(string imagePath, int nImageInx, int nThumbsize)
        {
            #region download thumbnail 
            byte[] data = null;

            string thumbCollFiles = GetThumbnailCollectionFileName(imagePath, nImageInx);

            if ((!File.Exists(thumbCollFiles)) && (!downloadQueueList.ContainsKey(thumbCollFiles)))
            {
                // The web path is the collection file's path with the userFolder prefix removed.
                string filePath = thumbCollFiles.Replace(userFolder, "");
                string imageType = string.Empty;
                bool isCompress = false;
                ESDDownloadProcessor downloadProcess = new ESDDownloadProcessor();
                byte[] data1 = downloadProcess.DownloadImageFromWeb(filePath, ref imageType, ref isCompress, productID);
                // Existence is tested again after the download so a file that appeared in the
                // meantime is kept rather than overwritten.
                if ((data1 != null) && (!File.Exists(thumbCollFiles)))
                {
                    downloadProcess.SaveDownload(thumbCollFiles, data1, isCompress);
                }

                // Runs even when the download failed; the loader then finds no file and data stays
                // null.
                LoadThumbImageLaxFile(thumbCollFiles, nImageInx, nThumbsize, ref data);
            }
            return (data);
            #endregion
        }

        /// <summary>
        /// Returns thumbnail bytes for image nImageInx, or null while they are not yet available.
        /// It looks in the library table, then in the collection file; if both fail it sets
        /// thumbLocal and starts a download thread when fewer than two are queued. It then returns
        /// that download's event through updateEvent or queues imageUpdateCallback on simpleList.
        /// </summary>
        public byte[] GetThumbnailData(string imagePath, int nImageInx, int nThumbsize, ref bool thumbLocal, ref ManualResetEvent updateEvent, DoImageUpdateCallback imageUpdateCallback)
        {
            bool queueSuccess = false;
            byte[] data = null;

            #region  read thumbnail to buffer
            // User-folder paths are mapped back to appFolder so the library and collection-file
            // names are derived from the same base.
            if (imagePath.ToLower().Contains(userFolder.ToLower()))
                imagePath = imagePath.Replace(userFolder, appFolder);

            // Paths containing "bonus graphics" skip the library-table lookup and go straight to
            // the collection file.
            if (!imagePath.ToLower().Contains("bonus graphics"))
            {
                //read from local aex/lax folder
                if ((data = GetThumbnailDataFromLaxAex(imagePath, nImageInx)) != null)
                {
                    return (data);
                }
            }

            _imageUpdateCallback = imageUpdateCallback;

            string thumbCollFiles = GetThumbnailCollectionFileName(imagePath, nImageInx);

            // The collection file holds one thumbnail per image index; the requested size does not
            // choose between files here.
            if (!LoadThumbImageLaxFile(thumbCollFiles, nImageInx, nThumbsize, ref data))
            {
                bool queueBusy = false;
                thumbLocal = true;
                // An unlocked test first, repeated under imgLibLock, so only one thread starts a
                // download for a given collection file.
                if (!downloadQueueList.ContainsKey(thumbCollFiles))
                {
                    lock (imgLibLock)
                    {
                        if (!downloadQueueList.ContainsKey(thumbCollFiles))
                        {
                            // At most two entries are admitted here, counting downloads started by
                            // the five-slot overload that shares this dictionary.
                            if (downloadQueueList.Count < 2)
                            {
                                ManualResetEvent updateEvent2 = new ManualResetEvent(false);
                                downloadQueueList.Add(thumbCollFiles, updateEvent2);
                                ESDDownloadThumbnail downloadThumb = new ESDDownloadThumbnail(thumbCollFiles, updateEvent2);
                                // The download runs on a background thread that does not keep the
                                // process alive; its event starts unsignalled.
                                Thread threadDownload = new Thread(new ThreadStart(downloadThumb.DownloadImageThread));
                                threadDownload.IsBackground = true;
                                threadDownload.Start();
                            }
                            else
                            {
                                queueBusy = true;
                            }
                        }
                    }
                }

                if (!queueBusy)
                {
                    try
                    {
                        // Hands back the event of this file's download, whether it was started now
                        // or earlier; if the key is gone at lookup time, the catch below queues
                        // the callback instead.
                        updateEvent = downloadQueueList[thumbCollFiles];
                    }
                    catch (Exception)
                    {
                        lock (simpleList)
                        {
                            // simpleList is kept newest-first without duplicates: an existing
                            // entry is moved to the front; otherwise, once the list is over 500,
                            // the oldest entry at the end is dropped, so the list never exceeds
                            // 501.
                            if (simpleList.Contains(_imageUpdateCallback))
                            {
                                simpleList.Remove(_imageUpdateCallback);
                            }
                            else
                            {
                                if (simpleList.Count > 500)
                                {
                                    simpleList.RemoveAt(simpleList.Count - 1);
                                }
                            }

                            simpleList.Insert(0, _imageUpdateCallback);
                        }
                    }
                }
                else
                {
                    // With no free download slot, the callback is queued so that
                    // UpdateThumbnailThread calls it later.
                    lock (simpleList)
                    {
                        if (simpleList.Contains(_imageUpdateCallback))
                        {
                            simpleList.Remove(_imageUpdateCallback);
                        }
                        else
                        {
                            if (simpleList.Count > 500)
                            {
                                simpleList.RemoveAt(simpleList.Count - 1);
                            }
                        }

                        simpleList.Insert(0, _imageUpdateCallback);
                    }
                }
            }
            #endregion
            return (data);
        }

        /// <summary>
        /// Variant that reports progress only through a callback. It always tries the library table
        /// first, uses downloadQueue2List with up to three downloads, and queues the callback on
        /// simpleList when the file is already queued or no slot is free. The callback of a newly
        /// started download is passed to the download object instead.
        /// </summary>
        public byte[] GetThumbnailData(string imagePath, int nImageInx, int nThumbsize, ref bool thumbLocal, DoImageUpdateCallback imageUpdateCallback)
        {
            bool queueSuccess = false;
            byte[] data = null;

            #region  read thumbnail to buffer
            // Unlike the first overload, user-folder paths are not mapped and "bonus graphics"
            // paths are not excluded from the library lookup.
            if ((data = GetThumbnailDataFromLaxAex(imagePath, nImageInx)) != null)
            {
                return (data);
            }

            _imageUpdateCallback = imageUpdateCallback;

            string thumbCollFiles = GetThumbnailCollectionFileName(imagePath, nImageInx);

            if (!LoadThumbImageLaxFile(thumbCollFiles, nImageInx, nThumbsize, ref data))
            {
                bool queueBusy = false;
                thumbLocal = true;
                if (!downloadQueue2List.ContainsKey(thumbCollFiles))
                {
                    lock (imgLibLock)
                    {
                        if (!downloadQueue2List.ContainsKey(thumbCollFiles))
                        {
                            // Only this overload adds to downloadQueue2List, so the three-slot
                            // limit counts its own downloads alone.
                            if (downloadQueue2List.Count < 3)
                            {
                                ManualResetEvent updateEvent2 = new ManualResetEvent(false);
                                downloadQueue2List.Add(thumbCollFiles, _imageUpdateCallback);
                                ESDDownloadThumbnail downloadThumb = new ESDDownloadThumbnail(thumbCollFiles, _imageUpdateCallback);
                                Thread threadDownload = new Thread(new ThreadStart(downloadThumb.DownloadImageThread2));
                                threadDownload.IsBackground = true;
                                threadDownload.Start();
                            }
                            else
                            {
                                queueBusy = true;
                            }
                        }
                    }
                }
                else
                {
                    // A file that is already queued counts as busy, so the newer callback still
                    // reaches simpleList.
                    queueBusy = true;
                }

                if (queueBusy)
                {
                    lock (simpleList)
                    {
                        if (simpleList.Contains(_imageUpdateCallback))
                        {
                            simpleList.Remove(_imageUpdateCallback);
                        }
                        else
                        {
                            if (simpleList.Count > 500)
                            {
                                simpleList.RemoveAt(simpleList.Count - 1);
                            }
                        }

                        simpleList.Insert(0, _imageUpdateCallback);
                    }
                }                
            }
            #endregion

            return (data);
        }

        /// <summary>
        /// Variant driven only by an event: no library lookup and no callback. It shares
        /// downloadQueueList with the first overload but admits up to five entries. When it cannot
        /// return a queued download's event, it returns a new, already signalled event so that a
        /// caller waiting on it continues at once.
        /// </summary>
        public byte[] GetThumbnailData(string imagePath, int nImageInx, int nThumbsize, ref bool thumbLocal, ref ManualResetEvent updateEvent)
        {
            bool queueSuccess = false;
            byte[] data = null;

            #region  read thumbnail to buffer
            string thumbCollFiles = GetThumbnailCollectionFileName(imagePath, nImageInx);

            if (!LoadThumbImageLaxFile(thumbCollFiles, nImageInx, nThumbsize, ref data))
            {
                bool queueBusy = false;
                thumbLocal = true;
                if (!downloadQueueList.ContainsKey(thumbCollFiles))
                {
                    lock (imgLibLock)
                    {
                        if (!downloadQueueList.ContainsKey(thumbCollFiles))
                        {
                            if (downloadQueueList.Count < 5)
                            {
                                ManualResetEvent updateEvent2 = new ManualResetEvent(false);
                                downloadQueueList.Add(thumbCollFiles, updateEvent2);
                                ESDDownloadThumbnail downloadThumb = new ESDDownloadThumbnail(thumbCollFiles, updateEvent2);
                                Thread threadDownload = new Thread(new ThreadStart(downloadThumb.DownloadImageThread));
                                threadDownload.IsBackground = true;
                                threadDownload.Start();
                            }
                            else
                            {
                                queueBusy = true;
                            }
                        }
                    }
                }

                if (!queueBusy)
                {
                    try
                    {
                        updateEvent = downloadQueueList[thumbCollFiles];
                    }
                    catch (Exception)
                    {
                        // The queue entry disappeared between the check and the lookup; a
                        // signalled event lets the caller's wait return immediately.
                        updateEvent = new ManualResetEvent(false);
                        updateEvent.Set();
                    }
                }
                else
                {
                    updateEvent = new ManualResetEvent(false);
                    updateEvent.Set();
                }
            }
            #endregion

            return (data);
        }

        /// <summary>
        /// Reads the largest embedded thumbnail (offset196) of an image from its library. The
        /// library is the path itself if that file exists, the parent folder plus ".aex" under
        /// graphicFolder, or the parent folder plus ".lax" otherwise; the first two take 1-based
        /// indexes, the .lax case 0-based. Returns null when there is no library, the path is under
        /// graphics\gallery, the entry has no such offset, or reading fails.
        /// </summary>
        public byte[] GetThumbnailDataFromLaxAex(string imagePath, int nImgInx)
        {
            #region read thumnail if aex file
            byte[] data = null;

            string laxAEXFile = string.Empty;
            string extName = string.Empty;
            int start = 0;

            if (File.Exists(imagePath))   //read from AEX
            {
                laxAEXFile = imagePath;
                start = 1;
            }
            else if (imagePath.ToLower().Contains(graphicFolder.ToLower()))   //graphics folder
            {
                // E.g. ...\Graphics\Animals\Cat.jpg maps to the library ...\Graphics\Animals.aex.
                laxAEXFile = Path.GetDirectoryName(imagePath) + ".aex";
                start = 1;
            }
            else
            {
                laxAEXFile = Path.GetDirectoryName(imagePath) + ".lax";
            }

            if ((!File.Exists(laxAEXFile)) || (laxAEXFile.ToLower().Contains("graphics\\gallery")))
                return (data);

            // Loads the table if needed; an index outside it throws inside the try below and
            // yields null.
            if ((imgLibDict == null) || (!imgLibDict.ContainsKey(laxAEXFile)))
                GetImageCount(laxAEXFile);

            int nIndex = nImgInx - start;
            uint offset196 = 0;
            FileStream randomReadLib = null;
            BinaryReader randomBReader = null;
            try
            {
                offset196 = imgLibDict[laxAEXFile][nIndex].offset196;
                if (offset196 > 0)
                {
                    randomReadLib = new FileStream(laxAEXFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                    randomReadLib.Seek(offset196, SeekOrigin.Begin);
                    randomBReader = new BinaryReader(randomReadLib);
                    // A thumbnail segment starts with five 32-bit fields; the first is the segment
                    // length including these 20 bytes, so a length of 5020 gives 5000 bytes of
                    // image data.
                    UInt32 segLenth = randomBReader.ReadUInt32();
                    randomBReader.ReadUInt32();
                    randomBReader.ReadUInt32();
                    randomBReader.ReadUInt32();
                    randomBReader.ReadUInt32();
                    int dataLength = (int)segLenth - 20;
                    data = new byte[dataLength];
                    randomBReader.Read(data, 0, dataLength);
                }
            }
            catch (Exception e)
            { CSReportError.ReportError("CheckLax2FileVersion Exception:" + e.ToString()); }
            finally
            {
                if (randomBReader != null)
                {
                    randomBReader.Close();
                }

                if (randomReadLib != null)
                {
                    randomReadLib.Close();
                }
            }

            return (data);
            #endregion
        }

        /// <summary>
        /// Builds the user-folder path of the .dat file holding thumbnail nImageInx. The folder
        /// name is repeated as a file-name prefix and the group number is the index divided by 25.
        /// For &lt;appFolder&gt;\Layouts\Cards\x.lax and index 53 (appFolder without a trailing
        /// separator) the result is &lt;userFolder&gt;\Layouts\Cards\Cards_thumb2.dat.
        /// </summary>
        public string GetThumbnailCollectionFileName(string imagePath, int nImageInx)
        {
            string sourceFolder = Path.GetDirectoryName(imagePath);
            int ndx = sourceFolder.LastIndexOf(Path.DirectorySeparatorChar);
            string layoutFolderName = sourceFolder + sourceFolder.Substring(ndx);
            string imageNo = (nImageInx / thumNumPerDW).ToString();
            string newThumbnailCache = layoutFolderName.Replace(appFolder, "");
            newThumbnailCache = userFolder + newThumbnailCache;
            newThumbnailCache = newThumbnailCache + "_thumb" + imageNo + ".dat";
            return (newThumbnailCache);
        }

        /// <summary>
        /// Reads an embedded thumbnail of the size chosen by nThumbsize: 0 uses offset64, 1
        /// offset128 and 2 offset196. Returns LaxAex when bytes were read and UserFolder otherwise,
        /// including when the table is not loaded or the index is out of range, because those
        /// exceptions are caught.
        /// </summary>
        private ImageLocation GetDataFromLaxAexFile(string filePath, int nImgInx, int nThumbsize, ref byte[] data)
        {
            ImageLocation location = ImageLocation.UserFolder;
            int index = 0;
            // Indexes are 0-based for .lax libraries except those under "layouts - blanks\en-us",
            // and 1-based for everything else.
            if ((filePath.Contains(".lax")) && (!filePath.Contains("layouts - blanks\\en-us")))
                index = nImgInx;
            else
                index = nImgInx - 1;

            uint ofset = 0;
            FileStream randomReadLib = null;
            BinaryReader randomBReader = null;
            try
            {
                if ((nThumbsize == 0) && (imgLibDict[filePath][index].offset64 > 0))
                {
                    ofset = imgLibDict[filePath][index].offset64;
                }
                else if ((nThumbsize == 1) && (imgLibDict[filePath][index].offset128 > 0))
                {
                    ofset = imgLibDict[filePath][index].offset128;
                }
                else if ((nThumbsize == 2) && (imgLibDict[filePath][index].offset196 > 0))
                {
                    ofset = imgLibDict[filePath][index].offset196;
                }

                if (ofset > 0)
                {
                    randomReadLib = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    randomReadLib.Seek(ofset, SeekOrigin.Begin);
                    randomBReader = new BinaryReader(randomReadLib);
                    // Same 20-byte segment header as in GetThumbnailDataFromLaxAex; only its first
                    // field, the total length, is used.
                    UInt32 segLenth = randomBReader.ReadUInt32();
                    randomBReader.ReadUInt32();
                    randomBReader.ReadUInt32();
                    randomBReader.ReadUInt32();
                    randomBReader.ReadUInt32();
                    int dataLength = (int)segLenth - 20;
                    data = new byte[dataLength];
                    randomBReader.Read(data, 0, dataLength);
                    location = ImageLocation.LaxAex;
                }
            }
            catch (Exception e)
            { CSReportError.ReportError("CheckLax2FileVersion Exception:" + e.ToString()); }
            finally
            {
                if (randomBReader != null)
                {
                    randomBReader.Close();
                }

                if (randomReadLib != null)
                {
                    randomReadLib.Close();
                }
            }

            return location;
        }

        /// <summary>
        /// Looks for a loose thumbnail of one library entry: the library path without extension
        /// becomes a folder, the entry's name is appended, and the size-specific thumbnail of that
        /// file is loaded. Returns UserFolder when found and None otherwise.
        /// </summary>
        private ImageLocation GetDataFromLocalFolder(string filePath, int nImageInx, int nThumbsize, ref byte[] data)
        {
            ImageLocation location = ImageLocation.None;
            string imageFilePath = filePath;
            try
            {
                string extName = Path.GetExtension(filePath);
                int ndx = imageFilePath.LastIndexOf('.');
                if (ndx != (-1)) imageFilePath = imageFilePath.Remove(ndx);
                imageFilePath += "\\";
                // Indexes are 0-based for any .lax library here and 1-based otherwise; the table
                // must already be cached under filePath.
                if (extName.ToLower() == ".lax")
                    imageFilePath += imgLibDict[filePath][nImageInx].orgImageName;
                else
                    imageFilePath += imgLibDict[filePath][nImageInx - 1].orgImageName;
                if (LoadThumbImageLaxFile(imageFilePath, nThumbsize, ref data))
                {
                    location = ImageLocation.UserFolder;
                }
            }
            catch (Exception e)
            {
                CSReportError.ReportError("CheckLax3FileVersion Exception:" + e.ToString());
            }

            return location;
        }

        /// <summary>
        /// Loads a loose thumbnail for a file mapped into the user folder. Sizes 0 and 1 first try
        /// the .thumb-128.jpg and .thumb-256.jpg files. Failing that, .thumb.jpg is returned as is
        /// for size 2, or scaled to a quarter or a half and saved under the size-specific name.
        /// Returns true only when bytes were produced.
        /// </summary>
        private bool LoadThumbImageLaxFile(string laxFullPath, int nThumbsize, ref byte[] data)
        {
            #region read thumnail if aex file
            bool readOK = false;

            // Maps an application path into the user folder by removing appFolder and prefixing
            // userFolder; a path without the appFolder text gets userFolder prepended to its whole
            // text.
            string userFile = laxFullPath.Replace(appFolder, "");
            userFile = userFolder + userFile;
            string extName = Path.GetExtension(userFile);
            string userThumbnailFile = string.Empty;
            if (nThumbsize == 0)  //128
            {
                // Replace swaps every occurrence of the extension text: ...\Cards\x.lax becomes
                // ...\Cards\x.thumb-128.jpg.
                userThumbnailFile = userFile.Replace(extName, ".thumb-128.jpg");
            }
            if (nThumbsize == 1) //256
            {
                userThumbnailFile = userFile.Replace(extName, ".thumb-256.jpg");
            }

            if ((!string.IsNullOrEmpty(userThumbnailFile)) && (File.Exists(userThumbnailFile)))
            {
                data = ReadImageFromFile(userThumbnailFile);
                if (data != null)
                    return (true);
            }

            // The base .thumb.jpg is the source for every size; for size 2 no size-specific name
            // is built, so it is read directly.
            string userThumbnailFile2 = userFile.Replace(extName, ".thumb.jpg");
            if (File.Exists(userThumbnailFile2))
            {
                if (nThumbsize == 2) //192
                {
                    data = ReadImageFromFile(userThumbnailFile2);
                }
                else
                {
                    // Scales by 0.25 for size 0 and 0.5 for size 1, then writes the result to
                    // userThumbnailFile so the next call finds it in the first step.
                    data = GeneratedThumbFromFile(userThumbnailFile2, userThumbnailFile, nThumbsize);
                }
                if (data != null)
                    return (true);
            }
            return readOK;
            #endregion
        }

        /// <summary>
        /// Returns thumbnail nImageInx from a collection file. Layout: a 16-bit entry count, then
        /// per entry a 16-bit image index, a 32-bit start offset and a 32-bit length (10 bytes
        /// each), then the image data. The directory is parsed once and cached in thumLibDict. data
        /// must be null on entry, because a non-null value skips the lookup in a cached directory.
        /// </summary>
        private bool LoadThumbImageLaxFile(string thumbCollFiles, int nImageInx, int nThumbsize, ref byte[] data)
        {
            #region read thumnail if aex file
            bool readOK = false;

            uint offset = 0;
            uint length = 0;

            // Uncached path: the dictionary is created if needed, then the file is parsed once; a
            // file that does not exist returns false straight away.
            if ((thumLibDict == null) || (!thumLibDict.ContainsKey(thumbCollFiles)))
            {
                long thumNumber = 0;
                if (thumLibDict == null)
                {
                    lock (imgLibLock)
                    {
                        if (thumLibDict == null)
                        {
                            thumLibDict = new Dictionary<string, List<ThumbnailInfo>>();
                        }
                    }
                }

                if (!thumLibDict.ContainsKey(thumbCollFiles))
                {
                    if (File.Exists(thumbCollFiles))
                    {
                        // Parsing runs under imgLibLock, which also serialises the download-thread
                        // starts and the dictionary creation elsewhere in the class.
                        lock (imgLibLock)
                        {
                            if (!thumLibDict.ContainsKey(thumbCollFiles))
                            {
                                FileStream randomReadLib = null;
                                try
                                {
                                    randomReadLib = new FileStream(thumbCollFiles, FileMode.Open, FileAccess.Read, FileShare.Read);
                                    // countBytes is reused for the entry count and for each
                                    // entry's 16-bit index.
                                    byte[] countBytes = new byte[2];
                                    byte[] ofsetBytes = new byte[4];
                                    byte[] lengthBytes = new byte[4];
                                    randomReadLib.Read(countBytes, 0, countBytes.Length);
                                    thumNumber = BitConverter.ToUInt16(countBytes, 0);
                                    List<ThumbnailInfo> thumbList = new List<ThumbnailInfo>();
                                    // For 3 entries the directory spans 2 + 3 * 10 = 32 bytes,
                                    // bytes 0 to 31 of the file.
                                    for (int i = 0; i < thumNumber; i++)
                                    {
                                        ThumbnailInfo thInfo = new ThumbnailInfo();
                                        randomReadLib.Read(countBytes, 0, countBytes.Length);
                                        thInfo.index = BitConverter.ToUInt16(countBytes, 0);
                                        randomReadLib.Read(ofsetBytes, 0, ofsetBytes.Length);
                                        thInfo.startPos = BitConverter.ToUInt32(ofsetBytes, 0);
                                        randomReadLib.Read(lengthBytes, 0, lengthBytes.Length);
                                        thInfo.thumbLength = BitConverter.ToUInt32(lengthBytes, 0);
                                        thumbList.Add(thInfo);
                                        //read data 
                                        if (thInfo.index == nImageInx)
                                        {
                                            // The last matching entry wins; if none matches,
                                            // offset and length stay 0, data becomes an empty
                                            // array and the method still returns true.
                                            offset = thInfo.startPos;
                                            length = thInfo.thumbLength;
                                        }
                                    }

                                    data = new byte[length];

                                    randomReadLib.Seek(offset, SeekOrigin.Begin);
                                    randomReadLib.Read(data, 0, (int)length);

                                    // The directory is cached only after a complete read; on an
                                    // exception nothing is cached, false is returned and the next
                                    // call parses the file again.
                                    thumLibDict.Add(thumbCollFiles, thumbList);
                                    readOK = true;
                                }
                                catch (Exception e)
                                {
                                    CSReportError.ReportError("LoadThumbImageLaxFile Exception:" + e.ToString());
                                    return (readOK);
                                }
                                finally
                                {
                                    if (randomReadLib != null)
                                    {
                                        randomReadLib.Close();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return (readOK);
                    }
                }
            }
            
            // Reached when the directory was already cached, including when another thread cached
            // it between the unlocked test and the lock; the file is reopened for every read.
            if (data==null)
            { 
                List<ThumbnailInfo> thumbList = thumLibDict[thumbCollFiles];

                int index = nImageInx;

                foreach (ThumbnailInfo thInfo in thumbList)
                {
                    if (thInfo.index == index)
                    {
                        //read data 
                        offset = thInfo.startPos;
                        length = thInfo.thumbLength;
                        break;
                    }
                }
                
                // If the file no longer exists, false is returned and data stays null.
                if (File.Exists(thumbCollFiles))
                {
                    FileStream randomReadLib = null;
                    try
                    {
                        randomReadLib = new FileStream(thumbCollFiles, FileMode.Open, FileAccess.Read, FileShare.Read);
                        data = new byte[length];

                        randomReadLib.Seek(offset, SeekOrigin.Begin);
                        randomReadLib.Read(data, 0, (int)length);

                        readOK = true;
                    }
                    catch (Exception e)
                    {
                        CSReportError.ReportError("LoadThumbImageLaxFile Exception:" + e.ToString());
                    }
                    finally
                    {
                        if (randomReadLib != null)
                        {
                            randomReadLib.Close();
                        }
                    }
                }
            }          


            return readOK;
            #endregion
        }

        /// <summary>
        /// Renders a thumbnail of the user-folder copy of aexPath that fits in 192x192 pixels and
        /// keeps the aspect ratio. Returns true with JPEG bytes in data, and false when the file is
        /// absent or cannot be decoded.
        /// </summary>
        private bool GetLocalGraphicThumbnail(string aexPath, int nThumbsize, ref byte[] data)
        {
            #region read thumbnail if aex file
            bool readOK = false;

            string userFile = aexPath.Replace(appFolder, "");
            userFile = userFolder + userFile;
            if (File.Exists(userFile))
            {
                // Decoding and resizing run under imgLibLock, so they never overlap with another
                // holder of that lock in any instance.
                lock (imgLibLock)
                {
                    Image image = null;
                    Image thumbnail = null;
                    try
                    {
                        image = Image.FromFile(userFile);

                        int height = 192;
                        int width = 192;
                        // The longer side becomes 192 and the shorter is scaled in proportion, at
                        // least 2: 400x300 gives 192x144, 100x1000 gives 19x192 and 1000x5 gives
                        // 192x2.
                        if (image.Height > image.Width)
                        {
                            width = (image.Width * 192) / image.Height;
                            if (width < 2) width = 2;
                        }
                        else
                        {
                            height = (image.Height * 192) / image.Width;
                            if (height < 2) height = 2;
                        }
                        thumbnail = image.GetThumbnailImage(width, height, null, IntPtr.Zero);

                        MemoryStream ms1 = new MemoryStream();
                        thumbnail.Save(ms1, System.Drawing.Imaging.ImageFormat.Jpeg);
                        data = ms1.ToArray();
                        readOK = true;
                    }
                    catch (Exception e)
                    {
                        CSReportError.ReportError("GetLocalGraphicThumbnail:" + userFile + "\r\n Exception:" + e.ToString());
                    }
                    finally
                    {
                        if (image != null)
                            image.Dispose();

                        if (thumbnail != null)
                            thumbnail.Dispose();
                    }
                }
            }
            return readOK;
            #endregion
        }

        /// <summary>
        /// Builds a 192-pixel JPEG thumbnail of a graphic stored loose under the user folder. The
        /// result is inverted: false means data was filled, true means no file was found or
        /// decoding failed.
        /// </summary>
        private bool CheckLocalAexFile(string aexPath, int nImageInx, int nThumbsize, ref byte[] data)
        {
            #region read thumbnail if aex file
            bool checkOK = true;

            string userFile = aexPath;

            int ndx = userFile.LastIndexOf('.');
            if (ndx != (-1)) userFile = userFile.Remove(ndx);
            // aexPath must contain "Graphics"; from that word on it is appended to userFolder, so
            // ...\Graphics\Animals.aex with entry 2 gives <userFolder>Graphics\Animals\<name of
            // entry 2>.
            int ndx1 = userFile.IndexOf("Graphics");
            userFile = userFile.Substring(ndx1);
            userFile = userFolder + userFile;

            userFile += "\\";
            // Entry indexes are 1-based, and the table must already be cached under aexPath.
            userFile += imgLibDict[aexPath][nImageInx - 1].orgImageName;
            if (File.Exists(userFile))
            {
                Image image = null;
                Image thumbnail = null;
                try
                {
                    image = Image.FromFile(userFile);

                    int height = 192;
                    int width = 192;
                    if (image.Height > image.Width)
                    {
                        width = (image.Width * 192) / image.Height;
                        if (width < 2) width = 2;
                    }
                    else
                    {
                        height = (image.Height * 192) / image.Width;
                        if (height < 2) height = 2;
                    }
                    thumbnail = image.GetThumbnailImage(width, height, null, IntPtr.Zero);

                    MemoryStream ms1 = new MemoryStream();
                    thumbnail.Save(ms1, System.Drawing.Imaging.ImageFormat.Jpeg);
                    data = ms1.ToArray();
                    checkOK = false;
                }
                catch (Exception e)
                {
                    CSReportError.ReportError("CheckLocalAexFile Exception:" + e.ToString());
                }
                finally
                {
                    if (image != null)
                        image.Dispose();

                    if (thumbnail != null)
                        thumbnail.Dispose();
                }
            }
            return checkOK;
            #endregion
        }

        /// <summary>
        /// Returns the whole file, or null when it cannot be opened; the full length is requested
        /// in a single Read call.
        /// </summary>
        private byte[] ReadImageFromFile(string imageName)
        {
            FileStream readLib = null;
            byte[] data = null;
            try
            {
                readLib = new FileStream(imageName, FileMode.Open, FileAccess.Read, FileShare.Read);
                data = new byte[readLib.Length];
                readLib.Read(data, 0, (int)readLib.Length);
            }
            catch (Exception e)
            {
                CSReportError.ReportError("ReadImageFromFile Exception:" + e.ToString());
            }
            finally
            {
                if (readLib != null)
                {
                    readLib.Close();
                }
            }

            return data;
        }

        /// <summary>
        /// Scales imageName to a quarter of each side for size 0 and a half for any other size
        /// (800x600 at size 0 gives 200x150) and returns the JPEG bytes. It also writes them to
        /// thumbIamge when that file does not exist yet; a failed write is reported but the bytes
        /// are still returned.
        /// </summary>
        private byte[] GeneratedThumbFromFile(string imageName, string thumbIamge, int nThumbsize)
        {
            byte[] data = null;
            double scale = (nThumbsize == 0 ? 0.25 : 0.5);
            Image loadImage = null;
            Image thumbnail = null;
            try
            {
                loadImage = Image.FromFile(imageName);
                thumbnail = loadImage.GetThumbnailImage((int)(loadImage.Width * scale), (int)(loadImage.Height * scale), null, IntPtr.Zero);
                MemoryStream ms1 = new MemoryStream();
                thumbnail.Save(ms1, System.Drawing.Imaging.ImageFormat.Jpeg);
                data = ms1.ToArray();

                // Unlocked test, repeated under fileWriteObject, so concurrent callers create the
                // file only once.
                if (!File.Exists(thumbIamge))
                {
                    FileStream writeLib = null;
                    lock(fileWriteObject)
                    {
                        if (!File.Exists(thumbIamge))
                        {
                            try
                            {
                                writeLib = new FileStream(thumbIamge, FileMode.Create, FileAccess.Write);
                                //write data received to file
                                writeLib.Write(data, 0, (int)data.Length);
                            }
                            catch (Exception e)
                            {
                                CSReportError.ReportError("GeneratedThumbFromFile Exception:" + e.ToString());
                            }
                            finally
                            {
                                if (writeLib != null)
                                {
                                    writeLib.Close();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CSReportError.ReportError("GeneratedThumbFromFile Exception:" + e.ToString());
            }
            finally
            {
                if (loadImage != null)
                    loadImage.Dispose();

                if (thumbnail != null)
                    thumbnail.Dispose();
            }

            return data;
        }

        //uncompress data received to memory
        private bool UnCompressData(FileStream outMs, byte[] imageData)
        {
            #region save data received to file
            // Inflates zlib data into outMs: a ZOutputStream built without a compression level
            // decompresses whatever is written to it, here fed in 2000-byte chunks. Returns false,
            // after reporting the exception, when the data cannot be inflated.
            bool result = true;
            ZOutputStream z = null;
            MemoryStream inMs = null;
            try
            {
                z = new ZOutputStream(outMs);
                inMs = new MemoryStream(imageData);
                byte[] buffer = new byte[2000];
                int len;
                while ((len = inMs.Read(buffer, 0, 2000)) > 0)
                {
                    z.Write(buffer, 0, len);
                }
                // Pushes any inflated bytes still buffered out to outMs before the streams are
                // closed.
                z.Flush();//flush all data
            }
            catch (Exception e)
            {
                CSReportError.ReportError("UnCompressData Exception:" + e.ToString());
                result = false;
            }
            finally
            {
                if (z != null)
                {
                    z.Close();
                }

                if (inMs != null)
                {
                    inMs.Close();
                }
            }

            return result;
            #endregion
        }

        /// <summary>
        /// Writes the full image of entry laxIndex (1-based, 0 treated as 1) from a .lax library to
        /// sDestin, copying the stored segment raw or inflating it with zlib. If that fails, the
        /// image is looked for under userFolder as a .zip to inflate or a plain file to copy.
        /// Returns true when sDestin was written.
        /// </summary>
        public bool ExtractImageFromLax(string laxFullPath, int laxIndex, string sDestin)
        {
            #region extract AEX file
            if (laxFullPath.ToLower().Contains(userFolder.ToLower()))
                laxFullPath = laxFullPath.Replace(userFolder, appFolder);

            bool result = false;
            string laxName = laxFullPath;

            // A path without ".lax" belongs to its parent folder's library:
            // ...\Layouts\Cards\page.xml maps to ...\Layouts\Cards.lax.
            if (!laxFullPath.Contains(".lax"))
            {
                laxName = Path.GetDirectoryName(laxFullPath) + ".lax";
            }
            else
            {
                // A path with ".lax" not at its end names an item inside a library folder:
                // ...\Layouts\Cards.lax\page.xml loses ".lax", and its parent folder plus ".lax"
                // gives ...\Layouts\Cards.lax.
                string extName = laxFullPath.Substring(laxFullPath.Length - 4, 4).ToLower();
                if (extName != ".lax")
                {
                    laxName = laxFullPath.Replace(".lax", "");
                    laxName = Path.GetDirectoryName(laxName) + ".lax";
                }
                else
                {
                    laxName = laxFullPath;
                }
            }

            if (File.Exists(laxName))
            {
                GetImageCount(laxName);

                if (laxIndex == 0)
                    laxIndex = 1;

                FileStream randomReadLib = null;
                BinaryReader randomBReader = null;
                FileStream fsWrite = null;
                try
                {
                    uint imageOffset = imgLibDict[laxName][laxIndex - 1].offsetImage;
                    randomReadLib = new FileStream(laxName, FileMode.Open, FileAccess.Read, FileShare.Read);
                    randomReadLib.Seek(imageOffset, SeekOrigin.Begin);
                    randomBReader = new BinaryReader(randomReadLib);
                    // The image segment starts with four 32-bit fields: segment length,
                    // uncompressed size, compression type and stored data size. The length
                    // excludes its own field, so the payload is SegLength minus the other three:
                    // 1012 gives 1000 bytes.
                    int SegLength = randomBReader.ReadInt32();
                    int unCompressedBlockSize = randomBReader.ReadInt32();
                    int CompressionType = randomBReader.ReadInt32();
                    int sizeOfData = randomBReader.ReadInt32();
                    int dataLength = SegLength - 4 - 4 - 4;
                    byte[] data = new byte[dataLength];
                    randomBReader.Read(data, 0, dataLength);
                    switch (CompressionType)
                    {
                        case 0:  //No Compression
                            // Uncompressed data is written only when the stored size matches the
                            // payload length; otherwise result stays false and the user-folder
                            // fallback runs.
                            if (sizeOfData == dataLength)
                            {
                                //write uncompress data to file
                                fsWrite = new FileStream(sDestin, FileMode.Create);
                                fsWrite.Write(data, 0, dataLength);
                                result = true;
                            }
                            break;
                        case 1:  //Zlib
                            {
                                // Type 1 is zlib; any other type leaves result false.
                                fsWrite = new FileStream(sDestin, FileMode.Create);
                                result = UnCompressData(fsWrite, data);
                            }
                            break;
                    }
                }
                catch (Exception e)
                { CSReportError.ReportError("ExtractImage Exception:" + e.ToString()); }
                finally
                {
                    if (fsWrite != null)
                    {
                        fsWrite.Close();
                    }

                    if (randomBReader != null)
                    {
                        randomBReader.Close();
                    }

                    if (randomReadLib != null)
                    {
                        randomReadLib.Close();
                    }
                }
            }

            // Fallback: the user-folder path drops appFolder and ".lax", e.g.
            // <appFolder>\Layouts\Cards.lax\page.xml becomes <userFolder>\Layouts\Cards\page.xml.
            if (!result)
            {
                string graphicfilename = laxFullPath.Replace(appFolder, "");

                if (graphicfilename.Contains(".lax"))
                    graphicfilename = graphicfilename.Replace(".lax", "");

                graphicfilename = userFolder + graphicfilename;

                FileStream readLib = null;
                BinaryReader newBReader = null;
                FileStream writeLib = null;
                try
                {
                    //xml or graphics folder
                    if (File.Exists(graphicfilename + ".zip"))  //compress
                    {
                        // A .zip beside the expected name takes priority and is inflated into
                        // sDestin; otherwise the uncompressed file is copied over sDestin.
                        readLib = new FileStream(graphicfilename + ".zip", FileMode.Open, FileAccess.Read, FileShare.Read);
                        newBReader = new BinaryReader(readLib);
                        byte[] data = new byte[readLib.Length];
                        newBReader.Read(data, 0, (int)readLib.Length);
                        writeLib = new FileStream(sDestin, FileMode.Create);
                        result = UnCompressData(writeLib, data);
                    }
                    else if (File.Exists(graphicfilename))   //uncompress
                    {
                        File.Copy(graphicfilename, sDestin, true);
                        result = true;
                    }
                }
                catch (Exception e)
                {
                    CSReportError.ReportError("ExtractImage Exception:" + e.ToString());
                }
                finally
                {
                    if (writeLib != null)
                    {
                        writeLib.Close();
                    }

                    if (newBReader != null)
                    {
                        newBReader.Close();
                    }

                    if (readLib != null)
                    {
                        readLib.Close();
                    }

                }
            }
            return result;
            #endregion
        }

        /// <summary>
        /// Returns true when the graphic is found neither in its .aex library nor as a loose file
        /// under userFolder, and false when it is in either. On the user-folder route graphicPath
        /// is set to the path relative to appFolder, even when the result is false.
        /// </summary>
        public bool ExtractImageFromAex(string aexFullPath, int aexIndex, ref string graphicPath)
        {
            if (aexFullPath.ToLower().Contains(userFolder.ToLower()))
                aexFullPath = aexFullPath.Replace(userFolder, appFolder);

            bool result = false;

            string aexName = aexFullPath;
            // A path not naming an .aex is taken as an image inside the library named after its
            // parent folder.
            if (!aexFullPath.Contains(".aex"))
                aexName = Path.GetDirectoryName(aexFullPath) + ".aex";

            if (!File.Exists(aexName))  //maybe new added graphics files
            {
                graphicPath = aexFullPath.Replace(appFolder, "");
                aexName = userFolder + graphicPath;
                if (!File.Exists(aexName))
                {
                    return (true);
                }
            }
            else
            {
                // Looks the image's file name up in the library table; -1 means it is not listed.
                int inx = GetImageIndexFromName(Path.GetFileName(aexFullPath), aexName);
                if (inx < 0)
                {
                    graphicPath = aexFullPath.Replace(appFolder, "");
                    aexName = userFolder + graphicPath;
                    if (!File.Exists(aexName))
                    {
                        return (true);
                    }
                }
            }

            return (result);
        }

        /// <summary>
        /// Returns true when a graphic is not available locally, and false when it is listed in its
        /// sibling .aex library or exists under userFolder. On the user-folder route the ref path
        /// is rewritten to its user-folder form, without ".zip" and with a matching extension from
        /// fileTypes appended when the name had none.
        /// </summary>
        private bool CheckGraphicOnLocal(ref string aGraphicFile)
        {
            int ndx=aGraphicFile.LastIndexOf('\\');
            if (ndx == (-1))
            {
                return false;
            }

            // The library is the containing folder plus ".aex": ...\Graphics\Animals\Cat.jpg
            // checks ...\Graphics\Animals.aex.
            string aex_file = aGraphicFile.Substring(0, ndx) + ".aex";
            if (File.Exists(aex_file))
            {
                int inx = GetImageIndexFromName(Path.GetFileName(aGraphicFile), aex_file);
                if (inx > 0)
                {
                    return (false);
                }
            }

            // From here on the path names the user-folder copy; every occurrence of appFolder is
            // replaced.
            aGraphicFile = aGraphicFile.Replace(appFolder, userFolder);   //replace top folder
            aGraphicFile = aGraphicFile.Contains(".zip") ? aGraphicFile.Replace(".zip", "") : aGraphicFile;

            string fileExt = Path.GetExtension(aGraphicFile);
            // For a name without an extension each fileTypes entry is tried in order and the first
            // existing file is kept; fileTypes must be set for such names.
            if (string.IsNullOrEmpty(fileExt))  //file without name.
            {
                foreach (string s in fileTypes)
                {
                    string fileName = aGraphicFile + "." + s;
                    if (File.Exists(fileName))
                    {
                        aGraphicFile = fileName;
                        break;
                    }
                }
            }
            if (File.Exists(aGraphicFile))  //already download
            {
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// Collects into downloadList every graphic referenced by an XML layout that is not
        /// available locally, keyed by its path relative to userFolder with a value of 0. Returns
        /// true when downloadList is non-empty afterwards, which also counts entries it held before
        /// the call.
        /// </summary>
        public bool CheckGraphicSize(string xmlTempFile, Dictionary<string, int> downloadList)
        {
            #region find xml/pdf graphic need download
            bool result = false;

            XmlDocument xmlOut = new XmlDocument();
            using (XmlTextReader reader = new XmlTextReader(xmlTempFile)) //create a reader for the file
            {
                reader.XmlResolver = null;  //no external entities
                reader.WhitespaceHandling = WhitespaceHandling.None;  //ignore whitespace nodes
                xmlOut.Load(reader);  //read the file
            }

            XmlNodeList pathNodes = xmlOut.SelectNodes(xPathLink + "|" + xPhotoPathLink);

            foreach (XmlNode filePathNode in pathNodes)
            {
                if (!String.IsNullOrEmpty(filePathNode.InnerText.Trim()))
                {
                    string imagePath = string.Empty;
                    // Photo nodes give the library and the image name in child objects:
                    // m_strGraphicRef "Animals.aex" and m_strImageName "Cat.jpg" become
                    // graphicFolder + "Animals\Cat.jpg".
                    if (filePathNode.InnerXml.Contains("m_strGraphicRef"))  //photo
                    {
                        XmlNode refNode = filePathNode.SelectSingleNode("Object[@Name='m_strGraphicRef']");
                        XmlNode imgNode = filePathNode.SelectSingleNode("Object[@Name='m_strImageName']");
                        imagePath = graphicFolder + refNode.InnerText.Replace(".aex", "") + "\\" + imgNode.InnerText;
                    }
                    else if (!filePathNode.InnerXml.Contains('{'))
                    {
                        // Plain nodes hold a path relative to graphicFolder; nodes whose markup
                        // contains '{' are skipped.
                        imagePath = graphicFolder + filePathNode.InnerText.TrimStart('\\');
                    }

                    if (!string.IsNullOrEmpty(imagePath) && CheckGraphicOnLocal(ref imagePath))
                    {
                        // Keys are stored relative to userFolder; an existing key is left
                        // untouched, so each graphic appears once.
                        imagePath = imagePath.Replace(userFolder, "");
                        if (!downloadList.ContainsKey(imagePath))
                            downloadList.Add(imagePath, 0);
                    }
                }
            }

            // Documents of type CDrawPlusDoc also name graphics through m_strAEXPath objects,
            // whose sibling m_strImageName gives the file inside that library.
            if (xmlOut.InnerXml.Contains("Type=\"CDrawPlusDoc\""))
            {
                pathNodes = xmlOut.SelectNodes("//Object[@Name='m_strAEXPath']");
                foreach (XmlNode filePathNode in pathNodes)
                {
                    string imagePath = filePathNode.InnerText;
                    if (!string.IsNullOrEmpty(imagePath))
                    {
                        XmlNode imgNode = filePathNode.ParentNode.SelectSingleNode("Object[@Name='m_strImageName']");
                        imagePath = graphicFolder + imagePath.Replace(".aex", "") + "\\" + imgNode.InnerText;
                        if (CheckGraphicOnLocal(ref imagePath))
                        {
                            imagePath = imagePath.Replace(userFolder, "");
                            if (!downloadList.ContainsKey(imagePath))
                                downloadList.Add(imagePath, 0);
                        }
                    }
                }
            }

            if (downloadList.Count > 0)
                result = true;

            return (result);
            #endregion
        }

        /// <summary>
        /// Adds the layout to downloadList, asks the download processor for the total size, then
        /// drops graphics that are already local and returns the reduced total. The path is mapped
        /// to appFolder first and keys are stored relative to it.
        /// </summary>
        public int GetLayoutAndGraphicSize(string layoutFile, Dictionary<string, int> downloadList)
        {
            if (layoutFile.ToLower().Contains(userFolder.ToLower()))
                layoutFile = layoutFile.Replace(userFolder, appFolder);

            int totalSize = 0;

            string layoutName = layoutFile;
            if (layoutFile.Contains(".lax"))
            {
                // The layout key has ".lax" removed; Dictionary.Add throws if downloadList already
                // holds that key.
                layoutName = layoutFile.Replace(".lax", "");                
            }

            downloadList.Add(layoutName.Replace(appFolder, ""), 0);

            ESDDownloadProcessor downloadProcess = new ESDDownloadProcessor();
            // The subtraction below treats each value in downloadList as that entry's share of
            // this total.
            totalSize = downloadProcess.DownloadFileSize(downloadList, true);

            // Keys to drop are gathered first, because removing from a Dictionary while
            // enumerating it throws InvalidOperationException.
            List<string> delGraphicList = new List<string>();            
            foreach (KeyValuePair<string, int> kvp in downloadList)
            {
                // Keys containing templateExtension are always kept.
                if (!kvp.Key.ToLower().Contains(templateExtension.ToLower()))
                {
                    string graphicPath = appFolder + kvp.Key;

                    // CheckGraphicOnLocal rewrites only this local copy of the path, so the key
                    // used for removal is unchanged.
                    if (!CheckGraphicOnLocal(ref graphicPath))
                    {
                        delGraphicList.Add(kvp.Key);
                    }
                }
            }

            foreach (string del in delGraphicList)
            {
                totalSize -= downloadList[del];
                downloadList.Remove(del);
            }

            return (totalSize);
        }

        /// <summary>
        /// Returns the total size reported for downloadList, or 0 without calling the download
        /// processor when the list is empty.
        /// </summary>
        public int GetGraphicSize(Dictionary<string, int> downloadList)
        {
            int totalSize = 0;

            if (downloadList.Count > 0)
            {
                ESDDownloadProcessor downloadProcess = new ESDDownloadProcessor();
                totalSize = downloadProcess.DownloadFileSize(downloadList, false);
            }
            return (totalSize);
        }


        /// <summary>
        /// Downloads graphicFile into userFolder and, when its type is one of templateTypes, also
        /// places it at xmlTempFile. Compressed downloads are inflated; a compressed template is
        /// saved raw at its own path and inflated into xmlTempFile. Returns false when the path
        /// leaves userFolder or an exception occurs, and true otherwise, including when nothing was
        /// downloaded.
        /// </summary>
        public bool GetGraphicFromWeb(string xmlTempFile, string graphicFile)
        {
            bool readOK = true;
            try
            {
                string userFile = userFolder + graphicFile;
                bool compressFile = false;
                string imageType = string.Empty;
                ESDDownloadProcessor downloadProcess = new ESDDownloadProcessor();
                byte[] data1 = downloadProcess.DownloadImageFromWeb(graphicFile, ref imageType, ref compressFile, 0);
                // A name without a dot gets the type reported by the download appended:
                // "Animals\Cat" with type "jpg" becomes "Animals\Cat.jpg".
                if (!graphicFile.Contains('.'))   //some graphic doesn't have extension
                    userFile = userFile + "." + imageType;

                // The check follows the extension step so the final file name is the one
                // validated.
                if (!IsInsideUserFolder(userFile))
                {
                    CSReportError.ReportError("GetGraphicFromWeb invalid path:" + graphicFile);
                    return false;
                }

                if (data1 != null)
                {
                    if (userFile.Contains(".zip") || (compressFile))
                    {
                        // The type is taken from the name without ".zip", so "cat.jpg.zip" is
                        // tested as ".jpg".
                        string name = userFile.ToLower().Replace(".zip", "");
                        imageType = Path.GetExtension(name);
                        if (templateTypes.Contains(imageType.ToLower()))
                        {
                            downloadProcess.SaveImageDataToFile(userFile, data1);
                            userFile = xmlTempFile;
                        }
                        // Decompression writes to the name without ".zip", or to xmlTempFile for
                        // templates.
                        userFile = userFile.Contains(".zip") ? userFile.Replace(".zip", "") : userFile;
                        readOK = downloadProcess.UnCompressData(userFile, data1);
                    }
                    else
                    {
                        downloadProcess.SaveImageDataToFile(userFile, data1);
                        // The raw type gets a dot so it can be compared with the dotted entries in
                        // templateTypes.
                        imageType = "." + imageType;
                        if (templateTypes.Contains(imageType.ToLower()))
                        {
                            File.Copy(userFile, xmlTempFile, true);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CSReportError.ReportError("ExtractGraphicFromFile Exception:" + e.ToString());
                readOK = false;
            }
            return readOK;
        }

        /// <summary>
        /// Same as the size-returning overload, with the size discarded.
        /// </summary>
        public bool GetGraphicFromWeb(string graphicFile)
        {
            int size = 0;
            return (GetGraphicFromWeb(graphicFile, ref size));
        }

        /// <summary>
        /// Downloads graphicFile into userFolder, letting SaveDownload inflate it when the download
        /// reports compression, and returns SaveDownload's result. size receives the number of
        /// bytes downloaded, before any decompression, and stays 0 on failure.
        /// </summary>
        public bool GetGraphicFromWeb(string graphicFile, ref int size)
        {
            bool readOK = false;
            size = 0;
            try
            {
                string userFile = userFolder + graphicFile;
                // Here the path is validated before anything is downloaded.
                if (!IsInsideUserFolder(userFile))
                {
                    CSReportError.ReportError("GetGraphicFromWeb invalid path:" + graphicFile);
                    return false;
                }
                bool compressFile = false;
                string imageType = string.Empty;
                ESDDownloadProcessor downloadProcess = new ESDDownloadProcessor();
                byte[] data1 = downloadProcess.DownloadImageFromWeb(graphicFile, ref imageType, ref compressFile, 0);
                if (data1 != null)
                {
                    readOK = downloadProcess.SaveDownload(userFile, data1, compressFile);
                    size = data1.Length;
                }
            }
            catch (Exception e)
            {
                CSReportError.ReportError("ExtractGraphicFromFile Exception:" + e.ToString());
                readOK = false;
            }
            return readOK;
        }

        /// <summary>
        /// Tells whether path resolves to a location inside userFolder; both sides go through
        /// Path.GetFullPath, so ".." segments are resolved before a case-insensitive prefix test.
        /// </summary>
        private static bool IsInsideUserFolder(string path)
        {
            string basePath = Path.GetFullPath(userFolder + Path.DirectorySeparatorChar);
            // The trailing separator makes the prefix test match whole folder names: a folder
            // named User does not accept a sibling such as User2\x.jpg.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /**********Update Thumbnail from memory******************/
        public void StartUpdateThumbnailThread()
        {
            // Each call starts another drain thread; as a background thread it does not keep the
            // process running.
            Thread updateThread = new Thread(new ThreadStart(UpdateThumbnailThread));
            updateThread.IsBackground = true;
            updateThread.Start();
        }

        /// <summary>
        /// Endless loop that, every 200 milliseconds, takes callbacks from the front of simpleList,
        /// removes and calls them until the list is empty. Because the list is newest-first, the
        /// latest requests are served first. Each callback runs on this thread while the simpleList
        /// lock is held, so GetThumbnailData callers that need that lock wait until it returns.
        /// </summary>
        private void UpdateThumbnailThread()
        {
            while (true)  //keep thread always work
            {
                Thread.Sleep(200);
                while (simpleList.Count > 0)
                {
                    DoImageUpdateCallback imgUpdate;
                    lock (simpleList)
                    {
                        // Count is tested again under the lock because another drain thread may
                        // have emptied the list after the unlocked test.
                        if (simpleList.Count > 0)
                        {
                            imgUpdate = simpleList[0];
                            simpleList.Remove(imgUpdate);
                            imgUpdate();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Pending update callbacks, newest first, without duplicate delegates (same target and
        /// method) and capped at 501 entries; the list is also the lock object for every change to
        /// it.
        /// </summary>
        public static List<DoImageUpdateCallback> simpleList = new List<DoImageUpdateCallback>(1000);
    }
}
