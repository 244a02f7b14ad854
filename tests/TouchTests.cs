/*
 * Runs scenes as Android so input comes from Input.SetTouch, and restores LinuxPlayer and the
 * 1024x768 screen in finally. Touch sets one touch's position and phase, then runs the given
 * frames. The first test checks that a press ending off a button does not click while a press and
 * release in place does. The second uses Fly, switches controls to 2 and reloads GamePlay on a
 * 1920x1080 screen to steer with the pad.
 */
using UnityEngine;
using Xunit;

// Phones: buttons read touches, and the plane steers by the on-screen joystick.
public class TouchTests
{
    static void Touch(int id, float x, float y, TouchPhase phase, int frames)
    {
        Input.SetTouch(id, new Vector2(x, y), phase);
        Host.Frames(frames);
    }

    [Fact]
    public void OnAPhoneATapClicksAButtonAndSlidingOffCancelsIt()
    {
        Application.platform = RuntimePlatform.Android;
        try
        {
            Player.Start("MainScreen");
            Host.Frames(1);
            Vector2 menu = Host.Centre(Host.Named("MenuButton"));
            // Touch 0 begins on MenuButton but moves 200 px right before ending, so the scene
            // stays; touch 1 presses and releases in place and opens Menu.
            Touch(0, menu.x, menu.y, TouchPhase.Began, 1);
            Touch(0, menu.x + 200, menu.y, TouchPhase.Moved, 1);
            Touch(0, menu.x + 200, menu.y, TouchPhase.Ended, 2);
            Assert.Equal("MainScreen", Application.loadedLevelName);
            Touch(1, menu.x, menu.y, TouchPhase.Began, 1);
            Touch(1, menu.x, menu.y, TouchPhase.Ended, 2);
            Assert.Equal("Menu", Application.loadedLevelName);
        }
        finally { Application.platform = RuntimePlatform.LinuxPlayer; }
    }

    [Fact]
    public void WithJoystickControlsATouchOnThePadSteersThePlane()
    {
        Application.platform = RuntimePlatform.Android;
        try
        {
            GamePlayTests.Fly();
            PlayerPrefs.SetInt("controls", 2);
            // A 16:9 screen: the pads' 960x640 layout places their centres by height on y, by width on x.
            Screen.width = 1920; Screen.height = 1080;
            Application.LoadLevel("GamePlay");
            Host.Frames(2);
            Rect pad = Host.Named("JoystickPad").GetComponent<GUITexture>().screenRect;
            // The pad centre's y of 140 in the 640-high layout scales by 1080/640 to 236.25; the
            // width stays 320.
            Assert.Equal(140 * 1080 / 640f, pad.y + pad.height / 2, 3);
            Assert.Equal(320, pad.width);
            float startX = Host.Named("Plane").transform.position.x;
            Touch(0, pad.x + pad.width / 2, pad.y + pad.height / 2, TouchPhase.Began, 1);
            // Dragging from the centre to the right edge and holding for 30 frames gives a
            // joystick position of (1, 0) and moves the plane more than 0.5 right; ending the
            // touch returns x to 0.
            Touch(0, pad.x + pad.width, pad.y + pad.height / 2, TouchPhase.Moved, 30);
            Vector2 held = Host.Named("JoystickPad").GetComponent<Joystick>().position;
            Assert.Equal(1, held.x, 3);
            Assert.Equal(0, held.y, 3);
            Assert.True(Host.Named("Plane").transform.position.x > startX + 0.5f);
            Touch(0, pad.x + pad.width, pad.y + pad.height / 2, TouchPhase.Ended, 1);
            Assert.Equal(0, Host.Named("JoystickPad").GetComponent<Joystick>().position.x);
        }
        finally { Application.platform = RuntimePlatform.LinuxPlayer; Screen.width = 1024; Screen.height = 768; }
    }
}
