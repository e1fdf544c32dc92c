// Stand-in for the Facebook Unity SDK's entry point (Facebook.Unity.FB) for the game's Facebook
// wrapper: Init, IsInitialized, IsLoggedIn, LogInWithReadPermissions, LogOut, ActivateApp,
// LogAppEvent, LogPurchase and API. There is no Facebook here: initialising succeeds at once,
// logging in signs a local user in at once (with no friends), app events only log a line, and
// Graph API calls answer with an empty result.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod
    {
        GET,
        POST,
        DELETE
    }

    public static class FB
    {
        public const string LocalUserId = "local";

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        /// <summary>
        /// The Facebook SDK finishes Init asynchronously. This stub marks FB initialised and calls
        /// onInitComplete at once, ignoring onHideUnity and authResponse.
        /// </summary>
        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            IsInitialized = true;
            Debug.Log("[Facebook] initialised");
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }

        public static void ActivateApp()
        {
            Debug.Log("[Facebook] app activated");
        }

        /// <summary>
        /// No login dialog opens. A token for user "local" is set at once, granting every requested
        /// permission and valid for 60 days. The callback then runs with no error or cancel.
        /// </summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            List<string> granted = permissions == null ? new List<string>() : new List<string>(permissions);
            AccessToken.CurrentAccessToken = new AccessToken("local-token", LocalUserId, DateTime.UtcNow.AddDays(60), granted);
            Debug.Log("[Facebook] local user logged in");
            if (callback != null)
            {
                callback(new LoginResult(AccessToken.CurrentAccessToken));
            }
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
            Debug.Log("[Facebook] logged out");
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            Debug.Log("[Facebook] event " + logEvent + (valueToSum.HasValue ? " " + valueToSum.Value : ""));
        }

        public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null)
        {
            Debug.Log("[Facebook] purchase " + logPurchase + " " + currency);
        }

        /// <summary>
        /// No Graph request is made. Whatever the query, method or form data, the callback gets an
        /// empty result with no error.
        /// </summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            Debug.Log("[Facebook] " + method + " " + query + " answered empty");
            if (callback != null)
            {
                callback(new GraphResult());
            }
        }
    }

    public class AccessToken
    {
        public AccessToken(string tokenString, string userId, DateTime expirationTime, IEnumerable<string> permissions)
        {
            TokenString = tokenString;
            UserId = userId;
            ExpirationTime = expirationTime;
            Permissions = permissions;
        }

        public static AccessToken CurrentAccessToken { get; internal set; }

        public string TokenString { get; private set; }

        public string UserId { get; private set; }

        public DateTime ExpirationTime { get; private set; }

        public IEnumerable<string> Permissions { get; private set; }
    }

    public interface IResult
    {
        string Error { get; }

        bool Cancelled { get; }

        string RawResult { get; }

        IDictionary<string, object> ResultDictionary { get; }
    }

    public interface ILoginResult : IResult
    {
        AccessToken AccessToken { get; }
    }

    public interface IGraphResult : IResult
    {
        IList<object> ResultList { get; }
    }

    internal class LoginResult : ILoginResult
    {
        public LoginResult(AccessToken token)
        {
            AccessToken = token;
            ResultDictionary = new Dictionary<string, object>();
        }

        public AccessToken AccessToken { get; private set; }

        public string Error { get { return null; } }

        public bool Cancelled { get { return false; } }

        public string RawResult { get { return "{}"; } }

        public IDictionary<string, object> ResultDictionary { get; private set; }
    }

    internal class GraphResult : IGraphResult
    {
        public GraphResult()
        {
            ResultDictionary = new Dictionary<string, object>();
            ResultList = new List<object>();
        }

        public string Error { get { return null; } }

        public bool Cancelled { get { return false; } }

        public string RawResult { get { return "{}"; } }

        public IDictionary<string, object> ResultDictionary { get; private set; }

        public IList<object> ResultList { get; private set; }
    }
}
