/*
 * Logs the user into Facebook through the OAuth token flow inside an embedded WinForms web
 * browser. When the page is activated it calls AuthenticateUser, which builds the login URL and
 * navigates to it. Each Navigated event tries to read the URL as an OAuth result: on success it
 * stores the token, fetches the user's name from "me" and runs the wizard callback, and on a
 * denial it asks whether to cancel or start over. DocumentCompleted follows the mobile site's
 * Logout link to end an earlier session, restarts login on other mobile pages and re-prompts after
 * a wrong password.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Facebook;

namespace ShareModule.Facebook
{
    public partial class FBWizard_FacebookLoginPage : FBWizardPage
    {
        // ************************************************
        // Member Data
        // ************************************************
        string m_strUsername;                               // Name of the user after log in
        /// <summary>
        /// Filled only on a successful OAuth result and exposed through AccessToken.
        /// </summary>
        string m_strAcessToken;                             // Access token of the user session
        /// <summary>
        /// Set back to false each time AuthenticateUser runs; while it is false, DocumentCompleted
        /// checks completed pages for a failed password attempt.
        /// </summary>
        private bool m_bLoginSuccess;

        /// <summary>
        /// Holds the last parsed OAuth redirect, or null after a navigation whose URL was not an
        /// OAuth result.
        /// </summary>
        public FacebookOAuthResult FacebookOAuthResult { get; private set; }
        public FBWizard_FacebookLoginPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialize the page
        /// </summary>
        public override void InitializeData()
        {
            // IsForceLogout starts false here and is passed to GetLoginUrl; DocumentCompleted also
            // clears it before logging in again.
            IsFullScreenMode = true;
            IsForceLogout = false;
            IsRequireAutoAdvance = true;
            IsRequireCancel = true;
        }

        protected override void OnPageActivated()
        {
            // Hides the success prompt left over from an earlier login before starting a new one.
            finalPrompt.Visibility = Visibility.Hidden;
            AuthenticateUser();  
        }

        /// <summary>
        /// Gets the user name from the page
        /// </summary>
        public string Username
        {
            get
            {
                return m_strUsername;
            }
        }

        /// <summary>
        /// Gets the access token from the page
        /// </summary>
        public string AccessToken
        {
            get
            {
                return m_strAcessToken;
            }
        }


        /// <summary>
        /// Send's facebook user to facebook login page
        /// </summary>
        private bool AuthenticateUser()
        {
            var parameters = new Dictionary<string, object>();
            // Asks Facebook to return the access token in the redirect URL rather than a code.
            parameters["response_type"] = "token";

            // Redirects to the standard login_success page, whose URL Navigated then parses, and
            // requests every permission in FacebookSettings.ExtendedPermissions.
            var loginUrl = FacebookOAuthClient.GetLoginUrl(
                FacebookSettings.AppId,
                new Uri("http://www.facebook.com/connect/login_success.html"), FacebookSettings.ExtendedPermissions, IsForceLogout, parameters);
                        
            // Show the spinner
            progressBar.Visibility = Visibility.Visible;
            m_bLoginSuccess = false;

            // Navigate to login page
            webBrowser.Navigate(loginUrl);

            // The result is always true and the shown callers ignore it.
            return true;
        }

        /// <summary>
        /// Captures Login page and permission page events to determine status of login
        /// </summary>
        private void webBrowser_Navigated(object sender, System.Windows.Forms.WebBrowserNavigatedEventArgs e)
        {
            // Every navigation, OAuth or not, swaps the spinner for the browser.
            progressBar.Visibility = Visibility.Hidden;
            browserHost.Visibility = Visibility.Visible;

            FacebookOAuthResult oauthResult;
            // TryParse fails for ordinary pages such as the login form, and only the redirect
            // carrying the token or an error succeeds.
            if (FacebookOAuthResult.TryParse(e.Url, out oauthResult))
            {
                FacebookOAuthResult = oauthResult;
                DialogResult = oauthResult.IsSuccess;

                if (oauthResult.IsSuccess)
                {
                    browserHost.Visibility = Visibility.Hidden;
                    finalPrompt.Visibility = Visibility.Visible;

                    // Store the access token & username
                    m_strAcessToken = oauthResult.AccessToken;
                    // The field is written first because SetAccessToken is handed the AccessToken
                    // property, which reads that field.
                    SetAccessToken(AccessToken);

                    // Get the username
                    var me = (JsonObject)FBClient.Get("me");
                    m_strUsername = (string)me["name"];             // Store the Facebook Username

                    // Runs only after both the token and the username have been stored.
                    ExecuteCallback();
                }
                else
                {
                    // Check to see if this is a user cancel
                    if (null != oauthResult.ErrorDescription && oauthResult.ErrorDescription == "The user denied your request.")
                    {
                        // Allow a user to cancel midway
                        browserHost.Visibility = Visibility.Hidden;
                        // Only this exact denial text leads to the prompt; any other error leaves
                        // the browser visible and does nothing more. Answering Yes cancels the
                        // wizard, and No starts the login again.
                        if (MessageBox.Show(ResDict.StrDict["strCancelWizardPrompt"],
                                ResDict.StrDict["strFBWizardMessageBoxTitle"], MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            ExecuteCancelCallback();
                        }
                        else
                        {
                            AuthenticateUser();
                        }
                    }
                }
            }
            else
            {
                FacebookOAuthResult = null;
            }
        }

        /// <summary>
        /// Check for logout completed and re-authenticate the user
        /// </summary>
        private void webBrowser_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            if (e.Url.ToString().StartsWith("http://m.facebook.com/?_rdr"))
            {
                webBrowser.Visible = false;
                foreach (System.Windows.Forms.HtmlElement l in webBrowser.Document.Links)
                {
                    if (l.InnerHtml.CompareTo("Logout") == 0)
                    {
                        string url = l.OuterHtml;
                        int startPos = url.IndexOf("href=\"");
                        if (startPos != -1)
                        {
                            // Skips the six characters of href=" so startPos points at the first
                            // character of the link.
                            startPos = startPos + 6;
                            int endPos = url.IndexOf("\"", startPos + 1);
                            if (endPos != -1)
                            {
                                if (endPos > startPos)
                                {
                                    // For an OuterHtml of <a href="/logout.php?a=1&amp;b=2">, this
                                    // yields "/logout.php?a=1&amp;b=2", and the next line turns it
                                    // into "/logout.php?a=1&b=2".
                                    string url2 = url.Substring(startPos, endPos - startPos);
                                    url2 = url2.Replace("&amp;", "&");
                                    string BaseURL = string.Format("{0}://{1}", e.Url.Scheme, e.Url.Host);
                                    string LogoutURL = BaseURL + url2;
                                    webBrowser.Navigate(LogoutURL);
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            else if (e.Url.ToString().StartsWith("http://m.facebook.com"))
            {
                // Any other mobile page, such as the one after logout, restarts login without
                // forcing a logout again.
                webBrowser.Visible = false;
                IsForceLogout = false;
                AuthenticateUser();
                return;
            }
            else if (e.Url.ToString().StartsWith("https://www.facebook.com/login.php"))
            {
                webBrowser.Visible = true;
                return;
            }

            if (m_bLoginSuccess == false)
            {
                try
                {
                    // Login form pages return above, so this check sees the pages that come after
                    // them.
                    string Refirect_URL = e.Url.ToString();

                    if (!String.IsNullOrEmpty(Refirect_URL))
                    {
                        if (Refirect_URL.ToLower().Contains("login_attempt"))
                        {
                            System.Windows.Forms.HtmlDocument doc = webBrowser.Document;

                            if (doc != null)
                            {
                                if (doc.GetElementById("error") != null)
                                {
                                    // A login_attempt page containing an "error" element means the
                                    // password was rejected, so the user is told and login starts
                                    // again.
                                    if (MessageBox.Show(ResDict.StrDict["strReEnterPasswordPrompt"],
                                        ResDict.StrDict["strFBWizardMessageBoxTitle"], MessageBoxButton.OK, MessageBoxImage.Asterisk) == MessageBoxResult.OK)
                                    {
                                        AuthenticateUser();
                                    }
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Exceptions raised while reading the document are swallowed here, so they do
                    // not escape the event handler.
                    ex.ToString();
                }
            }
        }
    }
}
