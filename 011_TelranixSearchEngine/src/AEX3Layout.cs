namespace Telranix.SearchEngine
{
    /// <summary>
    /// One image of an .aex/.lax archive. Id is its 1-based position in the archive. The archive
    /// reader gives no keyword list, so Keywords is empty and searches match the name terms.
    /// </summary>
    public class AEX3Layout : IItem
    {
        private static readonly string[] NoKeywords = new string[0];

        public AEX3Layout(int id, string displayName)
        {
            Id = id;
            DisplayName = displayName;
        }

        public int Id { get; private set; }
        public string DisplayName { get; private set; }
        public string SortName { get { return DisplayName; } }
        public string[] Keywords { get { return NoKeywords; } }
    }
}
