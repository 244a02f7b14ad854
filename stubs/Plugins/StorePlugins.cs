// Stand-ins for the store (billing), game-services and ad plugins that JCBridge's requests reach.
// The store is never paid here: it answers every purchase as failed (-1) unless a test's own call
// has set it to pay. Game services keep the submitted scores on this machine; the ad network only
// says that an interstitial was shown.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class InAppStore
{
    static bool paying;
    static readonly List<int> bought = new List<int>();

    /// <summary>For tests only: makes the store take payments.</summary>
    public static void SetPaying(bool pays) => paying = pays;

    /// <summary>The answer to a purchase: the product number when paid, else -1.</summary>
    public static int Purchase(int product)
    {
        if (!paying) return -1;
        bought.Add(product);
        return product;
    }

    public static IReadOnlyList<int> Bought => bought;
}

public static class GameServices
{
    static readonly SortedDictionary<int, List<int>> boards = new SortedDictionary<int, List<int>>();

    public static void SubmitScore(int leaderboard, int score)
    {
        if (!boards.TryGetValue(leaderboard, out var scores)) boards[leaderboard] = scores = new List<int>();
        scores.Add(score);
    }

    public static void ShowLeaderboards()
    {
        Debug.Log("Leaderboards:" + (boards.Count == 0 ? " no scores yet" : ""));
        foreach (var board in boards)
            Debug.Log("  leaderboard " + board.Key + ": " + string.Join(", ", board.Value.OrderByDescending(s => s)));
    }

    public static void ShowAchievements() => Debug.Log("Achievements: none unlocked");
}

public static class AdNetwork
{
    public static void ShowInterstitial() => Debug.Log("Interstitial ad shown");
}
