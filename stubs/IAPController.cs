// Stand-in for the in-app purchase plug-in (IAPGame.IAPController, IAPPack). No store is
// reached and nothing is paid: a buy fails and a restore finds nothing, unless a test's own
// call has put the product in `paid`. No start, setting or command of the example does.
using System;
using System.Collections.Generic;

namespace IAPGame
{
    public class IAPPack
    {
        public string productId;
    }

    public class IAPController
    {
        public static readonly IAPController Instance = new IAPController();
        public static Action<IAPPack> onPurchaseCompleted;
        public static Action<IAPPack> onPurchaseFailed;
        public static Action<bool> onRestoreCompleted;

        /// <summary>The products the buyer has paid for; only tests add to it.</summary>
        public static readonly HashSet<string> paid = new HashSet<string>();

        public void BuyProductID(string productId)
        {
            var pack = new IAPPack { productId = productId };
            if (paid.Contains(productId))
            {
                onPurchaseCompleted?.Invoke(pack);
                return;
            }
            Console.WriteLine("[store] " + productId + " not paid");
            onPurchaseFailed?.Invoke(pack);
        }

        public void RestorePurchases() => onRestoreCompleted?.Invoke(paid.Count > 0);
    }
}
