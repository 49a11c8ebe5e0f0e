/*
 * Description page for the inside of a card that adds nothing of its own to
 * FBWizard_CardDescriptionPage: each of its four constructors passes the image path, the prompt,
 * and the optional add-on text and id straight to the matching base constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace ShareModule.Facebook
{
    internal class FBWizard_InsideCardDescriptionPage : FBWizard_CardDescriptionPage
    {
        public FBWizard_InsideCardDescriptionPage(string imgPath, string prompt)
            : 
            base(imgPath, prompt)
        {

        }

        public FBWizard_InsideCardDescriptionPage(
            string imgPath,
            string prompt,
            string addonText)
            : 
            base(imgPath, prompt, addonText)
        {

        }

        public FBWizard_InsideCardDescriptionPage(string imgPath, string prompt, int id)
            :
            base(imgPath, prompt, id)
        {

        }

        public FBWizard_InsideCardDescriptionPage(
            string imgPath,
            string prompt,
            string addonText,
            int id)
            :
            base(imgPath, prompt, addonText, id)
        {

        }
    }
}
