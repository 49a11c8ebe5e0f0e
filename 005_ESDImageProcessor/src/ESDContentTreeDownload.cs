/*
 * Keeps local content files in step with a web service by SHA-1 hash. GetFileHash hashes a local
 * file, and GetOnlineHash asks the service for the hash of the same file by its path relative to a
 * root folder; CompareFileHash matches the two. Contentsynchronization seeds a missing user-folder
 * file from the application folder, then UpdateFileFromOnline sends the local hash to the service
 * and writes back whatever bytes the service returns. Every service call reads the URL, product ID
 * and product line from static fields on ESDImgProcessor, so those must be set before any method
 * here runs.
 */
using System;
using System.IO;
using System.Linq;
using ESDImgProcessorConstant = ESDImageProcessor.ESDImgProcessor;
using System.Security.Cryptography;

namespace ESDImageProcessor
{
    public class ESDContentTreeDownload
    {
		/// <summary>
		/// Returns null when the file does not exist, so callers treat null as "no local copy";
		/// otherwise returns the 20-byte SHA-1 digest of the whole file.
		/// </summary>
		public static byte[] GetFileHash(string fileName)
        {
            byte[] fileHash = null;
			
			if(File.Exists(fileName))
			{
				using (HashAlgorithm hashAlg = new SHA1Managed())
				{
					using (Stream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
					{
						fileHash = hashAlg.ComputeHash(fileStream);
					}
				}
			}
			
			return fileHash;
        }

        public static byte[] GetOnlineHash(string fileName)
        {
            byte[] OnlineHash = null;

			// Any exception from the proxy or the call leaves the result null, so a failed call
			// looks the same as a missing online hash.
			try
            {
                ESDWebService.ESDWebService esdWeb = new ESDWebService.ESDWebService();
                esdWeb.Url = ESDImageProcessor.ESDImgProcessor.pWebserviceURL;
                OnlineHash = esdWeb.DownloadContentFileHash(ESDImageProcessor.ESDImgProcessor.productID, ESDImageProcessor.ESDImgProcessor.productLine, fileName);
            }
            catch(Exception ex)
            {
				
            }

            return OnlineHash;
        }
		
		public static bool CompareFileHash(string path, string fileName)
        {
			string fullPath = path + "//" + fileName;
            byte[] sha1FromFile = GetFileHash(fullPath);
			// Strips the application folder prefix so the service receives a path relative to it.
			string relativePath = fullPath.Replace(ESDImageProcessor.ESDImgProcessor.appFolder,"");
			byte[] sha1FromOnline = GetOnlineHash(relativePath);
			// A missing local file or a failed lookup both count as "different", and the method
			// does not throw.
			if (sha1FromFile == null || sha1FromOnline == null)
			{
				return false;
			}
			return sha1FromFile.SequenceEqual(sha1FromOnline);
        }
		
        public static bool UpdateFileFromOnline(string fullPath)
        {
            bool result = false;
			byte[] fileHash = GetFileHash(fullPath);
            // The user folder, not the application folder, is stripped here to form the relative
            // path.
            string relativePath = fullPath.Replace(ESDImageProcessor.ESDImgProcessor.userFolder, "");

            try
            {
                ESDWebService.ESDWebService esdWeb = new ESDWebService.ESDWebService();
                esdWeb.Url = ESDImageProcessor.ESDImgProcessor.pWebserviceURL;

                byte[] buffer = esdWeb.DownloadContentFile(ESDImageProcessor.ESDImgProcessor.productID, ESDImageProcessor.ESDImgProcessor.productLine, relativePath, fileHash);

                // A null buffer leaves the local file untouched and the method returns false.
                if (buffer != null)
                {
                    if (!Directory.Exists(Path.GetDirectoryName(fullPath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
                    }

                    // FileMode.Create truncates an existing file, so the downloaded bytes fully
                    // replace it.
                    using (Stream outstream = new FileStream(fullPath, FileMode.Create, FileAccess.Write))
                    {
                        outstream.Write(buffer, 0, buffer.Length);
                        result = true;
                    }

                }
            }
            catch (Exception ex)
            {
            }

            return result;
        }

        public static bool Contentsynchronization(string fileName)
        {
            bool result = false;

            // Is this file locaaly ?
			// if not copy it from application folder
            if(!File.Exists(fileName))
            {
                // Copy app file to userfolder
                string pfileName = fileName.Replace(ESDImgProcessorConstant.userFolder, ESDImgProcessorConstant.appFolder);

                //Is this file exist in app folder?
                if (File.Exists(pfileName))
                {
                    try
                    {
                        if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                        }

                        File.Copy(pfileName, fileName);
                    }
                    catch(Exception ex)
                    {
                    }
                }
            }

            // Runs even when the copy failed or was skipped, so the result reflects only the
            // online update.
            result = UpdateFileFromOnline(fileName);

            return result;
        }
    }
}
