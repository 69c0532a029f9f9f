/*
 * Keeps player choices and progress in PlayerPrefs. LoadSetting reads every key with a default and
 * falls back to a default value when a stored name fails to parse. The MaxLevel, HighScore and
 * Difficulty setters write through at once, while PlayerName, PlayerType, SoundMode and LastLevel
 * are saved only by SaveSettings. Stars per level live in a list at index level−1 and under the
 * key "Level_n".
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Common;
using UnityEngine;

namespace UnityGameApp
{
    public class GameSettings : MonoBehaviour
    {
        /// <summary>
        /// Key names used for PlayerPrefs.
        /// </summary>
        private static class Settings
        {
            public static string PlayerType = "PlayerType";
            public static string SoundMode = "SoundMode";
            public static string PlayerName = "PlayerName";
            public static string MaxLevel = "MaxLevel";
            public static string LastLevel = "LastLevel";
            public static string HighScore = "HighScore";
            public static string Difficulties = "Difficulties";
        }

        public string PlayerName;
        public PlayerTypes PlayerType;
        public SoundMode SoundMode;
        public bool ShowHelp;
        private Difficulties _difficulty;
        private int _maxLevel;
        private int _highScore;
        public int LastLevel;

        public Difficulties Difficulty { 
            get { return _difficulty; } 
            set
            {
                _difficulty = value;
                PlayerPrefs.SetString(Settings.Difficulties, Enum.GetName(typeof(Difficulties), _difficulty));
            } 
        }
        public int MaxLevel { 
            get { return _maxLevel; } 
            set
            {
                _maxLevel = value;
                PlayerPrefs.SetInt(Settings.MaxLevel, _maxLevel);
            }
        }
        public int HighScore { get { return _highScore; } 
            set
        {
            _highScore = value;
            PlayerPrefs.SetInt(Settings.HighScore, _highScore);
            // Also reports the score to the leaderboard through Social; the result of that report
            // is ignored.
            Social.ReportScore(_highScore, GameConstants.leaderboard_leader_board, (bool success) => { });
        } }

        private List<int> _levelResults;


        public void LoadSetting()
        {
            // ShowHelp is not stored, so it is true again after every load.
            ShowHelp = true;
            // The backing fields are set directly, so loading neither rewrites PlayerPrefs nor
            // reports a score.
            _maxLevel = PlayerPrefs.GetInt(Settings.MaxLevel, 1);
            _highScore = PlayerPrefs.GetInt(Settings.HighScore, 0);
            LastLevel = PlayerPrefs.GetInt(Settings.LastLevel, 1);
            PlayerName = PlayerPrefs.GetString(Settings.PlayerName);
            try
            {
                // A missing key yields Type1's name. A stored name that is not in the enum makes
                // Enum.Parse throw, and the catch falls back to Type1.
                PlayerType = (PlayerTypes)(Enum.Parse(typeof(PlayerTypes), PlayerPrefs.GetString(Settings.PlayerType, Enum.GetName(typeof(PlayerTypes), PlayerTypes.Type1))));
            }
            catch (Exception)
            {
                PlayerType = PlayerTypes.Type1;
            }

            try {

            SoundMode = (SoundMode)(Enum.Parse(typeof(SoundMode), PlayerPrefs.GetString(Settings.SoundMode, Enum.GetName(typeof(SoundMode), UnityGameApp.SoundMode.SoundOn))));
            } catch 
            {
                SoundMode = UnityGameApp.SoundMode.SoundOn;
            }

            try
            {
                // This goes through the setter, so loading writes the difficulty back to
                // PlayerPrefs, creating the key if it was missing.
                Difficulty = (Difficulties)(Enum.Parse(typeof(Difficulties), PlayerPrefs.GetString(Settings.Difficulties, Enum.GetName(typeof(Difficulties), Difficulties.Easy))));
            }
            catch (Exception)
            {
                Difficulty = Difficulties.Easy;
            }
            // Must follow the read of _maxLevel, which sets how many entries are loaded.
            LoadLevelResults();
        }

        public void SaveSettings()
        {
            PlayerPrefs.SetInt(Settings.MaxLevel, _maxLevel);
            PlayerPrefs.SetInt(Settings.HighScore, _highScore);
            PlayerPrefs.SetInt(Settings.LastLevel, LastLevel);
            PlayerPrefs.SetString(Settings.PlayerName, PlayerName);
            PlayerPrefs.SetString(Settings.PlayerType, Enum.GetName(typeof(PlayerTypes), PlayerType));
            PlayerPrefs.SetString(Settings.SoundMode, Enum.GetName(typeof(SoundMode), SoundMode));
            PlayerPrefs.SetString(Settings.Difficulties, Enum.GetName(typeof(Difficulties), Difficulty));
        }

        private void LoadLevelResults()
        {
            _levelResults = new List<int>();
            // Loads one entry per level; for example, a MaxLevel of 3 reads Level_1 to Level_3
            // into indices 0 to 2.
            for (int i = 1; i <= _maxLevel; i++)
            {
                var value = 0;
                try
                {
                    value = PlayerPrefs.GetInt(String.Format("Level_{0}", i), 0);
                    
                }
                catch (Exception)
                {
                    value = 0;
                }

                _levelResults.Add(value);
            }
        }

        public void UpdateLevelResult(int level, int result)
        {
            // Keeps the best result: if 2 is stored and 1 arrives, 2 stays.
            if (_levelResults.Count >= level)
            {
                if (_levelResults[level - 1] < result)
                {
                    _levelResults[level - 1] = result;
                }
                result = _levelResults[level - 1];
            }
            else
            {
                // Keeps the list aligned only when the level is exactly one past the end of the
                // list.
                _levelResults.Add(result);
            }

            // Writes the best result, so a worse replay keeps the saved best after reload.
            PlayerPrefs.SetInt(String.Format("Level_{0}", level), result);
        }

        public int GetStarCount(int level)
        {
            try
            {
                // A level of 0 or below gives a negative index, which throws and is caught,
                // returning 0.
                if (_levelResults.Count >= level)
                {
                    return _levelResults[level - 1];
                }
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public bool CheckPlayerTypeAvaliable(PlayerTypes type)
        {
            // Returns true for every type.
            return true;
        }
    }
}
