/*
 * Each test starts the game with Player.Start on a scene, with or without a PlayerPrefs file, and
 * steps it with Host.Frames. It drives the game through Input and Host.Click, then checks static
 * game fields, the loaded scene name or console text gathered by Capture. Input.SetButton applies
 * at most one change per button per frame, so the tests give each press and each release its own
 * frame.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in running the game's scenes: message order, scene loads, kept PlayerPrefs.
public class EngineTests
{
    /// <summary>
    /// Console.Out is restored in finally, so an action that throws does not leave later output
    /// going into this writer.
    /// </summary>
    internal static string Capture(Action act)
    {
        var old = Console.Out;
        var text = new StringWriter();
        Console.SetOut(text);
        try { act(); }
        finally { Console.SetOut(old); }
        return text.ToString();
    }

    [Fact]
    public void AwakeRunsAtLoadStartOnTheFirstFrameAndButtonsLoadScenes()
    {
        Player.Start("MainScreen", null);
        // Monitor's Awake has run (prices set) but not its Start (no first-run defaults yet).
        Assert.Equal(1000, Monitor.upgradePrice[1]);
        Assert.Equal(0, PlayerPrefs.GetInt("aaaa"));
        Host.Frames(1);
        Assert.Equal(1, PlayerPrefs.GetInt("aaaa"));
        Assert.True(AkSound.backgroungMusic.isPlaying);

        Host.Click(Host.Named("MenuButton"));
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal("MainScreen", Monitor.prevLevelMenu);
        Host.Click(Host.Named("StatsButton"));
        Assert.Equal("Stats", Application.loadedLevelName);
        Host.Click(Host.Named("Back"));
        Assert.Equal("Menu", Application.loadedLevelName);
        // The second Back lands on MainScreen, the scene stored in Monitor.prevLevelMenu when Menu
        // was opened.
        Host.Click(Host.Named("Back"));
        Assert.Equal("MainScreen", Application.loadedLevelName);
        // The persistent music object was kept and its copies destroyed.
        Assert.Single(Engine.SceneObjects, o => o.name == "MusicPlayingScipt");
    }

    [Fact]
    public void AMouseReleasedOffAHeldButtonInTheSameFrameLetsTheButtonGo()
    {
        Player.Start("MainScreen", null);
        Host.Frames(1);
        var menu = Host.Named("MenuButton");
        Input.mousePosition = Host.Centre(menu);
        Input.SetButton("Fire1", true);
        Host.Frames(1);
        // The release is queued after the pointer has moved off the button, so when it takes
        // effect in the next frame the pointer is already away.
        Input.mousePosition = new Vector3(100, 700, 0);
        Input.SetButton("Fire1", false);
        Host.Frames(60);
        Assert.Equal(Vector3.one, menu.transform.localScale);
        Assert.Equal("MainScreen", Application.loadedLevelName);
    }

    [Fact]
    public void AnUnknownSceneIsLoggedAndNothingChanges()
    {
        Player.Start("Stats", null);
        // LoadLevel only records a pending name, so the frame stepped after it is where the load
        // is tried and the failure logged.
        string log = EngineTests.Capture(() => { Application.LoadLevel("Nowhere"); Host.Frames(1); });
        Assert.Contains("Scene 'Nowhere' couldn't be loaded", log);
        Assert.Equal("Stats", Application.loadedLevelName);
    }

    [Fact]
    public void PlayerPrefsWrittenInOneRunAreReadInTheNext()
    {
        string file = Path.GetTempFileName();
        try
        {
            Player.Start("MainScreen", file);
            Host.Frames(1);
            // The 50th Fire2 press in the top-right corner sets 5000 gems.
            Input.mousePosition = new Vector3(1000, 750, 0);
            // Press and release each get their own frame, which makes 50 full clicks over 100
            // frames.
            for (int i = 0; i < 50; i++)
            {
                Input.SetButton("Fire2", true); Host.Frames(1);
                Input.SetButton("Fire2", false); Host.Frames(1);
            }
            // Starting again on the same file begins a second run, so the 5000 gems have to come
            // back from what the first run wrote there.
            Player.Start("MainScreen", file);
            Host.Frames(1);
            Assert.Equal(5000, Monitor.availableGems);
        }
        finally { File.Delete(file); }
    }
}
