// Stand-in for Unity's Application: scene loads at the end of the frame, quitting, links, the
// data folder, the network state the host sets, and the log callback.
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        private static string _persistentDataPath;
        private static LogCallback _logCallback;

        /// <summary>
        /// The folder is made when set, as Unity's always exists.
        /// </summary>
        public static string persistentDataPath
        {
            get { return _persistentDataPath; }
            set
            {
                Directory.CreateDirectory(value);
                _persistentDataPath = value;
            }
        }

        public static NetworkReachability internetReachability { get; set; }

        public static string loadedLevelName { get; internal set; }

        /// <summary>
        /// True once the game has called Quit; the host then ends.
        /// </summary>
        public static bool HasQuit { get; internal set; }

        public static void LoadLevel(string name)
        {
            Engine.pendingScene = name;
        }

        public static void Quit()
        {
            Engine.Print("Quit");
            HasQuit = true;
        }

        public static void OpenURL(string url)
        {
            Engine.Print("URL opened: " + url);
        }

        public static void RegisterLogCallback(LogCallback handler)
        {
            _logCallback = handler;
        }

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            _logCallback?.Invoke(condition, stackTrace, type);
        }

        internal static void Reset()
        {
            _logCallback = null;
            loadedLevelName = null;
            HasQuit = false;
            internetReachability = NetworkReachability.NotReachable;
        }
    }
}
