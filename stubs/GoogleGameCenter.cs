// Stands in for the Google Play game services plugin: sign-in is unavailable and
// leaderboard scores are kept in memory.
using System.Collections.Generic;
using UnityEngine;

public class GoogleGameCenter
{
    public const string DefaultLeaderboardId = "default";

    private static readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();

    public static GoogleGameCenter Instance { get; } = new GoogleGameCenter();

    private GoogleGameCenter()
    {
    }

    public static void beginSignIn()
    {
        Debug.Log("GoogleGameCenter: sign-in is not available here");
    }

    public static void SubmitScore(string leaderboardId, long score)
    {
        List<long> scores;
        if (!boards.TryGetValue(leaderboardId, out scores))
        {
            scores = new List<long>();
            boards[leaderboardId] = scores;
        }
        scores.Add(score);
    }

    public static long[] Scores(string leaderboardId)
    {
        List<long> scores;
        return boards.TryGetValue(leaderboardId, out scores) ? scores.ToArray() : new long[0];
    }

    public static void showLeaderboard(string leaderboardId)
    {
        long[] scores = Scores(leaderboardId);
        string text = scores.Length == 0 ? "no scores" : string.Join(", ", scores);
        Debug.Log("GoogleGameCenter: leaderboard " + leaderboardId + ": " + text);
    }

    public void OnGPSShowScoreClicked()
    {
        showLeaderboard(DefaultLeaderboardId);
    }
}
