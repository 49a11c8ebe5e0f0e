/*
 * Fields of the 528-byte 2.00 record, which lacks the large-thumbnail offset.
 */
using System;

namespace AexReader
{
    class ImageNameRecordAEX200
    {
        public UInt32 m_nImageId;
        public string m_wszOrgImageName;
        public UInt32 m_dw64Offset;
        public UInt32 m_dw128Offset;
        public UInt32 m_dwImageOffset;
    }
}
