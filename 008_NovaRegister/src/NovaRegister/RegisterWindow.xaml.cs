/*
 * Hosts the registration web page in a modal window and judges success by the page's content. The
 * constructor sizes the window, hooks the browser events and navigates to the given URI. After
 * each page load, the body HTML is searched for a marker comment, and once the marker is found the
 * flag stays set. Closing the window or pressing Cancel passes that flag as DialogResult, which
 * becomes the ShowDialog result that RegisterProduct checks.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Interop;
using System.Windows.Resources;

namespace NovaRegister
{
    /// <summary>
    /// Interaction logic for NovaRegisterWindow.xaml
    /// </summary>
    public partial class RegisterWindow : Window
    {
        /// <summary>
        /// Set only by _webBrowser_LoadCompleted and never cleared, so a later page without the
        /// marker does not undo a success.
        /// </summary>
        public bool _registrationSucceeded = false;
        private bool _isVerbose = false;

        public int WindowWidth{get{return _wndWidth;} set{_wndWidth=value;}}
        public int WindowHeight { get { return _wndHeight; } set { _wndHeight = value; } }
        
        //default size
        private int _wndWidth = 800;
        private int _wndHeight = 700;

        public RegisterWindow(string strUriReg, int productID, int width, int height)
        {
            if (_isVerbose) { MessageBox.Show("Initializing component"); }

            InitializeComponent();

            // Built before the try block, so a malformed or relative URI string throws out of the
            // constructor instead of being caught below.
            Uri myUri = new Uri(strUriReg);
            // The passed size overrides the 800 by 700 defaults and is stored both in the fields
            // and in the window's own Width and Height.
            this.Width = _wndWidth = width;
            this.Height = _wndHeight = height;

            

            if (_isVerbose) { MessageBox.Show("Navigating to:" + myUri.ToString()); }
            try
            {
                //Set event handlers
                _webBrowser.Navigating += new System.Windows.Navigation.NavigatingCancelEventHandler(this.OnNavigating);
                _webBrowser.Navigated += new System.Windows.Navigation.NavigatedEventHandler(this.OnNavigated);
                _webBrowser.LoadCompleted += new System.Windows.Navigation.LoadCompletedEventHandler(_webBrowser_LoadCompleted);
                //Navigate
                _webBrowser.Navigate(myUri);

               
            }
            catch (Exception ex)
            {
                if (_isVerbose) { MessageBox.Show("Error:" + ex.Message); }
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
           
        }

        /// <summary>
        /// Closing with the window's close button also lands here, so the result is true whenever
        /// the marker was seen, however the window was closed.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //dialog: cancel == false means form was closed with x button, meaning error
            //true is success, or return to program
            this.DialogResult = _registrationSucceeded;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = _registrationSucceeded;
        }

        void _webBrowser_LoadCompleted(object sender, NavigationEventArgs e)
        {
            if (_isVerbose) { MessageBox.Show("Web Page loaded."); }
            mshtml.IHTMLDocument2 doc = (mshtml.IHTMLDocument2)_webBrowser.Document;
            String body = doc.body.outerHTML;
            // Matching is a plain substring test on the body's outer HTML, so the marker comment
            // may appear anywhere in the body.
            if (body.Contains("<!-- myswregcomp -->"))
            {
                if (_isVerbose) { MessageBox.Show("Magic String found!"); }
                _registrationSucceeded = true;
            }else
            {
                if (_isVerbose) { MessageBox.Show("Magic String not found!"); }
            }
            

        }

       

        private void OnNavigating(object sender, NavigatingCancelEventArgs e)
        {
            if (_isVerbose) { MessageBox.Show("Navigating to:" + e.Uri); }
        }
        private void OnNavigated(object sender, NavigationEventArgs e)
        {
            if (_isVerbose) { MessageBox.Show("Navigated to:" + e.Uri); }
        }
    }
}
