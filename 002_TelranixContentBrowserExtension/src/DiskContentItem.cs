/*
 * Represents one content item whose thumbnails are cached per size index and loaded in the
 * background on demand. Reading Thumbnail returns the cached image for the current size or, while
 * that loads, the image for the previous size. The load starts through a delegate's BeginInvoke,
 * and its completion callback raises change notifications so bound views read Thumbnail again.
 * ThumbnailUpdate, DownloadImageThreadpool and LoadThumbnail force a reload by clearing the cache
 * and raising "Thumbnail", and the cache is locked on the dictionary itself.
 */
using ContentBroswer.Core;
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;
using System.Threading;
using Telranix.ContentBrowser.Extension.ItemInterfaces;
using System.Collections.Generic;
using System.Windows.Threading;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.Windows.Media;
using ESDImageProcessor;

namespace Telranix.ContentBrowser.Extension
{
    public partial class DiskContentItem : ContentItem, IMipmappedThumbnail, IThumbnailItem
    {
        public bool IsESDVersion { get; set; }
        /// <summary>
        /// Set from outside; when it is non-null, an ESD item whose thumbnail is not ready queues
        /// DownloadImageThreadpool, which blocks until this event is signaled.
        /// </summary>
        public ManualResetEvent updateEvent;
        private bool _isFavorite;

        /// <summary>
        /// Cache from size index to image, created lazily by getImageDict and dropped by
        /// ReleaseImages.
        /// </summary>
        protected Dictionary<int, ImageSource> _dict;
        private int lastThumbnailSizeIndex;
        private int thumbnailSizeIndex;
        public bool IsThumbnailReady { get; set; }
        public bool IsBlankTemplate { get; set; }

        /// <summary>
        /// Shared by all items: while it is true, reading Thumbnail starts no loads and only
        /// returns what is already cached.
        /// </summary>
        public static bool SuspendThumbnailLoading
        {
            get;
            set;
        }

        public static object obj = new object();
        public DiskContentItem()
        {
            thumbnailSizeIndex = lastThumbnailSizeIndex = GetDefaultThumbnailSizeIndex();
        }

        public string ContentPath { get; set; }

        public int ContentIndex { get; set; }

        public bool IsFavorite
        {
            get { return _isFavorite; }
            set
            {
                _isFavorite = value;
                RaisePropertyChanged("IsFavorite");
            }
        }

        protected virtual int GetDefaultThumbnailSizeIndex()
        {
            return 0;
        }

        /// <summary>
        /// Returns the cache, creating an empty one when it is null after construction or after
        /// ReleaseImages.
        /// </summary>
        protected Dictionary<int, ImageSource> getImageDict()
        {
            if (_dict == null)
            {
                _dict = new Dictionary<int, ImageSource>();
            }
            return _dict;
        }

        /// <summary>
        /// Locks the current dictionary and then drops it; the next access creates a fresh empty
        /// one, so every size loads again.
        /// </summary>
        public void ReleaseImages()
        {
            lock (getImageDict())
            {
                _dict = null;
            }
        }

        /// <summary>
        /// If the thumbnail is contained, do nothing; If not, need to start thread to load it again. The main purpose is to update thumbnail in the ThumbnailedView
        /// </summary>
        public void ForceUpdateThumbnail()
        {
            // Raising "Thumbnail" only when the current size is missing makes a bound view read
            // the getter, which starts the load.
            lock (getImageDict())
            {
                if (!getImageDict().ContainsKey(thumbnailSizeIndex))
                {
                    RaisePropertyChanged("Thumbnail");
                }
            }
        }

        public int ThumbnailSizeIndex
        {
            get { return thumbnailSizeIndex; }
            set
            {
                // The previous index is kept so the getter can show that image until the new size
                // is loaded.
                if (thumbnailSizeIndex != value)
                {
                    lastThumbnailSizeIndex = thumbnailSizeIndex;
                    thumbnailSizeIndex = value;
                    RaisePropertyChanged("Thumbnail");
                }
            }
        }
        public ImageSource Thumbnail
        {
            get
            {
                ImageSource ret = null;
                Dictionary<int, ImageSource> imageDict = getImageDict();
                lock (imageDict)
                {
                    // Each read while the current size is missing starts a load; the returned
                    // placeholder is null when the previous size is not cached either.
                    if (!imageDict.ContainsKey(thumbnailSizeIndex))
                    {
                        // starts load thumbnail on thread
                        if (!SuspendThumbnailLoading)
                        {
                            LoadThumbnailDelegate lt = new LoadThumbnailDelegate(LoadThumbnail_Async);
                            lt.BeginInvoke(thumbnailSizeIndex, new AsyncCallback(LoadThumbnail_AsyncCompleted), null);
                        }
                        // use the last thumbnail sice thumbnail before the new one is ready
                        if (imageDict.ContainsKey(lastThumbnailSizeIndex))
                            ret = imageDict[lastThumbnailSizeIndex];
                    }
                    else
                    {
                        ret = imageDict[thumbnailSizeIndex];
                    }
                }
                return ret;
            }
        }

        private bool _isLocked;
        public bool IsLocked
        {
            get { return _isLocked; }
            set
            {
                if (_isLocked != value)
                {
                    _isLocked = value;
                    RaisePropertyChanged("IsLocked");
                }
            }
        }

        public delegate void LoadThumbnailDelegate(int idx);
        private void LoadThumbnail_AsyncCompleted(IAsyncResult ar)
        {
            System.Runtime.Remoting.Messaging.AsyncResult iar = (System.Runtime.Remoting.Messaging.AsyncResult)ar;
            LoadThumbnailDelegate lt = (LoadThumbnailDelegate)iar.AsyncDelegate;
            // EndInvoke completes the call and rethrows any exception the load raised.
            lt.EndInvoke(ar);
            RaisePropertyChanged("Thumbnail");
            // ESD items that are still not ready wait for updateEvent on a pool thread and then
            // reload; in all other cases only readiness is announced.
            if (IsESDVersion)
            {
                if (!IsThumbnailReady)
                {
                    if (updateEvent != null)
                    {
                        ThreadPool.QueueUserWorkItem(new WaitCallback(DownloadImageThreadpool));
                    }
                }
                else
                {
                    RaisePropertyChanged("IsThumbnailReady");
                }
            }
            else
            {
                RaisePropertyChanged("IsThumbnailReady");
            }

        }

        /// <summary>
        /// Decodes with LEADTOOLS, converts the image to a WPF bitmap with alpha, re-encodes it as
        /// JPEG and loads that into a frozen BitmapImage, which any thread can use; returns null on
        /// any failure. JPEG keeps no alpha channel, so transparency does not survive.
        /// </summary>
        protected static BitmapImage GetBitmapFromLeadTool(byte[] imageData)
        {
            BitmapImage Bitmap = new BitmapImage();
            try
            {
                MemoryStream inputMemoryStreamChLd = new MemoryStream(imageData);
                RasterCodecs codecs = new RasterCodecs();
                RasterImage image;
                image = codecs.Load(inputMemoryStreamChLd); //Binary data
                BitmapSource bitmapSource = RasterImageMediaConverter.ConvertFrom(image, RasterImageMediaConverterFromFlags.AssignAlphaChannel) as BitmapSource;
                image.Dispose();
                MemoryStream strm = new MemoryStream();
                JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
                encoder.Save(strm);
                Bitmap.BeginInit();
                Bitmap.StreamSource = new MemoryStream(strm.ToArray());
                Bitmap.EndInit();
                Bitmap.Freeze();
            }
            catch (Exception e)
            {
                e.ToString();
                Bitmap = null;
            }
            return Bitmap;
        }

        /// <summary>
        /// Lets WPF decode the bytes directly; null or empty input, or a decode failure, gives
        /// null.
        /// </summary>
        protected static BitmapImage GetBitmapFromBytes(byte[] imageData)
        {
            BitmapImage source = null;
            if (imageData != null && imageData.Length > 0)
            {
                try
                {
                    source = new BitmapImage();
                    Stream sourceStream = new MemoryStream(imageData);
                    source.BeginInit();
                    source.StreamSource = sourceStream;
                    source.EndInit();
                    source.Freeze(); // We can freeze the StreamSource using Freeze method
                }
                catch (Exception e)
                {
                    e.ToString();
                    source = null;
                }
            }
            return source;
        }

        /// <summary>
        /// Acts only while the thumbnail is not ready: it empties the cache and notifies, so the
        /// next read of Thumbnail loads again. The notification is raised even if clearing throws.
        /// </summary>
        protected void ThumbnailUpdate()
        {
            if (!IsThumbnailReady)
            {
                try
                {
                    getImageDict().Clear();
                }
                finally
                {
                    RaisePropertyChanged("Thumbnail");
                }
            }
        }

        /// <summary>
        /// Runs on a pool thread and blocks until updateEvent is signaled, then clears the cache
        /// and notifies so the view reloads.
        /// </summary>
        public void DownloadImageThreadpool(Object threadContext)
        {
            updateEvent.WaitOne();
            try
            {
                getImageDict().Clear();
            }
            finally
            {
                RaisePropertyChanged("Thumbnail");
            }

        }

        public void LoadThumbnail()
        {
            ESDImgProcessor esd_img_processor = new ESDImgProcessor();
            // Drops the extension from ContentPath and appends Name as a path entry:
            // ChangeExtension with an empty extension leaves a trailing dot, which TrimEnd
            // removes. Example: ContentPath c:\lib\frames.lax and Name Oval give
            // c:\lib\frames\Oval.
            string path = System.IO.Path.ChangeExtension(ContentPath, "").TrimEnd(new char[] { '.' }) + "\\" + Name;
            byte[] imageData = esd_img_processor.DownloadThumbnailData(path, ContentIndex, thumbnailSizeIndex);
            // Non-empty data marks the item ready; the cache is cleared rather than filled, so the
            // next read of Thumbnail loads the image afresh.
            if (imageData != null && imageData.Length > 0)
            {
                getImageDict().Clear();
                IsThumbnailReady = true;
                RaisePropertyChanged("IsThumbnailReady");
                RaisePropertyChanged("Thumbnail");
            }
        }
    }

}
