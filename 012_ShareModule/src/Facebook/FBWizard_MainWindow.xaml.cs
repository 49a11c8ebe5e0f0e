/*
 * Hosts a wizard whose page flow lives in FBWizard_StateMachine, created over the images to
 * upload. Each Back or Next click moves the state machine, then UpdateStateMachine rebuilds the
 * window from its properties: the single active page, button enablement and visibility, and the
 * user name. A page can hide the button bar as full screen and later call back to show it again,
 * optionally advancing as if Next were clicked. Logout swaps in a new state machine with a forced
 * reset, while Cancel and Finish notify the state machine before closing.
 */
using IxvoLia;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace ShareModule.Facebook
{
    /// <summary>
    /// Interaction logic for FBWizard_MainWindow.xaml
    /// </summary>
    public partial class FBWizard_MainWindow : Window
    {
        /// <summary>
        /// Returns whichever instance ResetAndStart created last, so a reference held from before a
        /// logout points at the replaced one.
        /// </summary>
        public FBWizard_StateMachine StateMachine { get { return m_stateMachine; } }

        /// <summary>
        /// Kept so a logout can build a fresh state machine over the same images.
        /// </summary>
        private StringCollection m_imagesToUpload = null;
        private FBWizard_StateMachine m_stateMachine = null;

        public FBWizard_MainWindow(StringCollection imagesToUpload)
        {
            InitializeComponent();

            // Store the images to be uploaded.
            m_imagesToUpload = imagesToUpload;

            // Initialise the wizard to the correct spot.
            ResetAndStart(false);
        }

        private void ResetAndStart(bool fullReset)
        {
            // The state machine is rebuilt rather than reset in place; the old instance is simply
            // dropped.
            m_stateMachine = new FBWizard_StateMachine(m_imagesToUpload);

            // Only the logout path passes true, while the constructor passes false.
            if (fullReset)
                m_stateMachine.IsEnforceReset = true;

            UpdateStateMachine();
        }

        /// <summary>
        /// Must run after every transition so that the host holds exactly one child, the active
        /// page, and the buttons and user name match that page.
        /// </summary>
        private void UpdateStateMachine()
        {
            // Clear child controls.
            wizardPages.Children.Clear();

            // Reset the ability to show the pages.
            EnableWizardControls();

            // Setup the buttons based on the current page.
            btnBack.IsEnabled = StateMachine.IsBackBtnEnabled;
            btnNext.IsEnabled = StateMachine.IsNextBtnEnabled;
            btnCancel.Visibility = StateMachine.CancelBtnVisibility;
            btnFinish.Visibility = StateMachine.FinishBtnVisibility;
            btnLogout.Visibility = StateMachine.LogoutBtnVisibility;
            lblUsername.Content = StateMachine.Username;

            // Add current page.
            wizardPages.Children.Add(StateMachine.ActivePage);

            // Change behavior of the current page if required.
            if (StateMachine.ActivePage is FBWizardPage)
            {
                // Pages of other types are only added; they get no full-screen handling, callbacks
                // or focus.
                FBWizardPage wizardPage = StateMachine.ActivePage as FBWizardPage;

                // Are we in full screen mode with this page?
                if (wizardPage.IsFullScreenMode)
                    DisableWizardControls();
                else
                    EnableWizardControls();

                // S" Auto-advance?
                if (wizardPage.IsRequireAutoAdvance)
                {
                    // Once the page signals completion, the bar reappears and the wizard moves on
                    // without user input.
                    wizardPage.SetCallback(() =>
                    {
                        EnableWizardControlsAndAdvance();
                    });
                }
                else
                {
                    // Otherwise completion only brings back the bar hidden by full-screen mode.
                    wizardPage.SetCallback(() => 
                    {
                        EnableWizardControls();
                    });
                }

                // S" Set cancel?
                if (wizardPage.IsRequireCancel)
                    wizardPage.SetCancelCallback(() => { CancelWizard(); });

                // P" Arrange focus to allow wizard page to select correct control.
                // This must be after any button setup.
                wizardPage.Focus();
                // Moves focus into the page first so that it can then pick its own control.
                wizardPage.SetFocus();

                // Show wizard page correctly.
                wizardPage.SetVisibility(Visibility.Visible);
            }
        }

        private void DisableWizardControls()
        {
            wizardControls.Visibility = System.Windows.Visibility.Collapsed;
        }

        public void EnableWizardControls()
        {
            wizardControls.Visibility = System.Windows.Visibility.Visible;
        }

        public void EnableWizardControlsAndAdvance()
        {
            EnableWizardControls();
            // Passing nulls works because btnNext_Click uses neither argument.
            btnNext_Click(null, null);
        }

        public void CancelWizard()
        {
            // The state machine is told first so it can act before the window goes away.
            StateMachine.Cancel();
            Close();
        }

        #region Window Events
        private void btnBack_Click(object sender, RoutedEventArgs args)
        {
            StateMachine.Back();
            UpdateStateMachine();
        }

        private void btnNext_Click(object sender, RoutedEventArgs args)
        {
            StateMachine.Next();
            UpdateStateMachine();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs args)
        {
            // Declining marks the routed event handled and leaves the wizard where it was.
            if (MessageBox.Show(ResDict.StrDict["strCancelWizardPrompt"], ResDict.StrDict["strFBWizardMessageBoxTitle"], MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
                CancelWizard();
            else
                args.Handled = true;
        }

        private void btnFinish_Click(object sender, RoutedEventArgs args)
        {
            // Finish is reported before closing, mirroring the order used for cancel.
            StateMachine.Finish();
            Close();
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            Win32Helpers.ShowContextHelp(this, 720);
        }

        private void hyplinkLogout_Click(object sender, RoutedEventArgs e)
        {
            // A confirmed logout restarts the wizard with IsEnforceReset set on the new state
            // machine.
            if (MessageBox.Show(ResDict.StrDict["strLogoutPrompt"], ResDict.StrDict["strFBWizardMessageBoxTitle"], MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                ResetAndStart(true);
        }
        #endregion
    }
}
