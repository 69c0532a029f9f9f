/*
 * Unit checks of the score and saved-progress rules: the star thresholds, keeping a level's best
 * star count, and the cap on lives.
 */
using UnityEngine;
using UnityGameApp;
using Xunit;

namespace Tests
{
    public class ScoreRulesTests : GameTest
    {
        [Fact]
        public void StarsNeedMoreThanAFifthTwoFifthsAndThreeFifthsOfTheLevelsPoints()
        {
            Player.Start();
            var score = GameManager.instance.Score;
            score.CurrentLevelMaxPoint = 10;
            // With a maximum of 10, stars need more than 2, 4 and 6 points. So 2 points give 0
            // stars, 3 give 1, 5 give 2 and 7 give 3.
            foreach (var (points, stars) in new[] { (2, 0), (3, 1), (4, 1), (5, 2), (6, 2), (7, 3) })
            {
                score.LevelPoints = points;
                Assert.Equal(stars, score.GetStarsCount());
            }
        }

        [Fact]
        public void TheBestResultIsKeptAfterAWorseReplayAndAReload()
        {
            Player.Start();
            var settings = GameManager.instance.Settings;
            settings.UpdateLevelResult(1, 3);
            // A worse result of 1 star must not replace 3, either in memory or in PlayerPrefs
            // after LoadSetting rereads them.
            settings.UpdateLevelResult(1, 1);
            Assert.Equal(3, settings.GetStarCount(1));

            settings.LoadSetting();
            Assert.Equal(3, settings.GetStarCount(1));
            Assert.Equal(3, PlayerPrefs.GetInt("Level_1"));
        }

        [Fact]
        public void LivesNeverGoAboveThree()
        {
            Player.Start();
            var score = GameManager.instance.Score;
            score.Live = 2;
            // Two increases from 2 would reach 4, but the cap keeps lives at 3.
            score.IncreaseLive();
            score.IncreaseLive();
            Assert.Equal(3, score.Live);
        }
    }
}
