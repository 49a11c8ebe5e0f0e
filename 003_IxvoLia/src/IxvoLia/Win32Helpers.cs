using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace IxvoLia
{
    public class Win32Helpers
    {
        /// <summary>
        /// With the default ANSI charset the path string is marshalled as ANSI, and the runtime
        /// also tries the name with an A suffix when binding this entry point. The callers here
        /// ignore the returned handle.
        /// </summary>
        [DllImport("hhctrl.ocx", EntryPoint = "HtmlHelp", SetLastError = true)]
        public static extern IntPtr HtmlHelp(IntPtr hWndCaller, string helpFile, uint command, int data);

        /// <summary>
        /// Members are cast to uint and passed raw as the command argument, so each value must
        /// match the HTML Help command numbering. HH_DISPLAY_TOPIC and HH_HELP_FINDER share 0, so
        /// Enum.ToString on 0 may give either name. 0x1A, 0x1B and 0x1F have no member.
        /// </summary>
        public enum HtmlHelpCommand : uint
        {
            /// <summary>
            /// Display topic in the HTML Help file specified in pszFile. If the HTML 
            /// Help file and topic do not yet exist in memory for some reason, the HTML 
            /// Help control loads them and then displays the topic. If pszFile is for a 
            /// window type that has its own window, pszFile overrides the window type and 
            /// the file is displayed in its own window. (0)
            /// </summary>
            HH_DISPLAY_TOPIC = 0x0000,
            /// <summary>
            /// Display the Contents tab on the Navigation pane with the focus on it. 
            /// Notes: This was HH_DISPLAY_TOC in early builds, but was renamed to 
            /// HH_HELP_FINDER for clarity since it is used to expand the Navigation
            /// pane to show tabs other than contents. DISPLAY_TOC and HELP_FINDER can be
            /// used synonymously.
            /// </summary>
            HH_HELP_FINDER = 0x0000,
            /// <summary>
            /// Displays the Contents tab with the focus on it. (1)
            /// </summary>
            HH_DISPLAY_TOC = 0x0001,
            /// <summary>
            /// Displays the Index tab with the focus on it (2)
            /// </summary>
            HH_DISPLAY_INDEX = 0x0002,
            /// <summary>
            /// Displays the Search tab with the focus on it. (3)
            /// </summary>
            HH_DISPLAY_SEARCH = 0x0003,
            /// <summary>
            /// Uses the dwData member of the HH_POPUP structure to establish the system 
            /// window. Can also be used to establish how the six buttons shown at the top
            /// of the HTML Help viewer should appear (Hide, Locate, etc.) (4)
            /// </summary>
            HH_SET_WIN_TYPE = 0x0004,
            /// <summary>
            /// Indicates if a viewer window of the specified type is presently visible.
            /// (5)
            /// </summary>
            HH_GET_WIN_TYPE = 0x0005,
            /// <summary>
            /// 
            /// NOTE: NOT IMPLEMENTED
            /// 
            /// </summary>
            HH_GET_WIN_HANDLE = 0x0006,
            /// <summary>
            /// Provided for future use (7)
            /// </summary>
            HH_ENUM_INFO_TYPE = 0x0007,
            /// <summary>
            /// Provided for future use (8)
            /// </summary>
            HH_SET_INFO_TYPE = 0x0008,
            /// <summary>
            /// Synchronizes the Contents tab with topic "pszFile". (9)
            /// </summary>
            HH_SYNC = 0x0009,
            /// <summary>
            /// Resets the information-type filter in the current categories and 
            /// information-type lists to "Show All". It does not change the current 
            /// selections. Applications should always call this function when they start,
            /// and (optionally) when they finish. (10)
            ///
            /// NOT IMPLEMENTED
            /// </summary>
            HH_RESERVED1 = 0x000A,
            /// <summary>
            /// Currently not implemented (11)
            /// </summary>
            HH_RESERVED2 = 0x000B,
            /// <summary>
            /// Currently not implemented (12)
            /// </summary>
            HH_RESERVED3 = 0x000C,
            /// <summary>
            /// Display the topics in the specified CHM that match the specified 
            /// index keyword. In this case pszFile should be 
            /// "Filename.CHM::/KeywordOrder.HH?Keyword=KeywordValue" (13)
            /// </summary>
            HH_KEYWORD_LOOKUP = 0x000D,
            /// <summary>
            /// Displays a popup window with text related to a map-File identifier, as 
            /// specified by the dwData parameter.  The pszFile parameter should be used 
            /// to identify an HTML Help file for which not to display popup text. (14)
            /// </summary>
            HH_DISPLAY_TEXT_POPUP = 0x000E,
            /// <summary>
            /// Display the specified topic using the map-File identifier specified on the
            /// dwData member. (15)
            /// </summary>
            HH_HELP_CONTEXT = 0x000F,
            /// <summary>
            /// Displays the popup menu for help. Point of menu might change with different
            /// versions of the helpfile. When popup menu is displayed, hwnd can not be 
            /// NULL and dwData contains a pointer to a POINT structure with mouse 
            /// coordinates. (16)
            /// </summary>
            HH_TP_HELP_CONTEXTMENU = 0x0010,
            /// <summary>
            /// Displays help topics associated with a given control. When 
            /// HH_TP_HELP_WM_HELP is used, hwnd should be the handle of the window 
            /// reporting a WM_HELP message and dwData should contain a pointer to a 
            /// MAP_PARAM structure. (17)
            /// </summary>
            HH_TP_HELP_WM_HELP = 0x0011,
            /// <summary>
            /// Tells the help window to close itself. (18)
            /// 
            /// NOTE: This isn't implemented
            /// 
            /// </summary>
            HH_CLOSE_ALL = 0x0012,
            /// <summary>
            /// Navigates to the topic specified in the dwData structure. This is a 
            /// synchronous operation. (19)
            /// NOTE: this is not implemented
            /// </summary>
            HH_ALINK_LOOKUP = 0x0013,
            /// <summary>
            /// Retrieves information about a previous error. (20)
            /// </summary>
            HH_GET_LAST_ERROR = 0x0014,
            /// <summary>
            /// Verifies that a window type is correct before it is used.
            /// pszFile = 0x0 - 0x0C
            /// 
            /// Provided for future use. (21)
            /// </summary>
            HH_ENUM_CATEGORY = 0x0015,
            /// <summary>
            /// Uses the dwData member of the HH_ENUM_IT structure to provide index into 
            /// the obtained category from HH_ENUM_CATEGORY 
            /// pszFile = 0x0 - 0x0C
            /// 
            /// NOT IMPLEMENTED (22)
            /// </summary>
            HH_ENUM_CATEGORY_IT = 0x0016,
            /// <summary>
            /// Resets information-type filter in the current categories and information 
            /// type lists to "show all". This does not change the current selections. (23)
            /// 
            /// Clears the previous filters applied by HH_SET_INCLUSIVE_FILTER or 
            /// HH_SET_EXCLUSIVE_FILTER.
            /// </summary>
            HH_RESET_IT_FILTER = 0x0017,
            /// <summary>
            /// Adds a filter to display only those items with one or more matching 
            /// category membership(s). An item is included if it is a member of any one 
            /// of the categories specified in the filter. If no categories are included,
            /// this filter is ignored. (24)
            /// </summary>
            HH_SET_INCLUSIVE_FILTER = 0x0018,
            /// <summary>
            /// Adds a filter to suppress display of items with matching category 
            /// membership(s). An item is suppressed if it is a member of any one of the 
            /// categories specified in the filter. If no categories are specified, this 
            /// filter is ignored.(25)
            /// </summary>
            HH_SET_EXCLUSIVE_FILTER = 0x0019,
            /// <summary>
            /// Ensures proper communication with the HTML Help ActiveX component. This 
            /// must be called prior to any other API function calls, including 
            /// HH_SET_GLOBAL_PROPERTY. The parameters dwData and pszFile are reserved 
            /// for future use. The cookie received must be passed to HH_UNINITIALIZE in 
            /// order to let the ActiveX component know that the client of that cookie has
            /// terminated. The only way this parameter is used currently is to signal the
            /// ActiveX control that the user has canceled the HELP session. This tells 
            /// the control to use the other available options. If a user of the ActiveX 
            /// control utilizes this function, then it must also use HH_UNINITIALIZE to 
            /// free up memory used by the ActiveX control                       
            ///
            /// Cookie is a pointer to a DWORD. Zero indicates failure. 
            ///   
            /// (28)
            /// </summary>
            HH_INITIALIZE = 0x001C,
            /// <summary>
            /// Releases resources previously allocated by the HH_INITIALIZE. The return 
            /// value for this call is TRUE or FALSE, depending upon whether the call is 
            /// successful or not. (29)
            /// </summary>
            HH_UNINITIALIZE = 0x001D,
            /// <summary>
            /// Currently not supported (30)
            /// </summary>
            HH_SET_QUERYSERVICE = 0x001E,
            /// <summary>
            /// Sent by an application's mailbox message loop,this function 
            /// enables ActiveX controls to process a message being dispatched, 
            /// using the message structure in the dwData parameter.
            /// (253)
            ///
            /// This is used to support modeless dialog boxes that use an 
            /// embedded version of the HTML Help control.
            /// </summary>
            HH_PRETRANSLATEMESSAGE = 0x00fd,
            /// <summary>
            /// Lets you call a method that sets a control global property.
            /// </summary>
            HH_SET_GLOBAL_PROPERTY = 0x00fc,
            /// <summary>
            /// When used with the IDH_ mapping methodology, this command will warn the user 
            /// if the user is about to navigate away from the current topic.  If the user
            /// cancels the action then help will remain on the last topic.  (32)
            /// </summary>
            HH_SAFE_DISPLAY_TOPIC = 0x0020
        }

        /// <summary>
        /// chmFileName is appended without a separator, so this relies on ApplicationBase ending in
        /// one: "C:\App\" + "gcfhelp.chm" gives "C:\App\gcfhelp.chm". When the file is missing, the
        /// user gets a blocking message box and the method returns null.
        /// </summary>
        public static string GetDocumentationFilePath(string chmFileName)
        {
            string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string documentationFilePath = path + chmFileName;

            if (!File.Exists(documentationFilePath))
            {
                MessageBox.Show("Not installed: exe folder\\" + chmFileName);
                return null;
            }

            return documentationFilePath;
        }

        /// <summary>
        /// HH_HELP_CONTEXT treats helpID as a map identifier defined in the help file's map
        /// section, and handle is the calling window. If the help file is missing, the message box
        /// appears first and chmFile becomes null.
        /// </summary>
        public static void ShowContextHelp(IntPtr handle, int helpID)
        {
            string chmFile = "gcfhelp.chm";
            chmFile = GetDocumentationFilePath(chmFile);
            HtmlHelp(handle, chmFile, (uint)HtmlHelpCommand.HH_HELP_CONTEXT, helpID);
        }

        /// <summary>
        /// This overload takes a WPF window instead of a raw window handle.
        /// </summary>
        public static void ShowContextHelp(Window owner, int helpID)
        {
            string chmFile = "gcfhelp.chm";
            chmFile = GetDocumentationFilePath(chmFile);
            // wih.Owner is the handle of the window that owns owner, not owner's own handle. It is
            // IntPtr.Zero when owner has no owner.
            WindowInteropHelper wih = new WindowInteropHelper(owner);
            HtmlHelp((IntPtr)wih.Owner, chmFile, (uint)HtmlHelpCommand.HH_HELP_CONTEXT, helpID);
        }
    }
}
