/*
 * Checks the level-select screen: pages of fifteen level buttons, their lock and star images from
 * saved progress, the highlighted chosen level, and Up/Down paging. Level finds the single button
 * for a level on the current page. Stars reads which of the six star images are active.
 * Highlighted treats a red channel below 1 as the chosen tint.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityGameApp;
using Xunit;

namespace Tests
{
    public class SelectLevelTests : GameTest
    {
        private static LevelButtonController Level(int level)
        {
            return Object.FindObjectsOfType<LevelButtonController>().Single(b => b.Level == level);
        }

        private static bool[] Stars(int level)
        {
            var button = Level(level);
            // The first three images are filled stars and the last three are empty ones. So one
            // star reads true, false, false, false, true, true.
            return new[] { button.ImageStar1, button.ImageStar2, button.ImageStar3, button.ImageStarEmpty1, button.ImageStarEmpty2, button.ImageStarEmpty3 }
                .Select(i => i.gameObject.activeSelf).ToArray();
        }

        private static bool Highlighted(int level)
        {
            return Level(level).GetComponent<Image>().color.r < 1f;
        }

        [Fact]
        public void PagesShowLocksStarsAndTheChosenLevel()
        {
            // MaxLevel 3 unlocks levels 1 to 3. Unplayed level 3 shows three empty stars, while
            // locked level 4 shows no stars at all.
            PlayerPrefs.SetInt("MaxLevel", 3);
            PlayerPrefs.SetInt("LastLevel", 2);
            PlayerPrefs.SetInt("Level_1", 3);
            PlayerPrefs.SetInt("Level_2", 1);
            Player.Start();
            Run("click Menu", "click Select level");

            Assert.Equal(Enumerable.Range(1, 15), Object.FindObjectsOfType<LevelButtonController>().Select(b => b.Level).OrderBy(l => l));
            Assert.Equal(new[] { true, true, true, false, false, false }, Stars(1));
            Assert.Equal(new[] { true, false, false, false, true, true }, Stars(2));
            Assert.Equal(new[] { false, false, false, true, true, true }, Stars(3));
            Assert.Equal(new bool[6], Stars(4));
            Assert.True(Level(4).LockImage.gameObject.activeSelf);
            Assert.False(Level(4).GetComponent<Button>().interactable);
            Assert.True(Highlighted(2));

            // Clicking the locked level 4 after level 1 changes nothing, so LastLevel stays at 1.
            Run("click 1 Level", "click 4 Level");
            Assert.Equal(1, GameManager.instance.Settings.LastLevel);
            Assert.True(Highlighted(1));
            Assert.False(Highlighted(2));
            // Down is disabled on the first page, and Up moves to levels 16 to 30.
            Assert.False(Find<Button>("DownButton").interactable);

            Run("click Up");
            Assert.Equal(Enumerable.Range(16, 15), Object.FindObjectsOfType<LevelButtonController>().Select(b => b.Level).OrderBy(l => l));
            Assert.True(Find<Button>("DownButton").interactable);
            Run("click Down");
            Assert.Equal(1, Object.FindObjectsOfType<LevelButtonController>().Min(b => b.Level));
            Assert.False(Find<Button>("DownButton").interactable);

            Run("click Play");
            // Play starts the chosen level 1, which is in Forest.
            Assert.Equal("Forest", Application.loadedLevelName);
        }

        [Theory]
        [InlineData("Escape")]
        [InlineData("Home")]
        public void EscapeAndHomeOpenTheMenu(string key)
        {
            Player.Start();
            // Both Escape and Home lead to the Settings screen.
            Load(Screens.SelectLevel);
            Run("key " + key);
            Assert.Equal(Screens.Settings, Application.loadedLevelName);
        }
    }
}
