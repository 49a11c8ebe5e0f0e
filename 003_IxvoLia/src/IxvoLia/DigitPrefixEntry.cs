/*
 * Pairs a prefix string with a flag marking it allowed or not.
 */
using System.Xml.Serialization;

namespace IxvoLia
{
    public class DigitPrefixEntry
    {
        public string Prefix { get; set; }
        public bool IsAllowed { get; set; }
    }
}
