using System;
using System.Collections.Generic;
using System.Linq;

namespace ShareModule.Facebook
{
    /// <summary>
    /// Handles logic associated with uploading to the Facebook Wall
    /// </summary>
    public class FBWizard_UploadTarget
    {
        private bool m_bUserWall;                       // Flag for action of upload to "Publish on your wall"
        private List<FBProfile> m_listUploadTarget;     // List of upload targets

        /// <summary>
        /// Constructor
        /// </summary>
        public FBWizard_UploadTarget()
        {
            // Defaults to the user's wall. Adding targets does not clear this; only
            // SetUploadModeToFriends or the setter does.
            m_bUserWall = true;
            m_listUploadTarget = new List<FBProfile>();
        }

        /// <summary>
        /// Whether or not the targets are the user wall
        /// </summary>
        public bool IsTargetUserWall
        {
            get
            {
                return m_bUserWall;
            }

            set
            {
                m_bUserWall = value;
            }
        }

        /// <summary>
        /// Gets the list of upload targets
        /// </summary>
        public List<FBProfile> UploadTarget
        {
            get
            {
                if (null == m_listUploadTarget)
                {
                    m_listUploadTarget = new List<FBProfile>();
                }
                return m_listUploadTarget;
            }
        }

        /// <summary>
        /// Add a target to upload to
        /// </summary>
        /// <param name="target">Object from the FB Friends List</param>
        public void AddUploadTarget(FBProfile target)
        {
            // Duplicates are kept, because there is no check for an already listed profile.
            m_listUploadTarget.Add(target);
        }

        /// <summary>
        /// Removes the user wall target
        /// </summary>
        public void SetUploadModeToFriends()
        {
            m_bUserWall = false;
        }
    }
}
