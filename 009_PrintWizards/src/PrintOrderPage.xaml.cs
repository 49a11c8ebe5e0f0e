/*
 * Wizard page that prints a two-page landscape test to the chosen printer, then asks which of four
 * outcomes the user got. It stores the answer as a PrintOrder plus a LandscapePrintStart.
 * OnEnterViaNext sends an arrow page and a circle page as separate jobs. The user's choice, made
 * on a radio button or on one of eight pictures, reaches the shared DoubleSidePrintSetting in
 * DataContext through UpdateSetting(false). UpdateSetting(true) does the reverse and raises
 * _suspendEvents, so checking radio buttons from code does not write back into the setting.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Printing;

namespace PrintWizards
{
    namespace DoubleSide
    {
        /// <summary>
        /// Interaction logic for PrintOrderPage.xaml
        /// </summary>
        public partial class PrintOrderPage : DoubleSidePrintWizardPage
        {
            /// <summary>
            /// True only while UpdateSetting copies the setting into the radio buttons;
            /// rdoOrder_Checked skips its write-back during that time.
            /// </summary>
            bool _suspendEvents=false;

            public PrintOrderPage()
            {
                InitializeComponent();

            }

            /// <summary>
            /// Lets the wizard move on only when one of the four order radio buttons is checked;
            /// otherwise shows a message and returns false.
            /// </summary>
            public override bool CheckNext()
            {
                if (rdoCbAf.IsChecked == true ||
                    rdoCbAl.IsChecked == true ||
                    rdoCtAf.IsChecked == true ||
                    rdoCtAl.IsChecked == true)
                {
                    return true;
                }
                else
                {
                    MessageBox.Show("Please select one option before go next step", "Double Side Print Wizard");
                    return false;
                }
            }

            /// <summary>
            /// Expects DataContext to hold the setting, with Name equal to a print queue's full
            /// name. If no local or connected queue matches, the dialog keeps its own default
            /// queue.
            /// </summary>
            public override void OnEnterViaNext()
            {
                DoubleSidePrintSetting setting = this.DataContext as DoubleSidePrintSetting;

                PrintDialog dialog = new PrintDialog();
                PrintServer ps = new PrintServer();

                EnumeratedPrintQueueTypes[] eqt = new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections };
                PrintQueueCollection queues = ps.GetPrintQueues(eqt);
                foreach (PrintQueue pq in queues)
                {
                    if (pq.FullName == setting.Name)
                    {
                        dialog.PrintQueue = pq;
                        break;
                    }
                }

                // A clone of the queue's default ticket is switched to landscape and given to the
                // dialog before the printable area is read, so the sizes below are the landscape
                // ones.
                PrintTicket ptk = dialog.PrintQueue.DefaultPrintTicket.Clone();
                ptk.PageOrientation = PageOrientation.Landscape;
                dialog.PrintTicket = ptk;

                DrawingVisual printArrow = new DrawingVisual();  
                DrawingContext ctxArrow = printArrow.RenderOpen();
                Pen penArrow = new Pen(Brushes.Black, 10)
                { 
                    StartLineCap = PenLineCap.Round,
                    EndLineCap = PenLineCap.Round 
                };  

                // Units are device-independent, 96 to an inch. The first three lines draw an arrow
                // pointing left: its tip is at x = 96 on the middle line, its head strokes reach
                // back to x = 192 one inch above and below, and its shaft runs to two inches short
                // of the right edge. With a printable width of 1000 and height of 700, the tip is
                // (96, 350), the head ends at (192, 254) and (192, 446), and the shaft ends at
                // (808, 350).
                ctxArrow.DrawLine(penArrow, new Point(96, dialog.PrintableAreaHeight / 2), new Point(192, dialog.PrintableAreaHeight / 2 - 96));
                ctxArrow.DrawLine(penArrow, new Point(96, dialog.PrintableAreaHeight / 2), new Point(192, dialog.PrintableAreaHeight / 2 + 96));
                ctxArrow.DrawLine(penArrow, new Point(96, dialog.PrintableAreaHeight / 2), new Point(dialog.PrintableAreaWidth - 192, dialog.PrintableAreaHeight / 2));
                // The last four lines meet at (width - 144, middle ± 48), closing a diamond 96
                // units wide and tall at the shaft's right end.
                ctxArrow.DrawLine(penArrow, new Point(dialog.PrintableAreaWidth - 192, dialog.PrintableAreaHeight / 2), new Point(dialog.PrintableAreaWidth -192  + 48, dialog.PrintableAreaHeight / 2 - 48));
                ctxArrow.DrawLine(penArrow, new Point(dialog.PrintableAreaWidth - 192, dialog.PrintableAreaHeight / 2), new Point(dialog.PrintableAreaWidth - 192+48, dialog.PrintableAreaHeight / 2 +48 ));
                ctxArrow.DrawLine(penArrow, new Point(dialog.PrintableAreaWidth - 96, dialog.PrintableAreaHeight / 2), new Point(dialog.PrintableAreaWidth -96- 48 , dialog.PrintableAreaHeight / 2 - 48));
                ctxArrow.DrawLine(penArrow, new Point(dialog.PrintableAreaWidth - 96, dialog.PrintableAreaHeight / 2), new Point(dialog.PrintableAreaWidth -96 - 48 , dialog.PrintableAreaHeight / 2 + 48));
                
                // Closing the context commits the drawing to the visual, which must happen before
                // PrintVisual is called.
                ctxArrow.Close();  
                // Each PrintVisual call sends its own job, so the arrow and circle pages reach the
                // printer as two jobs, arrow first.
                dialog.PrintVisual(printArrow, "Arrow"); 

                DrawingVisual printCircle = new DrawingVisual();  
                DrawingContext ctxCircle = printCircle.RenderOpen();
                Pen penCircle = new Pen(Brushes.Black, 10);

                // A transparent-filled ring of radius 288, three inches, centred on the printable
                // area.
                ctxCircle.DrawEllipse(Brushes.Transparent, penCircle, 
                    new Point(dialog.PrintableAreaWidth/2, dialog.PrintableAreaHeight/2), 
                    288, 288);
                
                ctxCircle.Close();  
                dialog.PrintVisual(printCircle, "Circle"); 

            }

            /// <summary>
            /// With toUI true, copies Order and LandscapeStart into the four radio buttons; if
            /// either field is Unknown, no button is changed. With toUI false, reads the buttons
            /// back in a fixed order, and if none is checked both fields become Unknown.
            /// LandscapeBackDirection is not touched here.
            /// </summary>
            public override void UpdateSetting(bool toUI)
            {
                DoubleSidePrintSetting setting = this.DataContext as DoubleSidePrintSetting;
                if (toUI)
                {
                    _suspendEvents = true;
                    switch (setting.Order)
                    {
                        case PrintOrder.FirstOutAbove:
                            switch (setting.LandscapeStart)
                            {
                                case LandscapePrintStart.LeftFirst:
                                    rdoCbAf.IsChecked = true;
                                    break;
                                case LandscapePrintStart.RightFirst:
                                    rdoCbAl.IsChecked = true;
                                    break;
                            }
                            break;
                        case PrintOrder.FirstOutBelow:
                            switch (setting.LandscapeStart)
                            {
                                case LandscapePrintStart.LeftFirst:
                                    rdoCtAf.IsChecked = true;
                                    break;
                                case LandscapePrintStart.RightFirst:
                                    rdoCtAl.IsChecked = true;
                                    break;
                            }
                            break;
                    }
                    _suspendEvents = false;
                }
                else
                {
                    if (rdoCbAf.IsChecked == true)
                    {
                        setting.Order = PrintOrder.FirstOutAbove;
                        setting.LandscapeStart = LandscapePrintStart.LeftFirst;
                    }
                    else if (rdoCbAl.IsChecked == true)
                    {
                        setting.Order = PrintOrder.FirstOutAbove;
                        setting.LandscapeStart = LandscapePrintStart.RightFirst;
                    }
                    else if (rdoCtAf.IsChecked == true)
                    {
                        setting.Order = PrintOrder.FirstOutBelow;
                        setting.LandscapeStart = LandscapePrintStart.LeftFirst;
                    }
                    else if (rdoCtAl.IsChecked == true)
                    {
                        setting.Order = PrintOrder.FirstOutBelow;
                        setting.LandscapeStart = LandscapePrintStart.RightFirst;
                    }
                    else
                    {
                        setting.Order = PrintOrder.Unknown;
                        setting.LandscapeStart = LandscapePrintStart.Unknown;
                    }
                }
            }

            /// <summary>
            /// Writes the choice back unless UpdateSetting(true) is running, and marks the routed
            /// event handled so it goes no further up the tree.
            /// </summary>
            private void rdoOrder_Checked(object sender, RoutedEventArgs e)
            {
                if (!_suspendEvents)
                {
                    UpdateSetting(false);
                }
                e.Handled = true;
            }

            /// <summary>
            /// Clicking a picture only checks a radio button; the setting changes through that
            /// button's Checked handling. The face-up and face-down pictures with the same circle
            /// and arrow positions check the same button, so face direction is not stored.
            /// </summary>
            private void imgFaceUpCircleTopArrowFirst_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
            {
                rdoCtAf.IsChecked = true;
                e.Handled = true;
            }

            private void imgFaceUpCircleTopArrowLast_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
            {
                rdoCtAl.IsChecked = true;
                e.Handled = true;
            }

            private void imgFaceUpCircleBottomArrowFirst_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
            {
                rdoCbAf.IsChecked = true;
                e.Handled = true;
            }

            private void imgFaceUpCircleBottomArrowLast_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
            {
                rdoCbAl.IsChecked = true;
                e.Handled = true;
            }

            private void imgFaceDownCircleTopArrowFirst_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
            {
                rdoCtAf.IsChecked = true;
                e.Handled = true;
            }

            private void imgFaceDownCircleTopArrowLast_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
            {
                rdoCtAl.IsChecked = true;
                e.Handled = true;
            }

            private void imgFaceDownCircleBottomArrowFirst_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
            {
                rdoCbAf.IsChecked = true;
                e.Handled = true;
            }

            private void imgFaceDownCircleBottomArrowLast_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
            {
                rdoCbAl.IsChecked = true;
                e.Handled = true;
            }
        }
    }
}
