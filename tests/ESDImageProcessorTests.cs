using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ESDImageProcessor;
using ESDWebServiceStub;
using Xunit;

namespace Tests
{
    /// <summary>
    /// An application folder, a user folder and a content folder served by the content server on
    /// a free loopback port. Paths below these roots are written with backslashes, as the code
    /// does; the tests run with MONO_IOMAP=all.
    /// </summary>
    public class ContentFolders : IDisposable
    {
        public readonly string App, User, Content;
        private readonly ContentServer _server;

        public ContentFolders()
        {
            string root = Path.Combine(Path.GetTempPath(), "esd-" + Guid.NewGuid().ToString("N"));
            App = Path.Combine(root, "app");
            User = Path.Combine(root, "user");
            Content = Path.Combine(root, "content");
            foreach (string dir in new[] { App + "/Layouts", App + "/Graphics", User, Content + "/Graphics/Animals", Content + "/Layouts/Cards", Content + "/WizardsUS" })
                Directory.CreateDirectory(dir);

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _server = new ContentServer(Content, port);
            _server.Start();

            ESDImgProcessor.appFolder = App;
            ESDImgProcessor.userFolder = User;
            ESDImgProcessor.graphicFolder = App + "\\Graphics\\";
            ESDImgProcessor.productLine = "Cards";
            ESDImgProcessor.pWebserviceURL = "http://127.0.0.1:" + port + "/ESDWebService.asmx";
            ESDImgProcessor.templateExtension = ".xml";
            ESDImgProcessor.templateTypes = new[] { ".xml" };
            ESDImgProcessor.fileTypes = new[] { "png", "jpg" };
            ESDImgProcessor.xPathLink = "//Object[@Name='m_strPathLink']";
            ESDImgProcessor.xPhotoPathLink = "//Object[@Name='m_strPhotoLink']";
        }

        public void Dispose()
        {
            _server.Stop();
        }
    }

    public class ESDImageProcessorTests : IClassFixture<ContentFolders>
    {
        private readonly ContentFolders _f;
        private readonly ESDImgProcessor _esd = new ESDImgProcessor();

        public ESDImageProcessorTests(ContentFolders folders)
        {
            _f = folders;
        }

        static string Text(byte[] data)
        {
            return data == null ? null : Encoding.ASCII.GetString(data);
        }

        static void Put(string path, byte[] data)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
        }

        string Cards()
        {
            string path = _f.App + "\\Layouts\\Cards.lax";
            if (!File.Exists(path))
                AexFile.Write(path, false, AexFile.Img("\\012Birthday.png", "birthday-image", false, "b64", "b128", "b196"), AexFile.Img("\\Thanks.png", "thanks thanks thanks", true));
            return path;
        }

        [Fact]
        public void ReadsImageTablesOfArchivesAndGraphicsLists()
        {
            string lax = Cards();
            Assert.Equal(2, _esd.GetImageCount(lax));
            Assert.Equal("Thanks.png", _esd.GetImageName(2, lax));
            Assert.Equal(2, _esd.GetImageIndexFromName("Thanks.png", lax));
            Assert.Equal(-1, _esd.GetImageIndexFromName("Missing.png", lax));
            Assert.Equal(new[] { "Birthday", "Thanks" }, _esd.GetImageNameList(lax));

            string xml = _f.App + "\\Graphics\\list.xml";
            File.WriteAllText(xml, "<graphics count=\"2\"><graphic id=\"1\" name=\"a.png\"/><graphic id=\"2\" name=\"b.png\"/></graphics>");
            Assert.Equal(2, _esd.GetImageCount(xml));
            Assert.Equal("b.png", _esd.GetImageName(2, xml));
        }

        [Fact]
        public void ReadsThumbnailsFromArchivesCollectionsAndTheServer()
        {
            Assert.Equal("b196", Text(_esd.GetThumbnailDataFromLaxAex(Cards(), 1)));

            // A collection already in the user folder.
            string local = _f.App + "\\Layouts\\Local\\x.gcf";
            AexFile.WriteCollection(_esd.GetThumbnailCollectionFileName(local, 3), Tuple.Create(3, "c3"));
            bool fetching = false;
            ManualResetEvent updated = null;
            Assert.Equal("c3", Text(_esd.GetThumbnailData(local, 3, 1, ref fetching, ref updated)));
            Assert.False(fetching);

            // Missing: fetched in the background, then read; the event form.
            AexFile.WriteCollection(_f.Content + "/Layouts/Party/Party_thumb0.dat", Tuple.Create(1, "p1"), Tuple.Create(2, "p2"));
            string party = _f.App + "\\Layouts\\Party\\y.gcf";
            Assert.Null(_esd.GetThumbnailData(party, 2, 1, ref fetching, ref updated));
            Assert.True(fetching);
            Assert.True(updated.WaitOne(20000));
            Assert.Empty(ESDImgProcessor.downloadQueueList);
            Assert.Equal("p2", Text(_esd.GetThumbnailData(party, 2, 1, ref fetching, ref updated)));

            // The callback form, with a compressed collection on the server.
            string gifts = _f.App + "\\Layouts\\Gifts\\z.gcf";
            string datFile = Path.Combine(_f.Content, "tmp.dat");
            AexFile.WriteCollection(datFile, Tuple.Create(4, "g4"));
            Put(_f.Content + "/Layouts/Gifts/Gifts_thumb0.dat.zip", AexFile.Zlib(File.ReadAllBytes(datFile)));
            File.Delete(datFile);
            ManualResetEvent called = new ManualResetEvent(false);
            Assert.Null(_esd.GetThumbnailData(gifts, 4, 0, ref fetching, () => called.Set()));
            Assert.True(called.WaitOne(20000));
            Assert.Empty(ESDImgProcessor.downloadQueue2List);
            Assert.Equal("g4", Text(_esd.GetThumbnailData(gifts, 4, 0, ref fetching, () => { })));

            // The synchronous download.
            AexFile.WriteCollection(_f.Content + "/Layouts/Fun/Fun_thumb0.dat", Tuple.Create(1, "f1"));
            Assert.Equal("f1", Text(_esd.DownloadThumbnailData(_f.App + "\\Layouts\\Fun\\w.gcf", 1, 0)));
        }

        [Fact]
        public void ExtractsImagesFromArchivesOrTheUserFolder()
        {
            string dest = Path.Combine(_f.User, "out.png");
            Assert.True(_esd.ExtractImageFromLax(Cards(), 1, dest));
            Assert.Equal("birthday-image", File.ReadAllText(dest));
            Assert.True(_esd.ExtractImageFromLax(Cards(), 2, dest));
            Assert.Equal("thanks thanks thanks", File.ReadAllText(dest));
            // An index past the archive's entries falls back to the user folder copy.
            Put(_f.User + "/Layouts/Cards", Encoding.ASCII.GetBytes("third"));
            Assert.True(_esd.ExtractImageFromLax(Cards(), 3, dest));
            Assert.Equal("third", File.ReadAllText(dest));

            Put(_f.User + "/Extras/dog.png.zip", AexFile.Zlib(Encoding.ASCII.GetBytes("dog dog dog")));
            Put(_f.User + "/Extras/cat.png", Encoding.ASCII.GetBytes("cat"));
            Assert.True(_esd.ExtractImageFromLax(_f.App + "\\Extras\\dog.png", 1, dest));
            Assert.Equal("dog dog dog", File.ReadAllText(dest));
            Assert.True(_esd.ExtractImageFromLax(_f.App + "\\Extras\\cat.png", 1, dest));
            Assert.Equal("cat", File.ReadAllText(dest));
            Assert.False(_esd.ExtractImageFromLax(_f.App + "\\Extras\\cow.png", 1, dest + "2"));
        }

        [Fact]
        public void PlansAndDownloadsGraphics()
        {
            // The template needs cat (on the server), bird (compressed on the server) and dog
            // (already in the local graphics archive).
            AexFile.Write(_f.App + "/Graphics/Animals.aex", false, AexFile.Img("\\dog.png", "dog"));
            Put(_f.Content + "/Graphics/Animals/cat.png", Encoding.ASCII.GetBytes("cat-image"));
            byte[] bird = AexFile.Zlib(Encoding.ASCII.GetBytes("bird bird bird bird"));
            Put(_f.Content + "/Graphics/Animals/bird.png.zip", bird);
            string template = "<Doc><Object Name=\"m_strPathLink\">Animals\\cat.png</Object><Object Name=\"m_strPathLink\">Animals\\dog.png</Object>"
                + "<Object Name=\"m_strPhotoLink\">Animals\\bird.png</Object></Doc>";
            Put(_f.Content + "/Layouts/Cards/Card1.xml", Encoding.ASCII.GetBytes(template));

            var list = new Dictionary<string, int>();
            int total = _esd.GetLayoutAndGraphicSize(_f.App + "\\Layouts\\Cards.lax\\Card1.xml", list);
            Assert.Equal(template.Length + "cat-image".Length + bird.Length, total);
            Assert.Equal(new[] { "\\Layouts\\Cards\\Card1.xml", "\\Graphics\\Animals\\cat.png", "\\Graphics\\Animals\\bird.png" }, list.Keys);
            Assert.Equal(9, _esd.GetGraphicSize(new Dictionary<string, int> { { "\\Graphics\\Animals\\cat.png", 0 } }));

            int size = 0;
            Assert.True(_esd.GetGraphicFromWeb("\\Graphics\\Animals\\cat.png"));
            Assert.Equal("cat-image", File.ReadAllText(_f.User + "/Graphics/Animals/cat.png"));
            Assert.True(_esd.GetGraphicFromWeb("\\Graphics\\Animals\\bird.png", ref size));
            Assert.Equal("bird bird bird bird", File.ReadAllText(_f.User + "/Graphics/Animals/bird.png"));
            Assert.Equal(bird.Length, size);

            // A path that leaves the user folder is refused before any request.
            Assert.False(_esd.GetGraphicFromWeb("\\..\\outside.png"));
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(_f.User), "outside.png")));
        }

        [Fact]
        public void SynchronizesContentWithTheServer()
        {
            Put(_f.App + "/WizardsUS/ContentTree.xml", Encoding.ASCII.GetBytes("<tree v='1'/>"));
            Put(_f.Content + "/WizardsUS/ContentTree.xml", Encoding.ASCII.GetBytes("<tree v='2'/>"));
            Assert.False(ESDContentTreeDownload.CompareFileHash(_f.App + "\\WizardsUS", "ContentTree.xml"));

            string userTree = _f.User + "\\WizardsUS\\ContentTree.xml";
            Assert.True(ESDContentTreeDownload.Contentsynchronization(userTree));
            Assert.Equal("<tree v='2'/>", File.ReadAllText(userTree));
            Assert.False(ESDContentTreeDownload.Contentsynchronization(userTree));

            Put(_f.App + "/WizardsUS/ContentTree.xml", Encoding.ASCII.GetBytes("<tree v='2'/>"));
            Assert.True(ESDContentTreeDownload.CompareFileHash(_f.App + "\\WizardsUS", "ContentTree.xml"));

            // The server groups its thumbnails in collections of 3, unlike this client's 25.
            AexFile.WriteCollection(_f.Content + "/Layouts/Three/Three_thumb0.dat", Tuple.Create(0, "a"), Tuple.Create(1, "b"), Tuple.Create(2, "c"));
            ManualResetEvent done = new ManualResetEvent(false);
            try
            {
                new ESDDownloadProcessor().GetThumbnailNumberFromServer(done);
                Assert.True(done.WaitOne(0));
                Assert.Equal(3, ESDImgProcessor.thumNumPerDW);
                Assert.True(ESDDownloadProcessor.clearCache);
            }
            finally
            {
                ESDImgProcessor.thumNumPerDW = 25;
                ESDDownloadProcessor.clearCache = false;
            }
        }
    }
}
