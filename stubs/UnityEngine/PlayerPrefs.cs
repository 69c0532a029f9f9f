// Stand-in for Unity's PlayerPrefs: ints and strings kept in a file under persistentDataPath, so the
// next run sees them.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Only ints and strings are kept; Unity's PlayerPrefs also stores floats.
    /// </summary>
    public static class PlayerPrefs
    {
        private class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        private static Store _store;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static Store Data
        {
            get
            {
                if (_store == null)
                {
                    _store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                }
                return _store;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Data.Ints.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static string GetString(string key, string defaultValue)
        {
            return Data.Strings.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static void SetInt(string key, int value)
        {
            Data.Ints[key] = value;
            // Writes the whole file on every set, unlike Unity, which keeps changes in memory
            // until Save or a normal quit.
            Save();
        }

        public static void SetString(string key, string value)
        {
            Data.Strings[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            _store = new Store();
            Save();
        }

        public static void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
        }

        /// <summary>
        /// Forgets what was read, so the next call reads the file of the current data folder.
        /// </summary>
        internal static void Reset()
        {
            _store = null;
        }
    }
}
