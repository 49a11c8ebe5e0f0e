using System;
using System.Windows;
using System.Windows.Controls;

namespace ShareModule.Facebook
{
    /// <summary>
    /// Handles descriptions for front cards
    /// </summary>
    class FBWizard_FrontCardDescriptionPage : FBWizard_CardDescriptionPage
    {
        /// <summary>
        /// Resets the page to prompt users to describe a photo
        /// </summary>
        /// <param name="imgPath">Path to the image</param>
        /// <param name="prompt">Prompt to describe the photo</param>
        public FBWizard_FrontCardDescriptionPage(string imgPath, string prompt)
            : base(imgPath, prompt)
        { }

        /// <summary>
        /// Resets the page to prompt users to describe a photo
        /// </summary>
        /// <param name="imgPath">Path to the image</param>
        /// <param name="prompt">Prompt to describe the photo</param>
        /// <param name="addonText">String to append to the user's description</param>
        public FBWizard_FrontCardDescriptionPage(string imgPath, string prompt, string addonText)
            : base(imgPath, prompt, addonText)
        { }

        /// <summary>
        /// Resets the page to prompt users to describe a photo
        /// </summary>
        /// <param name="imgPath">Path to the image</param>
        /// <param name="prompt">Prompt to describe the photo</param>
        /// <param name="id">Page Id</param>
        public FBWizard_FrontCardDescriptionPage(string imgPath, string prompt, int id)
            : base(imgPath, prompt, id)
        { }

        /// <summary>
        /// Resets the page to prompt users to describe a photo
        /// </summary>
        /// <param name="imgPath">Path to the image</param>
        /// <param name="prompt">Prompt to describe the photo</param>
        /// <param name="addonText">String to append to the user's description</param>
        /// <param name="id">Page Id</param>
        public FBWizard_FrontCardDescriptionPage(string imgPath, string prompt, string addonText, int id)
            : base(imgPath, prompt, addonText, id)
        { }
    }
}
