// Stand-in for the ad service (Unity Ads' Advertisement and Monetization): placements are ready
// once Initialize has run; the banner keeps the placement shown; a rewarded ad plays for a frame
// and then answers the result the host set, Finished unless set otherwise.
using System;

namespace UnityEngine.Monetization
{
    public enum ShowResult { Finished, Skipped, Failed }

    public static class Monetization
    {
        internal static bool initialized;
        /// <summary>Set by the host: how the next rewarded ad ends.</summary>
        public static ShowResult nextResult = ShowResult.Finished;

        public static void Initialize(string gameId, bool testMode) => initialized = true;
        public static bool IsReady(string placementId) => initialized;
        public static PlacementContent GetPlacementContent(string placementId)
            => initialized ? new ShowAdPlacementContent() : null;

        /// <summary>Host call: the service is down again, as before Initialize.</summary>
        public static void Reset() { initialized = false; nextResult = ShowResult.Finished; }
    }

    public class PlacementContent { }

    public class ShowAdPlacementContent : PlacementContent
    {
        public void Show(Action<ShowResult> callback)
        {
            var result = Monetization.nextResult;
            Debug.Log("[ads] rewarded ad playing");
            Engine.NextFrame(() => callback?.Invoke(result));
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady(string placementId) => Monetization.Monetization.IsReady(placementId);

        public static class Banner
        {
            public static string shown;
            public static void Show(string placementId) { shown = placementId; Debug.Log("[ads] banner " + placementId); }
        }
    }
}
