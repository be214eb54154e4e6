// Stand-in for the Facebook SDK (Facebook.Unity): a sign-in and social service is not rebuilt. It is
// not logged in until its login call; once logged in, the Graph API answers "me", "me/friends" and
// "me/apprequests" from what the stand-in holds (friends and requests a run adds), app requests are
// recorded, and each call answers through its callback at once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum ShareDialogMode { NATIVE = 1 }

    public enum HttpMethod { GET }

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
        IDictionary<string, object> ResultDictionary { get; }
    }

    public interface ILoginResult : IResult { }
    public interface IAppRequestResult : IResult { }
    public interface IShareResult : IResult { }
    public interface IGraphResult : IResult { }

    class Result : ILoginResult, IAppRequestResult, IShareResult, IGraphResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public string RawResult { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; }

        internal static Result Of(Dictionary<string, object> data)
        {
            return new Result { ResultDictionary = data, RawResult = JsonSerializer.Serialize(data) };
        }
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }
        public string TokenString { get; internal set; }
        public string UserId { get; internal set; }
    }

    public static class FB
    {
        static int sequence;

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

        /// <summary>The user the login call signs in as.</summary>
        public static string UserId { get; set; } = "10001";

        /// <summary>The friends and received requests (sender ids) the Graph API answers with.</summary>
        public static readonly List<string> Friends = new List<string>();
        public static readonly List<string> RequestsFrom = new List<string>();

        /// <summary>What the app sent: requests (message and recipients).</summary>
        public static readonly List<KeyValuePair<string, string[]>> SentRequests = new List<KeyValuePair<string, string[]>>();

        public static class Mobile
        {
            public static ShareDialogMode ShareDialogMode { get; set; }
        }

        public static void Init(InitDelegate onInitComplete)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() { }

        public static void LogOut() { AccessToken.CurrentAccessToken = null; }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            Result result = NotReady();
            if (result == null)
            {
                AccessToken.CurrentAccessToken = new AccessToken { TokenString = "token-" + ++sequence, UserId = UserId };
                result = Result.Of(new Dictionary<string, object>
                {
                    { "access_token", AccessToken.CurrentAccessToken.TokenString },
                    { "user_id", UserId },
                    { "granted_permissions", string.Join(",", permissions ?? new string[0]) },
                });
            }
            callback?.Invoke(result);
        }

        public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds,
            int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback)
        {
            Result result = NotLoggedIn();
            if (result == null)
            {
                string[] recipients = (to ?? Friends).Except(excludeIds ?? new string[0]).ToArray();
                if (maxRecipients > 0) recipients = recipients.Take(maxRecipients.Value).ToArray();
                SentRequests.Add(new KeyValuePair<string, string[]>(message, recipients));
                result = Result.Of(new Dictionary<string, object> { { "request", (++sequence).ToString() }, { "to", recipients } });
            }
            callback?.Invoke(result);
        }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
        {
            Result result = NotLoggedIn();
            if (result == null)
            {
                result = Result.Of(new Dictionary<string, object> { { "postId", UserId + "_" + ++sequence } });
            }
            callback?.Invoke(result);
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData)
        {
            Result result = NotLoggedIn();
            if (result == null)
            {
                switch (query)
                {
                    case "me":
                        result = Result.Of(new Dictionary<string, object> { { "id", UserId } });
                        break;
                    case "me/friends":
                        result = Result.Of(new Dictionary<string, object> { { "data", Friends.Select(id => (object)new Dictionary<string, object> { { "id", id } }).ToList() } });
                        break;
                    case "me/apprequests":
                        result = Result.Of(new Dictionary<string, object> { { "data", RequestsFrom.Select(id => (object)new Dictionary<string, object> { { "from", new Dictionary<string, object> { { "id", id } } } }).ToList() } });
                        break;
                    default:
                        result = new Result { Error = "Unsupported get request: " + query };
                        break;
                }
            }
            callback?.Invoke(result);
        }

        static Result NotReady()
        {
            return IsInitialized ? null : new Result { Error = "FB.Init has not been called" };
        }

        static Result NotLoggedIn()
        {
            return NotReady() ?? (IsLoggedIn ? null : new Result { Error = "An active access token must be used" });
        }
    }
}
