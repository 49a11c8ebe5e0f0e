namespace ESDImageProcessor
{
    /// <summary>
    /// One name record of an archive: the image id, its stored name, and the offsets of its
    /// 64/128/196 thumbnails and of the image itself (0 when absent).
    /// </summary>
    public class ImageTableInfo
    {
        public uint imageID;
        public string orgImageName;
        public uint offset64;
        public uint offset128;
        public uint offsetImage;
        public uint offset196;
    }
}
