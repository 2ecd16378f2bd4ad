// Stands in for the Play Games plug-in (PlayGameServices, GPGManager), which can't be had here.
// Sign-in is not rebuilt: authenticate signs in at once. Scores submitted and achievements unlocked
// are kept in memory, and the show calls log what they would show.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GPGManager
{
    public static Action<string> authenticationSucceededEvent;
}

public static class PlayGameServices
{
    public static bool signedIn;
    public static Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
    public static List<string> achievements = new List<string>();

    public static void init(string appId, bool cloudSave, bool loadProfile, bool pauseWhileShowing)
    {
    }

    public static bool isSignedIn()
    {
        return signedIn;
    }

    public static void authenticate()
    {
        signedIn = true;
        Debug.Log("Play Games: signed in");
        if (GPGManager.authenticationSucceededEvent != null)
            GPGManager.authenticationSucceededEvent("player");
    }

    public static void showAchievements()
    {
        Debug.Log("Play Games: achievements [" + string.Join(", ", achievements) + "]");
    }

    public static void showLeaderboard(string leaderboardId)
    {
        List<long> board;
        scores.TryGetValue(leaderboardId, out board);
        Debug.Log("Play Games: leaderboard " + leaderboardId + " [" + string.Join(", ", board ?? new List<long>()) + "]");
    }

    public static void submitScore(string leaderboardId, long score)
    {
        if (!scores.ContainsKey(leaderboardId))
            scores[leaderboardId] = new List<long>();
        scores[leaderboardId].Add(score);
    }

    public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
    {
        if (!achievements.Contains(achievementId))
            achievements.Add(achievementId);
    }
}
