// Stand-in for the AdMob plug-in's controller (Plugin.AdmobController): no ad network is
// reached; the banner and interstitials it would show are printed, and none once the profile
// has ads removed.
using System;
using UnityEngine;

namespace Plugin
{
    public class AdmobController : MonoBehaviour
    {
        public static AdmobController instance;
        int interstitialCalls;

        void Awake()
        {
            instance = this;
        }

        void Start()
        {
            if (!Profile.Instance.RemoveAds)
                Console.WriteLine("[ads] banner");
        }

        public void hideBanner() => Console.WriteLine("[ads] banner hidden");

        public void showInterstitial()
        {
            if (!Profile.Instance.RemoveAds)
                Console.WriteLine("[ads] interstitial");
        }

        /// <summary>Shows one on every third call.</summary>
        public void showInterstitialWithCount()
        {
            if (++interstitialCalls % 3 == 0)
                showInterstitial();
        }
    }
}
