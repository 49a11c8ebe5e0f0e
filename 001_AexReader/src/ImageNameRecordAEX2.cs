/*
 * One image record as read for both versions; in 2.00 files the large-thumbnail offset is
 * UInt32.MaxValue.
 */
using System;

namespace AexReader
{
    class ImageNameRecordAEX2
    {
        public UInt32 m_nImageId;
        public string m_wszOrgImageName;

        public UInt32 m_dw64Offset;
        public UInt32 m_dw128Offset;
        public UInt32 m_dwImageOffset;
        public UInt32 m_dw196Offset;
    }
}
