using System.Linq;

namespace ShareModule.Facebook
{
    /// <summary>
    /// This class contains all the necessary constants to use Facebook
    /// </summary>
    public static class FacebookSettings
    {
	    /// <summary>
	    /// ID for the app created for Photo Uploads on Facebook
	    /// </summary>
        public static readonly string AppId = "YOUR_FACEBOOK_APP_ID";
	    
        /// <summary>
        /// All extended permissions needed from Facebook
        /// </summary>
	    public static readonly string[] ExtendedPermissions = new string[] { "user_about_me", "user_photos", "publish_stream", "friends_photos" };
    }
}
