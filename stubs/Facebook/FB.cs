// Stand-in for the Facebook SDK for Unity's FB class (outside library that can't be had here).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod
    {
        GET
    }

    public static class FB
    {
        private static bool m_IsInitialized;
        private static string m_TestUserId;
        private static string m_TestUserName;
        private static Dictionary<string, string> m_Friends = new Dictionary<string, string>();
        private static Dictionary<string, string> m_InvitableFriends = new Dictionary<string, string>();
        private static int m_RequestCount;

        // Test/host switch, off by default: a login answers as this user (userId null = the person cancels every login).
        public static void SetTestUser(string userId, string userName, Dictionary<string, string> friends, Dictionary<string, string> invitableFriends)
        {
            m_TestUserId = userId;
            m_TestUserName = userName;
            m_Friends = friends ?? new Dictionary<string, string>();
            m_InvitableFriends = invitableFriends ?? new Dictionary<string, string>();
            if (userId == null)
            {
                AccessToken.CurrentAccessToken = null;
            }
        }

        public static bool IsInitialized
        {
            get { return m_IsInitialized; }
        }

        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            // Marks the SDK as ready at once and ignores the hide-Unity callback and the auth
            // response; the real FB.Init loads the platform SDK before it calls back.
            m_IsInitialized = true;
            if (onInitComplete != null)
            {
                FacebookCallbacks.Post(() => onInitComplete());
            }
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            LogIn(callback);
        }

        public static void LogInWithPublishPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            LogIn(callback);
        }

        /// <summary>
        /// Both login calls ignore the permissions and show no dialog, unlike the real SDK: a test
        /// user, if one is set, is signed in at once with a made-up token, and otherwise the result
        /// reports a cancel.
        /// </summary>
        private static void LogIn(FacebookDelegate<ILoginResult> callback)
        {
            FacebookResult result;
            if (m_TestUserId != null)
            {
                AccessToken.CurrentAccessToken = new AccessToken("local-token-" + m_TestUserId, m_TestUserId);
                result = new FacebookResult(null, "{\"user_id\":" + Quote(m_TestUserId) + ",\"access_token\":" + Quote(AccessToken.CurrentAccessToken.TokenString) + "}");
            }
            else
            {
                result = new FacebookResult(null, "{\"cancelled\":true}");
            }
            if (callback != null)
            {
                FacebookCallbacks.Post(() => callback(result));
            }
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
        }

        public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null)
        {
            // Only writes to the Unity log; the real call sends an app event to Facebook.
            Debug.Log("FB LogPurchase " + logPurchase + " " + currency);
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            // No network request is made: the method and form data are ignored and Graph builds
            // the answer from local state.
            FacebookResult result = Graph(query);
            if (callback != null)
            {
                FacebookCallbacks.Post(() => callback(result));
            }
        }

        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
        {
            FacebookResult result;
            // No request dialog is shown, and the message, filters, exclusions and limit are
            // ignored; any call made while logged in succeeds with a counted request id and the
            // non-null recipients given.
            if (!IsLoggedIn)
            {
                result = new FacebookResult(null, "{\"cancelled\":true}");
            }
            else
            {
                StringBuilder ids = new StringBuilder();
                if (to != null)
                {
                    foreach (string id in to)
                    {
                        if (id == null)
                        {
                            continue;
                        }
                        ids.Append(ids.Length == 0 ? "" : ",").Append(Quote(id));
                    }
                }
                m_RequestCount++;
                result = new FacebookResult(null, "{\"request\":\"" + (100000 + m_RequestCount) + "\",\"to\":[" + ids + "]}");
            }
            if (callback != null)
            {
                FacebookCallbacks.Post(() => callback(result));
            }
        }

        // Answers a Graph API path from the signed-in test user's state.
        private static FacebookResult Graph(string query)
        {
            if (!IsLoggedIn)
            {
                return Failure("An active access token must be used to query information about the current user.");
            }
            string path = query;
            string args = string.Empty;
            int q = query.IndexOf('?');
            if (q >= 0)
            {
                path = query.Substring(0, q);
                args = query.Substring(q + 1);
            }
            path = path.Trim('/');
            if (path == "me")
            {
                return new FacebookResult(null, User(m_TestUserId, m_TestUserName));
            }
            if (path == "me/friends")
            {
                return new FacebookResult(null, List(m_Friends, null));
            }
            if (path == "me/invitable_friends")
            {
                List<string> excluded = new List<string>();
                int e = args.IndexOf("excluded_ids=[");
                if (e >= 0)
                {
                    string list = args.Substring(e + 14);
                    int end = list.IndexOf(']');
                    foreach (string id in (end >= 0 ? list.Substring(0, end) : list).Split(','))
                    {
                        excluded.Add(id.Trim().Trim('\'', '"'));
                    }
                }
                return new FacebookResult(null, List(m_InvitableFriends, excluded));
            }
            string name;
            if (path == m_TestUserId)
            {
                return new FacebookResult(null, User(m_TestUserId, m_TestUserName));
            }
            if (m_Friends.TryGetValue(path, out name) || m_InvitableFriends.TryGetValue(path, out name))
            {
                return new FacebookResult(null, User(path, name));
            }
            return Failure("Unsupported get request. Object with ID '" + path + "' does not exist.");
        }

        private static FacebookResult Failure(string message)
        {
            return new FacebookResult(message, "{\"error\":{\"message\":" + Quote(message) + ",\"type\":\"OAuthException\"}}");
        }

        private static string List(Dictionary<string, string> users, List<string> excluded)
        {
            StringBuilder sb = new StringBuilder("{\"data\":[");
            bool first = true;
            foreach (KeyValuePair<string, string> user in users)
            {
                if (excluded != null && excluded.Contains(user.Key))
                {
                    continue;
                }
                sb.Append(first ? "" : ",").Append(User(user.Key, user.Value));
                first = false;
            }
            return sb.Append("]}").ToString();
        }

        private static string User(string id, string name)
        {
            return "{\"id\":" + Quote(id) + ",\"name\":" + Quote(name) + ",\"picture\":{\"data\":{\"url\":\"\",\"is_silhouette\":true}}}";
        }

        private static string Quote(string s)
        {
            StringBuilder sb = new StringBuilder("\"");
            foreach (char c in s ?? string.Empty)
            {
                if (c == '"' || c == '\\')
                {
                    sb.Append('\\').Append(c);
                }
                else if (c < ' ')
                {
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.Append('"').ToString();
        }
    }
}
