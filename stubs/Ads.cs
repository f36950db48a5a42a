// Stand-in for the Unity Ads service (UnityEngine.Monetization and UnityEngine.Advertisements): no
// ad is fetched or shown. Placements are ready once initialised, each call prints what it would
// show, and a video ends on the next frame as finished.
using System;
using System.Collections;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public static class Advertisement
    {
        internal static bool initialized;

        /// <summary>
        /// gameId and testMode are ignored and initialisation completes at once, whereas the real
        /// service initialises asynchronously.
        /// </summary>
        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return initialized;
        }

        public static class Banner
        {
            public static void Show(string placementId)
            {
                Console.WriteLine("Banner shown: " + placementId);
            }

            public static void Hide(bool destroy)
            {
                Console.WriteLine("Banner hidden");
            }
        }
    }
}

namespace UnityEngine.Monetization
{
    using UnityEngine.Advertisements;

    public static class Monetization
    {
        internal static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return initialized;
        }

        public static PlacementContent GetPlacementContent(string placementId)
        {
            return new ShowAdPlacementContent { placementId = placementId };
        }
    }

    public class PlacementContent
    {
        public string placementId { get; internal set; }
    }

    public class ShowAdCallbacks
    {
        public Action<ShowResult> finishCallback;
    }

    public class ShowAdPlacementContent : PlacementContent
    {
        public void Show(ShowAdCallbacks callbacks = null)
        {
            Console.WriteLine("Ad shown: " + placementId);
            Host.Begin(Finish(callbacks), null);
        }

        IEnumerator Finish(ShowAdCallbacks callbacks)
        {
            yield return null;
            Console.WriteLine("Ad finished: " + placementId);
            callbacks?.finishCallback?.Invoke(ShowResult.Finished);
        }
    }
}
