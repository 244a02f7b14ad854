// Stand-in for the iOS in-app purchase plugin's manager: a billing store that is never paid here,
// so a restore finds nothing to restore.
using UnityEngine;

public class IOSInAppPurchaseManager
{
    public static readonly IOSInAppPurchaseManager instance = new IOSInAppPurchaseManager();

    public void restorePurchases() => Debug.Log("Restore purchases: nothing to restore.");
}
