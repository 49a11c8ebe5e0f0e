using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace ShareModule.Facebook
{
    /// <summary>
    /// Data primarily consists of user session data for the use of Facebook
    /// </summary>
    public class FBWizard_WizardData
    {
        // ************************************************
        // Member Data
        // ************************************************
        private string                          m_strToken;             // Access token for the current user session
        private FBProfile                       m_userProfile;          // Profile of the current user
        private FBWizard_UploadTarget           m_uploadTarget;         // The information of where to upload the pics
        private StringCollection                m_imgPaths;             // Provides a convenient location for showing the list of images
        private string []                       m_strDescriptions;      // Array of image descriptions

        /// <summary>
        /// Constructs a data container for the images to upload
        /// </summary>
        /// <param name="imagesToUpload">List of images to store in wizard data</param>
        public FBWizard_WizardData(StringCollection imagesToUpload)
        {
            m_uploadTarget = new FBWizard_UploadTarget();
            m_userProfile = new FBProfile();
            m_imgPaths = imagesToUpload;
            // Sized once here, with one slot per image, all null until recorded. The collection is
            // kept by reference, so the array does not follow later growth or shrinkage;
            // ValidateDescriptions reports that. A null collection throws here.
            m_strDescriptions = new string[m_imgPaths.Count];
        }

        /// <summary>
        /// Gets or Sets the current user's name
        /// </summary>
        public string Username
        {
            get
            {
                // Recreated on demand so Username never reads through a null profile.
                if (null == m_userProfile)
                {
                    m_userProfile = new FBProfile();
                }
                return m_userProfile.Name;
            }
            set
            {
                    if(null == m_userProfile)
                    {
                        m_userProfile = new FBProfile();
                    }
                    m_userProfile.Name = value;
            }
        }

        /// <summary>
        /// Whether or not the wizard should display a simple description prompt next
        /// </summary>
        public bool IsSimpleUpload
        {
            get
            {
                // True until SetUploadModeToFriends is called on the current target object.
                return m_uploadTarget.IsTargetUserWall;
            }
        }

        /// <summary>
        /// Accesses the access token for session data
        /// </summary>
        public string FBAccessToken
        {
            get
            {
                return m_strToken;
            }

            set
            {
                m_strToken = value;
            }
        }

        /// <summary>
        /// Gets the list of Upload Targets
        /// </summary>
        public List<FBProfile> UploadTarget
        {
            get
            {
                return m_uploadTarget.UploadTarget;
            }

            set
            {
                // A fresh target object starts with IsTargetUserWall true, so assigning targets
                // also turns IsSimpleUpload back on. A null list throws in the foreach.
                m_uploadTarget = new FBWizard_UploadTarget();
                foreach (FBProfile target in value)
                {
                    m_uploadTarget.AddUploadTarget(target);
                }
            }
        }

        /// <summary>
        /// Gets the list of images to upload
        /// </summary>
        public StringCollection ListOfImagesToUpload
        {
            get
            {
                return m_imgPaths;
            }
        }

        /// <summary>
        /// Gets the number of images to upload (for the sake of reading)
        /// </summary>
        public int ImageCount
        {
            get
            {
                return m_imgPaths.Count;
            }
        }

        /// <summary>
        /// Gets the array of upload targets
        /// </summary>
        public List<FBProfile> GetUploadTargets()
        {
            return m_uploadTarget.UploadTarget;
        }

        /// <summary>
        /// Gets the array of descriptions
        /// </summary>
        public string[] GetDescriptions()
        {
            // The live array, not a copy; writes through it bypass RecordDescription's checks.
            return m_strDescriptions;
        }

        /// <summary>
        /// Get the description of the image at ID
        /// </summary>
        /// <param name="imageID">ID of the desired image</param>
        /// <returns>Returns a string containing the description</returns>
        public string GetDescription(int imageID)
        {
            // Out-of-range ids read as empty, but an in-range slot that was never recorded returns
            // null.
            if (imageID < 0 || imageID >= m_strDescriptions.Length)
            {
                return "";
            }
            else
            {
                return m_strDescriptions[imageID];
            }
        }

        /// <summary>
        /// Records the user input
        /// </summary>
        /// <param name="imageID">ID of the image</param>
        /// <param name="imageDescription">Description for the image</param>
        public void RecordDescription(int imageID, string imageDescription)
        {
            // Null is stored as empty, so recorded slots never hold null. Out-of-range ids are
            // dropped without error.
            if (string.IsNullOrEmpty(imageDescription))
            {
                imageDescription = "";
            }

            // if the id is out of bounds, do not place an entry in the array
            if (imageID >= 0 && imageID < m_strDescriptions.Length)
            {
                m_strDescriptions[imageID] = imageDescription;
            }
        }

        /// <summary>
        /// Validates that there is a description slot for every image
        /// </summary>
        public bool ValidateDescriptions()
        {
            // False only when the image collection changed size after construction.
            return (m_strDescriptions.Length == m_imgPaths.Count);
        }
    }
}
