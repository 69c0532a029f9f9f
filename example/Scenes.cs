/*
 * Maps each scene name the game loads to an action that creates that scene's objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The placeholder scenes by the names the game loads.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// The number after each world creator is how many barrier prefabs it gets.
        /// WorldScenes.Build runs here only to make the actions; no objects exist until an action
        /// is called.
        /// </summary>
        private static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>
        {
            { "Start", MenuScenes.Start },
            { "Settings", MenuScenes.Settings },
            { "SelectLevel", MenuScenes.SelectLevel },
            { "NextLevel", MenuScenes.NextLevel },
            { "GameOver", MenuScenes.GameOver },
            { "EndGame", MenuScenes.EndGame },
            { "Pause", MenuScenes.Pause },
            { "Forest", WorldScenes.Build<ForestLevelCreator>(5) },
            { "Desert", WorldScenes.Build<DesertLevelCreator>(3) },
            { "Vulcano", WorldScenes.Build<VulcanoLevelCreator>(6) },
            { "Snow", WorldScenes.Build<SnowLevelCreator>(4) },
            { "Water", WorldScenes.Build<Assets.Scripts.World.WaterLevelCreator>(6) },
        };

        public static void Build(string name)
        {
            if (Builders.TryGetValue(name, out var build))
            {
                build();
            }
            else
            {
                // An unknown name logs an error and builds nothing.
                Debug.LogError("No scene called " + name);
            }
        }
    }
}
