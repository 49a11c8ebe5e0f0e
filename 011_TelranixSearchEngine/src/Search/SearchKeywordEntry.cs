/*
 * Maps one lower-cased keyword to the items it occurs in, each with its own position entry.
 * AddItemTermPosition creates an item's entry the first time that item is seen and then appends
 * the position. Entries compare, equate and hash by keyword only. SearchResult relies on this to
 * find an entry by building a fresh one from a term string. Save writes the keyword, the item
 * count, then each item entry, which is the order Load reads back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Telranix.SearchEngine.Search
{
    public class SearchKeywordEntry<T> : IComparable<SearchKeywordEntry<T>>, IEquatable<SearchKeywordEntry<T>>, IEnumerable<SearchItemEntry<T>> where T : ISearchItemId, System.IEquatable<T>, System.IComparable<T>, new()
    {
        private string m_strKeyword = "";
        Dictionary<T, SearchItemEntry<T>> m_Items = new Dictionary<T, SearchItemEntry<T>>();
        public SearchKeywordEntry() { }
        /// <summary>
        /// Lowering on entry keeps CompareTo, Equals and GetHashCode consistent for keywords that
        /// differ only in case.
        /// </summary>
        public SearchKeywordEntry(string keyword) { m_strKeyword = keyword.ToLower(); }
        public int CompareTo(SearchKeywordEntry<T> rhs)
        {
            // The comparison is case-insensitive, and both sides are already stored lower-case.
            int iCompareValue = String.Compare(m_strKeyword, rhs.m_strKeyword, true);
            return iCompareValue;
        }
        public string Keyword { 
            get { return m_strKeyword; } 
            set { m_strKeyword = value.ToLower(); } 
        }
        public bool IsEmpty { get { return (m_Items.Count == 0); } }
        public int ItemCount { get { return m_Items.Count; } }

        public bool Equals(SearchKeywordEntry<T> rhs) { return (CompareTo(rhs) == 0); }
        public override int GetHashCode()
        {
            // Hashing the stored lower-case keyword makes equal entries hash alike, matching
            // Equals.
            int iHash = m_strKeyword.GetHashCode();
            return iHash;
        }

        public IEnumerator<SearchItemEntry<T>> GetEnumerator()
        {
            var valueCollection = m_Items.Values;
            return valueCollection.GetEnumerator();
        }
        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public bool IsAssociatedToItem(T itemId)
        {
            bool bResult = m_Items.ContainsKey(itemId);
            return bResult;
        }
        public SearchItemEntry<T> GetIndexItemEntry(T itemId)
        {
            SearchItemEntry<T> itemEntry = null;
            m_Items.TryGetValue(itemId, out itemEntry);
            return itemEntry;
        }
        public void AddItemTermPosition(T itemId, int iPosition)
        {
            SearchItemEntry<T> itemEntry = null;
            if (!m_Items.TryGetValue(itemId, out itemEntry))
            {
                itemEntry = new SearchItemEntry<T>(itemId);
                // The key is the new entry's Id, which is the itemId passed in.
                m_Items.Add(itemEntry.Id, itemEntry);
            }
            itemEntry.AddTermPosition(iPosition);
        }
        public void RemoveItemAssociation(T itemId)
        {
            m_Items.Remove(itemId);
        }

        public void Save(BinaryWriter writer)
        {
            writer.Write(this.Keyword);
            int iNumAssocItems = m_Items.Count;
            writer.Write(iNumAssocItems);
            // Enumerating this yields the item entries in dictionary order. The count written just
            // before tells Load how many entries to read.
            foreach (var it in this) it.Save(writer);
        }
        public void Load(BinaryReader reader)
        {
            this.Keyword = reader.ReadString();
            int iNumAssocItems = reader.ReadInt32();

            // Any items already held are discarded. A duplicate identifier in the stream makes
            // Dictionary.Add throw.
            m_Items = new Dictionary<T, SearchItemEntry<T>>(iNumAssocItems);
            while (iNumAssocItems-- > 0)
            {
                // The parameterless constructor supplies an identifier instance that entry.Load
                // then fills from the stream.
                SearchItemEntry<T> entry = new SearchItemEntry<T>();
                entry.Load(reader);
                m_Items.Add(entry.Id, entry);
            }
        }
    }
}
