/*
 * Runs the Garage scene and works its buttons by writing VehicleDisplayRotation's statics
 * (selectedColour, selectedUpgrade, buyVehicleFlag, targetDisplayedCar, navigate) and stepping
 * frames. It then reads PlayerPrefs, the alert objects and the visible labels. StartGarage gives
 * each test a fresh start with "aaaa" set to 1 and a chosen amount of cash. LabelShowing returns
 * the text of an active GUIText that matches exactly, or null when none is showing, so
 * Assert.NotNull means the label is on screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The car garage screen, driven by the statics that its buttons set.
public class GarageTests
{
    static void StartGarage(int cash)
    {
        Player.Start("Garage");
        PlayerPrefs.SetInt("aaaa", 1);
        PlayerPrefs.SetInt("availableCash", cash);
        Host.Frames(2);
    }

    static string LabelShowing(string text) =>
        Engine.SceneObjects.Select(o => o.guiText).FirstOrDefault(g => g != null && g.gameObject.activeInHierarchy && g.text == text)?.text;

    [Fact]
    public void PaintsAreBoughtWithEnoughCashAndRolledBackWithout()
    {
        // 500 cash is too little for paint 2: the selection falls back to colour 1, no alert
        // opens, and the tick sound plays.
        StartGarage(500);
        VehicleDisplayRotation.selectedColour = 2;
        Host.Frames(1);
        Assert.Equal(1, VehicleDisplayRotation.selectedColour);
        Assert.False(Host.Named("AlertGroup").activeSelf);
        Assert.Contains(Host.Named("Garage").GetComponent<AudioSource>().oneShots, c => c.name == "tick");

        // With 5000 the alert2 confirm shows the 1000 price. buyVehicleFlag 3 confirms: 4000 is
        // left, paintStatus1_2 is marked, colour 2 is saved for car 1, and Car1Body is retextured.
        StartGarage(5000);
        VehicleDisplayRotation.selectedColour = 2;
        Host.Frames(2);
        Assert.True(Host.Named("AlertGroup").activeSelf);
        Assert.Equal("alert2", Host.Named("Alert").GetComponent<GUITexture>().texture.name);
        Assert.NotNull(LabelShowing("1000"));
        VehicleDisplayRotation.buyVehicleFlag = 3;
        Host.Frames(3);
        Assert.Equal(4000, PlayerPrefs.GetInt("availableCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("paintStatus1_2"));
        Assert.Equal(2, PlayerPrefs.GetInt("selectedColour1"));
        Assert.Equal("Car1Paint2", Host.Named("Car1Body").GetComponent<Renderer>().material.mainTexture.name);
    }

    [Fact]
    public void UpgradesAddFiveAtAPriceThatGrowsUntilTheCapMarksMinusOne()
    {
        // The second Start reads the prefs back from the file, so speedPercernt1 is already 55
        // when the screen prices its upgrades.
        string file = System.IO.Path.GetTempFileName();
        Player.Start("Garage", file);
        PlayerPrefs.SetInt("aaaa", 1);
        PlayerPrefs.SetInt("speedPercernt1", 55);
        PlayerPrefs.SetInt("availableCash", 10000);
        Player.Start("Garage", file);
        Host.Frames(2);
        // (55 - 40) / 5 + 1 steps of 500.
        Assert.Equal(2000, VehicleDisplayRotation.upgradePrice[1]);
        VehicleDisplayRotation.selectedUpgrade = 1;
        Host.Frames(1);
        Assert.NotNull(LabelShowing("2000"));
        VehicleDisplayRotation.buyVehicleFlag = 3;
        Host.Frames(2);
        Assert.Equal(60, PlayerPrefs.GetInt("speedPercernt1"));
        Assert.Equal(8000, PlayerPrefs.GetInt("availableCash"));
        // One buy adds 5 to reach 60, costs 2000 (10000 to 8000), and raises the price by 500.
        Assert.Equal(2500, VehicleDisplayRotation.upgradePrice[1]);
        Assert.NotNull(LabelShowing("60"));
        VehicleDisplayRotation.selectedUpgrade = 1;
        Host.Frames(1);
        VehicleDisplayRotation.buyVehicleFlag = 3;
        Host.Frames(2);
        // Car 1's speed cap is 65.
        Assert.Equal(65, PlayerPrefs.GetInt("speedPercernt1"));
        // The second buy reaches car 1's cap of 65, so -1 replaces the price.
        Assert.Equal(-1, VehicleDisplayRotation.upgradePrice[1]);
        PlayerPrefs.Load(null);
        System.IO.File.Delete(file);
    }

    [Fact]
    public void ALockedCarShowsItsPriceAndNavigatingSlidesTheFramesToTheMenu()
    {
        // With 0 cash car 2 shows alone and locked, with its price label. navigate 1 still leaves
        // the scene as Garage after 5 frames and only reaches Menu after 20 more.
        StartGarage(0);
        VehicleDisplayRotation.targetDisplayedCar = 2;
        Host.Frames(1);
        Assert.True(Host.Named("Car2").activeSelf);
        Assert.False(Host.Named("Car1").activeSelf);
        Assert.True(Host.Named("Lock").activeSelf);
        Assert.NotNull(LabelShowing("$0.99"));
        VehicleDisplayRotation.navigate = 1;
        Host.Frames(5);
        Assert.Equal("Garage", Application.loadedLevelName);
        Host.Frames(20);
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
