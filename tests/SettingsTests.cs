/*
 * Drives the settings menu. It must show the saved name, level, high score, sound mode and player
 * type, record new choices, and write them to PlayerPrefs when the menu is left. Play and Exit
 * save, and so do left and up swipes, while a right swipe leaves without saving. Settings reads
 * the shared GameManager settings.
 */
using System.Linq;
using Assets.Scripts.Common;
using UnityEngine;
using UnityEngine.UI;
using UnityGameApp;
using Xunit;

namespace Tests
{
    public class SettingsTests : GameTest
    {
        private GameSettings Settings
        {
            get { return GameManager.instance.Settings; }
        }

        [Fact]
        public void TheMenuShowsTheSavedSettingsAndPlaySavesWhatWasChosen()
        {
            // With sound saved as off, the "on" button is hidden, and only the matching button of
            // the pair is active.
            PlayerPrefs.SetString("SoundMode", "SoundOff");
            PlayerPrefs.SetString("PlayerType", "Type3");
            PlayerPrefs.SetString("PlayerName", "Ann");
            PlayerPrefs.SetInt("MaxLevel", 2);
            PlayerPrefs.SetInt("LastLevel", 2);
            PlayerPrefs.SetInt("HighScore", 40);
            Player.Start();
            Run("click Menu");

            Assert.Equal(("Ann", "2", "40"), (Find<InputField>("NameField").text, Find<Text>("LevelText").text, Find<Text>("HighScoreValueText").text));
            Assert.Null(GameObject.Find("SoundButtonOn"));
            // Only the saved player type's selection image is active.
            Assert.Equal(new[] { false, false, true }, new[] { "PlayerType1", "PlayerType2", "PlayerType3" }
                .Select(n => GameObject.Find(n).GetComponent<PlayerTypeButtonScript>().SelectedImage.gameObject.activeSelf));

            Run("click Sound off", "click PlayerType1", "choose DifficultyDropdown 1", "type NameField Bob");
            Assert.Null(GameObject.Find("SoundButtonOff"));
            // Dropdown index 1 maps to Hard.
            Assert.Equal((SoundMode.SoundOn, PlayerTypes.Type1, Difficulties.Hard), (Settings.SoundMode, Settings.PlayerType, Settings.Difficulty));
            Assert.Equal(new[] { true, false, false }, new[] { "PlayerType1", "PlayerType2", "PlayerType3" }
                .Select(n => GameObject.Find(n).GetComponent<PlayerTypeButtonScript>().IsSelected));
            Run("choose DifficultyDropdown 2");
            var dropdown = Find<Dropdown>("DifficultyDropdown");
            // After choosing index 2, the dropdown's shown option and the stored difficulty are
            // both still Hard.
            Assert.Equal(("Hard", Difficulties.Hard), (dropdown.options[dropdown.value].text, Settings.Difficulty));

            Run("click Leaderboard", "click Rate app", "click Play");
            Assert.True(Printed("Leaderboard shown: YOUR_LEADERBOARD_ID, best none"));
            Assert.True(Printed("URL opened: market://details?id=com.example.princessway"));
            // Play saves each choice under these keys and starts the last level, 2, which is in
            // Desert.
            Assert.Equal(("Bob", "Type1", "SoundOn", "Hard"), (PlayerPrefs.GetString("PlayerName"), PlayerPrefs.GetString("PlayerType"), PlayerPrefs.GetString("SoundMode"), PlayerPrefs.GetString("Difficulties")));
            Assert.Equal("Desert", Application.loadedLevelName);

            Load(Screens.Settings);
            Run("click Select level");
            Assert.Equal(Screens.SelectLevel, Application.loadedLevelName);
            Load(Screens.Settings);
            Run("type NameField Cid", "click Exit");
            // Exit also saves the name typed just before.
            Assert.Equal((Screens.EndGame, "Cid"), (Application.loadedLevelName, PlayerPrefs.GetString("PlayerName")));
        }

        [Theory]
        [InlineData("left", "Forest")]
        [InlineData("right", "SelectLevel")]
        [InlineData("up", "EndGame")]
        public void ASwipeOpensItsScreenAndKeepsWhatWasChosen(string direction, string scene)
        {
            Player.Start();
            Run("click Menu", "type NameField Dee", "click PlayerType2", "swipe " + direction);

            Assert.Equal(scene, Application.loadedLevelName);
            // A right swipe opens level select without saving, so the name reads empty and the
            // type reads the Type1 default passed to GetString.
            var saved = direction != "right";
            Assert.Equal(saved ? ("Dee", "Type2") : ("", "Type1"), (PlayerPrefs.GetString("PlayerName"), PlayerPrefs.GetString("PlayerType", "Type1")));
        }
    }
}
