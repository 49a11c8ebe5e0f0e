/*
 * Header fields at the start of an image data block, read by GetImageData.
 */
using System;

namespace AexReader
{
    class ImageDataAEX2
    {
        public UInt32 m_nSize;
        public Int32 m_nGraphicFormat;
        public Int32 m_nCompressionScheme;
        public Byte[] m_pData;
    }
}
