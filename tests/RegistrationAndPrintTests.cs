using System;
using System.IO;
using NovaRegister;
using PrintWizards.DoubleSide;
using Xunit;

namespace Tests
{
    public class RegistrationAndPrintTests
    {
        /// <summary>
        /// SetIsRegistered cannot run here: its body calls WPF's MessageBox, which Mono lacks.
        /// The test lays the record out as SetIsRegistered writes it.
        /// </summary>
        [Fact]
        public void IsRegisteredReadsTheRegistrationRecord()
        {
            int product = new Random().Next(100000, 999999);
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "NovaRegister", product.ToString());
            Assert.StartsWith(Path.GetTempPath(), folder);
            Assert.False(RegisterProduct.IsRegistered(product));
            Directory.CreateDirectory(folder);
            Assert.False(RegisterProduct.IsRegistered(product));
            File.WriteAllText(Path.Combine(folder, product + ".xml"), "http://127.0.0.1/register");
            Assert.True(RegisterProduct.IsRegistered(product));
        }

        [Fact]
        public void PrinterSettingsAreSavedPerPrinterAndCleared()
        {
            string key = "Office/Printer " + Guid.NewGuid().ToString("N");
            DoubleSidePrintSetting setting;
            Assert.False(DoubleSidePrintSettingManager.GetPrinterSetting(key, out setting));
            DoubleSidePrintSettingManager.SetPrinterSetting(key, new DoubleSidePrintSetting { Feed = PrinterFeed.Front, Order = PrintOrder.FirstOutAbove, LandscapeBackDirection = PaperFlip.Both });
            Assert.True(DoubleSidePrintSettingManager.GetPrinterSetting(key, out setting));
            Assert.Equal(key, setting.Name);
            Assert.Equal(PrinterFeed.Front, setting.Feed);
            Assert.Equal(PaperFlip.Both, setting.LandscapeBackDirection);
            Assert.True(DoubleSidePrintSettingManager.ClearPrinterSetting(key));
            Assert.False(DoubleSidePrintSettingManager.GetPrinterSetting(key, out setting));
        }

        [Fact]
        public void PrinterDatabaseLookUps()
        {
            DoubleSidePrintSetting setting;
            Assert.True(DoubleSidePrintSettingManager.CheckDuplexDatabase("Generic Laser 200", out setting));
            Assert.Equal(PrinterFeed.Front, setting.Feed);
            Assert.Equal(PrintOrder.FirstOutAbove, setting.Order);
            Assert.Equal(PaperFlip.Horizontal, setting.LandscapeBackDirection);
            Assert.True(DoubleSidePrintSettingManager.CheckDuplexDatabase("Generic Photo 300", out setting));
            Assert.Equal(PrinterFeed.Top, setting.Feed);
            Assert.False(DoubleSidePrintSettingManager.CheckDuplexDatabase("Unknown Printer", out setting));
            Assert.Null(setting);

            Assert.True(DoubleSidePrintSettingManager.CheckEnvelopeDatabase("Generic Inkjet 100"));
            Assert.False(DoubleSidePrintSettingManager.CheckEnvelopeDatabase("Generic Laser 200"));
            Assert.False(DoubleSidePrintSettingManager.CheckEnvelopeDatabase("Unknown Printer"));
        }
    }
}
