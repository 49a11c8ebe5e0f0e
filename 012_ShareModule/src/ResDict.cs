/*
 * Read-only string lookup over a XAML resource dictionary that is loaded on first use from the
 * Strings.xaml component resource. A single shared instance is reached through StrDict. A lookup
 * turns each literal backslash-r-backslash-n sequence into a real line break, and a missing key or
 * a non-string resource gives null. Assigning through the indexer does nothing.
 */
using System.Resources;

namespace ShareModule
{
    public class ResDict
    {
        private static System.Windows.ResourceDictionary m_stringResourceDictionary;
        private static ResDict m_resDict;
        public string this[string key]
        {
            get
            {
                // The dictionary is loaded once and shared by every lookup.
                if ((object)m_stringResourceDictionary == null)
                {
                    m_stringResourceDictionary = new System.Windows.ResourceDictionary();
                    m_stringResourceDictionary.Source = new System.Uri("/ShareModule;component/Resources/Strings.xaml", System.UriKind.RelativeOrAbsolute);
                }
                string text = m_stringResourceDictionary[key] as string;
                if (!string.IsNullOrEmpty(text))
                {
                    // A stored "Line1\r\nLine2", written with literal backslashes, becomes two
                    // lines.
                    return text.Replace("\\r\\n", "\r\n");
                }

                return text;
            }
            set { }
        }

        public ResDict() { }

        public static ResDict StrDict
        {
            get 
            {
                if (m_resDict == null)
                {
                    m_resDict = new ResDict();
                }
                return m_resDict;
            }
        }
    }
}
