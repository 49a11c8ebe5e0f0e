using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Tests
{
    /// <summary>Writes small .aex/.lax archives in the layout AexProcessor reads.</summary>
    static class AexFile
    {
        public static readonly Guid V200 = new Guid("ff33554e-4045-4099-82a8-ddf3a5fe75f8");
        public static readonly Guid V201 = new Guid("dcd6d58e-d2d8-499a-acdc-ca98eb34b9c1");

        public class Image
        {
            public string Name;          // stored as "img\Name" unless it holds a backslash
            public byte[] Data;
            public bool Zipped;
            public byte[][] Thumbs = new byte[3][];
        }

        public static Image Img(string name, string data, bool zipped = false, params string[] thumbs)
        {
            Image img = new Image { Name = name, Data = Encoding.ASCII.GetBytes(data), Zipped = zipped };
            for (int i = 0; i < thumbs.Length; i++)
                img.Thumbs[i] = thumbs[i] == null ? null : Encoding.ASCII.GetBytes(thumbs[i]);
            return img;
        }

        /// <summary>An image whose payload is a content-text record.</summary>
        public static Image Text(string name, int size, string file, string path, string type, string label)
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(BitConverter.GetBytes(size), 0, 4);
            foreach (var f in new[] { Tuple.Create(file, 128), Tuple.Create(path, 512), Tuple.Create(type, 16), Tuple.Create(label, 32) })
            {
                byte[] b = new byte[f.Item2];
                Encoding.Unicode.GetBytes(f.Item1).CopyTo(b, 0);
                ms.Write(b, 0, b.Length);
            }
            return new Image { Name = name, Data = ms.ToArray() };
        }

        public static string Write(string path, bool aex200, params Image[] images)
        {
            int head = aex200 ? 52 : 48, rec = aex200 ? 528 : 532;
            // The data follows the header and the name table comes last, as the download parts
            // expect.
            MemoryStream body = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(body);
            uint dataStart = (uint)head;
            uint[,] offsets = new uint[images.Length, 4];
            for (int i = 0; i < images.Length; i++)
            {
                for (int t = 0; t < 3; t++)
                {
                    byte[] th = images[i].Thumbs[t];
                    if (th == null || (aex200 && t == 2)) continue;
                    offsets[i, t] = dataStart + (uint)body.Position;
                    bw.Write(20 + th.Length); bw.Write(i + 1); bw.Write(1); bw.Write(0); bw.Write(t); bw.Write(th);
                }
                byte[] payload = images[i].Zipped ? Zlib(images[i].Data) : images[i].Data;
                offsets[i, 3] = dataStart + (uint)body.Position;
                bw.Write(12 + payload.Length); bw.Write(1); bw.Write(images[i].Zipped ? 1 : 0); bw.Write(images[i].Data.Length); bw.Write(payload);
            }

            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                if (aex200) w.Write(0);
                w.Write((aex200 ? V200 : V201).ToByteArray());
                uint table = (uint)(head + body.Length);
                w.Write((uint)(table + rec * images.Length)); w.Write(images.Length); w.Write(0); w.Write(dataStart);
                w.Write(images.Length); w.Write(table); w.Write(0); w.Write(0);
                w.Write(body.ToArray());
                for (int i = 0; i < images.Length; i++)
                {
                    w.Write(i + 1);
                    byte[] name = new byte[512];
                    Encoding.Unicode.GetBytes(images[i].Name.Contains("\\") ? images[i].Name : "img\\" + images[i].Name).CopyTo(name, 0);
                    w.Write(name);
                    w.Write(offsets[i, 0]); w.Write(offsets[i, 1]); w.Write(offsets[i, 3]);
                    if (!aex200) w.Write(offsets[i, 2]);
                }
            }
            return path;
        }

        /// <summary>A thumbnail collection: ushort count, (ushort index, uint offset, uint length) each, data.</summary>
        public static void WriteCollection(string path, params Tuple<int, string>[] thumbs)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write((ushort)thumbs.Length);
                uint offset = (uint)(2 + 10 * thumbs.Length);
                foreach (var t in thumbs)
                {
                    w.Write((ushort)t.Item1); w.Write(offset); w.Write((uint)t.Item2.Length);
                    offset += (uint)t.Item2.Length;
                }
                foreach (var t in thumbs)
                    w.Write(Encoding.ASCII.GetBytes(t.Item2));
            }
        }

        /// <summary>A zlib stream: header, deflate data, Adler-32.</summary>
        public static byte[] Zlib(byte[] data)
        {
            MemoryStream ms = new MemoryStream();
            ms.WriteByte(0x78); ms.WriteByte(0x9C);
            using (DeflateStream d = new DeflateStream(ms, CompressionMode.Compress, true))
                d.Write(data, 0, data.Length);
            uint a = 1, b = 0;
            foreach (byte x in data) { a = (a + x) % 65521; b = (b + a) % 65521; }
            uint adler = (b << 16) | a;
            ms.Write(new[] { (byte)(adler >> 24), (byte)(adler >> 16), (byte)(adler >> 8), (byte)adler }, 0, 4);
            return ms.ToArray();
        }
    }
}
