/*
 * Wizard page asking whether the printer takes paper from the front or the top, storing the answer
 * in Feed of the DoubleSidePrintSetting held in DataContext. Radio changes write through
 * UpdateSetting(false), and picture clicks only check a radio. _suspendEvents keeps
 * UpdateSetting(true) from writing back while it sets the buttons.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PrintWizards
{
    namespace DoubleSide
    {
        /// <summary>
        /// Interaction logic for PrinterTypePage.xaml
        /// </summary>
        public partial class PrinterTypePage : DoubleSidePrintWizardPage
        {
            bool _suspendEvents = false;

            public PrinterTypePage()
            {
                InitializeComponent();
            }

            /// <summary>
            /// Allows the next step only when a feed is chosen; otherwise shows a message and
            /// returns false.
            /// </summary>
            public override bool CheckNext()
            {
                if (rdoFrontFeed.IsChecked == true)
                {
                    return true;
                }
                else if (rdoTopFeed.IsChecked == true)
                {
                    return true;
                }
                else
                {
                    MessageBox.Show("Please select one option before go next step", "Double Side Print Wizard");
                    return false;
                }
            }

            public override void UpdateSetting(bool toUI)
            {
                DoubleSidePrintSetting setting = this.DataContext as DoubleSidePrintSetting;
                if (toUI)
                {
                    _suspendEvents = true;
                    // Both buttons are set, so a Feed of Unknown leaves neither checked.
                    rdoFrontFeed.IsChecked = (setting.Feed == PrinterFeed.Front);
                    rdoTopFeed.IsChecked = (setting.Feed == PrinterFeed.Top);
                    _suspendEvents = false;
                }
                else
                {
                    // Front wins if both report checked; with neither checked, Feed becomes
                    // Unknown.
                    if (rdoFrontFeed.IsChecked == true)
                    {
                        setting.Feed = PrinterFeed.Front;
                    }
                    else if (rdoTopFeed.IsChecked == true)
                    {
                        setting.Feed = PrinterFeed.Top;
                    }
                    else
                    {
                        setting.Feed = PrinterFeed.Unknown;
                    }
                }
            }

            /// <summary>
            /// Skipped while UpdateSetting(true) sets the buttons, which would otherwise write the
            /// setting back onto itself mid-update.
            /// </summary>
            private void rdoFeed_Checked(object sender, RoutedEventArgs e)
            {
                if (!_suspendEvents)
                {
                    UpdateSetting(false);
                }

                e.Handled = true;
            }

            /// <summary>
            /// The picture click checks the matching radio button; the Feed change follows from
            /// that button's Checked handling.
            /// </summary>
            private void imgTopFeed_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
            {
                rdoTopFeed.IsChecked = true;
                e.Handled = true;
            }

            private void imgFrontFeed_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
            {
                rdoFrontFeed.IsChecked = true;
                e.Handled = true;
            }
        }
    }
}
