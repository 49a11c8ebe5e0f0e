using System.Threading;

namespace ESDImageProcessor
{
    /// <summary>
    /// Fetches one thumbnail collection file in the background, then takes it off its download
    /// queue and signals the waiting caller (event) or calls it back (callback).
    /// </summary>
    public class ESDDownloadThumbnail
    {
        private readonly string _collectionFile;
        private readonly ManualResetEvent _finished;
        private readonly ESDImgProcessor.DoImageUpdateCallback _callback;

        public ESDDownloadThumbnail(string collectionFile, ManualResetEvent finished)
        {
            _collectionFile = collectionFile;
            _finished = finished;
        }

        public ESDDownloadThumbnail(string collectionFile, ESDImgProcessor.DoImageUpdateCallback callback)
        {
            _collectionFile = collectionFile;
            _callback = callback;
        }

        /// <summary>For the event form, queued in downloadQueueList.</summary>
        public void DownloadImageThread()
        {
            try
            {
                Download();
            }
            finally
            {
                lock (ESDImgProcessor.imgLibLock)
                {
                    ESDImgProcessor.downloadQueueList.Remove(_collectionFile);
                }
                _finished.Set();
            }
        }

        /// <summary>For the callback form, queued in downloadQueue2List.</summary>
        public void DownloadImageThread2()
        {
            try
            {
                Download();
            }
            finally
            {
                lock (ESDImgProcessor.imgLibLock)
                {
                    ESDImgProcessor.downloadQueue2List.Remove(_collectionFile);
                }
                _callback();
            }
        }

        private void Download()
        {
            ESDDownloadProcessor downloadProcess = new ESDDownloadProcessor();
            string type = string.Empty;
            bool compressed = false;
            // The web service takes paths relative to the user folder.
            byte[] data = downloadProcess.DownloadImageFromWeb(_collectionFile.Replace(ESDImgProcessor.userFolder, ""), ref type, ref compressed, ESDImgProcessor.productID);
            if (data == null)
                return;
            lock (ESDImgProcessor.fileWriteObject)
            {
                downloadProcess.SaveDownload(_collectionFile, data, compressed);
            }
        }
    }
}
