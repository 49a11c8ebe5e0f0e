/*
 * Holds the positions at which one keyword occurs in one item, keyed by that item's identifier.
 * Save writes the identifier and then a count-prefixed list of positions, and Load reads them back
 * in that order. Equality uses the identifier alone, so two entries with different positions but
 * the same Id compare equal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Telranix.SearchEngine.Search
{
    public class SearchItemEntry<T_ID> : IEquatable<SearchItemEntry<T_ID>>, IEnumerable<int> where T_ID : ISearchItemId, System.IEquatable<T_ID>, System.IComparable<T_ID>, new()
    {
        protected T_ID m_Id;
        protected List<int> m_TermPositions = new List<int>();
        /// <summary>
        /// For a value-type identifier the default is non-null and is used as is. For a reference
        /// type the default is null, so a new instance is created for Load to fill.
        /// </summary>
        public SearchItemEntry() { m_Id = default(T_ID) != null ? default(T_ID) : new T_ID(); }
        public SearchItemEntry(T_ID id){ m_Id = id; }
        public T_ID Id { get { return m_Id; } }
        public int NumberOfTermPositions { get { return m_TermPositions.Count; } }
        public int this[int index] { get { return m_TermPositions[index]; } }

        public void AddTermPosition(int iPosition) { m_TermPositions.Add(iPosition); }
        public void RemoveTermPosition(int iPosition) { m_TermPositions.Remove(iPosition); }
        public void ClearTermPositions() { m_TermPositions.Clear(); }
        public int GetPositionIndex(int iPosition) 
        {
            // BinarySearch assumes the list is sorted ascending. AddTermPosition appends without
            // sorting, so positions must be added in increasing order. With positions [2,5,9],
            // searching 5 gives 1, and searching 6 gives a negative value (~2).
            int iIndex = m_TermPositions.BinarySearch(iPosition);
            return iIndex;
        }
        public bool ContainsPosition(int iPosition) { return (GetPositionIndex(iPosition) >= 0); }

        public void Save(BinaryWriter writer)
        {
            m_Id.Save(writer);
            writer.Write(m_TermPositions.Count);
            foreach (int iPosition in m_TermPositions) writer.Write(iPosition);
        }
        public void Load(BinaryReader reader)
        {
            m_Id.Load(reader);
            int iNumTermPositions = reader.ReadInt32(); ;
            // Load replaces the whole list, dropping any positions already held.
            m_TermPositions = new List<int>(iNumTermPositions);
            while (iNumTermPositions-- > 0)
            {
                int iTermPosition = reader.ReadInt32();
                m_TermPositions.Add(iTermPosition);
            }
        }

        /// <summary>
        /// Positions are ignored; only the identifiers are compared.
        /// </summary>
        public bool Equals(SearchItemEntry<T_ID> rhs) { return rhs != null && m_Id.Equals(rhs.m_Id); }

        public IEnumerator<int> GetEnumerator()
        {
            return m_TermPositions.GetEnumerator();
        }
        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
