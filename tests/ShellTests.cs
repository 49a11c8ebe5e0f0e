using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using IxvoLia.PASystem;
using Microsoft.Win32;
using Telranix.CalroriaLayoutXml;
using Telranix.ChangeStock;
using Xunit;

namespace Tests
{
    public class ShellTests
    {
        [Fact]
        public void ConfigReaderReadsMachineAndUserSettings()
        {
            using (RegistryKey machine = Registry.LocalMachine.CreateSubKey(ConfigReader.SettingsKey))
            {
                machine.SetValue(ConfigReader.TemplatesKey, "/content/Templates");
                machine.SetValue(ConfigReader.ESDVersion, "true");
                using (RegistryKey developer = machine.CreateSubKey(ConfigReader.DeveloperSubKey))
                {
                    developer.SetValue(ConfigReader.ProductIDKey, 42, RegistryValueKind.DWord);
                    developer.SetValue(ConfigReader.ProductLineKey, "Cards");
                }
            }
            Registry.CurrentUser.DeleteSubKeyTree(ConfigReader.SettingsKey, false);
            try
            {
                Assert.Equal("/content/Templates", ConfigReader.GetConfigValue(ConfigReader.TemplatesKey));
                Assert.Null(ConfigReader.GetConfigValue(ConfigReader.GraphicsKey));
                Assert.Equal(42, ConfigReader.GetConfigValueDword(ConfigReader.DeveloperSubKey, ConfigReader.ProductIDKey));
                Assert.Equal("Cards", ConfigReader.GetConfigValueString(ConfigReader.DeveloperSubKey, ConfigReader.ProductLineKey));

                Assert.Null(ConfigReader.GetUserConfigValueBinary(ConfigReader.ContentTreeTemplateFileHash));
                ConfigReader.SetUserConfigValueBinary(ConfigReader.ContentTreeTemplateFileHash, new byte[] { 1, 2, 3 });
                Assert.Equal(new byte[] { 1, 2, 3 }, ConfigReader.GetUserConfigValueBinary(ConfigReader.ContentTreeTemplateFileHash));

                Assert.Equal(25, ConfigReader.GetthumbNumPerDownload());
                ConfigReader.SetUserConfigValueDword(ConfigReader.thumbNumsPerDownLoad, 10);
                Assert.Equal(10, ConfigReader.GetthumbNumPerDownload());

                string favorites = ConfigReader.GetAppDataFileName(ConfigReader.FavoriteTemplateFileName);
                Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + ConfigReader.downloadRoot, favorites);
                Assert.EndsWith(ConfigReader.FavoriteTemplateFileName, favorites);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(ConfigReader.SettingsKey, false);
                Registry.CurrentUser.DeleteSubKeyTree(ConfigReader.SettingsKey, false);
            }
        }

        [Fact]
        public void StockCatalogueListsLabelsSortedByColumn()
        {
            LayoutFile file;
            using (FileStream fs = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Stocks.xml")))
                file = (LayoutFile)new XmlSerializer(typeof(LayoutFile)).Deserialize(fs);
            CalroriaLayout[] labels = file.Categories.SelectMany(c => c.CalroriaLayouts).Where(l => l.Type == CalroriaLayoutType.Label).ToArray();
            Assert.Equal(3, labels.Length);
            Assert.All(labels, l => Assert.False(string.IsNullOrEmpty(l.GetSizeString())));

            var items = new[] { "SL-10", "100", "42", null }.Select((p, i) => new StockItem(i) { PartNumber = p, Vendor = "v" + (3 - i) }).ToList();
            items.Sort(new StockItemComparer(StockItemComparer.CompareBy.PartNumber, StockItemComparer.Type.Asc));
            Assert.Equal(new[] { null, "42", "100", "SL-10" }, items.Select(i => i.PartNumber));
            items.Sort(new StockItemComparer(StockItemComparer.CompareBy.Vendor, StockItemComparer.Type.Desc));
            Assert.Equal(new[] { "v3", "v2", "v1", "v0" }, items.Select(i => i.Vendor));
        }
    }
}
