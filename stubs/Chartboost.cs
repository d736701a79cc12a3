// A plain stand-in for the Chartboost SDK: More Apps is ready once cached, and auto-caching keeps a
// shown location ready; a rewarded video, once shown, raises didCompleteRewardedVideo.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");
        readonly string name;

        CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> moreApps = new HashSet<CBLocation>();

        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        internal static void Reset()
        {
            moreApps.Clear();
            didCompleteRewardedVideo = null;
        }

        public static void cacheMoreApps(CBLocation location)
        {
            moreApps.Add(location);
            Debug.Log("Chartboost: More Apps cached for " + location);
        }

        public static bool hasMoreApps(CBLocation location)
        {
            return moreApps.Contains(location);
        }

        public static void showMoreApps(CBLocation location)
        {
            Debug.Log("Chartboost: shows More Apps at " + location);
        }

        public static void showInterstitial(CBLocation location)
        {
            Debug.Log("Chartboost: shows an interstitial at " + location);
        }

        public static void showRewardedVideo(CBLocation location)
        {
            Debug.Log("Chartboost: shows a rewarded video at " + location);
            // Completion fires at once with a reward of 0, where the real SDK raises it only after
            // the viewer finishes the video.
            didCompleteRewardedVideo?.Invoke(location, 0);
        }
    }
}
