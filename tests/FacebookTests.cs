/*
 * The first test logs in and out on the title screen and checks FacebookInterface flags and
 * PlayerPrefs. The second fills the game-over friend list and taps its rows. Which button art is
 * showing is read from the name of the texture on the FacebookButton's RawImage.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Facebook through LocalFacebookManager and the SDK stand-in's local player and friends.
public class FacebookTests
{
    static Texture Picture(string name) => Host.Named(name).GetComponent<RawImage>().texture;

    [Fact]
    public void LoggingInFromTheTitleScreenOwnsPlaneTwoAndLoggingOutGoesBackToLogin()
    {
        Player.Start("MainScreen");
        Host.Frames(2);
        Assert.Equal("loginNormal", Picture("FacebookButton").name);
        Assert.Equal(0, PlayerPrefs.GetInt("planeStatus2"));
        Host.Click(Host.Named("FacebookButton"));
        Host.Frames(2);
        Assert.True(FacebookInterface.isLoggedIn && FacebookInterface.isDataLoaded);
        Assert.Equal("Sam Player", FacebookInterface.playerName);
        Assert.Equal(1, PlayerPrefs.GetInt("planeStatus2"));
        Assert.Equal("inviteNormal", Picture("FacebookButton").name);
        Host.Click(Host.Named("Logout"));
        Host.Frames(2);
        Assert.False(FacebookInterface.isLoggedIn);
        Assert.Equal("loginNormal", Picture("FacebookButton").name);
        // The plane that the login earned stays owned on the next visit, logged out.
        Application.LoadLevel("MainScreen");
        Host.Frames(2);
        Assert.Equal(1, PlayerPrefs.GetInt("planeStatus2"));
    }

    [Fact]
    public void TheGameOverListRanksScoredFriendsAndTheirRowsSendChallengesOrInvites()
    {
        GamePlayTests.Fly();
        FacebookInterface.loginRequest = true;
        Host.Frames(2);
        // Eli's photo never arrived: the rows still follow the scores and friends.
        Assert.True(LocalFacebookManager.friendImages.Remove("100006"));
        // Steps one frame at a time until GamePlay.gameOver becomes non-zero, giving up after 3000
        // frames so the test cannot hang.
        for (int i = 0; i < 3000 && GamePlay.gameOver == 0; i++) Host.Frames(1);
        Host.Frames(200);
        Host.Click(Host.Named("SkipContinue"));
        Host.Frames(60);

        var rows = Enumerable.Range(0, Host.Named("Pallets").transform.childCount).Select(i => Host.Named("Pallets").transform.GetChild(i)).ToArray();
        string Label(Transform row) => row.GetChild(1).GetComponent<GUIText>().text.Replace("\n", " ").Trim();
        int score = (int)GamePlay.score;
        // Scored friends come first, numbered from the highest score, and the player's own row is
        // fourth with the current score. Unscored friends follow without numbers, and Eli is still
        // listed although his photo was removed.
        Assert.Equal(new[] { "1. Ada 5200", "2. Ben 1800", "3. Cleo 950", "4. Sam " + score, "Dev", "Eli" }, rows.Select(Label));
        // The first three rows have one more child than the other three.
        Assert.Equal(new[] { 3, 3, 3, 2, 2, 2 }, rows.Select(r => r.childCount));

        // Points the mouse at the row, marks the scroll view as under the mouse and clicks across
        // two frames, returning what was written to the console.
        string Tap(Transform row) => EngineTests.Capture(() =>
        {
            Input.mousePosition = Host.Centre(row.gameObject);
            Engine.mouseOver = Host.Named("FacebookScrollview");
            Input.SetButton("Fire1", true); Host.Frames(1);
            Input.SetButton("Fire1", false); Host.Frames(1);
        });
        // Row 1 is Ben, a scored friend, so the tap sends a challenge carrying the player's score;
        // row 4 is Dev, who has no score and gets an invite.
        string challenge = Tap(rows[1]);
        Assert.Contains("to 100003", challenge);
        Assert.Contains("{\"challenge_score\":" + score + "}", challenge);
        string invite = Tap(rows[4]);
        Assert.Contains("to 100005", invite);
        Assert.Contains("Invite: 100005", invite);
    }
}
