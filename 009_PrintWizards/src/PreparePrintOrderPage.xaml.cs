/*
 * Wizard page whose code only loads its XAML; it adds no overrides to DoubleSidePrintWizardPage.
 */
using System.Windows;
using System.Windows.Controls;

namespace PrintWizards
{
    namespace DoubleSide
    {
        /// <summary>
        /// Interaction logic for PreparePrintOrderPage.xaml
        /// </summary>
        public partial class PreparePrintOrderPage : DoubleSidePrintWizardPage
        {
            public PreparePrintOrderPage()
            {
                InitializeComponent();
            }
        }
    }
}
