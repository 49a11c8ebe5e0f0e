namespace ESDImageProcessor
{
    /// <summary>One entry of a thumbnail collection (.dat) file: image index, data offset and length.</summary>
    public class ThumbnailInfo
    {
        public int index;
        public uint startPos;
        public uint thumbLength;
    }
}
