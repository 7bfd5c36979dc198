/*
 * Wraps Unity Ads behind a scene singleton that survives scene loads. ShowVideo plays the default
 * placement, and ShowRewardedVideo logs an analytics event and plays the rewarded placement. The
 * rewarded result is passed to onWatchVideoCompleted: true only when the ad finished, false when
 * it failed or was skipped.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using UnityEngine.Analytics;

public class UnityAdsManager : MonoBehaviour
{
    /// <summary>
    /// Static so listeners can subscribe before an instance exists; a null value means no listener
    /// is notified.
    /// </summary>
    public static UnityAction<bool> onWatchVideoCompleted;

    VideoLocation m_VideoLocation;
    public string rewardedVideo = "rewardedVideo";
    /// <summary>
    /// Falls back to a scene search when Awake has not yet run; it returns null if no
    /// UnityAdsManager is in the scene.
    /// </summary>
    public static UnityAdsManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = FindObjectOfType<UnityAdsManager>();
                if (m_Instance != null)
                    DontDestroyOnLoad(m_Instance.gameObject);
            }

            return m_Instance;
        }
    }
    private static UnityAdsManager m_Instance;

    void Awake()
    {
        // The first instance keeps itself across scene loads, and any later copy destroys its own
        // GameObject.
        if (m_Instance == null)
        {
            //If I am the first instance, make me the Singleton
            m_Instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            //If a Singleton already exists and you find
            //another reference in scene, destroy it!
            if (this != m_Instance)
                Destroy(gameObject);
        }
    }

    public void ShowVideo()
    {
        Debug.Log("ShowVideo");
        // When no ad is ready, nothing is shown and no error is raised.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    public void ShowRewardedVideo(VideoLocation location = VideoLocation.UnlockPlayer)
    {
        Debug.Log("ShowRewardedVideo " + location);
        m_VideoLocation = location;

        // The analytics event is sent even when no ad is ready to show.
        Analytics.CustomEvent("ShowRewardedVideo", new Dictionary<string, object>
            {
                { "location", location.ToString() }
            });
        
        var options = new ShowOptions();
        options.resultCallback = ShowRewardVideoCallback;

        // When no ad is ready the result callback never runs, so listeners receive neither true
        // nor false.
        if (Advertisement.IsReady())
        {
           Advertisement.Show(rewardedVideo, options);
        }
    }

    void ShowRewardVideoCallback(ShowResult result)
    {
        string text = string.Empty;
        switch (result)
        {
            // Only a finished ad counts as watched; the rest of the reward is left to the
            // listener.
            case ShowResult.Finished:
               
                Debug.Log("Ad Finished. Rewarding player...");
                if (onWatchVideoCompleted != null)
                    onWatchVideoCompleted(true);

                break;
            case ShowResult.Failed:
            // Failed and Skipped share one branch, so a skipped ad gives no reward.
            case ShowResult.Skipped:
                Debug.Log("Ad failed");
                text = "Watching video is not complete!";
                if (onWatchVideoCompleted != null)
                    onWatchVideoCompleted(false);
                break;
        }
        
    }
	
    public bool IsReady()
    {
        // Lets callers check readiness first, since both Show methods do nothing when no ad is
        // ready.
        return Advertisement.IsReady();
    }
    
}

public enum VideoLocation
{
    UnlockPlayer
}
