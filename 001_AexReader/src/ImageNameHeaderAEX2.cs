/*
 * Name table header; its start offset anchors every fixed-size image record.
 */
using System;

namespace AexReader
{
    struct ImageNameHeaderAEX2
    {
        public UInt32 m_nCount;
        public UInt32 m_dwTableStart;
    }
}
