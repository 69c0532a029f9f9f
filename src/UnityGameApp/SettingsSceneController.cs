/*
 * Drives the settings screen. Start copies the stored GameSettings into the sound toggles,
 * player-type buttons, name, level, high-score and difficulty controls. Each click handler writes
 * its change straight back to GameManager.instance.Settings. Only the play and exit paths call
 * SaveSettings, which also copies the name field; the select-level path does not call it here.
 * Swipe gestures are routed to the same handlers as the buttons.
 */
using Assets.Scripts.Common;
using UnityEngine;
using UnityEngine.UI;


namespace UnityGameApp {
	public class SettingsSceneController :  SceneController
	{
        public InputField NameField;
        public Text LevelText;
        public Text HighScoreValueText;

        public Button PlayerType1;
        public Button PlayerType2;
        public Button PlayerType3;

        public Button SoundButtonOn;
        public Button SoundButtonOff;
        public Dropdown DifficultyDropdown;

        private PlayerTypeButtonScript _typeButton1Script;
        private PlayerTypeButtonScript _typeButton2Script;
        private PlayerTypeButtonScript _typeButton3Script;
        // Use this for initialization
        void Start () {
            GameSettings gameSettings = GameManager.instance.Settings;
            // Exactly one of the two sound buttons is visible. The visible one shows the current
            // mode, and clicking it switches to the other.
            SoundButtonOn.gameObject.SetActive(gameSettings.SoundMode == SoundMode.SoundOn);
            SoundButtonOff.gameObject.SetActive(gameSettings.SoundMode == SoundMode.SoundOff);

            _typeButton1Script = PlayerType1.GetComponent<PlayerTypeButtonScript>();
            _typeButton2Script = PlayerType2.GetComponent<PlayerTypeButtonScript>();
            _typeButton3Script = PlayerType3.GetComponent<PlayerTypeButtonScript>();

            _typeButton1Script.IsSelected = gameSettings.PlayerType == PlayerTypes.Type1;
            _typeButton2Script.IsSelected = gameSettings.PlayerType == PlayerTypes.Type2;
            _typeButton3Script.IsSelected = gameSettings.PlayerType == PlayerTypes.Type3;

            // Type1 is never locked; the other two are locked unless the settings report them
            // available.
            _typeButton3Script.IsLock = !gameSettings.CheckPlayerTypeAvaliable(PlayerTypes.Type3);
            _typeButton2Script.IsLock = !gameSettings.CheckPlayerTypeAvaliable(PlayerTypes.Type2);

            NameField.text = gameSettings.PlayerName;
            LevelText.text = gameSettings.LastLevel.ToString();
            HighScoreValueText.text = gameSettings.HighScore.ToString();

            // The stored difficulty is applied first, and then the third option is removed from
            // the list, so the dropdown no longer offers it.
            DifficultyDropdown.value = (int)gameSettings.Difficulty;
            DifficultyDropdown.options.RemoveAt(2);
            // Seeds the score's level from the last level played; the world creators use this
            // value for the track length.
            GameManager.instance.Score.Level = gameSettings.LastLevel;
        }
	
        // Update is called once per frame
        void Update () {

        }

        /// <summary>
        /// Swipe left starts play through this screen's own handler, which saves the settings
        /// first.
        /// </summary>
        public override void onLeft()
        {
            PlayButtonClick();
        }

        public override void onRight()
        {
            // Swipe right opens level selection without saving the settings first.
            SelectLevelButtonClick();
        }

        /// <summary>
        /// Swipe up exits through this screen's own handler, also saving the settings.
        /// </summary>
        public override void onUp()
        {
            ExitButtonClick();
        }

        public void SelectLevelButtonClick() {
            SoundManagerController.instance.PlaySound(Sounds.Click);
            GameManager.instance.SelectLevel();
        }
        public override void PlayButtonClick() {
            SaveSettings();
            base.PlayButtonClick();
        }

        public override void ExitButtonClick() {
            SaveSettings();
            base.ExitButtonClick();
        }

        /// <summary>
        /// Only the player name is copied from the UI here; sound, player type and difficulty were
        /// already written to Settings by their click handlers.
        /// </summary>
        private void SaveSettings() {
            GameSettings gameSettings = GameManager.instance.Settings;
            gameSettings.PlayerName = NameField.text;
            gameSettings.SaveSettings();            
        }

        /// <summary>
        /// This button is shown while sound is on, so clicking it turns sound off and shows the
        /// other button in its place.
        /// </summary>
        public void SoundOnButtonClick() {
            SoundManagerController.instance.PlaySound(Sounds.Click);
            SoundButtonOn.gameObject.SetActive(false);
            SoundButtonOff.gameObject.SetActive(true);
            GameManager.instance.Settings.SoundMode = SoundMode.SoundOff;
        }

        public void SoundOffButtonClick() {
            SoundManagerController.instance.PlaySound(Sounds.Click);
            SoundButtonOn.gameObject.SetActive(true);
            SoundButtonOff.gameObject.SetActive(false);
            GameManager.instance.Settings.SoundMode = SoundMode.SoundOn;
        }

        public void PlayerType1ButtunClick() {
            SoundManagerController.instance.PlaySound(Sounds.Click);
            GameManager.instance.Settings.PlayerType = PlayerTypes.Type1;
            // Only the chosen button is marked selected; the other two are cleared.
            _typeButton1Script.IsSelected = true;
            _typeButton2Script.IsSelected = false;
            _typeButton3Script.IsSelected = false;
        }

        public void PlayerType2ButtunClick() {
            SoundManagerController.instance.PlaySound(Sounds.Click);
            GameManager.instance.Settings.PlayerType = PlayerTypes.Type2;
            _typeButton2Script.IsSelected = true;
            _typeButton1Script.IsSelected = false;
            _typeButton3Script.IsSelected = false;
        }

        public void PlayerType3ButtunClick() {
            SoundManagerController.instance.PlaySound(Sounds.Click);
            GameManager.instance.Settings.PlayerType = PlayerTypes.Type3;
            _typeButton3Script.IsSelected = true;
            _typeButton1Script.IsSelected = false;
            _typeButton2Script.IsSelected = false;
        }
        public void DifficultyDropdownChanged() {
            SoundManagerController.instance.PlaySound(Sounds.Click);
            // The dropdown index is cast straight to Difficulties, so option order must match the
            // enum order.
            GameManager.instance.Settings.Difficulty = (Difficulties)DifficultyDropdown.value;
        }
    }
}
