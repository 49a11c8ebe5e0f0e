/*
 * Reads double-sided and envelope answers that PrinterSettingsProcessor returns as XML text, and
 * keeps wizard results as one XML file per printer key in a folder under local application data.
 * CheckDuplexDatabase turns the XML text values into PrinterFeed, PrintOrder and PaperFlip through
 * the three Get mapping methods at the end. CheckEnvelopeDatabase only checks that its fields are
 * filled in. GetPrinterSetting, SetPrinterSetting and ClearPrinterSetting all go through
 * _getFileNameFromKey, which calls _getStorePath, so the same key always reaches the same file and
 * the folder is created on first use.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using PrinterSettings;

namespace PrintWizards
{
    namespace DoubleSide
    {
        public static class DoubleSidePrintSettingManager
        {
            static readonly string _settingDirName = "DoubleSidePrintSettingManager";

            /// <summary>
            /// Returns true with a filled setting only when all five checked elements exist and are
            /// non-empty. On an empty value it returns false with setting still null. Any exception
            /// is caught and also gives false, including the one raised when a missing element
            /// makes xnl[0] null.
            /// </summary>
            public static bool CheckDuplexDatabase(string printerName, out DoubleSidePrintSetting setting)
            {
                bool ret = true;
                setting = null;

                try
                {
                    PrinterSettingsProcessor psr = new PrinterSettingsProcessor();
                    string str = psr.GetDuplexPrintSettings(printerName);
                    XmlDocument xDoc = new XmlDocument();
                    // With no resolver, the parser does not fetch external DTDs or entities named
                    // in the returned text.
                    xDoc.XmlResolver = null;
                    // The string is turned back into bytes as ISO-8859-1 so XmlDocument can read
                    // it from a stream; each character up to U+00FF becomes one byte.
                    byte[] byteArray = Encoding.GetEncoding("iso-8859-1").GetBytes(str);
                    MemoryStream stream = new MemoryStream(byteArray);
                    xDoc.Load(stream);

                    XmlNodeList xnl = xDoc.GetElementsByTagName("printername");
                    var printerName0 = xnl[0].InnerText;

                    xnl = xDoc.GetElementsByTagName("printertype");
                    var value = xnl[0].InnerText;

                    xnl = xDoc.GetElementsByTagName("paperfedfrom");
                    var feed = xnl[0].InnerText;

                    xnl = xDoc.GetElementsByTagName("lineUpPaper");
                    var flip = xnl[0].InnerText;

                    xnl = xDoc.GetElementsByTagName("xPageWas");
                    var order = xnl[0].InnerText;

                    xnl = xDoc.GetElementsByTagName("arrowsPrinted");
                    var arrow = xnl[0].InnerText;

                    if (value == "" ||
                        feed == "" ||
                        order == "" ||
                        arrow == "" ||
                        flip == "")
                    {
                        return false;
                    }

                    setting = new DoubleSidePrintSetting();
                    // Name is the caller's printerName, not the printername element.
                    // LandscapeStart is not set and keeps its default, LeftFirst, so
                    // PortraitBackDirection equals LandscapeBackDirection until a page changes it.
                    setting.Name = printerName;
                    setting.Feed = GetPrinterFeed(feed);
                    setting.Order = GetPrintOrder(order);
                    setting.LandscapeBackDirection = GetPaperFlip(arrow);
                }
                catch (Exception ex)
                {
                    ret = false;
                }

                return ret;
            }

            /// <summary>
            /// Same parsing path as CheckDuplexDatabase, but it builds nothing: it returns true
            /// only if the four envelope fields exist and are non-empty.
            /// </summary>
            public static bool CheckEnvelopeDatabase(string printerName)
            {
                bool ret = true;

                try
                {
                    PrinterSettingsProcessor psr = new PrinterSettingsProcessor();
                    string str = psr.GetEnvelopePrintSettings(printerName);
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.XmlResolver = null;
                    byte[] byteArray = Encoding.GetEncoding("iso-8859-1").GetBytes(str);
                    MemoryStream stream = new MemoryStream(byteArray);
                    xDoc.Load(stream);

                    XmlNodeList xnl = xDoc.GetElementsByTagName("printername");
                    var printerName0 = xnl[0].InnerText;

                    xnl = xDoc.GetElementsByTagName("paperfedfrom");
                    var feed = xnl[0].InnerText;

                    xnl = xDoc.GetElementsByTagName("addressinsert");
                    var addressinsert = xnl[0].InnerText;

                    xnl = xDoc.GetElementsByTagName("envelopeinsert");
                    var envelopinsert = xnl[0].InnerText;


                    xnl = xDoc.GetElementsByTagName("lineUpPaper");
                    var flip = xnl[0].InnerText;

                    if (feed == "" ||
                        addressinsert == "" ||
                        envelopinsert == "" ||
                        flip == "")
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    ret = false;
                }

                return ret;
            }

            /// <summary>
            /// Loads the saved file for key if there is one and overwrites its Name with key;
            /// returns false when no file exists. Errors while reading or deserializing are not
            /// caught here and reach the caller.
            /// </summary>
            public static bool GetPrinterSetting(string key, out DoubleSidePrintSetting setting)
            {
                setting = null;
                string file = _getFileNameFromKey(key);

                if (File.Exists(file))
                {
                    using (FileStream fs = new FileStream(file, FileMode.Open))
                    {
                        var xml = new XmlSerializer(typeof(DoubleSidePrintSetting));
                        setting = xml.Deserialize(fs) as DoubleSidePrintSetting;
                        setting.Name = key;
                    }
                    return true;
                }

                return false;
            }

            /// <summary>
            /// FileMode.Create replaces any earlier file for the same key. The caller's object has
            /// its Name set to key before writing; the method either returns true or throws.
            /// </summary>
            public static bool SetPrinterSetting(string key, DoubleSidePrintSetting setting)
            {
                string file = _getFileNameFromKey(key);

                using (FileStream fs = new FileStream(file, FileMode.Create))
                {
                    setting.Name = key;
                    var xml = new XmlSerializer(typeof(DoubleSidePrintSetting));
                    xml.Serialize(fs, setting);
                }

                return true;
            }

            /// <summary>
            /// Returns true whether or not a file was there to delete.
            /// </summary>
            public static bool ClearPrinterSetting(string key)
            {
                string file = _getFileNameFromKey(key);

                if (File.Exists(file))
                {
                    File.Delete(file);
                }

                return true;
            }

            /// <summary>
            /// Builds a file name from a key by replacing invalid path characters with '_' and then
            /// any remaining invalid file-name characters with 'x'. For example, \\server\HP
            /// becomes xxserverxHP. Different keys can share one file: a/b and a\b both give axb.
            /// </summary>
            private static string _getFileNameFromKey(string key)
            {
                string file = key;

                foreach (char c in Path.GetInvalidPathChars())
                {
                    file = file.Replace(c, '_');
                }

                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    file = file.Replace(c, 'x');
                }

                file = Path.Combine(_getStorePath(), file);
                return file;
            }


            /// <summary>
            /// Creates the store folder when it is absent, so every lookup, even a read or a
            /// delete, can create it.
            /// </summary>
            private static string _getStorePath()
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), _settingDirName);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                return path;
            }


            //<item name="Place in Feeder Tray" value="pfTop"/> 
            //<item name="Place in Back Feed" value="pfBack"/> 
            //<item name="Place in Front Feed" value="pfFront"/>

            public static PrinterFeed GetPrinterFeed(string sValue)
            {
                // pfTop and pfBack both map to Top; every other value, including null, gives
                // Unknown.
                switch (sValue)
                {
                    case "pfTop"://Feeder Tray
                    case "pfBack"://Back Feed
                        return PrinterFeed.Top;

                    case "pfFront":
                        return PrinterFeed.Front;
                }

                return PrinterFeed.Unknown;
            }

            public static PaperFlip GetPaperFlip(string sValue)
            {
                // Maps the arrow answer to the landscape back-side flip that CheckDuplexDatabase
                // stores; unmatched text gives Unknown.
                switch (sValue)
                {
                    case "apOneAll":
                        return PaperFlip.NoFlip;

                    case "apOneOne":
                        return PaperFlip.Both;

                    case "apTwoAll":
                        return PaperFlip.Vertical;

                    case "apTwoOne":
                        return PaperFlip.Horizontal;
                }

                return PaperFlip.Unknown;
            }

            //<item name="1" value="xpOnTop" /> 
            //<item name="2" value="xpOnBottom" />
            public static PrintOrder GetPrintOrder(string sValue)
            {
                // The mapping crosses the names: xpOnTop gives FirstOutBelow and xpOnBottom gives
                // FirstOutAbove.
                switch (sValue)
                {
                    case "xpOnTop": return PrintOrder.FirstOutBelow;
                    case "xpOnBottom": return PrintOrder.FirstOutAbove;
                }

                return PrintOrder.Unknown;
            }

        }
    }
}
