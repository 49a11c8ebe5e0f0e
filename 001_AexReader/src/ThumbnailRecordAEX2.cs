/*
 * Thumbnail block: five 32-bit header words, counted in m_nSize, then the payload.
 */
using System;

namespace AexReader
{
    class ThumbnailRecordAEX2
   {
        public UInt32 m_nSize;
        public UInt32 m_nImageID;
        public Int32 m_nGraphicFormat;
        public Int32 m_nCompressionScheme;
        public Int32 m_nThumbFormat;
        public Byte[] m_pData;
   }
}
