/*
 * Holds one printer's double-sided printing answers and serializes them as attributes of a single
 * XML element. PortraitBackDirection is worked out from the landscape answers, and because it is
 * read-only, XmlSerializer does not write it.
 */
using System.Xml.Serialization;

namespace PrintWizards.DoubleSide
{
    [XmlRoot]
    public class DoubleSidePrintSetting
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public PrinterFeed Feed { get; set; }

        [XmlAttribute]
        public PrintOrder Order { get; set; }

        [XmlAttribute]
        public LandscapePrintStart LandscapeStart { get; set; }

        [XmlAttribute]
        public PaperFlip LandscapeBackDirection { get; set; }

        public PaperFlip PortraitBackDirection
        {
            get
            {
                if (LandscapeStart == LandscapePrintStart.LeftFirst)
                {
                    return LandscapeBackDirection;
                }
                else if (LandscapeStart == LandscapePrintStart.RightFirst)
                {
                    // XOR with Both (3) swaps each flip for its opposite: NoFlip 0 becomes Both 3,
                    // Horizontal 1 becomes Vertical 2, and the reverse.
                    return LandscapeBackDirection ^ PaperFlip.Both;
                }
                else
                {
                    return PaperFlip.Unknown;
                }
            }
        }
    }
}
