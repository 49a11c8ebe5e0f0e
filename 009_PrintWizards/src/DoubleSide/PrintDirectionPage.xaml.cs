/*
 * Lets the user choose how the back of a landscape sheet is oriented, using four radio buttons
 * that map to PaperFlip values in the bound DoubleSidePrintSetting. UpdateSetting copies that
 * value into the radios or reads it back out, and radio and image clicks feed into it. Entering
 * via Next prints a test sheet with two arrows on the named printer. CheckNext refuses to continue
 * until a radio is checked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Printing;

namespace PrintWizards.DoubleSide
{
	/// <summary>
	/// Interaction logic for PrintDirectionPage.xaml
	/// </summary>
	public partial class PrintDirectionPage : DoubleSidePrintWizardPage
	{
		/// <summary>
		/// True while UpdateSetting pushes the stored value into the radios, so the Checked events
		/// from those assignments are not read back into the setting.
		/// </summary>
		private bool _suspendEvents;

		public PrintDirectionPage()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Passes only when one of the four radios is checked; otherwise it warns and returns
		/// false.
		/// </summary>
		public override bool CheckNext()
		{
			if (rdo1pg3up.IsChecked != true &&
				rdo1pg1up.IsChecked != true &&
				rdo2pg3up.IsChecked != true &&
				rdo2pg1up.IsChecked != true)
			{
				MessageBox.Show("Please select one option before go next step", "Double Side Print Wizard");
                return false;
			}

            return true;
		}

		public override void OnEnterViaNext()
		{
			DoubleSidePrintSetting setting = this.DataContext as DoubleSidePrintSetting;

			PrintDialog pd = new PrintDialog();

			// Looks for a local or connected queue whose full name equals setting.Name. If none
			// matches, the dialog keeps the queue it started with.
			PrintServer ps = new PrintServer();
            foreach (PrintQueue pq in ps.GetPrintQueues(new EnumeratedPrintQueueTypes[] {
                EnumeratedPrintQueueTypes.Local,
                EnumeratedPrintQueueTypes.Connections }))                
			{
				if (pq.FullName == setting.Name)
				{
					pd.PrintQueue = pq;
					break;
				}
			}

			// Clones the queue's default ticket, so switching to landscape affects only this job
			// and not the queue's defaults.
			PrintTicket ticket = pd.PrintQueue.DefaultPrintTicket.Clone();
			ticket.PageOrientation = PageOrientation.Landscape;
			pd.PrintTicket = ticket;

			// Units are 1/96 inch, so 96 is one inch. Each arrow lies at one quarter or three
			// quarters of the printable height; with a height of 768, that is y=192 and y=576.
			// Each arrow has a head at x=96 with one-inch arms, a shaft to width-192, and a
			// diamond at the right end.
			DrawingVisual dv = new DrawingVisual();
            DrawingContext dc = dv.RenderOpen();
			Pen pen = new Pen(Brushes.Black, 10);
            pen.StartLineCap = PenLineCap.Round;
            pen.EndLineCap = PenLineCap.Round;

			dc.DrawLine(pen, new Point(96, pd.PrintableAreaHeight / 4),
                new Point(192, pd.PrintableAreaHeight / 4 - 96));
            dc.DrawLine(pen, new Point(96, pd.PrintableAreaHeight / 4),
                new Point(192, pd.PrintableAreaHeight / 4 + 96));
            dc.DrawLine(pen, new Point(96, pd.PrintableAreaHeight / 4),
                new Point(pd.PrintableAreaWidth - 192, pd.PrintableAreaHeight / 4));
            // This pair and the next pair form the diamond, with corners at width-192, width-144
            // (48 up and down) and width-96.
            dc.DrawLine(pen, new Point(pd.PrintableAreaWidth - 192, pd.PrintableAreaHeight / 4),
                new Point(pd.PrintableAreaWidth - 144, pd.PrintableAreaHeight / 4 - 48));
            dc.DrawLine(pen, new Point(pd.PrintableAreaWidth - 192, pd.PrintableAreaHeight / 4),
                new Point(pd.PrintableAreaWidth - 144, pd.PrintableAreaHeight / 4 + 48));
            dc.DrawLine(pen, new Point(pd.PrintableAreaWidth - 96, pd.PrintableAreaHeight / 4),
                new Point(pd.PrintableAreaWidth - 144, pd.PrintableAreaHeight / 4 - 48));
            dc.DrawLine(pen, new Point(pd.PrintableAreaWidth - 96, pd.PrintableAreaHeight / 4),
                new Point(pd.PrintableAreaWidth - 144, pd.PrintableAreaHeight / 4 + 48));

            dc.DrawLine(pen, new Point(96, 3 * pd.PrintableAreaHeight / 4),
                new Point(192, 3 * pd.PrintableAreaHeight / 4 - 96));
            dc.DrawLine(pen, new Point(96, 3 * pd.PrintableAreaHeight / 4),
                new Point(192, 3 * pd.PrintableAreaHeight / 4 + 96));
            dc.DrawLine(pen, new Point(96, 3 * pd.PrintableAreaHeight / 4),
                new Point(pd.PrintableAreaWidth - 192, 3 * pd.PrintableAreaHeight / 4));
            dc.DrawLine(pen, new Point(pd.PrintableAreaWidth - 192, 3 * pd.PrintableAreaHeight / 4),
                new Point(pd.PrintableAreaWidth - 144, 3 * pd.PrintableAreaHeight / 4 - 48));
            dc.DrawLine(pen, new Point(pd.PrintableAreaWidth - 192, 3 * pd.PrintableAreaHeight / 4),
                new Point(pd.PrintableAreaWidth - 144, 3 * pd.PrintableAreaHeight / 4 + 48));
            dc.DrawLine(pen, new Point(pd.PrintableAreaWidth - 96, 3 * pd.PrintableAreaHeight / 4),
                new Point(pd.PrintableAreaWidth - 144, 3 * pd.PrintableAreaHeight / 4 - 48));
            dc.DrawLine(pen, new Point(pd.PrintableAreaWidth - 96, 3 * pd.PrintableAreaHeight / 4),
                new Point(pd.PrintableAreaWidth - 144, 3 * pd.PrintableAreaHeight / 4 + 48));

            dc.Close();

			// Sends the drawing straight to the printer without showing the dialog.
			pd.PrintVisual(dv, "Two Arrows");
		}

		/// <summary>
		/// Maps both ways NoFlip to rdo1pg3up, Both to rdo1pg1up, Vertical to rdo2pg3up and
		/// Horizontal to rdo2pg1up.
		/// </summary>
		public override void UpdateSetting(bool toUI)
		{
			DoubleSidePrintSetting setting = this.DataContext as DoubleSidePrintSetting;
			if (toUI)
			{
				this._suspendEvents = true;
				// Any other value, such as Unknown, leaves the radios unchanged.
				switch (setting.LandscapeBackDirection)
				{
					case PaperFlip.NoFlip:
						this.rdo1pg3up.IsChecked = true;
						break;

					case PaperFlip.Both:
						this.rdo1pg1up.IsChecked = true;
						break;

					case PaperFlip.Vertical:
						this.rdo2pg3up.IsChecked = true;
						break;

					case PaperFlip.Horizontal:
						this.rdo2pg1up.IsChecked = true;
						break;
				}
				this._suspendEvents = false;
			}
			else
			{
				if (this.rdo1pg3up.IsChecked == true)
					setting.LandscapeBackDirection = PaperFlip.NoFlip;
				else if (this.rdo1pg1up.IsChecked == true)
					setting.LandscapeBackDirection = PaperFlip.Both;
				else if (this.rdo2pg3up.IsChecked == true)
					setting.LandscapeBackDirection = PaperFlip.Vertical;
				else if (this.rdo2pg1up.IsChecked == true)
					setting.LandscapeBackDirection = PaperFlip.Horizontal;
				else
					setting.LandscapeBackDirection = PaperFlip.Unknown;
			}
		}

		/// <summary>
		/// Stores the newly checked radio in the setting unless UpdateSetting caused the change,
		/// and marks the routed event handled.
		/// </summary>
		private void rdoDirection_Checked(object sender, RoutedEventArgs e)
		{
			if (!this._suspendEvents)
			{
				this.UpdateSetting(false);
			}
			e.Handled = true;
		}

		/// <summary>
		/// Checking the radio raises its Checked event, just as clicking the radio directly would.
		/// </summary>
		private void img1pg3up_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			this.rdo1pg3up.IsChecked = true;
			e.Handled = true;
		}

		private void img1pg1up_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			this.rdo1pg1up.IsChecked = true;
			e.Handled = true;
		}

		private void img2pg3up_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			this.rdo2pg3up.IsChecked = true;
			e.Handled = true;
		}

		private void img2pg1up_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			this.rdo2pg1up.IsChecked = true;
			e.Handled = true;
		}
	}
}
