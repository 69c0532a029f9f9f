using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A new start for each test: the engine reset, the host's scenes, an empty data folder and a
    /// console player to type commands with.
    /// </summary>
    public abstract class GameTest
    {
        protected readonly ConsolePlayer Player = new ConsolePlayer();

        protected GameTest()
        {
            Engine.Reset();
            Engine.SceneBuilder = Scenes.Build;
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        }

        protected void Run(params string[] commands)
        {
            foreach (var command in commands)
            {
                Player.Command(command);
            }
        }

        /// <summary>
        /// Loads a scene and runs it until its scripts have started.
        /// </summary>
        protected void Load(string scene)
        {
            Application.LoadLevel(scene);
            Player.Frames(2);
        }

        protected static T Find<T>(string name) where T : Component
        {
            return GameObject.Find(name).GetComponent<T>();
        }

        protected static bool Printed(string line)
        {
            return Engine.Output.Contains(line);
        }
    }
}
