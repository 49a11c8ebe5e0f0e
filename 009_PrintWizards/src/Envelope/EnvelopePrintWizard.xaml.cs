/*
 * Code-behind for a WPF envelope-printing window, whose constructor loads the layout defined in
 * XAML through InitializeComponent.
 */
using System.Printing;
using System.Windows;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using PrintWizards.DoubleSide;

namespace PrintWizards.Envelope
{
    public partial class EnvelopePrintWizard : Window
    {
        public EnvelopePrintWizard()
        {
            InitializeComponent();
        }
    }
}
