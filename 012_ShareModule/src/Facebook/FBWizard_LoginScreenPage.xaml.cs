/*
 * Login page of the wizard that authenticates inside an embedded web browser. When the page
 * activates, and on Next, it navigates to an OAuth login URL built from the app id and extended
 * permissions. That URL requests a token response and names the login success page as the
 * redirect. Next first rejects a username or password shorter than 3 characters. The Remember
 * checkbox toggles a flag, and Register opens the site outside the wizard.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Collections.Generic;
using System.Diagnostics;
using Facebook;


namespace ShareModule.Facebook
{
    /// <summary>
    /// Interaction logic for FBWizard_LoginScreenPage.xaml
    /// </summary>
    public partial class FBWizard_LoginScreenPage : FBWizardPage
    {
        private bool m_blnProperShutdown;
        private bool m_blnCancelClicked;
        private bool m_blnRemember;
        private string m_strRegisterURI;

        public FBWizard_LoginScreenPage()
        {
            InitializeComponent();
            m_blnCancelClicked = false;
            m_blnRemember = false;
            m_blnProperShutdown = false;

            m_strRegisterURI = @"http://www.facebook.com/";
        }

        /// <summary>
        /// Because the base's InitializeData is skipped, m_PageMode keeps its default enum value
        /// Fullscreen, so IsFullScreenMode is true for this page.
        /// </summary>
        public override void InitializeData()
        {
            // do nothing for this login screen
        }

        public override bool OnNext()
        {
            // Both fields need at least 3 characters: a username "ab" is rejected whatever the
            // password is.
            if (txtUsername.Text.Length < 3 || txtPassword.Password.Length < 3)
            {
                System.Windows.MessageBox.Show("The username and password combination is incorrect.", ShareModule.ResDict.StrDict["strFBWizardMessageBoxTitle"], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return false;
            }
            // AuthenticateUser ignores both arguments and returns true once navigation starts, so
            // Next advances before the browser finishes any login.
            return AuthenticateUser(txtUsername.Text, txtPassword.Password);
        }

        protected override void OnPageActivated()
        {
            // Starts the browser login with no credentials, because the user signs in inside the
            // web page.
            AuthenticateUser(null, null);
        }

        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            // Process.Start hands the address to the shell, which opens it in the default browser.
            Process.Start(m_strRegisterURI);
        }

        private void chkRemember_Checked(object sender, RoutedEventArgs e)
        {
            m_blnRemember = true;
        }

        private void chkRemember_Unchecked(object sender, RoutedEventArgs e)
        {
            m_blnRemember = false;
        }

        private bool AuthenticateUser(string username, string password)
        {
            var parameters = new Dictionary<string, object>();
            // In OAuth, a response_type of token asks for the access token to come back directly
            // in the redirect address.
            parameters.Add("response_type", "token");

            const string urlTemplate = "http://www.facebook.com/connect/login_success.html";
            // The redirect target must be an absolute Uri; FacebookSettings supplies the app id
            // and the permissions to request.
            Uri navigateUrl = FacebookOAuthClient.GetLoginUrl(FacebookSettings.AppId, new Uri(urlTemplate), FacebookSettings.ExtendedPermissions, parameters);
            webBrowser.Navigate(navigateUrl);

            return true;
        }

        private void webBrowser_Navigated(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
        }
    }
}
