/*
 * Holds shared shop state in static fields: price and reward tables filled in Awake, and the
 * player's cash and gem balances loaded in Start. The tables are 1-based, so index 0 and any
 * unlisted entries read 0. On the first run, Start writes default PlayerPrefs values before it
 * reads the balances.
 */
using UnityEngine;

[System.Serializable]
public class Monitor : MonoBehaviour
{
    public static int isPurchasing;
    public static string responseHeading, responseDescription;
    public static string prevLevelMenu, prevLevelStore, prevLevelInApp;
    public static int[] upgradePrice;
    public static float[] planesPrice;
    public static int[] inAppCoinsGiven;
    public static float[] inAppCoinsPrice;
    public static int[] inAppGemsGiven;
    public static float[] inAppGemsPrice;
    public static int availableCash, availableGems;
    public static int requiredCash, requiredGems;
    public virtual void Awake()
    {
        // Indices 1 to 5 hold the upgrade costs; slots 0 and 6 to 14 stay 0.
        upgradePrice = new int[15];
        upgradePrice[1] = 1000;
        upgradePrice[2] = 5000;
        upgradePrice[3] = 10000;
        upgradePrice[4] = 15000;
        upgradePrice[5] = 25000;
        // Read alongside inAppCoinsPrice at the same index, e.g. index 2 holds 40000 and 1.99.
        inAppCoinsGiven = new int[10];
        inAppCoinsGiven[1] = 15000;
        inAppCoinsGiven[2] = 40000;
        inAppCoinsGiven[3] = 75000;
        inAppCoinsGiven[4] = 120000;
        inAppCoinsGiven[5] = 250000;
        inAppCoinsPrice = new float[10];
        inAppCoinsPrice[1] = 0.99f;
        inAppCoinsPrice[2] = 1.99f;
        inAppCoinsPrice[3] = 2.99f;
        inAppCoinsPrice[4] = 3.99f;
        inAppCoinsPrice[5] = 9.99f;
        inAppGemsGiven = new int[10];
        inAppGemsGiven[1] = 25;
        inAppGemsGiven[2] = 75;
        inAppGemsGiven[3] = 135;
        inAppGemsGiven[4] = 240;
        inAppGemsGiven[5] = 540;
        inAppGemsPrice = new float[10];
        inAppGemsPrice[1] = 0.99f;
        inAppGemsPrice[2] = 1.99f;
        inAppGemsPrice[3] = 2.99f;
        inAppGemsPrice[4] = 3.99f;
        inAppGemsPrice[5] = 9.99f;
        // Only indices 1 to 6 are set; the rest of the 15 slots stay 0.
        planesPrice = new float[15];
        planesPrice[1] = 0;
        planesPrice[2] = -1;
        planesPrice[3] = 35000;
        planesPrice[4] = 80000;
        planesPrice[5] = 0.99f;
        planesPrice[6] = 1.99f;
        isPurchasing = 0;
    }
    public virtual void Start()
    {
        // The key is missing on a fresh install, so GetInt returns 0 and the defaults below are
        // written once. Setting the key to 1 skips this block on later runs.
        if (PlayerPrefs.GetInt("aaaa") == 0)
        {
            PlayerPrefs.SetInt("aaaa", 1);
            PlayerPrefs.SetInt("availableCash", 0);
            PlayerPrefs.SetInt("availableGems", 3);
            PlayerPrefs.SetInt("controls", 1);
            PlayerPrefs.SetInt("music", 1);
            PlayerPrefs.SetInt("effects", 1);
        }
        // Read after the seeding above, so a first run yields 0 cash and 3 gems.
        availableCash = PlayerPrefs.GetInt("availableCash", 0);
        availableGems = PlayerPrefs.GetInt("availableGems", 0);
    }
    public virtual void Update()
    { }
}
