/*
 * A modal WPF dialog whose OK and Cancel handlers pass the user's choice back to the caller
 * through DialogResult.
 */
using System.Windows;
using System.Windows.Controls;


namespace Browser
{
	/// <summary>
	/// Interaction logic for TrialWarningWindow.xaml
	/// </summary>
	public partial class TrialWarningWindow : Window
	{
		public TrialWarningWindow()
		{
			this.InitializeComponent();
		}

		private void OnOK(object sender, RoutedEventArgs e)
		{
			// Setting DialogResult closes a window opened with ShowDialog and makes that call
			// return true.
			this.DialogResult = true;
			e.Handled = true;
		}

		private void OnCancel(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
			e.Handled = true;
		}
	}
}
