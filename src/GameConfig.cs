/*
 * Static store identifiers and link builders for rating, sharing and the developer page.
 */
using UnityEngine;

public class GameConfig
{
    public static string IOS_DEVELOPER = "YOUR_IOS_DEVELOPER_ID";
    public static string ANDROID_DEVELOPER = "Sample Studio";

    public static string PRODUCT_ID_IOS = "YOUR_IOS_APP_ID";
    public static string PRODUCT_ID_ANDROID = "com.example.yourgame";
    public static string PRODUCT_ID_NO_ADS = "removeads";

    public const string FACEBOOK_LINK = "fb://page/YOUR_FACEBOOK_PAGE_ID";
    public const string TWITTER_LINK = "https://twitter.com/samplestudio";

    public static string GetMarketUrl()
    {
        return "market://details?id=" + PRODUCT_ID_ANDROID;
    }

    public static string GetAppUrl()
    {
        return "https://play.google.com/store/apps/details?id=" + PRODUCT_ID_ANDROID;
    }
    public static string GetDeveloperUrl()
    {
        // Lists every app from the publisher whose name is ANDROID_DEVELOPER through a Play Store
        // search query.
        return "market://search?q=pub:" + ANDROID_DEVELOPER;
    }
}
