using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Example;
using PromoServer;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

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

        /// <summary>
        /// Goes online with a promo server of its own, serving the stand-in's files, the settings
        /// file changed by edit when given.
        /// </summary>
        protected IDisposable Online(Func<string, string> edit = null)
        {
            var files = Path.Combine(AppContext.BaseDirectory, "PromoServer", "files");
            var root = Path.Combine(Application.persistentDataPath, "server");
            foreach (var file in Directory.GetFiles(files, "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(root, Path.GetRelativePath(files, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            var settings = Path.Combine(root, "_ld", "0", "4_settings.xml");
            File.WriteAllText(settings, (edit ?? (x => x))(File.ReadAllText(settings)));
            var server = new PromoSettingsServer(root);
            WebRequest.DefaultWebProxy = new WebProxy(server.Address);
            ServicePointManager.ServerCertificateValidationCallback = server.Validate;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            return server;
        }

        /// <summary>
        /// Runs frames until done, for at most ten seconds, as downloads come in.
        /// </summary>
        protected void RunUntil(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(clock.Elapsed < TimeSpan.FromSeconds(10), "Timed out");
                Player.Frames(1);
                Thread.Sleep(5);
            }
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

        /// <summary>
        /// The z of each active object so named, nearest first.
        /// </summary>
        protected static float[] Depths(string name)
        {
            return Object.FindObjectsOfType<Transform>().Where(t => t.gameObject.name == name).Select(t => t.position.z).OrderBy(z => z).ToArray();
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
