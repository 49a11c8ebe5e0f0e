/*
 * Reads image names, thumbnails, image data and text metadata out of AEX 2.00 and 2.01 container
 * files. Each static entry point builds a private instance, uses it and disposes it, so the file
 * stays open only for that one call. Construction opens the file and parses the header block: the
 * version GUID, counts and offsets, then the name table and thumbnail table headers. Every
 * per-image lookup goes through ReadImageRecord, which seeks to a fixed-size record by 1-based
 * position and yields the offsets used to reach thumbnails, image data or text data. All reads
 * share one FileStream and reposition it with Seek, so an instance must not serve two reads at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace AexReader
{
    public class AexProcessor : IDisposable
    {
        /// <summary>
        /// Shared by every read below; each read path starts with a Seek, so no method depends on
        /// where an earlier call left the position.
        /// </summary>
        FileStream _stream = null;

        /// <summary>
        /// Set by ReadHeaders during construction; its image count bounds every 1-based index, and
        /// its GUID picks the record size.
        /// </summary>
        FileHeaderAex2 _header = null;
        /// <summary>
        /// Its m_dwTableStart is the base offset of the back-to-back image records.
        /// </summary>
        ImageNameHeaderAEX2 _imageNameHeaderAEX2;
        ThumbnailHeaderAEX2 _thumbnailHeaderAEX2;

        /// <summary>
        /// bHaveError holds Open's result, which is true on success. An empty path, an unopenable
        /// file or an unknown version GUID therefore throws here, and other header read errors
        /// escape from Open directly.
        /// </summary>
        private AexProcessor(string path)
        {
            bool bHaveError = Open(path);

            if (!bHaveError)
            {
                throw new Exception(); ;
            }
        }

        #region Public Method
        /// <summary>
        /// Returns without opening the file when the path, the context or all three callbacks are
        /// missing. Each supplied callback gets its own pass over images 1..count, in the order
        /// names, thumbnails, data. The ids passed are these 1-based positions, not the stored
        /// m_nImageId. GotThumbnail runs three times per image and receives null where that offset
        /// is absent.
        /// </summary>
        public static void Enumerate(string path, EnumerateContext ctx)
        {
            if (string.IsNullOrEmpty(path) || ctx == null || (ctx.GotName == null && ctx.GotThumbnail == null && ctx.GotData == null))
            {
                return;
            }

            using (AexProcessor aex = new AexProcessor(path))
            {
                if (ctx.GotName != null)
                {
                    for (int i = 1; i <= aex.GetImageCount(); i++)
                    {
                        ctx.GotName(i, aex.GetImageName(i));
                    }
                }

                if (ctx.GotThumbnail != null)
                {
                    for (int i = 1; i <= aex.GetImageCount(); i++)
                    {
                        for (int j = 0; j < (int)THUMB_INDEX.TI_COUNT; j++)
                        {
                            ctx.GotThumbnail(i, j, aex.GetThumbnailData(i, j));
                        }
                    }
                }

                if (ctx.GotData != null)
                {
                    for (int i = 1; i <= aex.GetImageCount(); i++)
                    {
                        ctx.GotData(i, aex.GetImageData(i));
                    }
                }
            }
        }

        /// <summary>
        /// Unlike Enumerate, an empty path reaches the constructor and throws instead of giving 0.
        /// </summary>
        public static int GetImageCount(string path)
        {
            int count = 0;
            using (AexProcessor aex = new AexProcessor(path))
            {
                count = aex.GetImageCount();
            }

            return count;
        }

        /// <summary>
        /// Names come back in record order and are cut as in GetImageName; one malformed name
        /// throws, and no partial list is returned.
        /// </summary>
        public static List<string> GetImageNameList(string path)
        {
            List<string> list = new List<string>();

            using (AexProcessor aex = new AexProcessor(path))
            {
                int count = aex.GetImageCount();
                for (int i = 1; i <= count; i++)
                {
                    string name = aex.GetImageName(i);
                    list.Add(name);
                }
            }

            return list;
        }

        public static List<string> GetImageNameWithExtensionList(string path)
        {
            List<string> list = new List<string>();

            using (AexProcessor aex = new AexProcessor(path))
            {
                int count = aex.GetImageCount();
                for (int i = 1; i <= count; i++)
                {
                    string name = aex.GetImageNameWithExtension(i);
                    list.Add(name);
                }
            }

            return list;
        }

        // 获取图片名称(含扩展名)
        private string GetImageNameWithExtension(int index)
        {
            // Keeps everything after the first backslash: for "dir\photo.jpg", nPosFirst is 3 and
            // the result is the nine characters "photo.jpg". A name without a backslash throws.
            ImageNameRecordAEX2 record = ReadImageRecord(index);
            string s = record.m_wszOrgImageName;
            int nPosFirst = s.IndexOf('\\');
            int nPos = s.Length;
            bool bHaveError = false;

            if (-1 == nPosFirst)
            {
                bHaveError = true;
            }

            if (bHaveError)
            {
                throw new Exception();
            }

            return s.Substring(nPosFirst + 1, nPos - nPosFirst - 1);
        }

        // ImageID, 图片名称
        public static Dictionary<int, string> GetImageIDAndName(string path)
        {
            // Keys are the stored m_nImageId values, and Dictionary.Add throws on a repeated id.
            // Without a backslash, IndexOf gives -1 and Substring(0, Length) keeps the whole name
            // instead of throwing.
            Dictionary<int, string> mapName = new Dictionary<int, string>();

            using (AexProcessor aex = new AexProcessor(path))
            {
                int count = aex.GetImageCount();
                for (int i = 1; i <= count; i++)
                {
                    ImageNameRecordAEX2 record = aex.ReadImageRecord(i);
                    string s = record.m_wszOrgImageName;
                    int nPosFirst = s.IndexOf('\\');
                    int nPos = s.Length;
                    string strImageName = s.Substring(nPosFirst + 1, nPos - nPosFirst - 1);
                    int nID = (int)record.m_nImageId;
                    mapName.Add(nID, strImageName);
                }
            }

            return mapName;
        }

        /// <summary>
        /// imageID is the 1-based record position and thumbIndex a THUMB_INDEX value; null means
        /// that thumbnail is absent, and any other index throws.
        /// </summary>
        public static byte[] ExtractThumbnailData(string path, int imageID, int thumbIndex)
        {
            byte[] data = null;

            using (AexProcessor aex = new AexProcessor(path))
            {
                data = aex.GetThumbnailData(imageID, thumbIndex);
            }

            return data;
        }

        /// <summary>
        /// Only the write is guarded: a failed write gives false, while read or decompression
        /// failures propagate as exceptions.
        /// </summary>
        public static bool ExtractImage(string path, int index, string dest)
        {
            bool result = false;
            using (AexProcessor aex = new AexProcessor(path))
            {
                byte[] data = aex.GetImageData(index);
                if (data != null)
                {
                    try
                    {
                        File.WriteAllBytes(dest, data);
                        result = true;
                    }
                    catch
                    {

                    }
                }
            }
            return result;
        }

        public static ContentTextData GetContenttextData(string path, int imageID)
        {
            ContentTextData textData = null;
            using (AexProcessor aex = new AexProcessor(path))
            {
                textData = aex.GetContenttextData(imageID);
            }
            return textData;
        }
        #endregion

        #region Public Definition
        /// <summary>
        /// Callbacks left null are skipped; Enumerate opens the file only if at least one is set.
        /// </summary>
        public class EnumerateContext
        {
            public delegate void NameRecordHandler(int id, string name);
            public NameRecordHandler GotName;

            public delegate void ThumbnailHandler(int id, int thumbnailIndex, byte[] thumbnail);
            public ThumbnailHandler GotThumbnail;

            public delegate void DataHandler(int id, byte[] data);
            public DataHandler GotData;
        }


        /// <summary>
        /// Filled by GetContenttextData from fixed-width UTF-16 fields and one 4-byte integer.
        /// </summary>
        public class ContentTextData
        {
            public string fileName;
            public int size;
            public string type;
            public string lable;
            public string path;
        }
        #endregion

        #region Private Method Of Reader
        /// <summary>
        /// BitConverter decodes the four bytes in host byte order.
        /// </summary>
        private static UInt32 ReadUInt32(FileStream inStream)
        {
            byte[] temp = ReadIntBytes(inStream);
            return BitConverter.ToUInt32(temp, 0);
        }

        /// <summary>
        /// A short read throws here, which is how a truncated header or record surfaces.
        /// </summary>
        private static byte[] ReadIntBytes(FileStream inStream)
        {
            byte[] data = new byte[4];
            if (4 != inStream.Read(data, 0, 4))
            {
                throw new Exception();
            }

            return data;
        }

        private static int ReadInt32(FileStream inStream)
        {
            byte[] temp = ReadIntBytes(inStream);
            return BitConverter.ToInt32(temp, 0);
        }
        /// <summary>
        /// Needs exactly 16 bytes; Guid(byte[]) takes its first three fields little-endian.
        /// </summary>
        private static Guid ReadGuid(FileStream inStream)
        {
            byte[] data = new byte[16];
            if (16 != inStream.Read(data, 0, 16))
            {
                throw new Exception();
            }

            return new Guid(data);
        }

        /// <summary>
        /// Returns the inflated bytes; uncompressionSize only sizes the first buffer and is not
        /// compared with the real output length.
        /// </summary>
        private static byte[] DecompressBytes(byte[] value, uint uncompressionSize)
        {
            // deflate 的最大压缩比约为 1032:1，超出此范围的原始长度不作为预分配容量
            long maxInflatedSize = (long)value.Length * 1032;
            // Example: 100 compressed bytes allow at most 103,200. A declared 50,000 is
            // preallocated, while 1,000,000 gives capacity 0 and the buffer grows as needed; the
            // int.MaxValue bound keeps the cast in range.
            int capacity = (uncompressionSize <= maxInflatedSize && uncompressionSize <= int.MaxValue) ? (int)uncompressionSize : 0;
            MemoryStream decompressed = new MemoryStream(capacity);
            // Bytes written into this stream come out inflated into decompressed; the input is
            // pushed through it in 2000-byte chunks.
            zlib.ZOutputStream inputStream = new zlib.ZOutputStream(decompressed);
            MemoryStream compressed = new MemoryStream(value);

            try
            {
                byte[] buf = new byte[2000];
                int cnt = 0;

                // 向输出流写
                while ((cnt = compressed.Read(buf, 0, 2000)) > 0)
                {
                    inputStream.Write(buf, 0, cnt);
                }
                inputStream.Flush();
            }
            finally
            {
                inputStream.Close();
                decompressed.Close();
                compressed.Close();
            }

            // MemoryStream.ToArray still works after Close, so the result is copied out once all
            // streams are closed.
            return decompressed.ToArray();
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Returns true only when the file opened and carries one of the two known version GUIDs;
        /// any earlier stream is closed first. Exceptions from ReadHeaders other than
        /// FalseException, such as a zero image count or a short read, pass straight through.
        /// </summary>
        private bool Open(string path)
        {
            bool result = true;

            if (!string.IsNullOrEmpty(path))
            {
                if (_stream != null)
                {
                    _stream.Close();
                    _stream = null;
                }

                try
                {
                    _stream = File.OpenRead(path);
                }
                catch
                {
                    result = false;
                }

                if (result)
                {
                    bool isAex2 = false;
                    result = ReadHeaders(ref isAex2);
                    if (!isAex2)
                    {
                        result = false;
                    }
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        private int GetImageCount()
        {
            return (int)_header.m_nImageCount;
        }

        /// <summary>
        /// Returns the text between the first backslash and the last dot. For "dir\photo.jpg",
        /// nPosFirst is 3 and nPosEnd is 9, giving Substring(4, 5) = "photo". Throws when either
        /// mark is missing or nothing lies between them, as in "dir\.jpg".
        /// </summary>
        private string GetImageName(int index)
        {
            ImageNameRecordAEX2 record = ReadImageRecord(index);
            string s = record.m_wszOrgImageName;
            int nPosFirst = s.IndexOf('\\');
            int nPosEnd = s.LastIndexOf('.');
            bool bHaveError = false;

            if (-1 == nPosFirst || -1 == nPosEnd || nPosEnd - nPosFirst < 2)
            {
                bHaveError = true;
            }

            if (bHaveError)
            {
                throw new Exception();
            }

            return s.Substring(nPosFirst + 1, nPosEnd - nPosFirst - 1);
        }

        /// <summary>
        /// Version 2.00 is recognized by a GUID after four skipped bytes; otherwise the GUID is
        /// read again at offset 0 and must match 2.01. Either way the stream then sits just after
        /// the GUID, and the remaining fields are read strictly in file order. An unknown GUID
        /// returns false through FalseException.
        /// </summary>
        private bool ReadHeaders(ref bool bAex2)
        {
            try
            {
                // 跳过 FileHeader::m_pAnotationDataPtr
                long nSkipHeader = sizeof(Int32);
                _stream.Seek((long)nSkipHeader, SeekOrigin.Begin);

                // 读取 m_guidCurrent
                _header = new FileHeaderAex2();
                _header.m_guidCurrent = ReadGuid(_stream);

                bool isAex200 = false;
                bool isAex201 = false;

                isAex200 = _header.IsAEXVersion200();
                if (!isAex200)
                {
                    // Rewinding makes the 2.01 check use the first 16 bytes of the file.
                    _stream.Seek(0, SeekOrigin.Begin);
                    _header.m_guidCurrent = ReadGuid(_stream);

                    isAex201 = _header.IsAEXVersion201();
                    if (!isAex201)
                    {
                        throw new FalseException();
                    }
                }

                // 读取FileHeaderAex2部分
                _header.m_nFileSize = ReadUInt32(_stream);
                _header.m_nImageCount = ReadUInt32(_stream);
                _header.m_dwThumbOffset = ReadUInt32(_stream);
                _header.m_dwImageOffset = ReadUInt32(_stream);

                // 是否是Aex2
                bAex2 = isAex200 ? isAex200 : isAex201;
                if (!bAex2)
                {
                    throw new FalseException();
                }

                // A plain Exception is not caught below, so a file with no images makes
                // construction throw rather than return false.
                if (_header.m_nImageCount == 0)
                {
                    throw new Exception();
                }

                // 读取图像名字表头
                _imageNameHeaderAEX2 = new ImageNameHeaderAEX2();
                _imageNameHeaderAEX2.m_nCount = ReadUInt32(_stream);
                _imageNameHeaderAEX2.m_dwTableStart = ReadUInt32(_stream);

                // 读取略图表头
                _thumbnailHeaderAEX2 = new ThumbnailHeaderAEX2();
                _thumbnailHeaderAEX2.m_nRecordCount = ReadUInt32(_stream);
                _thumbnailHeaderAEX2.m_dwTableStart = ReadUInt32(_stream);
            }
            catch (FalseException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Records are 528 bytes in 2.00 files and 532 in 2.01, which add a large-thumbnail offset.
        /// For index 3 in a 2.01 file, the record starts at m_dwTableStart + 2 * 532 =
        /// m_dwTableStart + 1064. For 2.00, m_dw196Offset is set to UInt32.MaxValue, which
        /// GetThumbnailData treats as absent.
        /// </summary>
        private ImageNameRecordAEX2 ReadImageRecord(int index)
        {
            if (index < 1 || index > _header.m_nImageCount)
            {
                throw new Exception();
            }

            uint dwTargetOffset = _imageNameHeaderAEX2.m_dwTableStart;
            // The offset is unsigned, so this only rejects a zero table start.
            if (0 >= dwTargetOffset)
            {
                throw new Exception();
            }

            uint bytesCount;
            if (_header.IsAEXVersion200())
            {
                bytesCount = Definition.BytesCountOfImageNameRecordAEX200;
            }
            else
            {
                bytesCount = Definition.BytesCountOfImageNameRecordAEX2;
            }
            dwTargetOffset += (uint)(index - 1) * bytesCount;

            _stream.Seek((long)dwTargetOffset, SeekOrigin.Begin);

            ImageNameRecordAEX2 record = new ImageNameRecordAEX2();
            // m_nImageId
            record.m_nImageId = ReadUInt32(_stream);
            // m_wszOrgImageName
            record.m_wszOrgImageName = ReadFixedSizeName(_stream);
            // m_dw64Offset;
            record.m_dw64Offset = ReadUInt32(_stream);
            // m_dw128Offset;
            record.m_dw128Offset = ReadUInt32(_stream);
            // m_dwImageOffset
            record.m_dwImageOffset = ReadUInt32(_stream);

            // m_dw196Offset
            record.m_dw196Offset = _header.IsAEXVersion200() ? UInt32.MaxValue : ReadUInt32(_stream);

            return record;
        }


        // 定长的文件名称，需要修正
        static string ReadFixedSizeName(FileStream stream)
        {
            // 255 UTF-16 characters plus 2 padding bytes make 512 bytes. The text is cut at the
            // first NUL, so a field without one makes Substring throw on -1.
            long nToRead = Definition.MAXIMAGENAMESIZE * 2 + Definition.PaddingLength;
            byte[] data = new byte[nToRead];

            if (nToRead != stream.Read(data, 0, (int)nToRead))
            {
                throw new Exception();
            }

            string str = Encoding.Unicode.GetString(data);
            str = str.Substring(0, str.IndexOf('\0'));
            return str;
        }

        /// <summary>
        /// Same NUL-cut decoding for a byte width given by the caller; the callers pass even widths
        /// from 16 to 512.
        /// </summary>
        static string ReadFixedSizeData(FileStream stream, int len)
        {
            byte[] data = new byte[len];

            if (len != stream.Read(data, 0, len))
            {
                throw new Exception();
            }

            string str = Encoding.Unicode.GetString(data);
            str = str.Substring(0, str.IndexOf('\0'));
            return str;
        }

        /// <summary>
        /// The block opens with four 32-bit words: size, graphic format, compression scheme and
        /// original length. m_nSize counts the three words after itself plus the payload, so
        /// m_nSize 1012 gives 1000 payload bytes. NONEZIP returns the payload unchanged, ZIPPED
        /// inflates it, and any other scheme throws.
        /// </summary>
        private byte[] GetImageData(int index)
        {
            ImageNameRecordAEX2 record = ReadImageRecord(index);

            if (0 >= record.m_dwImageOffset)
            {
                throw new Exception();
            }

            _stream.Seek((long)record.m_dwImageOffset, SeekOrigin.Begin);

            ImageDataAEX2 data = new ImageDataAEX2();

            // m_nSize
            data.m_nSize = ReadUInt32(_stream);
            // m_nGraphicFormat
            data.m_nGraphicFormat = ReadInt32(_stream);
            // m_nCompressionScheme
            data.m_nCompressionScheme = ReadInt32(_stream);

            // 读取原始长度
            uint uncompressedSize = ReadUInt32(_stream);

            // Testing m_nSize < 12 first keeps the unsigned subtraction from wrapping, and the
            // second test keeps the allocation within what the file still holds.
            if (data.m_nSize < 12 || data.m_nSize - 12 > _stream.Length - _stream.Position)
            {
                throw new Exception();
            }

            uint sizeToRead = (uint)(data.m_nSize - 12);
            byte[] dataToRead = new byte[sizeToRead];
            if (_stream.Read(dataToRead, 0, (int)sizeToRead) != sizeToRead)
            {
                throw new Exception();
            }

            if (Definition.NONEZIP == data.m_nCompressionScheme)
            {
                return dataToRead;
            }
            else if (Definition.ZIPPED == data.m_nCompressionScheme)
            {
                uint size = uncompressedSize;
                byte[] d = DecompressBytes(dataToRead, size);
                return d;
            }
            else
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// The three indexes pick the 64, 128 and 196 offsets. An offset of 0 or UInt32.MaxValue
        /// yields null, so large thumbnails of 2.00 files come back null. m_nSize includes the five
        /// 20-byte header words, and the payload is returned as stored without consulting its
        /// compression field.
        /// </summary>
        private byte[] GetThumbnailData(int imageID, int thumbIndex)
        {
            ImageNameRecordAEX2 record = ReadImageRecord(imageID);

            uint dwOffset = 0;
            switch ((THUMB_INDEX)thumbIndex)
            {
                case THUMB_INDEX.TI_SMALL:
                    dwOffset = record.m_dw64Offset;
                    break;
                case THUMB_INDEX.TI_MEDIUM:
                    dwOffset = record.m_dw128Offset;
                    break;
                case THUMB_INDEX.TI_LARGE:
                    dwOffset = record.m_dw196Offset;
                    break;
                default:
                    throw new Exception();
            }

            if (0 >= dwOffset || UInt32.MaxValue == dwOffset)
            {
                return null;
            }

            _stream.Seek((long)dwOffset, SeekOrigin.Begin);

            ThumbnailRecordAEX2 thumbRecord = new ThumbnailRecordAEX2();
            thumbRecord.m_nSize = ReadUInt32(_stream);
            thumbRecord.m_nImageID = ReadUInt32(_stream);
            thumbRecord.m_nGraphicFormat = ReadInt32(_stream);
            thumbRecord.m_nCompressionScheme = ReadInt32(_stream);
            thumbRecord.m_nThumbFormat = ReadInt32(_stream);

            // Testing m_nSize < 20 first keeps the unsigned subtraction from wrapping.
            if (thumbRecord.m_nSize < 20 || thumbRecord.m_nSize - 20 > _stream.Length - _stream.Position)
            {
                throw new Exception();
            }

            int realLen = (int)thumbRecord.m_nSize - 20;
            thumbRecord.m_pData = new byte[realLen];
            if (_stream.Read(thumbRecord.m_pData, 0, realLen) != realLen)
            {
                throw new Exception();
            }

            return thumbRecord.m_pData;
        }

        /// <summary>
        /// Reads the same 16-byte block header as GetImageData, then fixed fields in order: a
        /// 4-byte size and UTF-16 name, path, type and label of 128, 512, 16 and 32 bytes. Each
        /// text field needs a NUL, or ReadFixedSizeData throws.
        /// </summary>
        private ContentTextData GetContenttextData(int imageID)
        {
            ContentTextData textData = new ContentTextData();
            ImageNameRecordAEX2 record = ReadImageRecord(imageID);

            if (0 >= record.m_dwImageOffset)
            {
                throw new Exception();
            }

            _stream.Seek((long)record.m_dwImageOffset, SeekOrigin.Begin);

            ImageDataAEX2 data = new ImageDataAEX2();

            // m_nSize
            data.m_nSize = ReadUInt32(_stream);
            // m_nGraphicFormat
            data.m_nGraphicFormat = ReadInt32(_stream);
            // m_nCompressionScheme
            data.m_nCompressionScheme = ReadInt32(_stream);
            // 原始长度，跳过
            ReadUInt32(_stream);

            // unized32 文件大小 4 byte
            textData.size = ReadInt32(_stream);

            // 文件名 128 byte
            textData.fileName = ReadFixedSizeData(_stream, 128);
            // 文件路径 512 byte
            textData.path = ReadFixedSizeData(_stream, 512).TrimStart('\\');

            // 文件类型 16 byte
            textData.type = ReadFixedSizeData(_stream, 16);
            // 标签 32 byte
            textData.lable = ReadFixedSizeData(_stream, 32);

            return textData;
        }

        /// <summary>
        /// A second call finds null and does nothing.
        /// </summary>
        private void Cleanup()
        {
            if (_stream != null)
            {
                _stream.Close();
                _stream = null;
            }
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Cleanup();
        }

        #endregion
    }
}
