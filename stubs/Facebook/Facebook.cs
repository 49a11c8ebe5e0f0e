// Stand-in for the Facebook C# SDK (FacebookClient, FacebookOAuthClient, FacebookOAuthResult,
// JsonObject, FacebookApiEventArgs), which NuGet does not serve here. Facebook is a sign-in and
// upload service that is not rebuilt: the login URL is built and a redirect is parsed as the
// OAuth flow gives them, but the client reaches no server. It answers "me" with the local user
// and "me/friends" with no friends, and never raises PostCompleted, so the share wizard can run
// its course.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Facebook
{
    public class JsonObject : Dictionary<string, object>
    {
    }

    public class FacebookApiEventArgs : EventArgs
    {
        private readonly object _result;

        public FacebookApiEventArgs(Exception error, object result)
        {
            Error = error;
            _result = result;
        }

        public Exception Error { get; private set; }

        public object GetResultData()
        {
            return _result;
        }
    }

    public class FacebookClient
    {
        public FacebookClient(string accessToken)
        {
            AccessToken = accessToken;
        }

        public string AccessToken { get; set; }

        public event EventHandler<FacebookApiEventArgs> PostCompleted;

        public object Get(string path)
        {
            JsonObject result = new JsonObject();
            if (path == "me")
            {
                result["id"] = "me";
                result["name"] = Environment.UserName;
            }
            else if (path == "me/friends")
            {
                result["data"] = new List<object>();
            }
            return result;
        }
    }

    public static class FacebookOAuthClient
    {
        public static Uri GetLoginUrl(string appId, Uri redirectUri, string[] extendedPermissions, IDictionary<string, object> parameters)
        {
            return GetLoginUrl(appId, redirectUri, extendedPermissions, false, parameters);
        }

        /// <summary>The OAuth dialog address; with logout, the logout page that then returns to it.</summary>
        public static Uri GetLoginUrl(string appId, Uri redirectUri, string[] extendedPermissions, bool logout, IDictionary<string, object> parameters)
        {
            var query = new Dictionary<string, object> { { "client_id", appId }, { "redirect_uri", redirectUri }, { "scope", string.Join(",", extendedPermissions) } };
            foreach (var parameter in parameters)
                query[parameter.Key] = parameter.Value;
            string login = "https://www.facebook.com/dialog/oauth?" + string.Join("&", query.Select(p => p.Key + "=" + Uri.EscapeDataString(Convert.ToString(p.Value))));
            return new Uri(logout ? "https://www.facebook.com/logout.php?next=" + Uri.EscapeDataString(login) : login);
        }
    }

    public class FacebookOAuthResult
    {
        public bool IsSuccess { get; private set; }
        public string AccessToken { get; private set; }
        public string ErrorDescription { get; private set; }

        /// <summary>
        /// Reads an OAuth redirect: an access_token in the fragment is a success, an error in the
        /// query a failure; any other address is no OAuth result.
        /// </summary>
        public static bool TryParse(Uri url, out FacebookOAuthResult result)
        {
            result = null;
            var fragment = HttpUtility.ParseQueryString(url.Fragment.TrimStart('#'));
            var query = HttpUtility.ParseQueryString(url.Query);
            if (fragment["access_token"] != null)
                result = new FacebookOAuthResult { IsSuccess = true, AccessToken = fragment["access_token"] };
            else if (query["error"] != null)
                result = new FacebookOAuthResult { ErrorDescription = query["error_description"] };
            return result != null;
        }
    }
}
