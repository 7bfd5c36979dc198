using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class FAManager : Singleton<FAManager>
{
    public void OnGameOver(GameMode gamemode)
    {   
        string eventOver = "GameOver";

        Analytics.CustomEvent(eventOver, new Dictionary<string, object>
        {
            { "gamemode", gamemode.ToString() }
        });

    }
    public void OnStartMatch(GameMode gamemode)
    {
        string eventStart= "StartMatch";
      

        Analytics.CustomEvent(eventStart, new Dictionary<string, object>
        {
            { "gamemode", gamemode.ToString() }
        });
    }
    public void OnClickButton(string btnName)
    {

        string eventBtn = "ClickButton";


        Analytics.CustomEvent(eventBtn, new Dictionary<string, object>
        {
            { "button", btnName }
        });
    }

    public void BuyNoAds()
    {
        // Event with no parameters.
        Analytics.CustomEvent("BuyNoAds", null);
    }

    public void RestoreIAP()
    {
        Analytics.CustomEvent("RestoreIAP", null);
    }

    /// <summary>
    /// The id is reported as "skin_" plus the number, e.g. id 2 gives "skin_2".
    /// </summary>
    public void WatchVideoAds(int id)
    {
        string eventBtn = "WatchVideoAds";


        Analytics.CustomEvent(eventBtn, new Dictionary<string, object>
        {
            { "skin", "skin_"+ id }
        });
    }
}
