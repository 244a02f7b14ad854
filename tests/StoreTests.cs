/*
 * Walks the Store and VehicleSelection scenes through purchase clicks and checks JCBridge's
 * outcome on the response panel, Monitor.isPurchasing and PlayerPrefs. Purchases fail unless
 * InAppStore.SetPaying(true) is called, and the paying test resets it in finally. Click presses a
 * named object and runs two frames; Heading reads the response panel's title.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// JCBridge's purchase requests through the store stand-in.
public class StoreTests
{
    static void Click(string name)
    {
        Host.Click(Host.Named(name));
        Host.Frames(2);
    }

    static string Heading => Host.Named("ResponseHeading").GetComponent<Text>().text;

    [Fact]
    public void AnUnpaidPackFailsAndTheAlertsOkGivesTheButtonsBack()
    {
        Player.Start("MainScreen");
        Host.Frames(1);
        Click("StoreButton");
        Click("CoinPack1");
        // A failed pack leaves isPurchasing at 2 with the panel up and no cash. Back is refused
        // until ResponseOk resets it to 0 and hides the panel.
        Assert.Equal(2, Monitor.isPurchasing);
        Assert.True(Host.Named("ResponsePanel").active);
        Assert.Equal("Purchase Unsuccessful!", Heading);
        Assert.Equal(0, PlayerPrefs.GetInt("availableCash"));
        Click("Back");
        Assert.Equal("Store", Application.loadedLevelName);
        Click("ResponseOk");
        Assert.Equal(0, Monitor.isPurchasing);
        Assert.False(Host.Named("ResponsePanel").active);
        Click("Back");
        Assert.Equal("MainScreen", Application.loadedLevelName);
    }

    [Fact]
    public void AfterAFailedPlanePurchaseALockedPlanesPlayStaysRefused()
    {
        Player.Start("VehicleSelection");
        Host.Frames(2);
        // Four Next clicks go from plane 1 to plane 5.
        for (int i = 0; i < 4; i++) Click("Next");
        Click("BuyPlane");
        Assert.Equal("Purchase Unsuccessful!", Heading);
        // Back on the owned plane while the alert shows, so the purchase disabled an enabled Play.
        for (int i = 0; i < 4; i++) Click("Previous");
        Click("ResponseOk");
        for (int i = 0; i < 4; i++) Click("Next");
        // After the alert closes, Play is still refused on the locked plane, while the owned first
        // plane starts GamePlay.
        Click("PlayButton");
        Assert.Equal("VehicleSelection", Application.loadedLevelName);
        for (int i = 0; i < 4; i++) Click("Previous");
        Click("PlayButton");
        Assert.Equal("GamePlay", Application.loadedLevelName);
    }

    [Fact]
    public void APayingStoreDeliversCoinsGemsAndPlaneFive()
    {
        InAppStore.SetPaying(true);
        try
        {
            Player.Start("MainScreen");
            Host.Frames(1);
            Click("StoreButton");
            Click("CoinPack1");
            Assert.Equal("Purchase Successful!", Heading);
            // CoinPack1 adds 15000 cash, and GemPack2 adds 75 gems to the 3 a new player has.
            Assert.Equal(15000, PlayerPrefs.GetInt("availableCash"));
            Click("ResponseOk");
            Click("GemPack2");
            Assert.Equal(3 + 75, PlayerPrefs.GetInt("availableGems"));
            Click("ResponseOk");

            Player.Start("VehicleSelection");
            Host.Frames(2);
            for (int i = 0; i < 4; i++) Click("Next");
            Assert.Equal(5, PlaneSelection.currentDisplayPlane);
            Click("BuyPlane");
            // Buying plane 5 sets planeStatus5 to 1.
            Assert.Equal(1, PlayerPrefs.GetInt("planeStatus5"));
            Assert.Equal("Purchase Successful!", Heading);
        }
        finally { InAppStore.SetPaying(false); }
    }
}
