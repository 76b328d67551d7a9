// Stand-in for the engine's ads service (UnityEngine.Advertisements), with no network: supported
// unless the host turns that off, ready once initialised; an ad shown is printed, and a rewarded ad
// is watched to its end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isSupported { get; internal set; } = true;
        public static bool isInitialized { get; internal set; }

        public static void Initialize(string gameId) => isInitialized = isSupported;

        public static bool IsReady() => isInitialized;

        public static bool IsReady(string placementId) => isInitialized;

        public static void Show() => Host.Print("ad: shown");

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Host.Print($"ad: {placementId} shown, watched to its end");
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
