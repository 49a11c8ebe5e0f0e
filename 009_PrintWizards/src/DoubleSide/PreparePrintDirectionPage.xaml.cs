/*
 * Shows one of two feed-direction images, chosen by the printer feed in the bound
 * DoubleSidePrintSetting. Only the toUI direction does anything, so this page never writes back to
 * the setting.
 */
using System.Windows;
using System.Windows.Controls;

namespace PrintWizards.DoubleSide
{
	/// <summary>
	/// Interaction logic for PreparePrintDirectionPage.xaml
	/// </summary>
	public partial class PreparePrintDirectionPage : DoubleSidePrintWizardPage
	{
		public PreparePrintDirectionPage()
		{
			this.InitializeComponent();
		}

		public override void UpdateSetting(bool toUI)
		{
			if (toUI)
			{
				DoubleSidePrintSetting setting = this.DataContext as DoubleSidePrintSetting;
				// Any other feed value leaves both images as the XAML set them.
				switch (setting.Feed)
				{
					case PrinterFeed.Front:
						imgFrontFeed.Visibility = Visibility.Visible;
						imgTopFeed.Visibility = Visibility.Collapsed;
						break;
					case PrinterFeed.Top:
						imgFrontFeed.Visibility = Visibility.Collapsed;
						imgTopFeed.Visibility = Visibility.Visible;
						break;
				}
			}
		}
	}
}
