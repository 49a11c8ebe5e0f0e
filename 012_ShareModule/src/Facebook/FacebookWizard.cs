/*
 * Entry point that creates the Facebook upload window for a set of image paths and shows it, modal
 * unless bAsynch is true.
 */
using System;
using System.Windows.Interop;
using System.Windows;
using System.Collections.Specialized;

namespace ShareModule.Facebook
{
    public class FacebookWizard 
    {
        /// <summary>
        /// Holds only the latest window, and every StartWizard call replaces it.
        /// </summary>
        private static FBWizard_MainWindow m_fbWizard = null;

        public static void StartWizard(StringCollection imagesToUpload, bool bAsynch = false)
        {
            StartWizard(null, imagesToUpload, bAsynch);
        }

        /// <summary>
        /// owner may be a WPF Window, which also centers the wizard on it, or an IntPtr native
        /// handle set through WindowInteropHelper. Any other value leaves the wizard unowned, and
        /// errors while setting the owner are swallowed.
        /// </summary>
        public static void StartWizard(object owner, StringCollection imagesToUpload, bool bAsynch = false)
        {
            // start the wizard
            m_fbWizard = new FBWizard_MainWindow(imagesToUpload);

            try
            {
                // set the owner / parent of the wizard
                if (owner != null && owner is Window)
                {
                    m_fbWizard.Owner = owner as Window;
                    m_fbWizard.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }
                else if (owner != null && owner is IntPtr)
               {
                    WindowInteropHelper m_helper = new WindowInteropHelper(m_fbWizard);
                    m_helper.Owner = (IntPtr)owner;
                } 
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            if (bAsynch == true)
			    m_fbWizard.Show();
		    else m_fbWizard.ShowDialog();
        }
    }
}
