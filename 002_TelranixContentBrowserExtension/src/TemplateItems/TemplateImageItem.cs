using System.Windows.Threading;

namespace Telranix.ContentBrowser.Extension.TemplateItems
{
    /// <summary>
    /// Image item whose name may begin with a three-digit prefix; the prefix is recomputed every
    /// time the name is set.
    /// </summary>
    public class TemplateImageItem : DiskContentItem
    {
        // in the format of "000", "001", "002", and so on
        public string DigitPrefix { get; private set; }

        public override string Name {
            get {
                return base.Name;
            }
            set {
                base.Name = value;

                // Reset first so a rename that loses the digits never keeps the previous prefix; a
                // null or short name leaves this marker.
                DigitPrefix = "Invalid Prefix Format";

                if (value != null && value.Length >= 3) {
                    // If the name begins with 3 digits, we record them as the prefix:
                    if (char.IsDigit(value[0]) && char.IsDigit(value[1]) && char.IsDigit(value[2])) {
                        DigitPrefix = value.Substring(0, 3);
                    }
                }
            }
        }
    }
}
