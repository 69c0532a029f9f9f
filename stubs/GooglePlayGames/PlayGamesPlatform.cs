// Stand-in for Google Play Games' PlayGamesPlatform: showing a leaderboard prints it with the
// score reported to it.
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            return Instance;
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            var score = Social.Score(leaderboardId);
            Engine.Print("Leaderboard shown: " + leaderboardId + ", best " + (score.HasValue ? score.ToString() : "none"));
        }
    }
}
