// Stand-in for the Facebook sign-in service (Facebook.Unity's FB): signs in the profile the host
// sets, answers "me?fields=..." queries from it, and keeps and prints what is shared.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { GET, POST }

    public interface IResult
    {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
    }

    public interface IShareResult : IResult { }

    sealed class Result : IShareResult
    {
        public string Error { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; } = new Dictionary<string, object>();
    }

    public static class FB
    {
        /// <summary>The app's id, a setting.</summary>
        public static string AppId = "";
        /// <summary>Set by the host: the profile that signs in; null when the player cancels.</summary>
        public static Dictionary<string, object> Profile;
        public static readonly List<string> Shared = new List<string>();
        public static bool IsLoggedIn { get; private set; }

        public static void Init(Action onInitComplete, Action<bool> onHideUnity) => onInitComplete?.Invoke();

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<IResult> callback)
        {
            IsLoggedIn = Profile != null;
            callback?.Invoke(IsLoggedIn ? new Result() : new Result { Error = "login cancelled" });
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IResult> callback)
        {
            const string me = "me?fields=";
            var result = new Result();
            if (!IsLoggedIn || query == null || !query.StartsWith(me)) result.Error = "bad query: " + query;
            else
                foreach (var field in query.Substring(me.Length).Split(',').Where(Profile.ContainsKey))
                    result.ResultDictionary[field] = Profile[field];
            callback?.Invoke(result);
        }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
            => Share($"link {contentURL} \"{contentTitle}\"", callback);

        public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture, string mediaSource, FacebookDelegate<IShareResult> callback)
            => Share($"feed {link} \"{linkName}\"", callback);

        static void Share(string what, FacebookDelegate<IShareResult> callback)
        {
            Shared.Add(what);
            Debug.Log("[facebook] share " + what);
            callback?.Invoke(new Result());
        }

        /// <summary>Host call: signed out, as at a new start.</summary>
        public static void LogOut() => IsLoggedIn = false;
    }
}
