/*
 * Keeps a shop label's text and color up to date, and each instance chooses what it shows from its
 * number field. Numbers 101 to 110 get a fixed pack label from Monitor once, in Start. Numbers 1
 * to 10 show upgrade prices from the saved power levels, 13 to 15 show prices for raising the
 * displayed plane's stats, 16 shows that plane's price, and 17 shows how many upgrades the player
 * can afford. All instances share the static prices, shouldUpdate flags and possibleUpgrades
 * count. Labels up to 15 recompute only while their flag is set and then clear it, but 16 and 17
 * recompute every frame.
 */
using System;

using UnityScript.Lang;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable()]
public class AkPriceUpdater : MonoBehaviour
{
    /// <summary>
    /// Selects what the label shows; numbers that no case handles, such as 11 or 12, keep showing
    /// "000".
    /// </summary>
    public int number;
    private Text textComponent;
    private int fadeFlag;
    private Vector3 ActualScale;
    private string currentPrice;
    [System.NonSerialized()]
    public static int[] prices;
    [System.NonSerialized()]
    public static int possibleUpgrades;
    [System.NonSerialized()]
    public static bool[] shouldUpdate;
    [System.NonSerialized()]
    public static AkPriceUpdater @delegate;
    public virtual void Start()
    {
        // Every label's Start resets the shared count and prices, which wipes values other labels
        // already stored; the values come back as each label recomputes after updateAll.
        AkPriceUpdater.possibleUpgrades = 0;
        AkPriceUpdater.@delegate = this;
        this.textComponent = (Text)this.transform.GetComponent(typeof(Text));
        this.ActualScale = this.transform.localScale;
        this.currentPrice = "000";
        this.textComponent.text = "null";
        switch (this.number)
        {
            case 101:
                this.currentPrice = "" + Monitor.inAppCoinsGiven[1] + " Coins Pack.";
                break;
            case 102:
                this.currentPrice = "" + Monitor.inAppCoinsGiven[2] + " Coins Pack.";
                break;
            case 103:
                this.currentPrice = "" + Monitor.inAppCoinsGiven[3] + " Coins Pack.";
                break;
            case 104:
                this.currentPrice = "" + Monitor.inAppCoinsGiven[4] + " Coins Pack.";
                break;
            case 105:
                this.currentPrice = "" + Monitor.inAppCoinsGiven[5] + " Coins Pack.";
                break;
            case 106:
                this.currentPrice = "" + Monitor.inAppGemsGiven[1] + " Gems Pack.";
                break;
            case 107:
                this.currentPrice = "" + Monitor.inAppGemsGiven[2] + " Gems Pack.";
                break;
            case 108:
                this.currentPrice = "" + Monitor.inAppGemsGiven[3] + " Gems Pack.";
                break;
            case 109:
                this.currentPrice = "" + Monitor.inAppGemsGiven[4] + " Gems Pack.";
                break;
            case 110:
                this.currentPrice = "" + Monitor.inAppGemsGiven[5] + " Gems Pack.";
                break;
        }
        // The arrays are created once and reused by later instances.
        if (AkPriceUpdater.shouldUpdate == null)
        {
            AkPriceUpdater.shouldUpdate = new bool[25];
        }
        if (AkPriceUpdater.prices == null)
        {
            AkPriceUpdater.prices = new int[25];
        }
        for (int i = 0; i < AkPriceUpdater.prices.Length; i++)
        {
            AkPriceUpdater.prices[i] = 0;
        }
        this.updateAll();
        this.fadeFlag = -1;
    }
    public virtual void updateAll()
    {
        // Starts at 1, so index 0 is never flagged.
        for (int i = 1; i < AkPriceUpdater.shouldUpdate.Length; i++)
        {
            AkPriceUpdater.shouldUpdate[i] = true;
        }
    }
    public virtual void Update()
    {
        // The number <= 15 test runs first, so pack labels numbered above 24 never index the
        // 25-entry flag array.
        if ((this.number <= 15) && AkPriceUpdater.shouldUpdate[this.number])
        {
            if (this.number <= 10)
            {
                // Reads the price of the next level; at saved level 2 this is upgradePrice[3].
                this.currentPrice = "" + Monitor.upgradePrice[PlayerPrefs.GetInt("powerLevel_" + this.number, 0) + 1];
                // At level 5 the label shows "Done" and its price is cleared, which takes it out
                // of the affordable count.
                if (PlayerPrefs.GetInt("powerLevel_" + this.number, 0) == 5)
                {
                    this.currentPrice = "Done";
                    AkPriceUpdater.prices[this.number] = 0;
                }
            }
            if (this.number == 13)
            {
                // The price grows by 500 for every 5 points already added above the plane's base;
                // strength 60 over a base of 50 gives (10 / 5 + 1) * 500 = 1500.
                this.currentPrice = "" + ((PlaneSelection.currentStrength - PlaneSelection.strengthPercent[PlaneSelection.currentDisplayPlane]) / 5 + 1) * 500;
                if (PlaneSelection.currentStrength == PlaneSelection.strengthMaximum[PlaneSelection.currentDisplayPlane])
                {
                    this.currentPrice = "Done";
                }
            }
            if (this.number == 14)
            {
                this.currentPrice = "" + ((PlaneSelection.currentFuel - PlaneSelection.fuelPercent[PlaneSelection.currentDisplayPlane]) / 5 + 1) * 500;
                if (PlaneSelection.currentFuel == PlaneSelection.fuelMaximum[PlaneSelection.currentDisplayPlane])
                {
                    this.currentPrice = "Done";
                }
            }
            if (this.number == 15)
            {
                this.currentPrice = "" + ((PlaneSelection.currentHandling - PlaneSelection.handlingPercent[PlaneSelection.currentDisplayPlane]) / 5 + 1) * 500;
                if (PlaneSelection.currentHandling == PlaneSelection.handlingMaximum[PlaneSelection.currentDisplayPlane])
                {
                    this.currentPrice = "Done";
                }
            }
            AkPriceUpdater.shouldUpdate[this.number] = false;
        }
        // Labels 16 and 17 are not gated by shouldUpdate and refresh every frame.
        if (this.number == 16)
        {
            // A price of -1 replaces the price with a login prompt. Prices below 10 get a dollar
            // sign, and larger ones are comma-grouped coins, so 25000 becomes "25,000 coins".
            if (Monitor.planesPrice[PlaneSelection.currentDisplayPlane] == -1)
            {
                this.currentPrice = "Login To Facebook";
            }
            else
            {
                if (Monitor.planesPrice[PlaneSelection.currentDisplayPlane] < 10)
                {
                    this.currentPrice = "$" + Monitor.planesPrice[PlaneSelection.currentDisplayPlane];
                }
                else
                {
                    this.currentPrice = "" + this.stringIn00CommaFormat("" + Monitor.planesPrice[PlaneSelection.currentDisplayPlane]) + " coins";
                }
            }
        }
        if (this.number == 17)
        {
            // Shows the count from the most recent recount by any label numbered 1 to 10.
            this.currentPrice = "" + AkPriceUpdater.possibleUpgrades;
        }
        // Only upgrade labels that are not maxed set their price and recount; a maxed upgrade's
        // price was cleared above, so it leaves the count.
        if ((this.currentPrice != "Done") && (this.number <= 10))
        {
            // Runs every frame for each unmaxed upgrade label; the label stores its own price and
            // then recounts all ten against Monitor.availableCash, so the shared count follows
            // changes in cash.
            AkPriceUpdater.prices[this.number] = UnityBuiltins.parseInt(this.currentPrice);
            AkPriceUpdater.possibleUpgrades = 0;
            for (int i = 1; i <= 10; i++)
            {
                if ((AkPriceUpdater.prices[i] != 0) && (AkPriceUpdater.prices[i] <= Monitor.availableCash))
                {
                    AkPriceUpdater.possibleUpgrades++;
                }
            }
            // Affordable prices are drawn in black and unaffordable ones in a non-black color.
            if (UnityBuiltins.parseInt(this.currentPrice) <= Monitor.availableCash)
            {
                this.textComponent.color = Color.black;
            }
            else
            {
                this.textComponent.color = new Color(245f / 255f, 75f / 255f, 80f / 255f);
            }
        }
        else
        {
            // Maxed upgrades and all labels above 10 are always drawn in black.
            this.textComponent.color = Color.black;
        }
        if (this.textComponent.text != this.currentPrice)
        {
            this.textComponent.text = this.currentPrice;
        }
    }
    public virtual void scaleEffect(float scl)
    {
        // Scales to ActualScale * scl over 0.1 s, so scl 1.2 makes the label 20% larger;
        // scaleActual then brings it back.
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", this.ActualScale * scl, "time", 0.1f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "scaleActual", "oncompletetarget", this.gameObject));
    }
    public virtual void scaleActual()
    {
        // Stops any tween still running on this object before easing back to the scale saved in
        // Start.
        iTween.Stop(this.gameObject);
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", this.ActualScale, "time", 0.1f, "easetype", iTween.EaseType.easeOutBack));
    }
    public virtual string stringIn00xxxFormat(int n)
    {
        // Left-pads n with zeros to six digits, so 42 gives "000042"; values of 100000 or more
        // come back unpadded.
        return n / 10 != 0 ? n / 100 != 0 ? n / 1000 != 0 ? n / 10000 != 0 ? n / 100000 != 0 ? "" + n : "0" + n : "00" + n : "000" + n : "0000" + n : "00000" + n;
    }
    public virtual string stringIn00CommaFormat(string moneyString)
    {
        // Groups the last three digits, then pairs before them: "12345" gives "12,345", "1234567"
        // gives "12,34,567" and "12345678" gives "1,23,45,678". Strings of three characters or
        // fewer, or longer than ten, are returned unchanged.
        if ((moneyString.Length > 3) && (moneyString.Length < 6))
        {
            moneyString = ("" + moneyString.Substring(0, moneyString.Length - 3) + "," + moneyString.Substring(moneyString.Length - 3, 3));
        }
        else
        {
            if ((moneyString.Length >= 6) && (moneyString.Length < 8))
            {
                moneyString = ("" + moneyString.Substring(0, moneyString.Length - 5) + "," + moneyString.Substring(moneyString.Length - 5, 2) + "," + moneyString.Substring(moneyString.Length - 3, 3));
            }
            else
            {
                if ((moneyString.Length >= 8) && (moneyString.Length < 10))
                {
                    moneyString = ("" + moneyString.Substring(0, moneyString.Length - 7) + "," + moneyString.Substring(moneyString.Length - 7, 2) + "," + moneyString.Substring(moneyString.Length - 5, 2) + "," + moneyString.Substring(moneyString.Length - 3, 3));
                }
                else if (moneyString.Length == 10)
                {
                    // Ten-character strings split off the first digit and format the remaining
                    // nine recursively, so "1234567890" gives "1,23,45,67,890".
                    moneyString = ("" + moneyString.Substring(0, 1) + "," + this.stringIn00CommaFormat(moneyString.Substring(1)));
                }
            }
        }
        return moneyString;
    }
}
