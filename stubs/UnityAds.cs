// Stand-in for Unity Ads (UnityEngine.Advertisements) and Unity Analytics
// (UnityEngine.Analytics). No ad network is reached: a video is always ready, its showing is
// printed, and a rewarded video ends with the result of the view, Finished unless a test sets
// another. Analytics events are printed.
using System;
using System.Collections.Generic;
using System.Linq;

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
        /// <summary>How the viewer leaves the next rewarded videos.</summary>
        public static ShowResult viewResult = ShowResult.Finished;

        public static bool IsReady() => true;

        public static void Show() => Console.WriteLine("[ads] video");

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("[ads] rewarded video " + placementId);
            options.resultCallback?.Invoke(viewResult);
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) =>
            Console.WriteLine("[analytics] " + customEventName + string.Concat((eventData ?? new Dictionary<string, object>()).Select(p => " " + p.Key + "=" + p.Value)));
    }
}
