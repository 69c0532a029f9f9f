/*
 * Checks the level-change sequence and the mapping from level number to world scene. NextLevel
 * shows the level number and closes the ad, and the world loads a set number of frames later. Each
 * scene is expected to follow from the Score.Level value set just before the call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityGameApp;
using Xunit;

namespace Tests
{
    public class NextLevelTests : GameTest
    {
        [Fact]
        public void TheLevelNumberShowsThenItsWorldLoadsOneAndAHalfSecondsAfterTheAd()
        {
            Player.Start();
            GameManager.instance.Score.Level = 7;
            GameManager.instance.NextLevel();
            Player.Frames(2);

            Assert.Equal("7", Find<Text>("LevelNumber").text);
            Assert.True(GameManager.instance.AdClosed);
            // After the first two frames, 44 more still leave the next-level screen loaded, and
            // only two frames beyond that bring the world in.
            Player.Frames(44);
            Assert.Equal(Screens.NextLevel, Application.loadedLevelName);
            Player.Frames(2);
            Assert.Equal("Desert", Application.loadedLevelName);
        }

        [Fact]
        public void EachLevelPlaysInItsWorld()
        {
            Player.Start();
            // Worlds repeat every five levels, so level 6 is back in Forest.
            foreach (var (level, world) in new[] { (1, "Forest"), (2, "Desert"), (3, "Vulcano"), (4, "Snow"), (5, "Water"), (6, "Forest") })
            {
                GameManager.instance.Score.Level = level;
                GameManager.instance.PlayGame();
                Player.Frames(1);
                Assert.Equal(world, Application.loadedLevelName);
            }
        }
    }
}
