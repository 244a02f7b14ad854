/*
 * Drives whole flights through Host frames and clicks, then checks the game's statics, named scene
 * objects and saved PlayerPrefs. Fly is the shared entry: it opens plane selection, marks every
 * first-run instruction pref as seen and presses Play, and TouchTests also builds on it. Each test
 * then steps frames, writes fields on GamePlay.@delegate or static flags such as gameOver,
 * isPaused and distance, and reads the outcome from Text components, transforms and prefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The flight: crash, continue, game-over stats, and the rules they rest on.
public class GamePlayTests
{
    /// <summary>From plane selection (which writes the planes' stats) into a flight, the first-run instructions already seen.</summary>
    internal static void Fly()
    {
        // The prefs are written after this first frame, so they are in place before Play is
        // pressed and the flight begins.
        Player.Start("VehicleSelection", null);
        Host.Frames(1);
        foreach (var seen in new[] { "tiltInstruction", "obstaclesInstruction", "coinsInstruction", "fuelsInstruction", "powersInstruction", "shootInstruction" })
            PlayerPrefs.SetInt(seen, 1);
        Host.Click(Host.Named("PlayButton"));
        Host.Frames(1);
    }

    static string TextOf(string name) => Host.Named(name).GetComponent<Text>().text;

    [Fact]
    public void ACrashEndsInTheContinueAlertAndThenTheCountedStats()
    {
        Fly();
        // Up to 3000 frames of unsteered flight, stopping on the first frame gameOver leaves 0;
        // the asserts then expect state 1 with health or fuel spent.
        for (int i = 0; i < 3000 && GamePlay.gameOver == 0; i++) Host.Frames(1);
        Assert.Equal(1, GamePlay.gameOver);
        Assert.True(GamePlay.@delegate.currentHealth <= 0 || GamePlay.@delegate.fuel <= 0);
        // After 200 frames the continue alert should be up; SkipContinue moves gameOver from 1 to
        // 2 and swaps GamePlayCanvas for GameOverCanvas.
        Host.Frames(200);
        Assert.True(Host.Named("ContinueAlert").active);
        Host.Click(Host.Named("SkipContinue"));
        Assert.Equal(2, GamePlay.gameOver);
        Assert.True(Host.Named("GameOverCanvas").active);
        Assert.False(Host.Named("GamePlayCanvas").active);
        // The 300 frames give the stats time to count up, so each text has reached its final value
        // before it is compared.
        Host.Frames(300);
        int score = (int)GamePlay.score;
        Assert.True(score > 0);
        Assert.Equal(score.ToString(), TextOf("ScoreStat"));
        Assert.Equal(GamePlay.@delegate.coinsCollected.ToString(), TextOf("CoinsStat"));
        Assert.Equal(GamePlay.@delegate.distanceInMiles + " Miles", TextOf("DistanceStat"));
        // A first game is a new best: saved, and the best-score stamp lands.
        Assert.Equal(score, PlayerPrefs.GetInt("playerScore"));
        Assert.Equal(GamePlay.@delegate.coinsCollected, PlayerPrefs.GetInt("coinsCollected"));
        Assert.Equal(new Vector3(1, 1, 1), Host.Named("BestScore").transform.localScale);
    }

    [Fact]
    public void AFinalScoreOfZeroIsCountedOnceAndThenTheCoins()
    {
        Fly();
        for (int i = 0; i < 3000 && GamePlay.gameOver == 0; i++) Host.Frames(1);
        // Zeroing the score while the continue alert is pending makes the count run to a target of
        // 0; ScoreStat must still read "0" and CoinsStat must still count up afterwards.
        GamePlay.score = 0;
        Host.Frames(200);
        Host.Click(Host.Named("SkipContinue"));
        Host.Frames(300);
        Assert.Equal("0", TextOf("ScoreStat"));
        Assert.True(GamePlay.@delegate.coinsCollected > 2);
        Assert.Equal(GamePlay.@delegate.coinsCollected.ToString(), TextOf("CoinsStat"));
    }

    /// <summary>Lifts the plane above the rows of obstacles and coins, then puts an obstacle of the given damage on it.</summary>
    static float HitWithPower(int power)
    {
        var game = GamePlay.@delegate;
        game.currentPower = power;
        // An end time of int.MaxValue keeps the power from running out while the hit is checked.
        game.powerEndTime = int.MaxValue;
        float before = game.currentHealth;
        var plane = Host.Named("Plane").transform;
        var obstacle = new GameObject("TestObstacle");
        obstacle.transform.position = plane.position;
        obstacle.AddComponent<BoxCollider>();
        var attributes = obstacle.AddComponent<Attributes>();
        attributes.type = 1;
        attributes.itag = 10;
        Host.Frames(1);
        // The obstacle is removed after its one frame of contact, so each call measures a single
        // hit.
        Object.Destroy(obstacle);
        Host.Frames(1);
        return before - game.currentHealth;
    }

    [Fact]
    public void ShieldAndBoostTakeNoDamageAndOtherwiseTheObstacleCostsItsTag()
    {
        Fly();
        // Holding Vertical at 1 for 120 frames climbs above y = 3, clear of the rows, so only the
        // test obstacle reaches the plane.
        Input.SetAxis("Vertical", 1);
        Host.Frames(120);
        Assert.True(Host.Named("Plane").transform.position.y > 3);
        // Powers 3 and 4 absorb the hit; power 0 loses exactly the obstacle's itag of 10.
        Assert.Equal(0, HitWithPower(3));
        Assert.Equal(0, HitWithPower(4));
        Assert.Equal(10, HitWithPower(0));
        // health is currentHealth as a percentage of fullHealth; for example, 90 left of 100 gives
        // 90.
        Assert.Equal((GamePlay.@delegate.currentHealth / GamePlay.@delegate.fullHealth) * 100, GamePlay.@delegate.health);
    }

    [Fact]
    public void APauseMovesThePowerEndTimeOnByItsLength()
    {
        Fly();
        var game = GamePlay.@delegate;
        game.currentPower = 2;
        // powerEndTime is in milliseconds of Time.time, here ten seconds ahead.
        game.powerEndTime = (int)(Time.time * 1000) + 10000;
        Host.Frames(1);
        int endTime = game.powerEndTime;
        // The log captured during the pause click must include the interstitial ad line.
        string log = EngineTests.Capture(() => { Host.Click(Host.Named("Pause")); Host.Frames(1); });
        Assert.Equal(1, GamePlay.isPaused);
        Assert.True(Host.Named("PauseAlert").active);
        Assert.Contains("Interstitial ad shown", log);
        // The 2000 to 2100 ms range means the 120 paused frames count as about two seconds, added
        // to the end time when play resumes.
        Host.Frames(120);
        Host.Click(Host.Named("Pause"));
        Assert.Equal(0, GamePlay.isPaused);
        Host.Frames(1);
        Assert.InRange(game.powerEndTime - endTime, 2000, 2100);
    }

    [Fact]
    public void EachContinueCostsDoubleTheLastAndTooFewGemsOpenTheGemsAlert()
    {
        Fly();
        // A new player has 3 gems. The first continue costs 1 (leaving 2), the second costs 2
        // (leaving 0), and the next price doubles to 4.
        Assert.Equal(3, PlayerPrefs.GetInt("availableGems"));
        int[] gemsAfter = { 2, 0 };
        foreach (int gems in gemsAfter)
        {
            // Zero health ends the flight; 250 frames bring up the continue alert, and Continue
            // puts gameOver back to 0.
            GamePlay.@delegate.currentHealth = 0;
            Host.Frames(250);
            Host.Click(Host.Named("Continue"));
            Assert.Equal(0, GamePlay.gameOver);
            Assert.Equal(gems, PlayerPrefs.GetInt("availableGems"));
        }
        Assert.Equal(4, GamePlay.gemsToContinue);
        GamePlay.@delegate.currentHealth = 0;
        Host.Frames(250);
        Host.Click(Host.Named("Continue"));
        // With 0 gems against a price of 4, Continue opens GemsBuyAlert and records 4 in
        // Monitor.requiredGems.
        Assert.True(Host.Named("GemsBuyAlert").active);
        Assert.Equal(4, Monitor.requiredGems);
    }

    [Fact]
    public void ABossComesAfterTheBossDistanceAndBeatingItMovesTheLevelOn()
    {
        Fly();
        var game = GamePlay.@delegate;
        // The distance starts far enough along for the boss to come quickly; Jump stays held while
        // the loop below runs for up to 4000 frames, or until the level changes.
        GamePlay.distance = 17 * 0.12f;
        Input.SetButton("Jump", true);
        for (int i = 0; i < 4000 && game.actualCurrentLevel == 1; i++)
        {
            // Kept flying: this test is about the boss and the roads, not the crash.
            game.currentHealth = game.fullHealth;
            game.currentFuel = game.fullFuel;
            Host.Frames(1);
        }
        Assert.Equal(1, game.bossesDefeated);
        Assert.False(Host.Named("Boss1").activeSelf);
        Assert.Equal(2, game.actualCurrentLevel);
        Assert.Equal("roadA2", game.roadMaterial_111.mainTexture.name);
    }

    [Fact]
    public void ABossTurretFiresOneChainAfterItsWaitAlongTheLineToThePlane()
    {
        Fly();
        Host.Named("Boss2").active = true;
        Host.Frames(1);
        // A boss being fought, while the turret's Start still waits for the plane.
        BossManager.strength = 10;
        // Over 60 frames exactly one BossBullet clone must exist and no exception may be logged.
        string log = EngineTests.Capture(() => Host.Frames(60));
        Assert.DoesNotContain("Exception", log);
        var bullet = Assert.Single(Engine.SceneObjects, o => o.name == "BossBullet(Clone)").transform.position;
        Vector3 muzzle = Host.Named("Boss2Spark").transform.position, plane = GamePlay.player.body.position;
        Assert.True(muzzle.x > 5 && bullet.z < muzzle.z - 1);
        // In x-z the bullet must lie on the line from the Boss2Spark muzzle to the plane, to one
        // decimal. Example: muzzle at x 6, z 10 and plane at x 0, z 0 put a bullet at z 5 at x = 6
        // + (5-10)/(0-10)*(0-6) = 3.
        Assert.Equal(muzzle.x + (bullet.z - muzzle.z) / (plane.z - muzzle.z) * (plane.x - muzzle.x), bullet.x, 1);
    }

    [Fact]
    public void FuelIsCappedAtAFullTank()
    {
        Fly();
        Input.SetAxis("Vertical", 1);
        Host.Frames(120);
        var game = GamePlay.@delegate;
        // One unit short of full, then fuel pickup 0 is moved onto the plane; the pickup fills
        // only to fullFuel and hides its first child.
        game.currentFuel = game.fullFuel - 1;
        game.fuelArray[0].position = Host.Named("Plane").transform.position;
        Host.Frames(1);
        Assert.Equal(game.fullFuel, game.currentFuel);
        Assert.False(game.fuelArray[0].GetChild(0).active);
    }
}
