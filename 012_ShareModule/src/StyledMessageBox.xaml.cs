using System;
using System.Windows;
using System.Windows.Controls;
using ShareModule.Properties;

namespace ShareModule
{
    /// <summary>
    /// Interaction logic for StyledMessageBox.xaml
    /// </summary>
    public partial class StyledMessageBox : Window
    {
        bool m_bOpenMyDocs = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public StyledMessageBox()
        {
            InitializeComponent();
            // Starts true, so OK reports Yes unless the open-documents checkbox is unchecked
            // first.
            m_bOpenMyDocs = true;
            // None is returned when no preset applies and no button handler runs.
            Result = MessageBoxResult.None;
        }

        /// <summary>
        /// Result of the User's selection
        /// </summary>
        public MessageBoxResult Result { get; private set; }

        /// <summary>
        /// Show the message box
        /// </summary>
        /// <param name="messageBoxText">Text to show</param>
        /// <returns>Value of the button clicked</returns>
        public static MessageBoxResult Show(string messageBoxText)
        {
            // Every overload funnels into the five-argument Show, with a null owner or caption and
            // OK and None defaults.
            return StyledMessageBox.Show(null, messageBoxText, null, MessageBoxButton.OK, MessageBoxImage.None);
        }

        /// <summary>
        /// Show the message box
        /// </summary>
        /// <param name="messageBoxText">Text to show</param>
        /// <param name="caption">Text for the title bar</param>
        /// <returns>Value of the button clicked</returns>        
        public static MessageBoxResult Show(string messageBoxText, string caption)
        {
            return StyledMessageBox.Show(null, messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.None);
        }

        /// <summary>
        /// Show the message box
        /// </summary>
        /// <param name="owner">Parent window</param>
        /// <param name="messageBoxText">Text to show</param>
        /// <returns>Value of the button clicked</returns>        
        public static MessageBoxResult Show(
            Window owner,
            string messageBoxText)
        {
            return StyledMessageBox.Show(owner, messageBoxText, null, MessageBoxButton.OK, MessageBoxImage.None);
        }

        /// <summary>
        /// Show the message box
        /// </summary>
        /// <param name="messageBoxText">Text to show</param>
        /// <param name="caption">Text for the title bar</param>
        /// <param name="button">Type of buttons to display</param>
        /// <returns>Value of the button clicked</returns>        
        public static MessageBoxResult Show(
            string messageBoxText,
            string caption,
            MessageBoxButton button)
        {
            return StyledMessageBox.Show(null, messageBoxText, caption, button, MessageBoxImage.None);
        }

        /// <summary>
        /// Show the message box
        /// </summary>
        /// <param name="owner">Parent window</param>
        /// <param name="messageBoxText">Text to show</param>
        /// <param name="caption">Text for the title bar</param>
        /// <returns>Value of the button clicked</returns>        
        public static MessageBoxResult Show(
            Window owner,
            string messageBoxText,
            string caption)
        {
            return StyledMessageBox.Show(owner, messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.None);
        }

        /// <summary>
        /// Show the message box
        /// </summary>
        /// <param name="messageBoxText">Text to show</param>
        /// <param name="caption">Text for the title bar</param>
        /// <param name="button">Type of buttons to display</param>
        /// <param name="icon">Type of icon to display</param>
        /// <returns>Value of the button clicked</returns>        
        public static MessageBoxResult Show(
            string messageBoxText,
            string caption,
            MessageBoxButton button,
            MessageBoxImage icon)
        {
            return StyledMessageBox.Show(null, messageBoxText, caption, button, icon);
        }

        /// <summary>
        /// Show the message box
        /// </summary>
        /// <param name="owner">Parent window</param>
        /// <param name="messageBoxText">Text to show</param>
        /// <param name="caption">Text for the title bar</param>
        /// <param name="button">Type of buttons to display</param>
        /// <returns>Value of the button clicked</returns>        
        public static MessageBoxResult Show(
            Window owner,
            string messageBoxText,
            string caption,
            MessageBoxButton button)
        {
            return StyledMessageBox.Show(owner, messageBoxText, caption, button, MessageBoxImage.None);
        }

        /// <summary>
        /// Show the message box
        /// </summary>
        /// <param name="owner">Parent window</param>
        /// <param name="messageBoxText">Text to show</param>
        /// <param name="caption">Text for the title bar</param>
        /// <param name="button">Type of buttons to display</param>
        /// <param name="icon">Type of icon to display</param>
        /// <returns>Value of the button clicked</returns>        
        public static MessageBoxResult Show(
            Window owner,
            string messageBoxText,
            string caption,
            MessageBoxButton button,
            MessageBoxImage icon)
        {
            StyledMessageBox messageBox = new StyledMessageBox();
            messageBox.Owner = owner;
            // A null or empty caption falls back to the product name from the string dictionary.
            messageBox.Title = (String.IsNullOrEmpty(caption)) ? ResDict.StrDict["strProductName"] : caption;
            messageBox.PH_Text.Text = messageBoxText;

            // Only OK is handled. Its panel is shown and Result is preset to OK, so closing by the
            // title bar still returns OK. Any other MessageBoxButton shows no button panel and
            // returns None unless a handler sets it.
            switch (button)
            {
                case MessageBoxButton.OK:
                    messageBox.PH_OK.Visibility = Visibility.Visible;
                    messageBox.Result = MessageBoxResult.OK;
                    break;
            }

            // Blocks until the window closes. The handlers set DialogResult, which closes a window
            // shown with ShowDialog.
            messageBox.ShowDialog();

            return messageBox.Result;
        }

        /// <summary>
        /// Set the result depending on the open-documents flag and close the window
        /// </summary>
        private void OnOK(object sender, RoutedEventArgs e)
        {
            // Clicking OK replaces the preset OK with Yes or No based on the open-documents flag.
            // Callers of the OK box therefore see Yes or No, never OK, after a click.
            if (m_bOpenMyDocs)
            {
                Result = MessageBoxResult.Yes;
            }
            else
            {
                Result = MessageBoxResult.No;
            }
            this.DialogResult = true;
        }

        /// <summary>
        /// Set result to Cancel and close the window
        /// </summary>
        private void OnCancel(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Cancel;
            this.DialogResult = true;
        }

        /// <summary>
        /// Set result to Yes and close the window
        /// </summary>
        private void OnYes(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Yes;
            this.DialogResult = true;
        }

        /// <summary>
        /// Set result to No and close the window
        /// </summary>
        private void OnNo(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.No;
            this.DialogResult = true;
        }

        /// <summary>
        /// An easy way to enable opening my pictures
        /// </summary>
        private void chkOpenMyDocs_Checked(object sender, RoutedEventArgs e)
        {
            // These handlers set the flag that OnOK turns into Yes or No.
            m_bOpenMyDocs = true;
        }

        /// <summary>
        /// An easy way to disable opening my pictures
        /// </summary>
        private void chkOpenMyDocs_Unchecked(object sender, RoutedEventArgs e)
        {
            m_bOpenMyDocs = false;
        }

    }
}
