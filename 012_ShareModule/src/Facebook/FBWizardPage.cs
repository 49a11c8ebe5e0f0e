/*
 * Base user control for each page of the sharing wizard. It holds the page's display mode, its
 * auto-advance and cancel flags, a dialog result and one-shot success and cancel callbacks, and it
 * creates a Facebook client from an access token when first needed. The host shows or hides a page
 * through SetVisibility, which triggers the OnPageActivated or OnPageDeactivated hooks that
 * subclasses override. OnNext decides whether the wizard may advance. By default it allows this
 * only when DialogResult is true.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Facebook;

namespace ShareModule.Facebook
{
    /// <summary>
    /// FBWizardPage - Represents a page being displayed in the WizardView
    /// </summary>
    public class FBWizardPage : System.Windows.Controls.UserControl
    {
        ////////////////////////////////////////////////////////////
        // Internal Data Container for Managing View's Data
        ////////////////////////////////////////////////////////////
        protected enum PageMode
        {
            Fullscreen,
            Normal
        }
        private PageMode m_PageMode;    // determine NAVIGATION BAR's visibility
        private bool m_bRequireAutoAdvance; // automatically go to next page
        private bool m_bCanInvokeCancel;    // for cancel the operation
        ////////////////////////
        //"Property Management"
        ////////////////////////
        public bool? DialogResult { get; protected set; }
        public bool IsFullScreenMode
        {
            get
            {
                return (m_PageMode == PageMode.Fullscreen);
            }
            protected set
            {
                m_PageMode = (value == true) ? PageMode.Fullscreen : PageMode.Normal;
            }
        }
        public bool IsRequireAutoAdvance
        {
            get { return m_bRequireAutoAdvance; }
            protected set { m_bRequireAutoAdvance = value; }
        }
        public bool IsRequireCancel
        {
            get { return m_bCanInvokeCancel; }
            protected set { m_bCanInvokeCancel = value; }
        }
        /// <summary>
        /// Read from the shared string dictionary on every access instead of being cached.
        /// </summary>
        public static string DialogTitle
        {
            get
            {
                return ShareModule.ResDict.StrDict["strFBWizardMessageBoxTitle"];
            }
        }
        /// <summary>
        /// PrepareEachPageForReset in the state machine sets this to true on every page.
        /// </summary>
        public bool IsForceLogout { get; set; }
        ////////////////////////////////
        //"Member Function for general use"
        ////////////////////////////////
        public virtual void InitializeData()
        {
            // The base constructor calls this virtual method, so a subclass override runs before
            // the subclass's own constructor body and cannot rely on fields that body sets.
            m_PageMode = PageMode.Normal;
        }

        private Action m_callbackAction;
        protected virtual void ExecuteCallback()    // used to execute callback after the page has been activated.
        {
            // The callback is cleared only after it returns normally. A callback that throws stays
            // stored and runs again on the next call, and its exception stops here.
            if (m_callbackAction != null)
            {
                try
                {
                    m_callbackAction();
                    m_callbackAction = null;
                }
                catch (Exception e)
                {
                    // The resulting string is discarded, so the exception goes no further.
                    e.ToString();
                }
            }
        }

        private Action m_cancelCallbackAction;
        protected virtual void ExecuteCancelCallback()    // used to execute cancel callback after the page is  cancelled/inactivated.
        {
            // This path follows the same pattern as ExecuteCallback: the callback is cleared only
            // after it succeeds, and exceptions stop here.
            if (m_cancelCallbackAction != null)
            {
                try
                {
                    m_cancelCallbackAction();
                    m_cancelCallbackAction = null;
                }
                catch (Exception e)
                {
                    e.ToString();
                }
            }
        }

        protected virtual void OnPageActivated() {}

        protected virtual void OnPageDeactivated() {}

        public FBWizardPage()
        {
            InitializeData();
        }

        private string m_strAccessToken;
        public void SetAccessToken(string accessToken)
        {
            m_strAccessToken = accessToken;
            // The client is replaced at once, so later FBClient calls use the new token.
            m_fbClient = new FacebookClient(m_strAccessToken);
        }

        private FacebookClient m_fbClient;
        protected FacebookClient FBClient
        {
            get
            {
                // Built from whatever token is stored, which is still null if SetAccessToken has
                // not been called yet.
                if (m_fbClient == null)
                {
                    m_fbClient = new FacebookClient(m_strAccessToken);
                }
                return m_fbClient;
            }
        }

        public void SetVisibility(Visibility visibility)
        {
            this.Visibility = visibility;
            // Hidden and Collapsed both count as deactivation. The hooks fire on every call, even
            // when the visibility does not change.
            if (this.Visibility == Visibility.Visible)
            {
                OnPageActivated();
            }
            else
            {
                OnPageDeactivated();
            }
        }

        ////////////////////////////////
        //"Interface Function"
        ////////////////////////////////
        /// <summary>
        /// Logic to move onto next wizard page
        /// </summary>
        public virtual bool OnNext()
        {
            // Advancing requires a true result; a null or false result blocks it.
            if (DialogResult != null)
            {
                if (DialogResult.Value == true) return true;
            }
            return false;
        }
        /// <summary>
        /// OnSuccess/Automatically execute callback, basically invoke the next button
        /// </summary>
        public virtual void SetCallback(Action action)
        {
            // Replaces any callback that is still pending.
            m_callbackAction = action;
        }
        public virtual void SetFocus() { }

        /// <summary>
        /// OnCancel/Automatically execute cancel callback, basically just cancel the current operation.
        /// </summary>
        public virtual void SetCancelCallback(Action action)
        {
            // Replaces any cancel callback that is still pending.
            m_cancelCallbackAction = action;
        }
    }
}
