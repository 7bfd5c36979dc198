/*
 * Sends Unity Analytics custom events for match start, game over, button clicks, purchases,
 * restores and rewarded-video skins. Each method posts one named event, and most carry a single
 * string parameter.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class FAManager : Singleton<FAManager>
{
    public void OnGameOver(GameMode gamemode)
    {   
        Analytics.CustomEvent("GameOver", new Dictionary<string, object>
        {
            { "gamemode", gamemode.ToString() }
        });

    }
    public void OnStartMatch(GameMode gamemode)
    {
        Analytics.CustomEvent("StartMatch", new Dictionary<string, object>
        {
            { "gamemode", gamemode.ToString() }
        });
    }
    public void OnClickButton(string btnName)
    {
        Analytics.CustomEvent("ClickButton", new Dictionary<string, object>
        {
            { "button", btnName }
        });
    }

    public void BuyNoAds()
    {
        // A null parameter dictionary sends the event with its name only, as RestoreIAP does too.
        Analytics.CustomEvent("BuyNoAds", null);
    }

    public void RestoreIAP()
    {
        Analytics.CustomEvent("RestoreIAP", null);
    }

    public void WatchVideoAds(int id)
    {
        Analytics.CustomEvent("WatchVideoAds", new Dictionary<string, object>
        {
            { "skin", "skin_"+ id }
        });
    }
}
