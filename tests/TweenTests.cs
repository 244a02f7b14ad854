/*
 * Loads the Effects scene and watches objects moved by the game's tween scripts, frame by frame.
 * The tests check that MoveUpDown's chain lands on each target, that GamePlay.isPaused holds a
 * tween while gameOver is 0, and that iTween.Stop ends a tween with nothing restarting it. They
 * also check that a new MoveTo replaces the running tween along with its callback.
 */
using UnityEngine;
using Xunit;

// The iTween stand-in through the game's chained motion scripts.
public class TweenTests
{
    [Fact]
    public void MoveUpDownChainsItsStepsAndEndsEachOnItsTarget()
    {
        Player.Start("Effects", null);
        var mover = Host.Named("MoveUpDown").transform;
        // dy is unset, so every step, the first rise too, uses the default 2.5.
        Host.Frames(120);
        // 120 frames end the first rise at 2.5; 60 more are partway down, 60 more land at 0, and
        // 120 more rise again to 2.5, with one tween still on the object.
        Assert.Equal(2.5f, mover.position.y);
        Host.Frames(60);
        Assert.InRange(mover.position.y, 0.5f, 2f);
        Host.Frames(60);
        Assert.Equal(0f, mover.position.y, 5);
        Host.Frames(120);
        Assert.Equal(2.5f, mover.position.y, 5);
        Assert.Equal(1, iTween.Count(mover.gameObject));
    }

    [Fact]
    public void PauseHoldsResumeContinuesAndStopEndsWithoutCallback()
    {
        Player.Start("Effects", null);
        var pulsing = Host.Named("iTweenPauseBehaviour").transform;
        Host.Frames(20);
        // Paused during a game that is not over.
        GamePlay.gameOver = 0;
        GamePlay.isPaused = 1;
        Host.Frames(1);
        Vector3 held = pulsing.localScale;
        Host.Frames(30);
        // While paused the scale holds for 30 frames; after unpausing it changes again.
        Assert.Equal(held, pulsing.localScale);
        GamePlay.isPaused = 0;
        Host.Frames(30);
        Assert.NotEqual(held, pulsing.localScale);

        var scaling = Host.Named("ScaleInOut");
        // After Stop no tween is left, and 120 frames later the scale has not moved, so no
        // callback began another step.
        iTween.Stop(scaling);
        Assert.Equal(0, iTween.Count(scaling));
        Vector3 stopped = scaling.transform.localScale;
        Host.Frames(120);
        Assert.Equal(stopped, scaling.transform.localScale);
    }

    [Fact]
    public void ANewTweenOfTheSameKindReplacesTheRunningOne()
    {
        Player.Start("Effects", null);
        var plane = Host.Named("DisplayPlane1");
        Host.Frames(1);
        // A linear move to (3, 0, 0) over 0.5 s. Thirty frames later the plane sits there and no
        // tween remains.
        iTween.MoveTo(plane, iTween.Hash("position", new Vector3(3, 0, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
        Host.Frames(1);
        Assert.Equal(1, iTween.Count(plane));
        Host.Frames(30);
        // The bobbing chain's callback went with the replaced tween.
        Assert.Equal(new Vector3(3, 0, 0), plane.transform.position);
        Assert.Equal(0, iTween.Count(plane));
    }
}
