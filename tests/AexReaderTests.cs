using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using AexReader;
using Xunit;

namespace Tests
{
    public class AexReaderTests
    {
        static string Dir()
        {
            string d = Path.Combine(Path.GetTempPath(), "aexr-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        static string Sample(bool aex200)
        {
            return AexFile.Write(Path.Combine(Dir(), aex200 ? "old.aex" : "new.lax"), aex200,
                AexFile.Img("Rose.png", "rose-bytes", false, "r64", "r128", "r196"),
                AexFile.Img("Tulip.jpg", "tulip tulip tulip tulip", true, "t64", null, null));
        }

        [Fact]
        public void EnumerateWalksNamesThumbnailsAndData()
        {
            var names = new List<string>();
            var thumbs = new List<string>();
            var data = new List<string>();
            AexProcessor.Enumerate(Sample(false), new AexProcessor.EnumerateContext
            {
                GotName = (id, n) => names.Add(id + ":" + n),
                GotThumbnail = (id, t, b) => thumbs.Add(b == null ? "-" : Encoding.ASCII.GetString(b)),
                GotData = (id, b) => data.Add(Encoding.ASCII.GetString(b)),
            });
            Assert.Equal(new[] { "1:Rose", "2:Tulip" }, names);
            Assert.Equal(new[] { "r64", "r128", "r196", "t64", "-", "-" }, thumbs);
            Assert.Equal(new[] { "rose-bytes", "tulip tulip tulip tulip" }, data);
        }

        [Fact]
        public void ListsCountNamesAndIds()
        {
            string path = Sample(true);
            Assert.Equal(2, AexProcessor.GetImageCount(path));
            Assert.Equal(new[] { "Rose", "Tulip" }, AexProcessor.GetImageNameList(path));
            Assert.Equal(new[] { "Rose.png", "Tulip.jpg" }, AexProcessor.GetImageNameWithExtensionList(path));
            var map = AexProcessor.GetImageIDAndName(path);
            Assert.Equal("Tulip.jpg", map[2]);
        }

        [Fact]
        public void ExtractsThumbnailsAndImages()
        {
            string path = Sample(true);
            Assert.Equal("r128", Encoding.ASCII.GetString(AexProcessor.ExtractThumbnailData(path, 1, 1)));
            // AEX200 records have no large thumbnail.
            Assert.Null(AexProcessor.ExtractThumbnailData(path, 1, 2));

            string stored = Path.Combine(Path.GetDirectoryName(path), "rose.png");
            string zipped = Path.Combine(Path.GetDirectoryName(path), "tulip.jpg");
            Assert.True(AexProcessor.ExtractImage(path, 1, stored));
            Assert.True(AexProcessor.ExtractImage(path, 2, zipped));
            Assert.Equal("rose-bytes", File.ReadAllText(stored));
            Assert.Equal("tulip tulip tulip tulip", File.ReadAllText(zipped));
            Assert.ThrowsAny<Exception>(() => AexProcessor.ExtractImage(path, 3, stored));
        }

        [Fact]
        public void ReadsContentTextRecord()
        {
            string path = AexFile.Write(Path.Combine(Dir(), "text.aex"), false,
                AexFile.Text("Card.gcf", 4096, "Card.gcf", "\\Templates\\Cards", "gcf", "Birthday"));
            AexProcessor.ContentTextData t = AexProcessor.GetContenttextData(path, 1);
            Assert.Equal(4096, t.size);
            Assert.Equal("Card.gcf", t.fileName);
            Assert.Equal("Templates\\Cards", t.path);
            Assert.Equal("gcf", t.type);
            Assert.Equal("Birthday", t.lable);
        }

        [Fact]
        public void RejectsUnknownHeader()
        {
            string path = Path.Combine(Dir(), "bad.aex");
            File.WriteAllBytes(path, new byte[64]);
            Assert.ThrowsAny<Exception>(() => AexProcessor.GetImageCount(path));
        }
    }
}
