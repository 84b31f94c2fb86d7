// Stand-in for the Facebook SDK (Facebook.Unity): no Facebook is reached. Init initializes, a login signs
// in, a logout signs out; a share or an invite answers done, its raw result naming the link. Each answers
// on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
        IDictionary<string, object> ResultDictionary { get; }
    }

    public interface ILoginResult : IResult { }
    public interface IShareResult : IResult { }
    public interface IAppInviteResult : IResult { }

    class Result : ILoginResult, IShareResult, IAppInviteResult
    {
        /// <summary>
        /// Every result here succeeds: Error is null, Cancelled is false and ResultDictionary stays
        /// null, whereas the Facebook SDK reports errors and cancels and fills ResultDictionary
        /// from the raw result.
        /// </summary>
        public string Error { get { return null; } }
        public bool Cancelled { get { return false; } }
        public string RawResult { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; }
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get; private set; }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            // onHideUnity is never called here; the SDK calls it when its own views cover the
            // game.
            Engine.Later(() => { IsInitialized = true; onInitComplete(); });
        }

        public static void ActivateApp() { }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            Engine.Later(() =>
            {
                IsLoggedIn = true;
                callback(new Result { RawResult = "{\"granted_permissions\":\"" + string.Join(",", permissions) + "\"}" });
            });
        }

        public static void LogOut() { IsLoggedIn = false; }

        public static void ShareLink(Uri contentURL, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            Done(contentURL, callback);
        }

        static void Done<T>(Uri link, FacebookDelegate<T> callback) where T : IResult
        {
            Engine.Later(() => callback?.Invoke((T)(IResult)new Result { RawResult = "{\"link\":\"" + link + "\"}" }));
        }

        public static class Mobile
        {
            public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl = null, FacebookDelegate<IAppInviteResult> callback = null)
            {
                Done(appLinkUrl, callback);
            }
        }
    }
}
