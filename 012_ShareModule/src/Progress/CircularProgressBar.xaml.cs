using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Progress
{
    public partial class CircularProgressBar
    {
        // The following DependencyProperty increases the rendering performance in case of frequent animations
        static CircularProgressBar()
        {
            // Runs once and sets the default frame rate of every Timeline in the process to 30,
            // not only this spinner's.
            Timeline.DesiredFrameRateProperty.OverrideMetadata(typeof (Timeline),
                                                               new FrameworkPropertyMetadata {DefaultValue = 30});
        }

        public CircularProgressBar()
        {
            InitializeComponent();
        }
    }
}
