/*
 * Works the screens outside the flight through named clicks, each test starting from StartWithCash
 * or Player.Start with an optional prefs file. Click presses a named object and runs two frames,
 * so the handler's effects on prefs, text and scene can be read straight away. The asserts read
 * PlayerPrefs keys, Text contents, bar widths from RectTransform.sizeDelta, button colours,
 * Application.loadedLevelName and statics on Monitor, PlaneSelection, AkSound and Language.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The screens outside the flight: buying plane stats and power levels, disabled buttons, settings.
public class MenuTests
{
    static void StartWithCash(string scene, int cash, string prefs = null)
    {
        Player.Start(scene, prefs);
        PlayerPrefs.SetInt("aaaa", 1);
        PlayerPrefs.SetInt("availableCash", cash);
        Host.Frames(2);
    }

    static string TextOf(string name) => Host.Named(name).GetComponent<Text>().text;
    /// <summary>
    /// A full bar is 174 wide, so p percent gives 174 * p / 100; for example, 35 gives 60.9.
    /// </summary>
    static float Width(string name) => ((RectTransform)Host.Named(name).transform).sizeDelta.x;

    static void Click(string name)
    {
        Host.Click(Host.Named(name));
        Host.Frames(2);
    }

    [Fact]
    public void StrengthUpgradesCostMoreEachStepUntilTheMaximumSaysDone()
    {
        // Plane 1 starts at strength 35 with the first step priced at 500. Each step adds 5 and
        // raises the price by 500: 35 to 40 for 500, then 45 for 1000, then 50 for 1500.
        StartWithCash("VehicleSelection", 3000);
        Assert.Equal("500", TextOf("StrengthPrice"));
        Assert.Equal(174 * 35 / 100f, Width("StrengthBar"), 3);
        Click("StrengthUpgrade");
        Assert.Equal(2500, PlayerPrefs.GetInt("availableCash"));
        Assert.Equal(40, PlayerPrefs.GetInt("strengthPercent1"));
        Assert.Equal("1000", TextOf("StrengthPrice"));
        Assert.Equal(174 * 40 / 100f, Width("StrengthBar"), 3);
        Click("StrengthUpgrade");
        Click("StrengthUpgrade");
        // 500 + 1000 + 1500: the plane's strength is at its maximum of 50.
        Assert.Equal(0, PlayerPrefs.GetInt("availableCash"));
        Assert.Equal(50, PlayerPrefs.GetInt("strengthPercent1"));
        Assert.Equal("Done", TextOf("StrengthPrice"));
        // At the maximum the price reads Done and the button takes this colour; even with 5000
        // cash a further click changes nothing and the scene stays.
        Assert.Equal(new Color(0.8039216f, 0.8039216f, 0.8039216f), Host.Named("StrengthUpgrade").GetComponent<RawImage>().color);
        PlayerPrefs.SetInt("availableCash", 5000);
        Click("StrengthUpgrade");
        Assert.Equal(50, PlayerPrefs.GetInt("strengthPercent1"));
        Assert.Equal("VehicleSelection", Application.loadedLevelName);
    }

    [Fact]
    public void PowerLevelsFollowMonitorsPricesAndTooLittleCashOpensTheInAppAlert()
    {
        // 1000 cash covers the first level of each of the six power rows, so AffordableUpgrades
        // reads 6.
        StartWithCash("Upgrades", 1000);
        Assert.Equal("1000", TextOf("Power1Price"));
        Assert.Equal("6", TextOf("AffordableUpgrades"));
        Click("Power1Upgrade");
        Assert.Equal(1, PlayerPrefs.GetInt("powerLevel_1"));
        Assert.Equal(0, PlayerPrefs.GetInt("availableCash"));
        // One level of five fills a fifth of the 174 bar; the next level costs 5000, and with 0
        // left nothing is affordable, so the badge is scaled to zero.
        Assert.Equal(174 / 5f, Width("Power1Bar"), 3);
        Assert.Equal("5000", TextOf("Power1Price"));
        Assert.Equal("0", TextOf("AffordableUpgrades"));
        Assert.Equal(Vector3.zero, Host.Named("UpgradesBadge").transform.localScale);
        // Short of 5000, the click opens InAppAlert and records the cash needed and the scene to
        // return to on Monitor.
        Click("Power1Upgrade");
        Assert.Equal("InAppAlert", Application.loadedLevelName);
        Assert.Equal(5000, Monitor.requiredCash);
        Assert.Equal("Upgrades", Monitor.prevLevelInApp);

        StartWithCash("Upgrades", 60000);
        // Row 2 is set to level 4 of 5 after start, and one frame lets the screen pick it up. The
        // last level then costs 25000 of the 60000.
        PlayerPrefs.SetInt("powerLevel_2", 4);
        Host.Frames(1);
        Click("Power2Upgrade");
        Assert.Equal(5, PlayerPrefs.GetInt("powerLevel_2"));
        Assert.Equal("Done", TextOf("Power2Price"));
        // 35000 left covers the other five rows at 1000; the finished row leaves the count.
        Assert.Equal("5", TextOf("AffordableUpgrades"));
    }

    [Fact]
    public void DisabledButtonsTakeNoClick()
    {
        // With no cash, two Next clicks show plane 3, which is not owned (planeStatus 0), so Play
        // does nothing. Previous is disabled at plane 1 and drawn at the lowered alpha, so the
        // third click leaves plane 1 showing.
        StartWithCash("VehicleSelection", 0);
        Click("Next");
        Click("Next");
        Assert.Equal(3, PlaneSelection.currentDisplayPlane);
        Assert.Equal(0, PlaneSelection.planeStatus);
        Click("PlayButton");
        Assert.Equal("VehicleSelection", Application.loadedLevelName);
        Click("Previous");
        Click("Previous");
        Assert.Equal(0.19607843f, Host.Named("Previous").GetComponent<RawImage>().color.a);
        Click("Previous");
        Assert.Equal(1, PlaneSelection.currentDisplayPlane);

        // While Monitor.isPurchasing is 1 the menu button is ignored; at 0 it leads to Menu.
        Monitor.isPurchasing = 1;
        Host.Frames(1);
        Click("MenuButton");
        Assert.Equal("VehicleSelection", Application.loadedLevelName);
        Monitor.isPurchasing = 0;
        Host.Frames(1);
        Click("MenuButton");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void SettingsAndTheChosenLanguageAreKeptAcrossARestart()
    {
        string file = Path.GetTempFileName();
        try
        {
            // The first launch writes the defaults: controls, music and effects on.
            Player.Start("MainScreen", file);
            Host.Frames(1);
            Player.Start("Settings", file);
            Host.Frames(2);
            // Turning music off stores 2 and stops the background music; effects are turned off
            // too, and Language3 saves language 3.
            Click("MusicToggle");
            Assert.Equal(2, PlayerPrefs.GetInt("music"));
            Assert.False(AkSound.backgroungMusic.isPlaying);
            Click("EffectsToggle");
            Host.Click(Host.Named("Language3"));
            Host.Frames(2);
            Assert.Equal(3, PlayerPrefs.GetInt("mylanguage"));

            // A second Start from the same file must restore both toggles off and controls on,
            // show border 3 and not border 0, and set Language.currentLanguage to 3.
            Player.Start("Settings", file);
            Host.Frames(2);
            Assert.False(Host.Named("MusicToggle").GetComponent<ButtonToggle>().isOn);
            Assert.False(Host.Named("EffectsToggle").GetComponent<ButtonToggle>().isOn);
            Assert.True(Host.Named("ControlsToggle").GetComponent<ButtonToggle>().isOn);
            Assert.True(Host.Named("LanguageBorder3").GetComponent<GUITexture>().enabled);
            Assert.False(Host.Named("LanguageBorder0").GetComponent<GUITexture>().enabled);
            Assert.Equal(3, Language.currentLanguage);
        }
        finally { File.Delete(file); }
    }
}
