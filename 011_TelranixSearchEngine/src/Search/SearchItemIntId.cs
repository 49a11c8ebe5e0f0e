using System;
using System.IO;

namespace Telranix.SearchEngine.Search
{
    /// <summary>
    /// An item id that is a plain integer: for layouts, the 1-based position in their archive.
    /// </summary>
    public class SearchItemIntId : ISearchItemId, IEquatable<SearchItemIntId>, IComparable<SearchItemIntId>
    {
        public int Id;

        public SearchItemIntId() { }
        public SearchItemIntId(int id) { Id = id; }

        public void Save(BinaryWriter writer) { writer.Write(Id); }
        public void Load(BinaryReader reader) { Id = reader.ReadInt32(); }

        public bool Equals(SearchItemIntId rhs) { return rhs != null && Id == rhs.Id; }
        public override bool Equals(object obj) { return Equals(obj as SearchItemIntId); }
        public override int GetHashCode() { return Id; }
        public int CompareTo(SearchItemIntId rhs) { return Id.CompareTo(rhs.Id); }
    }
}
