/*
 * Declares what a searchable item exposes: display and sort names and keywords, plus a thumbnail
 * and tag for layouts.
 */
using System.Drawing;

namespace Telranix.SearchEngine
{
    public interface IItem
    {
        string DisplayName { get; }
        string SortName { get; }
        string[] Keywords { get; }
    }

    public interface ILayout : IItem
    {
        Image Thumbnail { get; }
        object Tag { get; }
    }
}
