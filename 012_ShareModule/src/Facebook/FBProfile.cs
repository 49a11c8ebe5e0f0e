using System;
using System.ComponentModel;

namespace ShareModule.Facebook
{
    /// <summary>
    /// Holds information about a user (name and id)
    /// </summary>
    public class FBProfile : INotifyPropertyChanged
    {
        // Member Data
        private string  m_strName;                  // Displayed name of the profile
        private string  m_strId;                    // ID of the profile (for posting)
        private bool    m_bIsSelected;              // Whether or not a user has selected this profile

        /// <summary>
        /// Raised when a property value changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Interface method of component model.
        /// </summary>
        /// <param name="name">The property name</param>
        protected void OnPropertyChanged(string name)
        {
            // Copied to a local so an unsubscribe between the null check and the call cannot leave
            // a null handler.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Constructor for the class with default values
        /// </summary>
        public FBProfile()
        {
            // Empty rather than null, so a default profile's Name and Id read as empty strings.
            Name = "";
            Id = "";
        }

        /// <summary>
        /// Overloaded constructor to initialize the name and id
        /// </summary>
        /// <param name="strName">String for the user name</param>
        /// <param name="strId">String for the user id</param>
        public FBProfile(string strName, string strId)
        {
            // Values are stored as given, including null.
            Name = strName;
            Id = strId;
        }

        /// <summary>
        /// Name Property
        /// </summary>
        public string Name
        {
            get
            {
                return m_strName;
            }

            set
            {
                // Name and Id raise no PropertyChanged; only IsSelected does. Bindings therefore
                // do not pick up later Name or Id changes by themselves.
                m_strName = value;
            }
        }

        /// <summary>
        /// Id 
        /// </summary>
        public string Id
        {
            get
            {
                return m_strId;
            }

            set
            {
                m_strId = value;
            }
        }

        /// <summary>
        /// Whether or not the user has been selected
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return m_bIsSelected;
            }

            set
            {
                m_bIsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Get the location of the picture associated with the profile
        /// </summary>
        public string Picture
        {
            get
            {
                // Example: Id "123" gives "/123/picture", and the default empty Id gives
                // "//picture".
                return string.Format("/{0}/picture", this.Id);
            }
        }
    }
}
