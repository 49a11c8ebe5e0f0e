using System;
using System.Collections.Generic;

namespace Telranix.SearchEngine
{
    /// <summary>Orders items by SortName, ignoring case.</summary>
    public class ItemComparer : IComparer<IItem>
    {
        public int Compare(IItem x, IItem y)
        {
            return string.Compare(x.SortName, y.SortName, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
