/*
 * These tests check AKCollider, ExpEase and the two number formatters directly, without starting a
 * scene. The assembly attribute below turns off parallel runs for every test class. Tests share
 * static state such as Input, PlayerPrefs and the redirected Console.Out.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs that need no frame loop: AKCollider's box tests, ExpEase and the number formats.
public class FoundationTests
{
    [Fact]
    public void AKColliderCollidesWhenBoxesTouchOrOverlapAndNotWhenApart()
    {
        var a = new AKCollider(new Vector3(0, 0, 0), new Vector3(2, 2, 2));
        // On x the centres are 3 apart and half the sizes add up to (2 + 4) / 2 = 3, so these
        // boxes just touch; at 3.1 apart, the later check misses.
        Assert.True(a.isCollidingWith(new AKCollider(new Vector3(3, 0, 0), new Vector3(4, 2, 2))));
        Assert.True(a.isCollidingWith(new AKCollider(new Vector3(-1, 1, 0.5f), new Vector3(1, 1, 1))));
        Assert.False(a.isCollidingWith(new AKCollider(new Vector3(3.1f, 0, 0), new Vector3(4, 2, 2))));
        Assert.False(a.isCollidingWith(new AKCollider(new Vector3(0, 0, -5), new Vector3(2, 2, 2))));
    }

    [Fact]
    public void AKColliderContainsPointTakesSizeAsHalfExtent()
    {
        var box = new AKCollider(new Vector3(1, 1, 1), new Vector3(1, 2, 3));
        // The centre 1 plus or minus 1, 2 and 3 gives the corner (2, -1, 4), so points on the
        // bounds count as inside.
        Assert.True(box.containsPoint(new Vector3(2, -1, 4)));
        Assert.False(box.containsPoint(new Vector3(2.1f, 1, 1)));
    }

    [Fact]
    public void ExpEaseClosesTheGapByTheFrameDecay()
    {
        // With deltaTime 1/60, keep is exp(-5/60) ≈ 0.92, so one step from 0 towards 10 moves
        // about 0.8.
        float keep = Mathf.Exp(-5 * Time.deltaTime);
        Assert.Equal(10 - 10 * keep, ExpEase.Out(0, 10, -5), 4);
        Assert.Equal(new Vector3(10 - 10 * keep, 0, 0), ExpEase.Out(Vector3.zero, new Vector3(10, 0, 0), -5));
        // The short way round: from 350 towards 10 the gap is 20 degrees, not 340.
        Assert.Equal(10 - 20 * keep, ExpEase.OutAngle(350, 10, -5), 3);
        Assert.Equal(Quaternion.identity, ExpEase.Out(Quaternion.identity, Quaternion.identity, -5));
    }

    [Fact]
    public void NumberFormatsPadToSixDigitsAndGroupDigits()
    {
        var stats = new GameObject("stats").AddComponent<AkGameOverStats>();
        var price = new GameObject("price").AddComponent<AkPriceUpdater>();
        foreach (var (n, text) in new[] { (7, "000007"), (42, "000042"), (12345, "012345"), (123456, "123456"), (1234567, "1234567") })
        {
            Assert.Equal(text, stats.stringIn00xxxFormat(n));
            Assert.Equal(text, price.stringIn00xxxFormat(n));
        }
        // Digits are grouped three from the right and then in twos, as 12,34,567 shows; the
        // 11-digit input comes back ungrouped.
        foreach (var (raw, text) in new[] { ("999", "999"), ("35000", "35,000"), ("1234567", "12,34,567"), ("12345678", "1,23,45,678"), ("12345678901", "12345678901") })
        {
            Assert.Equal(text, stats.stringIn00CommaFormat(raw));
            Assert.Equal(text, price.stringIn00CommaFormat(raw));
        }
    }
}
