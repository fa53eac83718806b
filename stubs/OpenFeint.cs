// Stand-in for the OpenFeint achievement and leaderboard service: it records each call in order
// and unlocks, posts and shows nothing.
using System.Collections.Generic;

public static class OpenFeint
{
    /// <summary>Every call made, in order.</summary>
    public static readonly List<string> calls = new List<string>();

    public static void UnlockAchievement(long achievementId) { calls.Add("UnlockAchievement " + achievementId); }
    public static void SubmitHighScore(long score, long leaderboardId) { calls.Add("SubmitHighScore " + score + " " + leaderboardId); }
    public static void LaunchDashboard() { calls.Add("LaunchDashboard"); }
}
