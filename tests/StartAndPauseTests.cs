/*
 * Checks the Start and Pause screens' controls: Play from the saved LastLevel, Menu, and the keys
 * and swipes that restart the level, open the menu, end the game or quit.
 */
using UnityEngine;
using UnityGameApp;
using Xunit;

namespace Tests
{
    public class StartAndPauseTests : GameTest
    {
        [Fact]
        public void StartPlaysFromTheLastLevelOrOpensTheMenuAndItsMenuKeyQuits()
        {
            PlayerPrefs.SetInt("LastLevel", 4);
            Player.Start();
            Run("click Play");
            // LastLevel 4 plays in Snow.
            Assert.Equal("Snow", Application.loadedLevelName);

            Load(Screens.Start);
            Run("click Menu");
            Assert.Equal(Screens.Settings, Application.loadedLevelName);

            Load(Screens.Start);
            // On the Start screen the Menu key quits the application.
            Run("key Menu");
            Assert.True(Application.HasQuit);
        }

        [Theory]
        [InlineData("swipe left", "Vulcano")]
        [InlineData("swipe right", "Settings")]
        [InlineData("swipe up", "EndGame")]
        public void PauseSwipesRestartOpenTheMenuOrEnd(string command, string scene)
        {
            // With LastLevel 3, a left swipe on Pause replays that level's world, Vulcano.
            PlayerPrefs.SetInt("LastLevel", 3);
            Player.Start();
            Load(Screens.Pause);
            Run(command);
            Assert.Equal(scene, Application.loadedLevelName);
        }

        [Fact]
        public void PauseHomeQuits()
        {
            Player.Start();
            Load(Screens.Pause);
            Run("key Home");
            Assert.True(Application.HasQuit);
        }
    }
}
