/*
 * Builds the placeholder menu scenes. Each public method makes an inactive Canvas root, adds the
 * scene's controller and widgets, and wires each widget into a controller field or click listener.
 * The root is activated last, so scripts wake with their fields already set. Screen adds a gesture
 * controller beside the controller, and SceneParts supplies the blank objects. Start also places
 * the game and sound managers in a prefab holder and hands them to the Loader.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityGameApp;
using static Example.SceneParts;

namespace Example
{
    /// <summary>
    /// The screens around play: each with its controller, widgets and buttons.
    /// </summary>
    public static class MenuScenes
    {
        /// <summary>
        /// One blank AudioClip is made per name, carrying nothing but that name.
        /// </summary>
        private static readonly string[] SoundNames = { "LevelUp", "Coins", "GameOver", "Dead", "Live", "Click", "Jump", "Ready", "Go", "Slide", "LeftRight" };

        /// <summary>
        /// A screen's root with its controller, and the gesture controller that swipes reach it by.
        /// </summary>
        private static T Screen<T>(GameObject root) where T : SceneController
        {
            // Every screen built through this helper gets a gesture controller; NextLevel skips it
            // and so has none.
            var controller = root.AddComponent<T>();
            root.AddComponent<SimpleDirectionGestureController>();
            return controller;
        }

        /// <summary>
        /// The first scene: the Loader with the two manager prefabs, and Play and Menu.
        /// </summary>
        public static void Start()
        {
            var root = Root("Canvas");
            // The managers go into the inactive holder, so they are not awake in this scene. The
            // Loader holds references to them.
            var prefabs = Prefabs(root);

            var gameManager = Make("GameManager", prefabs);
            var manager = gameManager.AddComponent<GameManager>();
            gameManager.AddComponent<GameSettings>();
            gameManager.AddComponent<GameScore>();
            // GAv4 is a child of the GameManager object, so it also lies in the prefab holder.
            manager.GAv4 = Make("GAv4", gameManager.transform);
            manager.GAv4.AddComponent<GoogleAnalyticsV4>();

            var soundManager = Make("SoundManager", prefabs);
            soundManager.AddComponent<SoundManagerController>().Sounds = SoundNames.Select(n => new AudioClip { name = n }).ToList();

            // The Loader sits directly under the root, outside the holder, so it becomes active
            // with the root.
            var loader = Make("Loader", root.transform).AddComponent<Loader>();
            loader.gameManager = gameManager;
            loader.soundManager = soundManager;

            var controller = Screen<StartSceneController>(root);
            // These buttons take the controller's methods as listeners, so the controller must
            // exist before they are made.
            Button("PlayButton", root.transform, controller.PlayButtonClick, "Play");
            Button("MenuButton", root.transform, controller.MenuButtonClick, "Menu");
            root.SetActive(true);
        }
    
        /// <summary>
        /// The menu: name, sound, hero type, difficulty, last level and high score, and its buttons.
        /// </summary>
        public static void Settings()
        {
            var root = Root("Canvas");
            var t = root.transform;
            var controller = Screen<SettingsSceneController>(root);
            controller.NameField = Make("NameField", t).AddComponent<InputField>();
            controller.LevelText = Label("LevelText", t);
            controller.HighScoreValueText = Label("HighScoreValueText", t);
            // Each hero-type button calls its own controller method.
            controller.PlayerType1 = PlayerType("PlayerType1", t, controller.PlayerType1ButtunClick);
            controller.PlayerType2 = PlayerType("PlayerType2", t, controller.PlayerType2ButtunClick);
            controller.PlayerType3 = PlayerType("PlayerType3", t, controller.PlayerType3ButtunClick);
            controller.SoundButtonOn = Button("SoundButtonOn", t, controller.SoundOnButtonClick, "Sound on");
            controller.SoundButtonOff = Button("SoundButtonOff", t, controller.SoundOffButtonClick, "Sound off");
            controller.DifficultyDropdown = Make("DifficultyDropdown", t).AddComponent<Dropdown>();
            // Options are added in this order, so the indices are 0 Easy, 1 Hard and 2 Expert;
            // "choose DifficultyDropdown 1" selects Hard.
            controller.DifficultyDropdown.options.AddRange(new[] { "Easy", "Hard", "Expert" }.Select(o => new Dropdown.OptionData(o)));
            controller.DifficultyDropdown.onValueChanged.AddListener(controller.DifficultyDropdownChanged);
            Button("PlayButton", t, controller.PlayButtonClick, "Play");
            Button("ExitButton", t, controller.ExitButtonClick, "Exit");
            Button("SelectLevelButton", t, controller.SelectLevelButtonClick, "Select level");
            Button("LeaderBoardButton", t, controller.LeaderBoardButtonClick, "Leaderboard");
            Button("RateAppButton", t, controller.RateAppButtonClick, "Rate app");
            root.SetActive(true);
        }

        private static Button PlayerType(string name, Transform parent, UnityAction onClick)
        {
            // The PlayerTypeButtonScript is given its own button and three child images made by
            // Picture.
            var button = Button(name, parent, onClick);
            var script = button.gameObject.AddComponent<PlayerTypeButtonScript>();
            script.Button = button;
            script.TypeImage = Picture("TypeImage", button.transform);
            script.SelectedImage = Picture("SelectedImage", button.transform);
            script.LockImage = Picture("LockImage", button.transform);
            return button;
        }

        /// <summary>
        /// Pages of fifteen level buttons, made from the panel and button prefabs.
        /// </summary>
        public static void SelectLevel()
        {
            var root = Root("Canvas");
            var t = root.transform;
            var prefabs = Prefabs(root);
            // The button is built with no listener because its target, the LevelButtonController,
            // is only added on the next line. The listener is attached right after that.
            var levelButton = Button("LevelButton", prefabs, null);
            var level = levelButton.gameObject.AddComponent<LevelButtonController>();
            levelButton.onClick.AddListener(level.ButtonClick);
            // Finds the "Text" label made by SceneParts.Button, whose caption starts out as
            // "LevelButton".
            level.ButtonText = levelButton.gameObject.GetComponentInChildren<Text>();
            level.LockImage = Picture("LockImage", levelButton.transform);
            level.ImageStar1 = Picture("ImageStar1", levelButton.transform);
            level.ImageStar2 = Picture("ImageStar2", levelButton.transform);
            level.ImageStar3 = Picture("ImageStar3", levelButton.transform);
            level.ImageStarEmpty1 = Picture("ImageStarEmpty1", levelButton.transform);
            level.ImageStarEmpty2 = Picture("ImageStarEmpty2", levelButton.transform);
            level.ImageStarEmpty3 = Picture("ImageStarEmpty3", levelButton.transform);
            // The level button and the panel both live in the inactive holder. The panel's
            // controller is given the button as the prefab to copy.
            var panel = Make("LevelPanel", prefabs);
            panel.AddComponent<GroupButtonsController>().LevelButtonPrefab = levelButton.gameObject;

            var controller = Screen<SelectLevelSceneController>(root);
            controller.LevelPanelPrefab = panel;
            controller.DownButton = Button("DownButton", t, controller.DownLevelClickButton, "Down");
            Button("UpButton", t, controller.UpLevelsClickButton, "Up");
            Button("PlayButton", t, controller.PlayButtonClick, "Play");
            Button("MenuButton", t, controller.MenuButtonClick, "Menu");
            root.SetActive(true);
        }

        public static void NextLevel()
        {
            var root = Root("Canvas");
            // Uses AddComponent directly rather than Screen, so this scene has no gesture
            // controller and no buttons.
            root.AddComponent<NextLevelSceneController>().LevelNumber = Label("LevelNumber", root.transform);
            root.SetActive(true);
        }

        public static void GameOver()
        {
            var root = Root("Canvas");
            var controller = Screen<GameOverSceneController>(root);
            Button("RestartButton", root.transform, controller.RestartButtonClick, "Restart");
            Button("MenuButton", root.transform, controller.MenuButtonClick, "Menu");
            Button("ExitButton", root.transform, controller.ExitButtonClick, "Exit");
            root.SetActive(true);
        }

        /// <summary>
        /// Three slots for promoted apps, and Close.
        /// </summary>
        public static void EndGame()
        {
            var root = Root("Canvas");
            var t = root.transform;
            var controller = Screen<EndGameSceneController>(root);
            // No caption is given, so these app buttons show their object names as captions.
            controller.AppButton1 = Button("AppButton1", t, controller.App1ButtonClick);
            controller.AppButton2 = Button("AppButton2", t, controller.App2ButtonClick);
            controller.AppButton3 = Button("AppButton3", t, controller.App3ButtonClick);
            controller.AppText1 = Label("AppText1", t);
            controller.AppText2 = Label("AppText2", t);
            controller.AppText3 = Label("AppText3", t);
            Button("CloseButton", t, controller.CloseButtonClick, "Close");
            root.SetActive(true);
        }

        public static void Pause()
        {
            var root = Root("Canvas");
            var controller = Screen<PauseSceneController>(root);
            Button("PlayButton", root.transform, controller.PlayButtonClick, "Play");
            Button("MenuButton", root.transform, controller.MenuButtonClick, "Menu");
            Button("ExitButton", root.transform, controller.ExitButtonClick, "Exit");
            root.SetActive(true);
        }
    }
}
