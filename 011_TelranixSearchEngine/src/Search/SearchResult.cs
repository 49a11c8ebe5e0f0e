/*
 * Gathers search hits as a map from item identifier to the keyword entries that matched that item,
 * each paired with the item's position entry. Add folds in every item of one keyword entry, and
 * Intersect and Union combine two results into a new one. TrimToPhrase and TrimToOrderedTerms
 * remove items whose positions do not hold the given terms consecutively. Lookups by term build a
 * new SearchKeywordEntry, relying on its keyword-only equality and hashing. Combined results reuse
 * the keyword and item entry objects of their inputs instead of copying them.
 */
using System.Collections;
using System.Collections.Generic;

namespace Telranix.SearchEngine.Search
{
    public class SearchResult<T_ID> : IEnumerable<T_ID> where T_ID : ISearchItemId, System.IEquatable<T_ID>, System.IComparable<T_ID>, new()
    {
        /// <summary>
        /// Outer key: item identifier. Inner map: matched keyword entry to that item's position
        /// entry for the keyword.
        /// </summary>
        private Dictionary<T_ID, Dictionary<SearchKeywordEntry<T_ID>, SearchItemEntry<T_ID>>> m_Items = new Dictionary<T_ID, Dictionary<SearchKeywordEntry<T_ID>, SearchItemEntry<T_ID>>>();
        public SearchResult() { }
        public int Count { get { return m_Items.Count; } }
        /// <summary>
        /// Returns a fresh list, so callers may remove from m_Items while looping over it.
        /// </summary>
        public List<T_ID> ItemIds { get { return new List<T_ID>(this); } }
        public bool IsEmpty { get { return (m_Items.Count == 0); } }

        public IEnumerator<T_ID> GetEnumerator()
        {
            return m_Items.Keys.GetEnumerator();
        }
        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        public void Add(SearchKeywordEntry<T_ID> keywordEntry)
        {
            Dictionary<SearchKeywordEntry<T_ID>, SearchItemEntry<T_ID>> searchKeywordEntryDictionary;
            foreach (SearchItemEntry<T_ID> itemEntry in keywordEntry)
            {
                searchKeywordEntryDictionary = null;
                if (!m_Items.TryGetValue(itemEntry.Id, out searchKeywordEntryDictionary))
                {
                    searchKeywordEntryDictionary = new Dictionary<SearchKeywordEntry<T_ID>, SearchItemEntry<T_ID>>();
                    m_Items.Add(itemEntry.Id, searchKeywordEntryDictionary);
                }
                // Adding the same keyword entry twice for one item makes Dictionary.Add throw.
                searchKeywordEntryDictionary.Add(keywordEntry, itemEntry);
            }
        }

        public void TrimToPhrase(string strSearch)
        {
            if (IsEmpty) return;
            // Each returned term array is applied in turn, and every pass narrows the set further.
            var phraseTermLists = SearchStringParser.ExtractPhraseTerms(strSearch);
            foreach (string[] arrayOrderTerms in phraseTermLists)
            {
                TrimToOrderedTerms(arrayOrderTerms);
                if (IsEmpty) break;
            }
        }
        public void TrimToOrderedTerms(string[] arrayOrderTerms)
        {
            bool bContainsTerms;
            // ItemIds is a snapshot, which is why items can be removed inside this loop.
            foreach (T_ID itemId in ItemIds)
            {
                bContainsTerms = ContainsOrderedTerms(itemId, arrayOrderTerms);
                if (!bContainsTerms)
                    m_Items.Remove(itemId);
            }
        }
        protected bool ContainsOrderedTerms(T_ID itemId, string[] arrayOrderedTerms)
        {
            // An empty term list matches every item.
            if (arrayOrderedTerms.Length == 0) return true;
            Dictionary<SearchKeywordEntry<T_ID>, SearchItemEntry<T_ID>> searchKeywordEntryDictionary = null;
            if (!m_Items.TryGetValue(itemId, out searchKeywordEntryDictionary)) return false;

            string iStrInitialTerm = arrayOrderedTerms[0];
            SearchItemEntry<T_ID> initialItemEntry = null;
            // The constructor lowers the term, so this lookup ignores case.
            if (!searchKeywordEntryDictionary.TryGetValue(new SearchKeywordEntry<T_ID>(iStrInitialTerm), out initialItemEntry)) 
                return false;

            // Each later term at index i must occur at the start position plus i. Terms are
            // checked from last back to index 1. For ["red","car"], with red at [3,10] and car at
            // [11]: start 3 needs car at 4 and breaks; start 10 finds car at 11, the loop ends at
            // 0, and the item matches.
            int nbTerms = arrayOrderedTerms.Length - 1;
            foreach (int iInitialPosition in initialItemEntry)
            {
                int iTermIndex = nbTerms;
                for (; iTermIndex > 0; iTermIndex--)
                {
                    string iStrTerm = arrayOrderedTerms[iTermIndex];
                    SearchItemEntry<T_ID> termItemEntry = null;
                    // If a later term never matched this item at all, no start position can
                    // succeed, so the item fails at once.
                    if (!searchKeywordEntryDictionary.TryGetValue(new SearchKeywordEntry<T_ID>(iStrTerm), out termItemEntry))
                        return false;
                    else if(!termItemEntry.ContainsPosition(iInitialPosition + iTermIndex))
                        break;
                }
                // Index 0 is reached only when every later term matched.
                if (iTermIndex == 0) 
                    return true;
            }
            return false;
        }
        static public SearchResult<T_ID> Intersect(SearchResult<T_ID> setA, SearchResult<T_ID> setB)
        {
            var resultSet = new SearchResult<T_ID>();
            // The smaller set is iterated and the larger one probed. When the counts are equal,
            // setB is iterated.
            var smallestSet = setA.Count < setB.Count ? setA : setB;
            var biggestSet = setA.Count < setB.Count ? setB : setA;
            Dictionary<SearchKeywordEntry<T_ID>, SearchItemEntry<T_ID>> dicKS;
            foreach(KeyValuePair<T_ID, Dictionary<SearchKeywordEntry<T_ID>, SearchItemEntry<T_ID>>> esiItem in smallestSet.m_Items)
            {
                dicKS = null;
                if (biggestSet.m_Items.TryGetValue(esiItem.Key, out dicKS))
                {
                    // Starts from the smaller set's keywords and adds those found only in the
                    // larger set. For a keyword in both, the smaller set's item entry is kept.
                    // Items present in only one set are dropped.
                    var resultDicKS = new Dictionary<SearchKeywordEntry<T_ID>, SearchItemEntry<T_ID>>(esiItem.Value);
                    foreach (KeyValuePair<SearchKeywordEntry<T_ID>, SearchItemEntry<T_ID>> ksiItem in dicKS)
                    {
                        if (!resultDicKS.ContainsKey(ksiItem.Key))
                            resultDicKS.Add(ksiItem.Key, ksiItem.Value);
                    }    
                    resultSet.m_Items.Add(esiItem.Key, resultDicKS);
                }
            }
            return resultSet;
        }
        static public SearchResult<T_ID> Union(SearchResult<T_ID> setA, SearchResult<T_ID> setB)
        {
            var resultSet = new SearchResult<T_ID>();
            // Only the outer dictionary is copied, so inner dictionaries are shared with setA and
            // setB; an inner dictionary is copied before setB keywords are merged into it below.
            resultSet.m_Items = new Dictionary<T_ID, Dictionary<SearchKeywordEntry<T_ID>, SearchItemEntry<T_ID>>>(setA.m_Items);
            foreach(var item in setB.m_Items)
            {
                // A null inner map from setB is skipped, while a null or missing one from setA is
                // replaced by setB's.
                if (item.Value != null)
                {
                    if (!resultSet.m_Items.ContainsKey(item.Key) || resultSet.m_Items[item.Key] == null)
                    {
                        // setB's inner map is shared, not copied.
                        resultSet.m_Items[item.Key] = item.Value;
                    }
                    else
                    {
                        resultSet.m_Items[item.Key] = new Dictionary<SearchKeywordEntry<T_ID>, SearchItemEntry<T_ID>>(resultSet.m_Items[item.Key]);
                        foreach(var itemValue in item.Value)
                        {
                            // For a keyword held by both sets, setB's item entry overwrites
                            // setA's.
                            resultSet.m_Items[item.Key][itemValue.Key] = itemValue.Value;
                        }
                    }
                }
            }
            return resultSet;
        }



    }
}
