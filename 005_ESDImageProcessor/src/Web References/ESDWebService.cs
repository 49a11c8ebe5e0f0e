using System.Web.Services;
using System.Web.Services.Protocols;

namespace ESDImageProcessor.ESDWebService
{
    /// <summary>
    /// SOAP client proxy of the content web service; its URL setting is
    /// Properties.Settings.ESDImageProcessor_ESDWebService_ESDWebService.
    /// </summary>
    [WebServiceBinding(Name = "ESDWebServiceSoap", Namespace = "http://tempuri.org/")]
    public class ESDWebService : SoapHttpClientProtocol
    {
        public ESDWebService()
        {
            Url = Properties.Settings.Default.ESDImageProcessor_ESDWebService_ESDWebService;
        }

        /// <summary>The SHA-1 hash of a content file, or null when the server has no such file.</summary>
        [SoapDocumentMethod("http://tempuri.org/DownloadContentFileHash")]
        public byte[] DownloadContentFileHash(int productID, string productLine, string relativePath)
        {
            return (byte[])Invoke("DownloadContentFileHash", new object[] { productID, productLine, relativePath })[0];
        }

        /// <summary>A content file's bytes, or null when the file is missing or matches localHash.</summary>
        [SoapDocumentMethod("http://tempuri.org/DownloadContentFile")]
        public byte[] DownloadContentFile(int productID, string productLine, string relativePath, byte[] localHash)
        {
            return (byte[])Invoke("DownloadContentFile", new object[] { productID, productLine, relativePath, localHash })[0];
        }

        /// <summary>
        /// An image or thumbnail collection: its bytes, its type (the extension without the dot) and
        /// whether they are zlib-compressed (stored as name.zip); null when missing.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/DownloadImage")]
        public byte[] DownloadImage(int productID, string productLine, string relativePath, out string type, out bool compressed)
        {
            object[] results = Invoke("DownloadImage", new object[] { productID, productLine, relativePath });
            type = (string)results[1];
            compressed = (bool)results[2];
            return (byte[])results[0];
        }

        /// <summary>How many thumbnails the server groups in one collection file.</summary>
        [SoapDocumentMethod("http://tempuri.org/GetThumbnailNumber")]
        public int GetThumbnailNumber(int productID, string productLine)
        {
            return (int)Invoke("GetThumbnailNumber", new object[] { productID, productLine })[0];
        }
    }
}
