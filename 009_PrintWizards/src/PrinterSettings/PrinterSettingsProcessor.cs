using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace PrinterSettings
{
    /// <summary>
    /// Reads the printer database, Data\PrinterDatabase.xml beside the program: one printer
    /// element a printer, with its printername and its duplex and envelope settings.
    /// </summary>
    public class PrinterSettingsProcessor
    {
        private readonly XElement _printers;

        public PrinterSettingsProcessor()
        {
            _printers = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "PrinterDatabase.xml"));
        }

        /// <summary>printername, printertype, paperfedfrom, lineUpPaper, xPageWas and arrowsPrinted of a printer.</summary>
        public string GetDuplexPrintSettings(string printerName)
        {
            return GetSettings(printerName, "duplex");
        }

        /// <summary>printername, paperfedfrom, addressinsert, envelopeinsert and lineUpPaper of a printer.</summary>
        public string GetEnvelopePrintSettings(string printerName)
        {
            return GetSettings(printerName, "envelope");
        }

        /// <summary>The printer's name and one group of its settings; an empty printer element when it is not listed.</summary>
        private string GetSettings(string printerName, string group)
        {
            XElement printer = _printers.Elements("printer").FirstOrDefault(p => string.Equals((string)p.Element("printername"), printerName, StringComparison.OrdinalIgnoreCase));
            XElement result = new XElement("printer");
            if (printer != null && printer.Element(group) != null)
                result.Add(printer.Element("printername"), printer.Element(group).Elements());
            return result.ToString();
        }
    }
}
