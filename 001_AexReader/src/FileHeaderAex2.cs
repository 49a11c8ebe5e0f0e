/*
 * Holds the parsed file header; its GUID checks decide whether a file is accepted and which record
 * size ReadImageRecord uses.
 */
using System;

namespace AexReader
{
    class FileHeaderAex2
    {
        public Guid m_guidCurrent;
        public UInt32 m_nFileSize;
        public UInt32 m_nImageCount;
        public UInt32 m_dwThumbOffset;
        public UInt32 m_dwImageOffset;

        public bool IsAEXVersion200()
        {
            return m_guidCurrent == Definition.GuidAEXVersion200;
        }

        public bool IsAEXVersion201()
        {
            return m_guidCurrent == Definition.GuidAEXVersion201;
        }
    }
}
