using System.Collections.Generic;
using System.Windows.Media;
using ESDImageProcessor;

namespace Telranix.ContentBrowser.Extension
{
    public partial class DiskContentItem
    {
        /// <summary>
        /// Gets the thumbnail of one size through ESDImgProcessor (from the archive, the user's
        /// collection files, or a background download that updateEvent and ThumbnailUpdate report),
        /// decodes it and stores it under that size.
        /// </summary>
        private void LoadThumbnail_Async(int sizeIndex)
        {
            bool thumbLocal = false;
            // The item path is the content path without its extension plus the item name, as in
            // LoadThumbnail.
            string path = System.IO.Path.ChangeExtension(ContentPath, "").TrimEnd(new char[] { '.' }) + "\\" + Name;
            byte[] imageData = new ESDImgProcessor().GetThumbnailData(path, ContentIndex, sizeIndex, ref thumbLocal, ref updateEvent, ThumbnailUpdate);
            ImageSource image = GetBitmapFromBytes(imageData);
            if (image == null && imageData != null && imageData.Length > 0)
                image = GetBitmapFromLeadTool(imageData);
            if (image != null)
            {
                Dictionary<int, ImageSource> imageDict = getImageDict();
                lock (imageDict)
                {
                    imageDict[sizeIndex] = image;
                }
                IsThumbnailReady = true;
            }
        }
    }
}
