/*
 * Last wizard page, which shows either a success or a failure message and can open a link in the
 * default browser. The host sets IsSuccess, ErrorMessages and Uri before the page is shown, and
 * OnPageActivated then picks which message element is visible. Setting Uri raises PropertyChanged
 * for IsHyperlinkEnabled so that a bound hyperlink shows or hides.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Diagnostics;

namespace ShareModule.Facebook
{
	public partial class FBWizard_ResultsPage : FBWizardPage
	{
		#region Private members

		private StringCollection m_strErrorMessages;
		private bool m_bIsSuccess;
		private string m_strUri;

		#endregion

		public event PropertyChangedEventHandler PropertyChanged;

		#region Private methods

		/// <summary>
		/// Collapsed while Uri is null, so the link stays hidden until a non-empty address is set.
		/// </summary>
		protected Visibility IsHyperlinkEnabled
		{
			get
			{
				if (String.IsNullOrEmpty(this.Uri))
					return Visibility.Collapsed;
				return Visibility.Visible;
			}
		}

		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(name));
		}

		private void ShowSuccessMessage()
		{
			this.msgFailed.Visibility = Visibility.Collapsed;
			this.msgSuccess.Visibility = Visibility.Visible;
		}

		private void ShowFailureMessage()
		{
			this.msgFailed.Visibility = Visibility.Visible;
			this.msgSuccess.Visibility = Visibility.Collapsed;
		}

		#endregion

		#region Construction
		public FBWizard_ResultsPage()
		{
			InitializeComponent();
		}

		#endregion

		#region Public Properties

		public StringCollection ErrorMessages
		{
			protected get { return m_strErrorMessages; }
			set { m_strErrorMessages = value; }
		}

		public bool IsSuccess
		{
			get { return m_bIsSuccess; }
			set { m_bIsSuccess = value; }
		}

		public string Uri
		{
			protected get { return m_strUri; }
			// An empty string is stored as null, so null is the only "no link" value.
			set
			{
				string strUri = value as string;
				if (String.IsNullOrEmpty(strUri)) m_strUri = null;
				else m_strUri = strUri;
				OnPropertyChanged("IsHyperlinkEnabled");
			}
		}

		#endregion

		#region Implementation

		protected override void OnPageActivated()
		{
			if (m_bIsSuccess)
				ShowSuccessMessage();
			else ShowFailureMessage();
		}

		#endregion
		/// <summary>
		/// With no address, the Facebook home page is first stored into Uri, which also raises
		/// PropertyChanged, and Process.Start then opens it.
		/// </summary>
		private void Hyperlink_Click(object sender, RoutedEventArgs e)
		{
			if (String.IsNullOrEmpty(this.Uri))
				this.Uri = "https://www.facebook.com/";
			Process.Start(this.Uri);
		}
	}
}
