using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Linq;
using System.Threading;
using AexReader;
using ESDImageProcessor;
using NovaRegister;
using PrintWizards.DoubleSide;
using Telranix.CalroriaLayoutXml;
using Telranix.SearchEngine;

namespace Examples
{
    /// <summary>Does the host program's part for each library: Examples.exe LIBRARY ARGS...</summary>
    static class Program
    {
        static readonly Dictionary<string, Action<string[]>> Entries = new Dictionary<string, Action<string[]>>
        {
            // aex ARCHIVE [INDEX DEST]: list an archive, optionally extract image INDEX to DEST.
            ["aex"] = a =>
            {
                Console.WriteLine("images: " + AexProcessor.GetImageCount(a[0]));
                foreach (var pair in AexProcessor.GetImageIDAndName(a[0]))
                    Console.WriteLine(pair.Key + ": " + pair.Value);
                AexProcessor.Enumerate(a[0], new AexProcessor.EnumerateContext
                {
                    GotThumbnail = (id, size, data) => Console.WriteLine("thumbnail " + id + "/" + size + ": " + (data == null ? "none" : data.Length + " bytes")),
                });
                if (a.Length > 2)
                    Console.WriteLine("extracted: " + AexProcessor.ExtractImage(a[0], int.Parse(a[1]), a[2]));
            },
            // layout CATALOGUE.xml: describe each layout of a layout catalogue.
            ["layout"] = a =>
            {
                LayoutFile file;
                using (FileStream fs = File.OpenRead(a[0]))
                    file = (LayoutFile)new XmlSerializer(typeof(LayoutFile)).Deserialize(fs);
                foreach (CalroriaLayout layout in file.CalroriaLayouts ?? new CalroriaLayout[0])
                {
                    layout.SetLocationAndSizeForAllCells();
                    Console.WriteLine(layout.Name + " (" + layout.Type + "): " + layout.GetSizeString() + (layout.IsPortrait ? ", portrait" : ", landscape") + (layout.IsDoubleSided ? ", double-sided" : ""));
                    foreach (Spread spread in layout.Pages[0].Front.SpreadLayout.Spreads)
                        Console.WriteLine("  cell " + spread.Index + " at " + spread.GetLocation().Left + "," + spread.GetLocation().Top + " size " + spread.GetSize().Width + "x" + spread.GetSize().Height);
                }
                CalroriaLayout d = CalroriaLayout.Default;
                Console.WriteLine("default: " + d.GetSizeString());
            },
            // search FOLDER [TEXT]: build the category tree, write the indexes, search the tree.
            ["search"] = a =>
            {
                AEX3Category root = new AEX3Category(a[0]);
                PrintTree(root, "");
                root.GenerateData();
                string text = a.Length > 1 ? a[1] : "";
                List<IItem> found = root.GetItemsBySearch(text);
                Console.WriteLine("found " + found.Count + " for \"" + text + "\"");
                foreach (IItem item in found)
                    Console.WriteLine("  " + item.DisplayName);
            },
            // esd URL APPFOLDER USERFOLDER JOB ARGS: the content download parts against a content server.
            ["esd"] = a =>
            {
                ESDImgProcessor.pWebserviceURL = a[0];
                ESDImgProcessor.appFolder = a[1];
                ESDImgProcessor.userFolder = a[2];
                ESDImgProcessor.graphicFolder = a[1] + "\\Graphics\\";
                ESDImgProcessor.templateExtension = ".xml";
                ESDImgProcessor.fileTypes = new[] { "png", "jpg" };
                ESDImgProcessor.xPathLink = "//Object[@Name='m_strPathLink']";
                ESDImgProcessor.xPhotoPathLink = "//Object[@Name='m_strPhotoLink']";
                ESDImgProcessor esd = new ESDImgProcessor();
                switch (a[3])
                {
                    case "table": // ARCHIVE
                        Console.WriteLine(esd.GetImageCount(a[4]) + " images: " + string.Join(", ", esd.GetImageNameList(a[4])));
                        break;
                    case "thumb": // IMAGEPATH INDEX SIZE: read, or fetch in the background and read again
                        bool fetching = false;
                        ManualResetEvent updated = null;
                        byte[] thumb = esd.GetThumbnailData(a[4], int.Parse(a[5]), int.Parse(a[6]), ref fetching, ref updated);
                        if (thumb == null && updated != null && updated.WaitOne(20000))
                            thumb = esd.GetThumbnailData(a[4], int.Parse(a[5]), int.Parse(a[6]), ref fetching, ref updated);
                        Console.WriteLine((fetching ? "fetched: " : "local: ") + (thumb == null ? "none" : thumb.Length + " bytes"));
                        break;
                    case "extract": // ARCHIVE INDEX DEST
                        Console.WriteLine("extracted: " + esd.ExtractImageFromLax(a[4], int.Parse(a[5]), a[6]));
                        break;
                    case "plan": // LAYOUTFILE
                        Dictionary<string, int> list = new Dictionary<string, int>();
                        Console.WriteLine("total " + esd.GetLayoutAndGraphicSize(a[4], list) + " bytes: " + string.Join(", ", list.Select(p => p.Key + "=" + p.Value)));
                        break;
                    case "get": // GRAPHIC (relative to the user folder)
                        int size = 0;
                        Console.WriteLine("downloaded: " + esd.GetGraphicFromWeb(a[4], ref size) + ", " + size + " bytes");
                        break;
                    case "sync": // USERFILE
                        Console.WriteLine("updated: " + ESDContentTreeDownload.Contentsynchronization(a[4]));
                        break;
                }
            },
            // registered PRODUCTID: is the product registered on this machine.
            ["registered"] = a => Console.WriteLine("registered: " + RegisterProduct.IsRegistered(int.Parse(a[0]))),
            // printer KEY [FEED ORDER FLIP | clear]: the saved setting of a printer; set or clear it first.
            ["printer"] = a =>
            {
                if (a.Length > 3)
                    DoubleSidePrintSettingManager.SetPrinterSetting(a[0], new DoubleSidePrintSetting { Feed = (PrinterFeed)Enum.Parse(typeof(PrinterFeed), a[1]), Order = (PrintOrder)Enum.Parse(typeof(PrintOrder), a[2]), LandscapeBackDirection = (PaperFlip)Enum.Parse(typeof(PaperFlip), a[3]) });
                else if (a.Length > 1 && a[1] == "clear")
                    DoubleSidePrintSettingManager.ClearPrinterSetting(a[0]);
                DoubleSidePrintSetting setting;
                Console.WriteLine(DoubleSidePrintSettingManager.GetPrinterSetting(a[0], out setting) ? setting.Name + ": " + setting.Feed + ", " + setting.Order + ", " + setting.LandscapeBackDirection : "no setting saved");
            },
            // printerdb PRINTERNAME: look the printer up in the printer database.
            ["printerdb"] = a =>
            {
                DoubleSidePrintSetting setting;
                Console.WriteLine(DoubleSidePrintSettingManager.CheckDuplexDatabase(a[0], out setting) ? "duplex: " + setting.Feed + ", " + setting.Order + ", " + setting.LandscapeBackDirection : "duplex: not listed");
                Console.WriteLine("envelope: " + (DoubleSidePrintSettingManager.CheckEnvelopeDatabase(a[0]) ? "listed" : "not listed"));
            },
            // encrypt TEXT: encrypt a text as the share module stores it, and decrypt it again.
            ["encrypt"] = a =>
            {
                string cipher = ShareModule.Encryption.Encrypt(a[0]);
                Console.WriteLine(cipher);
                Console.WriteLine(ShareModule.Encryption.Decrypt(cipher));
            },
            // wab: is a Windows Address Book recorded on this machine.
            ["wab"] = a => Console.WriteLine("address book: " + Telranix.WABContact.WABContactReader.WABExists),
        };

        static void PrintTree(Telranix.SearchEngine.Category category, string indent)
        {
            Console.WriteLine(indent + category.TreeName + "  (" + category.ContentFolderPath + ")");
            foreach (Telranix.SearchEngine.Category sub in category.Subcategories)
                PrintTree(sub, indent + "  ");
        }

        static int Main(string[] args)
        {
            if (args.Length == 0 || !Entries.ContainsKey(args[0]))
            {
                Console.WriteLine("usage: Examples.exe {" + string.Join("|", Entries.Keys) + "} ARGS...");
                return 1;
            }
            string[] rest = new string[args.Length - 1];
            Array.Copy(args, 1, rest, 0, rest.Length);
            Entries[args[0]](rest);
            return 0;
        }
    }
}
