using System;
using System.Collections.Generic;
using System.IO;

namespace Telranix.SearchEngine.Search
{
    /// <summary>
    /// An inverted index: each keyword maps to the items it occurs in, with the term positions
    /// that phrase queries compare.
    /// </summary>
    public class SearchIndex<T> where T : ISearchItemId, IEquatable<T>, IComparable<T>, new()
    {
        private Dictionary<string, SearchKeywordEntry<T>> m_Keywords = new Dictionary<string, SearchKeywordEntry<T>>();
        // The next free term position of each item, so positions stay ascending per item across
        // several Add calls; one position is skipped between calls so no phrase spans two of them.
        private Dictionary<T, int> m_NextPosition = new Dictionary<T, int>();

        public SearchIndex() { }

        public void Add(T id, string[] terms)
        {
            if (terms == null)
                return;
            int position;
            m_NextPosition.TryGetValue(id, out position);
            foreach (string text in terms)
            {
                foreach (string term in SearchStringParser.ExtractTerms(text))
                {
                    SearchKeywordEntry<T> entry;
                    if (!m_Keywords.TryGetValue(term, out entry))
                    {
                        entry = new SearchKeywordEntry<T>(term);
                        m_Keywords.Add(entry.Keyword, entry);
                    }
                    entry.AddItemTermPosition(id, position++);
                }
            }
            m_NextPosition[id] = position + 1;
        }

        /// <summary>
        /// The items that hold every term of the search text, kept to those that hold each quoted
        /// phrase in order. Empty text matches nothing.
        /// </summary>
        public SearchResult<T> QueryItemsMatchingSearchString(string strSearch)
        {
            SearchResult<T> result = null;
            foreach (string term in SearchStringParser.ExtractTerms(strSearch))
            {
                SearchResult<T> termResult = new SearchResult<T>();
                SearchKeywordEntry<T> entry;
                if (m_Keywords.TryGetValue(term, out entry))
                    termResult.Add(entry);
                result = result == null ? termResult : SearchResult<T>.Intersect(result, termResult);
            }
            if (result == null)
                return new SearchResult<T>();
            result.TrimToPhrase(strSearch);
            return result;
        }

        public SearchResult<T> QueryItemsBySearchExpression(string strSearch)
        {
            return QueryItemsMatchingSearchString(strSearch);
        }

        public void Save(string path)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(m_Keywords.Count);
                foreach (SearchKeywordEntry<T> entry in m_Keywords.Values)
                    entry.Save(writer);
            }
        }

        /// <summary>Loads an index file; a missing file leaves the index empty.</summary>
        public void Load(string path)
        {
            if (File.Exists(path))
                LoadBinary(File.ReadAllBytes(path));
        }

        public void LoadBinary(byte[] data)
        {
            using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
            {
                int count = reader.ReadInt32();
                m_Keywords = new Dictionary<string, SearchKeywordEntry<T>>(count);
                m_NextPosition.Clear();
                while (count-- > 0)
                {
                    SearchKeywordEntry<T> entry = new SearchKeywordEntry<T>();
                    entry.Load(reader);
                    m_Keywords.Add(entry.Keyword, entry);
                }
            }
        }
    }
}
