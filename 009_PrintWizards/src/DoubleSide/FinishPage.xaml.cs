using System.Windows;
using System.Windows.Controls;

namespace PrintWizards.DoubleSide
{
	/// <summary>
	/// Interaction logic for FinishPage.xaml
	/// </summary>
	public partial class FinishPage : DoubleSidePrintWizardPage
	{
		/// <summary>
		/// Adds nothing to the base page and only loads its XAML.
		/// </summary>
		public FinishPage()
		{
			this.InitializeComponent();
		}
	}
}
