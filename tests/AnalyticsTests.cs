/*
 * Checks what reaches the analytics tracker: screens and events in order, a script exception
 * reported as fatal, and the high score reported to the leaderboard. Each test drives the game
 * through console commands and then reads the tracker's recorded hits or the engine's printed
 * output.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityGameApp;
using Xunit;

namespace Tests
{
    public class AnalyticsTests : GameTest
    {
        /// <summary>
        /// The tracker lives on the GAv4 object held by the game manager, so this works only after
        /// Player.Start.
        /// </summary>
        private static GoogleAnalyticsV4 Tracker
        {
            get { return GameManager.instance.GAv4.GetComponent<GoogleAnalyticsV4>(); }
        }

        [Fact]
        public void ScreensAndEventsAreTrackedAndSignInIsAskedOnce()
        {
            using (Online())
            {
                Player.Start();
                RunUntil(() => GameManager.instance.ApplicationSettings != null);
                Run("click Menu", "click Rate app", "click Play");
                Load(Screens.Start);
                GameManager.instance.Score.Level = 2;
                GameManager.instance.NextLevel();
                Player.Frames(2);

                // Order matters: menu screen, the rate click, each level event, then the level
                // screen and the ad event sent by NextLevel from level 2.
                Assert.Equal(new[] { "screen Menu", "event RateApp / RateApp", "event Level 1 / Level 1", "event Level 2 / Level 2", "screen Level 2", "event ShowAds / NextLevel" }, Tracker.Hits);
                // Sign-in fails here, but it is asked exactly once over the whole run.
                Assert.Single(Engine.Output, l => l == "Sign-in asked: no account");
            }
        }

        [Fact]
        public void AScriptExceptionReachesAnalyticsOnTheNextFrameAsFatal()
        {
            // An empty applications list leaves the end screen's controller with no data, so its
            // Start throws.
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "settings.xml"), "<applications />");
            Player.Start();
            Run("click Menu", "click Exit");

            // The exception is printed by the engine and then sent to analytics.
            Assert.True(Printed("Exception: NullReferenceException: Object reference not set to an instance of an object."));
            // The fatal hit is the last one, and it carries the stack naming the throwing method.
            var hit = Tracker.Hits.Last();
            Assert.StartsWith("fatal exception ", hit);
            Assert.Contains("EndGameSceneController.Start", hit);
        }

        [Fact]
        public void TheLeaderBoardShowsTheReportedHighScore()
        {
            Player.Start();
            // Setting the high score before opening the leaderboard makes the shown best come from
            // this value, 57.
            GameManager.instance.Settings.HighScore = 57;
            Run("click Menu", "click Leaderboard");
            Assert.True(Printed("Leaderboard shown: YOUR_LEADERBOARD_ID, best 57"));
        }
    }
}
