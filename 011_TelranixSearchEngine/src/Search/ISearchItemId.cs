/*
 * Lets an item identifier write itself to, and read itself back from, binary streams.
 */
using System.IO;

namespace Telranix.SearchEngine.Search
{
    public interface ISearchItemId
    {
        void Save(BinaryWriter writer);
        void Load(BinaryReader reader);
    }
}
