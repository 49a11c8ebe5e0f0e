using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace ShareModule.Facebook
{
    /// <summary>
    /// Base page for prompting for a description for a facebook card
    /// </summary>
    public partial class FBWizard_CardDescriptionPage : FBWizardPage
    {
        string m_strImgPath;
        string m_strAddonText;
        int m_nId;

        /// <summary>
        /// User description of the card
        /// </summary>
        private string UserCardDescription
        {
            get
            {
                return txtDescription.Text;
            }
        }

        /// <summary>
        /// Set the prompt label
        /// </summary>
        private string UserPrompt
        {
            set
            {
                this.lblPrompt.Content = value;
            }
        }

        /// <summary>
        /// Internal method for consolidating resets to the page
        /// </summary>
        /// <param name="imgPath">Path to the image to upload</param>
        /// <param name="prompt">Description to show the user</param>
        /// <param name="addonText">Text to append to the description box</param>
        /// <param name="id">Page Id</param>
        private void ResetCard(string imgPath, string prompt, string addonText, int id)
        {
            // Loads the XAML, so it must run before any named control below is touched. Every
            // constructor calls ResetCard exactly once. imgPath must be an absolute path or URI,
            // because new Uri(string) throws for a relative one.
            InitializeComponent();          

            // Set relevant data
            m_strImgPath = imgPath;
            UserPrompt = prompt;
            m_strAddonText = addonText;
            m_nId = id;

            // Set the image
            imgCard.Source = new BitmapImage(new System.Uri(m_strImgPath));

            // Set the user focus to the description box
            txtDescription.Focus();
        }

        /// <summary>
        /// Resets the page to prompt users to describe a photo
        /// </summary>
        /// <param name="imgPath">Path to the image</param>
        /// <param name="prompt">Prompt to describe the photo</param>
        public FBWizard_CardDescriptionPage(string imgPath, string prompt)
        {
            // No addon text, and page id 0.
            ResetCard(imgPath, prompt, "", 0);
        }

        /// <summary>
        /// Resets the page to prompt users to describe a photo
        /// </summary>
        /// <param name="imgPath">Path to the image</param>
        /// <param name="prompt">Prompt to describe the photo</param>
        /// <param name="addonText">String to append to the user's photo</param>
        public FBWizard_CardDescriptionPage(string imgPath, string prompt, string addonText)
        {
            ResetCard(imgPath, prompt, addonText, 0);
        }

        /// <summary>
        /// Resets the page to prompt users to describe a photo
        /// </summary>
        /// <param name="imgPath">Path to the image</param>
        /// <param name="prompt">Prompt to describe the photo</param>
        /// <param name="id">Page Id</param>
        public FBWizard_CardDescriptionPage(string imgPath, string prompt, int id)
        {
            ResetCard(imgPath, prompt, "", id);
        }

        /// <summary>
        /// Resets the page to prompt users to describe a photo
        /// </summary>
        /// <param name="imgPath">Path to the image</param>
        /// <param name="prompt">Prompt to describe the photo</param>
        /// <param name="addonText">String to append to the user's photo</param>
        /// <param name="id">Page Id</param>
        public FBWizard_CardDescriptionPage(string imgPath, string prompt, string addonText, int id)
        {
            ResetCard(imgPath, prompt, addonText, id);
        }

        /// <summary>
        /// Gets the user provided description of the card
        /// </summary>
        public string Description
        {
            get
            {
                // Extend the description so that it doesn't overlap and unintentionally 
                // make the addon text a sentence
                string strBufferText = "";
                // The blank-line pair is added only when the user typed something. Example: "Nice
                // day" with addon "Shared" gives "Nice day\n\nShared". Empty user text gives just
                // the addon, or "" when there is no addon.
                if (!string.IsNullOrEmpty(UserCardDescription))
                {
                    strBufferText = "\n\n";
                }
                return UserCardDescription + strBufferText + m_strAddonText;
            }
        }

        /// <summary>
        /// Gets the page's id
        /// </summary>
        public int PageId
        {
            get
            {
                return m_nId;
            }
        }

        /// <summary>
        /// Allows the wizard to move on to the next page
        /// </summary>
        /// <returns>True to exit FBWizard, False otherwise</returns>
        public override bool OnNext()
        {
            // Continue to the photo preparation
            return true;
        }

        /// <summary>
        /// Tells the window to set the user focus to the description box
        /// </summary>
        public override void SetFocus()
        {
            // The focus call in the constructor runs before the page is shown. This lets the
            // wizard set focus again once the page is on screen.
            txtDescription.Focus();
        }
    }
}
