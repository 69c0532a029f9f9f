using UnityEngine;
using UnityGameApp;
using Xunit;

namespace Tests
{
    public class EndGameTests : GameTest
    {
        [Theory]
        [InlineData("click Close")]
        [InlineData("key Home")]
        public void OfflineNoAppShowsAndClosingQuits(string command)
        {
            Player.Start();
            Run("click Menu", "click Exit");
            Assert.Equal(Screens.EndGame, Application.loadedLevelName);
            Assert.Null(GameObject.Find("AppButton1"));
            Assert.Null(GameObject.Find("AppText1"));

            Run(command);
            Assert.True(Application.HasQuit);
        }
    }
}
