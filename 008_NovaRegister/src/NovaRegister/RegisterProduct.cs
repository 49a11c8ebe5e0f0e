/*
 * Records and checks per-product registration through a marker file at NovaRegister\<id>\<id>.xml
 * under the user's local application data folder. Each Register overload returns true at once if
 * that file exists. Otherwise it shows a modal RegisterWindow, owned by a native handle or a WPF
 * window, and writes the file only when the dialog returns true. IsVerbose is shared by all
 * methods here and turns on message boxes in SetIsRegistered and the last overload.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Interop;
using System.Windows;

namespace NovaRegister
{
    public static class RegisterProduct
    {

        /// <summary>
        /// Global switch for diagnostic message boxes; it defaults to false, so calls stay silent
        /// unless a caller sets it.
        /// </summary>
        public static bool IsVerbose;
        
        /// <summary>
        /// Only existence matters: the file's contents are never read, so any file at the expected
        /// path counts as registered.
        /// </summary>
        public static bool IsRegistered(int productID)
        {
          
            // Get the path 
            string _productPath = Path.Combine("NovaRegister", productID.ToString());
            // For productID 42 this yields <LocalAppData>\NovaRegister\42, and the file checked
            // below is 42.xml inside it.
            string commonAppData = Path.Combine( Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), _productPath);

           //Check if base directory exists
           if (!Directory.Exists(commonAppData)) { return false; } 

            // Check if registered file exists
            string _filePath = Path.Combine(commonAppData, productID.ToString() + ".xml");
            if (!File.Exists(_filePath)) { return false; }

            return true;
        }

        /// <summary>
        /// Returns true only when this call creates the marker file; an already existing file or
        /// any exception from the directory or file calls gives false.
        /// </summary>
        public static bool SetIsRegistered(int productID, string strUriReg)
        {
            bool _retVal = false;


            //get path
            string _productPath = Path.Combine("NovaRegister", productID.ToString());
            string commonAppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), _productPath);

            //Create directory
            try
            {
                // Create directories along path as nec.
                if (!Directory.Exists(commonAppData)) { Directory.CreateDirectory(commonAppData); }

                //Create the file
                string _filePath = Path.Combine(commonAppData, productID.ToString() + ".xml");
                if (!File.Exists(_filePath))
                {
                    using (FileStream fs = File.Create(_filePath))
                    {
                        // The file body is the UTF-8 bytes of the registration URI; an empty
                        // string gives an empty file, which still satisfies IsRegistered.
                        Byte[] fInfo = new UTF8Encoding(true).GetBytes(strUriReg);

                        // Add some information to the file.
                        fs.Write(fInfo, 0, fInfo.Length);
                    }
                    _retVal = true;
                     if (IsVerbose)
                    { MessageBox.Show("Product registered."); }
                }

            }
            catch (Exception ex)
            {
                if (IsVerbose)
                { MessageBox.Show( ex.Message); }
                _retVal = false;
            }

            return _retVal;
        }

        public static bool Register(string strUriReg, int productID, IntPtr pParentWnd)
        {
          
            if (IsRegistered(productID)) { return true; }
 
            RegisterWindow win2 = new RegisterWindow(strUriReg,productID,800,700);
            // WindowInteropHelper assigns a Win32 owner handle, so the dialog stays in front of a
            // parent that need not be a WPF window.
            WindowInteropHelper myHelper = new WindowInteropHelper(win2);
            myHelper.Owner = pParentWnd;
            Nullable<bool> isok = win2.ShowDialog();
            // ShowDialog returns null, false or true, and only true counts; because of the &&
            // short-circuit, the file is written only after a successful dialog.
            if ((isok == true) && (SetIsRegistered(productID, strUriReg)))
            {
                return true;
            }

           
             return false;
        }



        public static bool Register(string strUriReg, int productID, System.Windows.Window hwndParent)
        {

            if (IsRegistered(productID)) { return true; }

            // This overload and the first fix the dialog at 800 by 700, while the width and height
            // overloads pass their sizes through.
            RegisterWindow win2 = new RegisterWindow(strUriReg, productID, 800, 700);
            win2.Owner = hwndParent;
            Nullable<bool> isok = win2.ShowDialog();
            if ((isok == true) && (SetIsRegistered(productID, strUriReg)))
            {
                return true;
            }
          
            return false;
        }

        public static bool Register(string strUriReg, int productID, IntPtr pParentWnd, int width, int height)
        {

            if (IsRegistered(productID)) { return true; }

            RegisterWindow win2 = new RegisterWindow(strUriReg, productID, width, height);
            WindowInteropHelper myHelper = new WindowInteropHelper(win2);
            myHelper.Owner = pParentWnd;
            Nullable<bool> isok = win2.ShowDialog();
            if ((isok == true) && (SetIsRegistered(productID, strUriReg)))
            {
                return true;
            }


            return false;
            
        }

       

        public static bool Register(string strUriReg, int productID, System.Windows.Window hwndParent, int width, int height)
        {

            // Unlike the other overloads, this one reports each stage in a message box when
            // IsVerbose is set.
            if (IsRegistered(productID)) { if (IsVerbose) { MessageBox.Show("Product Already registered."); } return true; }
            if (IsVerbose) { MessageBox.Show("Creating registration window"); }
            RegisterWindow win2 = new RegisterWindow(strUriReg, productID, width, height);
            win2.Owner = hwndParent;
            Nullable<bool> isok = win2.ShowDialog();
            if ((isok == true) && (SetIsRegistered(productID, strUriReg)))
            {
                return true;
            }

           
            return false;
        }
    
    }
}
