// Stand-in for the iOS in-app purchase plugin's manager: it restores what the store stand-in
// (StorePlugins.cs) was paid for, which is nothing unless a test made it pay.
using UnityEngine;

public class IOSInAppPurchaseManager
{
    public static readonly IOSInAppPurchaseManager instance = new IOSInAppPurchaseManager();

    public void restorePurchases() =>
        Debug.Log(InAppStore.Bought.Count == 0 ? "Restore purchases: nothing to restore." : "Restore purchases: " + string.Join(", ", InAppStore.Bought));
}
