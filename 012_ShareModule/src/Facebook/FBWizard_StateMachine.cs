/*
 * Runs the Facebook sharing wizard: it keeps the page list, the current page index, the shared
 * FBWizard_WizardData and the state of each button. The constructor builds the pages once, in a
 * fixed order: login, upload target, one description page per image, review, upload, then results.
 * All pages start collapsed. Next first asks the active page's OnNext and calls UpdateState only
 * on true, while Back calls UpdateState directly. UpdateState uses the active page's type and the
 * direction to copy data into the wizard data, hand it to the next page, pick the new index and
 * set the button flags. The host reads ActivePage and the button properties after each move.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ShareModule.Facebook
{
    /// <summary>
    /// State Machine - This class handles the logic for managing the overall state for the WizardView.
    /// This is broken according to control mechanism and there is a single responsibility for each control.
    /// Those status on navigation bar (back/next), available UI(Cancel/Finish), current view and single inter-page data transfer
    /// will be controlled from this class.
    /// </summary>
    public class FBWizard_StateMachine
    {
        ////////////////////////////
        //"State Machine Defintion"
        ////////////////////////////
        enum NavigationDirection
        {
            Back,
            Next
        };

        ////////////////////////////
        //"Local Data Structure"
        ////////////////////////////
        private bool m_bBackBtnEnabled;
        private bool m_bNextBtnEnabled;
        private bool m_bCancelBtnEnabled;
        private bool m_bFinishBtnEnabled;
        private bool m_bCanceBtnVisible;
        private bool m_bFinishBtnVisible;
        private bool m_bEnforceReset;

        private int m_nCurrentPage;
        private int m_nPreviousPage;
        private FBWizard_WizardData m_wizardData;
        private System.Collections.Generic.List<UserControl> m_fbWizardPages;
        /// <summary>
        /// Collapsed, unlike Hidden, also gives up the control's layout space.
        /// </summary>
        private Visibility defaultInvisibleState = Visibility.Collapsed;
        private Visibility defaultVisibleState = Visibility.Visible;
        private System.Collections.Specialized.StringCollection m_imagesToUpload;

        ////////////////////////////
        //"Member Function for menaging each stages"
        ////////////////////////////
        public FBWizard_StateMachine(System.Collections.Specialized.StringCollection imagesToUpload)
        {
            m_imagesToUpload = imagesToUpload;
            // Must come before InitializePages, which reads the image list from the m_wizardData
            // that ResetStateMachine creates.
            ResetStateMachine();
            InitializePages();
        }
        /// <summary>
        /// Cancel also calls this. It returns to index 0 and builds fresh wizard data but does not
        /// rebuild the pages, so each page keeps its own state, such as a loaded friends list.
        /// m_bNextBtnEnabled and m_bEnforceReset are left unchanged.
        /// </summary>
        private void ResetStateMachine()
        {
            m_bBackBtnEnabled = false;
            m_bCancelBtnEnabled = true;
            m_bFinishBtnEnabled = false;
            m_bCanceBtnVisible = true;
            m_bFinishBtnVisible = false;
            m_nCurrentPage = 0;
            m_nPreviousPage = 0;
            m_wizardData = new FBWizard_WizardData(m_imagesToUpload);
        }

        private void InitializePages()
        {
            m_fbWizardPages = new System.Collections.Generic.List<UserControl>();

            // construct pages for display
            // every page for initialization here
            m_fbWizardPages.Add(new FBWizard_FacebookLoginPage());
            m_fbWizardPages.Add(new FBWizard_SelectUploadTargetPage());
            string strPrompt = ResDict.StrDict["strCardDescriptionPrompt"];
            string strAddonText = ResDict.StrDict["strCardDescriptionAddonText"];
            // Each description page gets its zero-based image index as its page id and sits at
            // consecutive indices from 2. With 3 images they occupy 2, 3 and 4, followed by review
            // at 5, upload at 6 and results at 7.
            for (int cnt = 0; cnt < m_wizardData.ListOfImagesToUpload.Count; ++cnt )
            {
                int imageNum = cnt;
                m_fbWizardPages.Add(new FBWizard_CardDescriptionPage(m_wizardData.ListOfImagesToUpload[imageNum], strPrompt, strAddonText, cnt));
            }
            m_fbWizardPages.Add(new FBWizard_ReviewPage());
            m_fbWizardPages.Add(new FBWizard_UploadPage());
            m_fbWizardPages.Add(new FBWizard_ResultsPage());

            // Each entry is cast to FBWizardPage, so a page not derived from it would throw
            // InvalidCastException here.
            foreach (FBWizardPage page in m_fbWizardPages)
            {
                page.SetVisibility(defaultInvisibleState);
            }
        }

        /// <summary>
        /// Matches the exact runtime type and returns the first hit, which for description pages is
        /// the first of them. A type that is not found returns 0, the same as the login page's
        /// index.
        /// </summary>
        private int GetPageIndex(System.Type pageType)
        {
            for (int cnt = 0; cnt < m_fbWizardPages.Count; ++cnt)
            {
                if (pageType == m_fbWizardPages[cnt].GetType())
                {
                    return cnt;
                }
            }
            return 0; // first page
        }

        private void PrepareEachPageForReset()
        {
            foreach(FBWizardPage page in m_fbWizardPages)
            {
                page.IsForceLogout = true;
            }
        }

        /// <summary>
        /// State Machine's Enforced Override Control
        /// </summary>
        private void UpdateState(object lastState, NavigationDirection direction)
        {
            // Any branch that leaves newPage unset lands on index 0, the login page; Back on the
            // upload target page is one example. Next is re-enabled at the start of every move,
            // and only the review and upload branches turn it off.
            int newPage = 0;
            m_bNextBtnEnabled = true;

            // determine which page (should display) as a result of navigation
            if (lastState == null) // from the start
            {
                // only enable "Next" button
                newPage = GetPageIndex(typeof(FBWizard_FacebookLoginPage));
                m_bBackBtnEnabled = false;
            }
            else if (lastState is FBWizard_FacebookLoginPage)
            {
                m_bBackBtnEnabled = false;
                // Username and token are copied whichever direction was taken.
                m_wizardData.Username = (lastState as FBWizard_FacebookLoginPage).Username;
                m_wizardData.FBAccessToken = (lastState as FBWizard_FacebookLoginPage).AccessToken;
                if (direction == NavigationDirection.Next)
                {
                    newPage = GetPageIndex(typeof(FBWizard_SelectUploadTargetPage));
                    ((FBWizard_SelectUploadTargetPage)m_fbWizardPages[newPage]).SetAccessToken(m_wizardData.FBAccessToken);
                }
                else if (direction == NavigationDirection.Back)
                {
                    // there is no way back to login screen
                }
            }
            else if (lastState is FBWizard_SelectUploadTargetPage)
            {
                if (direction == NavigationDirection.Next)
                {
                    m_bBackBtnEnabled = true;
                    // Reading SelectedProfiles may make a "me" request when the personal wall is
                    // chosen.
                    m_wizardData.UploadTarget = (lastState as FBWizard_SelectUploadTargetPage).SelectedProfiles;
                    newPage = GetPageIndex(typeof(FBWizard_CardDescriptionPage));
                }
                else if (direction == NavigationDirection.Back)
                {
                    m_bBackBtnEnabled = false;
                }
            }
            else if (lastState is FBWizard_CardDescriptionPage)
            {
                m_bBackBtnEnabled = true;

                int nPageId = (lastState as FBWizard_CardDescriptionPage).PageId;
                if (direction == NavigationDirection.Next)
                {
                    // The description is recorded only when moving forward; going Back leaves the
                    // stored text as it was.
                    m_wizardData.RecordDescription(nPageId, (lastState as FBWizard_CardDescriptionPage).Description);
                    // The last description page has id ImageCount - 1. With 3 images, page id 2
                    // leads to the review page, while ids 0 and 1 lead to the next description
                    // page.
                    if (nPageId < m_wizardData.ImageCount - 1)
                    {
                        // For example, page id 1 with the first description page at index 2 gives
                        // index 4.
                        newPage = GetPageIndex(typeof(FBWizard_CardDescriptionPage)) + nPageId + 1;
                    }
                    else
                    {
                        newPage = GetPageIndex(typeof(FBWizard_ReviewPage));
                        // prepare data for review
                        System.Collections.Generic.List<string> listOfImagesToReview = new System.Collections.Generic.List<string>();
                        System.Collections.Generic.List<string> listOfDescriptionToReview = new System.Collections.Generic.List<string>();
                        foreach (string image in m_wizardData.ListOfImagesToUpload)
                        {
                            listOfImagesToReview.Add(image);
                        }
                        foreach (string description in m_wizardData.GetDescriptions())
                        {
                            listOfDescriptionToReview.Add(description);
                        }
                        (m_fbWizardPages[newPage] as FBWizard_ReviewPage).InitCardWithData(listOfImagesToReview, listOfDescriptionToReview, m_wizardData.UploadTarget);
                    }
                }
                else if (direction == NavigationDirection.Back)
                {
                    // The first description page goes back to the upload target page; later ones
                    // step back one, so page id 2 at index 4 returns to index 3.
                    if (nPageId == 0)
                    {
                        m_bBackBtnEnabled = false;
                        // route to specific pages to gether user info to compose CARD
                        newPage = GetPageIndex(typeof(FBWizard_SelectUploadTargetPage));
                    }
                    else
                    {
                        newPage = GetPageIndex(typeof(FBWizard_CardDescriptionPage)) + nPageId - 1;
                    }
                }
            }
            else if (lastState is FBWizard_ReviewPage)
            {
                if (direction == NavigationDirection.Next)
                {
                    // uploading page could not be cancelled or alternated
                    m_bBackBtnEnabled = false;
                    m_bNextBtnEnabled = false;
                    m_bCancelBtnEnabled = true;
                    m_bFinishBtnEnabled = false;
                    m_bCanceBtnVisible = true;
                    m_bFinishBtnVisible = false;

                    newPage = GetPageIndex(typeof(FBWizard_UploadPage));
                    (m_fbWizardPages[newPage] as FBWizard_UploadPage).UploadData = m_wizardData;
                }
                else if (direction == NavigationDirection.Back)
                {
                    m_bBackBtnEnabled = true;
                    m_bCancelBtnEnabled = true;
                    m_bFinishBtnEnabled = false;
                    m_bCanceBtnVisible = true;
                    m_bFinishBtnVisible = false;

                    // Returns to the last description page: with 3 images, 2 + (3 - 1) = 4.
                    newPage = GetPageIndex(typeof(FBWizard_CardDescriptionPage)) + (m_wizardData.ImageCount - 1);
                }
            }
            else if (lastState is FBWizard_UploadPage)
            {
                if (direction == NavigationDirection.Next)
                {
                    m_bBackBtnEnabled = false;
                    m_bNextBtnEnabled = false;
                    m_bCancelBtnEnabled = false;
                    m_bFinishBtnEnabled = true;
                    m_bCanceBtnVisible = false;
                    m_bFinishBtnVisible = true;

                    newPage = GetPageIndex(typeof(FBWizard_ResultsPage));
                    // The results page gets either the upload's error messages or the posted page
                    // address, chosen by whether an error occurred.
                    bool error = (lastState as FBWizard_UploadPage).IsErrorOccurred;
                    (m_fbWizardPages[newPage] as FBWizard_ResultsPage).IsSuccess = !error;
                    if (error)
                    {
                        (m_fbWizardPages[newPage] as FBWizard_ResultsPage).ErrorMessages = (lastState as FBWizard_UploadPage).Error;
                    }
                    else
                    {
                        (m_fbWizardPages[newPage] as FBWizard_ResultsPage).Uri = (lastState as FBWizard_UploadPage).PageUrl;
                    }
                }
            } 
            
            m_nCurrentPage = newPage;
        }

        ////////////////////////////
        //"Property Management"
        ////////////////////////////
        public bool IsBackBtnEnabled
        {
            get
            {
                return m_bBackBtnEnabled;
            }
        }

        public bool IsNextBtnEnabled
        {
            get
            {
                return m_bNextBtnEnabled;
            }
        }
        public bool IsCanceLBtnEnabled
        {
            get
            {
                return m_bCancelBtnEnabled;
            }
        }
        public bool IsFinishBtnEnabled
        {
            get
            {
                return m_bFinishBtnEnabled;
            }
        }
        public Visibility CancelBtnVisibility
        {
            get
            {
                // A false flag maps to Collapsed and a true flag to Visible.
                return m_bCanceBtnVisible == false ? defaultInvisibleState : defaultVisibleState;
            }
        }
        public Visibility FinishBtnVisibility
        {
            get
            {
                return m_bFinishBtnVisible == false ? defaultInvisibleState : defaultVisibleState;
            }
        }

        public Visibility LogoutBtnVisibility
        {
            get
            {
                int uploadPageNum = GetPageIndex(typeof(FBWizard_UploadPage));
                // Hidden during the upload, so signing out cannot interrupt it; otherwise the
                // button shows only once a username is stored.
                if (uploadPageNum == m_nCurrentPage)
                {
                    return Visibility.Hidden;
                }
                else
                {
                    return string.IsNullOrEmpty(m_wizardData.Username) == true ? defaultInvisibleState : defaultVisibleState;
                }
            }
        }

        public UserControl ActivePage
        {
            get
            {
                // An index outside the page list yields null, which makes Next do nothing.
                if (m_nCurrentPage >= 0 && m_nCurrentPage < m_fbWizardPages.Count)
                {
                    return m_fbWizardPages[m_nCurrentPage];
                }
                return null;
            }
        }

        public string Username
        {
            get
            {
                return m_wizardData.Username;
            }
        }

        public bool IsEnforceReset
        {
            get { return m_bEnforceReset; }
            set
            {
                // reset the whole state to first page and relative values
                if (value == true)
                {
                    PrepareEachPageForReset();
                }
                m_bEnforceReset = value;
            }
        }

        ////////////////////////////
        //"State Machine's Transition Functions(1)"
        ////////////////////////////
        public void Cancel()
        {
            // Cancel returns the wizard to the login page with empty wizard data.
            ResetStateMachine();
        }
        public void Next()
        {
            FBWizardPage wizardPage = this.ActivePage as FBWizardPage;
            // If the active page is not an FBWizardPage, or its OnNext returns false, for example
            // after showing a validation message, nothing changes.
            if (wizardPage != null)
            {
                if (wizardPage.OnNext())
                {
                    UpdateState(this.ActivePage, NavigationDirection.Next);
                }
            }
        }
        public void Back()
        {
            // Back skips the page's OnNext, so nothing is validated when going back.
            UpdateState(this.ActivePage, NavigationDirection.Back);
        }
        public void Finish()
        {
        }
    }
}
