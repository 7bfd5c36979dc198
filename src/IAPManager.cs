using UnityEngine;
using IAPGame;

public class IAPManager : Singleton<IAPManager>
{
    void Awake()
    {
        // Callbacks are plain assignment, so whichever component sets them last is the one that
        // receives results.
        IAPController.onPurchaseCompleted = OnPurchasedCompleted;
        IAPController.onPurchaseFailed = OnPurchasedFailed;
        IAPController.onRestoreCompleted = OnRestoreCompleted;
    }
    void OnPurchasedCompleted(IAPPack pack)
    {
        Debug.Log("OnPurchasedCompleted");
        // The native dialog is shown just by constructing the message; the variable is unused.
        var sms = new MobileNativeMessage("Notice !","Purchase successful! Thanks for buying ^^");
        // A completed purchase of any pack removes ads, since the pack is not checked.
        RemoveAds();       
    }
    void OnPurchasedFailed(IAPPack pack)
    {
        Debug.Log("OnPurchasedFailed");
        var sms = new MobileNativeMessage("Notice !","Purchase failed! You can try this again ^^");
    }

    /// <summary>
    /// BuyProduct will check if current platform is iOS or Android
    /// then call the true function.
    /// </summary>
    /// <param name="productID">The product ID.</param>
    public void BuyProductID(string productID)
    {
        IAPController.Instance.BuyProductID(productID);
    }
   
	/// <summary>
	/// Restores the purchases.
	/// </summary>
	public void RestorePurchases () 
	{
	    IAPController.Instance.RestorePurchases();
	}

    /// <summary>
    /// Called when restore purchases successful
    /// </summary>
    /// <param name="result"></param>
    public void OnRestoreCompleted(bool result)
    {
        Debug.Log("OnRestoreCompleted " + result);
        var text = "Restore purchases successful!";
        if (result)
        {
            text = "Restore purchases successful!";
            // A successful restore is taken as owning the no-ads product.
            RemoveAds();
        } else
        {
            text = "Restore purchases failed!";
        }
        var sms = new MobileNativeMessage("Notice !", text);
    }
    public void RemoveAds()
    {
		Profile.Instance.RemoveAds = true;
		Plugin.AdmobController.instance.hideBanner();
        // Saved after the flag is set, so ads stay off after a restart.
        Profile.Instance.Save();
    }

}
