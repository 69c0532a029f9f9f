/*
 * Scene names that GameManager passes to Application.LoadLevel; each must match a scene in the
 * build. The fields are static and writable.
 */
using UnityEngine;

namespace UnityGameApp
{
    public static class Screens
    {
        public static string Start = "Start";
        public static string Pause = "Pause";
        public static string EndGame = "EndGame";
        public static string GameOver = "GameOver";
        public static string Settings = "Settings";
        public static string SelectLevel = "SelectLevel";
        public static string NextLevel = "NextLevel";
    }
}
