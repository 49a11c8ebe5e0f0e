/*
 * Thumbnail table header, read after the name table header in the header block.
 */
using System;

namespace AexReader
{
    struct ThumbnailHeaderAEX2
    {
        public UInt32 m_nRecordCount;
        public UInt32 m_dwTableStart;
    }
}
