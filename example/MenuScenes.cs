using System.Linq;
using UnityEngine;
using UnityGameApp;
using static Example.SceneParts;

namespace Example
{
    /// <summary>
    /// The screens around play: each with its controller, widgets and buttons.
    /// </summary>
    public static class MenuScenes
    {
        private static readonly string[] SoundNames = { "LevelUp", "Coins", "GameOver", "Dead", "Live", "Click", "Jump", "Ready", "Go", "Slide", "LeftRight" };

        /// <summary>
        /// A screen's root with its controller, and the gesture controller that swipes reach it by.
        /// </summary>
        private static T Screen<T>(GameObject root) where T : SceneController
        {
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
            var prefabs = Prefabs(root);

            var gameManager = Make("GameManager", prefabs);
            var manager = gameManager.AddComponent<GameManager>();
            gameManager.AddComponent<GameSettings>();
            gameManager.AddComponent<GameScore>();
            manager.GAv4 = Make("GAv4", gameManager.transform);
            manager.GAv4.AddComponent<GoogleAnalyticsV4>();

            var soundManager = Make("SoundManager", prefabs);
            soundManager.AddComponent<SoundManagerController>().Sounds = SoundNames.Select(n => new AudioClip { name = n }).ToList();

            var loader = Make("Loader", root.transform).AddComponent<Loader>();
            loader.gameManager = gameManager;
            loader.soundManager = soundManager;

            var controller = Screen<StartSceneController>(root);
            Button("PlayButton", root.transform, controller.PlayButtonClick, "Play");
            Button("MenuButton", root.transform, controller.MenuButtonClick, "Menu");
            root.SetActive(true);
        }
    }
}
