// Stand-in for Unity's Social API: sign-in answers false (no account here), and reported scores
// are kept by leaderboard.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        private class LocalUser : ILocalUser
        {
            public void Authenticate(Action<bool> callback)
            {
                Engine.Print("Sign-in asked: no account");
                callback(false);
            }
        }

        private static readonly Dictionary<string, long> _scores = new Dictionary<string, long>();

        public static ILocalUser localUser { get; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            _scores[board] = score;
            Engine.Print("Score reported: " + score + " to " + board);
            // Success is reported even though sign-in here always fails, while Unity's platforms
            // need an authenticated user first.
            callback(true);
        }

        internal static long? Score(string board)
        {
            return _scores.TryGetValue(board, out var score) ? score : (long?)null;
        }

        internal static void Reset()
        {
            _scores.Clear();
        }
    }
}
