/*
 * Checks that startup builds one GameManager and one SoundManagerController from the saved
 * PlayerPrefs. Reloading the Start screen must add no second copy of either. Sounds must play only
 * while sound is on.
 */
using System.Linq;
using Assets.Scripts.Common;
using UnityEngine;
using UnityGameApp;
using Xunit;

namespace Tests
{
    public class StartTests : GameTest
    {
        [Fact]
        public void TheLoaderMakesTheManagersOnceWithTheSavedSettings()
        {
            PlayerPrefs.SetInt("MaxLevel", 4);
            PlayerPrefs.SetString("SoundMode", "SoundOff");
            PlayerPrefs.SetString("PlayerType", "Type2");
            PlayerPrefs.SetString("Difficulties", "Hard");
            PlayerPrefs.SetInt("LastLevel", 3);

            Player.Start();
            var manager = GameManager.instance;
            var settings = manager.Settings;
            Assert.Equal((4, SoundMode.SoundOff, PlayerTypes.Type2, Difficulties.Hard, 3), (settings.MaxLevel, settings.SoundMode, settings.PlayerType, settings.Difficulty, settings.LastLevel));

            Load(Screens.Start);
            // After Start is reloaded, FindObjectsOfType must find just the same instances.
            Assert.Same(manager, Object.FindObjectsOfType<GameManager>().Single());
            Assert.Same(SoundManagerController.instance, Object.FindObjectsOfType<SoundManagerController>().Single());

            SoundManagerController.instance.PlaySound(Sounds.Click);
            // With sound saved as off, PlaySound prints nothing, and switching the setting on
            // takes effect at once.
            Assert.False(Printed("Sound: Click"));
            settings.SoundMode = SoundMode.SoundOn;
            SoundManagerController.instance.PlaySound(Sounds.Click);
            Assert.True(Printed("Sound: Click"));
        }
    }
}
