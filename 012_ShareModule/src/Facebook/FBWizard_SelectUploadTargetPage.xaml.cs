/*
 * Page where the user chooses to post either to their own wall or to one or more friends' walls.
 * Friends come from the Graph API "me/friends" request on the base class's FBClient. The list
 * loads only while it is still empty, which happens either when the page activates or when the
 * friends option is checked. Selecting a friend shows their name and profile picture, and Select
 * All and Clear set each loaded profile's IsSelected flag. The state machine reads
 * SelectedProfiles to carry the choice forward.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Collections.Generic;

using Facebook;


namespace ShareModule.Facebook
{
    /// <summary>
    /// Interaction logic for FBWizard_SelectUploadTargetPage.xaml
    /// </summary>
    public partial class FBWizard_SelectUploadTargetPage : FBWizardPage
    {
        ////////////////////////////////////////////////////////////
        // Internal Variable for the Page's Property
        ////////////////////////////////////////////////////////////
        private enum UploadTarget
        {
            PersonalWall,
            FriendsWall,
            Underfined
        }; private UploadTarget m_uploadTarget;

        public FBWizard_SelectUploadTargetPage()
        {
            InitializeComponent();
            // Starts as FriendsWall, so OnNext passes even before either radio button is checked.
            m_uploadTarget = UploadTarget.FriendsWall;
            lblSelectedName.Text = ResDict.StrDict["strSelectNameToDisplayPicture"];
        }

        private void rbtn_PersonalWall_Checked(object sender, RoutedEventArgs e)
        {
            m_uploadTarget = UploadTarget.PersonalWall;
            // Disabled because the friends list plays no part in SelectedProfiles once the
            // personal wall is chosen.
            lstFriends.IsEnabled = false;
        }

        private void rbtn_OtherWall_Checked(object sender, RoutedEventArgs e)
        {
            m_uploadTarget = UploadTarget.FriendsWall;
            // PopulateFriendsList runs synchronously between these two visibility changes, so this
            // handler blocks until the friends request returns.
            progressBar.Visibility = System.Windows.Visibility.Visible;
            // Loads only while the list is empty, so returning to this option reuses the friends
            // already fetched.
            if (lstFriends.Items.Count == 0)
            {
                PopulateFriendsList();
            }
            progressBar.Visibility = System.Windows.Visibility.Hidden;
            lstFriends.IsEnabled = true;
        }

        /// <summary>
        /// Lists the signed-in user's friends, each as an FBProfile of its name and id.
        /// </summary>
        private void PopulateFriendsList()
        {
            // The response's "data" entry holds one object per friend, each carrying "name" and
            // "id" strings.
            JsonObject friends = (JsonObject)FBClient.Get("me/friends");
            foreach (JsonObject friend in (System.Collections.IEnumerable)friends["data"])
            {
                // The name comes first and the id second in the FBProfile constructor.
                lstFriends.Items.Add(new FBProfile((string)friend["name"], (string)friend["id"]));
            }
        }

        private string GetProfilePictureUrl(FBProfile profile)
        {
            // A missing profile or empty id yields null and no address.
            if(profile == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(profile.Id))
            {
                return null;
            }
            // The token goes in the query string so the picture request is made as the signed-in
            // user; type=normal asks for the standard size.
            string strProfilePictureUrl = string.Format("https://graph.facebook.com/{0}/picture?type=normal&access_token={1}", profile.Id, FBClient.AccessToken);
            return strProfilePictureUrl;
        }

        private void DisplayPhotoForSelectedProfile()
        {
            // A cleared selection makes profile null, which leaves the previous picture and name
            // on screen.
            FBProfile profile = lstFriends.SelectedItem as FBProfile;
            if(profile == null)
            {
                return;
            }
            imgProfilePicture.Source = new BitmapImage(new Uri(GetProfilePictureUrl(profile)));
            lblSelectedName.Text = profile.Name;
        }

        private void lstFriends_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DisplayPhotoForSelectedProfile();
        }

        private void btnSelectAll_Click(object sender, RoutedEventArgs e)
        {
            // Affects only the profiles loaded so far; an empty list does nothing.
            foreach(FBProfile profile in lstFriends.Items)
            {
                profile.IsSelected = true;
            }
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            foreach (FBProfile profile in lstFriends.Items)
            {
                profile.IsSelected = false;
            }
        }

        /// <summary>
        /// For the personal wall, each read makes a fresh "me" request and returns that one
        /// profile, or an empty list if name or id is empty. For friends' walls, it returns each
        /// loaded profile whose IsSelected is true, which can be none.
        /// </summary>
        public List<FBProfile> SelectedProfiles
        {
            get
            {
                List<FBProfile> retVal = new List<FBProfile>();
                if (m_uploadTarget == UploadTarget.PersonalWall)
                {
                    JsonObject me = (JsonObject)FBClient.Get("me");
                    string name = (string)me["name"];
                    string id = (string)me["id"];
                    if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(id))
                    {
                        return retVal;
                    }
                    retVal.Add(new FBProfile(name, id));
                }
                else if (m_uploadTarget == UploadTarget.FriendsWall)
                {
                    foreach (FBProfile profile in lstFriends.Items)
                    {
                        if (profile.IsSelected)
                        {
                            retVal.Add(profile);
                        }
                    }
                }
                else if (m_uploadTarget == UploadTarget.Underfined)
                {
                    return retVal;
                }
                else
                {
                    throw new Exception("Unknown upload target! ");
                }
                return retVal;
            }
        }

        public override bool OnNext()
        {
            // Only Underfined blocks advancing; both wall choices pass.
            if (m_uploadTarget == UploadTarget.Underfined)
            {
                System.Windows.MessageBox.Show("Please select how you would like to post your card", DialogTitle, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// OnSuccess/Automatically call OnPageActivated( ) when user goes back to this page.
        /// </summary>
        protected override void OnPageActivated()
        {
            // Runs the same loading steps as choosing friends' walls but leaves m_uploadTarget
            // unchanged.
            progressBar.Visibility = System.Windows.Visibility.Visible;
            if (lstFriends.Items.Count == 0)
            {
                PopulateFriendsList();
            }
            progressBar.Visibility = System.Windows.Visibility.Hidden;
            lstFriends.IsEnabled = true;
        }
    }
}
