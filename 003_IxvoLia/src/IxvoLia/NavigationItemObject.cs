using System.Windows.Media;

namespace IxvoLia
{
    /// <summary>One page of a preview: its image and a caption.</summary>
    public class NavigationItemObject
    {
        public ImageSource Thumbnail { get; set; }
        public string Description { get; set; }
    }
}
