/*
 * Builds the world scenes. Build returns an action that, each time it runs, makes an inactive
 * World root with a prefab holder of blank tagged boxes and plain objects. It adds a world creator
 * of the chosen type pointing at those prefabs, a Finish with a solid box, a tagged camera and the
 * play GUI, then activates the root. Player makes the hero prefabs and Gui wires the
 * GameGUIController fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Common;
using Assets.Scripts.World;
using UnityEngine;
using UnityGameApp;
using static Example.SceneParts;

namespace Example
{
    /// <summary>
    /// The five worlds: a creator with its prefabs, the Finish, a following camera and the GUI.
    /// </summary>
    public static class WorldScenes
    {
        /// <summary>
        /// A builder for a world whose creator indexes that many barrier prefabs.
        /// </summary>
        public static Action Build<T>(int barriers) where T : BaseWorldCreator
        {
            // Every call builds a fresh set of objects, so reloading a world does not reuse the
            // last one.
            return () =>
            {
                var root = Root("World");
                var prefabs = Prefabs(root);
                var creator = Thing("WorldCreator", root.transform).AddComponent<T>();
                creator.RoadPrefab = Thing("Road", prefabs);
                // Coins and the life item are 0.4-unit trigger cubes, while the barriers below are
                // solid colliders.
                creator.GoldCoinPrefab = Box("GoldCoin", prefabs, ItemTags.GoldPointItem, Vector3.zero, Vector3.one * 0.4f, true);
                creator.SilverCoinPrefab = Box("SilverCoin", prefabs, ItemTags.SilverPointItem, Vector3.zero, Vector3.one * 0.4f, true);
                creator.LiveItemPrefab = Box("LiveItem", prefabs, ItemTags.LiveItem, Vector3.zero, Vector3.one * 0.4f, true);
                creator.BarriersPrefabs = Enumerable.Range(0, barriers)
                    .Select(i => Box("Barrier" + i, prefabs, ItemTags.EnemytItem, new Vector3(0f, 0.25f, 0f), new Vector3(1f, 0.5f, 0.3f), false)).ToList();
                creator.LandPrefabs = Enumerable.Range(0, 3).Select(i => Thing("Land" + i, prefabs)).ToList();
                var finishEffect = Thing("FinishEffect", prefabs);
                var failEffect = Thing("FailEffect", prefabs);
                failEffect.AddComponent<HTSpriteSheet>();
                // Range(1, 3) yields 1, 2 and 3, so the prefabs are Player1 to Player3. All three
                // share the same two effect objects.
                creator.PlayerPrefabs = Enumerable.Range(1, 3).Select(i => Player("Player" + i, prefabs, finishEffect, failEffect)).ToList();

                var finish = Thing("Finish", root.transform, ItemTags.Finish);
                // The box spans y 0 to 2 and is 3 units across. Its FinishItem tag puts it in
                // Look's list of items ahead.
                Box("FinishItem", finish.transform, ItemTags.FinishItem, new Vector3(0f, 1f, 0f), new Vector3(3f, 2f, 0.5f), false);

                var camera = Thing("Main Camera", root.transform, "MainCamera");
                // Starts 2.5 units up and 3 units behind the origin.
                camera.transform.position = new Vector3(0f, 2.5f, -3f);
                camera.AddComponent<Camera>();
                camera.AddComponent<FollowCameraController>();
                Gui(root.transform);
                root.SetActive(true);
            };
        }

        /// <summary>
        /// A hero steered by its own swipes: its SwipeHandler2 sends to the player itself.
        /// </summary>
        private static GameObject Player(string name, Transform parent, GameObject finishEffect, GameObject failEffect)
        {
            var player = Thing(name, parent, ItemTags.Player);
            var hero = player.AddComponent<HeroController2>();
            hero.FinishEffect = finishEffect;
            hero.FailEffect = failEffect;
            // No CharacterController is added here. The code expects adding HeroController2 to
            // have brought one, and reads it in order to size it.
            var body = player.GetComponent<CharacterController>();
            body.height = 1.6f;
            // A height of 1.6 centred at 0.8 makes the capsule span y 0 to 1.6, so the hero's
            // origin is at its feet.
            body.center = new Vector3(0f, 0.8f, 0f);
            body.radius = 0.3f;
            // Swipes are sent only to this same player object.
            player.AddComponent<SwipeHandler2>().MessageTarget = new List<GameObject> { player };
            return player;
        }

        private static void Gui(Transform parent)
        {
            var gui = Make("GUI", parent);
            gui.tag = ItemTags.GUI;
            var t = gui.transform;
            var controller = gui.AddComponent<GameGUIController>();
            controller.PointsValueLabel = Label("PointsValueLabel", t, "0");
            controller.LevelValueLabel = Label("LevelValueLabel", t);
            controller.Live1 = Picture("Live1", t);
            controller.Live2 = Picture("Live2", t);
            controller.Live3 = Picture("Live3", t);
            controller.Live4 = Picture("Live4", t);
            controller.Live5 = Picture("Live5", t);
            controller.ImageStar1 = Picture("ImageStar1", t);
            controller.ImageStar2 = Picture("ImageStar2", t);
            controller.ImageStar3 = Picture("ImageStar3", t);
            controller.DeadText = Label("DeadText", t, "Tap to run again");
            controller.TestText = Label("TestText", t);
            controller.HighScoreText = Label("HighScoreText", t, "New high score!");
            controller.SkipButton = Button("SkipButton", t, controller.SkipButtonClick, "Skip");
            controller.SoundButtonOn = Button("SoundButtonOn", t, controller.SoundOnButtonClick, "Sound on");
            controller.SoundButtonOff = Button("SoundButtonOff", t, controller.SoundOffBtuunClick, "Sound off");
            Button("PauseButton", t, controller.PauseButtonClick, "Pause");
            Button("TestButton", t, controller.TestButtonClick, "Test left");
            Button("TestButton2", t, controller.TestButton2Click, "Test right");
            // The pause label and its buttons are siblings of PausePanel under the GUI, not its
            // children.
            controller.PausePanel = Make("PausePanel", t);
            controller.PauseTextLabel = Label("PauseTextLabel", t, "Paused");
            controller.PlayButton = Button("PlayButton", t, controller.ResumeButtonClick, "Resume");
            controller.MenuButton = Button("MenuButton", t, controller.MenuButtonClick, "Menu");
            controller.StartPanel = Make("StartPanel", t);
            Label("HelpText", controller.StartPanel.transform, "Swipe to change lane, jump and slide");
            Button("StartButton", controller.StartPanel.transform, controller.StartButtonClick, "Start");
            controller.HelpToggle = Make("HelpToggle", controller.StartPanel.transform).AddComponent<UnityEngine.UI.Toggle>();
            // This caption is what click matches for the toggle, so "click Show help" flips it.
            Label("Text", controller.HelpToggle.transform, "Show help");
        }
    }
}
