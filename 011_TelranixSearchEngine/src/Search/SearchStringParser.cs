using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Telranix.SearchEngine.Search
{
    /// <summary>
    /// Splits search text into lowercase terms (runs of letters and digits), and finds the
    /// phrases given in double quotes.
    /// </summary>
    public static class SearchStringParser
    {
        static readonly Regex Term = new Regex(@"[\p{L}\p{N}]+");
        static readonly Regex Phrase = new Regex("\"([^\"]*)\"");

        public static string[] ExtractTerms(string text)
        {
            if (string.IsNullOrEmpty(text))
                return new string[0];
            return Term.Matches(text).Cast<Match>().Select(m => m.Value.ToLower()).ToArray();
        }

        public static IEnumerable<string[]> ExtractPhraseTerms(string text)
        {
            if (string.IsNullOrEmpty(text))
                yield break;
            foreach (Match m in Phrase.Matches(text))
                yield return ExtractTerms(m.Groups[1].Value);
        }
    }
}
