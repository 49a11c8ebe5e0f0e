// Stand-in for the maker's content web service (ESDWebService.asmx), which cannot be had.
// A small SOAP 1.1 server on 127.0.0.1 that serves the files of one content folder for the
// operations the client proxy calls: file hashes (SHA-1), file bytes with "no update" when the
// client's hash matches, images and thumbnail collections (plain, or zlib-compressed as name.zip),
// and the number of thumbnails per collection file, read from the collections themselves.
// Start: ESDWebService.exe CONTENT_FOLDER [PORT]   (port 40011 by default)
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ESDWebServiceStub
{
    public class ContentServer
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Service = "http://tempuri.org/";

        private readonly string _root;
        private readonly HttpListener _listener = new HttpListener();

        public ContentServer(string contentFolder, int port)
        {
            _root = Path.GetFullPath(contentFolder);
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: ESDWebService.exe CONTENT_FOLDER [PORT]");
                return 1;
            }
            ContentServer server = new ContentServer(args[0], args.Length > 1 ? int.Parse(args[1]) : 40011);
            server.Start();
            Console.WriteLine("serving " + server._root + " at " + server._listener.Prefixes.First() + "ESDWebService.asmx");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            using (HttpListenerResponse response = context.Response)
            {
                try
                {
                    XElement call = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                    Func<string, string> arg = name => (string)call.Element(Service + name);
                    XElement result = new XElement(Service + (call.Name.LocalName + "Response"));
                    switch (call.Name.LocalName)
                    {
                        case "DownloadContentFileHash":
                            result.Add(Bytes("DownloadContentFileHashResult", Hash(Find(arg("relativePath")))));
                            break;
                        case "DownloadContentFile":
                            {
                                string file = Find(arg("relativePath"));
                                byte[] hash = Hash(file);
                                string local = arg("localHash");
                                bool same = hash != null && !string.IsNullOrEmpty(local) && Convert.FromBase64String(local).SequenceEqual(hash);
                                result.Add(Bytes("DownloadContentFileResult", hash == null || same ? null : File.ReadAllBytes(file)));
                                break;
                            }
                        case "DownloadImage":
                            {
                                string relativePath = arg("relativePath");
                                string file = Find(relativePath) ?? Find(relativePath + ".zip");
                                if (file == null && Path.GetExtension(relativePath.Replace('\\', '/')) == "")
                                    file = FindAnyExtension(relativePath);
                                bool compressed = file != null && file.EndsWith(".zip", StringComparison.OrdinalIgnoreCase);
                                string type = file == null ? "" : Path.GetExtension(compressed ? file.Substring(0, file.Length - 4) : file).TrimStart('.');
                                result.Add(Bytes("DownloadImageResult", file == null ? null : File.ReadAllBytes(file)),
                                    new XElement(Service + "type", type), new XElement(Service + "compressed", compressed ? "true" : "false"));
                                break;
                            }
                        case "GetThumbnailNumber":
                            result.Add(new XElement(Service + "GetThumbnailNumberResult", ThumbnailNumber()));
                            break;
                        default:
                            throw new InvalidOperationException("unknown operation " + call.Name.LocalName);
                    }
                    Write(response, 200, new XElement(Soap + "Envelope", new XElement(Soap + "Body", result)));
                }
                catch (Exception e)
                {
                    Write(response, 500, new XElement(Soap + "Envelope", new XElement(Soap + "Body",
                        new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", e.Message)))));
                }
            }
        }

        private static void Write(HttpListenerResponse response, int status, XElement envelope)
        {
            byte[] body = Encoding.UTF8.GetBytes(new XDeclaration("1.0", "utf-8", null) + envelope.ToString(SaveOptions.DisableFormatting));
            response.StatusCode = status;
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }

        private static XElement Bytes(string name, byte[] data)
        {
            return data == null ? null : new XElement(Service + name, Convert.ToBase64String(data));
        }

        /// <summary>The file under the content folder at a client path (either separator), or null.</summary>
        private string Find(string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath))
                return null;
            string path = Local(relativePath);
            return path.StartsWith(_root + Path.DirectorySeparatorChar) && File.Exists(path) ? path : null;
        }

        /// <summary>The full path under the content folder of a client path written with either separator.</summary>
        private string Local(string relativePath)
        {
            return Path.GetFullPath(Path.Combine(_root, relativePath.Replace('\\', '/').TrimStart('/')));
        }

        private string FindAnyExtension(string relativePath)
        {
            string folder = Path.GetDirectoryName(Local(relativePath));
            if (!Directory.Exists(folder) || !folder.StartsWith(_root, StringComparison.Ordinal))
                return null;
            string name = Path.GetFileName(Local(relativePath));
            return Directory.GetFiles(folder, name + ".*").OrderBy(f => f).FirstOrDefault();
        }

        private static byte[] Hash(string file)
        {
            if (file == null)
                return null;
            using (SHA1 sha1 = SHA1.Create())
                return sha1.ComputeHash(File.ReadAllBytes(file));
        }

        /// <summary>The largest entry count among the thumbnail collections (*_thumbN.dat), 0 if none.</summary>
        private int ThumbnailNumber()
        {
            int number = 0;
            foreach (string file in Directory.GetFiles(_root, "*_thumb*.dat", SearchOption.AllDirectories))
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
                    number = Math.Max(number, reader.ReadUInt16());
            }
            return number;
        }
    }
}
