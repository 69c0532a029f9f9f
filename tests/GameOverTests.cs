/*
 * Checks that each game over button is ignored for about a second, then goes to its scene.
 */
using UnityEngine;
using UnityGameApp;
using Xunit;

namespace Tests
{
    public class GameOverTests : GameTest
    {
        [Theory]
        [InlineData("Restart", "Snow")]
        [InlineData("Menu", "Settings")]
        [InlineData("Exit", "EndGame")]
        public void ButtonsWaitASecondThenLeave(string button, string scene)
        {
            // The last level is saved as 4 before start.
            PlayerPrefs.SetInt("LastLevel", 4);
            Player.Start();
            GameManager.instance.GameOver();
            Player.Frames(2);
            Assert.True(Printed("Sound: GameOver"));

            Run("click " + button);
            // A click right after game over leaves the scene where it is.
            Assert.Equal(Screens.GameOver, Application.loadedLevelName);
            // 30 frames make one second, after which the same click leaves.
            Player.Frames(30);
            Run("click " + button);
            Assert.Equal(scene, Application.loadedLevelName);
        }
    }
}
